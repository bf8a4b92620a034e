/*
 * Converts between the enum values used in scenario files and their uppercase text, and lists that
 * text for each enum. Each FromString method passes the incoming text through
 * WhitespaceUtils.Collapse, then matches the result exactly and case-sensitively. Each ToString
 * method maps a named member back to its text. Each Names method walks Enum.GetValues and feeds
 * every value through the matching ToString method, so its output always equals what that writer
 * emits. Unmatched text or values raise LtInvalidValueException, and the methods keep no state, so
 * they can be called in any order.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Specialized;
using LiquidTechnologies.Runtime.Net40;
namespace Zalrevel.ScenarioFileLib
{
  public partial class Enumerations
  {
    #region ShowHideEnum Enumerations

    /// <summary>
    /// Parses text into a ShowHideEnum. The collapsed text must equal one of the three spellings
    /// exactly; "show", for example, reaches the default branch and throws, because a string switch
    /// compares case-sensitively.
    /// </summary>
    public static ShowHideEnum ShowHideEnumFromString(string enumValue)
    {
      // Collapsing first means whitespace in the raw text is normalised before matching, so the
      // comparison is made against the collapsed form rather than the text the caller passed.
      switch(WhitespaceUtils.Collapse(enumValue))
      {
        case "NONE" : return ShowHideEnum.NONE;
        case "SHOW" : return ShowHideEnum.SHOW;
        case "HIDE" : return ShowHideEnum.HIDE;
        // The message quotes the raw, uncollapsed argument, which helps spot stray whitespace or
        // wrong casing in the source text.
        default: throw new LtInvalidValueException("Unknown enumeration value for Zalrevel.ScenarioFileLib.Enumerations.ShowHideEnum ["+enumValue+"]");
      }
    }
    /// <summary>
    /// Builds a new collection holding the text form of every ShowHideEnum value, in the order
    /// Enum.GetValues returns them, which is sorted by underlying numeric value. Each call
    /// allocates a fresh collection, so a caller can change the result without affecting later
    /// calls.
    /// </summary>
    public static StringCollection ShowHideEnumNames()
    {
      StringCollection stringCollection = new StringCollection();
      Type enumType = typeof(ShowHideEnum);
      // Each value is converted with ShowHideEnumToString, so the listed text matches what that
      // method writes, and any exception it raises propagates out of this loop.
      foreach (ShowHideEnum enumValue in Enum.GetValues(enumType))
      {
        stringCollection.Add(ShowHideEnumToString(enumValue));
      }
      return stringCollection;
    }

   #endregion ShowHideEnum Enumerations

    #region WeightUnitEnum Enumerations

    /// <summary>
    /// Maps each named WeightUnitEnum member to its uppercase text, which WeightUnitEnumFromString
    /// accepts back unchanged, so WeightUnitEnumFromString(WeightUnitEnumToString(x)) returns x for
    /// both members.
    /// </summary>
    public static string WeightUnitEnumToString(WeightUnitEnum enumValue)
    {
      switch (enumValue)
      {
        case WeightUnitEnum.KG : return "KG";
        case WeightUnitEnum.LBS : return "LBS";
        // This branch is reached only for a value that matches neither member, such as one cast
        // from an out-of-range integer. The message shows the value as enum string concatenation
        // renders it, which for an unnamed value is its number.
        default: throw new LtInvalidValueException("Unknown enumeration value for Zalrevel.ScenarioFileLib.Enumerations.WeightUnitEnum ["+enumValue+"]");
      }
    }

    /// <summary>
    /// Parses unit text into a WeightUnitEnum. Trace: "LBS" collapses to itself and returns LBS,
    /// while "lbs" or "Lbs" matches no case and throws.
    /// </summary>
    public static WeightUnitEnum WeightUnitEnumFromString(string enumValue)
    {
      // Only whitespace is normalised here and there is no case folding, so the accepted spellings
      // are exactly the case labels below.
      switch(WhitespaceUtils.Collapse(enumValue))
      {
        case "KG" : return WeightUnitEnum.KG;
        case "LBS" : return WeightUnitEnum.LBS;
        default: throw new LtInvalidValueException("Unknown enumeration value for Zalrevel.ScenarioFileLib.Enumerations.WeightUnitEnum ["+enumValue+"]");
      }
    }
    /// <summary>
    /// Lists the text of both weight units, produced by WeightUnitEnumToString so the list matches
    /// what the writer emits.
    /// </summary>
    public static StringCollection WeightUnitEnumNames()
    {
      StringCollection stringCollection = new StringCollection();
      Type enumType = typeof(WeightUnitEnum);
      // Enum.GetValues returns a System.Array, and the foreach casts each element back to
      // WeightUnitEnum.
      foreach (WeightUnitEnum enumValue in Enum.GetValues(enumType))
      {
        stringCollection.Add(WeightUnitEnumToString(enumValue));
      }
      return stringCollection;
    }

   #endregion WeightUnitEnum Enumerations

    #region BleedingTypeEnum Enumerations

    /// <summary>
    /// Writes a BleedingTypeEnum as text. Both members have a case, so only a value outside the
    /// named members reaches the default branch and throws.
    /// </summary>
    public static string BleedingTypeEnumToString(BleedingTypeEnum enumValue)
    {
      switch (enumValue)
      {
        case BleedingTypeEnum.VENOUS : return "VENOUS";
        case BleedingTypeEnum.ARTERIAL : return "ARTERIAL";
        default: throw new LtInvalidValueException("Unknown enumeration value for Zalrevel.ScenarioFileLib.Enumerations.BleedingTypeEnum ["+enumValue+"]");
      }
    }

    /// <summary>
    /// Parses bleeding type text. After whitespace is collapsed, "VENOUS" and "ARTERIAL" are the
    /// only accepted inputs; any other text throws rather than returning a default member.
    /// </summary>
    public static BleedingTypeEnum BleedingTypeEnumFromString(string enumValue)
    {
      switch(WhitespaceUtils.Collapse(enumValue))
      {
        case "VENOUS" : return BleedingTypeEnum.VENOUS;
        case "ARTERIAL" : return BleedingTypeEnum.ARTERIAL;
        default: throw new LtInvalidValueException("Unknown enumeration value for Zalrevel.ScenarioFileLib.Enumerations.BleedingTypeEnum ["+enumValue+"]");
      }
    }
    /// <summary>
    /// Returns the two bleeding type strings via BleedingTypeEnumToString, ordered by the enum's
    /// underlying values rather than by the order of the switch cases.
    /// </summary>
    public static StringCollection BleedingTypeEnumNames()
    {
      StringCollection stringCollection = new StringCollection();
      Type enumType = typeof(BleedingTypeEnum);
      foreach (BleedingTypeEnum enumValue in Enum.GetValues(enumType))
      {
        stringCollection.Add(BleedingTypeEnumToString(enumValue));
      }
      return stringCollection;
    }

   #endregion BleedingTypeEnum Enumerations

    #region MediaTypeEnum Enumerations

    /// <summary>
    /// Maps each of the three MediaTypeEnum members to text identical to its member name.
    /// </summary>
    public static string MediaTypeEnumToString(MediaTypeEnum enumValue)
    {
      switch (enumValue)
      {
        case MediaTypeEnum.LAB : return "LAB";
        case MediaTypeEnum.RADIOLOGY : return "RADIOLOGY";
        case MediaTypeEnum.OTHER : return "OTHER";
        default: throw new LtInvalidValueException("Unknown enumeration value for Zalrevel.ScenarioFileLib.Enumerations.MediaTypeEnum ["+enumValue+"]");
      }
    }

    /// <summary>
    /// Parses media type text. Text that matches none of the three labels falls to the default
    /// branch; unknown text is not mapped to OTHER.
    /// </summary>
    public static MediaTypeEnum MediaTypeEnumFromString(string enumValue)
    {
      switch(WhitespaceUtils.Collapse(enumValue))
      {
        case "LAB" : return MediaTypeEnum.LAB;
        case "RADIOLOGY" : return MediaTypeEnum.RADIOLOGY;
        case "OTHER" : return MediaTypeEnum.OTHER;
        default: throw new LtInvalidValueException("Unknown enumeration value for Zalrevel.ScenarioFileLib.Enumerations.MediaTypeEnum ["+enumValue+"]");
      }
    }
    /// <summary>
    /// Returns the three media type strings, one for each value Enum.GetValues yields.
    /// </summary>
    public static StringCollection MediaTypeEnumNames()
    {
      StringCollection stringCollection = new StringCollection();
      Type enumType = typeof(MediaTypeEnum);
      foreach (MediaTypeEnum enumValue in Enum.GetValues(enumType))
      {
        stringCollection.Add(MediaTypeEnumToString(enumValue));
      }
      return stringCollection;
    }

   #endregion MediaTypeEnum Enumerations

    #region TimerStatusEnum Enumerations

    /// <summary>
    /// Writes a TimerStatusEnum as START, STOP or UNCHANGED, each spelled like its member.
    /// </summary>
    public static string TimerStatusEnumToString(TimerStatusEnum enumValue)
    {
      switch (enumValue)
      {
        case TimerStatusEnum.START : return "START";
        case TimerStatusEnum.STOP : return "STOP";
        case TimerStatusEnum.UNCHANGED : return "UNCHANGED";
        default: throw new LtInvalidValueException("Unknown enumeration value for Zalrevel.ScenarioFileLib.Enumerations.TimerStatusEnum ["+enumValue+"]");
      }
    }

    /// <summary>
    /// Parses timer status text. Each of the three strings round-trips through
    /// TimerStatusEnumToString to the same member, so reading a value and writing it back preserves
    /// it.
    /// </summary>
    public static TimerStatusEnum TimerStatusEnumFromString(string enumValue)
    {
      switch(WhitespaceUtils.Collapse(enumValue))
      {
        case "START" : return TimerStatusEnum.START;
        case "STOP" : return TimerStatusEnum.STOP;
        case "UNCHANGED" : return TimerStatusEnum.UNCHANGED;
        default: throw new LtInvalidValueException("Unknown enumeration value for Zalrevel.ScenarioFileLib.Enumerations.TimerStatusEnum ["+enumValue+"]");
      }
    }
    /// <summary>
    /// Lists the timer status strings. A caller can test text against this collection with Contains
    /// before calling TimerStatusEnumFromString, and so avoid the exception path.
    /// </summary>
    public static StringCollection TimerStatusEnumNames()
    {
      StringCollection stringCollection = new StringCollection();
      Type enumType = typeof(TimerStatusEnum);
      foreach (TimerStatusEnum enumValue in Enum.GetValues(enumType))
      {
        stringCollection.Add(TimerStatusEnumToString(enumValue));
      }
      return stringCollection;
    }

   #endregion TimerStatusEnum Enumerations

    #region TimeoutEnum Enumerations

    /// <summary>
    /// Maps each of the six TimeoutEnum members to text spelled like its member name, underscores
    /// included.
    /// </summary>
    public static string TimeoutEnumToString(TimeoutEnum enumValue)
    {
      switch (enumValue)
      {
        case TimeoutEnum.NONE : return "NONE";
        case TimeoutEnum.RELATIVE_SCENARIO : return "RELATIVE_SCENARIO";
        case TimeoutEnum.RELATIVE_HANDLER : return "RELATIVE_HANDLER";
        case TimeoutEnum.RELATIVE_EXECUTION_ELEMENT : return "RELATIVE_EXECUTION_ELEMENT";
        case TimeoutEnum.RELATIVE_VIEW : return "RELATIVE_VIEW";
        case TimeoutEnum.RELATIVE_TIMER : return "RELATIVE_TIMER";
        default: throw new LtInvalidValueException("Unknown enumeration value for Zalrevel.ScenarioFileLib.Enumerations.TimeoutEnum ["+enumValue+"]");
      }
    }

    /// <summary>
    /// Parses timeout text. The underscores are part of the spelling and Collapse only deals with
    /// whitespace, so "RELATIVE SCENARIO" written with a space matches no label and throws.
    /// </summary>
    public static TimeoutEnum TimeoutEnumFromString(string enumValue)
    {
      switch(WhitespaceUtils.Collapse(enumValue))
      {
        // ShowHideEnumFromString also accepts NONE. Because identical text maps to different
        // enums, the caller must choose the parser by the type it expects.
        case "NONE" : return TimeoutEnum.NONE;
        case "RELATIVE_SCENARIO" : return TimeoutEnum.RELATIVE_SCENARIO;
        case "RELATIVE_HANDLER" : return TimeoutEnum.RELATIVE_HANDLER;
        case "RELATIVE_EXECUTION_ELEMENT" : return TimeoutEnum.RELATIVE_EXECUTION_ELEMENT;
        case "RELATIVE_VIEW" : return TimeoutEnum.RELATIVE_VIEW;
        case "RELATIVE_TIMER" : return TimeoutEnum.RELATIVE_TIMER;
        default: throw new LtInvalidValueException("Unknown enumeration value for Zalrevel.ScenarioFileLib.Enumerations.TimeoutEnum ["+enumValue+"]");
      }
    }
    /// <summary>
    /// Lists all six timeout strings via TimeoutEnumToString, in enum value order.
    /// </summary>
    public static StringCollection TimeoutEnumNames()
    {
      StringCollection stringCollection = new StringCollection();
      Type enumType = typeof(TimeoutEnum);
      foreach (TimeoutEnum enumValue in Enum.GetValues(enumType))
      {
        stringCollection.Add(TimeoutEnumToString(enumValue));
      }
      return stringCollection;
    }

   #endregion TimeoutEnum Enumerations

    #region PulseEnum Enumerations

    /// <summary>
    /// Writes a PulseEnum as one of four strings. The NORMAL text is also written for members of
    /// other enums in this class.
    /// </summary>
    public static string PulseEnumToString(PulseEnum enumValue)
    {
      switch (enumValue)
      {
        case PulseEnum.STRONG : return "STRONG";
        case PulseEnum.NORMAL : return "NORMAL";
        case PulseEnum.WEAK : return "WEAK";
        case PulseEnum.ABSENT : return "ABSENT";
        default: throw new LtInvalidValueException("Unknown enumeration value for Zalrevel.ScenarioFileLib.Enumerations.PulseEnum ["+enumValue+"]");
      }
    }

    /// <summary>
    /// Parses pulse text. Leading or repeated whitespace is compared in its collapsed form, but
    /// "Weak" throws because case is significant.
    /// </summary>
    public static PulseEnum PulseEnumFromString(string enumValue)
    {
      switch(WhitespaceUtils.Collapse(enumValue))
      {
        case "STRONG" : return PulseEnum.STRONG;
        case "NORMAL" : return PulseEnum.NORMAL;
        case "WEAK" : return PulseEnum.WEAK;
        case "ABSENT" : return PulseEnum.ABSENT;
        default: throw new LtInvalidValueException("Unknown enumeration value for Zalrevel.ScenarioFileLib.Enumerations.PulseEnum ["+enumValue+"]");
      }
    }
    /// <summary>
    /// Lists the four pulse strings in enum value order.
    /// </summary>
    public static StringCollection PulseEnumNames()
    {
      StringCollection stringCollection = new StringCollection();
      Type enumType = typeof(PulseEnum);
      foreach (PulseEnum enumValue in Enum.GetValues(enumType))
      {
        stringCollection.Add(PulseEnumToString(enumValue));
      }
      return stringCollection;
    }

   #endregion PulseEnum Enumerations

    #region ConvulsionTypeEnum Enumerations

    /// <summary>
    /// Writes a ConvulsionTypeEnum. OFF and ON are separate members with their own text, alongside
    /// CLONIC and TONIC_CLONIC.
    /// </summary>
    public static string ConvulsionTypeEnumToString(ConvulsionTypeEnum enumValue)
    {
      switch (enumValue)
      {
        case ConvulsionTypeEnum.OFF : return "OFF";
        case ConvulsionTypeEnum.CLONIC : return "CLONIC";
        case ConvulsionTypeEnum.TONIC_CLONIC : return "TONIC_CLONIC";
        case ConvulsionTypeEnum.ON : return "ON";
        default: throw new LtInvalidValueException("Unknown enumeration value for Zalrevel.ScenarioFileLib.Enumerations.ConvulsionTypeEnum ["+enumValue+"]");
      }
    }

    /// <summary>
    /// Parses convulsion type text. TONIC_CLONIC must be written as one token with an underscore,
    /// and each label is matched as a whole string, so "TONIC_CLONIC" never resolves to CLONIC.
    /// </summary>
    public static ConvulsionTypeEnum ConvulsionTypeEnumFromString(string enumValue)
    {
      switch(WhitespaceUtils.Collapse(enumValue))
      {
        case "OFF" : return ConvulsionTypeEnum.OFF;
        case "CLONIC" : return ConvulsionTypeEnum.CLONIC;
        case "TONIC_CLONIC" : return ConvulsionTypeEnum.TONIC_CLONIC;
        case "ON" : return ConvulsionTypeEnum.ON;
        default: throw new LtInvalidValueException("Unknown enumeration value for Zalrevel.ScenarioFileLib.Enumerations.ConvulsionTypeEnum ["+enumValue+"]");
      }
    }
    /// <summary>
    /// Lists the four convulsion type strings via ConvulsionTypeEnumToString.
    /// </summary>
    public static StringCollection ConvulsionTypeEnumNames()
    {
      StringCollection stringCollection = new StringCollection();
      Type enumType = typeof(ConvulsionTypeEnum);
      foreach (ConvulsionTypeEnum enumValue in Enum.GetValues(enumType))
      {
        stringCollection.Add(ConvulsionTypeEnumToString(enumValue));
      }
      return stringCollection;
    }

   #endregion ConvulsionTypeEnum Enumerations

    #region ContractionPhaseEnum Enumerations

    /// <summary>
    /// Writes each of the four ContractionPhaseEnum members as text matching its name.
    /// </summary>
    public static string ContractionPhaseEnumToString(ContractionPhaseEnum enumValue)
    {
      switch (enumValue)
      {
        case ContractionPhaseEnum.RELAXED : return "RELAXED";
        case ContractionPhaseEnum.CONTRACTING : return "CONTRACTING";
        case ContractionPhaseEnum.CONTRACTED : return "CONTRACTED";
        case ContractionPhaseEnum.RELAXING : return "RELAXING";
        default: throw new LtInvalidValueException("Unknown enumeration value for Zalrevel.ScenarioFileLib.Enumerations.ContractionPhaseEnum ["+enumValue+"]");
      }
    }

    /// <summary>
    /// Parses contraction phase text. CONTRACTING and CONTRACTED are distinct labels, and any other
    /// text, including a partial word, throws.
    /// </summary>
    public static ContractionPhaseEnum ContractionPhaseEnumFromString(string enumValue)
    {
      switch(WhitespaceUtils.Collapse(enumValue))
      {
        case "RELAXED" : return ContractionPhaseEnum.RELAXED;
        case "CONTRACTING" : return ContractionPhaseEnum.CONTRACTING;
        case "CONTRACTED" : return ContractionPhaseEnum.CONTRACTED;
        case "RELAXING" : return ContractionPhaseEnum.RELAXING;
        default: throw new LtInvalidValueException("Unknown enumeration value for Zalrevel.ScenarioFileLib.Enumerations.ContractionPhaseEnum ["+enumValue+"]");
      }
    }
    /// <summary>
    /// Lists the four contraction phase strings. As with the other Names methods, each call builds
    /// a new collection.
    /// </summary>
    public static StringCollection ContractionPhaseEnumNames()
    {
      StringCollection stringCollection = new StringCollection();
      Type enumType = typeof(ContractionPhaseEnum);
      foreach (ContractionPhaseEnum enumValue in Enum.GetValues(enumType))
      {
        stringCollection.Add(ContractionPhaseEnumToString(enumValue));
      }
      return stringCollection;
    }

   #endregion ContractionPhaseEnum Enumerations

    #region BoggyUterusEnum Enumerations

    /// <summary>
    /// Writes a BoggyUterusEnum as ATONIC, HOLD or TONIC.
    /// </summary>
    public static string BoggyUterusEnumToString(BoggyUterusEnum enumValue)
    {
      switch (enumValue)
      {
        case BoggyUterusEnum.ATONIC : return "ATONIC";
        case BoggyUterusEnum.HOLD : return "HOLD";
        case BoggyUterusEnum.TONIC : return "TONIC";
        default: throw new LtInvalidValueException("Unknown enumeration value for Zalrevel.ScenarioFileLib.Enumerations.BoggyUterusEnum ["+enumValue+"]");
      }
    }

    /// <summary>
    /// Parses the three uterus states. ATONIC and TONIC are compared as whole strings, so neither
    /// can match the other.
    /// </summary>
    public static BoggyUterusEnum BoggyUterusEnumFromString(string enumValue)
    {
      switch(WhitespaceUtils.Collapse(enumValue))
      {
        case "ATONIC" : return BoggyUterusEnum.ATONIC;
        case "HOLD" : return BoggyUterusEnum.HOLD;
        case "TONIC" : return BoggyUterusEnum.TONIC;
        default: throw new LtInvalidValueException("Unknown enumeration value for Zalrevel.ScenarioFileLib.Enumerations.BoggyUterusEnum ["+enumValue+"]");
      }
    }
    /// <summary>
    /// Lists the three strings via BoggyUterusEnumToString.
    /// </summary>
    public static StringCollection BoggyUterusEnumNames()
    {
      StringCollection stringCollection = new StringCollection();
      Type enumType = typeof(BoggyUterusEnum);
      foreach (BoggyUterusEnum enumValue in Enum.GetValues(enumType))
      {
        stringCollection.Add(BoggyUterusEnumToString(enumValue));
      }
      return stringCollection;
    }

   #endregion BoggyUterusEnum Enumerations

    #region UrineFlowEnum Enumerations

    /// <summary>
    /// Writes one of the four UrineFlowEnum members. The OFF and NORMAL texts are shared with
    /// members of other enums in this class.
    /// </summary>
    public static string UrineFlowEnumToString(UrineFlowEnum enumValue)
    {
      switch (enumValue)
      {
        case UrineFlowEnum.OFF : return "OFF";
        case UrineFlowEnum.NORMAL : return "NORMAL";
        case UrineFlowEnum.POLYURIA : return "POLYURIA";
        case UrineFlowEnum.MICTURITION : return "MICTURITION";
        default: throw new LtInvalidValueException("Unknown enumeration value for Zalrevel.ScenarioFileLib.Enumerations.UrineFlowEnum ["+enumValue+"]");
      }
    }

    /// <summary>
    /// Parses urine flow text with the same rule as the other parsers: collapse the whitespace,
    /// then require an exact, case-sensitive match.
    /// </summary>
    public static UrineFlowEnum UrineFlowEnumFromString(string enumValue)
    {
      switch(WhitespaceUtils.Collapse(enumValue))
      {
        case "OFF" : return UrineFlowEnum.OFF;
        case "NORMAL" : return UrineFlowEnum.NORMAL;
        case "POLYURIA" : return UrineFlowEnum.POLYURIA;
        case "MICTURITION" : return UrineFlowEnum.MICTURITION;
        default: throw new LtInvalidValueException("Unknown enumeration value for Zalrevel.ScenarioFileLib.Enumerations.UrineFlowEnum ["+enumValue+"]");
      }
    }
    /// <summary>
    /// Lists the four urine flow strings in enum value order.
    /// </summary>
    public static StringCollection UrineFlowEnumNames()
    {
      StringCollection stringCollection = new StringCollection();
      Type enumType = typeof(UrineFlowEnum);
      foreach (UrineFlowEnum enumValue in Enum.GetValues(enumType))
      {
        stringCollection.Add(UrineFlowEnumToString(enumValue));
      }
      return stringCollection;
    }

   #endregion UrineFlowEnum Enumerations

    #region ChestRiseEnum Enumerations

    /// <summary>
    /// Writes one of the five ChestRiseEnum members as text identical to its name.
    /// </summary>
    public static string ChestRiseEnumToString(ChestRiseEnum enumValue)
    {
      switch (enumValue)
      {
        case ChestRiseEnum.OFF : return "OFF";
        case ChestRiseEnum.SHALLOW : return "SHALLOW";
        case ChestRiseEnum.NORMAL : return "NORMAL";
        case ChestRiseEnum.DEEP : return "DEEP";
        case ChestRiseEnum.IRREGULAR : return "IRREGULAR";
        default: throw new LtInvalidValueException("Unknown enumeration value for Zalrevel.ScenarioFileLib.Enumerations.ChestRiseEnum ["+enumValue+"]");
      }
    }

    /// <summary>
    /// Parses chest rise text. Each of the five labels maps back to the member that
    /// ChestRiseEnumToString wrote it from.
    /// </summary>
    public static ChestRiseEnum ChestRiseEnumFromString(string enumValue)
    {
      switch(WhitespaceUtils.Collapse(enumValue))
      {
        case "OFF" : return ChestRiseEnum.OFF;
        case "SHALLOW" : return ChestRiseEnum.SHALLOW;
        case "NORMAL" : return ChestRiseEnum.NORMAL;
        case "DEEP" : return ChestRiseEnum.DEEP;
        case "IRREGULAR" : return ChestRiseEnum.IRREGULAR;
        default: throw new LtInvalidValueException("Unknown enumeration value for Zalrevel.ScenarioFileLib.Enumerations.ChestRiseEnum ["+enumValue+"]");
      }
    }
    /// <summary>
    /// Lists the five chest rise strings via ChestRiseEnumToString.
    /// </summary>
    public static StringCollection ChestRiseEnumNames()
    {
      StringCollection stringCollection = new StringCollection();
      Type enumType = typeof(ChestRiseEnum);
      foreach (ChestRiseEnum enumValue in Enum.GetValues(enumType))
      {
        stringCollection.Add(ChestRiseEnumToString(enumValue));
      }
      return stringCollection;
    }

   #endregion ChestRiseEnum Enumerations

    #region StomachDistentionEnum Enumerations

    /// <summary>
    /// Writes a StomachDistentionEnum as DISABLED, ENABLED or INFLATED.
    /// </summary>
    public static string StomachDistentionEnumToString(StomachDistentionEnum enumValue)
    {
      switch (enumValue)
      {
        case StomachDistentionEnum.DISABLED : return "DISABLED";
        case StomachDistentionEnum.ENABLED : return "ENABLED";
        case StomachDistentionEnum.INFLATED : return "INFLATED";
        default: throw new LtInvalidValueException("Unknown enumeration value for Zalrevel.ScenarioFileLib.Enumerations.StomachDistentionEnum ["+enumValue+"]");
      }
    }

    /// <summary>
    /// Parses stomach distention text. DISABLED and ENABLED are separate whole-string labels, so
    /// neither can match by prefix.
    /// </summary>
    public static StomachDistentionEnum StomachDistentionEnumFromString(string enumValue)
    {
      switch(WhitespaceUtils.Collapse(enumValue))
      {
        case "DISABLED" : return StomachDistentionEnum.DISABLED;
        case "ENABLED" : return StomachDistentionEnum.ENABLED;
        case "INFLATED" : return StomachDistentionEnum.INFLATED;
        default: throw new LtInvalidValueException("Unknown enumeration value for Zalrevel.ScenarioFileLib.Enumerations.StomachDistentionEnum ["+enumValue+"]");
      }
    }
    /// <summary>
    /// Lists the three stomach distention strings.
    /// </summary>
    public static StringCollection StomachDistentionEnumNames()
    {
      StringCollection stringCollection = new StringCollection();
      Type enumType = typeof(StomachDistentionEnum);
      foreach (StomachDistentionEnum enumValue in Enum.GetValues(enumType))
      {
        stringCollection.Add(StomachDistentionEnumToString(enumValue));
      }
      return stringCollection;
    }

   #endregion StomachDistentionEnum Enumerations

    #region TimeoutOperatorEnum Enumerations

    /// <summary>
    /// Writes either of the two TimeoutOperatorEnum members handled here as its spelled-out text.
    /// </summary>
    public static string TimeoutOperatorEnumToString(TimeoutOperatorEnum enumValue)
    {
      switch (enumValue)
      {
        case TimeoutOperatorEnum.LESS_EQUAL : return "LESS_EQUAL";
        case TimeoutOperatorEnum.GREATER_EQUAL : return "GREATER_EQUAL";
        default: throw new LtInvalidValueException("Unknown enumeration value for Zalrevel.ScenarioFileLib.Enumerations.TimeoutOperatorEnum ["+enumValue+"]");
      }
    }

    /// <summary>
    /// Parses operator text. Only the spelled-out labels match, so symbols such as "&lt;=" throw.
    /// </summary>
    public static TimeoutOperatorEnum TimeoutOperatorEnumFromString(string enumValue)
    {
      switch(WhitespaceUtils.Collapse(enumValue))
      {
        case "LESS_EQUAL" : return TimeoutOperatorEnum.LESS_EQUAL;
        case "GREATER_EQUAL" : return TimeoutOperatorEnum.GREATER_EQUAL;
        default: throw new LtInvalidValueException("Unknown enumeration value for Zalrevel.ScenarioFileLib.Enumerations.TimeoutOperatorEnum ["+enumValue+"]");
      }
    }
    /// <summary>
    /// Lists the operator strings in enum value order.
    /// </summary>
    public static StringCollection TimeoutOperatorEnumNames()
    {
      StringCollection stringCollection = new StringCollection();
      Type enumType = typeof(TimeoutOperatorEnum);
      foreach (TimeoutOperatorEnum enumValue in Enum.GetValues(enumType))
      {
        stringCollection.Add(TimeoutOperatorEnumToString(enumValue));
      }
      return stringCollection;
    }

   #endregion TimeoutOperatorEnum Enumerations

    #region VariableTypeEnum Enumerations

    /// <summary>
    /// Writes a VariableTypeEnum. Unlike the other writers, five of its members are written with
    /// text that differs from their names: int_ becomes INT, double_ DOUBLE, bool_ BOOL, enum_ ENUM
    /// and string_ STRING.
    /// </summary>
    public static string VariableTypeEnumToString(VariableTypeEnum enumValue)
    {
      switch (enumValue)
      {
        // The trailing underscore keeps the member name from being the C# keyword int; the file
        // text drops the underscore and is uppercase.
        case VariableTypeEnum.int_ : return "INT";
        case VariableTypeEnum.double_ : return "DOUBLE";
        case VariableTypeEnum.bool_ : return "BOOL";
        case VariableTypeEnum.enum_ : return "ENUM";
        case VariableTypeEnum.string_ : return "STRING";
        case VariableTypeEnum.TIMER_UP : return "TIMER_UP";
        case VariableTypeEnum.TIMER_DOWN : return "TIMER_DOWN";
        case VariableTypeEnum.DYNAMIC : return "DYNAMIC";
        default: throw new LtInvalidValueException("Unknown enumeration value for Zalrevel.ScenarioFileLib.Enumerations.VariableTypeEnum ["+enumValue+"]");
      }
    }

    /// <summary>
    /// Parses variable type text. Trace: "INT" returns int_, while "int" or "int_" matches no label
    /// and throws, because the file spelling is uppercase with no underscore.
    /// </summary>
    public static VariableTypeEnum VariableTypeEnumFromString(string enumValue)
    {
      switch(WhitespaceUtils.Collapse(enumValue))
      {
        case "INT" : return VariableTypeEnum.int_;
        case "DOUBLE" : return VariableTypeEnum.double_;
        case "BOOL" : return VariableTypeEnum.bool_;
        case "ENUM" : return VariableTypeEnum.enum_;
        case "STRING" : return VariableTypeEnum.string_;
        case "TIMER_UP" : return VariableTypeEnum.TIMER_UP;
        case "TIMER_DOWN" : return VariableTypeEnum.TIMER_DOWN;
        case "DYNAMIC" : return VariableTypeEnum.DYNAMIC;
        default: throw new LtInvalidValueException("Unknown enumeration value for Zalrevel.ScenarioFileLib.Enumerations.VariableTypeEnum ["+enumValue+"]");
      }
    }
    /// <summary>
    /// Lists the eight variable type strings as they appear in files, so the list contains INT
    /// rather than int_.
    /// </summary>
    public static StringCollection VariableTypeEnumNames()
    {
      StringCollection stringCollection = new StringCollection();
      Type enumType = typeof(VariableTypeEnum);
      foreach (VariableTypeEnum enumValue in Enum.GetValues(enumType))
      {
        stringCollection.Add(VariableTypeEnumToString(enumValue));
      }
      return stringCollection;
    }

   #endregion VariableTypeEnum Enumerations

    #region HeartSoundEnum Enumerations

    /// <summary>
    /// Writes a HeartSoundEnum as text. Each of the seventeen cases returns a string spelled
    /// exactly like its member name.
    /// </summary>
    public static string HeartSoundEnumToString(HeartSoundEnum enumValue)
    {
      switch (enumValue)
      {
        case HeartSoundEnum.NORMAL : return "NORMAL";
        case HeartSoundEnum.AORTIC_STENOSIS : return "AORTIC_STENOSIS";
        case HeartSoundEnum.AUSTIN_FLINT_MURMUR : return "AUSTIN_FLINT_MURMUR";
        case HeartSoundEnum.FRICTION_RUB : return "FRICTION_RUB";
        case HeartSoundEnum.MITRAL_VALVE_PROLAPSE : return "MITRAL_VALVE_PROLAPSE";
        case HeartSoundEnum.SYSTOLIC_MURMUR : return "SYSTOLIC_MURMUR";
        case HeartSoundEnum.DIASTOLIC_MURMUR : return "DIASTOLIC_MURMUR";
        case HeartSoundEnum.OS70 : return "OS70";
        case HeartSoundEnum.STILLS_MURMUR : return "STILLS_MURMUR";
        case HeartSoundEnum.VENTRICULAR_SEPTAL_DEFECT : return "VENTRICULAR_SEPTAL_DEFECT";
        case HeartSoundEnum.ATRIAL_SEPTAL_DEFECT : return "ATRIAL_SEPTAL_DEFECT";
        case HeartSoundEnum.PULMONARY_STENOSIS : return "PULMONARY_STENOSIS";
        case HeartSoundEnum.HOLOSYSTOLIC_MURMUR : return "HOLOSYSTOLIC_MURMUR";
        case HeartSoundEnum.EARLY_SYSTOLIC_MURMUR : return "EARLY_SYSTOLIC_MURMUR";
        case HeartSoundEnum.GALLOP : return "GALLOP";
        case HeartSoundEnum.CONTINOUS_MURMUR : return "CONTINOUS_MURMUR";
        case HeartSoundEnum.NO_SOUND : return "NO_SOUND";
        // Only a value that matches none of the seventeen named members reaches this branch; the
        // value appears in the message as its name or number.
        default: throw new LtInvalidValueException("Unknown enumeration value for Zalrevel.ScenarioFileLib.Enumerations.HeartSoundEnum ["+enumValue+"]");
      }
    }

   #endregion HeartSoundEnum Enumerations
  }
}
