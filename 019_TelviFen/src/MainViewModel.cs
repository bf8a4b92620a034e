/*
 * Acts as the main window's view model, tying together the adapter, device, alive, quality and
 * channel models. The constructor wires events so that alive-list changes become device
 * connections, quality results update the matching device, and adapter-list changes are re-raised
 * to bindings. It then enqueues periodic tasks in Tools.ActionThreadManager for visible-network
 * updates, global checks and idle detection. Pausing goes through that manager, and every resume
 * calls RefreshNow, which clears devices, adapters and global checks and rebuilds them in a queued
 * action. Channel changes and the networks window run as modal dialogs that pause testing or
 * record user activity.
 */
using System;
using System.Net;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using RalvoNor;

namespace TelviFen
{
    /// <summary>
    /// For things directly related to updating the MainView
    /// </summary>
    public class MainViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Quality test types for internal use
        /// </summary>
        public enum QualityTestsType { TypeCheck, Ping, LargePing, Transfer }

        /// <summary>
        /// This is fired whenever Refresh is requested. Mainly used to stop threads that may be aware of adapters that are no
        /// longer visible
        /// </summary>
        public event EventHandler ResetNowEvent;

        /// <summary>
        /// Event called when the property of this instance changes
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Generic method to notify that a property of this class has changed
        /// </summary>
        /// <param name="propertyName"></param>
        private void OnPropertyChanged(string propertyName)
        {
            // Copying the delegate to a local means a handler removed between the null check and
            // the call cannot cause a null reference.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// For measuring connection quality of all the found devices
        /// </summary>
        private QualityModel qualityModel = new QualityModel();

        /// <summary>
        /// For adapter discovery
        /// </summary>
        private AdapterModel adapterModel;

        /// <summary>
        /// For device discovery
        /// </summary>
        private DeviceModel deviceModel;

        /// <summary>
        /// For keeping track of alive connections
        /// </summary>
        private AliveModel aliveModel;

        /// <summary>
        /// For performing global checks
        /// </summary>
        private GlobalChecksData globalChecksModel = new GlobalChecksData();
       
        /// <summary>
        /// For doing ThoroughAnalysis or ChangeChannelManually
        /// </summary>
        private ChannelViewModel channelViewModel;

        /// <summary>
        /// Task id of periodic global checks
        /// </summary>
        private long globalChecksTaskId = -1;

        /// <summary>
        /// Task id of periodic network views update
        /// </summary>
        private long networksViewUpdateTaskId = -1;

        /// <summary>
        /// Initialize. Do all needed initializations and setups
        /// </summary>
        public MainViewModel()
        {
            // Retrieve last saved setting
            ShowDbm = Properties.Settings.Default.ShowDbm;

            // The adapter model is created before its PropertyChanged is subscribed below, so no
            // adapter-list change is forwarded until that subscription is made.
            adapterModel = new AdapterModel();

            aliveModel = new AliveModel("ZalrevelConnectionService", false, true);
            // Every change to the alive list is turned into device-model connection changes by
            // AliveList_CollectionChanged.
            aliveModel.AliveList.CollectionChanged +=
                new NotifyCollectionChangedEventHandler(AliveList_CollectionChanged);

            // The device model gets this instance's quality model, whose QualityChanged results
            // are applied to the device model's devices in QualityModel_QualityChanged.
            deviceModel = new DeviceModel(qualityModel);

            qualityModel.QualityChanged += 
                new QualityModel.QualityChangedHandler(QualityModel_QualityChanged);

            // Only changes named "AdapterList" are passed on to this class's listeners; other
            // adapter-model properties are ignored.
            adapterModel.PropertyChanged += 
                new PropertyChangedEventHandler(AdapterModel_PropertyChanged);

            channelViewModel = new ChannelViewModel();

            // Start periodic tasks
            int networksViewUpdateInterval = Tools.GetAppSettingOrDefault<int>("ApplicationNetworksViewUpdate", 10 * 1000);
            // A setting of zero or less disables the networks update and leaves its task id at -1;
            // the default is 10 000 ms.
            if (networksViewUpdateInterval > 0)
            {
                // The returned id is kept so Start and RefreshNow can force an immediate run
                // instead of waiting a full interval.
                networksViewUpdateTaskId = Tools.ActionThreadManager.Enqueue(null,
                    new Action<object>(NetworksViewUpdateTick), this, -1, networksViewUpdateInterval);
            }

            // Default is 3000 ms; as with the networks update, zero or less means no periodic
            // global checks.
            int globalChecksInterval = Tools.GetAppSettingOrDefault<int>("ApplicationGlobalChecksInterval", 3 * 1000);
            if (globalChecksInterval > 0)
            {
                globalChecksTaskId = Tools.ActionThreadManager.Enqueue(null,
                    new Action<object>(GlobalChecksTick), this, -1, globalChecksInterval);
            }

            // Start idle timer
            idleTimeout = Tools.GetAppSettingOrDefault<int>("ApplicationPauseTestingAfterMinutes", 3) * 60;
            // The setting is in minutes and is turned into seconds here, so the default 3 gives
            // 180; zero or less disables idle pausing.
            if(idleTimeout > 0)
            {
                // The idle check runs every 10 seconds, so with the default timeout testing pauses
                // between 180 and about 190 seconds after the last recorded action; this task's id
                // is not kept.
                Tools.ActionThreadManager.Enqueue(null, 
                    new Action<object>(IdleTimeoutTick), this, -1, 10 * 1000);
            }
        }

        /// <summary>
        /// Idle timeout for idle pause
        /// </summary>
        private int idleTimeout;

        /// <summary>
        /// Pause testing when the user has been idle longer than the idle timeout
        /// </summary>
        /// <param name="sender"></param>
        private void IdleTimeoutTick(object sender)
        {
            // Only ever pauses; nothing here resumes, so testing stays paused until something sets
            // IsPaused to false, such as RefreshNow or the end of ChangeChannel.
            if(DateTime.Now.Subtract(lastUserAction).TotalSeconds > idleTimeout)
            {
                if(!IsPaused) IsPaused = true;
            }
        }

        /// <summary>
        /// Last user action timestamp for idle timer
        /// </summary>
        private DateTime lastUserAction = DateTime.Now;


        /// <summary>
        /// User has done something
        /// </summary>
        public void NotifyUserAction()
        {
            // Called when the networks window reports activity and after the networks and channel
            // dialogs close, which pushes the idle pause back by a full timeout.
            lastUserAction = DateTime.Now;
        }

        /// <summary>
        /// Called when the adapter collection in the AdapterModel is modified (signal to new Wifi network visiblilty)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void AdapterModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "AdapterList")
            {
                // Re-raising under the same name makes bindings to this class's AdapterList reread
                // the list.
                OnPropertyChanged(e.PropertyName);   // re-emit to clients
            }
        }

        /// <summary>
        /// Update the visible networks of all adapters
        /// </summary>
        /// <param name="sender"></param>
        private void NetworksViewUpdateTick(object sender)
        {
            DebugStopWatch watch = new DebugStopWatch("Update visible networks");

            List<string> ssids = new List<string>();
            // Iterates over a copy, so changes to AdapterList made while the networks are updated
            // do not disturb the loop.
            foreach (AdapterData adapter in new List<AdapterData>(AdapterList))
            {
                AdapterModel.UpdateVisibleNetworks(adapter);
                if(adapter.HasVisibleNetworks)
                {
                    foreach(Inssider.WirelessDetails wifi in adapter.VisibleNetworks)
                    {
                        // An SSID seen by two adapters is added twice, once per adapter.
                        ssids.Add(wifi.Ssid);
                    }
                }
            }
            // Raised once after every adapter has been updated, so views reread the visible
            // networks once per tick.
            OnPropertyChanged("AdapterList");

            if(ssids.Count == 0)
            {
                watch.End("No networks found");
            }
            else
            {
                // The logged result joins the names with commas: networks "A" and "B" give "A,B".
                watch.End(String.Join(",", ssids.ToArray()));
            }
        }

        /// <summary>
        /// Perform and renew global checks
        /// </summary>
        /// <param name="sender"></param>
        void GlobalChecksTick(object sender)
        {
            PerformGlobalChecks();
        }

        /// <summary>
        /// Forward changes of the alive list to the device model on the dispatcher thread
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AliveList_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // The event arguments are captured by the delegate and handled later through
            // AppTools.Dispatch, so the device model is changed only from there.
            AppTools.Dispatch(new Action(
            delegate
            {
                // A Reset carries no item lists, so every connection is cleared instead.
                if (e.Action == NotifyCollectionChangedAction.Reset)
                {
                   deviceModel.ClearConnections();
                }
                else
                {
                    // For a Replace both lists are set, so the old connection is removed before
                    // the new one is added.
                    if (e.OldItems != null)
                    {
                        foreach (AliveData removed in e.OldItems)
                        {
                            // Removal goes by IP address alone; the port of the endpoint plays no
                            // part.
                            deviceModel.RemoveConnection(removed.IPEndPoint.Address);
                        }
                    }
                    if (e.NewItems != null)
                    {
                        foreach (AliveData data in e.NewItems)
                        {
                            deviceModel.AddConnection(data);
                        }
                    }
                }
            }));
        }

        /// <summary>
        /// Delegate for measuring qualities
        /// </summary>
        /// <param name="client"></param>
        /// <param name="quality"></param>
        /// <param name="performance"></param>
        /// <param name="type"></param>
        /// <param name="name"></param>
        private void QualityModel_QualityChanged(IPAddress client, object quality, double performance, QualityModel.MeasurementType type, string name)
        {
            // Results for a client that the device model does not know are dropped.
            DeviceData pingData = deviceModel.FindDeviceData(client);
            if (pingData != null)
            {
                // The measurement name is matched against the QualityTestsType member names; any
                // other name is ignored.
                if (name == QualityTestsType.Ping.ToString())
                {
                    pingData.PingQuality = new QualityData(quality, performance);
                }
                else if (name == QualityTestsType.LargePing.ToString())
                {
                    pingData.LargePingQuality = new QualityData(quality, performance);
                }
                else if (name == QualityTestsType.Transfer.ToString())
                {
                    pingData.TransferQuality = new QualityData(quality, performance);

                    // A successful transfer marks the client in ComputerInfo as having the
                    // connection service.
                    if (pingData.TransferQuality.IsSuccess)
                    {
                        // No need to check (computer to computer transfer does not indicate anything) 
                        // if this connection has the ComputerData service
                        ComputerInfo.Instance.SetHasConnectionService(client, true);
                    }
                }
                else if (name == QualityTestsType.TypeCheck.ToString())
                {
                    // For a type check the quality object itself is cast to DeviceType and the
                    // performance value is not used.
                    pingData.Type = (DeviceType)quality; 
                }
            }
        }

        /// <summary>
        /// Reset the results of the global checks
        /// </summary>
        private void ClearGlobalChecks()
        {
            // All four results read false until the next run of PerformGlobalChecks sets them
            // again.
            GlobalChecks.HasNetworkConnection = false;
            GlobalChecks.IsIPAssigned = false;
            GlobalChecks.AreLocalPortsOpen = false;
            GlobalChecks.IsManikinDetected = false;
        }

        /// <summary>
        /// Perform the global checks and place results in GlobalChecks property
        /// </summary>
        private void PerformGlobalChecks()
        {
            DebugStopWatch watch = new DebugStopWatch("GlobalChecks IsNetworkAvailable");
            // Each check is timed on its own, and results are written one at a time in this order,
            // so views may briefly show a mix of old and new values.
            GlobalChecks.HasNetworkConnection = NetworkTools.IsNetworkAvailable;
            watch.End();
            watch = new DebugStopWatch("GlobalChecks IsIPAssigned");
            GlobalChecks.IsIPAssigned = NetworkTools.IsIPAssigned;
            watch.End();
            watch = new DebugStopWatch("GlobalChecks AreLocalPortsOpen");
            GlobalChecks.AreLocalPortsOpen = NetworkTools.AreLocalPortsOpen;
            watch.End();
            watch = new DebugStopWatch("GlobalChecks IsManikinDetected");
            GlobalChecks.IsManikinDetected = ComputerInfo.Instance.HasManikinServer();
            watch.End();
        }

        /////////// Properties
        #region Properties
        /// <summary>
        /// List of currently known devices
        /// </summary>
        public ReadOnlyObservableCollection<DeviceData> DeviceList
        {
            get
            {
                return deviceModel.DeviceList;
            }
        }

        /// <summary>
        /// Get all the wlan adapters
        /// </summary>
        public ObservableCollection<AdapterData> AdapterList
        {
            get
            {
                // Returns the adapter model's own collection, so clearing it in RefreshNow or
                // ChangeChannel empties the adapter model's list.
                return adapterModel.AdapterList;
            }
        }

        /// <summary>
        /// Currently selected adapter
        /// </summary>
        public AdapterData SelectedAdapter
        {
            get
            {
                return this.selectedAdapter;
            }
            set
            {
                // The alive model is given the new adapter's address; RefreshNow sets this to the
                // first adapter found.
                this.selectedAdapter = value;
                aliveModel.SetRequestingAddress(this.selectedAdapter.Address);
                OnPropertyChanged("SelectedAdapter");
            }
        }
        /// <summary>
        /// Backing field of the selected adapter
        /// </summary>
        AdapterData selectedAdapter = null;

        /// <summary>
        /// Trigger start in the task runner
        /// </summary>
        public void Start()
        {
            // Forces both periodic tasks to run now rather than after their first interval.
            Tools.ActionThreadManager.PerformPeriodicActionNow(networksViewUpdateTaskId);
            Tools.ActionThreadManager.PerformPeriodicActionNow(globalChecksTaskId);
        }

        /// <summary>
        /// To be called on close
        /// </summary>
        public void Dispose()
        {
            // Stores ShowDbm so the constructor reads it back on the next start.
            Properties.Settings.Default.ShowDbm = this.ShowDbm;
            Properties.Settings.Default.Save();
        }

        /// <summary>
        /// Pause or resume the measuring of connections until further notice (when opening a window of separate
        /// intentions these measurements may disturb the performance.
        /// </summary>
        public bool IsPaused
        {
            get
            {
                return Tools.ActionThreadManager.IsPaused;
            }
            set
            {
                // Returns when the state already matches, so no change is raised and RefreshNow is
                // not run again.
                if (Tools.ActionThreadManager.IsPaused == value)
                {
                    return;
                }
                if (Tools.ActionThreadManager.IsPaused)
                {
                    // After resuming, RefreshNow clears devices and adapters, so every resume,
                    // including the one at the end of ChangeChannel, rebuilds the lists.
                    Tools.ActionThreadManager.Resume();
                    this.OnPropertyChanged("IsPaused");
                    this.RefreshNow(); //  immediately update contents when resuming from paused state
                }
                else
                {
                    Tools.ActionThreadManager.PauseWait();
                    this.OnPropertyChanged("IsPaused");
                }
            }
        }

        /// <summary>
        /// Strength shown in dBm
        /// </summary>
        public bool ShowDbm
        {
            get
            {
                return showDbm;
            }
            set
            {
                // Raised on every set, even for the same value; the networks window copies this
                // back through its own PropertyChanged.
                showDbm = value;
                OnPropertyChanged("ShowDbm");
            }
        }
        bool showDbm;  // member field (as local outside of settings for easy update to all views)
        #endregion

        /////////// Add device
        #region AddDevice
        /// <summary>
        /// Command for adding a manual device
        /// </summary>
        public System.Windows.Input.ICommand AddDeviceCommand
        {
            get
            {
                // A new RelayCommand is made on every read of the property.
                return new RelayCommand(
                    (p) => this.AddDevice()
                );
            }
        }


        /// <summary>
        /// Find a new device on some address that is known from before (test)
        /// </summary>
        void AddDevice()
        {
            AddDeviceView window = new AddDeviceView();
            // ShowDialog returns a nullable bool; only an explicit true goes on, so cancelling or
            // closing adds nothing.
            if (window.ShowDialog() == true)
            {
                try
                {
                    // Parse throws on text that is not an IP address; the catch below shows the
                    // error and nothing is added.
                    IPAddress addTest = IPAddress.Parse(window.SelectedAddress);
                    AliveData data = aliveModel.CreateManualAliveData(addTest);
                    deviceModel.AddDeviceManually(data);
                }
                catch (Exception e)
                {
                    App.ShowException(e);
                }
            }

        }
        #endregion AddDevice

        /////////// Global checks
        #region GlobalChecks

        /// <summary>
        /// The results of all global checks for this host computer
        /// </summary>
        public GlobalChecksData GlobalChecks
        {
            get
            {
                return this.globalChecksModel;
            }

            set
            {
                // Replacing the instance raises no PropertyChanged, so bindings keep the old
                // object.
                this.globalChecksModel = value;
            }
        }
        #endregion GlobalChecks

        /////////// Refresh
        #region Refresh

        public bool RefreshNowAvailable
        {
            get
            {
                return refreshNowAvailable;
            }
            set
            {
                // False while a refresh is queued or running, and set back to true at the end of
                // the queued action.
                refreshNowAvailable = value;
                OnPropertyChanged("RefreshNowAvailable");
            }
        }
        bool refreshNowAvailable = true;

        /// <summary>
        /// Command to Refresh now
        /// </summary>
        public System.Windows.Input.ICommand RefreshNowCommand
        {
            get
            {
                return new RelayCommand(
                    (p) => this.RefreshNow()
                );
            }
        }

        /// <summary>
        /// Do a complete reset and clear-out of connections and refresh the list with devices on all adapters
        /// This is also set up to be triggered by key F5
        /// </summary>
        public void RefreshNow()
        {
            // First resume if paused
            if(this.IsPaused)
            {
                // Resuming through the setter already runs RefreshNow, so nothing more is needed here.
                IsPaused = false;
                return;
            }

            this.RefreshNowAvailable = false;
            // Reset all counters
            if (this.ResetNowEvent != null)
            {
                // Listeners are reset first so that threads aware of the old adapters stop before
                // connections are closed and lists cleared.
                this.ResetNowEvent(this, EventArgs.Empty);  
            }

            deviceModel.CloseConnections();
            ComputerInfo.Instance.Clear();
            // Clearing raises the collection's change notification, so views show no adapters
            // until the queued rebuild fills the list again.
            this.AdapterList.Clear();

            this.ClearGlobalChecks();

            // The non-modal message stays open until the queued action closes it.
            MessageWindow w = MessageWindow.ShowNonModal(null, Properties.Resources.ProgramName, Properties.Resources.RetrieveInfo);
            // The whole rebuild runs as a queued action; it is passed -1 twice where the periodic
            // tasks pass an interval.
            Tools.ActionThreadManager.Enqueue(null, 
                new Action<object> (
                (object o) =>
                {
                    // The manager is paused while the wireless client and network interfaces are
                    // refreshed, and resumed near the end of this action.
                    Tools.ActionThreadManager.PauseWait();

                    AdapterModel.RefreshWlanClient();
                    NetworkTools.RefreshAllNetworkInterfaces();   
                   
                    // Make quick update of networks as well
                    Tools.ActionThreadManager.PerformPeriodicActionNow(networksViewUpdateTaskId);
                    // Forces quick runs of both periodic tasks so networks and global checks are
                    // filled in early.
                    Tools.ActionThreadManager.PerformPeriodicActionNow(globalChecksTaskId);

                    // Update adapters
                    adapterModel.UpdateAdapterList(); 

                    // With no adapters found, SelectedAdapter keeps its earlier value.
                    if (adapterModel.AdapterList.Count > 0)
                    {
                        // Select first on initial refresh
                        SelectedAdapter = adapterModel.AdapterList[0];
                    }

                    Tools.ActionThreadManager.Resume();
                    this.RefreshNowAvailable = true;

                    // Closing the message is the last step, after the manager has resumed and
                    // RefreshNow is available again.
                    MessageWindow.CloseWindow(w);
                }), null, -1, -1);
        }
        #endregion Refresh


        /////////// ViewNetworks
        #region ViewNetworks

        /// <summary>
        /// Command for per-adapter viewing of networks window
        /// </summary>
        public System.Windows.Input.ICommand ViewNetworksCommand
        {
            get
            {
                return new RelayCommand(
                    (p) => this.ViewNetworks(p as AdapterData)
                );
            }
        }

        /// <summary>
        /// Get our window with all visible networks discovered on this adapter interface
        /// </summary>
        /// <param name="data"></param>
        void ViewNetworks(AdapterData data)
        {
            if (data == null)
            {
                return;
            }
            // The field is overwritten each time, so UpdateNetworksWindowIfAny always works on the
            // latest window.
            networksWindow = new NetworksView();
            networksWindow.UserAction += new Action(NotifyUserAction);

            // The channel is cast to int for the networks view model.
            NetworksViewModel manager = new NetworksViewModel(data.NetworkInterface, (int)data.Channel, data.MacAddress);
            networksWindow.DataContext = manager;
            // ShowDbm is copied in, and changes made in the window are copied back here, so they
            // are saved by Dispose.
            manager.ShowDbm = this.ShowDbm;
            manager.PropertyChanged += (ss,ev) =>
            {
                if (ev.PropertyName=="ShowDbm")
                {
                    this.ShowDbm = manager.ShowDbm;
                }
            };

            // Make initial and separate every-period updates 
            this.UpdateNetworksWindowIfAny();

            // Modal; user activity is recorded once the window closes.
            networksWindow.ShowDialog();
            NotifyUserAction();
        }

        /// <summary>
        /// Update all networks for alle adapters discovered
        /// </summary>
        public void UpdateNetworksWindowIfAny()
        {
            // Does nothing until a networks window has been made; then it pushes every adapter's
            // VisibleNetworks list to that window's manager.
            if (networksWindow != null)
            {
                foreach (AdapterData adapter in this.AdapterList)
                {
                    networksWindow.Manager.UpdateVisibleNetworks(adapter.NetworkInterface, adapter.VisibleNetworks);
                }
            }
        }

        /// <summary>
        /// Window instance for current presentation
        /// </summary>
        NetworksView networksWindow;
         #endregion ViewNetworks

        /////////// ChangeChannel
        #region ChangeChannel

        /// <summary>
        /// Command for per-adapter channel change
        /// </summary>
        public System.Windows.Input.ICommand ChangeChannelCommand
        {
            get
            {
                return new RelayCommand(
                    (p) => this.ChangeChannel(p as AdapterData)
                );
            }
        }

        /// <summary>
        /// Make it possible to set the window cursor from the view part of the MainWindow
        /// </summary>
        public event Action<bool> SetWaitCursorEvent;

        /// <summary>
        /// Change the channel of the adapter
        /// </summary>
        /// <param name="adapter"></param>
        void ChangeChannel(AdapterData adapter)
        {
            if (adapter == null)
            {
                return;
            }

            if (SetWaitCursorEvent != null)
            {
                SetWaitCursorEvent(true);
            }

            // Testing is paused and connections and adapters are cleared before the channel tools
            // run.
            IsPaused = true;
            deviceModel.CloseConnections();
            this.AdapterList.Clear();
            try
            {
                channelViewModel.Initialize();
                channelViewModel.SetCurrentAdapter(adapter);

                // The wait cursor is cleared before any message or dialog is shown.
                if (SetWaitCursorEvent != null)
                {
                    SetWaitCursorEvent(false);
                }

                // Without legal channels a message is shown and the method returns; the finally
                // block still halts the channel model, records activity and resumes.
                if (channelViewModel.LegalChannels == null)
                {
                    System.Windows.MessageBox.Show(Properties.Resources.UnableGetLegalChannels, 
                        Properties.Resources.CantChangeChannel, 
                        System.Windows.MessageBoxButton.OK, 
                        System.Windows.MessageBoxImage.Asterisk);
                    return;
                }

                ChangeChannelView window = new ChangeChannelView(channelViewModel);
                window.ShowDialog();

                // Only ThoroughAnalysis opens a further window; Manual and QuickAnalysis need
                // nothing more here.
                if (window.DialogResult == true)
                {
                    switch (window.ChangeChannelMode)
                    {
                        case ChangeChannelModeType.Manual:
                            {
                                // Done
                            }
                            
                            break;

                        case ChangeChannelModeType.QuickAnalysis:
                            {
                                // Monitor Mode - no need to do anything (when back)
                            }
                            
                            break;

                        case ChangeChannelModeType.ThoroughAnalysis:
                            {
                                // Graphs visualisations of all channels
                                ChannelOptimizationView analysisWindow = new ChannelOptimizationView(channelViewModel, false);
                                analysisWindow.ShowDialog();
                            }
                            break;

                        default:
                            break;
                    }
                }
            }
            finally
            {
                // Runs on every exit path, including exceptions; resuming through IsPaused calls
                // RefreshNow, which rebuilds the adapter list cleared above.
                channelViewModel.Halt();
                NotifyUserAction();
                IsPaused = false;   
            }   
        }
        #endregion ChangeChannel

        /// <summary>
        /// Version line for release version indications or alpha/beta
        /// </summary>
        public string Version
        {
            get
            {
                // The version text is appended directly, with no separator added.
                return Properties.Resources.Version + Tools.ProgramVersion();
            }
        }

    }
}
