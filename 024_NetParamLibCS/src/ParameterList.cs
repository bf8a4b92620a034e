/*
 * Keeps an ordered list of parameters with a map from each parameter's UniqueId to its list
 * position, so entries can be found by position or by type and name. Positions are what the wire
 * format uses: SerializeRawData writes each value in list order, optionally preceded by its
 * position as a ushort, and DeserializeRawData reads the same layout back and hands each string to
 * that parameter's SetValue. Adding goes through AddParameter, which the subscriber helpers call
 * before registering a change callback and returning the VariantData from the new position to the
 * end.
 */
using System;
using System.Collections.Generic;
using NetDataLib;
using NetRpcLib;

namespace NetParamLibCS {
	public class ParameterList {
		private string                    mName;
		private List<Parameter>           mParameterList;
		/// <summary>
		/// Maps UniqueId to its index in mParameterList; AddParameter updates both together under
		/// the lock on mParameterList.
		/// </summary>
		private SortedList<string, int>   mParameterIndexMap;

		public ParameterList(string aName) {
			mName = aName;
			mParameterList = new List<Parameter>();
			mParameterIndexMap = new SortedList<string, int>();
		}

		/// <summary>
		/// Returns the parameter's index, or -1 for null. A parameter with the same UniqueId as an
		/// existing one replaces it at that index, so positions do not shift; otherwise it is
		/// appended and mapped to Count-1.
		/// </summary>
		public int AddParameter(Parameter aParameter) {
			if (aParameter == null) {
				return -1;
			}
            var lIndex = mParameterList.IndexOf(aParameter);
            if (0 <= lIndex)
            {  // already in list, nothing to do
                return lIndex;
            }
			lock( mParameterList ) { try {
				if (mParameterIndexMap.ContainsKey(aParameter.UniqueId)) {
					lIndex = mParameterIndexMap[aParameter.UniqueId];
					mParameterList[lIndex] = aParameter;
				} else {
					mParameterList.Add(aParameter);
					mParameterIndexMap.Add(aParameter.UniqueId, mParameterList.Count-1);
				}
			} catch (Exception ex) {
				ClientWarningManager.get().reportException(ex);
			} }
			return mParameterList.IndexOf(aParameter);
		}

		// aByteArrayDelegate needs to be the same reference as the one returned by the subscriber
		public VariantData[] AddLocalParameterToManagedSubscriber(Parameter aParameter, ByteArrayDelegate aByteArrayDelegate) {
			int lIndex = AddParameter(aParameter);
			if (0 > lIndex) { // Error adding into parameter list
				return null;
			}
			aParameter.AddOnChangeCallback(aByteArrayDelegate);

			// Returns values from the parameter's index through the end of the list; e.g. a
			// parameter replaced at index 2 in a list of 6 yields four entries, while a newly
			// appended one yields one.
			return GetVariantDataArray(lIndex, mParameterList.Count - 1);
		}
		// aByteArrayIndexDelegate needs to be the same reference as the one returned by the subscriber
		public VariantData[] AddLocalParameterToUnmanagedSubscriber(Parameter aParameter, ByteArrayIndexDelegate aByteArrayIndexDelegate) {
			int lIndex = AddParameter(aParameter);
			if (0 > lIndex) { // Error adding into parameter list
				return null;
			}
			// The unmanaged callback also receives the parameter's list position.
			aParameter.AddOnChangeCallback(aByteArrayIndexDelegate, mParameterList.IndexOf(aParameter));

			return GetVariantDataArray(lIndex, mParameterList.Count-1);
		}

		public int GetCount() {
			return mParameterList.Count;
		}

		public String GetName() {
			return mName;
		}

		public List<String> GetParameterNames() {
			List<string> lList = new List<string>();
			foreach (Parameter lParameter in mParameterList) {
				lList.Add(lParameter.Name);
			}
			return lList;
		}
		public Parameter GetParameter(int aIndex) {
			Parameter lRet = null;
			lock( mParameterList ) { try {
				if (aIndex >= 0 && aIndex < mParameterList.Count) {
					lRet = mParameterList[aIndex];
				}
			} finally {}}
			return lRet;
		}

		public Parameter GetParameter(String aParameterName, ParameterType aParameterType) {
			// The key is the type's numeric value as a digit character, an underscore and the
			// name, e.g. DOC and "Gain" give "1_Gain"; a parameter is found only if its UniqueId
			// has that form.
			String lKey = ((char)((int)aParameterType + 48)) + "_" + aParameterName;
            Parameter lRet = null;
			int lIndex;
			lock( mParameterList ) { try {
				if (mParameterIndexMap.TryGetValue(lKey, out lIndex)) {
					lRet = mParameterList[lIndex];
				}
			} finally {}}
			return lRet;
		}

		public String GetParameterValue(String aParameterName, ParameterType aParameterType) {
			Parameter lParam = GetParameter(aParameterName, aParameterType);
			if (lParam == null) {
				return null;
			}
			return lParam.paramValue;
		}

		public VariantData[] GetVariantDataArray(int aFirstIndex, int aLastIndex)
		{
			int lNumPars = mParameterList.Count ;
			// Returns null unless 0 <= aFirstIndex <= aLastIndex < Count.
			if( (lNumPars <= aLastIndex) || (aLastIndex < aFirstIndex) || (aFirstIndex < 0) )
			{
				return null ;
			}

			VariantData[] lRet = new VariantData[1+aLastIndex-aFirstIndex] ;
			for( int i=aFirstIndex ; i<=aLastIndex ; ++i )
			{
				lRet[i-aFirstIndex] = mParameterList[i].VariantData ;
			}
			return lRet ;
		}

		public void SetParameterValue(byte[] aData, int aIndex) {
			if ((aIndex < 0) || (aIndex >= mParameterList.Count)) {
				return;
			}
			Parameter lParam = mParameterList[aIndex];
			lParam.SetValue(DataSerialization.DefaultEncoding.GetString(aData));
		}

		public int SetParameterValue(String aParameterName, ParameterType aParameterType, String aNewValue) {
			Parameter lParam = GetParameter(aParameterName, aParameterType);
            if (lParam == null)
            {
                return -1;
            }
			return lParam.SetValue(aNewValue);
		}

		private int DeserializeParameterFromStream( System.IO.MemoryStream aStream, LayoutKind aLayoutKind, int aIndex )
		{
			Parameter lParam = null ;

			// In KV layout each entry carries its own ushort index; otherwise the caller's running
			// position is used.
			if( LayoutKind.KV == aLayoutKind )
			{
				ushort lIndex ;
				if( !DataSerialization.GetUShortFromStream(aStream, out lIndex) )
				{
					return -1 ;
				}
				aIndex = lIndex ;
			}

			string lParamValue ;
			if (!DataSerialization.GetStringFromStream(aStream, out lParamValue))
			{
				return -3 ;
			}

			lParam = GetParameter( aIndex ) ;
			// Result codes: -1 and -3 for a truncated stream, -4 when an in-range slot holds no
			// parameter, 1 for an index past the list's end, which is skipped, and otherwise
			// SetValue's result times ten, so a negative SetValue result also makes the caller
			// stop.
			if( lParam == null )
			{
				// Proceed quietly and neglect to set any parameters beyond our reckoning
				if( aIndex < mParameterList.Count )
				{ return -4 ; }
				else
				{ return 1 ; }
			}

			int lRet = lParam.SetValue(lParamValue);
			return lRet*10;
		}

		public long DeserializeRawData(DataPacket aPacket)
		{
            byte[] lData = aPacket.mContentsData.GetBinary();
            System.IO.MemoryStream lStream = new System.IO.MemoryStream(lData);
			
			// Counts entries read, including ones skipped for being past the list's end; any
			// negative result aborts the packet with -1, while entries read before it stay
			// applied.
			int lParamIndex = 0 ;
			while( true )
			{
				if( lStream.Position >= lStream.Length )
				{
					break;
				}
				if( DeserializeParameterFromStream( lStream, aPacket.mContentsData.mLayoutKind, lParamIndex ) < 0 )
				{
					return -1;
				}
				++lParamIndex;
			}

			return lParamIndex;
		}
        

		public long SerializeRawData(ref ContentsData aContentsData)
		{
			aContentsData.mName = "SP";
			aContentsData.mType = ContentsType.PAR;
			aContentsData.mFormatterVersion = "0";
            
			System.IO.MemoryStream lMessageStream = new System.IO.MemoryStream() ;
			int lSize = mParameterList.Count;
			for( int i=0 ; i<lSize ; ++i )
			{
				Parameter lParam = mParameterList[i] ;
				string lTempStr;

				if( LayoutKind.KV == aContentsData.mLayoutKind )
				{
					// Put the index out first
					if( i > 65535 )
					{
						throw new ApplicationException( "ParameterList.SerializeRawData found too many parameters to be contained with a ushort" );
					}

					DataSerialization.PushUShortOntoStream( lMessageStream, (ushort)i );
				}

				lTempStr = lParam.paramValue;

				// Write lTempStr into lMessageStream.
				DataSerialization.PushStringOntoStream( lMessageStream, lTempStr );
			}
            // MemoryStream.ToArray still works after Close.
            lMessageStream.Close();
			aContentsData.SetBinary(lMessageStream.ToArray());
			
			return 0;
		}
	}
}
