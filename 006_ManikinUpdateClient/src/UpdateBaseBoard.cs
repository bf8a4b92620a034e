/*
 * Sends a whole firmware file to one module through the remoting client and follows its
 * programming until it is done. doUpdate runs fixed steps in order: select the module, pass the
 * file size, initialise, read the bootloader version, transfer the file, poll progress, end the
 * update. A failed step sets the progress text and end message and returns false. A step reached
 * after m_Shutdown is set returns false with no end message. With no file chosen it reports no
 * update available and returns true.
 */
using System;

namespace ManikinUpdateClient
{
    /// <summary>
    /// Updateinformation for new firmware on moduleb_base
    /// </summary>
    class UpdateBaseBoard : UpdateModuleBaseClass
    {

        /// <summary>
        /// Start update on remote computer. Sends file
        /// </summary>
        public bool doUpdate(string ModuleName, Filecontrol ModuleFileControl, ref UpdateService.RemotingClient remClient)
        {
            string module = getFullModuleName(ModuleName);
            if (ModuleFileControl.getFileName == null)
            {
                // A missing file counts as nothing to do, not as a failure, so true is returned.
                m_EndMessage = generateEndMessage(ModuleName, Properties.Resources.NoUpdateAvailable);
                return true;
            }

            // The range is the file size plus 500: before programming, the value climbs in 100s
            // from 100 to 500, then follows the remote count. A 10000-byte file gives a max of
            // 10500.
            setModuleProgressMax = (int)(ModuleFileControl.getSize) + 500;
            setModuleProgressValue = 100;

            setProgressText = string.Format(Properties.Resources.ProgressInitContact0, module);
            if (m_Shutdown) return false;
            if (!remClient.SelectModule(ModuleName))
            {
                if (!m_Shutdown)
                {
                    setProgressText = string.Format(Properties.Resources.ProgressInitContactFailed0, module);
                    m_EndMessage = generateEndMessage(ModuleName, Properties.Resources.FailedInitContact);
                }
                return false;
            }
            setModuleProgressValue = getModuleProgressValue + 100;

            setProgressText = string.Format(Properties.Resources.ProgressInitBoot0, module);
            if (m_Shutdown) return false;
            remClient.SetBaseboardFileSize(ModuleFileControl.getSize);
            if (!remClient.InitializeUpdate())
            {
                if (!m_Shutdown)
                {
                    Console.WriteLine("ERROR: " + remClient.getLastError);
                    setProgressText = string.Format(Properties.Resources.ProgressInitBootFailed0, module);
                    m_EndMessage = generateEndMessage(ModuleName, Properties.Resources.FailedInitBootLoad);
                }
                return false;
            }
            setModuleProgressValue = getModuleProgressValue + 100;

            string bootLoaderVersion = remClient.GetBootLoaderVer();
            if (m_Shutdown) return false;
            if (bootLoaderVersion == null)
            {
                if (!m_Shutdown)
                {
                    Console.WriteLine("ERROR: " + remClient.getLastError);
                    setProgressText = string.Format(Properties.Resources.ProgressInitBootFailed0, module);
                    m_EndMessage = generateEndMessage(ModuleName, Properties.Resources.FailedInitBootLoad);
                }
                return false;
            }
            setModuleProgressValue = getModuleProgressValue + 100;

            if (m_Shutdown) return false;
            setProgressText = string.Format(Properties.Resources.ProgressUpload0, module);
            // getContent reads the whole file into one array, which goes out in a single
            // TransferData call.
            if (!remClient.TransferData(ModuleFileControl.getContent()))
            {
                if (!m_Shutdown)
                {
                    setProgressText = string.Format(Properties.Resources.ProgressUploadFailed0, module);
                    m_EndMessage = generateEndMessage(ModuleName, Properties.Resources.FailedUpload);
                }
                return false;
            }
            setModuleProgressValue = getModuleProgressValue + 100;


            setProgressText = string.Format(Properties.Resources.Programming0, module);
            string progressStatus = null;
            do
            {
                // Each status is a ';'-separated list whose numeric tokens are shown as value + 6,
                // so '100;200;' leaves the value at 206.
                progressStatus = remClient.GetProgressStatus();
                if (!m_Shutdown)
                {
                    // This abort text is checked first and is the only one reported as a
                    // programming failure. Any other token containing DONE or ABORT sets the value
                    // to size + 6 and ends the polling loop.
                    if (progressStatus.Contains("ABORT -Bad sim format"))
                    {
                        setProgressText = string.Format(Properties.Resources.ProgressProgramFailed0, module);
                        m_EndMessage = generateEndMessage(ModuleName, Properties.Resources.FailedFlash);
                        return false;
                    }
                    if (progressStatus != "DONE")
                    {
                        string[] values = progressStatus.Split(';');
                        int value;
                        foreach (string v in values)
                        {
                            if (v.Contains("DONE") || v.Contains("ABORT"))
                            {
                                setModuleProgressValue = (int)(ModuleFileControl.getSize) + 6;
                                progressStatus = "DONE";
                            }
                            else if (v.Length != 0)
                            {
                                // int.Parse throws on any other non-empty token, and the exception
                                // leaves doUpdate.
                                value = int.Parse(v);
                                setModuleProgressValue = value + 6;
                            }
                        }
                    }
                }
                else
                {
                    // A shutdown during polling returns false and leaves the end message unset.
                    return false;
                }
            }
            while (progressStatus != "DONE");

            setProgressText = string.Format(Properties.Resources.ProgressStarting0, module);
            if (m_Shutdown) return false;
            if (!remClient.EndUpdate())
            {
                if (!m_Shutdown)
                {
                    setProgressText = string.Format(Properties.Resources.ProgressStartFailed0, module);
                    m_EndMessage = generateEndMessage(ModuleName, Properties.Resources.FailedStart);
                }
                return false;
            }

            setProgressText = string.Format(Properties.Resources.ProgressSuccess0, module);
            m_EndMessage = generateEndMessage(ModuleName, Properties.Resources.Success);
            // Only a completed update leaves the bar at its maximum.
            setModuleProgressValue = getModuleProgressMax;
            return true;
        }
    }
}
