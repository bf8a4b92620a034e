/*
 * Local network helpers built on a cached adapter list that can be refreshed. They find each
 * adapter's IPv4 address and gateway, ping hosts and look up MACs by ARP. They also check the
 * firewall for the ports the tool uses and convert between wireless channels, frequencies, signal
 * quality and protocol letters. GetThreadId builds the per-host key that
 * ConnectionServiceClientManager and ConnectionServiceClient pass to the ActionThreadManager. The
 * address helpers work on the octets of IPv4 addresses and treat the first three as the subnet.
 */
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Configuration;
using System.Net;
using System.Net.Sockets;
using System.Net.NetworkInformation;
using System.Threading;

using System;

using System.Runtime.InteropServices;
using System.Linq;

namespace RalvoNor
{
    /// <summary>
    /// One adapter that is up, with its first IPv4 unicast address and its first gateway, or
    /// IPAddress.Any when there is no gateway.
    /// </summary>
    public class NetworkData
    {
        public NetworkInterface NetworkInterface;
        public IPAddress Address;
        public IPAddress Gateway;
    }

    public static class NetworkTools
    {

        /// <summary>
        /// GetProtocolString counts channels up to 14 as the 2.4 GHz band.
        /// </summary>
        private const int Max2400Channel = 14;

        #region Dll imports
        /// <summary>
        /// Win32 ARP request; it returns 0 on success and fills macAddress with up to
        /// macAddressLength bytes.
        /// </summary>
        [DllImport("Iphlpapi.dll", EntryPoint = "SendARP")]
        internal static extern Int32 SendArp(Int32 destIpAddress, Int32 srcIpAddress, byte[] macAddress, ref Int32 macAddressLength);
        #endregion

        public static string GetThreadId(IPAddress address)
        {
            return "ip" + address.ToString();
        }

        public static bool AreChannelsInterfering(int channel1, int channel2)
        {
            // Channels up to 4 apart count as interfering: 1 and 5 do, 1 and 6 do not.
            return Math.Abs(channel1 - channel2) <= 4;
        }

        public static bool IsMulticast(IPAddress address)
        {
            byte firstByte = address.GetAddressBytes()[0];
            // A first octet from 224 to 239 is the IPv4 multicast range.
            return firstByte >= 224 && firstByte <= 239;
        }

        public static string GetSubNetString(IPAddress ip)
        {
            if (ip == null)
            {
                return "*";
            }
            byte[] bytes = ip.GetAddressBytes();
            return bytes[0] + "." + bytes[1] + "." + bytes[2] + ".*";
        }

        public static bool IsSameSubNet(IPAddress a, IPAddress b)
        {
            byte[] aBytes = a.GetAddressBytes();
            byte[] bBytes = b.GetAddressBytes();
            return aBytes[0] == bBytes[0] && aBytes[1] == bBytes[1] && aBytes[2] == bBytes[2];
        }

        /// <summary>
        /// Set as a side effect of GetInterfaceIPAddresses.
        /// </summary>
        private static bool isIPAssigned = false;
        public static bool IsIPAssigned
        {
            get { return isIPAssigned; }
        }

        #region Cached All Adapters
        /// <summary>
        /// Filled once when the type is initialized; readers get this snapshot until
        /// RefreshAllNetworkInterfaces replaces it.
        /// </summary>
        private static NetworkInterface[] allNetworkInterfaces = NetworkInterface.GetAllNetworkInterfaces();
        private static object refreshLock = new object();

        public static NetworkInterface[] AllNetworkInterfaces
        {
            get
            {
                NetworkInterface[] ni;
                lock (allNetworkInterfaces)
                {
                    ni = allNetworkInterfaces;
                }
                return ni;
            }
        }

        public static void RefreshAllNetworkInterfaces()
        {
            DebugStopWatch w = new DebugStopWatch("Refresh network interface list");
            // A caller that finds a refresh already running returns at once instead of waiting for
            // it.
            if (!Monitor.TryEnter(refreshLock))
            {
                w.End("Skipping");
                return;
            }
            // The slow query runs before the swap, so readers are held only for the assignment.
            NetworkInterface[] newList = NetworkInterface.GetAllNetworkInterfaces();
            lock (allNetworkInterfaces)
            {
                allNetworkInterfaces = newList;
            }
            Monitor.Exit(refreshLock);
            w.End();
        }
        #endregion

        public static Dictionary<string, NetworkData> GetInterfaceIPAddresses()
        {
            NetworkInterface[] nicArr = AllNetworkInterfaces;
            Dictionary<string, NetworkData> addresses = new Dictionary<string, NetworkData>();
            // Reset on each call and set again below if any non-loopback address is DNS eligible.
            isIPAssigned = false;

            foreach (NetworkInterface ni in nicArr)
            {
                if (ni.OperationalStatus == OperationalStatus.Up)
                {
                    IPInterfaceProperties ipProps = ni.GetIPProperties();
                    PhysicalAddress pa = ni.GetPhysicalAddress();
                    string macAddress = pa.ToString();
                    foreach (UnicastIPAddressInformation a in ipProps.UnicastAddresses)
                    {
                        if (!a.Address.Equals(IPAddress.Loopback))
                        {
                            if (isIPAssigned == false && a.IsDnsEligible)
                            {
                                isIPAssigned = true;
                            }
                            if (a.Address.AddressFamily == AddressFamily.InterNetwork)
                            {
                                IPAddress gateway = IPAddress.Any;
                                if (ipProps.GatewayAddresses.Count() > 0)
                                {
                                    gateway = ipProps.GatewayAddresses[0].Address;
                                }

                                // Keyed by adapter description; only the first IPv4 address of
                                // each adapter is kept.
                                if (!addresses.ContainsKey(ni.Description))
                                {
                                    addresses.Add(ni.Description, new NetworkData()
                                    {
                                        NetworkInterface = ni,
                                        Address = a.Address,
                                        Gateway = gateway
                                    });
                                }
                            }
                        }
                    }
                }
            }
            return addresses;
        }

        public static long Ping(IPAddress address, int size, int timeout)
        {
            try
            {
                Ping p = new Ping();
                PingOptions o = new PingOptions();
                // Sizes below 1 become 1, so the payload is never empty.
                if (size < 1)
                {
                    size = 1;
                }
                byte[] bytes = DataTools.CreateVerifiableBytes(size);
                PingReply reply = p.Send(address, timeout, bytes, o);
                // Returns the round trip time in milliseconds on success, otherwise -1.
                return (reply.Status == IPStatus.Success ? reply.RoundtripTime : -1);
            }
            catch (Exception ex)
            {
                // Any exception also gives -1, after the whole chain of inner exception messages
                // is logged.
                string msg = "Ping exception ";
                while (ex != null)
                {
                    msg += ex.Message + "\n";
                    ex = ex.InnerException;
                }
                Log.WriteLine(msg);
                return -1;
            }
        }

        public static bool IsNetworkAvailable
        {
            get
            {
                // True as soon as one adapter that is neither loopback nor tunnel is up; it reads
                // the cached list, so it can lag behind until the next refresh.
                foreach (NetworkInterface nic in AllNetworkInterfaces)
                {
                    if (nic.NetworkInterfaceType != NetworkInterfaceType.Loopback
                        && nic.NetworkInterfaceType != NetworkInterfaceType.Tunnel
                        && nic.OperationalStatus == OperationalStatus.Up)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        public static bool AreLocalPortsOpen
        {
            get
            {
                NameValueCollection NVC = ConfigurationManager.AppSettings;
                // Both ports come from appSettings and are checked as UDP; a missing or
                // non-numeric value throws here.
                int rp = int.Parse(NVC["AliveResponsePort"]);
                int sp = int.Parse(NVC["AliveRequestPort"]);
                int servicePort = 0;
                string serviceUri = Tools.GetLocalhostServiceUri().AbsoluteUri;
                System.Text.RegularExpressions.Regex re = new System.Text.RegularExpressions.Regex("^.*://.*:([0-9]*)/.*$");
                System.Text.RegularExpressions.Match m = re.Match(serviceUri);

                if (m.Groups.Count < 2)
                {
                    Log.WriteLine(string.Format("Could not extract service port # from '{0}'", serviceUri));
                    return false;
                }

                try
                {
                    // An empty capture, as with a URI that has no port, fails to convert and the
                    // property returns false.
                    servicePort = Convert.ToInt32(m.Groups[1].ToString());
                }
                catch (Exception)
                {
                    Log.WriteLine(string.Format("Could not parse service port # from '{0}'", m.Groups[1].ToString()));
                    return false;
                }

                int[] udpPorts = { rp, sp };
                int[] tcpPorts = { servicePort };
                return ArePortsOpen(udpPorts, tcpPorts);
            }
        }

        private static bool ArePortsOpen(int[] udpPorts, int[] tcpPorts)
        {
            // Windows Firewall manager, reached through its COM ProgID.
            Type NetFwMgrType = Type.GetTypeFromProgID("HNetCfg.FwMgr", false);

            NetFwTypeLib.INetFwMgr fwMgr = (NetFwTypeLib.INetFwMgr)(Activator.CreateInstance(NetFwMgrType));

            bool portAllowed;
            object allowed;
            object restricted;
            foreach (int udpPort in udpPorts)
            {
                // Passes empty strings for the image name and local address; only the allowed
                // output is used.
                fwMgr.IsPortAllowed("", NetFwTypeLib.NET_FW_IP_VERSION_.NET_FW_IP_VERSION_ANY, udpPort, "", NetFwTypeLib.NET_FW_IP_PROTOCOL_.NET_FW_IP_PROTOCOL_UDP, out allowed, out restricted);
                portAllowed = (bool)allowed;
                // The first blocked port ends the check, so the result is true only if every UDP
                // and TCP port is allowed.
                if (portAllowed == false)
                {
                    return false;
                }
            }

            foreach (int tcpPort in tcpPorts)
            {
                fwMgr.IsPortAllowed("", NetFwTypeLib.NET_FW_IP_VERSION_.NET_FW_IP_VERSION_ANY, tcpPort, "", NetFwTypeLib.NET_FW_IP_PROTOCOL_.NET_FW_IP_PROTOCOL_TCP, out allowed, out restricted);
                portAllowed = (bool)allowed;
                if (portAllowed == false)
                {
                    return false;
                }
            }
            return true;
        }


        public static int GetSignalQualityFromDbm(int signalStrengthDbm)
        {
            // -100 dBm maps to 0 %, -50 dBm maps to 100 %
            int percentQuality = (int)(((double)signalStrengthDbm + 100) / 50 * 100);
            // For example, -75 dBm gives 50, -110 gives -20 and is clamped to 0, and -40 gives 120
            // and is clamped to 100.
            if (percentQuality < 0)
            {
                percentQuality = 0;
            }
            else if (percentQuality > 100)
            {
                percentQuality = 100;
            }
            return percentQuality;
        }

        public static PhysicalAddress GetMacFromIP(IPAddress IP)
        {
            if (IP.AddressFamily != AddressFamily.InterNetwork)
            {
                throw new ArgumentException("supports just IPv4 addresses");
            }
            Int32 ipInt = IpToInt(IP);
            // A zero source address lets the system pick the interface.
            Int32 srcIpInt = 0;
            byte[] macAddr = new byte[6];
            Int32 macAddrLen = (Int32)macAddr.Length;
            Int32 ret = NetworkTools.SendArp(ipInt, srcIpInt, macAddr, ref macAddrLen);
            // Any nonzero result yields an all-zero address instead of an exception.
            if (ret != 0)
            {
                return new PhysicalAddress(new byte[6]);
            }
            return new PhysicalAddress(macAddr);
        }

        private static Int32 IpToInt(IPAddress IP)
        {
            byte[] ip = IP.GetAddressBytes();
            // Keeps the octets in the same memory order as the address bytes, which is the network
            // byte order that SendARP takes.
            return BitConverter.ToInt32(ip, 0);
        }

        /// <summary>
        /// Source: http://en.wikipedia.org/wiki/List_of_WLAN_channels
        /// </summary>
        private static uint[] WirelessChannelList = new uint[]{
             1, 2412,
             2, 2417,
             3, 2422,
             4, 2427,
             5, 2432,
             6, 2437,
             7, 2442,
             8, 2447,
             9, 2452,
            10, 2457,
            11, 2462,
            12, 2467,
            13, 2472,
            14, 2484,
           183, 4915,
           184, 4920,
           185, 4925,
           187, 4935,
           188, 4940,
           189, 4945,
           192, 4960,
           196, 4980,
            34, 5170,
            36, 5180,
            38, 5190,
            40, 5200,
            42, 5210,
            44, 5220,
            46, 5230,
            48, 5240,
            52, 5260,
            56, 5280,
            60, 5300,
            64, 5320,
           100, 5500,
           104, 5520,
           108, 5540,
           112, 5560,
           116, 5580,
           120, 5600,
           124, 5620,
           128, 5640,
           132, 5660,
           136, 5680,
           140, 5700,
           149, 5745,
           153, 5765,
           157, 5785,
           161, 5805,
           165, 5825
        };

        public static uint GetFrequencyFromChannel(uint channel)
        {
            // The table holds channels and frequencies in MHz as alternating pairs, so the loop
            // steps by 2; an unknown channel returns 0.
            for (int i = 0; i < WirelessChannelList.Length; i += 2)
            {
                if (WirelessChannelList[i] == channel)
                {
                    return WirelessChannelList[i + 1];
                }
            }
            return 0;
        }

        public static uint GetChannelFromFrequency(uint f)
        {
            if (f > 2400 && f < 2484)
            {
                // 2.4 GHz band: 2437 gives (2437 - 2407) / 5 = 6.
                return (uint)((f - 2407) / 5);
            }
            else if ((f >= 4915) && (f <= 4980))
            {
                // 4.9 GHz band: 4940 gives (4940 - 4000) / 5 = 188.
                return (uint)((f - 4000) / 5);
            }
            else if (f > 5000 && f < 5900)
            {
                // 5 GHz band: 5180 gives (5180 - 5000) / 5 = 36.
                return (uint)((f - 5000) / 5);
            }
            else if ((f >= 2484) && (f <= 2495))
            {
                // 2484 falls past the first range and lands here as channel 14.
                return 14;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Checks both conversions against every table entry and throws on the first mismatch.
        /// </summary>
        public static void Channel_Test()
        {
            for (int i = 0; i < WirelessChannelList.Length; i += 2)
            {
                uint channel = WirelessChannelList[i];
                uint frequency = WirelessChannelList[i + 1];
                uint f2 = GetFrequencyFromChannel(channel);
                if (frequency != f2)
                {
                    throw new ApplicationException("Test failed");
                }
                uint c2 = GetChannelFromFrequency(frequency);
                if (channel != c2)
                {
                    throw new ApplicationException("Test failed");
                }
            }
        }

        public static string GetProtocolString(List<double> rates, int channel, bool isTypeN)
        {
            // Each letter depends on the band and a marker rate: 6 Mbps above channel 14 for a, 11
            // and 54 Mbps at or below it for b and g, and 65 Mbps on any band for n. ConvertToMbs
            // appends 65 for type-N networks.
            bool allow_a = (channel > Max2400Channel) && rates.Contains(6.0);
            bool allow_b = (channel <= Max2400Channel) && rates.Contains(11.0);
            bool allow_g = (channel <= Max2400Channel) && rates.Contains(54.0);
            bool allow_n = rates.Contains(65.0);
            // Always four slots joined by spaces, so channel 6 with 11 and 54 Mbps but no 65 gives
            // "  b g  ".
            return (allow_a ? "a" : " ") + " " + (allow_b ? "b" : " ") + " " + (allow_g ? "g" : " ") + " " + (allow_n ? "n" : " ");
        }

    }
}
