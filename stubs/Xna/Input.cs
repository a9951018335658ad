// Stand-in for XNA 3.1's keyboard and mouse input (Microsoft.Xna.Framework.Input) that hands on to
// WinForms: Game's window feeds its key and mouse events here.
using System;
using System.Collections.Generic;

[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("ShooterGame.Tests")]

namespace Microsoft.Xna.Framework.Input
{
    /// <summary>Keys, with the values of System.Windows.Forms.Keys (Windows virtual-key codes).</summary>
    public enum Keys
    {
        None = 0, Back = 8, Tab = 9, Enter = 13, Pause = 19, CapsLock = 20, Escape = 27, Space = 32,
        PageUp = 33, PageDown = 34, End = 35, Home = 36, Left = 37, Up = 38, Right = 39, Down = 40,
        Select = 41, Print = 42, Execute = 43, PrintScreen = 44, Insert = 45, Delete = 46, Help = 47,
        D0 = 48, D1, D2, D3, D4, D5, D6, D7, D8, D9,
        A = 65, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        LeftWindows = 91, RightWindows = 92, Apps = 93, Sleep = 95,
        NumPad0 = 96, NumPad1, NumPad2, NumPad3, NumPad4, NumPad5, NumPad6, NumPad7, NumPad8, NumPad9,
        Multiply = 106, Add = 107, Separator = 108, Subtract = 109, Decimal = 110, Divide = 111,
        F1 = 112, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12,
        F13, F14, F15, F16, F17, F18, F19, F20, F21, F22, F23, F24,
        NumLock = 144, Scroll = 145,
        LeftShift = 160, RightShift = 161, LeftControl = 162, RightControl = 163, LeftAlt = 164, RightAlt = 165,
        OemSemicolon = 186, OemPlus = 187, OemComma = 188, OemMinus = 189, OemPeriod = 190,
        OemQuestion = 191, OemTilde = 192, OemOpenBrackets = 219, OemPipe = 220, OemCloseBrackets = 221,
        OemQuotes = 222, Oem8 = 223, OemBackslash = 226, ProcessKey = 229, OemClear = 254,
    }

    public enum KeyState { Up, Down }

    public enum ButtonState { Released, Pressed }

    /// <summary>The keys down at one moment. default(KeyboardState) has none down.</summary>
    public struct KeyboardState
    {
        private readonly Keys[] m_down;

        public KeyboardState(params Keys[] keys)
        {
            m_down = keys == null ? null : (Keys[])keys.Clone();
        }

        public KeyState this[Keys key] { get { return IsKeyDown(key) ? KeyState.Down : KeyState.Up; } }

        public bool IsKeyDown(Keys key) { return m_down != null && Array.IndexOf(m_down, key) >= 0; }
        public bool IsKeyUp(Keys key) { return !IsKeyDown(key); }

        public Keys[] GetPressedKeys() { return m_down == null ? new Keys[0] : (Keys[])m_down.Clone(); }
    }

    /// <summary>Reads the keys that the game's window reports down.</summary>
    public static class Keyboard
    {
        private static readonly List<Keys> s_down = new List<Keys>();

        public static KeyboardState GetState()
        {
            lock (s_down) return new KeyboardState(s_down.ToArray());
        }

        /// <summary>Called by the window with a System.Windows.Forms.Keys key code.</summary>
        internal static void SetKey(int winFormsKeyCode, bool down)
        {
            Keys key;
            switch (winFormsKeyCode)
            {
                case 16: key = Keys.LeftShift; break;    // ShiftKey
                case 17: key = Keys.LeftControl; break;  // ControlKey
                case 18: key = Keys.LeftAlt; break;      // Menu
                default: key = (Keys)winFormsKeyCode; break;
            }
            if (key == Keys.None) return;
            lock (s_down)
            {
                s_down.Remove(key);
                if (down) s_down.Add(key);
            }
        }

        internal static void Clear()
        {
            lock (s_down) s_down.Clear();
        }
    }

    /// <summary>The mouse at one moment; X and Y in the window's client pixels.</summary>
    public struct MouseState
    {
        private readonly int m_x, m_y, m_wheel;
        private readonly ButtonState m_left, m_middle, m_right, m_x1, m_x2;

        public MouseState(int x, int y, int scrollWheel, ButtonState leftButton, ButtonState middleButton,
                          ButtonState rightButton, ButtonState xButton1, ButtonState xButton2)
        {
            m_x = x; m_y = y; m_wheel = scrollWheel;
            m_left = leftButton; m_middle = middleButton; m_right = rightButton; m_x1 = xButton1; m_x2 = xButton2;
        }

        public int X { get { return m_x; } }
        public int Y { get { return m_y; } }
        public int ScrollWheelValue { get { return m_wheel; } }
        public ButtonState LeftButton { get { return m_left; } }
        public ButtonState MiddleButton { get { return m_middle; } }
        public ButtonState RightButton { get { return m_right; } }
        public ButtonState XButton1 { get { return m_x1; } }
        public ButtonState XButton2 { get { return m_x2; } }
    }

    /// <summary>Reads the mouse as the game's window last reported it.</summary>
    public static class Mouse
    {
        private static readonly object s_lock = new object();
        private static MouseState s_state;

        public static MouseState GetState()
        {
            lock (s_lock) return s_state;
        }

        internal static void Move(int x, int y)
        {
            lock (s_lock) s_state = With(s_state, x, y, s_state.ScrollWheelValue, null, null, null);
        }

        internal static void Wheel(int delta)
        {
            lock (s_lock) s_state = With(s_state, s_state.X, s_state.Y, s_state.ScrollWheelValue + delta, null, null, null);
        }

        /// <summary>Sets the buttons that are given (true = pressed) and leaves the others.</summary>
        internal static void Buttons(int x, int y, bool? left, bool? middle, bool? right)
        {
            lock (s_lock) s_state = With(s_state, x, y, s_state.ScrollWheelValue, left, middle, right);
        }

        internal static void ReleaseButtons()
        {
            lock (s_lock) s_state = With(s_state, s_state.X, s_state.Y, s_state.ScrollWheelValue, false, false, false);
        }

        private static MouseState With(MouseState s, int x, int y, int wheel, bool? left, bool? middle, bool? right)
        {
            return new MouseState(x, y, wheel, Pick(left, s.LeftButton), Pick(middle, s.MiddleButton),
                                  Pick(right, s.RightButton), s.XButton1, s.XButton2);
        }

        private static ButtonState Pick(bool? pressed, ButtonState old)
        {
            return pressed.HasValue ? (pressed.Value ? ButtonState.Pressed : ButtonState.Released) : old;
        }
    }
}
