/*
 * Holds one integer setting with two copies of its value: mInteger is the last value read from
 * data, and mIntegerToSend is the value SerializeData writes. Assigning paramValue stores the new
 * value in mIntegerToSend and serializes the parameter. The resulting string goes to the network
 * delegate when one is attached, or to SetValue otherwise. DeserializeData copies each received
 * value into both fields and notifies listeners only when the value changed. Both constructors
 * read the variant's initial value bytes as soon as the base constructor returns.
 */
using System;
using System.IO;
using System.ComponentModel;
using NetDataLib;
using NetRpcLib;

namespace NetParamLibCS
{
	public class ParameterVariableInteger : Parameter
	{
		private int mInteger = 0;
		/// <summary>
		/// This value can differ from mInteger between a setter call and the arrival of the
		/// matching data, and paramValue's setter compares against both.
		/// </summary>
		private int mIntegerToSend = 0;
		private int mMinRange;
		private int mMaxRange;

		public ParameterVariableInteger(ParameterType aParameterType
						, String aName, String aDescription, SetParamCall aSetParamCall)
		:
		base( aParameterType, aName, aDescription, aSetParamCall)
		{
			// With unpackAll true, DeserializeData still reads the integer even when the base part
			// returns false, so the initial value always gets loaded.
			bool	unpackAll = true;
			DeserializeData(new MemoryStream(mVariantData.GetValueBytes()), ref unpackAll);
		}

		public ParameterVariableInteger(VariantData aVariantData, SetParamCall aSetParamCall)
		:
		base( aVariantData, aSetParamCall)
		{
			bool	unpackAll = true;
			DeserializeData(new MemoryStream(mVariantData.GetValueBytes()), ref unpackAll);
			
			// Only this constructor copies the range; the other constructor leaves both bounds at
			// zero.
			mMinRange = aVariantData.mIntegerRangeMin;
			mMaxRange = aVariantData.mIntegerRangeMax;
		}

		// ***** START OF RECEIVING SECTION *****

		public override bool DeserializeData(MemoryStream data, ref bool unpackEverything)
		{
			// Stops only when the base read failed and the caller asked for a partial unpack. With
			// unpackEverything true, the integer is still read.
			if( base.DeserializeData(data, ref unpackEverything) == false && unpackEverything == false)
				return false;

			try
			{
				int	value;
				if (DataSerialization.GetIntFromStream(data, out value) == false)
					return false;

				int	oldValue = mInteger;
				mInteger = value;
				// Syncing the pending value here means a later setter call with this same value is
				// skipped.
				mIntegerToSend = mInteger;
				if( oldValue != mInteger && ParameterValueChanged != null)
				{
					ParameterValueChanged( this, new PropertyChangedEventArgs("Value"));
					// For a partial unpack, a changed value returns false after the listeners have
					// run, while an unchanged value returns true.
					if (unpackEverything == false)
						return false;
				}
				return true;
			}
			catch(Exception e)
			{
				ClientWarningManager.get().reportException(e);
				return false;
			}
		}


		// ***** END OF RECEIVING SECTION *****

		// *****   START OF SENDING SECTION    *****

		public override bool SerializeData(MemoryStream stream)
		{
			if( base.SerializeData(stream) == false)
				return false;

			try
			{
				// Writes the pending value, not mInteger, so a setter call sends its new value
				// before any data confirms it.
				DataSerialization.PushIntOntoStream(stream, mIntegerToSend);
				return true;
			}
			catch( Exception e)
			{
				ClientWarningManager.get().reportException(e);
				return false;
			}
		}



		// ****  START OF PRIMITIVE TYPE WRAPPERS  //

		public int paramValue
		{
			get
			{
				return mInteger;
			}

			set
			{ 
				string	val;
				lock (this)
				{
					// Either copy differing is enough to send. Example: mInteger is 3 and 5 was
					// set but not yet received; setting 3 proceeds because 3 differs from 5.
					if( mInteger != value || mIntegerToSend != value)
					{
						mIntegerToSend = value;
						val = Serialize();

						// An empty serialization returns without sending, but mIntegerToSend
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
		
		public int MinRange
		{
			get
			{
				return mMinRange;
			}
		}

		public int MaxRange
		{
			get
			{
				return mMaxRange;
			}

			set
			{
				mMaxRange = value;
			}
		}


		// ****   END OF PRIMITIVE TYPE WRAPPERS   //



		// *** EVENT MANAGEMENT AND DISPATCHING ***

		public void RemoveValueListener(System.ComponentModel.PropertyChangedEventHandler listener)
		{
			ParameterValueChanged -= listener;
		}

		/// <summary>
		/// Removing first keeps a listener that is already registered from being called twice per
		/// change.
		/// </summary>
		public void AddValueListener(System.ComponentModel.PropertyChangedEventHandler listener)
		{
			// remove listener in case it's already there, to avoid double registration
			ParameterValueChanged -= listener;
			ParameterValueChanged += listener;
		}

		/// <summary>
		/// Called when parameter changes its value
		/// </summary>
		private event PropertyChangedEventHandler ParameterValueChanged;
	}
}
