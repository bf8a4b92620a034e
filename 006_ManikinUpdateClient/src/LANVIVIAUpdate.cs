/*
 * Reads the software versions of the manikin's boards over a remoting connection and then installs
 * newer images on them, reporting everything through PropertyChanged notifications that a
 * listening form reacts to. Connect must run first, because every other call goes through
 * remClient. getVersionText builds m_FileControlList and isModuleToBeupdated, and RunUpdate reads
 * both, so the version query must come before an update. During an update the per-module updater
 * objects raise their own progress events; update_PropertyChanged re-raises them under the same
 * names, and the listener reads the matching get… property. Reboots unregister the channel, wait
 * for the manikin to reappear in discovery, reconnect through Connect and release the waiting
 * thread through m_rebootCompleted. Abort may be called from another thread: it sets the volatile
 * _ShutDown flag, which the long loops check between modules.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Net;
using System.Net.Sockets;
using System.IO;
using System.ComponentModel;
using System.Windows.Forms;
using System.Management;
using System.Threading;
using UpdateService;

using System.Configuration;
using sysWinF = System.Windows.Forms;

namespace ManikinUpdateClient
{
    /// <summary>
    /// Notifications are raised synchronously on whichever thread runs the method, so a form that
    /// handles them must marshal to its own UI thread itself.
    /// </summary>
    public class LANVIVIAUpdate : INotifyPropertyChanged
    {
        #region Member Variables

        /// <summary>
        /// Set to true once RunUpdate has passed the .NET check and any pre-update reboot; nothing
        /// here sets it back to false.
        /// </summary>
        private bool updateStarted = false;
        /// <summary>
        /// Only Abort sets this, and nothing clears it, so once a session is aborted the version
        /// query and the update loop stop at their next check.
        /// </summary>
        private volatile bool _ShutDown = false;
		/// <summary>
		/// Set to null when Connect fails and replaced by Connect after each reboot; RunUpdate
		/// passes it by ref so an updater can swap the instance.
		/// </summary>
		private RemotingClient remClient;
        /// <summary>
        /// Used twice: to pick this manikin out of the discovery list after a reboot, and as the
        /// host name in the WMI query in IsDotNet4Installed.
        /// </summary>
        private string m_rebootManikinName;
        /// <summary>
        /// Created anew by each WaitForRebootMessage and signalled by getManikins_PropertyChanged
        /// once the manikin has been found again.
        /// </summary>
        private AutoResetEvent m_rebootCompleted;
		
		/// <summary>
		/// When this is null, PreWaitForRebootMessage shows no wait window.
		/// </summary>
		public sysWinF.Form callingForm;
        /// <summary>
        /// Collects one summary block per module during RunUpdate; the listener reads it through
        /// getEndMessage after a "getEndMessage" notification.
        /// </summary>
        StringBuilder m_EndMessage = new StringBuilder();
        /// <summary>
        /// Holds only the exception text from UpdateHex runs; saveExceptionsToFile writes it out
        /// when the update finishes.
        /// </summary>
        StringBuilder m_ExceptionMessages = new StringBuilder();
        // For UpdateModuleBase //
        int m_ModuleProgressCompleted;
        int m_ModuleProgressMax;
        int m_TotalProgressCompleted;
        int m_TotalProgressMax;
        string m_ProgressText;
        /// <summary>
        /// Row layout: [0] display name, [1] installed version, [2] available image version, [3]
        /// Yes/No for update. getVersionText publishes the same array each time, so a listener must
        /// copy the values before the next row overwrites them.
        /// </summary>
        string[] m_VersionRow;
        /// <summary>
        /// Sets the order of the version query and of the update loop. Its length (9) is the base
        /// value of the total progress bar.
        /// </summary>
        string[] ModuleList = new string[] { "Headboard", "Legboard", "DrugEvent", "ValveControl", "Compressorboard", "Pulseboard", "FileSystem", "Baseboard", "SOM" };
        IPAddress m_ServerIP;
        /// <summary>
        /// Becomes false when the baseboard reports programming mode or no connection; nothing here
        /// sets it back to true, so later queries skip every board except SOM.
        /// </summary>
        bool m_BaseboardAppRunning = true;
        /// <summary>
        /// Rebuilt by every getVersionText call. Modules that answered "N/A", or that were dropped
        /// as legacy boards, may have no key here.
        /// </summary>
        SortedList<string, bool> isModuleToBeupdated;
        /// <summary>
        /// Holds one Filecontrol per module. Entries are created once and kept, but each version
        /// query reloads their image information from "imagefiles".
        /// </summary>
        SortedList<string, Filecontrol> m_FileControlList = new SortedList<string, Filecontrol>();
        /// <summary>
        /// Set when SOM or .NET needs new software. RunUpdate uses it to decide on a reboot before
        /// updating when EWF is active.
        /// </summary>
        bool m_RebootRequired = false;
        bool m_Forceupdates = false;
        bool m_SOMUpdateSuccess = false;
        bool m_DotNet4Updated = false;
        private String m_SOMImageVersion = "";


        /// <summary>
        /// Modules left out of the update: those that answered "N/A" or were judged legacy boards.
        /// getVersionText clears and refills it on each call.
        /// </summary>
        protected List<string> moduleToIgnore = new List<string>();

        #endregion

        #region Construction and Events

        /// <summary>
        /// Leaves callingForm null, so reboots run without a wait window.
        /// </summary>
        public LANVIVIAUpdate()
        {
        }

        public LANVIVIAUpdate(sysWinF.Form aForm)
        {
            callingForm = aForm;
        }


        /// <summary>
        /// Some property names raised here are message tags with no matching property, such as
        /// "clearVersionRows", "newVersionRow" and "endVersionQuery".
        /// </summary>
        private void NotifyPropertyChanged(String info)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }
        /// <summary>
        /// True only after an UpdateSOM run whose updater reported success; never reset here.
        /// </summary>
        public bool getSOMUpdateSuccess
        {
            get { return m_SOMUpdateSuccess; }
        }
        /// <summary>
        /// When true, RunUpdate updates every module whatever the version comparison said, and may
        /// continue without .NET 4 after the user confirms.
        /// </summary>
        public bool forceUpdates
        {
            get { return m_Forceupdates; }
            set { m_Forceupdates = value; }
        }
        public bool RebootRequired
        {
            get { return m_RebootRequired; }
            set { m_RebootRequired = value; }
        }
		#endregion

        #region EstablishConnection

        /// <summary>
        /// The name and IP are stored even when the connection fails. On failure a message box is
        /// shown, remClient becomes null and false is returned. The discovery handler also calls
        /// this after a reboot, so that message box can appear on the discovery thread.
        /// </summary>
        public bool Connect(IPAddress serverIP, string aManikinName)
        {
            m_rebootManikinName = aManikinName;
            m_ServerIP = serverIP;
            try
            {
                remClient = new RemotingClient(m_ServerIP);
            }
            catch (Exception e)
            {
                System.Windows.Forms.MessageBox.Show(ManikinUpdateClient.Properties.Resources.ConnectionErrorLong + e.Message, ManikinUpdateClient.Properties.Resources.ConnectionError);
                remClient = null;
                return false;
            }
            return true;
        }

        #endregion



        #region VersionAndBatteryStatus

		public bool UpdateStarted{
		    get { return updateStarted; }
		}
		
        /// <summary>
        /// Filled only when the baseboard reply has a fourth field starting with "T_BATTERIES";
        /// otherwise the earlier value is kept.
        /// </summary>
        T_BATTERIES_STAT batteriesStats;
        public T_BATTERIES_STAT BatteriesStats
        {
            get { return batteriesStats; }
        }

        #endregion

        #region Versions
        /// <summary>
        /// Publishes one version row per fitted module. The three optional boards are probed first
        /// so that unreadable legacy boards can be recognised, then every module in ModuleList is
        /// queried in turn. Ends with the SOM image version and "endVersionQuery". It can return
        /// early without "endVersionQuery" when Abort was called.
        /// </summary>
        public void getVersionText()
        {
            // Tells the listener to drop the rows of an earlier query before new ones arrive.
            NotifyPropertyChanged("clearVersionRows");
            moduleToIgnore.Clear();
            isModuleToBeupdated = new SortedList<string, bool>();
            // A single array is filled and republished for every row, so column 3 has to be reset
            // for each module.
            string[] viTemp = new string[4];
            viTemp[3] = ManikinUpdateClient.Properties.Resources.No;
            string[] aString = null;

            viTemp[0] = ManikinUpdateClient.Properties.Resources.ModuleBaseBoard;
            // The reply is the remote answer split on ';'. Index 2 is the installed version; a
            // fourth field, when present, carries the battery status.
            aString = getVersionFromModule("Baseboard");

            if (aString.Length == 4 && aString[3].StartsWith("T_BATTERIES"))
            {
                batteriesStats = T_BATTERIES_STAT.FromString(aString[3]);
                batteriesStats.HasReceivedBatteryStatus = true;
                NotifyPropertyChanged("newBatteriesStats");    
            }

            viTemp[1] = aString[2];
            if (!m_FileControlList.ContainsKey("Baseboard"))
                m_FileControlList.Add("Baseboard", new Filecontrol());
            // Loads the local baseboard image information. A getVersion of "0.0.0" means no image
            // was found.
            m_FileControlList["Baseboard"].ReadFileInformation("SAP0100", "imagefiles");
            // Either reply means the baseboard application is not answering, so the other boards
            // cannot be asked through it.
            if (aString[2] == "In programming mode" || aString[2] == "Not connected...")
            {
                m_BaseboardAppRunning = false;
            }        
 
                if ("0.0.0" != m_FileControlList["Baseboard"].getVersion)
                {
                    viTemp[2] = m_FileControlList["Baseboard"].getVersion;
                    // Offers the update only when CompareVersionString.isVersionGreater rates the
                    // image version above the installed one; an equal or older image gives No.
                    if (CompareVersionString.isVersionGreater(viTemp[2], viTemp[1]))
                    {
                        viTemp[3] = Properties.Resources.Yes;
                        isModuleToBeupdated["Baseboard"] = true;
                    }
                    else
                    {
                        isModuleToBeupdated["Baseboard"] = false;
                    }
                }
                else
                {
                    viTemp[2] = Properties.Resources.NoUpdateAvailable;
                    viTemp[3] = Properties.Resources.No;
                    isModuleToBeupdated["Baseboard"] = false;
                }
            // Handlers run during this call, so they see the baseboard values before viTemp is
            // reused for the next module.
            m_VersionRow = viTemp;
            // Skicka ut event (Baseboard)
            NotifyPropertyChanged("newVersionRow");
            string[] bString = null;
            // Legboard, Pulseboard and Compressorboard are probed before the main loop only to
            // learn which of them are present; the three flags decide later which unreadable board
            // counts as legacy.
            bString = getVersionFromModule("Legboard");

            // A board counts as present unless it answered with the UnableRead text or "N/A".
            bool isLegboardAvailable = bString[2] != Properties.Resources.UnableRead && bString[2] != "N/A";

            // Every module query in this method is followed by a Disconnect and a 100 ms pause
            // before the next module is selected.
            remClient.Disconnect();
            Thread.Sleep(100);

            bString = getVersionFromModule("Pulseboard");

            bool isPulseBoard2Available = bString[2] != Properties.Resources.UnableRead && bString[2] != "N/A";

            remClient.Disconnect();
            Thread.Sleep(100);
            
            bString = getVersionFromModule("Compressorboard");

            bool isCompressorBoardAvailable = bString[2] != Properties.Resources.UnableRead && bString[2] != "N/A";
           
            remClient.Disconnect();
            Thread.Sleep(100);

            // Baseboard is queried again here, but its row has already been published and the
            // publishing step below skips it.
            foreach (string aModule in ModuleList)
            {
                // Clears the Yes/No column, which still holds the previous module's value.
                viTemp[3] = Properties.Resources.No;
                // When the baseboard application is down, each board other than Baseboard and SOM
                // is not asked and gets UnableRead as its installed version.
                if (m_BaseboardAppRunning || aModule == "SOM") // Don't ask if module exists if app in boot... Or if it is SOM...
                {
                    aString = getVersionFromModule(aModule);
                    // "N/A" means the module is not fitted: it gets no row, no isModuleToBeupdated
                    // entry and joins moduleToIgnore. Abort is checked here because the continue
                    // skips the check at the end of the loop.
                    if (aString[2] == "N/A")
                    {
                        if (_ShutDown)
                        {
                            return;
                        }
                        moduleToIgnore.Add(aModule);
                        remClient.Disconnect();
                        Thread.Sleep(100);
                        continue;
                    }
                    else
                        viTemp[1] = aString[2];
                }
                else
                {
                    if (aModule != "Baseboard")
                    {
                        viTemp[1] = Properties.Resources.UnableRead;
                    }
                }

                // Sets the display name and loads the local image information for the module.
                // Baseboard falls through to default because it was handled above.
                switch (aModule)
                {
                    case "DrugEvent":
                        viTemp[0] = Properties.Resources.ModuleIV;
                        if (!m_FileControlList.ContainsKey(aModule))
                            m_FileControlList.Add(aModule, new Filecontrol());
                        m_FileControlList[aModule].ReadFileInformation("SAP0200", "imagefiles");
                        break;
                    case "Headboard":
                        viTemp[0] = Properties.Resources.ModuleHead;
                        if (!m_FileControlList.ContainsKey(aModule))
                            m_FileControlList.Add(aModule, new Filecontrol());
                        m_FileControlList[aModule].ReadFileInformation("SAP0300", "imagefiles");
                        break;
                    case "ValveControl":
                        viTemp[0] = Properties.Resources.ModuleValveControl;
                        if (!m_FileControlList.ContainsKey(aModule))
                            m_FileControlList.Add(aModule, new Filecontrol());
                        m_FileControlList[aModule].ReadFileInformation("SAP0400", "imagefiles");
                        break;
                    case "Legboard":
                        viTemp[0] = Properties.Resources.ModuleLegBoard;
                        if (!m_FileControlList.ContainsKey(aModule))
                            m_FileControlList.Add(aModule, new Filecontrol());
                        m_FileControlList[aModule].ReadFileInformation("SAP0500", "imagefiles");
                        break;
                    case "SOM":
                        viTemp[0] = Properties.Resources.ModuleSOM;
                        if (!m_FileControlList.ContainsKey(aModule))
                            m_FileControlList.Add(aModule, new Filecontrol());
                        m_FileControlList[aModule].ReadFileInformation("SAP0600", "imagefiles");
                        break;
                    case "FileSystem":
                        viTemp[0] = Properties.Resources.ModuleFileSystem;
                        if (!m_FileControlList.ContainsKey(aModule))
                            m_FileControlList.Add(aModule, new Filecontrol());
                        m_FileControlList[aModule].ReadFileInformation("SAP0700", "imagefiles");
                        break;
                    case "Compressorboard":
                        viTemp[0] = Properties.Resources.ModuleCompressorBoard;
                        if (!m_FileControlList.ContainsKey(aModule))
                            m_FileControlList.Add(aModule, new Filecontrol());
                        m_FileControlList[aModule].ReadFileInformation("SAP3900", "imagefiles");
                        break;
                    case "Pulseboard":
                        viTemp[0] = Properties.Resources.ModulePulseBoard;
                        if (!m_FileControlList.ContainsKey(aModule))
                            m_FileControlList.Add(aModule, new Filecontrol());
                        m_FileControlList[aModule].ReadFileInformation("SAP4000", "imagefiles");
                        break;
                    default:
                        break;
                }
                // Baseboard is left out here because its row and update decision were already made
                // before the loop.
                if (aModule != "Baseboard") // Check and read from file if new version exist:
                {
                    if ("0.0.0" != m_FileControlList[aModule].getVersion)
                    {
                        viTemp[2] = m_FileControlList[aModule].getVersion;
                        // Column 1 may hold the UnableRead text here; the result of the comparison
                        // in that case is left to CompareVersionString.
                        if (CompareVersionString.isVersionGreater(viTemp[2], viTemp[1]))
                        {
                            viTemp[3] = Properties.Resources.Yes;
                            isModuleToBeupdated[aModule] = true;
                            if ("SOM" == aModule)
                            { // Request reboot if apps are updated
                                m_RebootRequired = true;  
                            }
                            // The installed-version prefix is checked after the comparison, so a
                            // 2.0.3 Legboard still shows its newer image but is marked No.
                            if ("Legboard" == aModule &&
                                viTemp[1].StartsWith("2.0.3"))
                            {
                                // Skip Legboard on HW2.0.3 boards
                                isModuleToBeupdated[aModule] = false;
                                viTemp[3] = Properties.Resources.No;
                            }                           
                        }
                        else
                        {
                            viTemp[3] = Properties.Resources.No;
                            isModuleToBeupdated[aModule] = false;
                        }
                    }
                    else
                    {
                        viTemp[2] = Properties.Resources.NoUpdateAvailable;
                        viTemp[3] = Properties.Resources.No;
                        isModuleToBeupdated[aModule] = false;
                    }
                    // An unreadable board is dropped when the others show the opposite layout.
                    // Pulseboard and Compressorboard are dropped when Legboard is present or their
                    // partner is missing; Legboard is dropped when Pulseboard or Compressorboard
                    // is present. For example, with Legboard read as present, an unreadable
                    // Pulseboard is skipped.
                    if (viTemp[1] == Properties.Resources.UnableRead)  // Not possible to handle old system S/W, skip legacy boards
                    {
                        bool runOldActualManikin = false;
                        if (aModule == "Pulseboard")
                        {
                            if (isLegboardAvailable)
                            {
                                // This log message queries Legboard once more, only to print its
                                // version.
                                Log.Info("Skipping " + aModule + " since Legboard exists (" + getVersionFromModule("Legboard")[2] +")");
                                runOldActualManikin = true;
                            }
                            if (!isCompressorBoardAvailable)
                            {
                                Log.Info("Skipping " + aModule + " since Legboard and Compressor board are not found");
                                runOldActualManikin = true;
                            }
                        }
                        else if (aModule == "Compressorboard")
                        {
                            if (isLegboardAvailable)
                            {
                                Log.Info("Skipping " + aModule + " since Legboard exists");
                                runOldActualManikin = true;
                            }

                            if (!isPulseBoard2Available)
                            {
                                Log.Info("Skipping " + aModule + " since Legboard and Pulse board are not found");
                                runOldActualManikin = true;
                            }
                        }
                        else if (aModule == "Legboard")
                        {
                            if (isPulseBoard2Available)
                            {
                                Log.Info("Skipping " + aModule + " since Pulseboard exists");
                                runOldActualManikin = true;
                            }
                            if (isCompressorBoardAvailable)
                            {
                                Log.Info("Skipping " + aModule + " since Compressorboard exists");
                                runOldActualManikin = true;
                            }
                        }
                        if (runOldActualManikin)
                        {
                            // A dropped board gets no row, is skipped by RunUpdate, and bypasses
                            // the abort check at the end of the loop.
                            moduleToIgnore.Add(aModule);
                            remClient.Disconnect();
                            Thread.Sleep(100);
                            continue;
                        }
                    }
                    // Handlers read the values at once, because viTemp is overwritten on the next
                    // pass.
                    m_VersionRow = viTemp;
                    // Skicka ut event
                    NotifyPropertyChanged("newVersionRow");
                }
                // Abort is checked once per module, so a running query stops at the next module
                // boundary.
                if (_ShutDown) {
                    return;
                }
                remClient.Disconnect();
                Thread.Sleep(100);
            }

            // The SOM image version is read through the still-connected remClient. An exception
            // from that call is not caught in this method.
            m_SOMImageVersion = GetSOMImageVersion();
            NotifyPropertyChanged("newSOMImageVersion");
            NotifyPropertyChanged("endVersionQuery");

        }
        #endregion

       	#region MiscUpdateRelatedClassMethods

		/// <summary>
		/// FileSystem is read through UpdateFileSystem rather than the remoting client; every other
		/// module is first selected on remClient and then asked for its version string. A null
		/// reply or any exception gives a three-field row with UnableRead in both version fields,
		/// so callers can always read index 2 in those cases.
		/// </summary>
		private string[] getVersionFromModule(string ModuleName)
        {
			try{
            if (ModuleName == "FileSystem")
            {
                UpdateFileSystem fs = new UpdateFileSystem(m_ServerIP);
                string fsVer = fs.getVer();
                if (fsVer == null)
                {
                    return new string[] { ModuleName, Properties.Resources.UnableRead, Properties.Resources.UnableRead };
                }
                // On success, slot 1 holds NotApplicable and slot 2 the file system version.
                return new string[] { ModuleName,Properties.Resources.NotApplicable, fsVer };
            }
            remClient.SelectModule(ModuleName);
            string di = remClient.GetVer();
            if (di != null)
            {
                return di.Split(';');
            }
            return new string[] { ModuleName, Properties.Resources.UnableRead, Properties.Resources.UnableRead };
			}catch(Exception){
			return new string[] { ModuleName, Properties.Resources.UnableRead, Properties.Resources.UnableRead };
			}
        }
        /// <summary>
        /// Records a failure line for the module in the end message and asks whether to skip it.
        /// Returns true, meaning stop the update, only when the user answers No; only then is
        /// "getEndMessage" raised.
        /// </summary>
        private bool AskIfCancel(string module, string message)
        {
            UpdateModuleBaseClass newMod = new UpdateModuleBaseClass();
            m_EndMessage.Append(newMod.generateEndMessage(module, message));
            m_EndMessage.Append(Environment.NewLine);
            if (System.Windows.Forms.MessageBox.Show(Properties.Resources.ProblemOccurredSkip + Environment.NewLine + message, Properties.Resources.ProgramName, MessageBoxButtons.YesNo) == DialogResult.No)
            {
                NotifyPropertyChanged("getEndMessage");
                return true;
            }
            return false;
        }
        #endregion
       	#region Update
        /// <summary>
        /// Order: the .NET check, an optional reboot, SOM (first or last, depending on the
        /// setting), a .NET install if needed, the baseboard, then the remaining boards in
        /// ModuleList order. Each updater is subscribed to update_PropertyChanged so its progress
        /// reaches the form. Any return before the end skips the exception log.
        /// </summary>
        public void RunUpdate()
        {
            // Checked once at the start; the result drives both the early stop and the .NET
            // install path below.
            bool isDotNet4Installed = IsDotNet4Installed();
            if (!isDotNet4Installed && !forceUpdates)
            {
                m_EndMessage.Append(Properties.Resources.DotNetError_NonForced);
                NotifyPropertyChanged("getEndMessage");
                return;
            }
            // Reboot if EWF is enabled and SW upgrade is needed to SOM
            if (EWFActive() && RebootRequired)
            {
                // Shows the wait window, reboots SOM and blocks until the manikin is found and
                // reconnected, or until the wait times out.
                PreWaitForRebootMessage();
                rebootSOM();
                WaitForRebootMessage();           
            }
            bool baseboardUpdated = false;
            updateStarted = true;
			bool updateServerSoftwareFirst;
			// A missing or unparsable "UpdateServerSoftwareFirst" app setting counts as true,
			// meaning SOM is updated before the boards.
			if(!bool.TryParse(ConfigurationManager.AppSettings.Get("UpdateServerSoftwareFirst"), out updateServerSoftwareFirst))
				updateServerSoftwareFirst = true;

            // Without .NET 4, SOM is always updated first and marked for update, whatever the
            // version comparison gave.
            if (!isDotNet4Installed)
            {
                updateServerSoftwareFirst = true;
                isModuleToBeupdated["SOM"] = true;
            }
            // One step per module, plus one for the .NET install when it is missing; for example 9
            // + 1 = 10 without .NET 4.
            setTotalProgressMax = ModuleList.Length + (isDotNet4Installed ? 0 : 1);
            setTotalProgressValue = 0;
            // UpdateSOM returns true only when the user chose to stop after a failure.
            if (updateServerSoftwareFirst && UpdateSOM())
            {
                return;
			}
            // Probes whether the remote service answers at all; if the call throws, the .NET
            // install path is skipped.
            bool som_ok = false;
            try
            {    
                remClient.isDotNet4Installed();
                som_ok = true;
            }
            catch (Exception)
            { }
            // Without .NET 4 an unforced run stops here. A forced run asks for confirmation,
            // commits and disables the write filter with a reboot, installs .NET, re-enables the
            // filter and reboots once more.
            if (som_ok && !isDotNet4Installed)
            {
                if (!forceUpdates)
                {
                    MessageBox.Show(Properties.Resources.DotNetError_NonForced, Properties.Resources.DotNetErrorTitle, MessageBoxButtons.OK);
                    m_EndMessage.Append(Properties.Resources.DotNetError_NonForced);
                    NotifyPropertyChanged("getEndMessage");
                    return;
                }
                else
                {
                        if (MessageBox.Show(Properties.Resources.DotNetError_Forced, Properties.Resources.DotNetErrorTitle, MessageBoxButtons.YesNo) != DialogResult.Yes)
                        {
                            m_EndMessage.Append(Properties.Resources.DotNetError_NonForced);
                            NotifyPropertyChanged("getEndMessage");
                            return;
                        }
                    if (EWFActive())
                    {
                        CommitDisableEWFAndReboot();
                    }        
                    if (UpdateDotNet())
                    {
                        return;
                    }
                    // A failure of this enableEWF call is ignored; the call after the reboot is
                    // not wrapped.
                    try
                    {
                        remClient.enableEWF();
                    }
                    catch
                    {
                    }
                                           
                    PreWaitForRebootMessage();
                    try
                    {
                        rebootSOM();
                    }
                    catch
                    { }
                    WaitForRebootMessage();
                    remClient.enableEWF();
                } 
            }
            try
            {
                // The baseboard is updated ahead of the loop. After the attempt the version query
                // is run again, which clears and republishes the rows and rebuilds
                // isModuleToBeupdated.
                if (isModuleToBeupdated["Baseboard"] || m_Forceupdates)
                {
                    UpdateBaseBoard bu = new UpdateBaseBoard();
                    bu.PropertyChanged += new PropertyChangedEventHandler(update_PropertyChanged);
                    // A failed update asks whether to continue; No stops with the updater's
                    // message. On Yes, baseboardUpdated is still set to true, so the loop reboots
                    // the baseboard instead of retrying it.
                    if (!bu.doUpdate("Baseboard", m_FileControlList["Baseboard"], ref remClient) && !_ShutDown && 
                        (MessageBox.Show(Properties.Resources.ProblemOccurredSkip, Properties.Resources.ProgramName, MessageBoxButtons.YesNo) == DialogResult.No))
                    {
                        m_EndMessage.Append(bu.getEndMessage);
                        NotifyPropertyChanged("getEndMessage");             
                        return;
                    }
                    m_EndMessage.Append(bu.getEndMessage);
                    m_EndMessage.Append(Environment.NewLine);
                    baseboardUpdated = true;
                    Log.Info("Updating module versions after baseboard update");
                    getVersionText();
                }
            }
            catch (SocketException se)
            {
                // Socket errors and other exceptions take the same path and differ only in the
                // message prefix.
                if (AskIfCancel("Baseboard", Properties.Resources.FailedCommErr + se.Message))
                    return;
            }
            catch (Exception e)
            {
                if (AskIfCancel("Baseboard", Properties.Resources.FailedException + e.Message))
                    return;
            }
            // SOM is skipped here because UpdateSOM handles it before or after this loop.
            foreach (string aModule in ModuleList)
            {
                if (aModule != "SOM")
                {

                    try
                    {
                        // Runs only when the pre-loop baseboard step did not finish, for example
                        // because it threw.
                        if (aModule == "Baseboard" && !baseboardUpdated &&
                            (isModuleToBeupdated[aModule] || m_Forceupdates))
                        {
                                    UpdateBaseBoard bu = new UpdateBaseBoard();
                                    bu.PropertyChanged += new PropertyChangedEventHandler(update_PropertyChanged);
                                    if (!bu.doUpdate(aModule, m_FileControlList[aModule], ref remClient) && !_ShutDown &&
                                        (MessageBox.Show(Properties.Resources.ProblemOccurredSkip, Properties.Resources.ProgramName, MessageBoxButtons.YesNo) == DialogResult.No))
                                    {
                                        m_EndMessage.Append(bu.getEndMessage);
                                        NotifyPropertyChanged("getEndMessage");
                                        return;
                                    }
                                    m_EndMessage.Append(bu.getEndMessage);
                                    m_EndMessage.Append(Environment.NewLine);
                        }
                        else if (aModule == "Baseboard" && baseboardUpdated)
                        {   
                                // After an earlier baseboard update, this pass only reboots the
                                // baseboard.
                                remClient.SelectModule("Baseboard");
                                remClient.rebootBaseBoard();
                        }                        
                        else if (aModule == "FileSystem" &&
                            (isModuleToBeupdated[aModule] || m_Forceupdates))
                        {
                                // The file system image is sent by file name through its own
                                // connection, not through module selection on remClient.
                                UpdateFileSystem fs = new UpdateFileSystem(m_ServerIP);
                                fs.PropertyChanged += new PropertyChangedEventHandler(update_PropertyChanged);
                                if (!fs.sendFiles(m_FileControlList[aModule].getFileName) && !_ShutDown &&
                                    (MessageBox.Show(Properties.Resources.ProblemOccurredSkip, Properties.Resources.ProgramName, MessageBoxButtons.YesNo) == DialogResult.No))
                                {
                                    m_EndMessage.Append(fs.getEndMessage);
                                    NotifyPropertyChanged("getEndMessage");

                                    return;
                                }
                                m_EndMessage.Append(fs.getEndMessage);
                                m_EndMessage.Append(Environment.NewLine);
                        }
                        else
                        {
                            // A module with no Filecontrol entry was never reached by the version
                            // query. It is reported as not available unless it was deliberately
                            // ignored.
                            if (m_FileControlList.ContainsKey(aModule))
                            {
                                // The ContainsKey guard covers modules that were dropped during
                                // the query and so have no entry.
                                if ((isModuleToBeupdated.ContainsKey(aModule) && isModuleToBeupdated[aModule]) || m_Forceupdates)
                                {
                                    // The Legboard version is read again from the board here, and
                                    // continue skips the progress step for it.
                                    if ("Legboard" == aModule &&
                                        getVersionFromModule(aModule)[2].StartsWith("2.0.3"))
                                    { // Skip Legboard on HW2.0.3 boards
                                        continue;
                                    }
                                    if (moduleToIgnore.Contains(aModule))
                                    {   // Skip this module - maybe HW1 hardware or something else wrong...
                                        continue;
                                    }
                                    UpdateHex up = new UpdateHex();
                                    up.PropertyChanged += new PropertyChangedEventHandler(update_PropertyChanged);
                                    if (!up.doUpdate(aModule, m_FileControlList[aModule], ref remClient) && !_ShutDown &&
                                        (MessageBox.Show(Properties.Resources.ProblemOccurredSkip, Properties.Resources.ProgramName, MessageBoxButtons.YesNo) == DialogResult.No))
                                    {
                                        m_EndMessage.Append(up.getEndMessage);
                                        NotifyPropertyChanged("getEndMessage");
                                        return;
                                    }
                                    // Only UpdateHex exception messages go into the log written at
                                    // the end.
                                    m_ExceptionMessages.Append(up.getExceptionMessages);
                                    m_EndMessage.Append(up.getEndMessage);
                                    m_EndMessage.Append(Environment.NewLine);
                                }
                            }
                            else if (!moduleToIgnore.Contains(aModule))
                            {
                                m_EndMessage.Append(String.Format(Properties.Resources.NotAvailable0, aModule));
                                m_EndMessage.Append(Environment.NewLine);
                            }
                        }

                        // Abort is checked after each module; the catch branches below skip this
                        // check and the progress step.
                        if (_ShutDown)
                        {
                            return;
                        }
                        // One step per handled module; a module skipped by continue or a caught
                        // exception does not advance the bar.
                        setTotalProgressValue = getTotalProgressValue + 1;
                    }
                    catch (SocketException se)
                    {
                        if (AskIfCancel(aModule, Properties.Resources.FailedCommErr + se.Message))
                            return;
                    }
                    catch (Exception e)
                    {
                        if (AskIfCancel(aModule, Properties.Resources.FailedException + e.Message))
                            return;
                    }
                }
            }
			// When the setting is false, SOM is updated last and can still stop the run.
			if(!updateServerSoftwareFirst && UpdateSOM())
				return;

            // The final end message goes out first; the exception log is then overwritten before a
            // one-second pause.
            NotifyPropertyChanged("getEndMessage");
            saveExceptionsToFile();
            Thread.Sleep(1000);
		}
        /// <summary>
        /// Runs on the discovery component's thread. Only an entry matching m_rebootManikinName
        /// triggers the reconnect, the release of the waiting thread and the stop of the listener;
        /// other manikins in the list are ignored.
        /// </summary>
        private void getManikins_PropertyChanged(object sender, PropertyChangedEventArgs args)
        {
            GetManikinIPs aGetManikinIPs = sender as GetManikinIPs;
            switch (args.PropertyName)
            {
                case "ManikinListUpdated":
                    {
                        foreach (var aKey in aGetManikinIPs.GetList.Keys)
                        {

                            if (aKey.Equals(m_rebootManikinName))  // Note, only connect to our server if present... In case of several manikins loaded...
                            {
                                Connect(aGetManikinIPs.GetList[m_rebootManikinName], m_rebootManikinName);
                                m_rebootCompleted.Set();
                                aGetManikinIPs.EndListener();
                                return;
                            }
                        }
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Runs the installer only when the remote service reports .NET 4 missing. Returns true
        /// only when the user chose to stop after a failure or exception. On success it sets
        /// m_RebootRequired and m_DotNet4Updated.
        /// </summary>
        private bool UpdateDotNet()
        {
            m_DotNet4Updated = false;
            Filecontrol fc = new Filecontrol();
            fc.ReadFileInformation("dotNetFx40_Full_x86_x64.exe", "imagefiles");
            try
            {
                if (!remClient.isDotNet4Installed())
                {
                    UpdateDotNet bu = new UpdateDotNet();
                    bu.PropertyChanged += new PropertyChangedEventHandler(update_PropertyChanged);
                    if(!bu.doUpdate(fc, ref remClient))
                    {
                        if (!_ShutDown && MessageBox.Show(Properties.Resources.ProblemOccurredServerSkip, Properties.Resources.ProgramName, MessageBoxButtons.YesNo) == DialogResult.No)
                        {
                            m_EndMessage.Append(bu.getEndMessage);
                            NotifyPropertyChanged("getEndMessage");
                            return true;
                        }
                    }
                    else
                    {
                        m_DotNet4Updated = true;
                        m_RebootRequired = true;
                    }
                    m_EndMessage.Append(bu.getEndMessage);
                    m_EndMessage.Append(Environment.NewLine);
                    // Uses the extra progress step that RunUpdate reserved for a missing .NET 4.
                    setTotalProgressValue = getTotalProgressValue + 1;
                }
            }
            catch (SocketException se)
            {
                if (AskIfCancel("DotNet4", Properties.Resources.FailedCommErr + se.Message))
                    return true;
            }
            catch (Exception e)
            {
                if (AskIfCancel("DotNet4", Properties.Resources.FailedException + e.Message))
                    return true;
            }
            return false;
        }
        /// <summary>
        /// Returns true only when the user chose to stop. A failure the user skips still appends
        /// the updater's message and advances the progress bar. m_SOMUpdateSuccess is set only when
        /// doUpdate returned true.
        /// </summary>
        private bool UpdateSOM()
        {
            try
            {
                if (isModuleToBeupdated["SOM"] || m_Forceupdates)
                {
                    UpdateSOM up = new UpdateSOM();
                    up.PropertyChanged += new PropertyChangedEventHandler(update_PropertyChanged);
                    if (!up.doUpdate(m_FileControlList["SOM"], ref remClient))
                    {
                        if (!_ShutDown && MessageBox.Show(Properties.Resources.ProblemOccurredServerSkip, Properties.Resources.ProgramName, MessageBoxButtons.YesNo) == DialogResult.No)
                        {
                            m_EndMessage.Append(up.getEndMessage);
                            NotifyPropertyChanged("getEndMessage");
                            return true;
                        }
                    }
                    else {
                        m_SOMUpdateSuccess = true;
                    }
                    m_EndMessage.Append(up.getEndMessage);
                    m_EndMessage.Append(Environment.NewLine);
                    setTotalProgressValue = getTotalProgressValue + 1;
                }
            }
            catch (SocketException se)
            {
                if (AskIfCancel("SOM", Properties.Resources.FailedCommErr + se.Message))
                    return true;
            }
            catch (Exception e)
            {
                if (AskIfCancel("SOM", Properties.Resources.FailedException + e.Message))
                    return true;

            }
            return false;
        }
        /// <summary>
        /// Overwrites the log in the user's Documents folder on each completed run. ASCII encoding
        /// turns every non-ASCII character into '?'.
        /// </summary>
        private void saveExceptionsToFile()
        {
            string path = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
            FileStream fs = new FileStream(Path.Combine(path, "LanviviaManikinUpdateLastExceptions.log"), FileMode.Create);
            // Converting string to a byte[]
            byte[] data = System.Text.Encoding.ASCII.GetBytes(m_ExceptionMessages.ToString());
            fs.Write(data, 0, data.Length);
            fs.Close();
        }
        /// <summary>
        /// The flag is set before the remote abort, so loops that resume after the aborted call see
        /// it and return.
        /// </summary>
        public void Abort()
        {
            _ShutDown = true;
            remClient.abortAllOperations();
        }
        public void unregisterChannel(){ 
            remClient.unregisterChannel();
        }
        #endregion

        #region UpdateThreadHelperMethods
        /// <summary>
        /// These private setters raise the name of the matching public getter, so a listener reads
        /// the property named in the notification.
        /// </summary>
        int setModuleProgressMax
        {
            set
            {
                m_ModuleProgressMax = value;
                NotifyPropertyChanged("getModuleProgressMax");
            }
        }
        public int getModuleProgressMax
        {
            get
            {
                return m_ModuleProgressMax;
            }
        }
        int setModuleProgressValue
        {
            set
            {
                m_ModuleProgressCompleted = value;
                NotifyPropertyChanged("getModuleProgressValue");
            }
        }
        public int getModuleProgressValue
        {
            get
            {
                return m_ModuleProgressCompleted;
            }
        }
        int setTotalProgressMax
        {
            set
            {
                m_TotalProgressMax = value;
                NotifyPropertyChanged("getTotalProgressMax");
            }
        }
        public int getTotalProgressMax
        {
            get
            {
                return m_TotalProgressMax;
            }
        }
        int setTotalProgressValue
        {
            set
            {
                m_TotalProgressCompleted = value;
                NotifyPropertyChanged("getTotalProgressValue");
            }
        }
        public int getTotalProgressValue
        {
            get
            {
                return m_TotalProgressCompleted;
            }
        }
        string setProgressText
        {
            set
            {
                m_ProgressText = value;
                NotifyPropertyChanged("getProgressText");
            }
        }
        public string getProgressText
        {
            get
            {
                return m_ProgressText;
            }
        }
        /// <summary>
        /// Returns everything gathered so far in the run, including text appended by the updaters
        /// through update_PropertyChanged.
        /// </summary>
        public string getEndMessage
        {
            get
            {
                return m_EndMessage.ToString();
            }
        }
        /// <summary>
        /// Returns the shared row array itself, which later rows overwrite.
        /// </summary>
        public string[] getVersionRow
        {
            get
            {
                return m_VersionRow;
            }
        }

        public string getSOMImageVersion
        {
            get { return m_SOMImageVersion; }
        }

        #endregion
        #region NetworkConfig

        /// <summary>
        /// This wrapper and the three below pass remote exceptions straight to the caller.
        /// </summary>
        public void rebootSOM()
        {
            remClient.rebootSOM();
        }
        public void setRebootCommitFlag()
        {
            remClient.setRebootCommitFlag();
        }
        public void EWFCommit()
        {
            remClient.EWFCommit();
        }

        public bool EWFActive()
        {
            return remClient.isEWFActive;
        }
        
        /// <summary>
        /// The last configuration read or set through this object; an empty string until one of
        /// those calls succeeds.
        /// </summary>
        string networkConfiguration = "";
        public string NetworkConfiguration
        {
            get {
                return networkConfiguration;
            }
        }

        /// <summary>
        /// On failure the cached value is kept, the user is told, and no notification is raised.
        /// </summary>
        public void GetNetworkConfiguration()
        {
            try
            {
                networkConfiguration = remClient.GetNetworkConfiguration();
                NotifyPropertyChanged("GetNetworkConfiguration");
            }
            catch (Exception)
            {
                MessageBox.Show(Properties.Resources.UnableToConnectToManikin);
            }
        }
        public void GetNetworkConfigurationPreset(string preset, List<string> modifiedPresetList)
        {
            try
            {
                networkConfiguration = remClient.GetNetworkConfigurationPreset(preset, modifiedPresetList);
                NotifyPropertyChanged("GetNetworkConfigurationPreset");
            }
            catch (Exception)
            {
                MessageBox.Show(Properties.Resources.UnableToConnectToManikin);
            }
        }
        /// <summary>
        /// Any failure returns an empty list without telling the user.
        /// </summary>
        public List<string> GetNetworkConfigurationPresets()
        {
            try
            {
                return remClient.GetNetworkConfigurationPresets();
            }
            catch (Exception)
            {
            }
            return new List<string>();
        }
        /// <summary>
        /// The cache is updated before the remote call, so it holds the new profile even when that
        /// call fails.
        /// </summary>
        public void SetNetworkConfiguration(string profile)
        {
            try
            {
                networkConfiguration = profile;
                remClient.SetNetworkConfiguration(profile);
            }
            catch (Exception)
            {
                MessageBox.Show(Properties.Resources.UnableToConnectToManikin);
            }
        }
        public void SetNetworkConfigurationPreset(string preset, string profile, List<string> modifiedPresetList)
        {
            try
            {
                remClient.SetNetworkConfigurationPreset(preset, profile, modifiedPresetList);
            }
            catch (Exception)
            {
                MessageBox.Show(Properties.Resources.UnableToConnectToManikin);
            }
        }

        /// <summary>
        /// Errors only go to the console, and this call does not wait for the manikin to come back.
        /// </summary>
        public void CommitAndReboot()
        {
            try
            {
                remClient.CommitAndReboot();
            }
            catch (Exception e)
            {
                Console.WriteLine(e.ToString());
            }
        }

        /// <summary>
        /// Shows the wait window, commits and disables the write filter, reboots, and blocks until
        /// the manikin has been reconnected. Exceptions are written to the console only.
        /// </summary>
        public void CommitDisableEWFAndReboot()
        {
            try
            {
                PreWaitForRebootMessage();
                remClient.commitanddisableEWF();
                remClient.rebootSOM();
                WaitForRebootMessage();            
            }
            catch (Exception e)
            {
                Console.WriteLine(e.ToString());
            }
        }

        public void DisableEWFAndReboot()
        {
            try
            {
                PreWaitForRebootMessage();
                remClient.disableEWF();
                remClient.rebootSOM();
                WaitForRebootMessage();
            }
            catch (Exception e)
            {
                Console.WriteLine(e.ToString());
            }
        }

        public void EnableEWFAndReboot()
        {
            try
            {
                PreWaitForRebootMessage();

                remClient.enableEWF();
                remClient.rebootSOM();

                WaitForRebootMessage();
            }
            catch (Exception e)
            {
                Console.WriteLine(e.ToString());
            }
        }

        /// <summary>
        /// Invoke runs the window creation on the form's UI thread and blocks until it has run.
        /// </summary>
        public void PreWaitForRebootMessage()
        {
            if (callingForm != null)
            {
                callingForm.Invoke(new Action(DoShowWaitForReboot));
            }
        }
        /// <summary>
        /// The old channel is unregistered first, because the reconnect in Connect creates a new
        /// client. The wait is capped at 600 × 1000 ms, that is 10 minutes, and execution continues
        /// whether or not the manikin came back. The wait window is then closed, with any error
        /// ignored.
        /// </summary>
        public void WaitForRebootMessage()
        {
            unregisterChannel();
            GetManikinIPs gmi = new GetManikinIPs(90000);
            m_rebootCompleted = new AutoResetEvent(false);
            gmi.PropertyChanged += new PropertyChangedEventHandler(getManikins_PropertyChanged);
            try
            {
                m_rebootCompleted.WaitOne(600 * 1000);
                Program.pleaseWait.InvokeClose();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Stores the window in Program.pleaseWait so that WaitForRebootMessage can close it from
        /// the worker thread.
        /// </summary>
        protected void DoShowWaitForReboot()
        {
            Program.pleaseWait = new PleaseWait(Properties.Resources.PleaseWaitForReboot);
            Program.pleaseWait.ShowWindow();
        }

        /// <summary>
        /// On failure only the current channel is returned, so the caller still gets a valid
        /// one-item choice.
        /// </summary>
        public uint[] GetLegalChannels(uint currentChannel)
        {
            try
            {
                return remClient.GetLegalChannels(currentChannel);
            }
            catch (Exception)
            {
                MessageBox.Show(Properties.Resources.UnableToConnectToManikin);
                return new uint[]{currentChannel};
            }
        }

        /// <summary>
        /// A null reply becomes the UnableRead text; an exception from the remote call is not
        /// caught here.
        /// </summary>
        private String GetSOMImageVersion()
        {
            String ret = remClient.GetSOMImageVersion();
            if (ret != null)
            {
                return ret;
            }
            else
            {
                return Properties.Resources.UnableRead;
            }
        }

        #endregion

        #region events
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Handles only senders whose direct base type is UpdateModuleBaseClass, so the base class
        /// itself and deeper subclasses are ignored. Progress values are cast to int and re-raised
        /// under the same names; end messages are appended to the run's summary.
        /// </summary>
        void update_PropertyChanged(object sender, PropertyChangedEventArgs args)
        {
            if ("ManikinUpdateClient.UpdateModuleBaseClass" == sender.GetType().BaseType.FullName)
            {
                UpdateModuleBaseClass sndr = (UpdateModuleBaseClass)sender;
                switch (args.PropertyName)
                {
                    case "getProgressText":
                        setProgressText = sndr.getProgressText;
                        break;
                    case "getTotalProgressValue":
                        setTotalProgressValue = (int)sndr.getTotalProgressValue;
                        break;
                    case "getTotalProgressMax":
                        setTotalProgressMax = (int)sndr.getTotalProgressMax;
                        break;
                    case "getModuleProgressValue":
                        setModuleProgressValue = (int)sndr.getModuleProgressValue;
                        break;
                    case "getModuleProgressMax":
                        setModuleProgressMax = (int)sndr.getModuleProgressMax;
                        break;
                    case "getEndMessage":
                        m_EndMessage.Append(sndr.getEndMessage);
                        break;
                    default:
                        break;
                }

            }
        }
		#endregion
        public void RunOldInstallation(bool runOld)
        {
            remClient.RunOldInstallation(runOld);
        }
        public bool IsRunningOldInstallation()
        {
            return remClient.IsRunningOldInstallation();
        }
        public string GetOldInstallationVersion()
        {
            return remClient.GetOldInstallationVersion();
        }
        public string GetSimSWInstallationVersion()
        {
            return remClient.GetSimSWInstallationVersion();
        }
        public bool UninstallLegacyVersion()
        {
            return remClient.UninstallLegacyVersion();
        }

        /// <summary>
        /// Tries three checks in turn: the update service, a WMI query, then a remote script. A
        /// check that completes decides the result; only an exception moves on to the next one.
        /// </summary>
        public bool IsDotNet4Installed()
        {
            bool dotnetInstall = false;
            string manikinName = m_rebootManikinName;
            // 1st method - manikin conduits: Uses updateservice method (may be disabled, fail during msi install/uninstall...)
            try
            {
                // When this call answers, its result is final even if it is false.
                dotnetInstall = remClient.isDotNet4Installed();
                return dotnetInstall;
            }
            catch
            {
            }
            // 2nd method  - query wmi msi install/uninstall installed product - If any changes, this will typically fail...
            try
            {
                bool extendedFound = false;
                bool clientProfileFound = false;

                // The WMI namespace path uses the manikin name as host, so it only works when that
                // name resolves on the network.
                string namespaces = String.Format(@"\\{0}\root\cimv2", manikinName);
                ManagementObjectSearcher searcher = new ManagementObjectSearcher(namespaces,
                                "SELECT * FROM Win32_Product WHERE Caption = 'Microsoft .NET Framework 4 Client Profile' OR Caption = 'Microsoft .NET Framework 4 Extended'");
                ManagementObjectCollection objCol = searcher.Get();

                    // Rows are matched on their Name property, although the query filters on
                    // Caption.
                    foreach (ManagementObject obj in objCol)
                    {
                        if (obj.Properties["Name"].Value.ToString() == "Microsoft .NET Framework 4 Client Profile")
                        {
                            clientProfileFound = true;
                        }
                        if (obj.Properties["Name"].Value.ToString() == "Microsoft .NET Framework 4 Extended")
                        {
                            extendedFound = true;
                        }
                    }
                // True only when both products are listed; this is the same as clientProfileFound && extendedFound.
                return clientProfileFound ? extendedFound : false;
            }
            catch (Exception e)
            {
                Console.WriteLine(String.Format("{0}: Failed ({1})", manikinName, e.Message));    
            }

            // 3rd method - powershell...
            try
            {
                string std_out = "";
                string std_err = "";
                // Only checks whether the script's standard output contains "0x1"; a false return,
                // a different output or an exception falls through to the false default.
                if (remClient.RunScript("g6EtOirR321ev4Wwns429wV+vsL7aQfRA+lCt5F1ECQPTlAmSOip2PvpQovxGawTC1cXRqVTbiqgaEjXYlXraBxhbw5KncGOicv0LHFAScxKE1ncxqgs7Zww5YfMIHP97pQMCrgJLE1S9lBixNA8ppWB6Ps6qWptAuS2t9LyGM94eG09bH06XOdqkmKW98/nyyjJ2hs1LVKqmudEAsTgbw==", 1000, out std_out, out std_err))
                {
                    if (std_out.Contains("0x1"))
                    {
                        return true;
                    }            
                }
            }
            catch
            {
            }
            return false; // Default to no...       
        }
    }
}
