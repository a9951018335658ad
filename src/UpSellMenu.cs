/*
 * Freezing menu with no items that shows the up-sell screen drawn by RenderObject and skips the
 * base navigation handling. Five seconds after Activate, it either requests that the game exit or
 * replaces the current menu with a new MainMenu. Which one happens depends on the flag given at
 * construction.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

public class UpSellMenu : Menu
{
    private int m_posXBoutonX = 150;
    private int m_posXBoutonB = 600;
    private int m_posYBoutons;
    private Vector2 m_emptyRotCenter = new Vector2(0,0);
    private Vector2 m_vecTravail = new Vector2(0,0);
    private bool m_quitOnExit;
    private DateTime timeOfActivation;

    public UpSellMenu(GameData pGameData, bool pQuitOnExit)
        :base(pGameData)
    {
        m_quitOnExit = pQuitOnExit;
        m_posYBoutons = RenderObject.GameXNA.getPreferredBackBufferHeight() - 120 ;
    }

    public override Boolean FreezesGame()
    {
        return true;
    }

    public override void Activate()
    {
        base.Activate();

        // Activate must run before HandleInput. Otherwise timeOfActivation keeps its default
        // DateTime value, and the five-second test passes on the first frame.
        timeOfActivation = System.DateTime.Now;
    }

    public override void HandleInput()
    {
        m_gameData.getAllGamePadsReader.Poll();

        if (System.DateTime.Now.Subtract(timeOfActivation).TotalSeconds > 5)
        {
            if (m_quitOnExit)
            {
                m_gameData.ExitGame = true;
                m_gameData.newRealGameRequested = false;
                m_gameData.newReplayGameRequested = false;
            }
            else
            {
                m_gameData.CurrentMenu = new MainMenu(m_gameData, false);
            }
        }
    }

    public override void Draw()
    {
        RenderObject.RenderObj.drawUpSell();
    }
}
