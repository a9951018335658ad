public class MenuItem_Controls_ClickHandler : IMenuClickHandler
{
    /// <summary>
    /// Think of this reference as an activation record.  so we can return to the parent menu whenever
    /// Escape is pressed
    /// 
    /// An example of a parent menu is the options menu
    /// </summary>
    private Menu m_ParentMenu;


    public MenuItem_Controls_ClickHandler(Menu pParentMenu)
    {
        m_ParentMenu = pParentMenu;
    }

    public void HandleClick(GameData pGameData)
    {
        pGameData.CurrentMenu = new ControlsMenu(pGameData, m_ParentMenu);
    }
}
