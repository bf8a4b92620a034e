/*
 * Maps each schema enumeration to a C# enum and back. Every enum has a ToString method that
 * returns the exact XML text, a FromString method that passes its input through
 * WhitespaceUtils.Collapse and then matches it case-sensitively, and a Names method that lists the
 * XML texts. Each mapping is written twice, once per direction. A member added to an enum
 * therefore needs a case in both switches: without one, ToString, and Names through it, throws
 * LtInvalidValueException, and its text won't parse. The Enumerations class in
 * Zalrevel.ManikinCapabilities has no members; the mappings live in the one in
 * ManikinCapabilitiesLib.
 */
using System;
using System.Collections.Specialized;
using LiquidTechnologies.Runtime.Net40;

namespace Zalrevel.ManikinCapabilities
{
 /// <summary>
 /// Shares its name with the class below but lives in a different namespace, so code that imports
 /// both must qualify which one it means.
 /// </summary>
 public class Enumerations
  {
 public Enumerations()
      : base()
  {
  }

}
}
namespace Zalrevel.ManikinCapabilitiesLib
{
 public class Enumerations
  {
    /// <summary>
    /// SimSWFullStopauto is written to XML as SimSW.auto, as both switches below show; the other
    /// two members keep their names as text.
    /// </summary>
    public enum PlatformTypeA
    {
      SimSW,
      SimSWFullStopauto,
      VS2
    };
    public static string PlatformTypeAToString(Enumerations.PlatformTypeA enumValue)
    {
      switch (enumValue)
      {
        case Enumerations.PlatformTypeA.SimSW:
          return "SimSW";
        case Enumerations.PlatformTypeA.SimSWFullStopauto:
          return "SimSW.auto";
        case Enumerations.PlatformTypeA.VS2:
          return "VS2";
        // Reached only for a value cast from an integer outside the three declared members, for
        // example (PlatformTypeA)3.
        default:
          throw new LtInvalidValueException("Unknown enumeration value for Zalrevel.ManikinCapabilitiesLib.Enumerations.PlatformTypeA [" + enumValue.ToString() + "]");
      }
    }
      
    public static Enumerations.PlatformTypeA PlatformTypeAFromString(string enumValue)
    {
      // The comparison after collapsing is exact and case-sensitive, so "vs2" or "simsw" falls to
      // the default case.
      switch (WhitespaceUtils.Collapse(enumValue))
      {
        case "SimSW":
          return Enumerations.PlatformTypeA.SimSW;
        case "SimSW.auto":
          return Enumerations.PlatformTypeA.SimSWFullStopauto;
        case "VS2":
          return Enumerations.PlatformTypeA.VS2;
        default:
          // The message quotes the raw argument, not the collapsed text that failed to match.
          throw new LtInvalidValueException("Unknown enumeration value for Zalrevel.ManikinCapabilitiesLib.Enumerations.PlatformTypeA [" + enumValue + "]");
      }
    }

    /// <summary>
    /// Enum.GetValues orders members by underlying value, which here is declaration order because
    /// no values are assigned, so the result is SimSW, SimSW.auto, VS2.
    /// </summary>
    public static StringCollection PlatformTypeANames()
    {
       StringCollection returnValue = new StringCollection();
       Type enumType = typeof(Enumerations.PlatformTypeA);
       foreach (Enumerations.PlatformTypeA enumValue in Enum.GetValues(enumType))
         returnValue.Add(PlatformTypeAToString(enumValue));
       return returnValue;
    }
    /// <summary>
    /// bool_, double_ and string_ carry a trailing underscore because bool, double and string are
    /// C# keywords; Integer and SomeEnum need none.
    /// </summary>
    public enum ResponseTypeEnum
    {
      bool_,
      Integer,
      double_,
      string_,
      SomeEnum
    };
    /// <summary>
    /// For the underscored members the XML text differs from the name: bool_ writes Bool, double_
    /// writes Double and string_ writes String.
    /// </summary>
    public static string ResponseTypeEnumToString(Enumerations.ResponseTypeEnum enumValue)
    {
      switch (enumValue)
      {
        case Enumerations.ResponseTypeEnum.bool_:
          return "Bool";
        case Enumerations.ResponseTypeEnum.Integer:
          return "Integer";
        case Enumerations.ResponseTypeEnum.double_:
          return "Double";
        case Enumerations.ResponseTypeEnum.string_:
          return "String";
        case Enumerations.ResponseTypeEnum.SomeEnum:
          return "SomeEnum";
        // Only an integer cast outside 0 to 4 reaches this case, since all five members are
        // handled above.
        default:
          throw new LtInvalidValueException("Unknown enumeration value for Zalrevel.ManikinCapabilitiesLib.Enumerations.ResponseTypeEnum [" + enumValue.ToString() + "]");
      }
    }
      
    /// <summary>
    /// Matching is case-sensitive on the collapsed text, so "Bool" parses to bool_ while "bool" or
    /// "BOOL" throws.
    /// </summary>
    public static Enumerations.ResponseTypeEnum ResponseTypeEnumFromString(string enumValue)
    {
      switch (WhitespaceUtils.Collapse(enumValue))
      {
        case "Bool":
          return Enumerations.ResponseTypeEnum.bool_;
        case "Integer":
          return Enumerations.ResponseTypeEnum.Integer;
        case "Double":
          return Enumerations.ResponseTypeEnum.double_;
        case "String":
          return Enumerations.ResponseTypeEnum.string_;
        case "SomeEnum":
          return Enumerations.ResponseTypeEnum.SomeEnum;
        default:
          throw new LtInvalidValueException("Unknown enumeration value for Zalrevel.ManikinCapabilitiesLib.Enumerations.ResponseTypeEnum [" + enumValue + "]");
      }
    }

    /// <summary>
    /// Yields Bool, Integer, Double, String, SomeEnum in that order.
    /// </summary>
    public static StringCollection ResponseTypeEnumNames()
    {
       StringCollection returnValue = new StringCollection();
       Type enumType = typeof(Enumerations.ResponseTypeEnum);
       foreach (Enumerations.ResponseTypeEnum enumValue in Enum.GetValues(enumType))
         returnValue.Add(ResponseTypeEnumToString(enumValue));
       return returnValue;
    }
    /// <summary>
    /// Every member's XML text equals its name. None and NONE are separate members with separate
    /// texts, and because matching is case-sensitive each text parses back to its own member.
    /// </summary>
    public enum ManikinNameEnum
    {
      SimMan3G,
      SimMan3GTrauma,
      SimMan3GMystic,
      SimMan3GEssential,
      SimMan3GEssentialBleeding,
      SimMan,
      SimMomGroup,
      SimMomManualDelivery,
      SimMomAutomaticDelivery,
      SimJunior,
      SimBaby,
      SimNewB,
      ALS,
      SimManALS,
      MCKellyAdv,
      MCKellyBasic,
      MCKid,
      NursingAnne,
      NursingKelly,
      NursingKid,
      NursingBaby,
      RASim,
      RAAdvSkillTrainer,
      SoundsTrainer,
      BPTrainer,
      ECGTrainer,
      StandardizedPatient,
      TaskTrainer,
      UnknownManikin,
      None,
      LSimulatorPC,
      NONE,
      Undefined,
      ALS_SIM,
      MCK_BASIC,
      MCK_ADULT_MALE,
      MCK_ADULT_FEMALE,
      MCK_CHILD,
      MCK_INFANT,
      RA_SIM,
      SIM_JUNIOR,
      SIM_MOM,
      SIMMAN_ALS,
      ADV_SKILLTRAINER,
      SIM_NEW,
      BP_TRAINER,
      ECG_TRAINER,
      SOUNDS_TRAINER
    };
    /// <summary>
    /// All 48 members, values 0 to 47, have a case, so the default case is reached only for an
    /// integer cast outside that range, for example (ManikinNameEnum)48.
    /// </summary>
    public static string ManikinNameEnumToString(Enumerations.ManikinNameEnum enumValue)
    {
      switch (enumValue)
      {
        case Enumerations.ManikinNameEnum.SimMan3G:
          return "SimMan3G";
        case Enumerations.ManikinNameEnum.SimMan3GTrauma:
          return "SimMan3GTrauma";
        case Enumerations.ManikinNameEnum.SimMan3GMystic:
          return "SimMan3GMystic";
        case Enumerations.ManikinNameEnum.SimMan3GEssential:
          return "SimMan3GEssential";
        case Enumerations.ManikinNameEnum.SimMan3GEssentialBleeding:
          return "SimMan3GEssentialBleeding";
        case Enumerations.ManikinNameEnum.SimMan:
          return "SimMan";
        case Enumerations.ManikinNameEnum.SimMomGroup:
          return "SimMomGroup";
        case Enumerations.ManikinNameEnum.SimMomManualDelivery:
          return "SimMomManualDelivery";
        case Enumerations.ManikinNameEnum.SimMomAutomaticDelivery:
          return "SimMomAutomaticDelivery";
        case Enumerations.ManikinNameEnum.SimJunior:
          return "SimJunior";
        case Enumerations.ManikinNameEnum.SimBaby:
          return "SimBaby";
        case Enumerations.ManikinNameEnum.SimNewB:
          return "SimNewB";
        case Enumerations.ManikinNameEnum.ALS:
          return "ALS";
        case Enumerations.ManikinNameEnum.SimManALS:
          return "SimManALS";
        case Enumerations.ManikinNameEnum.MCKellyAdv:
          return "MCKellyAdv";
        case Enumerations.ManikinNameEnum.MCKellyBasic:
          return "MCKellyBasic";
        case Enumerations.ManikinNameEnum.MCKid:
          return "MCKid";
        case Enumerations.ManikinNameEnum.NursingAnne:
          return "NursingAnne";
        case Enumerations.ManikinNameEnum.NursingKelly:
          return "NursingKelly";
        case Enumerations.ManikinNameEnum.NursingKid:
          return "NursingKid";
        case Enumerations.ManikinNameEnum.NursingBaby:
          return "NursingBaby";
        case Enumerations.ManikinNameEnum.RASim:
          return "RASim";
        case Enumerations.ManikinNameEnum.RAAdvSkillTrainer:
          return "RAAdvSkillTrainer";
        case Enumerations.ManikinNameEnum.SoundsTrainer:
          return "SoundsTrainer";
        case Enumerations.ManikinNameEnum.BPTrainer:
          return "BPTrainer";
        case Enumerations.ManikinNameEnum.ECGTrainer:
          return "ECGTrainer";
        case Enumerations.ManikinNameEnum.StandardizedPatient:
          return "StandardizedPatient";
        case Enumerations.ManikinNameEnum.TaskTrainer:
          return "TaskTrainer";
        case Enumerations.ManikinNameEnum.UnknownManikin:
          return "UnknownManikin";
        case Enumerations.ManikinNameEnum.None:
          return "None";
        case Enumerations.ManikinNameEnum.LSimulatorPC:
          return "LSimulatorPC";
        case Enumerations.ManikinNameEnum.NONE:
          return "NONE";
        case Enumerations.ManikinNameEnum.Undefined:
          return "Undefined";
        case Enumerations.ManikinNameEnum.ALS_SIM:
          return "ALS_SIM";
        case Enumerations.ManikinNameEnum.MCK_BASIC:
          return "MCK_BASIC";
        case Enumerations.ManikinNameEnum.MCK_ADULT_MALE:
          return "MCK_ADULT_MALE";
        case Enumerations.ManikinNameEnum.MCK_ADULT_FEMALE:
          return "MCK_ADULT_FEMALE";
        case Enumerations.ManikinNameEnum.MCK_CHILD:
          return "MCK_CHILD";
        case Enumerations.ManikinNameEnum.MCK_INFANT:
          return "MCK_INFANT";
        case Enumerations.ManikinNameEnum.RA_SIM:
          return "RA_SIM";
        case Enumerations.ManikinNameEnum.SIM_JUNIOR:
          return "SIM_JUNIOR";
        case Enumerations.ManikinNameEnum.SIM_MOM:
          return "SIM_MOM";
        case Enumerations.ManikinNameEnum.SIMMAN_ALS:
          return "SIMMAN_ALS";
        case Enumerations.ManikinNameEnum.ADV_SKILLTRAINER:
          return "ADV_SKILLTRAINER";
        case Enumerations.ManikinNameEnum.SIM_NEW:
          return "SIM_NEW";
        case Enumerations.ManikinNameEnum.BP_TRAINER:
          return "BP_TRAINER";
        case Enumerations.ManikinNameEnum.ECG_TRAINER:
          return "ECG_TRAINER";
        case Enumerations.ManikinNameEnum.SOUNDS_TRAINER:
          return "SOUNDS_TRAINER";
        default:
          throw new LtInvalidValueException("Unknown enumeration value for Zalrevel.ManikinCapabilitiesLib.Enumerations.ManikinNameEnum [" + enumValue.ToString() + "]");
      }
    }
      
    public static Enumerations.ManikinNameEnum ManikinNameEnumFromString(string enumValue)
    {
      // Each case text equals the member name, so
      // ManikinNameEnumFromString(ManikinNameEnumToString(x)) returns x for every member. Texts
      // such as "simman" or "none" throw because case is not folded.
      switch (WhitespaceUtils.Collapse(enumValue))
      {
        case "SimMan3G":
          return Enumerations.ManikinNameEnum.SimMan3G;
        case "SimMan3GTrauma":
          return Enumerations.ManikinNameEnum.SimMan3GTrauma;
        case "SimMan3GMystic":
          return Enumerations.ManikinNameEnum.SimMan3GMystic;
        case "SimMan3GEssential":
          return Enumerations.ManikinNameEnum.SimMan3GEssential;
        case "SimMan3GEssentialBleeding":
          return Enumerations.ManikinNameEnum.SimMan3GEssentialBleeding;
        case "SimMan":
          return Enumerations.ManikinNameEnum.SimMan;
        case "SimMomGroup":
          return Enumerations.ManikinNameEnum.SimMomGroup;
        case "SimMomManualDelivery":
          return Enumerations.ManikinNameEnum.SimMomManualDelivery;
        case "SimMomAutomaticDelivery":
          return Enumerations.ManikinNameEnum.SimMomAutomaticDelivery;
        case "SimJunior":
          return Enumerations.ManikinNameEnum.SimJunior;
        case "SimBaby":
          return Enumerations.ManikinNameEnum.SimBaby;
        case "SimNewB":
          return Enumerations.ManikinNameEnum.SimNewB;
        case "ALS":
          return Enumerations.ManikinNameEnum.ALS;
        case "SimManALS":
          return Enumerations.ManikinNameEnum.SimManALS;
        case "MCKellyAdv":
          return Enumerations.ManikinNameEnum.MCKellyAdv;
        case "MCKellyBasic":
          return Enumerations.ManikinNameEnum.MCKellyBasic;
        case "MCKid":
          return Enumerations.ManikinNameEnum.MCKid;
        case "NursingAnne":
          return Enumerations.ManikinNameEnum.NursingAnne;
        case "NursingKelly":
          return Enumerations.ManikinNameEnum.NursingKelly;
        case "NursingKid":
          return Enumerations.ManikinNameEnum.NursingKid;
        case "NursingBaby":
          return Enumerations.ManikinNameEnum.NursingBaby;
        case "RASim":
          return Enumerations.ManikinNameEnum.RASim;
        case "RAAdvSkillTrainer":
          return Enumerations.ManikinNameEnum.RAAdvSkillTrainer;
        case "SoundsTrainer":
          return Enumerations.ManikinNameEnum.SoundsTrainer;
        case "BPTrainer":
          return Enumerations.ManikinNameEnum.BPTrainer;
        case "ECGTrainer":
          return Enumerations.ManikinNameEnum.ECGTrainer;
        case "StandardizedPatient":
          return Enumerations.ManikinNameEnum.StandardizedPatient;
        case "TaskTrainer":
          return Enumerations.ManikinNameEnum.TaskTrainer;
        case "UnknownManikin":
          return Enumerations.ManikinNameEnum.UnknownManikin;
        case "None":
          return Enumerations.ManikinNameEnum.None;
        case "LSimulatorPC":
          return Enumerations.ManikinNameEnum.LSimulatorPC;
        case "NONE":
          return Enumerations.ManikinNameEnum.NONE;
        case "Undefined":
          return Enumerations.ManikinNameEnum.Undefined;
        case "ALS_SIM":
          return Enumerations.ManikinNameEnum.ALS_SIM;
        case "MCK_BASIC":
          return Enumerations.ManikinNameEnum.MCK_BASIC;
        case "MCK_ADULT_MALE":
          return Enumerations.ManikinNameEnum.MCK_ADULT_MALE;
        case "MCK_ADULT_FEMALE":
          return Enumerations.ManikinNameEnum.MCK_ADULT_FEMALE;
        case "MCK_CHILD":
          return Enumerations.ManikinNameEnum.MCK_CHILD;
        case "MCK_INFANT":
          return Enumerations.ManikinNameEnum.MCK_INFANT;
        case "RA_SIM":
          return Enumerations.ManikinNameEnum.RA_SIM;
        case "SIM_JUNIOR":
          return Enumerations.ManikinNameEnum.SIM_JUNIOR;
        case "SIM_MOM":
          return Enumerations.ManikinNameEnum.SIM_MOM;
        case "SIMMAN_ALS":
          return Enumerations.ManikinNameEnum.SIMMAN_ALS;
        case "ADV_SKILLTRAINER":
          return Enumerations.ManikinNameEnum.ADV_SKILLTRAINER;
        case "SIM_NEW":
          return Enumerations.ManikinNameEnum.SIM_NEW;
        case "BP_TRAINER":
          return Enumerations.ManikinNameEnum.BP_TRAINER;
        case "ECG_TRAINER":
          return Enumerations.ManikinNameEnum.ECG_TRAINER;
        case "SOUNDS_TRAINER":
          return Enumerations.ManikinNameEnum.SOUNDS_TRAINER;
        default:
          // As in the other parsers, the message shows the argument as passed, before collapsing.
          throw new LtInvalidValueException("Unknown enumeration value for Zalrevel.ManikinCapabilitiesLib.Enumerations.ManikinNameEnum [" + enumValue + "]");
      }
    }

    /// <summary>
    /// Returns 48 texts, from SimMan3G to SOUNDS_TRAINER in declaration order, with None and NONE
    /// both present.
    /// </summary>
    public static StringCollection ManikinNameEnumNames()
    {
       StringCollection returnValue = new StringCollection();
       Type enumType = typeof(Enumerations.ManikinNameEnum);
       foreach (Enumerations.ManikinNameEnum enumValue in Enum.GetValues(enumType))
         returnValue.Add(ManikinNameEnumToString(enumValue));
       return returnValue;
    }
    /// <summary>
    /// Same texts as PlatformTypeA plus None, but a separate type.
    /// PlatformNameEnumFromString(PlatformTypeAToString(v)) converts every PlatformTypeA member;
    /// the reverse fails for None because PlatformTypeAFromString has no case for it.
    /// </summary>
    public enum PlatformNameEnum
    {
      SimSW,
      SimSWFullStopauto,
      VS2,
      None
    };
    /// <summary>
    /// Like PlatformTypeAToString, this writes SimSWFullStopauto as SimSW.auto.
    /// </summary>
    public static string PlatformNameEnumToString(Enumerations.PlatformNameEnum enumValue)
    {
      switch (enumValue)
      {
        case Enumerations.PlatformNameEnum.SimSW:
          return "SimSW";
        case Enumerations.PlatformNameEnum.SimSWFullStopauto:
          return "SimSW.auto";
        case Enumerations.PlatformNameEnum.VS2:
          return "VS2";
        case Enumerations.PlatformNameEnum.None:
          return "None";
        // Only integers outside 0 to 3 reach this case, since the four declared members are all
        // handled.
        default:
          throw new LtInvalidValueException("Unknown enumeration value for Zalrevel.ManikinCapabilitiesLib.Enumerations.PlatformNameEnum [" + enumValue.ToString() + "]");
      }
    }
      
    /// <summary>
    /// "SimSW.auto" parses to SimSWFullStopauto and "None" to None; any other text, including
    /// "none", throws.
    /// </summary>
    public static Enumerations.PlatformNameEnum PlatformNameEnumFromString(string enumValue)
    {
      switch (WhitespaceUtils.Collapse(enumValue))
      {
        case "SimSW":
          return Enumerations.PlatformNameEnum.SimSW;
        case "SimSW.auto":
          return Enumerations.PlatformNameEnum.SimSWFullStopauto;
        case "VS2":
          return Enumerations.PlatformNameEnum.VS2;
        case "None":
          return Enumerations.PlatformNameEnum.None;
        default:
          throw new LtInvalidValueException("Unknown enumeration value for Zalrevel.ManikinCapabilitiesLib.Enumerations.PlatformNameEnum [" + enumValue + "]");
      }
    }

    /// <summary>
    /// Returns SimSW, SimSW.auto, VS2, None in that order.
    /// </summary>
    public static StringCollection PlatformNameEnumNames()
    {
       StringCollection returnValue = new StringCollection();
       Type enumType = typeof(Enumerations.PlatformNameEnum);
       foreach (Enumerations.PlatformNameEnum enumValue in Enum.GetValues(enumType))
         returnValue.Add(PlatformNameEnumToString(enumValue));
       return returnValue;
    }

}

}
