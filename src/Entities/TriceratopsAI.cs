using System;
using Microsoft.Xna.Framework;

/// <summary>
/// The triceratops charges like a bull: it stands and aims at the hero, rushes in a straight line
/// at its description's Speed until the charge time ends or a border stops it, then rests. While
/// it charges it is Invincible, so only the wave power-up hurts it (see Ennemy.hurt). The easy one
/// aims longer, charges shorter and rests longer.
/// </summary>
public class TriceratopsAI : BonomeAI
{
    public enum State { Aim, Charge, Rest }

    private Ennemy m_enn;
    private State m_state = State.Aim;
    private int m_stateTicks;
    private float m_chargeRad;
    private float m_lastX;
    private float m_lastY;

    private int m_aimTicks;
    private int m_chargeTicks;
    private int m_restTicks;

    public TriceratopsAI(GameData pGameData, Ennemy pEnn, bool pEasy) : base(pGameData, pEnn)
    {
        m_enn = pEnn;
        m_aimTicks = pEasy ? 90 : 50;
        m_chargeTicks = pEasy ? 60 : 80;
        m_restTicks = pEasy ? 90 : 45;
        m_lastX = pEnn.centreX;
        m_lastY = pEnn.centreY;
    }

    public override void Think()
    {
        base.Think();
        m_stateTicks++;

        switch (m_state)
        {
            case State.Aim:
                // Paws the ground, facing the hero (base.Think turned it).
                m_enn.m_Is_Moving = false;
                m_enn.Invincible = false;
                m_enn.Frame = (int)(m_gameData.Tick / 8 % 2);
                if (m_stateTicks >= m_aimTicks)
                {
                    m_chargeRad = m_enn.m_Orientation.Radial;
                    setState(State.Charge);
                    rush();
                    m_enn.EnnDesc.m_popSnd.PlaySound(1, getPan());
                }
                break;

            case State.Charge:
                rush();

                // Moved less than half a step since the last tick: a border stopped the charge.
                float dX = m_enn.centreX - m_lastX;
                float dY = m_enn.centreY - m_lastY;
                bool blocked = m_stateTicks > 2 && (dX * dX + dY * dY) < (m_enn.m_Speed * m_enn.m_Speed) / 4;
                if (blocked || m_stateTicks >= m_chargeTicks)
                {
                    setState(State.Rest);
                    m_enn.m_Is_Moving = false;
                    m_enn.Invincible = false;
                    m_enn.Frame = 0;
                }
                break;

            case State.Rest:
                m_enn.m_Is_Moving = false;
                m_enn.Invincible = false;
                m_enn.Frame = 0;
                if (m_stateTicks >= m_restTicks)
                    setState(State.Aim);
                break;
        }

        m_lastX = m_enn.centreX;
        m_lastY = m_enn.centreY;
    }

    /// <summary>
    /// Runs straight along the charge's aim, unhurtable.
    /// </summary>
    private void rush()
    {
        m_enn.m_Orientation.Cardinal = Orientation.Radial;
        m_enn.m_Orientation.Radial = m_chargeRad;
        m_enn.m_Speed = m_enn.EnnDesc.Speed;
        m_enn.m_Is_Moving = true;
        m_enn.Invincible = true;
        m_enn.Frame = 2 + (int)(m_gameData.Tick / 4 % 2);
    }

    private void setState(State pState)
    {
        m_state = pState;
        m_stateTicks = 0;
    }
}
