public class MenuItem_DoNothing_ClickHandler : IMenuClickHandler
{
    public void HandleClick(GameData pGameData)
    {
        //Do absolutely nothing -- used as a header for larger run on menus
    }
}
