/*
 * Starts the update client. It exits if another copy is already running, after bringing that
 * copy's window forward, and it can offer to restart elevated to clear a network adapter's
 * alternate configuration. It then checks the command-line switches and sets the thread culture
 * from a lang= argument or a registry value. Finally it runs the manikin selection window and, if
 * a manikin was chosen, the status window. The static form fields keep each stage's form
 * reachable, and an optional DetectLegacyFix is applied before selection and removed after the
 * last window closes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Globalization;
using System.Threading;
using System.Runtime.InteropServices;
using Microsoft.Win32;

namespace ManikinUpdateClient
{
  static class Program
  {
    /// <summary>
    /// Passed to ShowWindowAsync so that a minimized window of the running instance is restored
    /// before it is brought to the foreground.
    /// </summary>
    const int SW_RESTORE = 9;
    [DllImport("user32.dll")]
    static extern bool SetForegroundWindow(IntPtr hWnd);
    [DllImport("user32.dll")]
    static extern bool ShowWindowAsync(IntPtr hWnd, int nCmdShow);

    /// <summary>
    /// Matches other processes only by process name, so any process with the same executable name
    /// counts as a running instance; returns true after focusing the first one found.
    /// </summary>
    private static bool CheckIfApplicationAlreadyRunning()
    {
        // Check if there is already a running instance of CARE,
        // if there is one, set focus on it. 
        System.Diagnostics.Process thisProc = System.Diagnostics.Process.GetCurrentProcess();
        String processName = thisProc.ProcessName;

        // If vshadow (executable starts faster) is used when debugging, the original process is hidden. 
        if (processName.EndsWith(".vshost"))
        {
            // For example, "ManikinUpdateClient.vshost" becomes "ManikinUpdateClient", so a debug
            // host process and the real executable are treated as the same application.
            processName = processName.Substring(0, processName.Length - ".vshost".Length);
        }
        foreach (System.Diagnostics.Process p in System.Diagnostics.Process.GetProcessesByName(processName))
        {
            if (p.ProcessName.Equals(processName))
            {
                // GetProcessesByName also returns the current process, so it is skipped by
                // comparing Ids.
                if (!p.Id.Equals(thisProc.Id))
                {
                    IntPtr hWnd = p.MainWindowHandle;
                    //show and restore the window.
                    ShowWindowAsync(hWnd, SW_RESTORE);

                    //bring it to the foreground     
                    SetForegroundWindow(hWnd);
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// The main entry point for the application.
    /// </summary>
    /// 

    public static Splash splash;
    public static SelectManikin manikin;
    public static PleaseWait pleaseWait;

    [STAThread]
    static void Main(string[] args)
    {
        //Only one instance of systemState is allowed to run, start check here after all possible 
        //threads is shut down from this process. 
        if (CheckIfApplicationAlreadyRunning())
        {
            //We already have an instance running, quit here. 
          return;
        }
        
        var result = NetworkTools.ClearAlternate();
        // Only the RequireElevated result prompts the user; every other result continues with
        // normal startup.
        if (result == NetworkTools.ClearAlternateResult.RequireElevated) {
            var question = "One of your network adapters has an alternate configuration set to 192.168.169.*. This was most likely created by a SimMan 3G installation, and should be removed. Do you want to remove the alternate configuration?";
            Log.Info(question);
            var qResult = MessageBox.Show(question, 
                                          "Remove alternate configuration?", 
                                          MessageBoxButtons.OKCancel);
            if (qResult == DialogResult.OK) {
                Log.Info("User clicked OK, restarting elevated");
                var filePath = System.Reflection.Assembly.GetExecutingAssembly().Location;
                Log.Info("RunElevated path: " + filePath);
                NetworkTools.RunElevated(filePath);
                Log.Info("Returning from main function");
                // The non-elevated instance exits here after starting the elevated copy; choosing
                // Cancel continues startup with the alternate configuration left in place.
                return;
            }
        }
        
        DetectLegacyFix detectLegacyFix = null;

        bool allowforce = false;
        bool error = false;
        bool legacyEnabled = false;
        // Every argument must start with lang= or be one of the three switches, otherwise usage is
        // shown and startup stops. The lang= test here is case-sensitive, so an argument such as
        // LANG=en is rejected here even though setCultureInfoFromStartArgs would accept it.
        foreach(string s in args) {
            if(s.StartsWith("lang=")) {
                continue;
            }
            if(s == "/allowforce") {
                allowforce = true;
                continue;
            }
            if(s == "/legacy") {
                detectLegacyFix = new DetectLegacyFix();
                continue;
            }
            if(s == "/legacyEnabled") {
                legacyEnabled = true;
                continue;
            }

            error = true;
        }
        if(error) {
            MessageBox.Show("Usage: ManikinUpdateClient.exe [/allowforce] [/legacy] [/legacyEnabled]", 
                            "Error");
            return;
        }

            // The "Selected" value under Languages\Instructor Application of the XpSim_2007
            // installation is the fallback language when no lang= argument is given.
            string reglang = UnifiedTools.InstallationManager.Instance.GetInstallation(
                          UnifiedTools.InstallationManager.InstallationEnum.XpSim_2007).GetProductRegistryEntry(System.IO.Path.Combine("Languages", "Instructor Application"), "Selected");
            setCultureInfoFromStartArgs(args, reglang);
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // Set after the culture is chosen so that resource strings load in the selected
            // language.
            ManikinUpdateClient.Properties.Resources.Culture = Thread.CurrentThread.CurrentUICulture;
            splash = new Splash(4000);
            splash.Show();
            if (detectLegacyFix != null) {
                detectLegacyFix.Apply();
            }
            manikin = new SelectManikin();
            Application.Run(manikin);
            // A null name means selection ended without a manikin, so the status stage is skipped
            // but the cleanup below still runs.
            if(manikin.getName != null) {
                pleaseWait = new PleaseWait();
                pleaseWait.ShowWindow();
                Application.Run(new StatusForm(manikin.getName,
                                                            manikin.GetIP,
                                                            allowforce, 
                                                            legacyEnabled) );
            }

            if(detectLegacyFix != null) {
                detectLegacyFix.Remove();
            }
            Help.CloseHelp();
    }

        //Method: Verify language, Support for 2 langauges
        //Param:  Startup-arguments as array
        //Return: Language code
        public static string setCultureInfoFromStartArgs(string[] args, string registryLanguage)
        {
            string code = "";
            // Iterate through arguments
            foreach (string s in args)
            {
                // The match is case-insensitive and the first lang= argument wins; Substring(5)
                // keeps the rest, so "lang=sv" gives "sv".
                if (s.ToLower().StartsWith("lang="))
                {
                    // Store selected language {EN or SV}
                    code = s.Substring(5);
                    break;
                }
            }
            try
            {
                // Verify
                if (code.Length <= 0)
                {
                    code = registryLanguage;

                    // A missing registry value becomes "", which leaves the thread cultures
                    // unchanged.
                    if (code == null)
                        code = "";
                }

                // Short codes are mapped before creating the culture, for example "zh" becomes
                // "zh-CN" and "us" becomes "en".
                if (code != "")
                {
                    // Fix for US
                    if (code == "us")
                        code = "en";

                    // Fix for Chinese
                    if (code == "zh")
                        code = "zh-CN";

                    // If CultureInfo rejects the code, the catch resets only the UI culture, and
                    // the unmapped or invalid code is still returned.
                    Thread.CurrentThread.CurrentUICulture = new CultureInfo(code);
                    Thread.CurrentThread.CurrentCulture = new CultureInfo(code);
                }
            }
            catch (Exception)
            {
                // Invalid culture info. Use default.
                Thread.CurrentThread.CurrentUICulture = CultureInfo.CurrentCulture;
            }
            // Returns the code after mapping, or "" when neither an argument nor the registry
            // supplied one; Main ignores the result.
            return code;
        }
    }
}
