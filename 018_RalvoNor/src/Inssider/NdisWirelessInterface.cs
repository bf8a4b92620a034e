/*
 * Reads nearby wireless networks from one adapter through the IoctlNdis driver wrapper. The
 * constructor keeps the adapter only if its driver lists the BSSID-list OID; otherwise _interface
 * is set to null and IsValid turns false. ScanNetworks asks the driver to run a fresh scan through
 * WMI. GetWirelessDetails reads the driver's BSSID list and turns each entry into a
 * WirelessDetails record, filling in channel, 802.11n detection, rates, RSSI, SSID, privacy and
 * text labels.
 */
using System.Collections.Generic;
using System.Management;
using System.Net.NetworkInformation;
using RalnoVan.IoctlNdis;

namespace Inssider
{
    public class NdisWirelessInterface : WirelessInterface
    {
        public override bool IsValid
        {
            get { return !(_interface == null); } 
        }

        /// <summary>
        /// Returns the text of the first entry whose value matches, or null when the table has no
        /// entry for it.
        /// </summary>
        private string FindValueString(ValueString[] strings, int value)
        {
            for (int i = 0; i < strings.Length; i++)
            {
                if (strings[i].value.Equals(value))
                    return strings[i].text;
            }
            return null;
        }

        /// <summary>
        /// Asks the driver for its supported OIDs and reports true only if OID_802_11_BSSID_LIST is
        /// among them; a null OID list counts as unsupported.
        /// </summary>
        bool SupportsBssidList(NetworkInterface networkInterface)
        {
            bool bRet = false;
            uint[] oidList = _ndisWlan.QuerySupportedOids(networkInterface);
            if (oidList != null)
            {
                foreach (uint oid in oidList)
                {
                    if (NdisOid.OID_802_11_BSSID_LIST == oid)
                    {
                        bRet = true;
                        break;
                    }
                }
            }
            return bRet;
        }
        /// <summary>
        /// Each table maps a numeric NDIS enum value to display text for FindValueString; values
        /// that are absent come back as null.
        /// </summary>
        static readonly ValueString[] _authModeText = new[] {
            new ValueString((int)NdisWlan.Ndis802_11AuthMode.NDIS802_11AuthModeOpen,     "Open"),
            new ValueString((int)NdisWlan.Ndis802_11AuthMode.NDIS802_11AuthModeShared,   "Shared"),
            new ValueString((int)NdisWlan.Ndis802_11AuthMode.NDIS802_11AuthModeAutoSwitch,   "Auto Switch"),
            new ValueString((int)NdisWlan.Ndis802_11AuthMode.NDIS802_11AuthModeWPA,      "WPA"),
            new ValueString((int)NdisWlan.Ndis802_11AuthMode.NDIS802_11AuthModeWPAPSK,   "WPAPSK"),
            new ValueString((int)NdisWlan.Ndis802_11AuthMode.NDIS802_11AuthModeNone,     "None"),
        };

        static readonly ValueString[] _networkTypeText = new[] {
            new ValueString((int)NdisWlan.Ndis802_11NetworkType.NDIS802_11OFDM24,   "2.4-GHz OFDM"),
            new ValueString((int)NdisWlan.Ndis802_11NetworkType.NDIS802_11OFDM5,    "5-GHz OFDM"),
            new ValueString((int)NdisWlan.Ndis802_11NetworkType.NDIS802_11DS,       "DS (direct-sequence spread-spectrum)"),
        };
        static readonly ValueString[] _infrastructureText = new[] {
            new ValueString((int)NdisWlan.Ndis802_11NetworkInfrastructure.Ndis802_11Infrastructure,   "Access Point"),
            new ValueString((int)NdisWlan.Ndis802_11NetworkInfrastructure.Ndis802_11IBSS,     "Ad Hoc"),
            new ValueString((int)NdisWlan.Ndis802_11NetworkInfrastructure.Ndis802_11AutoUnknown,    "Auto or unknown"),
        };

        #region Constructor
        /// <summary>
        /// A null adapter returns early and leaves _ndisWlan null, so IsValid is false and the scan
        /// methods must not be called.
        /// </summary>
        public NdisWirelessInterface(NetworkInterface networkInterface)
        {
            _interface = networkInterface;
            if (_interface == null)
                return;

            _ndisWlan = new IoctlNdis();
            if (!SupportsBssidList(_interface))
                _interface = null;
        }
        #endregion

        private struct ValueString
        {
            internal int value;
            internal string text;
            internal ValueString(int val, string txt)
            {
                value = val; text = txt;
            }
        }
        #region WirelessInterface

        /// <summary>
        /// Creates and saves an MSNDis_80211_BssIdListScan instance whose InstanceName is the
        /// adapter description, which triggers the driver scan. Any exception is swallowed, so a
        /// failed scan simply leaves the previous BSSID list in place.
        /// </summary>
        public override void ScanNetworks()
        {
            try
            {
                ManagementClass mcWMI = new System.Management.ManagementClass("root\\WMI", "MSNDis_80211_BssIdListScan", null);
                ManagementObject mObj = mcWMI.CreateInstance();
                mObj["Active"] = true;
                mObj["InstanceName"] = _interface.Description;
                mObj["UnusedParameter"] = 1;
                mObj.Put();
            }
            catch
            {
            }
        }

        public override List<WirelessDetails> GetWirelessDetails()
        {
            List<WirelessDetails> wirelessDetails = new List<WirelessDetails>();

            NdisWlanBssidEx[] devices = _ndisWlan.QueryBssidList(_interface);
            if (devices != null)
            {
                foreach (NdisWlanBssidEx device in devices)
                {
                    NdisWlanBssidEx networkDevice = device;

                    WirelessDetails wirelessInfo = new WirelessDetails(networkDevice.MacAddress);

                    wirelessInfo.Channel = ConvertToChannel(networkDevice.Configuration.DSConfig);
                    // The element scan runs only when the reported IE length fits inside the IEs
                    // buffer and is larger than 28 bytes.
                    if (networkDevice.IELength <= networkDevice.IEs.Length && networkDevice.IELength > 28)
                    {
                        // The bound keeps index+29 below IELength, so every read stays in range;
                        // with IELength 60, index runs from 0 to 30.
                        for (int index = 0; index < networkDevice.IELength - 29; ++index)
                        {
                            // Element ID 45 is the 802.11n HT Capabilities element. The byte after
                            // it is the body length, so +2 gives a total size of 28 bytes.
                            if (networkDevice.IEs[index] == 45 //tag 2d
                                && networkDevice.IEs[(index + 1)] + 2 == 28) //tag length
                            {
                                // Offset 28 is exactly past the first element, so the HT Operation
                                // element (ID 61, 24 bytes in total) must follow it directly for
                                // the network to be marked as type N.
                                if (networkDevice.IEs[(index + 28)] == 61 //tag 3d
                                    && networkDevice.IEs[(index + 28 + 1)] + 2 == 24) //tag length
                                {
                                    wirelessInfo.isTypeN = true;
                                    if ((networkDevice.IEs[(index + 2)] & 0x2) != 0x0)  // if bit 1 set then station support 40MHz width
                                    {
                                        wirelessInfo.isChannelBonded = true;
                                    }
                                }
                                
                            }
                        }
                    }
                    // isTypeN must be settled by the loop above before this call, because it is
                    // passed into the rate conversion.
                    ConvertToMbs(networkDevice.SupportedRates, wirelessInfo.Rates, wirelessInfo.isTypeN);
                    wirelessInfo.Rssi = (int)networkDevice.Rssi;
                    // SignalQuality is always set to 0 here; only Rssi carries the measured level.
                    wirelessInfo.SignalQuality = 0;

                    // Only the first SsidLength bytes are decoded, as ASCII, so any byte above 127
                    // turns into '?'.
                    string ssidString = System.Text.Encoding.ASCII.GetString(networkDevice.Ssid,0,(int)networkDevice.SsidLength);
                    if (ssidString != null)
                    {
                        ssidString = ssidString.Trim();
                    }
                    wirelessInfo.Ssid = ssidString;

                    wirelessInfo.Privacy = _ndisWlan.GetPrivacyString(networkDevice);
                    // Both labels are null when the driver reports a value that is not in its
                    // table.
                    wirelessInfo.NetworkType = FindValueString(_networkTypeText, (int)networkDevice.NetworkTypeInUse);
                    wirelessInfo.InfrastructureMode = FindValueString(_infrastructureText, (int)networkDevice.InfrastructureMode);
                    wirelessDetails.Add(wirelessInfo);
                }
            }

            return wirelessDetails;
        }
        #endregion

        #region Fields - Private

        /// <summary>
        /// A null _interface is what marks this wrapper as invalid.
        /// </summary>
        NetworkInterface _interface = null;

        IoctlNdis _ndisWlan = null;

        #endregion
    }
}
