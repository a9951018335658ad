// Plain stand-in for XNA 3.1's music (Microsoft.Xna.Framework.Media): no device, nothing is heard.
// MediaPlayer keeps its state and stops once the song's length (from the WAV header) has passed.
using System;
using Microsoft.Xna.Framework.Audio;

namespace Microsoft.Xna.Framework.Media
{
    public enum MediaState { Stopped, Playing, Paused }

    /// <summary>A song loaded from a .wav file: only its name and length are kept.</summary>
    public class Song : IDisposable
    {
        internal Song(string name, TimeSpan duration)
        {
            Name = name;
            Duration = duration;
        }

        public string Name { get; private set; }
        public TimeSpan Duration { get; private set; }
        public bool IsDisposed { get; private set; }
        public void Dispose() { IsDisposed = true; }
    }

    /// <summary>Plays one song at a time.</summary>
    public static class MediaPlayer
    {
        private static readonly PlayClock s_clock = new PlayClock();
        private static float s_volume = 1f;
        private static Song s_song;

        /// <summary>0..1, clamped.</summary>
        public static float Volume
        {
            get { return s_volume; }
            set { s_volume = Math.Max(0f, Math.Min(1f, value)); }
        }

        public static bool IsMuted { get; set; }
        public static bool IsRepeating { get; set; }

        /// <summary>The song last given to Play, or null.</summary>
        public static Song ActiveSong { get { return s_song; } }

        /// <summary>Playing until the song's length has passed (never, when repeating).</summary>
        public static MediaState State
        {
            get
            {
                if (s_song != null && !IsRepeating) s_clock.StopAfter(s_song.Duration);
                switch (s_clock.State)
                {
                    case SoundState.Playing: return MediaState.Playing;
                    case SoundState.Paused: return MediaState.Paused;
                    default: return MediaState.Stopped;
                }
            }
        }

        /// <summary>How far into the song (wrapping round when repeating).</summary>
        public static TimeSpan PlayPosition
        {
            get
            {
                if (State == MediaState.Stopped || s_song == null) return TimeSpan.Zero;
                TimeSpan p = s_clock.Position;
                long len = s_song.Duration.Ticks;
                if (len <= 0) return TimeSpan.Zero;
                return p.Ticks >= len ? TimeSpan.FromTicks(p.Ticks % len) : p;
            }
        }

        /// <summary>Starts the song from its beginning.</summary>
        public static void Play(Song song)
        {
            if (song == null) throw new ArgumentNullException("song");
            s_song = song;
            s_clock.Start();
        }

        public static void Pause() { if (State == MediaState.Playing) s_clock.Pause(); }
        public static void Resume() { if (State == MediaState.Paused) s_clock.Resume(); }
        public static void Stop() { s_clock.Stop(); }
    }
}
