/*
 * Flashes a module from a hex file by converting it into rows and sending them one at a time
 * through the remoting client. Compressorboard and Pulseboard get rows from makeSTM32rows(128),
 * and every other module from makePIC24Hrows. The converter's CRC goes with EndUpdate. Steps run
 * in a fixed order (select, initialise, read bootloader version, send rows, end), each guarded by
 * m_Shutdown. Every remote failure also appends 'module:error' to the text getExceptionMessages
 * returns.
 */
using System;
using System.Collections;
using System.Text;

namespace ManikinUpdateClient
{
    /// <summary>
    /// Ugrade from hexfile
    /// </summary>
    class UpdateHex : UpdateModuleBaseClass
    {

        #region Private variables
        /// <summary>
        /// Collects errors across every doUpdate call on this instance; nothing in this class
        /// clears it.
        /// </summary>
        private StringBuilder m_ExceptionMessages = new StringBuilder();
        #endregion
        #region Public
        /// <summary>
        /// Start update on remote computer. Send filecontol with filename and filecontent
        /// </summary>
        /// <param name="ModuleFileControl">Filecontrol with filename and content</param>
        /// <param name="remClient">remoting client handle</param>
        /// <returns>true = OK, false = fail</returns>
        public bool doUpdate(string ModuleName, Filecontrol ModuleFileControl, ref UpdateService.RemotingClient remClient)
        {

            string module = getFullModuleName(ModuleName);

            if (ModuleFileControl.getFileName == null)
            {
                m_EndMessage = generateEndMessage(ModuleName, Properties.Resources.NoUpdateAvailable);
                return true;
            }
            // The converter works from the file path only; the size and content read by
            // Filecontrol are not used.
            iHexConv ihexFile = new iHexConv(ModuleFileControl.getFileName);
            ArrayList ihexToSend = new ArrayList();
            // The name compare is exact, case included.
            if (ModuleName == "Compressorboard" || ModuleName == "Pulseboard")
            {
                ihexToSend = ihexFile.makeSTM32rows(128);
            }
            else
            {
                ihexToSend = ihexFile.makePIC24Hrows();
            }
            UInt16 CRC = ihexFile.getCRC();

            // One step per row plus six. The value starts at 1 and gains 1 after each of four
            // setup steps and each row, so 200 rows give max 206, 205 after the last row, and 206
            // on success.
            setModuleProgressMax = ihexToSend.Count + 6;
            setModuleProgressValue = 1;

            setProgressText = string.Format(Properties.Resources.ProgressInitContact0, module);
            if (m_Shutdown) return false;
            if (!remClient.SelectModule(ModuleName))
            {
                // The error is recorded even during shutdown, while the end message is set only
                // otherwise.
                m_ExceptionMessages.Append(ModuleName + ':');
                m_ExceptionMessages.Append(remClient.getLastError + Environment.NewLine);

                if (!m_Shutdown)
                {
                    setProgressText = string.Format(Properties.Resources.ProgressInitContactFailed0, module);
                    m_EndMessage = generateEndMessage(ModuleName, Properties.Resources.FailedInitContact);
                }
                return false;
            }
            setModuleProgressValue = getModuleProgressValue + 1;

            setProgressText = string.Format(Properties.Resources.ProgressInitBoot0, module);
            if (m_Shutdown) return false;
            if (!remClient.InitializeUpdate())
            {
                m_ExceptionMessages.Append(ModuleName + ':');
                m_ExceptionMessages.Append(remClient.getLastError + Environment.NewLine);

                if (!m_Shutdown)
                {
                    Console.WriteLine("ERROR: " + remClient.getLastError);
                    setProgressText = string.Format(Properties.Resources.ProgressInitBootFailed0, module);
                    m_EndMessage = generateEndMessage(ModuleName, Properties.Resources.FailedInitBootLoad);
                }
                return false;
            }

            // Each row below is also followed by a 50 ms pause, so 200 rows add at least ten
            // seconds.
            System.Threading.Thread.Sleep(50);
            setModuleProgressValue = getModuleProgressValue + 1;

            string bootLoaderVersion = remClient.GetBootLoaderVer();
            if (m_Shutdown) return false;
            if (bootLoaderVersion == null)
            {
                m_ExceptionMessages.Append(ModuleName + ':');
                m_ExceptionMessages.Append(remClient.getLastError + Environment.NewLine);

                if (!m_Shutdown)
                {
                    Console.WriteLine("ERROR: " + remClient.getLastError);
                    setProgressText = string.Format(Properties.Resources.ProgressInitBootFailed0, module);
                    m_EndMessage = generateEndMessage(ModuleName, Properties.Resources.FailedInitBootLoad);
                }
                return false;
            }
            setModuleProgressValue = getModuleProgressValue + 1;

            // This step only sets text and progress; no remote call is made.
            setProgressText = string.Format(Properties.Resources.ProgressPrepCopy, module);
            if (m_Shutdown) return false;

            setModuleProgressValue = getModuleProgressValue + 1;

            setProgressText = string.Format(Properties.Resources.Programming0, module);

            foreach (byte[] b in ihexToSend)
            {
                if (m_Shutdown) return false;
                if (!remClient.TransferData(b))
                {
                    m_ExceptionMessages.Append(ModuleName + ':');
                    m_ExceptionMessages.Append(remClient.getLastError + Environment.NewLine);

                    if (!m_Shutdown)
                    {
                        setProgressText = string.Format(Properties.Resources.ProgressProgramFailed0, module);
                        m_EndMessage = generateEndMessage(ModuleName, Properties.Resources.FailedFlash);
                    }
                    return false;
                }
                System.Threading.Thread.Sleep(50);
                setModuleProgressValue = getModuleProgressValue + 1;
            }
            setProgressText = string.Format(Properties.Resources.ProgressStarting0, module);
            if (m_Shutdown) return false;
            // The CRC from the converter is sent with the end request, unlike the baseboard path.
            if (!remClient.EndUpdate(CRC))
            {
                m_ExceptionMessages.Append(ModuleName + ':');
                m_ExceptionMessages.Append(remClient.getLastError + Environment.NewLine);

                if (!m_Shutdown)
                {
                    setProgressText = string.Format(Properties.Resources.ProgressStartFailed0, module);
                    m_EndMessage = generateEndMessage(ModuleName, Properties.Resources.FailedStart);
                }
                return false;
            }

            setProgressText = string.Format(Properties.Resources.ProgressSuccess0, module);
            m_EndMessage = generateEndMessage(ModuleName, Properties.Resources.Success);
            setModuleProgressValue = getModuleProgressMax;
            return true;
        }

        /// <summary>
        /// return exceptions thrown by THIS application
        /// </summary>
        public string getExceptionMessages
        {
            // Empty when no remote call has failed on this instance.
            get { return m_ExceptionMessages.ToString(); }
        }
        #endregion
    }
}
