/*
 * Turns a level script into timed events. SpawnManager sorts its requests by tick, and on each
 * game tick it releases every request whose tick has come through that request's Spawn. A Spawn
 * can move the hero, arm a gun, place an enemy or power-up, or start music. modSpawn builds common
 * requests, LevelFactory picks a level's SpawnManager by name and builds the Level around it, and
 * EndOfLevelCondition ends the level once the script is spent and no enemy is left.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// A level's script: releases each request once the game tick reaches the request's tick.
/// </summary>
public class SpawnManager
{
    protected GameData m_gameData;
    private List<SpawnRequest> m_requests;
    /// <summary>
    /// Index of the first request not yet released. It only grows, so each request spawns once.
    /// </summary>
    private int m_next;

    public SpawnManager(GameData pGameData, List<SpawnRequest> pRequests)
    {
        m_gameData = pGameData;
        // A stable sort keeps the script's order between requests of the same tick.
        m_requests = new List<SpawnRequest>(pRequests);
        // This is an insertion sort by Tick. A request moves left only past strictly greater
        // ticks, so ticks 5, 3, 5 become 3, 5, 5 with the two fives kept in script order.
        for (int i = 1; i < m_requests.Count; i++)
        {
            SpawnRequest r = m_requests[i];
            int j = i - 1;
            while (j >= 0 && m_requests[j].Tick > r.Tick)
            {
                m_requests[j + 1] = m_requests[j];
                j--;
            }
            m_requests[j + 1] = r;
        }
    }

    public void Tick()
    {
        // Every due request is released, several in one call when they share a tick or are late.
        // GameData increments Tick before calling this, so requests at tick 0 or 1 both come out
        // in the first game tick.
        while (m_next < m_requests.Count && m_requests[m_next].Tick <= m_gameData.Tick)
        {
            m_requests[m_next].Spawn(m_gameData);
            m_next++;
        }
    }

    /// <summary>
    /// True once every request has been released.
    /// </summary>
    public bool isDone
    {
        // An empty script counts as done at once.
        get { return m_next >= m_requests.Count; }
    }
}

public abstract class SpawnRequest
{
    public long Tick;

    protected SpawnRequest(long pTick)
    {
        Tick = pTick;
    }

    public abstract void Spawn(GameData pGameData);

    /// <summary>
    /// A random point on the grass, at least 5 units from the hero.
    /// </summary>
    protected static SinglePosition getRandomPosition(GameData pGameData)
    {
        Map map = pGameData.getCurrentMap;
        // Positions keep one tile clear of the sand: the margin is 7, so on a 40-wide map x falls
        // between 7 and 33 for Rnd values from 0 to 1.
        float margin = Map.SAND_WIDTH + 1;
        SinglePosition pos;
        int tries = 0;
        do
        {
            pos = new SinglePosition(margin + modConst.Rnd() * (map.Width - 2 * margin),
                                     margin + modConst.Rnd() * (map.Height - 2 * margin));
            tries++;
        } while (tries < 20 && Math.Abs(pos.x - pGameData.getHero.centreX) + Math.Abs(pos.y - pGameData.getHero.centreY) < 5);
        return pos;
    }

    protected static void spawnEnnemy(GameData pGameData, EnnemyDescription pDesc, float pX, float pY, clsOrientation pOrientation)
    {
        Ennemy e = pDesc.createEnnemy(pGameData, pX, pY, pOrientation);
        pGameData.getLivingEnnemies.Add(e);
        if (pDesc.popUpSFXDesc != null)
        {
            // The enemy keeps a reference to its pop-up effect, which is also added to the live
            // effect list.
            e.popUpSFX = pDesc.popUpSFXDesc.createSFX(pGameData, pX, pY, 128, 1);
            pGameData.getSFXs.Add(e.popUpSFX);
        }
        // Every spawn plays the description's pop sound.
        pDesc.m_popSnd.PlaySound(1, 0);
    }
}

public class HeroPositionSpawnRequest : SpawnRequest
{
    private float m_x;
    private float m_y;

    public HeroPositionSpawnRequest(long pTick, float pX, float pY) : base(pTick)
    {
        m_x = pX;
        m_y = pY;
    }

    public override void Spawn(GameData pGameData)
    {
        pGameData.getHero.centreX = m_x;
        pGameData.getHero.centreY = m_y;
    }
}

public class HeroGunSpawnRequest : SpawnRequest
{
    private clsGunDescription m_gunDesc;

    public HeroGunSpawnRequest(long pTick, clsGunDescription pGunDesc) : base(pTick)
    {
        m_gunDesc = pGunDesc;
    }

    public override void Spawn(GameData pGameData)
    {
        pGameData.getHero.Gun = new Gun(pGameData, m_gunDesc, pGameData.getHero);
    }
}

public class RandomPositionEnnemySpawnRequest : SpawnRequest
{
    private EnnemyDescription m_desc;

    public RandomPositionEnnemySpawnRequest(long pTick, EnnemyDescription pDesc) : base(pTick)
    {
        m_desc = pDesc;
    }

    public override void Spawn(GameData pGameData)
    {
        SinglePosition pos = getRandomPosition(pGameData);
        spawnEnnemy(pGameData, m_desc, pos.x, pos.y, new clsOrientation(Orientation.Down));
    }
}

public class PrecisePositionEnnemySpawnRequest : SpawnRequest
{
    private EnnemyDescription m_desc;
    private float m_x;
    private float m_y;
    private Orientation m_orientation;
    private float m_rad;

    public PrecisePositionEnnemySpawnRequest(long pTick, EnnemyDescription pDesc, float pX, float pY, Orientation pOrientation, float pRad) : base(pTick)
    {
        m_desc = pDesc;
        m_x = pX;
        m_y = pY;
        m_orientation = pOrientation;
        m_rad = pRad;
    }

    public override void Spawn(GameData pGameData)
    {
        clsOrientation o = new clsOrientation(m_orientation);
        // The stored angle is used only for a Radial orientation.
        if (m_orientation == Orientation.Radial)
            o.Radial = m_rad;
        spawnEnnemy(pGameData, m_desc, m_x, m_y, o);
    }
}

public class RandomPositionPowerUpSpawnRequest : SpawnRequest
{
    private PowerUpDescription m_desc;

    public RandomPositionPowerUpSpawnRequest(long pTick, PowerUpDescription pDesc) : base(pTick)
    {
        m_desc = pDesc;
    }

    public override void Spawn(GameData pGameData)
    {
        SinglePosition pos = getRandomPosition(pGameData);
        pGameData.getPowerUps.Add(m_desc.createPowerUp(pGameData, pos.x, pos.y));
    }
}

public class MusicSpawnRequest : SpawnRequest
{
    private MSCDesc m_music;
    private int m_volumePercent;

    public MusicSpawnRequest(long pTick, MSCDesc pMusic, int pVolumePercent) : base(pTick)
    {
        m_music = pMusic;
        m_volumePercent = pVolumePercent;
    }

    public override void Spawn(GameData pGameData)
    {
        // The percentage becomes a fraction, so 50 plays at 0.5.
        m_music.PlaySong(m_volumePercent / 100f);
    }
}

/// <summary>
/// The requests the scripts build from.
/// </summary>
public static class modSpawn
{
    public static SpawnRequest musique(MSCDesc pMusic, long pTick, int pVolumePercent)
    {
        return new MusicSpawnRequest(pTick, pMusic, pVolumePercent);
    }

    public static SpawnRequest plasma(GameData pGameData, long pTick)
    {
        return new HeroGunSpawnRequest(pTick, pGameData.dataGuns.getGunDescPlasma);
    }

    /// <summary>
    /// A heart, a shield or a wave, one chance in three each.
    /// </summary>
    public static SpawnRequest rndPOWCoeurShieldWave(GameData pGameData, long pTick)
    {
        // Any value other than 0 or 1 takes the default wave branch.
        switch ((int)Math.Floor(modConst.Rnd() * 3f))
        {
            case 0: return new RandomPositionPowerUpSpawnRequest(pTick, pGameData.dataPows.getPowDescHeart);
            case 1: return new RandomPositionPowerUpSpawnRequest(pTick, pGameData.dataPows.getPowDescShield);
            default: return new RandomPositionPowerUpSpawnRequest(pTick, pGameData.dataPows.getPowDescWave);
        }
    }

    public static SpawnRequest triC_Hard(GameData pGameData, long pTick)
    {
        return new RandomPositionEnnemySpawnRequest(pTick, pGameData.dataEnns.getEnnDescTriceratops_Hard);
    }

    public static SpawnRequest oeil(GameData pGameData, long pTick)
    {
        return new RandomPositionEnnemySpawnRequest(pTick, pGameData.dataEnns.getEnnDescOeil);
    }

    public static SpawnRequest canon(GameData pGameData, long pTick)
    {
        return new RandomPositionEnnemySpawnRequest(pTick, pGameData.dataEnns.getEnnDescTourelle);
    }

    public static SpawnRequest poisson(GameData pGameData, long pTick)
    {
        return new RandomPositionEnnemySpawnRequest(pTick, pGameData.dataEnns.getEnnDescPoisson);
    }
}

/// <summary>
/// A level is over once its script has released everything and no enemy lives.
/// </summary>
public class EndOfLevelCondition
{
    private GameData m_gameData;
    private SpawnManager m_spawnManager;

    public EndOfLevelCondition(GameData pGameData, SpawnManager pSpawnManager)
    {
        m_gameData = pGameData;
        m_spawnManager = pSpawnManager;
    }

    public bool isOver()
    {
        // Both conditions must hold: living enemies keep the level running after the script ends,
        // and an empty field before the script ends does not finish it.
        return m_spawnManager.isDone && m_gameData.getLivingEnnemies.Count == 0;
    }
}

/// <summary>
/// Builds the playable levels: those whose spawn scripts exist. "Tutorial" before a name makes the
/// lesson of that level.
/// </summary>
public static class LevelFactory
{
    public const string TUTORIAL_PREFIX = "Tutorial";

    public static Level createLevel(string pName, modConst.Difficulty pDifficulty, GameData pGameData)
    {
        // For example, TutorialClassicFish gives the levelName ClassicFish, while the Level keeps
        // the full name.
        string levelName = pName.StartsWith(TUTORIAL_PREFIX) ? pName.Substring(TUTORIAL_PREFIX.Length) : pName;
        SpawnManager spawns;
        // Only these two names are known; any other name throws ArgumentException with the name as
        // given.
        if (levelName == "ClassicFish")
            spawns = new SM_ClassicFish_Medium(pGameData);
        else if (levelName == "ClassicSpider")
            spawns = new LittleSpiderSpawnManager(pGameData);
        else
            throw new ArgumentException("Unknown level " + pName);

        // A tutorial interruptor is created only when the prefix was stripped.
        TutorialGameInterruptor tut = levelName != pName ? new TutorialGameInterruptor(pGameData) : null;
        // Every level uses the Classic map and a new ClassicStartMenu.
        return new Level(pName, pDifficulty, spawns, "Classic", pGameData,
                         new ClassicStartMenu(pGameData, null),
                         new EndOfLevelMenu(pGameData, false), new EndOfLevelMenu(pGameData, true),
                         new EndOfLevelCondition(pGameData, spawns), tut);
    }
}
