using System;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// Plays back a replay file written by KBWriter: each Poll (one per game tick) moves to the next
/// recorded frame; past the end it neither moves nor shoots. An unreadable file plays as an empty
/// replay of the first level.
/// </summary>
public class KBReplayReader : KeyBoardReader
{
    private ReplayDataSet m_header;
    private List<ReplayFrame> m_frames = new List<ReplayFrame>();
    /// <summary>
    /// Index of the current frame; -1 before the first Poll.
    /// </summary>
    private int m_index = -1;

    /// <summary>
    /// An empty replay of the first playable level at Easy, seed 0 (its header's getExists is
    /// false): the background game when no replay is saved.
    /// </summary>
    public KBReplayReader()
    {
        m_header = emptyHeader();
    }

    public KBReplayReader(string pPathAndFileName)
    {
        try
        {
            using (BinaryReader reader = new BinaryReader(File.OpenRead(pPathAndFileName)))
            {
                int frameCount;
                m_header = ReplayDataSet.Read(reader, out frameCount);
                for (int i = 0; i < frameCount; i++)
                    m_frames.Add(ReplayFrame.Read(reader));
            }
        }
        catch (Exception)
        {
            // A missing file reads as no replay; a cut one keeps the frames read so far.
            if (m_header == null)
                m_header = emptyHeader();
        }
    }

    private static ReplayDataSet emptyHeader()
    {
        return new ReplayDataSet(false, dataReps.LEVELS[0], modConst.Difficulty.Easy, 0, 0L, 0L, 0L);
    }

    public ReplayDataSet getHeader
    {
        get { return m_header; }
    }

    public bool Poll()
    {
        if (m_index < m_frames.Count)
            m_index++;
        return true;
    }

    private ReplayFrame current()
    {
        if (m_index >= 0 && m_index < m_frames.Count)
            return m_frames[m_index];
        return new ReplayFrame();
    }

    public bool getIsMoving() { return current().isMoving; }
    public float getMoveRad() { return current().moveRad; }
    public float getMovePercentage() { return current().movePercentage; }
    public bool getIsShooting() { return current().isShooting; }
    public float getShootRad() { return current().shootRad; }
    public bool getIsShootingBoomerang() { return current().isShootingBoomerang; }
    public bool UsesMouse() { return current().usesMouse; }
}
