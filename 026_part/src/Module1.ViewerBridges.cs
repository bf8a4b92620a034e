/*
 * Static bridges let native viewer code reach LannoroManager and release unmanaged buffers.
 */
using System;
using System.Globalization;
using System.Runtime.InteropServices;
using Lannoro.Client;

internal partial class Module1 {
	internal static void SetRunningOnServer([MarshalAs(UnmanagedType.U1)] bool isRunningOnServer)
	{
		LannoroManager.IsRunningOnServer = isRunningOnServer;
	}

	internal unsafe static void FreeNetString(byte* bufferCpp)
	{
		IntPtr hglobal = new IntPtr((void*)bufferCpp);
		// The buffer must have been allocated with Marshal.AllocHGlobal or LocalAlloc.
		Marshal.FreeHGlobal(hglobal);
	}

	internal static ushort GetLicensingHardwareId()
	{
		// Only the first id is used, read as hex: "1A2B" gives 6699.
		return (ushort)int.Parse(LannoroManager.GetExternalLicensingHardwareIds()[0], NumberStyles.AllowHexSpecifier);
	}

	internal static void SyncAbort()
	{
		LannoroManager.SyncAbort();
	}
}
