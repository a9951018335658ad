/*
 * Enemy variant that computes its collision radius in units, and that radius squared, once in the
 * constructor. Its two circle overrides return the base circles unchanged, so its collisions match
 * a plain Ennemy.
 */
namespace prj_zombiedroneVSNXNA
{
  using Microsoft.Xna.Framework;

  public class TriceratopsEnnemy : Ennemy
  {
    public float centreXPourCercle;
    public float centreYPourCercle;
    private float rayonFloat;
    private float rayonFloatExp2;

    public TriceratopsEnnemy(TileSet pTileSet, int pLayer, float pX, float pY,
                             clsOrientation pOrientation,
                             clsOrientation pGunOrientation,
                             GunPositionDescriptor pGunPositionDescriptor,
                             GameData pGameData,
                             EnnemyDescription pEnnDesc)
      : base(pTileSet, pLayer, pX, pY, pOrientation, pGunOrientation,
             pGunPositionDescriptor, pGameData, pEnnDesc)
    {
      // The integer pixel radius divided by 48: a 48 pixel radius gives 1 unit and a square of 1.
      this.rayonFloat = this.m_rayon / 48f;
      this.rayonFloatExp2 = this.rayonFloat * this.rayonFloat;
    }

    public override CercleSingle getCercleSingle()
    {
      return base.getCercleSingle();
    }

    public override Cercle getCercle()
    {
      return base.getCercle();
    }
  }
}
