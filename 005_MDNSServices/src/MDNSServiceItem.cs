/*
 * Holds one discovered service: its unescaped full name, host, port, raw TXT record bytes and a
 * sorted list of observed addresses. TXT bytes are kept raw and parsed again on each read into
 * strings or a key/value map. The discovery code updates an item in place through
 * CopyFrom_ExceptAddresses, AddOrUpdateAddress and RemoveAddressesOlderThan, each reporting
 * whether anything changed, and the address list is guarded by locking on it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Text;

namespace MDNSServices
{	public class MDNSServiceItem
	{
		private string fullName;
		private string hostName;
		private int port;
		private byte[] txtRecord;

		public override string ToString()
		{
			MDNSServiceItemLocation[] addrsArray;
			// Addresses are copied under the lock so a concurrent add or expiry can't change the
			// list while it is formatted.
			lock (addresses)
			{
				addrsArray = addresses.ToArray();
			}
			return string.Format("{0},{1},{2},{3},{4}",
				fullName,
				hostName,
				port,
				string.Join(";", TxtArray),
				addrsArray.Length == 0 ? "<no ip>" : string.Join(",", Array.ConvertAll<MDNSServiceItemLocation, string>(addrsArray, (o) => o.ToString())));
		}

		public MDNSServiceItem(string fullName, string hostName, int interfaceIndex, int port, byte[] txtRecord)
		{
			FullName = fullName;
			this.hostName = hostName;
			this.port = port;
			TxtRecord = txtRecord;
		}

		public byte[] TxtRecord
		{
			set
			{
				txtRecord = value;
			}
			get
			{
				return txtRecord;
			}
		}
		public List<string> TxtArray
		{
			get
			{
				var index = 0;
				var txtRecordLength = 0;
				var result = new List<string>();
				if (txtRecord == null)
				{
					return result;
				}
				// Each entry is a length byte followed by that many UTF-8 bytes, e.g.
				// 3,'a','=','1' yields 'a=1' and moves index from 0 to 4.
				while (index < txtRecord.Length)
				{
					txtRecordLength = txtRecord[index];
					var txtRecordString = Encoding.UTF8.GetString(txtRecord, index + 1, txtRecordLength);
					string txtRecordStringUnescaped = RemoveEscaping(txtRecordString);
					result.Add(txtRecordStringUnescaped);
					index += txtRecordLength + 1;
				}
				return result;
			}
		}
		public Dictionary<string, string> TxtDictionary
		{
			get
			{
				var txtPairStringArray = TxtArray;
				var result = new Dictionary<string,string>();
				foreach (string pair in txtPairStringArray)
				{
					// Entries without '=' are dropped; only the first '=' splits, so 'k=v=w' gives
					// key 'k' and value 'v=w', and a repeated key keeps its last value.
					if (pair.Contains('='))
					{
						var keyValue = pair.Split(new[] { '=' }, 2);
						result[keyValue[0]] = keyValue[1];
					}
				}
				return result;
			}
		}
		
		public string GetDictionaryValue(string key)
		{
			string value;
			// The dictionary is rebuilt from the bytes on every call; a missing key gives an empty
			// string, not null.
			if (TxtDictionary.TryGetValue(key, out value))
			{
				return value;
			}
			return "";
		}

		public string FullName
		{
			get
			{
				return fullName;
			}
			set
			{
				// See http://www.apple.com/DTS/qa/qa1312.html
				fullName = RemoveEscaping(value);
			}
		}
		internal int Port
		{
			get
			{
				return port;
			}
			set
			{
				port = value;
			}
		}

		private List<MDNSServiceItemLocation> addresses = new List<MDNSServiceItemLocation>();
		public List<MDNSServiceItemLocation> Addresses
		{
			get
			{
				return addresses;
			}
		}
		internal bool AddOrUpdateAddress(MDNSServiceItemLocation address)
		{
			lock (addresses)
			{
				foreach (var item in addresses)
				{
					// On a match only the timestamp is refreshed and false is returned; otherwise
					// the address is added, the list re-sorted and true returned.
					if (item.IPAddress.ToString() == address.ToString())
					{
						item.LastObserved = address.LastObserved;
						return false;
					}
				}
			    addresses.Add(address);
			    addresses.Sort();
			    return true;
			}
		}

		internal bool RemoveAddressesOlderThan(double maxAge)
		{
			lock (addresses)
			{
				var changed = false;
				var now = DateTime.Now;
				var removeList = new List<MDNSServiceItemLocation>();
				foreach (var item in addresses)
				{
					// E.g. with maxAge 20000, an address last observed 25000 ms ago is removed and
					// the result is true.
					if (now.Subtract(item.LastObserved).TotalMilliseconds > maxAge)
					{
						removeList.Add(item);
						changed = true;
					}
				}
				foreach (var item in removeList)
				{
					addresses.Remove(item);
				}
				return changed;
			}
		}

		public string HostName
		{
			set
			{
				hostName = value;
			}
			get
			{
				return hostName;
			}
		}
		public string HostNameWithoutDomain
		{
			get
			{
			 	// 'printer.local.' gives 'printer'; a name without a dot makes IndexOf return -1
			 	// and Substring throw.
			 	return hostName.Substring(0, hostName.IndexOf("."));
			}
		}
		
		internal static string RemoveEscaping(string input)
		{
			// Turns DNS-SD escapes back into text: 'My\032Printer' becomes 'My Printer' and an
			// escaped dot a plain one.
			return input.Replace("\\032", " ").Replace(@"\.", ".");
		}

		internal bool CopyFrom_ExceptAddresses(MDNSServiceItem other)
		{
			var retVal = false;
			if (hostName != other.hostName)
			{
				hostName = other.HostName;
				retVal = true;
			}
			if (fullName != other.fullName)
			{
				fullName = other.fullName;
				retVal = true;
			}
			if (port != other.port)
			{
				port = other.port;
				retVal = true;
			}
			
			// TXT change is judged by null checks and a byte-by-byte comparison; new bytes go into
			// a fresh array so the two items never share a buffer.
			if (other.txtRecord == null)
			{
				if (txtRecord != null)
				{
					retVal = true;
					txtRecord = null;
				}
			}
			else
			{
				if (txtRecord == null
					|| !txtRecord.SequenceEqual(other.txtRecord))
				{
					var len = other.txtRecord.Length;
					txtRecord = new byte[len];
					other.txtRecord.CopyTo(txtRecord, 0);
					retVal = true;
				}
			}
			return retVal;
		}
	}
}
