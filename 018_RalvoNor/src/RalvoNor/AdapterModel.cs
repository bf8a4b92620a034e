/*
 * Keeps an observable list of adapter records and updates it from
 * NetworkTools.GetInterfaceIPAddresses. The constructor schedules two periodic actions: a full
 * adapter scan, and a gateway type check that runs every 1000 and can also be run at once.
 * UpdateAdapterList replaces the whole collection when the set of adapters differs; otherwise it
 * copies fresh values into the existing records. Either way it runs the gateway type check and
 * PropertyChanged reports "AdapterList". Static helpers share one NativeWifi.WlanClient under
 * wlanClientLock to read the connected access point's BSSID, and match Inssider's visible networks
 * to an adapter by that MAC.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Text;

namespace RalvoNor
{
    public class AdapterModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Lock around for one to refresh adapter chache.        
        /// </summary>
        private object syncObj = new object();

        /// <summary>
        /// syncObj guards only reading and swapping this reference, not the collection's contents,
        /// which is why readers below iterate over a ToArray snapshot.
        /// </summary>
        private ObservableCollection<AdapterData> adapterList = new ObservableCollection<AdapterData>();
        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        public ObservableCollection<AdapterData> AdapterList
        {
            get
            {
                lock (syncObj)
                {
                    return adapterList;
                }
            }
            // Only UpdateAdapterList replaces the collection, and the event is raised after the
            // lock is released, so listeners never run while it is held.
            private set
            {
                lock (syncObj)
                {
                    adapterList = value;
                }
                OnPropertyChanged("AdapterList");
            }
        }

        /// <summary>
        /// Stays -1 until the constructor stores the id returned by Enqueue; UpdateAdapterList
        /// passes it to PerformPeriodicActionNow to run the gateway check early.
        /// </summary>
        long gatewayTypeCheckId = -1;

        public AdapterModel()
        {
            // The scan interval comes from the app setting, with 10000 used when it is absent;
            // only the gateway check's id is kept because only that action is ever triggered on
            // demand.
            var applicationAdapterCheckChangedInterval = Tools.GetAppSettingOrDefault("ApplicationAdapterCheckChangedInterval", 10000);
            Tools.ActionThreadManager.Enqueue(null, AdapterCheck, this, -1, applicationAdapterCheckChangedInterval);
            gatewayTypeCheckId = Tools.ActionThreadManager.Enqueue(null, GatewayTypeCheck, this, -1, 1000);
        }

        void AdapterCheck(object sender)
        {
            UpdateAdapterList();
        }

        void GatewayTypeCheck(object sender)
        {
            bool changed = false;

            // Iterating a snapshot keeps the loop valid even if UpdateAdapterList swaps in a new
            // collection meanwhile.
            var allAdapters = AdapterList.ToArray();
            foreach (var adapterData in allAdapters)
            {
                if (adapterData != null)
                {
                    var oldGatewayType = adapterData.GatewayType;
                    var newGatewayType = ComputerInfo.Instance.GetGatewayType(adapterData.Gateway);

                    if (oldGatewayType != newGatewayType)
                    {
                        adapterData.GatewayType = newGatewayType;
                        changed = true;
                    }
                }
            }
            // One event per pass however many adapters changed, and none when every gateway type
            // stayed the same.
            if(changed)
                OnPropertyChanged("AdapterList");
        }

        /// <summary>
        /// Update the actual list of visible network adapaters.
        /// </summary>
        public void UpdateAdapterList()
        {
            var networkAdapters = GetAdapterList();

            var oldAdapters = new List<AdapterData>();
            var newAdapters = new List<AdapterData>();

            // Copy of the current records, used only to compare against the freshly built list.
            var actualAdapters = new List<AdapterData>(AdapterList);
            
            // This is a quick way to see if there is a difference in the lists
            if (networkAdapters.Count != actualAdapters.Count)
            {
                // A count change, e.g. two adapters before and three now, rebuilds the collection;
                // the setter raises PropertyChanged, so no explicit call is needed on this path.
                AdapterList = new ObservableCollection<AdapterData>(networkAdapters);
                Tools.ActionThreadManager.PerformPeriodicActionNow(gatewayTypeCheckId);
                return;
            }

            foreach (var networkAdapter in networkAdapters)
            {
                // IndexOf relies on AdapterData's equality; a single fresh adapter with no match
                // rebuilds the whole list.
                var index = actualAdapters.IndexOf(networkAdapter);
                if (index == -1)
                {
                    AdapterList = new ObservableCollection<AdapterData>(networkAdapters);
                    Tools.ActionThreadManager.PerformPeriodicActionNow(gatewayTypeCheckId);
                    return;
                }
                // Try to update GUI with the new values *but* do not trigger 'PropertyChanged'-event.
                networkAdapter.CopyToIfAny(actualAdapters[index]);
            }
            // All adapters matched, so the existing record objects are kept and the event has to
            // be raised by hand because the setter was not used.
            Tools.ActionThreadManager.PerformPeriodicActionNow(gatewayTypeCheckId);
            OnPropertyChanged("AdapterList");
        }

        static object wlanClientLock = new Object();

        /// <summary>
        /// Replaces the shared client under the same lock GetCurrentlyConnectedBssid uses, so a
        /// lookup in progress finishes with the old client first.
        /// </summary>
        public static void RefreshWlanClient()
        {
            lock (wlanClientLock)
            {
                wlanClient = new NativeWifi.WlanClient();
            }
        }

        /// <summary>
        /// Returns the BSSID for the WLAN interface whose Id matches; null when the client reports
        /// failure, no WLAN interface matches (a wired adapter), or anything throws, since all
        /// exceptions are swallowed.
        /// </summary>
        static PhysicalAddress GetCurrentlyConnectedBssid(NetworkInterface networkInterface)
        {
            try
            {
                lock (wlanClientLock)
                {
                    if (wlanClient == null)
                    {
                        wlanClient = new NativeWifi.WlanClient();
                    }
                    if (wlanClient.Success == false)
                    {
                        return null;
                    }
                    foreach (var wlanInterface in wlanClient.Interfaces)
                    {
                        if (wlanInterface.NetworkInterface.Id.Equals(networkInterface.Id) == true)
                        {
                            return wlanInterface.CurrentConnection.wlanAssociationAttributes.Dot11Bssid;
                        }
                    }
                }
            }
            catch { }
            return null;
        }

        #region Static wifi-methods
        static NativeWifi.WlanClient wlanClient;

        static List<AdapterData> GetAdapterList()
        {
            var nis = NetworkTools.GetInterfaceIPAddresses();

            var networkAdapters = new List<AdapterData>();

            foreach (var ni in nis)
            {
                var networkData = ni.Value;
                var networkAdapter = new AdapterData();
                networkAdapter.InstanceName = networkData.NetworkInterface.Description;
                networkAdapter.NetworkInterface = networkData.NetworkInterface;
                var physAddress = networkData.NetworkInterface.GetPhysicalAddress();

                networkAdapter.Address = networkData.Address;
                networkAdapter.Gateway = networkData.Gateway;
                networkAdapter.MacAddress = GetCurrentlyConnectedBssid(networkAdapter.NetworkInterface);
                // So MacAddress holds the access point's BSSID for a connected wireless adapter
                // and the gateway's MAC otherwise; UpdateVisibleNetworks matches networks against
                // it.
                if (networkAdapter.MacAddress == null)
                    networkAdapter.MacAddress = NetworkTools.GetMacFromIP(networkAdapter.Gateway);

                // NetworkInterface.Speed is in bits per second: 54,000,000 becomes 54.0 and
                // 866,700,000 becomes 866.7 after rounding to one decimal.
                networkAdapter.LinkSpeedMbps = Math.Round(((double)(networkData.NetworkInterface).Speed / (double)(1000 * 1000)), 1);
                var gatewayType = ComputerInfo.Instance.GetGatewayType(networkAdapter.Gateway);
                networkAdapter.GatewayType = gatewayType;
                networkAdapters.Add(networkAdapter);
            }
            return networkAdapters;
        }

        /// <summary>
        /// Updates the visible wireless networks of the adapter's network interface
        /// and takes channel, signal strength, SSID and network type from the network
        /// whose MAC address matches the adapter's.
        /// </summary>
        /// <param name="data"></param>
        public static void UpdateVisibleNetworks(AdapterData data)
        {
        	// When no networks are returned the gateway is flagged as having none and the
        	// adapter's wireless fields keep their previous values.
        	var visibleNetworks = InssiderWrapper.GetVisibleNetworks(data.NetworkInterface);
            // The gateway cannot see wireless stuff.
            if (visibleNetworks == null)
            {
                ComputerInfo.Instance.SetHasVisibleNetworks(data.Gateway,false);
                return;
            }

        	data.UpdateVisibleNetworks(visibleNetworks);
			ComputerInfo.Instance.SetHasVisibleNetworks(data.Gateway, data.HasVisibleNetworks);

            // Now find *our* definition of wifi-network in Inssider's visiblenetworks.
			if (data.HasVisibleNetworks)
			{
				// Requires MacAddress to be set; both sides are compared as Inssider MacAddress
				// strings. The first match wins, and the maximum signal is reset to the current
				// reading.
				var thisMac = new Inssider.MacAddress(data.MacAddress.GetAddressBytes());
				var thisMacStr = thisMac.ToString();
				foreach (var wifiNetwork in data.VisibleNetworks)
				{
					if (thisMacStr == wifiNetwork.MacAddress.ToString())
					{
						data.Channel = wifiNetwork.Channel;
						data.SignalStrengthDBM = wifiNetwork.Rssi;
						data.SignalStrengthDBMMax = data.SignalStrengthDBM;
						data.SSID = wifiNetwork.Ssid;
						data.NetworkType = wifiNetwork.NetworkType;
						data.IsTypeN = wifiNetwork.isTypeN;
						break;
					}
				}
			}
        }

        /// <summary>
        /// Byte 0 is skipped as a size byte, then leading zeros, and the text runs up to the next
        /// zero. For {4, 0, 'a', 'b', 'c', 0} the start is 2 and the end is 5, giving "abc". An
        /// empty or all-zero array gives "".
        /// </summary>
        public static string GetSsid(byte[] ssidBytes)
        {
            int i = 1; // Skip size bytes
            int firstNonZeroByte = 0;
            int lastNonZeroByte = 0;
            int length = ssidBytes.Length;
            // Skip all 0 characters
            while ((i < length) && ssidBytes[i] == 0)
            {
                i++;
            }
            firstNonZeroByte = i;
            while ((i < length) && ssidBytes[i] != 0)
            {
                i++;
            }
            lastNonZeroByte = i;
            string ssid = "";
            if ((lastNonZeroByte > firstNonZeroByte) && (firstNonZeroByte > 0))
            {
                ssid = System.Text.Encoding.ASCII.GetString(ssidBytes, firstNonZeroByte, lastNonZeroByte - firstNonZeroByte);
            }
            return ssid;
        }
        #endregion

        #region Publics

        /// <summary>
        /// Returns true when the counts differ, an adapter's InstanceName is not a key of the fresh
        /// result, or its Address differs; false only when every record passes.
        /// </summary>
        public static bool IsAdapterListChanged(IEnumerable<AdapterData> list)
        {
            var nis = NetworkTools.GetInterfaceIPAddresses();
            if (nis.Values.Count != list.Count())
                return true;
            foreach (var adapterData in list)
            {
                NetworkData networkData;
                if (!nis.TryGetValue(adapterData.InstanceName, out networkData))
                {
                    return true;
                }
                if (networkData.Address != adapterData.Address) // Ipv6 - does it change?
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Find an adapter model from the supplied gateay.
        /// The gateway is often the default gateway to the adapter
        /// - thus the easiest way to find an adatper
        /// </summary>
        /// <param name="gateway"></param>
        /// <returns></returns>
        public AdapterData FindAdapter(IPAddress gateway)
        {
            // The snapshot is taken under the lock, then searched without it. Addresses are
            // compared as strings, so equal gateways held in separate IPAddress objects still
            // match. The first match is returned, and gateway must not be null.
            AdapterData[] actualAdapteres;
            lock (syncObj)
            {
                actualAdapteres = AdapterList.ToArray();
            }
            foreach (var networkAdapter in actualAdapteres)
            {
                if (networkAdapter.Gateway != null && networkAdapter.Gateway.ToString() == gateway.ToString())
                {
                    return networkAdapter;
                }
            }
            return null;
        }
        #endregion
    }
}
