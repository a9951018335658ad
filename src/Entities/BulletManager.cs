using System.Collections.Generic;
using Microsoft.Xna.Framework;

/// <summary>
/// Moves the bullets of gd.Bullets each tick and ends them: at the end of their range, out of the
/// map, or on the first body they touch (enemies for the hero's bullets, the hero for the
/// enemies').
/// </summary>
public class BulletManager
{
    private GameData m_gameData;

    public BulletManager(GameData pGameData)
    {
        m_gameData = pGameData;
    }

    public void Tick()
    {
        foreach (Bullet b in new List<Bullet>(m_gameData.Bullets))
        {
            // An earlier bullet's hit (an exploding AI, a boule) may already have taken it out.
            if (!m_gameData.Bullets.Contains(b))
                continue;

            b.Move();
            if (!m_gameData.Bullets.Contains(b))
                continue;

            if (b.IsOverDistance() || isOutOfMap(b))
            {
                b.destroy();
                continue;
            }

            if (b.gunDesc.isFriendly)
                hitEnnemies(b);
            else
                hitHero(b);
        }
    }

    private bool isOutOfMap(Bullet pBullet)
    {
        Map map = m_gameData.getCurrentMap;
        return pBullet.x < 0 || pBullet.y < 0 || pBullet.x > map.Width || pBullet.y > map.Height;
    }

    /// <summary>
    /// The first living, visible enemy under the bullet takes its strike.
    /// </summary>
    private void hitEnnemies(Bullet pBullet)
    {
        foreach (Ennemy e in new List<Ennemy>(m_gameData.getLivingEnnemies))
        {
            if (!e.isAlive || e.invisible)
                continue;
            if (modGame.CollidesWith(pBullet.getCercle(), e.getCercle()))
            {
                e.hurt(pBullet.getDamageStrike());
                pBullet.destroy();
                return;
            }
        }
    }

    private void hitHero(Bullet pBullet)
    {
        Hero hero = m_gameData.getHero;
        if (hero == null || !hero.isAlive)
            return;
        if (modGame.CollidesWith(pBullet.getCercle(), hero.getCercle()))
        {
            hero.hurt(pBullet.getDamageStrike());
            pBullet.destroy();
        }
    }

    public void DrawLayer(int pLayer, ZombieSurface pDestSrf, Rectangle pCameraRect, Rectangle pDestRect)
    {
        foreach (Bullet b in m_gameData.Bullets)
        {
            if (b.layer == pLayer)
                b.Draw(pDestSrf, pCameraRect, pDestRect);
        }
    }
}
