/*
 * Drives channel changes and channel searches for a wireless manikin by feeding events into the
 * static ChannelStateBase state machine and doing the network work for each step it asks for.
 * Callers first pass an adapter to SetCurrentAdapter, which records the gateway and reads the
 * legal channels; then they call ChangeChannel or StartOptimization. Each worker method connects
 * to the manikin if needed, does its job, and always ends by signalling exactly one result event,
 * with any payload in an object array. A one-second timer copies the machine's progress into the
 * bindable Progress property, and status changes are pushed into Status.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Net.NetworkInformation;
using System.ComponentModel;

namespace TelviFen
{
    public class ChannelViewModel : INotifyPropertyChanged
    {
        #region Constructor methods
        public ChannelViewModel()
        {
            // Registers this instance with the static state machine; since the field is static,
            // creating a second view model replaces the first.
            ChannelStateBase.model = this;

            fallbackTimeout = RalvoNor.Tools.GetAppSettingOrDefault<int>("ChangeChannelConfirmTimeout", 90000);
            // The confirm timeout is raised to at least the reconnect interval plus 15 s. Field
            // initializers run before this body, so that is 5000 + 15000 = 20000; a configured
            // 10000 becomes 20000.
            if (fallbackTimeout < manikinReconnectInterval + 15000)
            {
                fallbackTimeout = manikinReconnectInterval + 15000;
            }

            cycleChannelsTimeout = RalvoNor.Tools.GetAppSettingOrDefault<int>("CycleChannelsTimeout", 90000);
            largePingTimeout = RalvoNor.Tools.GetAppSettingOrDefault<int>("ApplicationLargePingTimeout", 2000);

            ChannelTestList = new ObservableCollection<ChannelData>();

            // The handlers are attached to static events, so they stay attached for the life of
            // the process.
            ChannelStateBase.OnStatusChanged += new EventHandler(ChannelStateBase_OnStatusChanged);
            ChannelStateBase.OnProgressReset += new EventHandler(ChannelStateBase_OnProgressReset);
            progressTimer.Elapsed += new System.Timers.ElapsedEventHandler(progressTimer_Elapsed);
        }

        public void Initialize()
        {
            ChannelStateBase.Initialize();
            Progress = -1;
        }

        public void Halt()
        {
            progressTimer.Stop();
        }
        #endregion

        #region Properties implementing
        public string Status
        {
            get { return status; }
            set
            {
                status = value;
                OnPropertyChanged("Status");
            }
        }

        public double Progress
        {
            get { return progress; }
            set
            {
                progress = value;
                OnPropertyChanged("Progress");
            }
        }
        #endregion

        #region Event Handlers
        void ChannelStateBase_OnStatusChanged(object sender, EventArgs e)
        {
            Status = ChannelStateBase.Status;
        }

        void ChannelStateBase_OnProgressReset(object sender, EventArgs e)
        {
            // Forces an immediate poll so a reset is shown without waiting up to a second for the
            // timer.
            progressTimer_Elapsed(null, null);
        }

        void progressTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            var status = ChannelStateBase.Progress;
            // Assigns only when the value differs, so bindings are not notified every second for
            // an unchanged value.
            if (status != Progress)
                Progress = status;
        }
        #endregion

        public ObservableCollection<ChannelData> ChannelTestList { get; set; }

        /// <summary>
        /// properties
        /// </summary>
        public RalvoNor.AdapterData CurrentAdapter { get; private set; }
        public uint[] LegalChannels { get; private set; }
        public virtual int FallbackTimeout { get { return fallbackTimeout; } }
        public virtual int CycleChannelsTimeout { get { return cycleChannelsTimeout; } }


        /// <summary>
        /// Function that initiates a State Machine that will try to change the channel
        /// of the wifi manikin and will return to a pre known presumably working channel
        /// if the manikin is not reachable at the new channel within a time delay.
        /// </summary>
        /// <param name="onChangeChannelDoneAction">Action that will be called when channel is changed or change is failed</param>
        public void ChangeChannel(Action<ChangeChannelDoneEventArgs> onChangeChannelDoneAction, uint newChannel)
        {
            // Captures the current channel and gateway now, so the machine has a channel to fall
            // back to if the manikin is lost on the new one.
            var state = new ChangeChannelParams(onChangeChannelDoneAction, newChannel, CurrentAdapter.Channel, CurrentAdapter.Gateway);

            Signal(ChannelStateBase.StateEvent.DoSetChannel, state);
            // Progress is polled only after the machine has been signalled; Halt stops the
            // polling.
            progressTimer.Start();
        }

        /// <summary>
        /// Function that initiates a State Machine that will try to find the best channel
        /// in the specific interval.
        /// </summary>
        public void StartOptimization(Action<ChangeChannelDoneEventArgs> onOptimizeChannelDoneAction, bool quickAnalysis)
        {
            // Rebuilds the test list with fresh entries, one per legal channel, so interference
            // sums and speeds from an earlier run are not carried over. LegalChannels must have
            // been set by a successful SetCurrentAdapter, or this loop has nothing to iterate.
            ChannelTestList.Clear();
            var orgChannel = CurrentAdapter.Channel;
            foreach (var channel in LegalChannels)
                ChannelTestList.Add(new ChannelData(channel));

            if (quickAnalysis)
            {
                // A quick analysis gets only the signal strength, because it rates channels from
                // nearby networks without moving the manikin.
                var state = new OptimizeChannelParams(onOptimizeChannelDoneAction, orgChannel, CurrentAdapter.Gateway, CurrentAdapter.SignalStrengthDBMMax);
                Signal(ChannelStateBase.StateEvent.DoQuickAnalysis, state);
                progressTimer.Start();
            }
            else
            {
                // A thorough analysis gets the test list itself, so measured speeds are written
                // into the entries the UI shows.
                var state = new ThoroughAnalysisParams(onOptimizeChannelDoneAction, orgChannel, CurrentAdapter.Gateway, CurrentAdapter.SignalStrengthDBMMax, ChannelTestList);
                Signal(ChannelStateBase.StateEvent.DoThoroughAnalysis, state);
                progressTimer.Start();
            }
        }

        /// <summary>
        /// Function that will cancel the state machine asynchronous
        /// </summary>
        public void Stop()
        {
            ChannelStateBase.SignalAsync(ChannelStateBase.StateEvent.Cancel);
        }

        public virtual void SetChannel(object args)
        {
            var ev = ChannelStateBase.StateEvent.Failed;
            try
            {
                var state = args as ChangeChannelParams;
                if (manikinModel == null)
                    ManikinConnect();

                // The manikin is given both channels and the timeout, so it can return to
                // OrgChannel if the change is not confirmed within fallbackTimeout.
                if (manikinModel != null && manikinModel.SetChannel(state.NewChannel, state.OrgChannel, fallbackTimeout))
                    ev = ChannelStateBase.StateEvent.SetChannelDone;
                else
                {
                    // On a refused change, the pending change is cancelled before Failed is
                    // reported.
                    if (manikinModel != null) manikinModel.Cancel();
                    ev = ChannelStateBase.StateEvent.Failed;
                }
            }
            catch (Exception ex)
            {
                ev = ChannelStateBase.StateEvent.Failed;
            }
            finally { Signal(ev); }
        }
        const int updateServiceChangeChannelDelay = 2000;
        const int updateServiceChangeChannelDuration = 2000;

        public virtual void ConfirmChannel(object args)
        {
            var ev = ChannelStateBase.StateEvent.Failed;
            // The payload is a boxed uint; any other type throws here, outside the try, so no
            // event is signalled.
            var channel = (uint)args;
            try
            {

                if (manikinModel == null)
                    ManikinConnect();

                if (manikinModel != null && manikinModel.ConfirmChannelChange(channel))
                    ev = ChannelStateBase.StateEvent.ChannelConfirmed;
                else
                {
                    ev = ChannelStateBase.StateEvent.Failed;
                }
            }
            catch (Exception ex)
            {
                ev = ChannelStateBase.StateEvent.Failed;
            }
            finally { Signal(ev); }
        }

        public virtual void GetChannel(object obj)
        {
            var ev = ChannelStateBase.StateEvent.Failed;
            object[] args = new object[] { };
            try
            {
                var state = (ThoroughAnalysisParams)obj;
                uint? channel = null;
                // Unlike the other steps, no connection is attempted here, so with no model the
                // step reports Failed.
                if (manikinModel != null)
                    channel = manikinModel.GetChannel();

                if (channel == null)
                {
                    ev = ChannelStateBase.StateEvent.Failed;
                    // The return still runs the finally, which signals Failed with an empty
                    // payload.
                    return;
                }

                ev = ChannelStateBase.StateEvent.GetChannelDone;
                // On success the payload is a one-element array holding the channel the manikin
                // reports.
                args = new object[] { channel ?? 0 };
            }
            catch (Exception ex)
            {
                ev = ChannelStateBase.StateEvent.Failed;
            }
            finally { Signal(ev, args); }
        }

        public virtual void CancelChannel()
        {
            var ev = ChannelStateBase.StateEvent.Failed;
            // The payload flag is true only when the manikin accepts the cancel.
            object[] args = new object[] { false };
            try
            {
                if (manikinModel == null)
                    ManikinConnect();

                if (manikinModel != null && manikinModel.Cancel())
                {
                    ev = ChannelStateBase.StateEvent.Cancelled;
                    args = new object[] { true };
                }
                else
                {
                    // After a failed cancel it waits retryInterval (1 s) before reporting Failed.
                    System.Threading.Thread.Sleep(retryInterval);
                    ev = ChannelStateBase.StateEvent.Failed;
                }
            }
            catch (Exception ex)
            {
                ev = ChannelStateBase.StateEvent.Failed;
            }
            finally { Signal(ev, args); }
        }

        /// <summary>
        /// next step of the "thorough analysis" state machine
        /// this function will cycle all wanted channels and it will return if manikin is still reachable at the last cycled channel)
        /// </summary>
        public virtual void ThoroughAnalysisInitialize(object obj)
        {
            var ev = ChannelStateBase.StateEvent.Failed;
            try
            {
                var state = (ThoroughAnalysisParams)obj;
                Progress = -1;

                if (manikinModel == null)
                    ManikinConnect();

                // Builds the cycle order from the test list and ends it on the original channel.
                // For a list of 1, 6 and 11 with original channel 6, the cycle is 1, 6, 11, 6.
                var channels = new List<uint>();
                foreach (var channellInfo in state.ChannelTestList)
                    channels.Add((uint)channellInfo.Channel);

                // With an empty test list this index throws, and the catch turns that into Failed.
                if (channels[channels.Count - 1] != state.OrgChannel)
                    channels.Add(state.OrgChannel);

                if (manikinModel != null && manikinModel.CycleChannels(channels.ToArray(), cycleChannelsTimeout))
                    ev = ChannelStateBase.StateEvent.Initialized;
                else
                {
                    if (manikinModel != null) manikinModel.Cancel();
                    ev = ChannelStateBase.StateEvent.Failed;
                }
            }
            catch (Exception ex)
            {
                ev = ChannelStateBase.StateEvent.Failed;
            }
            finally { Signal(ev); }
        }

        /// <summary>
        /// Reconnect with manikin after manikin/pc soft reboot
        /// </summary>
        /// <param name="args"></param>
        public virtual void AdapterReconnect(object args)
        {
            var ev = ChannelStateBase.StateEvent.Failed;
            object[] state = new object[] { };
            // The payload is an array holding the deadline as a DateTime and a flag for an extra
            // first pause.
            var x = (object[])args;
            DateTime endTime = (DateTime)x[0];
            bool increasePauseBetweenFirstConnectionAttempt = (bool)x[1];
            try
            {
                // A starting value of 0 counts as invalid; only a non-null reading from the
                // manikin ends the loop.
                uint? channel = 0; // start with a channel mesaured as invalid (WiFiManikin always uses values > 0 as channel)
                if (increasePauseBetweenFirstConnectionAttempt)
                    System.Threading.Thread.Sleep(4000); // Increase time to reassign IP address as new network come's into place

                // The timer starts at the time of entry, so the adapter check first runs about 15
                // s after entering the loop.
                DateTime lastSuccessfullPing = DateTime.Now;
                while (true)
                {
                    if (DateTime.Now > endTime)
                    {
                        ev = ChannelStateBase.StateEvent.Timeout;
                        return;
                    }
                    // Let NetworkService or UpdateService Service takecare of the network connection for 15 seconds
                    var ifMonitorResultIPStat = DateTime.Now - lastSuccessfullPing;

                    // Once 15 s pass without reaching the manikin, it checks whether any interface
                    // still has the adapter's gateway and restarts the adapter only if none does.
                    // The timer is reset either way, so the check runs at most once every 15 s.
                    if (ifMonitorResultIPStat.TotalMilliseconds > 15000)
                    {
                        var netInfo = RalvoNor.NetworkTools.GetInterfaceIPAddresses();
                        bool IpOk = false;
                        foreach (var ni in netInfo.Values)
                        {
                            if (ni.Gateway == CurrentAdapter.Gateway)
                            {
                                IpOk = true;
                                break;
                            }
                        }

                        if (!IpOk)
                        {
                            RestartAdapter();
                        }
                        lastSuccessfullPing = DateTime.Now;
                    }
                    // Each attempt waits one second, then builds a new connection, because the old
                    // one may point at a network that no longer exists.
                    System.Threading.Thread.Sleep(retryInterval);
                    ManikinConnect();
                    if (manikinModel != null)
                    {
                        channel = manikinModel.GetChannel();
                        if (channel != null)
                            break;
                    }
                }
                // Reached only through the break, with a non-null channel, which becomes the
                // payload.
                ev = ChannelStateBase.StateEvent.Connected;
                state = new object[] { channel ?? 0 };
            }
            catch (Exception ex)
            {
                ev = ChannelStateBase.StateEvent.Failed;
            }
            finally { Signal(ev, state); }
        }

        public virtual void SpeedTest(object obj)
        {
            var ev = ChannelStateBase.StateEvent.Failed;
            object[] state = new object[] { };
            try
            {
                var args = (ThoroughAnalysisParams)obj;
                // The result carries channel number 0; only its Mbps value is filled and passed
                // on.
                var speedResult = new ChannelData(0);
                speedResult.Mbps = DoSpeedTest();
                ev = ChannelStateBase.StateEvent.SpeedTestDone;
                state = new object[] { (object)speedResult };
            }
            catch (Exception ex)
            {
                ev = ChannelStateBase.StateEvent.Failed;
            }
            finally { Signal(ev, state); }
        }

        public virtual uint GetBestChannel(object args)
        {
            try
            {
                if (args is OptimizeChannelParams)
                {
                    var state = (OptimizeChannelParams)args;
                    // Quick mode: picks the channel with the least combined interference. 0 means
                    // no candidate, so the original channel is kept.
                    var channel = UpdateChannelListInterferringChannels(ChannelTestList, state.OrgChannel);
                    if (channel == 0)
                        return 0; // no candidate - keep old channel
                    return channel;
                }
                else if (args is ThoroughAnalysisParams)
                {
                    var state = (ThoroughAnalysisParams)args;
                    uint bestChannel = 0;
                    double topSpeed = Double.NaN;

                    // Thorough mode: picks the highest measured speed among tested channels other
                    // than the original. The first tested candidate is always taken, because
                    // bestChannel is still 0. For speeds 1→12, 6 (original)→20 and 11→15, the
                    // result is 11.
                    foreach (var cTest in ChannelTestList)
                        if (cTest.Channel != state.OrgChannel && cTest.IsTested && (bestChannel == 0 || cTest.Mbps > topSpeed))
                        {
                            bestChannel = cTest.Channel;
                            topSpeed = cTest.Mbps;
                        }
                    if (bestChannel == 0)
                        return 0; // no candidate - keep old channel
                    return bestChannel;
                }
                return 0;
            }
            catch (Exception ex)
            {
                RalvoNor.Log.WriteLine("GetBestChannel failed: " + ex.Message);
                return 0;
            }
        }

        public virtual uint UpdateChannelListInterferringChannels(ObservableCollection<ChannelData> channelList, uint currentChannel)
        {
            // A null MAC address means no connection, and 0 means no candidate.
            if (CurrentAdapter.MacAddress == null) return 0;// not connected
            var macAddress = new Inssider.MacAddress(CurrentAdapter.MacAddress.GetAddressBytes());
            var macString = macAddress.ToString();
            uint found = 0;
            double minPowerDBM = Double.NaN;
            int interfereingPower;
            foreach (var channel in channelList)
            {
                // Sums the power of every visible network except our own access point, matched by
                // MAC string, whose channel interferes with the candidate.
                foreach (var network in CurrentAdapter.VisibleNetworks)
                    if (network.MacAddress.ToString() != macString && RalvoNor.NetworkTools.AreChannelsInterfering((int)channel.Channel, (int)network.Channel))
                    {
                        // Int32.MinValue marks an unset maximum, so the current RSSI is used in
                        // its place.
                        if (network.RssiMax == Int32.MinValue)
                            interfereingPower = network.Rssi;
                        else
                            interfereingPower = network.RssiMax;
                        // Each interferer is weakened by 3 dB per channel of distance. The uint
                        // subtraction wraps, and the unchecked cast back to int restores the
                        // signed gap: a network at −60 dBm on channel 6 adds −66 dBm to channel 4.
                        // A channel with no interferers keeps NaN, which counts as no power at all.
                        channel.AddInterferringChannelStrength(interfereingPower - 3 * Math.Abs((int)(channel.Channel - network.Channel)));
                    }
                double powerDBM = Double.IsNaN(channel.InterferringChannelsStrengthDBM) ? Double.NegativeInfinity : channel.InterferringChannelsStrengthDBM;
                // The current channel is rated but never chosen, since a move must lead somewhere
                // else.
                if (channel.Channel != currentChannel) // do not include our own channel
                    if (found == 0 || powerDBM < minPowerDBM)
                    {
                        found = channel.Channel;
                        minPowerDBM = powerDBM;
                    }
            }
            return found;
        }

        public double DoSpeedTest()
        {

            // Ping test
            long mintime = -1;
            // Sends three 65500-byte pings to the gateway and keeps the fastest reply. A ping that
            // fails returns −1 and is ignored.
            int repeatpings = 3;
            int packagesize = 65500;
            for (int i = 0; i < repeatpings; i++)
            {
                long delay = RalvoNor.NetworkTools.Ping(CurrentAdapter.Gateway, packagesize, largePingTimeout);
                if (delay != -1 && (mintime == -1 || delay < mintime))
                    mintime = delay;
                System.Threading.Thread.Sleep(500);
            }

            if (mintime != -1)
            {
                // Bytes per second are converted to megabits, then doubled because the echoed
                // payload crosses the link twice. With a best time of 50 ms: 65500 / 0.05 /
                // 1048576 × 8 × 2 ≈ 20 Mbps. If every ping fails, the result is 0.
                return (double)packagesize / ((double)mintime / 1000) / (1024 * 1024) * 8 * 2;
            }
            else
                return 0;
        }

        public void SetCurrentAdapter(RalvoNor.AdapterData adapter)
        {
            CurrentAdapter = adapter;
            ManikinConnect();
            // LegalChannels becomes null when there is no adapter or the manikin cannot be
            // reached.
            if (CurrentAdapter != null && manikinModel != null)
                LegalChannels = manikinModel.GetLegalChannels(CurrentAdapter.Channel);
            else
                LegalChannels = null;
        }

        private void ManikinConnect()
        {
            // The old model is dropped first; if the constructor throws, the model stays null, and
            // every caller tests for that.
            manikinModel = null;
            try
            {
                manikinModel = new RalvoNor.ManikinModel(CurrentAdapter.Gateway);
            }
            catch (Exception ex)
            {
                manikinModel = null;
            }
        }

        private bool RestartAdapter()
        {
            try
            {
                var netInterface = new NetAdapterDeviceClass();
                var description = this.CurrentAdapter.NetworkInterface.Description;
                // Restarts every device whose description is a prefix of the adapter's
                // description, so "Intel Wireless" matches "Intel Wireless #2". It returns true
                // even when nothing matched, and false only when an exception is thrown.
                foreach (var device in netInterface.DevicesByDevice)
                {
                    if (
                        this.CurrentAdapter.NetworkInterface != null &&
                        description.Length >= device.Description.Length &&
                        device.Description == description.Substring(0, device.Description.Length)
                        )
                    {
                        device.Restart();
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        private void Signal(ChannelStateBase.StateEvent stateEvent)
        {
            ChannelStateBase.Signal(stateEvent);
        }

        private void Signal(ChannelStateBase.StateEvent stateEvent, params object[] list)
        {
            ChannelStateBase.Signal(stateEvent, list);
        }

        private void signalOnChangeChannelDone(Action<ChangeChannelDoneEventArgs> action, ChangeChannelResult result)
        {
            // The result goes to the caller's callback through AppTools.Dispatch with a second
            // value of 0.
            AppTools.Dispatch<ChangeChannelDoneEventArgs>(action, new ChangeChannelDoneEventArgs(result, 0));
        }

        private void signalOnOptimizeChannelDone(Action<ChangeChannelDoneEventArgs> action, ChangeChannelResult result)
        {
            AppTools.Dispatch<ChangeChannelDoneEventArgs>(action, new ChangeChannelDoneEventArgs(result, 0));
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        private void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }

        private const int retryInterval = 1000;
        private int fallbackTimeout;
        private int cycleChannelsTimeout;
        private int manikinReconnectInterval = 5000;
        private RalvoNor.ManikinModel manikinModel;
        private int largePingTimeout;
        /// <summary>
        /// The timer polls the machine's progress once a second; Progress is −1 until a value
        /// arrives.
        /// </summary>
        private System.Timers.Timer progressTimer = new System.Timers.Timer(1000);
        private string status;
        private double progress = -1;
    }
}
