/*
 * Pushes the contents of an update zip to a remote TransferFileToFS object over .NET remoting.
 * sendFiles unzips into a temp folder and sums its bytes to set the progress maximum. It then
 * walks the tree, handling subfolders before each folder's own files, and sends every file with
 * setFileName, setSize, Transfer and SendCRC in that order, then calls Disconnect. A failed step
 * or a set m_Shutdown records m_EndMessage and returns false up the recursion. getVer reformats
 * the remote version string.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using ManikinUpdateClient;
using System.Collections;
using System.Net;
using UpdateService;
using System.Configuration;
using System.Runtime.Remoting.Channels;

namespace ManikinUpdateClient
{
    class UpdateFileSystem :  UpdateModuleBaseClass
    {
        private const String ModuleName = "FileSystem";
        /// <summary>
        /// Collects the messages of exceptions caught in sendFiles. They are appended without a
        /// separator and read through getExceptionMessages.
        /// </summary>
        private StringBuilder m_ExceptionMessages = new StringBuilder();

        private TransferFileToFS m_TransferFile;

        public UpdateFileSystem(IPAddress ipAddress)
        {
            // Activator.GetObject only builds a proxy. No connection is made until the first
            // remote call, so a bad address or port only surfaces later in sendFiles or getVer.
            m_TransferFile = (TransferFileToFS)Activator.GetObject(typeof(TransferFileToFS), "tcp://" + ipAddress.ToString() + ":" + ConfigurationManager.AppSettings.Get("RemotingTCPChannelPort") + "/TransferFileToFS");
            // The call timeout is the remoting channel's (RemotingClient registers it).
        }

        /// <summary>
        /// Recursively sums file lengths. The total matches the increments made at the end of each
        /// file's transfer, so progress ends exactly at its maximum.
        /// </summary>
        private long scanFilesInFolder(DirectoryInfo dirInfo)
        {
            long size = 0;
            foreach (DirectoryInfo subDir in dirInfo.GetDirectories())
            {
                size += scanFilesInFolder(subDir);
            }
            foreach (FileInfo fi in dirInfo.GetFiles())
            {
                size += fi.Length;
            }
            return size;
        }

        private bool sendFilesInFolder(DirectoryInfo dirInfo, string basePath)
        {
            foreach(DirectoryInfo subDir in dirInfo.GetDirectories())
            {
                if (m_Shutdown)
                {
                    m_EndMessage = generateEndMessage(ModuleName, Properties.Resources.Aborted);
                    return false;
                }

                if (!sendFilesInFolder(subDir, basePath))
                {
                    return false;
                }
            }

            // basePath has no trailing separator, so path is empty for the root folder and "\sub"
            // for a subfolder named "sub". setFileName then receives "\a.txt" or "\sub\a.txt".
            string path = dirInfo.FullName.Substring(basePath.Length);
            foreach (FileInfo fileInfo in dirInfo.GetFiles())
            {
                // Path.Combine with an empty path yields just the file name. This value is used
                // only for progress and error text.
                string fileName = Path.Combine(path, fileInfo.Name);

                setProgressText = String.Format(Properties.Resources.ProgressCopying0, fileName);

                byte[] buffer = new byte[512];

                if (m_Shutdown)
                {
                    m_EndMessage = generateEndMessage(ModuleName, Properties.Resources.Aborted);
                    return false;
                }

                if (m_TransferFile.setFileName(path + "\\" + fileInfo.Name) == false)
                {
                    Console.WriteLine("ERROR: " + m_TransferFile.getLastError);
                    m_EndMessage = generateEndMessage(ModuleName, Properties.Resources.FailedInitFileCopy);
                    return false;
                }

                if (m_TransferFile.setSize((uint)fileInfo.Length) == false)
                {
                    m_EndMessage = generateEndMessage(ModuleName, String.Format(Properties.Resources.FailedFileSize0, fileName));
                    return false;
                }

                FileStream fileStreamIn = fileInfo.OpenRead();
                int size = 0;
                int totalFileSize = 0;
                ArrayList fileBytes = new ArrayList();
                // Reads the whole file into memory so it can be sent in one Transfer call and
                // checksummed over exactly the same bytes.
                while (totalFileSize < fileInfo.Length)
                {
                    size = fileStreamIn.Read(buffer, 0, buffer.Length);
                    for (int idx = 0; idx < size; idx++)
                        fileBytes.Add(buffer[idx]);
                    totalFileSize += size;
                }
                fileStreamIn.Close();
                byte[] bytes = new byte[fileBytes.Count];
                fileBytes.CopyTo(bytes);

                if (m_Shutdown)
                {
                    m_EndMessage = generateEndMessage(ModuleName, Properties.Resources.Aborted);
                    return false;
                }

                if (m_TransferFile.Transfer(bytes) == false)
                {
                    m_EndMessage = generateEndMessage(ModuleName, String.Format(Properties.Resources.FailedCopyFile0, fileName));
                    return false;
                }

                // The 16-bit CRC is computed over the bytes just transferred, and a false result
                // from SendCRC is reported as a save failure.
                CalculateCRC crc = new CalculateCRC();
                ushort CalcCRC = crc.CalcCRC(bytes);

                if (m_Shutdown)
                {
                    m_EndMessage = generateEndMessage(ModuleName, Properties.Resources.Aborted);
                    return false;
                }

                if (m_TransferFile.SendCRC(CalcCRC) == false)
                {
                    m_EndMessage = generateEndMessage(ModuleName, String.Format(Properties.Resources.FailedSavingFile0, fileName));
                    return false;
                }

                // Progress advances only after the CRC step succeeds.
                setModuleProgressValue = getModuleProgressValue + fileInfo.Length;
            }

            return true;
        }

        public bool sendFiles(string filename)
        {
            try
            {
                // A null name means no update exists; it counts as success, so true is returned.
                if (filename == null)
                {
                    m_EndMessage = generateEndMessage(ModuleName, Properties.Resources.NoUpdateAvailable);
                    return true; // there are no files to update
                }

                setProgressText = Properties.Resources.ProgressUnpacking;

                string tempDirPath = Unzip.UnzipFile(filename);
                if (tempDirPath == String.Empty)
                {
                    m_EndMessage = generateEndMessage(ModuleName, Properties.Resources.FailedUnpacking);
                    return false;
                }
  
                // GetDirectoryName drops the added backslash, so tempDir.FullName has no trailing
                // separator, which the Substring in sendFilesInFolder relies on.
                DirectoryInfo tempDir = new DirectoryInfo(Path.GetDirectoryName(tempDirPath + @"\"));

                setProgressText = Properties.Resources.ProgressPrepCopy;

                long size = scanFilesInFolder(tempDir);
                setModuleProgressMax = size;

                bool success = false;
                try
                {
                    success = sendFilesInFolder(tempDir, tempDir.FullName);
                }
                finally
                {
                    // Disconnect runs whether sending succeeds, fails or throws.
                    m_TransferFile.Disconnect();
                }
                
                if (success)
                {
                    // The failure messages are set inside sendFilesInFolder, so only success needs
                    // a message here.
                    m_EndMessage = generateEndMessage(ModuleName, Properties.Resources.Success);
                }

                return success;
            }
            catch(Exception e)
            {
                // An exception returns false without setting m_EndMessage. Its text is left for
                // getExceptionMessages.
                m_ExceptionMessages.Append(e.Message);
                return false;
            }
        }

        public string getVer()
        {
            string IncompleteVer = m_TransferFile.Get_FS_VER();
            if (IncompleteVer == null)
                return null;

            int index = IncompleteVer.LastIndexOf('.');
            StringBuilder sb = new StringBuilder();
            sb.Append(IncompleteVer.Substring(0, index));
            sb.Append(" ");
            sb.Append(String.Format(Properties.Resources.BuildVersion0, IncompleteVer.Substring(index + 1)));
            return sb.ToString();
        }

        public String getExceptionMessages
        {
            get
            {
                return m_ExceptionMessages.ToString();
            }
        }
    }
}
