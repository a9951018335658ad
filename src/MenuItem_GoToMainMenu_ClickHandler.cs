/// <summary>
/// Clears the current menu, sets ExitGame, and requests a replay game rather than a real one.
/// </summary>
public class MenuItem_GoToMainMenu_ClickHandler : IMenuClickHandler
{
    public void HandleClick(GameData pGameData)
    {
        pGameData.CurrentMenu = null;
        pGameData.ExitGame = true;
        pGameData.newRealGameRequested = false;
        pGameData.newReplayGameRequested = true;
    }
}
