using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

/// <summary>
/// Reads one pad and keeps the previous state, so a button can be asked for a fresh press.
/// </summary>
public class Controller
{
    public static readonly Controller GP1 = new Controller(PlayerIndex.One);

    /// <summary>
    /// When true, reading State polls the pad first; when false only PollState refreshes it.
    /// </summary>
    public static bool AutomaticallyPollState = true;

    public PlayerIndex m_activePlayerIndex;
    private GamePadState m_state;
    private GamePadState m_oldState;

    public Controller(PlayerIndex pPlayerIndex)
    {
        m_activePlayerIndex = pPlayerIndex;
    }

    public void PollState()
    {
        m_oldState = m_state;
        m_state = GamePad.GetState(m_activePlayerIndex);
    }

    public GamePadState State
    {
        get
        {
            if (AutomaticallyPollState)
                PollState();
            return m_state;
        }
    }

    public bool IsButtonPressed(Buttons pButton)
    {
        return m_state.IsButtonDown(pButton);
    }

    public bool IsButtonFreshlyPressed(Buttons pButton)
    {
        return m_state.IsButtonDown(pButton) && !m_oldState.IsButtonDown(pButton);
    }
}

/// <summary>
/// The four pads read as one: a button counts when any pad holds it.
/// </summary>
public class AllControllers
{
    public static readonly AllControllers GPALL = new AllControllers();

    /// <summary>
    /// The pad that gave the last fresh press.
    /// </summary>
    public PlayerIndex m_respForKPEqTrue;
    private Controller[] m_controllers = new Controller[] {
        new Controller(PlayerIndex.One), new Controller(PlayerIndex.Two),
        new Controller(PlayerIndex.Three), new Controller(PlayerIndex.Four) };

    public void PollState()
    {
        foreach (Controller c in m_controllers)
            c.PollState();
    }

    public bool IsButtonPressed(Buttons pButton)
    {
        foreach (Controller c in m_controllers)
        {
            if (c.IsButtonPressed(pButton))
                return true;
        }
        return false;
    }

    public bool IsButtonFreshlyPressed(Buttons pButton)
    {
        foreach (Controller c in m_controllers)
        {
            if (c.IsButtonFreshlyPressed(pButton))
            {
                m_respForKPEqTrue = c.m_activePlayerIndex;
                return true;
            }
        }
        return false;
    }
}
