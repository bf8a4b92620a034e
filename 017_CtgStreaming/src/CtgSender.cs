/*
 * Streams generated CTG curves over UDP multicast. Each Tick takes one FHR/UA sample from the
 * generator and reports a delayed copy of the values through FhrUpdated and UaUpdated. Every tenth
 * tick packs the collected samples into the frame, serializes it onto a queue and clears the
 * buffers. A background thread drains that queue to the socket, pausing between sends for a time
 * set by IsLive. Setting MulticastIP or MulticastPort rebuilds the socket and thread, and dt or
 * Reset must build the frame before the first Tick.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;

using System.Threading;
using System.Timers;


namespace CtgStreaming
{
    public class CtgSender
    {
        private const int _sendInterval = 10;

        private Thread _senderThread;

        private CurveStreamingFrame _frame;
        private CurveBuffer _FHR;
        private CurveBuffer _UA;

        public CtgStreamingBase _comm = null;
        #region  event support

        public event System.Action<double> FhrUpdated;
        public event System.Action<double> UaUpdated;
        public event System.Action<String> LogEvent;
        #endregion // Event support

		private CtgGeneration _generator = new CtgGeneration();

		private int _displayDelay;
        private int _dt;
        private string _ip;
        private int _port;

        private int _timestamp;

        private ConcurrentQueue<byte[]> _msgQueue = new ConcurrentQueue<byte[]>();
        private Queue<Tuple<double, double>> _sampleBacklog = new Queue<Tuple<double, double>>();

        /// <summary>
        /// Pause between queue checks in ExecuteSend: 10 ms until IsLive first changes, then 50 ms
        /// live or 1 ms otherwise, so at most one frame goes out per pause.
        /// </summary>
        private int _sendSleepDuration = _sendInterval;
        private bool _isLive = true;
        /// <summary>
        /// Counts down the ticks left before the next frame; TimeToSend reloads it with 10 when it
        /// reaches zero.
        /// </summary>
        private int samplesToSend = _sendInterval;

        public CtgSender()
        {
            _generator = new CtgGeneration();
            _FHR = new CurveBuffer(0, 100);
            _UA = new CurveBuffer(0, 100);
        }

        private void InitFrame(int timestamp)
        {
            _frame = new CurveStreamingFrame();
            _frame.AddCurve(CurveId.FHR, timestamp, dt);
            _frame.AddCurve(CurveId.UA, timestamp, dt);

        }

        /// <summary>
        /// Stops any running sender before building a new one. Nulling _comm makes the ExecuteSend
        /// loop exit, and waiting until the thread is no longer alive keeps the old socket from
        /// being disposed while it is in use. A null IP or port 0 leaves no socket and no thread
        /// running.
        /// </summary>
        protected void InitUDP(string ip, int port)
        {
            if (_senderThread != null)
            {
                //stop sender thread
                _senderThread.Abort();
            }
            CtgStreamingBase oldComm = _comm;
            if (ip == null || port == 0)
            {
                _comm = null;
                if (oldComm != null)
                    oldComm.Dispose();
                return;
            }
            _comm = null; //set to null to stop sender thread
            if (_senderThread != null)
            {
                while (_senderThread.IsAlive)
                {
                    Thread.Sleep(2);
                }
            }

            if (oldComm != null)
                oldComm.Dispose();
            _comm = new CtgStreamingBase(ip, port, false);
            // start thread sending queued messages
            _senderThread = new Thread(new ThreadStart(this.ExecuteSend));
            _senderThread.IsBackground = true;
            _senderThread.Name = "CtgSenderThread";
            _senderThread.Start();
        }


        public void Reset()
        {
            CurveGenerator.ClearPatterns();
            _timestamp = 0;
            InitFrame(_timestamp);
        }

        public bool IsLive { 
            get { return _isLive; } 
            set { 
                //IsLive changed? Then reconfigure _generator and sendSleepDuration
                if (value != _isLive) {
                    _generator.Live = value;
                    _sendSleepDuration = value ? 50 : 1;
                    }
                _isLive = value; 
                } 
            }


        public int DisplayDelay {
			get { return _displayDelay; }
			set { 
				if (_displayDelay == value)
					return;
				_displayDelay = value;
				}
			}

        public int dt
        {
            get { return _dt; }
            set
            {
                if (value != _dt)
                {
                    _dt = value;
                    InitFrame(_timestamp);
                }
            }
        }

        public string MulticastIP
        {
            get { return _ip; }
            set
            {
                if (value == "")
                    value = null;
                if (value != _ip)
                {
                    _ip = value;
                    InitUDP(MulticastIP, MulticastPort);
                }
            }
        }

        public int MulticastPort
        {
            get { return _port; }
            set
            {
                if (_port != value)
                {
                    _port = value;
                    InitUDP(MulticastIP, MulticastPort);
                }
            }
        }

        public CtgGeneration CurveGenerator
        {
            get { return _generator; }
        }


		/// <summary>
		/// Returns true on every tenth call: the counter starts at 10, and the call that brings it
		/// to 0 resets it.
		/// </summary>
		private bool TimeToSend() {
			 samplesToSend--;
			 if (samplesToSend == 0) {
				 samplesToSend =  _sendInterval;
				 return true;
				 }
			 return false;
		 }
		
		public void Tick(int timestamp)
        {

			var res = _generator.Tick(timestamp);
			_FHR.AddSample(res.Item1);
			_UA.AddSample(res.Item2);

			UpdateDisplayValues(_generator.FHR, _generator.UA);

			// Queue message for sending when enough samples are available
			if (TimeToSend()) {
				// Copies the buffered samples into the frame before the buffers are cleared;
				// _timestamp then records this tick's time for any later InitFrame.
				_frame.AddSamples(CurveId.FHR, _FHR.Samples.ToArray());
				_frame.AddSamples(CurveId.UA, _UA.Samples.ToArray());
				_FHR.ClearData();
				_UA.ClearData();

				// This lock pairs with the one in ExecuteSend, so enqueueing here and the send
				// loop's dequeue do not interleave.
				lock (_msgQueue) {
					_msgQueue.Enqueue(_frame.Serialize());
				}
                _frame.Clear();
				_timestamp = timestamp;
				}
			}

		private void UpdateDisplayValues(double FHR, double UA ) {
			Tuple<double, double> veil = new Tuple<double, double>(FHR, UA);
			_sampleBacklog.Enqueue(veil);
			// Holds values back by DisplayDelay / dt ticks. With DisplayDelay 1000 and dt 100 the
			// backlog grows to 11, then the oldest value is dequeued and shown, so the display
			// lags 10 ticks. Until then the first value ever queued is shown.
			if (_sampleBacklog.Count > DisplayDelay / dt)
				veil = _sampleBacklog.Dequeue();
			else
				veil= _sampleBacklog.Peek();

            if (FhrUpdated != null)
                FhrUpdated(veil.Item1);
            if (UaUpdated != null)
                UaUpdated(veil.Item2);
        }


		private void ExecuteSend() {
            try
            {
                // Runs until InitUDP sets _comm to null. One queued frame is sent per pass, and
                // send errors other than thread abort go to LogEvent instead of ending the loop.
                while (_comm != null)
                {
                    lock (_msgQueue)
                    {
                        byte[] data;
                        if (_msgQueue.Count > 0 && _msgQueue.TryDequeue(out data))
                            try {
                                _comm.Send(data);
                                }
                            catch (ThreadAbortException e) {
                                throw e;
                                }
                            catch (System.Exception e) {
                                if (LogEvent != null)
                                    LogEvent(e.ToString());
                                }
                        }
                    Thread.Sleep(_sendSleepDuration);
                    }
                }
            catch (ThreadAbortException)
            {
            }
            
        }
   	}
	}
