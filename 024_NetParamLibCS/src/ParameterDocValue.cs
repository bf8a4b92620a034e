/*
 * Adds one typed value to a DOC parameter, carried as a tagged string such as Int(42) after the
 * show and enabled fields. The type argument is checked at construction: SetupReflectionType picks
 * how to turn text into T, and ResolveTag picks the tag. Only double, int, string and bool get a
 * tag; any other type throws NotSupportedException. DeserializeData lets ParameterDoc read the
 * version and flags, then reads the tagged string, strips the tag in UnStream, parses the text,
 * and raises the private value event when the parsed value differs from the stored one. The
 * paramValue setter works like the flag setters: it records a pending value, serializes the whole
 * record and sends it through the set-call delegate or SetValue.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using NetDataLib;
using NetRpcLib;
using System.IO;
using System.Reflection;
using System.Globalization;

namespace NetParamLibCS
{
    /// <summary>
    /// CommandDoc implementation for some of the built in parameter types (int, bool, string etc..)
    /// Function for editing and deserializing of data to and from ParameterDocValues.
    /// </summary>
    public class ParameterDocValue<T> : ParameterDoc where T: IComparable <T>
    {
        /// <summary>
        /// localValue holds what was last received. valueToSend is the pending value that
        /// SerializeData writes, and it is reset to localValue whenever a changed value is
        /// received.
        /// </summary>
        private T valueToSend;
        private T localValue;
        private String tagForCurrentType = null;

        // Event listener
        private event PropertyChangedEventHandler ParameterValueChanged;

        /// <summary>
        /// pvService constructor
        /// </summary>
        /// <param name="aName">Parameter name</param>
        /// <param name="aDescription">Parameter documentation</param>
        public ParameterDocValue(String aName, String aDescription, SetParamCall aSetParamCall)
            : base(aName, aDescription, aSetParamCall)
        {
            // Both calls must run before any serialization, because UnStream and SerializeData
            // depend on the parse method or constructor and on the tag.
            SetupReflectionType();
            ResolveTag();
        }

        /// <summary>
        /// pvHome constructor
        /// </summary>
        /// <param name="aVariantData">Variant data representation</param>
        public ParameterDocValue(VariantData aVariantData, SetParamCall aSetParamCall)
            : base(aVariantData, aSetParamCall)
        {
            SetupReflectionType();
            ResolveTag();
            // Passing true lets ParameterDoc keep reading the flags even when the stored version
            // is not newer, for example version 0 against the initial 0.
            bool unused = true;
            this.DeserializeData(new MemoryStream(mVariantData.GetValueBytes()), ref unused);
        }

        /// <summary>
        /// Set reflection type from current generic
        /// </summary>
        private void SetupReflectionType()
        {
            Type genericType = typeof(T);
            // A static Parse(string, NumberFormatInfo) is tried first, then Parse(string). String
            // has no Parse, so string values fall through to the char[] constructor. meth stays
            // null only on that last path, and SerializeData and UnStream use that to decide on
            // escaping.
            meth = genericType.GetMethod("Parse", new Type[] { typeof(String), typeof(NumberFormatInfo) });
            if (meth == null)
            {
                meth = genericType.GetMethod("Parse", new Type[] { typeof(String) });
                if (meth == null)
                {
                    ctor = genericType.GetConstructor(new Type[] { typeof(char[]) });
                    if (ctor == null)
                        throw new NotSupportedException("Type not supported");
                }
            }
        }

        /// <summary>
        /// Deserialize data from incoming message. Only necessary if DeserializeData not called in a parents constructor
        /// </summary>
        /// <param name="data">Incomin data</param>
        /// <param name="unpackEverything">Flag indicating require for unpacking</param>
        /// <returns>true if success</returns>
        public override bool DeserializeData(System.IO.MemoryStream data, ref bool unpackEverything)
        {
            // Unlike ParameterDoc, a false result from the base stops here even when
            // unpackEverything is set. In that case the base has already continued past a rejected
            // version.
            if (!base.DeserializeData(data, ref unpackEverything))
                return false;
            String newValue;
            // The value field follows the flags as a string. For string T, the characters are
            // mapped back to bytes with DefaultEncoding and decoded as UTF-8, which reverses
            // SerializeData.
            if (!DataSerialization.GetStringFromStream(data, out newValue))
                return false;

            // Decode string value if necessary
            if (typeof(T) == typeof(string))
                newValue = Encoding.UTF8.GetString(DataSerialization.DefaultEncoding.GetBytes(newValue));

            T newTValue = default(T);

            try
            {
                // UnStream throws on a wrong tag or on text it cannot parse. The error is reported
                // with the parameter name, the text and the type, and localValue is left
                // unchanged.
                UnStream(newValue, ref newTValue);
            }
            catch (Exception e)
            {
                ClientWarningManager.get().reportException(e, String.Format("ParameterDocValue.DeserializeData failed Parameter='{0}' Value='{1}' Type='{2}'"
                    , Name, newValue, typeof(T).ToString()));
                return false;
            }

            // Notify listeners on value changes
            if (newTValue.CompareTo(localValue) != 0)
            {
                // This branch runs only when CompareTo reports a difference. For string T the
                // initial localValue is null, and any string compares greater than null, so the
                // first received string counts as a change.
                localValue = newTValue;
                valueToSend = localValue;
                if (ParameterValueChanged != null)
                {
                    ParameterValueChanged(this, new PropertyChangedEventArgs("Value"));
                    // With a listener attached and unpackEverything false, a change makes the
                    // method return false after notifying. Without listeners, or with the flag
                    // set, it returns true.
                    if (!unpackEverything)
                        return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Serialize data for ParameterDocValue<T>.
        /// </summary>
        /// <param name="stream">Outgoing stream</param>
        /// <returns>true if success</returns>
        public override bool SerializeData(System.IO.MemoryStream stream)
        {
            if (!base.SerializeData(stream))
                return false;
            try
            {
                // For int 42 this gives the text 42, and the string pushed below becomes Int(42).
                String valueStr = CultureConverter.ToString(valueToSend);
                // Encode string value if necessary
                if (typeof(T) == typeof(string))
                    valueStr = DataSerialization.DefaultEncoding.GetString(Encoding.UTF8.GetBytes(valueStr));
                // meth is null only for string. Backslashes are doubled before closing parentheses
                // are escaped, so the backslashes added for ) are not doubled again; a)b is
                // written as GString(a\)b).
                if (meth == null)
                    valueStr = valueStr.Replace("\\", "\\\\").Replace(")", "\\)");
                DataSerialization.PushStringOntoStream(stream, Tag.Replace("_", valueStr));

                // This rewinds the stream. Serialize reads the result with ToArray, which does not
                // depend on Position.
                stream.Position = 0;
            }
            catch (Exception e)
            {
                ClientWarningManager.get().reportException(e);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Deserialize incoming data for a ParameterDocValue<T>.
        /// </summary>
        /// <param name="newValue">Incoming data</param>
        /// <param name="t">Incoming value</param>
        private void UnStream(String newValue, ref T t)
        {
            // Find value
            StringBuilder sb = new StringBuilder(newValue);
            // Only the tag name before (_) is checked, for example Int for Int(_). So Int(42)
            // passes, while GString(x) throws FormatException.
            if (!sb.ToString().StartsWith(Tag.Replace("(_)", "")))
                throw new FormatException(String.Format("ParameterDocValue<{2}>.UnStream. Incorrect format of serialized value. Parameter name='{0}', Value='{1}'"
                    , Name, newValue, typeof(T).ToString()));

            // Drops the name and the opening parenthesis (4 characters for Int(_)), then the last
            // character, which SerializeData writes as the closing parenthesis: Int(42) becomes
            // 42.
            sb = sb.Remove(0, Tag.IndexOf("(") + 1);
            sb = sb.Remove(sb.Length - 1, 1);

            // Parse value
            if (meth != null)
            {
                // CultureConverter.NumberFormat is passed when the chosen Parse takes a second
                // argument. The first argument of Invoke is ignored for static methods.
                if (meth.GetParameters().Length > 1)
                    t = (T)meth.Invoke(t, new object[2] { sb.ToString(), CultureConverter.NumberFormat });
                else
                    t = (T)meth.Invoke(t, new object[1] { sb.ToString() });
            }
            else
            {
                // Unescapes in the reverse order of SerializeData, then builds the string from its
                // characters.
                sb = sb.Replace("\\)", ")").Replace("\\\\", "\\");
                t = (T)ctor.Invoke(new object[1] { sb.ToString().ToCharArray() });
            }
        }

        /// <summary>
        /// Setup the tag, used for serialization, for the current type
        /// </summary>
        private void ResolveTag()
        {
            Type currentType = typeof(T);
            String typeName = currentType.FullName;
            // The tag names used on the wire are fixed per type: Double(_), Int(_), GString(_) and
            // Bool(_). The underscore is the slot that SerializeData fills with the value text.
            if (typeName.Equals("System.Double"))
                tagForCurrentType = "Double(_)";
            else
                if (typeName.Equals("System.Int32"))
                    tagForCurrentType = "Int(_)";
                else
                    if (typeName.Equals("System.String"))
                        tagForCurrentType = "GString(_)";
                    else
                        if (typeName.Equals("System.Boolean"))
                            tagForCurrentType = "Bool(_)";
                        else
                            throw new NotSupportedException("The type is not supported");
        }

        /// <summary>
        /// Get value
        /// </summary>
        public T paramValue
        {
            get
            {
                return this.localValue;
            }
            set
            {
                lock (this)
                {
                    // Object.Equals compares boxed values. With 5 both stored and pending, setting
                    // 5 does nothing; setting 7 records 7 as pending and sends a full record with
                    // the current flags.
                    if (!Object.Equals(localValue, value) || !Object.Equals(valueToSend, value))
                    {
                        valueToSend = value;
                        // An empty result means SerializeData failed. Nothing is sent, but
                        // valueToSend keeps the new value.
                        String val = Serialize();
                        if (val.Length == 0)
                            return;
                        // With no delegate target, the record goes to SetValue, which stores it
                        // and raises the base change notification locally.
                        if (mSetParamCall != null && mSetParamCall.GetInvocationList().Length > 0)
                        {
                            mSetParamCall(mVariantData.mHostName, mVariantData.mParameterName, mVariantData.mParameterType, val);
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
        /// Proxy for getValue() function.
        /// </summary>
        /// <returns>Value as string</returns>
        public override String ToString()
        {
            // Formats localValue through Convert.ToString(object). For string T, before any value
            // arrives, localValue is null and the result is an empty string.
            return Convert.ToString(paramValue);
        }

        /// <summary>
        /// Get type tag
        /// </summary>
        public String Tag
        {
            get { return tagForCurrentType; }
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
            // Removing first keeps a listener from being registered twice; removing one that is
            // not registered does nothing.
            ParameterValueChanged -= listener;
            ParameterValueChanged += listener;
        }

        //
        // Reflection variables
        //
        private ConstructorInfo ctor;
        /// <summary>
        /// ctor is looked up only when no Parse method exists, so exactly one of ctor and meth is
        /// used for parsing.
        /// </summary>
        private MethodInfo meth;
    }
}
