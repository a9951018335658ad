// Plain stand-in for XNA 3.1's music (Microsoft.Xna.Framework.Media): no device, nothing is heard.
// MediaPlayer keeps its state and stops once the song's length (from the WAV header) has passed.
using System;
using Microsoft.Xna.Framework.Audio;

namespace Microsoft.Xna.Framework.Media
{
    public enum MediaState { Stopped, Playing, Paused }

    /// <summary>A song loaded from a .wav file: only its length is kept.</summary>
    public class Song
    {
        internal Song(TimeSpan duration)
        {
            Duration = duration;
        }

        public TimeSpan Duration { get; private set; }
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

        public static bool IsRepeating { get; set; }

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

        /// <summary>Starts the song from its beginning.</summary>
        public static void Play(Song song)
        {
            if (song == null) throw new ArgumentNullException("song");
            s_song = song;
            s_clock.Start();
        }

        public static void Stop() { s_clock.Stop(); }
    }
}
