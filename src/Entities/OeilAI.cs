using System;
using Microsoft.Xna.Framework;

/// <summary>
/// The eye once it has popped up (OeilPoppingAI hands over to it): visible and hurtable, it stays
/// in place, stares at the hero and shoots at it with its gun. It blinks now and then; a closed eye
/// does not shoot.
/// </summary>
public class OeilAI : BonomeAI
{
    /// <summary>Every BLINK_PERIOD ticks the eye shuts for BLINK_LENGTH ticks.</summary>
    private const int BLINK_PERIOD = 150;
    private const int BLINK_LENGTH = 12;

    private Ennemy m_enn;
    private int m_age;

    public OeilAI(GameData pGameData, Ennemy pEnn) : base(pGameData, pEnn)
    {
        m_enn = pEnn;
        m_enn.Invincible = false;
        m_enn.invisible = false;
    }

    public override void Think()
    {
        m_age++;
        bool closed = (m_age % BLINK_PERIOD) >= BLINK_PERIOD - BLINK_LENGTH;

        if (closed)
        {
            // Facing only: a closed eye keeps its gun quiet.
            Hero hero = m_gameData.getHero;
            m_enn.m_Orientation.Cardinal = Orientation.Radial;
            m_enn.m_Orientation.Radial = modGame.DistanceToRadiant(hero.centreX - m_enn.centreX, hero.centreY - m_enn.centreY);
            m_enn.m_Is_Shooting = false;
        }
        else
        {
            base.Think();
        }

        m_enn.Invincible = false;
        m_enn.m_Is_Moving = false;
        m_enn.Frame = closed ? 1 : 0;
        // The stare throbs a little.
        m_scaling = 1f + 0.06f * (float)Math.Sin(m_age * 0.15);
    }
}
