/*
 * Maps choice names to typed values and back, exposing the names as ChoiceItem entries for a
 * selection list. Add keeps a name-to-value dictionary and an ordered choice list in step. In
 * numeric mode, lookups convert between names and formatted values, with double and bool handled
 * separately; otherwise names pass through unchanged as their own values.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Zalrevel.ManikinCapabilitiesHelper
{
    public interface IEnumMap
    {
        bool IsEmpty { get; }
        List<ChoiceItem> GetChoices();
        bool ValueExist(string value);
        string LookUp(string key);
        string ReverseLookUp(string value);
    }

    public class EnumMap<T> : IEnumMap where T : IComparable
    {

        private Dictionary<string, T> lookUp = new Dictionary<string, T>();
        private List<ChoiceItem> choices = new List<ChoiceItem>();
        /// <summary>
        /// When false, names themselves are the values: LookUp and ReverseLookUp return their input
        /// unchanged and ValueExist checks names.
        /// </summary>
        private bool numericMapping;

        public bool IsEmpty
        {
            get { return choices.Count == 0; }
        }

        public EnumMap(bool numericMapping)
        {
            this.numericMapping = numericMapping;
        }

        /// <summary>
        /// A duplicate name makes Dictionary.Add throw before the choice is appended, so the
        /// dictionary and the choice list stay in step.
        /// </summary>
        public void Add(string name, string displayName, T value)
        {
            lookUp.Add(name, value);
            choices.Add(new ChoiceItem(name, displayName));
        }

        public List<ChoiceItem> GetChoices()
        {
            return choices;
        }

        public bool ValueExist(string value)
        {
            double dVal;
            T val;

            if (numericMapping)
            {
                if (typeof(T) == typeof(Double))
                {
                    // Parsing uses the invariant culture and allows thousands separators, so
                    // "1,000.5" becomes 1000.5; the parsed number must then equal a stored value
                    // exactly.
                    if (!Double.TryParse(value, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out dVal))
                    {
                        return false;
                    }

                    val = (T)Convert.ChangeType(dVal, typeof(T), CultureInfo.InvariantCulture);

                    return lookUp.ContainsValue(val);
                }
                if (typeof(T) == typeof(bool))
                {
                    // Matches the text against each value's string form ignoring case, so "true"
                    // matches a stored true whose text is "True".
                    foreach (var q in lookUp)
                    {
                        if (String.Compare(value.ToString(), q.Value.ToString(),
                                                       StringComparison.OrdinalIgnoreCase) == 0)
                            return true;
                    }
                    return false;
                }

                // Numeric maps of any other type throw here.
                throw new NotImplementedException("Map only supports bool and double");
            }

            return lookUp.ContainsKey(value);
        }

        public string LookUp(string key)
        {
            // In numeric mode, returns the stored value in the model's unified text format, or
            // null for an unknown name.
            if (numericMapping)
            {
                if (lookUp.ContainsKey(key))
                    return ManikinCapabilitiesModel.ToUnifiedFormat<T>(lookUp[key]);
                else
                    return null;
            }

            return key;
        }

        public string ReverseLookUp(string value)
        {
            if (numericMapping)
            {
                if (typeof(T) == typeof(Double))
                {
                    // Find best match
                    string bestMatchKey = null;
                    double diff;
                    // NaN marks that no candidate has been seen yet, so the first entry that
                    // computes a difference becomes the initial best match.
                    double minDiff  = Double.NaN;
                    foreach (var q in lookUp)
                    {
                        try
                        {
                            // Picks the name whose value is closest to the parsed input; with
                            // values 1.0 and 2.0 and an input of 1.4 the differences are 0.4 and
                            // 0.6, so the first name wins. Ties keep the entry met first because
                            // the comparison is strict.
                            diff = Math.Abs(ManikinCapabilitiesModel.FromUnifiedFormat(value) - (double)Convert.ChangeType(q.Value, typeof(double), CultureInfo.InvariantCulture));
                            if (Double.IsNaN(minDiff) || diff < minDiff)
                            {
                                minDiff = diff;
                                bestMatchKey = q.Key;
                            }
                        }
                        catch(FormatException)
                        {
                            // Numberformat excep 
                        }
                    }
                    // Null when the map is empty or every entry threw a FormatException.
                    return bestMatchKey;
                }
                if (typeof(T) == typeof(bool))
                {
                    // Find best match
                    foreach (var q in lookUp)
                    {
                        if (String.Compare(value.ToString(), q.Value.ToString(),
                                                       StringComparison.OrdinalIgnoreCase) == 0)
                            return q.Key;
                    }
                    return null;
                }

                // Numeric maps of other types give null here, unlike ValueExist, which throws.
                return null;
            }

            return value;
        }
    }
}
