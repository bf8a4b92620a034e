// Stand-in for the wireless scanner's native (wlanapi) interface, which derives from this
// library's WirelessInterface and so lives here: wlanapi is Windows-only, so no adapter is valid
// and no network is seen.
using System.Collections.Generic;
using System.Net.NetworkInformation;

namespace Inssider
{
    public class NativeWirelessInterface : WirelessInterface
    {
        public NativeWirelessInterface(NetworkInterface networkInterface)
        {
        }

        public override bool IsValid
        {
            get { return false; }
        }

        public override void ScanNetworks()
        {
        }

        public override List<WirelessDetails> GetWirelessDetails()
        {
            return new List<WirelessDetails>();
        }
    }
}
