/// <summary>
/// Provides OeilPoppingAI, which keeps an enemy hidden and invincible while its pop effect plays,
/// then hands the enemy to OeilAI.
/// </summary>
public class OeilPoppingAIDescription : AIDescription
{
    public override BonomeAI getAI(GameData pGameData, Ennemy pEnn)
    {
        return new OeilPoppingAI(pGameData, pEnn);
    }
}

public class OeilPoppingAI : BonomeAI
{
    Ennemy m_enn;
    SFX popSfx;

    public OeilPoppingAI( GameData pGameData, Ennemy pEnn) : base( pGameData, pEnn)
    {
        m_enn = pEnn;
    }

    public override void Think()
    {
        base.Think();

        // Takes the pop effect once and clears it on the enemy, so later calls keep the stored
        // copy. The first call needs popUpSFX to be set.
        if (m_enn.popUpSFX != null)
        {
            this.popSfx = m_enn.popUpSFX;
            m_enn.popUpSFX = null;
        }

        if (popSfx.currentFrame == popSfx.sfxDesc.tickToNextFrame.Count - 1)
        {
            m_enn.ai = new OeilAI(m_gameData, m_enn);
            m_enn.invisible = false;
            m_enn.ai.Think();
        }
        else
        {
            m_enn.Invincible = true;
            m_enn.invisible = true;
        }
    }
}
