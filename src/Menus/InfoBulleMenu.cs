using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

/// <summary>
/// A speech bubble: a box sized to its text, with a tail toward the speaker, that wobbles (and
/// shakes when frustrer is set). ClassicStartMenu ticks and draws its bubbles itself; shown as the
/// current menu (a tutorial tip) it freezes the game until Enter closes it.
/// </summary>
public class InfoBulleMenu : Menu
{
    private const int PADDING = 12;
    private const int OUTLINE = 2;
    private const int SHADOW_OFFSET = 6;
    private const int TAIL_STEPS = 4;
    private const int TAIL_STEP_HEIGHT = 6;
    /// <summary>
    /// A tip stays at least 0.5 s (DateTime ticks) before Enter closes it.
    /// </summary>
    private const long CLOSE_DELAY = 5000000L;

    /// <summary>
    /// Scales the wobble's reach and its speed.
    /// </summary>
    public float ampMultiplier = 1f;
    public float speedMultiplier = 1f;
    public bool hasShadow;
    /// <summary>
    /// An angry bubble: it shakes at random on top of the wobble.
    /// </summary>
    public bool frustrer;

    private string m_text;
    private bool m_isThinking;
    private bool m_tailOnRight;
    private bool m_tailOnTop;
    private float m_scaleX;
    private float m_scaleY;
    private float m_x;
    private float m_y;
    private int m_time;
    private float m_offsetX;
    private float m_offsetY;

    /// <param name="pIsThinking">the tail is a trail of dots (a thought, chatter) instead of a wedge</param>
    /// <param name="pTailOnRight">the tail leaves from the right part of the box instead of the left</param>
    /// <param name="pScaleX">the box's width is the text's width times pScaleX, plus a margin</param>
    /// <param name="pX">centre of the bubble on screen, in pixels</param>
    /// <param name="pTailOnTop">the tail leaves from the top edge instead of the bottom one</param>
    public InfoBulleMenu(GameData pGameData, string pText, bool pIsThinking, bool pTailOnRight,
                         float pScaleX, float pScaleY, float pX, float pY, bool pTailOnTop, bool pHasShadow)
        : base(pGameData)
    {
        m_text = pText;
        m_isThinking = pIsThinking;
        m_tailOnRight = pTailOnRight;
        m_scaleX = pScaleX;
        m_scaleY = pScaleY;
        m_x = pX;
        m_y = pY;
        m_tailOnTop = pTailOnTop;
        hasShadow = pHasShadow;
    }

    /// <summary>
    /// One step of the wobble: a slow sine on each axis, plus a shake when frustrer. The shake
    /// comes from the step count, not from modConst.Rnd, so the game's random draws stay those
    /// of its replay.
    /// </summary>
    public void Tick()
    {
        m_time++;
        float t = m_time * speedMultiplier;
        m_offsetX = (float)Math.Sin(t * 0.05f) * 3f * ampMultiplier;
        m_offsetY = (float)Math.Sin(t * 0.08f + 1f) * 4f * ampMultiplier;
        if (frustrer)
        {
            m_offsetX += (noise(m_time) - 0.5f) * 8f * ampMultiplier;
            m_offsetY += (noise(m_time + 7919) - 0.5f) * 8f * ampMultiplier;
        }
    }

    /// <summary>
    /// A number in [0, 1) that looks random from one step to the next.
    /// </summary>
    private static float noise(int pStep)
    {
        double v = Math.Sin(pStep * 12.9898) * 43758.5453;
        return (float)(v - Math.Floor(v));
    }

    public override Boolean FreezesGame()
    {
        return true;
    }

    /// <summary>
    /// As the current menu: wobbles, and Enter (after CLOSE_DELAY) closes it and play goes on.
    /// </summary>
    public override void HandleInput()
    {
        m_gameData.getAllGamePadsReader.Poll();
        Tick();
        if (m_gameData.CurrentMenu == this
            && modGame.Now().Ticks > m_tickAtInit + CLOSE_DELAY
            && m_gameData.getAllGamePadsReader.FreshKeypress((int)Keys.Enter))
        {
            m_gameData.CurrentMenu = null;
        }
    }

    public override void Activate()
    {
        base.Activate();
        m_tickAtInit = modGame.Now().Ticks;
    }

    public override void Draw()
    {
        Vector2 lTextSize = RenderObject.GameXNA.m_font.MeasureString(m_text);
        int lWidth = (int)Math.Max(lTextSize.X * m_scaleX + 2 * PADDING, lTextSize.X + 8);
        int lHeight = (int)Math.Max(lTextSize.Y * m_scaleY + 2 * PADDING, lTextSize.Y + 8);
        Rectangle lBox = new Rectangle((int)(m_x + m_offsetX) - lWidth / 2, (int)(m_y + m_offsetY) - lHeight / 2, lWidth, lHeight);
        Texture2D lWhite = m_gameData.dataMenus.getWhiteSurface.tex;

        if (hasShadow)
        {
            RenderObject.RenderObj.DrawColoredRectangle(new Rectangle(lBox.X + SHADOW_OFFSET, lBox.Y + SHADOW_OFFSET, lBox.Width, lBox.Height), lWhite, 90, 0, 0, 0);
        }
        RenderObject.RenderObj.DrawColoredRectangle(new Rectangle(lBox.X - OUTLINE, lBox.Y - OUTLINE, lBox.Width + 2 * OUTLINE, lBox.Height + 2 * OUTLINE), lWhite, 230, 20, 20, 20);
        RenderObject.RenderObj.DrawColoredRectangle(lBox, lWhite, 230, 128, 128, 128);
        drawTail(lBox, lWhite);

        RenderObject.RenderObj.DrawText(new Vector2((int)(lBox.X + (lBox.Width - lTextSize.X) / 2), (int)(lBox.Y + (lBox.Height - lTextSize.Y) / 2)), m_text, Color.Black);
    }

    /// <summary>
    /// From a quarter of the box's width (three quarters when on the right), steps that narrow
    /// and lean outward; a thought's tail is separate dots that shrink.
    /// </summary>
    private void drawTail(Rectangle pBox, Texture2D pWhite)
    {
        int lBaseX = pBox.X + (m_tailOnRight ? pBox.Width * 3 / 4 : pBox.Width / 4);
        int lLean = m_tailOnRight ? 3 : -3;
        for (int i = 0; i < TAIL_STEPS; i++)
        {
            int lWidth = m_isThinking ? 12 - 3 * i : 18 - 4 * i;
            int lHeight = m_isThinking ? lWidth : TAIL_STEP_HEIGHT;
            int lFromEdge = m_isThinking ? 4 + 2 * TAIL_STEP_HEIGHT * i : TAIL_STEP_HEIGHT * i;
            int lX = lBaseX + lLean * i * (m_isThinking ? 2 : 1) - lWidth / 2;
            int lY = m_tailOnTop ? pBox.Y - lFromEdge - lHeight : pBox.Y + pBox.Height + lFromEdge;
            // A dot is outlined all round, a wedge step on its sides only so the steps join.
            int lOutlineY = m_isThinking ? OUTLINE : 0;
            RenderObject.RenderObj.DrawColoredRectangle(new Rectangle(lX - OUTLINE, lY - lOutlineY, lWidth + 2 * OUTLINE, lHeight + 2 * lOutlineY), pWhite, 230, 20, 20, 20);
            RenderObject.RenderObj.DrawColoredRectangle(new Rectangle(lX, lY, lWidth, lHeight), pWhite, 230, 128, 128, 128);
        }
    }
}
