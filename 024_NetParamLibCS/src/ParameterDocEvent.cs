/*
 * Acts as a one-shot trigger carried as a single bool. TriggerEvent sets the pending flag,
 * serializes the parameter, and sends the string through the network delegate, or through SetValue
 * when no delegate is attached. SerializeData writes the flag and then resets it, so each trigger
 * is serialized as true once and later serializations carry false. On receipt, a true value
 * notifies event listeners, while false is read and ignored.
 */
using System;
using System.IO;
using NetDataLib;
using NetRpcLib;
using System.ComponentModel;

namespace NetParamLibCS
{
	public class ParameterDocEvent : ParameterDoc
	{
		/// <summary>
		/// Set only by TriggerEvent and cleared by SerializeData right after it is written.
		/// </summary>
		private bool	triggerEvent = false;
		public ParameterDocEvent(String aName, String aDescription, SetParamCall aSetParamCall)
		:
		base( aName, aDescription, aSetParamCall)
		{}
			
		public ParameterDocEvent( VariantData aVariantData, SetParamCall aSetParamCall)
		:
		base( aVariantData, aSetParamCall)
		{
			bool	unpackAll = true;
			DeserializeData(new MemoryStream(mVariantData.GetValueBytes()), ref unpackAll);
		}

		/// <summary>
		/// ParameterDocEventBool passes false and performs the initial read in its own constructor,
		/// so the bytes are read only once.
		/// </summary>
		public ParameterDocEvent( VariantData aVariantData, SetParamCall aSetParamCall, bool deserialize)
		:
		base( aVariantData, aSetParamCall)
		{
			if( deserialize)
			{
				bool	unpackAll = true;
				DeserializeData(new MemoryStream(mVariantData.GetValueBytes()), ref unpackAll);
			}
		}

		// ***** START OF RECEIVING SECTION *****

		public override bool DeserializeData(MemoryStream data, ref bool unpackEverything)
		{
			// Any failure of the base part stops here, before the event bool is read.
			if( base.DeserializeData(data, ref unpackEverything) == false)
				return false;
			try
			{
				bool	value;
				if (DataSerialization.GetBoolFromStream(data, out value) == false)
					return false;

				// Listeners are notified on every received true, not only when something changed.
				if(value && ParameterEventTriggered != null)
				{
					ParameterEventTriggered( this, new PropertyChangedEventArgs("Event"));
				}
			}
			catch(Exception e)
			{
				ClientWarningManager.get().reportException(e);
				return false;
			}

			return true;
		}


		// ***** END OF RECEIVING SECTION *****

		// *****   START OF SENDING SECTION    *****

		public override bool SerializeData(MemoryStream stream)
		{
			if( base.SerializeData(stream) == false)
				return false;

			try
			{
				DataSerialization.PushBoolOntoStream(stream, triggerEvent);
				// Resetting right after writing keeps a single trigger from being sent again by
				// later serializations.
				triggerEvent = false;
				return true;
			}
			catch(Exception e)
			{
				ClientWarningManager.get().reportException(e);
				return false;
			}
		}


		// *****  OTHERS  ****//

		public void TriggerEvent(Object sender, EventArgs args)
		{
			triggerEvent = true;

			// send string
			string	val = this.Serialize();

			if (val.Length == 0)
				return;

			// Call is clear to send serialized parameter over network
			if( mSetParamCall != null && mSetParamCall.GetInvocationList().Length > 0)
			{
				mSetParamCall(mVariantData.mHostName, mVariantData.mParameterName, mVariantData.mParameterType, val);
			}
			else // otherwise, process locally;
				SetValue(val);
		}

		// *** EVENT MANAGEMENT AND DISPATCHING ***

		/// <summary>
		/// Called when parameter is triggered
		/// </summary>
		private event System.ComponentModel.PropertyChangedEventHandler ParameterEventTriggered;

		public void RemoveEventListener(System.ComponentModel.PropertyChangedEventHandler listener)
		{
			ParameterEventTriggered -= listener;
		}

		/// <summary>
		/// Removing first keeps a listener that is already registered from being called twice per
		/// trigger.
		/// </summary>
		public void AddEventListener(System.ComponentModel.PropertyChangedEventHandler listener)
		{
			ParameterEventTriggered -= listener;
			ParameterEventTriggered += listener;
		}
	}
}
