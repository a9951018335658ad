/*
 * Drives a flying enemy that heads for the hero along a swinging path while its speed and drawn
 * size pulse, and draws its animated wings. The description builds one AI per enemy. Think, run
 * each tick, advances a phase angle that bends the heading away from the straight line to the hero
 * and also sets speed and scale. Draw then uses the frame counter and heading that Think left
 * behind to pick and rotate a wing tile.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Zalrovel_Age
{
    public class AbeilleAIDescription : AIDescription
    {
        public override BonomeAI getAI(GameData pGameData, Ennemy pEnn)
        {
            return new AbeilleAI( pGameData, pEnn);
        }
    }

    public class AbeilleAI : BonomeAI
    {
        private Ennemy m_enn;
        private int theFrame = 0;
        /// <summary>
        /// Phase angle in radians, kept in [0, 2π) by Think; it drives the heading offset, the
        /// speed and the scale.
        /// </summary>
        private float m_currentRadDecal = 0f;
        private float m_radDecalDirection = 1f;
        private float m_radDecalSpeed;
        private int m_lifeTime = 0;

        public AbeilleAI( GameData pGameData, Ennemy pEnn) : base(pGameData, pEnn)
        {
            m_enn = pEnn;
            m_rotationCenter.X = 27f;
            m_rotationCenter.Y = 17f;
            // Radius and its square are stored together, so change both if the collision size
            // changes.
            m_enn.m_rayon = 17;
            m_enn.m_rayonExp2 = 17 * 17;
            
            // Each instance draws its own phase step and turn direction, so several of these
            // enemies do not swing in step.
            m_radDecalSpeed = 0.05f+modConst.Rnd()*0.10f;
            if (modConst.Rnd() < 0.5f)
                m_radDecalDirection = -1f;
        }

        public override void Think()
        {
            base.Think();
            m_lifeTime++;
            theFrame++;
            if (theFrame >= flyFrameOrder.Length)
                theFrame = 0;
            m_currentRadDecal += m_radDecalSpeed;

            // A single subtraction is enough to wrap because the phase step is far smaller than
            // 2π.
            if (m_currentRadDecal >= (Math.PI*2)) m_currentRadDecal -= (float)(Math.PI*2);

            float currentRadius;
            // currentRadius is 0.6 + 0.666·|π − phase|, a V shape: about 2.69 at phase 0, 0.6 at
            // phase π, rising back toward 2.69 near 2π.
            if (m_currentRadDecal <= Math.PI)
            {
                currentRadius = 0.6f + ((float)Math.PI - m_currentRadDecal) * 0.666f;
            }
            else
            {
                currentRadius = 0.6f+(m_currentRadDecal-(float)Math.PI)*0.666f;
            }

            // Example: radius 0.6 gives scale ≈ 0.72 and radius 2.69 gives ≈ 1.12, so the sprite
            // shrinks and grows with the phase.
            m_scaling = 0.7f + ((currentRadius - 0.5f) / (float)Math.PI) * 0.6f;
            
           
            
            // prise du centre sur le héros
            float dX = 0;
            float dY = 0;
            float hX = m_gameData.getHero.centreX;
            float hY = m_gameData.getHero.centreY;

            dX = hX - m_enn.centreX;
            dY = hY - m_enn.centreY;
            
            m_enn.m_Is_Moving = false;
            m_enn.m_Is_Shooting = false;

            // The enemy is set to move every tick, whatever the distance to the hero, and never
            // shoots.
            m_enn.m_Is_Moving = true;
            // Speed follows currentRadius, so the enemy is fastest near phase 0 and slowest at
            // phase π.
            m_enn.m_Speed = m_enn.EnnDesc.Speed*currentRadius;
            m_enn.m_Orientation.Cardinal = Orientation.Radial;
            // The offset added to the direction toward the hero sweeps a full turn each phase
            // cycle, clockwise or counter-clockwise depending on m_radDecalDirection.
            m_enn.m_Orientation.Radial = modGame.DistanceToRadiant(dX,dY)+m_currentRadDecal*m_radDecalDirection;
        }

        private static int[] flyFrameOrder = { 0, 1, 2, 1, 0, 3, 4, 3 };

        public override void Draw(ZombieSurface pDestSrf, Rectangle pMapRect, Rectangle pDestRect)
        {
            base.Draw(pDestSrf, pMapRect, pDestRect);

            int frameIndex = flyFrameOrder[theFrame];
            int tileSetIndex = 0;
            // The heading is shifted by a quarter turn before m_drawAngleOffSet is added at draw
            // time.
            float rotation = (float)(m_enn.m_Orientation.Radial + (-Math.PI / 2));
            modConst.tileTravail = m_gameData.TileSets["abeilleAiles55_36"].GetTile(frameIndex, tileSetIndex);
            // World units are converted to pixels at 48 per unit, then made relative to the
            // visible map rectangle.
            int drawX = (int)(m_enn.centreX * 48 - pMapRect.X);
            int drawY = (int)(m_enn.centreY * 48 - pMapRect.Y);
            modConst.srcRectTravail = modConst.tileTravail.getPixelRectangle;

            try
            {
                RenderObject.RenderObj.DrawSpriteFixed( drawX, drawY,
                    modConst.srcRectTravail, m_scaling, m_scaling,
                    (byte)redDrawValue, (byte)m_enn.BlueAndGreen, (byte)m_enn.BlueAndGreen, 210, rotation + m_drawAngleOffSet, m_rotationCenter);
            }
            catch(Exception)
            {
                // A drawing failure shows a message box instead of propagating out of Draw.
                modGame.MsgBox("POROUT");
            }
        }
    }
}
