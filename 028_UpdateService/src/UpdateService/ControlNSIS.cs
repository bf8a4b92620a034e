using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;

namespace UpdateService
{
    /// <summary>
    /// Runs an installer (NSIS, silent) that a client uploaded: saves it to disk, starts it and
    /// reports its progress as "total;staged;completed" counts out of 100.
    /// </summary>
    public sealed class ControlNSIS
    {
        private const int Total = 100;
        private static readonly ControlNSIS instance = new ControlNSIS();

        private Process m_Installer;
        private DateTime m_Started;
        private string m_LastError;

        private ControlNSIS()
        {
        }

        public static ControlNSIS Instance
        {
            get { return instance; }
        }

        public string getLastError
        {
            get { return m_LastError; }
        }

        /// <summary>
        /// Where uploaded installers are kept: InstallerFolder, or the temp folder.
        /// </summary>
        public string InstallerPath
        {
            get
            {
                string folder = ConfigurationManager.AppSettings.Get("InstallerFolder");
                if (String.IsNullOrEmpty(folder))
                    folder = Path.GetTempPath();
                return Path.Combine(folder, "UpdateServiceInstaller.exe");
            }
        }

        public bool saveInstallerTodisk(byte[] data)
        {
            try
            {
                Directory.CreateDirectory(Path.GetDirectoryName(InstallerPath));
                File.WriteAllBytes(InstallerPath, data);
                return true;
            }
            catch (Exception e)
            {
                m_LastError = e.Message;
                return false;
            }
        }

        public string startInstall()
        {
            return startInstall(InstallerPath);
        }

        /// <summary>
        /// Starts the installer at path silently; null (with getLastError) when it cannot start.
        /// </summary>
        public string startInstall(string path)
        {
            try
            {
                m_Installer = new Process();
                m_Installer.StartInfo.FileName = path;
                m_Installer.StartInfo.Arguments = "/S";
                m_Installer.StartInfo.UseShellExecute = false;
                m_Installer.Start();
                m_Started = DateTime.Now;
                return Total + ";0;0";
            }
            catch (Exception e)
            {
                m_Installer = null;
                m_LastError = e.Message;
                return null;
            }
        }

        /// <summary>
        /// The completed count: the seconds the installer has run (at most 99) until it exits,
        /// then 100.
        /// </summary>
        public string GetProgressStatus()
        {
            if (m_Installer == null || m_Installer.WaitForExit(1000))
                return Total.ToString();
            return Math.Min(Total - 1, (int)DateTime.Now.Subtract(m_Started).TotalSeconds).ToString();
        }

        public bool CloseNSIS()
        {
            try
            {
                if (m_Installer != null && !m_Installer.HasExited)
                    m_Installer.Kill();
                m_Installer = null;
                return true;
            }
            catch (Exception e)
            {
                m_LastError = e.Message;
                return false;
            }
        }
    }
}
