/*
 * Uploads a .NET installer to the remote computer, starts the install and polls until the reported
 * progress reaches the installer's own maximum. Success is then decided by asking the remote side
 * whether .NET 4 is installed, after a fixed ten-second wait. A missing file returns true with a
 * no-update message; failing steps set an end message and return false.
 */
using System;

namespace ManikinUpdateClient
{
    /// <summary>
    /// Ugrade .NET
    /// </summary>
    class UpdateDotNet : UpdateModuleBaseClass
    {
        #region Variables

        //Modulename to use when communication with ManikinController
        private const string ModuleName = "DotNet";
        #endregion

        #region Public
        /// <summary>
        /// Start update on remote computer. Send filecontol with filename and filecontent
        /// </summary>
        /// <param name="ModuleFileControl">Filecontrol with filename and content</param>
        /// <param name="remClient">remoting client handle</param>
        /// <returns>true = OK, false = fail</returns>
        public bool doUpdate(Filecontrol ModuleFileControl, ref UpdateService.RemotingClient remClient)
        {
            string module = getFullModuleName(ModuleName);
            if (ModuleFileControl.getFileName == null)
            {
                m_EndMessage = generateEndMessage(ModuleName, Properties.Resources.NoUpdateAvailable);
                return true;
            }
            setModuleProgressMax = (int)(ModuleFileControl.getSize) + 100;
            setModuleProgressValue = 100;

            setProgressText = string.Format(Properties.Resources.ProgressInitContact0, module);
            // m_Shutdown is first checked during polling, so select, upload and install start even
            // during a shutdown; only their failure messages are suppressed.
            if (!remClient.SelectModule(ModuleName))
            {
                if (!m_Shutdown)
                {
                    setProgressText = string.Format(Properties.Resources.ProgressInitContactFailed0, module);
                    m_EndMessage = generateEndMessage(ModuleName, Properties.Resources.FailedInitContact);
                }
                return false;
            }

            setProgressText = string.Format(Properties.Resources.ProgressUpload0, module);
            if (!remClient.TransferData(ModuleFileControl.getContent()))
            {
                if (!m_Shutdown)
                {
                    setProgressText = string.Format(Properties.Resources.ProgressUploadFailed0, module);
                    m_EndMessage = generateEndMessage(ModuleName, Properties.Resources.FailedUpload);
                }
                return false;
            }
                        
            setProgressText = string.Format(Properties.Resources.ProgressUpdate0, module);
            // A null reply counts as failure. Otherwise the first ';' field is the maximum and the
            // third the start value, so '100;x;5' gives max 100 and value 5.
            string progress = remClient.startDotNetInstall();
            if (progress == null)
            {
                if (!m_Shutdown)
                {
                    setProgressText = string.Format(Properties.Resources.ProgressUpdateFailed0, module);
                    m_EndMessage = generateEndMessage(ModuleName, Properties.Resources.FailedStart);
                }
                return false;
            }

            string[] progresults = progress.Split(';');
            int max = int.Parse(progresults[0]);
            // Replaces the size-based maximum set earlier with the installer's scale.
            setModuleProgressMax = max;
            setModuleProgressValue = int.Parse(progresults[2]);

            // Parse or remote exceptions here, including from EndUpdate, are swallowed, leaving
            // the result to the .NET check below.
            try
            {
                int progressvalue;
                do
                {
                    progressvalue = int.Parse(remClient.GetProgressStatus());
                    setModuleProgressValue = progressvalue;
                } while (progressvalue < max && !m_Shutdown);
                if (m_Shutdown)
                    return false;
                remClient.EndUpdate();
            }
            catch { }


            // Fixed ten-second wait before the installation check.
            System.Threading.Thread.Sleep(10000);

            if (remClient.isDotNet4Installed())
            {
                m_EndMessage = generateEndMessage(ModuleName, Properties.Resources.Success);
            }
            else
            {
                m_EndMessage = generateEndMessage(ModuleName, Properties.Resources.FailedDotNet);
                return false;
            }
            return true;
        }
        #endregion
    }
}
