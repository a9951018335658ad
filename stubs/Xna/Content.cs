// Stand-in for XNA 3.1's content loading (Microsoft.Xna.Framework.Content): instead of built .xnb
// files it reads the source files (.png, .spritefont, .wav) with System.Drawing and plain readers.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Xml;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Media;

namespace Microsoft.Xna.Framework.Content
{
    /// <summary>Thrown when an asset's file is missing or cannot be read.</summary>
    [Serializable]
    public class ContentLoadException : Exception
    {
        public ContentLoadException(string message) : base(message) { }
        public ContentLoadException(string message, Exception innerException) : base(message, innerException) { }
    }

    /// <summary>
    /// Loads assets by XNA name (folders split by '\' or '/', no extension) from files under
    /// RootDirectory, which, when relative, is taken from the program's folder
    /// (AppDomain.CurrentDomain.BaseDirectory). Each asset is loaded once per type and then cached.
    /// Texture2D: name.png; SpriteFont: name.spritefont; SoundEffect and Song: name.wav.
    /// </summary>
    public class ContentManager
    {
        private readonly Dictionary<string, object> m_loaded = new Dictionary<string, object>();

        public ContentManager(IServiceProvider serviceProvider, string rootDirectory)
        {
            RootDirectory = rootDirectory ?? string.Empty;
        }

        public string RootDirectory { get; set; }

        public virtual T Load<T>(string assetName)
        {
            if (string.IsNullOrEmpty(assetName)) throw new ArgumentNullException("assetName");
            string key = assetName.Replace('/', '\\');
            string cacheKey = typeof(T).FullName + "|" + key;
            object asset;
            if (!m_loaded.TryGetValue(cacheKey, out asset))
            {
                asset = Read(typeof(T), key);
                m_loaded[cacheKey] = asset;
            }
            if (!(asset is T))
                throw new ContentLoadException("Asset " + assetName + " is a " + asset.GetType().Name +
                                               ", not a " + typeof(T).Name + ".");
            return (T)asset;
        }

        private object Read(Type type, string key)
        {
            string ext;
            if (type == typeof(Texture2D)) ext = ".png";
            else if (type == typeof(SpriteFont)) ext = ".spritefont";
            else if (type == typeof(SoundEffect) || type == typeof(Song)) ext = ".wav";
            else throw new ContentLoadException("Cannot load assets of type " + type.FullName + ".");

            string root = RootDirectory;
            if (!Path.IsPathRooted(root)) root = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, root);
            string path = Path.Combine(root, key.Replace('\\', Path.DirectorySeparatorChar) + ext);
            if (!File.Exists(path)) throw new ContentLoadException("Asset file not found: " + path);

            try
            {
                if (type == typeof(Texture2D))
                {
                    return Texture2D.FromFile(GraphicsDevice.LastCreated, path);
                }
                if (type == typeof(SpriteFont)) return ReadFont(path);
                TimeSpan duration = WavHeader.ReadDuration(path);
                if (type == typeof(Song)) return new Song(duration);
                return new SoundEffect(duration);
            }
            catch (Exception x)
            {
                throw new ContentLoadException("Cannot read asset file " + path + ": " + x.Message, x);
            }
        }

        /// <summary>Reads FontName, Size and Style; an uninstalled family gives a generic sans-serif.</summary>
        private static SpriteFont ReadFont(string path)
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(path);
            string family = Text(doc, "FontName", "Arial");
            float size = float.Parse(Text(doc, "Size", "12"), System.Globalization.CultureInfo.InvariantCulture);
            FontStyle style = FontStyle.Regular;
            foreach (string part in Text(doc, "Style", "Regular").Split(',', ' '))
            {
                if (part.Length > 0) style |= (FontStyle)Enum.Parse(typeof(FontStyle), part, true);
            }

            FontFamily ff;
            try { ff = new FontFamily(family); }
            catch (ArgumentException) { ff = FontFamily.GenericSansSerif; }
            if (!ff.IsStyleAvailable(style)) style = FontStyle.Regular;
            // Size is in points at 96 dpi, as the XNA font builder takes it.
            return new SpriteFont(new Font(ff, size * 96f / 72f, style, GraphicsUnit.Pixel));
        }

        private static string Text(XmlDocument doc, string element, string fallback)
        {
            XmlNodeList nodes = doc.GetElementsByTagName(element);
            if (nodes.Count == 0) return fallback;
            string s = nodes[0].InnerText.Trim();
            return s.Length == 0 ? fallback : s;
        }
    }
}
