/*
 * Serializable record of an RFID string, an id, a measured volume and two flags.
 */
using System;

namespace NetRpcLib
{
   [Serializable]
   public class PendingRFID
   {
      public string rfid;
      public bool skipFlowMeasure;
      public int id;
      public bool useTag;
      public int measuredVolume;
   }
}
