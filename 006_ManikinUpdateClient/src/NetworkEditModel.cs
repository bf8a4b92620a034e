/*
 * Holds the editable wireless and IP settings of one device and keeps them consistent as the user
 * changes them. Setters cascade: OpMode forces infrastructure networking and fixed addresses in
 * access-point mode. NetworkType narrows the authentication choices, AuthenType narrows the
 * encryption choices, and WirelessMode picks the band that selects the channel list, and each
 * falls back to the first allowed entry when the current value is no longer offered.
 * SetLegalChannels must supply the channel numbers before a wireless mode is chosen. LoadXml fills
 * the properties from one settings element in a fixed element order, Validate collects error
 * messages, and SaveXml rewrites that element inside the originally loaded XML.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.IO;
using System.Net;

namespace ManikinUpdateClient
{
    class NetworkEditModel : NotifyPropertyChangedBase
    {
        /// <summary>
        /// Each value is the OpModeType number cast to int, so a selected entry's value can be
        /// assigned straight to OpMode.
        /// </summary>
        public static readonly List<NameValue> OpModeList = new List<NameValue>()
        {
            new NameValue(Properties.Resources.StationMode, (int)OpModeType.StationMode), 
            new NameValue(Properties.Resources.AccessPoint, (int)OpModeType.AccessPointMode),
        };

        // The WirelessModeList for 2.4GHz and 5GHz devices.
        private static readonly List<NameValue> WirelessModeListFull = new List<NameValue>()
        {
            new NameValue("802.11 BG mixed", (int)WirelessModeType.PHY_11BG_MIXED), 
            new NameValue("802.11 B", (int)WirelessModeType.PHY_11B), 
            new NameValue("802.11 A", (int)WirelessModeType.PHY_11A), 
            new NameValue("802.11 ABG mixed", (int)WirelessModeType.PHY_11ABG_MIXED), 
            new NameValue("802.11 G", (int)WirelessModeType.PHY_11G), 
            new NameValue("802.11 ABGN mixed (both 2.4 and 5GHz bands) (= 2.4+5G in Ralink Wireless Utility)", (int)WirelessModeType.PHY_11ABGN_MIXED), 
            new NameValue("802.11 N (2.4GHz band)", (int)WirelessModeType.PHY_11N_2_4G), 
            new NameValue("802.11 GN mixed", (int)WirelessModeType.PHY_11GN_MIXED),
            new NameValue("802.11 AN mixed (5GHz band) (= 5G in Ralink Wireless Utility)", (int)WirelessModeType.PHY_11AN_MIXED),
            new NameValue("802.11 BGN mixed (2.4GHz band) (= 2.4G in Ralink Wireless Utility)", (int)WirelessModeType.PHY_11BGN_MIXED),
            new NameValue("802.11 AGN mixed", (int)WirelessModeType.PHY_11AGN_MIXED),
            new NameValue("802.11 N (5GHz band)", (int)WirelessModeType.PHY_11N_5G),
        };

        /// <summary>
        /// Offered when 5G options must be hidden; its only entry is the same BGN mixed value that
        /// the other short lists label "2.4G".
        /// </summary>
        private static readonly List<NameValue> WirelessModeList24GOnly = new List<NameValue>()
        {
            new NameValue("2.4G", (int)WirelessModeType.PHY_11BGN_MIXED),
        };

        /// <summary>
        /// Access-point mode offers a single band only: 5G or 2.4G, with no dual-band entry.
        /// </summary>
        private static readonly List<NameValue> WirelessModeListAPMode = new List<NameValue>()
        {
            new NameValue("5G", (int)WirelessModeType.PHY_11AN_MIXED),
            new NameValue("2.4G", (int)WirelessModeType.PHY_11BGN_MIXED),
        };

        /// <summary>
        /// Station mode adds the dual-band ABGN mixed entry to the two single-band choices.
        /// </summary>
        private static readonly List<NameValue> WirelessModeListStationMode = new List<NameValue>()
        {
            new NameValue("2.4+5G", (int)WirelessModeType.PHY_11ABGN_MIXED),
            new NameValue("5G", (int)WirelessModeType.PHY_11AN_MIXED),
            new NameValue("2.4G", (int)WirelessModeType.PHY_11BGN_MIXED),
        };

        /// <summary>
        /// These numbers are the values held in AuthenType. Validate treats every code above 1 as a
        /// WPA variant, and EncryptionList keys its choices on the same numbers.
        /// </summary>
        private static readonly List<NameValue> authenTypeListInfrastructure = new List<NameValue>()
        {
            new NameValue("Open", 0), new NameValue("Shared", 1), new NameValue("WPA-PSK", 4), new NameValue("WPA2-PSK", 7), new NameValue("WPA-PSK/WPA2-PSK", 9) 
        };

        /// <summary>
        /// Ad hoc networks get only Open and Shared; the NetworkType setter moves AuthenType to
        /// Open when the current code is not in this list.
        /// </summary>
        private static readonly List<NameValue> authenTypeListAdhoc = new List<NameValue>()
        {
            new NameValue("Open", 0), new NameValue("Shared", 1) 
        };

        /// <summary>
        /// None is value 1, which is what Validate tests with Encryption != 1; every other
        /// encryption code is treated as needing a key.
        /// </summary>
        private static readonly NameValue encNone = new NameValue("None", 1);
        private static readonly NameValue encWep = new NameValue("WEP", 0);
        private static readonly NameValue encAes = new NameValue("AES", 6);
        private static readonly NameValue encTkip = new NameValue("TKIP", 4);
        private static readonly NameValue encBoth = new NameValue("BOTH", 8);

        public enum OpModeType
        {
            StationMode = 0,
            AccessPointMode = 1
        };
        public enum NetworkTypeType
        {
            Adhoc = 0,
            Infrastructure = 1
        };
        /// <summary>
        /// Derived only from WirelessMode by the Band property; it chooses both the channel list
        /// and the channel text shown.
        /// </summary>
        public enum BandType
        {
            BAND_5G = 0,
            BAND_24G = 1,
            BAND_BOTH = 2
        };

        // https://msdn.microsoft.com/en-us/library/ff795782.aspx
        public enum WirelessModeType
        {
            PHY_11BG_MIXED = 0, // 2.4GHz.
            PHY_11B = 1,  // 2.4GHz.
            PHY_11A = 2,  // 5GHz.
            PHY_11ABG_MIXED = 3,  // 2.4 and 5GHz.
            PHY_11G = 4, // 2.4GHz.
            PHY_11ABGN_MIXED  = 5, // 2.4 and 5GHz.
            PHY_11N_2_4G = 6,  // 2.4GHz.
            PHY_11GN_MIXED = 7, // 2.4GHz.
            PHY_11AN_MIXED = 8,  // 5GHz.
            PHY_11BGN_MIXED = 9, // 2.4GHz.
            PHY_11AGN_MIXED = 10, // 5GHz
            PHY_11N_5G = 11 // 5GHz.
        };

        // The following are used as names for settings found in the file inetcfg.txt, but also in the NetworkEditPage.xaml.
        private const string SettingsNameElement  = "RalinkAPSettings";
        /// <summary>
        /// Element holding the computer name, read by LoadXml and overwritten by SaveXml alongside
        /// the settings element.
        /// </summary>
        private const string ComputerNameElement  = "ComputerName";

        private string originalComputerName;
        private string computerName;
        private string ipAddress;
        private bool dhcpEnabled;
        private bool autoNameServerEnabled;
        private string nameServer;
        private string defaultGateway;
        private string subnetMask;

        private string deviceDescription = "";

        /// <summary>
        /// -1 marks an int setting as not yet loaded; no choice list contains -1, so the first
        /// assignments during loading trigger the setters' fallback to a list's first entry.
        /// </summary>
        private int countryRegion = -1;
        private int countryRegionABand = -1;
        private int wirelessMode = -1;
        private int channel = -1;
        private string ssid;
        private bool hideSSID;
        private bool radio;
        private int networkType = -1;
        private int opMode = -1;
        private int authenType = -1;
        private int encryption = -1;
        private string securityKey;

        /// <summary>
        /// Empty until SetLegalChannels runs; ChannelList hands out these same list instances
        /// rather than copies.
        /// </summary>
        private List<NameValue> legalChannels24G = new List<NameValue>();
        private List<NameValue> legalChannels5G = new List<NameValue>();
        private List<NameValue> legalChannelsBoth = new List<NameValue>();

        /// <summary>
        /// Set only when LoadXml meets the settings element; SaveXml uses it as the template it
        /// rewrites.
        /// </summary>
        private string originalXml = null;

        /// <summary>
        /// Reads the fixed access-point addresses from the application settings; a missing or empty
        /// setting falls back to the default shown, so gateway and name server default to empty.
        /// </summary>
        public NetworkEditModel()
        {
            ConfigIPAddress = GetAppSetting("ManikinAccessPointIPAddress", "192.168.170.1");
            ConfigSubnetMask = GetAppSetting("ManikinAccessPointSubnetMask", "255.255.255.0");
            ConfigDefaultGateway = GetAppSetting("ManikinAccessPointDefaultGateway", "");
            ConfigNameServer = GetAppSetting("ManikinAccessPointNameServer", "");
        }

        /// <summary>
        /// Returns defaultValue both when the key is absent and when its value is empty, so a blank
        /// entry in the configuration cannot clear a default.
        /// </summary>
        private static string GetAppSetting(string name, string defaultValue)
        {
            string value = System.Configuration.ConfigurationManager.AppSettings.Get(name);
            if (!String.IsNullOrEmpty(value)) {
                return value;
            }
            else {
                return defaultValue;
            }
        }

        // The parameter errors will contain all validation errors as strings.
        public bool Validate(out List<string> errors)
        {
            errors = new List<string>();

            // Computer names must be 1 to 260 characters of ASCII letters, digits or hyphens;
            // IsWellFormedName also rejects null, so the length check never sees null.
            if (!IsWellFormedName(ComputerName) || ComputerName.Length > 260)
                errors.Add(Properties.Resources.ComputerNameValidationError);

            // Same character rule for the network name, with a 32-character maximum.
            if (!IsWellFormedName(SSID) || SSID.Length > 32)
            {
                errors.Add(Properties.Resources.SSIDValidationError);
            }

            // Codes 4, 7 and 9 all land here: a WPA pre-shared key must be 8 to 63 characters
            // long.
            if (AuthenType > 1) // WPA-PSK
            {
                if (SecurityKey.Length < 8 || SecurityKey.Length > 63) {
                    errors.Add(Properties.Resources.WPAPSKValidationError);
                }
            }
            else if (AuthenType == 0 || AuthenType == 1) // Open or Shared
            {
                // Open or Shared with WEP: the key must be 5 or 13 characters, for example "abcde"
                // passes and "abcdef" fails.
                if (Encryption != 1)  // Not none
                {
                    if (SecurityKey.Length != 5 && SecurityKey.Length != 13)
                        errors.Add(Properties.Resources.WEPValidationError);
                }
                else 
                {
                    // Open with no encryption must carry no key at all.
                    if (SecurityKey.Length != 0)
                        errors.Add(Properties.Resources.OpenNoneValidationError);
                }
            }

            // Runs before the address checks so that, in access-point mode, the configured fixed
            // addresses are what gets validated; this call also overwrites the model's IP
            // properties as a side effect.
            EnsureCorrectIPConfiguration();

            // These four checks accept a blank value, because IsValidIPAddress passes null and
            // empty strings; they only flag text that does not parse.
            if (!IsValidIPAddress(IPAddress))
            {
                errors.Add(Properties.Resources.UnableToParseIPAddress + " IP address");
            }
            if (!IsValidIPAddress(DefaultGateway))
            {
                errors.Add(Properties.Resources.UnableToParseIPAddress + " Gateway");
            }
            if (!IsValidIPAddress(NameServer))
            {
                errors.Add(Properties.Resources.UnableToParseIPAddress + " Domain name server (DNS)");
            }
            if (!IsValidIPAddress(SubnetMask))
            {
                errors.Add(Properties.Resources.UnableToParseIPAddress + " Subnet mask");
            }
            // With DHCP off, an address and a subnet mask become mandatory, so a blank that passed
            // above is reported here.
            if (!DHCPEnabled)
            {
                IPAddress dummy;
                if (!System.Net.IPAddress.TryParse(IPAddress, out dummy))
                {
                    errors.Add(Properties.Resources.IPAddressEmpty);
                }
                else
                {
                    IPAddress subnetMask;
                    if (!System.Net.IPAddress.TryParse(SubnetMask, out subnetMask))
                    {
                        errors.Add(Properties.Resources.SubnetMaskEmpty);
                    }
                    else
                    {
                        // The pair is classified by IPConfigurationCheck; each problem result adds
                        // its own message, and any result not listed in the switch adds nothing.
                        IPConfigurationCheck.IPSubnetValidity subNetValidity = IPConfigurationCheck.IsIPSubnetValid(dummy, subnetMask);
                        switch (subNetValidity)
                        {
                            case IPConfigurationCheck.IPSubnetValidity.HostAddressPortionIsOne:
                                errors.Add(Properties.Resources.HostAddressPortionIsOne);
                                break;
                            case IPConfigurationCheck.IPSubnetValidity.HostAddressPortionIsZero:
                                errors.Add(Properties.Resources.HostAddressPortionIsZero);
                                break;
                            case IPConfigurationCheck.IPSubnetValidity.IPFirstByteNotBetween1And223:
                                errors.Add(Properties.Resources.IPFirstByteNotBetween1And223);
                                break;
                            case IPConfigurationCheck.IPSubnetValidity.NonContiguousSubnetMask:
                                errors.Add(Properties.Resources.NonContiguousSubnetMask);
                                break;
                            case IPConfigurationCheck.IPSubnetValidity.SubNetFirstByteLessThan240:
                                errors.Add(Properties.Resources.SubNetFirstByteLessThan240);
                                break;
                        }
                    }
                }
            }

            // Success means no message was added at any step; the caller gets the full list either
            // way.
            return errors.Count == 0;
        }

        /// <summary>
        /// Blank input counts as valid so optional fields pass; only non-empty text that
        /// IPAddress.TryParse rejects returns false.
        /// </summary>
        bool IsValidIPAddress(string ip)
        {
            IPAddress dummy;
            if (ip != null && ip != "" && !System.Net.IPAddress.TryParse(ip, out dummy))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Accepts only ASCII letters, ASCII-range digit checks via Char.IsDigit, and '-'; spaces,
        /// underscores and dots fail, and null or empty fails before the loop.
        /// </summary>
        static bool IsWellFormedName(string name)
        {
            if (name == null || name.Length < 1)
                return false;

            foreach (char c in name)
            {
                if ((c < 'a' || c > 'z') && (c < 'A' || c > 'Z') && !Char.IsDigit(c) && (c != '-'))
                    return false;
            }
            return true;
        }

        public string ComputerName
        {
            get { return computerName; }
            set
            {
                computerName = value;
                RaisePropertyChanged(() => ComputerName);
            }
        }

        public string IPAddress
        {
            get { return ipAddress; }
            set
            {
                ipAddress = value;
                RaisePropertyChanged(() => IPAddress);
            }
        }

        public bool DHCPEnabled
        {
            get { return dhcpEnabled; }
            set
            {
                dhcpEnabled = value;
                RaisePropertyChanged(() => DHCPEnabled);
            }
        }

        public bool AutoNameServerEnabled
        {
            get { return autoNameServerEnabled; }
            set
            {
                autoNameServerEnabled = value;
                RaisePropertyChanged(() => AutoNameServerEnabled);
            }
        }

        public string NameServer
        {
            get { return nameServer; }
            set
            {
                nameServer = value;
                RaisePropertyChanged(() => NameServer);
            }
        }

        public string DefaultGateway
        {
            get { return defaultGateway; }
            set
            {
                defaultGateway = value;
                RaisePropertyChanged(() => DefaultGateway);
            }
        }

        public string SubnetMask
        {
            get { return subnetMask; }
            set
            {
                subnetMask = value;
                RaisePropertyChanged(() => SubnetMask);
            }
        }

        public string DeviceDescription
        {
            get { return deviceDescription; }
            set
            {
                deviceDescription = value;
                RaisePropertyChanged(() => DeviceDescription);
            }
        }

        /// <summary>
        /// Wraps each channel number in a NameValue through its single-argument constructor,
        /// keeping the array order; a null array would fail in the foreach.
        /// </summary>
        static List<NameValue> GetChannelListFromIntList(uint[] list)
        {
            List<NameValue> namedList = new List<NameValue>();

            foreach (uint arrayChannel in list)
            {
                namedList.Add(new NameValue((int) arrayChannel));
            }

            return namedList;
        }

        public int CountryRegion
        {
            get { return countryRegion; }
            set
            {
                countryRegion = value;
                RaisePropertyChanged(() => CountryRegion);
            }
        }

        public int CountryRegionABand
        {
            get { return countryRegionABand; }
            set
            {
                countryRegionABand = value;
                RaisePropertyChanged(() => CountryRegionABand);
            }
        }

        /// <summary>
        /// Text depends only on Band, so it must be re-raised whenever WirelessMode changes, as the
        /// WirelessMode setter does.
        /// </summary>
        public string CountryRegionText
        {
            get
            {
                BandType band = Band;

                if (band == BandType.BAND_24G)
                {
                    return "1-11";
                }
                else if (band == BandType.BAND_5G || band == BandType.BAND_BOTH)
                {
                    return "36,40,44,48-116,136-165";
                }
                else
                {
                    return Properties.Resources.UnknownWirelessMode;
                }
            }
        }

        /// <summary>
        /// Changing the mode can change the band and therefore the channel list.
        /// </summary>
        public int WirelessMode
        {
            get { return wirelessMode; }
            set
            {
                wirelessMode = value;
                RaisePropertyChanged(() => WirelessMode);
                
                // ChannelList and CountryRegionText are computed from WirelessMode, so bindings
                // must be told to re-read them.
                RaisePropertyChanged(() => ChannelList);
                RaisePropertyChanged(() => CountryRegionText);
                // Keeps Channel inside the new band: for example, moving from 5G with channel 36
                // to 2.4G with channels 1, 6 and 11 sets Channel to 1. This needs a non-empty list
                // for the new band, so SetLegalChannels must run before a mode is set.
                if (!ChannelList.Exists(x => (int)x.Value == Channel))
                    Channel = (int)ChannelList[0].Value;
                else
                    RaisePropertyChanged(() => Channel);
            }
        }

        /// <summary>
        /// Any description that does not contain the literal text below counts as 5G-capable,
        /// including an empty description.
        /// </summary>
        public bool Is5GAdapter
        {
            get { return DeviceDescription.Contains("Gigabyte") == false;  }
        }

        public int Channel
        {
            get { return channel; }
            set
            {
                channel = value;
                RaisePropertyChanged(() => Channel);
            }
        }

        /// <summary>
        /// Replaces the 2.4G and 5G lists with new instances but refills the combined list in
        /// place, 2.4G first; for example {1,6,11} and {36,40} give 1,6,11,36,40.
        /// </summary>
        public void SetLegalChannels(UInt32[] band24G, UInt32[] band5G)
        {
            legalChannels24G = GetChannelListFromIntList(band24G);
            legalChannels5G = GetChannelListFromIntList(band5G);
            legalChannelsBoth.Clear();
            legalChannelsBoth.AddRange(legalChannels24G);
            legalChannelsBoth.AddRange(legalChannels5G);

            // The channel list shown for the current band may have changed, even though Channel
            // itself is not rechecked here.
            RaisePropertyChanged(() => ChannelList);
        }

        /// <summary>
        /// Band maps every wireless mode to one of three cases, so one of the legal lists is
        /// returned; the empty list is a fallback.
        /// </summary>
        public List<NameValue> ChannelList
        {
            get
            {
                BandType band = Band;

                if (band == BandType.BAND_24G)
                {
                    return legalChannels24G;
                }
                else if (band == BandType.BAND_5G)
                {
                    return legalChannels5G;
                }
                else if (band == BandType.BAND_BOTH)
                {
                    return legalChannelsBoth;
                }
                return new List<NameValue>();
            }
        }

        /// <summary>
        /// Changing between ad hoc and infrastructure changes the authentication choices.
        /// </summary>
        public int NetworkType
        {
            get { return networkType; }
            set
            {
                networkType = value;
                RaisePropertyChanged(() => NetworkType);

                RaisePropertyChanged(() => AuthenTypeList);
                // For example, switching to ad hoc while AuthenType is 7 sets it to 0 (Open),
                // whose setter in turn narrows Encryption.
                if (!AuthenTypeList.Exists(x => AuthenType == (int)x.Value))
                    AuthenType = (int)AuthenTypeList[0].Value;
                else
                    RaisePropertyChanged(() => AuthenType);
            }
        }

        /// <summary>
        /// Fixed access-point addresses from the constructor; the IP address and mask are readable
        /// from outside, while gateway and name server stay private.
        /// </summary>
        public string ConfigIPAddress { get; private set; }
        public string ConfigSubnetMask { get; private set; }
        string ConfigDefaultGateway { get; set; }
        string ConfigNameServer { get; set; }

        /// <summary>
        /// Only in access-point mode: turns DHCP off and copies the configured fixed addresses over
        /// the model's values. Each setter runs only on a real difference, so no change
        /// notification fires when values already match.
        /// </summary>
        void EnsureCorrectIPConfiguration()
        {
            if (opMode == (int)OpModeType.AccessPointMode)
            {
                if (DHCPEnabled)
                    DHCPEnabled = false;
                if (IPAddress != ConfigIPAddress)
                    IPAddress = ConfigIPAddress;
                if (SubnetMask != ConfigSubnetMask)
                    SubnetMask = ConfigSubnetMask;
                if (DefaultGateway != ConfigDefaultGateway)
                    DefaultGateway = ConfigDefaultGateway;
                if (NameServer != ConfigNameServer)
                    NameServer = ConfigNameServer;
            }
        }

        /// <summary>
        /// The order matters: the network type is forced before the addresses so its setter also
        /// settles AuthenType and Encryption.
        /// </summary>
        public int OpMode
        {
            get { return opMode; }
            set
            {
                opMode = value;
                RaisePropertyChanged(() => OpMode);


                // Access-point mode cannot be ad hoc, so the network type is forced to
                // infrastructure.
                if (opMode == (int)OpModeType.AccessPointMode && NetworkType != (int)NetworkTypeType.Infrastructure)
                {
                    NetworkType = (int)NetworkTypeType.Infrastructure;
                }
                // Applies the fixed access-point addresses at once, so the page shows them as soon
                // as access-point mode is chosen.
                EnsureCorrectIPConfiguration();
            }
        }

        public List<NameValue> WirelessModeList
        {
            get
            {
                List<NameValue> availableWirelessMode;

                // Only 2.4G is offered for adapters that are not 5G-capable and for ad hoc station
                // networks.
                if (Is5GAdapter == false || (OpMode == (int)OpModeType.StationMode && NetworkType == (int)NetworkTypeType.Adhoc))
                {
                    availableWirelessMode = new List<NameValue>(WirelessModeList24GOnly); // Hide all 5G options.
                }
                else if (OpMode == (int)OpModeType.StationMode)
                {
                    availableWirelessMode = new List<NameValue>(WirelessModeListStationMode);
                }
                else
                {
                    availableWirelessMode = new List<NameValue>(WirelessModeListAPMode);
                }
                
                // Add other types that the tool knows nothing about.
                bool foundKnownType = false;
                // Each call builds a new list from a copy, so the static lists are never changed
                // by the append below.
                foreach (NameValue nameValue in availableWirelessMode)
                {
                    if ((int)nameValue.Value == WirelessMode)
                    {
                        foundKnownType = true;
                        break;
                    }
                }
                // Keeps an unlisted current mode selectable: for example, WirelessMode 4 in
                // station mode is not offered, so "802.11 G" is appended. A value found in no
                // list, such as -1, adds nothing.
                if (foundKnownType == false)
                {
                    foreach (NameValue wirelessMode in WirelessModeListFull)
                    {
                        if ((int) wirelessMode.Value == WirelessMode)
                        {
                            availableWirelessMode.Add(wirelessMode);
                        }
                    }
                }

                return availableWirelessMode;
            }
        }

        /// <summary>
        /// Groups the wireless modes by band; every mode not listed, including -1 and unknown
        /// numbers, counts as 2.4G.
        /// </summary>
        BandType Band
        {
            get
            {
                switch ((WirelessModeType) WirelessMode)
                {
                    case WirelessModeType.PHY_11A:
                    case WirelessModeType.PHY_11AN_MIXED:
                    case WirelessModeType.PHY_11N_5G:
                        return BandType.BAND_5G;

                    case WirelessModeType.PHY_11ABG_MIXED:
                    case WirelessModeType.PHY_11AGN_MIXED:
                    case WirelessModeType.PHY_11ABGN_MIXED:
                        return BandType.BAND_BOTH;

                    default:
                        return BandType.BAND_24G;
                }                
            }
        }

        public string SSID
        {
            get { return ssid; }
            set
            {
                ssid = value;
                RaisePropertyChanged(() => SSID);
            }
        }

        public bool HideSSID
        {
            get { return hideSSID; }
            set
            {
                hideSSID = value;
                RaisePropertyChanged(() => HideSSID);
            }
        }

        public bool Radio
        {
            get { return radio; }
            set
            {
                radio = value;
                RaisePropertyChanged(() => Radio);
            }
        }

        /// <summary>
        /// Changing the authentication narrows the allowed encryption choices.
        /// </summary>
        public int AuthenType
        {
            get { return authenType; }
            set
            {
                authenType = value;
                RaisePropertyChanged(() => AuthenType);

                RaisePropertyChanged(() => EncryptionList);
                // Falls back to the first allowed entry, for example from WPA2-PSK with BOTH (8)
                // to WPA-PSK gives TKIP (4). Unlike the other cascading setters, no Encryption
                // change is raised when the value is kept.
                if (!EncryptionList.Exists(x => (int)x.Value == Encryption))
                    Encryption = (int)EncryptionList[0].Value;
            }
        }

        /// <summary>
        /// Returns the shared static lists themselves, so callers must not modify them.
        /// </summary>
        public List<NameValue> AuthenTypeList
        {
            get
            {
                if (NetworkType == (int)NetworkTypeType.Adhoc)
                    return authenTypeListAdhoc;
                else
                    return authenTypeListInfrastructure;
            }
        }

        public int Encryption
        {
            get { return encryption; }
            set
            {
                encryption = value;
                RaisePropertyChanged(() => Encryption);
            }
        }

        /// <summary>
        /// The first entry of each list is the default that the AuthenType setter picks, so list
        /// order decides the fallback; for example, Open defaults to None and WPA2-PSK to TKIP.
        /// </summary>
        public List<NameValue> EncryptionList
        {
            get
            {
                if (AuthenType == 0) // Open
                {
                    return new List<NameValue>()
                        {
                            encNone, encWep
                        };
                }
                if (AuthenType == 1) // Shared
                {
                    return new List<NameValue>()
                    {
                        encWep
                    };
                }
                if (AuthenType == 4) // WPA-PSK
                {
                    return new List<NameValue>()
                    {
                        encTkip, encAes
                    };
                }
                if (AuthenType == 7) // WPA2-PSK
                {
                    return new List<NameValue>()
                    {
                        encTkip, encAes, encBoth
                    };
                }
                if (AuthenType == 9) // WPA-PSK/WPA2-PSK
                {
                    return new List<NameValue>()
                    {
                        encTkip, encAes
                    };
                }
                else
                {
                    // Should not get to this point.
                    return new List<NameValue>()
                        {
                            encNone, encWep, encAes, encTkip, encBoth
                        };
                }
            }
        }

        public string SecurityKey
        {
            get { return securityKey; }
            set
            {
                securityKey = value;
                RaisePropertyChanged(() => SecurityKey);
            }
        }

        /// <summary>
        /// Scans the whole document for the two elements; the settings element's children are read
        /// in the fixed order of ReadFromXml.
        /// </summary>
        public bool LoadXml(string xml)
        {
            bool alreadyFoundInetcfgSettings = false;
            bool alreadyFoundComputerName = false;
            using (XmlReader xr = XmlReader.Create(new StringReader(xml)))
            {
                while (xr.Read())
                {
                    if (xr.NodeType == XmlNodeType.Element)
                    {
                        if (xr.Name == SettingsNameElement)
                        {
                            // Consumes the opening tag so the reader sits on the first child
                            // element, which ReadFromXml expects to be NetworkType.
                            xr.ReadStartElement(SettingsNameElement);           
                            ReadFromXml(xr);
                            originalXml = xml;
                            alreadyFoundInetcfgSettings = true;
                        }
                        else if (xr.Name == ComputerNameElement)
                        {
                            // Keeps a copy of the loaded computer name alongside the editable
                            // ComputerName.
                            ComputerName = xr.ReadElementString(ComputerNameElement).ToString();
                            originalComputerName = ComputerName;
                            alreadyFoundComputerName = true;
                        }
                    }
                }
            }
            if (alreadyFoundInetcfgSettings)
                return alreadyFoundComputerName;
            else
                return false;
        }

        /// <summary>
        /// Rebuilds the document from the loaded XML so elements outside the two edited ones are
        /// carried over as they were.
        /// </summary>
        public string SaveXml()
        {
            if (originalXml == null)
                return "Original XML was null";
            XmlDocument xmlDoc = new XmlDocument();
            // Keeps the original spacing and line breaks of the untouched parts of the document.
            xmlDoc.PreserveWhitespace = true;
            xmlDoc.LoadXml(originalXml);
            XmlNodeList RalinkAp = xmlDoc.GetElementsByTagName(SettingsNameElement);
            
            XmlNode node = RalinkAp.Item(0);
            // RemoveAll drops the element's old children and attributes; only the first matching
            // element is rewritten.
            node.RemoveAll();

            StringWriter sw = new StringWriter();
            XmlWriterSettings settings = new XmlWriterSettings(); 
            settings.OmitXmlDeclaration = true;
            settings.Indent = true;
            settings.NewLineOnAttributes = true;
            // Writes a complete settings element to a string, which is then parsed back into a
            // node of this same document.
            using (var xw = XmlWriter.Create(sw, settings))
            {
                xw.WriteStartElement(SettingsNameElement);
                WriteToXml(xw);
                xw.WriteEndElement();
            }
            sw.Close();
            string newSource = sw.ToString();
            XmlReader reader = XmlReader.Create(new StringReader(newSource));
            XmlNode newNode = xmlDoc.ReadNode(reader);
            // Only the rebuilt children are copied in, so the existing element stays in its place
            // in the tree.
            node.InnerXml = newNode.InnerXml;

            XmlNodeList ComputerNamed = xmlDoc.GetElementsByTagName(ComputerNameElement);
            XmlNode newNode2 = ComputerNamed.Item(0);
            // The computer name is written as plain text into the first matching element.
            newNode2.InnerText = ComputerName;
            return xmlDoc.InnerXml;
        }

        /// <summary>
        /// Element order must match ReadFromXml exactly, because reading goes strictly in sequence.
        /// Bools are written as "1" or "0", which the reader turns back into true only for 1.
        /// </summary>
        private void WriteToXml(XmlWriter xw)
        {
            xw.WriteElementString("NetworkType", NetworkType.ToString());           // int
            xw.WriteElementString("ActiveDevice", DeviceDescription);        // string
            xw.WriteElementString("CountryRegion", CountryRegion.ToString()); // int
            xw.WriteElementString("CountryRegionABand", CountryRegionABand.ToString()); // int
            xw.WriteElementString("OpMode", OpMode.ToString());                // int
            xw.WriteElementString("WirelessMode", WirelessMode.ToString());                 // int
            xw.WriteElementString("Channel", Channel.ToString());             // int
            xw.WriteElementString("SSID", SSID);                    // string
            xw.WriteElementString("HideSSID", HideSSID ? "1" : "0");               // bool
            xw.WriteElementString("Radio", (Radio == true) ? "1" : "0");  
                        
            xw.WriteElementString("AuthenType", AuthenType.ToString());            // int
            xw.WriteElementString("Encryption", Encryption.ToString());             // int

            xw.WriteElementString("SecurityKey", SecurityKey.ToString());           // string

            xw.WriteElementString("IPAddress", IPAddress);               // IPAddress                        
            xw.WriteElementString("DHCPEnabled", DHCPEnabled ? "1" : "0");              // bool
            xw.WriteElementString("SubnetMask", SubnetMask);              // IPAddress
            xw.WriteElementString("DefaultGateway", DefaultGateway);           // IPAddress
            xw.WriteElementString("NameServer", NameServer);              // IPAddress
        }

        /// <summary>
        /// ReadElementString requires the current node to be an element with this name and moves
        /// the reader past it; text that is not an integer, or is empty, yields defval instead.
        /// </summary>
        private int ReadElement(XmlReader xr, string name, int defval)
        {
            int retval;
            string str = xr.ReadElementString(name);
            if (!Int32.TryParse(str, out retval))
                retval = defval;
            return retval;
        }

        /// <summary>
        /// An empty element yields defval, which for every string setting here is the empty string.
        /// </summary>
        private string ReadElement(XmlReader xr, string name, string defval)
        {
            string str = xr.ReadElementString(name);
            if (str == null || str.Length == 0)
                return defval;
            return str;
        }

        /// <summary>
        /// The order of reads matters twice: it must follow the element order in the file, and
        /// setters that coerce dependent values run before those values are read back.
        /// </summary>
        private void ReadFromXml(XmlReader xr)
        {
            // Reading NetworkType first, while AuthenType is still -1, sets AuthenType to Open and
            // Encryption to None; the file values read later replace them.
            NetworkType = ReadElement(xr, "NetworkType", (int)NetworkTypeType.Adhoc);
            DeviceDescription = ReadElement(xr, "ActiveDevice", "");
            CountryRegion = ReadElement(xr, "CountryRegion", 0);
            CountryRegionABand = ReadElement(xr, "CountryRegionABand", 0);
            // In access-point mode this already applies the fixed addresses, but the IP values
            // read below overwrite them; Validate reapplies them before checking.
            OpMode = ReadElement(xr, "OpMode", 0);            
            
            // The WirelessMode setter may move Channel to the band's first legal channel; the
            // file's channel read next replaces it without being checked against the list.
            WirelessMode = ReadElement(xr, "WirelessMode", 0);
            Channel = ReadElement(xr, "Channel", 0);
            SSID = ReadElement(xr, "SSID", "");
            HideSSID = (ReadElement(xr, "HideSSID", 0) == 1);
            Radio = (ReadElement(xr, "Radio", 0) == 1);
            
            // Encryption is read after AuthenType so the file value wins over any fallback that
            // the AuthenType setter picked.
            AuthenType = ReadElement(xr, "AuthenType", 0);
            Encryption = ReadElement(xr, "Encryption", 0);

            SecurityKey = ReadElement(xr, "SecurityKey", "");

            IPAddress = ReadElement(xr, "IPAddress", "");
            DHCPEnabled = ReadElement(xr, "DHCPEnabled", 0) == 1;
            SubnetMask = ReadElement(xr, "SubnetMask", "");
            DefaultGateway = ReadElement(xr, "DefaultGateway", "");
            NameServer = ReadElement(xr, "NameServer", "");
        }
    }
}
