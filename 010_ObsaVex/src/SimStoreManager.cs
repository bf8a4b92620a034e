/*
 * Connects the application to the Lannoro scenario store through one lazily created shared
 * instance. The device id and log callback are set up once, either by an explicit InitLicenses
 * call before the instance first exists or by the constructor itself. SetupParameters must run
 * before the current scenario can be resolved: it creates the mirrored parameter whose value
 * CurrentGuid turns into a guid, and that guid is used to find a support material file. The class
 * also opens the options view and relays its sync time to subscribers, builds the scenario tree,
 * and maps scenario start results to messages.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows;
using System.Windows.Forms;
using ObsaVex.Properties;
using SimStore;
using Lannoro.Client;
using NetClientLib;
using NetParamLibCS;
using NetDataLib;
using NetLicenses;

namespace ObsaVex
{
    public class SimStoreManager
    {
        const string LogMessagePrefix = "[lannoro] ";
        public const string ParameterListName = "CL";
        /// <summary>
        /// Shared by InitLicenses and the constructor so the device id is initialised only once per
        /// process.
        /// </summary>
        private static bool deviceIdInited = false;

        private static SimStoreManager instance;
        public static SimStoreManager Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new SimStoreManager();
                }

                return instance;
            }
        }

        ParameterDocValue<string> currentSimStoreScenarioId;
        /// <summary>
        /// Holds the last support material path found. FindSupportMaterial reuses it while it still
        /// matches the guid and the file exists.
        /// </summary>
        string supportMaterialContentPath; // Cache

        [System.Diagnostics.DebuggerNonUserCode]
        public string LastSynchronization
        {
            get { return LannoroManager.GetLastSynced(); }
        }

        public string ScenarioFolder
        {
            get { return LannoroManager.ScenarioFolder; }
        }

        public bool HasDeviceId
        {
            get
            {
                string deviceId = LannoroManager.DeviceId();
                return !string.IsNullOrEmpty(deviceId);
            }
        }

        public bool HasSupportMaterial
        {
            get
            {
                // Only checks that a guid resolves, not that a file exists, so SupportMaterial()
                // can still show the no-material message.
                if (!string.IsNullOrEmpty(Instance.CurrentGuid))
                    return true;
                else
                    return false;
            }
        }

		private static void LogCallback(string message)
		{
			// Sends the message with its prefix to both the trace and the local log. The console
			// gets it without the prefix.
			ClientWarningManager.get().reportTrace(LogMessagePrefix + message);
			ClientWarningManager.get().addDataToLocalLog(LogMessagePrefix + message);

			Console.WriteLine(message);
		}

        /// <summary>
        /// Must be called before Instance is first read. Calling it twice, or after the constructor
        /// has run, throws.
        /// </summary>
        public static void InitLicenses()
        {
            if (deviceIdInited)
                throw new Exception("Can't call InitLicense twice or after creating SimStoreManager");

            LannoroManager.RegisterLogWriteCallback(LogCallback);
            LannoroManager.InitDeviceId("SimSW", ProductVersion);
            deviceIdInited = true;
        }

        private SimStoreManager()
        {
			// to initialize configuration strings properly....
			SimStore.Config.InitializeLocators();

            // Does the same setup InitLicenses does when that call was skipped.
            if (!deviceIdInited)
            {
                LannoroManager.RegisterLogWriteCallback(LogCallback);
                LannoroManager.InitDeviceId("SimSW", ProductVersion);
                deviceIdInited = true;
            }
        }

        private static double ProductVersion
        {
            get
            {
                var assembly = Assembly.GetExecutingAssembly();
                System.Diagnostics.FileVersionInfo fileVersion = System.Diagnostics.FileVersionInfo.GetVersionInfo(assembly.Location);
                // A product version of 3.2 gives 3 + 0.1 * 2 = 3.2.
                return fileVersion.ProductMajorPart + 0.1 * fileVersion.ProductMinorPart;
            }
        }

        public void SetupParameters()
        {
            var pm = ParameterMaker.sGet();
            // Registers a server-mirrored document parameter in list "CL" that sends all changes.
            // Until this runs, CurrentGuid returns null.
            currentSimStoreScenarioId = (ParameterDocValue<string>)pm.createServerMirrorParameter(ParameterListName,
                                                                                                    "CurrentSimStoreScenarioId",
                                                                                                    ParameterType.DOC,
                                                                                                    SendBehavior.SendAllChanges);
        }

        private string CurrentGuid
        {
            get
            {
                if (currentSimStoreScenarioId == null)
                {
                    return null;
                }

                string param = currentSimStoreScenarioId.paramValue;
                // Values starting with "p" are looked up as a patient case and replaced by its
                // guid; an unknown case gives null. Any other value is used directly as the guid.
                if (param.StartsWith("p"))
                {
                    PatientCaseInfo info = LannoroManager.GetPatientCase(param);
                    if (info != null)
                    {
                        return info.guid;
                    }
                }
                else
                {
                    return currentSimStoreScenarioId.paramValue;
                }

                return null;
            }
        }

        /// <summary>
        /// Searches by substring on the lowercased file path. The guid is not lowercased, so it
        /// only matches when given in lowercase.
        /// </summary>
        static private bool FindSupportMaterial(string guid, ref string output)
        {
            if (string.IsNullOrEmpty(guid))
            {
                output = null;
                return false;
            }

            // Reuses the cached path without scanning the folder again.
            if (output != null)
            {
                if (output.ToLower().Contains(guid) && File.Exists(output))
                {
					return true;
                }
            }

            // The first path from Directory.GetFiles that contains the guid wins. That API does
            // not guarantee any particular order.
            foreach (string file in Directory.GetFiles(LannoroManager.SupportMaterialFolder))
            {
                if (file.ToLower().Contains(guid))
                {
                    output = file;
                    return true;
                }
            }

            // A miss clears the cache, so the next call scans the folder again.
            output = null;
            return false;
        }

        public void SupportMaterial()
        {
            // The field is passed by ref so the path found here becomes the cache for the next
            // call.
            if (FindSupportMaterial(CurrentGuid, ref supportMaterialContentPath))
            {
                SupportMaterial(supportMaterialContentPath);
                return;
            }

			IMessageBoxService messageBoxService = ServiceLocator.Instance.GetService<IMessageBoxService>();
			messageBoxService.Show(Resources.NoSupportMaterial, Resources.SimStore, MessageBoxButton.OK, MessageBoxImage.Information);
        }

        public void SupportMaterial(string fileName)
        {
            // A window whose handle no longer exists is replaced. A live one is restored if
            // minimised and brought to front before showing the file.
            if (window == null || !window.IsHandleCreated)
            {
                window = new SupportMaterialWindow();
            }
            else
            {
                if (window.WindowState == FormWindowState.Minimized)
                    window.WindowState = FormWindowState.Normal;
                window.BringToFront();
            }

            window.Show(fileName);
        }

        SupportMaterialWindow window;

        IView view;

        /// <summary>
        /// Only one options view exists at a time. A second call brings the open view into view
        /// instead of creating another.
        /// </summary>
        public void Options()
        {
            if (view != null)
            {
                view.BringIntoView();
                return;
            }

            // Need LannoroManager ready
            LannoroManager.DeviceId();

            view = ViewModelLocator.Instance.CreateView<OptionsViewModel>();
            var viewModel = new OptionsViewModel();
            // Forwards sync time changes from the view model to OnLastSynchronizationChanged
            // subscribers, if there are any.
            viewModel.PropertyChanged += (s, e) =>
            {
                if (e.PropertyName == "LastSynchronization" && l != null)
                {
                    l(viewModel.LastSynchronization);
                }
            };

            // Declared as null first so the lambda can unsubscribe itself. Clearing view lets the
            // next Options call create a fresh view.
            EventHandler handler = null;
            handler = (s, e) => 
            {
                viewModel.RequestClose -= handler;
                view.Close();
                view = null;
            };
            viewModel.RequestClose += handler;
            view.DataContext = viewModel;
            view.ShowModal();
        }

        /// <summary>
        /// Builds a sorted list of group folders, each holding its scenarios, followed by the
        /// ungrouped scenarios in source order. For example, A(group X), B(no group) and C(group X)
        /// give [X {A, C}, B].
        /// </summary>
        public List<DirectoryEntry> GetCases()
        {
            List<DirectoryEntry> cases = new List<DirectoryEntry>();
            List<ScenarioInfo> scenarios = LannoroManager.GetScenarios();
            SortedList<string, int> groups = new SortedList<string, int>();

            foreach (ScenarioInfo scenario in scenarios)
            {
                if (!groups.ContainsKey(scenario.group))
                {
                    groups.Add(scenario.group, 0);
                }
            }

            foreach (string group in groups.Keys)
            {
                // Scenarios with an empty group get no folder and are added at the top level
                // below.
                if (group != "")
                {
                    DirectoryEntry e = new DirectoryEntry("", group, true);
                    cases.Add(e);

                    e.next = new List<DirectoryEntry>();
                    foreach (ScenarioInfo scenario in scenarios)
                    {
                        if (scenario.group == group)
                        {
                            e.next.Add(new DirectoryEntry(scenario.scenarioFilenameOnDisk, scenario.name, true));
                        }
                    }
                }
            }

            foreach (ScenarioInfo scenario in scenarios)
            {
                if (scenario.group == "")
                {
                    cases.Add(new DirectoryEntry(scenario.scenarioFilenameOnDisk, scenario.name, true));
                }
            }

            return cases;
        }

        /// <summary>
        /// Private backing event for OnLastSynchronizationChanged, invoked from the options view
        /// model handler.
        /// </summary>
        event Action<string> l;
        public event Action<string> OnLastSynchronizationChanged
        {
            add { l += value; }
            remove { l -= value; }
        }

        public string GetScenarioStartErrorMessage(Result result)
        {
            switch (result)
            {
                case Result.Ok:
                // Ok and Aborted both give an empty message. Any result not listed falls to the
                // license-not-found text.
                case Result.Aborted:
                    {
                        return "";
                    }
                case Result.NotSimStore:
                case Result.CorruptedData:
                    {
                        return Resources.SimStoreError_LicenseFileCorrupted;
                    }
                case Result.ClockError:
                    {
                        return Resources.SimStoreError_ClockWrong;
                    }
                case Result.NoLicense:
                    {
                        return Resources.SimStoreError_LicenseCouldNotBeFound;
                    }
                case Result.ExpiredError:
                    {
                        return Resources.SimStoreError_ScenarioExpired;
                    }
                case Result.WhiteListNotFound:
                    {
                        return Resources.SimStoreError_LicenseCouldNotBeFound;
                    }
                default:
                    return Resources.SimStoreError_LicenseCouldNotBeFound;
            }
        }

		#region Webbrowser-related

		public void Browse()
		{
			// Each of these methods creates a fresh view model just to run one of its commands,
			// without showing the options view.
			var options = new OptionsViewModel();
			options.BrowseCommand.Execute(null);
		}

		public void Register()
		{
			var options = new OptionsViewModel();
			options.RegisterCommand.Execute(null);
		}

		public void Synchronize()
		{
			var options = new OptionsViewModel();
			options.SynchronizeCommand.Execute(null);
		}

		public void Import()
		{
			var options = new OptionsViewModel();
			options.ImportCommand.Execute(null);
		}

		#endregion	// Webbrowser-related
    }
}
