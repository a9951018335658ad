/*
 * Hands a web address to Process.Start, then processes pending Windows Forms messages.
 */
using System.Windows.Forms;

public class MenuItem_WebSite_ClickHandler : IMenuClickHandler
{
    public void HandleClick(GameData pGameData)
    {
        System.Diagnostics.Process.Start("http://www.shootergame.example");
        Application.DoEvents();
    }
}
