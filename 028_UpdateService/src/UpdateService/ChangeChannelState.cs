/*
 * Wi-Fi channel requests pass through a small state machine. Every request and every timer tick
 * enters channelEvent under one lock, and the current state decides whether the event does
 * anything. One 2-second one-shot timer delays three actions: a plain set, the start of a channel
 * cycle, and a cancel; the state left behind picks which of them runs when it fires. After a set
 * with a fallback, a second timer reverts to the fallback unless ConfirmChannelChange arrives
 * first, while a cycle walks a queue of channels, advancing on its own timer or on confirmation of
 * the channel just reached. Switches run on separate threads and report back through
 * OnChangeChannelDone, which fills CurrentChannel.
 */
using System;
using System.Collections.Generic;
using System.Management;
using System.Timers;
using System.Threading;
using Timer = System.Timers.Timer;

namespace UpdateService
{
    class ChangeChannelState
    {
        private enum ChannelState
        {
            Idle,
            DelayedSetChannel,
            DelayedFallback,
            DelayedCycleChannels,
            DelayedCancel,
            CycleChannels,
        };

        public enum ChannelEvent
        {
            SetChannel,
            SetChannelTimer,
            FallbackTimer,
            ConfirmChannelChange,
            CycleChannels,
            CycleChannelsTimer,
            Cancel,
        };

        /// <summary>
        /// Nullable only until the constructor sets Idle; every later transition happens inside
        /// channelEvent, or CycleChannelsNext called from it, under changeChannelSync.
        /// </summary>
        private ChannelState? state = null;

        private Timer changeChannelTimer;
        /// <summary>
        /// Target of a pending set; the two fields below hold the fallback channel (0 for none) and
        /// its timeout in milliseconds, all copied from the SetChannel arguments.
        /// </summary>
        private uint changeChannel;
        private uint changeChannelFallbackChannel;
        private double changeChannelFallbackTimeout;

        private Timer fallbackTimer;
        /// <summary>
        /// Channel to revert to; zero means none. Confirmation does not clear it, so a later Cancel
        /// still switches to it once the delay ends.
        /// </summary>
        private uint fallbackChannel;

        private Timer cycleChannelsTimer;
        /// <summary>
        /// Channels still to visit in a cycle; null when no cycle is running, which the timer and
        /// confirm handlers take as a reason to go Idle.
        /// </summary>
        private Queue<uint> cycleChannels;
        /// <summary>
        /// Time of the last cycle step, checked against a 10-second minimum before the cycle timer
        /// may advance.
        /// </summary>
        private DateTime cycleChannelsLastChange = DateTime.MinValue;

        /// <summary>
        /// Null while a switch is in progress, then set to the reported channel by
        /// OnChangeChannelDone.
        /// </summary>
        private uint? currentChannel = null;
        private object changeChannelSync = new object();

        public uint? CurrentChannel
        {
            get {
                lock (changeChannelSync)
                {
                    return currentChannel;
                }
            }
        }

        public ChangeChannelState()
        {
            state = ChannelState.Idle;

            changeChannelTimer = new Timer();
            changeChannelTimer.AutoReset = false;
            // 2000 ms one-shot delay shared by set, cycle start and cancel.
            changeChannelTimer.Interval = 2000;
            changeChannelTimer.Enabled = false;
            changeChannelTimer.Elapsed += new ElapsedEventHandler(changeChannelTimer_Elapsed);

            fallbackTimer = new Timer();
            fallbackTimer.AutoReset = false;
            fallbackTimer.Enabled = false;
            fallbackTimer.Elapsed += new ElapsedEventHandler(fallbackTimer_Elapsed);

            cycleChannelsTimer = new Timer();
            // Repeats; its interval comes from the CycleChannels arguments.
            cycleChannelsTimer.AutoReset = true;
            cycleChannelsTimer.Enabled = false;
            cycleChannelsTimer.Elapsed += new ElapsedEventHandler(cycleChannelsTimer_Elapsed);
        }

        /// <summary>
        /// SetChannel takes a uint channel, a uint fallback channel and a double timeout in ms.
        /// CycleChannels takes a uint[] and a double interval in ms, and ConfirmChannelChange takes
        /// the uint channel reached. Unboxing needs these exact types, so an int literal in any
        /// slot throws InvalidCastException. Timer events take no arguments.
        /// </summary>
        public void channelEvent(ChannelEvent channelEvent, params object[] list)
        {
            lock (changeChannelSync)
            {
                switch (channelEvent)
                {
                    case ChannelEvent.SetChannel:
                        // cancel any timers
                        changeChannelTimer.Stop();
                        fallbackTimer.Stop();

                        // cancel cycle channels
                        cycleChannels = null;
                        cycleChannelsTimer.Stop();

                        changeChannel = (uint)list[0];
                        changeChannelFallbackChannel = (uint)list[1];
                        changeChannelFallbackTimeout = (double)list[2];

                        // set timer
                        changeChannelTimer.Start();
                        state = ChannelState.DelayedSetChannel;
                        break;

                    case ChannelEvent.SetChannelTimer:
                        if (state == ChannelState.DelayedSetChannel)
                        {
                            // Example: SetChannel(6u, 1u, 30000.0) switches to 6 after 2 s and
                            // arms a 30 s timer that returns to 1 unless confirmed first.
                            if (changeChannelFallbackChannel > 0)
                            {
                                fallbackChannel = changeChannelFallbackChannel;
                                fallbackTimer.Interval = changeChannelFallbackTimeout;
                                fallbackTimer.Start();
                                InternalChangeChannel(changeChannel);
                                state = ChannelState.DelayedFallback;
                            }
                            else
                            {
                                InternalChangeChannel(changeChannel);
                                state = ChannelState.Idle;
                            }
                        }
                        else if (state == ChannelState.DelayedCycleChannels)
                        {
                            if (cycleChannels != null)
                            {
                                // The last channel of the list becomes the fallback, so a Cancel
                                // during the cycle returns there.
                                if (changeChannelFallbackChannel > 0)
                                {
                                    fallbackChannel = changeChannelFallbackChannel;
                                }

                                state = ChannelState.CycleChannels;
                                // The first step happens at once; the timer only paces the steps
                                // after it.
                                cycleChannelsTimer.Start();

                                CycleChannelsNext();
                            }
                            else
                            {
                                state = ChannelState.Idle;
                            }
                        }
                        else if (state == ChannelState.DelayedCancel)
                        {
                            // go to fallback
                            if (fallbackChannel > 0)
                            {
                                InternalChangeChannel(fallbackChannel);
                            }
                            // Cleared so that a second Cancel does not switch again.
                            fallbackChannel = 0;
                            state = ChannelState.Idle;
                        }
                        break;

                    case ChannelEvent.ConfirmChannelChange:
                        if (state == ChannelState.DelayedFallback)
                        {
                            // confirm received, cancel the fallback timer
                            fallbackTimer.Stop();
                            state = ChannelState.Idle;
                        }
                        else if (state == ChannelState.CycleChannels)
                        {
                            if (cycleChannels != null)
                            {
                                // confirm received, go to the next channel
                                if (currentChannel != null && (uint)list[0] == currentChannel)
                                {
                                    // Only a confirmation for the channel just switched to counts,
                                    // and while that switch is running currentChannel is null, so
                                    // the event is ignored. Restarting the timer gives the new
                                    // channel a full interval.
                                    cycleChannelsTimer.Stop();
                                    CycleChannelsNext();
                                    cycleChannelsTimer.Start();
                                }
                            }
                            else
                            {
                                state = ChannelState.Idle;
                            }
                        }

                        break;

                    case ChannelEvent.FallbackTimer:
                        if (state == ChannelState.DelayedFallback)
                        {
                            // go to fallback
                            if (fallbackChannel > 0)
                            {
                                InternalChangeChannel(fallbackChannel);
                            }

                            state = ChannelState.Idle;
                        }
                        break;

                    case ChannelEvent.CycleChannels:
                        // cancel any timers
                        changeChannel = 0;
                        // Drops any fallback left from an earlier set; the cycle sets its own when
                        // the delay ends.
                        fallbackChannel = 0;
                        changeChannelTimer.Stop();
                        fallbackTimer.Stop();
                        cycleChannelsTimer.Stop();

                        cycleChannelsTimer.Interval = (double)list[1];

                        uint[] channels = (uint[])list[0];

                        if (channels.Length <= 0)
                        {
                            state = ChannelState.Idle;
                            break;
                        }

                        // For {1, 6, 11} the fallback is 11.
                        changeChannelFallbackChannel = channels[channels.Length - 1];

                        cycleChannels = new Queue<uint>(channels.Length);
                        foreach (uint channel in channels)
                        {
                            cycleChannels.Enqueue(channel);
                        }

                        changeChannelTimer.Start();
                        state = ChannelState.DelayedCycleChannels;

                        break;

                    case ChannelEvent.CycleChannelsTimer:
                        if (state == ChannelState.CycleChannels)
                        {
                            if (cycleChannels != null)
                            {
                                // With an interval of 3000 ms, ticks come 3, 6, 9 and 12 s after
                                // the last step and only the 12 s tick advances; with an interval
                                // above 10 s, every tick advances.
                                if ((DateTime.Now - cycleChannelsLastChange).TotalMilliseconds >= 10000)
                                {
                                    CycleChannelsNext();
                                }
                            }
                            else
                            {
                                state = ChannelState.Idle;
                            }
                        }
                        break;

                    case ChannelEvent.Cancel:
                        // cancel any other actions
                        changeChannel = 0;
                        changeChannelTimer.Stop();
                        fallbackTimer.Stop();
                        cycleChannels = null;
                        cycleChannelsTimer.Stop();

                        // set timer for fallback
                        changeChannelTimer.Start();
                        state = ChannelState.DelayedCancel;
                        break;
                }
            }
        }

        private void InternalChangeChannel(uint channel)
        {
            // Because this is cleared before the switch thread starts, confirmations are ignored
            // until OnChangeChannelDone reports.
            currentChannel = null;

            ThreadStart changeNetworkChannelThreadCmd = () =>
            {
                Wifi.Library.WifiControl.ChangeChannel(
                    channel,
                    OnChangeChannelDone);
            };

            // The caller holds changeChannelSync, so the switch runs on its own thread; the
            // callback takes the same lock and waits until channelEvent returns.
            Thread changeNetworkChannelThread = new Thread(changeNetworkChannelThreadCmd);
            changeNetworkChannelThread.Start();
        }

        private void OnChangeChannelDone(UInt32 channel)
        {
            lock (changeChannelSync)
            {
                currentChannel = channel;
            }
        }
        
        /// <summary>
        /// Timer handlers run on pool threads and feed the matching event back through
        /// channelEvent, where the state check ignores ticks that arrive after the state has moved
        /// on.
        /// </summary>
        private void changeChannelTimer_Elapsed (Object sender, ElapsedEventArgs e)
        {
            channelEvent(ChannelEvent.SetChannelTimer);
        }

        private void fallbackTimer_Elapsed(Object sender, ElapsedEventArgs e)
        {
            channelEvent(ChannelEvent.FallbackTimer);
        }

        private void cycleChannelsTimer_Elapsed(Object sender, ElapsedEventArgs e)
        {
            channelEvent(ChannelEvent.CycleChannelsTimer);
        }

        /// <summary>
        /// Requires a non-empty queue: callers check for null, and the queue is dropped as soon as
        /// it empties. Taking the last channel ends the cycle at once, without waiting for its
        /// confirmation.
        /// </summary>
        private void CycleChannelsNext()
        {
            uint channel = cycleChannels.Dequeue();
            InternalChangeChannel(channel);
            cycleChannelsLastChange = DateTime.Now;

            if (cycleChannels.Count <= 0)
            {
                cycleChannelsTimer.Stop();
                cycleChannels = null;
                state = ChannelState.Idle;
            }
        }
    }
}
