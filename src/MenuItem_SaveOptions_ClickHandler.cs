/// <summary>
/// Stores the current sound and music power volumes as truncated percentages (0.756 becomes 75) in
/// the sound config and saves it, then returns to the parent menu with both of its input timestamps
/// set 0.3 s ahead.
/// </summary>
public class MenuItem_SaveOptions_ClickHandler : IMenuClickHandler
{
    private Menu m_parentMenu;

    public MenuItem_SaveOptions_ClickHandler(Menu pParentMenu)
    {
        m_parentMenu = pParentMenu;
    }

    public void HandleClick(GameData pGameData)
    {
        pGameData.m_soundConfigDataSet.m_soundVolume = (int)(SNDDesc.getPowerSoundVolume() * 100);
        pGameData.m_soundConfigDataSet.m_musicVolume = (int)(SNDDesc.getPowerMusicVolume() * 100);
        pGameData.m_soundConfigDataSet.Save();
        m_parentMenu.m_tickAtInit = modGame.Now().Ticks + 3000000L;
        m_parentMenu.m_tickAtLastInput = modGame.Now().Ticks + 3000000L;
        pGameData.CurrentMenu = m_parentMenu;
    }
}
