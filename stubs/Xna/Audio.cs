// Plain stand-in for XNA 3.1's sound effects (Microsoft.Xna.Framework.Audio): no device, nothing is
// heard. Instances keep their state and stop once the WAV's length (read from its header) has passed.
using System;
using System.Diagnostics;
using System.IO;
using System.Text;

namespace Microsoft.Xna.Framework.Audio
{
    public enum SoundState { Playing, Paused, Stopped }

    /// <summary>A sound loaded from a .wav file: only its length is kept.</summary>
    public class SoundEffect
    {
        internal SoundEffect(TimeSpan duration)
        {
            Duration = duration;
        }

        public TimeSpan Duration { get; private set; }

        public SoundEffectInstance CreateInstance()
        {
            return new SoundEffectInstance(this);
        }
    }

    /// <summary>One playable copy of a SoundEffect, with its own state, volume, pan and pitch.</summary>
    public class SoundEffectInstance
    {
        private readonly SoundEffect m_effect;
        private readonly PlayClock m_clock = new PlayClock();

        internal SoundEffectInstance(SoundEffect effect)
        {
            m_effect = effect;
            Volume = 1f;
        }

        public float Volume { get; set; }
        public float Pan { get; set; }
        public float Pitch { get; set; }
        public bool IsLooped { get; set; }

        /// <summary>Playing until the effect's Duration has passed (never, when looped).</summary>
        public SoundState State
        {
            get
            {
                if (!IsLooped) m_clock.StopAfter(m_effect.Duration);
                return m_clock.State;
            }
        }

        /// <summary>Starts from the beginning when stopped, goes on when paused.</summary>
        public void Play()
        {
            SoundState s = State;
            if (s == SoundState.Paused) m_clock.Resume();
            else if (s == SoundState.Stopped) m_clock.Start();
        }

        public void Pause() { if (State == SoundState.Playing) m_clock.Pause(); }
        public void Resume() { if (State == SoundState.Paused) m_clock.Resume(); }
        public void Stop() { Stop(true); }
        public void Stop(bool immediate) { m_clock.Stop(); }
    }

    /// <summary>Wall-clock play position that does not count paused time.</summary>
    internal class PlayClock
    {
        private static readonly Stopwatch s_wall = Stopwatch.StartNew();
        private TimeSpan m_before;   // played before the last start or resume
        private TimeSpan m_since;    // wall time of the last start or resume

        public SoundState State { get; private set; } = SoundState.Stopped;

        public TimeSpan Position
        {
            get { return State == SoundState.Playing ? m_before + (s_wall.Elapsed - m_since) : m_before; }
        }

        public void Start() { m_before = TimeSpan.Zero; m_since = s_wall.Elapsed; State = SoundState.Playing; }
        public void Pause() { m_before = Position; State = SoundState.Paused; }
        public void Resume() { m_since = s_wall.Elapsed; State = SoundState.Playing; }
        public void Stop() { m_before = TimeSpan.Zero; State = SoundState.Stopped; }

        /// <summary>Stops once the position has reached the length.</summary>
        public void StopAfter(TimeSpan length)
        {
            if (State == SoundState.Playing && Position >= length) Stop();
        }
    }

    /// <summary>Reads the length of a RIFF/WAVE file from its header.</summary>
    internal static class WavHeader
    {
        public static TimeSpan ReadDuration(string path)
        {
            using (BinaryReader r = new BinaryReader(File.OpenRead(path)))
            {
                long length = r.BaseStream.Length;
                if (length < 12 || Tag(r) != "RIFF") throw new InvalidDataException("Not a RIFF file: " + path);
                r.ReadUInt32();
                if (Tag(r) != "WAVE") throw new InvalidDataException("Not a WAVE file: " + path);
                uint byteRate = 0;
                while (r.BaseStream.Position + 8 <= length)
                {
                    string id = Tag(r);
                    long size = r.ReadUInt32();
                    long start = r.BaseStream.Position;
                    if (id == "fmt " && size >= 12)
                    {
                        r.ReadUInt16();             // format
                        r.ReadUInt16();             // channels
                        r.ReadUInt32();             // sample rate
                        byteRate = r.ReadUInt32();  // bytes per second
                    }
                    else if (id == "data")
                    {
                        if (byteRate == 0) throw new InvalidDataException("WAVE data before its fmt chunk: " + path);
                        long bytes = Math.Min(size, length - start);
                        return TimeSpan.FromTicks(bytes * TimeSpan.TicksPerSecond / byteRate);
                    }
                    r.BaseStream.Position = start + size + (size & 1);
                }
                throw new InvalidDataException("No WAVE data chunk: " + path);
            }
        }

        private static string Tag(BinaryReader r) { return Encoding.ASCII.GetString(r.ReadBytes(4)); }
    }
}
