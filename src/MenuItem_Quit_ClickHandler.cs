/// <summary>
/// Replaces the current menu with a new UpSellMenu, passing true to its constructor.
/// </summary>
public class MenuItem_Quit_ClickHandler : IMenuClickHandler
{
    public void HandleClick(GameData pGameData)
    {
        pGameData.CurrentMenu = new UpSellMenu(pGameData, true);
    }
}
