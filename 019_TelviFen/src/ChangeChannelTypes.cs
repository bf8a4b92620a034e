using System;

namespace TelviFen
{
    /// <summary>
    /// How the user chose to change the channel
    /// </summary>
    public enum ChangeChannelModeType
    {
        Manual,
        QuickAnalysis,
        ThoroughAnalysis
    }

    /// <summary>
    /// How a channel change or analysis ended
    /// </summary>
    public enum ChangeChannelResult
    {
        ChannelChanged,
        ChannelCouldNotBeChanged,
        Interrupted,
        InterruptedIndefinite
    }

    /// <summary>
    /// Handed to the caller's done action when the state machine is done
    /// </summary>
    public class ChangeChannelDoneEventArgs : EventArgs
    {
        public ChangeChannelDoneEventArgs(ChangeChannelResult result, uint channel)
        {
            Result = result;
            Channel = channel;
        }

        public ChangeChannelResult Result { get; private set; }
        public uint Channel { get; private set; }
    }
}
