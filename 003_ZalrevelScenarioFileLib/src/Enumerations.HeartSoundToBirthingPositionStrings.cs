namespace Zalrevel.ScenarioFileLib
{
   public partial class Enumerations
   {
      ///<summary>
      /// Fetches the values of the enumeration from the specified string the specified string does not correspond
      ///        to a valid enumeration value.
      ///</summary>
      ///<remarks>The match is done in a case sensitive manner and any whitespace in the supplied string
      ///        are stripped out prior to the comparison.
      ///</remarks>
      ///<returns> The value of the enumeration if the specified string contained no invalid characters.</returns>
      ///<param name="enumValue">The string to convert to an enumeration value.</param>
      ///<exception cref="Zalrevel.ScenarioFileLib.Enumerations.HeartSoundEnum">This exception is thrown if the string is not a valid for the </exception>
      public static HeartSoundEnum HeartSoundEnumFromString(string enumValue)
      {
         switch(LiquidTechnologies.Runtime.Net40.WhitespaceUtils.Collapse(enumValue))
         {
            case "NORMAL":
               return HeartSoundEnum.NORMAL;
            case "AORTIC_STENOSIS":
               return HeartSoundEnum.AORTIC_STENOSIS;
            case "AUSTIN_FLINT_MURMUR":
               return HeartSoundEnum.AUSTIN_FLINT_MURMUR;
            case "FRICTION_RUB":
               return HeartSoundEnum.FRICTION_RUB;
            case "MITRAL_VALVE_PROLAPSE":
               return HeartSoundEnum.MITRAL_VALVE_PROLAPSE;
            case "SYSTOLIC_MURMUR":
               return HeartSoundEnum.SYSTOLIC_MURMUR;
            case "DIASTOLIC_MURMUR":
               return HeartSoundEnum.DIASTOLIC_MURMUR;
            case "OS70":
               return HeartSoundEnum.OS70;
            case "STILLS_MURMUR":
               return HeartSoundEnum.STILLS_MURMUR;
            case "VENTRICULAR_SEPTAL_DEFECT":
               return HeartSoundEnum.VENTRICULAR_SEPTAL_DEFECT;
            case "ATRIAL_SEPTAL_DEFECT":
               return HeartSoundEnum.ATRIAL_SEPTAL_DEFECT;
            case "PULMONARY_STENOSIS":
               return HeartSoundEnum.PULMONARY_STENOSIS;
            case "HOLOSYSTOLIC_MURMUR":
               return HeartSoundEnum.HOLOSYSTOLIC_MURMUR;
            case "EARLY_SYSTOLIC_MURMUR":
               return HeartSoundEnum.EARLY_SYSTOLIC_MURMUR;
            case "GALLOP":
               return HeartSoundEnum.GALLOP;
            case "CONTINOUS_MURMUR":
               return HeartSoundEnum.CONTINOUS_MURMUR;
            case "NO_SOUND":
               return HeartSoundEnum.NO_SOUND;

            default:
               throw new LiquidTechnologies.Runtime.Net40.LtInvalidValueException(
               "Unknown enumeration value for Zalrevel.ScenarioFileLib.Enumerations.HeartSoundEnum [" + enumValue + "]");
         }
      }

      ///<summary>Fetches a StringCollection that corresponds to the values held within the <see cref="Zalrevel.ScenarioFileLib.Enumerations.HeartSoundEnum"/> enumeration. </summary>
      ///<remarks>This is the equivalent of converting the <see cref="Zalrevel.ScenarioFileLib.Enumerations.HeartSoundEnum"/> enum
      ///          into a StringCollection.</remarks>
      ///<returns> The value of the enumeration in the form of a strings that can be found in HeartSoundEnum collection.</returns>
      public static System.Collections.Specialized.StringCollection HeartSoundEnumNames()
      {
         System.Collections.Specialized.StringCollection theNames 
            = new System.Collections.Specialized.StringCollection();
         System.Type et = typeof (HeartSoundEnum);
         foreach (HeartSoundEnum estr in System.Enum.GetValues(et))
            theNames.Add(HeartSoundEnumToString(estr));
         return theNames;
      }
      ///<summary>Fetches the string version of the enumerations value</summary>
      ///<returns> The value of the enumeration in the form of a string.</returns>
      ///<param name="enumValue">The enumeration whose value is wished to retrieved</param>
      ///<exception cref="Zalrevel.ScenarioFileLib.Enumerations.PneumothoraxEnum">This exception is thrown if enumValue contains an invalid enumeration value </exception>
      public static string PneumothoraxEnumToString(PneumothoraxEnum enumValue)
      {
       switch(enumValue)
         {
            case PneumothoraxEnum.OFF:
               return "OFF";
            case PneumothoraxEnum.SIMPLE:
               return "SIMPLE";
            case PneumothoraxEnum.TENSION:
               return "TENSION";

            default:
               throw new LiquidTechnologies.Runtime.Net40.LtInvalidValueException(
               "Unknown enumeration value for Zalrevel.ScenarioFileLib.Enumerations.PneumothoraxEnum [" + enumValue + "]");
         }         
      }

      ///<summary>
      /// Fetches the values of the enumeration from the specified string the specified string does not correspond
      ///        to a valid enumeration value.
      ///</summary>
      ///<remarks>The match is done in a case sensitive manner and any whitespace in the supplied string
      ///        are stripped out prior to the comparison.
      ///</remarks>
      ///<returns> The value of the enumeration if the specified string contained no invalid characters.</returns>
      ///<param name="enumValue">The string to convert to an enumeration value.</param>
      ///<exception cref="Zalrevel.ScenarioFileLib.Enumerations.PneumothoraxEnum">This exception is thrown if the string is not a valid for the </exception>
      public static PneumothoraxEnum PneumothoraxEnumFromString(string enumValue)
      {
         switch(LiquidTechnologies.Runtime.Net40.WhitespaceUtils.Collapse(enumValue))
         {
            case "OFF":
               return PneumothoraxEnum.OFF;
            case "SIMPLE":
               return PneumothoraxEnum.SIMPLE;
            case "TENSION":
               return PneumothoraxEnum.TENSION;

            default:
               throw new LiquidTechnologies.Runtime.Net40.LtInvalidValueException(
               "Unknown enumeration value for Zalrevel.ScenarioFileLib.Enumerations.PneumothoraxEnum [" + enumValue + "]");
         }
      }

      ///<summary>Fetches a StringCollection that corresponds to the values held within the <see cref="Zalrevel.ScenarioFileLib.Enumerations.PneumothoraxEnum"/> enumeration. </summary>
      ///<remarks>This is the equivalent of converting the <see cref="Zalrevel.ScenarioFileLib.Enumerations.PneumothoraxEnum"/> enum
      ///          into a StringCollection.</remarks>
      ///<returns> The value of the enumeration in the form of a strings that can be found in PneumothoraxEnum collection.</returns>
      public static System.Collections.Specialized.StringCollection PneumothoraxEnumNames()
      {
         System.Collections.Specialized.StringCollection theNames 
            = new System.Collections.Specialized.StringCollection();
         System.Type et = typeof (PneumothoraxEnum);
         foreach (PneumothoraxEnum estr in System.Enum.GetValues(et))
            theNames.Add(PneumothoraxEnumToString(estr));
         return theNames;
      }
      ///<summary>Fetches the string version of the enumerations value</summary>
      ///<returns> The value of the enumeration in the form of a string.</returns>
      ///<param name="enumValue">The enumeration whose value is wished to retrieved</param>
      ///<exception cref="Zalrevel.ScenarioFileLib.Enumerations.CompositeTypeEnum">This exception is thrown if enumValue contains an invalid enumeration value </exception>
      public static string CompositeTypeEnumToString(CompositeTypeEnum enumValue)
      {
       switch(enumValue)
         {
            case CompositeTypeEnum.CHECKBOX:
               return "CHECKBOX";
            case CompositeTypeEnum.CHECKBOX_NONE_ALLOWED:
               return "CHECKBOX_NONE_ALLOWED";
            case CompositeTypeEnum.RADIOBUTTON:
               return "RADIOBUTTON";
            case CompositeTypeEnum.PREDEFINED:
               return "PREDEFINED";

            default:
               throw new LiquidTechnologies.Runtime.Net40.LtInvalidValueException(
               "Unknown enumeration value for Zalrevel.ScenarioFileLib.Enumerations.CompositeTypeEnum [" + enumValue + "]");
         }         
      }

      ///<summary>
      /// Fetches the values of the enumeration from the specified string the specified string does not correspond
      ///        to a valid enumeration value.
      ///</summary>
      ///<remarks>The match is done in a case sensitive manner and any whitespace in the supplied string
      ///        are stripped out prior to the comparison.
      ///</remarks>
      ///<returns> The value of the enumeration if the specified string contained no invalid characters.</returns>
      ///<param name="enumValue">The string to convert to an enumeration value.</param>
      ///<exception cref="Zalrevel.ScenarioFileLib.Enumerations.CompositeTypeEnum">This exception is thrown if the string is not a valid for the </exception>
      public static CompositeTypeEnum CompositeTypeEnumFromString(string enumValue)
      {
         switch(LiquidTechnologies.Runtime.Net40.WhitespaceUtils.Collapse(enumValue))
         {
            case "CHECKBOX":
               return CompositeTypeEnum.CHECKBOX;
            case "CHECKBOX_NONE_ALLOWED":
               return CompositeTypeEnum.CHECKBOX_NONE_ALLOWED;
            case "RADIOBUTTON":
               return CompositeTypeEnum.RADIOBUTTON;
            case "PREDEFINED":
               return CompositeTypeEnum.PREDEFINED;

            default:
               throw new LiquidTechnologies.Runtime.Net40.LtInvalidValueException(
               "Unknown enumeration value for Zalrevel.ScenarioFileLib.Enumerations.CompositeTypeEnum [" + enumValue + "]");
         }
      }

      ///<summary>Fetches a StringCollection that corresponds to the values held within the <see cref="Zalrevel.ScenarioFileLib.Enumerations.CompositeTypeEnum"/> enumeration. </summary>
      ///<remarks>This is the equivalent of converting the <see cref="Zalrevel.ScenarioFileLib.Enumerations.CompositeTypeEnum"/> enum
      ///          into a StringCollection.</remarks>
      ///<returns> The value of the enumeration in the form of a strings that can be found in CompositeTypeEnum collection.</returns>
      public static System.Collections.Specialized.StringCollection CompositeTypeEnumNames()
      {
         System.Collections.Specialized.StringCollection theNames 
            = new System.Collections.Specialized.StringCollection();
         System.Type et = typeof (CompositeTypeEnum);
         foreach (CompositeTypeEnum estr in System.Enum.GetValues(et))
            theNames.Add(CompositeTypeEnumToString(estr));
         return theNames;
      }
      ///<summary>Fetches the string version of the enumerations value</summary>
      ///<returns> The value of the enumeration in the form of a string.</returns>
      ///<param name="enumValue">The enumeration whose value is wished to retrieved</param>
      ///<exception cref="Zalrevel.ScenarioFileLib.Enumerations.TrueWhenEnum">This exception is thrown if enumValue contains an invalid enumeration value </exception>
      public static string TrueWhenEnumToString(TrueWhenEnum enumValue)
      {
       switch(enumValue)
         {
            case TrueWhenEnum.WHEN_TRUE:
               return "WHEN_TRUE";
            case TrueWhenEnum.WHEN_TRUE_BEFORE_TIME:
               return "WHEN_TRUE_BEFORE_TIME";
            case TrueWhenEnum.WHEN_NOT_TRUE_BEFORE_TIME:
               return "WHEN_NOT_TRUE_BEFORE_TIME";
            case TrueWhenEnum.WHEN_TRUE_AFTER_TIME:
               return "WHEN_TRUE_AFTER_TIME";
            case TrueWhenEnum.WHEN_NEVER_TRUE:
               return "WHEN_NEVER_TRUE";

            default:
               throw new LiquidTechnologies.Runtime.Net40.LtInvalidValueException(
               "Unknown enumeration value for Zalrevel.ScenarioFileLib.Enumerations.TrueWhenEnum [" + enumValue + "]");
         }         
      }

      ///<summary>
      /// Fetches the values of the enumeration from the specified string the specified string does not correspond
      ///        to a valid enumeration value.
      ///</summary>
      ///<remarks>The match is done in a case sensitive manner and any whitespace in the supplied string
      ///        are stripped out prior to the comparison.
      ///</remarks>
      ///<returns> The value of the enumeration if the specified string contained no invalid characters.</returns>
      ///<param name="enumValue">The string to convert to an enumeration value.</param>
      ///<exception cref="Zalrevel.ScenarioFileLib.Enumerations.TrueWhenEnum">This exception is thrown if the string is not a valid for the </exception>
      public static TrueWhenEnum TrueWhenEnumFromString(string enumValue)
      {
         switch(LiquidTechnologies.Runtime.Net40.WhitespaceUtils.Collapse(enumValue))
         {
            case "WHEN_TRUE":
               return TrueWhenEnum.WHEN_TRUE;
            case "WHEN_TRUE_BEFORE_TIME":
               return TrueWhenEnum.WHEN_TRUE_BEFORE_TIME;
            case "WHEN_NOT_TRUE_BEFORE_TIME":
               return TrueWhenEnum.WHEN_NOT_TRUE_BEFORE_TIME;
            case "WHEN_TRUE_AFTER_TIME":
               return TrueWhenEnum.WHEN_TRUE_AFTER_TIME;
            case "WHEN_NEVER_TRUE":
               return TrueWhenEnum.WHEN_NEVER_TRUE;

            default:
               throw new LiquidTechnologies.Runtime.Net40.LtInvalidValueException(
               "Unknown enumeration value for Zalrevel.ScenarioFileLib.Enumerations.TrueWhenEnum [" + enumValue + "]");
         }
      }

      ///<summary>Fetches a StringCollection that corresponds to the values held within the <see cref="Zalrevel.ScenarioFileLib.Enumerations.TrueWhenEnum"/> enumeration. </summary>
      ///<remarks>This is the equivalent of converting the <see cref="Zalrevel.ScenarioFileLib.Enumerations.TrueWhenEnum"/> enum
      ///          into a StringCollection.</remarks>
      ///<returns> The value of the enumeration in the form of a strings that can be found in TrueWhenEnum collection.</returns>
      public static System.Collections.Specialized.StringCollection TrueWhenEnumNames()
      {
         System.Collections.Specialized.StringCollection theNames 
            = new System.Collections.Specialized.StringCollection();
         System.Type et = typeof (TrueWhenEnum);
         foreach (TrueWhenEnum estr in System.Enum.GetValues(et))
            theNames.Add(TrueWhenEnumToString(estr));
         return theNames;
      }
      ///<summary>Fetches the string version of the enumerations value</summary>
      ///<returns> The value of the enumeration in the form of a string.</returns>
      ///<param name="enumValue">The enumeration whose value is wished to retrieved</param>
      ///<exception cref="Zalrevel.ScenarioFileLib.Enumerations.BowelSoundEnum">This exception is thrown if enumValue contains an invalid enumeration value </exception>
      public static string BowelSoundEnumToString(BowelSoundEnum enumValue)
      {
       switch(enumValue)
         {
            case BowelSoundEnum.NORMAL:
               return "NORMAL";
            case BowelSoundEnum.NORMAL_BOWEL_20_YEARS_OLD:
               return "NORMAL_BOWEL_20_YEARS_OLD";
            case BowelSoundEnum.NORMAL_BOWEL_60_YEARS_OLD:
               return "NORMAL_BOWEL_60_YEARS_OLD";
            case BowelSoundEnum.BORBORYGMUS:
               return "BORBORYGMUS";
            case BowelSoundEnum.CROHNS_DISEASE:
               return "CROHNS_DISEASE";
            case BowelSoundEnum.DIARRHEA:
               return "DIARRHEA";
            case BowelSoundEnum.HYPERACTIVE:
               return "HYPERACTIVE";
            case BowelSoundEnum.HYPERACTIVE_BOWEL_16_YEARS_OLD:
               return "HYPERACTIVE_BOWEL_16_YEARS_OLD";
            case BowelSoundEnum.HYPOACTIVE:
               return "HYPOACTIVE";
            case BowelSoundEnum.HYPOACTIVE_BOWEL_CODEINE:
               return "HYPOACTIVE_BOWEL_CODEINE";
            case BowelSoundEnum.HYPOACTIVE_BOWEL_POSTOP:
               return "HYPOACTIVE_BOWEL_POSTOP";
            case BowelSoundEnum.HYPOACTIVE_BOWEL_PREOP:
               return "HYPOACTIVE_BOWEL_PREOP";
            case BowelSoundEnum.IRRITABLE_BOWEL_SYNDROME:
               return "IRRITABLE_BOWEL_SYNDROME";
            case BowelSoundEnum.ULCERATIVE_COLITIS:
               return "ULCERATIVE_COLITIS";
            case BowelSoundEnum.HYPOACTIVE_50_Sec:
               return "HYPOACTIVE_50_Sec";
            case BowelSoundEnum.FETAL_NORMAL_140_BPM:
               return "FETAL_NORMAL_140_BPM";
            case BowelSoundEnum.FETAL_TACHY_200_BPM:
               return "FETAL_TACHY_200_BPM";
            case BowelSoundEnum.FETAL_BRADY_100_BPM:
               return "FETAL_BRADY_100_BPM";
            case BowelSoundEnum.FETAL_HEART:
               return "FETAL_HEART";
            case BowelSoundEnum.NO_SOUND:
               return "NO_SOUND";

            default:
               throw new LiquidTechnologies.Runtime.Net40.LtInvalidValueException(
               "Unknown enumeration value for Zalrevel.ScenarioFileLib.Enumerations.BowelSoundEnum [" + enumValue + "]");
         }         
      }

      ///<summary>
      /// Fetches the values of the enumeration from the specified string the specified string does not correspond
      ///        to a valid enumeration value.
      ///</summary>
      ///<remarks>The match is done in a case sensitive manner and any whitespace in the supplied string
      ///        are stripped out prior to the comparison.
      ///</remarks>
      ///<returns> The value of the enumeration if the specified string contained no invalid characters.</returns>
      ///<param name="enumValue">The string to convert to an enumeration value.</param>
      ///<exception cref="Zalrevel.ScenarioFileLib.Enumerations.BowelSoundEnum">This exception is thrown if the string is not a valid for the </exception>
      public static BowelSoundEnum BowelSoundEnumFromString(string enumValue)
      {
         switch(LiquidTechnologies.Runtime.Net40.WhitespaceUtils.Collapse(enumValue))
         {
            case "NORMAL":
               return BowelSoundEnum.NORMAL;
            case "NORMAL_BOWEL_20_YEARS_OLD":
               return BowelSoundEnum.NORMAL_BOWEL_20_YEARS_OLD;
            case "NORMAL_BOWEL_60_YEARS_OLD":
               return BowelSoundEnum.NORMAL_BOWEL_60_YEARS_OLD;
            case "BORBORYGMUS":
               return BowelSoundEnum.BORBORYGMUS;
            case "CROHNS_DISEASE":
               return BowelSoundEnum.CROHNS_DISEASE;
            case "DIARRHEA":
               return BowelSoundEnum.DIARRHEA;
            case "HYPERACTIVE":
               return BowelSoundEnum.HYPERACTIVE;
            case "HYPERACTIVE_BOWEL_16_YEARS_OLD":
               return BowelSoundEnum.HYPERACTIVE_BOWEL_16_YEARS_OLD;
            case "HYPOACTIVE":
               return BowelSoundEnum.HYPOACTIVE;
            case "HYPOACTIVE_BOWEL_CODEINE":
               return BowelSoundEnum.HYPOACTIVE_BOWEL_CODEINE;
            case "HYPOACTIVE_BOWEL_POSTOP":
               return BowelSoundEnum.HYPOACTIVE_BOWEL_POSTOP;
            case "HYPOACTIVE_BOWEL_PREOP":
               return BowelSoundEnum.HYPOACTIVE_BOWEL_PREOP;
            case "IRRITABLE_BOWEL_SYNDROME":
               return BowelSoundEnum.IRRITABLE_BOWEL_SYNDROME;
            case "ULCERATIVE_COLITIS":
               return BowelSoundEnum.ULCERATIVE_COLITIS;
            case "HYPOACTIVE_50_Sec":
               return BowelSoundEnum.HYPOACTIVE_50_Sec;
            case "FETAL_NORMAL_140_BPM":
               return BowelSoundEnum.FETAL_NORMAL_140_BPM;
            case "FETAL_TACHY_200_BPM":
               return BowelSoundEnum.FETAL_TACHY_200_BPM;
            case "FETAL_BRADY_100_BPM":
               return BowelSoundEnum.FETAL_BRADY_100_BPM;
            case "FETAL_HEART":
               return BowelSoundEnum.FETAL_HEART;
            case "NO_SOUND":
               return BowelSoundEnum.NO_SOUND;

            default:
               throw new LiquidTechnologies.Runtime.Net40.LtInvalidValueException(
               "Unknown enumeration value for Zalrevel.ScenarioFileLib.Enumerations.BowelSoundEnum [" + enumValue + "]");
         }
      }

      ///<summary>Fetches a StringCollection that corresponds to the values held within the <see cref="Zalrevel.ScenarioFileLib.Enumerations.BowelSoundEnum"/> enumeration. </summary>
      ///<remarks>This is the equivalent of converting the <see cref="Zalrevel.ScenarioFileLib.Enumerations.BowelSoundEnum"/> enum
      ///          into a StringCollection.</remarks>
      ///<returns> The value of the enumeration in the form of a strings that can be found in BowelSoundEnum collection.</returns>
      public static System.Collections.Specialized.StringCollection BowelSoundEnumNames()
      {
         System.Collections.Specialized.StringCollection theNames 
            = new System.Collections.Specialized.StringCollection();
         System.Type et = typeof (BowelSoundEnum);
         foreach (BowelSoundEnum estr in System.Enum.GetValues(et))
            theNames.Add(BowelSoundEnumToString(estr));
         return theNames;
      }
      ///<summary>Fetches the string version of the enumerations value</summary>
      ///<returns> The value of the enumeration in the form of a string.</returns>
      ///<param name="enumValue">The enumeration whose value is wished to retrieved</param>
      ///<exception cref="Zalrevel.ScenarioFileLib.Enumerations.AgeUnitEnum">This exception is thrown if enumValue contains an invalid enumeration value </exception>
      public static string AgeUnitEnumToString(AgeUnitEnum enumValue)
      {
       switch(enumValue)
         {
            case AgeUnitEnum.YEAR:
               return "YEAR";
            case AgeUnitEnum.MONTH:
               return "MONTH";
            case AgeUnitEnum.WEEK:
               return "WEEK";
            case AgeUnitEnum.DAY:
               return "DAY";
            case AgeUnitEnum.HOUR:
               return "HOUR";
            case AgeUnitEnum.MINUTE:
               return "MINUTE";

            default:
               throw new LiquidTechnologies.Runtime.Net40.LtInvalidValueException(
               "Unknown enumeration value for Zalrevel.ScenarioFileLib.Enumerations.AgeUnitEnum [" + enumValue + "]");
         }         
      }

      ///<summary>
      /// Fetches the values of the enumeration from the specified string the specified string does not correspond
      ///        to a valid enumeration value.
      ///</summary>
      ///<remarks>The match is done in a case sensitive manner and any whitespace in the supplied string
      ///        are stripped out prior to the comparison.
      ///</remarks>
      ///<returns> The value of the enumeration if the specified string contained no invalid characters.</returns>
      ///<param name="enumValue">The string to convert to an enumeration value.</param>
      ///<exception cref="Zalrevel.ScenarioFileLib.Enumerations.AgeUnitEnum">This exception is thrown if the string is not a valid for the </exception>
      public static AgeUnitEnum AgeUnitEnumFromString(string enumValue)
      {
         switch(LiquidTechnologies.Runtime.Net40.WhitespaceUtils.Collapse(enumValue))
         {
            case "YEAR":
               return AgeUnitEnum.YEAR;
            case "MONTH":
               return AgeUnitEnum.MONTH;
            case "WEEK":
               return AgeUnitEnum.WEEK;
            case "DAY":
               return AgeUnitEnum.DAY;
            case "HOUR":
               return AgeUnitEnum.HOUR;
            case "MINUTE":
               return AgeUnitEnum.MINUTE;

            default:
               throw new LiquidTechnologies.Runtime.Net40.LtInvalidValueException(
               "Unknown enumeration value for Zalrevel.ScenarioFileLib.Enumerations.AgeUnitEnum [" + enumValue + "]");
         }
      }

      ///<summary>Fetches a StringCollection that corresponds to the values held within the <see cref="Zalrevel.ScenarioFileLib.Enumerations.AgeUnitEnum"/> enumeration. </summary>
      ///<remarks>This is the equivalent of converting the <see cref="Zalrevel.ScenarioFileLib.Enumerations.AgeUnitEnum"/> enum
      ///          into a StringCollection.</remarks>
      ///<returns> The value of the enumeration in the form of a strings that can be found in AgeUnitEnum collection.</returns>
      public static System.Collections.Specialized.StringCollection AgeUnitEnumNames()
      {
         System.Collections.Specialized.StringCollection theNames 
            = new System.Collections.Specialized.StringCollection();
         System.Type et = typeof (AgeUnitEnum);
         foreach (AgeUnitEnum estr in System.Enum.GetValues(et))
            theNames.Add(AgeUnitEnumToString(estr));
         return theNames;
      }
      ///<summary>Fetches the string version of the enumerations value</summary>
      ///<returns> The value of the enumeration in the form of a string.</returns>
      ///<param name="enumValue">The enumeration whose value is wished to retrieved</param>
      ///<exception cref="Zalrevel.ScenarioFileLib.Enumerations.TransitionEnum">This exception is thrown if enumValue contains an invalid enumeration value </exception>
      public static string TransitionEnumToString(TransitionEnum enumValue)
      {
       switch(enumValue)
         {
            case TransitionEnum.NONE:
               return "NONE";
            case TransitionEnum.MAIN_PATH:
               return "MAIN_PATH";
            case TransitionEnum.SIDE_TRACK:
               return "SIDE_TRACK";

            default:
               throw new LiquidTechnologies.Runtime.Net40.LtInvalidValueException(
               "Unknown enumeration value for Zalrevel.ScenarioFileLib.Enumerations.TransitionEnum [" + enumValue + "]");
         }         
      }

      ///<summary>
      /// Fetches the values of the enumeration from the specified string the specified string does not correspond
      ///        to a valid enumeration value.
      ///</summary>
      ///<remarks>The match is done in a case sensitive manner and any whitespace in the supplied string
      ///        are stripped out prior to the comparison.
      ///</remarks>
      ///<returns> The value of the enumeration if the specified string contained no invalid characters.</returns>
      ///<param name="enumValue">The string to convert to an enumeration value.</param>
      ///<exception cref="Zalrevel.ScenarioFileLib.Enumerations.TransitionEnum">This exception is thrown if the string is not a valid for the </exception>
      public static TransitionEnum TransitionEnumFromString(string enumValue)
      {
         switch(LiquidTechnologies.Runtime.Net40.WhitespaceUtils.Collapse(enumValue))
         {
            case "NONE":
               return TransitionEnum.NONE;
            case "MAIN_PATH":
               return TransitionEnum.MAIN_PATH;
            case "SIDE_TRACK":
               return TransitionEnum.SIDE_TRACK;

            default:
               throw new LiquidTechnologies.Runtime.Net40.LtInvalidValueException(
               "Unknown enumeration value for Zalrevel.ScenarioFileLib.Enumerations.TransitionEnum [" + enumValue + "]");
         }
      }

      ///<summary>Fetches a StringCollection that corresponds to the values held within the <see cref="Zalrevel.ScenarioFileLib.Enumerations.TransitionEnum"/> enumeration. </summary>
      ///<remarks>This is the equivalent of converting the <see cref="Zalrevel.ScenarioFileLib.Enumerations.TransitionEnum"/> enum
      ///          into a StringCollection.</remarks>
      ///<returns> The value of the enumeration in the form of a strings that can be found in TransitionEnum collection.</returns>
      public static System.Collections.Specialized.StringCollection TransitionEnumNames()
      {
         System.Collections.Specialized.StringCollection theNames 
            = new System.Collections.Specialized.StringCollection();
         System.Type et = typeof (TransitionEnum);
         foreach (TransitionEnum estr in System.Enum.GetValues(et))
            theNames.Add(TransitionEnumToString(estr));
         return theNames;
      }
      ///<summary>Fetches the string version of the enumerations value</summary>
      ///<returns> The value of the enumeration in the form of a string.</returns>
      ///<param name="enumValue">The enumeration whose value is wished to retrieved</param>
      ///<exception cref="Zalrevel.ScenarioFileLib.Enumerations.EyeLightSensitivityEnum">This exception is thrown if enumValue contains an invalid enumeration value </exception>
      public static string EyeLightSensitivityEnumToString(EyeLightSensitivityEnum enumValue)
      {
       switch(enumValue)
         {
            case EyeLightSensitivityEnum.NONE:
               return "NONE";
            case EyeLightSensitivityEnum.NORMAL:
               return "NORMAL";
            case EyeLightSensitivityEnum.SLOW:
               return "SLOW";
            case EyeLightSensitivityEnum.RIGHT_DIRECT_ONLY_LEFT_NONE:
               return "RIGHT_DIRECT_ONLY_LEFT_NONE";
            case EyeLightSensitivityEnum.RIGHT_NONE_LEFT_DIRECT_ONLY:
               return "RIGHT_NONE_LEFT_DIRECT_ONLY";

            default:
               throw new LiquidTechnologies.Runtime.Net40.LtInvalidValueException(
               "Unknown enumeration value for Zalrevel.ScenarioFileLib.Enumerations.EyeLightSensitivityEnum [" + enumValue + "]");
         }         
      }

      ///<summary>
      /// Fetches the values of the enumeration from the specified string the specified string does not correspond
      ///        to a valid enumeration value.
      ///</summary>
      ///<remarks>The match is done in a case sensitive manner and any whitespace in the supplied string
      ///        are stripped out prior to the comparison.
      ///</remarks>
      ///<returns> The value of the enumeration if the specified string contained no invalid characters.</returns>
      ///<param name="enumValue">The string to convert to an enumeration value.</param>
      ///<exception cref="Zalrevel.ScenarioFileLib.Enumerations.EyeLightSensitivityEnum">This exception is thrown if the string is not a valid for the </exception>
      public static EyeLightSensitivityEnum EyeLightSensitivityEnumFromString(string enumValue)
      {
         switch(LiquidTechnologies.Runtime.Net40.WhitespaceUtils.Collapse(enumValue))
         {
            case "NONE":
               return EyeLightSensitivityEnum.NONE;
            case "NORMAL":
               return EyeLightSensitivityEnum.NORMAL;
            case "SLOW":
               return EyeLightSensitivityEnum.SLOW;
            case "RIGHT_DIRECT_ONLY_LEFT_NONE":
               return EyeLightSensitivityEnum.RIGHT_DIRECT_ONLY_LEFT_NONE;
            case "RIGHT_NONE_LEFT_DIRECT_ONLY":
               return EyeLightSensitivityEnum.RIGHT_NONE_LEFT_DIRECT_ONLY;

            default:
               throw new LiquidTechnologies.Runtime.Net40.LtInvalidValueException(
               "Unknown enumeration value for Zalrevel.ScenarioFileLib.Enumerations.EyeLightSensitivityEnum [" + enumValue + "]");
         }
      }

      ///<summary>Fetches a StringCollection that corresponds to the values held within the <see cref="Zalrevel.ScenarioFileLib.Enumerations.EyeLightSensitivityEnum"/> enumeration. </summary>
      ///<remarks>This is the equivalent of converting the <see cref="Zalrevel.ScenarioFileLib.Enumerations.EyeLightSensitivityEnum"/> enum
      ///          into a StringCollection.</remarks>
      ///<returns> The value of the enumeration in the form of a strings that can be found in EyeLightSensitivityEnum collection.</returns>
      public static System.Collections.Specialized.StringCollection EyeLightSensitivityEnumNames()
      {
         System.Collections.Specialized.StringCollection theNames 
            = new System.Collections.Specialized.StringCollection();
         System.Type et = typeof (EyeLightSensitivityEnum);
         foreach (EyeLightSensitivityEnum estr in System.Enum.GetValues(et))
            theNames.Add(EyeLightSensitivityEnumToString(estr));
         return theNames;
      }
      ///<summary>Fetches the string version of the enumerations value</summary>
      ///<returns> The value of the enumeration in the form of a string.</returns>
      ///<param name="enumValue">The enumeration whose value is wished to retrieved</param>
      ///<exception cref="Zalrevel.ScenarioFileLib.Enumerations.LungSoundEnum">This exception is thrown if enumValue contains an invalid enumeration value </exception>
      public static string LungSoundEnumToString(LungSoundEnum enumValue)
      {
       switch(enumValue)
         {
            case LungSoundEnum.NORMAL:
               return "NORMAL";
            case LungSoundEnum.COARSE_CRACKLES:
               return "COARSE_CRACKLES";
            case LungSoundEnum.MEDIUM_CRACKLES:
               return "MEDIUM_CRACKLES";
            case LungSoundEnum.FINE_CRACKLES:
               return "FINE_CRACKLES";
            case LungSoundEnum.PLEURAL_RUB:
               return "PLEURAL_RUB";
            case LungSoundEnum.PNEUMONIA:
               return "PNEUMONIA";
            case LungSoundEnum.GURGLING_RHONCHI:
               return "GURGLING_RHONCHI";
            case LungSoundEnum.RHONCHI:
               return "RHONCHI";
            case LungSoundEnum.STRIDOR:
               return "STRIDOR";
            case LungSoundEnum.WHEEZES:
               return "WHEEZES";
            case LungSoundEnum.NO_SOUND:
               return "NO_SOUND";

            default:
               throw new LiquidTechnologies.Runtime.Net40.LtInvalidValueException(
               "Unknown enumeration value for Zalrevel.ScenarioFileLib.Enumerations.LungSoundEnum [" + enumValue + "]");
         }         
      }

      ///<summary>
      /// Fetches the values of the enumeration from the specified string the specified string does not correspond
      ///        to a valid enumeration value.
      ///</summary>
      ///<remarks>The match is done in a case sensitive manner and any whitespace in the supplied string
      ///        are stripped out prior to the comparison.
      ///</remarks>
      ///<returns> The value of the enumeration if the specified string contained no invalid characters.</returns>
      ///<param name="enumValue">The string to convert to an enumeration value.</param>
      ///<exception cref="Zalrevel.ScenarioFileLib.Enumerations.LungSoundEnum">This exception is thrown if the string is not a valid for the </exception>
      public static LungSoundEnum LungSoundEnumFromString(string enumValue)
      {
         switch(LiquidTechnologies.Runtime.Net40.WhitespaceUtils.Collapse(enumValue))
         {
            case "NORMAL":
               return LungSoundEnum.NORMAL;
            case "COARSE_CRACKLES":
               return LungSoundEnum.COARSE_CRACKLES;
            case "MEDIUM_CRACKLES":
               return LungSoundEnum.MEDIUM_CRACKLES;
            case "FINE_CRACKLES":
               return LungSoundEnum.FINE_CRACKLES;
            case "PLEURAL_RUB":
               return LungSoundEnum.PLEURAL_RUB;
            case "PNEUMONIA":
               return LungSoundEnum.PNEUMONIA;
            case "GURGLING_RHONCHI":
               return LungSoundEnum.GURGLING_RHONCHI;
            case "RHONCHI":
               return LungSoundEnum.RHONCHI;
            case "STRIDOR":
               return LungSoundEnum.STRIDOR;
            case "WHEEZES":
               return LungSoundEnum.WHEEZES;
            case "NO_SOUND":
               return LungSoundEnum.NO_SOUND;

            default:
               throw new LiquidTechnologies.Runtime.Net40.LtInvalidValueException(
               "Unknown enumeration value for Zalrevel.ScenarioFileLib.Enumerations.LungSoundEnum [" + enumValue + "]");
         }
      }

      ///<summary>Fetches a StringCollection that corresponds to the values held within the <see cref="Zalrevel.ScenarioFileLib.Enumerations.LungSoundEnum"/> enumeration. </summary>
      ///<remarks>This is the equivalent of converting the <see cref="Zalrevel.ScenarioFileLib.Enumerations.LungSoundEnum"/> enum
      ///          into a StringCollection.</remarks>
      ///<returns> The value of the enumeration in the form of a strings that can be found in LungSoundEnum collection.</returns>
      public static System.Collections.Specialized.StringCollection LungSoundEnumNames()
      {
         System.Collections.Specialized.StringCollection theNames 
            = new System.Collections.Specialized.StringCollection();
         System.Type et = typeof (LungSoundEnum);
         foreach (LungSoundEnum estr in System.Enum.GetValues(et))
            theNames.Add(LungSoundEnumToString(estr));
         return theNames;
      }
      ///<summary>Fetches the string version of the enumerations value</summary>
      ///<returns> The value of the enumeration in the form of a string.</returns>
      ///<param name="enumValue">The enumeration whose value is wished to retrieved</param>
      ///<exception cref="Zalrevel.ScenarioFileLib.Enumerations.HeightUnitEnum">This exception is thrown if enumValue contains an invalid enumeration value </exception>
      public static string HeightUnitEnumToString(HeightUnitEnum enumValue)
      {
       switch(enumValue)
         {
            case HeightUnitEnum.CM:
               return "CM";
            case HeightUnitEnum.INCH:
               return "INCH";

            default:
               throw new LiquidTechnologies.Runtime.Net40.LtInvalidValueException(
               "Unknown enumeration value for Zalrevel.ScenarioFileLib.Enumerations.HeightUnitEnum [" + enumValue + "]");
         }         
      }

      ///<summary>
      /// Fetches the values of the enumeration from the specified string the specified string does not correspond
      ///        to a valid enumeration value.
      ///</summary>
      ///<remarks>The match is done in a case sensitive manner and any whitespace in the supplied string
      ///        are stripped out prior to the comparison.
      ///</remarks>
      ///<returns> The value of the enumeration if the specified string contained no invalid characters.</returns>
      ///<param name="enumValue">The string to convert to an enumeration value.</param>
      ///<exception cref="Zalrevel.ScenarioFileLib.Enumerations.HeightUnitEnum">This exception is thrown if the string is not a valid for the </exception>
      public static HeightUnitEnum HeightUnitEnumFromString(string enumValue)
      {
         switch(LiquidTechnologies.Runtime.Net40.WhitespaceUtils.Collapse(enumValue))
         {
            case "CM":
               return HeightUnitEnum.CM;
            case "INCH":
               return HeightUnitEnum.INCH;

            default:
               throw new LiquidTechnologies.Runtime.Net40.LtInvalidValueException(
               "Unknown enumeration value for Zalrevel.ScenarioFileLib.Enumerations.HeightUnitEnum [" + enumValue + "]");
         }
      }

      ///<summary>Fetches a StringCollection that corresponds to the values held within the <see cref="Zalrevel.ScenarioFileLib.Enumerations.HeightUnitEnum"/> enumeration. </summary>
      ///<remarks>This is the equivalent of converting the <see cref="Zalrevel.ScenarioFileLib.Enumerations.HeightUnitEnum"/> enum
      ///          into a StringCollection.</remarks>
      ///<returns> The value of the enumeration in the form of a strings that can be found in HeightUnitEnum collection.</returns>
      public static System.Collections.Specialized.StringCollection HeightUnitEnumNames()
      {
         System.Collections.Specialized.StringCollection theNames 
            = new System.Collections.Specialized.StringCollection();
         System.Type et = typeof (HeightUnitEnum);
         foreach (HeightUnitEnum estr in System.Enum.GetValues(et))
            theNames.Add(HeightUnitEnumToString(estr));
         return theNames;
      }
      ///<summary>Fetches the string version of the enumerations value</summary>
      ///<returns> The value of the enumeration in the form of a string.</returns>
      ///<param name="enumValue">The enumeration whose value is wished to retrieved</param>
      ///<exception cref="Zalrevel.ScenarioFileLib.Enumerations.BreathingPatternEnum">This exception is thrown if enumValue contains an invalid enumeration value </exception>
      public static string BreathingPatternEnumToString(BreathingPatternEnum enumValue)
      {
       switch(enumValue)
         {
            case BreathingPatternEnum.NORMAL:
               return "NORMAL";
            case BreathingPatternEnum.RETRACTION:
               return "RETRACTION";
            case BreathingPatternEnum.SEESAW:
               return "SEESAW";

            default:
               throw new LiquidTechnologies.Runtime.Net40.LtInvalidValueException(
               "Unknown enumeration value for Zalrevel.ScenarioFileLib.Enumerations.BreathingPatternEnum [" + enumValue + "]");
         }         
      }

      ///<summary>
      /// Fetches the values of the enumeration from the specified string the specified string does not correspond
      ///        to a valid enumeration value.
      ///</summary>
      ///<remarks>The match is done in a case sensitive manner and any whitespace in the supplied string
      ///        are stripped out prior to the comparison.
      ///</remarks>
      ///<returns> The value of the enumeration if the specified string contained no invalid characters.</returns>
      ///<param name="enumValue">The string to convert to an enumeration value.</param>
      ///<exception cref="Zalrevel.ScenarioFileLib.Enumerations.BreathingPatternEnum">This exception is thrown if the string is not a valid for the </exception>
      public static BreathingPatternEnum BreathingPatternEnumFromString(string enumValue)
      {
         switch(LiquidTechnologies.Runtime.Net40.WhitespaceUtils.Collapse(enumValue))
         {
            case "NORMAL":
               return BreathingPatternEnum.NORMAL;
            case "RETRACTION":
               return BreathingPatternEnum.RETRACTION;
            case "SEESAW":
               return BreathingPatternEnum.SEESAW;

            default:
               throw new LiquidTechnologies.Runtime.Net40.LtInvalidValueException(
               "Unknown enumeration value for Zalrevel.ScenarioFileLib.Enumerations.BreathingPatternEnum [" + enumValue + "]");
         }
      }

      ///<summary>Fetches a StringCollection that corresponds to the values held within the <see cref="Zalrevel.ScenarioFileLib.Enumerations.BreathingPatternEnum"/> enumeration. </summary>
      ///<remarks>This is the equivalent of converting the <see cref="Zalrevel.ScenarioFileLib.Enumerations.BreathingPatternEnum"/> enum
      ///          into a StringCollection.</remarks>
      ///<returns> The value of the enumeration in the form of a strings that can be found in BreathingPatternEnum collection.</returns>
      public static System.Collections.Specialized.StringCollection BreathingPatternEnumNames()
      {
         System.Collections.Specialized.StringCollection theNames 
            = new System.Collections.Specialized.StringCollection();
         System.Type et = typeof (BreathingPatternEnum);
         foreach (BreathingPatternEnum estr in System.Enum.GetValues(et))
            theNames.Add(BreathingPatternEnumToString(estr));
         return theNames;
      }
      ///<summary>Fetches the string version of the enumerations value</summary>
      ///<returns> The value of the enumeration in the form of a string.</returns>
      ///<param name="enumValue">The enumeration whose value is wished to retrieved</param>
      ///<exception cref="Zalrevel.ScenarioFileLib.Enumerations.EyePupilSizeEnum">This exception is thrown if enumValue contains an invalid enumeration value </exception>
      public static string EyePupilSizeEnumToString(EyePupilSizeEnum enumValue)
      {
       switch(enumValue)
         {
            case EyePupilSizeEnum.SMALL:
               return "SMALL";
            case EyePupilSizeEnum.NORMAL:
               return "NORMAL";
            case EyePupilSizeEnum.LARGE:
               return "LARGE";

            default:
               throw new LiquidTechnologies.Runtime.Net40.LtInvalidValueException(
               "Unknown enumeration value for Zalrevel.ScenarioFileLib.Enumerations.EyePupilSizeEnum [" + enumValue + "]");
         }         
      }

      ///<summary>
      /// Fetches the values of the enumeration from the specified string the specified string does not correspond
      ///        to a valid enumeration value.
      ///</summary>
      ///<remarks>The match is done in a case sensitive manner and any whitespace in the supplied string
      ///        are stripped out prior to the comparison.
      ///</remarks>
      ///<returns> The value of the enumeration if the specified string contained no invalid characters.</returns>
      ///<param name="enumValue">The string to convert to an enumeration value.</param>
      ///<exception cref="Zalrevel.ScenarioFileLib.Enumerations.EyePupilSizeEnum">This exception is thrown if the string is not a valid for the </exception>
      public static EyePupilSizeEnum EyePupilSizeEnumFromString(string enumValue)
      {
         switch(LiquidTechnologies.Runtime.Net40.WhitespaceUtils.Collapse(enumValue))
         {
            case "SMALL":
               return EyePupilSizeEnum.SMALL;
            case "NORMAL":
               return EyePupilSizeEnum.NORMAL;
            case "LARGE":
               return EyePupilSizeEnum.LARGE;

            default:
               throw new LiquidTechnologies.Runtime.Net40.LtInvalidValueException(
               "Unknown enumeration value for Zalrevel.ScenarioFileLib.Enumerations.EyePupilSizeEnum [" + enumValue + "]");
         }
      }

      ///<summary>Fetches a StringCollection that corresponds to the values held within the <see cref="Zalrevel.ScenarioFileLib.Enumerations.EyePupilSizeEnum"/> enumeration. </summary>
      ///<remarks>This is the equivalent of converting the <see cref="Zalrevel.ScenarioFileLib.Enumerations.EyePupilSizeEnum"/> enum
      ///          into a StringCollection.</remarks>
      ///<returns> The value of the enumeration in the form of a strings that can be found in EyePupilSizeEnum collection.</returns>
      public static System.Collections.Specialized.StringCollection EyePupilSizeEnumNames()
      {
         System.Collections.Specialized.StringCollection theNames 
            = new System.Collections.Specialized.StringCollection();
         System.Type et = typeof (EyePupilSizeEnum);
         foreach (EyePupilSizeEnum estr in System.Enum.GetValues(et))
            theNames.Add(EyePupilSizeEnumToString(estr));
         return theNames;
      }
      ///<summary>Fetches the string version of the enumerations value</summary>
      ///<returns> The value of the enumeration in the form of a string.</returns>
      ///<param name="enumValue">The enumeration whose value is wished to retrieved</param>
      ///<exception cref="Zalrevel.ScenarioFileLib.Enumerations.BirthingPositionEnum">This exception is thrown if enumValue contains an invalid enumeration value </exception>
      public static string BirthingPositionEnumToString(BirthingPositionEnum enumValue)
      {
       switch(enumValue)
         {
            case BirthingPositionEnum.UNSET:
               return "UNSET";
            case BirthingPositionEnum.NO_POSITION:
               return "NO_POSITION";
            case BirthingPositionEnum.OCCIPUT_ANTERIOR:
               return "OCCIPUT_ANTERIOR";
            case BirthingPositionEnum.OCCIPUT_POSTERIOR:
               return "OCCIPUT_POSTERIOR";
            case BirthingPositionEnum.BREECH:
               return "BREECH";
            case BirthingPositionEnum.SHOULDER_DYSTOCIA:
               return "SHOULDER_DYSTOCIA";

            default:
               throw new LiquidTechnologies.Runtime.Net40.LtInvalidValueException(
               "Unknown enumeration value for Zalrevel.ScenarioFileLib.Enumerations.BirthingPositionEnum [" + enumValue + "]");
         }         
      }
   }
}
