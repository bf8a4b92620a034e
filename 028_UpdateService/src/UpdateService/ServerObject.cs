using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Reflection;
using System.Text;
using System.Xml;
using Microsoft.Win32;
using NetworkConfig;

namespace UpdateService
{
    /// <summary>
    /// The remoting object "UpdateService" that update clients (006) and the connection manager
    /// (018/019) call: select a module (board, SOM, .NET), read its versions and update it, the
    /// write filter and reboots, the network configuration and Wi-Fi channel, scripts and the
    /// legacy installation. Every operation clears abortedOperations first; abortAllOperations
    /// sets it, which ends the waits of a running operation.
    /// </summary>
    public class ServerObject : MarshalByRefObject
    {
        private const string UninstallKey = @"Software\Microsoft\Windows\CurrentVersion\Uninstall\";
        private const string ServiceKey = @"Software\Zalrevel Medical\UpdateService";

        public static volatile bool abortedOperations = false;

        private static readonly ChangeChannelState changeChannelState = new ChangeChannelState();
        private static bool commitOnReboot = false;

        private readonly IPAddress m_BaseBoardIP;
        private readonly int m_MainPort;
        private readonly int m_ServicePort;
        private readonly int m_BootPort;

        private ActiveDevice m_ActiveDevice;
        private string m_ModuleName;
        private string m_LastError;
        private byte[] m_QualityTestData = new byte[0];

        public ServerObject()
        {
            m_BaseBoardIP = IPAddress.Parse(ConfigurationManager.AppSettings.Get("BaseBoardIP"));
            m_MainPort = Int32.Parse(ConfigurationManager.AppSettings.Get("BaseBoardMainPort"));
            m_ServicePort = Int32.Parse(ConfigurationManager.AppSettings.Get("BaseBoardServicePort"));
            m_BootPort = Int32.Parse(ConfigurationManager.AppSettings.Get("BaseBoardBootPort"));
        }

        /// <summary>
        /// Lives as long as the service.
        /// </summary>
        public override object InitializeLifetimeService()
        {
            return null;
        }

        public string getLastError
        {
            get { return m_LastError; }
        }

        public string getMyVersion()
        {
            return Assembly.GetExecutingAssembly().GetName().Version.ToString();
        }

        /// <summary>
        /// Kills the simulator server application, so the baseboard's main port is free.
        /// </summary>
        public static void killServerApp()
        {
            foreach (Process p in Process.GetProcessesByName("ri_app"))
            {
                try
                {
                    p.Kill();
                    p.WaitForExit(5000);
                }
                catch (Exception)
                {
                }
            }
        }

        #region Modules

        /// <summary>
        /// Chooses the module the next calls work on: Baseboard, Headboard, Legboard, DrugEvent,
        /// ValveControl (through the baseboard), SOM or DotNet (installers). Compressorboard and
        /// Pulseboard have no device here and answer "not available".
        /// </summary>
        public bool SelectModule(string moduleName)
        {
            abortedOperations = false;
            Disconnect();
            m_ModuleName = moduleName;
            m_ActiveDevice = null;
            try
            {
                switch (moduleName)
                {
                    case "Baseboard":
                        MainBoard board = new MainBoard(m_BaseBoardIP, m_MainPort, m_ServicePort, m_BootPort);
                        m_ActiveDevice = board;
                        return board.ConnectedTo != null;
                    case "Headboard":
                        m_ActiveDevice = new NodeDevice(ActiveModule.Headboard, m_BaseBoardIP, m_ServicePort);
                        break;
                    case "Legboard":
                        m_ActiveDevice = new NodeDevice(ActiveModule.LegBoard, m_BaseBoardIP, m_ServicePort);
                        break;
                    case "DrugEvent":
                        m_ActiveDevice = new NodeDevice(ActiveModule.DrugEvent, m_BaseBoardIP, m_ServicePort);
                        break;
                    case "ValveControl":
                        m_ActiveDevice = new NodeDevice(ActiveModule.ValveControl, m_BaseBoardIP, m_ServicePort);
                        break;
                    case "SOM":
                    case "DotNet":
                        m_ActiveDevice = new SOM_installation();
                        break;
                    default:
                        m_LastError = moduleName + " is not available";
                        return false;
                }
                return true;
            }
            catch (Exception e)
            {
                m_LastError = e.Message;
                return false;
            }
        }

        /// <summary>
        /// "name;bootloader;version (Build n)[;batteries]"; null on failure (see getLastError).
        /// </summary>
        public string GetVer()
        {
            abortedOperations = false;
            if (m_ActiveDevice == null)
                return m_ModuleName + ";N/A;N/A";
            try
            {
                return m_ActiveDevice.GetVer();
            }
            catch (Exception e)
            {
                m_LastError = e.Message;
                return null;
            }
        }

        public string GetBootLoaderVer()
        {
            abortedOperations = false;
            return Call(() => m_ActiveDevice.GetBootLoaderVer(), null);
        }

        public bool InitializeUpdate()
        {
            abortedOperations = false;
            return Call(() => m_ActiveDevice.InitializeUpdate(), false);
        }

        public bool TransferData(byte[] data)
        {
            abortedOperations = false;
            return Call(() => m_ActiveDevice.TransferData(data), false);
        }

        public bool EndUpdate()
        {
            abortedOperations = false;
            return Call(() => m_ActiveDevice.EndUpdate(), false);
        }

        public bool EndUpdate(ushort crc)
        {
            abortedOperations = false;
            return Call(() => m_ActiveDevice.EndUpdate(crc), false);
        }

        public string GetProgressStatus()
        {
            return Call(() => m_ActiveDevice.GetProgressStatus(), null);
        }

        public void SetBaseboardFileSize(long size)
        {
            MainBoard board = m_ActiveDevice as MainBoard;
            if (board != null)
                board.setFileSize(size);
        }

        public void rebootBaseBoard()
        {
            abortedOperations = false;
            MainBoard board = m_ActiveDevice as MainBoard;
            if (board != null)
                board.Reboot();
        }

        public void Disconnect()
        {
            if (m_ActiveDevice != null)
                Call(() => { m_ActiveDevice.Disconnect(); return true; }, false);
        }

        public void abortAllOperations()
        {
            abortedOperations = true;
            BaseboardClient.Instance.Disconnect();
        }

        private T Call<T>(Func<T> operation, T failed)
        {
            if (m_ActiveDevice == null)
            {
                m_LastError = "No module selected";
                return failed;
            }
            try
            {
                return operation();
            }
            catch (Exception e)
            {
                m_LastError = e.Message;
                return failed;
            }
        }

        #endregion

        #region SOM and .NET

        public string startSOMInstall()
        {
            abortedOperations = false;
            SOM_installation som = m_ActiveDevice as SOM_installation;
            if (som == null)
            {
                m_LastError = "SOM is not selected";
                return null;
            }
            string result = som.StartInstall();
            if (result == null)
                m_LastError = ControlNSIS.Instance.getLastError;
            return result;
        }

        public string startDotNetInstall()
        {
            abortedOperations = false;
            SOM_installation som = m_ActiveDevice as SOM_installation;
            if (som == null)
            {
                m_LastError = "DotNet is not selected";
                return null;
            }
            string result = som.StartInstall(ControlNSIS.Instance.InstallerPath);
            if (result == null)
                m_LastError = ControlNSIS.Instance.getLastError;
            return result;
        }

        /// <summary>
        /// The .NET Framework 4 setup key: Install = 1.
        /// </summary>
        public bool isDotNet4Installed()
        {
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\NET Framework Setup\NDP\v4\Full"))
            {
                return key != null && Convert.ToInt32(key.GetValue("Install", 0)) == 1;
            }
        }

        /// <summary>
        /// The version of the installed SOM image (the SOM install's DisplayVersion).
        /// </summary>
        public string GetSOMImageVersion()
        {
            try
            {
                return String.Join(".", new SOM_installation().GetVerRaw());
            }
            catch (Exception e)
            {
                m_LastError = e.Message;
                return null;
            }
        }

        #endregion

        #region Write filter and reboot

        /// <summary>
        /// Runs the write filter manager (ewfmgr) on the system drive; null when it cannot run.
        /// </summary>
        private string RunEwfMgr(string arguments)
        {
            try
            {
                Process p = new Process();
                p.StartInfo.FileName = "ewfmgr";
                p.StartInfo.Arguments = "c: " + arguments;
                p.StartInfo.UseShellExecute = false;
                p.StartInfo.CreateNoWindow = true;
                p.StartInfo.RedirectStandardOutput = true;
                p.Start();
                string output = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                return output;
            }
            catch (Exception e)
            {
                m_LastError = e.Message;
                return null;
            }
        }

        public bool isEWFActive
        {
            get
            {
                string output = RunEwfMgr("");
                return output != null && output.ToUpperInvariant().Contains("ENABLED");
            }
        }

        public void enableEWF()
        {
            RunEwfMgr("-enable");
        }

        public void disableEWF()
        {
            RunEwfMgr("-disable");
        }

        public void commitanddisableEWF()
        {
            RunEwfMgr("-commitanddisable -live");
        }

        public void EWFCommit()
        {
            RunEwfMgr("-commit");
        }

        /// <summary>
        /// The next rebootSOM commits the write filter first.
        /// </summary>
        public void setRebootCommitFlag()
        {
            commitOnReboot = true;
        }

        /// <summary>
        /// Restarts the manikin PC; refused while an update runs.
        /// </summary>
        public bool rebootSOM()
        {
            if (Program.UpdateRunning)
            {
                m_LastError = "An update is running";
                return false;
            }
            if (commitOnReboot)
            {
                EWFCommit();
                commitOnReboot = false;
            }
            try
            {
                Process.Start("Shutdown", "/r /t 0");
                return true;
            }
            catch (Exception e)
            {
                m_LastError = e.Message;
                return false;
            }
        }

        public bool CommitAndReboot()
        {
            setRebootCommitFlag();
            return rebootSOM();
        }

        #endregion

        #region Network configuration

        /// <summary>
        /// The folder holding the network presets, one "name.xml" each (NetworkPresetFolder).
        /// </summary>
        private static string PresetFolder
        {
            get { return ConfigurationManager.AppSettings.Get("NetworkPresetFolder") ?? "NetworkPresets"; }
        }

        /// <summary>
        /// This PC's network settings: ComputerConfiguration with ComputerName and RalinkAPSettings.
        /// </summary>
        public string GetNetworkConfiguration()
        {
            RalinkAPSettings settings = new RalinkAPSettings();
            settings.ReadSettingsFromRegistry();
            StringBuilder sb = new StringBuilder();
            using (XmlWriter xw = XmlWriter.Create(sb, new XmlWriterSettings { Indent = true }))
            {
                xw.WriteStartElement("ComputerConfiguration");
                xw.WriteElementString("ComputerName", Dns.GetHostName());
                settings.ExportCompleteProfile(xw);
                xw.WriteEndElement();
            }
            return sb.ToString();
        }

        public void SetNetworkConfiguration(string profile)
        {
            RalinkAPSettings settings = new RalinkAPSettings();
            ReadSettings(settings, profile);
            settings.WriteSettingsToRegistry();
            settings.RestartRalinkUI(false);
        }

        private static void ReadSettings(RalinkAPSettings settings, string profile)
        {
            using (XmlReader xr = XmlReader.Create(new StringReader(profile)))
            {
                while (xr.Read())
                {
                    if (xr.NodeType == XmlNodeType.Element && xr.Name == "RalinkAPSettings")
                    {
                        settings.ReadSettingsFromXML(xr);
                        return;
                    }
                }
            }
        }

        public List<string> GetNetworkConfigurationPresets()
        {
            List<string> presets = new List<string>();
            if (Directory.Exists(PresetFolder))
            {
                foreach (string file in Directory.GetFiles(PresetFolder, "*.xml"))
                    presets.Add(Path.GetFileNameWithoutExtension(file));
            }
            return presets;
        }

        /// <summary>
        /// The stored preset; null when there is none.
        /// </summary>
        public string GetNetworkConfigurationPreset(string preset, List<string> modifiedPresetList)
        {
            string file = Path.Combine(PresetFolder, preset + ".xml");
            return File.Exists(file) ? File.ReadAllText(file) : null;
        }

        public void SetNetworkConfigurationPreset(string preset, string profile, List<string> modifiedPresetList)
        {
            Directory.CreateDirectory(PresetFolder);
            File.WriteAllText(Path.Combine(PresetFolder, preset + ".xml"), profile);
        }

        #endregion

        #region Channels

        /// <summary>
        /// The channels of the band the current channel is in: 1-13 (2.4 GHz) or 36-48 (5 GHz).
        /// </summary>
        public uint[] GetLegalChannels(uint currentChannel)
        {
            if (currentChannel < 14)
                return new uint[] { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13 };
            return new uint[] { 36, 40, 44, 48 };
        }

        /// <summary>
        /// Changes to channel after a short delay; unless ConfirmChannelChange comes within
        /// fallbackTimeout ms, goes back to fallbackChannel. Refused while an update runs.
        /// </summary>
        public bool SetChannel(uint channel, uint fallbackChannel, double fallbackTimeout)
        {
            if (Program.UpdateRunning)
                return false;
            changeChannelState.channelEvent(ChangeChannelState.ChannelEvent.SetChannel, channel, fallbackChannel, fallbackTimeout);
            return true;
        }

        /// <summary>
        /// The channel the last change switched to; 0 while a change is under way or before the
        /// first one.
        /// </summary>
        public uint GetChannel()
        {
            return changeChannelState.CurrentChannel ?? 0;
        }

        public bool CycleChannels(uint[] channels, double timeout)
        {
            if (Program.UpdateRunning)
                return false;
            changeChannelState.channelEvent(ChangeChannelState.ChannelEvent.CycleChannels, channels, timeout);
            return true;
        }

        public bool ConfirmChannelChange(uint channel)
        {
            changeChannelState.channelEvent(ChangeChannelState.ChannelEvent.ConfirmChannelChange, channel);
            return true;
        }

        public bool CancelChannelOperations()
        {
            changeChannelState.channelEvent(ChangeChannelState.ChannelEvent.Cancel);
            return true;
        }

        public bool QualityTestSend(byte[] data)
        {
            m_QualityTestData = data ?? new byte[0];
            return true;
        }

        public byte[] QualityTestReceive()
        {
            return m_QualityTestData;
        }

        #endregion

        #region Scripts and legacy installation

        public bool RunScript(string script, int timeout, out string result, out string error)
        {
            return ScriptRunner.Run(script, timeout, out result, out error);
        }

        /// <summary>
        /// Chooses whether the legacy (old) simulator installation runs instead of the current one.
        /// </summary>
        public void RunOldInstallation(bool runOld)
        {
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(ServiceKey))
            {
                key.SetValue("RunOldInstallation", runOld ? 1 : 0, RegistryValueKind.DWord);
            }
        }

        public bool IsRunningOldInstallation()
        {
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(ServiceKey))
            {
                return key != null && Convert.ToInt32(key.GetValue("RunOldInstallation", 0)) == 1;
            }
        }

        public string GetOldInstallationVersion()
        {
            return GetDisplayVersion("LANVIVIA legacy install");
        }

        public string GetSimSWInstallationVersion()
        {
            return GetDisplayVersion("LANVIVIA SOM install");
        }

        private static string GetDisplayVersion(string product)
        {
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(UninstallKey + product))
            {
                return key == null ? null : key.GetValue("DisplayVersion") as string;
            }
        }

        /// <summary>
        /// Runs the legacy installation's uninstaller; false when there is none or it fails.
        /// </summary>
        public bool UninstallLegacyVersion()
        {
            try
            {
                using (RegistryKey key = Registry.LocalMachine.OpenSubKey(UninstallKey + "LANVIVIA legacy install"))
                {
                    string uninstaller = key == null ? null : key.GetValue("UninstallString") as string;
                    if (uninstaller == null)
                        return false;
                    Process p = Process.Start(uninstaller, "/S");
                    p.WaitForExit();
                    return p.ExitCode == 0;
                }
            }
            catch (Exception e)
            {
                m_LastError = e.Message;
                return false;
            }
        }

        #endregion
    }
}
