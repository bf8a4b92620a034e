/*
 * The thorough analysis: the manikin is asked to cycle through the channels of the test list and
 * back to the original channel (model.ThoroughAnalysisInitialize). On each channel the machine
 * waits for the manikin (model.AdapterReconnect), measures the speed (model.SpeedTest), asks the
 * manikin for its channel to be sure the measurement was made there (model.GetChannel) and writes
 * the result into the test list. Back on the original channel, the best channel is set as in a
 * quick analysis, or NoOptimalChannel ends it.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace TelviFen.ThoroughAnalysis
{
    /// <summary>
    /// Hands the channel cycle to the manikin.
    /// </summary>
    public class Initializing : ChannelState<ThoroughAnalysisParams>
    {
        public Initializing(ThoroughAnalysisParams thoroughAnalysisParams)
            : base(thoroughAnalysisParams)
        {
            StartThread(model.ThoroughAnalysisInitialize);
        }

        protected override ChannelStateBase SetEvent(StateEvent stateEvent, params object[] list)
        {
            switch (stateEvent)
            {
                case StateEvent.Initialized:
                    Status = GetString("TestingChannels");
                    return new Connecting(channelParams, 0);

                case StateEvent.Failed:
                    Status = GetString("UnableToStartTestingChannels");
                    AppTools.Dispatch(channelParams.OnDone, new ChangeChannelDoneEventArgs(ChangeChannelResult.ChannelCouldNotBeChanged, 0));
                    return new ChannelState<Type>();
            }
            return base.SetEvent(stateEvent, list);
        }

        /// <summary>
        /// The channels in the order the manikin visits them: the test list, ending on the
        /// original channel (as model.ThoroughAnalysisInitialize builds it).
        /// </summary>
        internal static List<uint> Cycle(ThoroughAnalysisParams p)
        {
            List<uint> channels = p.ChannelTestList.Select(c => c.Channel).ToList();
            if (channels[channels.Count - 1] != p.OrgChannel)
            {
                channels.Add(p.OrgChannel);
            }
            return channels;
        }

        /// <summary>
        /// Ends the analysis: sets the best tested channel, or reports that none was found.
        /// </summary>
        internal static ChannelStateBase Finish(ThoroughAnalysisParams p)
        {
            uint bestChannel = model.GetBestChannel(p);
            if (bestChannel != 0)
            {
                return new SetChannel.SetChannel(new ChangeChannelParams(p.OnDone, bestChannel, p.OrgChannel, p.Gateway));
            }
            Status = GetString("NoOptimalChannel");
            AppTools.Dispatch(p.OnDone, new ChangeChannelDoneEventArgs(ChangeChannelResult.ChannelCouldNotBeChanged, 0));
            return new ChannelState<Type>();
        }
    }

    /// <summary>
    /// Waits until the manikin is reachable on the next channel of the cycle.
    /// </summary>
    public class Connecting : ChannelState<ThoroughAnalysisParams>
    {
        private readonly List<uint> cycle;
        private readonly int index;

        public Connecting(ThoroughAnalysisParams thoroughAnalysisParams, int index)
            : base(thoroughAnalysisParams)
        {
            this.cycle = Initializing.Cycle(thoroughAnalysisParams);
            this.index = index;

            DateTime now = DateTime.Now;
            DateTime endTime = now + TimeSpan.FromMilliseconds(model.CycleChannelsTimeout);
            InitializeProgress(now, endTime);
            Status = String.Format(GetString("ReconnectingOn"), cycle[index]);
            StartThread(model.AdapterReconnect, endTime, index == 0);
        }

        protected override ChannelStateBase SetEvent(StateEvent stateEvent, params object[] list)
        {
            switch (stateEvent)
            {
                case StateEvent.Connected:
                    uint channel = (uint)list[0];
                    // Still on the channel before, or between channels (0): the manikin has not moved on yet.
                    if (channel == 0 || (index > 0 && channel == cycle[index - 1] && channel != cycle[index]))
                    {
                        return new Connecting(channelParams, index);
                    }
                    int reached = cycle.IndexOf(channel, index);
                    if (reached < 0)
                    {
                        Status = GetString("LostConnection");
                        return Initializing.Finish(channelParams);
                    }
                    // Channels the manikin left before it was reached again are not tested.
                    for (int skipped = index; skipped < reached; skipped++)
                    {
                        ChannelData data = TestEntry(channelParams, cycle[skipped]);
                        if (data != null)
                        {
                            data.Status = String.Format(GetString("CouldNotReconnectOn"), cycle[skipped]);
                        }
                    }
                    if (TestEntry(channelParams, channel) == null)
                    {
                        // Only the original channel closing the cycle is not in the test list.
                        return Initializing.Finish(channelParams);
                    }
                    return new SpeedTesting(channelParams, reached);

                case StateEvent.Timeout:
                case StateEvent.Failed:
                    Status = GetString("LostConnection");
                    AppTools.Dispatch(channelParams.OnDone, new ChangeChannelDoneEventArgs(ChangeChannelResult.ChannelCouldNotBeChanged, 0));
                    return new ChannelState<Type>();
            }
            return base.SetEvent(stateEvent, list);
        }

        internal static ChannelData TestEntry(ThoroughAnalysisParams p, uint channel)
        {
            return p.ChannelTestList.FirstOrDefault(c => c.Channel == channel);
        }
    }

    /// <summary>
    /// Measures the speed on the channel reached, then checks the manikin is still on it.
    /// </summary>
    public class SpeedTesting : ChannelState<ThoroughAnalysisParams>
    {
        private readonly List<uint> cycle;
        private readonly int index;
        private ChannelData result;

        public SpeedTesting(ThoroughAnalysisParams thoroughAnalysisParams, int index)
            : base(thoroughAnalysisParams)
        {
            this.cycle = Initializing.Cycle(thoroughAnalysisParams);
            this.index = index;

            Status = GetString("ConfirmingChannel");
            StartThread(model.SpeedTest);
        }

        protected override ChannelStateBase SetEvent(StateEvent stateEvent, params object[] list)
        {
            ChannelData entry = Connecting.TestEntry(channelParams, cycle[index]);
            switch (stateEvent)
            {
                case StateEvent.SpeedTestDone:
                    result = (ChannelData)list[0];
                    result.Status = GetString("Success");
                    StartThread(model.GetChannel);
                    return this;

                case StateEvent.GetChannelDone:
                    if ((uint)list[0] == cycle[index])
                    {
                        entry.CopyTest(result);
                    }
                    else
                    {
                        entry.Status = GetString("Failed");
                    }
                    return Next();

                case StateEvent.Failed:
                    entry.Status = GetString("Failed");
                    return Next();
            }
            return base.SetEvent(stateEvent, list);
        }

        private ChannelStateBase Next()
        {
            if (index == cycle.Count - 1)
            {
                return Initializing.Finish(channelParams);
            }
            return new Connecting(channelParams, index + 1);
        }
    }
}
