// Stand-in for WaveLib's MicPhone: the microphone line of the in-memory mixer (MixerNative),
// whose volume and mute the virtual sound card applies to what it captures.
using System;

namespace WaveLib.MixerLib
{
    public class MicPhone : IDisposable
    {
        public enum INPUT_SOURCE
        {
            MICROPHONE,
            LINE_IN
        }

        public bool isMicMuted;
        public INPUT_SOURCE inputSource = INPUT_SOURCE.MICROPHONE;

        public MicPhone()
        {
            isMicMuted = MixerNative.GetValue(MixerNative.MicMuteControl) != 0;
        }

        public bool MuteMic()
        {
            MixerNative.SetValue(MixerNative.MicMuteControl, 1);
            isMicMuted = true;
            return true;
        }

        public bool UnMuteMic()
        {
            MixerNative.SetValue(MixerNative.MicMuteControl, 0);
            isMicMuted = false;
            return true;
        }

        public bool SetMicVolume(uint volume)
        {
            MixerNative.SetValue(MixerNative.MicVolumeControl, Math.Min(volume, MixerNative.MaxVolume));
            return true;
        }

        public bool GetMicVol(ref uint volume)
        {
            volume = MixerNative.GetValue(MixerNative.MicVolumeControl);
            return true;
        }

        public bool selectInputSource(INPUT_SOURCE source)
        {
            inputSource = source;
            return true;
        }

        public void Dispose()
        {
        }
    }
}
