using System;
using Microsoft.Win32;
using System.Windows.Forms;
using NetClientLib;
using NetDataLib;
using UnifiedTools;
using Lannoro;

namespace ObsaVex
{
    /// <summary>
    /// Utility class for monitor, which contains function to deal with shared directories among users.
    /// </summary>
    public partial class FolderManager
    {
        #region Public Methods
        public string getSimulationSetupAssistantPath()
        {
            try
            {
                var installation =
                InstallationManager.Instance.GetInstallation(InstallationManager.InstallationEnum.PatientMonitor);
                return installation.InstallPath;
            }
            catch (Exception) {
            }
            return null;
        }
        #endregion

    }
}
