/// <summary>
/// Keeps the boolean given at construction and passes it to a new UpSellMenu on each click.
/// </summary>
public class MenuItem_UpSellMenu_ClickHandler : IMenuClickHandler
{
    private bool m_quitGameAfter;

    public MenuItem_UpSellMenu_ClickHandler(bool pQuitGameAfter)
    {
        m_quitGameAfter = pQuitGameAfter;
    }

    public void HandleClick(GameData pGameData)
    {
        pGameData.CurrentMenu = new UpSellMenu(pGameData, m_quitGameAfter);
    }
}
