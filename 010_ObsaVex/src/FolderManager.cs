/* FolderManager can be used to add different function of various directory in one place.
 * Main advantage lies in Code reusability and better maintenance as everything is in one place.
 * Current function returns following directory
 * 1.) Resource Directory
 * 2.) Temp Directory
 * 3.) Session Directory
 * 4.) Scenario Directory
 * 5.) Userdatas Directory
 * 6.) Voice Application directory
 * 7.) Simulation Server Application Directory
 * 8.) Simulation Setup Directory
 *
 * Main responsibility of each function can be identified by their name itself, as its pretty self descriptive.
 * Difference should noticed for creation of temp and session directory.
 * Temp directory - Layout will be stored in this directory.Each users will have there own share directory
 * identified by there server i.e. based on their server address followed by clientid.
 * Session directory - Each application will have there own session directory, where all the saved file will be stored, for that current
 * run/session.
 */

using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using System.IO;
using Microsoft.Win32;
using System.Windows.Forms;
using System.Configuration;
using System.Collections.Specialized;
using NetClientLib;
using NetDataLib;
using System.Globalization;
using System.Runtime.InteropServices;
using UnifiedTools;
using Lannoro.Client;

namespace ObsaVex
{
    /// <summary>
    /// Utility class for monitor, which contains function to deal with shared directories among users.
    /// </summary>

    public partial class FolderManager
    {
        private const string RESOURCE_DIRECTORY = "Resources";
        private const string SESSION_DIRECTORY = "CurrentSession";
        private const string DEBRIEF_DIRECTORY = "tempDebriefData";
        private const string USERDATA_DIRECTORY = "userdata";
        private const string UNPACKED_SCENARIO_DIRECTORY = "UnpackedScenario";
        private const string PUBLIC_SIMSW_FOLDER_NAME = "Client";
        private const string SIMSW_FOLDER_NAME = "SimSW";
        private const string RESTARTED_FOLDER = "restarted";

        /// <summary>
        /// Directory name which would behave as root for patient monitor app usually located as sibliing
        /// to sapsclient and instructor app
        /// </summary>
        private const string MONITOR_APP_FOLDER = "PatientMonitorApplication";
        private const string TMPWORK_DIRECTORY = "Temp";
        private const string CLIENT_BUILD_DIRECTORY = "SimPlay/SimPlayClientBuild";
        private const string SERVER_BUILD_DIRECTORY = "SimPlay/SimPlayServerBuild";

        /// <summary>
        /// Directory contains sim manikins scenario
        /// </summary>
        private static string mSimManScenarios = "scenarios";

        /// <summary>
        /// Directory contains sim manikins handlers
        /// </summary>
        private static string mSimManHandlers = "handlers";

        /// <summary>
        /// Directory contains userdatas common among client.
        /// </summary>
        private const string USERDATA_COMMON_DIRECTORY = "userdata_common";

        /// <summary>
        /// Directory contains default vocal sounds
        /// </summary>
        private static string VOCAL_SOUNDS_DIRECTORY = Path.Combine(USERDATA_COMMON_DIRECTORY, "vocal_sounds");

        /// <summary>
        /// Directory contains layouts for persist windows.
        /// </summary>
        private const string WINDOW_LAYOUTS_DIRECTORY = "Window layouts";

        protected FileLocationManager unifiedLocations;

        private static FolderManager mInstance = null;

        private static string clientId;

        static readonly Guid FOLDERID_Documents = new Guid("FDD39AD0-238F-46AF-ADB4-6C85480369C7");

        static readonly Guid FOLDERID_LocalAppData = new Guid("F1B32785-6FBA-4FCF-9D55-7B8E7F157091");

        [Flags]
        public enum KnownFolderFlag : uint
        {
            None = 0x00000000
          , CREATE = 0x00008000
          , DONT_VERFIY = 0x00004000
          , DONT_UNEXPAND = 0x00002000
          , NO_ALIAS = 0x00001000
          , INIT = 0x00000800
          , DEFAULT_PATH = 0x00000400
          , NOT_PARENT_RELATIVE = 0x00000200
          , SIMPLE_IDLIST = 0x00000100
          , ALIAS_ONLY = 0x80000000
        }

        [DllImport("shell32.dll")]
        static extern int SHGetKnownFolderPath(
        [MarshalAs(UnmanagedType.LPStruct)] Guid rfid,
        uint dwFlags,
        IntPtr hToken,
        out IntPtr pszPath);

        /// <summary>
        /// struct used for storing comment file variables
        /// </summary>
        public struct Comments
        {
            /// <summary>
            /// Comment folder name.
            /// </summary>
            public const string FOLDER = "Client";

            /// <summary>
            /// Comment file name
            /// </summary>
            public const string FILENAME = "logged_comments.xml";

            /// <summary>
            /// Base path for storing comments
            /// </summary>
            public static string BASEPATH = Environment.GetFolderPath(Environment.SpecialFolder.Personal);

            /// <summary>
            /// Full file path of the comments
            /// </summary>
            public static string PATH = Comments.BASEPATH + "/Client/" + Comments.FILENAME;
        }

        public static string savedSessionExt = "*.ssx";
        public static string[] allSessionExts = new string[] { savedSessionExt };
        public static string profilesExt = ".ricfg";
        public static string hiddenProfilesFileName = "hiddenprofiles.txt";

        // ---------------------------
        // Public member fields
        // ---------------------------
        #region Public Methods

        /// <summary>
        /// Private constructor, which sets the common folder location for debrief.
        /// </summary>
        private FolderManager()
        {
            //set path for storing comments xml files.
            this.unifiedLocations = new FileLocationManager(PrimaryLoad:true, 
                SimSWBase: $"{Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData)}\\Zalrevel Medical\\SimSW\\",
                CurrentLocale: LanviviaCommonResources.Translator.Locale);
            Comments.BASEPATH = this.unifiedLocations.GetPathWithoutCategory(FileLocationEnum.UserConfiguration, false, false);
            Comments.PATH = Comments.BASEPATH + "/Client/" + Comments.FILENAME;

            var manikinsEnum = new List<string>();
            foreach (var name in Enum.GetNames(typeof(Zalrevel.ManikinCapabilitiesLib.Enumerations.ManikinNameEnum)))
            {
                manikinsEnum.Add(name);
            }

            var userFolders = new List<string>();
            userFolders.Add("TaskTrainer");
            userFolders.Add("StandardizedPatient");

            var tmpList = this.unifiedLocations.CreateDirectories(manikinsEnum, userFolders);

            if (tmpList.Count > 0)
            {
                List<string> locationList = new List<string>();
                foreach (var item in tmpList)
                {
                    locationList.Add(item.target);
                }
                InformationDialog infoDialog = new InformationDialog(Properties.Resources.Warning_ShouldResourcesBeOverwrittenWithUpdatedVersionsTitle, Properties.Resources.Warning_ShouldResourcesBeOverwrittenWithUpdatedVersions, locationList, MessageBoxButtons.OK);
                infoDialog.TopMost = true;
                DialogResult dialogResult = infoDialog.ShowDialog();
                infoDialog.Dispose();
                if (dialogResult == DialogResult.OK)
                {
                    this.unifiedLocations.CopyConflicts(tmpList);
                }
            }

            AVS2.Client.SessionSavePath = this.unifiedLocations.GetPath(FileLocationEnum.RawData);

        }

        public static void Init(string clientId_)
        {
            clientId = clientId_;
        }

        public static FolderManager get()
        {
            try
            {
                if (mInstance == null)
                {
                    mInstance = new FolderManager();
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
            return mInstance;
        }

        public void ManikinTypeChanged(string manikinType, List<string> infantManikins, List<string> childManikins)
        {
            unifiedLocations.ManikinTypeChanged(manikinType, infantManikins, childManikins);
        }

        public void GenderChanged(string genderTypeName)
        {
            unifiedLocations.ManikinGenderChanged(genderTypeName);
        }

        public void SetSessionLanguage(string locale)
        {
            unifiedLocations.ForcedLocale = new CultureInfo(locale);
        }

        public string getCanonicalPath(String path)
        {
            return path;
        }

        public string SendFileToServer(String path)
        {
            String fullFileName = getCanonicalPath(path);
            String relativeServerPath = makeRelativeServerPath(fullFileName);
            if (!NetClientManager.sGet().uploadFileAndWait(fullFileName, relativeServerPath))
            {
                return "";
            }
            else
            {
                return relativeServerPath;
            }
        }

        public string getServerRelativeRestartedFolder()
        {
            return RESTARTED_FOLDER;
        }

        public string makeRelativeServerPath(String path)
        {
            return Path.Combine(SESSION_DIRECTORY, Path.GetFileName(path));
        }
        #endregion

        // ---------------------------
        // Public protected methods
        // ---------------------------
        #region Public Methods

        /// <summary>
        /// Gets the server address.
        /// </summary>
        /// <returns></returns>
        public string getServerAddress()
        {
            string serverAddress = NetClientManager.sGet().getServerAddress();

            if (serverAddress == null)
            {
                throw new Exception("Must be connected for serverAddress to be valid!");
            }

            if (serverAddress.Equals("localhost"))
            {
                serverAddress = System.Net.Dns.GetHostName();
            }

            return serverAddress;
        }
        #endregion

        // ---------------------------
        // Protected member methods
        // ---------------------------
        #region Protected Methods
      
        /// <summary>
        /// Function to get user (Client) directory
        /// </summary>
        /// <returns>returns user directory</returns>
        protected string getLocalUserDirectory()
        {

            string userDir = Path.Combine(unifiedLocations.GetPath(FileLocationEnum.UserConfiguration), PUBLIC_SIMSW_FOLDER_NAME);
            if (!Directory.Exists(userDir))
            {
                Directory.CreateDirectory(userDir);
            }
            return userDir;
        }
        //handler directory based on  type of manikin
        public string getLocalUserHandlerDirectory()
        {
            Path.Combine(getLocalUserdataDirectory(), mSimManHandlers);
            return unifiedLocations.GetPath(FileLocationEnum.Handler);
        }

        /// <summary>
        /// Looks for the default resource directory.
        /// </summary>
        protected string getDefaultResourceDirectory()
        {
            return findDirectory(RESOURCE_DIRECTORY);
        }

        /// <summary>
        /// Function to get default Handler directory
        /// </summary>
        /// <returns>returns handler directory</returns>
        public string getDefaultHandlerDirectory()
        {
            return Path.Combine(getDefaultResourceDirectory(), "Handler files");
        }

        /// <summary>
        /// Function to get user trend file directory
        /// </summary>
        public string getLocalUserTrendDirectory()
        {
            return unifiedLocations.GetPath(FileLocationEnum.Trend);
        }
        
        /// <summary>
        /// Function to get user ctg file directory
        /// </summary>
        public string getUserCtgDirectory()
        {
            return unifiedLocations.GetPath(FileLocationEnum.ContractionData);
        }
        
        /// <summary>
        /// Function to get trend file directory
        /// </summary>
        /// <returns>returns trend directory</returns>
        public string getDefaultTrendDirectory()
        {
            return Path.Combine(getDefaultResourceDirectory(), "Trend files");
        }

        /// <summary>
        /// Function to get user (Client) directory
        /// </summary>
        /// <returns>returns userdata directory</returns>
        public string getLocalUserdataDirectory()
        {
            return Path.Combine(getLocalUserDirectory(), USERDATA_DIRECTORY);
        }
        protected string getLocalOldUserdataDirectory()
        {
            return findDirectory(USERDATA_DIRECTORY);
        }
        


        /// <summary>
        /// Function to get local scenario directory
        /// </summary>
        /// <returns>returns scenario directory</returns>
        public string getLocalScenarioDirectory(string manikinSubFolder = null)
        {
            if (manikinSubFolder != null)
            {
                return unifiedLocations.GetManikinTypePath(FileLocationEnum.Scenario, manikinSubFolder);
            }
            return unifiedLocations.GetPath(FileLocationEnum.Scenario);
        }

        /// <summary>
        /// Returns the local path of legacy content converter. 
        /// </summary>
        /// <returns></returns>
        public string getLocalLegacyContentConverterDirectory()
        {
            return Path.Combine(unifiedLocations.GetPath(FileLocationEnum.UserConfiguration), "ContentConverter");
        }

        /// <summary>
        /// Function to get local saved session directory
        /// </summary>
        /// <returns>returns saved session directory</returns>
        public string getLocalSavedSessionFolder()
        {
            return unifiedLocations.GetPath(FileLocationEnum.RawData);
        }

        /// <summary>
        /// Function to get ProfileEditor directory
        /// </summary>
        /// <returns>returns ProfileEditor directory</returns>
        public string getProfileEditorDirectory()
        {
            return findDirectory("ProfileEditor");
        }

        /// <summary>
        /// Function to get LicenseManager directory
        /// </summary>
        /// <returns>returns LicenseManager directory</returns>
        public string getLicenseManagerDirectory()
        {
            try
            {
                RegistryKey hkcu = Registry.LocalMachine.OpenSubKey("Software\\Zalrevel Medical\\Zalrevel License Manager", false);
                if (hkcu != null)
                {
                    return hkcu.GetValue("Path").ToString();
                }
            }
            catch (System.Exception)
            {

            }
            return findDirectory("LicenseManager");
        }

        /// <summary>
        /// Function to get local scenario directory for given user
        /// </summary>
        /// <returns>returns scenario directory for given user</returns>
        public string getLocalScenarioDirectoryForUser(string sUser)
        {
            return getLocalScenarioDirectory();
        }


        /// <summary>
        /// Function to get local profiles directory
        /// </summary>
        /// <returns>returns local profiles directory</returns>
        public string getLocalOldProfileDirectory()
        {
            return findDirectory("profiles");
        }

        /// <summary>
        /// Function to get new local profiles directory
        /// </summary>
        /// <returns>returns new local profiles directory</returns>
        public string getLocalProfileDirectory()
        {
            string userProfiles = unifiedLocations.GetPath(FileLocationEnum.Profile);

            if (!Directory.Exists(userProfiles))
                Directory.CreateDirectory(userProfiles);

            if (Directory.GetFiles(userProfiles).Length == 0)     //copy from old profiles if path empty
            {
                string srouce = Path.Combine(getLocalUserDirectory(), "profiles");
                DirectoryCopy.CopyFiles(srouce, userProfiles);
            }

            return userProfiles;
        }

        /// <summary>
        /// Gets the local monitor file directory.
        /// </summary>
        /// <returns></returns>
        public string getLocalMonitorFileDirectory()
        {
            return unifiedLocations.GetPathWithoutCategory(FileLocationEnum.Monitor);
        }

        /// <summary>
        /// Function to get user vocal sounds directory
        /// </summary>
        public string getUserVocalSoundBaseDirectory()
        {
            return unifiedLocations.GetPathWithoutCategory(FileLocationEnum.VocalSound);
        }
        public string getUserVocalSoundDirectory()
        {
            return unifiedLocations.GetPath(FileLocationEnum.VocalSound);
        }

        /// <summary>
        /// Function to get vocal sound directory
        /// </summary>
        /// <returns>returns vocalsounds directory</returns>
        public string getDefaultVocalSoundDirectory()
        {
            return Path.Combine(getDefaultResourceDirectory(), "Vocal files");
        }

        /// <summary>
        /// Function to X-Ray Directory
        /// </summary>
        /// <returns></returns>
        public string getUserXRayDirectory()
        {
            return unifiedLocations.GetPath(FileLocationEnum.Radiology);
        }

        /// <summary>
        /// Folder to handle pictures user has uploaded from scenario editor.
        /// </summary>
        public string getUserMediaDirectory()
        {
            return unifiedLocations.GetPath(FileLocationEnum.Media);
        }

        /// <summary>
        /// Function to Lab Test Directory
        /// </summary>
        public string getUserLabsDirectory()
        {
            return unifiedLocations.GetPath(FileLocationEnum.Lab);
        }

        /// <summary>
        /// Function to get x-ray images directory
        /// </summary>
        /// <returns></returns>
        public string getDefaultXRayDirectory()
        {
            return Path.Combine(getDefaultResourceDirectory(), "Radiology files");
        }

        /// <summary>
        /// Folder to handle pictures user has uploaded from scenario editor.
        /// </summary>
        /// <returns></returns>
        public string getDefaultMediaDirectory()
        {
            return Path.Combine(getDefaultResourceDirectory(), "Media files");
        }

        /// <summary>
        /// Function to Labe Test Directory
        /// </summary>
        /// <returns></returns>
        public string getDefaultLabsDirectory()
        {
            return Path.Combine(getDefaultResourceDirectory(), "Lab files");
        }

        /// <summary>
        /// Temp Directory for Window layouts
        /// </summary>
        public string getUserWindowLayoutsDirectory()
        {
            return unifiedLocations.GetPath(FileLocationEnum.WindowLayout);
        }

        /// <summary>
        /// Permanent Directory for Window layout
        /// </summary>
        public string getDefaultWindowLayoutsDirectory()
        {
            return findDirectory(WINDOW_LAYOUTS_DIRECTORY);
        }

        /// <summary>
        /// Function to get CommonActionEditor directory
        /// </summary>
        /// <returns></returns>
        public string getActionEditDirectory()
        {
            return findDirectory("CommonActionEditor");
        }

        /// <summary>
        /// Function to get AuxiliaryTools Misc directory
        /// </summary>
        /// <returns>returns Misc directory</returns>
        public string getAuxMiscPath()
        {
            return Path.Combine(findDirectory("AuxiliaryTools"), "Misc");
        }

        /// <summary>
        /// Folder should contain patient icons for trainees to select on arrival.
        /// </summary>
        /// <returns></returns>
        public string getDefaultPatientsDirectory()
        {
            var patientsDirectory = findDirectory("AuxiliaryTools").Replace("AuxiliaryTools", Path.Combine("ri", "patients"));
            if (Directory.Exists(patientsDirectory))
            {
                return patientsDirectory;
            }
            return findDirectory("AuxiliaryTools").Replace("AuxiliaryTools", "patients");
        }

        /// <summary>
        /// Folder should contain pictures user has uploaded for patient icons.
        /// </summary>
        /// <returns></returns>
        public string getUserPatientsDirectory()
        {
            return unifiedLocations.GetPath(FileLocationEnum.PatientArrival);
        }

        #endregion

        /// <summary>
        /// Gets the absolute path of given path without building pathname
        /// </summary>
        /// <param name="path">Path</param>
        /// <returns>Absolute path</returns>
        public string getAbsolutePath(string path)
        {
            if (Path.IsPathRooted(path))
                return path;
            else
                return Path.Combine(getApplicationPath(), path);
        }

        /// <summary>
        /// Gets the Voice Application path.
        /// </summary>
        /// <returns></returns>
        public string getVoiceApplicationDirectory()
        {
            object value = Registry.GetValue("HKEY_LOCAL_MACHINE\\" + FileLocationManager.ResourceIAKey, "VoiceConferenceApplication", "");
            if (value == null)
            {
                return null;
            }
            return value.ToString();
        }

        /// <summary>
        /// Gets Simulation Server Application path.
        /// </summary>
        /// <returns></returns>
        public string getServerAppDirectory()
        {
            //use relative path for current locaiton

            string currLocationFolder = Path.GetDirectoryName(Application.ExecutablePath);

            if (currLocationFolder != "")
            {
                //xcopy mode
                string currLocationXcopyFolder = Path.Combine(Path.GetDirectoryName(currLocationFolder), "ServerApplication");
                if (Directory.Exists(currLocationXcopyFolder))
                {
                    currLocationFolder = Path.Combine(currLocationXcopyFolder, "ri");
                }
                else
                {

                    //Build mode
                    string clientBuildDir = CLIENT_BUILD_DIRECTORY.Replace('/', Path.DirectorySeparatorChar);
                    if (currLocationFolder.Contains(clientBuildDir))
                    {
                        currLocationFolder = currLocationFolder.Substring(0, currLocationFolder.IndexOf(clientBuildDir));
                        currLocationFolder += SERVER_BUILD_DIRECTORY.Replace('/', Path.DirectorySeparatorChar);
                        currLocationFolder = Path.Combine(currLocationFolder, "ri");
                    }
                    //Debug and Release mode
                    else if (currLocationFolder.ToLower().Contains("debug") || currLocationFolder.ToLower().Contains("release"))
                    {
                        if (currLocationFolder.Contains("\\LanviviaClient"))
                        {
                            currLocationXcopyFolder = currLocationFolder.Substring(0, currLocationFolder.IndexOf("\\SimPlay\\LanviviaClient"));
                        }
                        else if (currLocationFolder.Contains("\\InstructorApplication"))
                        {
                            currLocationXcopyFolder = currLocationFolder.Substring(0, currLocationFolder.IndexOf("\\SimPlay\\InstructorApplication"));
                        }
                        else
                        {
                            //Probably a PatientMonitorApp folder under \SimPlay\
                            int monitorIndex = currLocationFolder.IndexOf("\\PatientMonitorApplication");
                            currLocationXcopyFolder = monitorIndex >= 0 ? currLocationFolder.Substring(0, monitorIndex) : currLocationFolder;
                        }
                        currLocationXcopyFolder = Path.Combine(currLocationXcopyFolder, "SimPlayLibraries");

                        //debug or release
                        if (currLocationFolder.ToLower().Contains("debug"))
                        {
                            currLocationXcopyFolder = Path.Combine(currLocationXcopyFolder, "ri", "debug");
                        }
                        else
                        {
                            currLocationXcopyFolder = Path.Combine(currLocationXcopyFolder, "ri", "release");
                        }
                        if (Directory.Exists(currLocationXcopyFolder))
                        {
                            currLocationFolder = currLocationXcopyFolder;
                        }
                    }

                }
            }

            if (!Directory.Exists(currLocationFolder))
            {
                currLocationFolder = "";
            }

            return currLocationFolder;

        }

        // ---------------------------
        // Private methods
        // ---------------------------
        #region Private Methods
        /// <summary>
        /// Returns the directory matching the given name.
        /// </summary>
        /// <param name="dir"></param>
        /// <returns></returns>
        private string findDirectory(string dir)
        {
            // Look to see if a build folder has been set (used for development)
            System.Collections.Specialized.NameValueCollection appSettings = System.Configuration.ConfigurationManager.AppSettings;
            string directory;

            string buildFolder = appSettings["buildfolder"];
            if (buildFolder != null && buildFolder.Length > 0)
            {
                buildFolder = getAbsolutePath(buildFolder.Replace('/', Path.DirectorySeparatorChar));
                directory = Path.Combine(buildFolder, dir);
                if (Directory.Exists(directory))
                {
                    return directory;
                }
            }

            var installPath = getInstallPath();
            directory = Path.Combine(installPath, dir);
            if (Directory.Exists(directory))
            {
                return directory;
            }

            directory = Path.Combine(installPath, "AuxiliaryTools", dir);
            if (Directory.Exists(directory))
            {
                return directory;
            }

            directory = Path.Combine(installPath, "ri", dir);
            if (Directory.Exists(directory))
            {
                return directory;
            }

            // Look in alternate location
            try
            {
                var parentPath = Directory.GetParent(installPath).ToString();
                directory = Path.Combine(parentPath, "ri", dir);
                if (Directory.Exists(directory))
                {
                    return directory;
                }

                directory = Path.Combine(parentPath, "AuxiliaryTools", dir);
                if (Directory.Exists(directory))
                {
                    return directory;
                }

                directory = Path.Combine(parentPath, dir);
                if (Directory.Exists(directory))
                {
                    return directory;
                }
            }
            catch (Exception e)
            {
                NetDataLib.ClientWarningManager.get().reportException(e);
            }

            // Then look using application path
            installPath = getApplicationPath();
            directory = Path.Combine(installPath, dir);
            if (Directory.Exists(directory))
            {
                return directory;
            }

            directory = Path.Combine(getDevelopmentBuildPath(), "AuxiliaryTools", dir);
            if (Directory.Exists(directory))
            {
                return directory;
            }

            directory = Path.Combine(getDevelopmentBuildPath(), dir);
            if (Directory.Exists(directory))
            {
                return directory;
            }
            // Final backup place
            directory = getDevelopmentBuildPath();
            if (directory.Length > 0)
            {
                directory = Path.Combine(directory, "ri", dir);
            }
            return directory;
        }

        private string getInstallPath()
        {

            string installPath = System.Windows.Forms.Application.StartupPath;
            if (installPath.LastIndexOf(Path.DirectorySeparatorChar) != -1)
            {
                installPath = installPath.Substring(0, installPath.LastIndexOf(Path.DirectorySeparatorChar));
                return installPath;
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// Try to get the install path from the running application. May be different from installpath if the build is run from e.g. Visual Studio.
        /// </summary>
        /// <returns></returns>
        private string getApplicationPath()
        {
            string installPath = System.Windows.Forms.Application.StartupPath;
            if (installPath.EndsWith(Path.DirectorySeparatorChar + "debug"))
            {
                installPath = installPath.Substring(0, installPath.Length - (Path.DirectorySeparatorChar + "debug").Length);
            }
            else if (installPath.EndsWith(Path.DirectorySeparatorChar + "release"))
            {
                installPath = installPath.Substring(0, installPath.Length - (Path.DirectorySeparatorChar + "release").Length);
            }
            else if (installPath.EndsWith(Path.DirectorySeparatorChar + "profile"))
            {
                installPath = installPath.Substring(0, installPath.Length - (Path.DirectorySeparatorChar + "profile").Length);
            }
            return installPath;
        }

        /// <summary>
        /// Try to get the current development build path for release.
        /// </summary>
        /// <returns></returns>
        private string getDevelopmentBuildPath()
        {
            string directory = System.Windows.Forms.Application.StartupPath;
            while (directory.LastIndexOf(Path.DirectorySeparatorChar) != -1)
            {
                directory = directory.Substring(0, directory.LastIndexOf(Path.DirectorySeparatorChar));
                if (Directory.Exists(Path.Combine(directory, CLIENT_BUILD_DIRECTORY)))
                {
                    return Path.Combine(directory, CLIENT_BUILD_DIRECTORY);
                }
            }
            return "";
        }

        /// <summary>
        /// Enumerates files in the given directory that match the optional given extensions and stores them in a list.
        /// If allowTreeStructure is true, existing subdirectories are also added to the list.
        /// </summary>
        /// <param name="sPath"></param>
        /// <param name="extensions"></param>
        /// <param name="allowTreeStructure"></param>
        /// <returns></returns>
        public List<DirectoryEntry> getCases(string sPath, string extensions = null, bool allowTreeStructure = false)
        {
            List<DirectoryEntry> result = new List<DirectoryEntry>();
            if (Directory.Exists(sPath))
            {
                readNextCase(result, sPath, sPath.Substring(Path.GetDirectoryName(sPath).Length + 1), extensions, allowTreeStructure);
            }
            return result;
        } 

        /// <summary>
        /// Recursive helper of the function above, giving control over the recursion.
        /// </summary>
        /// <param name="sRoot"></param>
        /// <param name="accumulatedRelativePath"></param>
        /// <param name="extensions"></param>
        /// <param name="allowTreeStructure"></param>
        private void readNextCase(List<DirectoryEntry> entry, string sRoot, string accumulatedRelativePath, string extensions = null, bool allowTreeStructure = false)
        {
            ArrayList myAr = new ArrayList();
            try
            {
                myAr.AddRange(Directory.GetDirectories(sRoot));

                foreach (string sourceFile in Directory.GetFiles(sRoot))
                {
                    if ((extensions == null && Path.GetExtension(sourceFile).Equals(".scx", StringComparison.InvariantCultureIgnoreCase)) || (extensions != null && extensions.ToLower().Contains(Path.GetExtension(sourceFile).ToLower())))
                    {
                        myAr.Add(sourceFile);
                    }
                }
            }
            catch (System.UnauthorizedAccessException)
            {
            }

            string[] directoryFiles = (string[])myAr.ToArray(typeof(string));
            foreach (var file in directoryFiles)
            {
                if (Directory.Exists(file))
                {
                    if (allowTreeStructure)
                    {
                        //Folder:
                        DirectoryEntry tmpEntry = new DirectoryEntry(file, Path.GetFileNameWithoutExtension(file), false);
                        tmpEntry.next = new List<DirectoryEntry>();
                        readNextCase(tmpEntry.next, file, Path.Combine(accumulatedRelativePath, file.Substring(Path.GetDirectoryName(file).Length + 1)), extensions, allowTreeStructure);
                        entry.Add(tmpEntry);
                    }
                    else
                    {
                        //Content, but recursive:
                        readNextCase(entry, file, Path.Combine(accumulatedRelativePath, file.Substring(Path.GetDirectoryName(file).Length + 1)), extensions, allowTreeStructure);
                    }
                }
                else
                {
                    DirectoryEntry tmpEntry = new DirectoryEntry(file);
                    tmpEntry.relativePath = accumulatedRelativePath;

                    if (Path.HasExtension(Path.GetFileNameWithoutExtension(file)))
                    {
                        string tmpUid = Path.GetExtension(Path.GetFileNameWithoutExtension(file));
                        if (!string.IsNullOrEmpty(tmpUid))
                        {
                            if (tmpUid.StartsWith("."))
                                tmpUid = tmpUid.Substring(1);
                            string inStoreId = "";
                            //Check UUID format
                            if (System.Text.RegularExpressions.Regex.Match(tmpUid, @"\b[A-F0-9]{8}(?:-[A-F0-9]{4}){3}-[A-F0-9]{12}\b", System.Text.RegularExpressions.RegexOptions.IgnoreCase).Success)
                            {
                                if(LannoroManager.IsSimStoreScenario(file))
                                {
                                    inStoreId = Path.GetFileNameWithoutExtension(Path.GetFileNameWithoutExtension(file));
                                    tmpEntry = new DirectoryEntry(file, inStoreId, true);
                                    tmpEntry.relativePath = accumulatedRelativePath;
                                }
                            }
                        }
                    }
                    entry.Add(tmpEntry);
                }

            }
        }
        /// <summary>
        /// Returns the temp debrief folder.
        /// </summary>
        /// <returns></returns>
        public string GetTempDebriefFolder()
        {

            //Temp,server_debriefDir
            string folder = Path.Combine(GetTempFolder(), DEBRIEF_DIRECTORY);

            if (!Directory.Exists(folder))
            {
                Directory.CreateDirectory(folder);
            }
            return folder;
        }

        /// <summary>
        /// Function to get user temp directory
        /// </summary>
        /// <returns>returns temp directory</returns>
        private string GetTempFolder()
        {
            string tempDir = Path.Combine(System.IO.Path.GetTempPath(), SIMSW_FOLDER_NAME, getServerAddress(), clientId);

            if (!Directory.Exists(tempDir))
            {
                Directory.CreateDirectory(tempDir);
            }
            return tempDir;
        }

        /// <summary>
        /// Function to get user session directory
        /// </summary>
        /// <returns>returns session directory</returns>
        public string GetCurrentSessionFolder()
        {
            //Temp,server_session
            string folder = Path.Combine(GetTempFolder(), SESSION_DIRECTORY);

            if (!Directory.Exists(folder))
            {
                Directory.CreateDirectory(folder);
            }
            return folder;
        }

        public string GetSafeTempFolder()
        {
            string folder = Path.Combine(GetTempFolder(), TMPWORK_DIRECTORY);

            if (!Directory.Exists(folder))
            {
                Directory.CreateDirectory(folder);
            }
            return folder;
        }

        /// <summary>
        /// Returns the unpacked scenario folder.
        /// </summary>
        /// <returns></returns>
        public string GetUnpackedScenarioFolder()
        {
            //Temp,server_session
            return Path.Combine(GetTempFolder(), UNPACKED_SCENARIO_DIRECTORY);
        }

        /// <summary>
        /// Gets the stored summary file name.
        /// </summary>
        /// <returns></returns>
        public string getSummaryFileName()
        {
            return "Summary.xml";
        }

        /// <summary>
        /// Gets the stored playback file name.
        /// </summary>
        /// <returns></returns>
        public string getPlaybackFileName()
        {
            return "Playback.xml";
        }

        /// <summary>
        /// Gets the case selection xml file for given mode.
        /// </summary>
        /// <returns></returns>
        public string getCaseSelectionFile(string mode)
        {
            return Path.Combine(getLocalUserDirectory(), "startScenarioPreferences." + mode + ".xml");
        }

        /// <summary>
        /// Function to get HandlerEditor directory
        /// </summary>
        /// <returns>returns HandlerEditor directory</returns>
        public string getPatientCaseHandlerEditoFolder()
        {
            return findDirectory("ScenarioHandlerEditor");
        }

        /// <summary>
        /// Function to get Trend Editor directory
        /// </summary>
        /// <returns>returns Trend Editor directory</returns>
        public string getTrendEditorFolder()
        {
            return findDirectory("TrendEditor");
        }

        /// <summary>
        /// Monitor patient monitor applicationm main folder
        /// </summary>
        /// <returns></returns>
        public string getPatientMonitorAppFolder()
        {
            string monitorAppFolder = System.Windows.Forms.Application.StartupPath;
            string postFix = "release";
            if (monitorAppFolder.EndsWith("debug", System.StringComparison.InvariantCultureIgnoreCase))
            {
                monitorAppFolder = monitorAppFolder.Substring(0, monitorAppFolder.Length - "/debug".Length);
                postFix = "debug";
            }
            if (monitorAppFolder.EndsWith("release", System.StringComparison.InvariantCultureIgnoreCase))
            {
                monitorAppFolder = monitorAppFolder.Substring(0, monitorAppFolder.Length - "/release".Length);
            }

            monitorAppFolder = monitorAppFolder + "\\..\\..\\PatientMonitorApplication\\PatientMonitorApp\\" + postFix + "\\";


            return monitorAppFolder;
        }

        /// <summary>
        /// Function to get default scenario folder
        /// </summary>
        /// <returns>returns scenario directory</returns>
        public string getDefaultScenariosFolder()
        {
            return Path.Combine(findDirectory(USERDATA_DIRECTORY), "default", mSimManScenarios);
        }

        /// <summary>
        /// Function to get common files folder
        /// </summary>
        /// <returns>returns common files directory</returns>
        public string getCommonFilesFolder()
        {
            return findDirectory("Common files");
        }

        /// <summary>
        /// Function to get drug alias folder
        /// </summary>
        /// <returns>returns drug alias directory</returns>
        public string getDrugAliasFolder()
        {
            return Path.Combine(getCommonFilesFolder(), "drugaliases");
        }

        /// <summary>
        /// Function to access will return true if SimDesigner is installation
        /// </summary>
        /// <returns>returns true if SimDesigner is installation</returns>
        public bool IsSimDesignerInstalled()
        {
            string installPath = getSimDesignerPath();
            if (installPath == null)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Function to access SimDesigner path
        /// </summary>
        /// <returns>returns registry key value in string.</returns>
        public string getSimDesignerPath()
        {
            try
            {
                object value = Registry.GetValue("HKEY_LOCAL_MACHINE\\" + FileLocationManager.ResourceSimDesignerKey, "Path", "");
                if (value == null)
                {
                    return null;
                }
                else
                {
                    return value.ToString();
                }
            }
            catch (System.Exception)
            {
            }
            return null;
        }
        #endregion

        // ---------------------------
        // Private member methods
        // ---------------------------
        #region Private Methods

        public static bool HasRoamingProfile()
        {
            bool hasRoamingProfile = false;

            string documents = SHGetFolderPath(FOLDERID_Documents, KnownFolderFlag.None);

            string documents2 = SHGetFolderPath(FOLDERID_Documents, KnownFolderFlag.DEFAULT_PATH | KnownFolderFlag.NO_ALIAS | KnownFolderFlag.NOT_PARENT_RELATIVE);

            if (documents != documents2)
            {
                if (documents.StartsWith(@"\\") || documents.Contains(@"$\"))
                {
                    hasRoamingProfile = true;
                }
            }

            return hasRoamingProfile;
        }

        private static string SHGetFolderPath(Guid folder, KnownFolderFlag flags)
        {
            IntPtr pszPath = IntPtr.Zero;
            SHGetKnownFolderPath(folder, (uint)flags, IntPtr.Zero, out pszPath);
            string path = Marshal.PtrToStringUni(pszPath);
            Marshal.FreeCoTaskMem(pszPath);
            return path;
        }

        /// <summary>
        /// Trys to delete the file in the temp folder or generates a new name of the file if an old file with the same name already exists.
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public static string GetTempName(string fileName)
        {
            string tempPath = Path.GetTempPath();
            string justName = Path.GetFileName(fileName);
            string name = Path.GetFileNameWithoutExtension(justName);
            string justExtension = Path.GetExtension(justName);
            string justFullPath = Path.Combine(tempPath, justName);
            bool alreadyExists = true;
            while (alreadyExists)
            {
                try
                {
                    if (File.Exists(justFullPath))
                    {
                        File.Delete(justFullPath);
                    }
                    alreadyExists = false;
                }
                catch
                {
                    int x = 0;
                    string baseName = name;
                    while (File.Exists(justFullPath))
                    {
                        name = string.Format("{0}({1})", baseName, x);
                        x++;
                        justFullPath = Path.Combine(tempPath, name + justExtension);
                    }
                }
            }

            return justFullPath;
        }

        #endregion
    }
}//ObsaVex namespace
