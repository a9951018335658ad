using System;
using Microsoft.Xna.Framework;

/// <summary>
/// The tips of a lesson: at given game ticks it stops play and shows a tip in a bubble (an
/// InfoBulleMenu as the current menu, closed with Enter). Each tip shows once; a replay shows none.
/// </summary>
public class TutorialGameInterruptor
{
    /// <summary>
    /// Game ticks (60 a second) at which the tips show, in order.
    /// </summary>
    private static readonly long[] TIP_TICKS = new long[] { 30, 300, 900 };

    private GameData m_gameData;
    private int m_nextTip;

    public TutorialGameInterruptor(GameData pGameData)
    {
        m_gameData = pGameData;
    }

    /// <summary>
    /// Called before each game tick of a lesson; true when a tip has just been shown, and the game
    /// must not tick now.
    /// </summary>
    public bool Tick()
    {
        if (m_gameData.isReplay || m_nextTip >= TIP_TICKS.Length || m_gameData.Tick < TIP_TICKS[m_nextTip])
        {
            return false;
        }
        string lText = getTipText(m_nextTip) + "\r\n\r\n(Press Enter to go on)";
        m_nextTip++;
        InfoBulleMenu lBulle = new InfoBulleMenu(m_gameData, lText, false, false, 1.1f, 1.2f,
            RenderObject.GameXNA.getPreferredBackBufferWidth() / 2, 200, false, true);
        lBulle.ampMultiplier = 0.5f;
        m_gameData.CurrentMenu = lBulle;
        return true;
    }

    private string getTipText(int pTip)
    {
        ControlScheme lControls = m_gameData.getControlScheme;
        switch (pTip)
        {
            case 0:
                if (lControls.useXBox)
                {
                    return "Move with the left stick,\r\naim and shoot with the right stick.";
                }
                string lMove = "Move with " + getKeyName(lControls.keyMoveUp) + ", " + getKeyName(lControls.keyMoveLeft) + ", "
                    + getKeyName(lControls.keyMoveDown) + " and " + getKeyName(lControls.keyMoveRight) + ".";
                if (lControls.UsesMouse)
                {
                    return lMove + "\r\nAim with the mouse and hold its left button to shoot.";
                }
                return lMove + "\r\nShoot with " + getKeyName(lControls.keyshootUp) + ", " + getKeyName(lControls.keyshootLeft) + ", "
                    + getKeyName(lControls.keyshootDown) + " and " + getKeyName(lControls.keyshootRight) + ".";
            case 1:
                return "Keep off the sand at the border of the map:\r\nthe sun burns you while you stand on it.";
            default:
                return "Pick up the power-ups: a heart heals you,\r\na shield keeps you from harm for a while,\r\nthe wave hurts every enemy it reaches.";
        }
    }

    /// <summary>
    /// The name of a bound key, as the controls menu writes it.
    /// </summary>
    private static string getKeyName(int pKey)
    {
        if (pKey == ControlScheme.MOUSE_KEY)
        {
            return "Mouse";
        }
        return ((Microsoft.Xna.Framework.Input.Keys)pKey).ToString();
    }
}
