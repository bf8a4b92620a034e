/*
 * Opens the external documentation viewer when the help image is clicked or F1 is pressed, and
 * keeps at most one viewer process. The process is held in a static field, so a second request
 * only brings the running viewer to the front. CloseHelp uses the same field to end the viewer.
 */
using System;
using System.Windows.Input;
using System.IO;
using ManikinUpdateClient.Properties;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;
using System.Diagnostics;
using System.Runtime.InteropServices;


namespace ManikinUpdateClient
{
    public static class Help
    {
        public const string ManikinUpdateHelpFile = "manikinUpdateHelp";

        const string SimMan3GRegistryRoot = @"SOFTWARE\Zalrevel Medical\SimMan 3G";
        const string SimMan3GRegistryRoot64bits =
            @"SOFTWARE\Wow6432Node\Zalrevel Medical\SimMan 3G";
        static Process HelpProcess;

        [DllImport("user32.dll")]
        private static extern bool SetForegroundWindow(IntPtr hWnd);

        public static void EnableHelp(
            Window w, Image image, string helpFile, string context)
        {
            // The image is optional, and F1 is wired on the window either way; F1 passes no
            // context.
            if (image != null)
                image.MouseLeftButtonDown +=
                    (s, e) =>
                    {
                        ShowHelp(helpFile, context);
                        e.Handled = true;
                    };

            w.KeyDown +=
                (s, e) =>
                {
                    if (e.Key == Key.F1)
                    {
                        ShowHelp(helpFile, null);
                        e.Handled = true;
                    }
                };
        }

        public static void ShowHelp(string helpFile, string context)
        {
            try
            {
                // Check if already running. We reuse the help textview window.
                if (HelpProcess != null && !HelpProcess.HasExited)
                {
                    // A running viewer is only focused, even if a different help file was
                    // requested.
                    SetForegroundWindow(HelpProcess.MainWindowHandle);
                    return;
                }

                // Main program directory
                string helpExe;
                using (RegistryKey regkey = Registry.LocalMachine.OpenSubKey(@"Software\Zalrevel Medical\Zalrevel DOcumentation Viewer", false))
                    helpExe = Path.Combine(regkey.GetValue("Path").ToString(), "DocumentationViewer.exe");
                string arguments = "doc=" + helpFile;
                HelpProcess = Process.Start(new ProcessStartInfo { FileName = helpExe, Arguments = arguments });
            }
            catch (Exception ex)
            {
                // Every failure, including a missing viewer executable, ends here with the
                // resource text plus the exception message.
                MessageBox.Show(Resources.UnableToOpenHelp + " " + ex.Message, Resources.ProgramName);
            }
        }

        public static void CloseHelp()
        {
            if (HelpProcess != null && !HelpProcess.HasExited)
                HelpProcess.Kill();
        }

    }
}
