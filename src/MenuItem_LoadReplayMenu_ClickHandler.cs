/// <summary>
/// Replaces the current menu with a new LoadReplayMenu built from the shared GameData.
/// </summary>
public class MenuItem_LoadReplayMenu_ClickHandler : IMenuClickHandler
{
    public void HandleClick(GameData pGameData)
    {
        pGameData.CurrentMenu = new LoadReplayMenu(pGameData);
    }

}
