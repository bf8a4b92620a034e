/*
 * Starts the client: the UI culture is chosen first so translated strings follow it, then log4net
 * is configured and a ten-second timer watches the log file, turning off the detailed logging
 * switches once it passes the configured size. Version fields of the assembly are turned into a
 * build time for the log. A named mutex in the session namespace lets only the first instance open
 * the main form, and later instances return from Main without a window. Exceptions from the form
 * are logged, and outside manikin mode they are also shown to the user.
 */
using System;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;
using System.Globalization;
using log4net;
using log4net.Config;
using log4net.Repository.Hierarchy;
using System.Reflection;
using NetDataLib;
using VoiceConf;
using System.Timers;
using System.IO;
using System.Text;

namespace MyVoiceConfTest
{
    /// <summary>
    /// Static helpers for localized strings and for choosing the UI culture at start.
    /// </summary>
    public class Translator
    {
        /// <summary>
        /// GetString without a culture argument resolves against the calling thread's
        /// CurrentUICulture, so the culture set in setCultureInfoFromStartArgs decides the
        /// language.
        /// </summary>
        private static System.Resources.ResourceManager translateResource = MyVoiceConfTest.Resources.StringTranslations.ResourceManager;

        public static string resTranslate(string name)
        {
            string value = translateResource.GetString(name);
            // A missing key falls back to the key itself, so callers always get a non-null string:
            // an unknown "Foo" yields "Foo".
            if(value == null)
            {
              value = name;
            }
            // Resource text stores line breaks and tabs as the two-character sequences backslash-n
            // and backslash-t, and these become a real newline and tab.
            return value.Replace("\\n", Environment.NewLine).Replace("\\t", "\t");
        }
        public static bool isAscii(string testString)
        {
            Encoding tae = Encoding.ASCII;
            // Encoding.ASCII writes '?' for any character it cannot encode, so a round trip
            // changes such text: "café" comes back as "caf?" and the method returns false, while
            // "abc" returns true.
            byte[] bytes = tae.GetBytes(testString);
            char[] chars = new char[tae.GetCharCount(bytes, 0, bytes.Length)];
            tae.GetChars(bytes, 0, bytes.Length, chars, 0);
            string newString = new String(chars);
            return newString == testString; 
        }

        public static String setCultureInfoFromStartArgs(String[] args)
        {
            String language = "";
            foreach (var arg in args)
            {
                // Matching is case-insensitive and the first match wins, so "LANG=de" gives "de"
                // after the five-character prefix is cut off.
                if (arg.ToLower().StartsWith("lang="))
                {
                    language = arg.Substring(5);
                    break;
                }
            }
            try
            {
                // The stored per-user setting is read only when no start argument gave a non-empty
                // language.
                if (language.Length <= 0)
                {
                    // Retrieve language from registry
                    Microsoft.Win32.RegistryKey regBaseKey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@"Software\Zalrevel Medical\");
                    // CreateSubKey opens the key and creates it if absent; a missing value comes
                    // back as null and is turned into an empty string so the checks below hold.
                    if (regBaseKey != null)
                    {
                        language = regBaseKey.GetValue("language") as String;
                        regBaseKey.Close();
                        if(language == null)
                        {
                            language = "";
                        }
                    }
                }
                // With no language at all, the UI culture stays as the system set it.
                if (language != "")
                {
	                // Two short codes are mapped to culture names first: "us" becomes "en" and
	                // "zh" becomes "zh-CN".
	                if (language.Equals("us"))
		                language = "en";
	                if (language.Equals("zh"))
		                language = "zh-CN";
                    // An unknown culture name throws here and lands in the catch, which resets the
                    // UI culture; the unusable string is still returned.
                    CultureInfo appCulture = new CultureInfo(language);
                    Thread.CurrentThread.CurrentUICulture = appCulture;
                }
            }
            catch (Exception)
            {
                Thread.CurrentThread.CurrentUICulture = CultureInfo.CurrentCulture;
            }
            return language;
        }
    }

    class Program
    {
        /// <summary>
        /// Logger named after Program, shared by Main and the exception helpers.
        /// </summary>
        public static ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Path of the appender's file, set once in Main and read by the size timer.
        /// </summary>
        private static String logFile = "";
        /// <summary>
        /// Makes the size check act only once.
        /// </summary>
        private static bool loggingStopped = false;

        /// <summary>
        /// Kept in a static field so the named mutex stays open for as long as the process runs.
        /// </summary>
        private static Mutex mutex = null;
        [STAThread]
        static void Main(string[] args)
        {
            // Runs first so the main thread's UI culture is in place before any form or translated
            // string is created.
            Translator.setCultureInfoFromStartArgs(args);

            // Loads log4net settings from the application configuration; the appender lookup below
            // depends on it.
            XmlConfigurator.Configure();
            Hierarchy h = LogManager.GetRepository() as Hierarchy;

            if (h != null)
            {
                log4net.Appender.FileAppender fileAppender = (log4net.Appender.FileAppender)h.Root.GetAppender("LogFileAppender");
                if (fileAppender != null)
                {
                    String logPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), @"Temp\SimMan3G\Client\Logs");
                    logPath = Path.Combine(logPath, "VoiceConferenceApplicationLog-" + DateTime.Today.ToShortDateString() + "-" + Process.GetCurrentProcess().Id + ".txt" );

                    // File is read after ActivateOptions so logFile names the file the appender
                    // writes.
                    fileAppender.ActivateOptions();
                    logFile = fileAppender.File;

                    // Checks the size every 10,000 ms; Elapsed runs on a thread-pool thread, not
                    // on the UI thread.
                    System.Timers.Timer checkLogSizeTimer = new System.Timers.Timer(10000);
                    // Hook up the Elapsed event for the timer. 
                    checkLogSizeTimer.Elapsed += new ElapsedEventHandler(checkLogSizeTimer_Elapsed);
                    checkLogSizeTimer.Enabled = true;
                }
            }

            log.Info("##### " + System.DateTime.Now.ToString() + " - Log4Net properties has been initialized Logfile = " + logFile + " - Stop logging when maxLogFileSize = " + VoiceConf.ConfigManager.maxLogFileSize);

            const string formatForGmt = "1/1/2000 00:00:00";  // GMT reference

            System.DateTime buildTime = new System.DateTime(0);
            String productMajor = "";
            String productMinor = "";
            try
            {
                int BuildAsYearMonthDay = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.Build;
                int buildNumber = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.Revision;
                IFormatProvider culture = new System.Globalization.CultureInfo("en-US", true);
                Assembly assembly = System.Reflection.Assembly.GetExecutingAssembly();
                FileVersionInfo fvi = FileVersionInfo.GetVersionInfo(assembly.Location);
                productMajor = "" + fvi.ProductMajorPart + "." + fvi.ProductMinorPart;

                // Build counts days and Revision counts two-second steps from 1 January 2000:
                // Build 5000 with Revision 21600 gives 5000 days plus 43,200 seconds, which is
                // noon of that day.
                buildTime = System.DateTime.Parse(formatForGmt, culture) + new TimeSpan(BuildAsYearMonthDay, 0, 0, buildNumber * 2, 0);
                // productMinor keeps the raw day count as text.
                productMinor = "" + BuildAsYearMonthDay;
                log.Info("Revision: " + productMajor + " " + productMinor + " BuildTime: " + buildTime);
            }
            catch (Exception ex)
            {
                log.Info("Exception while logging revision and build time in Program.cs.", ex);
            }

            ConfigManager cm = ConfigManager.sGet();
            
            // Both calls must come before the first window is created, or Windows Forms throws.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            bool createdNew = false;
            // The Local prefix scopes the name to the current logon session, and createdNew is
            // true only for the first process in that session to create it.
            string mutexName = @"Local\" + Assembly.GetExecutingAssembly().GetName().Name;
            
            try
            {
                mutex = new Mutex(false, mutexName, out createdNew);
            }
            catch (Exception ex)
            {
                // Just crash out.
                System.Windows.Forms.MessageBox.Show(ex.Message + "\n\n" + ex.StackTrace + "\n\nApplication Exiting...", ("Exception thrown"));
                Application.Exit();
            }

            // ## Init UdpHeartBeatSender Thread
            new UdpHeartBeatSender();

            // Both branches run the same form and differ only in how a failure is reported:
            // manikin mode only logs it, while the other mode shows the message, logs it, and then
            // shows the full text.
            if (cm.IsManikin)
            {
                try
                {
                    // A later instance skips the form, and Main simply returns.
                    if (createdNew)
                    {
                        Application.Run(new VoiceConferenceForm());
                    }
                }
                catch (Exception e)
                {
                    logExceptionReceived(e);
                    GC.Collect();
                    Application.Exit();
                }
            }
            else
            {
                try
                {
                    if (createdNew)
                    {
                        Application.Run(new VoiceConferenceForm());
                    }
                }
                catch (Exception e)
                {
                    System.Windows.Forms.MessageBox.Show(e.Message);
                    logExceptionReceived(e);
                    publish(e);
                    GC.Collect();
                    Application.Exit();
                }
            }

        }

        /// <summary>
        /// Clears the detailed tracing switches once the log passes maxLogFileSize; a limit of zero
        /// or less turns the check off. With a limit of 10,000,000 bytes, a file of 10,000,001
        /// bytes triggers it on the next tick, and loggingStopped keeps later ticks from repeating
        /// it.
        /// </summary>
        private static void checkLogSizeTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                // FileInfo.Length throws if the file does not exist; the catch logs that, and the
                // timer tries again on its next tick.
                FileInfo fi = new FileInfo(logFile);
                if (!loggingStopped && ConfigManager.maxLogFileSize > 0 && fi.Length > ConfigManager.maxLogFileSize)
                {
                    loggingStopped = true;
                    VoiceManager.log.Info("########## MAX LOG FILE SIZE " + ConfigManager.maxLogFileSize + " bytes REACHED - Log file length: " + fi.Length);
                    ConfigManager.logStartRecording = false;
                    ConfigManager.logTxRecSoundSpeexFrames = false;
                    DataTransmitJob.logTxSendRawSpeexFrames = false; 
                    ConfigManager.logTxSendMessage = false;
                    ConfigManager.logTxFetchAudiFrames = false;
                    ConfigManager.logTxFetchAudiFramesWithFrame = false;
                    ConfigManager.logRxProcChatSpeexFrames = false;
                    ConfigManager.logRxOnWriteBufFrames = false; 
                    ConfigManager.logRxAddDataToBuf = false; 
                    ConfigManager.logRxPlayChunk = false;
                    ConfigManager.logRxPlayChunkLock = false; 
                    ConfigManager.logRxAddData = false;
                    ConfigManager.logRxAddDataLock = false; 
                    ConfigManager.logRxGetDataFromBuff = false; 
                    ConfigManager.logRxWriteDataToPlayBuffer = false; 
                    ConfigManager.logRxWriteDataToPlayBufferWithFrame = false; 
                    ConfigManager.logPrefetchStartStop = false;
                    ConfigManager.logRxPlaySilence = false;
                }
            }
            catch (Exception exc)
            {
                VoiceManager.log.Info("####### Program.cs checkLogSizeTimer exception - ", exc);
            }
        }

        /// <summary>
        /// Writes the whole exception, then its message, source, target method and stack trace as
        /// separate entries.
        /// </summary>
        public static void logExceptionReceived(Exception aException)
        {
            //Harvest information before going any further as writing to the log
            //sometimes will reset the information making it leass usefull.
            log.Fatal("Unhandled exception in this application:" + aException.ToString());
            log.Fatal("Message:   " + aException.Message);
            log.Error("Source:    " + aException.Source);
            log.Error("TargeSite: " + aException.TargetSite.ToString());
            log.Error("StackTrace:" + aException.StackTrace);
        }


        /// <summary>
        /// Shows the full exception text in a modal box titled with the translated "Error" string,
        /// or the word Error itself when no translation exists.
        /// </summary>
        public static void publish(Exception ex)
        {
            System.Windows.Forms.MessageBox.Show(ex.ToString(), Translator.resTranslate("Error"),
             MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
