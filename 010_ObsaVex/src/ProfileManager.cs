/*
 * Keeps one shared record of which profile file the client runs, and converts raw measurements
 * into the units the active profile asks for. get() creates the instance lazily. Construction
 * takes the path stored in default_profile.txt in the local profile directory, and otherwise falls
 * back to the "profile" app setting in that directory. After ConnectionObtained has created the
 * server-mirrored active profile document, changing RunningProfileWithPath first uploads the file
 * being left through SelectProfileOnServer. OpenProfileEditor downloads the server's active
 * profile before it starts the external editor. The unit getters read their setting from the
 * server once and cache it until the active profile document reports a change.
 */
using System;
using System.IO;
using System.Configuration;
using System.Resources;
using System.Reflection;
using NetParamLibCS;
using NetDataLib;
using NetClientLib;

namespace ObsaVex
{
    public class ProfileManager
    {
        /// <summary>
        /// Single shared instance. get() assigns it only after the constructor has returned.
        /// </summary>
        private static ProfileManager mInstance = null;

        /// <summary>
        /// Name of the text file, kept in the local profile directory, whose first line holds the
        /// full path of the default profile.
        /// </summary>
        private const string profileInfoFile = "default_profile.txt";
        private const string PROFILE_EDITOR_FILENAME = "ProfileEditor.exe";

        /// <summary>
        /// Full path of the running profile. It is static, so every reader sees the same value. The
        /// property setter writes it, and GetDefaultProfile also writes it directly. It stays empty
        /// until one of them sets it.
        /// </summary>
        private static string runningProfileWithPath = "";

        private DateTime lastWriteOfProfileInfoFile = DateTime.MinValue;

        private ProfileManager()
        {
            try
            {
                // GetDefaultProfile writes the field only when the stored path names an existing
                // file. Its return value is ignored here.
                GetDefaultProfile();	// also set/cache runningProfileWithPath

                // The setter runs here while mInstance is still null, because get() assigns it
                // only after this constructor returns, so nothing is uploaded to the server.
                if (RunningProfileWithPath == "")		//if cs is launched without arguments
                {
                    // no profile set when creating the instance, get default one
                    string path = FolderManager.get().getLocalProfileDirectory();
                    string defaultProfile = ConfigurationManager.AppSettings["profile"];
                    string defaultProfileWithPath = Path.Combine(path, defaultProfile);
                    RunningProfileWithPath = defaultProfileWithPath;
                }
            }
            catch (Exception e)
            {
                // Any failure is shown to the user and swallowed, so get() still returns an
                // instance, possibly with an empty running profile path.
                System.Windows.Forms.MessageBox.Show("Exception during creation of ProfileManager: " + e.ToString());
            }
        }

        public static ProfileManager get()
        {
            if (mInstance == null)
                mInstance = new ProfileManager();

            return mInstance;
        }

        public string ProfileExtension
        {
            get { return FolderManager.profilesExt; }
        }

        public string HardwareConfigFileName
        {
            get { return "hardware.cfg"; }
        }

        /// <summary>
        /// For "C:\p\a.ricfg" this gives "a.ricfg", and RunningProfilePath gives "C:\p".
        /// </summary>
        public string RunningProfile
        {
            get { return Path.GetFileName(RunningProfileWithPath); }
        }

        public string RunningProfilePath
        {
            get { return Path.GetDirectoryName(RunningProfileWithPath); }
        }

        public string RunningProfileWithPath
        {
            get { return runningProfileWithPath; }
            set
            {
                // Only a non-empty value that differs from the current path triggers the upload. A
                // null or empty value is still stored below, which clears the path.
                if (value != null && value != "" && value != runningProfileWithPath)
                {
                    // we want to set a profile & and name it something else
                    // is this instance already initialized to point at some other profile
                    if (mInstance != null)
                    {
                        // The current, old path is passed, so the file being left is uploaded and
                        // selected on the server before the field takes the new value.
                        // SelectProfileOnServer does nothing until ConnectionObtained has run.
                        ProfileManager.get().SelectProfileOnServer(runningProfileWithPath);	// upload old config before deserting filename!
                    }
                }
                runningProfileWithPath = value;
            }
        }

        /// <summary>
        /// Until this runs, GetProfileNameOnServer returns "" and SelectProfileOnServer does
        /// nothing. The passed client is not used; the document comes from the shared
        /// ParameterMaker.
        /// </summary>
        public void ConnectionObtained(INetClient initializedNetClient)
        {
            ParameterMaker pm = ParameterMaker.sGet();
            mActiveProfileDoc = (ParameterDocValue<string>)pm.createServerMirrorParameter("UT", "LANVIVIA_activeProfileId", ParameterType.DOC, SendBehavior.DefaultBehavior);

            mActiveProfileDoc.AddValueListener(OnProfileChanged);
        }

        /// <summary>
        /// Clears every cached unit, so the next Get...Unit call reads the new profile's setting
        /// from the server again.
        /// </summary>
        protected void OnProfileChanged(object sender, EventArgs args)
        {
            cachedTemperatureUnit = null;
            cachedCO2Unit = null;
            cachedICPUnit = null;
            cachedWeightUnit = null;
        }

        /// <summary>
        /// Looks for profileName inside the running profile's directory, not the local profile
        /// directory. profileName must include its extension.
        /// </summary>
        public bool FileExists(string profileName)
        {
            string fullPath = RunningProfilePath + Path.DirectorySeparatorChar + profileName;
            return File.Exists(fullPath);
        }

        /// <summary>
        /// Only the first line of the info file is used, and it must be a full path to an existing
        /// file. An empty file, a missing info file or a stale path all lead to the fallback, which
        /// is returned without being cached. The file is opened with FileShare.None, so other
        /// openers are refused while it is read.
        /// </summary>
        public string GetDefaultProfile()
        {
            string path = FolderManager.get().getLocalProfileDirectory();
            string fullPath = path + Path.DirectorySeparatorChar + profileInfoFile;
            if (File.Exists(fullPath))
            {
                using (FileStream profileFile = new FileStream(fullPath, FileMode.Open, FileAccess.Read, FileShare.None))
                {
                    using (StreamReader sr = new StreamReader(profileFile))
                    {
                        string localProfile = sr.ReadLine();
                        // check that the selected profile actually exists (else use ConfigurationManager.AppSettings["profile"];)
                        if (File.Exists(localProfile))
                        {
                            runningProfileWithPath = localProfile;	// cache it
                            return localProfile;
                        }
                    }
                }
            }
            return path + Path.DirectorySeparatorChar + ConfigurationManager.AppSettings["profile"];
        }

        /// <summary>
        /// Overwrites the info file with a single line: the running profile's directory joined with
        /// profileName plus the profile extension. The default therefore always points into the
        /// running profile's directory. Write failures are reported, not thrown.
        /// </summary>
        public void SetDefaultProfile(string profileName)
        {
            string path = FolderManager.get().getLocalProfileDirectory();
            string fileName = path + Path.DirectorySeparatorChar + profileInfoFile;
            string fileNameWithExtension = profileName + ProfileExtension;
            try
            {
                using (StreamWriter sw = new StreamWriter(fileName, false))
                {
                    sw.WriteLine(RunningProfilePath + Path.DirectorySeparatorChar + fileNameWithExtension);
                }
            }
            catch (Exception ex)
            {
                ClientWarningManager.get().reportException(ex, "An exception occurred when trying to write default profile info file");
            }
        }

        private static ResourceManager resourceManager
            = new ResourceManager("ObsaVex.ClientWarnings", Assembly.GetExecutingAssembly());

        /// <summary>
        /// A master client edits its running profile, while any other client edits a read-only
        /// local copy of the server's active profile. If the download fails, a non-master returns
        /// false without launching, while a master goes on with its own file. Returns true as soon
        /// as the editor process has started, without waiting for it.
        /// </summary>
        public bool OpenProfileEditor()
        {
            string profileToEdit = RunningProfileWithPath;

            string profileNameOnServer = GetProfileNameOnServer();
            string profileOnServerWithRelaviteServerPath = FolderManager.get().makeRelativeServerPath(profileNameOnServer);
            string profileFolder = FolderManager.get().getLocalProfileDirectory();
            string currentProfileLocalCopy = profileFolder + Path.DirectorySeparatorChar + "currently_used_profile" + ProfileExtension;
            // An empty server name, as before ConnectionObtained, skips the download, so every
            // client then edits RunningProfileWithPath.
            if (profileNameOnServer.Length > 0)
            {
                try
                {
                    if (File.Exists(currentProfileLocalCopy))
                    {
                        FileInfo currentProfileInfo = new FileInfo(currentProfileLocalCopy);
                        // The copy from an earlier call is read-only, and File.Delete refuses
                        // read-only files, so the flag is cleared first.
                        currentProfileInfo.IsReadOnly = false;
                        File.Delete(currentProfileLocalCopy);
                    }

                    // A false result is turned into an exception so that it takes the same
                    // reporting path as other failures.
                    if (!NetClientManager.sGet().downloadFileAndWait(profileOnServerWithRelaviteServerPath, currentProfileLocalCopy))
                        throw new Exception("Failed to download profile");

                    FileInfo currentProfileInfo2 = new FileInfo(currentProfileLocalCopy);
                    currentProfileInfo2.IsReadOnly = true;
                }
                catch (Exception e)
                {
                    ClientWarningManager.get().reportException(e, "An exception occurred when trying to copy currently running profile");
                    // A non-master stops here because the copy it would open may be missing or
                    // stale.
                    if (!SessionManager.get().isMasterClient())
                        return false;
                }

                if (!SessionManager.get().isMasterClient())
                {
                    profileToEdit = currentProfileLocalCopy;
                }
            }

            try
            {
                string profileEditorFilename = FolderManager.get().getProfileEditorDirectory() +Path.DirectorySeparatorChar + PROFILE_EDITOR_FILENAME;

                string locale = LanviviaCommonResources.Translator.SpecificLocale;
                // Arguments are "lang:<locale>", then quoted "file:<profile>", then the
                // old-profile directory quoted with no key, then quoted "copy:<local profile
                // directory>". The quotes keep paths that contain spaces as single arguments.
                string args = "lang:" + locale;
                // key-pair profile to open
                args += " \"file:" + profileToEdit + "\"";
                // key-pair profile old data
                args += " \"" + FolderManager.get().getLocalOldProfileDirectory() + "\"";
                // key-pair profile local profile storage
                args += " \"copy:" + FolderManager.get().getLocalProfileDirectory() + "\"";

                // Disposing the Process object only releases its handle; the started editor keeps
                // running.
                using (var proc = new System.Diagnostics.Process { StartInfo = { FileName = profileEditorFilename, Arguments = args } })
                    proc.Start();

                return true;
            }
            catch (Exception openProfileException)
            {
                ClientWarningManager.get().reportException(openProfileException);
                return false;
            }
        }

        private ParameterDocValue<string> mActiveProfileDoc;

        /// <summary>
        /// Returns "" before ConnectionObtained. Afterwards it returns the document's current
        /// value, which SelectProfileOnServer sets to a bare file name.
        /// </summary>
        public string GetProfileNameOnServer()
        {
            if (mActiveProfileDoc != null)
                return mActiveProfileDoc.paramValue;
            else
                return "";
        }

        /// <summary>
        /// The parameter, not the property of the same name, is what gets uploaded. Example:
        /// "C:\p\a" becomes "C:\p\a.ricfg" and is uploaded to its relative server path, and the
        /// document then holds "a.ricfg". The suffix check is case-sensitive.
        /// </summary>
        public void SelectProfileOnServer(string RunningProfileWithPath)
        {
            if (mActiveProfileDoc != null)
            {
                // copy running version of default profile (LANVIVIA/profile/instructor.ricfg) to server profile directory; hwcontrol will select the profile

                string localProfilePath = RunningProfileWithPath;

                if (!localProfilePath.EndsWith(".ricfg", StringComparison.InvariantCulture))
                    localProfilePath += ".ricfg";

                string profilePathOnServer = FolderManager.get().makeRelativeServerPath(localProfilePath);

                // Waits for the upload to finish before the document is pointed at the new file
                // name.
                NetClientManager.sGet().uploadFileAndWait(localProfilePath, profilePathOnServer);

                mActiveProfileDoc.paramValue = Path.GetFileName(localProfilePath);
            }
        }

        public enum TemperatureUnit
        {
            Celsius = 0,
            Farenheit
        }

        /// <summary>
        /// Null means the setting has not been read yet. OnProfileChanged resets it.
        /// </summary>
        protected TemperatureUnit? cachedTemperatureUnit = null;

        public TemperatureUnit GetTemperatureUnit()
        {
            if (cachedTemperatureUnit != null)
                return cachedTemperatureUnit.Value;

            // The server integer is cast without a range check, so a value other than 0 or 1 is
            // cached as an unnamed TemperatureUnit. ConvertTemperature then returns its input
            // unrounded, and GetTemperatureUnitName reports °C.
            int profileTemperatureUnit = NetClientManager.sGet().easyGetInt("temperatureUnit", "");
            cachedTemperatureUnit = (TemperatureUnit)profileTemperatureUnit;

            return cachedTemperatureUnit.Value;
        }

        public string GetTemperatureUnitName()
        {
            TemperatureUnit unit = GetTemperatureUnit();

            if (unit == TemperatureUnit.Farenheit)
                return "°F";
            else
                return "°C";
        }

        /// <summary>
        /// Input is in Celsius. Both named units round to one decimal with Decimal.Round, which
        /// rounds midpoints to even. Example: 36.6 gives 36.6 * 9 / 5 + 32 = 97.88, shown as 97.9
        /// °F, or 36.6 °C. Casting NaN or an infinite double to decimal throws OverflowException.
        /// </summary>
        public double ConvertTemperature(double celcius)
        {
            switch (GetTemperatureUnit())
            {
                case TemperatureUnit.Farenheit:
                    {
                        decimal farenheit = Decimal.Round((decimal)(celcius * 9.0 / 5.0 + 32.0), 1);
                        return (double)farenheit;
                    }
                case TemperatureUnit.Celsius:
                    {
                        decimal tempCelsius = Decimal.Round((decimal)celcius, 1);
                        return (double)tempCelsius;
                    }
                default:
                    {
                        return celcius;     // raw value, please
                    }
            }
        }

        /// <summary>
        /// Numbering starts at 1, so a server value of 0 maps to no named member.
        /// </summary>
        public enum ICPUnit
        {
            mmHg = 1,
            cmH2O
        };

        protected ICPUnit? cachedICPUnit = null;

        public ICPUnit GetICPUnit()
        {
            if (cachedICPUnit != null)
                return cachedICPUnit.Value;

            // The cast is unchecked, as in GetTemperatureUnit. GetICPUnitName names every value
            // other than mmHg as cmH2O, while ConvertICP returns such values unrounded.
            int profileICPUnit = NetClientManager.sGet().easyGetInt("icpUnit", "");
            cachedICPUnit = (ICPUnit)profileICPUnit;

            return cachedICPUnit.Value;
        }

        public string GetICPUnitName()
        {
            ICPUnit unit = GetICPUnit();

            if (unit == ICPUnit.mmHg)
                return "mmHg";
            else
                return "cmH2O";
        }

        /// <summary>
        /// The mmHg case leaves the value unscaled, so input is taken as mmHg. Both units round to
        /// whole numbers. Example: 10 gives 10 mmHg, or 10 / 0.735559 = 13.595, rounded to 14
        /// cmH2O.
        /// </summary>
        public double ConvertICP(double baseValue)
        {
            switch (GetICPUnit())
            {
                case ICPUnit.mmHg:
                    {
                        decimal newValue = Decimal.Round((decimal)(baseValue), 0);
                        return (double)newValue;
                    }
                case ICPUnit.cmH2O:
                    {
                        decimal newValue = Decimal.Round((decimal)(baseValue / 0.735559), 0);
                        return (double)newValue;
                    }
                default:
                    {
                        return baseValue;
                    }
            }
        }

        public enum CO2Unit
        {
            percent = 1,
            mmHg,
            kPa
        }

        protected CO2Unit? cachedCO2Unit = null;

        public CO2Unit GetCO2Unit()
        {
            if (cachedCO2Unit != null)
                return cachedCO2Unit.Value;

            // Read from the server setting "capnometerUnit" and cached like the other units.
            int profileCO2Unit = NetClientManager.sGet().easyGetInt("capnometerUnit", "");
            cachedCO2Unit = (CO2Unit)profileCO2Unit;

            return cachedCO2Unit.Value;
        }

        public string GetCO2UnitName()
        {
            switch (GetCO2Unit())
            {
                case CO2Unit.kPa:
                    return "kPa";
                case CO2Unit.mmHg:
                    return "mmHg";
                case CO2Unit.percent:
                    return "%";
                default:
                    return "%";     // fallback
            }
        }

        /// <summary>
        /// The mmHg case is unscaled, so input is taken as mmHg; results round to one decimal.
        /// Example: 40 gives 40.0 mmHg, 40 * 20 / 150 = 5.33, shown as 5.3 kPa, and 40 * 21 / 150 =
        /// 5.6 %. Unnamed values pass through unchanged, though GetCO2UnitName labels them %.
        /// </summary>
        public double ConvertCO2(double baseValue)
        {
            switch (GetCO2Unit())
            {
                case CO2Unit.mmHg:
                    {
                        decimal newValue = Decimal.Round((decimal)(baseValue), 1);
                        return (double)newValue;
                    }
                case CO2Unit.kPa:
                    {
                        decimal newValue = Decimal.Round((decimal)(baseValue * 20.0 / 150.0), 1);
                        return (double)newValue;
                    }
                case CO2Unit.percent:
                    {
                        decimal newValue = Decimal.Round((decimal)(baseValue * 21.0 / 150.0), 1);
                        return (double)newValue;
                    }
                default:
                    {
                        return baseValue;
                    }
            }
        }

        /// <summary>
        /// kg is 0, so a server value of 0 reads as kilograms.
        /// </summary>
        public enum WeightUnit
        {
            kg = 0,
            lb
        };

        protected WeightUnit? cachedWeightUnit = null;

        public WeightUnit GetWeightUnit()
        {
            if (cachedWeightUnit != null)
                return cachedWeightUnit.Value;

            int profileWeightUnit = NetClientManager.sGet().easyGetInt("weightUnit", "");
            cachedWeightUnit = (WeightUnit)profileWeightUnit;

            return cachedWeightUnit.Value;
        }

        public string GetWeightUnitName()
        {
            switch (GetWeightUnit())
            {
                case WeightUnit.kg:
                    return "kg";
                case WeightUnit.lb:
                    return "lb";
                default :
                    return "kg";
            }
        }

        /// <summary>
        /// Input is taken as kilograms, the unscaled case. Example: 70 * 2.20462 = 154.32, rounded
        /// to 154.3 lb.
        /// </summary>
        public double ConvertWeight(double baseValue)
        {
            switch (GetWeightUnit())
            {
                case WeightUnit.kg:
                    {
                        decimal newValue = Decimal.Round((decimal)(baseValue), 1);
                        return (double)newValue;
                    }
                case WeightUnit.lb:
                    {
                        decimal newValue = Decimal.Round((decimal)(baseValue * 2.20462), 1);
                        return (double)newValue;
                    }
                default:
                    {
                        return baseValue;
                    }
            }
        }
    }
}
