using Microsoft.Xna.Framework;

/// <summary>
/// Health shown as a stack of 2 px bars, one every 4 px, filling upward from the bottom edge.
/// </summary>
public class BarStyleHealthBar : IHealthBar
{
    private GameData m_gameData;
    private int m_x;
    private int m_y;
    private int m_w;
    private int m_h;

    private int fittingBars; //how many bars can we fit

    public BarStyleHealthBar(GameData pGameData, int pX, int pY, int pW, int pH)
    {
        m_gameData = pGameData;
        m_x = pX;
        m_y = pY;
        m_w = pW;
        m_h = pH;
        // One bar for every 4 px of height; a 100 px tall bar holds 25.
        fittingBars = m_h / 4;
    }

    public void Draw(ZombieSurface pDestSrf)
    {
        // Integer maths multiplies before dividing so the result does not truncate to 0; 25 bars,
        // 30 of 100 HP gives 7.
        int numberOfBarsToDisplay = fittingBars * m_gameData.getHero.getHP / m_gameData.getHero.getMaxHP;

        //if the player still has HP but it just rounded down to no displayed HP the make sure they get 1 bar
        if (m_gameData.getHero.getHP > 0 && numberOfBarsToDisplay < 1)
            numberOfBarsToDisplay = 1;

        for (int i = 1; i <= numberOfBarsToDisplay; i++)
        {
            //calculate y location of next bar
            int yLoc = m_y + m_h - ((i * 4) - 1);

            //draw bar
            RenderObject.RenderObj.DrawColoredRectangle(new Rectangle(m_x + 1, yLoc, 20, 2), m_gameData.getHealthBarSurface.tex, 200);
        }
    }
}
