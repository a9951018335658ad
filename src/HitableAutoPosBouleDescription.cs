/*
 * A Boule description with two factories. The parameterless createBoules makes one plain Boule.
 * The overload taking an enemy, an owner boule and pX, pY and pRayon makes one
 * HitableAutoPosBoule, and subclasses may override it to return another Boule type.
 */
using System.Collections.Generic; 
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

public class HitableAutoPosBouleDescription : BouleDescription
{
    public bool m_autoAdjustRotRad = true;

    public float m_AnchorRadDecal;

    public HitableAutoPosBouleDescription(GameData pGameData,
        int pLayer,
        TileSet pTileSet,
        long pLifetime,
        int pDamage,
        bool pCollidesWithEnnemy,
        bool pCollidesWithEnnemyBullet,
        bool pcollidesWithHero,
        bool pCollidesWithHeroBullet,
        bool pForcesHeroMove,
        float pHeroMoveFactor,
        float pMaxVelocityOnHero
        ) : base(pGameData,pLayer,pTileSet,pLifetime,pDamage,pCollidesWithEnnemy,pCollidesWithEnnemyBullet,pcollidesWithHero,pCollidesWithHeroBullet,pForcesHeroMove,pHeroMoveFactor,pMaxVelocityOnHero)
        {
        }

    public override List<Boule> createBoules()
        {
            List<Boule> vResult = new List<Boule>();

            vResult.Add(new Boule(m_gameData, layer, this, -1.0f, -1));

            return vResult;
        }

    /// <summary>
    /// Like the parameterless factory, this returns a new list with exactly one element. The -1.0f
    /// and -1 arguments are passed unchanged to the constructor.
    /// </summary>
    public virtual List<Boule> createBoules(Ennemy penn, Boule pOwner, int pX, int pY, int pRayon)
    {
        List<Boule> vResult = new List<Boule>();

        vResult.Add(new HitableAutoPosBoule(m_gameData, layer, this, -1.0f, -1, penn, pOwner, pX, pY, pRayon));

        return vResult;
    }    
}
