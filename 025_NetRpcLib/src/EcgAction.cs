/*
 * Serializable ECG action record: rhythm, QRS and extrasystole strings, heart rate, artefact and
 * pulse flags, severity, and a delay split into minutes and seconds.
 */
using System;

namespace NetRpcLib
{
   [Serializable]
   public class EcgAction
   {
      public bool blank;
      public bool muscularArtefacts;
      public bool electricalArtefacts;
      public double emdOrPea;
      public int extrasystRate;
      public string basicRythm;
      public string qrs;
      public string extrasyst;
      public int hrData;
      public int minutesDelay;
      public int secondsDelay;
      public int severity;
      public bool pulseOn;
   }
}
