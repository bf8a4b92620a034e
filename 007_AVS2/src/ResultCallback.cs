/*
 * Wraps a managed handler in a stdcall function pointer for native code, passing itself back as
 * the first argument so the handler can release it. Lock must be called before the pointer is
 * handed out, and Free once the call arrives.
 */
using System;
using System.Runtime.InteropServices;

namespace AVS2
{

	public class ResultCallback
	{
		public delegate int tFnCallback(ResultCallback callback, IntPtr pResult, IntPtr pThis, IntPtr pState);

		[UnmanagedFunctionPointer(CallingConvention.StdCall)]
		protected delegate int tFnResultCallback(IntPtr pResult, IntPtr pThis, IntPtr pState);

		/// <summary>
		/// Held in a field so the delegate behind FunctionPointer lives as long as this object.
		/// </summary>
		protected tFnResultCallback _umCallback;
		protected tFnCallback _callback;
		protected GCHandle _gcHandle;

		public ResultCallback(tFnCallback callback)
		{
			_callback = callback;
			_umCallback = new tFnResultCallback(_Callback);
		}

		public int _Callback(IntPtr pResult, IntPtr pThis, IntPtr pState)
		{
			return _callback(this, pResult, pThis, pState);
		}

		public IntPtr FunctionPointer
		{
			get { return Marshal.GetFunctionPointerForDelegate(_umCallback); }
		}

		public void Lock()
		{
			// Repeated calls allocate only one handle.
			if (!_gcHandle.IsAllocated)
			{
				_gcHandle = GCHandle.Alloc(this, GCHandleType.Normal);
			}
		}

		public void Free()
		{
			if (_gcHandle.IsAllocated)
			{
				_gcHandle.Free();
			}
		}
	}
}
