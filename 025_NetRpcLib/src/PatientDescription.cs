/*
 * Serializable record of a patient case as strings: identity, group, descriptive texts, learning
 * objectives, bleeding region and type, and binary, user action and merge profile file names.
 */
using System;

namespace NetRpcLib
{
   [Serializable]
   public class PatientDescription
   {
      public string id;
      public string name;
      public string group;
      public string shortDescription;
      public string introduction;
      public string generalLearningObjectives;
      public string specificLearningObjectives;
      public string bleedingRegion;
      public string bleedingType;
      public string binaryFileName;
      public string useractionFileName;
      public string licenseDescription;
      public string mergeProfileFileNames;
   }
}
