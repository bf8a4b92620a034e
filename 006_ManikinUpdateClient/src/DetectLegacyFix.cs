using System.Collections.Generic;
using System.Management;
using Microsoft.Win32;
using System.Net;
using System.Security.Principal;
namespace ManikinUpdateClient
{
    class DetectLegacyFix
    {
        bool isElevated;
        List<string> adapterIds = new List<string>();
        internal DetectLegacyFix()
        {
            isElevated = NetworkTools.IsElevated;
        }
        internal void Apply()
        {
            if (!isElevated)
                return;
            NetworkTools.SetStaticAddress(out adapterIds, IPAddress.Parse("192.168.169.4"));
        }
        internal void Remove()
        {
            if (!isElevated)
                return;
            // Without a prior Apply the list is empty and nothing changes.
            NetworkTools.ClearStaticAddress(adapterIds);
        }
    }
}
