using System;
using Microsoft.Xna.Framework;

/// <summary>
/// Makes the AI of each enemy built from an EnnemyDescription (its aIType).
/// </summary>
public abstract class AIDescription
{
    public abstract BonomeAI getAI(GameData pGameData, Ennemy pEnn);
}

/// <summary>
/// For the kinds without a named AI: the base BonomeAI.
/// </summary>
public class BonomeAIDescription : AIDescription
{
    public override BonomeAI getAI(GameData pGameData, Ennemy pEnn)
    {
        return new BonomeAI(pGameData, pEnn);
    }
}

/// <summary>
/// Base enemy brain: faces the hero, walks toward it at the description's speed and, with a gun,
/// aims and shoots at it while visible. Named AIs call base.Think() first and then change the
/// movement; they draw through base.Draw.
/// </summary>
public class BonomeAI
{
    protected GameData m_gameData;
    protected Ennemy m_ennemy;
    public float m_scaling = 1;
    /// <summary>Pixel of the tile put on the enemy's centre, and turned about.</summary>
    protected Vector2 m_rotationCenter;
    protected float m_drawAngleOffSet;
    protected int redDrawValue = 128;
    /// <summary>Ticks between two hurt-hero sounds, while the touch lasts.</summary>
    private const int HURT_SOUND_TICKS = 30;
    private long m_lastHurtSoundTick = -HURT_SOUND_TICKS;

    public BonomeAI(GameData pGameData, Ennemy pEnn)
    {
        m_gameData = pGameData;
        m_ennemy = pEnn;
        TileSet ts = pEnn.EnnDesc.tileSet;
        m_rotationCenter = new Vector2(ts.TilesWidth / 2f, ts.TilesHeight / 2f);
    }

    public virtual void Think()
    {
        Hero hero = m_gameData.getHero;
        float dX = hero.centreX - m_ennemy.centreX;
        float dY = hero.centreY - m_ennemy.centreY;
        float rad = modGame.DistanceToRadiant(dX, dY);

        m_ennemy.m_Orientation.Cardinal = Orientation.Radial;
        m_ennemy.m_Orientation.Radial = rad;

        m_ennemy.m_Speed = m_ennemy.EnnDesc.Speed;
        m_ennemy.m_Is_Moving = m_ennemy.EnnDesc.Speed > 0 && (dX != 0 || dY != 0);

        m_ennemy.m_Is_Shooting = false;
        if (m_ennemy.Gun != null && !m_ennemy.invisible && hero.isAlive)
        {
            m_ennemy.m_GunOrientation.Cardinal = Orientation.Radial;
            m_ennemy.m_GunOrientation.Radial = rad;
            m_ennemy.m_Is_Shooting = true;
            m_ennemy.Gun.TryShoot();
        }
    }

    /// <summary>
    /// Tile Frame of the enemy's tile set (wrapping over its columns, then rows) on the enemy's
    /// centre, turned to its facing plus m_drawAngleOffSet and reddened as it is hurt.
    /// </summary>
    public virtual void Draw(ZombieSurface pDestSrf, Rectangle pMapRect, Rectangle pDestRect)
    {
        if (m_ennemy.invisible)
            return;

        TileSet ts = m_ennemy.EnnDesc.tileSet;
        int cols = Math.Max(1, ts.Columns);
        int rows = Math.Max(1, ts.Rows);
        int frame = Math.Max(0, m_ennemy.Frame);
        modConst.tileTravail = ts.GetTile(frame % cols, (frame / cols) % rows);
        modConst.srcRectTravail = modConst.tileTravail.getPixelRectangle;

        int drawX = (int)(m_ennemy.centreX * 48 - pMapRect.X);
        int drawY = (int)(m_ennemy.centreY * 48 - pMapRect.Y);
        byte bg = (byte)Math.Max(0, Math.Min(255, m_ennemy.BlueAndGreen));

        RenderObject.RenderObj.DrawSpriteFixed(drawX, drawY, modConst.srcRectTravail, m_scaling, m_scaling,
            (byte)Math.Max(0, Math.Min(255, redDrawValue)), bg, bg, 255,
            m_ennemy.m_Orientation.Radial + m_drawAngleOffSet, m_rotationCenter);
    }

    /// <summary>
    /// Called each tick the enemy touches the hero, before the hero is hurt; the description's
    /// hurt-hero sound plays at most once per HURT_SOUND_TICKS.
    /// </summary>
    public virtual void DeliversAttack(DamageStrike pDamageStrike)
    {
        SNDDesc snd = m_ennemy.EnnDesc.m_hurtHeroSnd;
        if (snd != null && m_gameData.Tick >= m_lastHurtSoundTick + HURT_SOUND_TICKS)
        {
            m_lastHurtSoundTick = m_gameData.Tick;
            snd.PlaySound(1, getPan());
        }
    }

    /// <summary>
    /// Takes the enemy out of play without its death effects.
    /// </summary>
    protected virtual void Kill()
    {
        m_gameData.removeEnnemy(m_ennemy);
    }

    /// <summary>
    /// Left/right balance of a sound made by the enemy, from its place beside the hero: -1..1.
    /// </summary>
    protected float getPan()
    {
        float dX = m_ennemy.centreX - m_gameData.getHero.centreX;
        float dY = m_ennemy.centreY - m_gameData.getHero.centreY;
        float dist = (float)Math.Sqrt(dX * dX + dY * dY);
        return dist > 0 ? dX / dist : 0;
    }
}
