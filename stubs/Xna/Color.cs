// Stand-in for XNA 3.1's Color (Microsoft.Xna.Framework.Graphics); converts to System.Drawing.Color
// when SpriteBatch hands drawing on to System.Drawing.
using System;

namespace Microsoft.Xna.Framework.Graphics
{
    /// <summary>Non-premultiplied 8-bit RGBA colour.</summary>
    [Serializable]
    public struct Color : IEquatable<Color>
    {
        private byte m_r, m_g, m_b, m_a;

        public Color(byte r, byte g, byte b) : this(r, g, b, (byte)255) { }

        public Color(byte r, byte g, byte b, byte a)
        {
            m_r = r; m_g = g; m_b = b; m_a = a;
        }

        /// <summary>Channels are clamped to 0..255.</summary>
        public Color(int r, int g, int b) : this(r, g, b, 255) { }

        /// <summary>Channels are clamped to 0..255.</summary>
        public Color(int r, int g, int b, int a)
        {
            m_r = Clamp(r); m_g = Clamp(g); m_b = Clamp(b); m_a = Clamp(a);
        }

        /// <summary>Channels 0..1, clamped.</summary>
        public Color(float r, float g, float b) : this(r, g, b, 1f) { }

        /// <summary>Channels 0..1, clamped.</summary>
        public Color(float r, float g, float b, float a)
            : this((int)Math.Round(r * 255f), (int)Math.Round(g * 255f), (int)Math.Round(b * 255f),
                   (int)Math.Round(a * 255f)) { }

        /// <summary>The colour of rgb with alpha a.</summary>
        public Color(Color rgb, byte a) : this(rgb.R, rgb.G, rgb.B, a) { }

        public byte R { get { return m_r; } set { m_r = value; } }
        public byte G { get { return m_g; } set { m_g = value; } }
        public byte B { get { return m_b; } set { m_b = value; } }
        public byte A { get { return m_a; } set { m_a = value; } }

        /// <summary>Packed as A in the top byte, then B, G, R.</summary>
        public uint PackedValue
        {
            get { return (uint)(m_r | (m_g << 8) | (m_b << 16) | (m_a << 24)); }
        }

        internal System.Drawing.Color ToDrawing()
        {
            return System.Drawing.Color.FromArgb(m_a, m_r, m_g, m_b);
        }

        private static byte Clamp(int v) { return (byte)(v < 0 ? 0 : v > 255 ? 255 : v); }

        public static bool operator ==(Color a, Color b) { return a.PackedValue == b.PackedValue; }
        public static bool operator !=(Color a, Color b) { return a.PackedValue != b.PackedValue; }
        public bool Equals(Color other) { return this == other; }
        public override bool Equals(object obj) { return obj is Color && this == (Color)obj; }
        public override int GetHashCode() { return (int)PackedValue; }
        public override string ToString() { return "{R:" + m_r + " G:" + m_g + " B:" + m_b + " A:" + m_a + "}"; }

        public static Color Transparent { get { return new Color(0, 0, 0, 0); } }
        public static Color TransparentBlack { get { return new Color(0, 0, 0, 0); } }
        public static Color TransparentWhite { get { return new Color(255, 255, 255, 0); } }
        public static Color White { get { return new Color(255, 255, 255); } }
        public static Color Black { get { return new Color(0, 0, 0); } }
        public static Color Red { get { return new Color(255, 0, 0); } }
        public static Color Green { get { return new Color(0, 128, 0); } }
        public static Color Lime { get { return new Color(0, 255, 0); } }
        public static Color Blue { get { return new Color(0, 0, 255); } }
        public static Color Yellow { get { return new Color(255, 255, 0); } }
        public static Color Cyan { get { return new Color(0, 255, 255); } }
        public static Color Magenta { get { return new Color(255, 0, 255); } }
        public static Color Gray { get { return new Color(128, 128, 128); } }
        public static Color LightGray { get { return new Color(211, 211, 211); } }
        public static Color DarkGray { get { return new Color(169, 169, 169); } }
        public static Color Silver { get { return new Color(192, 192, 192); } }
        public static Color Navy { get { return new Color(0, 0, 128); } }
        public static Color DarkBlue { get { return new Color(0, 0, 139); } }
        public static Color LightBlue { get { return new Color(173, 216, 230); } }
        public static Color CornflowerBlue { get { return new Color(100, 149, 237); } }
        public static Color DarkRed { get { return new Color(139, 0, 0); } }
        public static Color Orange { get { return new Color(255, 165, 0); } }
        public static Color Gold { get { return new Color(255, 215, 0); } }
        public static Color Brown { get { return new Color(165, 42, 42); } }
        public static Color SandyBrown { get { return new Color(244, 164, 96); } }
        public static Color DarkGreen { get { return new Color(0, 100, 0); } }
        public static Color Purple { get { return new Color(128, 0, 128); } }
        public static Color Pink { get { return new Color(255, 192, 203); } }
    }
}
