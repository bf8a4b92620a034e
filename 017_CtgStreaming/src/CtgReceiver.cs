using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Timers;

using System.Threading;



namespace CtgStreaming
{
	public class CtgReceiver : ICtgData, IDisposable {
		// The foreground thread handles GUI communication
		// The background thread handles the UDP interface
		//
		private volatile bool _runReceiveThread;
		private Thread _receiveThread;

		private volatile bool _runParseThread;
		private Thread _parseThread;

		private CurveBuffer _FHR;
		private CurveBuffer _UA;

		public CtgStreamingBase _comm = null;

		private ConcurrentQueue<byte[]> _messages = new ConcurrentQueue<byte[]>();

		private string _ip;
		private int _port;

		#region  event support
		public event System.Action BuffersUpdated;
		#endregion // Event support

		public CtgReceiver() {
			}

		protected void InitUDP(string ip, int port) {
			StopThreads();
			_messages = new ConcurrentQueue<byte[]>();
			if (_comm != null)
				_comm.Dispose();
			if (ip == null || ip == "") {
				_comm = null;
				return;
				}
			_comm = new CtgStreamingBase(ip, port, true);
			
			// start receive thread
			_receiveThread = new Thread(new ThreadStart(this.ExecuteReceive));
			_receiveThread.IsBackground = true;
			_receiveThread.Name = "CtgReceiverThread";
			_receiveThread.Start();
			
			// start parse thread
			_parseThread = new Thread(new ThreadStart(this.ExecuteParseMessages));
			_parseThread.IsBackground = true;
			_parseThread.Name = "CtgParseMessages";
			_parseThread.Start();
		}

		public void Reset() {
			if (_FHR != null)
				_FHR.ClearData();
			if (_UA != null)
				_UA.ClearData();
			}
		
		private void StopThreads() {
			_runParseThread = false;
			if (_parseThread != null) {
				_parseThread.Interrupt();
				_parseThread = null;
				}
			_runReceiveThread = false;
			if (_receiveThread != null) {
				_receiveThread.Interrupt();
				_receiveThread = null;
				}
		}

		public void Dispose() {
			StopThreads();
			if (_comm!=null)
				_comm.Dispose();
		}


		public string MulticastIP {
			get { return _ip; }
			set {
				if (value == "")
					value = null;
				if (value != _ip) {
					_ip = value;
					InitUDP(MulticastIP, MulticastPort);
					}
				}
		}

		public int MulticastPort {
			get { return _port; }
			set {
				if (_port != value) {
					_port = value;
					InitUDP(MulticastIP, MulticastPort);
					}
				}
		}
	

		#region worker thread
		// The foreground thread handles GUI communication
		// The background thread handles the UDP interface
		//
		// Receiving thread:
		//	 - receives the curve data from the network and places it in the messages queue
		//
		// Parsing thread:
		//	 - reads from the messages queue, sleeping 10 ms whenever the queue is empty
		//	 - parses the messages and inserts the parsed data into the caches
		//
		//
		// The queue is the only means of communication between the two threads, and so no locking is used


		[DebuggerNonUserCode()]
		private void ExecuteReceive() {
			_runReceiveThread = true;
			try {
				while (_runReceiveThread) {
					byte[] msg = _comm.Receive();
					if (msg == null)
						break;
					_messages.Enqueue(msg);
					}
				}
			catch (ThreadInterruptedException) {
				//Thread was interrupted, just exit
				}
		}

		[DebuggerNonUserCode()]
		private void ExecuteParseMessages() {
			_runParseThread = true;
			try {
				while (_runParseThread) {
					byte[] msg;

					if (_messages.Count > 0 && _messages.TryDequeue(out msg)) {
						// Create curves

						CurveStreamingFrame frame = new CurveStreamingFrame();
						frame.DeSerialize(msg);

						if (_FHR == null) {
							_FHR = new CurveBuffer(frame.Curves[CurveId.FHR].Timestamp, frame.Curves[CurveId.FHR].dt);
							_FHR.Id = "FHR";
							if (BuffersUpdated != null)
								BuffersUpdated();
							}
						if (_UA == null) {
							_UA = new CurveBuffer(frame.Curves[CurveId.FHR].Timestamp, frame.Curves[CurveId.UA].dt);
							_UA.Id = "UA";
							if (BuffersUpdated != null)
								BuffersUpdated();
							}

						_FHR.AddData(frame.Curves[CurveId.FHR].Timestamp, frame.Curves[CurveId.FHR].Samples);
						_UA.AddData(frame.Curves[CurveId.UA].Timestamp, frame.Curves[CurveId.UA].Samples);
						}
					else {
						Thread.Sleep(10);
						}
					}
				}
			catch (ThreadInterruptedException) {
				//Thread was interrupted, just exit
				}
			}

#endregion

		public override CurveBuffer GetBuffer(string curveId) {
			switch (curveId) {
				case "FHR":
					return _FHR;
				case "UA":
					return _UA;
			}
			return null;
		}


		}
	}
