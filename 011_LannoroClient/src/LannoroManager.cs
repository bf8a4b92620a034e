using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using System.Xml;
using Ionic.Zip;

using Lannoro;
using Lannoro.Scenario;
using Lannoro.Client.Return;

using System.Text.RegularExpressions; // used by GetProductName to interpret scenario code generator data 
using System.Text;                    // used for script encodings and string building

namespace Lannoro.Client {
/**
 * \namespace Lannoro.Client
 * \class LannoroManager
 * This class contains methods for accessing and launching scenarios. The Lannoro client library and the Lannoro server library
 * have the same interface. This allows applications to link to whichever library that is implicitly run on the platform the
 * library is distributed with.
 *
 * All methods are static; they do not have to be connected to an object. Most methods uses the Lannoro.Client.Result type for
 * signalling if there are any errors. Use the method ToString() on the Result object to get an textual representation of the
 * result.
 */
public class LannoroManager
{
    /** \brief Raised when a whitelist has been updated. */
    public static event WhitelistUpdated OnWhitelistUpdated;

    /** \brief Raised when a file download was completed. */
    public static event FileDownloaded OnFileDownloaded;

    /** \brief Invalidate patient cache */
    public static void InvalidatePatientCaseCache()
    {
        cachePatientCaseInfo = null;
    }

    /** cache patient case info for performance */
    private static List<PatientCaseInfo> cachePatientCaseInfo = null;

    /** the current sync session */
    private static Sync sync = null;

    private static void LoadPatientCaseInfo()
    {
        cachePatientCaseInfo = null;
        try
        {
            Whitelist whitelist = new Whitelist();
            whitelist.Load();
            whitelist.ValidateExistingWhitelist();
            whitelist.FindFilesOnDisk();
            List<PatientCaseInfo> temp = whitelist.GetListOfPatientCasesFoundOnDisk();
            LoadPatientCaseIds(temp);
            cachePatientCaseInfo = temp;
        }
        catch (System.Exception)
        {
            cachePatientCaseInfo = new List<PatientCaseInfo>();
        }
    }

    /** \brief load patient case info from whitelist.xml.cy8 to check license */
    public static bool CheckPatientCaseLicense(string id)
    {
        if (cachePatientCaseInfo == null)
        {
            LoadPatientCaseInfo();
        }

        foreach (PatientCaseInfo i in cachePatientCaseInfo)
        {
            if (i.id == id)
            {
                return i.practice || !i.expired;
            }
        }
        return false;
    }

    /** \brief load patient case info from file path */
    public static bool LoadPatientCaseInfoFromFile(string path, out PatientCaseInfo info)
    {
        info = null;
        if (!path.EndsWith(".patientcase"))
            return false;
        if (!File.Exists(path))
            return false;

        try
        {
            ScenarioInfo scenarioInfo;
            if (LoadHeaderDirect(path, out scenarioInfo) != Result.Ok)
                return false;
            PatientCaseInfo courseInfo = new PatientCaseInfo();
            courseInfo.scenarioFilenameOnDisk = path;
            courseInfo.practice = scenarioInfo.practice;
            courseInfo.guid = scenarioInfo.guid;
            LoadPatientCaseIds(new List<PatientCaseInfo>() { courseInfo });
            info = courseInfo;
            return true;
        }
        catch (System.Exception)
        {
            return false;
        }
    }

    /** \brief load patient case info from library by case id */
    public static PatientCaseInfo GetPatientCase(string id)
    {
        if (cachePatientCaseInfo == null)
        {
            LoadPatientCaseInfo();
        }

        foreach (PatientCaseInfo i in cachePatientCaseInfo)
        {
            if (i.id == id)
            {
                return i;
            }
        }
        return null;
    }

    public delegate void WhitelistUpdated(object sender, WhitelistSyncArgs e);
    public delegate void FileDownloaded(object sender, FileDownloadEventArg e);
    public delegate void LogWriteCallback(string s);
    public delegate SyncAnswer SyncUpdateCallback(List<string> scenariosToUpdate);

    /** \brief If your application is running on a server, for example a Web application, this flag must be set to true. */
    public static bool IsRunningOnServer
    {
        get { return Config.IsRunningOnServer; }
        set { Config.IsRunningOnServer = value; }
    }

    /** \brief Contains the default path to the directory where the scenarios are stored. */
    public static string ScenarioFolder
    {
        get { return Config.Get().LannoroScenarioFolder(); }
    }

    /** \brief Contains the default path to the directory where the support material is stored. */
    public static string SupportMaterialFolder
    {
        get { return Config.Get().LannoroMaterialFolder(); }
    }


    /* LICENSING INFORMATION */

    /** \brief Each lannoro device is identified by a unqiue ID. The device ID is generated by calling this method.
     *
     * This method must be called before you can use any other methods. If the device rebooted, the device ID will change and
     * the setup application must be called again. The device ID will be calculated as a function of the hardware and the
     * operating system. If the operating system changes, the device ID will also change. The device ID must be entered in
     * simstore when activating the license.
     *
     * You may call this method at any stage during the application lifetime. The library will check if the device ID has been
     * changed and reset itself accordingly.
     */
    public static void InitDeviceId(string productName, double productVersion)
    {
        Config.Get().InitDeviceId(productName, productVersion);
    }

    /** \brief Check if this device has a valid device ID for a product. Default is to return true */
    public static bool HasDeviceId(string productName)
    {
        return Config.HasDeviceId(productName);
    }

    /** \brief Get the actual device ID */
    public static string DeviceId()
    {
        return Config.Get().DeviceId();
    }

    /** \brief Create external hardware Id using the keys you pass in. You may pass in as many keys as you like. */
    public static void CreateExternalLicensingHardwareId(List<string> keys, List<string> legacySimStoreIdList = null)
    {
        Config.Get().CreateExternalLicensingHardwareId(keys, legacySimStoreIdList);
    }

    /** \brief Get the external licensing Ids */
    public static List<string> GetExternalLicensingHardwareIds()
    {
        return Config.Get().GetExternalLicensingHardwareIds();
    }

    /** \brief Get legacy SimStore ids */
    public static Dictionary<string, string> GetLegacySimStoreIds()
    {
        return Config.Get().simstoreHardwareIdFromLegacy;
    }

    /** \brief Determine what product a file belongs to. */
    public static string GetProductName(string filename)
    {
        string extension = Path.GetExtension(filename).ToLowerInvariant();
        object cookie;
        string code;
        ICSharpCode.SharpZipLib.Zip.ZipFile zip = null;
        switch (extension)
        {
            case ".scx": // SimStore 3G XML scenario
                break;
            case ".sce": // SimStore 3G file bundle scenario
                try
                {
                    LoadScenarioDirect(filename, false, out cookie, out code, out zip, true); // timestamp, deviceId or GUID may have expired; we just want to get the code
                }
                catch (Exception ex)
                {
                    throw ex; // throw this exception up the call stack
                }
                finally
                {
                    if (zip != null) zip.Close();
                    zip = null;
                }

                // Check the code generator line, e.g. '# Code generator: 4.3.17.0-SimMan3G' or '# Code generator: 3.2.15.0-SimMan'
                Match m = Regex.Match(code, @"^# Code generator:[\s]*(.)\.(.)-SimMan", RegexOptions.Multiline);
                if (m.Success)
                {
                    if (m.Groups[1].ToString() == "4")
                    {
                        return "SimMan3G";
                    }
                    else
                    {
                        return "SimMan";
                    }
                }
                else
                {
                    return null; // Code generator was not found in the script
                }
            case ".scb": // SimBaby
                return "SimBaby";
            case ".sct": // SimNewB
                return "SimNewB";
            case ".sca": // AirwayIntubationSimulator
                return "AlsIa";
            case ".scj": // SimJunior
                return "SimJunior";
            case ".scm": // SimMom
                return "SimMom";
            default: // Unknown, can not return any products
                return null;
        }

        // Decrypt the scenario and try to determine the product it belongs to.
        Result ok = LoadScenarioDirect(filename, false, out cookie, out code, out zip, true); // timestamp, deviceId or GUID may have expired; we just want to get the code

        if (ok != Result.Ok || zip == null) return null;
    
        // SimStore scenario products classification
        ICSharpCode.SharpZipLib.Zip.ZipEntry zipEntry = zip.GetEntry("ScenarioInfo.xml");
        if (zipEntry == null)
        {
            return null; // ScenarioInfo.xml was not found
        }

        string xml;
        using (Stream stream = zip.GetInputStream(zipEntry))
        using (StreamReader srIn = new StreamReader(stream))
        {
            xml = srIn.ReadToEnd();
        }

        Match ma = Regex.Match(xml, "<AA:TargetedManikin>(.*)</AA:TargetedManikin>");
        if (ma.Success)
        {
            string product = ma.Groups[1].ToString();
            if (product == "ALS")
            {
                product = "AlsIa";
            }
            if (product == "SimMomManualDelivery" || product == "SimMomAutomaticDelivery")
            {
                product = "SimMom";
            }
            return product;
        }
        else
        {
            return null; // the targeted manikin was not found in ScenarioInfo.xml
        }
    }

    /* OPERATIONAL INFORMATION */
    /** \brief Extract the scenario info from the scenario.
     * 
     * This method can be used to obtain the scenario title and description. Both are returned in a scenario information
     * object. The Scenario() folder must have been checked for license before calling this scenario, meaning the UnzipScenario()
     * method must have returned Result.Ok for the scenario folder.
     */
    public static List<ScenarioInfo> GetScenarios()
    {
        List<ScenarioInfo> scenarioInfos = new List<ScenarioInfo>();
        try
        {
            Whitelist localWhitelist = new Whitelist();
            localWhitelist.Load();
            localWhitelist.ValidateExistingWhitelist();
            localWhitelist.FindFilesOnDisk();
            scenarioInfos = localWhitelist.GetListOfScenariosFoundOnDisk();
        }
        catch (Exception)
        {
        }

        return scenarioInfos;
    }

    /** \brief Check if the input scenario is a simstore enabled scenario */
    public static bool IsSimStoreScenario(string scenarioFilename)
    {
        switch (Path.GetExtension(scenarioFilename).ToLower())
        {
            case "":
            case ".esce":
            case ".escx":
            case ".patient":
            case ".textpatient":
                return false;
            case ".patientcase":
                bool isLannoro = false;
                try
                {
                    using (FileStream fs = File.OpenRead(scenarioFilename))
                    {
                        isLannoro = isZipFile(fs);
                    }
                }
                catch (Exception e)
                {
                    Log.WriteException(e);
                }
                return isLannoro;
            default:
                return ScenarioContainsSimStoreHeader(scenarioFilename);
        }
    }

    /** \brief Check the header in a scenario, but do not decrypt the file */
    public static Result LoadHeaderDirect(string scenarioFilename, out ScenarioInfo info)
    {
        info = new ScenarioInfo();
        if (!IsSimStoreScenario(scenarioFilename))
        {
            return Result.NotSimStore;
        }

        try
        {
            ScenarioHeader header = Scenario.LoadHeaderDirect(scenarioFilename);
            info.guid = header.guid.ToString();
            info.practice = header.practice;
        }
        catch
        {
            return Result.CorruptedData;
        }
        return Result.Ok;
    }

    /** \brief Load scenario header from an unzipped Scenario. */
    public static Result LoadScenarioInfo(string folder, out ScenarioInfo info)
    {
        info = null;

        try
        {
            Whitelist localWhitelist = new Whitelist();
            localWhitelist.Load();
            localWhitelist.ValidateExistingWhitelist();

            ScenarioHeader header;
            header = LoadHeader(folder);

            Scenario scenario = localWhitelist.GetScenario(header.guid.ToString());
            string scenarioFolder = Config.Get().LannoroScenarioFolder();
            string materialFolder = Config.Get().LannoroMaterialFolder();
            scenario.FindFilesOnDisk(scenarioFolder, materialFolder);
            info = scenario.GetScenarioInfo();
        }
        catch (WhitelistNotFound)
        {
            return Result.WhiteListNotFound;
        }
        catch (FileNotFound)
        {
            return Result.FileNotFound;
        }
        catch (CorruptedData)
        {
            return Result.CorruptedData;
        }
        catch (ValidationError)
        {
            return Result.ValidationError;
        }
        catch (DeviceIDError)
        {
            return Result.DeviceIDError;
        }
        catch (ClockError)
        {
            return Result.ClockError;
        }
        catch (AccessDenied)
        {
            return Result.AccessDenied;
        }
        catch (NoLicense)
        {
            return Result.NoLicense;
        }
        catch
        {
            return Result.Unknown;
        }
        return Result.Ok;
    }

    /** \brief Check of the scenario folder contains a valid scenario. */
    public static Result CheckLicense(string scenarioFilename)
    {
        string productName = null;

        if (!IsSimStoreScenario(scenarioFilename))
        {
            return Result.NotSimStore;
        }
        else
        {
            productName = GetProductName(scenarioFilename);
        }

        try
        {
            ScenarioInfo info;
            if (LoadHeaderDirect(scenarioFilename, out info) != Result.Ok)
            {
                return Result.NotSimStore; // should never happen here
            }

            // If it is a practice scenario, we don't care about any of the licensing since we may load them anytime
            if (info.practice || Config.IsRunningOnServer)
            {
                return Result.Ok;
            }

            try
            {
                if (string.IsNullOrEmpty(productName))
                {
                    throw new NoLicense();
                }

                // A deviceId must have been defined to check the license
                if (!Config.HasDeviceId(productName))
                {
                    throw new NoLicense();
                }

                Whitelist whitelist = new Whitelist(productName);
                whitelist.Load();
                whitelist.ValidateExistingWhitelist();

                // If it is not a valid license in the current product whitelist, we may still have it in SimSW. 
                Scenario scenarioInWhiteList = whitelist.GetScenario(info.guid.ToString());

                // Now we check if it has expired
                if (scenarioInWhiteList.HasExpired())
                {
                    throw new ExpiredError();
                }
            }
            catch (Exception e) // if we reach this code, the product does not have a valid license. check SimSW, SimSW can run all scenarios, even SimStore3G scenarios
            {
                if (e is FileNotFound || e is NoLicense || e is DeviceIDError || e is WhitelistNotFound)
                {
                    if (productName != "SimSW")
                    {
                        Whitelist whitelist = new Whitelist("SimSW");
                        whitelist.Load();
                        whitelist.ValidateExistingWhitelist();

                        Scenario scenarioInWhiteList = whitelist.GetScenario(info.guid.ToString());

                        // Now we check if it has expired
                        if (scenarioInWhiteList.HasExpired())
                        {
                            throw new ExpiredError();
                        }
                    }
                    else // we need to throw the exception we caught above if raised here
                    {
                        throw e; // return the exception to the outer try-catch block
                    }
                }
                else
                {
                    throw e; // return the exception to the outer try-catch block
                }
            }
        }
        catch (WhitelistNotFound) { return Result.WhiteListNotFound; }
        catch (FileNotFound) { return Result.FileNotFound; }
        catch (CorruptedData) { return Result.CorruptedData; }
        catch (ValidationError) { return Result.ValidationError; }
        catch (DeviceIDError) { return Result.DeviceIDError; }
        catch (ClockError) { return Result.ClockError; }
        catch (NoLicense) { return Result.NoLicense; }
        catch (ExpiredError) { return Result.ExpiredError; }
        catch { return Result.Unknown; }
        return Result.Ok;
    }

    /** \brief Unzip the files in a Lannoro scenario package into a temp directory. */
    public static Result UnzipScenario(string scenarioFilename, ref string folder)
    {
        if (!IsSimStoreScenario(scenarioFilename))
        {
            return Result.NotSimStore;
        }

        bool keepFiles = false;
        try
        {
            ScenarioInfo info;
            if (LoadHeaderDirect(scenarioFilename, out info) != Result.Ok)
            {
                return Result.NotSimStore; // should never happen here
            }

            // if this is a practice, run it without any checks. if it is a course, check if it expired first
            if (info.practice || Config.IsRunningOnServer)
            {
                Util.UnzipToTempFolder(scenarioFilename, ref folder);
            }
            else
            {
                Whitelist whitelist = new Whitelist();
                whitelist.Load();
                whitelist.ValidateExistingWhitelist();

                Util.UnzipToTempFolder(scenarioFilename, ref folder); // Unzip here so I don't have to unzip in ScenarioInfoDirect
                keepFiles = true;

                Scenario scenario = whitelist.GetScenario(info.guid.ToString());
                if (scenario.HasExpired())
                {
                    throw new ExpiredError();
                }
                keepFiles = false;
            }
        }
        catch (WhitelistNotFound) { return Result.WhiteListNotFound; }
        catch (FileNotFound) { return Result.FileNotFound; }
        catch (CorruptedData) { return Result.CorruptedData; }
        catch (ValidationError) { return Result.ValidationError; }
        catch (DeviceIDError) { return Result.DeviceIDError; }
        catch (ClockError) { return Result.ClockError; }
        catch (AccessDenied) { return Result.AccessDenied; }
        catch (NoLicense) { return Result.NoLicense; }
        catch (IsLocked) { return Result.IsLocked; }
        catch (ExpiredError) { return Result.ExpiredError; }
        catch (SyncRequired) { return Result.SyncRequired; }
        catch { return Result.Unknown; }
        finally
        {   // Remove temp files if exception occurs.
            if (keepFiles)
            {
                Result r = RemoveScenario(folder);
            }
        }

        return Result.Ok;
    }

    /** \brief Unzip the files in a Lannoro scenario package into a temp directory. */
    public static Result UnzipScenarioSimPad(string scenarioFilename, ref string folder)
    {
        if (!IsSimStoreScenario(scenarioFilename))
        {
            return Result.NotSimStore;
        }

        bool keepFiles = false;
        try
        {
            ScenarioInfo info;
            if (LoadHeaderDirect(scenarioFilename, out info) != Result.Ok)
            {
                return Result.NotSimStore; // should never happen here
            }

            // if this is a practice, run it without any checks. if it is a course, check if it expired first
            if (info.practice || Config.IsRunningOnServer)
            {
                Util.UnzipToTempFolderSimPad(scenarioFilename, ref folder);
            }
            else
            {
                Whitelist whitelist = new Whitelist();
                whitelist.Load();
                whitelist.ValidateExistingWhitelist();

                Util.UnzipToTempFolderSimPad(scenarioFilename, ref folder); // Unzip here so I don't have to unzip in ScenarioInfoDirect
                keepFiles = true;

                Scenario scenario = whitelist.GetScenario(info.guid.ToString());
                if (scenario.HasExpired())
                {
                    throw new ExpiredError();
                }
                keepFiles = false;
            }
        }
        catch (WhitelistNotFound) { return Result.WhiteListNotFound; }
        catch (FileNotFound) { return Result.FileNotFound; }
        catch (CorruptedData) { return Result.CorruptedData; }
        catch (ValidationError) { return Result.ValidationError; }
        catch (DeviceIDError) { return Result.DeviceIDError; }
        catch (ClockError) { return Result.ClockError; }
        catch (AccessDenied) { return Result.AccessDenied; }
        catch (NoLicense) { return Result.NoLicense; }
        catch (IsLocked) { return Result.IsLocked; }
        catch (ExpiredError) { return Result.ExpiredError; }
        catch (SyncRequired) { return Result.SyncRequired; }
        catch { return Result.Unknown; }
        finally
        {   // Remove temp files if exception occurs.
            if (keepFiles)
            {
                Result r = RemoveScenario(folder);
            }
        }

        return Result.Ok;
    }

    /** \brief Load the decrypted scenario script from a checked scenario. If the scenario is protected by forceCheckout, it will
     * be decrypted.
     * If the scenario is tweak enabled, the scenario script in the filebundle will be loaded. To save it back to file, call
     * SaveScenario().
     */
    public static Result LoadScenario(string folder, out byte[] script)
    {
        script = null;

        try
        {
            ScenarioHeader header = LoadHeader(folder);
            script = DecryptScenarioScript(folder, header.guid);
        }
        catch (FileNotFound) { return Result.FileNotFound; }
        catch (CorruptedData) { return Result.CorruptedData; }
        catch { return Result.Unknown; }
        return Result.Ok;
    }

    /** \brief Load header and scenario script directly from the scenario file. */
    public static Result LoadScenarioDirect(string scenarioFilename, bool forEdit, out object cookie, out string script, out ICSharpCode.SharpZipLib.Zip.ZipFile zip, bool overrideWhitelist = false)
    {
        string guidDummy;
        return LoadScenarioDirect(scenarioFilename, forEdit, out cookie, out script, out zip, overrideWhitelist, out guidDummy);
    }

    /** \brief Load header and scenario script directly from the scenario file. */
    public static Result LoadScenarioDirect(string scenarioFilename, bool forEdit, out object cookie, out string script, out ICSharpCode.SharpZipLib.Zip.ZipFile zip, bool overrideWhitelist, out string guid)
    {
        guid = null;
        cookie = null;
        script = "";
        zip = null;
        try
        {
            ScenarioHeader header = Scenario.LoadHeaderDirect(scenarioFilename);

            if (forEdit && !header.tweakable)
            {
                throw new IsLocked();
            }

            if (!header.practice && !overrideWhitelist)
            {
                Whitelist whitelist = new Whitelist();
                whitelist.Load();
                whitelist.ValidateExistingWhitelist();

                // check the expiration date
                Scenario scenario = whitelist.GetScenario(header.guid.ToString());
                if (scenario.HasExpired())
                {
                    throw new ExpiredError();
                }
            }

            script = DecryptScenarioScriptDirect(scenarioFilename, header.guid);
            zip = Util.GetZip(scenarioFilename);
            cookie = header;            
            guid = header.guid.ToString();
        }
        catch (WhitelistNotFound) { return Result.WhiteListNotFound; }
        catch (FileNotFound) { return Result.FileNotFound; }
        catch (CorruptedData) { return Result.CorruptedData; }
        catch (ValidationError) { return Result.ValidationError; }
        catch (DeviceIDError) { return Result.DeviceIDError; }
        catch (ClockError) { return Result.ClockError; }
        catch (AccessDenied) { return Result.AccessDenied; }
        catch (NoLicense) { return Result.NoLicense; }
        catch (IsLocked) { return Result.IsLocked; }
        catch (ExpiredError) { return Result.ExpiredError; }
        catch (SyncRequired) { return Result.SyncRequired; }
        catch { return Result.Unknown; }
        return Result.Ok;
    }

    /** \brief Load comment directly from the scenario file. */
    public static Result LoadCommentDirect(string scenarioFilename, out string comment)
    {
        comment = "";
        try
        {
            comment = Scenario.LoadCommentDirect(scenarioFilename);
        }
        catch { return Result.CorruptedData; }
        return Result.Ok;
    }

    /** \brief Save the scenario script encrypted to a scenario file, and return the output stream. The output stream
     * will contain the scenario encrypted using the password from the clients whitelist.xml.cy8.
     * The cookie returned from LoadScenarioDirect and the scenario file name must be passed so the encrypted file may be written correct.
     * Many fields in the cookie may be of value when doing the output.
     */
    public static Result SaveScenarioDirect(object cookie, string script, string scenarioFilename, out ICSharpCode.SharpZipLib.Zip.ZipOutputStream stream)
    {
        stream = null;
        try
        {
            ScenarioHeader header;
            if (!(cookie is ScenarioHeader))
            {
                throw new CorruptedData();
            }
            else
            {
                header = cookie as ScenarioHeader;
            }
            header.tweaked = true;

            stream = Scenario.Create(scenarioFilename, script, header);
        }
        catch (FileNotFound) { return Result.FileNotFound; }
        catch (CorruptedData) { return Result.CorruptedData; }
        catch (AccessDenied) { return Result.AccessDenied; }
        catch { return Result.Unknown; }
        return Result.Ok;
    }

    /** \brief When a scenario is done, or not to be used anymore, call this method to remove the files from the unzipped directory. */
    public static Result RemoveScenario(string folder)
    {
        try
        {
            Util.RemoveTempFolder(folder);
        }
        catch (AccessDenied) { return Result.AccessDenied; }
        catch { return Result.Unknown; }
        return Result.Ok;
    }

    /** \brief Begin updating allowed scenarios and downloading scenario that you are missing. */
    public static void SyncStart(SyncUpdateCallback updateCallback)
    {
        if (sync != null)
        {
            sync.OnWhitelistUpdated -= sync_OnWhitelistUpdated;
            sync.OnFileDownloaded -= sync_OnFileDownloaded;
            sync.Abort();
        }

        sync = new Sync();
        sync.OnWhitelistUpdated += sync_OnWhitelistUpdated;
        sync.OnFileDownloaded += sync_OnFileDownloaded;
        sync.Start(updateCallback);
    }

    private static void sync_OnFileDownloaded(object sender, FileDownloadEventArg e)
    {
        if (OnFileDownloaded != null)
        {
            OnFileDownloaded(sender, e);
        }
    }

    private static void sync_OnWhitelistUpdated(object sender, WhitelistSyncArgs e)
    {
        if (OnWhitelistUpdated != null)
        {
            OnWhitelistUpdated(sender, e);
        }
    }

    /** \brief Monitor the progress of syncing the scenarios. */
    public static Result SyncTick(out int progress, out string currentFile, out List<string> failedScenarios)
    {
        if (sync == null)
        {
            progress = 0;
            currentFile = "";
            failedScenarios = null;
            return Result.Aborted; // This should be translated to "No sync session started"
        }
        return sync.Tick(out progress, out currentFile, out failedScenarios);
    }

    /** \brief Abort syncing the scenarios at any time. */
    public static void SyncAbort()
    {
        if (sync != null)
        {
            sync.Abort();
            sync = null;
        }
    }

    /** \brief Import file bundle scenarios (.scx) into the library. */
    public static Result ImportScenarios(string file, string folder = "")
    {
        bool updateAvailable = false;

        try
        {
            Util.UnzipToTempFolder(file, ref folder);

            Whitelist localWhitelist = new Whitelist();
            localWhitelist.Load(Path.Combine(folder, "whitelist.xml.cy8"));
            localWhitelist.ValidateNewWhitelist(); // this should also set the product names

            localWhitelist.Save(); // save UI config data to whitelist when importing missing bundle .scx files
            localWhitelist.SaveHiddenData(); // save hidden data to hidden whitelist file also

            // NOTE: This does not work with different operating systems because the scenario folder may not be the same as when the scenario was packed!
            CopyImportScenarios(localWhitelist, folder);
            RemoveScenario(folder);
            localWhitelist.FindFilesOnDisk();
            localWhitelist.LoadScenarioHeaderInfo();
            updateAvailable = localWhitelist.AreThereMissingOrOldScenarios(); // everything was okay, we copied the whitelist and all relevant scenarios
        }
        catch (WhitelistNotFound) { return Result.WhiteListNotFound; }
        catch (AccessDenied) { return Result.AccessDenied; }
        catch (CorruptedData) { return Result.CorruptedData; }
        catch (FileNotFound) { return Result.FileNotFound; }
        catch (UnknownDevice) { return Result.UnknownDevice; }
        catch (ValidationError) { return Result.ValidationError; }
        catch (DeviceIDError) { return Result.DeviceIDError; }
        catch (ExpiredError) { return Result.ExpiredError; }
        catch (SyncRequired) { updateAvailable = true; } // we dont return here, because we need to do a sync as well, if files are missing, or we have updates
        catch (ClockError) { return Result.ClockError; }
        catch { return Result.Unknown; }

        if (updateAvailable) { return Result.SyncRequired; } // if we managed to update the whitelist, but did not have all the scenarioX.zip files, signaling incomplete scenarios, this will be true
        return Result.Ok;
    }

    /** \brief Get the timestamp for the last time the whitelist was synchronized. */
    public static string GetLastSynced()
    {
        string lastSynced = "";
        try
        {
            Whitelist whitelist = new Whitelist();
            if (whitelist.FileExists) // No exception raised if file is missing, so whitelist.timestap will never exist then
            {
                whitelist.Load();
                whitelist.ValidateExistingWhitelist();
                lastSynced = whitelist.timestamp.ToLocalTime().ToString(System.Globalization.CultureInfo.CurrentCulture);
            }
        }
        catch { }
        return lastSynced;
    }

    /** \brief Returns the register URL used by lannoro to register new client */
    public static string RegisterUrl
    {
        get { return Config.RegisterUrl; }
    }

    /** \brief Returns the browse URL used by lannoro to browse for DLLs */
    public static string BrowseUrl
    {
        get { return Config.BrowseUrl; }
    }

    /** \brief Register another log callback to get logging information. All exceptions in Lannoro are logged. */
    public static void RegisterLogWriteCallback(LogWriteCallback callback)
    {
        Log.RegisterLogWriteCallback(callback);
    }

    /** @cond false */
    public static ScenarioHeader LoadHeader(string folder)
    {
        return LoadHeader(folder, "simstore.xml.cy8");
    }

    public static ScenarioHeader LoadHeader(string folder, string simstoreFileName)
    {
        string simstoreFile = Path.Combine(folder, simstoreFileName);
        ScenarioHeader header = new ScenarioHeader();

        try
        {
            using (Stream file = File.OpenRead(simstoreFile))
            using (Crypt crypt = new Crypt(file, Crypt.Direction.Decrypt))
            {
                header.fromXml(new XmlTextReader(crypt));

                if (!crypt.FlushFinal())
                {
                    Log.WriteLine(string.Format("File '{0}' is corrupt.", simstoreFile));
                    throw new CorruptedData();
                }
            }
        }
        catch (CorruptedData)
        {
            throw;
        }
        catch (Exception e)
        {
            Log.WriteException(e, string.Format("Corrupted file: {0}", simstoreFile));
            throw new CorruptedData();
        }

        return header;
    }

    private static bool ScenarioContainsSimStoreHeader(string scenarioFilename)
    {
        try
        {
            using (FileStream fs = File.OpenRead(scenarioFilename))
            {
                if (isZipFile(fs)) // First ensure that this file is a zipped file before using the zip reader.
                {
                    using (ICSharpCode.SharpZipLib.Zip.ZipFile zippedScenarioFile = new ICSharpCode.SharpZipLib.Zip.ZipFile(fs))
                    {
                        zippedScenarioFile.Password = Lannoro.Util.GetZipPassword();
                        zippedScenarioFile.IsStreamOwner = false; // so we will not close the file stream when disposed of

                        foreach (ICSharpCode.SharpZipLib.Zip.ZipEntry item in zippedScenarioFile)
                        {
                            if (item.Name == "simstore.xml.cy8")
                            {
                                // file found, so this is a SimStore scenario/patient bundle file
                                return true;
                            }
                        }
                    }
                }
            }
        }
        catch (Exception e)
        {
            Log.WriteException(e);
        }

        // no simstore.xml.cy8 file has been found
        return false;
    }

    private static bool isZipFile(FileStream stream)
    {
        bool answerIsTrue = false;
        try
        {
            byte[] header = new byte[4]; // read 4 first bytes, all zip files have PK\x3\x4 as the first bytes.
            int readResult = stream.Read(header, 0, 4);
            if (readResult == 4)
            {
                answerIsTrue = header[0] == (byte)'P' && // check that the first 4 bytes are equal to PK\x3\x4
                            header[1] == (byte)'K' &&
                            header[2] == 0x3 &&
                            header[3] == 0x4;
            }
        }
        catch (Exception e)
        {
            Log.WriteException(e);
        }

        return answerIsTrue;
    }

    private static void LoadPatientCaseIds(List<PatientCaseInfo> patientCases)
    {
        for (int i = 0; i < patientCases.Count; i++)
        {
            PatientCaseInfo item = patientCases[i];
            item.id = "";
            try
            {
                using (ICSharpCode.SharpZipLib.Zip.ZipFile zippedPatientCaseFile = new ICSharpCode.SharpZipLib.Zip.ZipFile(item.scenarioFilenameOnDisk))
                {
                    zippedPatientCaseFile.Password = Lannoro.Util.GetZipPassword();
                    zippedPatientCaseFile.IsStreamOwner = false;

                    using (Stream input = Util.FindZipEntry(zippedPatientCaseFile, "patientcase.xml.cy8"))
                    using (Crypt crypt = new Crypt(input, Crypt.Direction.Decrypt))
                    {
                        byte[] guidFromFile = new byte[16];
                        int totalBytesRead = 0;

                        while (totalBytesRead < guidFromFile.Length)
                        {
                            int bytesRead = crypt.Read(guidFromFile, totalBytesRead, guidFromFile.Length - totalBytesRead);
                            if (bytesRead == 0)
                                throw new CorruptedData();
                            totalBytesRead += bytesRead;
                        }

                        if (new Guid(item.guid) != new Guid(guidFromFile))
                        {
                            throw new CorruptedData();
                        }

                        using (XmlTextReader reader = new XmlTextReader(crypt))
                        {
                            while (reader.Read())
                            {
                                if (reader.NodeType == XmlNodeType.Element && reader.Name == "patientcase")
                                {
                                    item.id = reader.GetAttribute("id");
                                }
                            }
                        }

                        if (!crypt.FlushFinal())
                        {
                            Log.WriteLine(string.Format("File '{0}' is corrupt.", item.scenarioFilenameOnDisk));
                            throw new CorruptedData();
                        }
                    }
                }
            }
            catch { }
        }
    }

    private static byte[] DecryptScenarioScript(string folder, Guid guidFromHeader)
    {
        byte[] scriptBuffer = null;
        string encryptedScenarioFilename = folder + "\\scenario.tcl.cy8";

        try
        {
            using (Stream file = File.OpenRead(encryptedScenarioFilename))
            using (Crypt crypt = new Crypt(file, Crypt.Direction.Decrypt))
            {
                byte[] guidFromFile = new byte[16];
                int totalBytesRead = 0;
                int bytesRead;

                while (totalBytesRead < guidFromFile.Length)
                {
                    bytesRead = crypt.Read(guidFromFile, totalBytesRead, guidFromFile.Length - totalBytesRead);
                    if (bytesRead == 0)
                    {
                        Log.WriteLine(string.Format("All bytes in file '{0}' could not be read", encryptedScenarioFilename));
                        throw new CorruptedData();
                    }

                    totalBytesRead += bytesRead;
                }

                if (guidFromHeader != new Guid(guidFromFile))
                {   // Detect corrupted files (75) and (67)
                    Log.WriteLine(string.Format("File '{0}' contains a wrong id compared to the scenario id", encryptedScenarioFilename));
                    throw new CorruptedData();
                }

                byte[] buffer = new byte[32768];
                using (MemoryStream unencryptedStream = new MemoryStream())
                {
                    while (true)
                    {
                        int n = crypt.Read(buffer, 0, buffer.Length);
                        if (n <= 0) break;
                        unencryptedStream.Write(buffer, 0, n);
                    }

                    scriptBuffer = unencryptedStream.ToArray();
                }

                if (!crypt.FlushFinal())
                {
                    Log.WriteLine(string.Format("File '{0}' is corrupt.", encryptedScenarioFilename));
                    throw new CorruptedData();
                }
            }
        }
        catch (CorruptedData)
        {
            throw;
        }
        catch (Exception e)
        {
            Log.WriteException(e);
            throw new CorruptedData();
        }

        return scriptBuffer;
    }

    public static string DecryptScenarioScriptDirect(string scenarioFilename, Guid guidFromHeader)
    {
        bool isScxFile = Path.GetExtension(scenarioFilename).ToLowerInvariant() == ".scx"; // assume that an .scx file is coded using utf-8 and not cp1252
        Encoding encoding = isScxFile ? Encoding.UTF8 : Encoding.GetEncoding(1252);
        StringBuilder scripts = new StringBuilder();

        try
        {
            using (ICSharpCode.SharpZipLib.Zip.ZipFile zippedScenarioFile = new ICSharpCode.SharpZipLib.Zip.ZipFile(scenarioFilename))
            {
                zippedScenarioFile.Password = Lannoro.Util.GetZipPassword();
                using (Stream input = Util.FindZipEntry(zippedScenarioFile, (isScxFile) ? ("Scenario.xml.cy8") : ("scenario.tcl.cy8")))
                using (Crypt crypt = new Crypt(input, Crypt.Direction.Decrypt))
                {
                    byte[] guidFromFile = new byte[16];
                    int totalBytesRead = 0;

                    while (totalBytesRead < guidFromFile.Length)
                    {
                        int bytesRead = crypt.Read(guidFromFile, totalBytesRead, guidFromFile.Length - totalBytesRead);
                        if (bytesRead == 0)
                            throw new CorruptedData();
                        totalBytesRead += bytesRead;
                    }
                    
                    if (guidFromHeader != new Guid(guidFromFile))
                        throw new CorruptedData(); // Detect corrupted files (75) and (67)

                    // It is okay to use different encoding, but be also consistent with using different encoding when scripts are saved
                    byte[] bytes = new byte[256];
                    int count;
                    // The decoder keeps a character that is split between two reads.
                    Decoder decoder = encoding.GetDecoder();
                    char[] chars = new char[encoding.GetMaxCharCount(bytes.Length)];

                    do
                    {
                        count = crypt.Read(bytes, 0, bytes.Length);
                        if (count > 0)
                            scripts.Append(chars, 0, decoder.GetChars(bytes, 0, count, chars, 0));

                    } while (count > 0);

                    if (!crypt.FlushFinal())
                    {
                        Log.WriteLine(string.Format("File '{0}' is corrupt.", scenarioFilename));
                        throw new CorruptedData();
                    }
                }
            }
        }
        catch (CorruptedData)
        {
            throw;
        }
        catch (Exception e)
        {
            Log.WriteException(e);
            throw new CorruptedData();
        }
        return scripts.ToString();
    }

    private static void CopyImportScenarios(Whitelist whitelist, string folder)
    {
        string sourceFile;
        string destFile;

        foreach (Scenario scenario in whitelist.scenarios) // The Scenario objects already have updated filenames to match the clients scenario directory!
        {
            try
            {
                if (scenario.scenarioZipname == "")
                {
                    Log.WriteLine("scenarioZipname was empty");
                    throw new FileNotFound();
                }

                sourceFile = CombineInsideFolder(folder, scenario.scenarioZipname);
                destFile = CombineInsideFolder(Config.Get().LannoroScenarioFolder(), Config.AddGuidToFilename(scenario.scenarioFilename, scenario.guid));
                File.Copy(sourceFile, destFile, true);

                if (scenario.materialFilename != "")
                {
                    if (scenario.materialZipname == "")
                    {
                        Log.WriteLine("materialZipname was empty");
                        throw new FileNotFound();
                    }

                    sourceFile = CombineInsideFolder(folder, scenario.materialZipname);
                    destFile = CombineInsideFolder(Config.Get().LannoroMaterialFolder(), Config.AddGuidToFilename(scenario.materialFilename, scenario.guid));
                    File.Copy(sourceFile, destFile, true);
                }
            }
            catch (Exception e)
            {
                Log.WriteException(e);
            }
        }
    }

    private static string CombineInsideFolder(string baseFolder, string name)
    {
        string root = Path.GetFullPath(string.IsNullOrEmpty(baseFolder) ? "." : baseFolder);
        string combined = Path.GetFullPath(Path.Combine(root, name));
        if (!root.EndsWith(Path.DirectorySeparatorChar.ToString()))
            root += Path.DirectorySeparatorChar;
        if (!combined.StartsWith(root, StringComparison.OrdinalIgnoreCase))
        {
            Log.WriteLine(string.Format("File name '{0}' is outside of folder '{1}'", name, root));
            throw new FileNotFound();
        }
        return combined;
    }
    /** @endcond */
}
} // Lannoro.Client
