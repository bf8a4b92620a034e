/*
 * Types shared by the engine and the conference program: attendees, GUI callbacks, codec ids,
 * connection states and the config messages exchanged over TCP (ClientServerCommInfo, read back
 * by ConfigManager's binder, which admits only this assembly).
 */
using System;

namespace VoiceConfTypes
{
    /// <summary>
    /// A member of a channel; status 1 is online.
    /// </summary>
    public class Attendee
    {
        private string name;
        private int status;
        private string type;
        private string ip;

        public Attendee(string name, int status, string type, string ip)
        {
            this.name = name;
            this.status = status;
            this.type = type;
            this.ip = ip;
        }

        public string getName() { return name; }
        public int getStatus() { return status; }
        public void setStatus(int newStatus) { status = newStatus; }
        public string getType() { return type; }
        public void setIP(string address) { ip = address; }
        public bool isOnline() { return status == 1; }
    }

    public class Delegates
    {
        public delegate void DisplayNewConnectionsCallback();
        public delegate void GUICallback();
    }

    /// <summary>
    /// Codec of a voice frame; the values are NetDataLib's FormatterType values, because frames
    /// carry them in ContentsData.mFormatterType.
    /// </summary>
    public enum SoundFormatterType : ushort
    {
        PCM_UNCOMPRESSED = 0x0100,
        MS_ADPCM = 0x0200,
        GSM_6_10 = 0x0400,
        SPEEX = 0x0800,
        atSuperHighQuality = PCM_UNCOMPRESSED,
        atStandardQuality = SPEEX,
        atLowQuality = GSM_6_10
    }
}

namespace VoiceConf
{
    public enum ConnectionStatus
    {
        CONNECTING,
        CONNECTED,
        DISCONNECTED
    }

    [Serializable]
    public enum EchoCancellerOperation
    {
        ENABLE_ECHO_CANCELLATION,
        DISABLE_ECHO_CANCELLATION,
        REPORT_ENABLE_ECHO_CANCELLATION_FAILED,
        ON = ENABLE_ECHO_CANCELLATION,
        OFF = DISABLE_ECHO_CANCELLATION
    }

    /// <summary>
    /// Manikin volume operations; the program names them by line (MIC_, SPEAKER_), the engine by
    /// manikin setting, and both names stand for one value.
    /// </summary>
    [Serializable]
    public enum VolumeOperations
    {
        manikinMicVolumeAdjust,
        manikinSpeakerVolumeAdjust,
        manikinMuteMic,
        manikinUnMuteMic,
        manikinMuteSpeaker,
        manikinUnMuteSpeaker,
        manikinNoiseReduction,
        manikinCurrentMicVolume,
        manikinCurrentSpeakerVolume,
        MIC_CHANGE = manikinMicVolumeAdjust,
        SPEAKER_CHANGE = manikinSpeakerVolumeAdjust,
        MIC_MUTE = manikinMuteMic,
        MIC_UNMUTE = manikinUnMuteMic,
        SPEAKER_MUTE = manikinMuteSpeaker,
        SPEAKER_UNMUTE = manikinUnMuteSpeaker,
        NOISE_REDUCTION_ON = manikinNoiseReduction,
        MIC_VOLUME = manikinCurrentMicVolume,
        SPEAKER_VOLUME = manikinCurrentSpeakerVolume
    }

    public static class SoundQuality
    {
        public const string HIGH = "HIGH";
        public const string NORMAL = "NORMAL";
    }

    public static class WaveParameters
    {
        /// <summary>
        /// Sample rate of capture and playback; ConfigManager changes it with the sound quality.
        /// </summary>
        public static int SAMPLESEC = ConfigManager.SampleRate;
    }

    [Serializable]
    public enum CommInfoType
    {
        echoCancellerOp,
        manikinVolume,
        soundQualitySetting
    }

    [Serializable]
    public class VolumeOpInfo
    {
        public VolumeOperations volumeSetting;
        public uint volumeLevel;
    }

    [Serializable]
    public class SoundQualityInfo
    {
        public uint sampleRate;
        public uint bufferSize;
    }

    /// <summary>
    /// One config message between instructor and manikin; infoType says which part is meant.
    /// </summary>
    [Serializable]
    public class ClientServerCommInfo
    {
        public CommInfoType infoType;
        public EchoCancellerOperation echoCancellerOperation;
        public VolumeOpInfo volumeOpInfo = new VolumeOpInfo();
        public SoundQualityInfo soundQualityInfo;

        public ClientServerCommInfo(CommInfoType type)
        {
            infoType = type;
        }
    }
    public delegate void DeviceChangedHandler(AudioDevice device);

    /// <summary>
    /// Level figures of the recorded frames since the last reset (see RecordSound).
    /// </summary>
    public class RecordingStatisticsInfo
    {
        /// <summary>95 % and 99 % of full scale (32767).</summary>
        public readonly int PERCENT95_PEEK_LEVEL = 31128;
        public readonly int PERCENT99_PEEK_LEVEL = 32439;

        public long recordedFrames;
        public long averageCounter;
        public long averageLevel;
        public long totalLevel;
        public long ninetyFivePeekCount;
        public long ninetyNinePeekCount;
        public decimal ninetyFivePeekPercent;
        public decimal ninetyNinePeekPercent;
    }
}
