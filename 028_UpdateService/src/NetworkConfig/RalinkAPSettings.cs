/*
 * Reads, edits and writes the settings of a wireless adapter whose driver keeps them in the
 * Windows registry, and moves them to and from XML. Every registry read and write starts by
 * locating the adapter key: the network adapter device class is scanned for an entry that has an
 * SSID value and belongs to a network interface present on this machine. ReadSettingsFromRegistry
 * or ReadSettingsFromXML fill the string fields, and ExportCompleteProfile or
 * WriteSettingsToRegistry then consume them, so one of the loaders must run first. In station mode
 * the values also pass through a DEFAULT profile subkey. A write that changes the IP settings sets
 * a flag, and RestartRalinkUI later uses it to restart the adapter driver.
 */
using System;
using System.Net.NetworkInformation;
using System.Diagnostics;
using System.Text;
using System.Xml;
using System.IO;
using Microsoft.Win32;
using System.Threading;
using System.Runtime.InteropServices;
using System.Collections.Generic;

using IWshRuntimeLibrary;
using System.Globalization;

namespace NetworkConfig
{
    class RalinkAPSettings
    {
        /// <summary>
        /// Relative to the adapter key returned by FindRegistryKeyWithAPSettings, not to a registry
        /// hive root.
        /// </summary>
        private const string DefaultProfileRegistryPath = @"Profile\Station\DEFAULT";

        /// <summary>
        /// The settings are all kept as the strings read from the registry or XML. Numeric values
        /// are formatted with ToString on load and trimmed on save, so a missing registry value
        /// loads as "0".
        /// </summary>
        private string NetworkType;
        private string DeviceDescription;
        private string CountryRegion;
        private string CountryRegionABand;
        private string OpMode;
        private string WirelessMode;
        private string Channel;
        private string SSID;
        private string HideSSID;
        private string Radio;
        private string AuthenType;

        /// <summary>
        /// SecurityKey holds the plain key after decryption. The encrypted forms live only in the
        /// registry.
        /// </summary>
        private string Encryption;
        private string SecurityKey;

        /// <summary>
        /// These IP fields come from SystemInformation.GetIPConfiguration rather than from the
        /// adapter key. DHCPEnabled is "1" or "0".
        /// </summary>
        private string IPAddress;
        private string DHCPEnabled;
        private string SubnetMask;
        private string DefaultGateway;
        private string NameServer;
        /// <summary>
        /// NetCfgInstanceId of the adapter found most recently. It is kept so that
        /// SaveSettingsToRegKey can still apply IP settings when the key it writes lacks that
        /// value.
        /// </summary>
        private string adapterId;
        /// <summary>
        /// Set by SaveSettingsToRegKey when it applies new IP settings, then consumed and cleared
        /// by RestartRalinkUI, which restarts the adapter driver.
        /// </summary>
        private bool restartNext;

        /// <summary>
        /// A single wrapper serves every Encrypt and Decrypt call on this instance.
        /// </summary>
        private RaEncryptWrapper raEncryptWrapper;

        public RalinkAPSettings()
        {
            raEncryptWrapper = new RaEncryptWrapper(); 
        }

        public string GetDeviceDescription()
        {
            return DeviceDescription;
        }

        /// <summary>
        /// Reads only the Channel value straight from the registry, not from the cached field. If
        /// no adapter key is found, or the value does not parse as an unsigned number, the result
        /// is 0. For example "11" gives 11, and a missing value becomes "0" and so gives 0.
        /// </summary>
        public uint GetChannel()
        {
            Dictionary<string, string> map = ReadSubsetFromRegistry(new string[] { "Channel" });
            uint result;
            try
            {
                string value;
                if (map.TryGetValue("Channel", out value))
                {
                    result = uint.Parse(value);
                }
                else
                {
                    result = 0U;
                }
            }
            catch (Exception)
            {
                result = 0U;
            }
            return result;
        }

        /// <summary>
        /// Changes only the cached field. Nothing reaches the registry until
        /// WriteSettingsToRegistry is called.
        /// </summary>
        public void SetChannel(uint newChannel)
        {
            this.Channel = newChannel.ToString();
        }

        /// <summary>
        /// Element names and order must stay in step with ReadSettingsFromXML, which reads the same
        /// elements in this exact sequence. The driver description is written under the name
        /// ActiveDevice.
        /// </summary>
        public void ExportCompleteProfile(XmlWriter xw)
        {
            xw.WriteStartElement("RalinkAPSettings");
            xw.WriteElementString("NetworkType", NetworkType);
            xw.WriteElementString("ActiveDevice", DeviceDescription);
            xw.WriteElementString("CountryRegion", CountryRegion);
            xw.WriteElementString("CountryRegionABand", CountryRegionABand);
            xw.WriteElementString("OpMode", OpMode);
            xw.WriteElementString("WirelessMode", WirelessMode);
            xw.WriteElementString("Channel", Channel);
            xw.WriteElementString("SSID", SSID);
            xw.WriteElementString("HideSSID", HideSSID);
            xw.WriteElementString("Radio", Radio);
            xw.WriteElementString("AuthenType", AuthenType);
            xw.WriteElementString("Encryption", Encryption);
            xw.WriteElementString("SecurityKey", SecurityKey);
            xw.WriteElementString("IPAddress", IPAddress);
            xw.WriteElementString("DHCPEnabled", DHCPEnabled);
            xw.WriteElementString("SubnetMask", SubnetMask);
            xw.WriteElementString("DefaultGateway", DefaultGateway);
            xw.WriteElementString("NameServer", NameServer);
            xw.WriteEndElement();
        }

        /// <summary>
        /// Returns null when no adapter key matches. The key is closed before returning, because
        /// FindRegistryKeyWithAPSettings hands ownership to the caller.
        /// </summary>
        public static string GetDriverDesc()
        {
            RegistryKey apSettingsKey = FindRegistryKeyWithAPSettings();
            if (apSettingsKey != null)
            {
                string driverDesc = apSettingsKey.GetValue("DriverDesc") as string;
                apSettingsKey.Close();
                return driverDesc;
            }
            return null;
        }

        /// <summary>
        /// Subkeys are probed as four-digit names, so 0 becomes "0000" and 7 becomes "0007". The
        /// scan stops at the first number that has no subkey. The result is the first key that has
        /// an SSID value and whose NetCfgInstanceId equals the Id of an interface reported by
        /// NetworkInterface. It is opened writable, and the caller must close it. Null means no
        /// match.
        /// </summary>
        private static RegistryKey FindRegistryKeyWithAPSettings()
        {
            RegistryKey networkKey = Registry.LocalMachine.OpenSubKey(
                @"SYSTEM\CurrentControlSet\Control\Class\{4D36E972-E325-11CE-BFC1-08002bE10318}");
            NetworkInterface[] networkInterfaces = NetworkInterface.GetAllNetworkInterfaces();
            int i = 0;
            RegistryKey adapterKey;
            // Each candidate is opened writable, because the matching key is returned as is and
            // callers write through it.
            while ((adapterKey = networkKey.OpenSubKey(i.ToString("d4"), true)) != null)
            {
                if (adapterKey.GetValue("SSID") != null)
                {
                    string deviceAdapterId = adapterKey.GetValue("NetCfgInstanceId") as string;
                    foreach (NetworkInterface nic in networkInterfaces)
                    {
                        if (nic.Id.ToString() == deviceAdapterId)
                        {
                            networkKey.Close();
                            return adapterKey;
                        }
                    }
                }
                // Keys that do not match are closed here. The match is returned still open and is
                // not closed on this path.
                adapterKey.Close();
                i++;
            }

            networkKey.Close();
            return null;
        }

        /// <summary>
        /// Returns an empty dictionary when no adapter key is found. Each requested name maps to
        /// its value as a string, and a missing value becomes "0" because 0 is the default. A name
        /// listed twice makes Dictionary.Add throw.
        /// </summary>
        public Dictionary<string, string> ReadSubsetFromRegistry(string[] keys)
        {
            RegistryKey key = FindRegistryKeyWithAPSettings();
            Dictionary<string, string> ret = new Dictionary<string, string>();

            if (key != null)
            {
                foreach (string subsetKey in keys)
                {
                    ret.Add(subsetKey, key.GetValue(subsetKey, 0).ToString());
                }
                key.Close();
            }
            return ret;
        }

        /// <summary>
        /// Every call sets CurProfile on the adapter key to DEFAULT, even on the read path, so
        /// rootKey must be writable. If the profile subkey is missing, it is created and filled
        /// with a fixed default profile. It is then closed and reopened, so the caller always gets
        /// a key opened with the requested writability. Callers in this class pass adhoc as false.
        /// </summary>
        private RegistryKey GetOrCreateDefaultProfileRegistryKey(RegistryKey rootKey ,bool writeable, bool adhoc)
        {
            RegistryKey defaultProfileKey = rootKey.OpenSubKey(DefaultProfileRegistryPath, writeable);
            rootKey.SetValue("CurProfile", "DEFAULT");
            if (defaultProfileKey == null)
            {
                defaultProfileKey = rootKey.CreateSubKey(DefaultProfileRegistryPath);
                defaultProfileKey.SetValue("ProfileID", "1");
                defaultProfileKey.SetValue("SSID", "SimMan3G");
                defaultProfileKey.SetValue("Channel", "6");
                // The adhoc flag chooses between "0" and "1" here, and below it chooses the open
                // or pre-shared authentication and encryption values.
                defaultProfileKey.SetValue("NetworkType", adhoc ? "0" : "1");
                defaultProfileKey.SetValue("PreambleType", "2");
                defaultProfileKey.SetValue("ACPowerCam", "0");
                defaultProfileKey.SetValue("ProfilePSMode", "0");
                defaultProfileKey.SetValue("TXPower", "0");
                defaultProfileKey.SetValue("UseRts", "0");
                defaultProfileKey.SetValue("RtsThresh", "2347");
                defaultProfileKey.SetValue("UseFrag", "0");
                defaultProfileKey.SetValue("FragThresh", "2346");
                defaultProfileKey.SetValue("UseDiagnostic", "0");
                defaultProfileKey.SetValue("AuthenType", adhoc ? "0" : "7");// type WPA2 Pre-shared key or Open (Adhoc) 
                defaultProfileKey.SetValue("Encryption", adhoc ? "0" : "6");// type AES or None (Adhoc)
                // The same encrypted value is stored under both WPAPSK and WEPKey1. This differs
                // from SetSecurityKey, which stores WEPKey1 as the encrypted hex form.
                string key = Encrypt("SimMan3G");//type 8 characters ASCII password
                defaultProfileKey.SetValue("WPAPSK", key);
                defaultProfileKey.SetValue("WAPIPSK_KEYTYPE", "1");
                defaultProfileKey.SetValue("WEPKeyUse", "1");
                defaultProfileKey.SetValue("WEPKey1Type", "1");
                defaultProfileKey.SetValue("WEPKey2Type", "0");
                defaultProfileKey.SetValue("WEPKey3Type", "0");
                defaultProfileKey.SetValue("WEPKey4Type", "0");
                defaultProfileKey.SetValue("WEPKey1", key);
                defaultProfileKey.SetValue("WEPKey2", "");
                defaultProfileKey.SetValue("WEPKey3", "");
                defaultProfileKey.SetValue("WEPKey4", "");
                defaultProfileKey.SetValue("Use8021X", "0");
                defaultProfileKey.SetValue("AuthenProtocol", "0");
                defaultProfileKey.SetValue("TunnelProtocol", "26");
                defaultProfileKey.SetValue("ProvisioningTunnel", "26");
                defaultProfileKey.SetValue("IDMode", "0");
                defaultProfileKey.SetValue("ID", "");
                defaultProfileKey.SetValue("Password", "");
                defaultProfileKey.SetValue("TunnelID", "");
                defaultProfileKey.SetValue("TunnelPassword", "");
                defaultProfileKey.SetValue("DomainName", "");
                defaultProfileKey.SetValue("Pin", "");
                defaultProfileKey.SetValue("SessionResumption", "0");
                defaultProfileKey.SetValue("PasswordMode", "1");
                defaultProfileKey.SetValue("UseClientCert", "0");
                defaultProfileKey.SetValue("UseServerCert", "0");
                defaultProfileKey.SetValue("UsePAC", "0");
                defaultProfileKey.SetValue("ProvisionMode", "1");
                defaultProfileKey.SetValue("PACFilePath", "");
                defaultProfileKey.SetValue("ClientCertLen", "0");
                defaultProfileKey.SetValue("ClientCertData", "");
                defaultProfileKey.SetValue("ServerCertLen", "0");
                defaultProfileKey.SetValue("ServerCertData", "");
                defaultProfileKey.SetValue("ServerName", "");
                defaultProfileKey.SetValue("NameRule", "0");
                defaultProfileKey.SetValue("IntermediateCert", "0");
                defaultProfileKey.SetValue("UserCertPath", "");
                defaultProfileKey.SetValue("ASCertPath", "");
                defaultProfileKey.Close();
                // The key is reopened because the one returned by CreateSubKey is always writable,
                // while the caller may have asked for read-only.
                defaultProfileKey = rootKey.OpenSubKey(DefaultProfileRegistryPath, writeable);
            }

            return defaultProfileKey;
        }

        /// <summary>
        /// Each character becomes at least two lowercase hex digits, so "ab" becomes "6162".
        /// HexString2Ascii reverses this for single-byte characters.
        /// </summary>
        private string AsciiString2Hex(string str)
        {
            StringBuilder sb = new StringBuilder();
            foreach (char c in str)
            {
                sb.Append(string.Format("{0:x2}", System.Convert.ToUInt32(((Int32)(c)).ToString())));
            }
            return sb.ToString();
        }

        /// <summary>
        /// Reads two hex digits at a time, so "6162" becomes "ab". If the length is odd, the last
        /// single digit is not read. Returns null as soon as one pair is not valid hex.
        /// </summary>
        private string HexString2Ascii(string str)
        {
            var sb = new StringBuilder();

            for (int count = 0; count <= str.Length - 2; count += 2)
            {
                string value = str.Substring(count, 2);
                int decval;
                if (!int.TryParse(value, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out decval))
                {
                    // Can't parse the string; drop it!
                    return null;
                }
                sb.Append(Convert.ToString(Convert.ToChar(decval)));
            }

            return sb.ToString();
        }


        /// <summary>
        /// With encryption "0", the key is read from WEPKey1. That value is the encrypted hex text
        /// written by SetSecurityKey, so it is decrypted and then turned back from hex. Any other
        /// encryption value reads WPAPSK, which holds the encrypted plain key. An empty WEPKey1
        /// gives an empty key, and hex that cannot be parsed gives an error text in place of the
        /// key.
        /// </summary>
        private string GetSecurityKey(RegistryKey key, string encryption)
        {
            // if encryption = 0, WiFi is add hoc - no decription simply read from WEPKey1 in hex and convert to ascii. 
            if (encryption.Trim() == "0")
            {
                String encryptedValue = key.GetValue("WEPKey1", "").ToString();
                if (encryptedValue == "")
                {
                    return "";
                }
                String hex = Decrypt(encryptedValue);
                string value = HexString2Ascii(hex);
                if (value == null)
                {
                    return "Error: unable to parse security key (was: " + hex + ", originally: " + encryptedValue + ")";
                }
                return value;
            }
            else
            {
                // if wep, wpa or wap then security key is in WPAPSK
                return Decrypt(key.GetValue("WPAPSK", "").ToString());
            }
        }

        /// <summary>
        /// Empty or null input short-circuits to "", so the wrapper is only called with data.
        /// Encrypt below follows the same rule.
        /// </summary>
        private string Decrypt(string code)
        {
            if (code == null || code.Length == 0)
            {
                return "";
            }
            else
            {
                return raEncryptWrapper.Decrypt(code);
            }
        }

        private string Encrypt(string key)
        {
            if (key == null || key.Length == 0)
            {
                return "";
            }
            else
            {
                return raEncryptWrapper.Encrypt(key);
            }
        }

        /// <summary>
        /// Writes both stored forms every time, whatever the encryption type. WPAPSK gets the
        /// encrypted plain key, and WEPKey1 gets the encrypted hex of it. GetSecurityKey picks one
        /// of them according to Encryption.
        /// </summary>
        private void SetSecurityKey(RegistryKey key, string securityKey)
        {
            key.SetValue("WPAPSK", Encrypt(securityKey));
            string hexKey = AsciiString2Hex(securityKey);
            key.SetValue("WEPKeyUse", "1");
            key.SetValue("WEPKey1Type", "1");
            key.SetValue("WEPKey1", Encrypt(hexKey));
        }

        /// <summary>
        /// Does nothing if no adapter key is found, and the fields then keep their earlier values.
        /// The IP fields are filled only when the key has a NetCfgInstanceId.
        /// </summary>
        public void ReadSettingsFromRegistry()
        {
            RegistryKey key = FindRegistryKeyWithAPSettings();
            if (key == null)
            {
                return;
            }
            NetworkType = key.GetValue("NetworkType", 0).ToString();
            DeviceDescription = key.GetValue("DriverDesc", 0).ToString();
            CountryRegion = key.GetValue("CountryRegion", 0).ToString();
            CountryRegionABand = key.GetValue("CountryRegionABand", 0).ToString();
            OpMode = key.GetValue("OpMode", 0).ToString();

            WirelessMode = key.GetValue("WirelessMode", 0).ToString();
            Channel = key.GetValue("Channel", 0).ToString();
            SSID = key.GetValue("SSID", 0).ToString();
            HideSSID = key.GetValue("HideSSID", 0).ToString();
            Radio = key.GetValue("Radio", 0).ToString();
            AuthenType = key.GetValue("AuthenType", 0).ToString();
            Encryption = key.GetValue("Encryption", 0).ToString();
            // Encryption must be loaded first, because it decides which registry value holds the
            // key.
            SecurityKey = GetSecurityKey(key, Encryption);

            adapterId = key.GetValue("NetCfgInstanceId") as string;
            if (adapterId != null)
            {
                bool useDhcp;
                SystemInformation.GetIPConfiguration(adapterId, out useDhcp, out IPAddress, out SubnetMask, out DefaultGateway, out NameServer);
                DHCPEnabled = useDhcp ? "1" : "0";
            }

            // In station mode ("0"), SSID, security, network type and channel are replaced by the
            // values in the DEFAULT profile, which is created if it is missing. The values read
            // from the adapter key itself are then overwritten.
            if (OpMode == "0")
            {
                RegistryKey defaultProfileKey = GetOrCreateDefaultProfileRegistryKey(key, false, false);
                if (defaultProfileKey != null)
                {
                    SSID = defaultProfileKey.GetValue("SSID", "").ToString();
                    Encryption = defaultProfileKey.GetValue("Encryption", 0).ToString();
                    AuthenType = defaultProfileKey.GetValue("AuthenType", 0).ToString();
                    SecurityKey = GetSecurityKey(defaultProfileKey, Encryption);
                    NetworkType = defaultProfileKey.GetValue("NetworkType", 1).ToString();
                    Channel = defaultProfileKey.GetValue("Channel").ToString();
                    if (SSID == null || SSID.Length == 0)
                    {
                        // An empty profile SSID is replaced by an error text, so the problem shows
                        // up wherever the SSID is displayed or exported.
                        SSID = "Error: DEFAULT Ralink profile missing on server";
                    }
                    defaultProfileKey.Close();
                }
                else
                {
                    // Fallback values used when the profile key cannot be opened: open security,
                    // no key, infrastructure network type and channel 6.
                    SSID = "Error: Unable to create DEFAULT Ralink profile on server";
                    Encryption = "0";
                    AuthenType = "0";
                    SecurityKey = "";
                    NetworkType = "1"; // Infrastructure
                    Channel = "6";
                }
            }
            key.Close();
        }

        /// <summary>
        /// The reader must be positioned on the enclosing element. Each ReadElementString consumes
        /// the next element and expects its exact name, so the order must match
        /// ExportCompleteProfile, or the read throws.
        /// </summary>
        public void ReadSettingsFromXML(XmlReader xr)
        {
            xr.ReadStartElement();
            NetworkType = xr.ReadElementString("NetworkType").ToString();
            DeviceDescription = xr.ReadElementString("ActiveDevice").ToString();
            CountryRegion = xr.ReadElementString("CountryRegion").ToString();
            CountryRegionABand = xr.ReadElementString("CountryRegionABand").ToString();
            OpMode = xr.ReadElementString("OpMode").ToString();
            WirelessMode = xr.ReadElementString("WirelessMode").ToString();
            Channel = xr.ReadElementString("Channel").ToString();
            SSID = xr.ReadElementString("SSID").ToString();
            HideSSID = xr.ReadElementString("HideSSID").ToString();
            Radio = xr.ReadElementString("Radio").ToString();
            AuthenType = xr.ReadElementString("AuthenType").ToString();
            Encryption = xr.ReadElementString("Encryption").ToString();
            SecurityKey = xr.ReadElementString("SecurityKey").ToString();
            IPAddress = xr.ReadElementString("IPAddress").ToString();
            DHCPEnabled = xr.ReadElementString("DHCPEnabled").ToString();
            SubnetMask = xr.ReadElementString("SubnetMask").ToString();
            DefaultGateway = xr.ReadElementString("DefaultGateway").ToString();
            NameServer = xr.ReadElementString("NameServer").ToString();
            xr.ReadEndElement();
        }

        /// <summary>
        /// With defaultSetting false, this writes the adapter key in full. That covers the
        /// operating mode switch, CountryRegionABand and the IP settings. With defaultSetting true,
        /// it writes the ApDefault subkey and skips those three parts. Every field used here must
        /// be non-null, because Trim is called on it.
        /// </summary>
        private void SaveSettingsToRegKey(RegistryKey key, bool defaultSetting)
        {
            if (key != null)
            {
                if (!defaultSetting)
                {
                    // Swap to station or ap mode if needed. This also accesses OpMode.
                    try
                    {
                        // The stored mode is compared with the requested one. Only a change
                        // between 0 and 1 rewrites the utility shortcuts, through SwapOpMode, so
                        // the matching executable starts with Windows.
                        int oldOpMode = -1;
                        int.TryParse(key.GetValue("OpMode") as string, out oldOpMode);
                        if (oldOpMode != -1)
                        {
                            if (OpMode.Trim() == "0" && oldOpMode == 1) // ap => station
                            {
                                SwapOpMode(true);
                            }
                            else if (OpMode.Trim() == "1" && oldOpMode == 0) // station => ap
                            {
                                SwapOpMode(false);
                            }
                        }
                        // Any exception in the mode switch or in this write is swallowed, so the
                        // remaining settings are still saved.
                        key.SetValue("OpMode", OpMode.Trim()); // Opmode [Station=0 or AP=1]
                    }
                    catch (Exception) { }

                    // This one value is stored as a number rather than a string, so
                    // CountryRegionABand must hold decimal digits.
                    key.SetValue("CountryRegionABand", Convert.ToInt32(CountryRegionABand.Trim())); // Country region a band [hex value]
                }
                key.SetValue("NetworkType", NetworkType.Trim()); // Network type [Adhoc=0 or Infrastructure=1]
                key.SetValue("CountryRegion", CountryRegion.Trim()); // Country region [hex value]
                key.SetValue("WirelessMode", WirelessMode.Trim()); // Wireless mode
                key.SetValue("Channel", Channel.Trim()); // Channel
                key.SetValue("HideSSID", HideSSID.Trim()); // Hide SSID [Show=0, Hide=1]
                key.SetValue("Radio", Radio.Trim()); // Radio [Off=0, On=1]
                key.SetValue("AuthenType", AuthenType.Trim()); // Authentication mode [N/A=0, WEP=1, WEP Auto=2, Open=3, Shared=4, Wpa=5, Wpa1Psk=6, Wpa2=7, Wpa2Psk=8, Wpanone=9, Wpa1None=10]
                key.SetValue("Encryption", Encryption.Trim()); // Encryption type [None=0, WEP=1, TKIP=2, AES=4, TKIPAES=6]
                key.SetValue("SSID", SSID.Trim()); // SSID Settings
                key.SetValue("AdhocNMode", "1");
                key.SetValue("Adhoc5GDisable", "0");
                {
                    int channel;
                    // Runs only when Channel parses as an integer. For example, channel 6 (below
                    // 14) stores TransmitSetting 45593, and channel 36 stores 45592. Both cases
                    // store AllowBW40Capability "0".
                    if (int.TryParse(Channel.Trim(), out channel))
                    {
                        int transmitSetting;
                        bool allowBW40cap;
                        CorrectTransmitSettings(channel, out transmitSetting, out allowBW40cap);
                        key.SetValue("TransmitSetting", transmitSetting, RegistryValueKind.DWord); // Transmit setting 2.4GHz
                        key.SetValue("AllowBW40Capability", allowBW40cap ? "1" : "0"); // Allow BW 40MHz capability [0 = FALSE, 1 = TRUE]
                    }
                }

                SetSecurityKey(key, SecurityKey);

                // In station mode the profile gets the same SSID, security, network type, channel
                // and key, so ReadSettingsFromRegistry reads them back from there. In any other
                // mode CurProfile is cleared instead.
                if (OpMode == "0")
                {
                    // for station mode also save the settings to the DEFAULT profile
                    RegistryKey defaultProfileKey = GetOrCreateDefaultProfileRegistryKey(key, true, false);
                    if (defaultProfileKey != null)
                    {
                        defaultProfileKey.SetValue("SSID", SSID.Trim()); // SSID Settings WirelessMode
                        defaultProfileKey.SetValue("AuthenType", AuthenType.ToString());
                        defaultProfileKey.SetValue("Encryption", Encryption.ToString());
                        defaultProfileKey.SetValue("NetworkType", NetworkType.ToString()); // Network type [Adhoc=0 or Infrastructure=1]
                        defaultProfileKey.SetValue("Channel", Channel);
                        SetSecurityKey(defaultProfileKey, SecurityKey);
                        defaultProfileKey.Close();
                    }
                }
                else
                {
                    key.SetValue("CurProfile", ""); // SSID Settings WirelessMode
                }

                if (!defaultSetting)
                {
                    // The adapter key's own NetCfgInstanceId takes priority. Without it, the
                    // cached adapterId is used, and with neither, the IP part is skipped.
                    string newAdapterID = key.GetValue("NetCfgInstanceId") as string;
                    if (newAdapterID != null)
                    {
                        adapterId = newAdapterID;
                    }
                    if (adapterId == null)
                    {
                        return;
                    }

                    string diskIPAddress;
                    bool diskUseDhcp;
                    string diskSubnetMask;
                    string diskDefaultGateway;
                    string diskNameServer;
                    bool restartRequired = true;
                    // The new IP configuration is applied only when the current one cannot be read
                    // or differs in any field. Only then is restartNext set, so an unchanged
                    // configuration does not restart the driver.
                    if (SystemInformation.GetIPConfiguration(adapterId, out diskUseDhcp, out diskIPAddress, out diskSubnetMask, out diskDefaultGateway, out diskNameServer))
                    {
                        if (diskIPAddress != IPAddress ||
                            diskUseDhcp != (DHCPEnabled == "1") ||
                            diskSubnetMask != SubnetMask ||
                            diskDefaultGateway != DefaultGateway ||
                            diskNameServer != NameServer)
                        {
                            restartRequired = true;
                        }
                        else
                        {
                            restartRequired = false;
                        }
                    }
                    if (restartRequired)
                    {
                        SystemInformation.SetIPConfiguration(adapterId, DHCPEnabled == "1", IPAddress, SubnetMask, DefaultGateway, NameServer);
                        restartNext = true;
                    }
                }
            }
        }

        /// <summary>
        /// Writes only the channel-related values to the adapter key, and to its ApDefault subkey
        /// when that exists. The caller provides the TransmitSetting value, and 40 MHz capability
        /// is always written as "0".
        /// </summary>
        public void WriteChannelSettingsToRegistry(uint channel, int transmitSetting)
        {
            RegistryKey apKey = FindRegistryKeyWithAPSettings();
            if (apKey != null)
            {
                apKey.SetValue("Channel", channel.ToString().Trim());
                apKey.SetValue("TransmitSetting", transmitSetting, RegistryValueKind.DWord);
                apKey.SetValue("AllowBW40Capability", "0");
                RegistryKey apDefaultKey = apKey.OpenSubKey("ApDefault", true); // read write
                if (apDefaultKey != null)
                {
                    apDefaultKey.SetValue("Channel", channel.ToString().Trim());
                    apDefaultKey.SetValue("TransmitSetting", transmitSetting, RegistryValueKind.DWord);
                    apDefaultKey.SetValue("AllowBW40Capability", "0");
                    apDefaultKey.Close();
                }
                apKey.Close();
            }
        }

        /// <summary>
        /// The adapter key is written first with everything. The ApDefault subkey, if present, then
        /// gets the same values without the mode switch, the A-band region or the IP changes. The
        /// fields must already be loaded.
        /// </summary>
        public void WriteSettingsToRegistry()
        {
            RegistryKey key = FindRegistryKeyWithAPSettings();
            if (key != null)
            {
                SaveSettingsToRegKey(key, false);                    
                RegistryKey apDefaultKey = key.OpenSubKey("ApDefault", true); // read write
                if (apDefaultKey != null)
                {
                    SaveSettingsToRegKey(apDefaultKey, true);
                    apDefaultKey.Close();
                }
                key.Close();
            }
        }

        /// <summary>
        /// Both UI processes are killed, whichever mode is current, and after a pause the
        /// executable for the target mode is started with the "-s" argument. forceAPMode starts the
        /// AP executable regardless of OpMode. A driver restart is requested only when a previous
        /// save changed the IP settings, and the flag is cleared before that call. Always returns
        /// true.
        /// </summary>
        public bool RestartRalinkUI(bool forceAPMode)
        {
            foreach (Process proc in Process.GetProcessesByName("RaUI"))
            {
                proc.Kill();
            }
            foreach (Process proc in Process.GetProcessesByName("ApUI"))
            {
                proc.Kill();
            }

            // Give the process a chance to fully unload the driver
            Thread.Sleep(2000);

            bool stationMode = forceAPMode ? false : (OpMode.Trim() == "0");
            string fileName = GetRalinkUIPath(stationMode);
            Process customizingRalink = new Process();
            customizingRalink.StartInfo.FileName = fileName;
            customizingRalink.StartInfo.WorkingDirectory = Path.GetDirectoryName(fileName);
            customizingRalink.StartInfo.CreateNoWindow = false;
            customizingRalink.StartInfo.UseShellExecute = true;
            customizingRalink.StartInfo.Arguments = "-s";
            customizingRalink.Start();
            if (restartNext)
            {
                restartNext = false;
                NetworkConfigManager.RestartNetAdapterDeviceDriver(DeviceDescription);
            }
            return true;
        }

        /// <summary>
        /// Both executables are expected in the same folder under Program Files. stationMode picks
        /// which one.
        /// </summary>
        private static string GetRalinkUIPath(bool stationMode)
        {
            return Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles)
                + @"\Ralink\Common\" + (stationMode ? "RaUI.exe" : "ApUI.exe");
        }

        /// <summary>
        /// CSIDL value for the all-users Start Menu, passed to SHGetSpecialFolderPath.
        /// </summary>
        const int CSIDL_COMMON_STARTMENU = 0x0016;  // All Users\Start Menu
        [DllImport("shell32.dll")]
        static extern bool SHGetSpecialFolderPath(
            IntPtr hwndOwner,
            [Out] StringBuilder lpszPath,
            int nFolder,
            bool fCreate);

        /// <summary>
        /// The 260-character buffer matches the Windows MAX_PATH limit. The call's return value is
        /// ignored, so the result is whatever the buffer holds afterwards.
        /// </summary>
        private static string GetAllUsersStartMenuPath()
        {
            StringBuilder sb = new StringBuilder(260);
            SHGetSpecialFolderPath(IntPtr.Zero, sb, CSIDL_COMMON_STARTMENU, false);
            return sb.ToString();
        }

        /// <summary>
        /// Points two shortcuts of the same name at the executable for the target mode. One goes in
        /// the all-users Startup folder with the "-s" argument, and one goes in the utility's
        /// program menu folder without arguments.
        /// </summary>
        private void SwapOpMode(bool toStationMode)
        {
            string allUsersStartMenu = GetAllUsersStartMenuPath();
            string programPath = GetRalinkUIPath(toStationMode);
            UpdateService.SOM_installation.CreateShortcut(
                "Ralink Wireless Utility"
                , allUsersStartMenu + @"\Programs\Startup"
                , programPath
                , "-s");
            UpdateService.SOM_installation.CreateShortcut("Ralink Wireless Utility", allUsersStartMenu + @"\Programs\Ralink Wireless", programPath, null);
        }

        /// <summary>
        /// Values for the two-bit extension-channel field that ChangeTransmitSetting writes,
        /// 0x20000 for above and 0x60000 for below, after shifting.
        /// </summary>
        enum TransmitExtCha
        {
            EXTCHA_NONE = 0x0,
            EXTCHA_ABOVE = 0x1,
            EXTCHA_BELOW = 0x3
        }

        /// <summary>
        /// Sets or clears bit 0x800 according to bw40. It then clears the 0x60000 field and sets it
        /// for ABOVE or BELOW, and NONE leaves the field cleared. For example,
        /// ChangeTransmitSetting(0, true, EXTCHA_ABOVE) returns 0x800 | 0x20000 = 0x20800.
        /// </summary>
        static int ChangeTransmitSetting(int transmitSetting, bool bw40, TransmitExtCha extCha)
        {
            if (bw40)
            {
                transmitSetting |= 0x800;
            }
            else
            {
                transmitSetting &= ~0x800;
            }
            transmitSetting &= ~0x60000; //ExtCha(0x60000)
            if (extCha == TransmitExtCha.EXTCHA_ABOVE)
            {
                transmitSetting |= 0x20000;
            }
            else if (extCha == TransmitExtCha.EXTCHA_BELOW)
            {
                transmitSetting |= 0x60000;
            }
            return transmitSetting;
        }

        /// <summary>
        /// Channels below 14 get 45593, and all others, including 14, get 45592. 40 MHz capability
        /// is always reported as false.
        /// </summary>
        public static void CorrectTransmitSettings(int channel, out int transmitsetting, out bool allowBW40capability)
        {
            if (channel < 14)
            {
                transmitsetting = 45593;
            }
            else
            {
                transmitsetting = 45592;
            }
            allowBW40capability = false;
        }
    }
}
