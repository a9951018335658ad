/// <summary>
/// Keeps a level name; on click it sets ExitGame and newRealGameRequested, clears the current menu,
/// and builds that level through LevelFactory at Easy difficulty.
/// </summary>
public class MenuItem_NewGame_ClickHandler : IMenuClickHandler
{
    private string m_levelName;

    public MenuItem_NewGame_ClickHandler(string pLevelName)
    {
        m_levelName = pLevelName;
    }

    public void HandleClick(GameData pGameData)
    {
        pGameData.ExitGame = true;
        pGameData.newRealGameRequested = true;
        pGameData.CurrentMenu = null;
        pGameData.requestedLevel = LevelFactory.createLevel(m_levelName, modConst.Difficulty.Easy, pGameData);
    }
}
