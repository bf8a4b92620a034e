/*
 * Runs model.SetChannel on a worker thread. When SetChannelDone arrives, it opens a progress
 * window of model.FallbackTimeout and moves to Reconnecting. Failure reports
 * ChannelCouldNotBeChanged, and other events fall back to the default handling.
 */
using System;
using RalvoNor;

namespace TelviFen.SetChannel
{
    public class SetChannel : ChannelState<ChangeChannelParams>
    {
        public SetChannel(ChangeChannelParams changeChannelParams)
            :base(changeChannelParams)
		{
            Status = String.Format(GetString("SettingChannelTo"), changeChannelParams.NewChannel);

            StartThread(model.SetChannel);
		}

        protected override ChannelStateBase SetEvent( StateEvent stateEvent, params object[] list )
		{
			switch( stateEvent )
			{
				case StateEvent.SetChannelDone:
                    InitializeProgress(DateTime.Now, DateTime.Now + TimeSpan.FromMilliseconds(model.FallbackTimeout));

                    return new Reconnecting(channelParams, true);

                case StateEvent.Failed:
                    Status = GetString("SetChannelFailed");
                    AppTools.Dispatch(channelParams.OnDone, new ChangeChannelDoneEventArgs(ChangeChannelResult.ChannelCouldNotBeChanged, 0));

                    // The base handling clears the timer and returns the idle state.
                    return base.SetEvent(StateEvent.Failed);
			}

            return base.SetEvent(stateEvent);
        }

	}
}
