using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;

/// <summary>
/// The train: its enemy is the locomotive, which runs along the ellipse of its TrainAIDescription
/// (centre m_centreX/Y, diameters m_diametreWidth/Height, in units) at its description's Speed,
/// pulling wagons (BouleTrain) that follow on the same ellipse. The locomotive itself is
/// Invincible: the train is only hurt through a wagon that opens or shows its target. Its
/// TrainEvents come in turn on each wagon: a Flash warns, then the wagon opens (and its turret
/// sprays bullets from turretStartRad) or shows its target.
/// </summary>
public class TrainAI : BonomeAI
{
    /// <summary>Gap between two cars along the track, in units.</summary>
    private const float WAGON_SPACING = 2.2f;
    private const int FLASH_LENGTH = 40;
    /// <summary>Radians per tick the open wagon's turret turns.</summary>
    private const float TURRET_TURN = 0.06f;
    private const int ROLLING_SOUND_PERIOD = 120;

    private Ennemy m_enn;
    private TrainAIDescription m_desc;
    private float m_angle;
    private float m_angleStep;
    private List<BouleTrain> m_wagons = new List<BouleTrain>();
    private List<TrainEvent> m_events = new List<TrainEvent>();
    private int m_nextWagon;
    private int m_cycle;
    private long m_nextCycleTick;
    private int m_cyclePeriod;
    private int m_openLength;
    private Gun m_turretGun;

    public TrainAI(GameData pGameData, Ennemy pEnn, TrainAIDescription pDesc) : base(pGameData, pEnn)
    {
        m_enn = pEnn;
        m_desc = pDesc;
        m_enn.Invincible = true;

        int level = (int)pDesc.m_difficulty;
        m_cyclePeriod = 240 - 40 * level;
        m_openLength = 120 + 20 * level;
        m_nextCycleTick = pGameData.Tick + m_cyclePeriod / 2;
        m_turretGun = pGameData.dataGuns.getGunDescTourellePourTrain.createGun(pGameData, pEnn);

        // Start where the locomotive stands, seen from the ellipse's centre.
        float a = getRadiusX();
        float b = getRadiusY();
        m_angle = (float)Math.Atan2((pEnn.centreY - pDesc.m_centreY) / b, (pEnn.centreX - pDesc.m_centreX) / a);
        m_angleStep = pEnn.EnnDesc.Speed / ((a + b) / 2);

        BouleTrainDescription wagonDesc = new BouleTrainDescription(pGameData, pEnn.layer, pGameData.TileSets["trainWagon96_48"]);
        int wagonCount = 2 + level;
        for (int i = 1; i <= wagonCount; i++)
        {
            BouleTrain wagon = new BouleTrain(pGameData, wagonDesc, pEnn, i);
            m_wagons.Add(wagon);
            pGameData.getBoules.Add(wagon);
            if (i == 2)
            {
                // The second wagon has its ground hit zones and the door that shoves the hero.
                BouleTrainWagon2PorteDescription porteDesc = new BouleTrainWagon2PorteDescription(pGameData, pEnn.layer, null, -1, 0, false, true, false, true);
                pGameData.getBoules.AddRange(porteDesc.createHitBoules(pEnn, wagon));
                pGameData.getBoules.AddRange(porteDesc.createBoules(pEnn, wagon, 100, 96, 20));
            }
        }
        place();
    }

    public List<BouleTrain> getWagons
    {
        get { return m_wagons; }
    }

    private float getRadiusX()
    {
        return Math.Max(0.5f, m_desc.m_diametreWidth / 2);
    }

    private float getRadiusY()
    {
        return Math.Max(0.5f, m_desc.m_diametreHeight / 2);
    }

    public override void Think()
    {
        base.Think();
        m_enn.Invincible = true;
        // The track moves the train, not the walk toward the hero.
        m_enn.m_Is_Moving = false;
        m_enn.m_Is_Shooting = false;

        m_angle += m_angleStep;
        if (m_angle > Math.PI * 2)
            m_angle -= (float)(Math.PI * 2);
        place();

        if (m_gameData.Tick % ROLLING_SOUND_PERIOD == 0)
            m_gameData.dataSnd.SND_Enn_Train_Rolling.PlaySound(1, getPan());

        if (m_gameData.Tick >= m_nextCycleTick)
            scheduleCycle();
        runEvents();
    }

    /// <summary>
    /// Puts the locomotive on the track at m_angle, facing along it, and each wagon behind it.
    /// </summary>
    private void place()
    {
        float a = getRadiusX();
        float b = getRadiusY();
        m_enn.centreX = m_desc.m_centreX + a * (float)Math.Cos(m_angle);
        m_enn.centreY = m_desc.m_centreY + b * (float)Math.Sin(m_angle);
        m_enn.m_Orientation.Cardinal = Orientation.Radial;
        m_enn.m_Orientation.Radial = getTangent(m_angle);

        foreach (BouleTrain wagon in m_wagons)
        {
            float angle = m_angle - wagon.m_index * WAGON_SPACING / ((a + b) / 2);
            wagon.x = m_desc.m_centreX + a * (float)Math.Cos(angle);
            wagon.y = m_desc.m_centreY + b * (float)Math.Sin(angle);
            wagon.rotationRad = getTangent(angle);
        }
    }

    /// <summary>
    /// Direction of travel at pAngle on the ellipse (growing angles).
    /// </summary>
    private float getTangent(float pAngle)
    {
        return modGame.DistanceToRadiant(-getRadiusX() * (float)Math.Sin(pAngle), getRadiusY() * (float)Math.Cos(pAngle));
    }

    /// <summary>
    /// Next wagon in turn: a Flash, then it opens (even cycles) or shows its target (odd ones).
    /// </summary>
    private void scheduleCycle()
    {
        m_nextCycleTick = m_gameData.Tick + m_cyclePeriod;
        if (m_wagons.Count == 0)
            return;

        BouleTrain wagon = m_wagons[m_nextWagon];
        m_nextWagon = (m_nextWagon + 1) % m_wagons.Count;
        long start = m_gameData.Tick;
        m_events.Add(new TrainEvent(wagon, start, FLASH_LENGTH, TrainEvent.TrainEventType.Flash));

        if (m_cycle % 2 == 0)
        {
            Hero hero = m_gameData.getHero;
            float towardHero = modGame.DistanceToRadiant(hero.centreX - wagon.x, hero.centreY - wagon.y);
            m_events.Add(new TrainEvent(wagon, start + FLASH_LENGTH, m_openLength, TrainEvent.TrainEventType.Open,
                                        towardHero - TURRET_TURN * m_openLength / 2));
        }
        else
        {
            m_events.Add(new TrainEvent(wagon, start + FLASH_LENGTH, m_openLength, TrainEvent.TrainEventType.ShowTarget));
        }
        m_cycle++;
    }

    /// <summary>
    /// Sets each wagon's state from the events running now, drops the finished ones, and lets the
    /// open wagons' turrets shoot.
    /// </summary>
    private void runEvents()
    {
        foreach (BouleTrain wagon in m_wagons)
        {
            wagon.m_isOpen = false;
            wagon.m_showsTarget = false;
            wagon.m_flashes = false;
        }

        long now = m_gameData.Tick;
        foreach (TrainEvent ev in new List<TrainEvent>(m_events))
        {
            if (now >= ev.m_triggerTick + ev.m_EventLength)
            {
                m_events.Remove(ev);
                continue;
            }
            if (now < ev.m_triggerTick)
                continue;

            switch (ev.m_eventType)
            {
                case TrainEvent.TrainEventType.Flash:
                    ev.m_wag.m_flashes = true;
                    break;
                case TrainEvent.TrainEventType.ShowTarget:
                    ev.m_wag.m_showsTarget = true;
                    break;
                case TrainEvent.TrainEventType.Open:
                    ev.m_wag.m_isOpen = true;
                    float rad = ev.turretStartRad + TURRET_TURN * (now - ev.m_triggerTick);
                    float v = m_turretGun.gunDesc.velocity;
                    m_turretGun.TryShoot(v * (float)Math.Cos(rad), v * (float)Math.Sin(rad), ev.m_wag.x, ev.m_wag.y);
                    break;
            }
        }
    }
}

/// <summary>
/// Wagons of a train: solid cars that hurt and shove the hero who touches them and stop the hero's
/// bullets.
/// </summary>
public class BouleTrainDescription : BouleDescription
{
    public BouleTrainDescription(GameData pGameData, int pLayer, TileSet pTileSet)
        : base(pGameData, pLayer, pTileSet, -1, 1, false, false, true, true, true, 0.2f, 1.0f)
    {
    }

    /// <summary>
    /// A wagon shape on its own, tied to no train.
    /// </summary>
    public override List<Boule> createBoules()
    {
        List<Boule> result = new List<Boule>();
        result.Add(new Boule(m_gameData, layer, this, -1.0f, -1));
        return result;
    }
}

/// <summary>
/// One wagon of a train (TrainAI places it each tick). Closed, it stops the hero's bullets; open
/// or showing its target, the bullets that hit it hurt the train. It goes, in its death effect,
/// when the train dies.
/// </summary>
public class BouleTrain : Boule
{
    public Ennemy m_train;
    /// <summary>Place behind the locomotive, from 1.</summary>
    public int m_index;
    public bool m_isOpen;
    public bool m_showsTarget;
    public bool m_flashes;

    public BouleTrain(GameData pGameData, BouleTrainDescription pDesc, Ennemy pTrain, int pIndex)
        : base(pGameData, pDesc.layer, pDesc, -1.0f, -1)
    {
        m_train = pTrain;
        m_index = pIndex;
        // As wide as the wagon is high: the circle stays on the car.
        pixelRadius = pDesc.tileSet.TilesHeight / 2 + 4;
        x = pTrain.centreX;
        y = pTrain.centreY;
    }

    /// <summary>True while hits on the wagon reach the train.</summary>
    public bool isVulnerable
    {
        get { return m_isOpen || m_showsTarget; }
    }

    public override void Tick()
    {
        if (!m_train.isAlive || !m_gameData.getLivingEnnemies.Contains(m_train))
        {
            die();
            return;
        }
        base.Tick();
        frame = m_isOpen ? 1 : 0;
    }

    private void die()
    {
        isExpired = true;
        DataSfxs sfxs = m_gameData.dataSfxs;
        SFXDescription deathDesc = m_isOpen ? sfxs.getTrainWagonOuvertDeathSFXDesc
            : (m_index % 2 == 0 ? sfxs.getTrainWagonFerme2DeathSFXDesc : sfxs.getTrainWagonFerme1DeathSFXDesc);
        if (deathDesc != null)
        {
            SFX sfx = deathDesc.createSFX(m_gameData, x, y, 128, 1);
            sfx.rotationRad = rotationRad;
            m_gameData.getSFXs.Add(sfx);
        }
    }

    protected override void OnBulletHit(Bullet pBullet)
    {
        DamageStrike strike = pBullet.getDamageStrike();
        base.OnBulletHit(pBullet);
        if (pBullet.gunDesc.isFriendly && isVulnerable)
            m_train.hurtBypassInvincible(strike);
    }

    /// <summary>
    /// The wagon (flashing white while warned), with the target on it while it shows it.
    /// </summary>
    public override void Draw(ZombieSurface pDestSrf, Rectangle pCameraRect, Rectangle pDestRect)
    {
        byte tint = (byte)((m_flashes && m_gameData.Tick / 3 % 2 == 0) ? 230 : 128);
        DrawTile(pCameraRect, 0, 0, 1.0f, tint, alpha);

        if (m_showsTarget)
        {
            TileSet target = m_gameData.TileSets["ciblePourTrain48_48"];
            Rectangle src = target.GetTile(0, 0).getPixelRectangle;
            RenderObject.RenderObj.DrawSpriteFixed((int)(x * 48 - pCameraRect.X), (int)(y * 48 - pCameraRect.Y), src,
                scaling, scaling, 128, 128, 128, 255, 0,
                new Vector2(target.TilesWidth / 2f, target.TilesHeight / 2f));
        }
    }
}
