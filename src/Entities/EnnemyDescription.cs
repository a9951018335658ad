using System;

/// <summary>
/// One enemy kind: look, stats, brain, gun, sounds and effects. createEnnemy builds an enemy of
/// the kind at a place; descriptions are shared by all the enemies built from them.
/// </summary>
public class EnnemyDescription
{
    /// <summary>Which Ennemy class createEnnemy builds.</summary>
    public enum EnnemyKind { Normal, Spider, Triceratops, Charged }

    public EnnemyKind m_kind = EnnemyKind.Normal;
    public TileSet tileSet;
    public int layer = 5;
    /// <summary>Units per tick.</summary>
    public float Speed;
    public int hp;
    public AIDescription aIType;
    /// <summary>Null for an enemy without a gun.</summary>
    public clsGunDescription gunType;
    public GunPositionDescriptor gunPositionDescriptor = new GunPositionDescriptor(0, 0);
    public BloodySFXDescription sangSFXDesc;
    public SFXDescription deathSFXDesc;
    /// <summary>Shown while the enemy appears (the eye); the spawner starts it.</summary>
    public SFXDescription popUpSFXDesc;
    /// <summary>Tint lost per hit, and won back per tick.</summary>
    public int blueGreenDropFactor = 30;
    public int blueGreenRegenFactor = 2;
    /// <summary>Damage the hero takes per tick of contact.</summary>
    public int collisionDamage;
    /// <summary>The death effect takes the AI's scaling and the enemy's facing.</summary>
    public bool copyRotationDataOnDeath;
    public SNDDesc m_deathSnd;
    public SNDDesc m_popSnd;
    /// <summary>Played when the enemy touches the hero; may be null.</summary>
    public SNDDesc m_hurtHeroSnd;

    public EnnemyDescription(string pName, TileSet pTileSet, float pSpeed, int pHp, int pCollisionDamage,
                             AIDescription pAIType, clsGunDescription pGunType)
    {
        tileSet = pTileSet;
        Speed = pSpeed;
        hp = pHp;
        collisionDamage = pCollisionDamage;
        aIType = pAIType;
        gunType = pGunType;
    }

    /// <summary>
    /// A new enemy of this kind centred on (pX, pY) in units, facing pOrientation (its gun too).
    /// A kind with a pop-up effect starts hidden and unhurtable (its AI shows it once popped).
    /// </summary>
    public Ennemy createEnnemy(GameData pGameData, float pX, float pY, clsOrientation pOrientation)
    {
        clsOrientation orientation = new clsOrientation(pOrientation);
        clsOrientation gunOrientation = new clsOrientation(pOrientation);
        Ennemy e;
        switch (m_kind)
        {
            case EnnemyKind.Spider:
                e = new SpiderEnnemy(tileSet, layer, pX, pY, orientation, gunOrientation,
                                     gunPositionDescriptor, pGameData, this);
                break;
            case EnnemyKind.Triceratops:
                e = new TriceratopsEnnemy(tileSet, layer, pX, pY, orientation, gunOrientation,
                                          gunPositionDescriptor, pGameData, this);
                break;
            case EnnemyKind.Charged:
                e = new ChargedEnnemy(tileSet, layer, pX, pY, orientation, gunOrientation,
                                      gunPositionDescriptor, pGameData, this);
                break;
            default:
                e = new Ennemy(tileSet, layer, pX, pY, orientation, gunOrientation,
                               gunPositionDescriptor, pGameData, this);
                break;
        }
        if (popUpSFXDesc != null)
        {
            e.invisible = true;
            e.Invincible = true;
        }
        return e;
    }

    /// <summary>
    /// Starts pDeathSFX on the enemy's centre and adds it to the game's effects; null when
    /// pDeathSFX is null.
    /// </summary>
    public SFX generateDeathSFX(Ennemy pEnn, GameData pGameData, SFXDescription pDeathSFX)
    {
        if (pDeathSFX == null)
            return null;

        SFX sfx = pDeathSFX.createSFX(pGameData, pEnn.centreX, pEnn.centreY, 128, 1);
        pGameData.getSFXs.Add(sfx);
        return sfx;
    }
}
