// Stand-in for WaveLib's winmm mixer API (WaveLib.MixerLib): one in-memory mixer device with a
// speaker destination line and a microphone source line, each with a volume (0..65535) and a mute
// control. The calls take and fill the same structures as winmm, so callers run unchanged.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace WaveLib.MixerLib
{
    public enum MMSYSERR
    {
        NOERROR = 0,
        ERROR = 1,
        BADDEVICEID = 2,
        INVALHANDLE = 5,
        INVALPARAM = 11
    }

    [Flags]
    public enum MixerFlags : uint
    {
        OBJECTF_HMIXER = 0x80000000,
        GETLINEINFOF_DESTINATION = 0x0,
        GETLINEINFOF_COMPONENTTYPE = 0x3,
        GETLINECONTROLSF_ONEBYTYPE = 0x2
    }

    public enum MIXERLINE_COMPONENTTYPE : uint
    {
        DST_SPEAKERS = 4,
        DST_WAVEIN = 7,
        SRC_MICROPHONE = 0x1003,
        SRC_LINE = 0x1002
    }

    public enum MIXERCONTROL_CONTROLTYPE : uint
    {
        MUTE = 0x20010002,
        VOLUME = 0x50030001
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct MIXERCAPS
    {
        public ushort wMid;
        public ushort wPid;
        public uint vDriverVersion;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string szPname;
        public uint fdwSupport;
        public uint cDestinations;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct MIXERLINE
    {
        public uint cbStruct;
        public uint dwDestination;
        public uint dwSource;
        public uint dwLineID;
        public uint fdwLine;
        public uint dwUser;
        public uint dwComponentType;
        public uint cChannels;
        public uint cConnections;
        public uint cControls;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct MIXERLINECONTROLS
    {
        public uint cbStruct;
        public uint dwLineID;
        public MIXERCONTROL_CONTROLTYPE dwControlType;
        public uint cControls;
        public uint cbmxctrl;
        public IntPtr pamxctrl;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct MIXERCONTROL_BOUNDS
    {
        public uint dwMinimum;
        public uint dwMaximum;
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct MIXERCONTROL
    {
        public uint cbStruct;
        public uint dwControlID;
        public uint dwControlType;
        public uint fdwControl;
        public uint cMultipleItems;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string szName;
        public MIXERCONTROL_BOUNDS Bounds;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct MIXERCONTROLDETAILS
    {
        public uint cbStruct;
        public uint dwControlID;
        public uint cChannels;
        public uint cMultipleItems;
        public uint cbDetails;
        public IntPtr paDetails;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct MIXERCONTROLDETAILS_BOOLEAN
    {
        public uint fValue;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct MIXERCONTROLDETAILS_UNSIGNED
    {
        public uint dwValue;
    }

    public static class MixerNative
    {
        public const uint MaxVolume = 65535;
        // Line ids: speakers 1, microphone 2; control id = line id * 16 + 1 (volume) or + 2 (mute).
        const uint SpeakerLine = 1, MicLine = 2;
        static readonly Dictionary<uint, uint> values = new Dictionary<uint, uint>
        {
            { SpeakerLine * 16 + 1, MaxVolume }, { SpeakerLine * 16 + 2, 0 },
            { MicLine * 16 + 1, MaxVolume }, { MicLine * 16 + 2, 0 }
        };
        static readonly IntPtr theMixer = (IntPtr)1;

        public static uint SpeakerVolumeControl { get { return SpeakerLine * 16 + 1; } }
        public static uint SpeakerMuteControl { get { return SpeakerLine * 16 + 2; } }
        public static uint MicVolumeControl { get { return MicLine * 16 + 1; } }
        public static uint MicMuteControl { get { return MicLine * 16 + 2; } }

        /// <summary>Current value of a control (what the sound card applies).</summary>
        public static uint GetValue(uint controlId)
        {
            lock (values) { return values[controlId]; }
        }

        public static void SetValue(uint controlId, uint value)
        {
            lock (values) { values[controlId] = value; }
        }

        public static int mixerGetNumDevs()
        {
            return 1;
        }

        public static MMSYSERR mixerOpen(out IntPtr hMixer, int uMxId, IntPtr dwCallback, IntPtr dwInstance, int fdwOpen)
        {
            hMixer = uMxId == 0 ? theMixer : IntPtr.Zero;
            return uMxId == 0 ? MMSYSERR.NOERROR : MMSYSERR.BADDEVICEID;
        }

        public static MMSYSERR mixerClose(IntPtr hMixer)
        {
            return hMixer == theMixer ? MMSYSERR.NOERROR : MMSYSERR.INVALHANDLE;
        }

        public static MMSYSERR mixerGetDevCaps(int uMxId, ref MIXERCAPS pmxcaps, int cbmxcaps)
        {
            if (uMxId != (int)theMixer && uMxId != 0)
                return MMSYSERR.BADDEVICEID;
            pmxcaps.szPname = "Virtual Mixer";
            pmxcaps.cDestinations = 2;
            return MMSYSERR.NOERROR;
        }

        public static MMSYSERR mixerGetLineInfo(IntPtr hMixer, ref MIXERLINE pmxl, MixerFlags fdwInfo)
        {
            if (hMixer != theMixer)
                return MMSYSERR.INVALHANDLE;
            switch ((MIXERLINE_COMPONENTTYPE)pmxl.dwComponentType)
            {
                case MIXERLINE_COMPONENTTYPE.DST_SPEAKERS:
                    pmxl.dwLineID = SpeakerLine;
                    break;
                case MIXERLINE_COMPONENTTYPE.SRC_MICROPHONE:
                    pmxl.dwLineID = MicLine;
                    break;
                default:
                    return MMSYSERR.INVALPARAM;
            }
            pmxl.cControls = 2;
            pmxl.cChannels = 1;
            return MMSYSERR.NOERROR;
        }

        public static MMSYSERR mixerGetLineControls(IntPtr hMixer, ref MIXERLINECONTROLS pmxlc, MixerFlags fdwControls)
        {
            if (hMixer != theMixer)
                return MMSYSERR.INVALHANDLE;
            if ((pmxlc.dwLineID != SpeakerLine && pmxlc.dwLineID != MicLine) || pmxlc.pamxctrl == IntPtr.Zero)
                return MMSYSERR.INVALPARAM;
            bool mute = pmxlc.dwControlType == MIXERCONTROL_CONTROLTYPE.MUTE;
            MIXERCONTROL control = new MIXERCONTROL();
            control.cbStruct = (uint)Marshal.SizeOf(typeof(MIXERCONTROL));
            control.dwControlID = pmxlc.dwLineID * 16 + (mute ? 2u : 1u);
            control.dwControlType = (uint)pmxlc.dwControlType;
            control.szName = mute ? "Mute" : "Volume";
            control.Bounds.dwMinimum = 0;
            control.Bounds.dwMaximum = mute ? 1 : MaxVolume;
            Marshal.StructureToPtr(control, pmxlc.pamxctrl, false);
            return MMSYSERR.NOERROR;
        }

        public static MMSYSERR mixerGetControlDetails(IntPtr hMixer, ref MIXERCONTROLDETAILS pmxcd, MixerFlags fdwDetails)
        {
            if (hMixer != theMixer)
                return MMSYSERR.INVALHANDLE;
            lock (values)
            {
                uint value;
                if (!values.TryGetValue(pmxcd.dwControlID, out value) || pmxcd.paDetails == IntPtr.Zero)
                    return MMSYSERR.INVALPARAM;
                Marshal.WriteInt32(pmxcd.paDetails, (int)value);
            }
            return MMSYSERR.NOERROR;
        }

        public static MMSYSERR mixerSetControlDetails(IntPtr hMixer, ref MIXERCONTROLDETAILS pmxcd, MixerFlags fdwDetails)
        {
            if (hMixer != theMixer)
                return MMSYSERR.INVALHANDLE;
            lock (values)
            {
                if (!values.ContainsKey(pmxcd.dwControlID) || pmxcd.paDetails == IntPtr.Zero)
                    return MMSYSERR.INVALPARAM;
                values[pmxcd.dwControlID] = (uint)Marshal.ReadInt32(pmxcd.paDetails);
            }
            return MMSYSERR.NOERROR;
        }
    }
}
