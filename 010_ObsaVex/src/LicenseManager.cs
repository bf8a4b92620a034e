/*
 * Decides which features the application may use, either from the installed license packages or,
 * in domain mode, from whether the machine belongs to one specific Windows domain.
 * UpdateLicenseState rebuilds the LicenseFeatures snapshot that HasFeature and LicenseType read.
 * It runs at construction, whenever the external license tool exits, and before license
 * information is listed. Static helpers check scenario and patient files against a cached
 * formatted license string, which UpdateLicenseState clears so that the next read reloads it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Diagnostics;
using System.Management;
using System.Resources;
using NetClientLib;
using NetCommonLib;
using NetLicenses;
using LanviviaCommonResources;
using Zalrevel.ManikinCapabilitiesLib;
using static Zalrevel.ManikinCapabilitiesLib.Enumerations;

using CryptoAdapterNS;

namespace ObsaVex
{
    /// <summary>
    /// Public class which reads the installed licenses, tells which features are licensed
    /// and starts the license manager application.
    /// </summary>
    public class LicenseManager
    {
        private LicenseFeatures licenseFeatures;
        private Licenses licenses;
        
        /// <summary>
        /// When this is true, the features come from the domain instead of the packages.
        /// </summary>
        private bool enableZalrevelDomain;

        /// <summary>
        /// Any exception while loading or evaluating licenses shows a message and ends the process
        /// with exit code 0. As a result, a constructed instance always holds a feature snapshot.
        /// </summary>
        public LicenseManager(bool enableZalrevelDomain)
        {
            try
            {
                this.enableZalrevelDomain = enableZalrevelDomain;
                licenses = Licenses.get();

                UpdateLicenseState();
            }
            catch (Exception)
            {
                MessageBox.Show("Error reading device id.\r\nThis may be because hardware has changed too much.\r\nPlease reinstall application and register new licenses. \r\nApplication will now quit.");
                System.Environment.Exit(0);
            }            
        }

        public LicenseType LicenseType
        {
            get
            {
                if (licenseFeatures == null)
                {   
                    return LicenseType.None;
                }
                return licenseFeatures.LicenseType;
            }
        }
        
        public bool HasFeature(FeatureEnum feature)
        {
            if (licenseFeatures == null)
            {
                return false;
            }

            return licenseFeatures.HasFeature(feature);
        }

        public bool IsZalrevelDomainEnabled
        {
            get
            {
                return enableZalrevelDomain;
            }
        }

        public bool NeedNewPackagesMerge()
        {
            return licenses.needNewPackagesMerge();
        }

        /// <summary>
        /// Looks for the tool in the configured directory first, then in its bin\Release subfolder,
        /// and shows a message instead of starting when neither exists. The product arguments
        /// depend on which application hosts this code; any other host passes none.
        /// </summary>
        public void OpenLicenseManagerApplication(bool waitForExit, bool mergeOnly)
        {
            string licenseManagerDir = FolderManager.@get().getLicenseManagerDirectory();

            string executablePath = Path.Combine(licenseManagerDir, "LicenseManager.exe");
            if (!File.Exists(executablePath))
            {
                executablePath = Path.Combine(licenseManagerDir, @"bin\Release\LicenseManager.exe");
                if (!File.Exists(executablePath))
                {
                    MessageBox.Show("Unable to start program '" + executablePath + "'");
                    return;
                }
            }

            try
            {
                Process process = new Process();
                process.StartInfo.FileName = executablePath;
                if (Application.ExecutablePath.EndsWith("InstructorApplication.exe", StringComparison.InvariantCultureIgnoreCase))
                {
                    process.StartInfo.Arguments = "product=UIA lang= ";
                }
                else if (Application.ExecutablePath.EndsWith("PatientMonitorApplication.exe", StringComparison.InvariantCultureIgnoreCase))
                {
                    process.StartInfo.Arguments = "product=PatientMonitor lang= ";
                }
                // EnableRaisingEvents is required for Exited to fire. The Exited handler reloads
                // the license state, so newly registered packages take effect without a restart.
                process.EnableRaisingEvents = true;
                process.Exited += new EventHandler(LicenseManagerApplication_Exited);

                // Merge-only mode replaces the product arguments set above instead of adding to
                // them.
                if(mergeOnly)
                {
                    process.StartInfo.Arguments = "-mergeonly";
                }

                process.Start();
                // With waitForExit, the calling thread blocks until the tool closes.
                if (waitForExit == true)
                {
                    process.WaitForExit();
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void LicenseManagerApplication_Exited(object sender, EventArgs e)
        {
            UpdateLicenseState();
        }

        /// <summary>
        /// Lists each package entry that is neither activated nor deleted. An entry is skipped when
        /// another entry for the same package is already active. Each line gives the package name,
        /// a dash, then the key.
        /// </summary>
        public List<string> GetNotActivatedLicenses()
        {
            List<string> notActivatedLicenses = new List<string>();

            List<LicenseInfo> lientPackages = licenses.allPackages();
            
            foreach (LicenseInfo currentPackage in lientPackages)
            {
                if (currentPackage.activated == false && 
                    currentPackage.deleted == false &&
                    IsPackageActive(currentPackage.packageId) == false)
                {
                    notActivatedLicenses.Add(licenses.packageToString(currentPackage.packageId) + " - " + currentPackage.key);
                }
            }

            return notActivatedLicenses;
        }

        /// <summary>
        /// A package counts as active only if some entry for it is on a valid machine, has at least
        /// one day remaining, is activated and is not deleted.
        /// </summary>
        private bool IsPackageActive(Package aPackage)
        {
            List<LicenseInfo> lientPackages = licenses.allPackages();
            foreach (LicenseInfo currentPackage in lientPackages)
            {
                if (currentPackage.packageId.Equals(aPackage) &&
                    currentPackage.validMachine == true && 
                    currentPackage.daysRemaining > 0 && 
                    currentPackage.activated == true && 
                    currentPackage.deleted == false)
                {
                    return true;
                }
            }

            return false;
        }

        public string GetMachineId()
        {
            return licenses.getMachineId().ToString();
        }

        /// <summary>
        /// Refreshes the license state first, so the list includes packages registered since the
        /// last load. Duplicates and hidden packages are skipped, and lines are separated by a
        /// newline. If every package is hidden, the result is an empty string rather than the
        /// no-licenses text. Example: packages P, P and a hidden Q give a single line for P.
        /// </summary>
        public string GetLicenseInformation()
        {
            UpdateLicenseState();
            Package[] packageInfo = licenses.acquirablePackages();
            List<Package> handledpackages = new List<Package>();

            if (packageInfo.Length == 0)
            {
                return "No licenses found.";
            }

            string licensesInfo = "";
            foreach (Package currentPackage in packageInfo)
            {
                if (handledpackages.IndexOf(currentPackage) == -1 &&
                    licenses.isPackageHidden(currentPackage) == false)
                {
                    if (licensesInfo.Length > 0)
                    {
                        licensesInfo += "\n";
                    }

                    licensesInfo += licenses.packageToString(currentPackage) + " - Registered key(s): " + licenses.getLicenseKeys(currentPackage);

                    handledpackages.Add(currentPackage);
                }
            }

            return licensesInfo;
        }

        /// <summary>
        /// Single quotes and backslashes are escaped so the name stays inside the WQL string
        /// literal, and null is treated as empty. Returns the GUID of the first matching domain, or
        /// Guid.Empty when the query finds none.
        /// </summary>
        private static Guid GetNTDomainGuid(string domainName)
        {
            string escapedDomainName = (domainName ?? "").Replace("\\", "\\\\").Replace("'", "\\'");
            string queryString = string.Format("SELECT DomainGuid FROM Win32_NTDomain where DomainName = '{0}'",
                                               escapedDomainName);
            ManagementObjectSearcher searcher = new System.Management.ManagementObjectSearcher(queryString);
            foreach (ManagementObject searchItem in searcher.Get())
            {
                return new Guid(Convert.ToString(searchItem.Properties["DomainGuid"].Value));
            }
            return Guid.Empty;
        }

        /// <summary>
        /// Check what's active and allowed to use according to LicenseFiles+domain
        ///   
        /// </summary>
        private void UpdateLicenseState()
        {
            bool bBasicIa = false; 
            bool bFullIa = false;
            bool bClinicalTraining = false;
            bool pmLinkbox = false;


            // In package mode, each flag comes from whether its numbered package is activated. The
            // clinical-training flag, which grants CTG, follows either IA flag.
            if (enableZalrevelDomain == false)            
            {
                // We have to reload since we could have received new registered packages, so
                // they wont get checked otherwise     
                licenses.load();

                List<NetLicenses.LicenseInfo> info = licenses.allPackages();
                bFullIa = licenses.isActivated((NetLicenses.Package)960);
                bBasicIa = licenses.isActivated((NetLicenses.Package)961);
                bClinicalTraining = bFullIa || bBasicIa;
                pmLinkbox = licenses.isActivated((NetLicenses.Package)300);
            }
            else
            {
                // In domain mode, all four flags are set only when the machine's domain GUID
                // matches the fixed value. Otherwise they stay false, and the snapshot has no
                // features and license type None.
                bool isZalrevelDomain = (GetNTDomainGuid("LM") == new System.Guid("{93b4f3ef-e346-465b-9ef6-1eea8e4ad2c3}"));
                if (isZalrevelDomain == true)
                {
                    bBasicIa = true; 
                    bFullIa = true;
                    bClinicalTraining = true;
                    pmLinkbox = true;
                }
            }

            licenseFeatures = new LicenseFeatures(bBasicIa, bFullIa, bClinicalTraining, pmLinkbox);
                        
            // Clearing the cache here makes the next FormattedLicenseString read fetch the string
            // for the reloaded licenses.
            ResetFormattedLicenseString();
        }
        static string formattedLicenseString = "";
        public static string FormattedLicenseString
        {
            get
            {
                // An empty cache means the string has not been loaded yet. If the fetched string
                // is itself empty, it is fetched again on every read.
                if (string.IsNullOrEmpty(formattedLicenseString))
                {
                    formattedLicenseString = Licenses.get().getFormattedLicenseString();
                }
                return formattedLicenseString;
            }
        }
        public static void ResetFormattedLicenseString()
        {
            formattedLicenseString = "";
        }

        public static bool HasLicenseForScenario(string file)
        {
            return CA.IsAllowedToExecute(file, FormattedLicenseString);
        }

        /// <summary>
        /// An empty description needs no license. Otherwise the patient is allowed when the
        /// description matches the formatted license string; if it does not match, the result comes
        /// from a per-patient check through LannoroManager.
        /// </summary>
        public static bool HasLicenseForPatient(string licenseDescription, string patientId)
        {
            if ( licenseDescription == "" ) return true;
            if ( CA.TryMatchLicenses(FormattedLicenseString, licenseDescription) ) return true;
            return Lannoro.Client.LannoroManager.CheckPatientCaseLicense(patientId);
        }

        public static bool IsEncrypted(string filename)
        {
            return CA.IsEncrypted(filename);
        }

        private static CryptoAdapter CA = new CryptoAdapter();

        public static string GetPackageNameFromFileName(string fileName)
        {
            return Licenses.get().getPackageNameFromFileName(fileName);
        }
    }
}
