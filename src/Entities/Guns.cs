using System;
using Microsoft.Xna.Framework;

/// <summary>
/// Everything a Gun and its Bullets read: speed and spread of the shots, rate of fire, damage,
/// range, the bullet's tile and hit circle, the effect and sounds of a shot. isFriendly tells
/// BulletManager whom the bullets hit: enemies when true, the hero when false.
/// </summary>
public class clsGunDescription
{
    /// <summary>Units per tick along the aim.</summary>
    public float velocity;
    /// <summary>Units per tick on each axis for a diagonal cardinal aim (velocity * sin 45°).</summary>
    public float diagonalVelocity;
    /// <summary>Sideways spread in units per tick; 0 shoots straight.</summary>
    public float focus;
    /// <summary>Ticks between two shots.</summary>
    public long coolDown;
    public int damage;
    /// <summary>Range in units (the bullet counts velocity per move).</summary>
    public float distance;
    public bool isWave;
    /// <summary>Collision radius of a bullet in pixels, and its square.</summary>
    public int m_rayon;
    public int m_rayonExp2;
    public TileSet bulletTileSet;
    public SFXDescription sfxDescOnCollision;
    public BulletAIDescription bulletAIDescription;
    public SNDDesc m_shootSnd;
    public SNDDesc m_HitSnd;
    public bool isFriendly;

    /// <summary>
    /// The bullet radius is half the tile width of pBulletTileSet.
    /// </summary>
    public clsGunDescription(TileSet pBulletTileSet, float pVelocity, float pFocus, long pCoolDown,
                             int pDamage, float pDistance, bool pIsFriendly,
                             SNDDesc pShootSnd, SNDDesc pHitSnd, SFXDescription pSfxDescOnCollision)
    {
        bulletTileSet = pBulletTileSet;
        velocity = pVelocity;
        diagonalVelocity = pVelocity * (float)Math.Sin(Math.PI / 4);
        focus = pFocus;
        coolDown = pCoolDown;
        damage = pDamage;
        distance = pDistance;
        isFriendly = pIsFriendly;
        m_shootSnd = pShootSnd;
        m_HitSnd = pHitSnd;
        sfxDescOnCollision = pSfxDescOnCollision;
        m_rayon = pBulletTileSet.TilesWidth / 2;
        m_rayonExp2 = m_rayon * m_rayon;
    }

    /// <summary>
    /// A new gun of this kind in the hands of pOwner.
    /// </summary>
    public Gun createGun(GameData pGameData, Bonome pOwner)
    {
        return new Gun(pGameData, this, pOwner);
    }
}

/// <summary>
/// The guns of the game: the hero's (plasma, laser, bazooka) and the enemies'.
/// </summary>
public class DataGuns
{
    private clsGunDescription m_gunDescPlasma;
    private clsGunDescription m_gunDescLaser;
    private clsGunDescription m_gunDescBazooka;

    private clsGunDescription m_gunDescTourelle;
    private clsGunDescription m_gunDescOeil;
    private clsGunDescription m_gunDescTourellePourTrain;
    private clsGunDescription m_gunDescMortar;
    private clsGunDescription m_gunDescNinja;

    public DataGuns(GameData pGameData)
    {
        dataSnd snd = pGameData.dataSnd;
        DataSfxs sfxs = pGameData.dataSfxs;
        var ts = pGameData.TileSets;

        // Hero: the plasma is quick and slightly spread, the laser fast and straight, the bazooka
        // slow, heavy and exploding.
        m_gunDescPlasma = new clsGunDescription(ts["bulletPlasma16_16"], 0.45f, 0.06f, 6, 10, 14f, true,
            snd.SND_Bullet_Plasma_Shoot, snd.SND_Bullet_Plasma_Hit, sfxs.getSparkSfxDescription);
        m_gunDescLaser = new clsGunDescription(ts["bulletLaser12_12"], 0.7f, 0f, 4, 8, 20f, true,
            snd.SND_Bullet_Laser_Shoot, snd.SND_Bullet_Laser_Hit, sfxs.getSparkSfxDescription);
        m_gunDescBazooka = new clsGunDescription(ts["bulletRocket24_24"], 0.3f, 0.02f, 30, 60, 16f, true,
            snd.SND_Bullet_Rocket_Shoot, snd.SND_Bullet_Rocket_Hit, sfxs.getExplosionSFXDesc);

        // Enemies: small bullets for turrets, eyes and ninjas, big ones for the train's weapons.
        m_gunDescTourelle = new clsGunDescription(ts["bulletEnnemySmall16_16"], 0.18f, 0.03f, 70, 8, 16f, false,
            snd.SND_Bullet_Ennemy_Small_Shoot, snd.SND_Bullet_Ennemy_Small_Hit, sfxs.getSparkSfxDescription);
        m_gunDescOeil = new clsGunDescription(ts["bulletEnnemySmall16_16"], 0.22f, 0f, 25, 6, 18f, false,
            snd.SND_Bullet_Ennemy_Small_Shoot, snd.SND_Bullet_Ennemy_Small_Hit, sfxs.getSparkSfxDescription);
        m_gunDescTourellePourTrain = new clsGunDescription(ts["bulletEnnemySmall16_16"], 0.2f, 0.05f, 45, 8, 18f, false,
            snd.SND_Bullet_Ennemy_Small_Shoot, snd.SND_Bullet_Ennemy_Small_Hit, sfxs.getSparkSfxDescription);
        m_gunDescMortar = new clsGunDescription(ts["bulletEnnemyBig24_24"], 0.12f, 0.08f, 120, 20, 12f, false,
            snd.SND_Bullet_Ennemy_Big_Shoot, snd.SND_Bullet_Ennemy_Big_Hit, sfxs.getExplosionSFXDesc);
        m_gunDescNinja = new clsGunDescription(ts["bulletEnnemySmall16_16"], 0.25f, 0.04f, 90, 6, 12f, false,
            snd.SND_Bullet_Ennemy_Small_Shoot, snd.SND_Bullet_Ennemy_Small_Hit, sfxs.getSparkSfxDescription);
    }

    public clsGunDescription getGunDescPlasma { get { return m_gunDescPlasma; } }
    public clsGunDescription getGunDescLaser { get { return m_gunDescLaser; } }
    public clsGunDescription getGunDescBazooka { get { return m_gunDescBazooka; } }
    public clsGunDescription getGunDescTourelle { get { return m_gunDescTourelle; } }
    public clsGunDescription getGunDescOeil { get { return m_gunDescOeil; } }
    public clsGunDescription getGunDescTourellePourTrain { get { return m_gunDescTourellePourTrain; } }
    public clsGunDescription getGunDescMortar { get { return m_gunDescMortar; } }
    public clsGunDescription getGunDescNinja { get { return m_gunDescNinja; } }
}

/// <summary>
/// Where the muzzle sits on a body: an offset in pixels, given for a body facing right (angle 0),
/// x forward and y to the body's right; it turns with the aim and grows with the body's scaling.
/// </summary>
public class GunPositionDescriptor
{
    public int m_offsetX;
    public int m_offsetY;

    public GunPositionDescriptor(int pOffsetX, int pOffsetY)
    {
        m_offsetX = pOffsetX;
        m_offsetY = pOffsetY;
    }

    /// <summary>
    /// Muzzle offset from the body's centre, in pixels, for the aim pOrientation.
    /// </summary>
    public PixelPosition GetOffSetFromBonome(Bonome pBonome, clsOrientation pOrientation)
    {
        float cos = (float)Math.Cos(pOrientation.Radial);
        float sin = (float)Math.Sin(pOrientation.Radial);
        float scaling = pBonome.m_scaling;
        float x = (m_offsetX * cos - m_offsetY * sin) * scaling;
        float y = (m_offsetX * sin + m_offsetY * cos) * scaling;
        return new PixelPosition((int)Math.Round(x), (int)Math.Round(y));
    }
}

/// <summary>
/// A point in whole pixels.
/// </summary>
public class PixelPosition
{
    public int x;
    public int y;

    public PixelPosition(int pX, int pY)
    {
        x = pX;
        y = pY;
    }
}

/// <summary>
/// Behaviour attached to one bullet: it thinks after each move, is told when the bullet is
/// destroyed and draws the bullet in its place.
/// </summary>
public interface IBulletAI
{
    void Think();
    void Destroy();
    void Draw(ZombieSurface pDestSrf, Rectangle pMapRect, Rectangle pDestRect);
}

/// <summary>
/// Makes the IBulletAI of each bullet a gun shoots (clsGunDescription.bulletAIDescription; null for
/// plain bullets).
/// </summary>
public abstract class BulletAIDescription
{
    public abstract IBulletAI createBulletAI(GameData pGameData, Bullet pBullet);
}
