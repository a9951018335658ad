using System;

/// <summary>
/// Enemy that charges itself up while it lives ("monstres lamineux", the atom): each tick adds to
/// its charge up to MAX_CHARGE. The charge raises the damage of its touch up to double, and a fully
/// charged one dies in the red charged effect. EnnemyList keeps these in ChargedEnnemies.
/// </summary>
public class ChargedEnnemy : Ennemy
{
    public const int MAX_CHARGE = 300;

    private int m_charge;

    public ChargedEnnemy(TileSet pTileSet, int pLayer, float pX, float pY,
                         clsOrientation pOrientation,
                         clsOrientation pGunOrientation,
                         GunPositionDescriptor pGunPositionDescriptor,
                         GameData pGameData,
                         EnnemyDescription pEnnDesc)
      : base(pTileSet, pLayer, pX, pY, pOrientation, pGunOrientation,
             pGunPositionDescriptor, pGameData, pEnnDesc)
    {
    }

    public bool isFullyCharged
    {
        get { return m_charge >= MAX_CHARGE; }
    }

    /// <summary>
    /// Adds pAmount to the charge, kept within 0..MAX_CHARGE.
    /// </summary>
    public void addCharge(int pAmount)
    {
        m_charge = Math.Max(0, Math.Min(MAX_CHARGE, m_charge + pAmount));
    }

    public override void Tick()
    {
        base.Tick();
        addCharge(1);
    }

    /// <summary>
    /// A hit knocks a third of the charge out.
    /// </summary>
    public override void hurt(DamageStrike pDamageStrike)
    {
        base.hurt(pDamageStrike);
        if (pDamageStrike.damage > 0)
            addCharge(-m_charge / 3);
    }

    protected override int getCollisionDamage()
    {
        return base.getCollisionDamage() * (MAX_CHARGE + m_charge) / MAX_CHARGE;
    }

    protected override void generateDeathSfx()
    {
        if (isFullyCharged && m_gameData.dataSfxs.getChargedRedDeathSFXDesc != null)
            generateDeathSfx(m_gameData.dataSfxs.getChargedRedDeathSFXDesc);
        else
            base.generateDeathSfx();
    }
}
