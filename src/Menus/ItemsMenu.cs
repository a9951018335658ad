using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

/// <summary>
/// Base of the screens made of MenuItems: completes Menu.HandleInput with the mouse click (a press
/// and a release on the same item clicks it) and with Escape, and draws the items grown by their
/// distance from the selected one, as PausedGameMenu does.
/// </summary>
public abstract class ItemsMenu : Menu
{
    protected ItemsMenu(GameData pGameData)
        : base(pGameData)
    {
    }

    public override void HandleInput()
    {
        base.HandleInput();
        // A click on an item (or Enter) may have replaced this menu already.
        if (m_gameData.CurrentMenu != this)
        {
            return;
        }

        if (m_gameData.getAllGamePadsReader.FreshKeypress((int)Keys.Escape))
        {
            EscapeMenuDetected();
        }
    }

    /// <summary>
    /// The selected item aims at full size, its neighbours at 0.5, the others at 0.25.
    /// </summary>
    protected static void setAimedSizes(List<MenuItem> pItems, MenuItem pSelected)
    {
        int lSelectedIndex = pItems.IndexOf(pSelected);
        for (int i = 0; i < pItems.Count; i++)
        {
            int lDistance = Math.Abs(i - lSelectedIndex);
            pItems[i].setAimedSize(lDistance == 0 ? 1f : (lDistance == 1 ? 0.5f : 0.25f));
        }
    }

    /// <summary>
    /// Outlined text centred on pCentreX.
    /// </summary>
    protected static void drawCentredText(string pText, float pCentreX, float pY, Color pColor)
    {
        Vector2 lSize = RenderObject.GameXNA.m_font.MeasureString(pText);
        RenderObject.RenderObj.DrawTextEntoure(new Vector2((int)(pCentreX - lSize.X / 2), (int)pY), pText, pColor, Color.Black);
    }

    /// <summary>
    /// A pale see-through panel that keeps the text readable over the game behind.
    /// </summary>
    protected void drawPanel(Rectangle pDest)
    {
        RenderObject.RenderObj.DrawColoredRectangle(pDest, m_gameData.dataMenus.getUnSelectedMenuSurface.tex, 110);
    }

    /// <summary>
    /// "ClassicFish" reads "Classic Fish".
    /// </summary>
    public static string getDisplayName(string pLevelName)
    {
        System.Text.StringBuilder lName = new System.Text.StringBuilder();
        for (int i = 0; i < pLevelName.Length; i++)
        {
            if (i > 0 && char.IsUpper(pLevelName[i]) && !char.IsUpper(pLevelName[i - 1]))
            {
                lName.Append(' ');
            }
            lName.Append(pLevelName[i]);
        }
        return lName.ToString();
    }

    /// <summary>
    /// A replay's ranking in words: a success is ranked 1 with its tick count, a death 0 with minus
    /// the ticks survived (see EndOfLevelMenu); 60 ticks make a second.
    /// </summary>
    public static string getRankingText(long pRankingMaster, long pRankingDetail)
    {
        if (pRankingMaster > 0)
        {
            return "complete in " + (pRankingDetail / 60) + " s";
        }
        return "survived " + (Math.Abs(pRankingDetail) / 60) + " s";
    }
}

/// <summary>
/// Back to the main menu, over the background replay that already plays behind the menus.
/// </summary>
public class MenuItem_BackToMainMenu_ClickHandler : IMenuClickHandler
{
    public void HandleClick(GameData pGameData)
    {
        pGameData.CurrentMenu = new MainMenu(pGameData, false);
    }
}
