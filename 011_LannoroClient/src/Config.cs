/*
 * Resolves per-product configuration: folder locations for scenarios, support material and system
 * files, application settings with defaults, and the device identity used for licensing. Get hands
 * out one cached Config per product name, and for named products it calls InitDeviceId at
 * creation. InitDeviceId asks the licensing layer for a hardware id and serializes it, with the
 * product type and a version from legacyVersionMap, into deviceId. DeviceId,
 * GetExternalLicensingHardwareIds and CreateExternalLicensingHardwareId throw SyncRequired until
 * that initialization has finished, and the folder methods depend on the product name it stores.
 * Folder methods create their directories before returning paths.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using Microsoft.Win32;
using System.Configuration;
using System.Security.AccessControl;
using System.Security.Principal;
using Lannoro.Client.Return;

namespace Lannoro.Client
{
    sealed class Config
    {
        #region Singleton

        /// <summary>
        /// Version numbers passed to InitDeviceId when Get creates a product instance; a name not
        /// in the map gets version 0, because TryGetValue sets its out value to the default on a
        /// miss.
        /// </summary>
        static Dictionary<String, double> legacyVersionMap = new Dictionary<string, double> {
            { "SimMan3G", 2.3 },
            { "SimMan",   3.5 },
            { "SimBaby",  3.5 },
            { "SimNewB",  1.4 },
            { "AlsIa",    1.1 },
            { "SimJunior", 1.0 },
            { "SimMom",    1.0 } };

        /// <summary>
        /// Shared instance for callers that pass no product name; it never goes through
        /// InitDeviceId, so its productname stays empty and its device-id accessors throw
        /// SyncRequired.
        /// </summary>
        private static Config instance = null;
        /// <summary>
        /// One Config per normalized product name, created on first request and reused afterwards.
        /// </summary>
        static Dictionary<String, Config> instances = new Dictionary<String, Config>();

        /// <summary>
        /// Null returns the lazily created shared instance; any other name is first normalized by
        /// the alias check below, then looked up or created and initialized.
        /// </summary>
        public static Config Get(string _productName = null)
        {
            if (_productName == null)
            {
                if (instance == null)
                {
                    instance = new Config();
                }

                return instance;
            }

            string productName = _productName;

            // One alias is rewritten to its map key, so both spellings share one cached instance
            // and one version lookup.
            if (productName == "ALS")
                productName = "AlsIa";

            if (!instances.ContainsKey(productName))
            {
                Config i = new Config();

                double productVersion = 0;
                legacyVersionMap.TryGetValue(productName, out productVersion);
                // InitDeviceId can end the process through its error dialog, in which case nothing
                // is cached.
                i.InitDeviceId(productName, productVersion);

                instances.Add(productName, i);
            }

            return instances[productName];
        }

        /// <summary>
        /// Serialized Device string; stays empty until InitDeviceId finds a hardware id.
        /// </summary>
        String deviceId = "";
        private String productname = "";
        /// <summary>
        /// Replaced by the list the licensing layer returns, and extended with short legacy hashes
        /// by CreateExternalLicensingHardwareId.
        /// </summary>
        private List<String> externalLicensingHardwareIds = new List<String>();

        /// <summary>
        /// Legacy product name mapped to its four-character hash; rebuilt on each
        /// CreateExternalLicensingHardwareId call.
        /// </summary>
        public Dictionary<String, String> simstoreHardwareIdFromLegacy = new Dictionary<string, string>();

        #endregion

        #region General configuration

        /// <summary>
        /// For the product matching "simpad" case-insensitively, the folder comes from the
        /// SystemFolder app setting and subfolder is ignored; otherwise it is
        /// CommonApplicationData, a vendor folder, the product name and subfolder. An empty
        /// subfolder yields the product folder itself, which LannoroHiddenFile relies on.
        /// </summary>
        private string CheckFolder(string subfolder)
        {
            string folder;

            if (productname.ToLower() == "simpad")
                folder = GetAppSetting("SystemFolder", "");
            else
                folder = Path.Combine(Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Zalrevel Medical"),
                    productname), subfolder);

            // CreateDirectory does nothing when the folder already exists, so each call returns an
            // existing or newly created path.
            Directory.CreateDirectory(folder);

            return folder;
        }

        /// <summary>
        /// Returns the base folder named in a file-locations settings file, or a folder under the
        /// user profile if any step of the lookup fails.
        /// </summary>
        public static string TryGetUnifiedBaseFolder()
        {
            // Default result; it is only replaced once the whole lookup below has succeeded.
            var userProfile = String.Concat(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), Path.DirectorySeparatorChar, "Zalrevel Simulation");

            try
            {
                String baseFolder = null;
                try
                {
                    // Try finding the registry key first and use it if correct (not valid anymore)
                    baseFolder = Microsoft.Win32.Registry.GetValue("HKEY_LOCAL_MACHINE\\SOFTWARE\\Zalrevel Medical\\SimSW", "FilePathSettings", null) as String;
                }
                catch { }


                // If not found fallback to "common path". 
                if (baseFolder == null || !File.Exists(baseFolder))
                    baseFolder = Path.Combine(Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Zalrevel Medical"), "SimSW"), "FileLocations.xml");

                // Read the Base path from the config file
                var data = File.ReadAllText(baseFolder);
                // Plain text search rather than XML parsing: the text from the Base entry onward
                // is kept, and the first Path element after it is cut out. If the marker or tags
                // are missing, IndexOf gives -1 and Substring throws, which the outer catch turns
                // into the default.
                var startPos = data.IndexOf("<FileLocation>Base</FileLocation>");
                data = data.Substring(startPos);
                var tagStart = data.IndexOf("<Path>") + "<Path>".Length;
                var tagEnd = data.IndexOf("</Path>");
                data = data.Substring(tagStart, tagEnd - tagStart);

                // This my now contain the well knowns folders {CommonApplicationData} {LocalApplicationData} {UserProfile} etc. So we need to parse that out (see SimSW FileLocationsConfig.ResolveConfigValue for available)
                if (data.IndexOf('{') == 0)
                {
                    // A leading {Name} is parsed as an Environment.SpecialFolder name; for example
                    // {CommonApplicationData}Data becomes that folder's path, a separator, then
                    // Data. A name that does not parse leaves the text unchanged, braces included.
                    var i = data.IndexOf('}');
                    var specialFolder = data.Substring(1, i - 1);

                    // Try fetching the .Net SpecialFolder
                    Environment.SpecialFolder envSpecialFolder;

                    // If match - combine the folder with the rest of the path
                    if (Enum.TryParse(specialFolder, out envSpecialFolder))
                        data = String.Concat(Environment.GetFolderPath(envSpecialFolder), Path.DirectorySeparatorChar, data.Substring(i + 1));
                }

                // Get the file into a wellformed path
                userProfile = Path.GetFullPath(data);

            }
            catch { }

            // Return the found path or if not found the userProfile path
            return userProfile;
        }

        /// <summary>
        /// Chooses the scenario folder by product name, case-insensitively. Two products use fixed
        /// user-document or unified-base paths and one uses the ScenarioFolder app setting. All
        /// others use the machine's common documents folder under vendor and product subfolders,
        /// falling back to a Personal-folder path when that lookup yields nothing.
        /// </summary>
        public String LannoroScenarioFolder()
        {
            String folder = "";
            if (productname.ToLower() == "simman3g")
                folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "SimMan3G\\userdata\\SimStore Scenarios\\");
            else if (productname.ToLower() == "simsw")
                folder = Path.Combine(TryGetUnifiedBaseFolder(), "SimStore Scenarios\\");
            else if (productname.ToLower() == "simpad")
                folder = GetAppSetting("ScenarioFolder", "");
            else
            {
                try
                {
                    // If the key cannot be opened, rk is null and rk.Name throws; the empty catch
                    // then leaves folder empty, so the fallback below applies.
                    RegistryKey rk = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Explorer\\Shell Folders");

                    // rk.Name is the key's full path including its hive, the form
                    // Registry.GetValue expects; an absent value yields the empty-string default.
                    folder = (string)Registry.GetValue(rk.Name, "Common Documents", "");
                    
                    folder = Path.Combine(Path.Combine(Path.Combine(folder, "Zalrevel Medical"), productname), "SimStore Scenarios");
                }
                catch
                {
                }

                // Covers both a missing registry value and any failure in the block above.
                if (folder == null || folder == "")
                    folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "SimSW\\userdata\\SimStore Scenarios\\");
            }

            // create the folder if it's not there
            Directory.CreateDirectory(folder);

            return folder;
        }

        public String LannoroMaterialFolder()
        {
            return CheckFolder("SimStore\\Support Material");
        }

        public String LannoroSystemFolder()
        {
            return CheckFolder("SimStore\\System");
        }
        
        /// <summary>
        /// Path of a fixed-name file directly in the product folder, obtained by calling
        /// CheckFolder with an empty subfolder.
        /// </summary>
        public String LannoroHiddenFile()
        {
            String folder = CheckFolder("");
            String file = Path.Combine(folder, "schd.cy8");
            return file;
        }

        #region Temp folder

        /// <summary>
        /// Static, so it works without a product; the system temp path normally exists already, and
        /// CreateDirectory then does nothing.
        /// </summary>
        public static String LannoroTempFolder()
        {
            String folder = Path.GetTempPath();
            
            Directory.CreateDirectory(folder);
            return folder;
        }

        #endregion

        #region Configuration settings

        /// <summary>
        /// Returns defval when the key is absent. A ConfigurationError is rethrown unchanged, while
        /// any other failure is logged with the key and default and replaced by a new
        /// ConfigurationError, so callers only ever see that one exception type.
        /// </summary>
        public static String GetAppSetting(String name, String defval)
        {
            try
            {
                String value = ConfigurationManager.AppSettings[name];
                return value == null ? defval : value;
            }
            catch (ConfigurationError)
            {
                throw;
            }
            catch (Exception e)
            {
                Log.WriteException(e, String.Format("Loading configuration setting for '{0}' with default value '{1}' failed.", name, defval));
                throw new ConfigurationError();
            }
        }

        public static int DownloadTimeoutSeconds
        {
            get
            {
                // Read on every access; the default 120 becomes 120000 ms where the download queue
                // multiplies it by 1000. A non-numeric setting makes Int32.Parse throw
                // FormatException.
                return Int32.Parse(GetAppSetting("DownloadTimeoutSeconds", "120"));
            }
        }

        public static bool TraceWebRequests
        {
            get
            {
                // Case-insensitive: True or TRUE enables tracing, and any other value, including a
                // missing key, gives false.
                return GetAppSetting("TraceWebRequests", "false").ToLowerInvariant() == "true";
            }
        }

        public static bool IsRunningOnServer { get; set; }
        /// <summary>
        /// The RegisterUrl and WhiteListUrl defaults end in a query parameter without a value, so
        /// the caller appends the device key.
        /// </summary>
        public static String RegisterUrl
        {
            get { return GetAppSetting("RegisterUrl", "http://www.store-portal.example/DeviceRegistration/?devicekey="); }
        }

        public static String BrowseUrl
        {
            get { return GetAppSetting("BrowseUrl", "http://www.store-portal.example/store"); }
        }

        public static String WhiteListUrl
        {
            get { return GetAppSetting("WhitelistUrl", "https://api.store-portal.example/simview/whitelist?devicekey="); }
        }
        
        public static String AckUrl
        {
            get { return GetAppSetting("AckUrl", "https://api.store-portal.example/simview/acknowledge"); }
        }
        #endregion

        #endregion

        #region Device id

        // Some applications might not necessarily want to expose their licensing hardware id.
        // This method will check that the passed in application name is appropriate for licensing hardware.
        public static Boolean HasDeviceId(String productName)
        {
            Licensing licenseManager = new Licensing(productName);
            return licenseManager.getHardwareId() != null;
        }

        /// <summary>
        /// Resets state, records the product name that the folder methods use, and asks licensing
        /// for the main hardware id and the external ids in one call. On success deviceId becomes
        /// the Device serialization of version, product type and hardware id. On failure an error
        /// dialog is shown, and because its only button is OK the process normally exits.
        /// </summary>
        public void InitDeviceId(String productName, double productVersion)
        {
            // Cleared first so the accessors throw while initialization is in progress.
            deviceIdIsInitialized = false;
            deviceId = "";
            // store the productname for later use
            productname = productName;

            Licensing licenseManager = new Licensing(productName);

            // get hardware hash
            Guid? hardwareId;
            List<string> eliHardwareIds;
            licenseManager.getHardwareIds(out hardwareId, out eliHardwareIds);

            if (hardwareId != null)
            {
                // External ids are only taken over when the main id was found.
                externalLicensingHardwareIds = eliHardwareIds;
                Device device = new Device();
                device.version = productVersion;
                device.deviceType = Device.deviceTypeFromString(productName);
                device.hardwareId = hardwareId.Value;

                deviceId = device.asString();
            }
            else
            {
                Log.WriteLine("getDeviceId() failed: " + Error.message(licenseManager.error));

                if (System.Windows.Forms.MessageBox.Show("No valid hardware ID found." + Environment.NewLine + Environment.NewLine +
                                    "This can happen when your hardware has changed too much " + Environment.NewLine +
                                    "since the time of installation." + Environment.NewLine + Environment.NewLine +
                                    "If you have recently changed your hardware setup, please" + Environment.NewLine +
                                    "try to return it to its previous state to solve the issue." + Environment.NewLine + Environment.NewLine +
                                    "Reinstalling the application will create a new hardware ID" + Environment.NewLine +
                                    "for you based on the current hardware. " + Environment.NewLine +
                                    "You can also create a new hardware ID through the LicenseManager. " + Environment.NewLine +
                                    "If you create a new hardware ID you will need to register" + Environment.NewLine +
                                    "new licenses in order to run your applications"
                                    + Environment.NewLine + Environment.NewLine,
                                        "", System.Windows.Forms.MessageBoxButtons.OK,
                                        System.Windows.Forms.MessageBoxIcon.Error,
                                        System.Windows.Forms.MessageBoxDefaultButton.Button1,
                                        (System.Windows.Forms.MessageBoxOptions)0) == System.Windows.Forms.DialogResult.OK)
                    Environment.Exit(0);
            }
            // Non-fatal information from licensing is only logged.
            if (!Error.ok(licenseManager.info))
            {
                Log.WriteLine("getDeviceId() info: " + Error.message(licenseManager.info));
            }
            // Also reached if the dialog returns anything other than OK, in which case deviceId
            // stays empty.
            deviceIdIsInitialized = true;
        }


        /// <summary>
        /// Both strings go through Device.fromString and only hardware id and device type are
        /// compared, so a device string that differs only in version still matches.
        /// </summary>
        public Boolean CompareDeviceId(String deviceString)
        {
            Device d1 = new Device();
            d1.fromString(deviceString);

            Device d2 = new Device();
            d2.fromString(deviceId);

            if(d1.hardwareId != d2.hardwareId || d1.deviceType != d2.deviceType)
                return false;

            return true;
        }

        public String DeviceId()
        {
            if (!deviceIdIsInitialized)
            {
                Log.WriteLine("DeviceId was accessed before InitDeviceId was called.");
                throw new SyncRequired();
            }
            return deviceId;
        }


        /// <summary>
        /// Requires InitDeviceId. First asks licensing to create an external hardware id from keys
        /// and, on success, reads the ids back so the new one is included. Then, for each legacy
        /// product name that has a hardware id on this machine, a four-character hash is appended
        /// to the external list and recorded in simstoreHardwareIdFromLegacy.
        /// </summary>
        public void CreateExternalLicensingHardwareId(List<string> keys, List<string> legacySimStoreIdList)
        {
            if (!deviceIdIsInitialized)
            {
                Log.WriteLine("DeviceId was accessed before InitDeviceId was called.");
                throw new SyncRequired();
            }

            // Create new external hardware id based on the supplied key(s)
            var licenseManager = new Licensing(productname);
            if (licenseManager.createExternalHardwareId(keys))
            {
                // On successfull create (or already existing) fetch the new id.
                licenseManager = new Licensing(productname);
                Guid? hardwareId;
                List<string> eliHardwareIds;
                licenseManager.getHardwareIds(out hardwareId, out eliHardwareIds);
                // Unless this replacement happens, the legacy hashes below are appended to the
                // list already held, so repeated calls can add the same hash again.
                if (hardwareId != null)
                {
                    externalLicensingHardwareIds = eliHardwareIds;
                }
            }

            // Retrieve a legacy hardware id if any, mapped to a newer simstore, based on the supplied legacy hardware hardware id
            // A) If the app has a legacy lannoro support
            // B) And of cause if the same lannoro exist on this machine

            simstoreHardwareIdFromLegacy.Clear();
            // Null skips the legacy step, leaving the map empty after the Clear above.
            if (legacySimStoreIdList != null)
            {
                foreach (var simStoreProductName in legacySimStoreIdList)
                {
                    licenseManager = new Licensing(simStoreProductName);
                    Guid? hardwareId = licenseManager.getHardwareId();
                    if (hardwareId != null)
                    {
                        // Guid.ToString gives the 36-character hyphenated form; its MD5 is 16
                        // bytes, or 32 hex digits, of which the first 4 are kept.
                        var hid = CalculateMD5Hash(hardwareId.Value.ToString()).Substring(0, 4);

                        externalLicensingHardwareIds.Add(hid);
                        simstoreHardwareIdFromLegacy[simStoreProductName] = hid;
                    }
                }
            }
        }

        /// <summary>
        /// Uppercase hex of the MD5 of the input's ASCII bytes; X2 turns each byte into two digits
        /// (0x0A gives 0A), so the result is always 32 characters.
        /// </summary>
        private static string CalculateMD5Hash(string input)
        {
            // https://www.dotnetperls.com/md5
            System.Security.Cryptography.MD5 md5 = System.Security.Cryptography.MD5.Create();
            byte[] inputBytes = System.Text.Encoding.ASCII.GetBytes(input);
            byte[] hash = md5.ComputeHash(inputBytes);

            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < hash.Length; i++)
            {
                sb.Append(hash[i].ToString("X2"));
            }
            return sb.ToString();
        }

        /// <summary>
        /// Returns the held list itself, so changes the caller makes show up here, and later legacy
        /// additions show up for the caller.
        /// </summary>
        public List<String> GetExternalLicensingHardwareIds()
        {
            if (!deviceIdIsInitialized)
            {
                Log.WriteLine("DeviceId was accessed before InitDeviceId was called.");
                throw new SyncRequired();
            }
            return externalLicensingHardwareIds;
        }

        /// <summary>
        /// Set only at the end of InitDeviceId; checked by the device-id accessors.
        /// </summary>
        private Boolean deviceIdIsInitialized = false;

        #endregion

        #region Filenames

        /// <summary>
        /// Lives in the system folder, which CheckFolder creates if needed.
        /// </summary>
        public String WhitelistFilename()
        {
            return Path.Combine(LannoroSystemFolder(), "whitelist.xml.cy8");
        }

        /// <summary>
        /// Inserts guid before the extension and drops any directory: scenario.zip with guid abc
        /// becomes scenario.abc.zip, and a name without an extension just gets .abc appended.
        /// </summary>
        public static String AddGuidToFilename(String filename, String guid)
        {
            return Path.GetFileNameWithoutExtension(filename) + "." + guid + Path.GetExtension(filename);
        }

        /// <summary>
        /// Resolving the scenario folder here also creates it.
        /// </summary>
        public string CreateScenarioFilename(string filename, string guid)
        {
            return Path.Combine(LannoroScenarioFolder(), AddGuidToFilename(filename, guid));
        }

        public string CreateMaterialFilename(string filename, string guid)
        {
            return Path.Combine(LannoroMaterialFolder(), AddGuidToFilename(filename, guid));
        }

        #endregion
    }
}
