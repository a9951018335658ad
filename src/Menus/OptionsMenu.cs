using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

/// <summary>
/// Sound and music volumes (left and right change them), the controls, saving the volumes, and
/// back to the menu that opened it.
/// </summary>
public class OptionsMenu : ItemsMenu
{
    private const int FIRST_ITEM_Y = 220;
    private const int ITEM_SPACING = 80;

    private Menu m_parentMenu;

    public OptionsMenu(GameData pGameData, Menu pParentMenu)
        : base(pGameData)
    {
        m_parentMenu = pParentMenu;
        int vXCenter = RenderObject.GameXNA.getPreferredBackBufferWidth() / 2;
        m_MenuItems.Add(new MenuItemSound(pGameData, new Vector2(vXCenter, FIRST_ITEM_Y), "", new MenuItem_DoNothing_ClickHandler(), true));
        m_MenuItems.Add(new MenuItemSound(pGameData, new Vector2(vXCenter, FIRST_ITEM_Y + ITEM_SPACING), "", new MenuItem_DoNothing_ClickHandler(), false));
        m_MenuItems.Add(new MenuItem(pGameData, new Vector2(vXCenter, FIRST_ITEM_Y + ITEM_SPACING * 2), "Controls", new MenuItem_Controls_ClickHandler(this)));
        m_MenuItems.Add(new MenuItem(pGameData, new Vector2(vXCenter, FIRST_ITEM_Y + ITEM_SPACING * 3), "Save Options", new MenuItem_SaveOptions_ClickHandler(pParentMenu)));
        m_MenuItems.Add(new MenuItem(pGameData, new Vector2(vXCenter, FIRST_ITEM_Y + ITEM_SPACING * 4), "Back", new MenuItem_BackToParentMenu_ClickHandler(pParentMenu)));
        m_SelectedItem = m_MenuItems[0];
    }

    /// <summary>
    /// Like the parent: the pause menu's options keep the game paused, the main menu's do not.
    /// </summary>
    public override Boolean FreezesGame()
    {
        return m_parentMenu.FreezesGame();
    }

    /// <summary>
    /// Escape goes back without saving, as the Back item does.
    /// </summary>
    public override void EscapeMenuDetected()
    {
        if (m_gameData.CurrentMenu == this)
        {
            new MenuItem_BackToParentMenu_ClickHandler(m_parentMenu).HandleClick(m_gameData);
        }
    }

    public override void Draw()
    {
        int vXCenter = RenderObject.GameXNA.getPreferredBackBufferWidth() / 2;
        drawPanel(new Rectangle(vXCenter - 330, 60, 660, 600));
        drawCentredText("OPTIONS", vXCenter, 90, Color.Navy);
        drawCentredText("Left and right change the volumes", vXCenter, 130, Color.White);
        setAimedSizes(m_MenuItems, m_SelectedItem);
        base.Draw();
    }
}
