/*
 * Manages the IP settings of network adapters through WMI and the registry. SetStaticAddress gives
 * adapters that hold a link-local address consecutive static addresses and returns their IDs.
 * ClearStaticAddress later takes that same ID list, switches those adapters back to DHCP and
 * restarts them. ClearAlternate deletes DHCP alternate configurations in the 192.168.169 range
 * from the registry. Most changes need administrator rights, which IsElevated reports and
 * RunElevated can request for another program; each step is logged.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Management;
using Microsoft.Win32;
using System.Net;
using System.Net.NetworkInformation;
using System.Security.Principal;
namespace ManikinUpdateClient
{
    static class NetworkTools
    {
        /// <summary>
        /// These are the outcomes of the parameterless ClearAlternate, from lowest to highest
        /// precedence: NoChange, Cleared, Failed, RequireElevated. A higher outcome for any adapter
        /// replaces a lower one.
        /// </summary>
        internal enum ClearAlternateResult { NoChange, RequireElevated, Failed, Cleared }

        public static bool IsElevated
        {
            get
            {
                // True when the current token is in the Administrators role; under UAC a
                // non-elevated administrator reports false. Each read queries the identity afresh
                // and writes a log line.
                WindowsPrincipal pr = new WindowsPrincipal(WindowsIdentity.GetCurrent());
                bool isElevated = pr.IsInRole(WindowsBuiltInRole.Administrator);
                Log.Info("Application is running in elevated mode: {0}", isElevated);
                return isElevated;
            }
        }
        /// <summary>
        /// Disable and enable the adapters in the list
        /// </summary>
        /// <param name="adapterIds"></param>
        /// <returns></returns>
        private static void ResetAdapters(List<string> adapterIds)
        {
            Log.Info("ResetAdapters: " + string.Join(", ", adapterIds));
            using (ManagementClass adapters = new ManagementClass("Win32_NetworkAdapter"))
            {
                // Adapters are matched by GUID, the same value the configuration class exposes as
                // SettingID, so IDs from SetStaticAddress find their adapters here.
                using (ManagementObjectCollection instances = adapters.GetInstances())
                {
                    foreach (ManagementObject ni in instances)
                    {
                        using (ni)
                        {
                            string guid = (string)ni["GUID"];
                            if (adapterIds.Contains(guid))
                            {
                                Log.Info("Disable/enable network adapter {0}", guid);
                                // Reset adapter (disable/enable)
                                ni.InvokeMethod("Disable", null);
                                ni.InvokeMethod("Enable", null);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns null when the adapter has no interface key, no alternate configuration, or an
        /// alternate address outside the pattern. Returns false when reading or deleting the
        /// alternate key throws. Returns true after the key is deleted and the interface's
        /// ActiveConfigurations value is removed. The pattern is used only when it has exactly
        /// three bytes.
        /// </summary>
        internal static bool? ClearAlternate(string nicid, byte[] ippattern = null)
        {
            Log.Info("Check clearing alternate IP address for network adapter {0}", nicid);
            bool patterncheck = ippattern != null && ippattern.Length == 3;
            RegistryKey lmkey = Registry.LocalMachine;

            RegistryKey nicBoundKey = lmkey.OpenSubKey(@"SYSTEM\CurrentControlSet\Services\Tcpip\Parameters\Interfaces\" + nicid, false);
            if (nicBoundKey == null)
            {
                Log.Info("No alternate configuration");
                return null;
            }
            Log.Info("Found alternate configuration in interfaces");
            nicBoundKey.Close();

            nicBoundKey = lmkey.OpenSubKey(@"SYSTEM\CurrentControlSet\Services\Dhcp\Configurations", false);
            if (nicBoundKey != null)
                nicBoundKey.Close();
            string idKey = "Alternate_" + nicid;
            try
            {
                using (RegistryKey nickey = lmkey.OpenSubKey(@"SYSTEM\CurrentControlSet\Services\Dhcp\Configurations\" + idKey, false))
                {
                    byte[] NicOptionsKey = null;
                    if (nickey != null)
                    {
                        NicOptionsKey = nickey.GetValue("Options") as byte[];
                    }
                    else
                    {
                        Log.Info("No alternate configuration found");
                        return null;
                    }
                    if (patterncheck)
                        Log.Info("Matching IP pattern: {0}.{1}.{2}", ippattern[0], ippattern[1], ippattern[2]);
                    byte[] startIP = null;
                    // The code takes bytes 20 to 23 of the Options value as the alternate address.
                    if (NicOptionsKey != null && NicOptionsKey.Length > 23)
                    {
                        startIP = new byte[] { NicOptionsKey[20], NicOptionsKey[21], NicOptionsKey[22], NicOptionsKey[23] };
                        Log.Info("Alternate IP: {0}.{1}.{2}.{3}", startIP[0], startIP[1], startIP[2], startIP[3]);
                    }
                    // With no usable pattern, or no address read from Options, the alternate key
                    // is deleted without any match test; only a readable address that differs from
                    // the pattern leaves it in place.
                    if (patterncheck && startIP != null)
                    {
                        if (startIP[0] == ippattern[0] && startIP[1] == ippattern[1] && startIP[2] == ippattern[2])
                        {
                            Log.Info("Matched pattern {0}.{1}.{2}.*, removing the alternate key", ippattern[0], ippattern[1], ippattern[2]);
                            using (RegistryKey deleteNicHandle = lmkey.OpenSubKey(@"SYSTEM\CurrentControlSet\Services\Dhcp\Configurations", true))
                            {
                                // DeleteSubKeyTree with false does not throw when the key is already
                                // gone.
                                deleteNicHandle.DeleteSubKeyTree(idKey, false);
                            }
                        }
                        else
                        {
                            Log.Info("Did not match pattern {0}.{1}.{2}.*", ippattern[0], ippattern[1], ippattern[2]);
                            return null;
                        }
                    }
                    else
                    {
                        Log.Info("Removing alternate key");
                        using (RegistryKey deleteNicHandle = lmkey.OpenSubKey(@"SYSTEM\CurrentControlSet\Services\Dhcp\Configurations", true))
                        {
                            deleteNicHandle.DeleteSubKeyTree(idKey, false);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure inside the try, such as missing rights to open the key for writing,
                // is reported as false, which the caller treats as needing elevation.
                Log.Info(ex, string.Format("Failed to clear alternate configuration for id: {0}", nicid));
                return false;
            }

            lmkey.Close();

            Log.Info("Clearing active configurations on the interface");
            // This writable open is outside the try, so a failure here propagates to the caller,
            // whose SecurityException handler maps it to RequireElevated.
            nicBoundKey = lmkey.OpenSubKey(@"SYSTEM\CurrentControlSet\Services\Tcpip\Parameters\Interfaces\" + nicid, true);
            nicBoundKey.DeleteValue("ActiveConfigurations", false);
            nicBoundKey.Close();

            Log.Info("Cleared alternate configuration for id: {0}", nicid);
            return true;

        }

        internal static ClearAlternateResult ClearAlternate()
        {
            ClearAlternateResult result = ClearAlternateResult.NoChange;
            // Only alternate addresses of the form 192.168.169.* are removed.
            byte[] ippattern = new byte[] { 192, 168, 169 };
            Log.Info("Clearing alternate addresses matching the pattern 192.168.169.*");
            foreach (var nif in NetworkInterface.GetAllNetworkInterfaces())
            {
                try
                {
                    Log.Info("Checking alternate configuration for {0}/{1}", nif.Name, nif.Id);
                    bool? res = ClearAlternate(nif.Id, ippattern);
                    // Trace: adapter A clears (Cleared), adapter B throws (Failed) and adapter C
                    // returns false (RequireElevated), which gives RequireElevated; A alone gives
                    // Cleared.
                    if (res == true)
                    {
                        Log.Info("Cleared alternate configuration");
                        if (result == ClearAlternateResult.NoChange)
                            result = ClearAlternateResult.Cleared;
                    }
                    else if (res == false)
                    {
                        Log.Info("Failed to clear alternate configuration");
                        result = ClearAlternateResult.RequireElevated;
                    }
                    else
                    {
                        Log.Info("Did not find any matching alternate configuration");
                    }
                }
                catch (System.Security.SecurityException ex)
                {
                    Log.Info(string.Format("Security exception: Failed to clear alternate configuration for {0}/{1} : {2}",
                    nif.Name, nif.Id, ex));
                    result = ClearAlternateResult.RequireElevated;
                }
                catch (Exception ex)
                {
                    Log.Info(string.Format("Failed to clear alternate configuration for {0}/{1} : {2}",
                    nif.Name, nif.Id, ex));
                    // A generic failure never replaces an earlier RequireElevated result.
                    if (result != ClearAlternateResult.RequireElevated)
                        result = ClearAlternateResult.Failed;
                }
            }
            return result;
        }
        /// <summary>
        /// Clear the static ip address on the adapters in the list and reset them.
        /// Fails only when the list is empty.
        /// </summary>
        /// <param name="adapterIds"></param>
        /// <returns></returns>
        internal static bool ClearStaticAddress(List<string> adapterIds)
        {
            Log.Info("ClearStaticAddress: " + string.Join(", ", adapterIds));
            // An empty list returns false before touching WMI; otherwise the result is true
            // whether or not any adapter matched or the WMI calls succeeded.
            if (adapterIds.Count == 0)
                return false;
            object obj;
            List<string> currentOnly = new List<string>();
            using (ManagementClass ipAdapter = new ManagementClass("Win32_NetworkAdapterConfiguration"))
            {
                using (ManagementObjectCollection ppIPAdapterCol = ipAdapter.GetInstances())
                {
                    foreach (ManagementObject ppIPAdapter in ppIPAdapterCol)
                    {
                        string settingID = (string)ppIPAdapter["SettingID"];

                        if (settingID != null && adapterIds.Contains(settingID))
                        {
                            Log.Info("Clearing static ip address for adapter {0}", settingID);
                            // An empty server list removes the static DNS servers, and EnableDHCP
                            // then switches the address back to DHCP.
                            obj = ppIPAdapter.InvokeMethod("SetDNSServerSearchOrder", new object[] { new string[] { } });
                            Log.Info("SetDNSServerSearchOrder --> {0}", obj);

                            obj = ppIPAdapter.InvokeMethod("EnableDHCP", null);
                            Log.Info("EnableDHCP --> {0}", obj);
                            // Only adapters still present get reset, so IDs of adapters that no
                            // longer exist are skipped silently.
                            currentOnly.Add(settingID);
                        }
                    }
                }
            }
            ResetAdapters(currentOnly);
            return true;
        }

        /// <summary>
        /// Sets static ip address on all interfaces that have a link local address.
        /// Success if at least one interface has this.
        /// </summary>
        /// <param name="startAddresss"></param>
        /// <returns></returns>
        internal static bool SetStaticAddress(out List<string> adapterIds, IPAddress startAddresss)
        {
            Log.Info("SetStaticAddress");
            // The out list is always created, so callers receive an empty list rather than null
            // when no adapter qualifies.
            adapterIds = new List<string>();
            byte next = 0;
            using (ManagementClass networkAdapter = new ManagementClass("Win32_NetworkAdapterConfiguration"))
            {
                using (ManagementObjectCollection ppIPAdapterCol = networkAdapter.GetInstances())
                {
                    foreach (ManagementObject ppIPAdapter in ppIPAdapterCol)
                    {
                        // Only adapters with IP enabled are considered, and of those only ones
                        // holding a 169.254.x.x address, which Windows assigns when DHCP gets no
                        // answer.
                        if ((bool)ppIPAdapter["IPEnabled"])
                        {
                            string settingID = (string)ppIPAdapter["SettingID"];
                            string[] ipaddresses = (string[])ppIPAdapter["IPAddress"];
                            Log.Info("Checking adapter {0} with addresses {1}", settingID, string.Join(", ", ipaddresses));
                            bool haslinklocaladdress = ipaddresses.Any(s => s.StartsWith("169.254."));
                            Log.Info("This adapter has a link local address: {0}", haslinklocaladdress);
                            if (haslinklocaladdress)
                            {
                                adapterIds.Add(settingID);
                                using (ManagementBaseObject newIP = ppIPAdapter.GetMethodParameters("EnableStatic"))
                                {
                                    var addressparts = startAddresss.GetAddressBytes();
                                    addressparts[3] += next++;  // Different ips for each adapter
                                    string address = new IPAddress(addressparts).ToString();
                                    Log.Info("Setting static IP address to {0}", address);
                                    // The WMI return code is only logged; the adapter is already
                                    // in the returned list either way.
                                    var res = ppIPAdapter.InvokeMethod("EnableStatic", new object[] { new string[] { address }, new string[] { "255.255.255.0" } });
                                    Log.Info("EnableStatic -> {0}", res);
                                }
                            }
                        }
                    }
                }
            }
            {
                int c = adapterIds.Count();
                Log.Info("Found {0} adapters with link local addresses", c);
                // True when at least one adapter had a link-local address, regardless of whether
                // setting its address worked.
                return c > 0;
            }
        }

        public static bool RunElevated(string fileName)
        {
            //Start the application as a new process
            ProcessStartInfo processStartInfo = new ProcessStartInfo();

            // The runas verb makes the shell ask for elevation through UAC.
            processStartInfo.Verb = "runas";
            processStartInfo.FileName = fileName;

            //
            // Note! The try/catch will catch the Win32 exception about refused
            // request for elevated process
            //
            try
            {
                // The started process is not awaited, so true only means that it was launched.
                Process.Start(processStartInfo);
                return true;
            }
            catch (System.ComponentModel.Win32Exception ex)
            {
                // Declining the UAC prompt surfaces as Win32Exception and yields false; other
                // exception types propagate to the caller.
                Log.Info(ex, "RunElevated failed, probably because the user canceled the UAC window");
                return false;
            }
        }

    }
}
