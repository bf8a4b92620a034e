/*
 * Keeps one process-wide table from IP address to an Info record, which is created on first
 * lookup, and answers classification questions from it. GetGatewayType and GetDeviceType both
 * return Manikin as soon as a cached port check has found the server. Otherwise they trigger a
 * port check, repeated only when it is stale, and then fall back to flags that callers supply
 * through SetHasVisibleNetworks and SetHasConnectionService. Every table access goes through
 * GetInfo under a lock on the dictionary, but the Info fields are read and written outside that
 * lock.
 */
using System;
using System.Net;
using System.Collections.Generic;

namespace RalvoNor
{
    /// <summary>
    /// Manages cached queries of the current computer used by this application
    /// </summary>
    public class ComputerInfo
    {
        /// <summary>
        /// Singleton. One instance holds the cached information about every known address.
        /// </summary>
        private static ComputerInfo instance;
        /// <summary>
        /// The instance is created lazily on first access, and the constructor is private, so this
        /// property is the only way to obtain one.
        /// </summary>
        public static ComputerInfo Instance
        { get { if (instance == null) { instance = new ComputerInfo(); } return instance; } }

        /// <summary>
        /// Known addresses and their capabilities
        /// </summary>
        Dictionary<IPAddress, Info> cache = new Dictionary<IPAddress, Info>();

        private ComputerInfo()
        { }
        
        /// <summary>
        /// Clears the query-cache.
        /// </summary>
        public void Clear()
        {
            // Removing every record also discards the port-check times, so the next query for any
            // address starts with unknown flags and a fresh check.
            lock (cache)
            {
                cache.Clear();
            }
        }

        /// <summary>
        /// Determines if any of the cached addresses has a manikin server.
        /// </summary>
        public bool HasManikinServer()
        {
            lock (cache)
            {
                // One cached true is enough to return true; null and false records are passed
                // over, so an empty cache gives false.
                foreach (Info i in cache.Values)
                {
                    if (i.HasManikinServer == true)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Gets a specified address from cache. If one is not available, a new one is created.
        /// </summary>
        /// <param name="address">The address to look up</param>
        /// <param name="info">The cached or newly created information</param>
        /// <returns>True if the address was already cached.</returns>
        private bool GetInfo(IPAddress address, out Info info)
        {
            lock (cache)
            {
                // Lookup and insert happen under one lock, so two callers asking for the same new
                // address share one Info instead of both calling Add, which throws on a duplicate
                // key.
                if (!cache.TryGetValue(address, out info))
                {
                    info = new Info(address);
                    cache.Add(address, info);
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// Checks if any manikin-server is active at the specified address.
        /// </summary>
        /// <param name="address">The address to consider</param>
        private void CheckManikinServer(IPAddress address)
        {
            Info i;
            GetInfo(address, out i);
            i.CheckManikinServer();
        }

        /// <summary>
        /// Gets the type of gateways devices on this address is connected to.
        /// </summary>
        /// <param name="address">The address of the computer to consider</param>
        /// <returns>The type.</returns>
        public GatewayType GetGatewayType(IPAddress address)
        {
            Info i;
            GetInfo(address, out i);
            // Once a check has found the server, this returns without probing the port again.
            if (i.HasManikinServer == true)
            {
                return GatewayType.Manikin;
            }
            // The refreshed result is tested again before this call falls through to the network
            // flags.
            i.CheckManikinServer();
            if (i.HasManikinServer == true)
            {
                return GatewayType.Manikin;
            }
            if (i.HasVisibleNetworks == true)
            {
                return GatewayType.AccessPoint;
            }
            // HasVisibleNetworks changes only through SetHasVisibleNetworks; for an address never
            // reported it stays null and the answer is Unknown.
            if (i.HasVisibleNetworks == false)
            {
                return GatewayType.Router;
            }
            return GatewayType.Unknown;
        }

        /// <summary>
        /// Gets the type of a device.
        /// </summary>
        /// <param name="address">The address of the computer to consider</param>
        /// <returns>The type.</returns>
        public DeviceType GetDeviceType(IPAddress address)
        {
            Info i;
            GetInfo(address, out i);
            if (i.HasManikinServer == true)
            {
                return DeviceType.Manikin;
            }
            i.CheckManikinServer();
            if (i.HasManikinServer == true)
            {
                return DeviceType.Manikin;
            }
            // Set only through SetHasConnectionService: true gives Client, false gives Other, and
            // null gives Unknown.
            if (i.HasConnectionService == true)
            {
                return DeviceType.Client;
            }
            if (i.HasConnectionService == false)
            {
                return DeviceType.Other;
            }
            return DeviceType.Unknown;
        }

        /// <summary>
        /// Sets the devices HasVisibleNetworks value.
        /// </summary>
        /// <param name="address">Address of device to set for.</param>
        /// <param name="has">The new value.</param>
        public void SetHasVisibleNetworks(IPAddress address, bool? has)
        {
            Info i;
            GetInfo(address, out i);
            // GetInfo creates the record if it is absent, so a flag can be set before any query
            // for that address; passing null resets the flag to unknown.
            i.HasVisibleNetworks = has;
        }

        /// <summary>
        /// Sets the devices HasConnectionService value.
        /// </summary>
        /// <param name="address">Address of device to set for.</param>
        /// <param name="has">The new value.</param>
        public void SetHasConnectionService(IPAddress address, bool? has)
        {
            Info i;
            GetInfo(address, out i);
            i.HasConnectionService = has;
        }

        /// <summary>
        /// Defines known information about an address.
        /// </summary>
        public class Info
        {
            /// <summary>
            /// Address this object is holding information about
            /// </summary>
            public IPAddress Address { get; private set; }

            /// <summary>
            /// Maximum age in milliseconds of a manikin server check before it is repeated.
            /// </summary>
            private static int ManikinUpdateServiceConnectionCheckMaxAge = Tools.GetAppSettingOrDefault<int>("ManikinUpdateServiceConnectionCheckMaxAge", 5000);

            /// <summary>
            /// Remember time since checked.
            /// </summary>
            private DateTime lastCalled = DateTime.MinValue;

            /// <summary>
            /// Is the manikin update service running?
            /// </summary>
            public bool? HasManikinServer = null;
            /// <summary>
            /// Has this computer seen any visible networks here?
            /// </summary>
            public bool? HasVisibleNetworks = null;
            /// <summary>
            /// Is the connection servie active on this computer?
            /// </summary>
            public bool? HasConnectionService = null;

            /// <summary>
            /// Is there a thread looking at this computers manikin server state at this computer?
            /// </summary>
            private bool isRunning = false;

            /// <summary>
            /// Defines a computer.
            /// </summary>
            /// <param name="address">The address to the computer.</param>
            public Info(IPAddress address)
            {
                this.Address = address;
            }

            /// <summary>
            /// Checks the manikin server.
            /// </summary>
            public void CheckManikinServer()
            {
                // While another call on this record is inside a probe, this returns at once and
                // leaves the old or null value in place instead of waiting.
                if (isRunning) return;
                int diff = (int)DateTime.Now.Subtract(lastCalled).TotalMilliseconds;
                // A probe runs when no result is stored yet or when the last one is older than
                // ManikinUpdateServiceConnectionCheckMaxAge, with 5000 ms as the fallback; with
                // that value, a check at t is reused at t+3000 ms and repeated at t+6000 ms.
                if (!HasManikinServer.HasValue
                  || diff > ManikinUpdateServiceConnectionCheckMaxAge)
                {
                    isRunning = true;
                    HasManikinServer = ManikinModel.IsManikinPortOpen(Address);
                    // The time is stamped after the probe returns, so the age counts from the end
                    // of the last probe, not its start.
                    lastCalled = DateTime.Now;
                    isRunning = false;
                }
            }
        }
    }
}
