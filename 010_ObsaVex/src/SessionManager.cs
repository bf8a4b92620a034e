/*
 * Holds the client's view of one shared simulation session as a lazily created single instance,
 * mirroring session values such as master id, pause and debrief events, simulation ID, license and
 * language as server parameters. ConnectionObtained must run first: it creates those mirrors and
 * hooks their change listeners, and the start methods throw if it has not. Starting or restarting
 * a scenario, patient or debrief follows one path: pause the current simulation, prepare the net
 * client, upload scenario, profile and layout files, set language and flags, then ask
 * NetClientManager to start and record the new simulation ID. Listener callbacks keep local state
 * (manikin type, language, saved time, on-the-fly override) in step with server changes and raise
 * SessionStateUpdated when the master or debrief state changes.
 */
using System;
using NetClientLib;
using NetParamLibCS;
using NetDataLib;
using AVS2;
using LanviviaCommonResources;
using Zalrevel.ManikinCapabilitiesHelper;
using static Zalrevel.ManikinCapabilitiesLib.Enumerations;
using System.IO;
using ManikinCapabilitiesHelperCsNet;
using System.Globalization;
using System.Threading;
using Microsoft.Win32;

namespace ObsaVex
{
    public class SessionManager
    {
        /// <summary>
        /// startScenario casts NetClientManager's integer result straight to this enum, so the
        /// member order (0 to 3) must match the values that call returns.
        /// </summary>
        public enum ScenarioStartResult { Started, FailedToStart, NotAllowedToStart, RequiresHigherVersion }

        /// <summary>
        /// List name under which every mirrored parameter in this class and in UserManager is
        /// created.
        /// </summary>
        public const string ParameterListName = "UT";

        //Events
        public delegate void SessionStateHandler(bool sessionIsOngoing);
        /// <summary>
        /// Static event raised by BroadcastState; subscribers receive the current
        /// ongoingSessionExist result.
        /// </summary>
        public static event SessionStateHandler SessionStateUpdated;

        //The last simulation ID we remember sending to avsXL
        private int mLastSimulationId;
        /// <summary>
        /// Fires SessionStateUpdated only when someone has subscribed, passing the state computed
        /// at the moment of the call.
        /// </summary>
        private void BroadcastState()
        {
            if (SessionStateUpdated != null)
            {
                SessionStateUpdated(ongoingSessionExist());
            }

        }
        private static SessionManager mInstance = null;
        /// <summary>
        /// The server mirror parameters below stay null until ConnectionObtained creates them;
        /// sessionLanguage may stay null if the server has no such parameter.
        /// </summary>
        private ParameterVariableInteger secondsVariable;
        private ParameterDocEventBool mPauseSimulationDoc;
        /// <summary>
        /// Holds the id of the master client; a null or empty value means no session is running.
        /// </summary>
        private ParameterDocValue<string> mMasterExist;
        private ParameterDocValue<string> simulatorCallerID;
        private ParameterDocValue<int> mSimulationID;
        private ParameterDocValue<int> executerVersion;
        private ParameterDocValue<int> manikinTypeAsInt;
        private ParameterDocValue<int> isOnTheFly;
        /// <summary>
        /// Integer form of LicenseType, written from the local license by ApplySessionLicense and
        /// parsed back by SessionLicense.
        /// </summary>
        private ParameterDocValue<int> sessionLicense;
        private ParameterDocEventBool debriefState;
        private ParameterDocValue<string> sessionLanguage;

        //True when starting a new session when waiting for the server to respond with you as the master
        private bool mIsStartingNewSession;
        //Post-Start
        public string mSelectedScenarioAtLogin;

        /// <summary>
        /// Empty for on-the-fly scenarios and patient sessions; otherwise the rooted path of the
        /// scenario last started.
        /// </summary>
        private string CurrentScenarioPath = "";
        /// <summary>
        /// Cleared by startScenario and set by the patient upload only when the user action file
        /// exists locally.
        /// </summary>
        private string CurrentUserActionPath = "";

        public string GetCurrentScenarioPath() { return CurrentScenarioPath; }
        public string GetCurrentUserActionPath() { return CurrentUserActionPath; }

        /// <summary>
        /// Simulation seconds of the last save that succeeded; RevertToLastSessionSavedTime
        /// restores sessionSavedTime from it.
        /// </summary>
        int lastSessionSavedTime;
        /// <summary>
        /// Simulation seconds captured when a save begins; reset to 0 whenever the server reports a
        /// new simulation ID.
        /// </summary>
        int sessionSavedTime;
        public int SessionSavedTime { get { return sessionSavedTime; } }

        /// <summary>
        /// Null until ConnectingToVirtualManikin is called; IsVirtualManikin treats that unknown
        /// state as virtual.
        /// </summary>
        private bool? isVirtualManikin = null;
        public bool IsVirtualManikin
        {
            get
            {
                if (isVirtualManikin.HasValue == false)
                {
                    return true;
                }
                else
                {
                    return isVirtualManikin.Value;
                }
            }
        }
        public void ConnectingToVirtualManikin(bool isVirtual)
        {
            isVirtualManikin = isVirtual;
        }

        /// <summary>
        /// Undefined from construction until manikinTypeChanged first runs at the end of
        /// ConnectionObtained.
        /// </summary>
        private ManikinNameEnum manikinType;
        public ManikinNameEnum ManikinType
        {
            get
            {
                return manikinType;
            }
        }

        /// <summary>
        /// License chosen locally through SetSessionLicense; it reaches the server only when
        /// ApplySessionLicense runs after a start or restart.
        /// </summary>
        LicenseType overwriteSessionLicense;

        /// <summary>
        /// Local override for IsOnTheFly; cleared whenever the server changes its on-the-fly value.
        /// </summary>
        private bool? overrideIsOnTheFly = null;

        private SessionManager()
        {
            manikinType = ManikinNameEnum.Undefined;
        }

        /// <summary>
        /// Creates the single instance on the first call and returns that same instance afterward.
        /// </summary>
        public static SessionManager get()
        {
            if (mInstance == null)
            {
                mInstance = new SessionManager();
            }
            return mInstance;
        }

        public void SetSessionLicense(LicenseType overwriteSessionLicense)
        {
            this.overwriteSessionLicense = overwriteSessionLicense;
        }

        public LicenseType GetLocalSessionLicense()
        {
            return overwriteSessionLicense;
        }

        /// <summary>
        /// Called after startScenario reports Started and after startPatient, restartScenario and
        /// restartPatient; restartDebrief does not call it.
        /// </summary>
        private void ApplySessionLicense()
        {
            sessionLicense.paramValue = (int)overwriteSessionLicense;
        }

        public LicenseType SessionLicense
        {
            get
            {
                LicenseType retVal;

                // Converts the mirrored integer through its decimal text into LicenseType; None is
                // returned only when that parse fails.
                if (Enum.TryParse<LicenseType>(sessionLicense.paramValue.ToString(), out retVal))
                    return retVal;
                else
                    return LicenseType.None;
            }
        }

        public event Action<LicenseType> SessionLicenseChanged;
        /// <summary>
        /// Forwards the freshly parsed license to SessionLicenseChanged subscribers whenever the
        /// server value changes.
        /// </summary>
        private void SessionLicenseChangedHandler(object sender, EventArgs args)
        {
            if (SessionLicenseChanged != null)
                SessionLicenseChanged(SessionLicense);

        }

        /// <summary>
        /// Creates every server mirror this class reads and hooks their listeners; the start,
        /// restart and session query methods dereference these mirrors, so this must run before
        /// them.
        /// </summary>
        public void ConnectionObtained(INetClient initializedNetClient)
        {
            ParameterMaker pMaker = ParameterMaker.sGet();
            manikinTypeAsInt = (ParameterDocValue<int>)pMaker.createServerMirrorParameter(ParameterListName, "ManikinTypeAsInt", ParameterType.DOC, SendBehavior.SendAllChanges);
            manikinTypeAsInt.AddValueListener(manikinTypeChanged);

            mPauseSimulationDoc = (ParameterDocEventBool)pMaker.createServerMirrorParameter(ParameterListName, "Pause Simulation", ParameterType.DOC, SendBehavior.SendAllChanges);

            mMasterExist = (ParameterDocValue<string>)pMaker.createServerMirrorParameter(ParameterListName, "LANVIVIA_masterId", ParameterType.DOC, SendBehavior.SendAllChanges);

            mMasterExist.AddValueListener(masterChanged);

            isOnTheFly = (ParameterDocValue<int>)pMaker.createServerMirrorParameter(ParameterListName, "LANVIVIA_IsOnTheFly", ParameterType.DOC, SendBehavior.SendAllChanges);
            isOnTheFly.AddValueListener(IsOnTheFlyChanged);

            secondsVariable = (ParameterVariableInteger)pMaker.createServerMirrorParameter(ParameterListName, "seconds", ParameterType.MODEL, SendBehavior.SendAllChanges);
            mSimulationID = (ParameterDocValue<int>)pMaker.createServerMirrorParameter(ParameterListName, "simulationID", ParameterType.DOC, SendBehavior.SendAllChanges);
            mSimulationID.AddValueListener(simulationIdChanged);
            // Seeds the remembered simulation ID from the net client; a 0 here is logged as a
            // warning by getCurrentSimulationID.
            mLastSimulationId = this.getCurrentSimulationID();

            executerVersion = (ParameterDocValue<int>)pMaker.createServerMirrorParameter(ParameterListName, "UMA ExecuterVersion", ParameterType.DOC, SendBehavior.SendAllChanges);

            sessionLicense = (ParameterDocValue<int>)pMaker.createServerMirrorParameter(ParameterListName, "slc", ParameterType.DOC, SendBehavior.SendAllChanges);
            sessionLicense.AddValueListener(SessionLicenseChangedHandler);

            debriefState = (ParameterDocEventBool)pMaker.createServerMirrorParameter(ParameterListName, "Go to Debriefing", ParameterType.DOC, SendBehavior.SendAllChanges);
            debriefState.AddValueListener(debriefStateChanged);

            try
            {
                sessionLanguage = (ParameterDocValue<string>)pMaker.createServerMirrorParameter(ParameterListName, "SessionLanguage", ParameterType.DOC, SendBehavior.SendAllChanges);
                sessionLanguage.AddValueListener(onServerSessionLanguageChanged);

            }
            catch (Exception)
            {
                //avs's net parameter don't contain SessionLanguage - probably a new debrief session, so we just ignore it since FolderManager.get().SessionLanguage is a good default
            }
            // Runs the manikin handler once directly so manikinType and the folder setup reflect
            // the current server value without waiting for a change.
            manikinTypeChanged(null, null);

            MasterManager.get();
        }

        /// <summary>
        /// True only when a non-empty master id is set and the debrief event is false; before
        /// ConnectionObtained or with a null id it returns false. For example master id "A1" with
        /// debrief off gives true, the same id during debrief gives false.
        /// </summary>
        public bool ongoingSessionExist()
        {
            if (mMasterExist == null || mMasterExist.paramValue == null) { return false; }
            return (!debriefState.paramValue && mMasterExist.paramValue.Length != 0);
        }


        public string GetSessionLanguageOnServer()
        {
            return sessionLanguage.paramValue;
        }
        /// <summary>
        /// Compares this client's own master id with the mirrored one; a null mirrored value gives
        /// false because string.Equals(null) is false.
        /// </summary>
        public bool isMasterClient()
        {
            string ownId = MasterManager.getOwnMasterId();
            return ownId.Equals(mMasterExist.paramValue);
        }

        public int ExecuterVersion
        {
            get
            {
                return executerVersion.paramValue;
            }
        }

        /// <summary>
        /// True from a successful start request until the server's master id next changes, when
        /// masterChanged clears it.
        /// </summary>
        public bool isBecomingMasterClient()
        {
            return mIsStartingNewSession;
        }

        void IsOnTheFlyChanged(object sender, EventArgs args)
        {
            //Whenever the server changes our value for OnTheFly the value is no longer overridden
            overrideIsOnTheFly = null;
        }

        /// <summary>
        /// A local override wins; otherwise the server value counts as on-the-fly when it is 1 or
        /// 101, while this class itself writes only 101 or 0.
        /// </summary>
        public bool IsOnTheFly
        {
            get
            {
                if (overrideIsOnTheFly.HasValue)
                    return overrideIsOnTheFly.Value;
                else
                    return isOnTheFly.paramValue == 1
                        || isOnTheFly.paramValue == 101;
            }

            set
            {
                overrideIsOnTheFly = value;
            }
        }

        /// <summary>
        /// Throws before ConnectionObtained, and returns FailedToStart with no side effects when
        /// the server connection is down.
        /// </summary>
        public ScenarioStartResult startScenario(string scenario, bool isOnTheFly)
        {
            if (mPauseSimulationDoc == null) { throw new Exception("Must be connected to start a scenario!"); }
            if (!NetClientManager.sGet().isServerConnectionOk()) { return ScenarioStartResult.FailedToStart; }

            // Pauses the running simulation and resets the net client before any file is uploaded
            // for the new session.
            mPauseSimulationDoc.TriggerEvent(null, null);
            NetClientManager.sGet().prepareForNewSession();
            //we might receive a scenario name
            if (!Path.IsPathRooted(scenario))
            {
                // A bare name such as "Cardiac.sce" becomes a path under the local scenario
                // directory, so the copy steps below receive a full path.
                scenario = Path.Combine(FolderManager.get().getLocalScenarioDirectory(null), scenario);
            }

            // On-the-fly scenarios keep no scenario path; the user action path is cleared in
            // either case.
            if (isOnTheFly)
                CurrentScenarioPath = "";
            else
                CurrentScenarioPath = scenario;
            CurrentUserActionPath = "";

            // The server start call gets only the file name, while the uploads use the full local
            // path.
            string serverScenarioName2 = Path.GetFileName(scenario);
            // The scenario goes to the server and to a local PendingSessionFiles folder, then the
            // running profile and layouts are uploaded with no merge files.
            copyScenarioToServer(scenario);
            copyScenarioToTemp(scenario);
            copyProfileToServer("");
            // Language and the on-the-fly flag (101 or 0) are set before the start request is
            // sent.
            if (sessionLanguage != null)
                this.sessionLanguage.paramValue = SessionResources.Get().GetSessionLanguage().Name;
            this.isOnTheFly.paramValue = isOnTheFly ? 101 : 0;
            ScenarioStartResult res = (ScenarioStartResult)NetClientManager.sGet().startScenario(serverScenarioName2, UserManager.get().localUserId, 
                ProfileManager.get().RunningProfile, MasterManager.getOwnMasterId());

            if (res == ScenarioStartResult.Started)
            {
                // Marks this client as becoming master until masterChanged sees the server's
                // master id change, then records the new ID and pushes the local license.
                mIsStartingNewSession = true;
                mLastSimulationId = this.getCurrentSimulationID();

                ApplySessionLicense();

                return ScenarioStartResult.Started;
            }
            else
            {
                // Other results are returned unchanged without setting the starting flag,
                // simulation ID or license, although the uploads and flags above have already
                // happened.
                return res;
            }
        }

        /// <summary>
        /// Reads IsOnTheFly, including any local override, and writes it back as 101 or 0 before
        /// the restart request; only the profile is uploaded again, not the scenario.
        /// </summary>
        public void restartScenario()
        {
            bool isOnTheFly = this.IsOnTheFly; ;
            copyProfileToServer("");
            this.isOnTheFly.paramValue = isOnTheFly ? 101 : 0;
            NetClientManager.sGet().restartScenario(UserManager.get().localUserId, MasterManager.getOwnMasterId());
            mLastSimulationId = this.getCurrentSimulationID();
            ApplySessionLicense();
        }

        /// <summary>
        /// Set by copyScenarioToServer to the full local path before the upload, whatever the
        /// upload result.
        /// </summary>
        private string _scenarioFilePath = "";
        public string ScenarioFilePath
        {
            get
            {
                return _scenarioFilePath;
            }
        }

        /// <summary>
        /// Uploads to the server-relative form of the local path and returns the upload's result.
        /// </summary>
        private bool copyScenarioToServer(string scenario)
        {
            _scenarioFilePath = scenario;
            string localScenarioFolder = FolderManager.get().getLocalScenarioDirectory(null);
            string remoteScenarioPath = FolderManager.get().makeRelativeServerPath(scenario);

            return NetClientManager.sGet().uploadFileAndWait(scenario, remoteScenarioPath);
        }

        /// <summary>
        /// Copies into a PendingSessionFiles folder under the temp folder with the same file name,
        /// overwriting; returns false only for IOException, so other exceptions such as
        /// UnauthorizedAccessException propagate.
        /// </summary>
        private bool copyScenarioToTemp(string scenario)
        {
            string tempDir = Path.Combine(FolderManager.get().GetSafeTempFolder(), "PendingSessionFiles");
            try
            {
                if (!Directory.Exists(tempDir))
                    Directory.CreateDirectory(tempDir);
                string localFilePath = Path.Combine(tempDir, Path.GetFileName(scenario));
                //Copy even if destination file already exists.
                File.Copy(scenario, localFilePath, true);

            }
            catch (IOException)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Uploads the handler file to its server-relative path and returns the upload's result.
        /// </summary>
        private bool copyHandlerToServer(string handler)
        {
            string localHandlerFolder = FolderManager.get().getLocalUserHandlerDirectory();
            string remoteHandlerPath = FolderManager.get().makeRelativeServerPath(handler);
            return NetClientManager.sGet().uploadFileAndWait(handler, remoteHandlerPath);
        }


        /// <summary>
        /// mergeProfileFileNames is a semicolon-separated list of file names in the local profile
        /// folder; if that folder is missing nothing is uploaded, not even the layouts.
        /// </summary>
        private void copyProfileToServer(string mergeProfileFileNames)
        {
            ProfileManager.get().GetDefaultProfile();

            string localProfileFolder = FolderManager.get().getLocalProfileDirectory();
            if (Directory.Exists(localProfileFolder))
            {

                //The running profile
                if (ProfileManager.get().FileExists(ProfileManager.get().RunningProfile))
                {
                    // The running profile is uploaded only when ProfileManager reports that it
                    // exists.
                    string profileFile = ProfileManager.get().RunningProfileWithPath;
                    string serverFilePath = FolderManager.get().makeRelativeServerPath(profileFile);
                    NetClientManager.sGet().uploadFileAndWait(profileFile, serverFilePath);
                }

                //if running online, upload all scenario layouts to the server
                copyLayoutsToServer(FolderManager.get().getLocalMonitorFileDirectory());

                //Merge files
                {
                    string mergeFileNames = mergeProfileFileNames;
                    // For example "a.prf;;b.prf" splits into "a.prf", "" and "b.prf"; the empty
                    // entry is skipped and each other file is uploaded only if it exists. An empty
                    // argument yields one empty entry, so nothing is merged.
                    string[] names = mergeFileNames.Split(';');
                    foreach (string filename in names)
                    {
                        if (filename == "")
                            continue;
                        string mergeProfile = localProfileFolder + Path.DirectorySeparatorChar + filename;
                        if (File.Exists(mergeProfile))
                        {
                            string serverFilePath = FolderManager.get().makeRelativeServerPath(mergeProfile);
                            NetClientManager.sGet().uploadFileAndWait(mergeProfile, serverFilePath);
                        }
                    }

                }
            }
        }

        /// <summary>
        /// Uploads each *.monlt file directly inside localDir, not in subfolders;
        /// Directory.GetFiles throws DirectoryNotFoundException if localDir is missing.
        /// </summary>
        public void copyLayoutsToServer(string localDir)
        {
            foreach (string monDescrFile in Directory.GetFiles(localDir, "*.monlt"))
            {
                string serverFilePath = FolderManager.get().makeRelativeServerPath(monDescrFile);
                NetClientManager.sGet().uploadFileAndWait(monDescrFile, serverFilePath);
            }
        }
        /// <summary>
        /// Throws before ConnectionObtained; otherwise pauses, prepares, uploads the profile with
        /// merge files and the patient's user action file and picture, sets the language from
        /// Translator.SpecificLocale, then starts the patient and returns true.
        /// </summary>
        public bool startPatient(string patientId, string useractionFileName, string mergeProfileFileNames)
        {
            if (mPauseSimulationDoc == null) { throw new Exception("Must be connected to start a patient!"); }

            mPauseSimulationDoc.TriggerEvent(null, null);
            NetClientManager.sGet().prepareForNewSession();

            copyProfileToServer(mergeProfileFileNames);
            copyUseractionFileAndPictureToServer(useractionFileName);

            if (sessionLanguage != null)
                sessionLanguage.paramValue = new CultureInfo(LanviviaCommonResources.Translator.SpecificLocale).Name;

            NetClientManager.sGet().startPatient(patientId, ProfileManager.get().RunningProfile, MasterManager.getOwnMasterId());

            // Patient sessions have no scenario path; the starting flag, simulation ID and license
            // are then set as in startScenario.
            this.CurrentScenarioPath = "";
            mIsStartingNewSession = true;
            mLastSimulationId = this.getCurrentSimulationID();
            ApplySessionLicense();

            return true;
        }

        /// <summary>
        /// Uploads only the profile before asking the server to restart, then refreshes the
        /// simulation ID and license.
        /// </summary>
        public void restartPatient()
        {
            copyProfileToServer("");

            NetClientManager.sGet().restartPatient(MasterManager.getOwnMasterId());
            mLastSimulationId = this.getCurrentSimulationID();
            ApplySessionLicense();
        }

        /// <summary>
        /// Looks for name in the user patients directory; if present it is uploaded and its full
        /// local path is recorded as CurrentUserActionPath.
        /// </summary>
        private void copyUseractionFileAndPictureToServer(string name)
        {
            string localUserActionPath = FolderManager.get().getUserPatientsDirectory();

            string localUserActionFileName = "";
            if (File.Exists(localUserActionPath + Path.DirectorySeparatorChar + name))
            {
                localUserActionFileName = name;
            }

            if (localUserActionFileName != "")
            {
                string localFilePath = Path.Combine(localUserActionPath, localUserActionFileName);
                // The server path is built from the bare file name, not the full local path.
                string serverFilePath = FolderManager.get().makeRelativeServerPath(localUserActionFileName);
                NetClientManager.sGet().uploadFileAndWait(localFilePath, serverFilePath);
                this.CurrentUserActionPath = localFilePath;
            }

            //Copy jpg too if it exists
            string jpgName = Path.GetFileNameWithoutExtension(name) + ".jpg";

            // A picture with the same base name, for example "case1.xml" giving "case1.jpg", is
            // uploaded when present, whether or not the user action file existed.
            string localUserPictureFileName = "";
            if (File.Exists(localUserActionPath + Path.DirectorySeparatorChar + jpgName))
            {
                localUserPictureFileName = jpgName;
            }

            if (localUserPictureFileName != "")
            {
                string localPictureFilePath = Path.Combine(localUserActionPath, localUserPictureFileName);
                string serverPictureFilePath = FolderManager.get().makeRelativeServerPath(localUserPictureFileName);
                NetClientManager.sGet().uploadFileAndWait(localPictureFilePath, serverPictureFilePath);
            }
        }
        /// <summary>
        /// Uploads the debrief file into the server's restarted folder under its own name and asks
        /// the server to restart it from restartTime; returns true once those steps run.
        /// </summary>
        public bool restartDebrief(string debriefFile, int restartTime)
        {
            copyProfileToServer("");

            if (mPauseSimulationDoc == null) { throw new Exception("Must be connected to start a scenario!"); }

            mPauseSimulationDoc.TriggerEvent(null, null);
            NetClientManager.sGet().prepareForNewSession();

            //The executer can't upload directly to the server since this causes a deadlock, instead we store it in the common/restarted folder and upload it here
            string restartedFolder = FolderManager.get().getServerRelativeRestartedFolder();
            string remoteRestartedFile = Path.Combine(restartedFolder, Path.GetFileName(debriefFile));
            NetClientManager.sGet().uploadFileAndWait(debriefFile, remoteRestartedFile);
            copyProfileToServer("");

            if (sessionLanguage != null)
                this.sessionLanguage.paramValue = SessionResources.Get().GetSessionLanguage().Name;

            //Time to to memory update, before we call server gc the simualtion 
            Thread.Sleep(0);

            // The server receives only the file name, the same name used for the restarted-folder
            // upload above.
            string serverDebriefFileName = Path.GetFileName(debriefFile);

            NetClientManager.sGet().restartDebrief(serverDebriefFileName, UserManager.get().localUserId, ProfileManager.get().RunningProfile, MasterManager.getOwnMasterId(), restartTime);

            mIsStartingNewSession = true;
            mLastSimulationId = this.getCurrentSimulationID();

            return true;
        }
        /// <summary>
        /// Returns the server "seconds" model value, or 0 before ConnectionObtained has created the
        /// mirror.
        /// </summary>
        public int getSimulationTime()
        {
            if (this.secondsVariable != null)
            {
                return this.secondsVariable.paramValue;
            }
            else
            {
                return 0;
            }
        }
        /// <summary>
        /// Captures the current simulation time as the save point without touching
        /// lastSessionSavedTime.
        /// </summary>
        public void savingSession()
        {
            sessionSavedTime = getSimulationTime();
        }

        public int getLastStartedSimulationID()
        {
            return mLastSimulationId;
        }

        //This method is to be called after the simulation *successfully* has been saved, WILL remember the saved-time as the last (current) time, whereas savingSession() will set the current time, but NOT remember the time saved
        public void UpdateSavedSessionTime()
        {
            // Example: a save started at 120 s succeeds while the simulation is at 125 s, so
            // lastSessionSavedTime becomes 120 and sessionSavedTime is re-read as 125.
            lastSessionSavedTime = sessionSavedTime;
            savingSession();
        }

        /// <summary>
        /// After a failed save, restores sessionSavedTime to the last successful save time, for
        /// example back to 120 from the attempted value.
        /// </summary>
        public void RevertToLastSessionSavedTime()
        {
            sessionSavedTime = lastSessionSavedTime;
        }

        /// <summary>
        /// Asks the net client for the ID; 0 is logged locally as a warning but still returned.
        /// </summary>
        public int getCurrentSimulationID()
        {
            int retVal = NetClientManager.sGet().getSimulationID();
            if (retVal == 0)
            {
                ClientWarningManager.get().addDataToLocalLog("SessionManager::getCurrentSimulationID() Warning, simulation ID 0 received.");
            }
            return retVal;
        }

        /// <summary>
        /// Maps the mirrored integer to ManikinNameEnum, collects the capability model's Infant and
        /// Child group members as strings, and passes all three to FolderManager; also run directly
        /// with null arguments at the end of ConnectionObtained.
        /// </summary>
        private void manikinTypeChanged(object sender, EventArgs args)
        {
            manikinType = ManikinTypeManager.GetManikinTypeFromInt(manikinTypeAsInt.paramValue);

            System.Collections.Generic.List<string> infantGroup = new System.Collections.Generic.List<string>();
            foreach (var gm in ManikinCapabilitiesModel.get().GetGroup("Infant"))
            {
                infantGroup.Add(gm.ToString());
            }

            System.Collections.Generic.List<string> childGroup = new System.Collections.Generic.List<string>();
            foreach (var gm in ManikinCapabilitiesModel.get().GetGroup("Child"))
            {
                childGroup.Add(gm.ToString());
            }

            FolderManager.get().ManikinTypeChanged(manikinType.ToString(), infantGroup, childGroup);
        }

        /// <summary>
        /// Creates the caller-id mirror only on the first call, later calls do nothing; the current
        /// value goes to Client at once and again on every server change.
        /// </summary>
        public void EnableSimulatorCallerID()
        {
            if (simulatorCallerID == null)
            {
                simulatorCallerID = (ParameterDocValue<string>)ParameterMaker.sGet().createServerMirrorParameter(ParameterListName, "LANVIVIA_AVS2CallerID", ParameterType.DOC, SendBehavior.SendAllChanges);
                simulatorCallerID.AddValueListener(simulatorCallerID_Changed);

                Client.SetCallerID(simulatorCallerID.paramValue);
            }
        }

        /// <summary>
        /// Empty text maps to Guid.Empty; any other value goes to the Guid constructor, which
        /// throws FormatException when malformed. Needs EnableSimulatorCallerID to have run first.
        /// </summary>
        public Guid GetSimulatorCallerID()
        {
            return simulatorCallerID.paramValue != "" ? new Guid(simulatorCallerID.paramValue) : Guid.Empty;
        }

        /// <summary>
        /// Any server change of the master id ends the becoming-master phase before subscribers
        /// hear the new state.
        /// </summary>
        private void masterChanged(object sender, EventArgs args)
        {
            mIsStartingNewSession = false;
            BroadcastState();
        }

        /// <summary>
        /// Entering or leaving debrief changes ongoingSessionExist, so the state is broadcast
        /// again.
        /// </summary>
        private void debriefStateChanged(object sender, EventArgs args)
        {
            BroadcastState();
        }

        /// <summary>
        /// Applies the server's culture name to session resources and its two-letter code to
        /// FolderManager, for example "de-DE" giving "de"; an unknown culture name makes
        /// CultureInfo throw.
        /// </summary>
        private void onServerSessionLanguageChanged(object sender, EventArgs args)
        {
            SessionResources.Get().SetSessionLanguage(new CultureInfo(GetSessionLanguageOnServer()));
            FolderManager.get().SetSessionLanguage(new CultureInfo(GetSessionLanguageOnServer()).TwoLetterISOLanguageName);
        }

        /// <summary>
        /// A new simulation becomes the remembered ID and its save point starts from 0.
        /// </summary>
        private void simulationIdChanged(object sender, EventArgs args)
        {
            mLastSimulationId = mSimulationID.paramValue;
            sessionSavedTime = 0;
        }

        private void simulatorCallerID_Changed(object sender, EventArgs args)
        {
            Client.SetCallerID(simulatorCallerID.paramValue);
        }

        /// <summary>
        /// Loads scenario resources only if the unpacked scenario folder exists; the response and
        /// event value units are set in every case.
        /// </summary>
        public void loadScenarioResources()
        {
            string localScenarioFolder = FolderManager.get().GetUnpackedScenarioFolder();
            if (Directory.Exists(localScenarioFolder))
            {
                SessionResources.Get().LoadScenarioResourcesFromDir(localScenarioFolder);
            }

            SessionResources.Get().SetResponseValueUnits(ManikinCapabilitiesModel.get().GetResponseValueUnits());
            SessionResources.Get().SetEventValueUnits(EventLibraryManager.Get().GetEventValueUnits());

        }
    }

}
