using System.Text;
using System.Runtime.InteropServices;

namespace NetworkConfig
{
	/// <summary>
	/// Wraps kernel32 computer name calls using the physical DNS host name.
	/// </summary>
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
		/// Returns false only when setting the DNS name fails; the result of the NetBIOS rename is
		/// ignored.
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
			// 260 characters is the buffer size passed in; a longer name makes the call fail and
			// the method return null.
			StringBuilder result = new StringBuilder(260);
			uint len = 260;
			ret = GetComputerNameEx(COMPUTER_NAME_FORMAT.ComputerNamePhysicalDnsHostname, result, ref len);
			name = ret ? result.ToString() : null;
			return ret;
		}
	}
}
