/*
 * Single shared gateway for drug administrations: register, change and end calls are packed and
 * forwarded to NetClientManager, and the manager itself holds only a lazily built DrugList. After
 * SetupParameters has run, changes to three server-mirrored parameters are relayed as
 * InfusionEvent, NebulizerEvent and DermalEvent, and a session-start parameter can clear the drug
 * list. SetupParameters must run before OnStartSession, which reads the parameter it creates.
 */
namespace ObsaVex
{
	using NetClientLib;
	using NetCommonLib;
	using NetParamLibCS;
	using NetRpcLib;
	using System;

	public sealed class DrugManager
	{
		public delegate void InfusionEventHandler(object sender, System.EventArgs ea);
		public delegate void NebulizerEventHandler(object sender, System.EventArgs ea);
		public delegate void DermalEventHandler(object sender, System.EventArgs ea);

		/// <summary>
		/// Created when the type initializes; the empty constructor defers parameter setup to
		/// SetupParameters.
		/// </summary>
		private static readonly DrugManager instance = new DrugManager();
		private NetClientLib.ParameterMaker pm = NetClientLib.ParameterMaker.sGet();
		private DrugList allDrugs_ = null;

		/// <summary>
		/// Parameter list shared by all four mirrored parameters created in SetupParameters.
		/// </summary>
		public const string ParameterListName = "CL";
		private NetParamLibCS.ParameterDocEvent infusionsUpdatedDoc;
		private NetParamLibCS.ParameterDocEvent nebulizersUpdatedDoc;
		private NetParamLibCS.ParameterDocEvent dermalUpdatedDoc;
		private ParameterDocEventBool startNewSessionEvent;

		/// <summary>
		/// Holds ushort.MaxValue, 65535; it is static but not readonly, so it can be reassigned.
		/// </summary>
		public static int RFID_NOTAG_TAG_ID = ushort.MaxValue;

		private event InfusionEventHandler infusionEvent;
		private event NebulizerEventHandler nebulizerEvent;
		private event DermalEventHandler dermalEvent;

		private DrugManager()
		{
			// Parameters are set up later through SetupParameters(), after setup is done,
			// to prevent drug setup timing problems.
		}

		public static DrugManager get()
		{
			return instance;
		}

		public void SetupParameters()
		{
			// Each update parameter gets a listener that raises the matching public event.
			this.infusionsUpdatedDoc = (ParameterDocEvent)NetClientLib.ParameterMaker.sGet().createServerMirrorParameter(ParameterListName, "LANVIVIA_activeInfusionsUpdated", ParameterType.NullTerminated0UTF8String, SendBehavior.SessionSync);
			this.infusionsUpdatedDoc.AddEventListener(new System.ComponentModel.PropertyChangedEventHandler(this.infusionChanged));

			this.nebulizersUpdatedDoc = (ParameterDocEvent)NetClientLib.ParameterMaker.sGet().createServerMirrorParameter(ParameterListName, "LANVIVIA_activeNebulizersUpdated", ParameterType.NullTerminated0UTF8String, SendBehavior.SessionSync);
			this.nebulizersUpdatedDoc.AddEventListener(new System.ComponentModel.PropertyChangedEventHandler(this.nebulizerChanged));

			this.dermalUpdatedDoc = (ParameterDocEvent)NetClientLib.ParameterMaker.sGet().createServerMirrorParameter(ParameterListName, "LANVIVIA_activeDermalsUpdated", ParameterType.NullTerminated0UTF8String, SendBehavior.SessionSync);
			this.dermalUpdatedDoc.AddEventListener(new System.ComponentModel.PropertyChangedEventHandler(this.dermalChanged));

			// The session-start parameter uses a value listener rather than an event listener.
			this.startNewSessionEvent = (ParameterDocEventBool)NetClientLib.ParameterMaker.sGet().createServerMirrorParameter(ParameterListName, "Started Simulation", ParameterType.NullTerminated0UTF8String, SendBehavior.SessionSync);
			this.startNewSessionEvent.AddValueListener(new System.ComponentModel.PropertyChangedEventHandler(this.OnStartSession));
			// Applies the current session flag immediately instead of waiting for the first
			// change; the handler ignores its arguments, so nulls are passed.
			this.OnStartSession(null, null);
		}

		public DrugList AllDrugs
		{
			get
			{
				// Built on first access, and rebuilt after clearDrugList sets it back to null.
				if (this.allDrugs_ == null)
				{
					this.allDrugs_ = new DrugList();
				}
				return this.allDrugs_;
			}
		}

		// The drug manager doesn't keep a state. The state is in the simulator. All we do is send and receive messages.
		public void registerDrugAdm(int drugIndexKey, double amount, bool slow, bool usingPump, int temperature, double capTotal, bool activatedByRFID)
		{
			NetClientManager cm = NetClientLib.NetClientManager.sGet();

			// The amount is sent as the administration's dose, alongside the pump, temperature,
			// cap-total and RFID values.
			DrugAdministration da = new DrugAdministration();

			da.indexKey = drugIndexKey;
			da.adminDose = amount;
			da.slow = slow;
			da.usingPump = usingPump;
			da.temperature = temperature;
			da.capTotal = capTotal;
			da.activatedByRFID = activatedByRFID;

			cm.administerDrug(da);
		}

		public void changeDrugAdm(int drugIndexKey, double newRate, double newCapTotal, bool putOnHold)
		{
			NetClientManager cm = NetClientLib.NetClientManager.sGet();
			cm.changeDrugAdministration(drugIndexKey, newRate, newCapTotal, putOnHold);
		}

		public void endDrugAdm(int drugIndexKey)
		{
			NetClientManager cm = NetClientLib.NetClientManager.sGet();
			// Rate and cap total are first set to zero without hold, then the administration is
			// ended.
			cm.changeDrugAdministration(drugIndexKey, 0, 0, false);
			cm.endDrugAdministration(drugIndexKey);
		}

		public void clearDrugList()
		{
			this.allDrugs_ = null;
		}

		private void infusionChanged(object sender, System.EventArgs args)
		{
			// Copying the delegate first means a handler removed between the null check and the
			// call cannot null the invocation; the relayed event carries the manager as sender and
			// empty arguments.
			InfusionEventHandler handler = this.infusionEvent;
			if (handler != null) handler(this, new System.EventArgs());
		}

		private void nebulizerChanged(object sender, System.EventArgs args)
		{
			NebulizerEventHandler handler = this.nebulizerEvent;
			if (handler != null) handler(this, new System.EventArgs());
		}

		private void dermalChanged(object sender, System.EventArgs args)
		{
			DermalEventHandler handler = this.dermalEvent;
			if (handler != null) handler(this, new System.EventArgs());
		}

		public event InfusionEventHandler InfusionEvent
		{
			add
			{
				// Custom accessors combine and remove delegates on the private field without any
				// locking.
				infusionEvent = (InfusionEventHandler)System.Delegate.Combine(infusionEvent, value);
			}
			remove
			{
				infusionEvent = (InfusionEventHandler)System.Delegate.Remove(infusionEvent, value);
			}
		}

		public event NebulizerEventHandler NebulizerEvent
		{
			add
			{
				nebulizerEvent = (NebulizerEventHandler)System.Delegate.Combine(nebulizerEvent, value);
			}
			remove
			{
				nebulizerEvent = (NebulizerEventHandler)System.Delegate.Remove(nebulizerEvent, value);
			}
		}

		public event DermalEventHandler DermalEvent
		{
			add
			{
				dermalEvent = (DermalEventHandler)System.Delegate.Combine(dermalEvent, value);
			}
			remove
			{
				dermalEvent = (DermalEventHandler)System.Delegate.Remove(dermalEvent, value);
			}
		}

		/// <summary>
		/// Gets called when the session start parameter changes. Clears the drug list carried over from the previous session
		/// when the parameter value is false.
		/// </summary>
		private void OnStartSession(object sender, EventArgs args)
		{
			// A true value leaves the current list in place.
			if (!this.startNewSessionEvent.paramValue)
			{
				this.clearDrugList();
			}
		}
	}
}
