using System;

namespace NetRpcLib
{
   /// <summary>
   /// The media type values are declared here but are not stored in any field of this class.
   /// </summary>
   [Serializable]
   public class MediaAction
   {
      [Serializable]
      public enum MediaType
      {
         RADIOLOGY,
         OTHER_FILE,
         LAB
      }
      public string fileName;
      public int introduceTime;   // XML data, simulator settings.
      public long introduceTimeReal;   // Real time when fileName was introduced, i.e. when XML data was received by simulator engine.
      public bool showed;   // True if actually shown
      public int index;
      public string mediaName;
      public int delay;
      public string autoreportId;
   };

   /// <summary>
   /// Holds replacement values for the MediaAction with the same index.
   /// </summary>
   [Serializable]
   public class MediaActionUpdate
   {
      public int index;
      public int newIntroduceTime;   // XML data, simulator settings.
      public long newIntroduceTimeReal;   // Real time when fileName was introduced, i.e. when XML data was received by simulator engine.
      public bool newShowed;   // True if actually shown
      public string newMediaName;
      public int newDelay;
   };
}
