/*
 * Holds one string value for a variable parameter, carried as a single string field after the base
 * version number. Both constructors decode the stored variant bytes right away with
 * unpackEverything true, so the initial value is read even when the base reports the version as
 * not newer. DeserializeData turns the DefaultEncoding characters back into UTF-8 text, drops a
 * leading 0xA4 character, updates the received and pending values, and raises the private value
 * event on a change. SerializeData applies the opposite encoding to the pending value. The
 * paramValue setter records a pending value, serializes it, and sends it through the set-call
 * delegate or SetValue.
 */
using System;
using System.Text;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using NetDataLib;
using NetRpcLib;
using System.IO;

namespace NetParamLibCS
{
    /// <summary>
    /// Class representing a variable of type String on server (pvService)
    /// </summary>
    public class ParameterVariableString : Parameter
    {
        /// <summary>
        /// mStringValue holds the value last received. mStringValueToSend is what SerializeData
        /// writes, and it is reset to the received value on every successful read.
        /// </summary>
        private String mStringValue;
        private String mStringValueToSend;

        /// <summary>
        /// Private event for listeners
        /// </summary>
        private event PropertyChangedEventHandler ParameterValueChanged;

        public ParameterVariableString(ParameterType aParameterType, String aName,
            String aDescription, SetParamCall aSetParamCall)
            : base(aParameterType, aName, aDescription, aSetParamCall)
        {
            bool unused = true;
            // Runs the virtual override on the freshly built variant data, so the subclass fields
            // are filled before the constructor returns.
            DeserializeData(new MemoryStream(mVariantData.GetValueBytes()), ref unused);

        }

        public ParameterVariableString(VariantData aVariantData,
            SetParamCall aSetParamCall)
            : base(aVariantData, aSetParamCall)
        {
            bool unused = true;
            DeserializeData(new MemoryStream(mVariantData.GetValueBytes()), ref unused);
        }

        /// <summary>
        /// Deserialize data string parameters
        /// </summary>
        /// <param name="data">Serialized data</param>
        /// <param name="unpackEverything"></param>
        /// <returns>true if success</returns>
        public override bool DeserializeData(System.IO.MemoryStream data, ref bool unpackEverything)
        {
            // A rejected version (equal, out of order, or unreadable) stops the read only when
            // unpackEverything is false.
            if (!base.DeserializeData(data, ref unpackEverything))
                if (!unpackEverything)
                    return false;
            try
            {
                String s;
                if (!NetDataLib.DataSerialization.GetStringFromStream(data, out s))
                    return false;
                // Characters are mapped back to bytes with DefaultEncoding and decoded as UTF-8,
                // which reverses SerializeData; a multi-byte UTF-8 character becomes one character
                // again.
                s = Encoding.UTF8.GetString(DataSerialization.DefaultEncoding.GetBytes(s));
                if (s == null)
                    return false;
                String oldValue = mStringValue;
                mStringValue = s;
                // A first character with code 0xA4 is removed before the value is stored. For
                // example, that character followed by abc is stored as abc.
                if (mStringValue.Length >= 1 && mStringValue[0] == 0xa4)
                    mStringValue = mStringValue.Substring(1);
                mStringValueToSend = mStringValue;

                // Notify listeners on value changes
                if (oldValue != mStringValue && ParameterValueChanged != null)
                {
                    ParameterValueChanged(this, new PropertyChangedEventArgs("Value"));
                    // With a listener attached and unpackEverything false, a change returns false
                    // after notifying; otherwise the method returns true.
                    if (!unpackEverything)
                        return false;
                }
                return true;
            }
            catch (Exception e)
            {
                ClientWarningManager.get().reportException(e);
                return false;
            }
        }
            /// <summary>
            /// Serialize data for string parameters
            /// </summary>
            /// <param name="stream">Serialized data</param>
            /// <returns>true if success</returns>
            public override bool SerializeData(System.IO.MemoryStream stream)
            {
                if (!base.SerializeData(stream))
                    return false;
                try
                {
                    // Turns the pending value's UTF-8 bytes into DefaultEncoding characters and
                    // stores the result back in mStringValueToSend. A null pending value throws
                    // here; the exception is reported and false is returned, so Serialize yields
                    // an empty string.
                    mStringValueToSend = DataSerialization.DefaultEncoding.GetString(Encoding.UTF8.GetBytes(mStringValueToSend));
                    DataSerialization.PushStringOntoStream(stream, mStringValueToSend);
                    return true;
                }   
                catch (Exception e)
                {
                    ClientWarningManager.get().reportException(e);
                    return false;
                }
            }

            /// <summary>
            /// Get value
            /// </summary>
            public String paramValue
            {
                get
                {
                    return this.mStringValue;
                }
                set
                {
                    lock (this)
                    {
                        // Sending is skipped only when both the received and the pending value
                        // already equal the new value.
                        if (mStringValue != value || mStringValueToSend != value)
                        {
                            mStringValueToSend = value;
                            // An empty result, for example from a null value, means nothing is
                            // sent.
                            String val = Serialize();
                            if (val.Length == 0)
                                return;
                            // With no delegate target, the record goes to SetValue for local
                            // handling.
                            if (mSetParamCall != null && mSetParamCall.GetInvocationList().Length > 0)
                            {
                                mSetParamCall(mVariantData.mHostName, mVariantData.mParameterName, mVariantData.mParameterType,  val);
                            }
                            else
                            {
                                SetValue(val);
                            }
                        }
                    }
            }
        }

            /// <summary>
            /// Return type of variable
            /// </summary>
            /// <returns>Variable type</returns>
            public VariantType GetVariableType()
            {
                return VariantType.VARIANT_STRING;
            }

            /// <summary>
            /// Remove valuechanged listener
            /// </summary>
            /// <param name="listener">PropertyChanged listener</param>
            public void RemoveValueListener(PropertyChangedEventHandler listener)
            {
                ParameterValueChanged -= listener;
            }

            /// <summary>
            /// Add valuechanged listener
            /// </summary>
            /// <param name="listener">PropertyChanged listener</param>
            public void AddValueListener(PropertyChangedEventHandler listener)
            {
                // Removing first keeps a listener from being registered twice; removing one that
                // is not registered does nothing.
                ParameterValueChanged -= listener;
                ParameterValueChanged += listener;
            }
        }
    }
