/*
 * Writes timestamped lines to a per-run text file under the user's roaming application data folder
 * and echoes each line to the debugger. The first write creates the folder, prunes old log files
 * and sets the file name from the current time. Every later write reopens that same file in append
 * mode under a lock. Error calls also raise the shared IsError flag, so callers can tell
 * afterwards whether anything failed.
 */
namespace ManikinUpdateClient
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.IO;
    using System.Runtime.InteropServices;

    /// <summary>
    /// A simple file logger class
    /// </summary>
    public static class Log
    {
        /// <summary>
        /// Declared from most to least severe, so a larger value means less severe; WriteRaw relies
        /// on this order.
        /// </summary>
        private enum LogLevel
        {
            Error,
            Warning,
            Info
        }

        private const string InstallationProgramName = "SimMan 3G Configuration Tool";
        private const string FileSearchPattern = "Log-*.txt";
        private const string TimeFormat = "{0:yyyyMMdd-HHmmss}";
        private const string FileFormat = "Log-{0:yyyyMMdd-HHmmss}.txt";
        private const string LogDirectoryName = "Logs";
        /// <summary>
        /// The number of older log files kept before a new one is added, so up to 101 can exist
        /// once a run has started.
        /// </summary>
        private const int MaxCount = 100;
        private static string path;
        /// <summary>
        /// The filtering threshold stays at Info, the least severe value, so every message is
        /// written.
        /// </summary>
        private static LogLevel level;
        /// <summary>
        /// Started on the first write, so the milliseconds in each line count from the first logged
        /// message.
        /// </summary>
        private static Stopwatch watch;
        private static DateTime startTime;
        private static object lockObject;
        private static bool isError;

        static Log()
        {
            path = null;
            level = LogLevel.Info;
            watch = new Stopwatch();
            lockObject = new object();
            isError = false;
        }

        public static string FilePath
        {
            get { return path; }
        }

        [DllImport("kernel32.dll")]
        private static extern void OutputDebugString(string lpOutputString);

        private static bool Initialize()
        {
            // Returns true only on the first call; later calls see the stored path and skip all
            // setup.
            if (path != null)
                return false;

            watch.Start();
            startTime = DateTime.Now;

            string directory = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) +
                Path.DirectorySeparatorChar + InstallationProgramName + Path.DirectorySeparatorChar + LogDirectoryName;

            if (!Directory.Exists(directory))
                Directory.CreateDirectory(directory);

            List<string> files = new List<string>(
                Directory.GetFiles(directory, FileSearchPattern));

            // The names embed yyyyMMdd-HHmmss, so alphabetical order is oldest first; with 105
            // files, the first 5 are deleted.
            files.Sort();

            if (files.Count > MaxCount)
            {
                foreach(string file in files.GetRange(0, files.Count - MaxCount))
                    File.Delete(file);
            }

            // Two runs starting in the same second get the same name and share one file, since the
            // writer appends.
            path = directory + Path.DirectorySeparatorChar +
                string.Format(FileFormat, startTime);
            return true;
        }

        private static void WriteRawLine(StreamWriter writer, LogLevel level, string message)
        {
            // Example line: "[1532 Warning] Disk low" holds the elapsed milliseconds, the level
            // name, then the message.
            string line = string.Format("[{0} {1}] {2}", watch.ElapsedMilliseconds, level.ToString(), message);

            // Anything printed with OutputDebugString will be shown in VS
            OutputDebugString(line);

            // Print the log message to file
            writer.WriteLine(line);
        }

        private static void WriteRaw(LogLevel requestedLevel, string message)
        {
            // Verify that requested level should be written from
            if (requestedLevel > level)
                return;

            // The lock serialises setup and file access, so lines from different threads never
            // interleave within the file.
            lock (lockObject)
            {
                bool firstTime = Initialize();

                // The file is opened and closed for every message, which keeps the log complete up
                // to the last line if the process dies, at the cost of speed.
                using (StreamWriter writer = new StreamWriter(path, true))
                {
                    // The header lines go only into a newly started file.
                    if (firstTime)
                    {
                        WriteRawLine(writer, LogLevel.Info, "Log started");
                        WriteRawLine(writer, LogLevel.Info, "Date:" + string.Format(TimeFormat, startTime));
                        WriteRawLine(writer, LogLevel.Info, "File:" + path);
                        WriteRawLine(writer, LogLevel.Info, "Value enclosed in square brackets is milliseconds since program start and log level");
                    }

                    WriteRawLine(writer, requestedLevel, message);
                    writer.Flush();
                }
            }
        }

        private static string GetExceptionText(Exception ex, string message)
        {
            // ToString includes the exception type, message, inner exceptions and stack trace.
            return message + ": " + ex.ToString();
        }

        /// <summary>
        /// This overload writes the text as is; braces are only interpreted by the overloads that
        /// take arguments.
        /// </summary>
        public static void Info(string format)
        {
            WriteRaw(LogLevel.Info, format);
        }

        public static void Info(string format, object arg0)
        {
            Info(string.Format(format, arg0));
        }

        public static void Info(string format, object arg0, object arg1)
        {
            Info(string.Format(format, arg0, arg1));
        }

        public static void Info(string format, object arg0, object arg1, object arg2)
        {
            Info(string.Format(format, arg0, arg1, arg2));
        }

        public static void Info(string format, object arg0, object arg1, object arg2, object arg3)
        {
            Info(string.Format(format, arg0, arg1, arg2, arg3));
        }

        public static void Info(string format, params object[] args)
        {
            Info(string.Format(format, args));
        }

        public static void Info(Exception ex, string message)
        {
            Info(GetExceptionText(ex, message));
        }

        public static void Warning(string format)
        {
            WriteRaw(LogLevel.Warning, format);
        }

        public static void Warning(string format, object arg0)
        {
            Warning(string.Format(format, arg0));
        }

        public static void Warning(string format, object arg0, object arg1)
        {
            Warning(string.Format(format, arg0, arg1));
        }

        public static void Warning(string format, object arg0, object arg1, object arg2)
        {
            Warning(string.Format(format, arg0, arg1, arg2));
        }

        public static void Warning(string format, object arg0, object arg1, object arg2, object arg3)
        {
            Warning(string.Format(format, arg0, arg1, arg2, arg3));
        }

        public static void Warning(string format, params object[] args)
        {
            Warning(string.Format(format, args));
        }

        public static void Warning(Exception ex, string message)
        {
            Warning(GetExceptionText(ex, message));
        }

        public static bool IsError
        {
            get { return isError; }
            set { isError = value; }
        }

        public static void Error(string format)
        {
            // The flag is set before writing, so it is raised even if the write then throws.
            IsError = true;
            WriteRaw(LogLevel.Error, format);
        }

        public static void Error(string format, object arg0)
        {
            Error(string.Format(format, arg0));
        }

        public static void Error(string format, object arg0, object arg1)
        {
            Error(string.Format(format, arg0, arg1));
        }

        public static void Error(string format, object arg0, object arg1, object arg2)
        {
            Error(string.Format(format, arg0, arg1, arg2));
        }

        public static void Error(string format, object arg0, object arg1, object arg2, object arg3)
        {
            Error(string.Format(format, arg0, arg1, arg2, arg3));
        }

        public static void Error(string format, params object[] args)
        {
            Error(string.Format(format, args));
        }

        public static void Error(Exception ex, string message)
        {
            Error(GetExceptionText(ex, message));
        }
    }
}
