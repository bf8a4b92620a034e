using System;

namespace NetRpcLib
{
   [Serializable]
   public class XRayAction
   {
      public string fileName;
      public int introduceTime;   // XML data, simulator settings.
      /// <summary>
      /// introduceTime comes from the case settings; this field records when the engine actually
      /// received it.
      /// </summary>
      public long introduceTimeReal;   // Real time when fileName was introduced, i.e. when XML data was received by simulator engine.
      public bool showed;   // True if actually shown
      public int index;
   };
}
