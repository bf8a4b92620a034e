/*
 * Loads a native library by name and fills delegate fields with its exports through reflection.
 * Initialize first loads the library into _handle. It then scans the object's fields for
 * LibraryImportAttribute and turns each named export into a delegate of the field's type. Library
 * adds four exports shared by activation modules, exposed as read-only properties.
 */
using System;
using System.Runtime.InteropServices;
using System.Reflection;
using System.ComponentModel;

namespace AVS2
{
	public class LibraryImport
	{
		/// <summary>
		/// Native module handle; zero until _LoadLibrary succeeds, and one instance loads at most
		/// one library.
		/// </summary>
		protected IntPtr _handle;

		// static import of kernel32 functions
		[DllImport("Kernel32", EntryPoint = "LoadLibrary", SetLastError = true)]
		protected static extern IntPtr LoadLibrary(string lib);
		[DllImport("Kernel32", EntryPoint = "FreeLibrary")]
		protected static extern bool FreeLibrary(IntPtr handle);

		[DllImport("Kernel32", EntryPoint = "GetProcAddress", SetLastError = true)]
		protected static extern IntPtr GetProcAddress(IntPtr handle, string name);


		protected void _LoadLibrary(string lib)
		{
			// A second load on the same instance is refused.
			if (IntPtr.Zero != _handle)
			{
				throw new InvalidOperationException();
			}

			// load the driver library
			_handle = LoadLibrary(lib);
			if (IntPtr.Zero == _handle)
			{
				// A failed load is rethrown as the exception matching the last Win32 error.
				int hr = Marshal.GetHRForLastWin32Error();
				Win32Exception e = new System.ComponentModel.Win32Exception(hr);
				Marshal.ThrowExceptionForHR(hr);
			}
		}

		protected void _LoadFunctions(object o, BindingFlags flags)
		{
			// Only fields matched by the caller's binding flags are scanned, and fields without
			// the attribute are skipped.
			FieldInfo[] fields = o.GetType().GetFields(flags);
			foreach (FieldInfo fi in fields)
			{
				// get the custom attributes
				object[] customAttributes = fi.GetCustomAttributes(typeof(LibraryImportAttribute), true);
				foreach (LibraryImportAttribute libraryImportAttribute in customAttributes)
				{
					_AssignFunction(o, fi, libraryImportAttribute.Name);
				}
			}
		}

		protected void _AssignFunction(object o, FieldInfo fi, string name)
		{
			// get the function pointer
			IntPtr ptr = GetProcAddress(_handle, name);
			// A missing export throws, so binding stops at the first name that is not found.
			if (IntPtr.Zero == ptr)
			{
				// get the error message...
				int hr = Marshal.GetHRForLastWin32Error();
				Marshal.ThrowExceptionForHR(hr);
			}

			// work out what kind of delegate it is and make one
			Delegate del = System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(ptr, fi.FieldType);
			// assign it
			fi.SetValue(o, del);
		}

		/// <summary>
		/// The library must load before the functions, because GetProcAddress needs _handle.
		/// </summary>
		protected void Initialize(object o, string lib, BindingFlags flags)
		{
			// get the module
			_LoadLibrary(lib);

			// load in the function pointers
			_LoadFunctions(o, flags);
		}

		~LibraryImport()
		{
		}
	};

	public class Library : LibraryImport
	{
		public delegate int tFn_CoAddref(IntPtr p);
		public delegate int tFn_CoRelease(IntPtr p);
		public delegate int tFn_ModuleInitialize();
		public delegate int tFn_ModuleShutdown();


		[UnmanagedFunctionPointer(CallingConvention.StdCall)]
		public delegate int tFnOnResult(IntPtr pResult);

		/// <summary>
		/// Each attribute names the export whose address becomes this field's delegate.
		/// </summary>
		[LibraryImport("CoAddref")]
		protected tFn_CoAddref _fnCoAddref;
		[LibraryImport("CoRelease")]
		protected tFn_CoRelease _fnCoRelease;
		[LibraryImport("ModuleInitialize")]
		protected tFn_ModuleInitialize _fnModuleInitialize;
		[LibraryImport("ModuleShutdown")]
		protected tFn_ModuleShutdown _fnModuleShutdown;

		public tFn_CoAddref CoAddref
		{
			get { return _fnCoAddref; }
		}

		public tFn_CoRelease CoRelease
		{
			get { return _fnCoRelease; }
		}

		public tFn_ModuleInitialize ModuleInitialize
		{
			get { return _fnModuleInitialize; }
		}

		public tFn_ModuleShutdown ModuleShutdown
		{
			get { return _fnModuleShutdown; }
		}
	}
}
