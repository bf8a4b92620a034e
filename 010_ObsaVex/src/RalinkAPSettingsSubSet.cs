/*
 * Holds one wireless adapter's access-point settings as strings and moves them between the Windows
 * registry and XML. FindRegistryKeyWithAPSettings locates the adapter's key under the network
 * adapter class. ReadSettingsFromRegistry fills most fields from that key, taking station values
 * from a DEFAULT subkey when OpMode is "0". ExportCompleteProfile writes every field, and
 * ReadSettingsFromXML reads them back in the same fixed order. GetChannel and GetDriverDesc go
 * back to the registry on each call instead of using the stored fields.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Microsoft.Win32;
using System.Management;
using System.Xml;
using System.Net.NetworkInformation;

namespace ObsaVex
{
    public class RalinkAPSettingsSubSet
    {
        public RalinkAPSettingsSubSet()
        {
        }

        /*****************************************************************************************************/

        private const string DefaultProfileRegistryPath = "Profile\\Station\\DEFAULT";

        /// <summary>
        /// Each setting is kept as the registry value's string form, and a missing registry value
        /// is stored as "0". SecurityKey and IPAddress through NameServer are filled from XML;
        /// SecurityKey is also set by the station fallback.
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
        private string Encryption;
        private string SecurityKey;
        private string IPAddress;
        private string DHCPEnabled;
        private string SubnetMask;
        private string DefaultGateway;
        private string NameServer;

        /// <summary>
        /// The adapter's NetCfgInstanceId, set by ReadSettingsFromRegistry and not exported.
        /// </summary>
        private string adapterId;

        /*****************************************************************************************************/

        public string GetDeviceDescription()
        {
            return DeviceDescription;
        }

        /// <summary>
        /// True only for the string "1". Both "0" and a field that was never read give false.
        /// </summary>
        public bool IsOPMode()
        {
            return OpMode == "1";
        }

        /// <summary>
        /// Reads the adapter key afresh rather than the Channel field, so a value set by SetChannel
        /// is not seen here. Returns 0 when no adapter is found, when the value is missing (read as
        /// "0"), or when it does not parse as an unsigned integer.
        /// </summary>
        public uint GetChannel()
        {
            Dictionary<string, string> settings = this.ReadSubsetFromRegistry(new string[] { "Channel" });
            try
            {
                string s;
                if (settings.TryGetValue("Channel", out s))
                {
                    return uint.Parse(s);
                }
                return 0;
            }
            catch (Exception)
            {
                return 0;
            }
        }

        /// <summary>
        /// Changes only the stored field, which ExportCompleteProfile then writes; the registry is
        /// not touched.
        /// </summary>
        public void SetChannel(uint newChannel)
        {
            this.Channel = newChannel.ToString();
        }

        /// <summary>
        /// Element order here must match ReadSettingsFromXML, which reads the elements strictly in
        /// sequence.
        /// </summary>
        public void ExportCompleteProfile(XmlWriter xw)
        {
            xw.WriteStartElement("RalinkAPSettings");
            xw.WriteElementString("NetworkType", this.NetworkType);
            xw.WriteElementString("ActiveDevice", this.DeviceDescription);
            xw.WriteElementString("CountryRegion", this.CountryRegion);
            xw.WriteElementString("CountryRegionABand", this.CountryRegionABand);
            xw.WriteElementString("OpMode", this.OpMode);
            xw.WriteElementString("WirelessMode", this.WirelessMode);
            xw.WriteElementString("Channel", this.Channel);
            xw.WriteElementString("SSID", this.SSID);
            xw.WriteElementString("HideSSID", this.HideSSID);
            xw.WriteElementString("Radio", this.Radio);
            xw.WriteElementString("AuthenType", this.AuthenType);
            xw.WriteElementString("Encryption", this.Encryption);
            xw.WriteElementString("SecurityKey", this.SecurityKey);
            xw.WriteElementString("IPAddress", this.IPAddress);
            xw.WriteElementString("DHCPEnabled", this.DHCPEnabled);
            xw.WriteElementString("SubnetMask", this.SubnetMask);
            xw.WriteElementString("DefaultGateway", this.DefaultGateway);
            xw.WriteElementString("NameServer", this.NameServer);
            xw.WriteEndElement();
        }

        /******************************************************************************/
        //    WINDOWS
        /******************************************************************************/

        public static string GetDriverDesc()    //*** Static methods should be valid at all times
        {
            RegistryKey rk = FindRegistryKeyWithAPSettings();
            if (rk == null)
                return null;

            // Null when no matching adapter exists or when DriverDesc is not a string value. The
            // key is closed here because FindRegistryKeyWithAPSettings hands it to its caller
            // open.
            string driverDesc = rk.GetValue("DriverDesc") as string;
            rk.Close();
            return driverDesc;
        }

        /// <summary>
        /// Probes the adapter class subkeys as four-digit numbers (0000, 0001 and so on) and stops
        /// at the first number with no subkey, so a gap in the numbering ends the search. A key
        /// qualifies when it has an SSID value and its NetCfgInstanceId equals the Id of an
        /// interface currently present. The first match is returned open, and the caller must close
        /// it; null means none qualified.
        /// </summary>
        private static RegistryKey FindRegistryKeyWithAPSettings()
        {
            RegistryKey NetworkDevices = Registry.LocalMachine.OpenSubKey("SYSTEM\\CurrentControlSet\\Control\\Class\\{4D36E972-E325-11CE-BFC1-08002bE10318}");

            NetworkInterface[] AvailableNetCards = NetworkInterface.GetAllNetworkInterfaces();

            int DeviceNumber = 0;
            while (true)    //*** int DeviceNumber as a loop index
            {
                // Each probed key is opened writable, so the process needs write access to it.
                RegistryKey DeviceKey = NetworkDevices.OpenSubKey(DeviceNumber.ToString("d4"), true);
                if (DeviceKey == null)
                    break;

                if (DeviceKey.GetValue("SSID") != null)     //*** This is the fastest way to search in registry, do not prolong it anymore than needed
                {
                    string id = DeviceKey.GetValue("NetCfgInstanceId") as string;
                    foreach (NetworkInterface adapter in AvailableNetCards)
                    {
                        if (adapter.Id.ToString() == id)
                        {
                            NetworkDevices.Close();
                            return DeviceKey;
                        }
                    }
                }
                DeviceKey.Close();
                DeviceNumber++;
            }
            NetworkDevices.Close();
            return null;    //*** nothing found
        }

        /// <summary>
        /// Maps each requested name to its value's string, or to "0" when the value is absent.
        /// Returns an empty dictionary when no adapter is found. A name repeated in keys makes
        /// Dictionary.Add throw ArgumentException.
        /// </summary>
        public Dictionary<string, string> ReadSubsetFromRegistry(string[] keys)
        {
            RegistryKey rk = FindRegistryKeyWithAPSettings();
            Dictionary<string, string> returnData = new Dictionary<string, string>();
            if (rk != null)
            {
                foreach (string key in keys)
                {
                    returnData.Add(key, rk.GetValue(key, 0).ToString());
                }
                rk.Close();
            }
            return returnData;
        }

        /// <summary>
        /// Opens DefaultProfileRegistryPath below rootKey and returns null when that subkey is
        /// absent.
        /// </summary>
        private RegistryKey GetOrCreateDefaultProfileRegistryKey(RegistryKey rootKey, bool writeable, bool adhoc)
        {
            return rootKey.OpenSubKey(DefaultProfileRegistryPath, writeable);
        }

        /// <summary>
        /// Writes each character's code as lowercase hex with at least two digits, so "AB" becomes
        /// "4142". Codes above 0xFF produce more than two digits.
        /// </summary>
        private string AsciiString2Hex(string str)
        {
            StringBuilder sb = new StringBuilder();
            foreach (char c in str)
                sb.Append(string.Format("{0:x2}", System.Convert.ToUInt32(((int)c).ToString())));
            return sb.ToString();
        }

        /// <summary>
        /// Reads two hex digits at a time, so "4142" becomes "AB". A trailing odd digit is ignored,
        /// and any pair that is not hex makes the whole result null.
        /// </summary>
        private string HexString2Ascii(string str)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i <= str.Length - 2; i += 2)
            {
                string s = str.Substring(i, 2);
                int value;
                if (!int.TryParse(s, System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.InvariantCulture, out value))
                    return null;
                sb.Append(System.Convert.ToString(System.Convert.ToChar(value)));
            }

            return sb.ToString();
        }

        public void ReadSettingsFromRegistry()
        {
            RegistryKey rk = FindRegistryKeyWithAPSettings();
            if (rk == null)
                return;

            // Missing values default to 0 and so are stored as "0".
            this.NetworkType = rk.GetValue("NetworkType", 0).ToString();
            this.DeviceDescription = rk.GetValue("DriverDesc", 0).ToString();
            this.CountryRegion = rk.GetValue("CountryRegion", 0).ToString();
            this.CountryRegionABand = rk.GetValue("CountryRegionABand", 0).ToString();
            this.OpMode = rk.GetValue("OpMode", 0).ToString();
            this.WirelessMode = rk.GetValue("WirelessMode", 0).ToString();
            this.Channel = rk.GetValue("Channel", 0).ToString();
            this.SSID = rk.GetValue("SSID", 0).ToString();
            this.HideSSID = rk.GetValue("HideSSID", 0).ToString();
            this.Radio = rk.GetValue("Radio", 0).ToString();
            this.AuthenType = rk.GetValue("AuthenType", 0).ToString();
            this.Encryption = rk.GetValue("Encryption", 0).ToString();
            this.adapterId = rk.GetValue("NetCfgInstanceId") as string;

            // With OpMode "0", the station subkey overrides SSID, Encryption, AuthenType,
            // NetworkType and Channel. Missing station values fall back to "0", to "1" for
            // NetworkType, and to the adapter's own channel.
            if (this.OpMode == "0")
            {
                RegistryKey DefaultSettingsRoot = GetOrCreateDefaultProfileRegistryKey(rk, false, false);
                if (DefaultSettingsRoot != null)
                {
                    this.SSID = DefaultSettingsRoot.GetValue("SSID", "").ToString();             // MSCHAPv2, this is the real SSID. It is in ASCII hex format when in Client manage mode.

                    this.Encryption = DefaultSettingsRoot.GetValue("Encryption", 0).ToString();
                    this.AuthenType = DefaultSettingsRoot.GetValue("AuthenType", 0).ToString();
                    this.NetworkType = DefaultSettingsRoot.GetValue("NetworkType", 1).ToString();

                    this.Channel = DefaultSettingsRoot.GetValue("Channel", this.Channel).ToString();

                    // HARDCODED SINCE MULTIPLE NETWORK CONFIGURATIONS IN CLIENT MODE IS NOT SUPPORTED
                    if (this.SSID == null || this.SSID.Length == 0)
                    {
                        this.SSID = "Error: DEFAULT Ralink profile missing on server";
                    }
                    DefaultSettingsRoot.Close();
                }
                else
                {
                    // Fallback when the DEFAULT subkey cannot be opened: an error text in place of
                    // the SSID, "0" for encryption and authentication, NetworkType "1" and channel
                    // "6".
                    this.SSID = "Error: Unable to create DEFAULT Ralink profile on server";
                    this.Encryption = "0";
                    this.AuthenType = "0";
                    this.SecurityKey = "";

                    this.NetworkType = "1";
                    this.Channel = "6";
                }
            }
            rk.Close();
        }

        /// <summary>
        /// Expects the reader on the RalinkAPSettings start element, with the child elements in
        /// exactly the order ExportCompleteProfile writes them. A missing or reordered element
        /// makes ReadElementString throw XmlException.
        /// </summary>
        public void ReadSettingsFromXML(XmlReader xr)
        {
            xr.ReadStartElement();
            this.NetworkType = xr.ReadElementString("NetworkType").ToString();
            this.DeviceDescription = xr.ReadElementString("ActiveDevice").ToString();
            this.CountryRegion = xr.ReadElementString("CountryRegion").ToString();
            this.CountryRegionABand = xr.ReadElementString("CountryRegionABand").ToString();
            this.OpMode = xr.ReadElementString("OpMode").ToString();
            this.WirelessMode = xr.ReadElementString("WirelessMode").ToString();
            this.Channel = xr.ReadElementString("Channel").ToString();
            this.SSID = xr.ReadElementString("SSID").ToString();
            this.HideSSID = xr.ReadElementString("HideSSID").ToString();
            this.Radio = xr.ReadElementString("Radio").ToString();
            this.AuthenType = xr.ReadElementString("AuthenType").ToString();
            this.Encryption = xr.ReadElementString("Encryption").ToString();
            this.SecurityKey = xr.ReadElementString("SecurityKey").ToString();
            this.IPAddress = xr.ReadElementString("IPAddress").ToString();
            this.DHCPEnabled = xr.ReadElementString("DHCPEnabled").ToString();
            this.SubnetMask = xr.ReadElementString("SubnetMask").ToString();
            this.DefaultGateway = xr.ReadElementString("DefaultGateway").ToString();
            this.NameServer = xr.ReadElementString("NameServer").ToString();
            xr.ReadEndElement();
        }
    }
}
