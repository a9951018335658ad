/*
 * Pause menu that freezes the game and pauses every sound in m_gameData.Snds when it is
 * constructed. It offers three stacked items: resume, options and exit to the main menu. Draw sets
 * each item's aimed size by its distance from the selection, then draws the logo with the items on
 * top.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

public class PausedGameMenu : Menu
{
    private TileSet m_tileSetLogo;
    private Vector2 m_logoDrawPos;
    /// <summary>
    /// 128 * 3.34375 evaluates to 428.
    /// </summary>
    private Vector2 m_logoRotCenter = new Vector2(128 * 3.34375f, 111);
    private const int REQ_HEIGHT = 310;

    public PausedGameMenu(GameData pGameData)
        :
        base(pGameData)
    {
        m_tileSetLogo = m_gameData.TileSets["mainMenuImage856_223"];
        m_logoDrawPos = new Vector2(RenderObject.GameXNA.getPreferredBackBufferWidth() / 2, 140);

        // Pause the sounds while the game is paused.
        foreach (SND vSnd in m_gameData.Snds)
        {
            vSnd.Pause();
        }        
        
        int vXCenter = RenderObject.GameXNA.getPreferredBackBufferWidth() / 2;
        // Centres a block of REQ_HEIGHT vertically. With a 720 pixel tall back buffer, the offset
        // is (720 - 310) / 2 = 205, which places the items at y 395, 465 and 535.
        int posYBoutons = (RenderObject.GameXNA.getPreferredBackBufferHeight() - REQ_HEIGHT) / 2;

        m_MenuItems.Add(new MenuItem(pGameData, new Vector2(vXCenter, posYBoutons + 190), "Resume Game", new MenuItem_ResumeGame_ClickHandler()));
        m_MenuItems.Add(new MenuItem(pGameData, new Vector2(vXCenter, posYBoutons + 260), "Options", new MenuItem_Options_ClickHandler(this)));
        m_MenuItems.Add(new MenuItem(pGameData, new Vector2(vXCenter, posYBoutons + 330), "Exit Current Game", new MenuItem_GoToMainMenu_ClickHandler()));
        // Resume Game starts selected.
        m_SelectedItem = m_MenuItems[0];
    }

    public override Boolean FreezesGame()
    {
        return true;
    } 

    public override void Draw()
    {
        // The selected item aims at size 1, its neighbour at 0.5 and the item two steps away at
        // 0.25. The indexing relies on exactly the three items added in the constructor.
        if (m_SelectedItem == m_MenuItems[0])
        {
            m_MenuItems[0].setAimedSize(1);
            m_MenuItems[1].setAimedSize(0.5f);
            m_MenuItems[2].setAimedSize(0.25f);
        }
        else if (m_SelectedItem == m_MenuItems[1])
        {
            m_MenuItems[0].setAimedSize(0.5f);
            m_MenuItems[1].setAimedSize(1);
            m_MenuItems[2].setAimedSize(0.5f);
        }
        else if (m_SelectedItem == m_MenuItems[2])
        {
            m_MenuItems[0].setAimedSize(0.25f);
            m_MenuItems[1].setAimedSize(0.5f);
            m_MenuItems[2].setAimedSize(1);
        }

        // The logo is drawn before base.Draw so that the items appear over it.
        RenderObject.RenderObj.DrawSpriteFixed(m_logoDrawPos.X, m_logoDrawPos.Y, m_tileSetLogo.GetTile(0, 0).getPixelRectangle, 1.0f, 1.0f, 128, 128, 128, 225, 0, m_logoRotCenter);
        base.Draw();
    }
}
