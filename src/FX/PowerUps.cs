using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;

/// <summary>
/// A kind of power-up: its icon, how long one waits on the ground, the effect shown when it is
/// taken, its pick-up sound and (in subclasses) what it does to the hero.
/// </summary>
public class PowerUpDescription
{
    public const int POWER_UP_LAYER = 3;

    public TileSet tileSet;
    public int lifeTime;
    public SFXDescription popUpSfxDesc;
    public int layer = POWER_UP_LAYER;
    /// <summary>Sound played when the hero takes it.</summary>
    public SNDDesc m_popSnd;

    public PowerUpDescription(GameData pGameData, TileSet pTileSet, int pLifeTime, SFXDescription pPopUpSfxDesc)
    {
        tileSet = pTileSet;
        lifeTime = pLifeTime;
        popUpSfxDesc = pPopUpSfxDesc;
    }

    /// <summary>
    /// A power-up of this kind at (pX, pY) units; the caller adds it to getPowerUps.
    /// </summary>
    public PowerUp createPowerUp(GameData pGameData, float pX, float pY)
    {
        return new PowerUp(pGameData, this, pX, pY);
    }

    /// <summary>
    /// What taking the power-up does to the hero (nothing for the base kind).
    /// </summary>
    public virtual void applyEffect(GameData pGameData)
    {
    }
}

/// <summary>
/// Heals the hero by a third of its maximum HP, with a glow on it.
/// </summary>
public class HeartPowerUpDescription : PowerUpDescription
{
    public HeartPowerUpDescription(GameData pGameData, TileSet pTileSet, int pLifeTime, SFXDescription pPopUpSfxDesc)
        : base(pGameData, pTileSet, pLifeTime, pPopUpSfxDesc)
    {
        m_popSnd = pGameData.dataSnd.SND_Heart_Pop;
    }

    public override void applyEffect(GameData pGameData)
    {
        Hero hero = pGameData.getHero;
        hero.ReduceHPWithNoEffect(-Math.Max(1, hero.getMaxHP / 3));
        PowerUpSFXDescription glow = pGameData.dataSfxs.getHeartPowerUpSFXDesc as PowerUpSFXDescription;
        if (glow != null)
            pGameData.getSFXs.Add(glow.createSFXOnBonome(pGameData, hero));
    }
}

/// <summary>
/// A shield bubble that follows the hero for its description's lifetime: the hero takes no damage,
/// enemy bullets stop on it and enemies touching it are hurt. Taking another while one runs gives
/// the running one its full time again.
/// </summary>
public class ShieldPowerUpDescription : PowerUpDescription
{
    public BouleDescription shieldDesc;
    private List<Boule> m_activeShield = new List<Boule>();

    public ShieldPowerUpDescription(GameData pGameData, TileSet pTileSet, int pLifeTime, SFXDescription pPopUpSfxDesc,
                                    BouleDescription pShieldDesc)
        : base(pGameData, pTileSet, pLifeTime, pPopUpSfxDesc)
    {
        shieldDesc = pShieldDesc;
        m_popSnd = pGameData.dataSnd.SND_Shield_Pop;
    }

    public override void applyEffect(GameData pGameData)
    {
        Hero hero = pGameData.getHero;
        hero.addShield(pGameData.Tick + shieldDesc.lifeTime);

        m_activeShield.RemoveAll(b => b.isExpired || !pGameData.getBoules.Contains(b));
        if (m_activeShield.Count > 0)
        {
            foreach (Boule b in m_activeShield)
                b.lifeTime = shieldDesc.lifeTime;
        }
        else
        {
            foreach (Boule b in shieldDesc.createBoules())
            {
                b.m_owner = hero;
                b.x = hero.centreX;
                b.y = hero.centreY;
                m_activeShield.Add(b);
                pGameData.getBoules.Add(b);
            }
        }

        PowerUpSFXDescription flash = pGameData.dataSfxs.getShieldPowerUpSFXDesc as PowerUpSFXDescription;
        if (flash != null)
            pGameData.getSFXs.Add(flash.createSFXOnBonome(pGameData, hero));
    }
}

/// <summary>
/// Sends a wave from the hero that grows over the map and hurts every enemy it reaches.
/// </summary>
public class WavePowerUpDescription : PowerUpDescription
{
    public BouleDescription waveDesc;

    public WavePowerUpDescription(GameData pGameData, TileSet pTileSet, int pLifeTime, SFXDescription pPopUpSfxDesc)
        : base(pGameData, pTileSet, pLifeTime, pPopUpSfxDesc)
    {
        waveDesc = BouleFactory.CreateBouleWaveDescription(pGameData);
        m_popSnd = pGameData.dataSnd.SND_Pow_Wave_Pop;
    }

    public override void applyEffect(GameData pGameData)
    {
        Hero hero = pGameData.getHero;
        pGameData.dataSnd.SND_Pow_Wave_Shoot.PlaySound(1, 0);
        pGameData.getBoules.Add(new WaveBoule(pGameData, waveDesc.layer, waveDesc, hero.centreX, hero.centreY));
    }
}

/// <summary>
/// A power-up waiting on the ground (position in units). The hero takes it by touching it: its
/// effect applies, its sound plays and the pop-up effect shows. It is gone after lifeTime ticks,
/// blinking in its last two seconds.
/// </summary>
public class PowerUp
{
    public const int BLINK_TICKS = 120;

    private GameData m_gameData;
    public PowerUpDescription desc;
    public float x;
    public float y;
    public int layer;
    public int lifeTime;
    public bool isExpired;
    private Cercle m_cercle = new Cercle(0, 0, 0, 0);

    public PowerUp(GameData pGameData, PowerUpDescription pDesc, float pX, float pY)
    {
        m_gameData = pGameData;
        desc = pDesc;
        x = pX;
        y = pY;
        layer = pDesc.layer;
        lifeTime = pDesc.lifeTime;
    }

    public Cercle getCercle()
    {
        int r = desc.tileSet.TilesWidth / 2;
        m_cercle.x = (int)(x * 48);
        m_cercle.y = (int)(y * 48);
        m_cercle.rayon = r;
        m_cercle.rayonExp2 = r * r;
        return m_cercle;
    }

    public void Tick()
    {
        lifeTime--;
        if (lifeTime <= 0)
        {
            isExpired = true;
            return;
        }

        Hero hero = m_gameData.getHero;
        if (hero != null && hero.isAlive && modGame.CollidesWith(getCercle(), hero.getCercle()))
        {
            isExpired = true;
            desc.applyEffect(m_gameData);
            if (desc.m_popSnd != null)
                desc.m_popSnd.PlaySound(1, 0);
            if (desc.popUpSfxDesc != null)
                m_gameData.getSFXs.Add(desc.popUpSfxDesc.createSFX(m_gameData, x, y, 128, 1));
        }
    }

    public void Draw(ZombieSurface pDestSrf, Rectangle pCameraRect, Rectangle pDestRect)
    {
        if (lifeTime < BLINK_TICKS && (lifeTime / 8) % 2 == 0)
            return;

        Rectangle src = desc.tileSet.GetTile(0, 0).getPixelRectangle;
        int insertPointX = (int)(x * 48 - pCameraRect.X);
        int insertPointY = (int)(y * 48 - pCameraRect.Y);
        RenderObject.RenderObj.DrawSpriteFixed(insertPointX, insertPointY, src, 1, 1, 128, 128, 128, 255, 0,
            new Vector2(desc.tileSet.TilesWidth / 2.0f, desc.tileSet.TilesHeight / 2.0f));
    }
}

/// <summary>
/// Ticks the power-ups on the ground and drops the taken or expired ones; draws them by layer.
/// </summary>
public class PowManager
{
    private GameData m_gameData;

    public PowManager(GameData pGameData)
    {
        m_gameData = pGameData;
    }

    public void Tick()
    {
        foreach (PowerUp p in new List<PowerUp>(m_gameData.getPowerUps))
        {
            if (!p.isExpired)
                p.Tick();
        }
        m_gameData.getPowerUps.RemoveAll(p => p.isExpired);
    }

    public void DrawLayer(int pLayer, ZombieSurface pDestSrf, Rectangle pCameraRect, Rectangle pDestRect)
    {
        foreach (PowerUp p in m_gameData.getPowerUps)
        {
            if (p.layer == pLayer)
                p.Draw(pDestSrf, pCameraRect, pDestRect);
        }
    }
}
