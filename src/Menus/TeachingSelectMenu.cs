using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

/// <summary>
/// The lessons: each playable level at Easy with tips on the way (LevelFactory builds
/// "Tutorial&lt;level&gt;" with a TutorialGameInterruptor). Lessons fill the grid in reading order.
/// </summary>
public class TeachingSelectMenu : GridSelectMenu
{
    /// <summary>
    /// Opens on the lesson of cell (pRow, pCol), or the first lesson.
    /// </summary>
    public TeachingSelectMenu(GameData pGameData, bool pFreezesGame, int pRow, int pCol)
        : base(pGameData, pFreezesGame, "TEACHING")
    {
        for (int i = 0; i < LevelSelectMenu.LEVEL_NAMES.Length; i++)
        {
            string lLevel = LevelSelectMenu.LEVEL_NAMES[i];
            addCell(i / GRID_SIZE, i % GRID_SIZE, "Lesson " + (i + 1) + ": " + getDisplayName(lLevel),
                    new MenuItem_NewGame_ClickHandler(LevelFactory.TUTORIAL_PREFIX + lLevel));
        }
        selectCell(pRow, pCol);
    }

    /// <summary>
    /// Left and right go to the previous and next lesson.
    /// </summary>
    protected override void receiveLeftRight(bool pLeft)
    {
        int lIndex = getSelectedIndex() + (pLeft ? -1 : 1);
        if (lIndex >= 0 && lIndex < m_MenuItems.Count)
        {
            m_SelectedItem = m_MenuItems[lIndex];
        }
    }

    protected override void drawExtra()
    {
        int vXCenter = RenderObject.GameXNA.getPreferredBackBufferWidth() / 2;
        drawCentredText("A lesson is its level at Easy, with tips on moving, shooting, the sand and the power-ups.", vXCenter, 600, Color.White);
    }
}
