// Stand-in for Plugin.SimpleAudioPlayer: a player that takes a sound and keeps its play state; nothing is heard.
using System;
using System.IO;

namespace Plugin.SimpleAudioPlayer
{
    public interface ISimpleAudioPlayer : IDisposable
    {
        double Volume { get; set; }
        bool Loop { get; set; }
        bool IsPlaying { get; }
        bool Load(Stream audioStream);
        void Play();
        void Pause();
        void Stop();
    }

    public static class CrossSimpleAudioPlayer
    {
        public static ISimpleAudioPlayer CreateSimpleAudioPlayer()
        {
            return new SilentAudioPlayer();
        }
    }

    class SilentAudioPlayer : ISimpleAudioPlayer
    {
        byte[] sound;

        public double Volume { get; set; } = 0.5;
        public bool Loop { get; set; }
        public bool IsPlaying { get; private set; }

        public bool Load(Stream audioStream)
        {
            Stop();
            sound = null;
            if (audioStream == null)
                return false;
            using (var copy = new MemoryStream())
            {
                audioStream.CopyTo(copy);
                sound = copy.ToArray();
            }
            return sound.Length > 0;
        }

        /// <summary>
        /// Nothing plays, so IsPlaying stays true until Pause, Stop, Load or Dispose; the plugin's
        /// player turns it false when the sound ends.
        /// </summary>
        public void Play()
        {
            IsPlaying = sound != null;
        }

        public void Pause()
        {
            IsPlaying = false;
        }

        public void Stop()
        {
            IsPlaying = false;
        }

        public void Dispose()
        {
            Stop();
            sound = null;
        }
    }
}
