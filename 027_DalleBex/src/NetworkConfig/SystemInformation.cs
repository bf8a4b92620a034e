/*
 * Static helpers for machine identity and IPv4 settings. The computer name is read and set through
 * kernel32 calls. Adapter IP settings are read and written directly as values under the TCP/IP
 * interface key named by the adapter id.
 */
using System.Text;
using Microsoft.Win32;
using System.Runtime.InteropServices;

namespace NetworkConfig
{
	public class SystemInformation
	{
		enum COMPUTER_NAME_FORMAT
		{
			ComputerNameNetBIOS,
			ComputerNameDnsHostname,
			ComputerNameDnsDomain,
			ComputerNameDnsFullyQualified,
			ComputerNamePhysicalNetBIOS,
			ComputerNamePhysicalDnsHostname,
			ComputerNamePhysicalDnsDomain,
			ComputerNamePhysicalDnsFullyQualified,
			ComputerNameMax
		};

		[DllImport("kernel32.dll",
			 CharSet = CharSet.Auto,
			 SetLastError = true)]
		static extern int SetComputerNameEx(COMPUTER_NAME_FORMAT NameType, string lpComputerName);

		[DllImport("kernel32.dll",
			 CharSet = CharSet.Auto,
			 SetLastError = true)]
		static extern bool GetComputerNameEx(COMPUTER_NAME_FORMAT NameType, [Out] System.Text.StringBuilder lpBuffer,
			 ref uint lpnSize);

		[DllImport("kernel32.dll",
			 CharSet = CharSet.Auto,
			 SetLastError = true)]
		static extern int SetComputerName(string lpComputerName);

		/// <summary>
		/// Returns false if setting the physical DNS host name fails, leaving the NetBIOS name
		/// alone. The result of SetComputerName is not checked.
		/// </summary>
		public static bool SetDnsComputerName(string name)
		{
			if (SetComputerNameEx(COMPUTER_NAME_FORMAT.ComputerNamePhysicalDnsHostname, name) == 0)
				return false;

			// Also change NETBIOS name - because some services are using the NETBIOS name much later than 
			// Physical DNS name
			SetComputerName(name);
			return true;
		}

		public static bool GetDnsComputerName(out string name)
		{
			bool ret;
			// The buffer holds 260 characters; len passes that capacity in and the call updates
			// it.
			StringBuilder result = new StringBuilder(260);
			uint len = 260;
			ret = GetComputerNameEx(COMPUTER_NAME_FORMAT.ComputerNamePhysicalDnsHostname, result, ref len);
			// On failure name is null, which callers must handle.
			name = ret ? result.ToString() : null;
			return ret;
		}

		private const string InterfacesKey = @"SYSTEM\CurrentControlSet\Services\Tcpip\Parameters\Interfaces\";

		/// <summary>
		/// Reads the IPv4 settings of the adapter with the given id (its NetCfgInstanceId) from its
		/// TCP/IP interface key; false when the adapter has no such key.
		/// </summary>
		public static bool GetIPConfiguration(string adapterId, out bool useDhcp, out string ipAddress, out string subnetMask, out string defaultGateway, out string nameServer)
		{
			useDhcp = false;
			ipAddress = subnetMask = defaultGateway = nameServer = null;
			using (RegistryKey key = Registry.LocalMachine.OpenSubKey(InterfacesKey + adapterId))
			{
				if (key == null)
					return false;
				// A missing EnableDHCP counts as 0, so DHCP reads as off.
				useDhcp = System.Convert.ToInt32(key.GetValue("EnableDHCP", 0)) == 1;
				ipAddress = FirstValue(key.GetValue("IPAddress"));
				subnetMask = FirstValue(key.GetValue("SubnetMask"));
				defaultGateway = FirstValue(key.GetValue("DefaultGateway"));
				// A NameServer that is not a string reads as "".
				nameServer = (key.GetValue("NameServer", "") as string) ?? "";
				return true;
			}
		}

		/// <summary>
		/// Writes the IPv4 settings of the adapter; they apply when the adapter restarts.
		/// </summary>
		public static bool SetIPConfiguration(string adapterId, bool useDhcp, string ipAddress, string subnetMask, string defaultGateway, string nameServer)
		{
			// Creates the interface key if it is missing. Each address is stored as a one-element
			// multi-string, with null becoming "", so FirstValue reads it back unchanged. Returns
			// true whenever nothing throws.
			using (RegistryKey key = Registry.LocalMachine.CreateSubKey(InterfacesKey + adapterId))
			{
				key.SetValue("EnableDHCP", useDhcp ? 1 : 0, RegistryValueKind.DWord);
				key.SetValue("IPAddress", new string[] { ipAddress ?? "" }, RegistryValueKind.MultiString);
				key.SetValue("SubnetMask", new string[] { subnetMask ?? "" }, RegistryValueKind.MultiString);
				key.SetValue("DefaultGateway", new string[] { defaultGateway ?? "" }, RegistryValueKind.MultiString);
				key.SetValue("NameServer", nameServer ?? "");
				return true;
			}
		}

		/// <summary>
		/// Returns the first entry of a multi-string, or "" for an empty array. A plain string is
		/// returned as is, and anything else, including a missing value, gives "".
		/// </summary>
		private static string FirstValue(object value)
		{
			string[] values = value as string[];
			if (values != null)
				return values.Length > 0 ? values[0] : "";
			return value as string ?? "";
		}
	}
}
