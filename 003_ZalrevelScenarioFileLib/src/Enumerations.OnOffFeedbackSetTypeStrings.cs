/*
 * Converts the scenario file's enumeration values to and from their upper-case text names. Each
 * FromString method passes the input through WhitespaceUtils.Collapse and matches the result
 * against a fixed set of names, throwing LtInvalidValueException when nothing matches. Each
 * ToString method maps a value back to the same spelling, and each Names method builds its list by
 * running every declared value of the enumeration through the matching ToString. Because the two
 * directions spell every name the same way, a name written by ToString parses back to the same
 * value.
 */
namespace Zalrevel.ScenarioFileLib
{
    using System;
    using System.Collections.Specialized;

    /// <summary>
    /// Utility functions that return where an enumeration name as a string or create an enumeration from a string.
    /// </summary>
    public partial class Enumerations
    {
        public static BirthingPositionEnum BirthingPositionEnumFromString(String enumValue)
          {
            // Matching uses the collapsed text, but the exception message below quotes the raw
            // input, so a reported value may differ in whitespace from what was compared.
            String collapsed = LiquidTechnologies.Runtime.Net40.WhitespaceUtils.Collapse(enumValue);
            // A C# string switch compares ordinally and is case-sensitive, so "breech" or "Breech"
            // reaches the throw instead of mapping to BREECH.
            switch (collapsed)
            {
                case "UNSET": return BirthingPositionEnum.UNSET;
                case "NO_POSITION": return BirthingPositionEnum.NO_POSITION;
                case "OCCIPUT_ANTERIOR": return BirthingPositionEnum.OCCIPUT_ANTERIOR;
                case "OCCIPUT_POSTERIOR": return BirthingPositionEnum.OCCIPUT_POSTERIOR;
                case "BREECH": return BirthingPositionEnum.BREECH;
                case "SHOULDER_DYSTOCIA": return BirthingPositionEnum.SHOULDER_DYSTOCIA;
            }
            throw new LiquidTechnologies.Runtime.Net40.LtInvalidValueException("Unknown enumeration value for Zalrevel.ScenarioFileLib.Enumerations.BirthingPositionEnum [" + enumValue + "]");
          }

        /// <summary>
        /// Enum.GetValues orders values by their underlying numbers, so the list follows that order
        /// rather than declaration order; each name comes from BirthingPositionEnumToString, so if
        /// that converter cannot name a member, this method throws.
        /// </summary>
        public static StringCollection BirthingPositionEnumNames()
        {
            StringCollection names = new StringCollection();
            foreach (BirthingPositionEnum value in Enum.GetValues(typeof(BirthingPositionEnum)))
                names.Add(BirthingPositionEnumToString(value));
            return names;
        }

        public static String OnOffEnumToString(OnOffEnum enumValue)
          {
            // The throw after the switch is reached only for a value outside the two named
            // members, such as (OnOffEnum)5 cast from an integer.
            switch (enumValue)
            {
                case OnOffEnum.ON: return "ON";
                case OnOffEnum.OFF: return "OFF";
            }
            // Boxing before ToString puts the enumeration's own text for the value in the message;
            // for an unnamed value such as 5 that text is the number "5".
            throw new LiquidTechnologies.Runtime.Net40.LtInvalidValueException("Unknown enumeration value for Zalrevel.ScenarioFileLib.Enumerations.OnOffEnum [" + ((object)enumValue).ToString() + "]");
          }

        public static OnOffEnum OnOffEnumFromString(String enumValue)
          {
            // Only the exact texts "ON" and "OFF" survive the switch; "On" or "YES" throws.
            String collapsed = LiquidTechnologies.Runtime.Net40.WhitespaceUtils.Collapse(enumValue);
            switch (collapsed)
            {
                case "ON": return OnOffEnum.ON;
                case "OFF": return OnOffEnum.OFF;
            }
            throw new LiquidTechnologies.Runtime.Net40.LtInvalidValueException("Unknown enumeration value for Zalrevel.ScenarioFileLib.Enumerations.OnOffEnum [" + enumValue + "]");
          }

        /// <summary>
        /// If OnOffEnum gains a member without a case in OnOffEnumToString, building this list
        /// throws on that member instead of skipping it.
        /// </summary>
        public static StringCollection OnOffEnumNames()
        {
            StringCollection names = new StringCollection();
            foreach (OnOffEnum value in Enum.GetValues(typeof(OnOffEnum)))
                names.Add(OnOffEnumToString(value));
            return names;
        }

        /// <summary>
        /// These strings must stay identical to the cases in FeedbackEnumFromString; renaming one
        /// side alone breaks round-tripping of stored values.
        /// </summary>
        public static String FeedbackEnumToString(FeedbackEnum enumValue)
          {
            switch (enumValue)
            {
                case FeedbackEnum.LOG_ONLY: return "LOG_ONLY";
                case FeedbackEnum.POPUP_ONLY: return "POPUP_ONLY";
                case FeedbackEnum.LOG_AND_POPUP: return "LOG_AND_POPUP";
            }
            throw new LiquidTechnologies.Runtime.Net40.LtInvalidValueException("Unknown enumeration value for Zalrevel.ScenarioFileLib.Enumerations.FeedbackEnum [" + ((object)enumValue).ToString() + "]");
          }

        public static FeedbackEnum FeedbackEnumFromString(String enumValue)
          {
            String collapsed = LiquidTechnologies.Runtime.Net40.WhitespaceUtils.Collapse(enumValue);
            switch (collapsed)
            {
                case "LOG_ONLY": return FeedbackEnum.LOG_ONLY;
                case "POPUP_ONLY": return FeedbackEnum.POPUP_ONLY;
                case "LOG_AND_POPUP": return FeedbackEnum.LOG_AND_POPUP;
            }
            throw new LiquidTechnologies.Runtime.Net40.LtInvalidValueException("Unknown enumeration value for Zalrevel.ScenarioFileLib.Enumerations.FeedbackEnum [" + enumValue + "]");
          }

        /// <summary>
        /// Each entry is the exact text FeedbackEnumToString returns, so every listed name is
        /// accepted by FeedbackEnumFromString.
        /// </summary>
        public static StringCollection FeedbackEnumNames()
        {
            StringCollection names = new StringCollection();
            foreach (FeedbackEnum value in Enum.GetValues(typeof(FeedbackEnum)))
                names.Add(FeedbackEnumToString(value));
            return names;
        }

        public static String SetTypeEnumToString(SetTypeEnum enumValue)
          {
            switch (enumValue)
            {
                // Each of the five members maps to its own member name, with no aliases.
                case SetTypeEnum.SET_ABSOLUTE: return "SET_ABSOLUTE";
                case SetTypeEnum.SET_ADD: return "SET_ADD";
                case SetTypeEnum.SET_SUB: return "SET_SUB";
                case SetTypeEnum.SET_MUL: return "SET_MUL";
                case SetTypeEnum.SET_DIV: return "SET_DIV";
            }
            throw new LiquidTechnologies.Runtime.Net40.LtInvalidValueException("Unknown enumeration value for Zalrevel.ScenarioFileLib.Enumerations.SetTypeEnum [" + ((object)enumValue).ToString() + "]");
          }

        public static SetTypeEnum SetTypeEnumFromString(String enumValue)
          {
            // Example: "SET_MUL" returns SetTypeEnum.SET_MUL, while "SET_MULTIPLY" or "set_mul"
            // finds no case and throws.
            String collapsed = LiquidTechnologies.Runtime.Net40.WhitespaceUtils.Collapse(enumValue);
            switch (collapsed)
            {
                case "SET_ABSOLUTE": return SetTypeEnum.SET_ABSOLUTE;
                case "SET_ADD": return SetTypeEnum.SET_ADD;
                case "SET_SUB": return SetTypeEnum.SET_SUB;
                case "SET_MUL": return SetTypeEnum.SET_MUL;
                case "SET_DIV": return SetTypeEnum.SET_DIV;
            }
            throw new LiquidTechnologies.Runtime.Net40.LtInvalidValueException("Unknown enumeration value for Zalrevel.ScenarioFileLib.Enumerations.SetTypeEnum [" + enumValue + "]");
          }

        /// <summary>
        /// The list holds one entry per value that Enum.GetValues reports, in ascending numeric
        /// order, each spelled as SetTypeEnumToString returns it.
        /// </summary>
        public static StringCollection SetTypeEnumNames()
        {
            StringCollection names = new StringCollection();
            foreach (SetTypeEnum value in Enum.GetValues(typeof(SetTypeEnum)))
                names.Add(SetTypeEnumToString(value));
            return names;
        }
    }
}
