public class MenuItem_Options_ClickHandler : IMenuClickHandler
{
    /// <summary>
    /// Think of this reference as an activation record.  so we can return to the parent menu whenever
    /// Escape is pressed
    /// 
    /// An example of a parent menu is the Pause menu
    /// </summary>
    private Menu m_ParentMenu;


    public MenuItem_Options_ClickHandler(Menu pParentMenu)
    {
        m_ParentMenu = pParentMenu;
    }

    public void HandleClick(GameData pGameData)
    {
        pGameData.CurrentMenu = new OptionsMenu(pGameData, m_ParentMenu);
    }
}
