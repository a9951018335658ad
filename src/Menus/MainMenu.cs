using System;
using Microsoft.Xna.Framework;

/// <summary>
/// The title screen, over a replay that plays behind it: new game, teaching, replays, options,
/// credits, web site, the full game screen and quit.
/// </summary>
public class MainMenu : ItemsMenu
{
    private const int FIRST_ITEM_Y = 195;
    private const int ITEM_SPACING = 65;
    private const float LOGO_SCALE = 0.55f;
    /// <summary>
    /// A chosen replay plays at least 0.5 s (in DateTime ticks) before a key shows the menu.
    /// </summary>
    private const long REPLAY_MIN_DURATION = 5000000L;

    private TileSet m_tileSetLogo;
    private Vector2 m_logoDrawPos;
    /// <summary>
    /// Centre of the 856x223 logo.
    /// </summary>
    private Vector2 m_logoRotCenter = new Vector2(428, 111);
    private bool m_isReplayMenu;
    private long m_tickAtActivate;

    /// <summary>
    /// pIsReplayMenu: a chosen replay is playing; the menu stays hidden until a key is pressed.
    /// </summary>
    public MainMenu(GameData pGameData, bool pIsReplayMenu)
        : base(pGameData)
    {
        m_isReplayMenu = pIsReplayMenu;
        m_tileSetLogo = m_gameData.TileSets["mainMenuImage856_223"];
        m_logoDrawPos = new Vector2(RenderObject.GameXNA.getPreferredBackBufferWidth() / 2, 80);

        int vXCenter = RenderObject.GameXNA.getPreferredBackBufferWidth() / 2;
        addItem(vXCenter, "New Game", new MenuItem_LevelSelectMenu_ClickHandler());
        addItem(vXCenter, "Teaching", new MenuItem_TeachingSelectMenu_ClickHandler());
        addItem(vXCenter, "Load Replay", new MenuItem_LoadReplayMenu_ClickHandler());
        addItem(vXCenter, "Options", new MenuItem_Options_ClickHandler(this));
        addItem(vXCenter, "Credits", new MenuItem_Credits_ClickHandler());
        addItem(vXCenter, "Web Site", new MenuItem_WebSite_ClickHandler());
        addItem(vXCenter, "Full Game", new MenuItem_UpSellMenu_ClickHandler(false));
        addItem(vXCenter, "Quit", new MenuItem_Quit_ClickHandler());
        m_SelectedItem = m_MenuItems[0];
    }

    private void addItem(int pXCenter, string pText, IMenuClickHandler pHandler)
    {
        m_MenuItems.Add(new MenuItem(m_gameData, new Vector2(pXCenter, FIRST_ITEM_Y + ITEM_SPACING * m_MenuItems.Count), pText, pHandler));
    }

    public override void Activate()
    {
        base.Activate();
        m_tickAtActivate = modGame.Now().Ticks;
    }

    public override void HandleInput()
    {
        if (m_isReplayMenu)
        {
            m_gameData.getAllGamePadsReader.Poll();
            long lNow = modGame.Now().Ticks;
            if (lNow > m_tickAtActivate + REPLAY_MIN_DURATION && m_gameData.getAllGamePadsReader.hasAKeyPressed())
            {
                // The key that shows the menu must not also click its first item.
                m_isReplayMenu = false;
                m_tickAtInit = lNow;
                m_tickAtLastInput = lNow;
            }
            return;
        }
        base.HandleInput();
    }

    public override void Draw()
    {
        if (m_isReplayMenu)
        {
            return;
        }
        setAimedSizes(m_MenuItems, m_SelectedItem);
        RenderObject.RenderObj.DrawSpriteFixed(m_logoDrawPos.X, m_logoDrawPos.Y, m_tileSetLogo.GetTile(0, 0).getPixelRectangle, LOGO_SCALE, LOGO_SCALE, 128, 128, 128, 225, 0, m_logoRotCenter);
        base.Draw();
    }
}
