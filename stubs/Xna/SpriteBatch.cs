// Stand-in for XNA 3.1's SpriteBatch that hands on to System.Drawing: each Draw is drawn at once
// on the GraphicsDevice's back buffer Bitmap (no sorting, no batching).
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.Runtime.InteropServices;

namespace Microsoft.Xna.Framework.Graphics
{
    /// <summary>Draws textures and text on the back buffer between Begin and End.</summary>
    public class SpriteBatch
    {
        private System.Drawing.Graphics m_g;
        private SpriteBlendMode m_blend;
        private int[] m_row;

        public SpriteBatch(GraphicsDevice graphicsDevice)
        {
            if (graphicsDevice == null) throw new ArgumentNullException("graphicsDevice");
            GraphicsDevice = graphicsDevice;
        }

        public GraphicsDevice GraphicsDevice { get; private set; }

        public void Begin(SpriteBlendMode blendMode)
        {
            Begin(blendMode, SpriteSortMode.Deferred, SaveStateMode.None);
        }

        /// <summary>
        /// Sort and save modes are accepted and ignored. None draws sprites opaque; Additive draws
        /// like AlphaBlend (System.Drawing has no additive blending).
        /// </summary>
        public void Begin(SpriteBlendMode blendMode, SpriteSortMode sortMode, SaveStateMode stateMode)
        {
            if (m_g != null) throw new InvalidOperationException("End must be called before Begin.");
            m_blend = blendMode;
            m_g = System.Drawing.Graphics.FromImage(GraphicsDevice.BackBuffer);
            m_g.CompositingMode = CompositingMode.SourceOver;
            m_g.InterpolationMode = InterpolationMode.NearestNeighbor;
            m_g.PixelOffsetMode = PixelOffsetMode.Half;
            m_g.SmoothingMode = SmoothingMode.None;
            m_g.TextRenderingHint = TextRenderingHint.AntiAlias;
        }

        public void End()
        {
            if (m_g == null) throw new InvalidOperationException("Begin must be called before End.");
            m_g.Dispose();
            m_g = null;
        }

        public void Draw(Texture2D texture, Rectangle destinationRectangle, Color color)
        {
            Draw(texture, destinationRectangle, null, color);
        }

        /// <summary>Stretches the source part (whole texture when null) over the destination.</summary>
        public void Draw(Texture2D texture, Rectangle destinationRectangle, Rectangle? sourceRectangle, Color color)
        {
            Rectangle src = Source(texture, sourceRectangle);
            if (src.Width == 0 || src.Height == 0) return;
            Vector2 scale = new Vector2((float)destinationRectangle.Width / src.Width,
                                        (float)destinationRectangle.Height / src.Height);
            Draw(texture, new Vector2(destinationRectangle.X, destinationRectangle.Y), src, color,
                 0f, Vector2.Zero, scale, SpriteEffects.None, 0f);
        }

        /// <summary>
        /// Draws the source part of the texture with its origin (in source pixels) on position,
        /// scaled, then turned by rotation radians clockwise on screen about the origin. The colour
        /// multiplies each channel, alpha too (White leaves the texture as it is). layerDepth is ignored.
        /// </summary>
        public void Draw(Texture2D texture, Vector2 position, Rectangle? sourceRectangle, Color color,
                         float rotation, Vector2 origin, Vector2 scale, SpriteEffects effects, float layerDepth)
        {
            CheckBegun();
            Rectangle src = Source(texture, sourceRectangle);
            bool opaque = m_blend == SpriteBlendMode.None;
            if (src.Width <= 0 || src.Height <= 0 || scale.X == 0f || scale.Y == 0f || (color.A == 0 && !opaque)) return;

            bool white = color.R == 255 && color.G == 255 && color.B == 255 && color.A == 255;
            if (white && !opaque && rotation == 0f && scale.X == 1f && scale.Y == 1f && effects == SpriteEffects.None)
            {
                // 1:1 copy: System.Drawing blends it exactly (same pixel rule as Raster).
                int x = (int)Math.Ceiling(position.X - origin.X - 0.5f);
                int y = (int)Math.Ceiling(position.Y - origin.Y - 0.5f);
                m_g.DrawImage(texture.Bitmap, new System.Drawing.Rectangle(x, y, src.Width, src.Height),
                              src.X, src.Y, src.Width, src.Height, GraphicsUnit.Pixel);
                return;
            }
            Raster(texture, src, color, white, opaque, position, rotation, origin, scale, effects);
        }

        /// <summary>
        /// libgdiplus filters every scaled or turned image bilinearly and fades its edges, whatever
        /// the InterpolationMode, and an ImageAttributes ColorMatrix copies the whole texture at each
        /// draw. So the sprite is mapped here, nearest texel at each pixel centre, tinted, into a
        /// bitmap the size of its on-screen box, which is then blended 1:1.
        /// </summary>
        private void Raster(Texture2D texture, Rectangle src, Color color, bool white, bool opaque,
                            Vector2 position, float rotation, Vector2 origin, Vector2 scale, SpriteEffects effects)
        {
            double cos = Math.Cos(rotation), sin = Math.Sin(rotation);
            int w = src.Width, h = src.Height;

            // On-screen box of the quad, clipped to the back buffer.
            double minX = double.MaxValue, minY = double.MaxValue, maxX = double.MinValue, maxY = double.MinValue;
            for (int c = 0; c < 4; c++)
            {
                double lx = ((c & 1) * w - origin.X) * scale.X, ly = ((c >> 1) * h - origin.Y) * scale.Y;
                double sx = position.X + lx * cos - ly * sin, sy = position.Y + lx * sin + ly * cos;
                minX = Math.Min(minX, sx); maxX = Math.Max(maxX, sx);
                minY = Math.Min(minY, sy); maxY = Math.Max(maxY, sy);
            }
            Bitmap target = GraphicsDevice.BackBuffer;
            int x0 = (int)Math.Max(0, Math.Floor(minX)), x1 = (int)Math.Min(target.Width, Math.Ceiling(maxX));
            int y0 = (int)Math.Max(0, Math.Floor(minY)), y1 = (int)Math.Min(target.Height, Math.Ceiling(maxY));
            int bw = x1 - x0, bh = y1 - y0;
            if (bw <= 0 || bh <= 0) return;

            if (m_row == null || m_row.Length < bw) m_row = new int[bw];

            // Screen to quad coordinates (source pixels, before flipping): the inverse of
            // position + rotate(scale * (q - origin)).
            double ux = cos / scale.X, uy = -sin / scale.Y;   // change of q per pixel rightwards
            double vx = sin / scale.X, vy = cos / scale.Y;    // change of q per pixel downwards
            bool flipH = (effects & SpriteEffects.FlipHorizontally) != 0;
            bool flipV = (effects & SpriteEffects.FlipVertically) != 0;
            int[] pixels = texture.Pixels;
            int texW = texture.Width, texH = texture.Height;
            int tr = color.R, tg = color.G, tb = color.B, ta = color.A;

            // A new bitmap each time: libgdiplus converts the whole of a bitmap that has been drawn
            // once at each LockBits, so a large reused one would cost its full size at every draw.
            using (Bitmap box = new Bitmap(bw, bh, PixelFormat.Format32bppArgb))
            {
                BitmapData bd = box.LockBits(new System.Drawing.Rectangle(0, 0, bw, bh), ImageLockMode.WriteOnly,
                                             PixelFormat.Format32bppArgb);
                for (int j = 0; j < bh; j++)
                {
                    double dx = x0 + 0.5 - position.X, dy = y0 + j + 0.5 - position.Y;
                    double qx = dx * ux + dy * vx + origin.X, qy = dx * uy + dy * vy + origin.Y;
                    for (int i = 0; i < bw; i++, qx += ux, qy += uy)
                    {
                        int p = 0;
                        if (qx >= 0 && qx < w && qy >= 0 && qy < h)
                        {
                            int u = (int)qx, v = (int)qy;
                            int tx = src.X + (flipH ? w - 1 - u : u), ty = src.Y + (flipV ? h - 1 - v : v);
                            if (tx >= 0 && tx < texW && ty >= 0 && ty < texH)
                            {
                                p = pixels[ty * texW + tx];
                                if (opaque) p |= unchecked((int)0xFF000000);
                                if (!white) p = Multiply(p, tr, tg, tb, opaque ? 255 : ta);
                            }
                        }
                        m_row[i] = p;
                    }
                    Marshal.Copy(m_row, 0, new IntPtr(bd.Scan0.ToInt64() + (long)j * bd.Stride), bw);
                }
                box.UnlockBits(bd);
                m_g.DrawImage(box, new System.Drawing.Rectangle(x0, y0, bw, bh), 0, 0, bw, bh, GraphicsUnit.Pixel);
            }
        }

        private static int Multiply(int p, int r, int g, int b, int a)
        {
            int pa = (((p >> 24) & 255) * a + 127) / 255;
            if (pa == 0) return 0;
            return (pa << 24) | (((((p >> 16) & 255) * r + 127) / 255) << 16)
                   | (((((p >> 8) & 255) * g + 127) / 255) << 8) | (((p & 255) * b + 127) / 255);
        }

        public void DrawString(SpriteFont spriteFont, string text, Vector2 position, Color color)
        {
            DrawString(spriteFont, text, position, color, 0f, Vector2.Zero, 1f, SpriteEffects.None, 0f);
        }

        /// <summary>Text with its origin on position, scaled and turned as in Draw; effects are ignored.</summary>
        public void DrawString(SpriteFont spriteFont, string text, Vector2 position, Color color,
                               float rotation, Vector2 origin, float scale, SpriteEffects effects, float layerDepth)
        {
            CheckBegun();
            if (spriteFont == null) throw new ArgumentNullException("spriteFont");
            if (string.IsNullOrEmpty(text) || color.A == 0) return;

            GraphicsState saved = m_g.Save();
            try
            {
                m_g.TranslateTransform(position.X, position.Y);
                m_g.RotateTransform(rotation * 180f / (float)Math.PI);
                m_g.ScaleTransform(scale, scale);
                using (SolidBrush brush = new SolidBrush(color.ToDrawing()))
                using (StringFormat f = SpriteFont.Format)
                {
                    string[] lines = text.Replace("\r", "").Split('\n');
                    for (int i = 0; i < lines.Length; i++)
                    {
                        if (lines[i].Length == 0) continue;
                        m_g.DrawString(lines[i], spriteFont.Font, brush,
                                       -origin.X, -origin.Y + i * spriteFont.LineSpacing, f);
                    }
                }
            }
            finally
            {
                m_g.Restore(saved);
            }
        }

        private static Rectangle Source(Texture2D texture, Rectangle? sourceRectangle)
        {
            if (texture == null) throw new ArgumentNullException("texture");
            return sourceRectangle ?? new Rectangle(0, 0, texture.Width, texture.Height);
        }

        private void CheckBegun()
        {
            if (m_g == null) throw new InvalidOperationException("Begin must be called before drawing.");
        }
    }
}
