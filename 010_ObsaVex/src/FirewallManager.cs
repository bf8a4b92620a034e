/*
 * Checks and repairs the firewall setup. CheckFirewall needs both a URL reservation in the
 * registry and a named netsh firewall rule, while CheckPMFirewall needs only the rule. Each repair
 * method runs a service script and throws FileNotFoundException carrying the aux misc path when
 * the script reports failure.
 */
namespace ObsaVex
{
	using System;
	using System.Diagnostics;
	using System.IO;
	using System.Linq;
	using System.Windows.Forms;
	using Microsoft.Win32;
	
	public class FirewallManager
	{
		public static bool CheckFirewall()
		{
			var regKey = @"SYSTEM\ControlSet001\services\HTTP\Parameters\UrlAclInfo";
			var key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(regKey, false);
			// A missing UrlAclInfo key counts as passing, without running netsh.
			if (key == null)
			{
				return true;
			}
			var hasUrlReservation = false;
			var hasBonjourRule = false;
			var valueNames = key.GetValueNames();
			foreach (var text in valueNames)
			{
				// A reservation is found when any value name contains the LanviviaServices URL on
				// port 15020.
				if (text.Contains("http://+:15020/LanviviaServices"))
				{
					hasUrlReservation = true;
					break;
				}
			}
			key.Close();
			var process = new Process();
			process.StartInfo.UseShellExecute = false;
			process.StartInfo.RedirectStandardOutput = true;
			process.StartInfo.CreateNoWindow = true;
			process.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
			process.StartInfo.FileName = "cmd.exe";
			process.StartInfo.Arguments = " /C netsh advfirewall firewall show rule name=\"SimSWIAx64Bonjour\"";
			process.Start();
			// netsh output is read to the end before WaitForExit, and the rule counts as present
			// when that output contains SimSWIA.
			var ruleOutput = process.StandardOutput.ReadToEnd();
			process.WaitForExit();
			process.Dispose();
			hasBonjourRule = ruleOutput.Contains("SimSWIA");
			// Both the reservation and the rule are needed for true.
			if (hasUrlReservation)
			{
				if (hasBonjourRule)
				{
					return true;
				}
			}
			return false;
		}

		public static bool CheckPMFirewall()
		{
			var process = new Process();
			process.StartInfo.UseShellExecute = false;
			process.StartInfo.RedirectStandardOutput = true;
			process.StartInfo.CreateNoWindow = true;
			process.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
			process.StartInfo.FileName = "cmd.exe";
			process.StartInfo.Arguments = " /C netsh advfirewall firewall show rule name=\"SimSWIAx64Bonjour\"";
			process.Start();
			var text = process.StandardOutput.ReadToEnd();
			process.WaitForExit();
			process.Dispose();
			if (text.Contains("SimSWIA"))
			{
				return true;
			}
			return false;
		}

		public static void RepairFirewall()
		{
			bool status = ApplicationExecuter.get().startServiceScript("service.bat", " /T=Firewall /A=Create", true);

			// A false result from startServiceScript becomes an exception; true returns normally.
			if (status == false)
			{
				throw new FileNotFoundException(FolderManager.get().getAuxMiscPath());
			}
		}

		public static void RepairPMFirewall()
		{
			bool status = ApplicationExecuter.get().startServiceScript("service_PM_Firewall.bat", " /A=Create", true);

			if (status == false)
			{
				throw new FileNotFoundException(FolderManager.get().getAuxMiscPath());
			}
		}
	}
}
