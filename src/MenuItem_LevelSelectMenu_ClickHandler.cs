/// <summary>
/// Opens a new LevelSelectMenu at grid position 0,0 with Difficulty.None.
/// </summary>
public class MenuItem_LevelSelectMenu_ClickHandler : IMenuClickHandler
{
    public void HandleClick(GameData pGameData)
    {
        pGameData.CurrentMenu = new LevelSelectMenu(pGameData, false, 0, 0, modConst.Difficulty.None);
    }
}
