using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using NetDataLib;
using NetRpcLib;
using System.IO;
using System.Collections;

namespace NetParamLibCS
{
    /// <summary>
    /// Class representing a variable of type enum on server (pvService)
    /// </summary>
    public class ParameterVariableEnum : Parameter
    {
        private int mEnum;
        private int mEnumToSend;

        /// <summary>
        /// Private event for listeners
        /// </summary>
        private event PropertyChangedEventHandler ParameterValueChanged;

        public ParameterVariableEnum(ParameterType aParameterType, String aName,
            String aDescription, SetParamCall aSetParamCall) : base(aParameterType, aName, aDescription, aSetParamCall)
        {
            bool unused = true;
            DeserializeData(new MemoryStream(mVariantData.GetValueBytes()), ref unused);
        }

        public ParameterVariableEnum(VariantData aVariantData,
            SetParamCall aSetParamCall)
            : base(aVariantData, aSetParamCall)
        {
            // Need to deserialize enum values.
            bool unused = true;
            DeserializeData(new MemoryStream(mVariantData.GetValueBytes()), ref unused);
        }

        /// <summary>
        /// Deserialize data enum parameters
        /// </summary>
        /// <param name="data">Serialized data</param>
        /// <param name="unpackEverything"></param>
        /// <returns>true if success</returns>
        public override bool DeserializeData(System.IO.MemoryStream data, ref bool unpackEverything)
        {
            if (!base.DeserializeData(data, ref unpackEverything))
                if (!unpackEverything)
                    return false;
            try
            {

                int oldEnum = mEnum;

                // An incoming int is read into a local first; mEnum changes only when the read
                // succeeds.
                int newEnum;
                if (!NetDataLib.DataSerialization.GetIntFromStream(data, out newEnum))
                    return false;
                mEnum = newEnum;
                mEnumToSend = mEnum;

                // Notify listeners on value changes
                if (oldEnum != mEnum && ParameterValueChanged != null)
                {
                    ParameterValueChanged(this, new PropertyChangedEventArgs("Value"));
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
            /// Serialize data for enum parameters
            /// </summary>
            /// <param name="stream">Serialized data</param>
            /// <returns>true if success</returns>
            public override bool SerializeData(System.IO.MemoryStream stream)
            {
                if (!base.SerializeData(stream))
                    return false;
                try
                {
                    DataSerialization.PushIntOntoStream(stream, mEnumToSend);
                    return true;
                }
                catch (Exception e)
                {
                    ClientWarningManager.get().reportException(e);
                    return false;
                }
            }

        

            /// <summary>
            /// Return type of variable
            /// </summary>
            /// <returns>Variable type</returns>
            public int GetVariableType()
            {
                return (int)VariantType.VARIANT_ENUM;
            }

            /// <summary>
            /// Get the numeric value of the current enum
            /// </summary>
            /// <returns></returns>
            public int GetIntValue()
            {
                return mEnum;
            }

            /// <summary>
            /// Set and get the enum.
            /// </summary>
            public int paramValue
            {
                get
                {
                    return this.mEnum;
                }
                set
                {
                    lock (this)
                    {
                        if (mEnum != value || mEnumToSend != value)
                        {
                            mEnumToSend = value;
                            String val = Serialize();
                            if (val.Length == 0)
                                return;
                            if (mSetParamCall != null && mSetParamCall.GetInvocationList().Length > 0)
                            {
                                mSetParamCall(mVariantData.mHostName,  mVariantData.mParameterName, mVariantData.mParameterType, val);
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
            /// Get enum index by name. Used by GUIs to get numeric representation of the enum
            /// </summary>
            /// <param name="aValue">Enum name</param>
            /// <returns>Numeric representation of enum entry</returns>
            public int GetIntValueByName(String aValue)
            {
                // A name not found gives -1, so -1 cannot tell a missing name from an entry whose
                // value really is -1.
                foreach (EnumData e in GetEnumerator())
                {
                    if (e.mEnumName.Equals(aValue))
                        return e.mEnumValue;
                }
                return -1;
            }

            /// <summary>
            /// Return value of enum with a certain index as a string
            /// </summary>
            /// <returns>Parameter value as a string</returns>
            public override String ToString()
            {
                // Throws if the current value matches no entry, including the start value 0 when
                // no entry has 0.
                return GetNameByIntValue(paramValue);
            }

            /// <summary>
            /// Return the name or the enum given a value
            /// </summary>
            /// <param name="i">Numeric representation of the enum</param>
            /// <returns>Name of the enum</returns>
            public String GetNameByIntValue(int i)
            {
                foreach (EnumData e in GetEnumerator())
                {
                    if (e.mEnumValue.Equals(i))
                        return e.mEnumName;
                }
                // Unlike GetIntValueByName, a value not found throws instead of giving a sentinel.
                throw new IndexOutOfRangeException("The value " + i + " is not a legal index");
            }

            /// <summary>
            /// Get number of enum entries
            /// </summary>
            /// <returns>Number of enum entries</returns>
            public int GetEnumCount()
            {
                return mVariantData.mEnumEntriesList.Length;
            }

            /// <summary>
            /// Give an IEnumeratable variable back
            /// </summary>
            /// <returns>List of EnumData entries</returns>
            public ICollection GetEnumerator()
            {
                // Gives back the stored array itself, not a copy.
                return mVariantData.mEnumEntriesList;
            }

            /// <summary>
            /// Get list of enum values stored in this parameter
            /// </summary>
            /// <returns>List of enum values</returns>
            public ICollection<int> GetEnumValues()
            {
                ICollection<int> returnValue = new List<int>();

                foreach (EnumData e in GetEnumerator())
                {
                    returnValue.Add(e.mEnumValue);
                }
                return returnValue;
            }

            /// <summary>
            /// Get list of enum names stored in this parameter
            /// </summary>
            /// <returns>List of enum names</returns>
            public ICollection<String> GetEnumNames()
            {
                ICollection<String> returnValue = new List<String>();
                foreach (EnumData e in GetEnumerator())
                {
                    returnValue.Add(e.mEnumName);
                }
                return returnValue;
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
                ParameterValueChanged -= listener;
                ParameterValueChanged += listener;
            }
        }
    }
