/*
 * Lets the player pick a level on a grid and a difficulty, then start it. The constructor adds one
 * cell per level from the parallel level tables and lays out the difficulty boxes once. Arrows and
 * clicks on those boxes change m_difficulty, and drawExtra shows it next to the saved best run of
 * the selected level. A level's click handler reads the difficulty through getDifficulty when it
 * is clicked, so the last difficulty chosen is the one the level starts at.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

/// <summary>
/// Level select: the playable levels on their cells of the grid, a difficulty from Easy to
/// Extreme (left and right, or a click on it), and Enter or a click on a level starts it.
/// </summary>
public class LevelSelectMenu : GridSelectMenu
{
    /// <summary>
    /// The playable levels and their cells, as in MenuItem_SaveReplay_ClickHandler's table.
    /// </summary>
    internal static readonly string[] LEVEL_NAMES = new string[] { "ClassicFish", "ClassicSpider" };
    /// <summary>
    /// Parallel to LEVEL_NAMES: level i goes at row LEVEL_ROWS[i], column LEVEL_COLS[i], so
    /// ClassicFish sits at (1, 0) and ClassicSpider at (2, 0).
    /// </summary>
    private static readonly int[] LEVEL_ROWS = new int[] { 1, 2 };
    private static readonly int[] LEVEL_COLS = new int[] { 0, 0 };

    /// <summary>
    /// The order matters: receiveLeftRight steps through this array by index, so left moves toward
    /// Easy and right toward Extreme.
    /// </summary>
    private static readonly modConst.Difficulty[] DIFFICULTIES = new modConst.Difficulty[]
    {
        modConst.Difficulty.Easy, modConst.Difficulty.Medium, modConst.Difficulty.Hard, modConst.Difficulty.Extreme
    };
    private const int DIFFICULTY_Y = 630;
    private const int DIFFICULTY_SPACING = 230;
    private const int DIFFICULTY_WIDTH = 200;
    private const int DIFFICULTY_HEIGHT = 44;

    private modConst.Difficulty m_difficulty;
    private Rectangle[] m_difficultyRects = new Rectangle[DIFFICULTIES.Length];

    /// <summary>
    /// Opens on the level of cell (pRow, pCol) (the first level when that cell has none) with
    /// pDifficulty chosen (Easy for Difficulty.None).
    /// </summary>
    public LevelSelectMenu(GameData pGameData, bool pFreezesGame, int pRow, int pCol, modConst.Difficulty pDifficulty)
        : base(pGameData, pFreezesGame, "SELECT A LEVEL")
    {
        for (int i = 0; i < LEVEL_NAMES.Length; i++)
        {
            addCell(LEVEL_ROWS[i], LEVEL_COLS[i], getDisplayName(LEVEL_NAMES[i]), new StartLevelClickHandler(this, LEVEL_NAMES[i]));
        }
        selectCell(pRow, pCol);

        // None is not in DIFFICULTIES, so without this mapping no difficulty box would be
        // highlighted.
        m_difficulty = (pDifficulty == modConst.Difficulty.None) ? modConst.Difficulty.Easy : pDifficulty;

        int vXCenter = RenderObject.GameXNA.getPreferredBackBufferWidth() / 2;
        for (int i = 0; i < DIFFICULTIES.Length; i++)
        {
            // The boxes are centred as a row on the screen. With four difficulties the offset is
            // (i - 1.5) * 230, so on a 1280-wide back buffer the centres are 295, 525, 755 and
            // 985.
            int lCentreX = (int)(vXCenter + (i - (DIFFICULTIES.Length - 1) / 2f) * DIFFICULTY_SPACING);
            m_difficultyRects[i] = new Rectangle(lCentreX - DIFFICULTY_WIDTH / 2, DIFFICULTY_Y - DIFFICULTY_HEIGHT / 2, DIFFICULTY_WIDTH, DIFFICULTY_HEIGHT);
        }
    }

    /// <summary>
    /// The difficulty the chosen level will start at.
    /// </summary>
    public modConst.Difficulty getDifficulty
    {
        get { return m_difficulty; }
    }

    protected override void receiveLeftRight(bool pLeft)
    {
        // The ends stop the move: left from Easy gives index -1 and right from Extreme gives 4.
        // Both are out of range, so the difficulty stays the same and no click sound plays.
        int lIndex = Array.IndexOf(DIFFICULTIES, m_difficulty) + (pLeft ? -1 : 1);
        if (lIndex >= 0 && lIndex < DIFFICULTIES.Length)
        {
            m_difficulty = DIFFICULTIES[lIndex];
            m_gameData.dataSnd.SND_MenuClick.PlaySound(1, 0);
        }
    }

    public override void HandleInput()
    {
        base.HandleInput();
        // base.HandleInput may already have replaced this menu, for example when a level was
        // started. In that case a click must not also change the difficulty.
        if (m_gameData.CurrentMenu != this || !m_gameData.getMouse.isLeftButtonMouseDownTime())
        {
            return;
        }
        int lX = m_gameData.getMouse.getMouseX();
        int lY = m_gameData.getMouse.getMouseY();
        for (int i = 0; i < m_difficultyRects.Length; i++)
        {
            Rectangle r = m_difficultyRects[i];
            // The right and bottom edges are excluded. The boxes are 200 wide and 230 apart, so
            // they never overlap and at most one box matches a click.
            if (lX >= r.X && lX < r.X + r.Width && lY >= r.Y && lY < r.Y + r.Height)
            {
                m_difficulty = DIFFICULTIES[i];
                m_gameData.dataSnd.SND_MenuClick.PlaySound(1, 0);
            }
        }
    }

    protected override void drawExtra()
    {
        int vXCenter = RenderObject.GameXNA.getPreferredBackBufferWidth() / 2;
        // The selected index is used as an index into LEVEL_NAMES, so the constructor's cells must
        // stay in LEVEL_NAMES order.
        string lLevel = LEVEL_NAMES[getSelectedIndex()];
        ReplayDataSet lBest = m_gameData.dataReps.getReplayHeader(lLevel, m_difficulty);
        string lBestText = lBest.getExists
            ? "Best run at " + m_difficulty + ": " + getRankingText(lBest.getRankingMaster, lBest.getRankingDetail)
            : "No run saved at " + m_difficulty + " yet";
        drawCentredText(lBestText, vXCenter, 570, Color.White);

        for (int i = 0; i < DIFFICULTIES.Length; i++)
        {
            bool lChosen = DIFFICULTIES[i] == m_difficulty;
            RenderObject.RenderObj.DrawColoredRectangle(m_difficultyRects[i],
                lChosen ? m_gameData.dataMenus.getWhiteSurface.tex : m_gameData.dataMenus.getUnSelectedMenuSurface.tex,
                (byte)(lChosen ? 200 : 90));
            Rectangle r = m_difficultyRects[i];
            drawCentredText(DIFFICULTIES[i].ToString(), r.X + r.Width / 2, r.Y + 10,
                lChosen ? Menu.SELECTED_MENU_ITEM_TEXTCOLOR : Color.Gray);
        }
    }

    /// <summary>
    /// Starts its level at the difficulty chosen when it is clicked.
    /// </summary>
    private class StartLevelClickHandler : IMenuClickHandler
    {
        private LevelSelectMenu m_menu;
        private string m_levelName;

        public StartLevelClickHandler(LevelSelectMenu pMenu, string pLevelName)
        {
            m_menu = pMenu;
            m_levelName = pLevelName;
        }

        public void HandleClick(GameData pGameData)
        {
            // The level is built at click time, at whatever difficulty is chosen then. Clearing
            // CurrentMenu removes this menu along with the request.
            pGameData.requestedLevel = LevelFactory.createLevel(m_levelName, m_menu.getDifficulty, pGameData);
            pGameData.newRealGameRequested = true;
            pGameData.ExitGame = true;
            pGameData.CurrentMenu = null;
        }
    }
}
