/*
 * Enemy whose collision circle is the head ball held by its AI rather than a circle at its own
 * centre. getCercle casts ai to SpiderAI, so the description must supply that AI type or the cast
 * throws.
 */
namespace prj_zombiedroneVSNXNA
{
  public class SpiderEnnemy : Ennemy
  {
    public SpiderEnnemy(TileSet pTileSet, int pLayer, float pX, float pY,
                             clsOrientation pOrientation,
                             clsOrientation pGunOrientation,
                             GunPositionDescriptor pGunPositionDescriptor,
                             GameData pGameData,
                             EnnemyDescription pEnnDesc)
      : base(pTileSet, pLayer, pX, pY, pOrientation, pGunOrientation,
             pGunPositionDescriptor, pGameData, pEnnDesc)
    {
    }

    public override Cercle getCercle()
    {
      return ((SpiderAI)ai).m_bouleTete.getCercle();
    }
  }
}
