/*
 * Wraps the Windows multimedia mixer API to control the master speaker line. The constructor opens
 * mixer device 0, then looks up the speaker destination line's mute and volume controls and caches
 * their IDs and the volume bounds in fields. Every later call sends those cached IDs, with the
 * shared mixer handle, to mixerGetControlDetails or mixerSetControlDetails. Values passed to
 * native code live either in pinned managed structs or in unmanaged buffers, and these are
 * released before each method returns. Raising and lowering the volume read the current level and
 * write it back shifted by a tenth of the range, clamped to the bounds.
 */
using System;
using System.Runtime.InteropServices;

namespace WaveLib.MixerLib
{
    public class Speaker : IDisposable
    {
        private IntPtr hMixer = IntPtr.Zero;           /* handle to the mixer device */
        private MIXERCAPS mxcdVolume = new MIXERCAPS();        /* volume capabilities for the mixer device */
        private string strMuteControlName;                      /* name of MUTE control*/
        private string strVolumeControlName;                    /* name of VOLUME control*/
        private uint dwMuteControlID;                         /* Mute control ID */
        private uint dwVolumeControlID;                       /* Volume control ID */
        /// <summary>
        /// Both bounds stay 0 unless GetMasterVolumeSpeakerControl succeeds, and
        /// SetMasterSpeakerVolume clamps every request into this range.
        /// </summary>
        private uint dwVolumeMin;                             /* minimum volume level */
        private uint dwVolumeMax;                             /* maximum volume level */
        /// <summary>
        /// Reflects only the last successful MuteSpeaker or UnMuteSpeaker call; it is never read
        /// from the device, so it starts false whatever the real mute state is.
        /// </summary>
        public bool isSpeakerMuted;

        /// <summary>
        /// Both lookups need hMixer, so they run only when the mixer opened; their results are not
        /// checked, so a control that is not found leaves its ID and bounds at 0.
        /// </summary>
        public Speaker()
        {
            if (InitSpeaker())
            {
                GetMasterMuteSpeakerControl();
                GetMasterVolumeSpeakerControl();
            }
        }

        #region IDisposable Members

        /// <summary>
        /// Closes the mixer handle opened by InitSpeaker, but only when opening set it to a nonzero
        /// value.
        /// </summary>
        public void Dispose()
        {
            if (hMixer != IntPtr.Zero)
            {
                MixerNative.mixerClose(hMixer);
                hMixer = IntPtr.Zero;
            }
            GC.SuppressFinalize(this);
        }

        #endregion

        /// <summary>
        /// Closes the native handle if the object is collected without Dispose having been called.
        /// </summary>
        ~Speaker()
        {
            Dispose();
        }

        /// <summary>
        /// 获取主音量最大值
        /// </summary>
        public uint getMaxVolume()
        {
            return dwVolumeMax;
        }

        /// <summary>
        /// 获取主音量最小值
        /// </summary>
        public uint getMinVolume()
        {
            return dwVolumeMin;
        }

        /// <summary>
        /// 获取主音量接口与相关信息
        /// </summary>
        private unsafe bool GetMasterVolumeSpeakerControl()
        {
            /* mixer line and controls need to be found */
            MIXERLINE mxl = new MIXERLINE();
            MIXERCONTROL mxc;
            MIXERLINECONTROLS mxlc = new MIXERLINECONTROLS();
            IntPtr pmxc = IntPtr.Zero;

            /* check if an open mixer handle exists */
            if (hMixer == IntPtr.Zero)
                return false;

            /* get dwLineID */
            mxl.cbStruct = (uint)sizeof(MIXERLINE);
            // Asking by component type makes the mixer return the speakers destination line, whose
            // dwLineID is needed to query that line's controls.
            mxl.dwComponentType = (uint)MIXERLINE_COMPONENTTYPE.DST_SPEAKERS;
            if (MixerNative.mixerGetLineInfo(hMixer, ref mxl, MixerFlags.GETLINEINFOF_COMPONENTTYPE | MixerFlags.OBJECTF_HMIXER) != MMSYSERR.NOERROR)
            {
                if (pmxc != IntPtr.Zero) Marshal.FreeHGlobal(pmxc);
                pmxc = IntPtr.Zero;
                return false;
            }

            /* get dwControlID */
            mxlc.cbStruct = (uint)sizeof(MIXERLINECONTROLS);
            // The line ID from the first call ties the control query to the speakers line.
            mxlc.dwLineID = mxl.dwLineID;
            mxlc.dwControlType = MIXERCONTROL_CONTROLTYPE.VOLUME; //VOLUME   DB类型
            // Only one control is requested, so the buffer below holds exactly one MIXERCONTROL
            // and cbmxctrl gives its size.
            mxlc.cControls = 1;
            mxlc.cbmxctrl = (uint)Marshal.SizeOf(typeof(MIXERCONTROL));
            // Allocate a buffer for the control
            pmxc = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(MIXERCONTROL)));
            // The native call writes the control description into this unmanaged buffer, which is
            // then copied into mxc and freed.
            mxlc.pamxctrl = pmxc;
            if (MixerNative.mixerGetLineControls(hMixer, ref mxlc, MixerFlags.GETLINECONTROLSF_ONEBYTYPE | MixerFlags.OBJECTF_HMIXER) != MMSYSERR.NOERROR)
            {
                if (pmxc != IntPtr.Zero) Marshal.FreeHGlobal(pmxc);
                pmxc = IntPtr.Zero;
                return false;
            }
            /* Copy the control into the destination structure */
            mxc = (MIXERCONTROL)Marshal.PtrToStructure(pmxc, typeof(MIXERCONTROL));

            /* find the VOLUME control */
            strVolumeControlName = mxc.szName;
            // These bounds drive the clamping in SetMasterSpeakerVolume and the tenth-of-range
            // step used by IncreaseMasterSpeakerVol and DecreaseMasterSpeakerVol.
            dwVolumeMin = mxc.Bounds.dwMinimum;
            dwVolumeMax = mxc.Bounds.dwMaximum;
            dwVolumeControlID = mxc.dwControlID;

            if (pmxc != IntPtr.Zero) Marshal.FreeHGlobal(pmxc);
            pmxc = IntPtr.Zero;

            return true;
        }

        /// <summary>
        /// 获取speker设置信息
        /// </summary>
        private unsafe bool GetMasterMuteSpeakerControl()
        {
            /* mixer line and controls need to be found */
            MIXERLINE mxl = new MIXERLINE();
            MIXERCONTROL mxc;
            MIXERLINECONTROLS mxlc = new MIXERLINECONTROLS();
            IntPtr pmxc = IntPtr.Zero;

            /* check if an open mixer handle exists */
            if (hMixer == IntPtr.Zero)
                return false;

            /* get dwLineID */
            mxl.cbStruct = (uint)sizeof(MIXERLINE);
            mxl.dwComponentType = (uint)MIXERLINE_COMPONENTTYPE.DST_SPEAKERS;
            if (MixerNative.mixerGetLineInfo(hMixer, ref mxl, MixerFlags.GETLINEINFOF_COMPONENTTYPE | MixerFlags.OBJECTF_HMIXER) != MMSYSERR.NOERROR)
            {
                if (pmxc != IntPtr.Zero) Marshal.FreeHGlobal(pmxc);
                pmxc = IntPtr.Zero;
                return false;
            }

            /* get dwControlID */
            mxlc.cbStruct = (uint)sizeof(MIXERLINECONTROLS);
            mxlc.dwLineID = mxl.dwLineID;
            // This is the same lookup as for volume, but by the MUTE type; only the control ID is
            // kept, because the value written later is just 0 or 1.
            mxlc.dwControlType = MIXERCONTROL_CONTROLTYPE.MUTE;
            mxlc.cControls = 1;
            mxlc.cbmxctrl = (uint)Marshal.SizeOf(typeof(MIXERCONTROL));
            // Allocate a buffer for the control
            pmxc = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(MIXERCONTROL)));
            mxlc.pamxctrl = pmxc;
            if (MixerNative.mixerGetLineControls(hMixer, ref mxlc, MixerFlags.GETLINECONTROLSF_ONEBYTYPE | MixerFlags.OBJECTF_HMIXER) != MMSYSERR.NOERROR)
            {
                if (pmxc != IntPtr.Zero) Marshal.FreeHGlobal(pmxc);
                pmxc = IntPtr.Zero;
                return false;
            }
            /* Copy the control into the destination structure */
            mxc = (MIXERCONTROL)Marshal.PtrToStructure(pmxc, typeof(MIXERCONTROL));

            /* find the MUTE control */
            strMuteControlName = mxc.szName;
            // Cached for SetMuteSpeaker, which addresses the control only by this ID.
            dwMuteControlID = mxc.dwControlID;

            if (pmxc != IntPtr.Zero) Marshal.FreeHGlobal(pmxc);

            return true;
        }

        /// <summary>
        /// 初始化speaker
        /// </summary>
        private bool InitSpeaker()
        {
            // With no mixer devices no handle is opened, and the constructor skips the control
            // lookups.
            int nummixer = MixerNative.mixerGetNumDevs();
            if (nummixer == 0)
                return false;
            else
            {
                /* get a usable mixer handle */
                if (MixerNative.mixerOpen(out hMixer, 0, IntPtr.Zero, IntPtr.Zero, 0) != MMSYSERR.NOERROR)
                    return false;
                /* get mixer capabilities */
                if (MixerNative.mixerGetDevCaps((int)hMixer, ref mxcdVolume, Marshal.SizeOf(mxcdVolume)) != MMSYSERR.NOERROR)
                    return false;
                // Success here means hMixer holds an open handle that every other method uses.
                return true;
            }
        }

        /// <summary>
        ///  设置是否静音
        /// </summary>
        /// <param name="val">1--mute  0 --unmute</param>
        private unsafe bool SetMuteSpeaker(uint val)
        {
            if (hMixer == IntPtr.Zero)
                return false;
            /* set up the structures */
            MIXERCONTROLDETAILS mxcd;
            MIXERCONTROLDETAILS_BOOLEAN mxcdm = new MIXERCONTROLDETAILS_BOOLEAN();
            mxcdm.fValue = val;                       /* mute == 1*/
            // Pinning keeps the struct at a fixed address while the native call reads it through
            // paDetails; the handle is freed on both the failure and the success path.
            GCHandle mxcdmHandel = GCHandle.Alloc(mxcdm, GCHandleType.Pinned);

            mxcd = new MIXERCONTROLDETAILS();
            mxcd.cbStruct = (uint)sizeof(MIXERCONTROLDETAILS);
            mxcd.dwControlID = dwMuteControlID;
            mxcd.cChannels = 1;
            mxcd.cMultipleItems = 0;
            mxcd.cbDetails = (uint)sizeof(MIXERCONTROLDETAILS_UNSIGNED);
            mxcd.paDetails = mxcdmHandel.AddrOfPinnedObject();

            // The mixer reads the value through paDetails and applies it to the control named by
            // dwControlID on the open mixer.
            if (MixerNative.mixerSetControlDetails(hMixer, ref mxcd, MixerFlags.OBJECTF_HMIXER) != MMSYSERR.NOERROR)
            {
                if (mxcdmHandel.IsAllocated) mxcdmHandel.Free();
                return false;
            }
            if (mxcdmHandel.IsAllocated) mxcdmHandel.Free();
            return true;
        }

        /// <summary>
        /// 将speaker静音
        /// </summary>
        public bool MuteSpeaker()
        {
            // isSpeakerMuted changes only when the native call reports success, so a failed call
            // leaves it as it was.
            if (this.SetMuteSpeaker(1))
            {
                isSpeakerMuted = true;
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 取消speaker静音
        /// </summary>
        public bool UnMuteSpeaker()
        {
            // Passes 0 to clear the mute; on failure isSpeakerMuted keeps its previous value.
            if (this.SetMuteSpeaker(0))
            {
                isSpeakerMuted = false;
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 设置speaker的主音量
        /// </summary>
        /// <param name="volume"></param>
        public unsafe bool SetMasterSpeakerVolume(uint volume)
        {
            if (hMixer == IntPtr.Zero)
                return false;
            /* check value limits */
            volume = volume > dwVolumeMax ? dwVolumeMax : volume;
            // Together with the line above, this clamps the request into the cached bounds, so
            // with bounds 0 and 65535 a request of 70000 is sent as 65535.
            volume = volume < dwVolumeMin ? dwVolumeMin : volume;
            MIXERCONTROLDETAILS_UNSIGNED mxcdu = new MIXERCONTROLDETAILS_UNSIGNED();
            /* set up the structures */
            mxcdu.dwValue = volume;
            // Pinned so that paDetails can point at the managed value during
            // mixerSetControlDetails; it is freed on both paths.
            GCHandle mxcduHandel = GCHandle.Alloc(mxcdu, GCHandleType.Pinned);

            MIXERCONTROLDETAILS mxcd = new MIXERCONTROLDETAILS();
            mxcd.cbStruct = (uint)sizeof(MIXERCONTROLDETAILS);
            mxcd.dwControlID = dwVolumeControlID;
            mxcd.cChannels = 1;                               /* set all channels */
            mxcd.cMultipleItems = 0;                          /* set single channel */
            mxcd.paDetails = mxcduHandel.AddrOfPinnedObject();
            mxcd.cbDetails = (uint)sizeof(MIXERCONTROLDETAILS_UNSIGNED);
            /* try to set the volume */
            if (MixerNative.mixerSetControlDetails(hMixer, ref mxcd, MixerFlags.OBJECTF_HMIXER) != MMSYSERR.NOERROR)
            {
                if (mxcduHandel.IsAllocated) mxcduHandel.Free();
                return false; /* might return MMSYSERR.INVALPARAM */
            }
            if (mxcduHandel.IsAllocated) mxcduHandel.Free();
            return true;
        }

        /// <summary>
        /// 获取speaker的主音量
        /// </summary>
        /// <param name="val"></param>
        public unsafe bool GetMasterSpeakerVolume(ref uint val)
        {
            IntPtr volumePtr = IntPtr.Zero;
            if (hMixer == IntPtr.Zero)
                return false;

            // This unmanaged buffer is big enough for one unsigned detail; the mixer writes the
            // current level into it, and it is freed on both the failure and the success path.
            volumePtr = Marshal.AllocHGlobal(sizeof(MIXERCONTROLDETAILS_UNSIGNED));
            MIXERCONTROLDETAILS mxcd = new MIXERCONTROLDETAILS();        /* details of a single control */
            /* get the value */
            mxcd.cbStruct = (uint)sizeof(MIXERCONTROLDETAILS);
            mxcd.dwControlID = dwVolumeControlID;
            mxcd.cChannels = 1;                         /* get all channels */
            mxcd.cMultipleItems = 0;                    /* get single channel */
            mxcd.cbDetails = (uint)sizeof(MIXERCONTROLDETAILS_UNSIGNED);
            mxcd.paDetails = volumePtr;
            // On failure val is left untouched, so callers must check the return value before
            // using it.
            if (MixerNative.mixerGetControlDetails(hMixer, ref mxcd, MixerFlags.OBJECTF_HMIXER) != MMSYSERR.NOERROR)
            {
                if (volumePtr != IntPtr.Zero) Marshal.FreeHGlobal(volumePtr);
                return false;
            }
            // Copies the level out of the native buffer before the buffer is freed below.
            MIXERCONTROLDETAILS_UNSIGNED mxcdu = (MIXERCONTROLDETAILS_UNSIGNED)Marshal.PtrToStructure(volumePtr, typeof(MIXERCONTROLDETAILS_UNSIGNED));
            val = mxcdu.dwValue;

            if (volumePtr != IntPtr.Zero)
                Marshal.FreeHGlobal(volumePtr);

            return true;
        }

        /// <summary>
        /// 增加speaker的音量
        /// </summary>
        public bool IncreaseMasterSpeakerVol()
        {
            // The step is a tenth of the range, rounded down by integer division: bounds 0 and
            // 65535 give 6553, and a range under 10 gives a step of 0, which leaves the volume
            // unchanged.
            uint delta = (dwVolumeMax - dwVolumeMin) / 10;
            uint mic_val = 0;
            // Reads the current level and writes it back one step higher; SetMasterSpeakerVolume
            // clamps the sum, so from 60000 the request of 66553 is set as 65535.
            if (GetMasterSpeakerVolume(ref mic_val))
                if (SetMasterSpeakerVolume(mic_val + delta))
                    return true;
                else
                    return false;
            else
                return false;
        }

        /// <summary>
        /// 减小speaker的音量
        /// </summary>
        public bool DecreaseMasterSpeakerVol()
        {
            // Uses the same tenth-of-range step as IncreaseMasterSpeakerVol.
            uint delta = (dwVolumeMax - dwVolumeMin) / 10;
            uint mic_val = 0;
            if (GetMasterSpeakerVolume(ref mic_val))
            {
                // Raising the value to at least delta keeps the unsigned subtraction below from
                // wrapping around: with a delta of 6553 and a current level of 3000, the level
                // becomes 6553, so the request is 0, which SetMasterSpeakerVolume then clamps up
                // to the minimum.
                mic_val = (delta > mic_val) ? delta : mic_val;
                if (SetMasterSpeakerVolume(mic_val - delta))
                    return true;
                else
                    return false;
            }
            else
                return false;
        }
    }
}
