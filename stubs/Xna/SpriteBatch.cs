// Stand-in for XNA 3.1's SpriteBatch that hands on to System.Drawing: each Draw is drawn at once
// on the GraphicsDevice's back buffer Bitmap (no sorting, no batching).
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Text;

namespace Microsoft.Xna.Framework.Graphics
{
    /// <summary>Draws textures and text on the back buffer between Begin and End.</summary>
    public class SpriteBatch : IDisposable
    {
        private System.Drawing.Graphics m_g;
        private SpriteBlendMode m_blend;
        private readonly ImageAttributes m_tint = new ImageAttributes();

        public SpriteBatch(GraphicsDevice graphicsDevice)
        {
            if (graphicsDevice == null) throw new ArgumentNullException("graphicsDevice");
            GraphicsDevice = graphicsDevice;
        }

        public GraphicsDevice GraphicsDevice { get; private set; }
        public bool IsDisposed { get; private set; }

        public void Begin() { Begin(SpriteBlendMode.AlphaBlend); }

        public void Begin(SpriteBlendMode blendMode)
        {
            Begin(blendMode, SpriteSortMode.Deferred, SaveStateMode.None);
        }

        /// <summary>Sort and save modes are accepted and ignored; Additive draws like AlphaBlend.</summary>
        public void Begin(SpriteBlendMode blendMode, SpriteSortMode sortMode, SaveStateMode stateMode)
        {
            if (m_g != null) throw new InvalidOperationException("End must be called before Begin.");
            m_blend = blendMode;
            m_g = System.Drawing.Graphics.FromImage(GraphicsDevice.BackBuffer);
            m_g.CompositingMode = blendMode == SpriteBlendMode.None ? CompositingMode.SourceCopy
                                                                    : CompositingMode.SourceOver;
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

        public void Draw(Texture2D texture, Vector2 position, Color color)
        {
            Draw(texture, position, null, color, 0f, Vector2.Zero, Vector2.One, SpriteEffects.None, 0f);
        }

        public void Draw(Texture2D texture, Vector2 position, Rectangle? sourceRectangle, Color color)
        {
            Draw(texture, position, sourceRectangle, color, 0f, Vector2.Zero, Vector2.One, SpriteEffects.None, 0f);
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

        public void Draw(Texture2D texture, Vector2 position, Rectangle? sourceRectangle, Color color,
                         float rotation, Vector2 origin, float scale, SpriteEffects effects, float layerDepth)
        {
            Draw(texture, position, sourceRectangle, color, rotation, origin, new Vector2(scale, scale),
                 effects, layerDepth);
        }

        /// <summary>
        /// Draws the source part of the texture with its origin (in source pixels) on position,
        /// scaled, then turned by rotation radians clockwise on screen about the origin. The colour
        /// multiplies each channel (White leaves the texture as it is). layerDepth is ignored.
        /// </summary>
        public void Draw(Texture2D texture, Vector2 position, Rectangle? sourceRectangle, Color color,
                         float rotation, Vector2 origin, Vector2 scale, SpriteEffects effects, float layerDepth)
        {
            CheckBegun();
            Rectangle src = Source(texture, sourceRectangle);
            if (src.Width == 0 || src.Height == 0 || (color.A == 0 && m_blend != SpriteBlendMode.None)) return;

            // Corners of the quad around the origin, before scale and rotation.
            float l = -origin.X, t = -origin.Y, r = src.Width - origin.X, b = src.Height - origin.Y;
            // Flips mirror the picture inside the same quad.
            if ((effects & SpriteEffects.FlipHorizontally) != 0) { float s = l; l = r; r = s; }
            if ((effects & SpriteEffects.FlipVertically) != 0) { float s = t; t = b; b = s; }

            float cos = (float)Math.Cos(rotation), sin = (float)Math.Sin(rotation);
            PointF[] dest = new PointF[3];
            dest[0] = Place(l, t, scale, cos, sin, position);  // where the source's top-left goes
            dest[1] = Place(r, t, scale, cos, sin, position);  // top-right
            dest[2] = Place(l, b, scale, cos, sin, position);  // bottom-left

            RectangleF srcF = new RectangleF(src.X, src.Y, src.Width, src.Height);
            if (color.R == 255 && color.G == 255 && color.B == 255 && color.A == 255)
            {
                m_g.DrawImage(texture.Bitmap, dest, srcF, GraphicsUnit.Pixel);
            }
            else
            {
                ColorMatrix cm = new ColorMatrix();
                cm.Matrix00 = color.R / 255f;
                cm.Matrix11 = color.G / 255f;
                cm.Matrix22 = color.B / 255f;
                cm.Matrix33 = color.A / 255f;
                m_tint.SetColorMatrix(cm);
                m_g.DrawImage(texture.Bitmap, dest, srcF, GraphicsUnit.Pixel, m_tint);
            }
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
                m_g.CompositingMode = CompositingMode.SourceOver;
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

        private static PointF Place(float x, float y, Vector2 scale, float cos, float sin, Vector2 position)
        {
            x *= scale.X;
            y *= scale.Y;
            return new PointF(position.X + x * cos - y * sin, position.Y + x * sin + y * cos);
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

        public void Dispose()
        {
            if (IsDisposed) return;
            IsDisposed = true;
            if (m_g != null) { m_g.Dispose(); m_g = null; }
            m_tint.Dispose();
        }
    }
}
