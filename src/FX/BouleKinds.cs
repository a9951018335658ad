using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;

/// <summary>
/// Hit circle of pRayon pixels set at pixel (pX, pY) of a tile: the tile of its owner boule when it
/// has one (a train wagon), else its enemy's tile. It turns with that tile about the tile's centre
/// (the enemy's facing, or the owner boule's rotation). A hero bullet that touches it is stopped
/// and, when the description delivers damage, hurts the enemy; an "invincible" zone only stops it.
/// It expires with its enemy.
/// </summary>
public class HitableAutoPosBoule : Boule
{
    public Ennemy m_enn;
    public Boule m_ownerBoule;
    public int m_pixelX;
    public int m_pixelY;

    private HitableAutoPosBouleDescription m_autoPosDesc;

    public HitableAutoPosBoule(GameData pGameData, int pLayer, HitableAutoPosBouleDescription pDesc, float pRad, int pLifeTime,
                               Ennemy pEnn, Boule pOwner, int pX, int pY, int pRayon)
        : base(pGameData, pLayer, pDesc, pRad, pLifeTime)
    {
        m_autoPosDesc = pDesc;
        m_enn = pEnn;
        m_ownerBoule = pOwner;
        m_pixelX = pX;
        m_pixelY = pY;
        pixelRadius = pRayon;
        Follow();
        m_lastX = x;
        m_lastY = y;
    }

    /// <summary>
    /// Puts the circle on its anchor pixel of the owner's (or enemy's) tile.
    /// </summary>
    protected override void Follow()
    {
        float cx, cy, rot, scale;
        TileSet ts;
        Vector2? rotCenter = null;
        if (m_ownerBoule != null)
        {
            cx = m_ownerBoule.x;
            cy = m_ownerBoule.y;
            rot = m_ownerBoule.rotationRad;
            scale = m_ownerBoule.scaling * m_ownerBoule.desc.scalingX;
            ts = m_ownerBoule.desc.tileSet;
            rotCenter = m_ownerBoule.desc.rotationCenter;
        }
        else if (m_enn != null)
        {
            cx = m_enn.centreX;
            cy = m_enn.centreY;
            rot = m_enn.m_Orientation.Radial;
            scale = m_enn.ai != null ? m_enn.ai.m_scaling : 1;
            ts = m_enn.EnnDesc.tileSet;
        }
        else
        {
            base.Follow();
            return;
        }

        Vector2 centre = rotCenter ?? (ts != null ? new Vector2(ts.TilesWidth / 2.0f, ts.TilesHeight / 2.0f) : Vector2.Zero);
        float ox = (m_pixelX - centre.X) * scale;
        float oy = (m_pixelY - centre.Y) * scale;
        float cos = (float)Math.Cos(rot);
        float sin = (float)Math.Sin(rot);
        scaling = scale;
        x = cx + (ox * cos - oy * sin) / 48.0f;
        y = cy + (ox * sin + oy * cos) / 48.0f;
        rotationRad = m_autoPosDesc.m_autoAdjustRotRad ? rot + m_autoPosDesc.m_AnchorRadDecal : m_autoPosDesc.m_AnchorRadDecal;
    }

    /// <summary>
    /// Placed on its anchor first, so the circle is where the enemy is now (an enemy's own circle
    /// may be this one, as the spider's head).
    /// </summary>
    public override Cercle getCercle()
    {
        Follow();
        return base.getCercle();
    }

    public override void Tick()
    {
        if (m_enn != null && (!m_enn.isAlive || !m_gameData.getLivingEnnemies.Contains(m_enn)))
        {
            isExpired = true;
            return;
        }
        base.Tick();
    }

    protected override void OnBulletHit(Bullet pBullet)
    {
        DamageStrike strike = pBullet.getDamageStrike();
        base.OnBulletHit(pBullet);
        if (pBullet.gunDesc.isFriendly && desc.m_DeliverDamageToEnnemy && m_enn != null && !m_enn.invisible)
            m_enn.hurt(strike);
    }
}

/// <summary>
/// Door of the second train wagon: a solid zone that always shoves the hero out (the description's
/// push, 0.2 units per tick plus the door's own motion, up to 1), whether or not it hurts.
/// </summary>
public class BoulePorteTrain2 : HitableAutoPosBoule
{
    public BoulePorteTrain2(GameData pGameData, int pLayer, HitableAutoPosBouleDescription pDesc, float pRad, int pLifeTime,
                            Ennemy pEnn, Boule pOwner, int pX, int pY, int pRayon)
        : base(pGameData, pLayer, pDesc, pRad, pLifeTime, pEnn, pOwner, pX, pY, pRayon)
    {
    }

    protected override void Collide()
    {
        base.Collide();
        if (!desc.collidesWithHero)
            CollideWithHero();
    }
}

/// <summary>
/// A wave: a ring from the hero that grows each tick and hurts, once, every enemy it reaches
/// (as a wave, which is what hurts an invincible triceratops), fading as it goes.
/// </summary>
public class WaveBoule : Boule
{
    public const float GROWTH_PER_TICK = 0.25f;

    private long m_totalLife;

    public WaveBoule(GameData pGameData, int pLayer, BouleDescription pDesc, float pX, float pY)
        : base(pGameData, pLayer, pDesc, -1.0f, -1)
    {
        x = pX;
        y = pY;
        scaling = 0.2f;
        m_totalLife = Math.Max(1, lifeTime);
    }

    public override void Tick()
    {
        scaling += GROWTH_PER_TICK;
        alpha = (byte)(desc.m_alpha * Math.Max(0, Math.Min(1, (float)lifeTime / m_totalLife)));
        base.Tick();
    }
}

/// <summary>
/// Ticks every boule and drops the expired ones; draws those of a layer (except the ones whose
/// description says their owner draws them).
/// </summary>
public class BouleManager
{
    private GameData m_gameData;

    public BouleManager(GameData pGameData)
    {
        m_gameData = pGameData;
    }

    public void Tick()
    {
        // A boule may take others out of the list while it ticks (an enemy dying with its zones).
        foreach (Boule b in new List<Boule>(m_gameData.getBoules))
        {
            if (!b.isExpired && m_gameData.getBoules.Contains(b))
                b.Tick();
        }
        m_gameData.getBoules.RemoveAll(b => b.isExpired);
    }

    public void DrawLayer(int pLayer, ZombieSurface pDestSrf, Rectangle pCameraRect, Rectangle pDestRect)
    {
        foreach (Boule b in m_gameData.getBoules)
        {
            if (b.layer == pLayer && !b.desc.m_manualDrawOnly)
                b.Draw(pDestSrf, pCameraRect, pDestRect);
        }
    }
}

/// <summary>
/// Builds the boule descriptions of the power-ups.
/// </summary>
public static class BouleFactory
{
    public const int SHIELD_LAYER = 6;
    public const int SHIELD_LIFETIME = 600;
    public const int WAVE_LAYER = 7;
    public const int WAVE_LIFETIME = 60;

    /// <summary>
    /// Bubble around the hero: stops enemy bullets and hurts the enemies it touches, 1 HP a tick.
    /// </summary>
    public static BouleDescription CreateBouleShieldDescription(GameData pGameData)
    {
        HitableAutoPosBouleDescription d = new HitableAutoPosBouleDescription(pGameData, SHIELD_LAYER,
            pGameData.TileSets["bouleShield96_96"], SHIELD_LIFETIME, 1,
            true, true, false, false, false, 0, 0);
        d.m_alpha = 150;
        return d;
    }

    /// <summary>
    /// Growing ring that hurts each enemy once, as a wave.
    /// </summary>
    public static BouleDescription CreateBouleWaveDescription(GameData pGameData)
    {
        HitableAutoPosBouleDescription d = new HitableAutoPosBouleDescription(pGameData, WAVE_LAYER,
            pGameData.TileSets["bouleWave96_96"], WAVE_LIFETIME, 40,
            true, false, false, false, false, 0, 0);
        d.isWave = true;
        d.m_alpha = 200;
        return d;
    }
}

/// <summary>
/// The shared hit-zone descriptions that enemies place on their tiles.
/// </summary>
public class DataBoules
{
    private HitableAutoPosBouleDescription m_bouleAutoPosInvincibleSolDesc;
    private HitableAutoPosBouleDescription m_bouleLittleSnakeSolDesc;

    public DataBoules(GameData pGameData)
    {
        // Ground zone that stops hero bullets and takes no damage; drawn by nothing, lives with
        // its enemy.
        m_bouleAutoPosInvincibleSolDesc = new HitableAutoPosBouleDescription(pGameData, 1, null, -1, 0,
            false, false, false, true, false, 0, 0);
        m_bouleAutoPosInvincibleSolDesc.m_DeliverDamageToEnnemy = false;
        m_bouleAutoPosInvincibleSolDesc.m_manualDrawOnly = true;

        // Body zone of the little snake: a hero bullet on it hurts the snake.
        m_bouleLittleSnakeSolDesc = new HitableAutoPosBouleDescription(pGameData, 1, null, -1, 0,
            false, false, false, true, false, 0, 0);
        m_bouleLittleSnakeSolDesc.m_manualDrawOnly = true;
    }

    public HitableAutoPosBouleDescription getBouleAutoPosInvincibleSolDesc
    {
        get { return m_bouleAutoPosInvincibleSolDesc; }
    }

    public HitableAutoPosBouleDescription getBouleLittleSnakeSolDesc
    {
        get { return m_bouleLittleSnakeSolDesc; }
    }
}
