/*
 * Holds a double-valued parameter with two copies: mDouble, the value last read from serialized
 * data, and mDoubleToSend, the value that SerializeData writes. Setting paramValue stores the
 * pending value, serializes, and then either passes the message to the SetParamCall delegate or
 * applies it locally through SetValue. Value listeners are notified when deserialization changes
 * mDouble beyond the serialized precision.
 */
using System;
using System.ComponentModel;
using System.IO;
using NetDataLib;
using NetRpcLib;

namespace NetParamLibCS {

	public class ParameterVariableDouble : Parameter {
		private double mDouble;  // current value
		private double mDoubleToSend;  // value to send
		private double mMinRange;
		private double mMaxRange;
		private event PropertyChangedEventHandler ParameterValueChanged;

		public ParameterVariableDouble(ParameterType aParameterType, string aName, string aDescription, SetParamCall aSetParamCall)
			: base(aParameterType, aName, aDescription, aSetParamCall) {
			bool x = true;
			// Loads the initial value from the variant's stored bytes; unpackEverything is true,
			// so reading continues after a notification.
			DeserializeData(new MemoryStream(mVariantData.GetValueBytes()), ref x);
		}

		public ParameterVariableDouble(VariantData aVariantData, SetParamCall aSetParamCall) : base(aVariantData, aSetParamCall)
		{
			bool x = true;
			DeserializeData(new MemoryStream(mVariantData.GetValueBytes()), ref x);
			mMaxRange = aVariantData.mRealRangeMax;
			mMinRange = aVariantData.mRealRangeMin;
		}

		public override bool DeserializeData(MemoryStream data, ref bool unpackEverything)
		{
			// Deserialize in base class up until before offset and gain.
			if(!base.DeserializeData(data, ref unpackEverything) && !unpackEverything)
			{
				return false;
			}
			try	
			{
				double aDouble ;
				if( !DataSerialization.GetDoubleFromStream(data, out aDouble) )
				{
					return false;
				}
				double temp = mDouble;
				mDouble = aDouble;
				mDoubleToSend = mDouble;
				if(!DataSerialization.IsDoubleSameWithinSerializedPrecision(temp, mDouble))
				{
					// Report change if exists.
					if(ParameterValueChanged != null) 
					{
						ParameterValueChanged(this, new PropertyChangedEventArgs("Value"));
						// Without unpackEverything, a notified change returns false even though
						// the new value has already been stored.
						if(!unpackEverything)
						{
							return false;
						}
					}
				}
				return true;
			}
			catch (Exception e)
			{
                ClientWarningManager.get().reportException(e);
				return false; ;
			}
		}

		public override bool SerializeData(MemoryStream stream)
		{
			if(!base.SerializeData(stream))
			{
				return false;
			}
			try
			{
				DataSerialization.PushDoubleOntoStream(stream, mDoubleToSend);
				return true;
			}
			catch(Exception e)
			{
                ClientWarningManager.get().reportException(e);
				return false;
			}
		}

		//  Get and Set
		public double paramValue {
			get { return mDouble; }
			set {
				lock(this) { try {
					// Proceeds when either copy differs, so setting a value that is pending but
					// not yet read back still resends it.
					if(mDouble != value || mDoubleToSend != value)
					{
						mDoubleToSend = value;
						string message = Serialize();
						if (message.Length == 0) {
							return;
						}
						// With no delegate attached, the message is applied locally instead of
						// being sent.
						if(mSetParamCall != null && mSetParamCall.GetInvocationList().Length > 0)
						{
							mSetParamCall(mVariantData.mHostName,  mVariantData.mParameterName, mVariantData.mParameterType, message);
						}
						else
						{
							SetValue(message);
						}      
					}
				} finally {}}
			}
		}

		public override string ToString() {
      return paramValue.ToString();
    }		
		
		/**
	  * Gets the minimum valid value for this parameter. 
	  */
		public double MinRange {
			get { return mMinRange; }
		}

		/**
	  * Gets the maximum valid value for this parameter. 
	  */
		public double MaxRange {
			get { return mMaxRange; }
			set { this.mMaxRange = value; }
		}

		public void RemoveValueListener(PropertyChangedEventHandler listener) {
			ParameterValueChanged -= listener;
		}

		public void AddValueListener(PropertyChangedEventHandler listener) {   
			// Removing first keeps a listener registered at most once.
			ParameterValueChanged -= listener; //Try to remove first, as a sanity check we don't add multiple times
			ParameterValueChanged += listener;
		}
	}
}
