// Stand-in for XNA 3.1 (Microsoft.Xna.Framework): plain value types used by the game.
// The window and drawing behind them hand on to WinForms/System.Drawing (see Game.cs).
using System;

namespace Microsoft.Xna.Framework
{
    /// <summary>Two-component float vector.</summary>
    [Serializable]
    public struct Vector2
    {
        public float X;
        public float Y;

        public Vector2(float x, float y) { X = x; Y = y; }

        public static Vector2 Zero { get { return new Vector2(0f, 0f); } }

        public float Length() { return (float)Math.Sqrt(X * X + Y * Y); }

        /// <summary>Makes this vector unit length (a zero vector becomes NaN, as in XNA).</summary>
        public void Normalize()
        {
            float inv = 1f / Length();
            X *= inv;
            Y *= inv;
        }

        public static bool operator ==(Vector2 a, Vector2 b) { return a.X == b.X && a.Y == b.Y; }
        public static bool operator !=(Vector2 a, Vector2 b) { return !(a == b); }

        // Kept beside == and != (the compiler warns about a == without them).
        public override bool Equals(object obj) { return obj is Vector2 && this == (Vector2)obj; }
        public override int GetHashCode() { return X.GetHashCode() ^ (Y.GetHashCode() * 397); }
    }

    /// <summary>Integer rectangle.</summary>
    [Serializable]
    public struct Rectangle
    {
        public int X;
        public int Y;
        public int Width;
        public int Height;

        public Rectangle(int x, int y, int width, int height)
        {
            X = x; Y = y; Width = width; Height = height;
        }
    }

    public enum PlayerIndex { One, Two, Three, Four }

    /// <summary>Handed to Game.Update and Game.Draw (the game reads none of its times).</summary>
    public class GameTime
    {
    }
}
