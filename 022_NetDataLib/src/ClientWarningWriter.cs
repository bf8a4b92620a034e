/*
 * Writes warning and exception entries from this process to its own log files under the temp
 * folder. The constructor picks a client kind from the config flags, builds a path and a file name
 * that includes the process id, trims the folder if it is over the size limit, and writes an .xml
 * wrapper that pulls in a .txt file of appended fragments. It then refreshes a folder shortcut and
 * writes a start entry. AddData queues entries, stamped with the time since the log was created,
 * and starts a thread-pool Worker if none is running. The Worker drains the queue through
 * WriteData, which formats each entry and appends it with retries.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using System.Diagnostics;
using System.IO;
using NetCommonLib;
using IWshRuntimeLibrary;
using System.Threading;
using System.Configuration;
using System.Windows.Forms;

namespace NetDataLib
{
    class ClientWarningWriter
    {
        /// <summary>
        /// Base name shared by the .xml and .txt files, with no extension; its first six characters
        /// also form the prefix used to find this kind of log in the folder.
        /// </summary>
        private string fileName = "";
        /// <summary>
        /// Replaced in the constructor by a full path that ends in a separator, so file names can
        /// be joined to it directly.
        /// </summary>
        private string pathName = "Logs";
        /// <summary>
        /// Byte limit on the total size of the files that match the prefix; the config value
        /// overrides it.
        /// </summary>
        private int maxSize = 10000000; // 10 MB
        private const string SIMMAN_3G_FOLDER_NAME = "SimMan3G";
        
        [System.Runtime.InteropServices.DllImport("kernel32.dll")]
        static extern void OutputDebugString(string lpOutputString);

        /// <summary>
        /// Guarded by a lock on itself; AddData fills it and Worker drains it.
        /// </summary>
        Queue<WriteableData> theQueue = new Queue<WriteableData>();
        /// <summary>
        /// Starts at 0, so the first WriteData checks the folder size.
        /// </summary>
        int messagesToSizeCheck;
        /// <summary>
        /// Stopwatch ticks taken at the end of the constructor; each queued entry stores its offset
        /// from this value.
        /// </summary>
        long logFileCreateTime;
        bool workerRunning;
        /// <summary>
        /// Numbers each EnsureWriteText call so that its retry and failure messages can be matched
        /// in the debug output.
        /// </summary>
        int writeCount;

        /// <summary>
        /// Makes the appends from different threads happen one at a time.
        /// </summary>
        object writeLock = new object();

        public ClientWarningWriter()
        {
            var seriesName = "";

            string clientName = "";

            // These flags match only the exact lowercase string "true". They are tested in the
            // order IA, PM, VC, server, and the first match wins; if both the instructor and
            // server flags are set, the result is "IA Client" under the "Client" folder.
            var enableIaMonitorFromConfigFile = System.Configuration.ConfigurationManager.AppSettings["enableInstructorMonitor"];
            var enablePmMonitorFromConfigFile = System.Configuration.ConfigurationManager.AppSettings["enablePupilMonitor"];
            var enableVcMonitorFromConfigFile = System.Configuration.ConfigurationManager.AppSettings["IsVoiceConferenceApplication"];
            var enableServerFromConfigFile = System.Configuration.ConfigurationManager.AppSettings["IsServerApplication"];

            string maxSizeString = System.Configuration.ConfigurationManager.AppSettings["logMaxSize"];
            // TryParse sets maxSize to 0 when it fails, including when the key is missing, so the
            // default has to be restored here.
            if (!Int32.TryParse(maxSizeString, out maxSize))
            {
                maxSize = 10000000; // 10 MB
            }

            if (enableIaMonitorFromConfigFile == "true")
            {
                clientName = "Client";
                seriesName = "IA Client";
            }
            else if (enablePmMonitorFromConfigFile == "true")
            {
                clientName = "Client";
                seriesName = "PM Client";
            }
            else if (enableVcMonitorFromConfigFile == "true")
            {
                clientName = "Client";
                seriesName = "VCA";
            }
            else if(enableServerFromConfigFile == "true")
            {
                clientName = "Server";
                seriesName = "Server";
            }
            else
            {
                clientName = "Client";
                seriesName = "Unknown";
            }

            int PID = Process.GetCurrentProcess().Id;
            // The process id keeps processes that run at the same time apart, giving for example
            // "Server_PID_1234".
            seriesName = seriesName + "_PID_" + PID.ToString();

            // Builds <temp>/<fixed folder>/<client or server>/Logs/ with backslashes, then
            // converts them to the platform separator.
            pathName = Path.GetTempPath()+ SIMMAN_3G_FOLDER_NAME + "\\" + clientName + "\\" + "Logs\\";
            pathName = pathName.Replace('\\', Path.DirectorySeparatorChar);
            DateTime now = DateTime.Now;
            // The name carries the local time to the minute, as in "Server_PID_1234 log " followed
            // by the date and HHmm.
            fileName = seriesName + " log " + now.ToString("yyyy-MM-dd HHmm");
            // GetDirectorySize creates the Logs folder when it is missing; the StreamWriter below
            // depends on this, because it cannot create the directories itself.
            if (GetDirectorySize() > maxSize)
            {
                DeleteOldestFile();
            }

            // The .xml file declares an external entity that points at the .txt file and places it
            // inside <Messages>. An XML reader that resolves the entity sees every appended
            // fragment as a child of that element, while the .txt file itself has no root element.
            StreamWriter streamWriter = new StreamWriter(pathName + fileName + ".xml");
            XmlTextWriter writer = new XmlTextWriter(streamWriter);
            writer.Formatting = Formatting.Indented;
            writer.WriteStartDocument();
            writer.WriteDocType("logfile", null, null, "<!ENTITY messages SYSTEM \"" + fileName + ".txt\">");
            writer.WriteStartElement("Messages");
            writer.WriteEntityRef("messages");
            writer.WriteEndElement();
            writer.Flush();
            writer.Close();
            streamWriter.Close();

            // The shortcut goes in the user's Personal (Documents) folder, under the same fixed
            // folder name and client kind.
            string shortCutPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + Path.DirectorySeparatorChar + SIMMAN_3G_FOLDER_NAME + Path.DirectorySeparatorChar + clientName;
            string description = string.Format("Click here to open {0} logs", clientName);
            string file = shortCutPath + Path.DirectorySeparatorChar + description + ".lnk";
            if (!File.Exists(file))
            { //Create dir if it doesn't exist
                // CreateDirectory does nothing if the folder already exists, so it is safe to run
                // whenever the .lnk file is missing.
                Directory.CreateDirectory(shortCutPath);
            }
            UpdateFolderShortCut(file, pathName, description);            

            // Taken after the setup work, so the entry offsets count from the moment the log is
            // ready.
            logFileCreateTime = Stopwatch.GetTimestamp();
            // The start entry is written on the calling thread, so a failed write throws out of
            // the constructor.
            WriteInitialEntry();
        }

        /// <summary>
        /// Returns the .txt file that holds the entries, not the .xml wrapper.
        /// </summary>
        public string GetFilePath()
        {
            return pathName + fileName + ".txt";
        }

        /// <summary>
        /// Through the Windows Script Host COM shell, CreateShortcut loads an existing .lnk or
        /// starts a new one. The file is saved only when it does not yet exist or its target
        /// contains "explorer"; any other existing target is left as it is.
        /// </summary>
        public void UpdateFolderShortCut(string source, string folder, string description)
        {
            WshShellClass shell = new WshShellClass(); 
            IWshShortcut shortcut = (IWshShortcut)shell.CreateShortcut(source);
            if (!System.IO.File.Exists(source) || shortcut.TargetPath.Contains("explorer"))
            {
                shortcut.TargetPath = folder;
                shortcut.Description = description;
                shortcut.Save();
            }
        }

        public void AddData(ExceptionData aData)
        {
            // The timestamp is read before taking the lock, so time spent waiting for the lock
            // does not count toward the offset.
            var now = Stopwatch.GetTimestamp();
            lock (theQueue)
            {
                var difference = now - logFileCreateTime;
                theQueue.Enqueue(new WriteableData(difference, aData));
            }

            if (!workerRunning)
            {
                // The worker is queued only when none is marked as running; Worker clears the flag
                // inside the queue lock once the queue is empty.
                ThreadPool.QueueUserWorkItem(Worker);
            }
        }

        /// <summary>
        /// Tries up to 10 appends, sleeping 100 ms after each failure, about 1 s in all, and then
        /// throws. Once a try succeeds after an earlier failure, it records the recovery.
        /// </summary>
        private void EnsureWriteText(string path, string text)
        {
            writeCount++;
            var localWriteCount = writeCount;
            bool errorOccurred = false;
            for (int i = 0; i < 10; i++)
            {
                lock (writeLock) // Access can be denied from time to time when reporting a lot of errors, so try again later if it fails.
                {
                    try
                    {
                        File.AppendAllText(path, text);
                        if(errorOccurred)
                        {
                            DebugOutput("ClientWarningWriter. Succeeded writing to file after error (Function call number=" + localWriteCount + ")");
                        }
                        return;
                    }
                    catch (Exception e)
                    {
                        errorOccurred = true;
                        var error = "ClientWarningWriter. Could not write to file, trying again (Function call number=" + localWriteCount + ") " + e.Message;
                        DebugOutput(error);
                    }
                }
                // Sleeps outside writeLock so that other writers are not blocked during the
                // back-off.
                Thread.Sleep(100);
            }
            var message = "ClientWarningWriter. Failed writing to file (Function call number=" + localWriteCount + ")";
            DebugOutput(message);
            throw new Exception(message); // Make sure exception reaches ClientWarningManager so that IA client can exit and restart in that case
        }

        /// <summary>
        /// Appends a &lt;Start&gt; fragment that holds the wall-clock time, using the same path and
        /// retry logic as the other entries.
        /// </summary>
        private void WriteInitialEntry()
        {
            StringBuilder wholeFile = new StringBuilder();
            StringWriter stringWriter = new StringWriter(wholeFile);

            using (XmlTextWriter writer = new XmlTextWriter(stringWriter))
            {
                writer.Formatting = Formatting.Indented;
                writer.WriteStartElement("Start");
                writer.WriteElementString("Time", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                writer.WriteElementString("Text", "Log start time");
            }

            // Read after the using block, because disposing the XmlTextWriter writes the end tag
            // of the open <Start> element.
            var text = wholeFile.ToString();
            var path = pathName + fileName + ".txt";
            EnsureWriteText(path, text);
        }

        private void WriteData(WriteableData aData)
        {
            // Counts down once per message. When the folder is still under the limit the counter
            // stays at or below 0, so the size is checked on every message. After a deletion it is
            // reset to 10, so the next 9 messages skip the check.
            messagesToSizeCheck--;
            try
            {
                if (messagesToSizeCheck <= 0 && GetDirectorySize() > maxSize)
                {
                    DeleteOldestFile();
                    messagesToSizeCheck = 10;
                }
            }
            catch (Exception)
            {
            }

            StringBuilder wholeFile = new StringBuilder();
            StringWriter stringWriter = new StringWriter(wholeFile);

            using (XmlTextWriter writer = new XmlTextWriter(stringWriter))
            {
                writer.Formatting = Formatting.Indented;
                // The element name is the priority string, so each entry's tag shows its severity.
                writer.WriteStartElement(ClientWarningManager.GetPrioString(aData.Data));

                // Microseconds since the log was created: with a frequency of 10,000,000 and
                // 25,000,000 ticks, 1,000,000 × 25,000,000 / 10,000,000 = 2,500,000. The entry's
                // own wall-clock time follows after a comma.
                writer.WriteElementString("Time", ((1000000 * aData.TimeStamp) / Stopwatch.Frequency).ToString() + ", " + aData.Data.mDateTime.ToString("HH:mm:ss"));
                string txt = ClientWarningManager.GetWarningString(aData.Data);
                writer.WriteElementString("Text", txt);

                DebugOutput(txt);

                writer.WriteElementString("Source", ClientWarningManager.GetSourceString(aData.Data));

                // Only the error, fatal and critical priorities carry a <Stack> element.
                switch (aData.Data.mPriority)
                {
                    case ExceptionData.prio_enum.PRIO_ERROR:
                    case ExceptionData.prio_enum.PRIO_FATAL:
                    case ExceptionData.prio_enum.PRIO_CRITICAL:
                        writer.WriteElementString("Stack", ClientWarningManager.GetStackString(aData.Data));
                        break;

                    default:
                        break;
                }
            }

            var text = wholeFile.ToString();
            var path = pathName + fileName + ".txt";
            EnsureWriteText(path, text);
        }

        /// <summary>
        /// Sends the text both to the native debugger output and to the Trace listeners, each with
        /// its own prefix.
        /// </summary>
        public static void DebugOutput(string text)
        {
            OutputDebugString("OutputDebugString: " + text);
            Trace.WriteLine("Diagnostics.Debug: " + text);
        }

        /// <summary>
        /// Pairs an entry with its Stopwatch tick offset from logFileCreateTime.
        /// </summary>
        class WriteableData
        {
            public WriteableData(long timeStamp, ExceptionData data)
            {
                TimeStamp = timeStamp;
                Data = data;
            }

            public long TimeStamp;
            public ExceptionData Data;
        }

        /// <summary>
        /// Drains the queue until it is empty. workerRunning is cleared under the lock when the
        /// queue is found empty, so an entry queued after that starts a new worker via AddData.
        /// </summary>
        void Worker(object stateInfo)
        {
            bool keepOnGoing = true;

            WriteableData nextMessage;

            // Set when the worker starts, so AddData stops queuing more workers while this one is
            // draining.
            workerRunning = true;

            while (keepOnGoing)
            {

                lock (theQueue)
                {
                    nextMessage = null;

                    if (theQueue.Count > 0)
                    {
                        nextMessage = theQueue.Dequeue();
                    }
                    else
                    {
                        // Cleared while the queue lock is still held. An entry added after this
                        // point finds the flag false and starts a new worker.
                        workerRunning = false;
                    }

                    keepOnGoing = nextMessage != null;
                }
                if (nextMessage != null)
                {
                    // Runs outside the queue lock, so AddData is not blocked during file I/O.
                    WriteData(nextMessage);
                }
            }
        }

        /// <summary>
        /// Sums the sizes of the files whose names start with the first six characters of fileName.
        /// For "Server_PID_…" the prefix is "Server", so other processes' logs of the same kind
        /// count too. Creates the folder if it is missing.
        /// </summary>
        long GetDirectorySize()
        {
            long size = 0;

            DirectoryInfo dirInfo = new DirectoryInfo(pathName);

            if (!dirInfo.Exists)
            {
                dirInfo = Directory.CreateDirectory(pathName);
            }

            FileInfo[] files = dirInfo.GetFiles(fileName.Substring(0, 6) + "*");

            foreach (FileInfo file in files)
            {
                size += file.Length;
            }

            return size;
        }

        void DeleteOldestFile()
        {
            DirectoryInfo dirInfo = new DirectoryInfo(pathName);

            if (!dirInfo.Exists)
            {
                // No dir => no files => nothing to delete
                return;
            }

            FileInfo oldest = null;

            FileInfo[] files = dirInfo.GetFiles(fileName.Substring(0, 6) + "*");
            // With one or two matching files, nothing is deleted.
            if (files.Length <= 2)
            {
                // There is nothing to delete here, since the latest log file must not be deleted
                // In some cases there are two latest log files, so this IF must exit if there are only one or two files
                return;
            }

            // Picks the matching file with the earliest CreationTime.
            foreach (FileInfo file in files)
            {
                if (oldest == null)
                {
                    oldest = file;
                }
                else if (file.CreationTime < oldest.CreationTime)
                {
                    oldest = file;
                }
            }

            if (oldest != null)
            {
                if (!oldest.Name.Equals(fileName))
                {
                    try
                    {
                        oldest.Delete();
                    }
                    catch (IOException)
                    {
                    }
                }
            }
        }
    }
}
