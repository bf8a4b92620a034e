/*
 * Binds the three activation exports on top of the four common ones, so Debrief has one object to
 * create, start and finish a remote activation.
 */
using System;
using System.Runtime.InteropServices;
using System.Reflection;

namespace AVS2
{
	public class RemoteActivation : Library
	{
		/// <summary>
		/// Takes the address as an ANSI string, the activation object, a native callback pointer
		/// and two context pointers that are passed back to the callback.
		/// </summary>
		public delegate int tFn_Activation_BeginStart([MarshalAs(UnmanagedType.LPStr)] string strAddress, IntPtr pActivation, IntPtr fnCallback, IntPtr pThis, IntPtr pState);
		public delegate int tFn_Activation_CoCreate(ref IntPtr ppActivation);
		public delegate int tFn_Activation_EndStart(IntPtr pActivation, IntPtr pResult);

		[LibraryImport("Activation_CoCreate")]
		protected tFn_Activation_CoCreate _fnActivation_CoCreate;
		[LibraryImport("Activation_BeginStart")]
		protected tFn_Activation_BeginStart _fnActivation_BeginStart;
		[LibraryImport("Activation_EndStart")]
		protected tFn_Activation_EndStart _fnActivation_EndStart;

		public tFn_Activation_CoCreate Activation_CoCreate
		{
			get { return _fnActivation_CoCreate; }
		}

		public tFn_Activation_BeginStart Activation_BeginStart
		{
			get { return _fnActivation_BeginStart; }
		}

		public tFn_Activation_EndStart Activation_EndStart
		{
			get { return _fnActivation_EndStart; }
		}

		public static RemoteActivation Create(string library)
		{
			RemoteActivation callbacks = new RemoteActivation();
			// Instance and NonPublic match the protected delegate fields, including those declared
			// in Library, so one call binds all seven exports or throws.
			callbacks.Initialize(callbacks, library, BindingFlags.Instance
				| BindingFlags.NonPublic | BindingFlags.FlattenHierarchy
				);

			return callbacks;
		}
	}
}
