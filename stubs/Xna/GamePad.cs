// Plain stand-in for XNA 3.1's game pad (Microsoft.Xna.Framework.Input): no device. Every pad
// reads as disconnected and centred, with nothing pressed.
using System;

namespace Microsoft.Xna.Framework.Input
{
    [Flags]
    public enum Buttons
    {
        DPadUp = 1 << 0, DPadDown = 1 << 1, DPadLeft = 1 << 2, DPadRight = 1 << 3,
        Start = 1 << 4, Back = 1 << 5, LeftStick = 1 << 6, RightStick = 1 << 7,
        LeftShoulder = 1 << 8, RightShoulder = 1 << 9,
        A = 1 << 11, B = 1 << 12, X = 1 << 13, Y = 1 << 14,
        LeftThumbstickLeft = 1 << 15, LeftThumbstickRight = 1 << 16,
        LeftThumbstickUp = 1 << 17, LeftThumbstickDown = 1 << 18,
        RightThumbstickLeft = 1 << 19, RightThumbstickRight = 1 << 20,
        RightThumbstickUp = 1 << 21, RightThumbstickDown = 1 << 22,
        LeftTrigger = 1 << 23, RightTrigger = 1 << 24,
    }

    /// <summary>Stick positions, -1..1 each way (always centred here).</summary>
    public struct GamePadThumbSticks
    {
        public Vector2 Left { get { return Vector2.Zero; } }
        public Vector2 Right { get { return Vector2.Zero; } }
    }

    /// <summary>Trigger pulls, 0..1 (always 0 here).</summary>
    public struct GamePadTriggers
    {
        public float Left { get { return 0f; } }
        public float Right { get { return 0f; } }
    }

    /// <summary>A pad at one moment: here always a disconnected one.</summary>
    public struct GamePadState
    {
        public GamePadThumbSticks ThumbSticks { get { return new GamePadThumbSticks(); } }
        public GamePadTriggers Triggers { get { return new GamePadTriggers(); } }
        public bool IsButtonDown(Buttons button) { return false; }
    }

    public static class GamePad
    {
        public static GamePadState GetState(PlayerIndex playerIndex) { return new GamePadState(); }
    }
}
