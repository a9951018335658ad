using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

/// <summary>
/// A 3x3 grid of cells (row Y, column X, as MenuItem_SaveReplay_ClickHandler numbers them); the
/// cells that hold an item can be chosen, the others are drawn locked. Up and down go from item to
/// item, left and right are left to the subclass; Escape goes back to the main menu.
/// </summary>
public abstract class GridSelectMenu : ItemsMenu
{
    public const int GRID_SIZE = 3;
    private const int CELL_SPACING_X = 340;
    private const int FIRST_ROW_Y = 210;
    private const int CELL_SPACING_Y = 140;
    private const int LOCKED_WIDTH = 280;
    private const int LOCKED_HEIGHT = 80;

    private bool m_freezesGame;
    private string m_title;
    /// <summary>
    /// Row and column of each item of m_MenuItems, at the same index.
    /// </summary>
    private List<int> m_itemRows = new List<int>();
    private List<int> m_itemCols = new List<int>();

    /// <summary>
    /// pFreezesGame: whether the game behind stops while the grid shows (false over the
    /// background replay).
    /// </summary>
    protected GridSelectMenu(GameData pGameData, bool pFreezesGame, string pTitle)
        : base(pGameData)
    {
        m_freezesGame = pFreezesGame;
        m_title = pTitle;
    }

    public static Vector2 getCellCentre(int pRow, int pCol)
    {
        return new Vector2(RenderObject.GameXNA.getPreferredBackBufferWidth() / 2 + (pCol - 1) * CELL_SPACING_X,
                           FIRST_ROW_Y + pRow * CELL_SPACING_Y);
    }

    /// <summary>
    /// Items must be added in reading order (row by row), so that up and down follow the grid.
    /// </summary>
    protected MenuItem addCell(int pRow, int pCol, string pText, IMenuClickHandler pHandler)
    {
        MenuItem lItem = new MenuItem(m_gameData, getCellCentre(pRow, pCol), pText, pHandler);
        m_MenuItems.Add(lItem);
        m_itemRows.Add(pRow);
        m_itemCols.Add(pCol);
        return lItem;
    }

    /// <summary>
    /// Selects the item of cell (pRow, pCol), or the first item when that cell has none.
    /// </summary>
    protected void selectCell(int pRow, int pCol)
    {
        m_SelectedItem = m_MenuItems[0];
        for (int i = 0; i < m_MenuItems.Count; i++)
        {
            if (m_itemRows[i] == pRow && m_itemCols[i] == pCol)
            {
                m_SelectedItem = m_MenuItems[i];
            }
        }
    }

    protected int getSelectedIndex()
    {
        return m_MenuItems.IndexOf(m_SelectedItem);
    }

    public override Boolean FreezesGame()
    {
        return m_freezesGame;
    }

    public override void EscapeMenuDetected()
    {
        if (m_gameData.CurrentMenu == this)
        {
            new MenuItem_BackToMainMenu_ClickHandler().HandleClick(m_gameData);
        }
    }

    public override void HandleInput()
    {
        base.HandleInput();
        if (m_gameData.CurrentMenu != this)
        {
            return;
        }
        // Arrows and the D-pad only: the letter keys of the controls stand for pad buttons too.
        if (m_gameData.getAllGamePadsReader.FreshKeypress((int)Keys.Left))
        {
            receiveLeftRight(true);
        }
        else if (m_gameData.getAllGamePadsReader.FreshKeypress((int)Keys.Right))
        {
            receiveLeftRight(false);
        }
    }

    /// <summary>
    /// One fresh press of left (pLeft true) or right.
    /// </summary>
    protected abstract void receiveLeftRight(bool pLeft);

    /// <summary>
    /// Drawn last, over the items.
    /// </summary>
    protected virtual void drawExtra()
    {
    }

    public override void Draw()
    {
        int vXCenter = RenderObject.GameXNA.getPreferredBackBufferWidth() / 2;
        drawCentredText(m_title, vXCenter, 50, Color.White);

        for (int lRow = 0; lRow < GRID_SIZE; lRow++)
        {
            for (int lCol = 0; lCol < GRID_SIZE; lCol++)
            {
                if (!hasItem(lRow, lCol))
                {
                    Vector2 lCentre = getCellCentre(lRow, lCol);
                    RenderObject.RenderObj.DrawColoredRectangle(
                        new Rectangle((int)lCentre.X - LOCKED_WIDTH / 2, (int)lCentre.Y - LOCKED_HEIGHT / 2, LOCKED_WIDTH, LOCKED_HEIGHT),
                        m_gameData.dataMenus.getUnSelectedMenuSurface.tex, 60);
                    drawCentredText("Locked", lCentre.X, lCentre.Y - 10, Color.Gray);
                }
            }
        }

        foreach (MenuItem mi in m_MenuItems)
        {
            mi.setAimedSize(object.ReferenceEquals(mi, m_SelectedItem) ? 1f : 0.4f);
        }
        base.Draw();
        drawExtra();
    }

    private bool hasItem(int pRow, int pCol)
    {
        for (int i = 0; i < m_itemRows.Count; i++)
        {
            if (m_itemRows[i] == pRow && m_itemCols[i] == pCol)
            {
                return true;
            }
        }
        return false;
    }
}
