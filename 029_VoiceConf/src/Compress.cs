/*
 * Compresses a buffer of 16-bit PCM audio into MS-ADPCM through the Windows Audio Compression
 * Manager in msacm32.dll. Each compressSound call runs three steps in a fixed order. First, driver
 * enumeration finds the ACM driver whose short name equals codecname and stores its id in
 * hdriverID. Next, GetDriverFormat allocates pwf and has that driver fill it with its first format
 * for wFormatTagID. Last, ConvertSound opens a stream from wfSrc to pwf, converts once and copies
 * the used output into dstData. AudioManagerNative holds the P/Invoke declarations and structure
 * layouts these steps hand to the native API.
 */
using System;
using System.Runtime.InteropServices;

using VoiceConfTypes;
using CompressLib;
using WaveLib;

namespace VoiceConf
{
    /// <summary>
    /// hdriverID, pwf, strhdr and dstData are overwritten on every compressSound call, so one
    /// instance must not run two compressions at the same time.
    /// </summary>
    internal class Compress : IDisposable
    {
        #region *** PRIVATE MEMBERS ***

        /// <summary>
        /// ACM driver id written by DriverEnumProcCallback; it stays zero when no enumerated driver
        /// matched codecname.
        /// </summary>
        private IntPtr hdriverID;
        protected string codecname;
        /// <summary>
        /// Freed in Dispose; the static enumeration callback casts it back to a GCHandle to reach
        /// this object.
        /// </summary>
        private IntPtr myInstance; // Needed for find_driver, to have a "reference" in the delegate static method.
        /// <summary>
        /// Released and reallocated on every GetDriverFormat call, and released again in Dispose.
        /// </summary>
        private IntPtr pwf;             // Output format, will be allocate at runtime (GetDriverFormat).
        protected ushort wFormatTagID;  // Output format tag.
        private WaveFormatEx wfSrc;	// The format of the sound to compress.
        private byte[] srcDataToCompress;
        private byte[] dstData;       // Compressed data.
        /// <summary>
        /// Kept as a field so the same header is passed by ref to prepare, convert and unprepare.
        /// </summary>
        private AudioManagerNative.ACMSTREAMHEADER strhdr;
        public SoundFormatterType formaterType;
        /// <summary>
        /// Held in fields so the delegates stay reachable while native code calls them during
        /// enumeration.
        /// </summary>
        private AudioManagerNative.DriverEnumDelegate dEnumDel;
        private AudioManagerNative.FormatEnumDelegate dFormatDel;
        #endregion

        #region *** CONSTUCTORS ***
        public Compress()
        {
            hdriverID = (IntPtr)0;
            codecname = "MS-ADPCM";
            // The handle value travels as dwInstance through acmDriverEnum, which is how the
            // static DriverEnumProcCallback gets back to this instance.
            myInstance = (IntPtr)GCHandle.Alloc(this);
            pwf = (IntPtr)0;
            wFormatTagID = 2; // WAVE_FORMAT_ADPCM
            wfSrc = new WaveFormatEx();
            srcDataToCompress = null;
            this.formaterType = VoiceConfTypes.SoundFormatterType.MS_ADPCM;

            // Both delegates are created once here and reused for every compression.
            dEnumDel = new AudioManagerNative.DriverEnumDelegate(DriverEnumProcCallback);
            dFormatDel = new AudioManagerNative.FormatEnumDelegate(FormatEnumProcCallback);
        }
        #endregion

        #region *** DESTRUCTORS ***
        ~Compress()
        {
            Dispose();
        }
        #endregion

		#region *** IDISPOSE MEMBERS ***

        /// <summary>
        /// pwf is set back to zero after its free, so a later GetDriverFormat or second Dispose
        /// does not release the same block twice.
        /// </summary>
        public void Dispose()
        {
            if (myInstance != (IntPtr)0 && ((GCHandle)myInstance).IsAllocated)
            {
                ((GCHandle)myInstance).Free();
                myInstance = (IntPtr)0;
            }
            GC.SuppressFinalize(this);
            if (pwf != (IntPtr)0)
            {
                Marshal.FreeHGlobal(pwf);
                pwf = (IntPtr)0;
            }
        }
        #endregion

        #region *** PUBLIC MEMBERS ***

        // Preform the compression on the sound
        public byte[] compressSound(WaveLib.WaveFormatEx wfSrcIn, byte[] sourceData, int size)
        {
            // sourceData must hold at least size bytes, because ConvertSound passes size to the
            // driver as the source length.
            wfSrc = wfSrcIn;
            srcDataToCompress = sourceData;
            // The order matters: GetFormatDetails needs hdriverID from GetCodec, and ConvertSound
            // needs both hdriverID and the format in pwf.
            GetCodec();
            GetFormatDetails();
            ConvertSound(size);
            // dstData holds only the bytes the driver reported as used, so its length is the
            // compressed size of this call.
            return dstData;
        }

        #endregion


        #region *** PRIVATE MEMBERS ***

        // Find codec, in our example code the codec is the "MS-ADPCM" defined in the constructor.
        // Will use the find_driver, exits in there was an error.
        private void GetCodec()
        {
            find_driver();
        }

        // Uses acmDriverEnum to receive the callback method DriverEnumProcCallback
        private void find_driver()
        {
            // acmDriverEnum calls DriverEnumProcCallback once per installed driver and passes
            // myInstance as dwInstance; a nonzero result means the enumeration call itself failed,
            // not that no driver matched.
            if (AudioManagerNative.acmDriverEnum(dEnumDel, myInstance, 0) != 0)
            {
                throw new ApplicationException("Compress::find_driver() : Failed to find driver");
            }
        }

        // Callback Method, to check all audio codecs in the system.
        private static bool DriverEnumProcCallback(IntPtr hadid, IntPtr dwInstance, int fdwSupport)
        {
            AudioManagerNative.ACMDRIVERDETAILS dd = new AudioManagerNative.ACMDRIVERDETAILS();
            // cbStruct must be set before the call so the API knows how much of the structure it
            // may fill.
            dd.cbStruct = (uint)Marshal.SizeOf(typeof(AudioManagerNative.ACMDRIVERDETAILS));
            if (AudioManagerNative.acmDriverDetails(hadid, ref dd, 0) != 0)
            {
                throw new ApplicationException("Compress::DriverEnumProcCallback :  Failed to do DriverEnumProc");
            }
            // dwInstance is the myInstance handle passed in find_driver; casting it back yields
            // the Compress object that started the enumeration.
            GCHandle gch = (GCHandle)dwInstance;
            Compress c = (Compress)gch.Target;
            // The match is an exact, case-sensitive string comparison on the driver's short name.
            if (c.codecname == dd.szShortName)
            {
                c.hdriverID = hadid;
                // Returning false stops the enumeration, so the first matching driver wins.
                return false;
            }
            // Cleared for every driver that does not match, so hdriverID ends as zero if none
            // matches.
            c.hdriverID = (IntPtr)0;

            return true;
        }

        // Check the details of the driver.
        private void GetFormatDetails()
        {
            GetDriverFormat(hdriverID, wFormatTagID);
            if (pwf == (IntPtr)0)
            {
                throw new ApplicationException("Compress::GetFormatDetails : ERROR getting format info");
            }
        }

        // Allocates the output format for the given format tag and lets the driver fill it in.
        private void GetDriverFormat(IntPtr pId, ushort fTag)
        {
            uint driverCBwfx = 0U;

            int DriverID = 0;
            // The driver is opened only for the format query and closed again at the end of this
            // method.
            if ((AudioManagerNative.acmDriverOpen(ref DriverID, pId, 0) != 0))
            {
                throw new System.ApplicationException("Compress::GetDriverFormat : Error open Driver");
            }
            // Asks the driver for the largest format structure it can produce, so the block
            // allocated below is big enough for any of its formats, extra bytes included.
            if ((AudioManagerNative.acmMetrics(DriverID, (uint)AudioManagerNative.ACM_METRIC_MAX_SIZE_FORMAT, ref driverCBwfx) != 0))
            {
                AudioManagerNative.acmDriverClose((IntPtr)(DriverID), 0);
                throw new System.ApplicationException("Compress::GetDriverFormat : Could not perform acmMetric");
            }
            // Never smaller than the base header, so the two writes below stay inside the block.
            if ((driverCBwfx < Marshal.SizeOf(typeof(WaveFormatEx))))
            {
                driverCBwfx = (uint)(Marshal.SizeOf(typeof(WaveFormatEx)));
            }
            // A block left over from an earlier call is released before a new one is allocated.
            if ((pwf != (IntPtr)0))
            {
                Marshal.FreeHGlobal(pwf);
                pwf = (IntPtr)0;
            }
            pwf = Marshal.AllocHGlobal((int)driverCBwfx);
            // Offset 0 of a WAVEFORMATEX is wFormatTag; with ACM_FORMATENUMF_WFORMATTAG the
            // enumeration only returns formats that carry this tag.
            Marshal.WriteInt16(pwf, 0, (Int16)fTag);
            // Offset 16 (two bytes times eight) is cbSize, set to the extra bytes beyond the base
            // header. For example, if the metric is 50 and WaveFormatEx marshals to 18 bytes,
            // cbSize becomes 32.
            Marshal.WriteInt16(pwf, ((int)(Marshal.SizeOf(typeof(Int16))) * 8), (Int16)(driverCBwfx - Marshal.SizeOf(typeof(WaveFormatEx))));
            AudioManagerNative.ACMFORMATDETAILS fd = new AudioManagerNative.ACMFORMATDETAILS();
            fd.cbStruct = (uint)(Marshal.SizeOf(typeof(AudioManagerNative.ACMFORMATDETAILS)));
            fd.pwfx = pwf;
            // cbwfx tells the driver how many bytes it may write into pwf.
            fd.cbwfx = driverCBwfx;
            fd.dwFormatTag = (uint)fTag;
            // The driver writes each matching format into pwf before calling
            // FormatEnumProcCallback. That callback stops at the first one, so pwf keeps the first
            // format enumerated for the tag.
            if ((AudioManagerNative.acmFormatEnum(DriverID, ref fd, this.dFormatDel, 0, AudioManagerNative.ACM_FORMATENUMF_WFORMATTAG) != 0))
            {
                AudioManagerNative.acmDriverClose((IntPtr)(DriverID), 0);
                throw new System.ApplicationException("Compress::GetDriverFormat : could not perform acmFormatEnum");
            }
            if ((AudioManagerNative.acmDriverClose((IntPtr)(DriverID), 0) != 0))
            {
                throw new System.ApplicationException("Compress::GetDriverFormat : could not perform acmDriverClose");
            }
        }

        // Releases the stream, driver and pinned buffers of a failed conversion.
        private void ReleaseConversion(int stream, int driver, GCHandle wfHandle, GCHandle pinnedHandle, GCHandle pinnedHandleSrc)
        {
            AudioManagerNative.acmStreamUnprepareHeader(stream, ref strhdr, 0);
            AudioManagerNative.acmStreamClose(stream, 0);
            AudioManagerNative.acmDriverClose((IntPtr)(driver), 0);
            wfHandle.Free();
            pinnedHandle.Free();
            pinnedHandleSrc.Free();
        }

        // Callback method to handle the selection
        private static bool FormatEnumProcCallback(IntPtr hadid, IntPtr pafd, uint dwInstance, uint fdwSupport)
        {
            // Returning false ends acmFormatEnum after the first format, leaving that format in
            // pwf.
            return false;
        }

        // Do the converion
        private void ConvertSound(int sz)
        {
           
            int stream = 0;
            int driver = 0;
            // The destination gets the same capacity as the source, so the compressed output of
            // one call must fit in sz bytes.
            byte[] dstAudioData = new byte[sz];

            // Inits all resources
            if ((AudioManagerNative.acmDriverOpen(ref driver, this.hdriverID, 0) != 0))
            {
                throw new ApplicationException("Compress::ConvertSound : Failed to open driver");
            }

            //Pin object in place, and get address
            System.Runtime.InteropServices.GCHandle wfHandle = System.Runtime.InteropServices.GCHandle.Alloc(wfSrc, System.Runtime.InteropServices.GCHandleType.Pinned);

			// Opens a stream from the pinned source format to the format in pwf, with no filter
			// and no callback. NONREALTIME lets the driver take as long as it needs instead of
			// requiring real-time speed.
			MMResult ret = (MMResult)AudioManagerNative.acmStreamOpen (ref stream,
																				driver,
																				wfHandle.AddrOfPinnedObject(),
																				pwf,
																				System.IntPtr.Zero,
																				System.IntPtr.Zero,
																				System.IntPtr.Zero, 
																				(uint) AudioManagerNative.ACM_STREAMOPENF_NONREALTIME);

            if (ret != MMResult.MMSYSERR_NOERROR)
            {
                AudioManagerNative.acmDriverClose((IntPtr)(driver), 0);
                wfHandle.Free();
                throw new ApplicationException("Compress::ConvertSound : Failed to open stream");
            }

            //Pin object in place, and get address (needed for unmanaged code)
            GCHandle pinnedHandle = GCHandle.Alloc(dstAudioData, GCHandleType.Pinned);
            // Both buffers stay pinned until the output has been copied, because the native side
            // works on the addresses stored in strhdr.
            GCHandle pinnedHandleSrc = GCHandle.Alloc(srcDataToCompress, GCHandleType.Pinned);

            //Set up streamer struct
            strhdr = new AudioManagerNative.ACMSTREAMHEADER();
            // cbStruct must hold the marshaled size of the header, or prepare and convert reject
            // it.
            strhdr.cbStruct = (uint)(Marshal.SizeOf(strhdr));
            strhdr.pbSrc = pinnedHandleSrc.AddrOfPinnedObject();
            // The whole sz bytes are converted in a single call, with no leftover carried to a
            // later call.
            strhdr.cbSrcLength = (uint)sz;
            strhdr.pbDst = pinnedHandle.AddrOfPinnedObject();
            strhdr.cbDstLength = (uint)sz;

            //Prepare driver for streamig conversion
            MMResult mre = (MMResult)AudioManagerNative.acmStreamPrepareHeader(stream, ref strhdr, 0);
			if (mre != MMResult.MMSYSERR_NOERROR)
			{
                ReleaseConversion(stream, driver, wfHandle, pinnedHandle, pinnedHandleSrc);
                throw new ApplicationException("Compress::ConvertSound : Failed to do PrepareHeader");
			}

            //Do conversion
            if ((AudioManagerNative.acmStreamConvert(stream, ref strhdr, 0) != 0))
            {
                ReleaseConversion(stream, driver, wfHandle, pinnedHandle, pinnedHandleSrc);
                throw new ApplicationException("Compress::ConvertSound : Failed to do compression");
            }

            //Move data from buffer 
            dstData = new byte[strhdr.cbDstLengthUsed];
            // The destination buffer is still pinned here; only the first cbDstLengthUsed bytes,
            // as set by acmStreamConvert, are valid output.
            Marshal.Copy(strhdr.pbDst, dstData, 0, (int)(strhdr.cbDstLengthUsed));

            //Unprepare buffer
            if ((AudioManagerNative.acmStreamUnprepareHeader(stream, ref strhdr, 0) != 0))
            {
                throw new ApplicationException("Compress::ConvertSound :ailed to do acmStreamUnprepareHeader compression");
            }

            //Close stream
            if ((AudioManagerNative.acmStreamClose(stream, 0) != 0))
            {
                throw new ApplicationException("Compress::ConvertSound : Failed to do close stream");
            }

            //Close driver
            if ((AudioManagerNative.acmDriverClose((IntPtr)(driver), 0) != 0))
            {
                throw new ApplicationException("Compress::ConvertSound : Failed to do close driver");
            }

            //Free buffer
            if (wfHandle.IsAllocated)
            {
                // Pins are released only after the header is unprepared and the stream and driver
                // are closed, so the native side no longer holds their addresses.
                wfHandle.Free();
            }

            //Free buffer
            if (pinnedHandle.IsAllocated)
            {
                pinnedHandle.Free();
            }

            //Free buffer
            if (pinnedHandleSrc.IsAllocated)
            {
                pinnedHandleSrc.Free();
            }

            
        }
        #endregion
    }
}    // namespace VoiceConf
namespace CompressLib
{

    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Every msacm32 function declared here returns zero on success and an MMSYSERR code otherwise,
    /// which is what the nonzero checks in Compress test.
    /// </summary>
    internal class AudioManagerNative
    {
        

        //CONST
        public const ushort WAVE_FORMAT_ADPCM = 2;
        public const int ACM_CONVERTERS = 1;
        public const int ACM_FILTERS = 2;

        public const int ACM_DRIVERADDF_NAME = 1;
        public const int ACM_METRIC_MAX_SIZE_FORMAT = 50;
        public const int ACM_FORMATENUMF_INPUT = 0x800000;
        public const int ACM_FORMATENUMF_WFORMATTAG = 0x10000;
        public const int ACM_STREAMOPENF_NONREALTIME = 0x4;


        /*--------------------------------------------------------------------------+
        |	Enum															|
        +--------------------------------------------------------------------------*/
        // DriverEnum callback
        public delegate bool DriverEnumDelegate(IntPtr hadid, IntPtr dwInstance, int fdwSupport);
        // FormatEnum callback
        public delegate bool FormatEnumDelegate(IntPtr hadid, IntPtr pafd, uint dwInstance, uint fdwSupport);

        public const string dllStr = "msacm32.dll";

        [DllImport(dllStr)]
        public static extern int acmDriverEnum(DriverEnumDelegate fnCallback, IntPtr dwInstance, int flags);

        [DllImport(dllStr)]
        public static extern int acmDriverDetails(IntPtr hadid, ref ACMDRIVERDETAILS details, uint flags);

        [DllImport(dllStr)]
        public static extern int acmDriverOpen(ref int driver, IntPtr hadid, uint flags);

        [DllImport(dllStr)]
        public static extern int acmMetrics(int driverID, uint metric, ref uint info);

        [DllImport(dllStr)]
        public static extern int acmDriverClose(IntPtr driver, uint flags);

        [DllImport(dllStr)]
        public static extern int acmFormatEnum(int driverID, ref ACMFORMATDETAILS fd, FormatEnumDelegate fnCallback, uint dwInstance, uint dwFlags);

        [DllImport(dllStr, CharSet = CharSet.Ansi)]
        public static extern int acmStreamOpen(ref int stream, int driver, IntPtr wfxSrc, IntPtr wfxDst, IntPtr wfltr, IntPtr dwCallback, IntPtr dwInstance, uint flags);

        // You can unprepare always (even if not prepared), but must always prepare before converting
        [DllImport(dllStr)]
        public static extern int acmStreamUnprepareHeader(int stream, ref ACMSTREAMHEADER hdrStream, uint flags);

        [DllImport(dllStr)]
        public static extern int acmStreamPrepareHeader(int stream, ref ACMSTREAMHEADER hdrStream, uint flags);

        [DllImport(dllStr)]
        public static extern int acmStreamConvert(int stream, ref ACMSTREAMHEADER hdrStream, uint flags);

        [DllImport(dllStr)]
        public static extern int acmStreamClose(int stream, uint flags);
      
      
        [StructLayout(LayoutKind.Sequential, Pack = 2)]
        public class ACMMETRICWAVEFILTER
        {
            public uint cbStruct;
            public uint fdwFilter;
            // WAVEFILTER
            public uint dwFilterTag;
            public uint fdwFilter2;
            public ACMFILTERDETAILS wfltr;
        }

        // Example 4-IMA-ADPCM, 1-PCM
        [StructLayout(LayoutKind.Sequential, Pack = 2)]
        public class ACMFORMATTAGDETAILS
        {
            public uint cbStruct;
            public uint dwFormatTagIndex;
            public uint dwFormatTag;
            public uint cbFormatSize;
            public uint fdwSupport;
            public uint cStandardFormats;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = ACMFORMATTAGDETAILS_FORMATTAGDESCRIPTIONS_LENGTH)]
            public char[] szFormatTag;
            public const int ACMFORMATTAGDETAILS_FORMATTAGDESCRIPTIONS_LENGTH = 48;
        }

        /// <summary>
        /// Passed by ref to acmFormatEnum; pwfx and cbwfx describe the caller's block that the
        /// driver fills with each enumerated format.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 2)]
        public struct ACMFORMATDETAILS
        {
            public uint cbStruct;
            public uint dwFormatIndex;
            public uint dwFormatTag;
            public uint fdwSupport;
            //LPWAVEFORMATEX
            public IntPtr pwfx;
            public uint cbwfx;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
            public char[] szFormat;
        }

        [StructLayout(LayoutKind.Sequential, Pack = 2)]
        public class ACMFORMATCHOOSE
        {
            public uint cbStruct;
            public uint fdwStyle;
            public IntPtr hwndOwner;
            public IntPtr pwfx;
            public uint cbwfx;
            public string pszTitle;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 80)]
            public char[] szFormatTag;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 80)]
            public char[] szFormat;
            public uint fdwEnum;
            public uint pwfxEnum;
            public IntPtr hInstance;
            public string pszTemplateName;
            public uint lCustData;
            public IntPtr pfnHook;
        }

        [StructLayout(LayoutKind.Sequential, Pack = 2)]
        public class ACMFILTERDETAILS
        {
            public uint cbStruct;
            public uint dwFilterIndex;
            public uint dwFilterTag;
            public uint fdwSupport;
            // WAVEFILTER
            public uint pwfltr;
            public uint cbwfltr;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
            public char[] szFilter;
        }

        //   STRUCTS NEEDED IN THE HELPER CLASS TO USE THE FUNCTIONS ABOVE
        //   THE FOLLOWING FUNCTIONS DESCRIBES THE EXTERNAL CODECS/CONVERTERS

        /*--------------------------------------------------------------------------+
        |	Structures													|
        +--------------------------------------------------------------------------*/
        [StructLayout(LayoutKind.Sequential, Pack = 2)]
        public struct ACMSTREAMHEADER
        {
            /// <summary>
            /// The dwReservedDriver fields are workspace for the driver and are left zero by
            /// ConvertSound.
            /// </summary>
            public uint cbStruct;
            public uint fdwStatus;
            public IntPtr dwUser;
            public IntPtr pbSrc;
            public uint cbSrcLength;
            public uint cbSrcLengthUsed;
            public uint dwSrcUser;
            public IntPtr pbDst;
            public uint cbDstLength;
            public uint cbDstLengthUsed;
            public uint dwDstUser;
            public uint dwReservedDriver1;
            public uint dwReservedDriver2;
            public uint dwReservedDriver3;
            public uint dwReservedDriver4;
            public uint dwReservedDriver5;
            public uint dwReservedDriver6;
            public uint dwReservedDriver7;
            public uint dwReservedDriver8;
            public uint dwReservedDriver9;
            public uint dwReservedDriver10;
        }

        [StructLayout(LayoutKind.Sequential, Pack = 2)]
        public struct ACMDRIVERDETAILS
        {
            public uint cbStruct;
            public uint fccType;
            public uint fccComp;
            public short wMid;
            public short wPid;
            public uint vdwACM;
            public uint vdwDriver;
            public uint fdwSupport;
            public uint cFormatTags;
            public uint cFilterTags;
            public IntPtr hicon;
            /// <summary>
            /// szShortName is the field DriverEnumProcCallback compares with codecname; it is
            /// marshaled as a fixed buffer of ACMDRIVERDETAILS_SHORTNAME_LENGTH characters.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = ACMDRIVERDETAILS_SHORTNAME_LENGTH)]
            public string szShortName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = ACMDRIVERDETAILS_LONGNAME_LENGTH)]
            public string szLongName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = ACMDRIVERDETAILS_COPYRIGHT_LENGTH)]
            public string szCopyright;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = ACMDRIVERDETAILS_LICENSING_LENGTH)]
            public string szLicensing;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = ACMDRIVERDETAILS_FEATURES_LENGTH)]
            public string szFeatures;

            public const int ACMDRIVERDETAILS_SHORTNAME_LENGTH = 32;
            public const int ACMDRIVERDETAILS_LONGNAME_LENGTH = 128;
            public const int ACMDRIVERDETAILS_LICENSING_LENGTH = 128;
            public const int ACMDRIVERDETAILS_COPYRIGHT_LENGTH = 80;
            public const int ACMDRIVERDETAILS_FEATURES_LENGTH = 512;
        }
    }

}
