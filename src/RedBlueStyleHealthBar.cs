using RenderObject;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;

/// <summary>
/// Draws a framed bar filled in proportion to either the owner's bar value or the hero's rage.
/// </summary>
public class RedBlueStyleHealthBar : IHealthBar
{
    private GameData m_gameData;

    private IHealthBarAble m_owner;

    // Si la barre est horizontal, dans le cas contraire elle est vertical.
    private bool m_isHorizontal;

    // Level d'alpha, plus ca se rapproche de 1, plus c'est visible.
    private float m_alphaMult;

    // Dit si c'est la vie que la barre affiche ou la rage ??
    private bool m_isHP;

    // Texture pleine et vide ( vide pas obligatoire )
    private Texture2D m_fullTex;
    private Texture2D m_emptyTex;

    // Valeur d'alpha de base du fond et de la barre.
    private const int ALPHA_VALUE = 120;
       
    // Les variable qui representent position et taille.
    private int m_x, m_y, m_w, m_h;
    private int m_xForHP, m_yForHP, m_wForHP, m_hForHP;

    public RedBlueStyleHealthBar(GameData pGameData, IHealthBarAble pOwner, bool pIsHorizontal, float pAlphaMult, bool pIsHP, Texture2D pFullTex, Texture2D pEmptyTex, int pX, int pY, int pW, int pH)
    {
        m_gameData = pGameData;
        m_owner = pOwner;
        m_alphaMult = pAlphaMult;
        m_isHorizontal = pIsHorizontal;

        m_isHP = pIsHP;
        m_fullTex = pFullTex;
        m_emptyTex = pEmptyTex; // Peu importe qu'on set une texture vide ou pas, il acceptera line.

        m_x = pX; m_y = pY;
        m_w = pW; m_h = pH;

        // The fill area sits one pixel inside the frame on every side. For example, x=10 and w=100
        // give a fill from x=11 with width 98.
        m_xForHP = m_x + 1;
        m_yForHP = m_y + 1;
        m_wForHP = m_w - 2;
        m_hForHP = m_h - 2;

    }

    public void Draw(ZombieSurface pDestSrf)
    {
        float percent = 0;
        if (m_isHP)
        {
            // Both values are cast to float so the ratio is not truncated by integer division. For
            // example, 30 of 120 gives 0.25.
            percent = (float)m_owner.getBarPos / (float)m_owner.getBarMaxPos;
        }
        else
        {
            // Rage is scaled against Hero.MAX_RAGE (5000), so a rage of 2500 fills half the bar.
            percent = (float)m_gameData.getHero.currentRage / Hero.MAX_RAGE; 
        }

        // Le cadre rouge que j'appelle une ligne
        Rectangle leftLine = new Rectangle(m_x, m_y, 1, m_h);
        Rectangle upperLine = new Rectangle(m_x, m_y, m_w, 1);
        Rectangle rightLine = new Rectangle(m_xForHP + m_wForHP, m_y, 1, m_h);
        Rectangle lowerLine = new Rectangle(m_x, m_yForHP + m_hForHP, m_w, 1);
       
        // Le fond blanc qui trace la barre.
        Rectangle backRect = new Rectangle(m_x, m_y, m_w, m_h); // Ca viendra plus tard si je veux line....

        // Les truc qui symbolisent la barre au finale.
        Rectangle fullRect, emptyRect;
        int middleLine;
        if (m_isHorizontal) // Horizontal
        {
            // A horizontal bar fills from the left. For example, 0.5 of an inner width of 98 gives
            // 49 filled pixels, and the cast truncates toward zero.
            middleLine = (int)(percent * m_wForHP);
            fullRect = new Rectangle(m_xForHP, m_yForHP, middleLine, m_hForHP);
            emptyRect = new Rectangle(m_xForHP + middleLine, m_yForHP, m_wForHP - middleLine, m_hForHP);
        }
        else
        {
            // A vertical bar fills from the bottom. For example, 0.25 with an inner height of 48
            // gives middleLine=(int)(0.75*48)=36, so the filled part starts 36 pixels down and is
            // 12 high.
            middleLine = (int)((1 - percent) * m_hForHP);
            fullRect = new Rectangle(m_xForHP, m_yForHP + middleLine, m_wForHP, m_hForHP - middleLine);
            emptyRect = new Rectangle(m_xForHP, m_yForHP, m_wForHP, middleLine);
        }

        // Si la barre HP est a 0 on arrete de dessin un peu.
        if (m_owner.getBarPos <= 0) return;

        // Si c'est rouge valeur rouge = plus bas, mais si c'est bleu valeur bleu = plus bas.
        byte BgVal = (byte)m_owner.getBlinkedBlueAndGreen(); 

        // Attention setter le BLEND STATE a la bonne valeur.
        byte alphaVal = (byte)(ALPHA_VALUE * m_alphaMult); 
        byte alphaBig = (byte)(255 * m_alphaMult);

        // Les lignes de cadrage.

        RenderObj.DrawColoredRectangle(leftLine, m_gameData.dataMenus.getWhiteSurface.tex, alphaBig);
        RenderObj.DrawColoredRectangle(upperLine, m_gameData.dataMenus.getWhiteSurface.tex, alphaBig);
        RenderObj.DrawColoredRectangle(rightLine, m_gameData.dataMenus.getWhiteSurface.tex, alphaBig);
        RenderObj.DrawColoredRectangle(lowerLine, m_gameData.dataMenus.getWhiteSurface.tex, alphaBig);

        // Le background de la barre
        RenderObj.DrawColoredRectangle(backRect, m_gameData.dataMenus.getWhiteSurface.tex, alphaVal);
            
        // Le rectangle plein        
        if (fullRect.Width > 0 && m_fullTex != null)
        {
            RenderObj.DrawColoredRectangle(fullRect, m_fullTex, alphaVal, BgVal, BgVal, BgVal);
        }
    }
}
