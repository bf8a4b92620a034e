using System;
using System.Runtime.InteropServices;

namespace NetDataLib
{
	#region Enums
	/// <summary>
	/// This is the list of possible formatter types to be used to serialize the packets that will be
	/// transmitted to or received from a given job
	/// </summary>
	[Serializable]
		public enum FormatterType
	{
		/// <summary>
		/// RAW
		/// </summary>
		RAW = 0x00,

		/// <summary>
		/// BINARY
		/// </summary>
		BINARY = 0x01,

		/// <summary>
		/// C1
		/// </summary>
		C1 = 0x02,

		/// <summary>
		/// C2
		/// </summary>
		C2 = 0x04,

		/// <summary>
		/// C3
		/// </summary>
		C3 = 0x08,

		/// <summary>
		/// SOAP
		/// </summary>
		SOAP = 0x10,

		/// <summary>
		/// XML
		/// </summary>
		XML = 0x20,

		/// <summary>
		/// COMPRESS
		/// </summary>
		ZIP = 0x40,

		/// <summary>
		/// RAW_DATAPACKET
		/// </summary>
		RAW_DATAPACKET = 0x0080,

		/// <summary>
		/// PCM_UNCOMPRESSED
		/// </summary>
		PCM_UNCOMPRESSED = 0x0100,

		/// <summary>
		/// MS_ADPCM
		/// </summary>
		MS_ADPCM = 0x0200,

		/// <summary>
		/// GSM_6_10
		/// </summary>
		GSM_6_10 = 0x0400,

		/// <summary>
		/// SPEEX
		/// </summary>
		SPEEX = 0x0800,

		/// <summary>
		/// PCM16 (voice service: 16-bit PCM)
		/// </summary>
		PCM16 = 0x1000,

		/// <summary>
		/// PCM8 (voice service: 8-bit PCM)
		/// </summary>
		PCM8 = 0x2000,

		/// <summary>
		/// UNDEFINED (a job that carries any formatter)
		/// </summary>
		UNDEFINED = 0x4000,
	}

	/// <summary>
	/// This is the list of possible kinds of data that can be send via a job
	/// </summary>
	[Serializable]
		public enum ContentsType
	{
		/// <summary>
		/// ALIVEDATA
		/// </summary>
		ALIVEDATA = 0x0001,

		/// <summary>
		/// PAR
		/// </summary>
		PAR = 0x0002,

		/// <summary>
		/// RPC
		/// </summary>
		RPC = 0x0004,

		/// <summary>
		/// FILE_TEXT
		/// </summary>
		FILE_TEXT = 0x0008,

		/// <summary>
		/// FILE_BIN
		/// </summary>
		FILE_BIN = 0x0010,

		/// <summary>
		/// MULTIMEDIA
		/// </summary>
		MULTIMEDIA = 0x0020,

		/// <summary>
		/// EXCEPTION
		/// </summary>
		EXCEPTION = 0x0040,

		/// <summary>
		/// APP_ERROR
		/// </summary>
		APP_ERROR = 0x0080,

		/// <summary>
		/// SOUND_DATA (voice conference frames and status; MULTIMEDIA's bit)
		/// </summary>
		SOUND_DATA = MULTIMEDIA,

		/// <summary>
		/// CT_BIN_BUFFER (a binary buffer; the voice conference's config commands)
		/// </summary>
		CT_BIN_BUFFER = 0x0100,

		/// <summary>
		/// CONFIG_COMMAND (the name the voice conference dispatches CT_BIN_BUFFER under)
		/// </summary>
		CONFIG_COMMAND = CT_BIN_BUFFER,

	}

	
	/// <summary>
	/// LayoutKind
	/// </summary>
	[Serializable]
		public enum LayoutKind
	{
		/// <summary>
		/// OBJECTS
		/// </summary>
		OBJECTS = 0x00,

		/// <summary>
		/// KV
		/// </summary>
		KV = 0x01,

		/// <summary>
		/// SEQUENTIAL
		/// </summary>
		SEQUENTIAL = 0x02,

		/// <summary>
		/// STREAM
		/// </summary>
		STREAM = 0x04,

		/// <summary>
		/// NoArguments (a single binary buffer)
		/// </summary>
		NoArguments = 0x08,

		/// <summary>
		/// LK_FU (a single binary buffer of a config command)
		/// </summary>
		LK_FU = 0x10,
	}

	/// <summary>
	/// ClientType
	/// </summary>
	[Serializable]
	public enum ClientType
	{
		/// <summary>
		/// InstructorApplication
		/// </summary>
		InstructorApplication = 0x00,
		/// <summary>
		/// PatientMonitorApplication
		/// </summary>
		PatientMonitorApplication = 0x01,
		/// <summary>
		/// SDKBaseboardTestApplication
		/// </summary>
		SDKBaseboardTestApplication = 0x02, // App is not a genuine game, it is a test application for the SDK
		/// <summary>
		/// SDKApplication
		/// </summary>
		SDKApplication = 0x03, // App built using the SDK or has an SDK connection
	}

	/// <summary>
	/// TripleBool
	/// </summary>
	public enum TripleBool
	{
		/// <summary>
		/// NotUsed
		/// </summary>
		NotUsed = -1,
		/// <summary>
		/// False
		/// </summary>
		False = 0,
		/// <summary>
		/// True
		/// </summary>
		True = 1,
	}
	#endregion
}
