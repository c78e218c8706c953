using System;
using System.IO;
using System.Media;
using System.Runtime.InteropServices;

namespace Talvavio
{
    /// <summary>
    /// Sounds the panel's buzzer on the PC: a generated tone pattern per state, written to a WAV file and played looped.
    /// </summary>
    public class PcAudio
    {
        private const int SampleRate = 22050;
        private const int RampSamples = SampleRate / 200; // 5 ms fade at each tone edge, against clicks
        private const double Amplitude = 0.5 * short.MaxValue;

        public SoundPlayer Player = new SoundPlayer();

        private readonly string fileName;
        private readonly object sync = new object();
        private BUZZER_STATE state = BUZZER_STATE.BUZZER_STATE_OFF;

        // Number of wave output devices; 0 when no speakers or headphones are present
        [DllImport("winmm.dll")]
        private static extern uint waveOutGetNumDevs();

        public PcAudio(string fileName)
        {
            // A bare name goes to the temp folder, the program folder may be read-only
            this.fileName = Path.Combine(Path.GetTempPath(), fileName);
        }

        public void SetAcustic(BUZZER_STATE state)
        {
            lock (sync)
            {
                // The same state keeps its sound running
                if (state == this.state)
                {
                    return;
                }
                this.state = state;
                try
                {
                    Player.Stop();
                    int[] pattern = Pattern(state);
                    if (pattern == null)
                    {
                        return;
                    }
                    if (waveOutGetNumDevs() == 0)
                    {
                        Log.WriteErrorLine(LocalizationData.GetLocalizedText(TEXT.Nejsou_připojeny_reproduktory_ani_sluchátka));
                        return;
                    }
                    WriteWave(fileName, pattern);
                    Player.SoundLocation = fileName;
                    Player.PlayLooping();
                }
                catch (Exception e)
                {
                    Log.WriteErrorLine("{0} {1}", LocalizationData.GetLocalizedText(TEXT.Chyba_přehrávání_zvuku), e.Message);
                }
            }
        }

        public void Close()
        {
            lock (sync)
            {
                Player.Stop();
                Player.Dispose();
                state = BUZZER_STATE.BUZZER_STATE_OFF;
            }
        }

        // One loop of the sound: pairs of frequency in Hz (0 = pause) and length in ms; null = silence
        private static int[] Pattern(BUZZER_STATE state)
        {
            switch (state)
            {
                case BUZZER_STATE.BUZZER_STATE_ERROR: // one short beep every 2 s
                    return new[] { 1000, 200, 0, 1800 };
                case BUZZER_STATE.BUZZER_STATE_ALARM_BASE: // slow even beeping, 1 per s
                    return new[] { 1500, 500, 0, 500 };
                case BUZZER_STATE.BUZZER_STATE_ALARM_2: // fast higher beeping, 4 per s
                    return new[] { 2000, 150, 0, 100, 2000, 150, 0, 100, 2000, 150, 0, 100, 2000, 150, 0, 100 };
                case BUZZER_STATE.BUZZER_STATE_ALARM_3: // continuous two-tone siren
                    return new[] { 2400, 250, 1800, 250, 2400, 250, 1800, 250 };
                case BUZZER_STATE.NADSTAVBA_BUZZER_STATE_SYSTEM_ERROR: // low double beep every 2 s
                    return new[] { 600, 150, 0, 100, 600, 150, 0, 1600 };
                default:
                    return null;
            }
        }

        // PCM, 16-bit mono
        private static void WriteWave(string fileName, int[] pattern)
        {
            int samples = 0;
            for (int k = 1; k < pattern.Length; k += 2)
            {
                samples += SampleRate * pattern[k] / 1000;
            }
            int dataBytes = samples * 2;
            using (BinaryWriter writer = new BinaryWriter(File.Create(fileName)))
            {
                writer.Write("RIFF"u8);
                writer.Write(36 + dataBytes);
                writer.Write("WAVE"u8);
                writer.Write("fmt "u8);
                writer.Write(16);
                writer.Write((short)1); // PCM
                writer.Write((short)1); // mono
                writer.Write(SampleRate);
                writer.Write(SampleRate * 2); // bytes per second
                writer.Write((short)2); // bytes per sample
                writer.Write((short)16); // bits per sample
                writer.Write("data"u8);
                writer.Write(dataBytes);
                for (int k = 0; k < pattern.Length; k += 2)
                {
                    int n = SampleRate * pattern[k + 1] / 1000;
                    for (int i = 0; i < n; i++)
                    {
                        double envelope = Math.Min(1.0, Math.Min(i, n - 1 - i) / (double)RampSamples);
                        writer.Write((short)(Amplitude * envelope * Math.Sin(2 * Math.PI * pattern[k] * i / SampleRate)));
                    }
                }
            }
        }
    }
}
