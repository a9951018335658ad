using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

/// <summary>
/// A level's death or success screen: the run is ranked, and its replay saved or not. Either way
/// level select opens next, on the cell and difficulty that MenuItem_SaveReplay_ClickHandler
/// chooses. A replay or a lesson that ends offers only to go on: no lesson is saved.
/// </summary>
public class EndOfLevelMenu : ItemsMenu
{
    /// <summary>
    /// Keeps the menu from taking a key held at the end of play: 1 s with the base 0.3 s.
    /// </summary>
    private const long INPUT_HOLD = 7000000L;
    private const int FIRST_ITEM_Y = 420;
    private const int ITEM_SPACING = 90;

    private bool m_isSuccess;
    private MenuItem_SaveReplay_ClickHandler m_saveHandler;
    private long m_rankingMaster;
    private long m_rankingDetail;

    public EndOfLevelMenu(GameData pGameData, bool pIsSuccess)
        : base(pGameData)
    {
        m_isSuccess = pIsSuccess;
    }

    public override Boolean FreezesGame()
    {
        return true;
    }

    /// <summary>
    /// Ranks the run and builds the items. Master: 1 for a success, 0 for a death (higher is
    /// better); detail: the ticks to finish, or minus the ticks survived (lower is better).
    /// </summary>
    public override void Activate()
    {
        base.Activate();
        m_rankingMaster = m_isSuccess ? 1 : 0;
        m_rankingDetail = m_isSuccess ? m_gameData.Tick : -m_gameData.Tick;

        m_MenuItems.Clear();
        m_saveHandler = null;
        int vXCenter = RenderObject.GameXNA.getPreferredBackBufferWidth() / 2;
        if (m_gameData.isReplay || m_gameData.CurrentLevel.getTutorialGameInterruptor != null)
        {
            m_MenuItems.Add(new MenuItem(m_gameData, new Vector2(vXCenter, FIRST_ITEM_Y), "Continue", new MenuItem_DontSaveReplay_ClickHandler()));
        }
        else
        {
            m_saveHandler = new MenuItem_SaveReplay_ClickHandler(m_gameData, m_rankingMaster, m_rankingDetail);
            m_MenuItems.Add(new MenuItem(m_gameData, new Vector2(vXCenter, FIRST_ITEM_Y), "Save Replay", m_saveHandler));
            m_MenuItems.Add(new MenuItem(m_gameData, new Vector2(vXCenter, FIRST_ITEM_Y + ITEM_SPACING), "Don't Save", new MenuItem_DontSaveReplay_ClickHandler()));
        }
        m_SelectedItem = m_MenuItems[0];
        m_tickAtInit = modGame.Now().Ticks + INPUT_HOLD;
        m_tickAtLastInput = modGame.Now().Ticks;
    }

    /// <summary>
    /// Once an item has closed the menu the game ends and a background replay starts behind
    /// m_nextMenu. After "Don't Save" the save handler's next-level choice still runs, without
    /// saving, so level select opens where it would after a save; after a replay or a lesson the
    /// main menu comes back.
    /// </summary>
    public override void HandleInput()
    {
        Menu lNextMenuBefore = m_gameData.m_nextMenu;
        base.HandleInput();
        if (m_gameData.CurrentMenu == this)
        {
            return;
        }
        if (m_saveHandler != null && m_gameData.m_nextMenu == lNextMenuBefore)
        {
            m_saveHandler.m_saveReplay = false;
            m_saveHandler.HandleClick(m_gameData);
        }
        m_gameData.ExitGame = true;
        m_gameData.newRealGameRequested = false;
        m_gameData.newReplayGameRequested = true;
    }

    public override void Draw()
    {
        int vXCenter = RenderObject.GameXNA.getPreferredBackBufferWidth() / 2;
        drawPanel(new Rectangle(vXCenter - 330, 150, 660, 440));
        if (m_isSuccess)
        {
            drawCentredText("LEVEL COMPLETE", vXCenter, 190, Color.Yellow);
        }
        else
        {
            drawCentredText("YOU DIED", vXCenter, 190, Color.Red);
        }
        drawCentredText(m_gameData.CurrentLevel != null ? getDisplayName(m_gameData.CurrentLevel.Name) + " - " + m_gameData.CurrentLevel.Difficulty : "",
            vXCenter, 240, Color.White);
        drawCentredText("Your run: " + getRankingText(m_rankingMaster, m_rankingDetail), vXCenter, 280, Color.White);
        if (m_saveHandler != null && !m_saveHandler.m_saveReplay)
        {
            drawCentredText("Your saved replay of this level is better: it will be kept.", vXCenter, 320, Color.White);
        }

        setAimedSizes(m_MenuItems, m_SelectedItem);
        base.Draw();
    }
}
