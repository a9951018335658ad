/*
 * Hosts the game window and all drawing helpers. GameXNA sizes the back buffer and, in
 * LoadContent, loads the device, sprite batch, font and atlas into static fields before it builds
 * GameData and calls Start. Each frame, Update advances GameData and exits on QuitRequested, while
 * Draw clears to black and then lets the back-surface drawer render. RenderObj sends every sprite,
 * rectangle and string through the one static sprite batch, so its calls must sit between one of
 * GameXNA's Begin and End pairs.
 */
using System;
using System.IO;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace RenderObject
{
    /// <summary>
    /// The XNA game: a 1280x720 window whose frames update and draw the GameData.
    /// </summary>
    public class GameXNA : Game
    {
        public static SpriteFont m_font;
        private static ContentManager m_content;
        private static GraphicsDevice m_device;
        private static SpriteBatch m_spriteBatch;
        /// <summary>
        /// The one texture that holds every TileSet.
        /// </summary>
        public static Texture2D m_atlas;

        private GraphicsDeviceManager m_graphics;
        private GameData m_gameData;
        private Zalrovel_Age.BackSurfaceDrawer m_drawer;

        public GameXNA()
        {
            m_graphics = new GraphicsDeviceManager(this);
            m_graphics.PreferredBackBufferWidth = GameData.SCREEN_WIDTH;
            m_graphics.PreferredBackBufferHeight = GameData.SCREEN_HEIGHT;
        }

        public static int getPreferredBackBufferWidth()
        {
            return GameData.SCREEN_WIDTH;
        }

        public static int getPreferredBackBufferHeight()
        {
            return GameData.SCREEN_HEIGHT;
        }

        public static ContentManager Content2()
        {
            return m_content;
        }

        public static GraphicsDevice getDevice()
        {
            return m_device;
        }

        /// <summary>
        /// Loads what the drawing needs on pDevice: the content folder beside the program, the font
        /// and the atlas.
        /// </summary>
        public static void LoadStatics(GraphicsDevice pDevice)
        {
            m_device = pDevice;
            // The content root is the Content folder beside the executable.
            m_content = new ContentManager(null, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Content"));
            m_spriteBatch = new SpriteBatch(pDevice);
            m_font = m_content.Load<SpriteFont>("Fonts\\Menu");
            m_atlas = m_content.Load<Texture2D>("Images\\atlas");
        }

        protected override void LoadContent()
        {
            // The statics load before GameData is built, because the drawing helpers read the
            // sprite batch and atlas from them.
            LoadStatics(GraphicsDevice);
            m_gameData = new GameData();
            m_drawer = new Zalrovel_Age.BackSurfaceDrawer(m_gameData, new ZombieSurface(),
                new Rectangle(0, 0, GameData.SCREEN_WIDTH, GameData.SCREEN_HEIGHT));
            m_gameData.Start();
        }

        protected override void Update(GameTime pGameTime)
        {
            m_gameData.Update();
            // The check comes after the update, so the frame that sets QuitRequested is the one
            // that ends the program.
            if (m_gameData.QuitRequested)
                Exit();
        }

        protected override void Draw(GameTime pGameTime)
        {
            GraphicsDevice.Clear(Color.Black);
            m_drawer.DrawToBackSurface();
        }

        public static void BeginDrawAlphaBlend()
        {
            // Normal sprites use alpha blending, while the Lightning pair uses additive blending,
            // which brightens whatever lies beneath. Each Begin must be closed by its End before
            // the next Begin.
            m_spriteBatch.Begin(SpriteBlendMode.AlphaBlend);
        }

        public static void EndDrawAlphaBlend()
        {
            m_spriteBatch.End();
        }

        public static void BeginDrawLightning()
        {
            m_spriteBatch.Begin(SpriteBlendMode.Additive);
        }

        public static void EndDrawLightning()
        {
            m_spriteBatch.End();
        }

        public static SpriteBatch getSpriteBatch()
        {
            return m_spriteBatch;
        }
    }

    /// <summary>
    /// Drawing calls of the game. A colour byte of 128 leaves the texture as it is.
    /// </summary>
    public static class RenderObj
    {
        private static Color tint(byte pR, byte pG, byte pB, byte pA)
        {
            // Each colour byte is doubled and capped at 255, so 128 gives 255 (the texture
            // unchanged) and 64 gives 128 (half brightness); alpha passes through as given.
            return new Color(Math.Min(255, pR * 2), Math.Min(255, pG * 2), Math.Min(255, pB * 2), pA);
        }

        public static void DrawSpriteFixed(float pX, float pY, Rectangle pSrc, float pScaleX, float pScaleY,
            byte pR, byte pG, byte pB, byte pA, float pRotRad, Vector2 pRotCenter)
        {
            // Every sprite comes from the shared atlas, at a source rectangle inside it.
            DrawSpriteAutreTexture(GameXNA.m_atlas, pX, pY, pSrc, pScaleX, pScaleY, pR, pG, pB, pA, pRotRad, pRotCenter);
        }

        public static void DrawSpriteAutreTexture(Texture2D pTexture, float pX, float pY, Rectangle pSrc, float pScaleX, float pScaleY,
            byte pR, byte pG, byte pB, byte pA, float pRotRad, Vector2 pRotCenter)
        {
            // pRotCenter is the origin in source pixels, so the sprite is placed and rotated about
            // that point. MouseCursor passes the tile centre so the cross sits centred on the
            // pointer.
            GameXNA.getSpriteBatch().Draw(pTexture, new Vector2(pX, pY), pSrc, tint(pR, pG, pB, pA), pRotRad, pRotCenter,
                new Vector2(pScaleX, pScaleY), SpriteEffects.None, 0f);
        }

        public static void DrawColoredRectangle(Rectangle pDest, Texture2D pTexture, byte pAlpha)
        {
            // No tint is applied: RGB stays at full and only alpha is set.
            GameXNA.getSpriteBatch().Draw(pTexture, pDest, new Color(255, 255, 255, pAlpha));
        }

        public static void DrawColoredRectangle(Rectangle pDest, Texture2D pTexture, byte pAlpha, byte pR, byte pG, byte pB)
        {
            GameXNA.getSpriteBatch().Draw(pTexture, pDest, tint(pR, pG, pB, pAlpha));
        }

        public static void DrawText(Vector2 pPos, string pText, Color pColor)
        {
            GameXNA.getSpriteBatch().DrawString(GameXNA.m_font, pText, pPos, pColor);
        }

        /// <summary>
        /// Text with a one-pixel outline of pOutline around it.
        /// </summary>
        public static void DrawTextEntoure(Vector2 pPos, string pText, Color pColor, Color pOutline)
        {
            // The text is drawn at the eight neighbouring offsets in the outline colour, then once
            // in the main colour on top, for nine DrawString calls in total.
            for (int dX = -1; dX <= 1; dX++)
            {
                for (int dY = -1; dY <= 1; dY++)
                {
                    if (dX != 0 || dY != 0)
                        DrawText(new Vector2(pPos.X + dX, pPos.Y + dY), pText, pOutline);
                }
            }
            DrawText(pPos, pText, pColor);
        }

        public static Texture2D LoadTextureFromFile(string pFileName)
        {
            return Texture2D.FromFile(GameXNA.getDevice(), pFileName);
        }

        public static Texture2D LoadTextureFromColor(Color pColor)
        {
            // A 1 by 1 texture of one colour, which DrawColoredRectangle stretches to any
            // rectangle.
            Texture2D tex = new Texture2D(GameXNA.getDevice(), 1, 1);
            tex.SetData(new Color[] { pColor });
            return tex;
        }

        /// <summary>
        /// The full-game screen shown before quitting.
        /// </summary>
        public static void drawUpSell()
        {
            // The image is loaded through the shared ContentManager on each call and stretched
            // over the full 1280x720 screen.
            Texture2D tex = GameXNA.Content2().Load<Texture2D>("Images\\upsell");
            GameXNA.getSpriteBatch().Draw(tex, new Rectangle(0, 0, GameData.SCREEN_WIDTH, GameData.SCREEN_HEIGHT), Color.White);
            DrawTextEntoure(new Vector2(480, 300), "Thank you for playing!", Color.Yellow, Color.Black);
        }
    }
}
