/*
 * Adds a bool value to the event parameter. Its data is the base event flag followed by this
 * value. DeserializeData reads the base part first, which may notify event listeners, then reads
 * the value and notifies value listeners only when it changed. The setter follows the integer
 * parameter: store the pending value, serialize, then send through the delegate or apply locally
 * with SetValue.
 */
using System;
using System.IO;
using NetDataLib;
using NetRpcLib;
using System.ComponentModel;

namespace NetParamLibCS
{
	public class ParameterDocEventBool : ParameterDocEvent
	{
		/*****   START OF DATA MEMBERS *****/

		// serialized value, just this value.
		private bool	boolValue = false;
		/// <summary>
		/// This is what SerializeData writes; it is set back to boolValue whenever data is
		/// received.
		/// </summary>
		private bool	boolValueToSend;	

		public ParameterDocEventBool(String aName, String aDescription, SetParamCall aSetParamCall)
		:
		base( aName, aDescription, aSetParamCall)
		{
		}
			
		public ParameterDocEventBool(VariantData aVariantData, SetParamCall aSetParamCall)
		:
		base( aVariantData, aSetParamCall,false)
		{
			bool	unpackAll = true;
			DeserializeData(new MemoryStream(mVariantData.GetValueBytes()), ref unpackAll);
		}

		// ***** START OF RECEIVING SECTION *****

		public override bool DeserializeData(MemoryStream data, ref bool unpackEverything)
		{
			// If the base part fails, the value that follows is not read.
			if( base.DeserializeData(data, ref unpackEverything) == false)
				return false;
			try
			{
				bool	oldValue = boolValue;
				bool	newValue;
				if (DataSerialization.GetBoolFromStream(data, out newValue) == false)
					return false;
				boolValue = newValue;

				boolValueToSend = boolValue;

				if(oldValue != boolValue && ParameterValueChanged != null)
				{
					ParameterValueChanged( this, new PropertyChangedEventArgs("Value"));
					// For a partial unpack, a changed value returns false after notifying, while
					// an unchanged value returns true.
					if( unpackEverything == false)
						return false;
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
				// Written after the base event flag, matching the order in which DeserializeData
				// reads them.
				DataSerialization.PushBoolOntoStream(stream, boolValueToSend);
				return true;
			}
			catch(Exception e)
			{
				ClientWarningManager.get().reportException(e);
				return false;
			}
		}

		// ****  START OF PRIMITIVE TYPE WRAPPERS  //

		public bool paramValue
		{
			get
			{
				return boolValue;
			}

			set
			{ 
				string	val;
				lock (this)
				{
					// Either copy differing is enough. Example: boolValue is false and true is
					// pending; setting false still sends because false differs from true.
					if( boolValue != value || boolValueToSend != value)
					{
						boolValueToSend = value;
						val = Serialize();

						// An empty serialization returns without sending, but boolValueToSend
						// already holds the new value.
						if (val.Length == 0)
							return;

						if( mSetParamCall != null && mSetParamCall.GetInvocationList().Length > 0)
						{
							// Call is clear to send serialized parameter over network
							mSetParamCall(mVariantData.mHostName, mVariantData.mParameterName, mVariantData.mParameterType, val);
						}
						else // otherwise, process locally;
							SetValue(val);
					}
				} // end-lock
			} 
		}

		public override string ToString()
		{
			return paramValue.ToString();
		}
		
		// ****   END OF PRIMITIVE TYPE WRAPPERS   //

		// *** EVENT MANAGEMENT AND DISPATCHING ***

		/// <summary>
		/// Called when parameter changes its value
		/// </summary>
		private event System.ComponentModel.PropertyChangedEventHandler ParameterValueChanged;

		public void RemoveValueListener(System.ComponentModel.PropertyChangedEventHandler listener)
		{
			ParameterValueChanged -= listener;
		}

		public void AddValueListener(System.ComponentModel.PropertyChangedEventHandler listener)
		{
			// Removing first keeps a listener that is already registered from being called twice
			// per change.
			ParameterValueChanged -= listener;
			ParameterValueChanged += listener;
		}
	}
}
