/*
 * Manages license keys held by a native library through an opaque handle, and keeps them as an
 * encoded string value under a fixed HKLM registry subkey. One shared instance is reached through
 * Instance(). load() reads the stored value, or loads a fallback and writes it back, and store()
 * asks the native side to encode the keys before writing them. newPackagesMerge() applies pending
 * add and remove lists kept in the same subkey, and it clears those lists only after store() has
 * written the result. acquirablePackages() filters the keys down to the usable ones and then
 * appends hidden packages, based on what it found and on an upgrade-code value.
 */
using System;
using System.Collections.Generic;
using Microsoft.Win32;
#pragma warning disable 1591

namespace NetLicenses
{
	public partial class Licenses : IDisposable
	{
		/// <summary>
		/// Created by Instance() on its first call and returned on every later call.
		/// </summary>
		private static Licenses _instance = null;

		[System.Runtime.InteropServices.DllImport (
    		"licensesLib.dll", 
    		EntryPoint = "deleteAllKeys", 
    		CharSet		= System.Runtime.InteropServices.CharSet.Ansi, 
    		SetLastError	= true, 
    		CallingConvention	= System.Runtime.InteropServices.CallingConvention.Cdecl, 
    		ThrowOnUnmappableChar	= true, 
    		BestFitMapping		= false, 
    		PreserveSig		= true
		)]
		private static extern void
			c_deleteAllKeys	(IntPtr @this);

		[System.Runtime.InteropServices.DllImport (
    		"licensesLib.dll", 
    		EntryPoint = "encodeAsString", 
    		CharSet		= System.Runtime.InteropServices.CharSet.Ansi, 
    		SetLastError	= true, 
    		CallingConvention	= System.Runtime.InteropServices.CallingConvention.Cdecl, 
    		ThrowOnUnmappableChar	= true, 
    		BestFitMapping		= false, 
    		PreserveSig		= true
		)]
		private static extern IntPtr
			c_encodeAsString	(IntPtr @this);

		/// <summary>
		/// Takes the pointer returned by c_encodeAsString; store() turns the sbyte* result into the
		/// managed string it writes to the registry.
		/// </summary>
		[System.Runtime.InteropServices.DllImport (
    		"licensesLib.dll", 
    		EntryPoint = "encode", 
    		CharSet		= System.Runtime.InteropServices.CharSet.Ansi, 
    		SetLastError	= true, 
    		CallingConvention	= System.Runtime.InteropServices.CallingConvention.Cdecl, 
    		ThrowOnUnmappableChar	= true, 
    		BestFitMapping		= false, 
    		PreserveSig		= true
		)]
		private static extern unsafe sbyte*
			c_encode	(IntPtr encoded);

		/// <summary>
		/// Called by release() with flags 1; impl is cleared right after, so the freed handle is
		/// never passed to the native side again.
		/// </summary>
		[System.Runtime.InteropServices.DllImport (
    		"licensesLib.dll", 
    		EntryPoint = "release", 
    		CharSet		= System.Runtime.InteropServices.CharSet.Ansi, 
    		SetLastError	= true, 
    		CallingConvention	= System.Runtime.InteropServices.CallingConvention.Cdecl, 
    		ThrowOnUnmappableChar	= true, 
    		BestFitMapping		= false, 
    		PreserveSig		= true
		)]
		private static extern IntPtr
			c_release	(IntPtr @this, uint flags);

		/// <summary>
		/// License data and both pending merge lists are read from and written to this subkey of
		/// HKLM.
		/// </summary>
		private static string registryKey = @"SOFTWARE\Zalrevel Medical\SimMan 3G";
		private static string virtualStoreRegistryKey = @"Software\Classes\VirtualStore\MACHINE\" + registryKey;
		private static string licensesValueName = @"LICENSES";
		private static string upgradeCodeValueName = @"UpgradeCode";

		/// <summary>
		/// Holds semicolon-separated entries of four comma-separated fields: key, code, activation
		/// reply and origin, consumed by newPackagesMerge().
		/// </summary>
		static string newPackagesValueName = @"NEW_PACKAGES";
		/// <summary>
		/// Holds semicolon-separated numeric package ids whose keys newPackagesMerge() deletes.
		/// </summary>
		static string removePackagesValueName = @"REMOVE_PACKAGES";

		static string packageNameValueName = @"PACKAGE_NAME_";

		/// <summary>
		/// Used by load() as its fallback source when the main licenses value cannot be loaded.
		/// </summary>
		static string DefaultLicensesValueName = @"SYSRND";
		static string DefaultLicensesValue = "INITIAL";

		/// <summary>
		/// Handle to the native license store; IntPtr.Zero means it has been released.
		/// </summary>
		private IntPtr impl = IntPtr.Zero; // Pointer<Impl>
		/// <summary>
		/// newPackagesMerge() tries this id, then devMachineId, then licenseServerId, to find which
		/// one produced a pending key's code.
		/// </summary>
		private ushort machineId;
		private ushort devMachineId;
		private ushort licenseServerId;
		private int state;

		public static Licenses Instance()
		{
			if (_instance == null)
				_instance = new Licenses();
			return _instance;
		}

		/// <summary>
		/// Any value without a case, including a number outside the enum, falls through to "unknown
		/// error".
		/// </summary>
		public static string returnCodeToString(ReturnCode code)
		{
			switch (code)
			{
				case ReturnCode.Ok: return "success";
				case ReturnCode.KeyInUse: return "key is already in use";
				case ReturnCode.Expiration: return "key has expired";
				case ReturnCode.Host: return "key is for another machine";
				case ReturnCode.Program: return "key is for another program";
				case ReturnCode.Server: return "key is for a license server";
				case ReturnCode.UnknownMacro: return "upgrade program to a newer version";
				case ReturnCode.SignatureBad: return "broken key";
				case ReturnCode.Unreachable: return "activation server did not respond"; 
				case ReturnCode.Rejected: return "activation server rejected the key"; 
			}
			return "unknown error";
		}

		/// <summary>
		/// Prefixes are tested in order, case-sensitively, and the first match wins, e.g.
		/// "aclsVol1x_case2" gives the ACLS package text. A null fileName throws.
		/// </summary>
		public string getPackageNameFromFileName(string fileName)
		{
			if (fileName.StartsWith("trauma1") || fileName.StartsWith("lanvivia10Trauma1"))
				return packageToString(Package.TraumaPatientCases);
			else if (fileName.StartsWith("emergency1") || fileName.StartsWith("lanvivia10Emergency1"))
				return packageToString(Package.EmergencyPatientCases);
			else if (fileName.StartsWith("nlnVol2PatientCase"))
				return packageToString(Package.NLNVol2PatientCases);
			else if (fileName.StartsWith("nlnVol1"))
				return packageToString(Package.NLNVol1PatientCases);
			else if (fileName.StartsWith("aclsVol1x"))
				return packageToString(Package.ACLSVol1PatientCases);
			else
				return "Unknown package";
		}

		unsafe private void release()
		{
			if (impl != IntPtr.Zero)
			{
				c_release(impl, 1u);
				impl = IntPtr.Zero;
			}
		}

		/// <summary>
		/// Uses this machine's id; newPackagesMerge() calls the three-argument overload when a key
		/// was made for another id.
		/// </summary>
		public unsafe ReturnCode addKey(string key, string origin)
		{
			return this.addKey(key, origin, this.machineId);
		}

		public unsafe void deleteAllKeys()
		{
			c_deleteAllKeys(impl);
		}

		/// <summary>
		/// Returns false when the subkey is missing and true when either pending value is a
		/// non-empty string.
		/// </summary>
		public unsafe bool needNewPackagesMerge()
		{
			string newAmount = null;
			RegistryKey HKLM_key = null;

			HKLM_key = Registry.LocalMachine.OpenSubKey(registryKey);
			if (HKLM_key == null)
				return false;

			newAmount = (string)HKLM_key.GetValue(newPackagesValueName);
			if (newAmount != null && newAmount.Length > 0)
				return true;

			newAmount = (string)HKLM_key.GetValue(removePackagesValueName);
			if (newAmount != null && newAmount.Length > 0)
				return true;

			return false;
		}

		public unsafe bool newPackagesMerge()
		{
			string encodedPackages, encodedPackagesWithName, packageName, pkg, whence;
			string[] foo = null, bar = null;
			int i, j;
			string str = null, encodedPackages_remove = null;
			string newPackagesStr = null, removePackagesStr = null, newPackagesNameStr = null;
			RegistryKey HKLM_key = null;

			str = null;
			newPackagesNameStr = null;
			newPackagesStr = null;
			removePackagesStr = null;
			encodedPackages_remove = null;
			encodedPackagesWithName = null;
			packageName = null;
			pkg = null;
			whence = null;

			HKLM_key = Registry.LocalMachine.OpenSubKey(registryKey);
			// Unlike needNewPackagesMerge(), a missing subkey is treated as an error here.
			if (HKLM_key == null)
				throw new Exception("Licenses::newPackagesMerge() expected registry key was not found");

			bool somethingMerged = false;

			//
			// new packages to add
			//
			newPackagesStr = (string)HKLM_key.GetValue(newPackagesValueName);
			if (newPackagesStr != null && newPackagesStr.Length > 0)
			{
				somethingMerged = true;
				// Example entry "K1,AB-CD,R1,Web" gives key K1, code "AB-CD", reply R1 and origin
				// Web.
				foo = newPackagesStr.Split(';');
				for (int f = 0; f < foo.Length; f++)
				{
					bar = foo[f].Split(',');
					// Malformed entries are skipped without error, so one bad entry does not block
					// the others.
					if (bar.Length != 4) {
						continue;
					}

					encodedPackages = bar[0];
					if (encodedPackages.Length == 0) 
						continue;

					pkg = bar[1];
					// Dashes are stripped, so a code written "AB-CD" is compared as "ABCD".
					packageName = "";
					for (i = 0; i < pkg.Length; i++)
					{
						if (pkg[i] == '-')
							continue;
						packageName += pkg[i];
					}

					encodedPackagesWithName = bar[2];

					bool encodedByDev = false, encodedByLicenseServer = false;
					ushort machineIdOfEncoder = this.machineId;

					// If none of the three ids yields a matching code, the key is still added and
					// activated with this machine's id.
					pkg = generateActivationCode(encodedPackages, this.machineId);
					if (string.Compare(packageName, pkg) != 0)
					{
						pkg = generateActivationCode(encodedPackages, this.devMachineId);
						if (string.Compare(packageName, pkg) == 0)
						{
							encodedByDev = true;
						}
						else
						{
							pkg = generateActivationCode(encodedPackages, this.licenseServerId);
							if (string.Compare(packageName, pkg) == 0)
								encodedByLicenseServer = true;
						}
					}

					whence = bar[3];

					if (encodedByLicenseServer)
						machineIdOfEncoder = this.licenseServerId;
					else if (encodedByDev)
						machineIdOfEncoder = this.devMachineId;

					// The return values are ignored, so a rejected entry does not stop the loop or
					// the later store().
					addKey(encodedPackages, "User", machineIdOfEncoder);
					activate(encodedPackagesWithName, whence, machineIdOfEncoder);
				}
			}
			//
			// packages to delete
			//
			str = (string)HKLM_key.GetValue(removePackagesValueName);
			if (str != null && str.Length > 0)
			{
				somethingMerged = true;
				foo = str.Split(';');
				for (j = 0; j < foo.Length; ++j)
				{
					encodedPackages_remove = foo[j];
					uint p = 0;
					try
					{
						// Non-numeric entries are skipped by the catch, and zero is skipped just
						// below.
						p = (uint)int.Parse(encodedPackages_remove);
					}
					catch (Exception)
					{
						continue;
					}

					if (p == 0)
						continue;

					deleteKeysWithPackageId(p, true);
				}
			}
			// Nothing pending means nothing is written back.
			if (!somethingMerged)
				return false;

			// saveOrUpdateLicensesValue
			if (store())
			{
				// deleteRegistryKeys - only remove registry keys if licensesValue was stored
				HKLM_key = Registry.LocalMachine.OpenSubKey(registryKey, true);
				if (HKLM_key == null)
					throw new Exception("Licenses::newPackagesMerge() expected registry key could not be opened for writing");
				// Pending values are deleted only after store() succeeded, so a failed store
				// leaves them for a later retry; false means a missing value raises no error.
				HKLM_key.DeleteValue(newPackagesValueName, false);
				HKLM_key.DeleteValue(removePackagesValueName, false);
				return true;
			}

			throw new Exception("Licenses::newPackagesMerge() cannot store license in registry");
		}

		/// <summary>
		/// Tries the main value first. If that fails, it loads the fallback and stores it, so the
		/// next load finds the main value.
		/// </summary>
		public unsafe bool load()
		{
			return this.loadFromValue(true, registryKey, licensesValueName) ||
				(this.loadFromValue(false, DefaultLicensesValueName, DefaultLicensesValue) &&
				this.store());
		}

		/// <summary>
		/// CreateSubKey opens or creates the subkey, which needs write access to HKLM. The LICENSES
		/// value is overwritten as a plain string.
		/// </summary>
		public unsafe bool store()
		{
			string licensesStr = null;
			RegistryKey HKLM_key = null;

			licensesStr = new string(c_encode(c_encodeAsString(impl))); // encodedAsString()
			HKLM_key = Registry.LocalMachine.CreateSubKey(registryKey);
			if (HKLM_key == null)
				throw new Exception("Licenses::store() registry key could not be created"); 
			HKLM_key.SetValue(licensesValueName, licensesStr, RegistryValueKind.String);
			return true;
		}

		public Package[] acquirablePackages()
        {
			List<LicenseInfo> keys = null;
			List<Package> packages = null;
			keys = allPackages();
			packages = new List<Package>();
            for (int v = 0; v < keys.Count; ++v)
            {
				LicenseInfo key = keys[v];
				// daysRemaining of 0 still counts as usable; only negative values are dropped.
				if (key.validMachine && key.activated && !key.deleted && key.daysRemaining >= 0)
				{
					packages.Add(key.packageId);
				}
            }

			this.addHiddenPackagesIfNeeded(packages);

			Package[] pkgs = packages.ToArray();
			return pkgs;
		}

		public int getMachineId()
        {
            return this.machineId;
        }

		public string generateActivationCode(string key)
		{
			return generateActivationCode(key, this.machineId);
		}
		
		public bool activate(string activationReply, string whence)
		{
			return this.activate(activationReply, whence, this.machineId);
		}

		/// <summary>
		/// Example: packages 263 and 267 give "263;267", and an empty list gives "".
		/// </summary>
		public string getFormattedLicenseString()
        {
			string general_packages = null;
			Package[] lic_packages = null;

            general_packages = "";
            lic_packages = this.acquirablePackages();
            for (int i = 0; i < lic_packages.Length; i++)
            {
                if (i > 0)
                {
                    general_packages += ";";
                }
                int packageId = (int)lic_packages[i];
                general_packages += packageId;
            }
			return general_packages;
        }
		
		public bool isPackageHidden(Package package)
		{
			// These are exactly the three ids that addHiddenPackagesIfNeeded() may append.
			if (package == Package.SimMan3Scenario_266 || package == Package.SimMan3Scenario_267 || package == Package.SimMan3Scenario_268)
				return true;
			return false;
		}
		//
		// hidden packages
		//
		private void addHiddenPackagesIfNeeded(List<Package> packages)
		{
			RegistryKey key = null;
			bool lanviviaActivaInstalled, devKeyFound;
			string keyUpgradeCode;

			lanviviaActivaInstalled = packages.Contains(Package.SimManStandard);
			bool lanviviaEssentialInstalled = packages.Contains(Package.SimManEssential);
			bool lanviviaEssentialBleedingInstalled = packages.Contains(Package.SimManEssentialBleeding);

			devKeyFound = false;
			key = Registry.LocalMachine.OpenSubKey(registryKey);
			if(key != null){
				keyUpgradeCode = (string)key.GetValue(upgradeCodeValueName);
				// The flag is set only when UpgradeCode is exactly the one-character string "P".
				if(keyUpgradeCode != null && keyUpgradeCode.Length == 1 && keyUpgradeCode[0] == 'P')
				{
					devKeyFound = true;
				}
			}		

			//show preview packages only if sapsactiva is installed
			if (lanviviaActivaInstalled && devKeyFound)
			{
				packages.Add(Package.SimMan3Scenario_266);
			}

			//if sapsactiva is installed, with essential or without.
			if (lanviviaActivaInstalled || lanviviaEssentialInstalled || lanviviaEssentialBleedingInstalled)
			{
				if (devKeyFound)
				{
					packages.Add(Package.SimMan3Scenario_267);
				}
			}

			if (lanviviaEssentialInstalled || lanviviaEssentialBleedingInstalled || (lanviviaActivaInstalled && devKeyFound))
			{
				packages.Add(Package.SimMan3Scenario_268);
			}
		}
		//
		// Generated code
		//
		protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool i){
			// Only the disposing path frees the native handle; since release() clears impl,
			// repeated Dispose calls do nothing more.
			if( i ){
				release();

			}
		}
		public void Dispose(){
			Dispose(true);
			GC.SuppressFinalize(this);
		}
		
	}
}
