/*
 * Keeps a history of (time, value) pairs of type T, filled only from received strings. The
 * constructor must first pick a Parse method or char[] constructor for T by reflection, then
 * resolve the type tag, and only then read the initial bytes, because DeserializeData depends on
 * both. Each received string is checked against the tag, stripped of the tag prefix and the
 * trailing bracket, and split on '|'. The first field is a behavior specifier; the rest are
 * alternating times and values, which are appended to the list before value listeners are
 * notified.
 */
using System;
using System.Text;
using System.IO;
using System.Collections.Generic;
using System.Reflection;
using System.Globalization;
using NetDataLib;
using NetRpcLib;
using System.ComponentModel;

namespace NetParamLibCS
{
	/// <summary>
	/// This class can handle parameters of different generic types, defined in the constructor.
	/// The T type is the type for the variable that holds the value for this parameter.
	/// </summary>
	/// <typeparam name="T">The type of the variable that holds the value for this parameter.</typeparam>
	public class ParameterDocTimeList<T> : ParameterDoc
	{
		/// <summary>
		/// The list of time-value pairs for the local type. Local values can be accessed thru the paramValue
		/// </summary>
		private List<KeyValuePair<int, T>> localValue = new List<KeyValuePair<int, T>>();
		/// <summary>
		/// Set once by ResolveTag, for example "TimeListInt(_)" when T is int.
		/// </summary>
		private string tagForCurrentType;



		public ParameterDocTimeList(VariantData aVariantData, SetParamCall aSetParamCall)
			: base( aVariantData, aSetParamCall)
		{
			// This order matters: if deserialization ran first, Tag would still be null and the
			// initial read would end in the catch block.
			SetupReflectionType();
			ResolveTag();
			bool unpackAll = true;
			DeserializeData(new MemoryStream(mVariantData.GetValueBytes()), ref unpackAll);
		}

		#region Initialization

		/// <summary>
		/// After SetupReflectionType, ctor is set only when T has no suitable Parse method;
		/// UnStream uses whichever of the two is non-null.
		/// </summary>
		private ConstructorInfo ctor;
		private MethodInfo meth;

		/// <summary>
		/// Prepares ctor or meth for the provided type.
		/// </summary>
		private void SetupReflectionType()
		{
			Type thisType = typeof(T);
			// The overload that takes a number format is preferred so numbers parse with the
			// network culture. String has no Parse method, so it falls through to its char[]
			// constructor.
			meth = thisType.GetMethod("Parse", new Type[] { typeof(string), typeof(NumberFormatInfo) });
			if (meth == null)
			{
				meth = thisType.GetMethod("Parse", new Type[] { typeof(string) });
				if (meth == null)
				{
					// Try to find the ctor that has the char[] parameter
					ctor = thisType.GetConstructor(new Type[] { typeof(char[]) });

					// No constructor that has the char[] parameter
					if (ctor == null)
						throw new NotSupportedException("Type not supported");
				}
			}
		}

		#endregion

		#region ***** START OF RECEIVING SECTION *****

		public override bool DeserializeData(MemoryStream data, ref bool unpackEverything)
		{
			// Unlike the integer parameter, any failure of the base part stops here, whatever
			// unpackEverything says.
			if (base.DeserializeData(data, ref unpackEverything) == false)
				return false;

			string value;

			// The string is read before the try block so that the catch can include it in the
			// exception report.
			if (DataSerialization.GetStringFromStream(data, out value) == false)
				return false;
			try
			{
				StringBuilder sbStreamedString = new StringBuilder(value);
				// Tag without "(_)" is the required prefix, for example "TimeListInt" for int.
				if (!sbStreamedString.ToString().StartsWith(Tag.Replace("(_)", "")))
					throw new System.FormatException(string.Format("Incorrect format: tag should be '{0}'", Tag));

				// Removes the prefix and the opening bracket. Example:
				// "TimeListInt(r|1000|5|2000|7)" loses 12 characters to give "r|1000|5|2000|7)".
				// The next line drops the ")", and the split yields ["r","1000","5","2000","7"].
				sbStreamedString = sbStreamedString.Remove(0, Tag.IndexOf("(") + 1); //extract the tag from received
				sbStreamedString = sbStreamedString.Remove(sbStreamedString.Length - 1, 1);//extract the trailing bracket
				string[] values = sbStreamedString.ToString().Split('|');
				if (values.Length < 1)
					throw new System.FormatException("Serialized value missing behavior specifier");


				//if received serialized value has the override 'r' letter, it means clear and refresh the local value list
				if (values[0].Contains("r"))
					localValue.Clear();


				//analyze the values for one or more key-value pairs
				//the oldest values of the localValue list are dropped as new ones are added if
				//the first (or the only) value of the localValue list is more than 120000ms, or 2 minutes,
				//older than the latest time received
				bool performCleanup = false;
				// values[Length-2] is the last received time. Example: the oldest stored time is
				// 1000 and the last received time is 130000. Since 1000 < 130000-120000, cleanup
				// is on.
				if (values.Length >= 3)
				{
					int NINETY = int.Parse(values[values.Length - 2] , CultureConverter.NumberFormat);
					IEnumerator<KeyValuePair<int, T>> iter = localValue.GetEnumerator();

					if (iter.MoveNext())
						if (iter.Current.Key < NINETY - 120000 )
							performCleanup = true;

				}


				

				// Pairs start after the specifier. A time with no value after it makes values[v+1]
				// go out of range, which lands in the catch block and returns false; any 'r' clear
				// has already happened by then.
				for (int v = 1; v < values.Length; v += 2)
				{
					int time = int.Parse(values[v] , CultureConverter.NumberFormat);
					T t = default(T);

					UnStream(values[v + 1], ref t);

					localValue.Add(new KeyValuePair<int, T>(time, t));
					// With cleanup on, each added entry removes the first entry, so the list
					// length stays the same for the rest of this batch.
					if (performCleanup)
						localValue.RemoveAt(0);
				}
				// Listeners are notified whenever anything follows the specifier, even if the
				// parsed values match what was already stored.
				if ((values.Length >= 2) && (ParameterValueChanged != null))
				{
					ParameterValueChanged(this, new PropertyChangedEventArgs("Value"));
					if (unpackEverything == false)
						return false;
				}
			}
			catch (Exception e)
			{
				ClientWarningManager.get().reportException(e,
					 String.Format("ParameterDocTimeList.DeserializeData. Parameter name='{0}', Value='{1}'",
						  Name, value));
				return false;
			}

			
			return true;
		}

		// This function will unstream the stream into the current value. This is a private function
		// which converts the string representation into the actual value.
		private void UnStream(string newValue, ref T t)
		{
			// Use the reflection created method or constructor to assign the string
			// representation to the value. The replacement code changes escaped
			// version into the actual representation used by the transport layer.
			if (meth != null)
			{
				// The two-argument Parse gets the network culture's number format, so "1.5" parses
				// the same on every machine. The one-argument Parse uses the current culture.
				if (meth.GetParameters().Length > 1)
					t = (T)meth.Invoke(t, new object[] { newValue, CultureConverter.NumberFormat });	// use regional specific settings
				else
					t = (T)meth.Invoke(t, new object[] { newValue });				// use current culture
			}
			else
			{
				// Only the constructor path unescapes "\)" and "\\"; text passed to a Parse method
				// is used as received.
				string	strConvStr = newValue.Replace(@"\)", @")").Replace(@"\\", @"\");
				t = (T)((ctor.Invoke(new object[] { strConvStr.ToString().ToCharArray() })));
			}
		}

		/// <summary>
		/// Returns the live list, not a copy, so changes made by callers alter the stored history.
		/// </summary>
		public System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<int, T>> paramValue
		{
			get
			{
				return localValue;
			}

			set
			{
				throw new Exception("The method or operation is not implemented.");
			}
		}

		// ***** END OF RECEIVING SECTION *****
		#endregion

		#region	*****   START OF SENDING SECTION    *****

		public override bool SerializeData(MemoryStream stream)
		{
			if( base.SerializeData(stream) == false)
				return false;

			try
			{
				throw new Exception("The method or operation is not implemented.");
			}
			catch( Exception e)
			{
				ClientWarningManager.get().reportException(e);
				return false;
			}
		}

		public override string ToString()
		{
			return paramValue.ToString();
		}

		#endregion

		#region *** EVENT MANAGEMENT AND DISPATCHING ***

		/// <summary>
		/// Called when parameter changes its value
		/// </summary>
		private event PropertyChangedEventHandler ParameterValueChanged;

		public void RemoveValueListener(System.ComponentModel.PropertyChangedEventHandler listener)
		{
			ParameterValueChanged -= listener;
		}

		/// <summary>
		/// Removing first keeps a listener that is already registered from being called twice per
		/// notification.
		/// </summary>
		public void AddValueListener(System.ComponentModel.PropertyChangedEventHandler listener)
		{
			// remove listener in case it's already there, to avoid double registration
			ParameterValueChanged -= listener;
			ParameterValueChanged += listener;
		}

		#endregion

		/// <summary>
		/// Constructs the tag to be used for data serialization, typically "TimeListDouble(_)"
		/// </summary>
		private void ResolveTag()
		{
			Type thisType = typeof(T);
			string typename = thisType.FullName;

			// The type is matched on its full name, so any T other than these four makes the
			// constructor throw.
			if (typename.Equals("System.Double"))
				tagForCurrentType = "TimeListDouble(_)";
			else if (typename.Equals("System.Int32"))
				tagForCurrentType = "TimeListInt(_)";
			else if (typename.Equals("System.String"))
				tagForCurrentType = "TimeListGString(_)";
			else if (typename.Equals("System.Boolean"))
				tagForCurrentType = "TimeListBool(_)";
			else
				throw new NotSupportedException("The type is not supported");
		}

		/// <summary>
		/// The tag generated for the current type of this class in the ResolveTag function
		/// </summary>
		public string Tag
		{
			get
			{
				return tagForCurrentType;
			}
		}


	}
}
