using System;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// Records the running game's input: wraps the live reader, and at each Poll (one per game tick)
/// keeps what it answered. The game reads the recorded frame, so a replay sees exactly the same
/// values.
/// </summary>
public class KBWriter : KeyBoardReader
{
    private KeyBoardReader m_liveReader;
    private List<ReplayFrame> m_frames = new List<ReplayFrame>();
    private ReplayFrame m_current;
    private ReplayDataSet m_header;

    public KBWriter(GameData pGameData, KeyBoardReader pLiveReader, Level pLevel, int pSeed)
    {
        m_liveReader = pLiveReader;
        m_header = new ReplayDataSet(pLevel.Name, pLevel.Difficulty, pSeed, 0L, 0L, 0L);
    }

    /// <summary>
    /// Polls the live reader and records this tick's frame.
    /// </summary>
    public bool Poll()
    {
        bool ret = m_liveReader.Poll();
        m_current = ReplayFrame.FromReader(m_liveReader);
        m_frames.Add(m_current);
        return ret;
    }

    /// <summary>
    /// Writes the header (level, difficulty, seed, rankings, start time, frame count) and every
    /// recorded frame to pPathAndFileName.
    /// </summary>
    public void Save(string pPathAndFileName, Level pLevel, long pRankingMaster, long pRankingDetail, long pGameStartTime)
    {
        m_header = new ReplayDataSet(pLevel.Name, pLevel.Difficulty, m_header.getSeed, pRankingMaster, pRankingDetail, pGameStartTime);
        try
        {
            using (BinaryWriter writer = new BinaryWriter(File.Create(pPathAndFileName)))
            {
                m_header.Write(writer, m_frames.Count);
                foreach (ReplayFrame f in m_frames)
                    f.Write(writer);
            }
        }
        catch (Exception x) when (x is IOException || x is UnauthorizedAccessException)
        {
            modGame.MsgBox("The replay could not be saved: " + x.Message);
        }
    }

    /// <summary>
    /// The header of this recording (with the rankings of the last Save), without the frames.
    /// </summary>
    public ReplayDataSet obtainCopyWithHeaderOnly()
    {
        return new ReplayDataSet(m_header.getLevelName, m_header.getDifficulty, m_header.getSeed,
                                 m_header.getRankingMaster, m_header.getRankingDetail, m_header.getGameStartTime);
    }

    public bool getIsMoving() { return m_current.isMoving; }
    public float getMoveRad() { return m_current.moveRad; }
    public float getMovePercentage() { return m_current.movePercentage; }
    public bool getIsShooting() { return m_current.isShooting; }
    public float getShootRad() { return m_current.shootRad; }
    public bool getIsShootingBoomerang() { return m_current.isShootingBoomerang; }
    public bool UsesMouse() { return m_current.usesMouse; }
}
