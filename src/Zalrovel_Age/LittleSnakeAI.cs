/*
 * Moves a small snake enemy toward the hero with a capped turn rate and keeps a chain of ground
 * hit zones attached to it. The description carries the turn cap and builds one AI per enemy. The
 * constructor creates the hit zones and registers them in the shared boule list. Think cycles the
 * animation frame, leaves the snake idle when the hero is far away, and otherwise steers through
 * getRad. A delivered attack kills the snake, and Kill takes the hit zones back out of the shared
 * list.
 */
using System;
using Microsoft.Xna.Framework;
using System.Collections.Generic;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace Zalrovel_Age
{
    public class LittleSnakeAIDescription : AIDescription
    {
        /// <summary>
        /// Largest change in heading, in radians, that getRad allows per tick.
        /// </summary>
        public float m_maxTurnSpeed;

        public LittleSnakeAIDescription(float pMaxTurnSpeed)
        {
            m_maxTurnSpeed = pMaxTurnSpeed;
        }
        
        public override BonomeAI getAI(GameData pGameData, Ennemy pEnn)
        {
            return new LittleSnakeAI(pGameData, pEnn, this);

        }
    }
    
    public class LittleSnakeAI : BonomeAI
    {
        private Ennemy m_enn;
        private int theFrame = 0;
        private LittleSnakeAIDescription m_aiDesc;
        private List<Boule> hitZones = new List<Boule>();

        public LittleSnakeAI(GameData pGameData, Ennemy pEnn, LittleSnakeAIDescription pAiDesc)
            : base(pGameData, pEnn)
        {
            m_enn = pEnn;
            m_aiDesc = pAiDesc;
            m_rotationCenter.X = 10f;
            m_rotationCenter.Y = 32f;
            // Five zones are created whose second numeric argument steps 8, 19, 30, 41, 52, 11
            // apart. They join the shared boule list here and leave it only in Kill.
            hitZones.AddRange(m_gameData.dataBoules.getBouleLittleSnakeSolDesc.createBoules(m_enn, null, 10, 8, 8));
            hitZones.AddRange(m_gameData.dataBoules.getBouleLittleSnakeSolDesc.createBoules(m_enn, null, 10, 19, 8));
            hitZones.AddRange(m_gameData.dataBoules.getBouleLittleSnakeSolDesc.createBoules(m_enn, null, 10, 30, 8));
            hitZones.AddRange(m_gameData.dataBoules.getBouleLittleSnakeSolDesc.createBoules(m_enn, null, 10, 41, 8));
            hitZones.AddRange(m_gameData.dataBoules.getBouleLittleSnakeSolDesc.createBoules(m_enn, null, 10, 52, 8));
            foreach (Boule b in hitZones)
                m_gameData.getBoules.Add(b);
        }

        public override void DeliversAttack(DamageStrike pDamageStrike)
        {
            base.DeliversAttack(pDamageStrike);

            // Permettre le non adding of Kill a la liste des morts
            // (solution pr le mulibouling)
            if (m_gameData.getLivingEnnemies.Contains(m_enn))
                m_gameData.getLivingEnnemies.Remove(m_enn);
            else
                pDamageStrike.damage = 0;

            // Kill runs on every delivered attack, whatever the damage, so one strike always ends
            // the snake.
            Kill();            
        }

        protected override void Kill()
        {
            base.Kill();
            foreach (Boule b in hitZones)
                m_gameData.getBoules.Remove(b);
        }

        /// <summary>
        /// 36 entries; each sprite frame is held for 2 or 4 consecutive ticks.
        /// </summary>
        private static int[] flyFrameOrder = { 3, 3, 3, 3, 4, 4, 5, 5, 0, 0, 1, 1, 2, 2, 3, 3, 3, 3, 9, 9, 9, 9, 10, 10, 11, 11, 6, 6, 7, 7, 8, 8, 9, 9, 9, 9 };

        

        public override void Draw(ZombieSurface pDestSrf, Rectangle pMapRect, Rectangle pDestRect)
        {
            base.Draw(pDestSrf, pMapRect, pDestRect);

        }

        private float getRad(float pLastRad, float pWantedRad)
        {
            // C#'s % keeps the sign of the dividend, so a negative angle stays in (−2π, 0] here.
            float lLastRad = pLastRad%(float)(Math.PI*2f);
            float lWantedRad = pWantedRad % (float)(Math.PI*2f);
            // Verif s'il n'est pas plus rapide de tourner dans l'autre sens
            if (lWantedRad - lLastRad > Math.PI) lLastRad += (float)(Math.PI*2.0);
            // These two checks move one angle up by 2π when the gap exceeds π, so the turn goes
            // the short way around. Example: last 6.0, wanted 0.2 makes wanted 6.48, a gap of 0.48
            // instead of 5.8.
            if (lLastRad - lWantedRad > Math.PI) lWantedRad += (float)(Math.PI * 2.0);
            // The step is clamped to the cap. Example: cap 0.1, last 0.2, wanted 1.0 returns 0.3.
            // The result can exceed 2π, and the next call reduces it again.
            if (lWantedRad - lLastRad > m_aiDesc.m_maxTurnSpeed) return lLastRad + m_aiDesc.m_maxTurnSpeed;
            if (lWantedRad - lLastRad < -m_aiDesc.m_maxTurnSpeed) return lLastRad - m_aiDesc.m_maxTurnSpeed;
            return lWantedRad;
        }
        public override void Think()
        {
            base.Think();
            // prise du centre sur le héros
            float dX = 0;
            float dY = 0;
            float hX = m_gameData.getHero.centreX;
            float hY = m_gameData.getHero.centreY;

            dX = hX - m_enn.centreX;
            dY = hY - m_enn.centreY;
            theFrame++;
            if (theFrame >= flyFrameOrder.Length)
                theFrame = 0;
            // The frame is written to the enemy itself; Draw only calls the base drawing.
            m_enn.Frame = flyFrameOrder[theFrame];
            
            m_enn.m_Is_Moving = false;
            m_enn.m_Is_Shooting = false;

            // The hero must be within 25 units by Manhattan distance; beyond that the snake stays
            // idle.
            if (Math.Abs(dX) + Math.Abs(dY) > 25) return;

            // Unlike its heading, the snake's speed is not ramped and jumps straight to the
            // description's full value.
            m_enn.m_Speed = m_enn.EnnDesc.Speed;
            m_enn.m_Is_Moving = true;
            m_enn.m_Orientation.Cardinal = Orientation.Radial;
            float wantedRad = modGame.DistanceToRadiant(dX, dY);
            m_enn.m_Orientation.Radial = getRad(m_enn.m_Orientation.Radial, wantedRad);
            
        }
    }
}
