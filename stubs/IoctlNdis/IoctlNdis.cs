// Stand-in for the NDIS driver query library (RalnoVan.IoctlNdis: IOCTL queries of wireless
// adapters) used by 018's NdisWirelessInterface. The queries are Windows-only: no OID list and no
// BSSID list come back, so no adapter counts as wireless.
using System.Net.NetworkInformation;

namespace RalnoVan.IoctlNdis
{
    public class IoctlNdis
    {
        public uint[] QuerySupportedOids(NetworkInterface networkInterface)
        {
            return null;
        }

        public NdisWlanBssidEx[] QueryBssidList(NetworkInterface networkInterface)
        {
            return null;
        }

        public string GetPrivacyString(NdisWlanBssidEx bssid)
        {
            return bssid.Privacy == 0 ? "None" : "WEP";
        }
    }

    public static class NdisOid
    {
        public const uint OID_802_11_BSSID_LIST = 0x0D010217;
    }

    public static class NdisWlan
    {
        public enum Ndis802_11AuthMode
        {
            NDIS802_11AuthModeOpen,
            NDIS802_11AuthModeShared,
            NDIS802_11AuthModeAutoSwitch,
            NDIS802_11AuthModeWPA,
            NDIS802_11AuthModeWPAPSK,
            NDIS802_11AuthModeNone
        }

        public enum Ndis802_11NetworkType
        {
            NDIS802_11FH,
            NDIS802_11DS,
            NDIS802_11OFDM5,
            NDIS802_11OFDM24
        }

        public enum Ndis802_11NetworkInfrastructure
        {
            Ndis802_11IBSS,
            Ndis802_11Infrastructure,
            Ndis802_11AutoUnknown
        }
    }

    public struct NdisConfiguration
    {
        public uint DSConfig;
    }

    public class NdisWlanBssidEx
    {
        public byte[] MacAddress = new byte[6];
        public uint SsidLength;
        public byte[] Ssid = new byte[32];
        public uint Privacy;
        public int Rssi;
        public NdisWlan.Ndis802_11NetworkType NetworkTypeInUse;
        public NdisConfiguration Configuration;
        public NdisWlan.Ndis802_11NetworkInfrastructure InfrastructureMode;
        public byte[] SupportedRates = new byte[16];
        public uint IELength;
        public byte[] IEs = new byte[0];
    }
}
