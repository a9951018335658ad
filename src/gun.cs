/*
 * Handles a weapon held by a Bonome: a cooldown counted in game ticks gates firing. Each shot
 * builds a Bullet from the gun description, attaches an AI when one is described, adds it to
 * GameData.Bullets and plays the shot sound. Shoot() finds the muzzle from the owner's gun
 * position descriptor. Shoot(x, y) turns the owner's gun orientation into a velocity with random
 * spread, and Shoot(velX, velY, x, y) does the firing. createBullet builds the same bullet without
 * firing it.
 */
using System;
using Microsoft.Xna.Framework;

// Le fusil que porte l'utilisateur
public class Gun
{
    GameData m_gameData;

    public clsGunDescription gunDesc;

    /// <summary>
    /// Starts at 0, so the first shot is allowed once Tick is not negative; each shot moves it
    /// coolDown ticks ahead.
    /// </summary>
    long m_NextFireTick; // Prochain moment ou seul sera possible

    Bonome m_owner;

    public Gun(GameData pGameData, clsGunDescription pGunDesc, Bonome pOwner)
    {
        m_gameData = pGameData;
        gunDesc = pGunDesc;
        m_owner = pOwner;
    }

    public bool canShoot()
    {
        // Plus que le temps de recharge est écoulé, je peux tirer
        return m_gameData.Tick >= m_NextFireTick;
    }

    /// <summary>
    /// Does nothing while cooling down and gives the caller no signal, unlike the parameterless
    /// overload.
    /// </summary>
    public void TryShoot(float velX, float velY, float pStartCentreX, float pStartCentreY)
    {
        // Si je peux tirer, je tire !
        if (canShoot())
            Shoot(velX, velY, pStartCentreX, pStartCentreY);
    }

    // Surcharge de la fonction TryShoot adaptée au gun encré à la main...
    public bool TryShoot()
    {
        if (canShoot())
        {
            Shoot();
            return true;
        }
        else
        {
            return false;
        }
    }

    // When we fire, we randomly deivate motion vector a bit to the right or the left
    public void Shoot(float pStartCentreX, float pStartCentreY)
    {
        // Spread across the direction of travel; if Rnd yields 0 to 1 it lies between focus/2 and
        // -focus/2, e.g. focus 0.2 with Rnd 0.75 gives 0.1 - 0.15 = -0.05.
        float deviation = gunDesc.focus / 2 - (modConst.Rnd() * gunDesc.focus);
        float velX = 0;
        float velY = 0;

        // Vérifier dans quelle direction sont tournés mes bonhomme. Si il est tourné à gauche, la balle aura une velocity X de -1 ?
        switch (m_owner.m_GunOrientation.Cardinal)
        {
            case Orientation.Up:

                // For the four straight directions the whole spread goes on the axis across the
                // shot, leaving speed along the shot unchanged.
                velX = 0 + deviation;
                velY = -gunDesc.velocity;
                break;
            case Orientation.Down:

                velX = 0 + deviation;
                velY = gunDesc.velocity;
                break;
            case Orientation.Left:

                velX = 0 - gunDesc.velocity;
                velY = 0 + deviation;
                break;
            case Orientation.Right:

                velX = gunDesc.velocity;
                velY = 0 + deviation;
                break;
            case Orientation.UpRight:

                // On diagonals the spread is split over both axes by cos(pi/4), about 0.707, with
                // signs set so the offset is at right angles to the diagonal: UpRight travels
                // along (1,-1) and is offset along (1,1).
                float upRightFocusX = (float)(deviation * Math.Cos(Math.PI / 4));
                float upRightFocusY = (float)(deviation * Math.Cos(Math.PI / 4));
                velX = gunDesc.diagonalVelocity + upRightFocusX;
                velY = -gunDesc.diagonalVelocity + upRightFocusY;

                break;
            case Orientation.LeftUp:

                float leftUpFocusX = (float)(deviation * Math.Cos(Math.PI / 4));
                float leftUpFocusY = (float)(-deviation * Math.Cos(Math.PI / 4));
                velX = -gunDesc.diagonalVelocity + leftUpFocusX;
                velY = -gunDesc.diagonalVelocity + leftUpFocusY;

                break;
            case Orientation.RightDown:

                float rightDownFocusX = (float)(-deviation * Math.Cos(Math.PI / 4));
                float rightDownFocusY = (float)(deviation * Math.Cos(Math.PI / 4));



                velX = gunDesc.diagonalVelocity + rightDownFocusX;
                velY = gunDesc.diagonalVelocity + rightDownFocusY;

                break;
            case Orientation.DownLeft:

                float downLeftFocusX = (float)(deviation * Math.Cos(Math.PI / 4));
                float downLeftFocusY = (float)(deviation * Math.Cos(Math.PI / 4));



                velX = -gunDesc.diagonalVelocity + downLeftFocusX;
                velY = gunDesc.diagonalVelocity + downLeftFocusY;

                break;
            case Orientation.Radial:

                // The unit vector is used only for the spread, turned a quarter to (y, -x); speed
                // is scaled by the raw facteurX and facteurY, so their length changes bullet
                // speed.
                Vector2 nvect = new Vector2(m_owner.m_GunOrientation.facteurX, m_owner.m_GunOrientation.facteurY);
                nvect.Normalize();
                float radFocusX = deviation * nvect.Y;
                float radFocusY = deviation * -nvect.X;
                velX = gunDesc.velocity * m_owner.m_GunOrientation.facteurX + radFocusX;
                velY = gunDesc.velocity * m_owner.m_GunOrientation.facteurY + radFocusY;
                break;

        }

        // A Cardinal value not handled above leaves both velocities at 0.
        Shoot(velX, velY, pStartCentreX, pStartCentreY);
    }


    public void Shoot(float velX, float velY, float pStartCentreX, float pStartCentreY)
    {
        // positionner mon next fire tick
        m_NextFireTick = m_gameData.Tick + gunDesc.coolDown;

        // Layer 8 for every bullet fired here; the orientation passed is a new clsOrientation
        // built from the owner's current one, not the owner's object.
        Bullet bullet = new Bullet(m_gameData, 8, gunDesc, new clsOrientation(m_owner.m_GunOrientation), pStartCentreX, pStartCentreY, velX, velY);

        if (gunDesc.bulletAIDescription != null)
        {
            bullet.bulletAI = gunDesc.bulletAIDescription.createBulletAI(m_gameData, bullet);
        }

        m_gameData.Bullets.Add(bullet);
    
        // Horizontal speed relative to gun speed: a shot straight left at velocity 0.5 gives -0.5
        // / 0.5 = -1, while a vertical shot gives only its spread over the velocity.
        float pitch = velX / gunDesc.velocity; // velocity * orientation.x / velocity
        gunDesc.m_shootSnd.PlaySound(1, pitch);
    }


    /// <summary>
    /// Builds the same bullet as Shoot but starts no cooldown, adds nothing to GameData.Bullets and
    /// plays no sound, leaving those to the caller.
    /// </summary>
    public Bullet createBullet(float velX, float velY, float pStartCentreX, float pStartCentreY)
    {
        Bullet bullet = new Bullet(m_gameData, 8, gunDesc, new clsOrientation(m_owner.m_GunOrientation), pStartCentreX, pStartCentreY, velX, velY);
        
        if (gunDesc.bulletAIDescription != null)
        {
            bullet.bulletAI = gunDesc.bulletAIDescription.createBulletAI(m_gameData, bullet);
        }


        return bullet;
    }

    public void Shoot()
    {
        // Je veux créer une balle à partir de l'orientation du garçons
        PixelPosition GunPosOffSetPixelLocation = m_owner.m_GunPositionDescriptor.GetOffSetFromBonome(m_owner, m_owner.m_GunOrientation);

        if (GunPosOffSetPixelLocation == null)
        {
            GunPosOffSetPixelLocation = m_owner.m_GunPositionDescriptor.GetOffSetFromBonome(m_owner, m_owner.m_GunOrientation);
        }
        // The descriptor gives a pixel offset; dividing by 48 turns it into tile units, so 24
        // pixels becomes 0.5 before it is added to the owner's centre.
        float gunPosX = GunPosOffSetPixelLocation.x / 48f;
        float gunPosY = GunPosOffSetPixelLocation.y / 48f;

        Shoot(m_owner.centreX + gunPosX, m_owner.centreY + gunPosY);

    }
}
