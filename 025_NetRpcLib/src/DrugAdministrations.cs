/*
 * Serializable records for drug administration data: a given dose with slow, pump and RFID flags,
 * a drug catalogue entry with unit values and defaults, infusion rate and accumulated dose,
 * nebulizer and dermal doses, and a probable event with category and order id per ordering. All
 * but ProbableEvent carry an integer indexKey. Only DrugAdminInfo has behaviour, a deepCopy that
 * returns a separate instance.
 */
using System;

namespace NetRpcLib
{
   [Serializable]
   public class DrugAdministration
   {
      public int indexKey;
      public double adminDose;
      public bool slow;
      public bool usingPump;
      public double capTotal;
      public int temperature;
      public bool activatedByRFID;
   }

   [Serializable]
   public class DrugAdminInfo
   {
      public int indexKey;   // Unique for each drug admin value in list.
      public NetCommonLib.DrugEnum drugId;
      public string drugDisplayName;
      public NetCommonLib.DrugCategory categoryId;
      public NetCommonLib.AdminType adminType;
      public int displayDecimals;
      public NetCommonLib.FocusPictureType picture;
      public NetCommonLib.UnitValue defaultValue;
      public NetCommonLib.UnitValue maxValue;
      public NetCommonLib.UnitValue concentrationValue;
      public string RFID; // Only used by bypass pump solution, fill with e.g. "I000100".
      public string tsNote;   // Text-Sound, name of sound to make on run in engine.
      public bool slowDefault;   // Use Slow flag from default i hmi
      public double defaultInfVolumeML;   // For dilution calc.
      public int temperature;

      /// <summary>
      /// Builds a new instance field by field. The three UnitValue fields go through the UnitValue
      /// copy constructor, so the copy gets its own UnitValue objects instead of references shared
      /// with this one. Strings are shared, which is harmless because strings are immutable, and
      /// enums and numbers copy by value. A field added to the class must also be added here, or
      /// copies will hold its default value.
      /// </summary>
      public DrugAdminInfo deepCopy()
      {
        DrugAdminInfo dai = new DrugAdminInfo();
        dai.indexKey = indexKey;
        dai.drugId = drugId;
        dai.drugDisplayName = drugDisplayName;
        dai.categoryId = categoryId;
        dai.adminType = adminType;
        dai.displayDecimals = displayDecimals;
        dai.picture = picture;
        dai.defaultValue = new NetCommonLib.UnitValue(defaultValue);
        dai.maxValue = new NetCommonLib.UnitValue(maxValue);
        dai.concentrationValue = new NetCommonLib.UnitValue(concentrationValue);
        dai.RFID = RFID;
        dai.tsNote = tsNote;
        dai.slowDefault = slowDefault;
        dai.defaultInfVolumeML = defaultInfVolumeML;
        dai.temperature = temperature;
        return dai;
      }
   }

   [Serializable]
   public class InfusionInfo
   {
      public int indexKey;
      public NetCommonLib.UnitValue rate;
      public NetCommonLib.UnitValue accDose;
      public bool putOnHold;
      public bool usingPump;
      public double capTotal;
   }

   [Serializable]
   public class NebulizerInfo
   {
      public int indexKey;
      public NetCommonLib.UnitValue dose;
   }

   [Serializable]
   public class DermalInfo
   {
     public int indexKey;
      public NetCommonLib.UnitValue dose;
   }

   [Serializable]
   public class ProbableEvent
   {
      public string eventName;
      public string abcCategory;
      public int abcOrderId;
      public string one23Category;
      public int one23OrderId;
      public string userCategory;
      public int userOrderId;
      public string docParam;
      public string tag;
      public string route;
      public string toggleEvent;
      public string autoEvent;
      public int nrDone;
   };
}
