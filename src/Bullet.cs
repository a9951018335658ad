/*
 * Models a fired bullet whose x and y are in tile units, multiplied by 48 wherever pixels are
 * needed. Each Move advances it by a fixed velocity and adds to its travelled range until
 * IsOverDistance is true. getCercle and getDamageStrike turn its position into a collision circle
 * and a hit record. destroy removes it from GameData.Bullets and may spawn an impact effect. An
 * attached IBulletAI thinks after each move, replaces the default sprite drawing and is told on
 * destroy. The file also holds texture wrappers that rebuild from a file or a colour, and an AI
 * description yielding TriceratopsAI.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

// Une balle est une version des infos du fichier clsProjectile, mais qui ajoute une vélocity!
public class Bullet
{
    public clsGunDescription gunDesc;

    public float x;
    public float y;

    public clsOrientation orientation;

    /// <summary>
    /// Added to x and y on every Move, so these are tile units per move.
    /// </summary>
    public float velocityX;
    public float velocityY;

    public float distance;
    /// <summary>
    /// Taken from gunDesc.velocity, not from the length of the velocity vector, so range counts
    /// moves: with velocity 0.5 and gunDesc.distance 10, IsOverDistance becomes true after 20
    /// moves.
    /// </summary>
    float distInc;

    GameData m_gameData;

    public Cercle cercle;
    int rayon;

    public int layer;

    public float m_radForDraw;

    public Vector2 m_rotCenter;

    public float scaling = 1;

    public IBulletAI bulletAI;

    public Bullet(GameData pGameData, int pLayer, clsGunDescription pGunDesc, clsOrientation porientation, float pX, float pY, float pVelocityX, float pVelocityY)
    {
        m_gameData = pGameData;

        layer = pLayer;

        gunDesc = pGunDesc;
        x = pX;
        y = pY;

        orientation = porientation;

        velocityX = pVelocityX;
        velocityY = pVelocityY;

        // Sprite rotation derived from the velocity direction, plus a quarter turn.
        m_radForDraw = (float)(modGame.DistanceToRadiant(velocityX, velocityY) + Math.PI / 2);

        distInc = pGunDesc.velocity;
        distance = 0;  // Le parcours de la balle commence pour 0

        // Calcul des informations si la balle a une partie rotative via un pivot
        m_rotCenter = new Vector2(gunDesc.m_rayon, gunDesc.m_rayon);

        rayon = pGunDesc.m_rayon;
        cercle = new Cercle((int)(x * 48 + gunDesc.m_rayon), (int)(y * 48 + gunDesc.m_rayon), gunDesc.m_rayon, gunDesc.m_rayonExp2);
    }

    // Fabrique une structure de coup porté à partir des infos de la balle
    public DamageStrike getDamageStrike()
    {
        return new DamageStrike(getCercle(), velocityX, velocityY, 1, gunDesc.damage, gunDesc.isWave);
    }

    public void Move()
    {
        x += velocityX;
        y += velocityY;

        distance += distInc;

        // Le bulletAI réagis...
        if (bulletAI != null)
        {
            bulletAI.Think();
        }
    }

    public void destroy()
    {
        gunDesc.m_HitSnd.PlaySound(1, 0);
        m_gameData.Bullets.Remove(this);

        // si la balle à bien touché un truc et qu'il y a un effet déclenché a l'impact, je le crée
        if (!IsOverDistance() && gunDesc.sfxDescOnCollision != null)
        {
            SFX sfx = gunDesc.sfxDescOnCollision.createSFX(m_gameData, x, y, 128,1);
            sfx.alpha = 175;
            sfx.rotationRad = modConst.Rnd() * 6.28f;
            m_gameData.getSFXs.Add(sfx);
        }

        if (bulletAI != null)
        {
            bulletAI.Destroy();
        }
    }

    public Cercle getCercle()
    {
        // Repositions and returns the single Cercle owned by the bullet, so every caller receives
        // and mutates that same instance.
        cercle.x = (int)(x * 48);
        cercle.y = (int)(y * 48);
        return cercle;
    }

    public SinglePosition getPosition()
    {
        return new SinglePosition(x, y);
    }

    // Returns true when bullet has reached its max distance
    public bool IsOverDistance()
    {
        return distance >= gunDesc.distance;
    }

    #region Graphismes
    public void Draw(ZombieSurface pDestSrf, Rectangle pMapRect, Rectangle pDestRect)
    {
        if (bulletAI == null)
        {
            // Writes the shared modConst work fields, so any other code reading them before the
            // draw call sees this bullet's tile.
            modConst.tileSetTravail = gunDesc.bulletTileSet;

            if (modConst.tileSetTravail != null)
            {
                modConst.tileTravail = modConst.tileSetTravail.GetTile(0, 0);

                // Converts the tile position to pixels relative to the visible map rectangle.
                int insertPointX = (int)(x * 48 - pMapRect.X);
                int insertPointY = (int)(y * 48 - pMapRect.Y);

                modConst.srcRectTravail = modConst.tileTravail.getPixelRectangle;
                RenderObject.RenderObj.DrawSpriteFixed(insertPointX, insertPointY, modConst.srcRectTravail, scaling, scaling, 128, 128, 128, 255, m_radForDraw, m_rotCenter);
            }
        }
        else
        {
            bulletAI.Draw(pDestSrf, pMapRect, pDestRect);
        }
    }
    #endregion

}

public class ZombieSurface
{
    public Texture2D tex;
    protected string m_fileName;

    public ZombieSurface()
    {
    }

    public ZombieSurface(string pFileName)
    {
        m_fileName = pFileName;
        Regenerate();
    }

    public void Destroy()
    { 
    }

    /// <summary>
    /// Virtual and called from the file constructor; the colour subclass sets m_color before
    /// calling it, because base() leaves tex unassigned.
    /// </summary>
    public virtual void Regenerate()
    {
        tex = RenderObject.RenderObj.LoadTextureFromFile(m_fileName);
    }

}

public class ZombieColoredSurface : ZombieSurface
{
    Color m_color;

    public ZombieColoredSurface(Color pColor)
        : base()
    {
        m_color = pColor;
        Regenerate();
    }

    public override void Regenerate()
    {
        tex = RenderObject.RenderObj.LoadTextureFromColor(m_color);
    }

}


public class BullAIDescription : AIDescription
{

    bool m_easy;

    public BullAIDescription(bool pEasy)
    {
        m_easy = pEasy;
    }

    /// <summary>
    /// Each call builds a new TriceratopsAI for the given enemy, passing the difficulty flag fixed
    /// at construction.
    /// </summary>
    public override BonomeAI getAI(GameData pGameData, Ennemy pEnn)
    {
        return new TriceratopsAI(pGameData, pEnn, m_easy);
    }
}
