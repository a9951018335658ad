// Stand-in for XNA 3.1's Color (Microsoft.Xna.Framework.Graphics); converts to System.Drawing.Color
// when SpriteBatch hands drawing on to System.Drawing.
using System;

namespace Microsoft.Xna.Framework.Graphics
{
    /// <summary>Non-premultiplied 8-bit RGBA colour.</summary>
    [Serializable]
    public struct Color
    {
        private byte m_r, m_g, m_b, m_a;

        /// <summary>Channels are clamped to 0..255.</summary>
        public Color(int r, int g, int b) : this(r, g, b, 255) { }

        /// <summary>Channels are clamped to 0..255.</summary>
        public Color(int r, int g, int b, int a)
        {
            m_r = Clamp(r); m_g = Clamp(g); m_b = Clamp(b); m_a = Clamp(a);
        }

        public byte R { get { return m_r; } }
        public byte G { get { return m_g; } }
        public byte B { get { return m_b; } }
        public byte A { get { return m_a; } }

        internal System.Drawing.Color ToDrawing()
        {
            return System.Drawing.Color.FromArgb(m_a, m_r, m_g, m_b);
        }

        private static byte Clamp(int v) { return (byte)(v < 0 ? 0 : v > 255 ? 255 : v); }

        public static Color White { get { return new Color(255, 255, 255); } }
        public static Color Black { get { return new Color(0, 0, 0); } }
        public static Color Red { get { return new Color(255, 0, 0); } }
        public static Color Blue { get { return new Color(0, 0, 255); } }
        public static Color Yellow { get { return new Color(255, 255, 0); } }
        public static Color Gray { get { return new Color(128, 128, 128); } }
        public static Color Navy { get { return new Color(0, 0, 128); } }
        public static Color LightBlue { get { return new Color(173, 216, 230); } }
        public static Color DarkRed { get { return new Color(139, 0, 0); } }
    }
}
