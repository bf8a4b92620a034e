/*
 * Runs a channel-change state machine in which one static current state receives events through
 * Signal. Under a shared lock, Signal asks that state to handle the event and replaces it with the
 * state object it returns. The idle state ChannelState<Type> routes start events to setting,
 * analysis or cancelling states. Subclasses override SetEvent for their own events and fall back
 * to the base handling. All states share the static Status and Progress, which notify listeners,
 * and one timer that raises Timeout through Signal; worker threads report back the same way.
 */
using System;
using System.Text;
using System.Threading;
using TelviFen.ThoroughAnalysis;

namespace TelviFen
{
    public abstract class ChannelStateBase
    {
		/// <summary>
		/// The current state: it starts as the idle ChannelState&lt;Type&gt; and is replaced by
		/// whatever each handled event returns.
		/// </summary>
		private static ChannelStateBase channelState = new ChannelState<Type>();

		public enum StateEvent
		{
            DoSetChannel,
            DoQuickAnalysis,
            DoThoroughAnalysis,
			Initialized,            
			Connected,			
			AdapterListUpdated,
			GetChannelDone,
			SetChannelDone,
			SpeedTestDone,
			Timeout,
			ChannelConfirmed,
            Cancel,
            Cancelled,
            Failed,
        }

		public static ChannelViewModel model;

		protected abstract ChannelStateBase SetEvent(StateEvent stateEvent, params object[] list);

        /// <summary>
        /// Time CancellingStep1 waits after the worker thread is stopped before it moves on or
        /// reports the interruption.
        /// </summary>
        protected const double stopOperationTimeout = 5 * 1000; // ms
        /// <summary>
        /// Time CancellingStep2 allows model.CancelChannel before it reports InterruptedIndefinite.
        /// </summary>
        protected const double cancelTimeout = 30 * 1000; // ms

        /// <summary>
        /// Serializes transitions, because timer callbacks, worker threads and callers all signal
        /// concurrently.
        /// </summary>
        public static object Sync = new object();

        public static event EventHandler OnStatusChanged;
        public static event EventHandler OnProgressReset;

        public static void Initialize() 
        {
            timerStart = DateTime.MinValue;
            timeout = DateTime.MinValue;
            Status = GetString("WifiProfileMustBeDefault");
        }

		public static void Signal( StateEvent stateEvent, params object[] list )
		{
			lock( Sync )
			{
				// A state that returns this stays current; any other return value becomes the new
				// state.
				channelState = channelState.Event( stateEvent, list );
			}
		}

		/// <summary>
		/// Matches ParameterizedThreadStart so SignalAsync can hand it to a Thread; the argument
		/// must be a boxed StateEvent or the cast throws.
		/// </summary>
		public static void Signal(object state)
		{
            StateEvent stateEvent = (StateEvent)state;
            Signal(stateEvent);
		}

		/// <summary>
		/// Runs the transition on a new thread, so the caller does not wait for the lock or for the
		/// state's work.
		/// </summary>
		public static void SignalAsync( StateEvent stateEvent )
		{
			var thread = new Thread( Signal );
			thread.Name = "Async state signalling thread";
            thread.Start(stateEvent);
		}

        protected static DateTime timerStart = DateTime.MinValue;
        protected static DateTime timeout = DateTime.MinValue;

        /// <summary>
        /// Fraction of the current timed step already elapsed, or -1 when no step is timed.
        /// Example: with a 5000 ms window read 2000 ms after start, it returns 2000 / 5000 = 0.4;
        /// at or after the timeout it returns 1.
        /// </summary>
        public static double Progress 
        { 
            get 
            {
                DateTime now = DateTime.Now;
                if (timerStart != DateTime.MinValue && timeout != DateTime.MinValue)
                {
                    if (now < timeout)
                    {
                        TimeSpan timer = now - timerStart;
                        return timer.TotalMilliseconds / (timeout - timerStart).TotalMilliseconds;
                    }
                    else
                    {
                        return 1;
                    }
                }

                return -1;
            } 
        }

        /// <summary>
        /// Sets the shared window that Progress is measured against, then tells listeners to
        /// restart their progress display.
        /// </summary>
        protected void InitializeProgress(DateTime timerStart, DateTime timeout)
        {
            ChannelStateBase.timerStart = timerStart;
            ChannelStateBase.timeout = timeout;

            if (OnProgressReset != null)
            {
                OnProgressReset(null, null);
            }
        }

		private static string status;
		public static string Status {
			get
			{
				return status;
			}
			set
			{
				status = value;
				if( OnStatusChanged != null )
				{
					OnStatusChanged( null, null );
				}
			}
		}

		public static Type GetStateType()
		{
			return channelState.GetType();
		}

		private ChannelStateBase Event( StateEvent stateEvent, params object[] list )
		{
			return SetEvent(stateEvent, list);
		}

        /// <summary>
        /// Any lookup exception or missing key yields the fixed fallback text instead of null.
        /// </summary>
        protected static String GetString( String key)
        {
            String defaultValue = "String not found";
            String ret = null;
            try
            {
                ret = Properties.Resources.ResourceManager.GetString(key);
            }
            catch( Exception )
            {
            }
            return ret != null ? ret : defaultValue;
        }
    }

	/// <summary>
	/// Base for the concrete states; it carries the typed parameters of the running operation, and
	/// with Type as the argument it acts as the idle state.
	/// </summary>
	public class ChannelState<ParamsType> : ChannelStateBase
	{
		private Thread thread;
        protected ParamsType channelParams;
        /// <summary>
        /// Shared by all states, so starting a timer in one state replaces any timer a previous
        /// state started.
        /// </summary>
        private static System.Timers.Timer timer;

		public ChannelState()
		{
            channelParams = default(ParamsType);
		}

        public ChannelState(ParamsType channelParams)
        {
            this.channelParams = channelParams;
        }

		/// <summary>
		/// Default handling: it first clears the progress window and stops the timer, so any
		/// subclass falling back here ends its timeout. Each start event expects its parameter
		/// object in list[0].
		/// </summary>
		protected override ChannelStateBase SetEvent( StateEvent stateEvent, params object[] list )
		{
            ResetTimeout();

            switch( stateEvent )
            {
                case StateEvent.DoSetChannel:
                    return new SetChannel.SetChannel((ChangeChannelParams)list[0]);
                case StateEvent.DoQuickAnalysis:
                    OptimizeChannelParams optimizeChannelParams = (OptimizeChannelParams)list[0];

                    // A result of 0 means no better channel was found; any other value starts
                    // SetChannel with that channel.
                    uint gatewayChannel = model.GetBestChannel(optimizeChannelParams);
                    if (gatewayChannel != 0)
                    {
                        return new SetChannel.SetChannel(new ChangeChannelParams(optimizeChannelParams.OnDone, gatewayChannel, optimizeChannelParams.OrgChannel, optimizeChannelParams.Gateway));
                    }
                    else
                    {
                        Status = GetString("NotChangedNoInterferring");

                        AppTools.Dispatch(optimizeChannelParams.OnDone, new ChangeChannelDoneEventArgs(ChangeChannelResult.ChannelCouldNotBeChanged, 0));

                        return new ChannelState<Type>();
                    }

                case StateEvent.DoThoroughAnalysis:
                    ThoroughAnalysisParams thoroughAnalysisParams = (ThoroughAnalysisParams)list[0];
                    Status = GetString("InitializingForIterating");
                    // An empty test list leaves nothing to iterate, so the caller is told through
                    // OnDone that the channel could not be changed, and the machine stays idle.
                    if (thoroughAnalysisParams.ChannelTestList.Count > 0)
                    {
                        return new Initializing(thoroughAnalysisParams);
                    }
                    else
                    {
                        Status = GetString("NoOptimalChannel");

                        AppTools.Dispatch(thoroughAnalysisParams.OnDone, new ChangeChannelDoneEventArgs(ChangeChannelResult.ChannelCouldNotBeChanged, 0));

                        return new ChannelState<Type>();
                    }

                case StateEvent.Cancel:
                    // The idle state has nothing to stop, so Cancel is ignored there.
                    if (this.GetType() == typeof(ChannelState<Type>))
                    {
                        return this;
                    }

                    StopThread();

                    InitializeProgress(DateTime.Now, DateTime.Now + TimeSpan.FromMilliseconds(stopOperationTimeout));

                    // Passing true makes a timeout or failure during the stop phase continue into
                    // CancellingStep2.
                    return new CancellingStep1(channelParams as ChannelParams, true);

                case StateEvent.Cancelled:
                    return new ChannelState<Type>();

                case StateEvent.Failed:
                    return new ChannelState<Type>();

                case StateEvent.Timeout:
                    return new ChannelState<Type>();
			}

            // Any other event returns to idle.
            return new ChannelState<Type>();
        }

        protected void ResetTimeout()
        {
            timerStart = DateTime.MinValue;
            timeout = DateTime.MinValue;
            StopTimer();
        }

        protected void StartThread( ThreadStart threadStart )
        {
            thread = new Thread( threadStart );
            thread.Name = "Change channel thread";
            thread.Start();
        }

        protected void StartThread(ParameterizedThreadStart threadStart, params object[] list)
        {
            thread = new Thread(threadStart);
            thread.Name = "Change channel thread";
            // With no extra arguments the thread gets this state's parameters, with one it gets
            // that argument, and with more it gets the whole array.
            if (list == null || list.Length == 0)
            {
                thread.Start(channelParams);
            }
            else if (list.Length == 1) 
            {
                thread.Start(list[0]);
            }
            else
            {
                thread.Start(list);
            }
        }

        protected void StopThread()
        {
            if (thread != null)
            {
                thread.Abort();
            }
        }

        protected void StartTimer(double interval)
        {
            if (timer == null)
            {
                timer = new System.Timers.Timer();
                timer.AutoReset = false;
                timer.Elapsed += timer_Elapsed;
            }
            else
            {
                StopTimer();
            }

            // Intervals below 1 ms, including zero and negative values, are raised to 1 ms.
            if(interval < 1)
            {
                timer.Interval = 1;
            }
            else
            {
                timer.Interval = interval;
            }
            timer.Start();
        }

        protected void StopTimer()
        {
            if (timer != null)
            {
                timer.Stop();
            }
        }

        /// <summary>
        /// Runs on a timer thread and goes through the locked Signal path like any other event.
        /// </summary>
        void timer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            StopTimer();
            Signal(StateEvent.Timeout, null);
        }
	}

    /// <summary>
    /// First cancel step: the worker thread has already been stopped, and this state waits for
    /// Failed or for stopOperationTimeout to expire.
    /// </summary>
    public class CancellingStep1 : ChannelState<ChannelParams>
    {
        private bool runStep2;
        public CancellingStep1(ChannelParams args, bool runStep2)
            : base(args)
        {
            this.runStep2 = runStep2;

            Status = GetString("StoppingOperation");

            StartTimer(stopOperationTimeout);
        }

        protected override ChannelStateBase SetEvent(StateEvent stateEvent, params object[] list)
        {
            switch (stateEvent)
            {
                // Both Timeout and Failed end the stop phase; with runStep2 the cancel phase gets
                // a fresh progress window and timer before CancellingStep2 starts.
                case StateEvent.Timeout:
                case StateEvent.Failed:
                    StopTimer();
                    if (runStep2)
                    {
                        InitializeProgress(DateTime.Now, DateTime.Now + TimeSpan.FromMilliseconds(cancelTimeout));
                        StartTimer(cancelTimeout);
                        return new CancellingStep2(channelParams);
                    }
                    else
                    {
                        AppTools.Dispatch(channelParams.OnDone, new ChangeChannelDoneEventArgs(ChangeChannelResult.Interrupted, 0));

                        return new ChannelState<Type>();
                    }

                // A second Cancel gives up waiting and reports the outcome as indefinite.
                case StateEvent.Cancel:
                    StopTimer();

                    AppTools.Dispatch(channelParams.OnDone, new ChangeChannelDoneEventArgs(ChangeChannelResult.InterruptedIndefinite, 0));

                    return new ChannelState<Type>();
            }

            // Other events are ignored and this state stays current.
            return this;
        }
    }

    /// <summary>
    /// Second cancel step: it runs model.CancelChannel on a worker thread, bounded by the timer
    /// that CancellingStep1 started just before constructing it.
    /// </summary>
    public class CancellingStep2 : ChannelState<ChannelParams>
    {
        public CancellingStep2(ChannelParams args)
            : base(args)
        {
            Status = GetString("Cancelling");

            StartThread(model.CancelChannel);
        }

        protected override ChannelStateBase SetEvent(StateEvent stateEvent, params object[] list)
        {
            switch (stateEvent)
            {
                case StateEvent.Cancelled:
                    StopTimer();

                    AppTools.Dispatch(channelParams.OnDone, new ChangeChannelDoneEventArgs(ChangeChannelResult.Interrupted, 0));

                    return new ChannelState<Type>();

                case StateEvent.Failed:
                    // A new step restarts CancelChannel, while the shared timer keeps running, so
                    // retries stay within the cancelTimeout window.
                    return new CancellingStep2(channelParams);

                case StateEvent.Timeout:
                    AppTools.Dispatch(channelParams.OnDone, new ChangeChannelDoneEventArgs(ChangeChannelResult.InterruptedIndefinite, 0));

                    return new ChannelState<Type>();

                case StateEvent.Cancel:
                    StopTimer();

                    AppTools.Dispatch(channelParams.OnDone, new ChangeChannelDoneEventArgs(ChangeChannelResult.InterruptedIndefinite, 0));

                    return new ChannelState<Type>();

                // Any unexpected event stops the timer and returns to idle without notifying
                // OnDone.
                default:
                    StopTimer();

                    return new ChannelState<Type>();
            }
        }
    }

}
