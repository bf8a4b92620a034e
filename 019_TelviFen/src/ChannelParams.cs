using System;
using System.Collections.ObjectModel;
using System.Net;

namespace TelviFen
{
    /// <summary>
    /// What every channel operation carries through the state machine: the action called when it
    /// is done, the channel to fall back to and the gateway (the manikin's access point).
    /// </summary>
    public class ChannelParams
    {
        public ChannelParams(Action<ChangeChannelDoneEventArgs> onDone, uint orgChannel, IPAddress gateway)
        {
            OnDone = onDone;
            OrgChannel = orgChannel;
            Gateway = gateway;
        }

        public Action<ChangeChannelDoneEventArgs> OnDone { get; private set; }
        public uint OrgChannel { get; private set; }
        public IPAddress Gateway { get; private set; }
    }

    /// <summary>
    /// A change to one channel
    /// </summary>
    public class ChangeChannelParams : ChannelParams
    {
        public ChangeChannelParams(Action<ChangeChannelDoneEventArgs> onDone, uint newChannel, uint orgChannel, IPAddress gateway)
            : base(onDone, orgChannel, gateway)
        {
            NewChannel = newChannel;
        }

        public uint NewChannel { get; private set; }
    }

    /// <summary>
    /// A search for a better channel; DbmMax is the strongest signal seen on the adapter
    /// </summary>
    public class OptimizeChannelParams : ChannelParams
    {
        public OptimizeChannelParams(Action<ChangeChannelDoneEventArgs> onDone, uint orgChannel, IPAddress gateway, int dbmMax)
            : base(onDone, orgChannel, gateway)
        {
            DbmMax = dbmMax;
        }

        public int DbmMax { get; private set; }
    }

    /// <summary>
    /// A search that moves the manikin through the channels of ChannelTestList and writes the
    /// speed measured on each into the list
    /// (not an OptimizeChannelParams: GetBestChannel tells the two searches apart by type)
    /// </summary>
    public class ThoroughAnalysisParams : ChannelParams
    {
        public ThoroughAnalysisParams(Action<ChangeChannelDoneEventArgs> onDone, uint orgChannel, IPAddress gateway, int dbmMax, ObservableCollection<ChannelData> channelTestList)
            : base(onDone, orgChannel, gateway)
        {
            DbmMax = dbmMax;
            ChannelTestList = channelTestList;
        }

        public int DbmMax { get; private set; }

        public ObservableCollection<ChannelData> ChannelTestList { get; private set; }
    }
}
