/*
 * Holds the settings shared by one kind of Boule: drawing layer, tile set, lifetime, damage, which
 * collisions apply and how the hero is pushed. Subclasses implement createBoules, which builds
 * Boule instances and passes this description to their constructors. The constructor copies its
 * parameters and then derives the size fields from the tile set.
 */
using System;
using System.Collections.Generic; 
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

public abstract class BouleDescription

{
    protected 
      GameData m_gameData;

    public 
      int layer;
    
    public 
      TileSet tileSet;

    public 
      byte m_alpha = 255;

    public
      long lifeTime;    

    /// <summary>
    /// Uses the same formula as rayonBouleX, so the two always hold equal values. Without a tile
    /// set, both keep their default of 0.
    /// </summary>
    public 
      float rayonBoule;

    public 
      float rayonBouleX, rayonBouleY;

    /// <summary>
    /// Derived from rayonBoule, so it is 0 when the tile set is null.
    /// </summary>
    public 
      int pixelRadius;

    public
      int damage;

    public
      bool collidesWithEnnemy;

    public
      bool collidesWithEnnemyBullet;

    public 
      bool collidesWithHero;

    public 
      bool collidesWithHeroBullet;

    public // if true then the boule will force the hero back in the direction away from the boule.
      bool forcesHeroMove;

    public // how fast the boule forces the hero away.
      float heroMoveFactor;

    public
      float maxVelocityOnHero;

    public
      Nullable<Vector2> rotationCenter = null;

    public
      bool drawShadow;

    public
      byte shadowAlpha = 100;

    public
      float shadowScaling = 1.03f;

    public
      float scalingX = 1.0f;

    public
      float scalingY = 1.0f;
 
    public
      bool m_DeliverDamageToEnnemy = true;

    /// if true then only the 2D object instanciated will be able to draw (with some paramters).
    public 
      bool m_manualDrawOnly;

    public 
      bool isWave;

    public BouleDescription(GameData pGameData,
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
        )
    {
       m_gameData = pGameData;
       layer= pLayer;
       tileSet = pTileSet;
       lifeTime=pLifetime;
       damage = pDamage;
       collidesWithEnnemy = pCollidesWithEnnemy;
       collidesWithEnnemyBullet = pCollidesWithEnnemyBullet;
       collidesWithHero = pcollidesWithHero;
       collidesWithHeroBullet = pCollidesWithHeroBullet;
       forcesHeroMove= pForcesHeroMove;
       heroMoveFactor=pHeroMoveFactor;
       maxVelocityOnHero=pMaxVelocityOnHero;

       if (tileSet!=null)
       {
           // Half the tile width divided by 48. A tile 96 wide gives 48 / 48 = 1.0, and
           // pixelRadius becomes (int)(1.0 * 48) = 48. A height of 64 gives rayonBouleY = 32 / 48,
           // about 0.667.
           rayonBoule = ((tileSet.TilesWidth)/2.0f)/48.0f;
           rayonBouleX = ((tileSet.TilesWidth / 2.0f) / 48.0f);
           rayonBouleY = ((tileSet.TilesHeight / 2.0f) / 48.0f);
       }
       pixelRadius = (int) (rayonBoule*48.0f);
    }

    /// Only method that the user should use.
     public abstract List<Boule> createBoules();
}
