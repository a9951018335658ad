using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework;

namespace Zalrovel_Age
{
    /// <summary>
    /// Keyboard reader that also folds gamepad one and the mouse into the same queries, so menus
    /// and gameplay can ask one object whether "a key" is down.
    /// </summary>
    public class DIKeyBoard : KeyBoardReader
    {
        /// <summary>
        /// Keyboard's state
        /// </summary>
        private KeyboardState m_kbState = Keyboard.GetState();

        /// <summary>
        /// The Old Keyboard state.
        /// </summary>
        private KeyboardState m_oldKbState;

        /// <summary>
        /// Constructor of the DIKeyBoard class.
        /// </summary>
        public DIKeyBoard()
        {
        }

        /// <summary>
        /// Get the player index responsible for the last Keypress(true).
        /// </summary>
        /// <returns>the player index responsible for the last Keypress(true).</returns>
        public PlayerIndex getPlayerIndexResponsibleForLastKeyPressEqualTrue()
        {
            // The player index comes from the gamepad controller, not from the keyboard, so a
            // keyboard press is still reported under the gamepad's active player.
            return Controller.GP1.m_activePlayerIndex;
        }

        /// <summary>
        /// Poll the inputs.
        /// </summary>
        /// <returns></returns>
        public bool Poll()
        {
            // The gamepad is polled here too, so callers only need to call Poll once per frame for
            // both devices.
            Controller.GP1.PollState();

            // Shift the previous state before reading the new one; FreshKeyPress compares these
            // two, so swapping the order would make every fresh press read as held.
            m_oldKbState = m_kbState;
            m_kbState = Keyboard.GetState();
            return true;
        }

        /// <summary>
        /// Is a key pressed ?
        /// </summary>
        /// <returns>Is a key pressed ?</returns>
        public bool hasAKeyPressed()
        {
            // A null result (see getPressedKeys) is treated the same as no keys, so the gamepad
            // and mouse checks still run.
            Keys[] theKeys = getPressedKeys();

            if (theKeys != null && theKeys.Length > 0) return true;

            // Any listed gamepad button counts as a key press; buttons missing from this list
            // never wake a "press any key" prompt.
            if (
            Controller.GP1.IsButtonPressed(Buttons.A) ||
            Controller.GP1.IsButtonPressed(Buttons.X) ||
            Controller.GP1.IsButtonPressed(Buttons.B) ||
            Controller.GP1.IsButtonPressed(Buttons.DPadDown) ||
            Controller.GP1.IsButtonPressed(Buttons.DPadRight) ||
            Controller.GP1.IsButtonPressed(Buttons.DPadLeft) ||
            Controller.GP1.IsButtonPressed(Buttons.DPadUp) ||
            Controller.GP1.IsButtonPressed(Buttons.LeftTrigger) ||
            Controller.GP1.IsButtonPressed(Buttons.RightTrigger) ||
            Controller.GP1.IsButtonPressed(Buttons.LeftShoulder) ||
            Controller.GP1.IsButtonPressed(Buttons.LeftStick) ||
            Controller.GP1.IsButtonPressed(Buttons.RightStick) ||
            Controller.GP1.IsButtonPressed(Buttons.RightShoulder) ||
            Controller.GP1.IsButtonPressed(Buttons.Start) ||
            Controller.GP1.IsButtonPressed(Buttons.Back) ||
            Controller.GP1.IsButtonPressed(Buttons.Y) ||
            Controller.GP1.IsButtonPressed(Buttons.LeftThumbstickLeft) ||
            Controller.GP1.IsButtonPressed(Buttons.LeftThumbstickRight) ||
            Controller.GP1.IsButtonPressed(Buttons.LeftThumbstickDown) ||
            Controller.GP1.IsButtonPressed(Buttons.LeftThumbstickUp) ||
            Controller.GP1.IsButtonPressed(Buttons.RightThumbstickLeft) ||
            Controller.GP1.IsButtonPressed(Buttons.RightThumbstickRight) ||
            Controller.GP1.IsButtonPressed(Buttons.RightThumbstickDown) ||
            Controller.GP1.IsButtonPressed(Buttons.RightThumbstickUp)
            )
            return true;

            MouseState mouseState = Mouse.GetState();

            // Either mouse button counts as a key press.
            if (mouseState.LeftButton == ButtonState.Pressed || Mouse.GetState().RightButton == ButtonState.Pressed) return true;
            return false;
        }

        /// <summary>
        /// Return pressed keys.
        /// </summary>
        /// <returns>Return pressed keys</returns>
        public Keys[] getPressedKeys()
        {
            // On any exception the method returns null rather than an empty array, so callers must
            // check for null.
            try
            {
                return m_kbState.GetPressedKeys();
            }
            catch
            {
                // A key pressed would be null, so we handle it this way.
                return null;
            }
        }

        /// <summary>
        /// Get the keypress value for a key (event-based)
        /// </summary>
        /// <param name="key">key</param>
        /// <returns>boolean's value for the key</returns>
        public bool FreshKeyPress(int key)
        {
            // Keyboard edge: down now and up on the previous Poll. If that fails, the key code is
            // mapped to a gamepad button below.
            if (m_kbState[(Keys)key] == KeyState.Down && !m_oldKbState.IsKeyDown((Keys)key))
                return true;
            // Key codes are Keys values. Codes without a case fall back to false.
            switch (key)
            {
                // Up accepts the D-pad and both thumbsticks, so either stick can drive menu
                // navigation.
                case (int)Keys.Up:
                    return Controller.GP1.IsButtonFreshlyPressed(Buttons.DPadUp) || Controller.GP1.IsButtonFreshlyPressed(Buttons.LeftThumbstickUp) || Controller.GP1.IsButtonFreshlyPressed(Buttons.RightThumbstickUp);
                case (int)Keys.Down:
                    return Controller.GP1.IsButtonFreshlyPressed(Buttons.DPadDown) || Controller.GP1.IsButtonFreshlyPressed(Buttons.LeftThumbstickDown) || Controller.GP1.IsButtonFreshlyPressed(Buttons.RightThumbstickDown);
                case (int)Keys.Right:
                    return Controller.GP1.IsButtonFreshlyPressed(Buttons.DPadRight) || Controller.GP1.IsButtonFreshlyPressed(Buttons.LeftThumbstickRight) || Controller.GP1.IsButtonFreshlyPressed(Buttons.RightThumbstickRight);
                case (int)Keys.Left:
                    return Controller.GP1.IsButtonFreshlyPressed(Buttons.DPadLeft) || Controller.GP1.IsButtonFreshlyPressed(Buttons.LeftThumbstickLeft) || Controller.GP1.IsButtonFreshlyPressed(Buttons.RightThumbstickLeft);
                // Enter and A both map to the gamepad's A button, so confirming works from either
                // key.
                case (int)Keys.Enter:
                   return Controller.GP1.IsButtonFreshlyPressed(Buttons.A);
                case (int)Keys.B:
                   return Controller.GP1.IsButtonFreshlyPressed(Buttons.B);
                case (int)Keys.A:
                   return Controller.GP1.IsButtonFreshlyPressed(Buttons.A);
                case (int)Keys.X:
                   return Controller.GP1.IsButtonFreshlyPressed(Buttons.X);
                case (int)Keys.Y:
                   return Controller.GP1.IsButtonFreshlyPressed(Buttons.Y);
                case (int)Keys.L:
                   return Controller.GP1.IsButtonFreshlyPressed(Buttons.LeftShoulder);
                case (int)Keys.M:
                   return Controller.GP1.IsButtonFreshlyPressed(Buttons.LeftTrigger);
                case (int)Keys.R:
                   return Controller.GP1.IsButtonFreshlyPressed(Buttons.RightShoulder);
                case (int)Keys.S:
                   return Controller.GP1.IsButtonFreshlyPressed(Buttons.RightTrigger);
                case (int)Keys.T:
                   return Controller.GP1.IsButtonFreshlyPressed(Buttons.Start);
                case (int)Keys.K:
                   return Controller.GP1.IsButtonFreshlyPressed(Buttons.Back);
            }
            return false;
        }

        /// <summary>
        /// Get the keypress value for a key.
        /// </summary>
        /// <param name="key">key</param>
        /// <returns>boolean's value for the key</returns>
        public bool Keypress(int key)
        {
            // Level check, not edge: stays true for as long as the key is held.
            if (m_kbState[(Keys)key] == KeyState.Down)
                return true;
            switch (key)
            {
                case (int)Keys.Up:
                    return Controller.GP1.IsButtonPressed(Buttons.DPadUp) || Controller.GP1.IsButtonPressed(Buttons.LeftThumbstickUp) || Controller.GP1.IsButtonPressed(Buttons.RightThumbstickUp);
                case (int)Keys.Down:
                    return Controller.GP1.IsButtonPressed(Buttons.DPadDown) || Controller.GP1.IsButtonPressed(Buttons.LeftThumbstickDown) || Controller.GP1.IsButtonPressed(Buttons.RightThumbstickDown);
                case (int)Keys.Right:
                    return Controller.GP1.IsButtonPressed(Buttons.DPadRight) || Controller.GP1.IsButtonPressed(Buttons.LeftThumbstickRight) || Controller.GP1.IsButtonPressed(Buttons.RightThumbstickRight);
                case (int)Keys.Left:
                    return Controller.GP1.IsButtonPressed(Buttons.DPadLeft) || Controller.GP1.IsButtonPressed(Buttons.LeftThumbstickLeft) || Controller.GP1.IsButtonPressed(Buttons.RightThumbstickLeft);
                case (int)Keys.Enter:
                    return Controller.GP1.IsButtonPressed(Buttons.A);
                case (int)Keys.B:
                    return Controller.GP1.IsButtonPressed(Buttons.B);
                case (int)Keys.A:
                    return Controller.GP1.IsButtonPressed(Buttons.A);
                case (int)Keys.X:
                    return Controller.GP1.IsButtonPressed(Buttons.X);
                case (int)Keys.Y:
                    return Controller.GP1.IsButtonPressed(Buttons.Y);
                case (int)Keys.L:
                    return Controller.GP1.IsButtonPressed(Buttons.LeftShoulder);
                case (int)Keys.M:
                    return Controller.GP1.IsButtonPressed(Buttons.LeftTrigger);
                case (int)Keys.R:
                    return Controller.GP1.IsButtonPressed(Buttons.RightShoulder);
                case (int)Keys.S:
                    return Controller.GP1.IsButtonPressed(Buttons.RightTrigger);
                case (int)Keys.T:
                    // Escape also counts as T and K while held, so Escape acts as both Start and
                    // Back. The same mapping is not in FreshKeyPress.
                    return Controller.GP1.IsButtonPressed(Buttons.Start) || m_kbState[Keys.Escape] == KeyState.Down;
                case (int)Keys.K:
                    return Controller.GP1.IsButtonPressed(Buttons.Back) || m_kbState[Keys.Escape] == KeyState.Down;
            }
            return false;
        }

        /// <summary>
        /// Is the move-joystick active?
        /// </summary>
        /// <returns>Is the move-joystick active?</returns>
        public bool getIsMoving()
        {
            // The keyboard scheme always reports moving and never shooting; direction comes from
            // Keypress, not from an angle.
            return true;
        }

        /// <summary>
        /// Is the shoot-joystick active ?
        /// </summary>
        /// <returns>Is the shoot-joystick active ?</returns>
        public bool getIsShooting()
        {
            return false;
        }

        /// <summary>
        /// Get the move-joystick's radiant (see modGame.DistanceToRadiant)
        /// </summary>
        /// <returns>Get the move-joystick's radiant (see modGame.DistanceToRadiant)</returns>
        public float getMoveRad()
        {
            // Fixed values: no analog angle, and a magnitude of 1 means full speed.
            return 0f;
        }

        /// <summary>
        /// Get the shoot-joystick's radiant (see modGame.DistanceToRadiant)
        /// </summary>
        /// <returns>Get the shoot-joystick's radiant (see modGame.DistanceToRadiant)</returns>
        public float getShootRad()
        {
            return 0;
        }

        /// <summary>
        /// Get the move joystick's percentage of magnitude
        /// </summary>
        /// <returns>Get the move joystick's percentage of magnitude</returns>
        public float getMovePercentage() { return 1; }

        /// <summary>
        /// Is this Control used by a mouse ?
        /// </summary>
        /// <returns>Is this Control used by a mouse ?</returns>
        public bool UsesMouse() { return false; }
        /// <summary>
        /// Is the boomerang launching joychart pressed?
        /// true if: Keypress(32) or if Left Trigger > 0 or Right trigger > 0.
        /// </summary>
        /// <returns>Is the boomerang launching joychart pressed?</returns>
        public bool getIsShootingBoomerang()
        {
            // Any trigger pressure above zero counts, so the slightest pull launches the
            // boomerang.
            return Controller.GP1.State.Triggers.Left > 0 || Controller.GP1.State.Triggers.Right > 0 || Keypress((int)Keys.Space);
        }
    }
}
