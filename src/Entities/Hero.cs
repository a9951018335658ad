using System;
using Microsoft.Xna.Framework;

/// <summary>
/// The player's body. Each tick it reads its KeyBoardReader (live input or a replay): moves within
/// its borders, aims, and shoots with its Gun. The sun burns it on the sand border; a shield
/// (power-up) makes it ignore damage until a given tick; rage grows with the enemies it kills.
/// </summary>
public class Hero : Bonome
{
    public const int MAX_HP = 300;
    public const int MAX_RAGE = 5000;
    public const float SPEED = 0.13f;
    public const int HERO_LAYER = 5;
    /// <summary>On the sand, the sun takes SUN_BURN_DAMAGE HP every SUN_BURN_PERIOD ticks.</summary>
    public const int SUN_BURN_PERIOD = 20;
    public const int SUN_BURN_DAMAGE = 6;
    /// <summary>Tint a hurt hero drops to; it comes back by HURT_REGEN per tick.</summary>
    private const int HURT_BLUE_AND_GREEN = 40;
    private const int BURN_BLUE_AND_GREEN = 80;
    private const int HURT_REGEN = 3;
    /// <summary>Ticks between two cries, while hits keep coming.</summary>
    private const int HURT_SOUND_TICKS = 15;

    private KeyBoardReader m_reader;
    public int currentRage;
    private long m_shieldUntilTick = -1;
    private long m_sandTicks;
    private long m_lastHurtSoundTick = -HURT_SOUND_TICKS;
    private bool m_isDead;
    private Vector2 m_rotCenter;

    public Hero(GameData pGameData, KeyBoardReader pReader, float pX, float pY)
        : base(pGameData.TileSets["hero48_48"], HERO_LAYER, pX, pY,
               new clsOrientation(Orientation.Right), new clsOrientation(Orientation.Right),
               new GunPositionDescriptor(22, 8), pGameData, true, SPEED, false, false, MAX_HP, null,
               pGameData.dataSfxs.getSangSFXDescription)
    {
        m_reader = pReader;
        m_rotCenter = new Vector2(m_tileset.TilesWidth / 2f, m_tileset.TilesHeight / 2f);
    }

    public override void Tick()
    {
        if (!isAlive)
        {
            m_Is_Moving = false;
            m_Is_Shooting = false;
            base.Tick();
            return;
        }

        m_reader.Poll();

        m_Is_Moving = m_reader.getIsMoving();
        if (m_Is_Moving)
        {
            m_Orientation.Cardinal = Orientation.Radial;
            m_Orientation.Radial = m_reader.getMoveRad();
            float speed = m_Speed * m_reader.getMovePercentage();
            centreX = Math.Max(LeftBorder, Math.Min(RightBorder, centreX + m_Orientation.facteurX * speed));
            centreY = Math.Max(TopBorder, Math.Min(BottomBorder, centreY + m_Orientation.facteurY * speed));
        }

        m_GunOrientation.Cardinal = Orientation.Radial;
        m_GunOrientation.Radial = m_reader.getShootRad();

        m_Is_Shooting = m_reader.getIsShooting();
        if (m_Is_Shooting && Gun != null)
            Gun.TryShoot();

        sunBurn();

        if (BlueAndGreen < 128)
            BlueAndGreen = Math.Min(128, BlueAndGreen + HURT_REGEN);

        base.Tick();
    }

    /// <summary>
    /// "I better not go on his sand": every SUN_BURN_PERIOD ticks on the sand the hero loses HP
    /// (shield or not) and sizzles.
    /// </summary>
    private void sunBurn()
    {
        if (!isInSand)
        {
            m_sandTicks = 0;
            return;
        }

        m_sandTicks++;
        if (m_sandTicks % SUN_BURN_PERIOD == 0)
        {
            m_gameData.dataSnd.SND_Sun_Burn.PlaySound(1, 0);
            BlueAndGreen = Math.Min(BlueAndGreen, BURN_BLUE_AND_GREEN);
            ReduceHPWithNoEffect(SUN_BURN_DAMAGE);
        }
    }

    /// <summary>
    /// Rage grows by pAmount (the HP of each enemy killed), up to MAX_RAGE.
    /// </summary>
    public void incrementRage(int pAmount)
    {
        currentRage = Math.Max(0, Math.Min(MAX_RAGE, currentRage + pAmount));
    }

    /// <summary>
    /// Shielded until game tick pUntilTick (a later shield already running is kept).
    /// </summary>
    public void addShield(long pUntilTick)
    {
        if (pUntilTick > m_shieldUntilTick)
            m_shieldUntilTick = pUntilTick;
    }

    public bool isShielded
    {
        get { return m_gameData.Tick < m_shieldUntilTick; }
    }

    /// <summary>
    /// A shield ignores damage (healing still passes); a real hit makes the hero blink and cry out
    /// (at most once per HURT_SOUND_TICKS).
    /// </summary>
    public override void hurt(DamageStrike pDamageStrike)
    {
        if (!isAlive)
            return;
        if (pDamageStrike.damage > 0)
        {
            if (isShielded)
                return;
            if (m_gameData.Tick >= m_lastHurtSoundTick + HURT_SOUND_TICKS)
            {
                m_lastHurtSoundTick = m_gameData.Tick;
                m_gameData.dataSnd.SND_Hero_Hurt.PlaySound(1, 0);
            }
            BlueAndGreen = HURT_BLUE_AND_GREEN;
        }
        base.hurt(pDamageStrike);
    }

    /// <summary>
    /// The hero falls: it stops, cries once, and GameData sees isAlive false.
    /// </summary>
    protected override void kill()
    {
        if (m_isDead)
            return;
        m_isDead = true;
        setHP(0);
        m_Is_Moving = false;
        m_Is_Shooting = false;
        m_gameData.dataSnd.SND_Hero_Hurt.PlaySound(1, 0);
    }

    /// <summary>
    /// On its own layer: the body (tile 0) turned to where it walks, then the gun (tile 1) turned to
    /// where it aims; blinking red while hurt, faded once dead.
    /// </summary>
    public void DrawLayer(int pLayer, ZombieSurface pDestSrf, Rectangle pCameraRect, Rectangle pDestRect)
    {
        if (pLayer != layer)
            return;

        int drawX = (int)(centreX * 48 - pCameraRect.X);
        int drawY = (int)(centreY * 48 - pCameraRect.Y);
        byte bg = (byte)getBlinkedBlueAndGreen();
        byte alpha = (byte)(isAlive ? 255 : 120);

        modConst.tileTravail = m_tileset.GetTile(0, 0);
        modConst.srcRectTravail = modConst.tileTravail.getPixelRectangle;
        RenderObject.RenderObj.DrawSpriteFixed(drawX, drawY, modConst.srcRectTravail, m_scaling, m_scaling,
            128, bg, bg, alpha, m_Orientation.Radial, m_rotCenter);

        if (!isAlive || m_tileset.Columns < 2)
            return;

        modConst.tileTravail = m_tileset.GetTile(1, 0);
        modConst.srcRectTravail = modConst.tileTravail.getPixelRectangle;
        RenderObject.RenderObj.DrawSpriteFixed(drawX, drawY, modConst.srcRectTravail, m_scaling, m_scaling,
            128, bg, bg, alpha, m_GunOrientation.Radial, m_rotCenter);
    }
}
