using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

/// <summary>
/// The best saved replay of each playable level and difficulty, files "&lt;level&gt;_&lt;difficulty
/// int&gt;" beside the program, and the order in which levels unlock.
/// </summary>
public class dataReps
{
    /// <summary>
    /// Playable levels, in unlocking order.
    /// </summary>
    internal static readonly string[] LEVELS = { "ClassicFish", "ClassicSpider" };

    private Dictionary<string, ReplayDataSet> m_headers = new Dictionary<string, ReplayDataSet>();

    public dataReps(GameData pGameData)
    {
        foreach (string level in LEVELS)
        {
            foreach (modConst.Difficulty difficulty in Enum.GetValues(typeof(modConst.Difficulty)))
            {
                ReplayDataSet header = ReplayDataSet.ReadHeader(getPathAndFileName(level, difficulty));
                if (header.getExists)
                    m_headers[getKey(level, difficulty)] = header;
            }
        }
    }

    private static string getKey(string pLevel, modConst.Difficulty pDifficulty)
    {
        return pLevel + "_" + (int)pDifficulty;
    }

    private static string getPathAndFileName(string pLevel, modConst.Difficulty pDifficulty)
    {
        return Path.Combine(Application.StartupPath, getKey(pLevel, pDifficulty));
    }

    /// <summary>
    /// The stored header, or one whose getExists is false.
    /// </summary>
    public ReplayDataSet getReplayHeader(string pLevel, modConst.Difficulty pDifficulty)
    {
        ReplayDataSet header;
        if (m_headers.TryGetValue(getKey(pLevel, pDifficulty), out header))
            return header;
        return new ReplayDataSet();
    }

    public void setReplayHeader(string pLevel, modConst.Difficulty pDifficulty, ReplayDataSet pHeader)
    {
        m_headers[getKey(pLevel, pDifficulty)] = pHeader;
    }

    /// <summary>
    /// The level after pLevel in the list; the last one (or one not listed) stays itself.
    /// </summary>
    public string getNextLevelsName(string pLevel)
    {
        int index = Array.IndexOf(LEVELS, pLevel);
        if (index < 0 || index == LEVELS.Length - 1)
            return pLevel;
        return LEVELS[index + 1];
    }

    /// <summary>
    /// True when the level after pLevel has a saved replay at any difficulty.
    /// </summary>
    public bool getNextLevelIsUnlocked(string pLevel)
    {
        string next = getNextLevelsName(pLevel);
        foreach (modConst.Difficulty difficulty in Enum.GetValues(typeof(modConst.Difficulty)))
        {
            if (getReplayHeader(next, difficulty).getExists)
                return true;
        }
        return false;
    }

    /// <summary>
    /// Full paths of the replay files beside the program, level by level, then by difficulty.
    /// </summary>
    public List<string> getSavedReplayFileNames()
    {
        List<string> ret = new List<string>();
        foreach (string level in LEVELS)
        {
            foreach (modConst.Difficulty difficulty in Enum.GetValues(typeof(modConst.Difficulty)))
            {
                string path = getPathAndFileName(level, difficulty);
                if (getReplayHeader(level, difficulty).getExists && File.Exists(path))
                    ret.Add(path);
            }
        }
        return ret;
    }
}
