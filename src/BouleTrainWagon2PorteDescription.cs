/*
 * Describes a Boule kind whose positioned factory returns one BoulePorteTrain2 and that always
 * pushes the hero away. createHitBoules builds a separate group of boules from the shared
 * getBouleAutoPosInvincibleSolDesc description. Every boule in that group is tied to the same
 * enemy and owner.
 */
using System.Collections.Generic; 
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

public class BouleTrainWagon2PorteDescription : HitableAutoPosBouleDescription
{
    /// <summary>
    /// Only the basic settings and collision flags come from the caller. forcesHeroMove is fixed to
    /// true, heroMoveFactor to 0.2 and maxVelocityOnHero to 1.0.
    /// </summary>
    public BouleTrainWagon2PorteDescription(GameData pGameData,
        int pLayer,
        TileSet pTileSet,
        long pLifetime,
        int pDamage,
        bool pCollidesWithEnnemy,
        bool pCollidesWithEnnemyBullet,
        bool pcollidesWithHero,
        bool pCollidesWithHeroBullet
        ) : base(pGameData,pLayer,pTileSet,pLifetime,pDamage,pCollidesWithEnnemy,pCollidesWithEnnemyBullet,pcollidesWithHero,pCollidesWithHeroBullet,true,0.2f,1.0f)
        {
        }

    /// <summary>
    /// Overrides the virtual positioned factory. Callers going through a
    /// HitableAutoPosBouleDescription reference therefore get a BoulePorteTrain2 instead of a
    /// HitableAutoPosBoule.
    /// </summary>
    public override List<Boule> createBoules(Ennemy penn, Boule pOwner, int pX, int pY, int pRayon)
    {
        List<Boule> vResult = new List<Boule>();

        vResult.Add(new BoulePorteTrain2(m_gameData, layer, this, -1.0f, -1, penn, pOwner, pX, pY, pRayon));

        return vResult;
    }

    public List<Boule> createHitBoules(Ennemy pEnn, Boule pOwner)
    {
        List<Boule> vResult = new List<Boule>();

        // Each call passes one fixed triple as pX, pY and pRayon. Results are appended in call
        // order, so the list holds the first call's boules first and the last call's boules at the
        // end.
        vResult.AddRange(m_gameData.dataBoules.getBouleAutoPosInvincibleSolDesc.createBoules(pEnn, pOwner, 22 ,77 ,15 ));
        vResult.AddRange(m_gameData.dataBoules.getBouleAutoPosInvincibleSolDesc.createBoules(pEnn, pOwner, 36 ,96 ,17 ));
        vResult.AddRange(m_gameData.dataBoules.getBouleAutoPosInvincibleSolDesc.createBoules(pEnn, pOwner, 59 ,97 ,18 ));
        vResult.AddRange(m_gameData.dataBoules.getBouleAutoPosInvincibleSolDesc.createBoules(pEnn, pOwner, 82 ,98 ,20 ));
        vResult.AddRange(m_gameData.dataBoules.getBouleAutoPosInvincibleSolDesc.createBoules(pEnn, pOwner, 111 ,100 ,19 ));
        vResult.AddRange(m_gameData.dataBoules.getBouleAutoPosInvincibleSolDesc.createBoules(pEnn, pOwner, 139 ,99 ,22 ));
        vResult.AddRange(m_gameData.dataBoules.getBouleAutoPosInvincibleSolDesc.createBoules(pEnn, pOwner, 170 ,97 ,18 ));
        vResult.AddRange(m_gameData.dataBoules.getBouleAutoPosInvincibleSolDesc.createBoules(pEnn, pOwner, 180 ,80 ,17 ));

        return vResult;
    }       
}
