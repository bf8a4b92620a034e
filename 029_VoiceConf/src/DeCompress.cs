/*
 * Decompresses MS-ADPCM audio into a caller-chosen PCM format through the Windows Audio
 * Compression Manager. Each DeCompSound call first enumerates ACM drivers until one whose short
 * name matches codecname is found, then enumerates that driver's formats for the ADPCM tag into
 * the unmanaged buffer pwf, and takes the first reported format as the stream source. It then
 * opens the driver and a non-real-time stream from pwf to the caller's format, converts one
 * buffer, and closes everything. The static enumeration callbacks reach this object through a
 * GCHandle passed as instance data.
 */
namespace VoiceConf
{
	using System;					//For OS level stuff
	using System.IO;				//For the file streaming
	using System.Runtime.InteropServices;		//To call native functions etc
	using CompressLib;			//Compression lib for calling native functions
	using System.Windows.Forms;		//For messageboxes
	using System.Collections;		//For arraylist class
	using VoiceConfTypes;

	public class DeCompress : IDisposable
	{
		/// <summary>
		/// Set by the driver enumeration callback to the handle of the driver whose short name
		/// equals codecname; zero when no driver matched.
		/// </summary>
		private IntPtr hdriverID;
		protected string codecname;
		/// <summary>
		/// Pointer form of a GCHandle to this object, passed as the enumeration instance data so
		/// the static driver callback can write hdriverID; released in Dispose.
		/// </summary>
		private IntPtr myInstance;
		
		/// <summary>
		/// Unmanaged buffer holding the source wave format found during format enumeration;
		/// reallocated by every GetDriverFormat call and freed in Dispose.
		/// </summary>
		private IntPtr pwf;
		protected ushort wFormatTagID;
		AudioManagerNative.ACMSTREAMHEADER strhdr;
		/// <summary>
		/// Output of the latest conversion; every call replaces it with a new array.
		/// </summary>
		byte[] dstData;

		public SoundFormatterType formaterType;
		ConfigManager CM;

		/// <summary>
		/// Held in fields so the delegates stay reachable, and are not collected, while native
		/// enumeration calls them.
		/// </summary>
		AudioManagerNative.DriverEnumDelegate dEnumDel;
		AudioManagerNative.FormatEnumDelegate dFormatDel;

		public DeCompress()
		{
			CM = ConfigManager.sGet();
			hdriverID = IntPtr.Zero;
			codecname = "MS-ADPCM";
			myInstance = (IntPtr)GCHandle.Alloc(this);
			pwf = IntPtr.Zero;

			wFormatTagID = AudioManagerNative.WAVE_FORMAT_ADPCM;
			formaterType = SoundFormatterType.MS_ADPCM;
			dEnumDel = new AudioManagerNative.DriverEnumDelegate(DriverEnumProcCallback);
			dFormatDel = new AudioManagerNative.FormatEnumDelegate(FormatEnumProcCallback);
		}

		~DeCompress()
		{
			Dispose();
		}

		public void Dispose()
		{
			// Each resource is zeroed after release, so a second call, from the finalizer or from
			// user code, frees nothing twice.
			if(myInstance != IntPtr.Zero && ((GCHandle)myInstance).IsAllocated)
			{
				((GCHandle)myInstance).Free();
				myInstance = IntPtr.Zero;
			}
			if(pwf != IntPtr.Zero)
			{
				Marshal.FreeHGlobal(pwf);
				pwf = IntPtr.Zero;
			}
			
		}

		void GetCodec()
		{
			find_driver();

			// A missing driver is only logged here; hdriverID stays zero and the caller continues
			// with the format lookup.
			if(hdriverID == IntPtr.Zero)
			{
 				Console.WriteLine("DEBUG::GetCodec:Driver not found");
			}
		}

		/*
		 * Finds a particular driver amongst the ACM Drivers.
		 */
		void find_driver()
		{
			// Traverses the list of drivers with the help of the DriverEnumDelegate.
			// When the driver is met, hdriverID is set to its id.
			if(AudioManagerNative.acmDriverEnum(dEnumDel, myInstance, 0) != 0)
			{
				// Only a nonzero result from the enumeration call throws; an enumeration that ends
				// without a match returns zero and leaves hdriverID zero.
				throw new ApplicationException("DeCompress::find_driver() : Failed to find driver");
			}
		}

		/*
		 * This is the callback function registered for traversing the ACM Drivers. During the enumeration
		 * process, when the driver with the desired codec name is reached, its id is stored in hdriverID and the enumeration stops.
		*/
		private static bool DriverEnumProcCallback( IntPtr hadid, IntPtr dwInstance, Int32 fdwSupport )
		{
			AudioManagerNative.ACMDRIVERDETAILS dd = new AudioManagerNative.ACMDRIVERDETAILS();
			// cbStruct must hold the structure size before acmDriverDetails fills the structure.
			dd.cbStruct = (uint)Marshal.SizeOf(typeof(AudioManagerNative.ACMDRIVERDETAILS));

			if(AudioManagerNative.acmDriverDetails( hadid, ref dd, 0 ) != 0)
			{
				throw new ApplicationException("DeCompress::DriverEnumProcCallback :  Failed to do DriverEnumProc");
			}

			// Recovers the DeCompress object from the handle that find_driver passed as instance
			// data.
			GCHandle gch = (GCHandle)dwInstance;
			DeCompress cd = (DeCompress)gch.Target;
			// Returning false stops acmDriverEnum at the first matching driver; returning true
			// continues, and the reset means a run with no match ends with hdriverID at zero.
			if (cd.codecname == dd.szShortName)
			{
				cd.hdriverID=hadid;
				return false;
			}
			else
			{
				cd.hdriverID=IntPtr.Zero;
				return (true);
			}
		}




		/*
		 * Gets the various formats supported by the driver choosen.
		*/
		void GetFormatDetails()
		{
			GetDriverFormat(hdriverID, wFormatTagID);  //This function changes pwf global var
			if (pwf == IntPtr.Zero)
				throw new ApplicationException("DeCompress::GetFormatDetails : ERROR getting format info");
		}


		/*
		 * Gets all the Format combinations supported by the driver specified in pId.
		*/
		void GetDriverFormat(IntPtr pId, ushort fTag)
		{
			uint size = 0;
			int hdrvInst = 0;

			// Open the driver identified by pId, so as to query for various formats.
			if ((AudioManagerNative.acmDriverOpen(ref hdrvInst, pId, 0)) != 0)
			{
				throw new ApplicationException("DeCompress::GetDriverFormat : Error open Driver");
			}

			// The Size required to store format information is got using ACM_METRIC_MAX_SIZE_FORMAT identifier.
			if ((AudioManagerNative.acmMetrics(hdrvInst, AudioManagerNative.ACM_METRIC_MAX_SIZE_FORMAT, ref size)) != 0)
			{
				AudioManagerNative.acmDriverClose((IntPtr)hdrvInst, 0);
				throw new ApplicationException("DeCompress::GetDriverFormat : Could not perform acmMetric");
			}

			// If Size is less than WaveFormatEx, reassign the size.
			if (size < Marshal.SizeOf(typeof(WaveLib.WaveFormatEx))) 
				size = (uint)Marshal.SizeOf(typeof(WaveLib.WaveFormatEx));

			// Releasing the earlier buffer first means repeated calls hold only one allocation at
			// a time.
			if (pwf != IntPtr.Zero)
			{
				Marshal.FreeHGlobal(pwf);
				pwf = IntPtr.Zero;
			}
			//This pointer is freed at the Dispose of the instance.

			// Allocate the required amount of memory to enumerate the various formats supported by the driver.
			pwf = Marshal.AllocHGlobal((int)size);

			//Writes the Format Tag 
			Marshal.WriteInt16(pwf, 0, (short)(fTag));
			
			// Writes the Configuration Data
			Marshal.WriteInt16(pwf, 
				8 * Marshal.SizeOf(typeof(Int16)),
				(short) (size - Marshal.SizeOf(typeof(WaveLib.WaveFormatEx))));

			// Set up the ACMFORMATDETAILS structure, to be filled during the Enumeration process.
			AudioManagerNative.ACMFORMATDETAILS aFormatDetails = new AudioManagerNative.ACMFORMATDETAILS();
			// The buffer above starts with the format tag at offset 0, and at offset 16, after
			// eight 16-bit words, which is the cbSize position of WAVEFORMATEX, the count of bytes
			// beyond the base structure; a metric 32 bytes larger than the structure writes 32.
			// ACM needs cbStruct, pwfx, cbwfx and dwFormatTag set before it enumerates.
			aFormatDetails.cbStruct = (uint)Marshal.SizeOf(typeof(AudioManagerNative.ACMFORMATDETAILS));
			aFormatDetails.pwfx = pwf;
			aFormatDetails.cbwfx = size;
			aFormatDetails.dwFormatTag = (uint)fTag;

			// Call acmFormatEnum method with the FormatEnumDelegate
			if ((AudioManagerNative.acmFormatEnum(hdrvInst, ref aFormatDetails, 
												this.dFormatDel, 0, 65536u)) != 0)
			{
				AudioManagerNative.acmDriverClose((IntPtr)hdrvInst, 0);
				throw new ApplicationException("DeCompress::GetDriverFormat : could not perform acmFormatEnum");
			}

			// Close the driver once the enumeration is done.
			if ((AudioManagerNative.acmDriverClose((IntPtr)hdrvInst, 0)) != 0)
			{
				throw new ApplicationException("DeCompress::GetDriverFormat : could not perform acmDriverClose");
			}
		}

		/// <summary>
		/// Returning false stops the enumeration after the first format, so pwf keeps the first
		/// format the driver reports for the tag, and DeCompSound uses that format as its source.
		/// </summary>
		private static bool FormatEnumProcCallback(IntPtr hadid, IntPtr pafd, 
											uint dwInstance, uint fdwSupport)
		{

			return (false);
		}



		/// <summary>
		/// Converts srcDataSize bytes of srcData into the format given by wfDstOut. The stream is
		/// opened from pwf to the pinned wfDstOut with the non-real-time flag. Driver and format
		/// lookup are repeated on every call, and the result is a new array holding exactly the
		/// bytes the codec produced.
		/// </summary>
		public byte[] DeCompSound(WaveLib.WaveFormatEx wfDstOut, byte[] srcData, int srcDataSize)
		{
			
		   			
			int hStream = 0 ;
			int hdrvInst = 0;
			uint destBufferSize;
		
			byte[] destData = null;


			// Pinned so their addresses stay fixed while native ACM code reads them.
			GCHandle Inptr= GCHandle.Alloc(wfDstOut,GCHandleType.Pinned);
			GCHandle srcPtr= GCHandle.Alloc(srcData,GCHandleType.Pinned);
			GCHandle handle = new GCHandle();
			try
			{

			// Find and Get the details of the Driver
			GetCodec();

			// Get the various formats supported by the driver.
			GetFormatDetails();

			// Open the driver identified by hdriverId
			if ((AudioManagerNative.acmDriverOpen(ref hdrvInst, hdriverID, 0)) != 0)
			{
				throw new ApplicationException("DeCompress::ConvertSound : Failed to open driver");
			}


			// Open a stream on the driver, identifying the formats required for decompression.
			if ((AudioManagerNative.acmStreamOpen(
				ref hStream,
				hdrvInst,
				pwf,
				Inptr.AddrOfPinnedObject(),
				IntPtr.Zero,
				IntPtr.Zero,
				IntPtr.Zero,
				AudioManagerNative.ACM_STREAMOPENF_NONREALTIME
				)) != 0)
			{
				throw new ApplicationException("DeCompress::ConvertSound : Failed to open stream");
			}


			// Find the destination size for the destination buffer.
			destBufferSize = (uint)((int)(ConfigManager.BufferSize * 2));

			// The output buffer is twice ConfigManager.BufferSize; a BufferSize of 1024 gives 2048
			// bytes, the most that one conversion can write.
			if(destData == null) 
			{
				destData = new byte[ destBufferSize];
			}

			// Pinned because the stream header stores this buffer's raw address for the codec to
			// write into.
			handle = GCHandle.Alloc(destData, GCHandleType.Pinned);
			
			// Set up the ACMSTREAMHEADER structure, to be used in the various stream conversion commands.
			strhdr = new AudioManagerNative.ACMSTREAMHEADER();
			strhdr.cbStruct = (uint)Marshal.SizeOf(typeof(AudioManagerNative.ACMSTREAMHEADER));
			
			strhdr.pbSrc = srcPtr.AddrOfPinnedObject();
			// Only srcDataSize bytes go to the codec, so srcData may be longer than the payload.
			strhdr.cbSrcLength = (uint)srcDataSize;
			strhdr.pbDst = handle.AddrOfPinnedObject();	
			strhdr.cbDstLength = destBufferSize;

			// Prepare the Header
			if((AudioManagerNative.acmStreamPrepareHeader(hStream, ref strhdr, 0)) != 0)
			{
				throw new ApplicationException("DeCompress::ConvertSound : Failed to do PrepareHeader");
			}

			// Conversion runs synchronously on the prepared header; afterwards cbDstLengthUsed
			// holds the number of bytes written.
			if((AudioManagerNative.acmStreamConvert(hStream, ref strhdr, 0)) != 0)
			{
				throw new ApplicationException("DeCompress::ConvertSound : Failed to do compression");
			}

			//Convert data from unManaged memory to Managed memory.
			dstData =  new byte[strhdr.cbDstLengthUsed];
			// Copies only the used part, so the returned length is the decoded byte count rather
			// than the buffer size.
			Marshal.Copy(strhdr.pbDst, dstData, 0, (int)strhdr.cbDstLengthUsed);



			// UnPrepare Header
			if((AudioManagerNative.acmStreamUnprepareHeader(hStream, ref strhdr, 0)) != 0)
			{
				throw new ApplicationException("DeCompress::ConvertSound :ailed to do acmStreamUnprepareHeader compression");
			}

						// Close the Stream
			if((AudioManagerNative.acmStreamClose(hStream, 0)) != 0)
			{
				// The header is unprepared before its stream closes, and the stream closes before
				// its driver.
				throw new ApplicationException("DeCompress::ConvertSound : Failed to do close stream");
			}
			hStream = 0;

			// Close the driver.
			if((AudioManagerNative.acmDriverClose((IntPtr)hdrvInst, 0)) != 0)
			{
				throw new ApplicationException("DeCompress::ConvertSound : Failed to do close driver");
			}
			hdrvInst = 0;
			}
			finally
			{
			if (hStream != 0)
			{
				AudioManagerNative.acmStreamUnprepareHeader(hStream, ref strhdr, 0);
				AudioManagerNative.acmStreamClose(hStream, 0);
			}
			if (hdrvInst != 0)
			{ AudioManagerNative.acmDriverClose((IntPtr)hdrvInst, 0);}

			// Pins are released only after the codec has finished with every buffer.
			if (Inptr.IsAllocated)
			{ Inptr.Free();}
			if (srcPtr.IsAllocated)
			{ srcPtr.Free();}
			if (handle.IsAllocated)
			{ handle.Free();}
			}
			return dstData;
		}
	}
}
