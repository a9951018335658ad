/// <summary>
/// Unpauses every sound in GameData.Snds, then sets the current menu to null.
/// </summary>
public class MenuItem_ResumeGame_ClickHandler : IMenuClickHandler
{
    public void HandleClick(GameData pGameData)
    {
        foreach (SND s in pGameData.Snds)
        {
            s.UnPause();
        }

        pGameData.CurrentMenu = null;
    }
}
