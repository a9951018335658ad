using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;

namespace Zalrovel_Age
{
    /// <summary>
    /// Composes one frame: map layers and their entities in order, then the deferred lighting and
    /// normal passes, then the HUD on top.
    /// </summary>
    public class BackSurfaceDrawer
    {
        /// <summary>
        /// Si le dessin des FPS est autorisé.
        /// </summary>
        private const bool DRAW_FPS = true;
        /// <summary>
        /// Si le dessin des FPSRenderer pour le GestionnaireAI est autorisé
        /// </summary>
        private const bool DRAW_FPR_AI = true;
        /// <summary>
        /// Si le dessin des FPSRenderer pour le GestionnaireSFX est autorisé.
        /// </summary>
        private const bool DRAW_FPR_SFX = true;
        /// <summary>
        /// Si le dessin des FPSRenderer pour le GestionnaireBoule est autorisé
        /// </summary>
        private const bool DRAW_FPR_BOULE = true;
        /// <summary>
        /// Si le dessin des FPSRenderer pour le GestionnaireTir est autorisé
        /// </summary>
        private const bool DRAW_FPR_BULLET = true;
        /// <summary>
        /// Si le dessin des FPSRenderer pour la fonction Draw du jeu
        /// </summary>
        private const bool DRAW_FPR_DRAW = true;
        private GameData m_gameData;
        private ZombieSurface m_backSurface;
        private Rectangle m_backRect;

        public BackSurfaceDrawer(GameData pGameData, ZombieSurface pBackSurface, Rectangle pBackRect)
        {
            m_gameData = pGameData;
            m_backSurface = pBackSurface;
            m_backRect = pBackRect;
        }

        public void DrawToBackSurface()
        {
            // The camera rectangle is sized to the back surface so that each layer culls and
            // offsets against the same view.
            Rectangle CameraRect = m_gameData.getCamera.getRectangleCamera(m_backRect.Width,m_backRect.Height);

            // Both deferred managers must be opened before the layer loop, because the drawing
            // calls inside it can queue into them; they are flushed after the loop.
            m_gameData.getDeferredNormalDrawManager.Begin();
            m_gameData.getDeferredLightningDrawManager.Begin();

            RenderObject.GameXNA.BeginDrawAlphaBlend();

            // Layers 0 to 10 inclusive, lowest first. Within a layer the order is map, power-ups,
            // hero, enemies, bullets, boules, then SFX, so later items overdraw earlier ones. An
            // entity whose layer is outside 0 to 10 is never drawn.
            for (int i = 0; i <= 10; i++)
            {
                m_gameData.getCurrentMap.DrawLayer(i, m_backSurface, m_backRect, CameraRect);
                m_gameData.getPowManager.DrawLayer(i, m_backSurface, CameraRect, m_backRect);
                m_gameData.getHero.DrawLayer(i, m_backSurface, CameraRect, m_backRect);
                //MAINTENANT de CHAQUE LAYER on dessine les ennemis relevant de ce layer.
                foreach (Ennemy e in m_gameData.getLivingEnnemies)
                {
                    // An enemy is drawn only in the pass whose number equals its own layer.
                    if (e.layer == i)
                        e.Draw(m_backSurface, CameraRect, m_backRect);
                }
                m_gameData.getBulletManager.DrawLayer(i, m_backSurface, CameraRect, m_backRect);
                m_gameData.getBouleManager.DrawLayer(i, m_backSurface, CameraRect, m_backRect);
                m_gameData.getSFXManager.DrawLayer(i, m_backSurface, CameraRect, m_backRect);
            }

            RenderObject.GameXNA.EndDrawAlphaBlend();

            // Queued lighting is flushed in its own begin/end pair, then the normal queue is
            // flushed under alpha blending, so the normal queue draws over the lighting.
            RenderObject.GameXNA.BeginDrawLightning();
            m_gameData.getDeferredLightningDrawManager.End();
            RenderObject.GameXNA.EndDrawLightning();
            RenderObject.GameXNA.BeginDrawAlphaBlend();
            m_gameData.getDeferredNormalDrawManager.End();
            RenderObject.GameXNA.EndDrawAlphaBlend();

            // The HUD comes last so it is never covered by map or lighting. The mouse cursor is
            // skipped while a menu is open.
            RenderObject.GameXNA.BeginDrawAlphaBlend();
            m_gameData.getHealthBar.Draw(m_backSurface);
            if (m_gameData.m_BossHealthBar != null)
                m_gameData.m_BossHealthBar.Draw(m_backSurface);
            if (m_gameData.m_SunRageBar != null)
                m_gameData.m_SunRageBar.Draw(m_backSurface);
            if (m_gameData.CurrentMenu != null)
                m_gameData.CurrentMenu.Draw();
            if (m_gameData.getControlScheme.UsesMouse && m_gameData.CurrentMenu == null)
                m_gameData.getMouseCursor.Draw();
            

            RenderObject.GameXNA.EndDrawAlphaBlend();
        }

    }
}
