// Stand-in for Managed DirectX DirectSound: the format, description and enumeration types.
// The devices are those of the virtual sound card (VirtualSoundCard.cs).
using System;
using System.Collections.Generic;

namespace Microsoft.DirectX.DirectSound
{
    public enum WaveFormatTag : short
    {
        Pcm = 1
    }

    public enum CooperativeLevel
    {
        Normal = 1,
        Priority = 2,
        WritePrimary = 4
    }

    public enum BufferPlayFlags
    {
        Default = 0,
        Looping = 1
    }

    public enum LockFlag
    {
        None = 0,
        FromWriteCursor = 1,
        EntireBuffer = 2
    }

    public struct WaveFormat
    {
        public WaveFormatTag FormatTag;
        public short Channels;
        public int SamplesPerSecond;
        public int AverageBytesPerSecond;
        public short BlockAlign;
        public short BitsPerSample;
    }

    public class BufferDescription
    {
        public bool ControlPositionNotify;
        public int BufferBytes;
        public WaveFormat Format;
        public bool GlobalFocus;
    }

    public struct CaptureEffectDescription
    {
        public Guid GuidEffectsClass;
        public Guid GuidEffectsInstance;
        public bool LocateInHardware;
        public bool LocateInSoftware;
    }

    public class CaptureBufferDescription
    {
        public int BufferBytes;
        public WaveFormat Format;
        public CaptureEffectDescription[] CaptureEffectDescription;
        public bool ControlEffects;
    }

    public struct BufferPositionNotify
    {
        public int Offset;
        public IntPtr EventNotifyHandle;
    }

    public static class DSoundHelper
    {
        public static readonly Guid CaptureEffectsClassAcousticEchoCancellation = new Guid("bf963d80-c559-11d0-8a2b-00a0c9255ac1");
        public static readonly Guid CaptureEffectsMsAcousticEchoCancellation = new Guid("cdebb919-379a-488a-8765-f53cfd36de40");
        public static readonly Guid CaptureEffectsClassNoiseSuppression = new Guid("e07f903f-62fd-4e60-8cdd-dea7236665b5");
        public static readonly Guid CaptureEffectsMsNoiseSuppression = new Guid("11c5c73b-66e9-4ba1-a0ba-e814c6eed92d");
    }

    public struct DeviceInformation
    {
        public string Description;
        public Guid DriverGuid;
        public string ModuleName;
    }

    /// <summary>The playback devices of the virtual sound card.</summary>
    public class DevicesCollection
    {
        private readonly List<DeviceInformation> devices = VirtualSoundCard.ListDevices();

        public int Count
        {
            get { return devices.Count; }
        }

        public DeviceInformation this[int index]
        {
            get { return devices[index]; }
        }
    }

    /// <summary>The capture devices of the virtual sound card (the same list as playback).</summary>
    public class CaptureDevicesCollection
    {
        private readonly List<DeviceInformation> devices = VirtualSoundCard.ListDevices();

        public int Count
        {
            get { return devices.Count; }
        }

        public DeviceInformation this[int index]
        {
            get { return devices[index]; }
        }
    }
}
