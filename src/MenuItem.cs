/*
 * Draws one animated menu entry and reports whether the mouse is over it. Each Draw call first
 * runs initPositions, which eases m_size toward the target from setAimedSize. From m_size it
 * derives the scale, alpha, contour corner positions and the scroll of twelve interior texture
 * layers. Draw then paints those layers, two contour corners and the text, with a selected colour
 * when asked. The isMouseOver hit box grows with m_size. Click plays a sound and then passes
 * GameData to the IMenuClickHandler, and receiveRightLeftInput is a virtual no-op that
 * MenuItemSound overrides.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

/*
 * Le fichier MenuItem est le composant d'affichage d'une entrée de menu. Il gère les couleurs de la flèche de selection
 * 
 */

public class MenuItem
{
    /// <summary>
    /// Both corners use the same tile, and the bottom-right one is drawn turned by π around (200,
    /// 50) to form the opposite corner.
    /// </summary>
    private static Vector2 m_rotCenterTopLeft = new Vector2(200, 50);
    private static Vector2 m_rotCenterBottomRight = new Vector2(200, 50);
    private static Vector2 m_rotCenterInterieur = new Vector2(100, 50);
    private const int POS_CENTRE_TEXT_X = 240;

    // parametrage
    private static float m_baseScaling = 0.75f;
    /// <summary>
    /// Each base value is the look at m_size 0, and base plus mod is the look at m_size 1: scale
    /// goes from 0.75 to 1 and alpha from 80 to 255, which fits a byte.
    /// </summary>
    private static float m_baseAlpha = 80;
    private static Vector2 m_baseTopLeftDistFromCentre = new Vector2(-10, -10);
    private static Vector2 m_baseBottomRightDistFromCentre = new Vector2(10, 10);

    private static float m_modScaling = 0.25f;
    private static float m_modAlpha = 175;
    private static Vector2 m_modTopLeftDistFromCentre = new Vector2(-40, -10);
    private static Vector2 m_modBottomRightDistFromCentre = new Vector2(40, 10);

    /// <summary>
    /// Horizontal offset of each interior layer in its tile, shared by all items because the array
    /// is static.
    /// </summary>
    private static int[] m_interieurSourceX = new int[] { 0, 33, 66, 0, 11, 22, 33, 44, 55, 0, 33, 66 };
    private const int interieurPartCount = 12;
    /// <summary>
    /// Vertical scroll offset of each layer, held per instance, so each item scrolls on its own;
    /// initPositions lowers it and wraps it to 199 below 0.
    /// </summary>
    private float[] m_interieurSourceY = new float[] { 0, 33, 66, 0, 11, 22, 33, 44, 55, 0, 33, 66 };
    /// <summary>
    /// Per-layer opacity, which Draw multiplies by the item's own alpha fraction.
    /// </summary>
    private byte[] m_interieurAlpha = new byte[] { 170, 100, 50, 100, 70, 40, 120, 80, 60, 150, 100, 50 };
    /// <summary>
    /// Scroll speed per layer; initPositions multiplies it by 30·m_size on every call.
    /// </summary>
    private float[] m_interieurVelocityY = new float[] { 0.2f, 0.33f, 0.5f, 1f, 0f, 8f, 0.7f, 0.4f, 0.6f, 0.8f, 0.25f, 0.55f, 0.72f }; // la vitesse avec laquelle la texture defile vers le bas

    protected GameData m_gameData;

    public Vector2 m_positionCentre; // Position du milieu de l'item de menu en pixels.
    private string m_text;
    private IMenuClickHandler m_handler;

    /// <summary>
    /// Ramped up or down by 12 per Draw and clamped to 0..150.
    /// </summary>
    private int m_MouseOverValue; // interpolation de 0 à 150 (avance de 12 par 12) du degradé de couleur quand le pointeur de souris est dessus
    private int m_isSelectedValue; // interpolation de O à 150 (avance de 12 par 12) du degradé de couleur quand le pointeur est en phase d'affichage
    private TileSet m_tSetMenuContour;
    private TileSet m_tSetMenuInterieurL1;
    private TileSet m_tSetMenuInterieurL2;
    private TileSet m_tSetMenuInterieurL3;
    private Vector2 m_posContourTopLeft;
    private Vector2 m_posContourBottomRight;

    private float m_scaling;
    /// <summary>
    /// Eased toward m_aimedSize by initPositions, and drives scale, alpha, corner spread, scroll
    /// speed and hit box size.
    /// </summary>
    private float m_size; // de 0f a 1f, valeur de selection.
    private float m_aimedSize; // de 0f a 1f, valeur de la cible. La taille est approche de l'aimed size au fil du temps.
    private byte m_alpha;
    private int m_posTexteX;
    private int m_posTexteY;

    /// <summary>
    /// Maps each of the twelve layers to one of the three interior tilesets.
    /// </summary>
    private TileSet[] m_tSetInterieur;
    private Rectangle rectTemp;
    /// <summary>
    /// Reused for every layer and every Draw call.
    /// </summary>
    private Rectangle rectTravail = new Rectangle();

    /**
     * Cons
     * 
     * @param pGameData
     * @param pPositionCentre Position du milieu de l'item de menu en pixels.
     * @param pText
     * @param pClickHandler
     */
    public MenuItem(GameData pGameData, Vector2 pPositionCentre, string pText, IMenuClickHandler pClickHandler)
    {
        // init composants
        m_gameData = pGameData;
        m_positionCentre = pPositionCentre;
        m_handler = pClickHandler;
        m_tSetMenuContour = m_gameData.TileSets["MenuContour400_100"];
        m_tSetMenuInterieurL1 = m_gameData.TileSets["MenuInterieurL1300_200"];
        m_tSetMenuInterieurL2 = m_gameData.TileSets["MenuInterieurL2300_200"];
        m_tSetMenuInterieurL3 = m_gameData.TileSets["MenuInterieurL3300_200"];
        // Layers 0-2 use L1, layers 3-8 use L2 and layers 9-11 use L3, which matches the grouping
        // of the offset arrays.
        m_tSetInterieur = new TileSet[interieurPartCount] { m_tSetMenuInterieurL1, m_tSetMenuInterieurL1, m_tSetMenuInterieurL1, m_tSetMenuInterieurL2, m_tSetMenuInterieurL2, m_tSetMenuInterieurL2, m_tSetMenuInterieurL2, m_tSetMenuInterieurL2, m_tSetMenuInterieurL2, m_tSetMenuInterieurL3, m_tSetMenuInterieurL3, m_tSetMenuInterieurL3 };
        // dimension et position du contour et dimension du text
        setText(pText);
    }

    public void setPositionCentre(Vector2 pPositionCentre)
    {
        m_positionCentre = pPositionCentre;
        // Recomputes the text position so the text stays centred on the new point.
        setText(m_text);
    }

    public void setText(string pText)
    {
        m_text = pText;
        // A null text keeps the previous text position.
        if (m_text != null)
        {
            Vector2 textSize = RenderObject.GameXNA.m_font.MeasureString(m_text);
            // The text is centred on m_positionCentre; a 100x20 string at centre (400, 300) starts
            // at (350, 290).
            m_posTexteX = (int)(m_positionCentre.X - textSize.X / 2);
            m_posTexteY = (int)(m_positionCentre.Y - textSize.Y / 2);
        }
    }

    /// <summary>
    /// Does nothing here; subclasses override it for left and right input.
    /// </summary>
    public virtual void receiveRightLeftInput(bool pLeft)
    {
    }

    public void setAimedSize(float pAimedSize)
    {
        m_aimedSize = pAimedSize;
    }

    public IMenuClickHandler ClickHandler
    {
        get { return m_handler; }
        set { m_handler = value; }
    }

    public string Text
    {
        get { return m_text; }
        // Unlike setText, the setter does not recompute the text position.
        set { m_text = value; }
    }

    /// <summary>
    /// Lance l'effet ClickHandler de l'item
    /// </summary>
    public void Click()
    {
        m_gameData.dataSnd.SND_MenuClick.PlaySound(1, 0);
        m_handler.HandleClick(m_gameData);
    }

    /// <summary>
    /// Si la souris est sur Item
    /// </summary>
    /// <returns>Si la souris est au dessus de l'item de menu</returns>
    public bool isMouseOver()
    {
        int x = m_gameData.getMouse.getMouseX();
        int y = m_gameData.getMouse.getMouseY();
        // The box bounds come from the current m_size, so the hover area grows and shrinks with
        // the easing.
        return x >= getLeft() && x < getLeft() + getWidth() && y >= getTop() && y < getTop() + getHeight();
    }

    public void initPositions()
    {
        // Moves a quarter of the remaining gap per call; from 0 toward 1 the size goes 0.25,
        // 0.4375, 0.578…, and it snaps to the target once the gap is under 0.005.
        float difference = m_aimedSize - m_size;
        if (System.Math.Abs(difference) < 0.005)
        {
            m_size = m_aimedSize;
        }
        else
        {
            m_size += difference / 4;
        }

        m_scaling = m_baseScaling + m_modScaling * m_size;
        m_alpha = (byte)(m_baseAlpha + m_modAlpha * m_size);
        // At m_size 1 the top-left corner sits at centre + (-50, -20) and the bottom-right corner
        // at centre + (50, 20); at m_size 0 they sit at ±(10, 10).
        m_posContourTopLeft.X = m_positionCentre.X + m_baseTopLeftDistFromCentre.X + m_modTopLeftDistFromCentre.X * m_size;
        m_posContourTopLeft.Y = m_positionCentre.Y + m_baseTopLeftDistFromCentre.Y + m_modTopLeftDistFromCentre.Y * m_size;
        m_posContourBottomRight.X = m_positionCentre.X + m_baseBottomRightDistFromCentre.X + m_modBottomRightDistFromCentre.X * m_size;
        m_posContourBottomRight.Y = m_positionCentre.Y + m_baseBottomRightDistFromCentre.Y + m_modBottomRightDistFromCentre.Y * m_size;

        for (int i = 0; i < interieurPartCount; i++)
        {
            // At m_size 0 nothing scrolls; at m_size 1, layer 0 (velocity 0.2) moves up 6 rows per
            // call.
            m_interieurSourceY[i] -= m_interieurVelocityY[i] * 30 * m_size;
            if ((int)m_interieurSourceY[i] < 0)
            {
                // Wraps to the bottom row of the 200-row window, so the scroll loops.
                m_interieurSourceY[i] = 199;
            }
        }
    }

    public void Draw(bool pIsSelected)
    {
        // Runs every frame, so the easing and the scroll advance once per Draw call.
        initPositions();
        if (isMouseOver())
        {
            m_MouseOverValue += 12;
            if (m_MouseOverValue > 150)
            {
                m_MouseOverValue = 150;
            }
        }
        else
        {
            m_MouseOverValue -= 12;
            if (m_MouseOverValue < 0)
            {
                m_MouseOverValue = 0;
            }
        }

        float alpha = m_alpha / 255f;

        int extraY;
        for (int i = 0; i < interieurPartCount; i++)
        {
            // The tile's own pixel rectangle is the origin, and the layer offsets are added inside
            // it.
            rectTemp = m_tSetInterieur[i].GetTile(0, 0).getPixelRectangle;
            rectTravail.X = rectTemp.X + m_interieurSourceX[i];
            rectTravail.Y = rectTemp.Y + (int)m_interieurSourceY[i];
            rectTravail.Width = 200;
            rectTravail.Height = 100;

            extraY = 0;
            // A 100-row window that starts past row 100 runs off the 200-row area; at offset 150,
            // extraY is 50, so rows 150-199 are drawn and the clipped part is kept for the second
            // draw.
            if ((int)m_interieurSourceY[i] + rectTravail.Height > 200)
            {
                extraY = (int)m_interieurSourceY[i] + rectTravail.Height - 200;
                rectTravail.Height -= extraY;
            }

            // The horizontal scale grows by 0.025 per layer index, so the layers spread slightly
            // wider as i rises.
            RenderObject.RenderObj.DrawSpriteFixed(
                m_positionCentre.X, m_positionCentre.Y, rectTravail,
                m_scaling * (1.3f + i * 0.025f), m_scaling * 0.5f * (1 - (1 - m_scaling) * 0.8f),
                128, 128, 128, (byte)(alpha * m_interieurAlpha[i]),
                0, m_rotCenterInterieur);
            // if needed, we display again the same part we've just drawn, at the bottom of the previously drawn part
            if (extraY != 0)
            {
                rectTravail.Y = rectTemp.Y;
                rectTravail.Height = extraY;
                // Draws the clipped rows from the top of the tile just below the first piece, so
                // the scroll looks continuous across the wrap.
                RenderObject.RenderObj.DrawSpriteFixed(
                    m_positionCentre.X, m_positionCentre.Y + (100 - extraY) * m_scaling * 0.5f, rectTravail,
                    m_scaling * (1.3f + i * 0.025f), m_scaling * 0.5f * (1 - (1 - m_scaling) * 0.8f),
                    128, 128, 128, (byte)(alpha * m_interieurAlpha[i]),
                    0, m_rotCenterInterieur);
            }
        }

        byte alphaModifier = m_alpha;
        if (isMouseOver())
        {
            // Hovering always draws the contour fully opaque, whatever the eased alpha is.
            alphaModifier = 255;
        }

        if (pIsSelected)
        {
            m_isSelectedValue += 12;
            if (m_isSelectedValue > 150)
            {
                m_isSelectedValue = 150;
            }
            RenderObject.RenderObj.DrawSpriteFixed(
                m_posContourTopLeft.X, m_posContourTopLeft.Y, m_tSetMenuContour.GetTile(0, 0).
                getPixelRectangle, m_scaling, m_scaling, 128,
                128, 128,
                alphaModifier, 0, m_rotCenterTopLeft);

            // The same contour tile turned by π around the shared rotation centre.
            RenderObject.RenderObj.DrawSpriteFixed(
                m_posContourBottomRight.X, m_posContourBottomRight.Y,
                m_tSetMenuContour.GetTile(0, 0).getPixelRectangle, m_scaling, m_scaling, 128,
                128, 128, alphaModifier, 3.1415926f, m_rotCenterBottomRight);

            // Only the selected state uses Menu.SELECTED_MENU_ITEM_TEXTCOLOR; otherwise the text
            // is gray.
            RenderObject.RenderObj.DrawTextEntoure(new Vector2(m_posTexteX, m_posTexteY),
                m_text, Menu.SELECTED_MENU_ITEM_TEXTCOLOR, Color.Black);
        }
        else
        {
            // Resets the selection ramp, so these corners are drawn with a 128 tint.
            m_isSelectedValue = 0;
            RenderObject.RenderObj.DrawSpriteFixed(
                m_posContourTopLeft.X, m_posContourTopLeft.Y,
                m_tSetMenuContour.GetTile(0, 0).getPixelRectangle, m_scaling, m_scaling, (byte)(
                128 + m_isSelectedValue),
                (byte)(128 + m_isSelectedValue), (byte)(128 + m_isSelectedValue),
                alphaModifier, 0, m_rotCenterTopLeft);

            RenderObject.RenderObj.DrawSpriteFixed(
                m_posContourBottomRight.X, m_posContourBottomRight.Y,
                m_tSetMenuContour.GetTile(0, 0).getPixelRectangle, m_scaling, m_scaling, (byte)(
                128 + m_isSelectedValue),
                (byte)(128 + m_isSelectedValue), (byte)(128 + m_isSelectedValue),
                alphaModifier, 3.1415926f, m_rotCenterBottomRight);

            RenderObject.RenderObj.DrawTextEntoure(new Vector2(m_posTexteX, m_posTexteY), m_text, Color.Gray, Color.Black);
        }
    }

    private int getLeft()
    {
        return (int)(m_positionCentre.X - 200 * m_size);
    }

    private int getWidth()
    {
        // At m_size 0 the width is 0, so isMouseOver is false; at m_size 1 the box spans 400x99
        // around the centre, and at m_size 0.25 the width is 200 starting 50 left of the centre.
        return (int)(400 * System.Math.Sqrt(m_size));
    }

    private int getTop()
    {
        return (int)(m_positionCentre.Y - 50 * m_size);
    }

    private int getHeight()
    {
        return (int)(99 * m_size);
    }
}
