using System;
using Microsoft.Xna.Framework;

/// <summary>
/// Shared constants, the seeded random source of play and scratch values reused by the draw code.
/// </summary>
public static class modConst
{
    public enum Difficulty { None, Easy, Medium, Hard, Extreme }

    /// <summary>
    /// Scratch values, written just before use by the draw code (see Bullet.Draw).
    /// </summary>
    public static TileSet tileSetTravail;
    public static Tile tileTravail;
    public static Rectangle srcRectTravail;

    private static Random m_rnd = new Random(0);

    /// <summary>
    /// Restarts the random sequence, so a replay with the same seed draws the same numbers.
    /// </summary>
    public static void Randomize(int pSeed)
    {
        m_rnd = new Random(pSeed);
    }

    /// <summary>
    /// A number from 0 included to 1 excluded.
    /// </summary>
    public static float Rnd()
    {
        return (float)m_rnd.NextDouble();
    }
}

public static class modGame
{
    public static DateTime Now()
    {
        return DateTime.Now;
    }

    /// <summary>
    /// Angle of (pX, pY) in screen units, y down, from 0 to 2 pi: (1, 0) is 0 and (0, 1) is pi / 2.
    /// </summary>
    public static float DistanceToRadiant(float pX, float pY)
    {
        double rad = Math.Atan2(pY, pX);
        if (rad < 0)
            rad += Math.PI * 2;
        return (float)rad;
    }

    public static bool CollidesWith(Cercle pA, Cercle pB)
    {
        long dX = pA.x - pB.x;
        long dY = pA.y - pB.y;
        long r = pA.rayon + pB.rayon;
        return dX * dX + dY * dY < r * r;
    }

    public static void MsgBox(string pText)
    {
        System.Windows.Forms.MessageBox.Show(pText);
    }
}

public enum Orientation { Up, UpRight, Right, RightDown, Down, DownLeft, Left, LeftUp, Radial }

/// <summary>
/// A cardinal direction or a free angle; facteurX and facteurY are the unit vector along Radial.
/// </summary>
public class clsOrientation
{
    private Orientation m_cardinal;
    private float m_radial;
    public float facteurX;
    public float facteurY;

    public clsOrientation(Orientation pCardinal)
    {
        Cardinal = pCardinal;
    }

    public clsOrientation(clsOrientation pOrientation)
    {
        m_cardinal = pOrientation.m_cardinal;
        m_radial = pOrientation.m_radial;
        facteurX = pOrientation.facteurX;
        facteurY = pOrientation.facteurY;
    }

    /// <summary>
    /// Setting a cardinal also turns Radial to its angle; Radial keeps the last angle.
    /// </summary>
    public Orientation Cardinal
    {
        get { return m_cardinal; }
        set
        {
            m_cardinal = value;
            if (value != Orientation.Radial)
                Radial = getRadOf(value);
        }
    }

    public float Radial
    {
        get { return m_radial; }
        set
        {
            m_radial = value;
            facteurX = (float)Math.Cos(value);
            facteurY = (float)Math.Sin(value);
        }
    }

    /// <summary>
    /// Cardinal angles are counted with y up, so the vertical names are turned over on screen: Down
    /// is 3 pi / 2, whose facteurY of -1 goes up the screen (see GameInputReader).
    /// </summary>
    private static float getRadOf(Orientation pCardinal)
    {
        switch (pCardinal)
        {
            case Orientation.Right: return 0f;
            case Orientation.UpRight: return (float)(Math.PI / 4);
            case Orientation.Up: return (float)(Math.PI / 2);
            case Orientation.LeftUp: return (float)(Math.PI * 3 / 4);
            case Orientation.Left: return (float)Math.PI;
            case Orientation.DownLeft: return (float)(Math.PI * 5 / 4);
            case Orientation.Down: return (float)(Math.PI * 3 / 2);
            default: return (float)(Math.PI * 7 / 4);
        }
    }
}

/// <summary>
/// A hit: the striker's circle (shared, copy it to keep it), its velocity and the damage; negative
/// damage heals.
/// </summary>
public class DamageStrike
{
    public Cercle position;
    public float velocityX;
    public float velocityY;
    public int damage;
    public bool isWave;

    public DamageStrike(Cercle pPosition, float pVelocityX, float pVelocityY, int pMultiplier, int pDamage, bool pIsWave)
    {
        position = pPosition;
        velocityX = pVelocityX;
        velocityY = pVelocityY;
        damage = pDamage;
        isWave = pIsWave;
    }
}

/// <summary>
/// Circle in world units.
/// </summary>
public class CercleSingle
{
    public float x;
    public float y;
    public float rayon;
    public float rayonExp2;

    public CercleSingle(float pX, float pY, float pRayon, float pRayonExp2)
    {
        x = pX;
        y = pY;
        rayon = pRayon;
        rayonExp2 = pRayonExp2;
    }
}

public interface IMenuClickHandler
{
    void HandleClick(GameData pGameData);
}

public interface IHealthBar
{
    void Draw(ZombieSurface pDestSrf);
}

public interface IHealthBarAble
{
    int getBarPos { get; }
    int getBarMaxPos { get; }
    int getBlinkedBlueAndGreen();
}

/// <summary>
/// What the hero and the menus read from a keyboard, a pad, the mouse or a replay.
/// </summary>
public interface KeyBoardReader
{
    bool Poll();
    bool getIsMoving();
    bool getIsShooting();
    float getMoveRad();
    float getShootRad();
    float getMovePercentage();
    bool UsesMouse();
    bool getIsShootingBoomerang();
}
