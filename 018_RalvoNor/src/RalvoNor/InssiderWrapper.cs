using System.Collections.Generic;
using System.Net.NetworkInformation;

namespace RalvoNor
{
    /// <summary>
    /// Scans the wireless networks an adapter sees.
    /// </summary>
    public static class InssiderWrapper
    {
        /// <summary>
        /// The networks visible to the adapter; null when it is not a wireless adapter.
        /// </summary>
        public static List<Inssider.WirelessDetails> GetVisibleNetworks(NetworkInterface networkInterface)
        {
            Inssider.WirelessInterface wirelessInterface = Inssider.WirelessInterface.Create(networkInterface);
            if (wirelessInterface == null)
                return null;
            wirelessInterface.ScanNetworks();
            return wirelessInterface.GetWirelessDetails();
        }
    }
}
