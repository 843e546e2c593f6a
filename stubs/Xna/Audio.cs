// Stand-in for XNA audio (Microsoft.Xna.Framework.Audio). The XACT wave and sound banks are not in
// the source, so every cue name plays silently: a cue is playing from Play until Stop, and each
// play is written to the console.
using System;
using System.Collections.Generic;

namespace Microsoft.Xna.Framework.Audio
{
    public enum AudioStopOptions { AsAuthored, Immediate }

    public class AudioEngine
    {
        /// <summary>Names of the cues played, oldest first.</summary>
        public List<string> PlayedCueNames { get; private set; }

        public AudioEngine() { PlayedCueNames = new List<string>(); }
    }

    public class WaveBank
    {
        public WaveBank(AudioEngine audioEngine, string nonStreamingWaveBankFilename) { }
    }

    public class SoundBank
    {
        private readonly AudioEngine audioEngine;

        public SoundBank(AudioEngine audioEngine, string filename) { this.audioEngine = audioEngine; }

        public Cue GetCue(string name) { return new Cue(name, audioEngine); }
    }

    public class Cue
    {
        private readonly string name;
        private readonly AudioEngine audioEngine;

        internal Cue(string name, AudioEngine audioEngine)
        {
            this.name = name;
            this.audioEngine = audioEngine;
        }

        public bool IsPlaying { get; private set; }

        public void Play()
        {
            IsPlaying = true;
            audioEngine.PlayedCueNames.Add(name);
            Console.WriteLine("  (sound: " + name + ")");
        }

        public void Stop(AudioStopOptions options) { IsPlaying = false; }
    }
}
