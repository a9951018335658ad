/*
 * Controls an enemy that periodically plays an eight-frame animation and, midway through, spawns a
 * small plant enemy at a point on its sprite turned toward the hero. The constructor turns that
 * point's pixel offset from the rotation center into a distance in world units and a default
 * angle. Think advances the animation on tick multiples and places the plant. It lets the enemy
 * turn toward the hero and move only while no animation is playing and the hero is within 25 units
 * by Manhattan distance.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Zalrovel_Age
{
    public class PlanteurAIDescription : AIDescription
    {
        public override BonomeAI getAI(GameData pGameData, Ennemy pEnn)
        {
            return new PlanteurAI(pGameData, pEnn);
        }
    }

    public class PlanteurAI : BonomeAI
    {
        // On va créer des ennemi petits plantes.
        private const int POS_X_PLANTE = 28;
        private const int POS_Y_PLANTE = 4;
        private const float RAYON_EN_UNIT = 0f;
        private const float RAYON_PLANTE_EN_UNIT = 0f;
        private Ennemy m_enn;
        private float m_rayonPlante;
        private float m_radDefautPlante;

        public PlanteurAI( GameData pGameData, Ennemy pEnn) : base(pGameData, pEnn)
        {
            m_enn = pEnn;
            // Offset 
            m_rotationCenter.X = 32;
            m_rotationCenter.Y = 32;
            // Precalcul pour la mise en place de la plante.
            float dX = POS_X_PLANTE - m_rotationCenter.X;
            float dY = POS_Y_PLANTE - m_rotationCenter.Y;
            // The offset is (28−32, 4−32) = (−4, −28) pixels, about 28.3 pixels, so m_rayonPlante
            // ≈ 0.59 world units at 48 pixels per unit.
            m_rayonPlante = (float)Math.Sqrt(dX * dX + dY * dY) / 48f;
            // Calcul de la direction après correction radiant Y vers le haut.
            m_radDefautPlante = modGame.DistanceToRadiant(dX, dY);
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

            // An animation starts only on a tick multiple of 300 while Frame is 0. Once Frame is
            // non-zero the block keeps running until Frame wraps back to 0.
            if (m_enn.Frame != 0 || (m_gameData.Tick % 300) == 0)
            {
                if (m_gameData.Tick % 10 == 0)
                {
                    // Example starting at tick 300: frames 1, 2, … 7 land on ticks 300 to 360, and
                    // Frame returns to 0 at 370; the plant spawns at tick 320.
                    m_enn.Frame++;
                    if (m_enn.Frame == 8)
                        m_enn.Frame = 0;
                    if (m_enn.Frame == 3)
                    {
                        // Ajout d'une boule.
                        float rad  = modGame.DistanceToRadiant(dX,dY);
                        // The default angle of the spawn point is turned by the heading toward the
                        // hero, less a quarter turn, so the point rotates with the body.
                        float plantRad = m_radDefautPlante+rad - ((float)(Math.PI/2));

                        float posX = (float)(m_enn.centreX + Math.Cos(plantRad)*m_rayonPlante);
                        float posY = (float)(m_enn.centreY + Math.Sin(plantRad)*m_rayonPlante);
                        PrecisePositionEnnemySpawnRequest ser = new PrecisePositionEnnemySpawnRequest(
                            0, m_gameData.dataEnns.getEnnDescPlante, posX, posY,
                            Orientation.Radial, 0);
                       
                        // The request is given tick 0 and spawned at once instead of being queued
                        // in a spawn list.
                        ser.Spawn(m_gameData);
                    }
                }
            }

            m_enn.m_Is_Moving = false;
            m_enn.m_Is_Shooting = false;

            if (Math.Abs(dX) + Math.Abs(dY) > 25) return;

            // Movement toward the hero happens only on frame 0, so the enemy stands still while
            // animating.
            if (m_enn.Frame == 0)
            {
                m_enn.m_Is_Moving = true;
                float rad = modGame.DistanceToRadiant(dX, dY);
                m_enn.m_Orientation.Cardinal = Orientation.Radial;
                m_enn.m_Orientation.Radial = rad;
            }
        }
    }
}
