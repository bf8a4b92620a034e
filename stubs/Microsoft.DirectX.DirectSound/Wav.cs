// Stand-in part of the virtual sound card: the WAV file read in a loop as capture input and the
// WAV file written as playback output (16-bit PCM).
using System;
using System.IO;
using System.Text;

namespace Microsoft.DirectX.DirectSound
{
    /// <summary>Mono 16-bit samples of a WAV file, handed out in a loop in the format asked for.</summary>
    internal class WavSource
    {
        private readonly short[] samples;
        private readonly int sampleRate;
        private double position;

        public WavSource(string path)
        {
            if (path != null && File.Exists(path))
            {
                using (BinaryReader reader = new BinaryReader(File.OpenRead(path)))
                {
                    reader.ReadBytes(12);
                    int channels = 1;
                    while (reader.BaseStream.Position + 8 <= reader.BaseStream.Length)
                    {
                        string id = Encoding.ASCII.GetString(reader.ReadBytes(4));
                        int size = reader.ReadInt32();
                        if (id == "fmt ")
                        {
                            reader.ReadInt16();
                            channels = reader.ReadInt16();
                            sampleRate = reader.ReadInt32();
                            reader.ReadBytes(size - 8);
                        }
                        else if (id == "data")
                        {
                            byte[] data = reader.ReadBytes(size);
                            samples = new short[data.Length / 2 / channels];
                            for (int i = 0; i < samples.Length; i++)
                            {
                                samples[i] = BitConverter.ToInt16(data, i * 2 * channels);
                            }
                            break;
                        }
                        else
                        {
                            reader.ReadBytes(size + (size & 1));
                        }
                    }
                }
            }
            if (samples == null || samples.Length == 0)
            {
                samples = new short[1];
                sampleRate = 8000;
            }
        }

        /// <summary>count bytes of 16-bit PCM in the given format, resampled and scaled by gain.</summary>
        public byte[] Read(WaveFormat format, int count, float gain)
        {
            byte[] data = new byte[count];
            int channels = Math.Max(1, (int)format.Channels);
            double step = (double)sampleRate / Math.Max(1, format.SamplesPerSecond);
            lock (this)
            {
                for (int i = 0; i + 2 * channels <= count; i += 2 * channels)
                {
                    short s = (short)(samples[(int)position % samples.Length] * gain);
                    for (int c = 0; c < channels; c++)
                    {
                        data[i + 2 * c] = (byte)s;
                        data[i + 2 * c + 1] = (byte)(s >> 8);
                    }
                    position += step;
                    if (position >= samples.Length)
                        position -= samples.Length;
                }
            }
            return data;
        }
    }

    /// <summary>Appends played 16-bit PCM to a WAV file and keeps its header up to date.</summary>
    internal class WavSink
    {
        private readonly FileStream file;
        private WaveFormat format;
        private long dataBytes;

        public WavSink(string path)
        {
            if (path != null)
            {
                file = new FileStream(path, FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite);
                file.Write(new byte[44], 0, 44);
            }
        }

        public void Write(WaveFormat played, byte[] data, float gain)
        {
            if (file == null)
                return;
            lock (this)
            {
                if (dataBytes == 0)
                    format = played;
                if (played.SamplesPerSecond != format.SamplesPerSecond || played.Channels != format.Channels)
                    return;
                for (int i = 0; i + 1 < data.Length; i += 2)
                {
                    short s = (short)(BitConverter.ToInt16(data, i) * gain);
                    data[i] = (byte)s;
                    data[i + 1] = (byte)(s >> 8);
                }
                file.Seek(0, SeekOrigin.End);
                file.Write(data, 0, data.Length);
                dataBytes += data.Length;
            }
        }

        public void Flush()
        {
            if (file == null)
                return;
            lock (this)
            {
                MemoryStream header = new MemoryStream();
                BinaryWriter writer = new BinaryWriter(header);
                short channels = Math.Max((short)1, format.Channels);
                int rate = Math.Max(1, format.SamplesPerSecond);
                writer.Write(Encoding.ASCII.GetBytes("RIFF"));
                writer.Write((int)(36 + dataBytes));
                writer.Write(Encoding.ASCII.GetBytes("WAVEfmt "));
                writer.Write(16);
                writer.Write((short)1);
                writer.Write(channels);
                writer.Write(rate);
                writer.Write(rate * channels * 2);
                writer.Write((short)(channels * 2));
                writer.Write((short)16);
                writer.Write(Encoding.ASCII.GetBytes("data"));
                writer.Write((int)dataBytes);
                file.Seek(0, SeekOrigin.Begin);
                file.Write(header.ToArray(), 0, 44);
                file.Flush();
            }
        }
    }
}
