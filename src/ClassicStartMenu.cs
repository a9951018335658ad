/*
 * Plays a scripted intro of sun panels before play starts. Activate loads the textures and sets
 * the panel to -1 while a transition is pending. HandleInput then runs a 30-call cross-fade into
 * the next panel, sets that panel's speech bubbles and waits for B or Enter to start the next
 * fade. Draw renders either the cross-fade or the current panel through drawOne. Panel 4 has no
 * static sun texture: it plays a timed sunburst and moves on to panel 5 by itself. When the panel
 * index reaches the list length the menu sets GameData.CurrentMenu to null, and DeActivate empties
 * the lists and resets the counters for the next activation.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using System.Collections.Generic;

/*
 * Ecran de chargement type classic du jeu, avec les informations sur les soleils.
 */
public class ClassicStartMenu : Menu
{
    /// <summary>
    /// Counted in HandleInput calls through m_timeSinceSoleil4, so the sunburst panel lasts 120
    /// calls before moving to panel 5.
    /// </summary>
    private const long SOLEIL4_DURATION = 120; // en ticks = environ 2sec
    /// <summary>
    /// Two inclusive windows, calls 20 to 40 and 80 to 90 of the sunburst, during which drawOne
    /// covers the eyes with the cacheOeil patches.
    /// </summary>
    private const long SOLEIL4_CACHE1_DEBUT = 20;
    private const long SOLEIL4_CACHE1_FIN = 40;
    private const long SOLEIL4_CACHE2_DEBUT = 80;
    private const long SOLEIL4_CACHE2_FIN = 90;
    /// <summary>
    /// Length of a cross-fade in HandleInput calls; Draw uses m_transitionTime / 30 as the fade
    /// alpha, so 15 calls in gives 0.5.
    /// </summary>
    private const int TRANSITION_DURATION = 30; // en ticks

    /// <summary>
    /// Compared against modGame.Now().Ticks, so it is an absolute tick value and not a countdown.
    /// </summary>
    private long m_tickToNextInput; // les input sont ignorés si cette valeur est supérieure au tick actuel
    /// <summary>
    /// Indexed by panel number, and index 4 holds null, which drawOne treats as the sunburst panel;
    /// m_lstSansRayon.Count is also the panel count that ends the menu.
    /// </summary>
    private List<Texture2D> m_lstSansRayon = new List<Texture2D>();
    private List<Texture2D> m_lstAvecRayon = new List<Texture2D>();
    /// <summary>
    /// Stays at -1 until the first fade ends; 0 to 6 index the texture lists, and reaching 7 closes
    /// the menu.
    /// </summary>
    private int m_currentPanel; // 0 = premier jour d'arrivée; 3 = panel sans le soleil 0; panel avec l'eclate de soleil
    /// <summary>
    /// Centre of the 1280x768 source rectangle, so drawing at m_destX/m_destY centres the image on
    /// the back buffer.
    /// </summary>
    private Vector2 m_rotCenter = new Vector2(640, 384); // le centre de rotation de l'image
    private Rectangle m_srcRect = new Rectangle(0, 0, 1280, 768); // la portion de l'image à afficher
    private long m_timeOfCurrentPanelShown; //temps auquel le soleil a été affiché
    private float m_destX;
    private float m_destY;

    /// <summary>
    /// Counts HandleInput calls since activation and drives both the ray pulse and the sunburst
    /// frame cycling in drawOne.
    /// </summary>
    private int m_timeSinceActivate;
    private System.Random m_randomizer;
    private int m_randomModifier;
    private InfoBulleMenu m_infoBulleFilles1;
    private InfoBulleMenu m_infoBulleFilles2;
    private InfoBulleMenu m_infoBulleSoleil;
    private InfoBulleMenu m_infoBulleHero;

    /// <summary>
    /// Three background frames that drawOne cross-fades in a loop, and two foreground frames that
    /// it alternates, for the sunburst panel.
    /// </summary>
    private List<Texture2D> m_lstSoleil4Back = new List<Texture2D>();
    private List<Texture2D> m_lstSoleil4Front = new List<Texture2D>();
    private Rectangle m_srcRectCacheOeil = new Rectangle(0, 0, 60, 60);
    private static Vector2 m_rotCenterCacheOeil = new Vector2(30, 30);
    private Texture2D m_soleil4CacheOeil;
    private long m_timeSinceSoleil4;
    /// <summary>
    /// Starts true so that each activation opens with a fade into panel 0.
    /// </summary>
    private bool m_isTransitionning = true;
    int m_transitionTime;


    // 
    // Constructeurs
    // 

    public ClassicStartMenu(GameData pGameData, Menu pParentMenu)
        : base(pGameData)
    {
        // Integer division happens before the conversion to float, so an odd width loses its half
        // pixel.
        m_destX = RenderObject.GameXNA.getPreferredBackBufferWidth() / 2;
        m_destY = RenderObject.GameXNA.getPreferredBackBufferHeight() / 2;
        m_randomizer = new System.Random();
    }

    public override void Activate()
    {

        base.Activate();

        // The panel textures are loaded on every activation into lists that DeActivate clears,
        // which keeps each index at the same panel.
        m_gameData.dataMusic.MSC_Oasis.PlaySong();
        m_lstSansRayon.Add(RenderObject.GameXNA.Content2().Load<Texture2D>("Images\\Soleil\\soleil1"));
        // soleil1 is loaded twice, so panels 0 and 1 show the same sun with different bubbles.
        m_lstSansRayon.Add(RenderObject.GameXNA.Content2().Load<Texture2D>("Images\\Soleil\\soleil1"));
        m_lstSansRayon.Add(RenderObject.GameXNA.Content2().Load<Texture2D>("Images\\Soleil\\soleil2"));
        m_lstSansRayon.Add(RenderObject.GameXNA.Content2().Load<Texture2D>("Images\\Soleil\\soleil3"));
        // A null entry in both lists makes panel 4 take the sunburst branch in drawOne.
        m_lstSansRayon.Add(null);
        m_lstSansRayon.Add(RenderObject.GameXNA.Content2().Load<Texture2D>("Images\\Soleil\\soleil5"));
        m_lstSansRayon.Add(RenderObject.GameXNA.Content2().Load<Texture2D>("Images\\Soleil\\soleil6"));

        m_lstAvecRayon.Add(RenderObject.GameXNA.Content2().Load<Texture2D>("Images\\Soleil\\soleil1r"));
        m_lstAvecRayon.Add(RenderObject.GameXNA.Content2().Load<Texture2D>("Images\\Soleil\\soleil1r"));
        m_lstAvecRayon.Add(RenderObject.GameXNA.Content2().Load<Texture2D>("Images\\Soleil\\soleil2r"));
        m_lstAvecRayon.Add(RenderObject.GameXNA.Content2().Load<Texture2D>("Images\\Soleil\\soleil3r"));
        m_lstAvecRayon.Add(null);
        m_lstAvecRayon.Add(RenderObject.GameXNA.Content2().Load<Texture2D>("Images\\Soleil\\soleil5r"));
        m_lstAvecRayon.Add(RenderObject.GameXNA.Content2().Load<Texture2D>("Images\\Soleil\\soleil6r"));

        m_lstSoleil4Back.Add(RenderObject.GameXNA.Content2().Load<Texture2D>("Images\\Soleil\\soleil4_back1"));
        m_lstSoleil4Back.Add(RenderObject.GameXNA.Content2().Load<Texture2D>("Images\\Soleil\\soleil4_back2"));
        m_lstSoleil4Back.Add(RenderObject.GameXNA.Content2().Load<Texture2D>("Images\\Soleil\\soleil4_back3"));
        m_lstSoleil4Front.Add(RenderObject.GameXNA.Content2().Load<Texture2D>("Images\\Soleil\\soleil4_front1"));
        m_lstSoleil4Front.Add(RenderObject.GameXNA.Content2().Load<Texture2D>("Images\\Soleil\\soleil4_front2"));
        m_soleil4CacheOeil = RenderObject.GameXNA.Content2().Load<Texture2D>("Images\\Soleil\\cacheOeil");

        // With -1 the increment at the end of the first transition lands on panel 0, and Draw
        // skips the current panel while it is negative.
        m_currentPanel = -1;
        m_tickToNextInput = modGame.Now().Ticks;
        m_timeOfCurrentPanelShown = modGame.Now().Ticks;

        // Input is open from the start; the end of each transition sets the real delay.
        m_tickToNextInput = 0L;
    }

    public override void DeActivate()
    {
        base.DeActivate();
        // Without clearing, the next Activate would append a second set of textures and the list
        // count would no longer match the panel count.
        m_lstAvecRayon.Clear();
        m_lstSansRayon.Clear();
        m_lstSoleil4Back.Clear();
        m_lstSoleil4Front.Clear();
        m_soleil4CacheOeil = null;

        m_timeSinceActivate = 0;
        m_timeSinceSoleil4 = 0;
        // Reset so that the next activation again begins with a fade into panel 0.
        m_isTransitionning = true;
        m_transitionTime = 0;
    }

    //
    // Effets de Menu
    // 
    public override bool FreezesGame()
    {
        return true;
    }

    public override void HandleInput()
    {
        // Polled before any FreshKeypress check, once per call.
        m_gameData.getAllGamePadsReader.Poll();
        m_timeSinceActivate++;

        if (m_isTransitionning)
        {
            m_transitionTime++;
            // A fade always completes before any key is checked again, so a press during a fade
            // has no effect.
            if (m_transitionTime >= TRANSITION_DURATION) // fin de transition
            {
                m_isTransitionning = false;
                m_transitionTime = 0;
                // The panel index only changes here, when the fade ends, so Draw can show the old
                // and new panels together during the fade.
                m_currentPanel++;
                // on initialise les infobulles
                if (m_currentPanel == 0)
                {
                    // Bubble positions are offsets from the screen centre held in m_destX/m_destY.
                    m_infoBulleSoleil = new InfoBulleMenu(m_gameData, "Aahhhh !!!\r\nWhat a sunny,\r\nbeautiful day !", false, false, 1.3f, 1.2f, m_destX - 50, m_destY + 50, false, true);
                    m_infoBulleFilles1 = null;
                    m_infoBulleFilles2 = null;
                    m_infoBulleHero = null;
                }
                else if (m_currentPanel == 1)
                {
                    m_infoBulleSoleil = new InfoBulleMenu(m_gameData, "Just me, my drink\r\n and MY beautiful sand !", false, false, 1.5f, 1.2f, m_destX - 50, m_destY + 50, false, true);
                    m_infoBulleFilles1 = null;
                    m_infoBulleFilles2 = null;
                    m_infoBulleHero = null;
                }
                else if (m_currentPanel == 2)
                {
                    m_infoBulleSoleil = new InfoBulleMenu(m_gameData, "WHO\r\nTHE\r\nHELL...", false, false, 0.8f, 1.3f, m_destX - 50, m_destY + 50, false, true);
                    m_infoBulleSoleil.ampMultiplier = 1.5f;
                    m_infoBulleSoleil.speedMultiplier = 1.5f;
                    m_infoBulleFilles1 = new InfoBulleMenu(m_gameData, "BLaBlabLa...", true, true, 0.8f, 0.6f, m_destX + 320, m_destY - 260, false, false);
                    m_infoBulleFilles1.ampMultiplier = 0.5f;
                    m_infoBulleFilles1.hasShadow = false;
                    m_infoBulleFilles2 = null;
                    m_infoBulleHero = null;
                }
                else if (m_currentPanel == 3)
                {
                    m_infoBulleSoleil = new InfoBulleMenu(m_gameData, "... DARES WALKING\r\nON MY SAND ? ? ?", false, true, 1.5f, 1.1f, m_destX + 20, m_destY - 20, false, true);
                    m_infoBulleSoleil.frustrer = true;
                    m_infoBulleSoleil.speedMultiplier = 2.5f;
                    m_infoBulleSoleil.ampMultiplier = 2.5f;
                    m_infoBulleFilles1 = new InfoBulleMenu(m_gameData, "BLaBlabLa...", true, true, 0.8f, 0.6f, m_destX + 320, m_destY - 260, false, false);
                    m_infoBulleFilles1.ampMultiplier = 0.5f;
                    m_infoBulleFilles1.hasShadow = false;
                    m_infoBulleFilles2 = null;
                    m_infoBulleHero = null;
                }
                else if (m_currentPanel == 4)
                {
                    // Panel 4 plays a sound and clears all bubbles, because the sunburst shows no
                    // text.
                    m_gameData.dataSnd.SND_Pow_Wave_Duration.PlaySound(1, 0);
                    m_infoBulleSoleil = null;
                    m_infoBulleFilles1 = null;
                    m_infoBulleFilles2 = null;
                    m_infoBulleHero = null;
                }
                else if (m_currentPanel == 5)
                {
                    m_infoBulleSoleil = new InfoBulleMenu(m_gameData, "Hahaha !\r\nMY peaceful sand !", false, false, 1.3f, 1.2f, m_destX - 50, m_destY + 50, false, true);
                    m_infoBulleFilles1 = null;
                    m_infoBulleFilles2 = null;
                    m_infoBulleHero = null;
                }
                else if (m_currentPanel == 6)
                {
                    m_infoBulleSoleil = null;
                    m_infoBulleFilles1 = null;
                    m_infoBulleFilles2 = null;
                    m_infoBulleHero = new InfoBulleMenu(m_gameData, "OK !\r\nI better not go\r\non his sand !", false, false, 1.3f, 1.2f, m_destX - 205, m_destY + 65, false, true);

                }
                else if (m_currentPanel == 7)
                {
                    m_infoBulleSoleil = null;
                    m_infoBulleFilles1 = null;
                    m_infoBulleFilles2 = null;
                    m_infoBulleHero = null;
                }

                // Blocks B/Enter for 8,000,000 ticks of modGame.Now() after each new panel so that
                // a quick press cannot skip a message before it is read.
                m_tickToNextInput = modGame.Now().Ticks + 1000000 * 8; // pour eviter d'avancer trop vite

                // With 7 entries in the list, the index reaches 7 after panel 6 has faded out,
                // which ends the sequence.
                if (m_currentPanel >= m_lstSansRayon.Count) // on quitte l'ecran de menu
                {
                    m_gameData.CurrentMenu = null;
                }
            }
        }
        else // on gere les inputs
        {
            // Panel 4 ignores keys; it only advances its own timer.
            if (m_currentPanel == 4) // si c'est l'eclair de soleil, on checke les temps du timer
            {
                m_timeSinceSoleil4++;
                if (m_timeSinceSoleil4 >= SOLEIL4_DURATION) // fin de l'effet
                {
                    // Goes to panel 5 directly, without a cross-fade, so panel 5's bubble has to
                    // be created here.
                    m_currentPanel++;
                    m_infoBulleSoleil = new InfoBulleMenu(m_gameData, "Hahaha !\r\nPeaceful sand is peaceful", false, false, 1.3f, 1.2f, m_destX - 50, m_destY + 50, false, true);
                    m_infoBulleFilles1 = null;
                    m_infoBulleFilles2 = null;
                }
            }
            else // on checke les keypress
            {
                // si on a appuye, on higherait le message, sauf si on vient juste de le montrer (pour laisser le temps de le lire)
                if ((m_gameData.getAllGamePadsReader.FreshKeypress((int)Keys.B) || m_gameData.getAllGamePadsReader.FreshKeypress((int)Keys.Enter)) && m_tickToNextInput <= modGame.Now().Ticks)
                {
                    // Starts the fade to the next panel; the panel index changes only when the
                    // fade ends.
                    m_isTransitionning = true;
                }
                // Bubbles are ticked only outside fades and outside panel 4, so their animation
                // pauses during transitions.
                if (m_infoBulleFilles1 != null)
                {
                    m_infoBulleFilles1.Tick();
                }
                if (m_infoBulleFilles2 != null)
                {
                    m_infoBulleFilles2.Tick();
                }
                if (m_infoBulleSoleil != null)
                {
                    m_infoBulleSoleil.Tick();
                }
                if (m_infoBulleHero != null)
                {
                    m_infoBulleHero.Tick();
                }
            }
        }
    }

    //
    // Effets du jeu en arriere plan
    //

    public override void Draw()
    {
        base.Draw();
        
        if (m_isTransitionning)
        {
            // Panel 6 has no next texture, so during its fade only panel 6 is drawn, with alpha
            // going from 1 to 0, before the menu closes.
            if (m_currentPanel == 6) // de lavant vers apres
            {
                float alpha = m_transitionTime / (float)TRANSITION_DURATION;
                drawOne(m_currentPanel, 1f - alpha);
            }
            else
            {
                // At panel -1 only the incoming panel 0 is drawn, fading in over whatever
                // base.Draw produced.
                if (m_currentPanel >= 0)
                {
                    drawOne(m_currentPanel, 1f);
                }

                // la suite dégradée
                float alpha = m_transitionTime / (float)TRANSITION_DURATION;
                // The next panel is drawn over the current one with rising alpha; at 10 of 30
                // calls its alpha is about 0.33.
                drawOne(m_currentPanel + 1, alpha);
            }
        }
        else
        {
            drawOne(m_currentPanel, 1f);
        }
    }

    private void drawOne(int pPanel, float pAlpha)
    {
        // A null static texture means the sunburst panel.
        if (m_lstSansRayon[pPanel] != null)
        {
            // texture unique du soleil
            RenderObject.RenderObj.DrawSpriteAutreTexture(m_lstSansRayon[pPanel],
                m_destX, m_destY, m_srcRect, 1f, 1f,
                120, 120, 120,
                (byte)(pAlpha * 255), 0, m_rotCenter);

            // rayonnement
            // la couleur du rayonnement en rgb
            int rgb = (int)(128 + 50f * System.Math.Sin(m_timeSinceActivate / (12f)));

            // soleil aura
            int newOffset = m_randomizer.Next(-50, 50);
            // Moves m_randomModifier toward a fresh random target in [-50, 49] by at most 5 per
            // call, and jumps straight to the target when it is within 5.
            if (newOffset - m_randomModifier > 5)
            {
                m_randomModifier += 5;
            }
            else
                if (m_randomModifier - newOffset > 5)
                {
                    m_randomModifier -= 5;
                }
                else
                {
                    m_randomModifier = newOffset;
                }
            // The ray alpha is pAlpha times 128 + 50·sin(m_timeSinceActivate / 12), which ranges
            // from 78 to 178 with a period of about 75 calls; at call 0 it is 128.
            RenderObject.RenderObj.DrawSpriteAutreTexture(m_lstAvecRayon[pPanel],
                m_destX, m_destY, m_srcRect,
                1f, 1f,
                136, 136, 136,
                (byte)(pAlpha * rgb), 0, m_rotCenter);

            // During a fade drawOne runs for two panels, so bubbles are drawn only when no
            // transition is in progress.
            if (!m_isTransitionning)
            {
                // dessin des InfoBulles
                if (m_infoBulleFilles2 != null)
                {
                    m_infoBulleFilles2.Draw();
                }
                if (m_infoBulleFilles1 != null)
                {
                    m_infoBulleFilles1.Draw();
                }
                if (m_infoBulleSoleil != null)
                {
                    m_infoBulleSoleil.Draw();
                }
                if (m_infoBulleHero != null)
                {
                    m_infoBulleHero.Draw();
                }
            }
        }
        else // Eclate de soleil4
        {

            // Cycles the three background frames every 10 calls; at m_timeSinceActivate 47, 47 %
            // 30 = 17 gives backIndex 1, newIndex 2 and backAlpha 0.7.
            int backIndex = (int)System.Math.Floor(m_timeSinceActivate % 30 / 10f);
            int newIndex = backIndex + 1;
            // After frame 2 the next frame wraps back to 0, so the loop has no jump.
            if (newIndex == 3)
            {
                newIndex = 0;
            }

            // The next background frame fades in over each 10-call step, which gives a smooth
            // cross-fade between frames.
            float backAlpha = (m_timeSinceActivate % 10) / 10f;

            // The two foreground frames alternate every 4 calls: 0 for remainders 0 to 3 of 8, and
            // 1 for 4 to 7.
            int frontIndex = (int)System.Math.Floor(m_timeSinceActivate % 8 / (4f));

            // The base background, the fading next background and then the foreground are drawn in
            // that order, so the foreground stays on top.
            RenderObject.RenderObj.DrawSpriteAutreTexture(m_lstSoleil4Back[backIndex], m_destX, m_destY, m_srcRect, 1f, 1f, 128, 128, 128, (byte)(pAlpha * 255), 0, m_rotCenter);
            RenderObject.RenderObj.DrawSpriteAutreTexture(m_lstSoleil4Back[newIndex], m_destX, m_destY, m_srcRect, 1f, 1f, 128, 128, 128, (byte)(pAlpha * backAlpha * 255), 0, m_rotCenter);
            RenderObject.RenderObj.DrawSpriteAutreTexture(m_lstSoleil4Front[frontIndex], m_destX, m_destY, m_srcRect, 1f, 1f, 128, 128, 128, (byte)(pAlpha * 255), 0, m_rotCenter);

            // The eye patches show only within the two windows of the sunburst timer.
            if ((m_timeSinceSoleil4 >= SOLEIL4_CACHE1_DEBUT && m_timeSinceSoleil4 <= SOLEIL4_CACHE1_FIN) ||
                (m_timeSinceSoleil4 >= SOLEIL4_CACHE2_DEBUT && m_timeSinceSoleil4 <= SOLEIL4_CACHE2_FIN))
            {
                // Four 60x60 patches at fixed offsets from the screen centre, each rotated around
                // its own centre (30, 30).
                RenderObject.RenderObj.DrawSpriteAutreTexture(m_soleil4CacheOeil, m_destX + -316, m_destY + 52, m_srcRectCacheOeil, 1f, 1f, 128, 128, 128, (byte)(pAlpha * 255), 0, m_rotCenterCacheOeil);
                RenderObject.RenderObj.DrawSpriteAutreTexture(m_soleil4CacheOeil, m_destX + -217, m_destY + 52, m_srcRectCacheOeil, 1f, 1f, 128, 128, 128, (byte)(pAlpha * 255), 0, m_rotCenterCacheOeil);
                RenderObject.RenderObj.DrawSpriteAutreTexture(m_soleil4CacheOeil, m_destX + 181, m_destY + 34, m_srcRectCacheOeil, 1f, 1f, 128, 128, 128, (byte)(pAlpha * 255), 0, m_rotCenterCacheOeil);
                RenderObject.RenderObj.DrawSpriteAutreTexture(m_soleil4CacheOeil, m_destX + 284, m_destY + 34, m_srcRectCacheOeil, 1f, 1f, 128, 128, 128, (byte)(pAlpha * 255), 0, m_rotCenterCacheOeil);
            }
        }
    }
}
