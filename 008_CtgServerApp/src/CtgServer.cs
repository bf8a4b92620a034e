/*
 * Bridges a named control pipe to a CtgSender that generates and streams CTG curves. Incoming pipe
 * text is parsed into messages. Sync messages apply each parameter through
 * UnifiedParameterChanged, then answer with an Ack that holds the current step and response
 * values. Shutdown messages are acknowledged and then raise ShutdownEvent. Curve updates from the
 * sender flow back into the FHR and UA properties for binding. A per-id cache of reported values
 * limits Sync replies to what changed, and a zero timestamp clears that cache together with the
 * sender.
 */
using System;
using System.Collections.Generic;
using CtgStreaming;

namespace CtgServerApp
{
	class CtgServer : PropertyChangedBase, IDisposable
	{
		CtgSender sender;

		public event Action ShutdownEvent;

		/// <summary>
		/// Control channel: it receives Sync and Shutdown messages and carries the Ack replies
		/// back.
		/// </summary>
		NamedPipeServer ctgControlPipe = new NamedPipeServer("CtgControlPipe", "CtgPipeThread");

		CtgServerPublisher publisher = new CtgServerPublisher();

		public CtgServer()
		{
			sender = new CtgSender();
			sender.FhrUpdated += FhrUpdated;
			sender.UaUpdated += UaUpdated;
			sender.LogEvent += OnSenderLogEvent;
			sender.dt = 100;
			sender.CurveGenerator.Trace += Trace;
			// The publisher starts on port 15030 when the object is built; a StreamPort parameter
			// later replaces this port and publishes again.
			publisher.StreamPort = "15030";
			publisher.Publish();
			ctgControlPipe.MessageReceived+=MessageReceived;
		}

		void MessageReceived(NamedPipeServer.Client client, string message)
		{
			if(sender==null) return;
			// One pipe string can carry several messages; each is handled in order, and ids other
			// than Sync and Shutdown are ignored.
			var mcol=PipeMessage.Parse(message);
			foreach(var m in mcol) {
				switch(m.Id) {
					case "Sync": {
							// Parameters are applied before the reply is built, so the Ack reports
							// the state after this message's changes.
							foreach (var pv in m.Parameters) {
								UnifiedParameterChanged(pv.Item1,pv.Item2);
							}
						//send back ack with curent state;
						PipeMessage ack=new PipeMessage("Ack","0");
						// Step values are always included; the response values below go through
						// AddSyncParameter and appear only when they changed.
						ack.AddParameter("Id","Sync");
						ack.AddParameter("Zalrevel.Control.CTG.Combined.Step", sender.CurveGenerator.CombinedStep.ToString());
						ack.AddParameter("Zalrevel.Control.CTG.FHR.Step", sender.CurveGenerator.FhrStep.ToString());
						ack.AddParameter("Zalrevel.Control.CTG.BV.Step", sender.CurveGenerator.BvStep.ToString());
						ack.AddParameter("Zalrevel.Control.CTG.UA.Step", sender.CurveGenerator.UaStep.ToString());
						AddSyncParameter(ack,"Zalrevel.Response.CTG.FHR.Baseline", sender.CurveGenerator.FhrBaseline);
						AddSyncParameter(ack,"Zalrevel.Response.CTG.FHR.Offset", sender.CurveGenerator.FhrOffset);
						AddSyncParameter(ack,"Zalrevel.Response.CTG.FHR.Acceleration", sender.CurveGenerator.FhrAcc);
						AddSyncParameter(ack,"Zalrevel.Response.CTG.FHR.EarlyDeceleration", sender.CurveGenerator.FhrEarlyDecel);
						AddSyncParameter(ack,"Zalrevel.Response.CTG.FHR.LateDeceleration", sender.CurveGenerator.FhrLateDecel);
						AddSyncParameter(ack,"Zalrevel.Response.CTG.FHR.VariableDeceleration", sender.CurveGenerator.FhrVariableDecel);
						AddSyncParameter(ack,"Zalrevel.Response.CTG.FHR.SynchedDeceleration", sender.CurveGenerator.FhrSynchedDecel);
						AddSyncParameter(ack,"Zalrevel.Response.CTG.FHR.Sinusoid", sender.CurveGenerator.FhrSinusoid);
						AddSyncParameter(ack,"Zalrevel.Response.CTG.UA.Duration", sender.CurveGenerator.UaDuration);
						AddSyncParameter(ack,"Zalrevel.Response.CTG.UA.Interval", sender.CurveGenerator.UaInterval);
						AddSyncParameter(ack,"Zalrevel.Response.CTG.UA.ContractionHeight", sender.CurveGenerator.UaHeight);
						AddSyncParameter(ack,"Zalrevel.Response.CTG.UA.Baseline", sender.CurveGenerator.UaBaseline);
						AddSyncParameter(ack,"Zalrevel.Response.CTG.UA.Offset", sender.CurveGenerator.UaOffset);
						AddSyncParameter(ack,"Zalrevel.Response.CTG.BV.LTVGain", sender.CurveGenerator.LTVGain);
						AddSyncParameter(ack,"Zalrevel.Response.CTG.BV.LTVFreq", sender.CurveGenerator.LTVFreq);
						AddSyncParameter(ack,"Zalrevel.Response.CTG.BV.STVGain", sender.CurveGenerator.STVGain);
						AddSyncParameter(ack,"Zalrevel.Response.Pregnant.ContractionPhase", sender.CurveGenerator.ContractionPhase.ToString());
						// Invariant culture with F2 keeps a dot separator, e.g. 140.456 becomes
						// "140.46"; the formatted text is compared, so changes that leave it the
						// same are not reported.
						AddSyncParameter(ack,"Zalrevel.Response.CTG.FHR.Rate", FHR.ToString("F2", System.Globalization.CultureInfo.InvariantCulture));
						AddSyncParameter(ack,"Zalrevel.Response.CTG.UA.Pressure", UA.ToString("F2", System.Globalization.CultureInfo.InvariantCulture));
						ctgControlPipe.Send(ack.Serialize());
					break;}
					case "Shutdown": {
						//send back ack;
						PipeMessage ack=new PipeMessage("Ack","0");
						ctgControlPipe.Send(ack.Serialize());
						//inform listeners to shutdown
						if(ShutdownEvent!=null) ShutdownEvent();
					break;}

				}
			}
		}

		
		/// <summary>
		/// Last value reported per id, shared by AddSyncParameter and the timestamp reset.
		/// </summary>
		Dictionary<string,string> _parameters=new Dictionary<string,string>();
		void AddSyncParameter(PipeMessage rsp, string id, string value)
		{
			string val = "";
			// On a miss TryGetValue sets val to null, so the first report of any non-null value is
			// always sent.
			_parameters.TryGetValue(id, out val);
			if (val != value)
			{
				rsp.AddParameter(id, value);
			}
			_parameters[id] = value;
		}

		void Trace(string msg)
		{
		}

		public void Dispose()
		{
			publisher.Dispose();
			publisher = null;
			ctgControlPipe.MessageReceived-=MessageReceived;
			ctgControlPipe.Stop();
			sender.FhrUpdated -= FhrUpdated;
			sender.UaUpdated -= UaUpdated;
			sender.CurveGenerator.Trace -= Trace;
			sender.MulticastIP = "";
		}


		string _log;
		public string Log
		{
			get { return _log; }
			private set
			{
				if (_log == value) return;
				_log = value;
				NotifyPropertyChanged("Log");
			}
		}


		double _fhr;
		public double FHR
		{
			get { return _fhr; }
			// The setters raise PropertyChanged only on a real change, so repeated identical
			// samples cause no binding updates.
			private set
			{
				if (_fhr == value) return;
				_fhr = value;
				NotifyPropertyChanged("FHR");
			}
		}


		double _ua;
		public double UA
		{
			get { return _ua; }
			private set
			{
				if (_ua == value) return;
				_ua = value;
				NotifyPropertyChanged("UA");
			}
		}

		int _timestamp;
		public int Timestamp
		{
			get { return _timestamp; }
			private set
			{
				if (_timestamp == value) return;
				_timestamp = value;
				NotifyPropertyChanged("Timestamp");
			}
		}


		void FhrUpdated(double value)
		{
			FHR = value;
		}

		void UaUpdated(double value)
		{
			UA = value;
		}

		public void UnifiedParameterChanged(string id, string value)
		{
			if (string.IsNullOrEmpty(value)) return;
			if(id!="Zalrevel.Control.Session.TimeStamp") Trace(id + "=" + value);
			switch (id)
			{
				case "Zalrevel.Control.CTG.ApplyPattern":
					sender.CurveGenerator.AddPattern(value);
					break;
				case "Zalrevel.Response.CTG.FHR.Baseline":
					sender.CurveGenerator.FhrBaseline = value;
					break;
				case "Zalrevel.Response.CTG.UA.Baseline":
					sender.CurveGenerator.UaBaseline = value;
					break;
				case "Zalrevel.Response.CTG.UA.Duration":
					sender.CurveGenerator.UaDuration = value;
					break;
				case "Zalrevel.Response.CTG.UA.Interval":
					sender.CurveGenerator.UaInterval = value;
					break;
				case "Zalrevel.Response.CTG.BV.LTVGain":
					sender.CurveGenerator.LTVGain = value;
					break;
				case "Zalrevel.Response.CTG.BV.LTVFreq":
					sender.CurveGenerator.LTVFreq = value;
					break;
				case "Zalrevel.Response.CTG.BV.STVGain":
					sender.CurveGenerator.STVGain = value;
					break;
				case "Zalrevel.Control.Session.TimeStamp":
					// The value may be fractional; the cast truncates toward zero, e.g. "1234.9"
					// becomes 1234.
					var ncur = (int)double.Parse(value, System.Globalization.CultureInfo.InvariantCulture);
					// Zero restarts the session: the log, the sender and the Sync report cache are
					// all cleared, so the next Sync reply carries every value again.
					if (ncur == 0)
					{
						Log="";
						//full reset: remove any preset curves;
						sender.Reset();
						_parameters.Clear();
					} 
					else 
					{
						//generate curves up to new ncur;
						for (int ncur0 = Timestamp + 100; ncur0 <= ncur; ncur0 += 100) {
							sender.Tick(ncur0);
						}
					}
					Timestamp = ncur;
					break;
				case "Zalrevel.Control.CTG.DrawDelay":
					// int.Parse uses the current culture and throws to the caller on text that is
					// not an integer.
					sender.DisplayDelay = int.Parse(value);
					break;
				case "Zalrevel.Control.CTG.StreamIP":
					sender.MulticastIP = value;
					break;
				case "Zalrevel.Control.CTG.StreamPort":
					// The port goes both to the sender and to the publisher, which is then
					// published again with it.
					sender.MulticastPort = int.Parse(value);
					//set the port for streaming;
					publisher.StreamPort=value;
					publisher.Publish();
					break;
				case "Zalrevel.Control.CTG.Combined.Step":
					sender.CurveGenerator.CombinedStep=int.Parse(value);
					break;
				case "Zalrevel.Control.CTG.FHR.Step":
					sender.CurveGenerator.FhrStep=int.Parse(value);
					break;
				case "Zalrevel.Control.CTG.BV.Step":
					sender.CurveGenerator.BvStep=int.Parse(value);
					break;
				case "Zalrevel.Control.CTG.UA.Step":
					sender.CurveGenerator.UaStep=int.Parse(value);
					break;
				case "Zalrevel.Response.CTG.FHR.Rate":
				case "Zalrevel.Response.CTG.UA.Pressure":
				case "Zalrevel.Response.Pregnant.ContractionPhase":
					//avoid to send report errors: waiting for receiving FHR,UA ans ContractionPhase;	
					break;
				default:
					//oops: unknown parameter;
					ReportError("Unknown parameter <{id}> with value <{value}>", new Dictionary<string,string>{{"id",id},{"value",value}});
					break;
			}
		}

		
		/// <summary>
		/// Replaces each {key} placeholder with its value, e.g. id X and value 5 give "Unknown
		/// parameter &lt;X&gt; with value &lt;5&gt;", then passes the text to Trace with an Error
		/// prefix.
		/// </summary>
		void ReportError(string format, Dictionary<string,string> parameters)
		{
			foreach(var pv in parameters) {
				format=format.Replace("{"+pv.Key+"}",pv.Value);
			}
			Trace("Error: " + format);
		}

		protected void OnSenderLogEvent(string txt)
		{
		}
	}
}
