// Stand-in for XNA 3.1's graphics (Microsoft.Xna.Framework.Graphics) that hands on to
// System.Drawing: the back buffer is a Bitmap, textures are Bitmaps, fonts are System.Drawing fonts.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;

namespace Microsoft.Xna.Framework.Graphics
{
    /// <summary>The drawing target: a 32-bit ARGB back buffer Bitmap. Works without any window.</summary>
    public class GraphicsDevice : IDisposable
    {
        /// <summary>The device created last; ContentManager hands it to the textures it loads.</summary>
        internal static GraphicsDevice LastCreated;

        public GraphicsDevice(int width, int height)
        {
            BackBuffer = new Bitmap(width, height, PixelFormat.Format32bppArgb);
            Clear(Color.Black);
            LastCreated = this;
        }

        /// <summary>The image that SpriteBatch draws on and that Game shows in its window.</summary>
        public Bitmap BackBuffer { get; private set; }

        public bool IsDisposed { get; private set; }

        /// <summary>Fills the whole back buffer with the colour.</summary>
        public void Clear(Color color)
        {
            using (System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(BackBuffer))
            {
                g.Clear(color.ToDrawing());
            }
        }

        public void Dispose()
        {
            if (IsDisposed) return;
            IsDisposed = true;
            BackBuffer.Dispose();
        }
    }

    /// <summary>An image held as a 32-bit ARGB System.Drawing.Bitmap.</summary>
    public class Texture2D
    {
        private int[] m_pixels;

        /// <summary>A blank (transparent black) texture.</summary>
        public Texture2D(GraphicsDevice graphicsDevice, int width, int height)
            : this(new Bitmap(width, height, PixelFormat.Format32bppArgb)) { }

        internal Texture2D(Bitmap bitmap)
        {
            Bitmap = bitmap;
        }

        /// <summary>Loads a PNG (or any image System.Drawing reads); the file is not kept open.</summary>
        public static Texture2D FromFile(GraphicsDevice graphicsDevice, string filename)
        {
            using (Stream s = new MemoryStream(File.ReadAllBytes(filename)))
            using (Image img = Image.FromStream(s))
            {
                Bitmap bmp = new Bitmap(img.Width, img.Height, PixelFormat.Format32bppArgb);
                using (System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(bmp))
                {
                    g.CompositingMode = System.Drawing.Drawing2D.CompositingMode.SourceCopy;
                    g.DrawImage(img, new System.Drawing.Rectangle(0, 0, img.Width, img.Height));
                }
                return new Texture2D(bmp);
            }
        }

        /// <summary>The image SpriteBatch draws from. Change it through SetData: scaled or tinted draws use a copy of its pixels read once.</summary>
        public Bitmap Bitmap { get; private set; }
        public int Width { get { return Bitmap.Width; } }
        public int Height { get { return Bitmap.Height; } }

        /// <summary>Sets every pixel, row by row; T must be Color and the length Width*Height.</summary>
        public void SetData<T>(T[] data) where T : struct
        {
            Color[] colors = CheckData(data);
            int[] argb = new int[colors.Length];
            for (int i = 0; i < colors.Length; i++)
            {
                Color c = colors[i];
                argb[i] = (c.A << 24) | (c.R << 16) | (c.G << 8) | c.B;
            }
            CopyPixels(argb, true);
            m_pixels = argb;
        }

        /// <summary>The pixels as ARGB ints, row by row; read from the Bitmap once, kept by SetData.</summary>
        internal int[] Pixels
        {
            get
            {
                if (m_pixels == null)
                {
                    int[] argb = new int[Width * Height];
                    CopyPixels(argb, false);
                    m_pixels = argb;
                }
                return m_pixels;
            }
        }

        private Color[] CheckData<T>(T[] data)
        {
            Color[] colors = data as Color[];
            if (colors == null) throw new NotSupportedException("Texture2D data must be Color[].");
            if (colors.Length != Width * Height)
                throw new ArgumentException("The array must hold Width*Height = " + (Width * Height) + " colours.");
            return colors;
        }

        private void CopyPixels(int[] argb, bool write)
        {
            System.Drawing.Rectangle all = new System.Drawing.Rectangle(0, 0, Width, Height);
            BitmapData bd = Bitmap.LockBits(all, write ? ImageLockMode.WriteOnly : ImageLockMode.ReadOnly,
                                            PixelFormat.Format32bppArgb);
            try
            {
                for (int y = 0; y < Height; y++)
                {
                    IntPtr row = new IntPtr(bd.Scan0.ToInt64() + (long)y * bd.Stride);
                    if (write) Marshal.Copy(argb, y * Width, row, Width);
                    else Marshal.Copy(row, argb, y * Width, Width);
                }
            }
            finally
            {
                Bitmap.UnlockBits(bd);
            }
        }
    }

    /// <summary>A System.Drawing font sized in pixels (a .spritefont Size is in points at 96 dpi).</summary>
    public class SpriteFont
    {
        private static readonly object s_measureLock = new object();
        private static System.Drawing.Graphics s_measure;

        internal SpriteFont(Font font)
        {
            Font = font;
            LineSpacing = (int)Math.Ceiling(font.GetHeight(96f));
        }

        /// <summary>The System.Drawing font that draws the text.</summary>
        public Font Font { get; private set; }

        /// <summary>Pixels from one line of text to the next.</summary>
        public int LineSpacing { get; set; }

        internal static StringFormat Format
        {
            get
            {
                StringFormat f = (StringFormat)StringFormat.GenericTypographic.Clone();
                f.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces | StringFormatFlags.NoWrap;
                return f;
            }
        }

        /// <summary>Width of the widest line and LineSpacing times the line count.</summary>
        public Vector2 MeasureString(string text)
        {
            if (string.IsNullOrEmpty(text)) return Vector2.Zero;
            string[] lines = text.Replace("\r", "").Split('\n');
            float width = 0f;
            lock (s_measureLock)
            {
                if (s_measure == null) s_measure = System.Drawing.Graphics.FromImage(new Bitmap(1, 1));
                using (StringFormat f = Format)
                {
                    foreach (string line in lines)
                    {
                        if (line.Length == 0) continue;
                        width = Math.Max(width, s_measure.MeasureString(line, Font, PointF.Empty, f).Width);
                    }
                }
            }
            return new Vector2(width, lines.Length * LineSpacing);
        }
    }

    public enum SpriteBlendMode { None, AlphaBlend, Additive }
    public enum SpriteSortMode { Deferred }
    public enum SaveStateMode { None }

    [Flags]
    public enum SpriteEffects { None = 0, FlipHorizontally = 1, FlipVertically = 2 }
}
