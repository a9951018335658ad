/// <summary>
/// Returns to the stored parent menu, first setting its m_tickAtInit and m_tickAtLastInput 0.3 s
/// (3,000,000 ticks) ahead of modGame.Now(), so both lie in the future when it resumes.
/// </summary>
public class MenuItem_BackToParentMenu_ClickHandler : IMenuClickHandler
{
    private Menu m_parentMenu;
        
    public MenuItem_BackToParentMenu_ClickHandler(Menu pParentMenu)
    {
        m_parentMenu = pParentMenu;
    }

    public void HandleClick(GameData pGameData)
    {
        m_parentMenu.m_tickAtInit = modGame.Now().Ticks + 3000000L;
        m_parentMenu.m_tickAtLastInput = modGame.Now().Ticks + 3000000L;
        pGameData.CurrentMenu = m_parentMenu;
    }
}
