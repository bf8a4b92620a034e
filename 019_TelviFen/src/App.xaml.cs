/*
 * Sets up the desktop app's locale and error reporting, then opens the main window. At startup it
 * names the GUI thread, applies a culture taken from a "lang=" argument or a per-user registry
 * value, and hooks AppDomain-level unhandled exceptions. Only then does it create MainView bound
 * to a new MainViewModel, so the window's resource lookups already use the chosen language. Both
 * dispatcher and AppDomain exceptions go through ShowException. ShowException folds the whole
 * inner-exception chain into one message, logs it and lets the user either end the process or keep
 * running.
 */
#pragma warning disable 1591

namespace TelviFen
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Data;
    using System.Windows;

    using RalvoNor;
    using TelviFen.Properties;

    public partial class App
    {
        private void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // ExceptionObject can be any object when a non-CLS exception is thrown, so a
            // non-Exception value is wrapped using its ToString text.
            if (e.ExceptionObject is Exception)
            {
                ShowException(e.ExceptionObject as Exception);
            }
            else
            {
                ShowException(new Exception(e.ExceptionObject.ToString()));
            }
        }

        public static void ShowException(Exception ex)
        {
            string logMessage = null;
            if (ex == null)
            {
                logMessage = TelviFen.Properties.Resources.NullException;
            }
            else
            {
                // Each pass puts the current level in front of the text built so far, so the
                // innermost exception ends up first and the outermost last.
                do
                {
                    logMessage = TelviFen.Properties.Resources.Exception + " " +ex.Message + "\n" + ex.StackTrace + (logMessage != null ? "\n\n" + logMessage : "");
                    ex = ex.InnerException;
                } while (ex != null);
            }
            // Choosing OK ends the process with exit code 9, while Cancel returns to the caller
            // and the app keeps running; the message is logged only after the dialog closes.
            MessageBoxResult res = MessageBox.Show(logMessage + Environment.NewLine + Environment.NewLine + TelviFen.Properties.Resources.ContinueOrCancel, TelviFen.Properties.Resources.ProgramName + " " + Tools.ProgramVersion() + " - " + TelviFen.Properties.Resources.ExCaught, MessageBoxButton.OKCancel);
            Log.WriteLine(logMessage);
            if (res != MessageBoxResult.Cancel)
            {
                Environment.Exit(9);
            }
        }

        private void App_DispatcherUnhandledException(object sender, System.Windows.Threading.DispatcherUnhandledExceptionEventArgs e)
        {
            ShowException(e.Exception);
            // Marking the exception handled stops WPF from terminating the app, so a Cancel choice
            // in ShowException really does keep the program alive.
            e.Handled = true;
        }

        private void Application_Startup(object sender, StartupEventArgs e)
        {
            System.Threading.Thread.CurrentThread.Name = "GUI thread";
            setCultureInfoFromStartArgs(e);
            AppDomain currentDomain = AppDomain.CurrentDomain;
            // This handler sees exceptions from non-dispatcher threads, which
            // DispatcherUnhandledException does not catch.
            currentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);
            try
            {
                MainView dlg = new MainView();
                MainViewModel model = new MainViewModel();
                dlg.DataContext = model;
                dlg.Show();
            }
            catch (Exception exception)
            {
                // A failure while building the window or the model is reported here; if the user
                // cancels, startup returns with no window shown.
                ShowException(exception);
            }
        }

        private System.Diagnostics.TextWriterTraceListener[] listeners;
        private void SetDebugListener()
        {
            listeners = new System.Diagnostics.TextWriterTraceListener[]
            {
                new System.Diagnostics.TextWriterTraceListener(Environment.GetEnvironmentVariable("TMP") + System.IO.Path.DirectorySeparatorChar + "TelviFen-debug.txt"),
                new System.Diagnostics.TextWriterTraceListener(Console.Out)
            };
            System.Diagnostics.Debug.Listeners.AddRange(listeners);
            RalvoNor.Log.LogOutput += new Action<string>(Debug_LogOutput);
        }

        void Debug_LogOutput(string message)
        {
        }

        private void Application_Exit(object sender, ExitEventArgs e)
        {
            // Removes any trace listeners added during the run before the process exits.
            System.Diagnostics.Debug.Listeners.Clear();
        }

        /// <summary>
        /// Parse de command line arguments and set the apprepriat elocale if it exist in them.
        /// </summary>
        public static string setCultureInfoFromStartArgs(StartupEventArgs args)
        {
            // Stays empty when no culture is chosen, and the value left here is what the method
            // returns. For example, "LANG=de" matches because only the test is lower-cased, and it
            // yields "de".
            string langstring = "";

            // skim through the arguments looking for the first matching "lang=" string
            foreach (string arg in args.Args)
            {
                if (arg.ToLower().StartsWith("lang="))
                {
                    langstring = arg.Substring(5);
                    break;// foreach
                }
            }

            try
            {
                // when no "lang=" argument is given load the default locale from the registry
                // this allows overwriting the system locale (which is used when no "lang=" parameter is set)
                if (langstring.Length <= 0)
                {
                    const string regKeyName = @"Software\Zalrevel Medical\";
                    // CreateSubKey opens the per-user key or creates it when it is missing, so on
                    // a first run the key has no "language" value and the system locale stays in
                    // force.
                    Microsoft.Win32.RegistryKey registryKey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(regKeyName);
                    if (registryKey != null)
                    {
                        langstring = registryKey.GetValue("language") as string;
                        registryKey.Close();
                        // A missing or non-string "language" value becomes empty, so no culture is
                        // applied.
                        if (langstring == null) langstring = "";
                    }
                }

                if (langstring != "")
                {
                    // Maps the shorthand values "us" and "zh" to the culture names "en" and
                    // "zh-CN" before a CultureInfo is built from them.
                    if (langstring == "us")
                    {
                        langstring = "en";
                    }
                    if (langstring == "zh")
                    {
                        langstring = "zh-CN";
                    }
                    System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(langstring);
                    System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo(langstring);
                }
            }
            catch (Exception)
            {
                // An unknown culture name throws; only the UI culture is then reset to the
                // thread's current culture, and the unrecognised string is still returned.
                System.Threading.Thread.CurrentThread.CurrentUICulture = System.Globalization.CultureInfo.CurrentCulture;
            }

            return langstring;
        }

    }
}

#pragma warning restore 1591
