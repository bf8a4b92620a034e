/*
 * Provides WPF helpers that run delegates on the UI dispatcher, wire F1 and an image click to
 * help, and open help files in an external SWF player. The player is located through the
 * simulator's install directory in the registry. A single static process reference is shared by
 * ShowHelp and CloseHelp. Because of it, a second help request brings the running player to the
 * front instead of starting another.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using Microsoft.Win32;

namespace TelviFen
{
    public static class AppTools
    {
        public const string TelviFenHelpFile = "TelviFen Help.swf";
        private const string SimMan3GRegistryRoot = @"SOFTWARE\Zalrevel Medical\SimMan 3G";

        [System.Runtime.InteropServices.DllImport("Kernel32.dll")]
        public static extern void QueryPerformanceCounter(ref long ticks);
        [System.Runtime.InteropServices.DllImport("Kernel32.dll")]
        public static extern void QueryPerformanceFrequency(ref long frequency);

        public static void Dispatch(Action action)
        {
            // With no current Application, the action is silently dropped and never runs.
            if (Application.Current!=null)
            {
                Dispatch(Application.Current.Dispatcher,action);
            }
        }

        public static void Dispatch<T>(Action<T> action, T arg)
        {
            if (Application.Current != null)
            {
                Dispatch(Application.Current.Dispatcher, action, arg);
            }
        }

        public static void Dispatch(Dispatcher dispatcher, Action action)
        {
            if (action==null || dispatcher == null)
            {
                throw new ApplicationException("Dispatch called with null arguments");
            }
            // On the dispatcher's own thread the action runs synchronously before returning. From
            // any other thread BeginInvoke only queues it and returns at once, so callers cannot
            // rely on it having run yet.
            if (dispatcher.CheckAccess())
            {
                action();
            }
            else
            {
                // The argument array is empty because Action takes no parameters.
                dispatcher.BeginInvoke(action, DispatcherPriority.Normal, new object[] { });
            }
        }

        public static void Dispatch<T>(Dispatcher dispatcher, Action<T> action, T arg)
        {
            if (action == null || dispatcher == null)
            {
                throw new ApplicationException("Dispatch called with null arguments");
            }
            if (dispatcher.CheckAccess())
            {
                action(arg);
            }
            else
            {
                dispatcher.BeginInvoke(action, DispatcherPriority.Normal, new object[]{arg});
            }
        }

        /// <summary>
        /// Each call adds new handlers, so calling it twice for the same window makes one F1 press
        /// call ShowHelp twice.
        /// </summary>
        public static void EnableHelp(Window w, Image image, string helpFile, string context)
        {
            if (image != null)
            {
                image.MouseLeftButtonDown += (s, e) =>
                {
                    ShowHelp(helpFile);
                    // Marking the event handled stops it from being processed further up the
                    // element tree.
                    e.Handled = true;
                };
            }
            w.KeyDown += (s, e) =>
            {
            if (e.Key == Key.F1)
                {
                    ShowHelp(helpFile);
                    e.Handled = true;
                }
            };
        }

        public static void CloseHelp()
        {
            // The process reference is kept after Kill, and ShowHelp starts a new player once
            // HasExited is true.
            if (HelpProcess != null && !HelpProcess.HasExited)
            {
                HelpProcess.Kill();
            }
        }

        [System.Runtime.InteropServices.DllImport("user32.dll")]
        private static extern bool SetForegroundWindow(IntPtr hWnd);

        private static Process HelpProcess; // keeps track of the one help file that can be open at a time

        public static void ShowHelp(string helpFile)
        {
            try
            {
                // A live player is reused and brought forward, even if a different helpFile was
                // requested.
                if (HelpProcess != null && !HelpProcess.HasExited)
                {
                    SetForegroundWindow(HelpProcess.MainWindowHandle);
                    return;
                }

                // Every failed check below throws ApplicationException, which the catch turns into
                // a non-modal message instead of an error for the caller.
                RegistryKey key = Registry.LocalMachine.OpenSubKey(SimMan3GRegistryRoot);
                if (key == null)
                {
                    throw new ApplicationException(Properties.Resources.SimMan3GNotInstalledCannotFindHelpFile);
                }
                string installDir = key.GetValue("InstallDir") as string;
                key.Close();
                if (installDir == null)
                {
                    throw new ApplicationException(Properties.Resources.SimMan3GRegistryKeyDoesNotContainAnInstallDirValue);
                }

                // An install directory of C:\Sim gives C:\Sim\Documentation\TelviFen Help.swf.
                string path = Path.GetFullPath(installDir + @"\Documentation\" + helpFile);
                if (!File.Exists(path))
                {
                    throw new ApplicationException(string.Format(Properties.Resources.UnableToFindTheHelpFileInTHeSimMan3GDocumentationDirectory1,helpFile));
                }

                string simManAppFolder = Path.GetFullPath(installDir + @"\AuxiliaryTools\SwfPlayer\SwfPlayer.exe");
                if (!File.Exists(simManAppFolder))
                {
                    throw new ApplicationException(Properties.Resources.UnableToFindSwfPlayerInTheSimMan3GInstallDirectory);
                }

                // The working directory is the player folder's parent. For example,
                // C:\Sim\AuxiliaryTools\SwfPlayer\.. becomes C:\Sim\AuxiliaryTools. The argument
                // is the bare file name in quotes, so a name with spaces stays one argument.
                HelpProcess = Process.Start(new ProcessStartInfo
                    {
                        FileName = simManAppFolder,
                        WorkingDirectory = Path.GetFullPath(Path.GetDirectoryName(simManAppFolder) + @"\.."),
                        Arguments = "\"" + helpFile + "\""
                    });
            }
            catch (ApplicationException e)
            {
                // Only ApplicationException is caught, so exceptions from Process.Start or the
                // registry reach the caller.
                MessageWindow.ShowNonModal(null,Properties.Resources.ProgramName,Properties.Resources.UnableToOpenHelp + " " + e.Message);
            }
        }
    }
}
