/*
 * Saves a finished level's replay unless a stored replay ranks better, then sends the player to
 * the level select screen on the next level and difficulty. The constructor fixes the file path
 * and sets m_saveReplay by comparing rankings against the stored replay header for the same level
 * and difficulty. HandleClick picks the next level and difficulty, maps that level to a grid cell,
 * and writes the replay file and header when the flag is set. It then stages a LevelSelectMenu in
 * m_nextMenu and clears CurrentMenu.
 */
using System;
using System.Windows.Forms;
using System.IO;
using Microsoft.Xna.Framework;

public class MenuItem_SaveReplay_ClickHandler : IMenuClickHandler
{
    private String m_pathAndFileName;
    /// <summary>
    /// Public, and set only by the constructor in this class; HandleClick writes files only when it
    /// is true.
    /// </summary>
    public bool m_saveReplay;
    /// <summary>
    /// Ranking pair: the higher master wins, and when the masters are equal the lower detail wins.
    /// </summary>
    long m_rankingMaster;
    long m_rankingDetail;

    public MenuItem_SaveReplay_ClickHandler(GameData pGameData, long pRankingMaster, long pRankingDetail)
    {
        m_rankingMaster = pRankingMaster;
        m_rankingDetail = pRankingDetail;

        String lLevelName = pGameData.CurrentLevel.Name;
        modConst.Difficulty lLevelDifficulty = pGameData.CurrentLevel.Difficulty;

        // The file name is the level name plus the difficulty's integer value, for example
        // "Atomic_1", placed in the application startup folder.
        String lFileName = lLevelName + "_" + ((int)lLevelDifficulty);

        m_pathAndFileName = Path.Combine(Application.StartupPath, lFileName);

        m_saveReplay = true;

        ReplayDataSet lExistingReplayHeader = pGameData.dataReps.getReplayHeader(lLevelName, lLevelDifficulty);

        if (lExistingReplayHeader.getExists == true)
        {
            // A stored replay blocks saving only if it exists and ranks better. Example with
            // stored 5/300: a new 5/250 or 6/anything is saved, a new 5/320 or 4/anything is not,
            // and an exact tie is saved.
            if (m_rankingMaster < lExistingReplayHeader.getRankingMaster ||
                (m_rankingMaster == lExistingReplayHeader.getRankingMaster
                    && m_rankingDetail > lExistingReplayHeader.getRankingDetail))
            {
                m_saveReplay = false;
            }
        }
    }

    public void HandleClick(GameData pGameData)
    {
        // Taken at click time and handed to the writer as the replay's start time.
        long lGameStartTime = DateTime.Now.Ticks;

        String lNextLevelsName;
        // Defaults to Easy, and that value also stands when a level that is over has a difficulty
        // none of the step-up tests match, such as Extreme.
        modConst.Difficulty lNextLevelsDifficulty = modConst.Difficulty.Easy;

        Level lFinishedLevel = pGameData.CurrentLevel;

        bool dontUnlockHard = false;

        if (lFinishedLevel.Name == "BossTrain" && dontUnlockHard != false)
        {
            lNextLevelsName = lFinishedLevel.Name;

            if (lFinishedLevel.EndOfLevelCondition.isOver())
            {
                if (lFinishedLevel.Difficulty == modConst.Difficulty.Easy)
                    lNextLevelsDifficulty = modConst.Difficulty.Medium;
                if (lFinishedLevel.Difficulty == modConst.Difficulty.Medium)
                    lNextLevelsDifficulty = modConst.Difficulty.Hard;
                if (lFinishedLevel.Difficulty == modConst.Difficulty.Hard)
                    lNextLevelsDifficulty = modConst.Difficulty.Hard;
            }
            else
            {
                lNextLevelsDifficulty = lFinishedLevel.Difficulty;
            }
        }
        else if (lFinishedLevel.Name == "Spider")
        {
            // Spider is checked before the unlock test: when it is over, the same level is
            // replayed one difficulty higher, with Hard stepping to Extreme.
            lNextLevelsName = lFinishedLevel.Name;
            if (lFinishedLevel.EndOfLevelCondition.isOver())
            {
                // Each test reads the finished level's difficulty, not the variable being set, so
                // Easy becomes Medium and stops there instead of cascading on to Extreme.
                if (lFinishedLevel.Difficulty == modConst.Difficulty.Easy)
                    lNextLevelsDifficulty = modConst.Difficulty.Medium;
                if (lFinishedLevel.Difficulty == modConst.Difficulty.Medium)
                    lNextLevelsDifficulty = modConst.Difficulty.Hard;
                if (lFinishedLevel.Difficulty == modConst.Difficulty.Hard)
                    lNextLevelsDifficulty = modConst.Difficulty.Extreme;
            }
            else
            {
                lNextLevelsDifficulty = lFinishedLevel.Difficulty;
            }
        }
        else if (pGameData.dataReps.getNextLevelIsUnlocked(lFinishedLevel.Name))
        {
            // Once the next level is unlocked, an over level keeps its name and rises one
            // difficulty step; a level that is not over keeps its difficulty.
            lNextLevelsName = lFinishedLevel.Name;
            if (lFinishedLevel.EndOfLevelCondition.isOver())
            {
                if (lFinishedLevel.Difficulty == modConst.Difficulty.Easy)
                    lNextLevelsDifficulty = modConst.Difficulty.Medium;
                if (lFinishedLevel.Difficulty == modConst.Difficulty.Medium)
                    lNextLevelsDifficulty = modConst.Difficulty.Hard;
                if (lFinishedLevel.Difficulty == modConst.Difficulty.Hard)
                    lNextLevelsDifficulty = modConst.Difficulty.Extreme;

                if (dontUnlockHard && lNextLevelsDifficulty == modConst.Difficulty.Extreme)
                    lNextLevelsDifficulty = modConst.Difficulty.Hard;
            }
            else
            {
                lNextLevelsDifficulty = lFinishedLevel.Difficulty;
            }
        }
        else if (lFinishedLevel.EndOfLevelCondition.isOver())
        {
            // The next level is still locked but this one is over: move to the next level by name,
            // starting at Easy.
            lNextLevelsName = pGameData.dataReps.getNextLevelsName(lFinishedLevel.Name);
            lNextLevelsDifficulty = modConst.Difficulty.Easy;
        }
        else
        {
            // Not over and nothing unlocked: retry the same level at the same difficulty.
            lNextLevelsName = lFinishedLevel.Name;
            lNextLevelsDifficulty = lFinishedLevel.Difficulty;
        }

        // Grid column (X) and row (Y) of the chosen level on the select screen; any name not
        // listed below stays at 0,0, the same cell as Classic.
        int lRequiredXPosition = 0;
        int lRequiredYPosition = 0;

        if (lNextLevelsName == "Classic")
        {
            lRequiredXPosition = 0;
            lRequiredYPosition = 0;
        }
        else if (lNextLevelsName == "Atomic")
        {
            lRequiredXPosition = 1;
            lRequiredYPosition = 0;
        }
        else if (lNextLevelsName == "BossTrain")
        {
            lRequiredXPosition = 2;
            lRequiredYPosition = 0;
        }
        else if (lNextLevelsName == "ClassicFish")
        {
            lRequiredXPosition = 0;
            lRequiredYPosition = 1;
        }
        else if (lNextLevelsName == "AtomicFish")
        {
            lRequiredXPosition = 1;
            lRequiredYPosition = 1;
        }
        else if (lNextLevelsName == "BossSnake")
        {
            lRequiredXPosition = 2;
            lRequiredYPosition = 1;
        }
        else if (lNextLevelsName == "ClassicSpider")
        {
            lRequiredXPosition = 0;
            lRequiredYPosition = 2;
        }
        else if (lNextLevelsName == "AtomicSpider")
        {
            lRequiredXPosition = 1;
            lRequiredYPosition = 2;
        }
        else if (lNextLevelsName == "Spider")
        {
            lRequiredXPosition = 2;
            lRequiredYPosition = 2;
        }

        if (m_saveReplay)
        {
            // Writes the replay file, then replaces the stored header for this level and
            // difficulty with a header-only copy, so later constructors compare against the new
            // ranking.
            pGameData.getKBWriter.Save(m_pathAndFileName, pGameData.CurrentLevel, m_rankingMaster, m_rankingDetail, lGameStartTime);
            pGameData.dataReps.setReplayHeader(pGameData.CurrentLevel.Name, 
                                                            pGameData.CurrentLevel.Difficulty, 
                                                            pGameData.getKBWriter.obtainCopyWithHeaderOnly());
        }

        // The row is passed before the column, so Y comes ahead of X; for example, AtomicSpider
        // opens at row 2, column 1.
        pGameData.m_nextMenu = new LevelSelectMenu(pGameData, false, lRequiredYPosition, lRequiredXPosition, lNextLevelsDifficulty);
        pGameData.CurrentMenu = null;
    }
}
