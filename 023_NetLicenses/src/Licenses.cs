using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;
using Microsoft.Win32;
#pragma warning disable 1591

namespace NetLicenses
{
	public partial class Licenses
	{
		[DllImport("licensesLib.dll", EntryPoint = "create", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr
			c_create	(out ushort machineId, out ushort devMachineId, out ushort licenseServerId);

		[DllImport("licensesLib.dll", EntryPoint = "decode", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
		private static extern int
			c_decode	(IntPtr @this, string value);

		[DllImport("licensesLib.dll", EntryPoint = "addKey", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
		private static extern ReturnCode
			c_addKey	(IntPtr @this, string key, string origin, ushort machineId);

		[DllImport("licensesLib.dll", EntryPoint = "activate", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
		private static extern ReturnCode
			c_activate	(IntPtr @this, string activationReply, string whence, ushort machineId);

		[DllImport("licensesLib.dll", EntryPoint = "generateActivationCode", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr
			c_generateActivationCode	(string key, ushort machineId);

		[DllImport("licensesLib.dll", EntryPoint = "keyCount", CallingConvention = CallingConvention.Cdecl)]
		private static extern int
			c_keyCount	(IntPtr @this);

		[DllImport("licensesLib.dll", EntryPoint = "keyInfo", CallingConvention = CallingConvention.Cdecl)]
		private static extern int
			c_keyInfo	(IntPtr @this, int index, out LicenseInfo info);

		[DllImport("licensesLib.dll", EntryPoint = "deleteKeysWithPackageId", CallingConvention = CallingConvention.Cdecl)]
		private static extern int
			c_deleteKeysWithPackageId	(IntPtr @this, uint packageId, bool mark);

		private Licenses()
		{
			// The native library gives the store and the ids of this machine, the dev machine
			// and the license server.
			impl = c_create(out machineId, out devMachineId, out licenseServerId);
		}

		public static Licenses get()
		{
			return Instance();
		}

		public string packageToString(Package package)
		{
			// The first name declared for a value is its main name, so second names such as
			// SimMan3Scenario_260 give the named package.
			foreach (FieldInfo field in typeof(Package).GetFields(BindingFlags.Public | BindingFlags.Static))
			{
				if ((Package)field.GetValue(null) == package)
					return field.Name;
			}
			return "Package " + (int)package;
		}

		public ReturnCode addKey(string key, string origin, ushort machineId)
		{
			return c_addKey(impl, key, origin, machineId);
		}

		public string generateActivationCode(string key, ushort machineId)
		{
			IntPtr code = c_generateActivationCode(key, machineId);
			return code == IntPtr.Zero ? "" : Marshal.PtrToStringAnsi(code);
		}

		public bool activate(string activationReply, string whence, ushort machineId)
		{
			return c_activate(impl, activationReply, whence, machineId) == ReturnCode.Ok;
		}

		public bool deleteKeysWithPackageId(uint packageId, bool mark)
		{
			return c_deleteKeysWithPackageId(impl, packageId, mark) > 0;
		}

		public bool loadFromValue(bool fromRegistry, string keyName, string valueName)
		{
			// From the registry the store is the value valueName of keyName, else valueName is
			// itself the built-in default store.
			object value = valueName;
			if (fromRegistry)
			{
				value = readValue(Registry.LocalMachine, keyName, valueName);
				if (value == null)
					value = readValue(Registry.CurrentUser, virtualStoreRegistryKey, valueName);
				if (value == null)
				{
					System.Diagnostics.Trace.TraceWarning("Licenses: no " + valueName + " value in " + keyName);
					return false;
				}
			}
			if (value is string && c_decode(impl, (string)value) != 0)
				return true;
			System.Diagnostics.Trace.TraceWarning("Licenses: the " + valueName + " value is corrupt");
			return false;
		}

		private static object readValue(RegistryKey root, string keyName, string valueName)
		{
			using (RegistryKey key = root.OpenSubKey(keyName))
				return key == null ? null : key.GetValue(valueName);
		}

		public List<LicenseInfo> allPackages()
		{
			List<LicenseInfo> keys = new List<LicenseInfo>();
			int count = c_keyCount(impl);
			for (int i = 0; i < count; i++)
			{
				LicenseInfo info;
				if (c_keyInfo(impl, i, out info) != 0)
					keys.Add(info);
			}
			return keys;
		}

		public bool isActivated(Package package)
		{
			foreach (LicenseInfo key in allPackages())
			{
				if (key.packageId == package && key.validMachine && key.activated && !key.deleted && key.daysRemaining >= 0)
					return true;
			}
			return false;
		}

		public string getLicenseKeys(Package package)
		{
			List<string> keys = new List<string>();
			foreach (LicenseInfo key in allPackages())
			{
				if (key.packageId == package && !key.deleted)
					keys.Add(key.key);
			}
			return string.Join(", ", keys);
		}
	}
}
