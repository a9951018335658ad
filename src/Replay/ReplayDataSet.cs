using System;
using System.IO;

/// <summary>
/// Header of a replay file: which level and difficulty, the random seed, the run's rankings and
/// when it started. getExists is false for "no replay".
/// </summary>
public class ReplayDataSet
{
    /// <summary>
    /// First bytes of every replay file, then the format version.
    /// </summary>
    private const string MAGIC = "ZDREPLAY";
    private const int VERSION = 1;

    private bool m_exists;
    private string m_levelName = "";
    private modConst.Difficulty m_difficulty = modConst.Difficulty.None;
    private int m_seed;
    private long m_rankingMaster;
    private long m_rankingDetail;
    private long m_gameStartTime;

    /// <summary>
    /// No replay.
    /// </summary>
    public ReplayDataSet()
    {
    }

    public ReplayDataSet(string pLevelName, modConst.Difficulty pDifficulty, int pSeed,
                         long pRankingMaster, long pRankingDetail, long pGameStartTime)
        : this(true, pLevelName, pDifficulty, pSeed, pRankingMaster, pRankingDetail, pGameStartTime)
    {
    }

    /// <summary>
    /// With pExists false: no saved replay, yet a level to play (an empty replay's header).
    /// </summary>
    internal ReplayDataSet(bool pExists, string pLevelName, modConst.Difficulty pDifficulty, int pSeed,
                           long pRankingMaster, long pRankingDetail, long pGameStartTime)
    {
        m_exists = pExists;
        m_levelName = pLevelName;
        m_difficulty = pDifficulty;
        m_seed = pSeed;
        m_rankingMaster = pRankingMaster;
        m_rankingDetail = pRankingDetail;
        m_gameStartTime = pGameStartTime;
    }

    public bool getExists { get { return m_exists; } }
    public string getLevelName { get { return m_levelName; } }
    public modConst.Difficulty getDifficulty { get { return m_difficulty; } }
    public int getSeed { get { return m_seed; } }
    public long getRankingMaster { get { return m_rankingMaster; } }
    public long getRankingDetail { get { return m_rankingDetail; } }
    /// <summary>
    /// DateTime ticks.
    /// </summary>
    public long getGameStartTime { get { return m_gameStartTime; } }

    /// <summary>
    /// Header of the replay file at pPathAndFileName; getExists is false when the file is missing or
    /// is not a replay.
    /// </summary>
    public static ReplayDataSet ReadHeader(string pPathAndFileName)
    {
        try
        {
            if (!File.Exists(pPathAndFileName))
                return new ReplayDataSet();
            using (BinaryReader reader = new BinaryReader(File.OpenRead(pPathAndFileName)))
            {
                int frameCount;
                return Read(reader, out frameCount);
            }
        }
        catch (Exception)
        {
            return new ReplayDataSet();
        }
    }

    /// <summary>
    /// Reads the header and the number of frames that follow it; throws on a file that is not a
    /// replay.
    /// </summary>
    internal static ReplayDataSet Read(BinaryReader pReader, out int pFrameCount)
    {
        if (pReader.ReadString() != MAGIC || pReader.ReadInt32() != VERSION)
            throw new InvalidDataException("Not a replay file.");
        string levelName = pReader.ReadString();
        modConst.Difficulty difficulty = (modConst.Difficulty)pReader.ReadInt32();
        int seed = pReader.ReadInt32();
        long rankingMaster = pReader.ReadInt64();
        long rankingDetail = pReader.ReadInt64();
        long gameStartTime = pReader.ReadInt64();
        pFrameCount = pReader.ReadInt32();
        if (pFrameCount < 0)
            throw new InvalidDataException("Bad frame count.");
        return new ReplayDataSet(levelName, difficulty, seed, rankingMaster, rankingDetail, gameStartTime);
    }

    internal void Write(BinaryWriter pWriter, int pFrameCount)
    {
        pWriter.Write(MAGIC);
        pWriter.Write(VERSION);
        pWriter.Write(m_levelName);
        pWriter.Write((int)m_difficulty);
        pWriter.Write(m_seed);
        pWriter.Write(m_rankingMaster);
        pWriter.Write(m_rankingDetail);
        pWriter.Write(m_gameStartTime);
        pWriter.Write(pFrameCount);
    }
}

/// <summary>
/// What a KeyBoardReader answered during one game tick.
/// </summary>
internal struct ReplayFrame
{
    public bool isMoving;
    public float moveRad;
    public float movePercentage;
    public bool isShooting;
    public float shootRad;
    public bool isShootingBoomerang;
    public bool usesMouse;

    public static ReplayFrame FromReader(KeyBoardReader pReader)
    {
        ReplayFrame f = new ReplayFrame();
        f.isMoving = pReader.getIsMoving();
        f.moveRad = pReader.getMoveRad();
        f.movePercentage = pReader.getMovePercentage();
        f.isShooting = pReader.getIsShooting();
        f.shootRad = pReader.getShootRad();
        f.isShootingBoomerang = pReader.getIsShootingBoomerang();
        f.usesMouse = pReader.UsesMouse();
        return f;
    }

    public void Write(BinaryWriter pWriter)
    {
        pWriter.Write(isMoving);
        pWriter.Write(moveRad);
        pWriter.Write(movePercentage);
        pWriter.Write(isShooting);
        pWriter.Write(shootRad);
        pWriter.Write(isShootingBoomerang);
        pWriter.Write(usesMouse);
    }

    public static ReplayFrame Read(BinaryReader pReader)
    {
        ReplayFrame f = new ReplayFrame();
        f.isMoving = pReader.ReadBoolean();
        f.moveRad = pReader.ReadSingle();
        f.movePercentage = pReader.ReadSingle();
        f.isShooting = pReader.ReadBoolean();
        f.shootRad = pReader.ReadSingle();
        f.isShootingBoomerang = pReader.ReadBoolean();
        f.usesMouse = pReader.ReadBoolean();
        return f;
    }
}
