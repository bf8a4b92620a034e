/*
 * Base for a wireless adapter reader. Create picks the NDIS implementation on Windows XP and the
 * native one otherwise. It returns null when the adapter is not valid or construction throws.
 * Subclasses scan networks and report WirelessDetails. They use the shared helpers here to turn
 * raw rate fields into sorted Mbps lists and kHz frequencies into channel numbers.
 */
using System;
using System.Collections.Generic;
using System.Net.NetworkInformation;
using RateList = System.Collections.Generic.List<double>;

namespace Inssider
{
	public abstract class WirelessInterface
	{
	    public static WirelessInterface Create(NetworkInterface networkInterface)
		{
			WirelessInterface wirelessInterface = null;

			try
			{
			    if (IsXP() == true)
			    {
			        wirelessInterface = new NdisWirelessInterface(networkInterface);
			    }
			    else
			    {
			        wirelessInterface = new NativeWirelessInterface(networkInterface);
			    }
			
				if (wirelessInterface.IsValid == false)
				{
					wirelessInterface = null;
				}
			}
			catch (Exception)
			{
			}
			
			return wirelessInterface;
		}

		protected static bool IsXP()
		{
			return
				Environment.OSVersion.Version.Major == 5 &&
				Environment.OSVersion.Version.Minor >= 1;
		}

		public abstract bool IsValid { get; }

		protected void ConvertToMbs(ushort[] rates, RateList rateList)
		{
			ConvertToMbs(rates, rateList, false);
		}
		
		protected void ConvertToMbs(ushort[] rates, RateList rateList, bool isTypeN)
		{
			for (int i = 0; i < rates.Length; ++i)
			{
				// Zero entries are skipped.
				if (rates[i] <= 0) continue;

				// The top bit is masked off and the rest counts half-Mbps units, so 0x96 becomes
				// 22, which gives 11 Mbps.
				rateList.Add((rates[i] & 0x7FFF) * 0.5);
			}
			if (isTypeN)
			{
				// 65 Mbps marks type N, which GetProtocolString reads as the n letter.
				rateList.Add(65.0);
			}
			// Sorts in ascending order using Compare.
			rateList.Sort(Compare);
		}

		protected void ConvertToMbs(byte[] rates, RateList rateList)
		{
			ConvertToMbs(rates, rateList, false);
		}

		protected void ConvertToMbs(byte[] rates, RateList rateList, bool isTypeN)
		{
			for (int i = 0; i < rates.Length; ++i)
			{
				if (rates[i] <= 0) continue;

				rateList.Add((rates[i] & 0x7F) * 0.5);
			}
			if (isTypeN)
			{
				rateList.Add(65.0);
			}
			rateList.Sort(Compare);
		}

		private int Compare(double d1, double d2)
		{
			if (d1 > d2)
			{
				return 1;
			}
			else if (d1 < d2)
			{
				return -1;
			}
			return 0;
		}

		protected uint ConvertToChannel(uint frequency)
		{
			if (frequency > (2400.0 * 1000) && frequency < (2484.0 * 1000))
			{
				// The input is in kHz: 2437000 gives (2437000 - 2407000) / 5000 = 6, 5180000 gives
				// 36, and anything outside these bands gives 0.
				return (uint)((frequency - (2407.0 * 1000)) / (5.0 * 1000));
			}
			else if ((frequency >= (2484.0 * 1000)) && (frequency <= (2495.0 * 1000)))
			{
				return 14;
			}
			else if (frequency > (5000.0 * 1000) && frequency < (5900.0 * 1000))
			{
				return (uint)((frequency - (5000.0 * 1000)) / (5.0 * 1000));
			}
			else
			{
				return 0;
			}
		}

		public abstract List<WirelessDetails> GetWirelessDetails();
		public abstract void ScanNetworks();
	}
}
