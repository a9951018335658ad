/// <summary>
/// Closes the save-replay prompt without writing anything.
/// </summary>
public class MenuItem_DontSaveReplay_ClickHandler : IMenuClickHandler
{
    public void HandleClick(GameData pGameData)
    {
        //just simply force the save replay menu to go away
        pGameData.CurrentMenu = null;
    }
}
