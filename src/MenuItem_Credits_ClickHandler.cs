/// <summary>
/// Replaces the current menu with a new CreditsMenu built from the shared GameData.
/// </summary>
public class MenuItem_Credits_ClickHandler : IMenuClickHandler
{
    public void HandleClick(GameData pGameData)
    {
        pGameData.CurrentMenu = new CreditsMenu(pGameData);
    }
}
