using System;
using ManikinUpdateClient;
using System.Threading;
using UpdateService;

namespace ManikinUpdateClient
{
    class UpdateSOM : UpdateModuleBaseClass
    {
        private const String ModuleName = "SOM";

        public bool doUpdate(Filecontrol ModuleFileControl, ref RemotingClient remClient)
        {
            string FullModuleName = getFullModuleName(ModuleName);
            if (ModuleFileControl.getFileName == null)
            {
                m_EndMessage = generateEndMessage(ModuleName, Properties.Resources.NoUpdateAvailable);
                return true; // there are no files to update
            }

            setModuleProgressMax = (int)ModuleFileControl.getSize + 100;
            setModuleProgressValue = 100;

            setProgressText = String.Format(Properties.Resources.ProgressInitContact0, FullModuleName);
            if (remClient.SelectModule(ModuleName) == false)
            {
                if (!m_Shutdown)
                {
                    setProgressText = String.Format(Properties.Resources.ProgressInitContactFailed0, FullModuleName);
                    m_EndMessage = generateEndMessage(ModuleName, Properties.Resources.FailedInitContact);
                }
                return false;
            }

            setProgressText = String.Format(Properties.Resources.ProgressUpload0, FullModuleName);
            if (remClient.TransferData(ModuleFileControl.getContent()) == false)
            {
                if (!m_Shutdown)
                {
                    setProgressText = String.Format(Properties.Resources.ProgressUploadFailed0, FullModuleName);
                    m_EndMessage = generateEndMessage(ModuleName, Properties.Resources.FailedUpload);
                }
                return false;
            }

            // 5274: start the SOM install; it returns a status string describing the
            //       staged and completed IDX command batches
            setProgressText = String.Format(Properties.Resources.ProgressUpdate0, FullModuleName);
            string updateProcessMessage = remClient.startSOMInstall();
            if (updateProcessMessage == null)
            {
                if (!m_Shutdown)
                {
                    string err = remClient.getLastError;
                    Console.WriteLine(err);
                    setProgressText = String.Format(Properties.Resources.ProgressUpdateFailed0, FullModuleName);
                    m_EndMessage = generateEndMessage(ModuleName, Properties.Resources.FailedStart);
                }
                return false;
            }

            // (s)taged batch count; (c)ompleted batch count; and how many modules were successfully installed; 
            // are this delimited by ';'
            try
            {
                string[] delimiters = updateProcessMessage.Split(';');
                int total = int.Parse(delimiters[0]);
                setModuleProgressMax = total; setModuleProgressValue = int.Parse(delimiters[2]);
                int completed;
                do
                {
                    completed = int.Parse(remClient.GetProgressStatus());
                    this.setModuleProgressValue = completed;
                } while (completed < total && !m_Shutdown);
                if (m_Shutdown)
                    return false;
                remClient.EndUpdate();
            }
            catch(Exception err)
            {
                Console.WriteLine(err.ToString());
                if (!m_Shutdown)
                {
                    setProgressText = String.Format(Properties.Resources.ProgressUpdateFailed0, FullModuleName);
                    m_EndMessage = generateEndMessage(ModuleName, Properties.Resources.FailedStart);
                }
                return false;
            }

            // 5274: This pause is prior to the IDX command completion "responses" being sent to the client
            //       it is there to avoid the reset that may occur if the SOM reboots, while still in 
            //       the IDX batch command processing (sequential?) and/or its responses
            //       Time to allow new IDX batch files, install processing and "responses" saving 
            //       for client collection - 120 sec, 2 min;  
            Thread.Sleep(120000);

            m_EndMessage = generateEndMessage(ModuleName, Properties.Resources.Success);
            return true;
        }
    }
}
