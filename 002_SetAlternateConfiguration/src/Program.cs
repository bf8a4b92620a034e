/*
 * Command-line tool that switches a Windows network interface between DHCP, a static address and a
 * DHCP alternate configuration. It does this either by writing Tcpip and Dhcp registry values
 * directly or by calling WMI adapter methods. Main picks a command from the argument count and
 * first argument, turns the interface's friendly name into its Id through FindInterface, then
 * calls the registry or WMI helpers, some of which finish by disabling and re-enabling the adapter
 * with ResetAdapter. SetAlternate writes a binary Options blob that ClearAlternate later reads
 * back to decide whether to delete it. Failures are recorded in the shared static lastError, whose
 * integer value becomes the exit code.
 */
using System;
using System.Collections.Generic;
using System.Net;
using Microsoft.Win32;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;
using System.Management;

namespace SetAlternateConfiguration {
    class Program {

        /// <summary>
        /// Each interface has a subkey here named by its Id; ClearStatic, ClearAlternate and
        /// SetAlternate all append the Id to this path.
        /// </summary>
        const string REGKEY_TCPIP_INTERFACES = @"SYSTEM\CurrentControlSet\Services\Tcpip\Parameters\Interfaces";
        /// <summary>
        /// Alternate configurations live under this key as subkeys named "Alternate_" plus the
        /// interface Id.
        /// </summary>
        const string REGKEY_DHCP_CONFIG = @"SYSTEM\CurrentControlSet\Services\Dhcp\Configurations";

        /// <summary>
        /// Values are returned from Main as the process exit code, so 0 means success and every
        /// failure code is 1001 or above.
        /// </summary>
        public enum ErrorEnum {
            NoError = 0,
            UnableToFindInterface = 1001,
            Exception = 1002,
            CommandNotFound = 1003,
            ResetAdapterFailed = 1004
        };

        /// <summary>
        /// Shared by all helpers; it stays NoError unless a failure path sets it, and a later
        /// failure overwrites an earlier one.
        /// </summary>
        private static ErrorEnum lastError = ErrorEnum.NoError;

        [DllImport("kernel32.dll", EntryPoint = "OutputDebugString")]
        private static extern void OutputDebugString(string lpOutputString);

        /// <summary>
        /// Sends each message to standard output and to any attached debugger, so output shows both
        /// in a console and in a debug viewer.
        /// </summary>
        private static void Log(string msg) {
            Console.WriteLine(msg);
            OutputDebugString(msg);
        }

        /// <summary>
        /// Finds the WMI adapter whose GUID property equals nicid by exact string compare, then
        /// calls Disable and Enable on it. Returns true when either call threw, the reverse of a
        /// success flag. If no adapter matches, it returns false having done nothing but log.
        /// </summary>
        private static bool ResetAdapter(string nicid) {
            bool failed = false;

            using (var mcAdapter = new ManagementClass("Win32_NetworkAdapter")) {

                foreach (ManagementObject adapter in mcAdapter.GetInstances()) {
                    Log("---------------------------------------");
                    string id = null;
                    // Every property of every adapter is logged, not only the matching one.
                    foreach (PropertyData p in adapter.Properties) {
                        Log($"Adapter property: {p.Name} = {p.Value}");
                        if (p.Name == "GUID") {
                            id = p.Value as string;
                        }
                    }
                    if( id != null && nicid == id) {
                        Log($"Disable/enable network adapter {id}");
                        try {
                            adapter.InvokeMethod("Disable", null);
                        } catch( Exception ex ) {
                            Log($"ResetAdapter.Disable: {ex}");
                            failed = true;
                        }
                        // Enable sits in its own try, so a failed Disable still leads to an Enable
                        // attempt rather than leaving the adapter disabled.
                        try {
                            adapter.InvokeMethod("Enable", null);
                        } catch( Exception ex ) {
                            Log($"ResetAdapter.Enable: {ex}");
                            failed = true;
                        }
                    }
                }
            }

            return failed;
        }

        /// <summary>
        /// Windows XP uses IPAddress and SubnetMask for multi systems of old systems.
        /// Vista uses the alternateconfiguration style since vista
        /// </summary>
        private static bool IsWinXPOrEarlier {
            // Major version 5 yields true, and 6 or higher yields false.
            get { return Environment.OSVersion.Version.Major < 6; }
        }

        /// <summary>
        /// Returns false without changes when the interface has no Tcpip subkey. Otherwise it
        /// switches the interface to DHCP by writing registry values directly, with no adapter
        /// reset.
        /// </summary>
        private static bool ClearStatic(string nicid) {
            Log("ClearStatic " + nicid);

            RegistryKey localKey = Registry.LocalMachine;
            RegistryKey ourKey = localKey.OpenSubKey(REGKEY_TCPIP_INTERFACES + @"\" + nicid, true);

            if (ourKey == null) {
                return false;
            }

            Log("Found key " + nicid);

            ourKey.SetValue("EnableDHCP", 1, RegistryValueKind.DWord);

            // Vista prefers no values (and will complain if you set to 0.0.0.0), WinXP needs the empy 0.0.0.0 value
            var empty = IsWinXPOrEarlier ? new string[] { "0.0.0.0" } : new string[] { } ;
            ourKey.SetValue("IPAddress", empty, RegistryValueKind.MultiString);
            ourKey.SetValue("SubnetMask", empty, RegistryValueKind.MultiString);
            // Safe Backup Values that get Populated Once You Grab DHCP
            ourKey.SetValue("DhcpIPAddress", "255.0.0.0", RegistryValueKind.String);
            ourKey.SetValue("DhcpSubnetMask", "255.0.0.0", RegistryValueKind.String);

            ourKey.SetValue("NameServer", "", RegistryValueKind.String);
            // Gateway values are written as empty multi-strings on every OS version, unlike the
            // address values above.
            ourKey.SetValue("DefaultGateway", new string[] { }, RegistryValueKind.MultiString);
            ourKey.SetValue("DefaultGatewayMetric", new string[] { }, RegistryValueKind.MultiString);
            // Passing false means a missing value is ignored instead of throwing.
            ourKey.DeleteValue("DisableDhcpOnConnect", false);
            ourKey.Close();

            return true;
        }

        /// <summary>
        /// Removes the interface's alternate configuration. With onlyClearIfUsingSpecificIP true,
        /// deletion happens only when the stored Options blob holds an address starting
        /// 192.168.169; otherwise it deletes unconditionally. Returns true only after the subkey is
        /// deleted and ActiveConfigurations is removed.
        /// </summary>
        private static bool ClearAlternate(string nicid, bool onlyClearIfUsingSpecificIP = false) {
            RegistryKey localKey = Registry.LocalMachine;
            RegistryKey ourKey = localKey.OpenSubKey(REGKEY_TCPIP_INTERFACES + @"\" + nicid, true);
            if (ourKey == null) {
                return false;
            }
            Log("Found key " + nicid);
            ourKey.Close();

            // Opened writable for the subkey delete below; it may be null, hence the
            // null-conditional calls.
            ourKey = localKey.OpenSubKey(REGKEY_DHCP_CONFIG, true);

            string alternateKey = "Alternate_" + nicid;
            try {
                Log("Found Alternate key");
                // Read-only open; a missing subkey leaves options null, which fails the address
                // test below.
                RegistryKey key = localKey.OpenSubKey(REGKEY_DHCP_CONFIG + @"\" + alternateKey);

                byte[] options = null;
                if (key != null) {
                    options = key.GetValue("Options") as byte[];
                    key.Close();
                }

                Log("Only use specific IP?");
                if (!onlyClearIfUsingSpecificIP || (options != null && options.Length >= 23 && options[20] == 192 && options[21] == 168 && options[22] == 169)) {
                    // False here makes a missing subkey a no-op rather than an error.
                    ourKey?.DeleteSubKeyTree(alternateKey, false);
                    Log("Matched 192.168.169.*, removing the alternate key");
                }
                else {
                    Log("Did not match 192.168.169.*");
                    return false;
                }

            }
            catch (Exception ex) {
                Log($"ClearAlternate: {ex}");
                lastError = ErrorEnum.Exception;
                return false;
            }
            finally {
                // Runs on the early return paths as well, so the Dhcp configuration key is closed
                // whichever branch was taken.
                ourKey?.Close();
            }
            localKey.Close();

            Log("Did not match 192.168.169.*");

            // SetAlternate points ActiveConfigurations at the alternate subkey; deleting the value
            // here drops that reference now that the subkey is gone.
            ourKey = localKey.OpenSubKey(REGKEY_TCPIP_INTERFACES + @"\" + nicid, true);
            ourKey.DeleteValue("ActiveConfigurations", false);
            ourKey.Close();

            return true;
        }


        /// <summary>
        /// Matches the WMI configuration whose SettingID equals adapterId and calls EnableStatic
        /// with one address and one mask. The return value is only logged, so a nonzero result does
        /// not reach lastError.
        /// </summary>
        private static void SetStatic_WMI(string adapterId, IPAddress address, IPAddress mask) {
            using (var mclass = new ManagementClass("Win32_NetworkAdapterConfiguration")) {
                using (var instances = mclass.GetInstances()) {
                    foreach (ManagementObject o in instances) {
                        string id = (string)o["SettingID"];
                        if (adapterId == id) {
                            using (var inParams = o.GetMethodParameters("EnableStatic")) {

                                Log( $"Setting static IP address to {address}");
                                
                                var rv = o.InvokeMethod("EnableStatic", new object[] { new string[] { address.ToString() }, new string[] { mask.ToString() } });

                                Log( $"EnableStatic -> {rv}");
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Clears the DNS server list with an empty array, then enables DHCP on the first
        /// configuration whose SettingID equals adapterId and returns true. Returns false when no
        /// configuration matches.
        /// </summary>
        private static bool ClearStatic_WMI(string adapterId) {
            using (var mclass = new ManagementClass("Win32_NetworkAdapterConfiguration")) {
                using (var instances = mclass.GetInstances()) {
                    foreach (ManagementObject o in instances) {
                        string id = (string)o["SettingID"];
                        if (adapterId == id) {
                            Log( $"Clearing static ip address for adapter {adapterId}" );
                            var rv = o.InvokeMethod("SetDNSServerSearchOrder", new object[] { new string[] { } });
                            Log( $"SetDNSServerSearchOrder --> {rv}" );
                            rv = o.InvokeMethod("EnableDHCP", null);
                            Log( $"EnableDHCP --> {rv}" );
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Order matters: ActiveConfigurations is pointed at the alternate subkey, the subkey is
        /// created or opened and its Options blob written, and only then is the adapter reset.
        /// OpenSubKey returns null for an unknown interface, so the first SetValue throws and Main
        /// catches it as Exception.
        /// </summary>
        private static void SetAlternate(string nicid, IPAddress ipAddress, IPAddress subnetMask) {
            RegistryKey localKey = Registry.LocalMachine;
            RegistryKey ourKey = localKey.OpenSubKey(REGKEY_TCPIP_INTERFACES + @"\" + nicid, true);
            ourKey.SetValue("ActiveConfigurations", new string[] { "Alternate_" + nicid }, RegistryValueKind.MultiString);
            ourKey.Close();
            ourKey = localKey.CreateSubKey(REGKEY_DHCP_CONFIG + @"\Alternate_" + nicid);

            // I unearthed the following, but I was unable to find any documentation for it. All reference to these undocumented registry keys I found via Bing.com,
            // they are basically unique to this article on Microsoft's website; http://technet.microsoft.com/en-us/library/cc739867.
            List<byte> Options = new List<byte>();
            // The blob is two records of the same layout: one byte, seven zero bytes, one byte,
            // seven zero bytes, four constant bytes, then the value's address bytes. For IPv4 each
            // record is 24 bytes, 48 in total, with the address at offsets 20 to 23 and the mask
            // at 44 to 47.
            Options.Add(50);
            Options.AddRange(new byte[7]);
            Options.Add(4);
            Options.AddRange(new byte[7]);
            Options.AddRange(new byte[] { 255, 255, 255, 127 });
            Options.AddRange(ipAddress.GetAddressBytes());

            Options.Add(1);
            Options.AddRange(new byte[7]);
            Options.Add(4);
            Options.AddRange(new byte[7]);
            Options.AddRange(new byte[] { 255, 255, 255, 127 });
            Options.AddRange(subnetMask.GetAddressBytes());
            ourKey.SetValue("Options", Options.ToArray(), RegistryValueKind.Binary);
            ourKey.Close();
            localKey.Close();

            // The reset result is ignored, so a failed disable or enable does not change the exit
            // code.
            ResetAdapter(nicid);
        }

        /// <summary>
        /// Returns the first interface whose friendly name matches exactly, case included, or null
        /// when none does.
        /// </summary>
        private static NetworkInterface FindInterface(string name) {

            foreach (NetworkInterface ni in NetworkInterface.GetAllNetworkInterfaces()) {
                if (ni.Name == name) {
                    return ni;
                }
            }
            return null;
        }

        /// <summary>
        /// Dispatches on argument count and first argument; a command given the wrong number of
        /// arguments falls through to the usage text with CommandNotFound.
        /// </summary>
        static int Main(string[] args) {

            try {
                // Only interfaces whose alternate configuration was actually deleted are reset,
                // but the log line after is written for every interface.
                if (args.Length == 1 && args[0] == "ClearSafe") {
                    var networkInterfaces = NetworkInterface.GetAllNetworkInterfaces();
                    foreach (NetworkInterface nic in networkInterfaces) {
                        if(ClearAlternate(nic.Id, onlyClearIfUsingSpecificIP: true)) {
                            ResetAdapter (nic.Id );
                        }
                        Log($"Clear alternate configuration for {nic.Name}/{nic.Id}");
                    }
                }
                else if (args.Length == 1 && args[0] == "ClearNoReset") {
                    var networkInterfaces = NetworkInterface.GetAllNetworkInterfaces();
                    foreach (NetworkInterface nic in networkInterfaces) {
                        ClearAlternate(nic.Id, onlyClearIfUsingSpecificIP: true);
                        Log($"Clear alternate configuration (NoReset) for {nic.Name}/{nic.Id}");
                    }
                }
                else if (args.Length == 4 && args[0] == "SetAlternate") {
                    string name = args[1];
                    var nic = FindInterface(name);
                    if (nic == null) {
                        return (int)ErrorEnum.UnableToFindInterface;
                    }
                    // IPAddress.Parse throws FormatException on malformed text, which the outer
                    // catch turns into exit code 1002.
                    var address = IPAddress.Parse(args[2]);
                    var mask = IPAddress.Parse(args[3]);

                    Log($"Set alternate configuration for {nic.Name}/{nic.Id} to {address}/{mask}");

                    // The interface is first given DHCP registry values and then the alternate
                    // configuration.
                    ClearStatic(nic.Id);

                    SetAlternate(nic.Id, address, mask);

                }
                else if (args.Length == 4 && (args[0] == "SetStatic" || args[0] == "Set")) {
                    string name = args[1];
                    var nic = FindInterface(name);
                    if (nic == null) {
                        return (int)ErrorEnum.UnableToFindInterface;
                    }
                    var address = IPAddress.Parse(args[2]);
                    var mask = IPAddress.Parse(args[3]);

                    Log($"Set static configuration for {nic.Name}/{nic.Id} to {address}/{mask}");

                    SetStatic_WMI(nic.Id, address, mask);                
                    
                }
                else if (args.Length == 2 && args[0] == "SetDHCP") {
                    string name = args[1];
                    var nic = FindInterface(name);
                    if (nic == null) {
                        return (int)ErrorEnum.UnableToFindInterface;
                    }

                    // Deletes unconditionally, whatever the stored address; neither result is
                    // checked and no adapter reset follows.
                    ClearAlternate(nic.Id, false);
                    
                    ClearStatic(nic.Id);

                    Log($"Set DHCP for {nic.Name}/{nic.Id}");
                }
                else if ( args.Length == 2 && args[0] == nameof(ResetAdapter)) {
                    string name = args[1];
                    var nic = FindInterface(name);
                    if (nic == null) {
                        return (int)ErrorEnum.UnableToFindInterface;
                    }

                    // ResetAdapter returns true on failure, so true here maps to exit code 1004.
                    if (ResetAdapter(nic.Id)) {
                        lastError = ErrorEnum.ResetAdapterFailed;
                    }
                    Log( $"ResetAdapter for {nic.Name}/{nic.Id}" );
                }
                else {
                    System.Console.WriteLine("Usage:");
                    System.Console.WriteLine("  SetAlternateConfiguration ClearSafe");
                    System.Console.WriteLine("  SetAlternateConfiguration SetDHCP <name>");
                    System.Console.WriteLine("  SetAlternateConfiguration SetAlternate <name> <address> <mask>");
                    System.Console.WriteLine("  SetAlternateConfiguration SetStatic <name> <address> <mask>");
                    lastError = ErrorEnum.CommandNotFound;
                }
            }
            catch (Exception ex) {
                // Any exception escaping a command, including from the registry helpers, ends here
                // and yields 1002.
                Log( $"Exception: {ex}" );
                lastError = ErrorEnum.Exception;
            }

            Log( $"Return value: {(int)lastError} - {lastError}" );

            return (int)lastError;
        }
    }
}
