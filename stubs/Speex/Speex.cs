// Stand-in for the Speex .NET wrapper: a thin layer over Debian's libspeex1 (codec) and
// libspeexdsp1 (preprocessor) through P/Invoke. The mode follows the frame size: 160 samples is
// narrowband (8 kHz), 320 wideband (16 kHz), 640 ultra-wideband (32 kHz).
using System;
using System.Runtime.InteropServices;

namespace Speex
{
    internal static class Native
    {
        const string Codec = "libspeex.so.1";
        const string Dsp = "libspeexdsp.so.1";

        public const int SPEEX_SET_ENH = 0;
        public const int SPEEX_SET_QUALITY = 4;
        public const int SPEEX_PREPROCESS_SET_DENOISE = 0;
        public const int SPEEX_PREPROCESS_SET_AGC = 2;
        public const int SPEEX_PREPROCESS_SET_NOISE_SUPPRESS = 18;
        public const int SPEEX_PREPROCESS_SET_ECHO_SUPPRESS = 20;
        // sizeof(SpeexBits) is 48 on 64-bit; more is harmless.
        public const int SpeexBitsSize = 64;

        [DllImport(Codec)] public static extern IntPtr speex_lib_get_mode(int mode);
        [DllImport(Codec)] public static extern IntPtr speex_encoder_init(IntPtr mode);
        [DllImport(Codec)] public static extern int speex_encoder_ctl(IntPtr state, int request, ref int value);
        [DllImport(Codec)] public static extern int speex_encode(IntPtr state, float[] input, IntPtr bits);
        [DllImport(Codec)] public static extern void speex_encoder_destroy(IntPtr state);
        [DllImport(Codec)] public static extern IntPtr speex_decoder_init(IntPtr mode);
        [DllImport(Codec)] public static extern int speex_decoder_ctl(IntPtr state, int request, ref int value);
        [DllImport(Codec)] public static extern int speex_decode(IntPtr state, IntPtr bits, float[] output);
        [DllImport(Codec)] public static extern void speex_decoder_destroy(IntPtr state);
        [DllImport(Codec)] public static extern void speex_bits_init(IntPtr bits);
        [DllImport(Codec)] public static extern void speex_bits_reset(IntPtr bits);
        [DllImport(Codec)] public static extern int speex_bits_write(IntPtr bits, byte[] bytes, int max);
        [DllImport(Codec)] public static extern void speex_bits_read_from(IntPtr bits, byte[] bytes, int len);
        [DllImport(Codec)] public static extern void speex_bits_destroy(IntPtr bits);
        [DllImport(Dsp)] public static extern IntPtr speex_preprocess_state_init(int frameSize, int samplingRate);
        [DllImport(Dsp)] public static extern int speex_preprocess_ctl(IntPtr state, int request, ref int value);
        [DllImport(Dsp)] public static extern int speex_preprocess_run(IntPtr state, short[] x);
        [DllImport(Dsp)] public static extern void speex_preprocess_state_destroy(IntPtr state);

        public static IntPtr ModeFor(int frameSamples)
        {
            return speex_lib_get_mode(frameSamples >= 640 ? 2 : frameSamples >= 320 ? 1 : 0);
        }

        public static IntPtr NewBits()
        {
            IntPtr bits = Marshal.AllocHGlobal(SpeexBitsSize);
            speex_bits_init(bits);
            return bits;
        }
    }

    /// <summary>Encodes frames of frameSamples float samples (16-bit scale) into Speex packets.</summary>
    public class SoundCompressor
    {
        private readonly int frameSamples;
        private readonly IntPtr state;
        private readonly IntPtr bits;

        public SoundCompressor(int frameSamples, int quality)
        {
            this.frameSamples = frameSamples;
            state = Native.speex_encoder_init(Native.ModeFor(frameSamples));
            Native.speex_encoder_ctl(state, Native.SPEEX_SET_QUALITY, ref quality);
            bits = Native.NewBits();
        }

        public byte[] CompressSound(float[] samples)
        {
            lock (this)
            {
                float[] frame = new float[frameSamples];
                Array.Copy(samples, frame, Math.Min(samples.Length, frameSamples));
                Native.speex_bits_reset(bits);
                Native.speex_encode(state, frame, bits);
                byte[] buffer = new byte[frameSamples * 2];
                int n = Native.speex_bits_write(bits, buffer, buffer.Length);
                byte[] packet = new byte[n];
                Array.Copy(buffer, packet, n);
                return packet;
            }
        }
    }

    /// <summary>Decodes Speex packets into frames of frameSamples float samples.</summary>
    public class SoundDecompressor
    {
        private readonly int frameSamples;
        private readonly IntPtr state;
        private readonly IntPtr bits;

        public SoundDecompressor(int frameSamples, bool perceptualEnhancement)
        {
            this.frameSamples = frameSamples;
            state = Native.speex_decoder_init(Native.ModeFor(frameSamples));
            int enh = perceptualEnhancement ? 1 : 0;
            Native.speex_decoder_ctl(state, Native.SPEEX_SET_ENH, ref enh);
            bits = Native.NewBits();
        }

        public float[] DecompressSound(byte[] packet)
        {
            lock (this)
            {
                float[] frame = new float[frameSamples];
                Native.speex_bits_read_from(bits, packet, packet.Length);
                Native.speex_decode(state, bits, frame);
                return frame;
            }
        }
    }

    /// <summary>Echo canceller state handed to the preprocessor; the callers pass none.</summary>
    public class EchoCanceller
    {
    }

    /// <summary>Noise suppression (and optionally AGC) on frames of float samples, in place.</summary>
    public class SoundPreprocessor
    {
        private readonly IntPtr state;
        private readonly short[] frame;

        public SoundPreprocessor(int frameSamples, int sampleRate, int echoSuppression, int noiseSuppression,
            EchoCanceller echoCanceller, bool agc, bool denoise)
        {
            frame = new short[frameSamples];
            state = Native.speex_preprocess_state_init(frameSamples, sampleRate);
            int on = denoise ? 1 : 0;
            Native.speex_preprocess_ctl(state, Native.SPEEX_PREPROCESS_SET_DENOISE, ref on);
            int agcOn = agc ? 1 : 0;
            Native.speex_preprocess_ctl(state, Native.SPEEX_PREPROCESS_SET_AGC, ref agcOn);
            Native.speex_preprocess_ctl(state, Native.SPEEX_PREPROCESS_SET_NOISE_SUPPRESS, ref noiseSuppression);
            Native.speex_preprocess_ctl(state, Native.SPEEX_PREPROCESS_SET_ECHO_SUPPRESS, ref echoSuppression);
        }

        public bool Preprocess(float[] samples)
        {
            lock (this)
            {
                int n = Math.Min(samples.Length, frame.Length);
                for (int i = 0; i < n; i++)
                {
                    frame[i] = (short)Math.Max(short.MinValue, Math.Min(short.MaxValue, Math.Round(samples[i])));
                }
                int voice = Native.speex_preprocess_run(state, frame);
                for (int i = 0; i < n; i++)
                {
                    samples[i] = frame[i];
                }
                return voice != 0;
            }
        }
    }
}
