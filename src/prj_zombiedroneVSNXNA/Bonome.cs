/*
 * Abstract base for every moving actor. It holds position in map units (48 pixels per unit),
 * facing, speed, hit points and a gun. Size, collision radius and movement borders are derived
 * once from the tile set in the constructor. Subclasses must implement kill, which hurt and
 * ReduceHPWithNoEffect call when HP reaches zero or below. Tick records the current centre so that
 * getDamageStrike can report the movement since then as the strike velocity. getMovePosition only
 * proposes a next position from facing and speed; it never changes centreX or centreY.
 */
namespace prj_zombiedroneVSNXNA
{
  using System;
  using Microsoft.Xna.Framework;

  public abstract class Bonome : IHealthBarAble
  {
    /// <summary>
    /// Centre position in map units; getCercle multiplies it by 48 to get pixels.
    /// </summary>
    public float centreX;
    public float centreY;
    public clsOrientation m_Orientation;
    public clsOrientation m_GunOrientation;
    /// <summary>
    /// Read by the constructor when it computes the borders, so changing it later does not move
    /// them.
    /// </summary>
    public float m_scaling = 1;
    public GunPositionDescriptor m_GunPositionDescriptor;
    public GameData m_gameData;
    public bool m_isFriendly;
    public float m_Speed;
    public bool m_Is_Moving;
    public bool m_Is_Shooting;
    public float m_diagSpeed;
    private int m_MaxHP;
    private int m_HP;
    private Gun m_gun;
    private BloodySFXDescription m_SangSFXDesc;
    /// <summary>
    /// Square of m_rayon, computed once per actor.
    /// </summary>
    public int m_rayonExp2;
    /// <summary>
    /// Collision radius in pixels, half the tile width by integer division: a 96 pixel wide tile
    /// gives 48, and m_rayonExp2 2304.
    /// </summary>
    public int m_rayon;
    public int m_demiWidthInPixel;
    public int m_demiHeightInPixel;
    public TileSet m_tileset;
    public float m_width;
    public float m_height;
    public float m_demiWidthInUnit;
    public float m_demiHeightInUnit;
    public int layer;
    /// <summary>
    /// Tint level that getBlinkedBlueAndGreen mirrors and that subclasses change; it starts at 128.
    /// </summary>
    public int BlueAndGreen = 128;
    /// <summary>
    /// Tick of the most recent Bleed, which hurt uses to space out blood effects.
    /// </summary>
    private long m_lastBleedTick;
    /// <summary>
    /// float.MaxValue means Tick has not run yet; getDamageStrike checks for it.
    /// </summary>
    private float m_lastX = float.MaxValue;
    private float m_lastY = float.MaxValue;
    private float m_topBorder;
    private float m_rightBorder;
    private float m_bottomBorder;
    private float m_leftBorder;

    /// <summary>
    /// Shared instances returned by getCercle and getCercleSingle. Every call overwrites them, so a
    /// caller must copy the values before asking again.
    /// </summary>
    protected Cercle m_cercle = new Cercle(0, 0, 0, 0);
    protected CercleSingle m_cercleSingle = new CercleSingle(0, 0, 0, 0);

    public Bonome(TileSet pTileSet, int pLayer, float pCentreX, float pCentreY, clsOrientation pOrientation, clsOrientation pGunOrientation, GunPositionDescriptor pGunPositionDescriptor, GameData pgameData, bool pisFriendly, float pSpeed, bool pIs_Moving, bool pIs_Shooting, int pHp, Gun pGun, BloodySFXDescription pSangSFXDesc)
    {
      this.layer = pLayer;
      this.centreX = pCentreX;
      this.centreY = pCentreY;
      this.m_Orientation = pOrientation;
      this.m_GunOrientation = pGunOrientation;
      this.m_GunPositionDescriptor = pGunPositionDescriptor;
      this.m_gameData = pgameData;
      this.m_isFriendly = pisFriendly;
      this.m_Speed = pSpeed;
      this.m_Is_Moving = pIs_Moving;
      this.m_Is_Shooting = pIs_Shooting;
      this.m_MaxHP = pHp;
      this.m_HP = pHp;
      this.m_gun = pGun;
      this.m_tileset = pTileSet;
      this.m_SangSFXDesc = pSangSFXDesc;
      this.m_rayon = this.m_tileset.TilesWidth / 2;
      this.m_rayonExp2 = this.m_rayon * this.m_rayon;
      // Size in units: a 96 by 72 pixel tile is 2 by 1.5 units, with halves of 1 and 0.75 and a
      // half width of 48 pixels.
      this.m_width = (float)pTileSet.TilesWidth / 48;
      this.m_height = (float)pTileSet.TilesHeight / 48;

      this.m_demiWidthInUnit = this.m_width / 2;
      this.m_demiHeightInUnit = this.m_height / 2;

      this.m_demiWidthInPixel = (int)(this.m_demiWidthInUnit * 48f);
      this.m_demiHeightInPixel = (int)(this.m_demiHeightInUnit * 48f);

      // A diagonal step moves speed times sin 45°, about 0.707, on each axis, so the total step
      // length still equals m_Speed.
      this.m_diagSpeed = this.m_Speed * (float)Math.Sin(Math.PI / 4);

      // Keeps the centre one unit plus half the width from each edge, and the half width is used
      // on all four sides. For example, a half width of 1 on a 100 unit wide map gives a left
      // border of 2 and a right border of 98.
      float borderToAdd = 1 + this.m_demiWidthInUnit * this.m_scaling;
      this.m_topBorder = borderToAdd;
      this.m_rightBorder = this.m_gameData.getCurrentMap.Width - borderToAdd;
      this.m_bottomBorder = this.m_gameData.getCurrentMap.Height - borderToAdd;
      this.m_leftBorder = borderToAdd;
    }
    /// <summary>
    /// Blood needs a description, positive damage and at least two ticks since the last bleed:
    /// after bleeding at tick 10, the next bleed can come at tick 12. HP then drops by the damage.
    /// Negative damage heals but is capped at m_MaxHP, and reaching zero or less calls kill.
    /// </summary>
    public virtual void hurt(DamageStrike pDamageStrike)
    {
      if (this.m_SangSFXDesc != null && pDamageStrike.damage > 0 && this.m_gameData.Tick > this.m_lastBleedTick + 1)
      {
        float strikeRad = modGame.DistanceToRadiant(pDamageStrike.velocityX, pDamageStrike.velocityY);

        // Adds three quarters of a turn (3π/2 radians) to the angle that modGame.DistanceToRadiant
        // gives for the strike velocity. The strike position is converted from pixels to units,
        // and its velocity is halved for the blood.
        float rot_rad = (float)((3f / 4f) * 2 * Math.PI) + strikeRad;
        this.Bleed(rot_rad, pDamageStrike.position.x / 48f, pDamageStrike.position.y / 48f, pDamageStrike.velocityX / 2, pDamageStrike.velocityY / 2);
      }
      this.m_HP = this.m_HP - pDamageStrike.damage;
      if (this.m_HP >= this.m_MaxHP)
        this.m_HP = this.m_MaxHP;
      if (this.m_HP <= 0)
        this.kill();
    }
    /// <summary>
    /// Follows the same HP rules as hurt, including the cap and the kill at zero, but without blood
    /// or any subclass override.
    /// </summary>
    public void ReduceHPWithNoEffect(int pDmg)
    {
      this.m_HP = this.m_HP - pDmg;

      if (this.m_HP >= this.m_MaxHP)
        this.m_HP = this.m_MaxHP;

      if (this.m_HP <= 0)
        this.kill();
    }
    /// <summary>
    /// Requires m_SangSFXDesc to be set; hurt checks this, and direct callers must too. Spawns one
    /// blood effect per entry in scalings, each at that scale. Each gets a random offset of a
    /// quarter of the size times Rnd, minus an eighth of the size. All effects share the given
    /// rotation and velocity.
    /// </summary>
    public virtual void Bleed(float pRotRad, float pX, float pY, float pXVelocity,
                              float pYVelocity)
    {
      this.m_lastBleedTick = this.m_gameData.Tick;

      foreach (float scaling in this.m_SangSFXDesc.scalings)
      {
        float quartWidthEnUnit = this.m_demiWidthInUnit / 2;
        float quartHeightEnUnit = this.m_demiHeightInUnit / 2;

        float xOffset = quartWidthEnUnit * modConst.Rnd() - (quartWidthEnUnit / 2);
        float yOffset = quartHeightEnUnit * modConst.Rnd() - (quartHeightEnUnit / 2);

        SFX SangSFX = this.m_SangSFXDesc.createSFXWithVelocity(this.m_gameData, pX
                                                      + xOffset, pY + yOffset,
                                           0, scaling, pXVelocity, pYVelocity);

        SangSFX.rotationRad = pRotRad;

        this.m_gameData.getSFXs.Add(SangSFX);
      }
    }
    protected abstract void kill();

    /// <summary>
    /// Saves the centre; getDamageStrike later subtracts it from the current centre to get the
    /// strike velocity.
    /// </summary>
    public virtual void Tick()
    {
      this.m_lastX = this.centreX;
      this.m_lastY = this.centreY;
    }

    /// <summary>
    /// Before the first Tick there is no previous position, so the strike has no velocity and no
    /// damage. Otherwise the velocity is the movement since Tick: moving from x 10 to 10.5 gives
    /// 0.5. Damage comes from getCollisionDamage, which is 0 here.
    /// </summary>
    public virtual DamageStrike getDamageStrike()
    {
      if ((this.m_lastX == float.MaxValue) || (this.m_lastY == float.MaxValue))
      {
        return new DamageStrike(this.getCercle(), 0, 0, 1, 0, false);
      }

      return new DamageStrike(this.getCercle(),
                                       this.centreX - this.m_lastX,
                                       this.centreY - this.m_lastY, 1,
                                       this.getCollisionDamage(), false);
    }

    protected virtual int getCollisionDamage()
    {
      return 0;
    }

    public Gun Gun
    {
      get { return this.m_gun; }
      set { this.m_gun = value; }
    }

    /// <summary>
    /// Proposed move with y held at the current centre, giving the horizontal part alone;
    /// getyMovePosition does the same with x held.
    /// </summary>
    public SinglePosition getXMovePosition()
    {
      SinglePosition pos = this.getMovePosition();
      pos.y = this.centreY;
      return pos;
    }
    public SinglePosition getyMovePosition()
    {
      SinglePosition pos = this.getMovePosition();
      pos.x = this.centreX;
      return pos;
    }

    public virtual float getSpeed()
    {
      return this.m_Speed;
    }

    public virtual float getDiagSpeed()
    {
      return this.m_diagSpeed;
    }

    /// <summary>
    /// Returns the current centre when not moving, or when the cardinal is not listed. Diagonals
    /// use getDiagSpeed on both axes, while Radial scales getSpeed by the orientation's facteurX
    /// and facteurY.
    /// </summary>
    public SinglePosition getMovePosition()
    {
      float pos_X = this.centreX;
      float pos_Y = this.centreY;

      if (this.m_Is_Moving)
      {
        switch (this.m_Orientation.Cardinal)
        {
          case Orientation.Down:
            pos_Y = pos_Y + getSpeed();
            break;

          case Orientation.DownLeft:
            pos_X = pos_X - getDiagSpeed();
            pos_Y = pos_Y + getDiagSpeed();
            break;

          case Orientation.Left:
            pos_X = pos_X - getSpeed();
            break;

          case Orientation.LeftUp:
            pos_X = pos_X - getDiagSpeed();
            pos_Y = pos_Y - getDiagSpeed();
            break;

          case Orientation.Right:
            pos_X = pos_X + getSpeed();
            break;

          case Orientation.RightDown:
            pos_X = pos_X + getDiagSpeed();
            pos_Y = pos_Y + getDiagSpeed();
            break;

          case Orientation.Up:
            pos_Y = pos_Y - getSpeed();
            break;

          case Orientation.UpRight:
            pos_X = pos_X + getDiagSpeed();
            pos_Y = pos_Y - getDiagSpeed();
            break;

          case Orientation.Radial:
            pos_X = pos_X + (getSpeed() * this.m_Orientation.facteurX);
            pos_Y = pos_Y + (getSpeed() * this.m_Orientation.facteurY);
            break;

        }
      }
      return new SinglePosition(pos_X, pos_Y);
    }

    /// <summary>
    /// Converts units to whole pixels by truncation, so 2.5 units becomes 120. The result is the
    /// shared m_cercle.
    /// </summary>
    public Cercle getCercle(float pX, float pY)
    {
      this.m_cercle.x = (int)(pX * 48f);
      this.m_cercle.y = (int)(pY * 48f);
      this.m_cercle.rayon = this.m_rayon;
      this.m_cercle.rayonExp2 = this.m_rayonExp2;
      return this.m_cercle;
    }

    public virtual Cercle getCercle()
    {
      return this.getCercle(this.centreX, this.centreY);
    }

    /// <summary>
    /// Unlike getCercle, this stays in units, with radius m_rayon / 48: a 48 pixel radius gives 1.
    /// </summary>
    public virtual CercleSingle getCercleSingle()
    {
      float r = this.m_rayon / 48f;
      this.m_cercleSingle.x = this.centreX;
      this.m_cercleSingle.y = this.centreY;
      m_cercleSingle.rayon = r;
      m_cercleSingle.rayonExp2 = r * r;
      return m_cercleSingle;
    }

    /// <summary>
    /// True when the centre is within 6 units of any map edge.
    /// </summary>
    public bool isInSand
    {
      get
      {
        if (this.centreX < 6 || this.centreY < 6 ||
            this.centreX > this.m_gameData.getCurrentMap.Width - 6 ||
            this.centreY > this.m_gameData.getCurrentMap.Height - 6)
        {
          return true;
        }
        else
          return false;
      } // get
    } // isInSand

    public float TopBorder
    {
      get
      {
        return this.m_topBorder;
      }
    }
    public float RightBorder
    {
      get
      {
        return this.m_rightBorder;
      }
    }
    public float BottomBorder
    {
      get
      {
        return this.m_bottomBorder;
      }
    }
    public float LeftBorder
    {
      get
      {
        return this.m_leftBorder;
      }
    }

    public int getPixelWidth
    {
      get
      {
        return this.m_tileset.TilesWidth;
      }
    }
    public int getPixelHeight
    {
      get
      {
        return this.m_tileset.TilesHeight;
      }
    }

    public bool isAlive
    {
      get { return this.m_HP > 0; }
    }

    public int getHP
    {
      get { return m_HP; }
    }

    public int getMaxHP
    {
      get { return m_MaxHP; }
    }

    /// <summary>
    /// Sets HP directly, without the m_MaxHP cap or the kill that hurt applies.
    /// </summary>
    public void setHP(int pHp)
    {
      this.m_HP = pHp;
    }

    public void setMaxHP(int pMaxHP)
    {
      this.m_MaxHP = pMaxHP;
    }
    /// <summary>
    /// Every five ticks the tint alternates. In even phases (ticks 0 to 4, 10 to 14 and so on) it
    /// is mirrored around 128, so 100 becomes 156, and 0 gives 256, which is clamped to 255.
    /// </summary>
    public int getBlinkedBlueAndGreen()
    {
      int ret = this.BlueAndGreen;

      long gTick = this.m_gameData.Tick;

      if (gTick / 5 % 2 == 0)
      {
        int modifier = 128 - this.BlueAndGreen;
        ret = 128 + modifier;
      }
      if (ret < 0)
        ret = 0;
      if (ret > 255)
        ret = 255;
      return ret;
    }

    /// <summary>
    /// Defaults the health bar to HP and max HP; subclasses may override these.
    /// </summary>
    public virtual int getBarPos
    {
      get
      {
        return this.getHP;
      }
    }

    public virtual int getBarMaxPos
    {
      get
      {
        return this.getMaxHP;
      }
    }
  }
}
