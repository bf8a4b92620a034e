using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using global::VoiceConf;
using Microsoft.DirectX.DirectSound;
using VoiceConfTypes;
using Xunit;

namespace FrontEnd.Tests.VoiceConf
{
    /// <summary>
    /// Runs engine code in an app domain whose config is the engine's (VoiceConf.dll.config), as
    /// ConfigManager reads its settings when it is first used.
    /// </summary>
    public class EngineDomain : MarshalByRefObject
    {
        public static T Run<T>(Func<EngineDomain, T> body)
        {
            var setup = new AppDomainSetup
            {
                ApplicationBase = AppDomain.CurrentDomain.BaseDirectory,
                ConfigurationFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "VoiceConf.dll.config"),
            };
            AppDomain domain = AppDomain.CreateDomain("VoiceConf engine", null, setup);
            try
            {
                var engine = (EngineDomain)domain.CreateInstanceAndUnwrap(typeof(EngineDomain).Assembly.FullName, typeof(EngineDomain).FullName);
                return body(engine);
            }
            finally
            {
                AppDomain.Unload(domain);
            }
        }

        static byte[] Frame(long seq)
        {
            byte[] frame = new byte[ConfigManager.BufferSize];
            for (int i = 0; i < frame.Length; i += 2)
                BitConverter.GetBytes((short)(seq * 100)).CopyTo(frame, i);
            return frame;
        }

        /// <summary>
        /// Feeds the sequence numbers to one sender's jitter buffer, then takes 'fetch' frames out;
        /// returns the frames' sequence numbers (-1 for none) and the counters.
        /// </summary>
        public string JitterBuffer(long[] arrivals, int fetch, long[] lateArrivals)
        {
            PlaySnd player = new PlaySnd(null, null);
            SoundBuffer buffer = new SoundBuffer(player, ConfigManager.BufferAmount, "peer");
            foreach (long seq in arrivals)
                buffer.addDataToBuff(Frame(seq), ConfigManager.BufferSize, seq, "ch", SoundFormatterType.PCM_UNCOMPRESSED, false);
            List<string> played = new List<string>();
            for (int i = 0; i < fetch; i++)
            {
                byte[] data;
                string channel;
                played.Add(buffer.getDataFromBuff(out data, out channel) ? (BitConverter.ToInt16(data, 0) / 100).ToString() : "-1");
            }
            foreach (long seq in lateArrivals)
                buffer.addDataToBuff(Frame(seq), ConfigManager.BufferSize, seq, "ch", SoundFormatterType.PCM_UNCOMPRESSED, false);
            PlayStatisticsInfo s = player.getPlayStats;
            return string.Join(",", played) + " waiting=" + buffer.getWaitingChunks() + " buffering=" + buffer.getBuffering()
                + " repeated=" + s.packageRepeated + " skipped=" + s.skippedPackage + " overruns=" + s.overruns;
        }

        /// <summary>Writes samples with the WAV writer, then reads them back with the reader (Test16kHz.wav in dir).</summary>
        public string WavRoundTrip(string dir, short[] samples, int take)
        {
            Directory.SetCurrentDirectory(dir);
            WaveFormat format = new WaveFormat { Channels = 1, SamplesPerSecond = 16000, BitsPerSample = 16, BlockAlign = 2, AverageBytesPerSecond = 32000 };
            byte[] bytes = new byte[samples.Length * 2];
            Buffer.BlockCopy(samples, 0, bytes, 0, bytes.Length);
            new WavHandler().SaveWaveFile(format, bytes, "Test16kHz.wav");
            for (int i = 0; i < 50 && (!File.Exists("Test16kHz.wav") || new FileInfo("Test16kHz.wav").Length < 44 + bytes.Length); i++)
                Thread.Sleep(100);
            Thread.Sleep(100);
            WavHandler reader = new WavHandler();
            bool opened = reader.SetWavFile(16000);
            List<string> read = new List<string>();
            for (int i = 0; i < take; i++)
                read.Add(BitConverter.ToInt16(reader.GetNextBytes(2, format), 0).ToString());
            return opened + " " + string.Join(",", read) + " wrongRate=" + new WavHandler().SetWavFile(8000);
        }
    }

    public class SoundBufferTests
    {
        [Fact]
        public void FramesArePlayedInSequenceOrderWhateverOrderTheyArriveIn()
        {
            string result = EngineDomain.Run(e => e.JitterBuffer(new long[] { 12, 10, 11, 11 }, 4, new long[0]));
            // The duplicate 11 is dropped; once empty, the buffer goes back to prefetching.
            Assert.Equal("10,11,12,-1 waiting=0 buffering=True repeated=1 skipped=0 overruns=0", result);
        }

        [Fact]
        public void FramesOlderThanTheLastPlayedOneAreDropped()
        {
            string result = EngineDomain.Run(e => e.JitterBuffer(new long[] { 20, 21 }, 1, new long[] { 19, 22 }));
            Assert.Equal("20 waiting=2 buffering=False repeated=0 skipped=1 overruns=0", result);
        }

        [Fact]
        public void AFullBufferDropsItsOldestFrame()
        {
            // BufferAmount (the buffer's size) is 10 in the engine's config.
            long[] arrivals = new long[12];
            for (int i = 0; i < arrivals.Length; i++)
                arrivals[i] = 100 + i;
            string result = EngineDomain.Run(e => e.JitterBuffer(arrivals, 1, new long[0]));
            Assert.Equal("102 waiting=9 buffering=False repeated=0 skipped=0 overruns=2", result);
        }
    }

    [CollectionDefinition("Changes the working directory", DisableParallelization = true)]
    public class WorkingDirectoryCollection
    {
    }

    [Collection("Changes the working directory")]
    public class WavHandlerTests
    {
        [Fact]
        public void AWrittenWavFileIsReadBackAndLoopedByTheReader()
        {
            string dir = MonoRun.TempDir();
            string cwd = Directory.GetCurrentDirectory();
            try
            {
                short[] samples = { 100, -200, 300, -400, 500, -600 };
                string result = EngineDomain.Run(e => e.WavRoundTrip(dir, samples, 6));
                // The reader wraps to the start when less than one more read is left.
                Assert.Equal("True 100,-200,300,-400,500,100 wrongRate=False", result);
                byte[] file = File.ReadAllBytes(Path.Combine(dir, "Test16kHz.wav"));
                Assert.Equal("RIFF", System.Text.Encoding.ASCII.GetString(file, 0, 4));
                Assert.Equal(16000, BitConverter.ToInt32(file, 24));
                Assert.Equal(12, BitConverter.ToInt32(file, 40));
            }
            finally
            {
                Directory.SetCurrentDirectory(cwd);
            }
        }
    }
}
