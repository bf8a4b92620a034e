using System;

namespace TelviFen.SetChannel
{
    /// <summary>
    /// After the manikin took the new channel: runs model.AdapterReconnect until the manikin is
    /// reachable again, then model.ConfirmChannel on the new channel. If the manikin is found on
    /// the original channel, or not within model.FallbackTimeout, the change has failed (the
    /// manikin falls back by itself when the change is not confirmed).
    /// </summary>
    public class Reconnecting : ChannelState<ChangeChannelParams>
    {
        private readonly DateTime endTime;

        public Reconnecting(ChangeChannelParams changeChannelParams, bool increasePauseBeforeFirstAttempt)
            : base(changeChannelParams)
        {
            Status = String.Format(GetString("ReconnectingOn"), changeChannelParams.NewChannel);

            endTime = DateTime.Now + TimeSpan.FromMilliseconds(model.FallbackTimeout);
            StartThread(model.AdapterReconnect, endTime, increasePauseBeforeFirstAttempt);
        }

        protected override ChannelStateBase SetEvent(StateEvent stateEvent, params object[] list)
        {
            switch (stateEvent)
            {
                case StateEvent.Connected:
                    if ((uint)list[0] == channelParams.NewChannel)
                    {
                        Status = GetString("ConfirmingChannel");
                        StartThread(model.ConfirmChannel, channelParams.NewChannel);
                        return this;
                    }
                    if ((uint)list[0] == channelParams.OrgChannel)
                    {
                        return Done(ChangeChannelResult.ChannelCouldNotBeChanged, GetString("ChannelCouldNotBeChanged"));
                    }
                    // Any other reading (0: the change is still under way): ask again until the deadline.
                    StartThread(model.AdapterReconnect, endTime, false);
                    return this;

                case StateEvent.ChannelConfirmed:
                    return Done(ChangeChannelResult.ChannelChanged, String.Format(GetString("ChannelChangedTo"), channelParams.NewChannel));

                case StateEvent.Timeout:
                    return Done(ChangeChannelResult.ChannelCouldNotBeChanged, String.Format(GetString("CouldNotReconnectOn"), channelParams.NewChannel));

                case StateEvent.Failed:
                    return Done(ChangeChannelResult.ChannelCouldNotBeChanged, GetString("ChannelCouldNotBeChanged"));
            }

            return base.SetEvent(stateEvent, list);
        }

        private ChannelStateBase Done(ChangeChannelResult result, string status)
        {
            ResetTimeout();
            Status = status;
            uint channel = result == ChangeChannelResult.ChannelChanged ? channelParams.NewChannel : channelParams.OrgChannel;
            AppTools.Dispatch(channelParams.OnDone, new ChangeChannelDoneEventArgs(result, channel));
            return new ChannelState<Type>();
        }
    }
}
