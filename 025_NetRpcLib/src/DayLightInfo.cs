/*
 * Serializable record holding a name, a bias and month, day, weekday, hour and minute fields.
 */
using System;

namespace NetRpcLib
{
   [Serializable]
   public class DayLightInfo
   {
      public string name;
      public int bias;
      public int month;
      public int hour;
      public int minute;
      public int dayOfWeek;
      public int day;
   }
}
