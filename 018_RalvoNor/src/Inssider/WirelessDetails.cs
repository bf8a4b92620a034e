/*
 * Holds what one scan reports about one wireless network: MAC, SSID, channel, signal, rates and
 * privacy. It also orders and matches these records. Sorting groups networks by ascending channel
 * and, within a channel, puts the stronger RSSI first, while equality goes by the text form of the
 * MAC address.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Inssider
{
	public class WirelessDetails : IComparable
	{
		private string _privacy;
		private MacAddress _macAddress;
		private string _ssid;
		private uint _channel;
		private int _rssi;
		private bool _isTypeN;
		private bool _isChannelBonded;
		private uint _signalQuality;
		private string _networkType;
		private string _infrastructureMode;
		/// <summary>
		/// Starts at int.MinValue so that any real reading is larger than it.
		/// </summary>
		private int _rssiMax = int.MinValue;
		/// <summary>
		/// Rates has no setter, so callers fill this list in place.
		/// </summary>
		private List<double> _rates = new List<double>();

		public WirelessDetails()
		{
		}

		public WirelessDetails(byte[] macAddress)
		{
			_macAddress = new MacAddress(macAddress);
		}

		public string Privacy
		{
			get { return _privacy; }
			set { _privacy = value; }
		}

		public MacAddress MacAddress
		{
			get { return _macAddress; }
		}

		public string Ssid
		{
			get { return _ssid; }
			set
			{
				_ssid = value;
			}
		}

		public uint Channel
		{
			get { return _channel; }
			set { _channel = value; }
		}

		public int Rssi
		{
			get { return _rssi; }
			set { 
				_rssi = value;
			}
		}

        public int RssiMax
        {
            get { return _rssiMax; }
            set { _rssiMax = value; }
        }

		public bool isTypeN
		{
			get { return _isTypeN; }
			set { _isTypeN = value;}
		}

		public bool isChannelBonded
		{
			get { return _isChannelBonded; }
			set { _isChannelBonded = value; }
		}

		public uint SignalQuality
		{
			get { return _signalQuality; }
			set { _signalQuality = value; }
		}

		public List<double> Rates
		{
			get { return _rates; }
		}

		public string BuildRateString()
		{
		    StringBuilder rates = new StringBuilder();
            string s = "";
            double r;

            // Joins the rates with "/" and no leading separator, so 1, 5.5 and 11 give "1/5.5/11"
            // and an empty list gives "".
            foreach (double rate in Rates)
            {
                r = (double)rate;
                rates.Append(s);
                rates.Append(r);
                s = "/";
            }

            return rates.ToString();
		}

		public string NetworkType
		{
			get { return _networkType; }
			set { _networkType = value; }
		}

		public string InfrastructureMode
		{
			get { return _infrastructureMode; }
			set { _infrastructureMode = value; }
		}

		public int CompareTo(object obj)
		{
			WirelessDetails wd = (WirelessDetails)obj;

			// The same reference short-circuits to 0.
			if (wd == this)
			{
				return 0;
			}
			else if (wd.Channel == this._channel)
			{
				// The stronger signal sorts first: with this at -40 and wd at -70 the result is
				// -70 - (-40) = -30, so this sorts ahead.
				return wd._rssi - this._rssi;
			}
			else
			{
				// Different channels sort in ascending order, so channel 1 comes before channel 6.
				return (int)this._channel - (int)wd._channel;
			}
		}

		public override bool Equals(object obj)
		{
			// Two records match when their MAC addresses give the same text.
			if (ReferenceEquals(this, obj))
			{
				return true;
			}
			WirelessDetails other = obj as WirelessDetails;
			if (other == null || this._macAddress == null || other._macAddress == null)
			{
				return false;
			}
			return this.MacAddress.ToString() == other.MacAddress.ToString();
		}

		public override int GetHashCode()
		{
			return _macAddress == null ? 0 : _macAddress.ToString().GetHashCode();
		}
	}
}
