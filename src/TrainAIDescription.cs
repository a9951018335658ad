/// <summary>
/// Settings for a train enemy's movement, laid out as rails and a circular path; getAI builds its
/// TrainAI from them.
/// </summary>
public class TrainAIDescription : AIDescription
{
    /// <summary>
    /// A separate difficulty scale from modConst.Difficulty, used only for the train.
    /// </summary>
    public enum TrainDifficulty {Easy, Medium, Hard, Extreme}
    public TrainDifficulty m_difficulty;
    private float m_railLength;
    private int m_railCount;
    private float m_firstRailPosX;
    private float m_firstRailPosY;
    private bool m_clockWise;

    public float m_centreX;             //The X co-ordinate of the Centre of the circular movement that the train uses
    public float m_centreY;             //The Y co-ordinate of the Centre of the circular movement that the train uses
    public float m_diametreWidth;       //the Width of the diametre of the circular movement that the train uses
    public float m_diametreHeight;      //the Height of the diametre of the circular movement that the train uses

    public TrainAIDescription(
        TrainDifficulty pTrainDifficulty,
        float pRailLength,
        int pRailCount,
        float pFirstRailPosX,
        float pFirstRailPosY,
        bool pClockWise,
        float pCentreX,
        float pCentreY,
        float pDiametreWidth,
        float pDiametreHeight)
    {
        m_difficulty = pTrainDifficulty;
        m_railLength = pRailLength;
        m_railCount = pRailCount;
        m_firstRailPosX = pFirstRailPosX;
        m_firstRailPosY = pFirstRailPosY;
        m_clockWise = pClockWise;
        m_centreX = pCentreX;
        m_centreY = pCentreY;
        m_diametreWidth = pDiametreWidth;
        m_diametreHeight = pDiametreHeight;
    }

    /// <summary>
    /// A new TrainAI is built each call, with this description passed in for the settings it reads.
    /// </summary>
    public override BonomeAI getAI(GameData pGameData, Ennemy pEnn)
    {
        return new TrainAI(pGameData, pEnn, this);
    }
}
