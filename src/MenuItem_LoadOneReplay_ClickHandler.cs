/// <summary>
/// Keeps a replay file name and, on click, installs a new MainMenu, sets ExitGame and
/// newReplayGameRequested, and stores the name in requestedReplayFileName.
/// </summary>
public class MenuItem_LoadOneReplay_ClickHandler : IMenuClickHandler
{
    private string m_fileName;

    public MenuItem_LoadOneReplay_ClickHandler(string pFileName)
    {
        m_fileName = pFileName;
    }

    public void HandleClick(GameData pGameData)
    {
        pGameData.CurrentMenu = new MainMenu(pGameData, true);
        pGameData.ExitGame = true;
        pGameData.newReplayGameRequested = true;
        pGameData.requestedReplayFileName = m_fileName;
    }
}
