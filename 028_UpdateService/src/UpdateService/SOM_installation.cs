/*
 * Treats the server software install as an update target: transferred data is an installer handed
 * to ControlNSIS, and the version is read from the DisplayVersion value of an uninstall registry
 * key under LocalMachine. StartInstall raises Program.UpdateRunning, and both EndUpdate() and
 * Disconnect clear it. InitializeUpdate, EndUpdate(crc) and GetBootLoaderVer do nothing and return
 * false or null.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using Microsoft.Win32;

namespace UpdateService {
	class SOM_installation : ActiveDevice {

		#region ActiveDevice Members
		public bool InitializeUpdate() {
			return false;
		}

		public bool EndUpdate(ushort Crc) {
			return false;
		}

		/// <summary>
		/// Only the overload without a checksum does anything here: it ends the install, clearing the
		/// flag StartInstall raises (so a reboot is accepted), and closes the installer.
		/// </summary>
		public bool EndUpdate() {
			Program.UpdateRunning = false;
			return ControlNSIS.Instance.CloseNSIS();
		}

		#region Version HB
		/// <summary>
		/// Returns the version from installing Brimenia  (LANVIVIA SOM install)
		/// </summary> 
		/// <returns></returns>
		public string GetVer() {
			//Brimenia 5.1.1.1136
			string[] ver;
			// If the key or its value is missing, the lookup yields null and this line throws a
			// NullReferenceException.
			using (RegistryKey rk = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"Software\Microsoft\Windows\CurrentVersion\Uninstall\LANVIVIA SOM install")) {
				ver = rk.GetValue("DisplayVersion").ToString().Split('.');
			}
			// Needs at least four integer parts; parsing drops leading zeros, so "5.1.01.1136"
			// becomes "Server;-;5.1.1 (Build 1136)".
			StringBuilder versionSb = new StringBuilder();
			versionSb.Append("Server;-;");
			versionSb.Append(Int32.Parse(ver[0]));
			versionSb.Append('.');
			versionSb.Append(Int32.Parse(ver[1]));
			versionSb.Append('.');
			versionSb.Append(Int32.Parse(ver[2]));
			versionSb.Append(" (Build ");
			versionSb.Append(Int32.Parse(ver[3]));
			versionSb.Append(')');
			return versionSb.ToString();
		}

		/// <summary>
		/// Same registry value, returned as its unparsed dot-separated parts.
		/// </summary>
		public string[] GetVerRaw()
		{
			//Brimenia 5.1.1.1136
			using (RegistryKey rk = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"Software\Microsoft\Windows\CurrentVersion\Uninstall\LANVIVIA SOM install")) {
				string[] ver = rk.GetValue("DisplayVersion").ToString().Split('.');
				return ver;
			}
		}


		#endregion

		public string GetBootLoaderVer() {
			return null;
		}

		public bool TransferData(byte[] data) {
			return ControlNSIS.Instance.saveInstallerTodisk(data);
		}

		public void Disconnect() {
			Program.UpdateRunning = false;
		}

		public string StartInstall() {
			Program.UpdateRunning = true;
			return ControlNSIS.Instance.startInstall();
		}

		public string StartInstall(String path) {
			Program.UpdateRunning = true;
			return ControlNSIS.Instance.startInstall(path);
		}

		public string GetProgressStatus() {
			return ControlNSIS.Instance.GetProgressStatus();
		}
		#endregion

		public static void CreateShortcut(string shortcutName, string shortcutPath, string executablePath, string arguments) {
			IWshRuntimeLibrary.WshShell shell = new IWshRuntimeLibrary.WshShellClass();

			// The link is written as shortcutName.lnk inside shortcutPath and takes icon index 0
			// of the executable.
			string link_filename = shortcutPath + Path.DirectorySeparatorChar + shortcutName + ".lnk";
			IWshRuntimeLibrary.IWshShortcut shortcut = (IWshRuntimeLibrary.IWshShortcut)shell.CreateShortcut(link_filename);
			shortcut.TargetPath = executablePath;
			shortcut.Arguments = arguments;
			shortcut.Description = shortcutName;
			shortcut.IconLocation = executablePath + ",0";
			shortcut.Save();
		}
	}
}
