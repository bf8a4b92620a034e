using System;
using System.ComponentModel;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace UpdateService
{
    /// <summary>
    /// Watches the manikin PC for the service: a shutdown listener that the baseboard connects to
    /// with one byte naming the reason (T_SHUTDOWN_SOURCE), and a monitor that (re)starts the
    /// simulator server (ri_app) and the voice conference application when they are not running.
    /// Everything it sees is reported through PropertyChanged.
    /// </summary>
    public class SystemMonitor : INotifyPropertyChanged
    {
        private const string ServerProcess = "ri_app";
        private const string VoiceConfProcess = "VoiceConferenceApplication";

        private volatile bool m_Stop;
        private TcpListener m_ShutdownListener;
        private readonly AutoResetEvent m_StopEvent = new AutoResetEvent(false);

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Thread body: accepts connections on ShutdownListenPort (loopback) until Abort.
        /// </summary>
        public void waitForShutDownSignal()
        {
            try
            {
                int port = Int32.Parse(ConfigurationManager.AppSettings.Get("ShutdownListenPort"));
                m_ShutdownListener = new TcpListener(IPAddress.Loopback, port);
                m_ShutdownListener.Start();
                NotifyPropertyChanged("ShutdownListenerStarted");
                while (!m_Stop)
                {
                    using (TcpClient client = m_ShutdownListener.AcceptTcpClient())
                    {
                        int reason = client.GetStream().ReadByte();
                        switch (reason)
                        {
                            case (int)T_SHUTDOWN_SOURCE.SHUTDOWN_SOURCE_BATT_EMPTY:
                                NotifyPropertyChanged("Shutdown_battery");
                                break;
                            case (int)T_SHUTDOWN_SOURCE.SHUTDOWN_SOURCE_TEMPHIGH:
                                NotifyPropertyChanged("Shutdown_temperature");
                                break;
                            case (int)T_SHUTDOWN_SOURCE.SHUTDOWN_SOURCE_POWER_BTN:
                                NotifyPropertyChanged("Shutdown_button");
                                break;
                            case -1:
                                break;
                            default:
                                NotifyPropertyChanged("Shutdown_unknown");
                                break;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                if (!m_Stop)
                    NotifyPropertyChanged("Exception_" + e.Message);
            }
            NotifyPropertyChanged("ShutdownListenerStopped");
        }

        /// <summary>
        /// Thread body: every few seconds starts the server application (monitorLANVIVIAServer,
        /// PathToServerExe) and the voice conference application (monitorVoiceConfApp,
        /// PathToVoiceConfAppExe) when they are not running, unless an update runs.
        /// </summary>
        public void AliveMessageReceiver()
        {
            bool monitorServer = ConfigurationManager.AppSettings.Get("monitorLANVIVIAServer") == "true";
            bool monitorVoiceConf = ConfigurationManager.AppSettings.Get("monitorVoiceConfApp") == "true";
            bool serverStarted = false;
            bool voiceConfStarted = false;
            NotifyPropertyChanged("LANVIVIAServerMonitorStarted");
            do
            {
                if (!Program.UpdateRunning)
                {
                    if (monitorServer)
                        serverStarted = KeepRunning(ServerProcess, "PathToServerExe", "LANVIVIAServer", serverStarted);
                    if (monitorVoiceConf)
                        voiceConfStarted = KeepRunning(VoiceConfProcess, "PathToVoiceConfAppExe", "VoiceConfApp", voiceConfStarted);
                }
            } while (!m_StopEvent.WaitOne(5000) && !m_Stop);
            NotifyPropertyChanged("LANVIVIAServerMonitorStopped");
        }

        private bool KeepRunning(string processName, string pathSetting, string eventName, bool startedBefore)
        {
            if (Process.GetProcessesByName(processName).Length > 0)
                return startedBefore;
            NotifyPropertyChanged(eventName + (startedBefore ? "DownRestart" : "DownStart"));
            try
            {
                string pathToExe = ConfigurationManager.AppSettings.Get(pathSetting);
                using (Process app = new Process())
                {
                    app.StartInfo.WorkingDirectory = Path.GetDirectoryName(pathToExe);
                    app.StartInfo.FileName = pathToExe;
                    app.StartInfo.UseShellExecute = false;
                    app.Start();
                }
            }
            catch (Exception e)
            {
                NotifyPropertyChanged("Exception_" + e.Message);
            }
            return true;
        }

        public void killServersRunning(string processName)
        {
            foreach (Process p in Process.GetProcessesByName(processName))
            {
                NotifyPropertyChanged("TryKill_" + processName);
                try
                {
                    p.Kill();
                    p.WaitForExit(5000);
                }
                catch (Exception e)
                {
                    NotifyPropertyChanged("Exception_" + e.Message);
                }
            }
        }

        public void Abort()
        {
            m_Stop = true;
            m_StopEvent.Set();
            if (m_ShutdownListener != null)
                m_ShutdownListener.Stop();
        }

        private void NotifyPropertyChanged(string name)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(name));
        }
    }
}
