/*
 * Merges keyboard, gamepad and mouse input behind the KeyBoardReader members, so menus and
 * gameplay can ask about a keyboard key and also get true for the matching controller button. Poll
 * must run once per update. It first lets AllControllers.GPALL poll its own state, then moves the
 * current keyboard snapshot into the previous one and reads a new one. Keypress answers from the
 * current snapshot alone, while FreshKeypress compares both snapshots. Both fall back to GPALL
 * button checks when the keyboard key gives no answer. The movement and shooting getters at the
 * end return fixed values.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

/// <summary>
/// Cette classe est genial et permet de grouper tout ce qui as a avoir avec les
/// KeyBoards sa peut aller loin, mais en gros elle gere l'input clavier, et les manettes en meme temps
/// VOIR le Background game, le gameData, le Gameplay et autres pour les line d'apelle pour tester
/// les entrées. !
/// - Menu y'as un cursor qui gere cette class ( manette + keyboard )
/// 
/// Note : les 2 Poll() c'est pas le même
/// </summary>
public class DIAllKeyBoards : KeyBoardReader
{

    /// <summary>
    /// Kept as a field, but no method reads or writes it.
    /// </summary>
    private PlayerIndex m_resp;

    /// <summary>
    /// Both snapshots start from the same read at construction, so a key already held then is not
    /// reported as fresh after the first Poll.
    /// </summary>
    private KeyboardState m_oldKbState = Keyboard.GetState();
    private KeyboardState m_kbState = Keyboard.GetState();


    public DIAllKeyBoards()
    {
    }

    /// <summary>
    /// Reads the value straight from AllControllers.GPALL, so it reflects whatever GPALL last
    /// recorded rather than anything computed in this class.
    /// </summary>
    public PlayerIndex getPlayerIndexResponsibleForLastKeyPressEqualTrue()
    {
        return AllControllers.GPALL.m_respForKPEqTrue;
    }

    /// <summary>
    /// Order matters here. Controllers are polled before the keyboard, and the old snapshot is
    /// taken before the new read; otherwise FreshKeypress would compare a state with itself.
    /// Calling Poll twice in one update leaves the second pair of snapshots both showing a key
    /// held, so a press seen by the first call is no longer fresh. Always returns true.
    /// </summary>
    public bool Poll()
    {
        AllControllers.GPALL.PollState();

        m_oldKbState = m_kbState;
        m_kbState = Keyboard.GetState();

        return true;
    }


    /// <summary>
    /// Returns true as soon as any source shows input. It checks keyboard keys first, then a fixed
    /// set of controller buttons, then the left or right mouse button. The keyboard answer comes
    /// from the snapshot of the last Poll.
    /// </summary>
    public bool hasAKeyPressed()
    {
        Keys[] keys = getPressedKeys();
        // getPressedKeys returns null when reading the snapshot throws, so both null and an empty
        // array count as no key.
        if (keys != null && keys.Length > 0)
        {
            return true;
        }

        // Covers the face buttons, Back, Start, the D-pad, shoulders, triggers, stick clicks and
        // each stick direction; a button absent from this list does not count as input here.
        if (AllControllers.GPALL.IsButtonPressed(Buttons.A)
                    || AllControllers.GPALL.IsButtonPressed(Buttons.Y)
                    || AllControllers.GPALL.IsButtonPressed(Buttons.B)
                    || AllControllers.GPALL.IsButtonPressed(Buttons.X)
                    || AllControllers.GPALL.IsButtonPressed(Buttons.Back)
                    || AllControllers.GPALL.IsButtonPressed(Buttons.Start)
                    || AllControllers.GPALL.IsButtonPressed(Buttons.DPadDown)
                    || AllControllers.GPALL.IsButtonPressed(Buttons.DPadLeft)
                    || AllControllers.GPALL.IsButtonPressed(Buttons.DPadRight)
                    || AllControllers.GPALL.IsButtonPressed(Buttons.DPadUp)

                    || AllControllers.GPALL.IsButtonPressed(Buttons.LeftShoulder)
                    || AllControllers.GPALL.IsButtonPressed(Buttons.LeftTrigger)
                    || AllControllers.GPALL.IsButtonPressed(Buttons.LeftStick)
                    || AllControllers.GPALL.IsButtonPressed(Buttons.LeftThumbstickDown)
                    || AllControllers.GPALL.IsButtonPressed(Buttons.LeftThumbstickLeft)
                    || AllControllers.GPALL.IsButtonPressed(Buttons.LeftThumbstickRight)
                    || AllControllers.GPALL.IsButtonPressed(Buttons.LeftThumbstickUp)

                    || AllControllers.GPALL.IsButtonPressed(Buttons.RightShoulder)
                    || AllControllers.GPALL.IsButtonPressed(Buttons.RightTrigger)
                    || AllControllers.GPALL.IsButtonPressed(Buttons.RightStick)
                    || AllControllers.GPALL.IsButtonPressed(Buttons.RightThumbstickDown)
                    || AllControllers.GPALL.IsButtonPressed(Buttons.RightThumbstickLeft)
                    || AllControllers.GPALL.IsButtonPressed(Buttons.RightThumbstickRight)
                    || AllControllers.GPALL.IsButtonPressed(Buttons.RightThumbstickUp)
                    )
        {
            return true;
        }

        // The mouse is read at call time, unlike the keyboard, so this part does not depend on
        // Poll.
        MouseState ms = Mouse.GetState();
        if (ms.LeftButton == ButtonState.Pressed || Mouse.GetState().RightButton == ButtonState.Pressed)
        {
            return true;
        }



        return false;
    }

    /// <summary>
    /// Any exception from GetPressedKeys is caught and reported as null, so callers must handle
    /// null as well as an empty array.
    /// </summary>
    public Keys[] getPressedKeys()
    {
        try
        {
            return m_kbState.GetPressedKeys();
        }
        catch
        {
            return null;
        }
    }

    /// <summary>
    /// Checks the keyboard first. If that key is not down, a few keys are mapped to gamepad
    /// buttons; for example, Keys.Up is true for DPadUp or for either stick pushed up. Enter and A
    /// both map to button A, L and R to the shoulders, and M and S to the left and right triggers.
    /// The int is cast straight to Keys, so a value that matches no held key just fails the
    /// keyboard test.
    /// </summary>
    public bool Keypress(int Key) //Convert int to key
    {

        if (m_kbState.IsKeyDown((Keys)Key))
        {
            return true;
        }

        if (Key == (int)Keys.Up)
        {
            return AllControllers.GPALL.IsButtonPressed(Buttons.DPadUp) || AllControllers.GPALL.IsButtonPressed(Buttons.LeftThumbstickUp) || AllControllers.GPALL.IsButtonPressed(Buttons.RightThumbstickUp);
        }


        if (Key == (int)Keys.Down)
        {
            return AllControllers.GPALL.IsButtonPressed(Buttons.DPadDown) || AllControllers.GPALL.IsButtonPressed(Buttons.LeftThumbstickDown) || AllControllers.GPALL.IsButtonPressed(Buttons.RightThumbstickDown);
        }

        if (Key == (int)Keys.Right)
        {
            return AllControllers.GPALL.IsButtonPressed(Buttons.DPadRight) || AllControllers.GPALL.IsButtonPressed(Buttons.LeftThumbstickRight) || AllControllers.GPALL.IsButtonPressed(Buttons.RightThumbstickRight);
        }

        if (Key == (int)Keys.Left)
        {
            return AllControllers.GPALL.IsButtonPressed(Buttons.DPadLeft) || AllControllers.GPALL.IsButtonPressed(Buttons.LeftThumbstickLeft) || AllControllers.GPALL.IsButtonPressed(Buttons.RightThumbstickLeft);
        }

        if (Key == (int)Keys.Enter)
        {
            return AllControllers.GPALL.IsButtonPressed(Buttons.A);
        }
        if (Key == (int)Keys.B)
        {
            return AllControllers.GPALL.IsButtonPressed(Buttons.B);
        }


        if (Key == (int)Keys.A)
        {
            return AllControllers.GPALL.IsButtonPressed(Buttons.A);
        }

        if (Key == (int)Keys.X)
        {
            return AllControllers.GPALL.IsButtonPressed(Buttons.X);
        }

        if (Key == (int)Keys.Y)
        {
            return AllControllers.GPALL.IsButtonPressed(Buttons.Y);
        }

        if (Key == (int)Keys.L)
        {
            return AllControllers.GPALL.IsButtonPressed(Buttons.LeftShoulder);
        }


        if (Key == (int)Keys.M)
        {
            return AllControllers.GPALL.IsButtonPressed(Buttons.LeftTrigger);

        }

        if (Key == (int)Keys.R)
        {
            return AllControllers.GPALL.IsButtonPressed(Buttons.RightShoulder);
        }

        if (Key == (int)Keys.S)
        {
            return AllControllers.GPALL.IsButtonPressed(Buttons.RightTrigger);

        }

        // Reached only for keys that are not down on the keyboard and have no controller mapping
        // above.
        return false;
    }


    /// <summary>
    /// Permet de savoir Instantanement si la touche a était enfoncé, utiliser
    /// keypress pour savoir si la touche est enfoncé sans changer d'etat.
    ///
    /// Exemple : 	IKeyBoardReader Keyboard = GameData.KData;
    ///            if (Keyboard.FreshKeypress((int)Keys.SPACE))
    ///                k = !k;
    /// </summary>
    public bool FreshKeypress(int Key) //Convert int to key
    {

        // A keyboard edge needs the key down in the latest Poll and up in the one before; a key
        // held across two polls fails here. Failing this test does not return false: the mapped
        // controller buttons are still asked whether they were freshly pressed.
        if (m_kbState.IsKeyDown((Keys)Key) && m_oldKbState.IsKeyUp((Keys)Key))
        {
            return true;
        }

        // Same key-to-button mapping as Keypress, but each button is checked with
        // IsButtonFreshlyPressed, so a fresh press on any one of the three up inputs is enough.
        if (Key == (int)Keys.Up)
        {
            return AllControllers.GPALL.IsButtonFreshlyPressed(Buttons.DPadUp) || AllControllers.GPALL.IsButtonFreshlyPressed(Buttons.LeftThumbstickUp) || AllControllers.GPALL.IsButtonFreshlyPressed(Buttons.RightThumbstickUp);
        }


        if (Key == (int)Keys.Down)
        {
            return AllControllers.GPALL.IsButtonFreshlyPressed(Buttons.DPadDown) || AllControllers.GPALL.IsButtonFreshlyPressed(Buttons.LeftThumbstickDown) || AllControllers.GPALL.IsButtonFreshlyPressed(Buttons.RightThumbstickDown);
        }

        if (Key == (int)Keys.Right)
        {
            return AllControllers.GPALL.IsButtonFreshlyPressed(Buttons.DPadRight) || AllControllers.GPALL.IsButtonFreshlyPressed(Buttons.LeftThumbstickRight) || AllControllers.GPALL.IsButtonFreshlyPressed(Buttons.RightThumbstickRight);
        }

        if (Key == (int)Keys.Left)
        {
            return AllControllers.GPALL.IsButtonFreshlyPressed(Buttons.DPadLeft) || AllControllers.GPALL.IsButtonFreshlyPressed(Buttons.LeftThumbstickLeft) || AllControllers.GPALL.IsButtonFreshlyPressed(Buttons.RightThumbstickLeft);
        }

        if (Key == (int)Keys.Enter)
        {
            return AllControllers.GPALL.IsButtonFreshlyPressed(Buttons.A);
        }

        if (Key == (int)Keys.B)
        {
            return AllControllers.GPALL.IsButtonFreshlyPressed(Buttons.B);
        }


        if (Key == (int)Keys.A)
        {
            return AllControllers.GPALL.IsButtonFreshlyPressed(Buttons.A);
        }

        if (Key == (int)Keys.X)
        {
            return AllControllers.GPALL.IsButtonFreshlyPressed(Buttons.X);
        }

        if (Key == (int)Keys.Y)
        {
            return AllControllers.GPALL.IsButtonFreshlyPressed(Buttons.Y);
        }

        if (Key == (int)Keys.L)
        {
            return AllControllers.GPALL.IsButtonFreshlyPressed(Buttons.LeftShoulder);
        }


        if (Key == (int)Keys.M)
        {
            return AllControllers.GPALL.IsButtonFreshlyPressed(Buttons.LeftTrigger);
        }

        if (Key == (int)Keys.R)
        {
            return AllControllers.GPALL.IsButtonFreshlyPressed(Buttons.RightShoulder);
        }

        if (Key == (int)Keys.S)
        {
            return AllControllers.GPALL.IsButtonFreshlyPressed(Buttons.RightTrigger);
        }

        // Keys with no controller mapping give false unless the keyboard edge test above matched.
        return false;
    }

    #region heritage

    /// <summary>
    /// These members return constants: this reader always reports moving, never shooting, zero
    /// angles, a move percentage of 1 and no mouse use.
    /// </summary>
    public bool getIsMoving()
    {
        return true;
    }

    public bool getIsShooting()
    {
        return false;
    }

    public float getMoveRad()
    {
        return 0f;
    }

    public float getShootRad()
    {
        return 0f;
    }

    public float getMovePercentage()
    {
        return 1f;
    }

    public bool UsesMouse()
    {
        return false;
    }

    public bool getIsShootingBoomerang()
    {
        return false;
    }

    #endregion
}
