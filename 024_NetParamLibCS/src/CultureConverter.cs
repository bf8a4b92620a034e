/*
 * Static helpers shared across the library. An optional translator handles text lookups, and keys
 * pass through unchanged when none is set. A single network culture, en-US unless it is changed,
 * supplies the number format for reading and writing numbers exchanged between machines. This
 * keeps decimal separators the same whatever culture each machine uses.
 */
using System;
using System.Globalization;

namespace NetParamLibCS
{
    public static class CultureConverter
    {
        // This is the static one used by this 'class'
		static Translator translator = null;
        /// <summary>
        /// Replaced through the NetworkCulture setter; every later read of NumberFormat uses the
        /// new culture.
        /// </summary>
        static CultureInfo networkCulture = new CultureInfo("en-US");

        /// <summary>
        /// The translator used all throughout the application
        /// </summary>
        public static Translator ActiveTranslator
        {
            get
            {
                return translator;
            }
            set
            {
                translator = value;
            }
        }

        /// <summary>
        /// Translates the key, or returns the key itself when no translator is set
        /// </summary>
        public static string translate(string key)
        {
            if (translator != null)
                return translator.translate(key);
            // With no translator set, the key itself serves as the displayed text.
            return key;
        }

        /// <summary>
        /// Translates the key, or returns the default value when no translator is set
        /// </summary>
        public static string translate(string key, string defaultValue)
        {
            if (translator != null)
                return translator.translate(key, defaultValue);
            return defaultValue;
        }

        public static NumberFormatInfo NumberFormat
        {
            get
            {
                return networkCulture.NumberFormat;
            }
        }

        public static string NetworkCulture
        {
            get
            {
                return networkCulture.Name;
            }
            set
            {
                // An unknown culture name makes the CultureInfo constructor throw, and the
                // previous culture stays in place.
                networkCulture = new CultureInfo(value);
            }
        }

        public static string ToString(double val)
        {
            return val.ToString(NumberFormat);
        }
        public static string ToString(object o)
        {
            // A boxed double, float or decimal gets the network format. Example: with a de-DE current
            // culture, 1.5 becomes "1.5" here, while other types go through o.ToString().
            // A null argument throws.
            if (o.GetType().Equals(typeof(double)))
            {
                return ((double)o).ToString(NumberFormat);
            }
            if (o.GetType().Equals(typeof(float)))
            {
                return ((float)o).ToString(NumberFormat);
            }
            if (o.GetType().Equals(typeof(decimal)))
            {
                return ((decimal)o).ToString(NumberFormat);
            }
            return o.ToString();
        }
    }
}
