/*
 * Serializable parameter descriptors: EnumData pairs a name with an int value, VariantData
 * describes one named parameter with its string value, types, access rights, ranges and enum
 * entries, and ParameterListEntry ties a VariantData to an int id.
 */
using System;

namespace NetRpcLib
{
   [Serializable]
   public class EnumData
   {
      public string mEnumName;
      public int mEnumValue;
   }

   [Serializable]
   public class VariantData
   {
      public string mHostName;
      public string mParameterName;
      public string mDescription;
      public string mValue;
      public int mParameterType;
      public int mVariantType;
      public int mClientAccessRight;
      public int mServerAccessRight;
      public int mSendBehavior;
      public int mIntegerRangeMin;
      public int mIntegerRangeMax;
      public double mRealDeadBand;
      public double mRealRangeMin;
      public double mRealRangeMax;
      public bool mTraceOn;
      public EnumData[] mEnumEntriesList;

      /// <summary>
      /// Overwrites every field with the values from newData, so this object keeps its identity
      /// while anyone holding it sees the new contents. mEnumEntriesList is assigned by reference,
      /// so both objects then share one array. newData must not be null.
      /// </summary>
      public void Update(VariantData newData)
      {
         mHostName = newData.mHostName;
         mParameterName = newData.mParameterName;
         mDescription = newData.mDescription;
         mValue = newData.mValue;
         mParameterType = newData.mParameterType;
         mVariantType = newData.mVariantType;
         mClientAccessRight = newData.mClientAccessRight;
         mServerAccessRight = newData.mServerAccessRight;
         mSendBehavior = newData.mSendBehavior;
         mIntegerRangeMin = newData.mIntegerRangeMin;
         mIntegerRangeMax = newData.mIntegerRangeMax;
         mRealDeadBand = newData.mRealDeadBand;
         mRealRangeMin = newData.mRealRangeMin;
         mRealRangeMax = newData.mRealRangeMax;
         mTraceOn = newData.mTraceOn;
         mEnumEntriesList = newData.mEnumEntriesList;
      }

      /// <summary>
      /// Encodes the string value with the shared default encoding of NetDataLib.DataSerialization.
      /// </summary>
      public byte[] GetValueBytes()
      {
         return NetDataLib.DataSerialization.DefaultEncoding.GetBytes(mValue);
      }
   }

   [Serializable]
   public class ParameterListEntry
   {
      public int mId;
      public VariantData mData;
   }
}
