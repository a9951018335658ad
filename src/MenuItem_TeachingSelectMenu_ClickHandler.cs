/// <summary>
/// Opens a new TeachingSelectMenu starting at position 0,0.
/// </summary>
public class MenuItem_TeachingSelectMenu_ClickHandler : IMenuClickHandler
{
    public void HandleClick(GameData pGameData)
    {
        pGameData.CurrentMenu = new TeachingSelectMenu(pGameData, false, 0, 0);
    }
}
