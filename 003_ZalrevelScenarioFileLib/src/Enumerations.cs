using System;
using System.Collections.Specialized;
using System.Xml.Schema;
using System.Xml.Serialization;
using LiquidTechnologies.Runtime.Net40;

namespace Zalrevel.ScenarioFileLib {
	public partial class Enumerations {

		/// <summary>
		/// Convert one of the enumerations to its corresponding string value
		/// </summary>
    	/// <param name="enumValue">The value to convert</param>
    	/// <returns>The string representation of the enumeration value</returns>
		public static string BasicRhythmEnumToString(BasicRhythmEnum enumValue) {
			switch (enumValue) {
				case BasicRhythmEnum.SINUS: return "SINUS";
				case BasicRhythmEnum.SINUS_ISCHAEMIA: return "SINUS_ISCHAEMIA";
				case BasicRhythmEnum.SINUS_POST_ISCHAEMIA: return "SINUS_POST_ISCHAEMIA";
				case BasicRhythmEnum.SINUS_AMI_INFERIOR: return "SINUS_AMI_INFERIOR";
				case BasicRhythmEnum.SINUS_AMI_ANTERIOR: return "SINUS_AMI_ANTERIOR";
				case BasicRhythmEnum.SINUS_AMI_ANTERIOR_LATE: return "SINUS_AMI_ANTERIOR_LATE";
				case BasicRhythmEnum.SINUS_LBBB: return "SINUS_LBBB";
				case BasicRhythmEnum.SINUS_RBBB: return "SINUS_RBBB";
				case BasicRhythmEnum.SINUS_HYPERTROPHIA: return "SINUS_HYPERTROPHIA";
				case BasicRhythmEnum.HYPER_KALEMIA: return "HYPER_KALEMIA";
				case BasicRhythmEnum.SINUS_WPW: return "SINUS_WPW";
				case BasicRhythmEnum.SINUS_RIGHT_HYPERTROPHIA: return "SINUS_RIGHT_HYPERTROPHIA";
				case BasicRhythmEnum.SINUS_RIGHT_HYPERTROPHIA_STRESSED: return "SINUS_RIGHT_HYPERTROPHIA_STRESSED";
				case BasicRhythmEnum.SINUS_PROLONGED_QT: return "SINUS_PROLONGED_QT";
				case BasicRhythmEnum.AV_BLOCK1: return "AV_BLOCK1";
				case BasicRhythmEnum.AV_BLOCK2I: return "AV_BLOCK2I";
				case BasicRhythmEnum.AV_BLOCK2II: return "AV_BLOCK2II";
				case BasicRhythmEnum.AV_BLOCK3: return "AV_BLOCK3";
				case BasicRhythmEnum.VENTRICULAR_STANDSTILL: return "VENTRICULAR_STANDSTILL";
				case BasicRhythmEnum.SVT: return "SVT";
				case BasicRhythmEnum.WANDERING_PACEMAKER: return "WANDERING_PACEMAKER";
				case BasicRhythmEnum.A_FLUTTER: return "A_FLUTTER";
				case BasicRhythmEnum.A_FIB: return "A_FIB";
				case BasicRhythmEnum.JUNCTIONAL_RHYTHM: return "JUNCTIONAL_RHYTHM";
				case BasicRhythmEnum.ASYSTOLE_IDIOVENTRICULAR: return "ASYSTOLE_IDIOVENTRICULAR";
				case BasicRhythmEnum.VT: return "VT";
				case BasicRhythmEnum.TORSADE_DE_POINT: return "TORSADE_DE_POINT";
				case BasicRhythmEnum.VF: return "VF";
				case BasicRhythmEnum.ASYSTOLE: return "ASYSTOLE";
				case BasicRhythmEnum.PACER_VVI: return "PACER_VVI";
				case BasicRhythmEnum.PACER_DDD: return "PACER_DDD";
				case BasicRhythmEnum.PACER_VVI_MALE_FUNCTION: return "PACER_VVI_MALE_FUNCTION";
				default:
					throw new LtInvalidValueException("Unknown enumeration value for Zalrevel.ScenarioFileLib.Enumerations.BasicRhythmEnum [" + enumValue + "]");
			}
		}

		/// <summary>
		/// Convert a string value to its corresponding enumeration value
		/// </summary>
    	/// <param name="enumValue">The value to convert</param>
    	/// <returns>The enumeration value of the string value</returns>
		public static BasicRhythmEnum BasicRhythmEnumFromString(string enumValue) {
			
			switch (WhitespaceUtils.Collapse(enumValue)) {
				case "SINUS": return BasicRhythmEnum.SINUS;
				case "SINUS_ISCHAEMIA": return BasicRhythmEnum.SINUS_ISCHAEMIA;
				case "SINUS_POST_ISCHAEMIA": return BasicRhythmEnum.SINUS_POST_ISCHAEMIA;
				case "SINUS_AMI_INFERIOR": return BasicRhythmEnum.SINUS_AMI_INFERIOR;
				case "SINUS_AMI_ANTERIOR": return BasicRhythmEnum.SINUS_AMI_ANTERIOR;
				case "SINUS_AMI_ANTERIOR_LATE": return BasicRhythmEnum.SINUS_AMI_ANTERIOR_LATE;
				case "SINUS_LBBB": return BasicRhythmEnum.SINUS_LBBB;
				case "SINUS_RBBB": return BasicRhythmEnum.SINUS_RBBB;
				case "SINUS_HYPERTROPHIA": return BasicRhythmEnum.SINUS_HYPERTROPHIA;
				case "HYPER_KALEMIA": return BasicRhythmEnum.HYPER_KALEMIA;
				case "SINUS_WPW": return BasicRhythmEnum.SINUS_WPW;
				case "SINUS_RIGHT_HYPERTROPHIA": return BasicRhythmEnum.SINUS_RIGHT_HYPERTROPHIA;
				case "SINUS_RIGHT_HYPERTROPHIA_STRESSED": return BasicRhythmEnum.SINUS_RIGHT_HYPERTROPHIA_STRESSED;
				case "SINUS_PROLONGED_QT": return BasicRhythmEnum.SINUS_PROLONGED_QT;
				case "AV_BLOCK1": return BasicRhythmEnum.AV_BLOCK1;
				case "AV_BLOCK2I": return BasicRhythmEnum.AV_BLOCK2I;
				case "AV_BLOCK2II": return BasicRhythmEnum.AV_BLOCK2II;
				case "AV_BLOCK3": return BasicRhythmEnum.AV_BLOCK3;
				case "VENTRICULAR_STANDSTILL": return BasicRhythmEnum.VENTRICULAR_STANDSTILL;
				case "SVT": return BasicRhythmEnum.SVT;
				case "WANDERING_PACEMAKER": return BasicRhythmEnum.WANDERING_PACEMAKER;
				case "A_FLUTTER": return BasicRhythmEnum.A_FLUTTER;
				case "A_FIB": return BasicRhythmEnum.A_FIB;
				case "JUNCTIONAL_RHYTHM": return BasicRhythmEnum.JUNCTIONAL_RHYTHM;
				case "ASYSTOLE_IDIOVENTRICULAR": return BasicRhythmEnum.ASYSTOLE_IDIOVENTRICULAR;
				case "VT": return BasicRhythmEnum.VT;
				case "TORSADE_DE_POINT": return BasicRhythmEnum.TORSADE_DE_POINT;
				case "VF": return BasicRhythmEnum.VF;
				case "ASYSTOLE": return BasicRhythmEnum.ASYSTOLE;
				case "PACER_VVI": return BasicRhythmEnum.PACER_VVI;
				case "PACER_DDD": return BasicRhythmEnum.PACER_DDD;
				case "PACER_VVI_MALE_FUNCTION": return BasicRhythmEnum.PACER_VVI_MALE_FUNCTION;
				default:
					throw new LtInvalidValueException("Unknown enumeration value for Zalrevel.ScenarioFileLib.Enumerations.BasicRhythmEnum [" + enumValue + "]");
			}
		}

	 	/// <summary>
		/// Get a string collection containing all enumeration member names (string representation of the enumeration values) 
		/// </summary>
    	/// <returns>A string collection containing all known names</returns>
		public static StringCollection BasicRhythmEnumNames() {
			StringCollection collection = new StringCollection();
			Type type = typeof(BasicRhythmEnum);
			
			foreach (BasicRhythmEnum enumValue in Enum.GetValues(type))
				collection.Add(BasicRhythmEnumToString(enumValue));
			return collection;
		}

		/// <summary>
		/// Convert one of the enumerations to its corresponding string value
		/// </summary>
    	/// <param name="enumValue">The value to convert</param>
    	/// <returns>The string representation of the enumeration value</returns>
		public static string EyelidStatusEnumToString(EyelidStatusEnum enumValue) {
			switch (enumValue) {
				case EyelidStatusEnum.CLOSED: return "CLOSED";
				case EyelidStatusEnum.HALF_OPEN: return "HALF_OPEN";
				case EyelidStatusEnum.WIDE_OPEN: return "WIDE_OPEN";
				case EyelidStatusEnum.RIGHT_OPEN_LEFT_CLOSED: return "RIGHT_OPEN_LEFT_CLOSED";
				case EyelidStatusEnum.RIGHT_CLOSED_LEFT_OPEN: return "RIGHT_CLOSED_LEFT_OPEN";
				default:
					throw new LtInvalidValueException("Unknown enumeration value for Zalrevel.ScenarioFileLib.Enumerations.EyelidStatusEnum [" + enumValue + "]");
			}
		}

		/// <summary>
		/// Convert a string value to its corresponding enumeration value
		/// </summary>
    	/// <param name="enumValue">The value to convert</param>
    	/// <returns>The enumeration value of the string value</returns>
		public static EyelidStatusEnum EyelidStatusEnumFromString(string enumValue) {
			
			switch (WhitespaceUtils.Collapse(enumValue)) {
				case "CLOSED": return EyelidStatusEnum.CLOSED;
				case "HALF_OPEN": return EyelidStatusEnum.HALF_OPEN;
				case "WIDE_OPEN": return EyelidStatusEnum.WIDE_OPEN;
				case "RIGHT_OPEN_LEFT_CLOSED": return EyelidStatusEnum.RIGHT_OPEN_LEFT_CLOSED;
				case "RIGHT_CLOSED_LEFT_OPEN": return EyelidStatusEnum.RIGHT_CLOSED_LEFT_OPEN;
				default:
					throw new LtInvalidValueException("Unknown enumeration value for Zalrevel.ScenarioFileLib.Enumerations.EyelidStatusEnum [" + enumValue + "]");
			}
		}

	 	/// <summary>
		/// Get a string collection containing all enumeration member names (string representation of the enumeration values) 
		/// </summary>
    	/// <returns>A string collection containing all known names</returns>
		public static StringCollection EyelidStatusEnumNames() {
			StringCollection collection = new StringCollection();
			Type type = typeof(EyelidStatusEnum);
			
			foreach (EyelidStatusEnum enumValue in Enum.GetValues(type))
				collection.Add(EyelidStatusEnumToString(enumValue));
			return collection;
		}

		/// <summary>
		/// Convert one of the enumerations to its corresponding string value
		/// </summary>
    	/// <param name="enumValue">The value to convert</param>
    	/// <returns>The string representation of the enumeration value</returns>
		public static string CorrectnessEnumToString(CorrectnessEnum enumValue) {
			switch (enumValue) {
				case CorrectnessEnum.NOT_APPLICABLE: return "NOT_APPLICABLE";
				case CorrectnessEnum.CORRECT: return "CORRECT";
				case CorrectnessEnum.WRONG: return "WRONG";
				default:
					throw new LtInvalidValueException("Unknown enumeration value for Zalrevel.ScenarioFileLib.Enumerations.CorrectnessEnum [" + enumValue + "]");
			}
		}

		/// <summary>
		/// Convert a string value to its corresponding enumeration value
		/// </summary>
    	/// <param name="enumValue">The value to convert</param>
    	/// <returns>The enumeration value of the string value</returns>
		public static CorrectnessEnum CorrectnessEnumFromString(string enumValue) {
			
			switch (WhitespaceUtils.Collapse(enumValue)) {
				case "NOT_APPLICABLE": return CorrectnessEnum.NOT_APPLICABLE;
				case "CORRECT": return CorrectnessEnum.CORRECT;
				case "WRONG": return CorrectnessEnum.WRONG;
				default:
					throw new LtInvalidValueException("Unknown enumeration value for Zalrevel.ScenarioFileLib.Enumerations.CorrectnessEnum [" + enumValue + "]");
			}
		}

	 	/// <summary>
		/// Get a string collection containing all enumeration member names (string representation of the enumeration values) 
		/// </summary>
    	/// <returns>A string collection containing all known names</returns>
		public static StringCollection CorrectnessEnumNames() {
			StringCollection collection = new StringCollection();
			Type type = typeof(CorrectnessEnum);
			
			foreach (CorrectnessEnum enumValue in Enum.GetValues(type))
				collection.Add(CorrectnessEnumToString(enumValue));
			return collection;
		}

		/// <summary>
		/// Convert one of the enumerations to its corresponding string value
		/// </summary>
    	/// <param name="enumValue">The value to convert</param>
    	/// <returns>The string representation of the enumeration value</returns>
		public static string EyeBlinkRateEnumToString(EyeBlinkRateEnum enumValue) {
			switch (enumValue) {
				case EyeBlinkRateEnum.OFF: return "OFF";
				case EyeBlinkRateEnum.INFREQUENTLY: return "INFREQUENTLY";
				case EyeBlinkRateEnum.NORMAL: return "NORMAL";
				case EyeBlinkRateEnum.FREQUENTLY: return "FREQUENTLY";
				case EyeBlinkRateEnum.ONE_LEFT: return "ONE_LEFT";
				case EyeBlinkRateEnum.ONE_RIGHT: return "ONE_RIGHT";
				case EyeBlinkRateEnum.ONE_BOTH: return "ONE_BOTH";
				default:
					throw new LtInvalidValueException("Unknown enumeration value for Zalrevel.ScenarioFileLib.Enumerations.EyeBlinkRateEnum [" + enumValue + "]");
			}
		}

		/// <summary>
		/// Convert a string value to its corresponding enumeration value
		/// </summary>
    	/// <param name="enumValue">The value to convert</param>
    	/// <returns>The enumeration value of the string value</returns>
		public static EyeBlinkRateEnum EyeBlinkRateEnumFromString(string enumValue) {
			
			switch (WhitespaceUtils.Collapse(enumValue)) {
				case "OFF": return EyeBlinkRateEnum.OFF;
				case "INFREQUENTLY": return EyeBlinkRateEnum.INFREQUENTLY;
				case "NORMAL": return EyeBlinkRateEnum.NORMAL;
				case "FREQUENTLY": return EyeBlinkRateEnum.FREQUENTLY;
				case "ONE_LEFT": return EyeBlinkRateEnum.ONE_LEFT;
				case "ONE_RIGHT": return EyeBlinkRateEnum.ONE_RIGHT;
				case "ONE_BOTH": return EyeBlinkRateEnum.ONE_BOTH;
				default:
					throw new LtInvalidValueException("Unknown enumeration value for Zalrevel.ScenarioFileLib.Enumerations.EyeBlinkRateEnum [" + enumValue + "]");
			}
		}

	 	/// <summary>
		/// Get a string collection containing all enumeration member names (string representation of the enumeration values) 
		/// </summary>
    	/// <returns>A string collection containing all known names</returns>
		public static StringCollection EyeBlinkRateEnumNames() {
			StringCollection collection = new StringCollection();
			Type type = typeof(EyeBlinkRateEnum);
			
			foreach (EyeBlinkRateEnum enumValue in Enum.GetValues(type))
				collection.Add(EyeBlinkRateEnumToString(enumValue));
			return collection;
		}

		/// <summary>
		/// Convert one of the enumerations to its corresponding string value
		/// </summary>
    	/// <param name="enumValue">The value to convert</param>
    	/// <returns>The string representation of the enumeration value</returns>
		public static string TrendCurveEnumToString(TrendCurveEnum enumValue) {
			switch (enumValue) {
				case TrendCurveEnum.LINEAR: return "LINEAR";
				case TrendCurveEnum.SINUS: return "SINUS";
				case TrendCurveEnum.EXPONENTIAL: return "EXPONENTIAL";
				case TrendCurveEnum.INVERSE_EXPONENTIAL: return "INVERSE_EXPONENTIAL";
				default:
					throw new LtInvalidValueException("Unknown enumeration value for Zalrevel.ScenarioFileLib.Enumerations.TrendCurveEnum [" + enumValue + "]");
			}
		}

		/// <summary>
		/// Convert a string value to its corresponding enumeration value
		/// </summary>
    	/// <param name="enumValue">The value to convert</param>
    	/// <returns>The enumeration value of the string value</returns>
		public static TrendCurveEnum TrendCurveEnumFromString(string enumValue) {
			
			switch (WhitespaceUtils.Collapse(enumValue)) {
				case "LINEAR": return TrendCurveEnum.LINEAR;
				case "SINUS": return TrendCurveEnum.SINUS;
				case "EXPONENTIAL": return TrendCurveEnum.EXPONENTIAL;
				case "INVERSE_EXPONENTIAL": return TrendCurveEnum.INVERSE_EXPONENTIAL;
				default:
					throw new LtInvalidValueException("Unknown enumeration value for Zalrevel.ScenarioFileLib.Enumerations.TrendCurveEnum [" + enumValue + "]");
			}
		}

	 	/// <summary>
		/// Get a string collection containing all enumeration member names (string representation of the enumeration values) 
		/// </summary>
    	/// <returns>A string collection containing all known names</returns>
		public static StringCollection TrendCurveEnumNames() {
			StringCollection collection = new StringCollection();
			Type type = typeof(TrendCurveEnum);
			
			foreach (TrendCurveEnum enumValue in Enum.GetValues(type))
				collection.Add(TrendCurveEnumToString(enumValue));
			return collection;
		}

		/// <summary>
		/// Convert one of the enumerations to its corresponding string value
		/// </summary>
    	/// <param name="enumValue">The value to convert</param>
    	/// <returns>The string representation of the enumeration value</returns>
		public static string ScenarioControlEnumToString(ScenarioControlEnum enumValue) {
			switch (enumValue) {
				case ScenarioControlEnum.PAUSE: return "PAUSE";
				case ScenarioControlEnum.FAST_FORWARD: return "FAST_FORWARD";
				case ScenarioControlEnum.END: return "END";
				default:
					throw new LtInvalidValueException("Unknown enumeration value for Zalrevel.ScenarioFileLib.Enumerations.ScenarioControlEnum [" + enumValue + "]");
			}
		}

		/// <summary>
		/// Convert a string value to its corresponding enumeration value
		/// </summary>
    	/// <param name="enumValue">The value to convert</param>
    	/// <returns>The enumeration value of the string value</returns>
		public static ScenarioControlEnum ScenarioControlEnumFromString(string enumValue) {
			
			switch (WhitespaceUtils.Collapse(enumValue)) {
				case "PAUSE": return ScenarioControlEnum.PAUSE;
				case "FAST_FORWARD": return ScenarioControlEnum.FAST_FORWARD;
				case "END": return ScenarioControlEnum.END;
				default:
					throw new LtInvalidValueException("Unknown enumeration value for Zalrevel.ScenarioFileLib.Enumerations.ScenarioControlEnum [" + enumValue + "]");
			}
		}

	 	/// <summary>
		/// Get a string collection containing all enumeration member names (string representation of the enumeration values) 
		/// </summary>
    	/// <returns>A string collection containing all known names</returns>
		public static StringCollection ScenarioControlEnumNames() {
			StringCollection collection = new StringCollection();
			Type type = typeof(ScenarioControlEnum);
			
			foreach (ScenarioControlEnum enumValue in Enum.GetValues(type))
				collection.Add(ScenarioControlEnumToString(enumValue));
			return collection;
		}

		/// <summary>
		/// Convert one of the enumerations to its corresponding string value
		/// </summary>
    	/// <param name="enumValue">The value to convert</param>
    	/// <returns>The string representation of the enumeration value</returns>
		public static string ExtraSystoleEnumToString(ExtraSystoleEnum enumValue) {
			switch (enumValue) {
				case ExtraSystoleEnum.NONE: return "NONE";
				case ExtraSystoleEnum.UNIFOCAL_PVC: return "UNIFOCAL_PVC";
				case ExtraSystoleEnum.COUPLED_PVC: return "COUPLED_PVC";
				case ExtraSystoleEnum.PVC_R_ON_T: return "PVC_R_ON_T";
				case ExtraSystoleEnum.PAC_PJC: return "PAC_PJC";
				default:
					throw new LtInvalidValueException("Unknown enumeration value for Zalrevel.ScenarioFileLib.Enumerations.ExtraSystoleEnum [" + enumValue + "]");
			}
		}

		/// <summary>
		/// Convert a string value to its corresponding enumeration value
		/// </summary>
    	/// <param name="enumValue">The value to convert</param>
    	/// <returns>The enumeration value of the string value</returns>
		public static ExtraSystoleEnum ExtraSystoleEnumFromString(string enumValue) {
			
			switch (WhitespaceUtils.Collapse(enumValue)) {
				case "NONE": return ExtraSystoleEnum.NONE;
				case "UNIFOCAL_PVC": return ExtraSystoleEnum.UNIFOCAL_PVC;
				case "COUPLED_PVC": return ExtraSystoleEnum.COUPLED_PVC;
				case "PVC_R_ON_T": return ExtraSystoleEnum.PVC_R_ON_T;
				case "PAC_PJC": return ExtraSystoleEnum.PAC_PJC;
				default:
					throw new LtInvalidValueException("Unknown enumeration value for Zalrevel.ScenarioFileLib.Enumerations.ExtraSystoleEnum [" + enumValue + "]");
			}
		}

	 	/// <summary>
		/// Get a string collection containing all enumeration member names (string representation of the enumeration values) 
		/// </summary>
    	/// <returns>A string collection containing all known names</returns>
		public static StringCollection ExtraSystoleEnumNames() {
			StringCollection collection = new StringCollection();
			Type type = typeof(ExtraSystoleEnum);
			
			foreach (ExtraSystoleEnum enumValue in Enum.GetValues(type))
				collection.Add(ExtraSystoleEnumToString(enumValue));
			return collection;
		}

		/// <summary>
		/// Convert one of the enumerations to its corresponding string value
		/// </summary>
    	/// <param name="enumValue">The value to convert</param>
    	/// <returns>The string representation of the enumeration value</returns>
		public static string BleedingConfigurationEnumToString(BleedingConfigurationEnum enumValue) {
			switch (enumValue) {
				case BleedingConfigurationEnum.UNSET: return "UNSET";
				case BleedingConfigurationEnum.NO_BLEEDING: return "NO_BLEEDING";
				case BleedingConfigurationEnum.BLEEDING: return "BLEEDING";
				default:
					throw new LtInvalidValueException("Unknown enumeration value for Zalrevel.ScenarioFileLib.Enumerations.BleedingConfigurationEnum [" + enumValue + "]");
			}
		}

		/// <summary>
		/// Convert a string value to its corresponding enumeration value
		/// </summary>
    	/// <param name="enumValue">The value to convert</param>
    	/// <returns>The enumeration value of the string value</returns>
		public static BleedingConfigurationEnum BleedingConfigurationEnumFromString(string enumValue) {
			
			switch (WhitespaceUtils.Collapse(enumValue)) {
				case "UNSET": return BleedingConfigurationEnum.UNSET;
				case "NO_BLEEDING": return BleedingConfigurationEnum.NO_BLEEDING;
				case "BLEEDING": return BleedingConfigurationEnum.BLEEDING;
				default:
					throw new LtInvalidValueException("Unknown enumeration value for Zalrevel.ScenarioFileLib.Enumerations.BleedingConfigurationEnum [" + enumValue + "]");
			}
		}

	 	/// <summary>
		/// Get a string collection containing all enumeration member names (string representation of the enumeration values) 
		/// </summary>
    	/// <returns>A string collection containing all known names</returns>
		public static StringCollection BleedingConfigurationEnumNames() {
			StringCollection collection = new StringCollection();
			Type type = typeof(BleedingConfigurationEnum);
			
			foreach (BleedingConfigurationEnum enumValue in Enum.GetValues(type))
				collection.Add(BleedingConfigurationEnumToString(enumValue));
			return collection;
		}

		/// <summary>
		/// Convert one of the enumerations to its corresponding string value
		/// </summary>
    	/// <param name="enumValue">The value to convert</param>
    	/// <returns>The string representation of the enumeration value</returns>
		public static string MuscleToneTypeEnumToString(MuscleToneTypeEnum enumValue) {
			switch (enumValue) {
				case MuscleToneTypeEnum.LIMP: return "LIMP";
				case MuscleToneTypeEnum.TONE: return "TONE";
				case MuscleToneTypeEnum.MOTION: return "MOTION";
				case MuscleToneTypeEnum.SEIZURE: return "SEIZURE";
				default:
					throw new LtInvalidValueException("Unknown enumeration value for Zalrevel.ScenarioFileLib.Enumerations.MuscleToneTypeEnum [" + enumValue + "]");
			}
		}

		/// <summary>
		/// Convert a string value to its corresponding enumeration value
		/// </summary>
    	/// <param name="enumValue">The value to convert</param>
    	/// <returns>The enumeration value of the string value</returns>
		public static MuscleToneTypeEnum MuscleToneTypeEnumFromString(string enumValue) {
			
			switch (WhitespaceUtils.Collapse(enumValue)) {
				case "LIMP": return MuscleToneTypeEnum.LIMP;
				case "TONE": return MuscleToneTypeEnum.TONE;
				case "MOTION": return MuscleToneTypeEnum.MOTION;
				case "SEIZURE": return MuscleToneTypeEnum.SEIZURE;
				default:
					throw new LtInvalidValueException("Unknown enumeration value for Zalrevel.ScenarioFileLib.Enumerations.MuscleToneTypeEnum [" + enumValue + "]");
			}
		}

	 	/// <summary>
		/// Get a string collection containing all enumeration member names (string representation of the enumeration values) 
		/// </summary>
    	/// <returns>A string collection containing all known names</returns>
		public static StringCollection MuscleToneTypeEnumNames() {
			StringCollection collection = new StringCollection();
			Type type = typeof(MuscleToneTypeEnum);
			
			foreach (MuscleToneTypeEnum enumValue in Enum.GetValues(type))
				collection.Add(MuscleToneTypeEnumToString(enumValue));
			return collection;
		}

		/// <summary>
		/// Convert one of the enumerations to its corresponding string value
		/// </summary>
    	/// <param name="enumValue">The value to convert</param>
    	/// <returns>The string representation of the enumeration value</returns>
		public static string ConditionOperatorEnumToString(ConditionOperatorEnum enumValue) {
			switch (enumValue) {
				case ConditionOperatorEnum.EQUAL: return "EQUAL";
				case ConditionOperatorEnum.NOT_EQUAL: return "NOT_EQUAL";
				case ConditionOperatorEnum.LESS: return "LESS";
				case ConditionOperatorEnum.LESS_EQUAL: return "LESS_EQUAL";
				case ConditionOperatorEnum.GREATER: return "GREATER";
				case ConditionOperatorEnum.GREATER_EQUAL: return "GREATER_EQUAL";
				default:
					throw new LtInvalidValueException("Unknown enumeration value for Zalrevel.ScenarioFileLib.Enumerations.ConditionOperatorEnum [" + enumValue + "]");
			}
		}

		/// <summary>
		/// Convert a string value to its corresponding enumeration value
		/// </summary>
    	/// <param name="enumValue">The value to convert</param>
    	/// <returns>The enumeration value of the string value</returns>
		public static ConditionOperatorEnum ConditionOperatorEnumFromString(string enumValue) {
			
			switch (WhitespaceUtils.Collapse(enumValue)) {
				case "EQUAL": return ConditionOperatorEnum.EQUAL;
				case "NOT_EQUAL": return ConditionOperatorEnum.NOT_EQUAL;
				case "LESS": return ConditionOperatorEnum.LESS;
				case "LESS_EQUAL": return ConditionOperatorEnum.LESS_EQUAL;
				case "GREATER": return ConditionOperatorEnum.GREATER;
				case "GREATER_EQUAL": return ConditionOperatorEnum.GREATER_EQUAL;
				default:
					throw new LtInvalidValueException("Unknown enumeration value for Zalrevel.ScenarioFileLib.Enumerations.ConditionOperatorEnum [" + enumValue + "]");
			}
		}

	 	/// <summary>
		/// Get a string collection containing all enumeration member names (string representation of the enumeration values) 
		/// </summary>
    	/// <returns>A string collection containing all known names</returns>
		public static StringCollection ConditionOperatorEnumNames() {
			StringCollection collection = new StringCollection();
			Type type = typeof(ConditionOperatorEnum);
			
			foreach (ConditionOperatorEnum enumValue in Enum.GetValues(type))
				collection.Add(ConditionOperatorEnumToString(enumValue));
			return collection;
		}

		/// <summary>
		/// Convert one of the enumerations to its corresponding string value
		/// </summary>
    	/// <param name="enumValue">The value to convert</param>
    	/// <returns>The string representation of the enumeration value</returns>
		public static string DoseAdjustEnumToString(DoseAdjustEnum enumValue) {
			switch (enumValue) {
				case DoseAdjustEnum.ADJUST_DIVIDEND: return "ADJUST_DIVIDEND";
				case DoseAdjustEnum.ADJUST_DIVISOR: return "ADJUST_DIVISOR";
				case DoseAdjustEnum.ADJUST_DIVIDEND_PER_PATIENT_WEIGHT: return "ADJUST_DIVIDEND_PER_PATIENT_WEIGHT";
				case DoseAdjustEnum.ADJUST_DIVISOR_PER_PATIENT_WEIGHT: return "ADJUST_DIVISOR_PER_PATIENT_WEIGHT";
				default:
					throw new LtInvalidValueException("Unknown enumeration value for Zalrevel.ScenarioFileLib.Enumerations.DoseAdjustEnum [" + enumValue + "]");
			}
		}

		/// <summary>
		/// Convert a string value to its corresponding enumeration value
		/// </summary>
    	/// <param name="enumValue">The value to convert</param>
    	/// <returns>The enumeration value of the string value</returns>
		public static DoseAdjustEnum DoseAdjustEnumFromString(string enumValue) {
			
			switch (WhitespaceUtils.Collapse(enumValue)) {
				case "ADJUST_DIVIDEND": return DoseAdjustEnum.ADJUST_DIVIDEND;
				case "ADJUST_DIVISOR": return DoseAdjustEnum.ADJUST_DIVISOR;
				case "ADJUST_DIVIDEND_PER_PATIENT_WEIGHT": return DoseAdjustEnum.ADJUST_DIVIDEND_PER_PATIENT_WEIGHT;
				case "ADJUST_DIVISOR_PER_PATIENT_WEIGHT": return DoseAdjustEnum.ADJUST_DIVISOR_PER_PATIENT_WEIGHT;
				default:
					throw new LtInvalidValueException("Unknown enumeration value for Zalrevel.ScenarioFileLib.Enumerations.DoseAdjustEnum [" + enumValue + "]");
			}
		}

	 	/// <summary>
		/// Get a string collection containing all enumeration member names (string representation of the enumeration values) 
		/// </summary>
    	/// <returns>A string collection containing all known names</returns>
		public static StringCollection DoseAdjustEnumNames() {
			StringCollection collection = new StringCollection();
			Type type = typeof(DoseAdjustEnum);
			
			foreach (DoseAdjustEnum enumValue in Enum.GetValues(type))
				collection.Add(DoseAdjustEnumToString(enumValue));
			return collection;
		}

		/// <summary>
		/// Convert one of the enumerations to its corresponding string value
		/// </summary>
    	/// <param name="enumValue">The value to convert</param>
    	/// <returns>The string representation of the enumeration value</returns>
		public static string ShowHideEnumToString(ShowHideEnum enumValue) {
			switch (enumValue) {
				case ShowHideEnum.NONE: return "NONE";
				case ShowHideEnum.SHOW: return "SHOW";
				case ShowHideEnum.HIDE: return "HIDE";
				default:
					throw new LtInvalidValueException("Unknown enumeration value for Zalrevel.ScenarioFileLib.Enumerations.ShowHideEnum [" + enumValue + "]");
			}
		}
	}
}
