/*
 * Hostile actor built from an EnnemyDescription, which supplies speed, HP, blood, tile set, AI,
 * gun, collision damage and tint factors. Damage lowers the BlueAndGreen tint, each Tick regrows
 * it, and drawing is handed to the AI. Death removes the enemy, spawns effects, plays a sound
 * panned toward its side of the hero and adds rage to the hero.
 */
namespace prj_zombiedroneVSNXNA
{
  using Microsoft.Xna.Framework;
  using Microsoft.Xna.Framework.Audio;
  using System;

  public class Ennemy : Bonome
  {
    public EnnemyDescription EnnDesc;
    public BonomeAI ai;
    public Orientation Orientation;
    public int Frame;
    public int AIAction;
    public long NextFire;
    public bool Invincible = false;
    public SFX popUpSFX;
    public bool invisible;
    private bool m_isDead;

    public Ennemy(TileSet pTileSet, int pLayer, float pX, float pY,
                  clsOrientation pOrientation,
                  clsOrientation pGunOrientation,
                  GunPositionDescriptor pGunPositionDescriptor,
                  GameData pGameData,
                  EnnemyDescription pEnnDesc)
      : base(pTileSet, pLayer, pX, pY, pOrientation, pGunOrientation,
             pGunPositionDescriptor, pGameData, false, pEnnDesc.Speed, false,
             false, pEnnDesc.hp, null, pEnnDesc.sangSFXDesc)
    {
      this.EnnDesc = pEnnDesc;

      // Replaces the tile set after the base constructor, whose size and radius fields were
      // already computed from pTileSet.
      this.m_tileset = pEnnDesc.tileSet;

      this.ai = pEnnDesc.aIType.getAI(pGameData, this);

      if (pEnnDesc.gunType != null)
        this.Gun = pEnnDesc.gunType.createGun(pGameData, this);
    }

    public override void hurt(DamageStrike pDamageStrike)
    {
      // Invincibility blocks damage, except wave strikes on an enemy whose AI is a TriceratopsAI.
      if (!this.Invincible || (pDamageStrike.isWave
                    && this.ai is TriceratopsAI))
      {
        this.hurtBypassInvincible(pDamageStrike);
      }
    }

    public void hurtBypassInvincible(DamageStrike pDamageStrike)
    {
      base.hurt(pDamageStrike);

      // Lowers the tint by the drop factor, then keeps it between 0 and 155.
      this.BlueAndGreen -= this.EnnDesc.blueGreenDropFactor;

      if (this.BlueAndGreen > 155)
        this.BlueAndGreen = 155;

      if (this.BlueAndGreen < 0)
        this.BlueAndGreen = 0;
    }

    public override void Tick()
    {
      base.Tick();

      // At 0, the tint jumps by eight times the drop factor cast to byte (its low eight bits);
      // otherwise it regrows by the regen factor. Either way it is capped at 128, so a drop factor
      // of 20 gives 160, which is stored as 128.
      if (this.BlueAndGreen == 0)
        this.BlueAndGreen += ((byte)this.EnnDesc.blueGreenDropFactor) * 8;
      else
        this.BlueAndGreen += this.EnnDesc.blueGreenRegenFactor;

      if (this.BlueAndGreen > 128)
        this.BlueAndGreen = 128;
    }

    protected override int getCollisionDamage()
    {
      return this.EnnDesc.collisionDamage;
    }

    protected override void kill()
    {
      // Makes the rest of kill run only once, however often it is reached.
      if (this.m_isDead)
        return;

      this.m_isDead = true;
      if (this.popUpSFX != null && !this.popUpSFX.isExpired)
        this.popUpSFX.isExpired = true;

      this.m_gameData.removeEnnemy(this);
      this.generateDeathSfx();
      // Rage grows by the description's starting HP.
      this.m_gameData.getHero.incrementRage(EnnDesc.hp);
      
      // The pan factor is the horizontal share of the distance, from -1 to 1: an offset of 3
      // across and 4 down gives a distance of 5 and a factor of 0.6.
      float distX = this.centreX - m_gameData.getHero.centreX;
      float distY = this.centreY - m_gameData.getHero.centreY;

      float dist = (float)Math.Sqrt(distX * distX + distY * distY);
      // An enemy dying on the hero's centre is heard in the middle.
      float facteurdroite = dist == 0 ? 0 : distX / dist;
      this.EnnDesc.m_deathSnd.PlaySound(1, facteurdroite);
    }

    protected virtual void generateDeathSfx()
    {
      generateDeathSfx(this.EnnDesc.deathSFXDesc);
    }

    protected virtual void generateDeathSfx(SFXDescription pDeathSFX)
    {
      SFX sfx = EnnDesc.generateDeathSFX(this, this.m_gameData, pDeathSFX);

      // With copyRotationDataOnDeath, the effect takes the AI's scaling and the enemy's facing
      // minus a quarter turn.
      if (this.EnnDesc.copyRotationDataOnDeath && sfx != null)
      {
        sfx.scaling = this.ai.m_scaling;
        sfx.rotationRad = this.m_Orientation.Radial - (float)Math.PI / 2;
      }
    }

    public virtual void Draw(ZombieSurface pDestSrf, Rectangle pMapRect,
                             Rectangle pDestRect)
    {
      this.ai.Draw(pDestSrf, pMapRect, pDestRect);
    }
  }
}
