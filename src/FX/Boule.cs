using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;

/// <summary>
/// A hit circle built from a BouleDescription: it lives for a number of ticks, can follow an owner
/// Bonome, collides with enemies, bullets and the hero as its description asks, and draws its tile.
/// Position x, y is its centre in units of 48 px.
/// </summary>
public class Boule
{
    protected GameData m_gameData;

    public int layer;

    public BouleDescription desc;

    /// <summary>Centre, in units.</summary>
    public float x;
    public float y;

    /// <summary>Drawing rotation, in radians.</summary>
    public float rotationRad;

    /// <summary>Ticks left; a negative value never runs out.</summary>
    public long lifeTime;

    public bool isExpired;

    /// <summary>Collision radius in pixels.</summary>
    public int pixelRadius;

    public float scaling = 1.0f;

    public byte alpha;

    /// <summary>Column of the tile drawn.</summary>
    public int frame;

    /// <summary>Bonome this boule stays on (the hero's shield), at m_ownerOffsetX/Y units from its centre.</summary>
    public Bonome m_owner;
    public float m_ownerOffsetX;
    public float m_ownerOffsetY;

    protected Cercle m_cercle = new Cercle(0, 0, 0, 0);

    /// <summary>Position at the previous tick, so a moving boule knows its own velocity.</summary>
    protected float m_lastX;
    protected float m_lastY;

    /// <summary>Enemies a wave has already hurt: a wave hurts each enemy once.</summary>
    protected List<Ennemy> m_alreadyHit = new List<Ennemy>();

    /// <summary>
    /// pRad is the starting rotation (-1: none); pLifeTime -1 takes the description's lifetime.
    /// </summary>
    public Boule(GameData pGameData, int pLayer, BouleDescription pDesc, float pRad, int pLifeTime)
    {
        m_gameData = pGameData;
        layer = pLayer;
        desc = pDesc;
        rotationRad = (pRad == -1.0f) ? 0 : pRad;
        lifeTime = (pLifeTime == -1) ? pDesc.lifeTime : pLifeTime;
        pixelRadius = pDesc.pixelRadius;
        alpha = pDesc.m_alpha;
        m_lastX = x;
        m_lastY = y;
    }

    /// <summary>
    /// Shared circle in pixels, updated in place at each call.
    /// </summary>
    public virtual Cercle getCercle()
    {
        int r = (int)(pixelRadius * scaling);
        m_cercle.x = (int)(x * 48);
        m_cercle.y = (int)(y * 48);
        m_cercle.rayon = r;
        m_cercle.rayonExp2 = r * r;
        return m_cercle;
    }

    /// <summary>Copy of the circle, for a DamageStrike that may be kept.</summary>
    protected Cercle getCercleCopy()
    {
        Cercle c = getCercle();
        return new Cercle((int)c.x, (int)c.y, (int)c.rayon, (int)c.rayonExp2);
    }

    /// <summary>
    /// Follows the owner, counts the lifetime down, then collides as the description asks.
    /// </summary>
    public virtual void Tick()
    {
        m_lastX = x;
        m_lastY = y;

        Follow();

        if (lifeTime >= 0)
        {
            lifeTime--;
            if (lifeTime < 0)
            {
                isExpired = true;
                return;
            }
        }

        if (desc.tileSet != null && desc.tileSet.Columns > 1)
            frame = (int)((m_gameData.Tick / 4) % desc.tileSet.Columns);

        Collide();
    }

    /// <summary>
    /// Places the boule on its owner Bonome, when it has one.
    /// </summary>
    protected virtual void Follow()
    {
        if (m_owner != null)
        {
            x = m_owner.centreX + m_ownerOffsetX;
            y = m_owner.centreY + m_ownerOffsetY;
        }
    }

    /// <summary>
    /// Collisions with enemies, bullets and the hero, per the description's flags.
    /// </summary>
    protected virtual void Collide()
    {
        if (desc.collidesWithEnnemy && desc.m_DeliverDamageToEnnemy)
            CollideWithEnnemies();

        if (desc.collidesWithEnnemyBullet || desc.collidesWithHeroBullet)
            CollideWithBullets();

        if (desc.collidesWithHero)
            CollideWithHero();
    }

    protected void CollideWithEnnemies()
    {
        foreach (Ennemy e in new List<Ennemy>(m_gameData.getLivingEnnemies))
        {
            if (e.invisible || !e.isAlive)
                continue;
            if (desc.isWave && m_alreadyHit.Contains(e))
                continue;
            if (!modGame.CollidesWith(getCercle(), e.getCercle()))
                continue;

            float dx = e.centreX - x;
            float dy = e.centreY - y;
            float len = (float)Math.Sqrt(dx * dx + dy * dy);
            if (len > 0)
            {
                dx /= len;
                dy /= len;
            }
            if (desc.isWave)
                m_alreadyHit.Add(e);
            e.hurt(new DamageStrike(getCercleCopy(), dx * 0.2f, dy * 0.2f, 1, desc.damage, desc.isWave));
        }
    }

    protected void CollideWithBullets()
    {
        foreach (Bullet b in new List<Bullet>(m_gameData.Bullets))
        {
            bool friendly = b.gunDesc.isFriendly;
            if (friendly && !desc.collidesWithHeroBullet)
                continue;
            if (!friendly && !desc.collidesWithEnnemyBullet)
                continue;
            if (!m_gameData.Bullets.Contains(b))
                continue;
            if (modGame.CollidesWith(getCercle(), b.getCercle()))
                OnBulletHit(b);
        }
    }

    /// <summary>
    /// A bullet that touches the boule is destroyed.
    /// </summary>
    protected virtual void OnBulletHit(Bullet pBullet)
    {
        pBullet.destroy();
    }

    /// <summary>
    /// Hurts the hero by the description's damage and, when forcesHeroMove, pushes it out along the
    /// line between the centres: heroMoveFactor units per tick plus the boule's own motion, capped
    /// at maxVelocityOnHero, kept inside the hero's borders.
    /// </summary>
    protected void CollideWithHero()
    {
        Hero hero = m_gameData.getHero;
        if (hero == null || !hero.isAlive)
            return;
        if (!modGame.CollidesWith(getCercle(), hero.getCercle()))
            return;

        float dx = hero.centreX - x;
        float dy = hero.centreY - y;
        float len = (float)Math.Sqrt(dx * dx + dy * dy);
        if (len > 0)
        {
            dx /= len;
            dy /= len;
        }
        else
        {
            dx = 0;
            dy = -1;
        }

        float pushX = 0, pushY = 0;
        if (desc.forcesHeroMove)
        {
            pushX = dx * desc.heroMoveFactor + (x - m_lastX);
            pushY = dy * desc.heroMoveFactor + (y - m_lastY);
            float speed = (float)Math.Sqrt(pushX * pushX + pushY * pushY);
            if (speed > desc.maxVelocityOnHero && speed > 0)
            {
                pushX = pushX / speed * desc.maxVelocityOnHero;
                pushY = pushY / speed * desc.maxVelocityOnHero;
            }
            hero.centreX = Math.Min(Math.Max(hero.centreX + pushX, hero.LeftBorder), hero.RightBorder);
            hero.centreY = Math.Min(Math.Max(hero.centreY + pushY, hero.TopBorder), hero.BottomBorder);
        }

        if (desc.damage != 0)
            hero.hurt(new DamageStrike(getCercleCopy(), dx * 0.2f, dy * 0.2f, 1, desc.damage, desc.isWave));
    }

    /// <summary>
    /// Draws the boule (and its shadow when the description asks for one) at its place on screen.
    /// BouleManager skips it when the description is m_manualDrawOnly; its owner then calls this.
    /// </summary>
    public virtual void Draw(ZombieSurface pDestSrf, Rectangle pCameraRect, Rectangle pDestRect)
    {
        if (desc.tileSet == null)
            return;

        if (desc.drawShadow)
            DrawTile(pCameraRect, 6, 6, desc.shadowScaling, 0, desc.shadowAlpha);

        DrawTile(pCameraRect, 0, 0, 1.0f, 128, alpha);
    }

    /// <summary>
    /// Draws the current tile, pShiftX/Y pixels off the centre, with a grey tint (128 = unchanged,
    /// 0 = black).
    /// </summary>
    protected void DrawTile(Rectangle pCameraRect, int pShiftX, int pShiftY, float pScaling, byte pTint, byte pAlpha)
    {
        TileSet ts = desc.tileSet;
        int col = frame % Math.Max(1, ts.Columns);
        Rectangle src = ts.GetTile(col, 0).getPixelRectangle;
        Vector2 rotCenter = desc.rotationCenter ?? new Vector2(ts.TilesWidth / 2.0f, ts.TilesHeight / 2.0f);
        int sx = (int)(x * 48 - pCameraRect.X) + pShiftX;
        int sy = (int)(y * 48 - pCameraRect.Y) + pShiftY;
        float s = scaling * pScaling;
        RenderObject.RenderObj.DrawSpriteFixed(sx, sy, src, desc.scalingX * s, desc.scalingY * s,
            pTint, pTint, pTint, pAlpha, rotationRad, rotCenter);
    }
}
