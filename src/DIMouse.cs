using Microsoft.Xna.Framework.Input;

/// <summary>
/// Wraps the XNA mouse. Poll must run once per frame, because the click edges are computed between
/// two consecutive polls.
/// </summary>
public class DIMouse
{
    private MouseState m_state;
    private MouseState m_oldState;
    private int m_x;
    private int m_y;
    private bool m_leftButtonpressed;
    private bool m_rightButtonpressed;

    // Etats des bouttons sur l'image suivante
    private bool m_isLeftButtonMouseDownTime;
    private bool m_isLeftButtonMouseUpTime;

    /// <summary>
    /// Always returns true.
    /// </summary>
    public bool Poll()
    {

        // The previous state must be saved before it is overwritten, or the edge tests below would
        // compare a state with itself.
        m_oldState = m_state;


        m_state = Mouse.GetState();
        m_x = m_state.X;
        m_y = m_state.Y;

        m_leftButtonpressed = m_state.LeftButton == ButtonState.Pressed;
        m_rightButtonpressed = m_state.RightButton == ButtonState.Pressed;

        // Etat des bouttons
        m_isLeftButtonMouseDownTime = false;
        m_isLeftButtonMouseUpTime = false;


        // Est-ce que je viens de cliquer avec le bouton de gauche ?
        // Si dans l'état actuel, le bouton est down, mais que dans l'ancien etat, il n'etait pas
        // down, cela veut dire que je viens de cliquer
        if (m_oldState.LeftButton == ButtonState.Released && m_state.LeftButton == ButtonState.Pressed)
        { 
            m_isLeftButtonMouseDownTime = true;
        }

        // Opération inverse pour le relachement de boutton
        if (m_oldState.LeftButton == ButtonState.Pressed && m_state.LeftButton == ButtonState.Released)
        { 
            m_isLeftButtonMouseUpTime = true;
        }


        return true;
    }

    /// <summary>
    /// Valid only until the next Poll.
    /// </summary>
    public bool isLeftButtonMouseDownTime()
    {
        return m_isLeftButtonMouseDownTime;
    }

    public bool isLeftButtonMouseUpTime()
    {
        return m_isLeftButtonMouseUpTime;
    }

    public int getMouseX()
    {
        return m_x;
    }

    public int getMouseY()
    {
        return m_y;
    }

    public bool getLeftMouseButtonPressed()
    {
        return m_leftButtonpressed;
    }

    public bool getRightMouseButtonPressed()
    {
        return m_rightButtonpressed;
    }
}
