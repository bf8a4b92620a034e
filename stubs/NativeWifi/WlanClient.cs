// Stand-in for the managed Wi-Fi API (NativeWifi, a wlanapi wrapper) used by 018's AdapterModel:
// wlanapi is Windows-only, so the client does not open (Success is false) and has no interfaces.
using System.Net.NetworkInformation;

namespace NativeWifi
{
    public class WlanClient
    {
        public WlanClient()
        {
            Interfaces = new WlanInterface[0];
        }

        public bool Success
        {
            get { return false; }
        }

        public WlanInterface[] Interfaces { get; private set; }

        public class WlanInterface
        {
            public NetworkInterface NetworkInterface { get; set; }
            public Wlan.WlanConnectionAttributes CurrentConnection { get; set; }
        }
    }

    public static class Wlan
    {
        public struct WlanConnectionAttributes
        {
            public WlanAssociationAttributes wlanAssociationAttributes;
        }

        public struct WlanAssociationAttributes
        {
            public PhysicalAddress Dot11Bssid;
        }
    }
}
