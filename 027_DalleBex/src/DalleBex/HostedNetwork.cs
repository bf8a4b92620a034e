/*
 * Wraps the Native Wifi hosted-network calls in a class that inherits its client handle
 * (phClientHandle) and interface lookup from WlanData. Construction initializes the hosted-network
 * settings and rejects a machine whose hosted network reports unavailable. Start reads the current
 * state and stops an active network. It then sends the SSID, peer limit and passphrase, writes
 * Settings to each wireless adapter and restarts the matching devices, and polls the state once a
 * second before force-starting. Every native result goes through checkReturnCode, which turns a
 * nonzero code into an exception carrying the reason.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Net.NetworkInformation;


namespace DalleBex
{
    public class HostedNetwork : WlanData
    {
        /// <summary>
        /// Supplies the SSID, WPAPSK and adapter writes used by Start. It stays null after the
        /// parameterless constructor until GetSettings assigns it, so one of the two must run
        /// before Start.
        /// </summary>
        private Settings Settings;

        [DllImport("wlanapi.dll", SetLastError = true)]
        protected static extern int WlanHostedNetworkInitSettings([In] IntPtr hClientHandle, out WLAN_HOSTED_NETWORK_REASON pFailReason, [In, Out] IntPtr pReserved);

        [DllImport("wlanapi.dll", SetLastError = true)]
        protected static extern int WlanHostedNetworkSetProperty([In] IntPtr hClientHandle, [In] WLAN_HOSTED_NETWORK_OPCODE OpCode,
            [In] UInt32 dwDataSize, [In] IntPtr pvData, out WLAN_HOSTED_NETWORK_REASON pFailReason, [In, Out] IntPtr pReserved);

        [DllImport("wlanapi.dll", SetLastError = true)]
        protected static extern int WlanHostedNetworkSetSecondaryKey([In] IntPtr hClientHandle, [In] UInt32 dwKeyLenght, [In, MarshalAs(UnmanagedType.LPStr)] String pucKeyData,
            [In] Boolean bIsPassPhrase, [In] Boolean bPersistent, out WLAN_HOSTED_NETWORK_REASON pFailReason, [In, Out] IntPtr pReserved);

        /// <summary>
        /// Returns through pWlanHostedNetworkStatus a pointer to a native status block, which
        /// GetStatus reads field by field at fixed offsets.
        /// </summary>
        [DllImport("wlanapi.dll", SetLastError = true)]
        protected static extern int WlanHostedNetworkQueryStatus([In] IntPtr hClientHandle, out IntPtr pWlanHostedNetworkStatus, IntPtr pReserved);

        [DllImport("wlanapi.dll", SetLastError = true)]
        protected static extern int WlanHostedNetworkStartUsing([In] IntPtr hClientHandle, out WLAN_HOSTED_NETWORK_REASON pFailReason, [In, Out] IntPtr pReserved);

        [DllImport("wlanapi.dll", SetLastError = true)]
        protected static extern int WlanHostedNetworkStopUsing([In] IntPtr hClientHandle, out WLAN_HOSTED_NETWORK_REASON pFailReason, [In, Out] IntPtr pReserved);


        [DllImport("wlanapi.dll", SetLastError = true)]
        protected static extern int WlanHostedNetworkForceStart([In] IntPtr hClientHandle, out WLAN_HOSTED_NETWORK_REASON pFailReason, [In, Out] IntPtr pReserved);

        [DllImport("wlanapi.dll", SetLastError = true)]
        protected static extern int WlanHostedNetworkForceStop([In] IntPtr hClientHandle, out WLAN_HOSTED_NETWORK_REASON pFailReason, [In, Out] IntPtr pReserved);


        /// <summary>
        /// Treats any positive return as failure and throws with the message and the reason; zero
        /// passes through. The reason is shown by its enum name, e.g. "Reason =
        /// wlan_hosted_network_reason_elevation_required", or as a number if no member matches.
        /// </summary>
        protected static void checkReturnCode(int res, WLAN_HOSTED_NETWORK_REASON reason, String msg)
        {
            if (res > 0)
            {
                throw new Exception(
                  msg +
                  Environment.NewLine +
                  "Reason = " + reason);
            }
        }


        //Hosted Network Constructor
        public HostedNetwork()
            : base()
        {
            Initialize();
        }


        /// <summary>
        /// Initializes the hosted-network settings through the handle opened by WlanData, then
        /// queries the status. The check throws only for unavailable, the one state that is neither
        /// active nor idle.
        /// </summary>
        public void Initialize()
        {
            WLAN_HOSTED_NETWORK_REASON reason;
            int res = WlanHostedNetworkInitSettings(this.phClientHandle, out reason, IntPtr.Zero);
            checkReturnCode(res, reason, "Could not initialize Hosted Network Settings.");

            WLAN_HOSTED_NETWORK_STATUS status = this.GetStatus();
            if (status.HostedNetworkState != WLAN_HOSTED_NETWORK_STATE.wlan_hosted_network_active &&
                status.HostedNetworkState != WLAN_HOSTED_NETWORK_STATE.wlan_hosted_network_idle)
            {
                throw new Exception("Hosted network is not available");
            }
        }

        /// <summary>
        /// Initialize runs before the settings are stored, so if it throws, no object is produced.
        /// </summary>
        public HostedNetwork(Settings settings)
        {
            Initialize();
            this.Settings = settings;
        }

        /// <summary>
        /// Replaces any stored Settings with a fresh instance and returns that same object, so the
        /// caller's changes to it are what Start later uses.
        /// </summary>
        public Settings GetSettings()
        {
            this.Settings = new Settings();
            return this.Settings;
        }

        protected WLAN_HOSTED_NETWORK_STATUS GetStatus()
        {
            // Reads the native block at fixed byte offsets instead of marshalling the whole
            // struct. The state is the int at offset 0, and IPDeviceID is the 16-byte GUID at
            // offsets 4 through 19.
            IntPtr result = IntPtr.Zero;
            WLAN_HOSTED_NETWORK_STATUS status = new WLAN_HOSTED_NETWORK_STATUS();
            int res = WlanHostedNetworkQueryStatus(this.phClientHandle, out result, IntPtr.Zero);
            checkReturnCode(res, "Could not get hosted network status");

            status.HostedNetworkState = (WLAN_HOSTED_NETWORK_STATE)Marshal.ReadInt32(result);
            // The offsets follow the GUID layout: a 4-byte value at 4, two 2-byte values at 8 and
            // 10, then eight single bytes at 12 through 19.
            status.IPDeviceID = new Guid((uint)Marshal.ReadInt32(result, 4), 
                            (UInt16)Marshal.ReadInt16(result, 8),
                            (UInt16)Marshal.ReadInt16(result, 10), 
                            Marshal.ReadByte(result, 12), Marshal.ReadByte(result, 13),
                            Marshal.ReadByte(result, 14), Marshal.ReadByte(result, 15), 
                            Marshal.ReadByte(result, 16), Marshal.ReadByte(result, 17),
                            Marshal.ReadByte(result, 18), Marshal.ReadByte(result, 19));

            WlanFreeMemory(result);
            return status;
        }




        protected void SetAdapterValues()
        {
            // Maps each wireless interface GUID to its name; a null map throws before any adapter
            // is written or restarted.
            Dictionary<Guid, String> Interfaces = GetInterfaces();

            if (Interfaces == null)
            {
                throw new Exception("Could not read wireless adapter interfaces ");
            }

            NetAdapterDeviceClass netDevice = new NetAdapterDeviceClass();
            String detectedName;
            foreach (Guid device in Interfaces.Keys)
            {
                // Settings are written once per interface, before any device matching that
                // interface is restarted.
                Settings.WriteToAdapter(device);
                detectedName = Interfaces[device];
                foreach (Device adapter in netDevice.DevicesByDevice)
                {
                    // A device matches when its Description is a prefix of the interface name,
                    // e.g. "Wireless Adapter" matches "Wireless Adapter #2". The length test keeps
                    // Substring from throwing when the description is longer, and every matching
                    // device is restarted.
                    if (detectedName.Length >= adapter.Description.Length &&
                        adapter.Description == detectedName.Substring(0, adapter.Description.Length))
                    {
                        adapter.Restart();
                    }
                }
            }
        }

        /// <summary>
        /// Sends the SSID and peer limit as connection settings, then the passphrase as a
        /// persistent secondary key. The first failing call throws, so the key is not set when the
        /// connection settings fail.
        /// </summary>
        private void SetProperties()
        {
            WLAN_HOSTED_NETWORK_CONNECTION_SETTINGS ConnectionSettings = new WLAN_HOSTED_NETWORK_CONNECTION_SETTINGS();
            ConnectionSettings.hostedNetworkSSID = new DOT11_SSID();
            ConnectionSettings.hostedNetworkSSID.ucSSID = Settings.SSID;
            // The length is the string's character count, e.g. 7 for "MyHotsp".
            ConnectionSettings.hostedNetworkSSID.uSSIDLength = Settings.SSID.Length;
            ConnectionSettings.dwMaxNumberOfPeers = 100;

            // Copies the struct into unmanaged memory sized by Marshal.SizeOf, so the native call
            // gets a pointer together with the matching byte count.
            IntPtr ptr = Marshal.AllocHGlobal(Marshal.SizeOf(ConnectionSettings));
            Marshal.StructureToPtr(ConnectionSettings, ptr, false);

            WLAN_HOSTED_NETWORK_REASON reason;
            int res = WlanHostedNetworkSetProperty(this.phClientHandle,
                WLAN_HOSTED_NETWORK_OPCODE.wlan_hosted_network_opcode_connection_settings,
                (UInt32)Marshal.SizeOf(ConnectionSettings), ptr,
                out reason, IntPtr.Zero);
            Marshal.FreeHGlobal(ptr);
            checkReturnCode(res, reason, "Could not set hosted network properties.");

            // The length passed is one more than the passphrase's character count, so an
            // 8-character passphrase is sent with 9, which covers the terminating null added by
            // LPStr marshalling.
            res = WlanHostedNetworkSetSecondaryKey(this.phClientHandle, (UInt32)(Settings.WPAPSK.Length + 1), Settings.WPAPSK,
                true, true, out reason, IntPtr.Zero);
            checkReturnCode(res, reason, "Could not set secondary key.");
        }

        //Starts the Hosted network
        public void Start()
        {
            WLAN_HOSTED_NETWORK_STATUS status = GetStatus();
            // A state that is neither idle nor unavailable is active, so a running network is
            // force-stopped before its properties and adapters are changed.
            if (status.HostedNetworkState != WLAN_HOSTED_NETWORK_STATE.wlan_hosted_network_idle && 
                status.HostedNetworkState != WLAN_HOSTED_NETWORK_STATE.wlan_hosted_network_unavailable)
            {
                this.Stop();
            }
            SetProperties();
            SetAdapterValues();

            WLAN_HOSTED_NETWORK_STATE wlanState = WLAN_HOSTED_NETWORK_STATE.wlan_hosted_network_unavailable;
            int tryCount;
            // Polls once a second for at most 15 tries, about 15 seconds, and exits early on
            // active or idle. For example, if idle is first seen on the third check, tryCount is 2
            // and three seconds have passed.
            for (tryCount = 0; tryCount < 15; tryCount++)
            {
                System.Threading.Thread.Sleep(1000);
                status = this.GetStatus();
                wlanState = status.HostedNetworkState;
                if (wlanState == WLAN_HOSTED_NETWORK_STATE.wlan_hosted_network_active ||
                    wlanState == WLAN_HOSTED_NETWORK_STATE.wlan_hosted_network_idle)
                {
                    break;
                }
            }
            // Only unavailable throws here; after 15 tries without a break, wlanState holds the
            // last state read.
            if (wlanState == WLAN_HOSTED_NETWORK_STATE.wlan_hosted_network_unavailable)
            {
                throw new Exception("Hosted network is no longer available");
            }

            WLAN_HOSTED_NETWORK_REASON reason;
            int res = WlanHostedNetworkForceStart(this.phClientHandle, out reason, IntPtr.Zero);
            checkReturnCode(res, reason, "Could not start hosted network.");
        }

        /// <summary>
        /// Stops the Hosted network
        /// </summary>
        public void Stop()
        {
            WLAN_HOSTED_NETWORK_REASON reason;
            // Stops the network whatever its state; Start calls this only when the network is
            // active.
            int res = WlanHostedNetworkForceStop(this.phClientHandle, out reason, IntPtr.Zero);
            checkReturnCode(res, reason, "Could not stop hosted network.");
        }

        #region Enums and Structures
        /// <summary>
        /// Selects which property WlanHostedNetworkSetProperty receives; SetProperties uses only
        /// connection_settings.
        /// </summary>
        protected enum WLAN_HOSTED_NETWORK_OPCODE
        {
            wlan_hosted_network_opcode_connection_settings = 0,
            wlan_hosted_network_opcode_security_settings = 1,
            wlan_hosted_network_opcode_station_profile = 2,
            wlan_hosted_network_opcode_enable = 3
        };

        protected enum WLAN_HOSTED_NETWORK_PEER_AUTH_STATE
        {
            wlan_hosted_network_peer_state_invalid,
            wlan_hosted_network_peer_state_authenticated
        };

        /// <summary>
        /// Values are implicit, so a native reason maps to a member by position, starting at
        /// success = 0. Reordering the members changes the names that checkReturnCode reports.
        /// </summary>
        protected enum WLAN_HOSTED_NETWORK_REASON
        {
            wlan_hosted_network_reason_success,
            wlan_hosted_network_reason_unspecified,
            wlan_hosted_network_reason_bad_parameters,
            wlan_hosted_network_reason_service_shutting_down,
            wlan_hosted_network_reason_insufficient_resources,
            wlan_hosted_network_reason_elevation_required,
            wlan_hosted_network_reason_read_only,
            wlan_hosted_network_reason_persistence_failed,
            wlan_hosted_network_reason_crypt_error,
            wlan_hosted_network_reason_impersonation,
            wlan_hosted_network_reason_stop_before_start,
            wlan_hosted_network_reason_interface_available,
            wlan_hosted_network_reason_interface_unavailable,
            wlan_hosted_network_reason_miniport_stopped,
            wlan_hosted_network_reason_miniport_started,
            wlan_hosted_network_reason_incompatible_connection_started,
            wlan_hosted_network_reason_incompatible_connection_stopped,
            wlan_hosted_network_reason_user_action,
            wlan_hosted_network_reason_client_abort,
            wlan_hosted_network_reason_ap_start_failed,
            wlan_hosted_network_reason_peer_arrived,
            wlan_hosted_network_reason_peer_departed,
            wlan_hosted_network_reason_peer_timeout,
            wlan_hosted_network_reason_gp_denied,
            wlan_hosted_network_reason_service_unavailable,
            wlan_hosted_network_reason_device_change,
            wlan_hosted_network_reason_properties_change,
            wlan_hosted_network_reason_virtual_station_blocking_use,
            wlan_hosted_network_reason_service_available_on_virtual_station
        };

        /// <summary>
        /// Ordered unavailable = 0, idle = 1, active = 2; GetStatus casts the raw int at offset 0
        /// to this type.
        /// </summary>
        protected enum WLAN_HOSTED_NETWORK_STATE
        {
            wlan_hosted_network_unavailable,
            wlan_hosted_network_idle,
            wlan_hosted_network_active
        };

        protected enum DOT11_PHY_TYPE
        {
            dot11_phy_type_unknown = 0,
            dot11_phy_type_any = 1,
            dot11_phy_type_fhss = 2,
            dot11_phy_type_dsss = 3,
            dot11_phy_type_irbaseband = 4,
            dot11_phy_type_ofdm = 5,
            dot11_phy_type_hrdsss = 6,
            dot11_phy_type_erp = 7,
            dot11_phy_type_ht = 8,
            dot11_phy_type_IHV_start = 9,
            dot11_phy_type_IHV_end = 10
        }

        //InnerTypes, minor structs

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        protected struct DOT11_MAC_ADDRESS
        {
            /// <summary>
            /// Pack = 1 keeps the six bytes contiguous with no padding, giving a 6-byte address.
            /// </summary>
            public byte one;
            public byte two;
            public byte three;
            public byte four;
            public byte five;
            public byte six;
        }

        /// <summary>
        /// Uses sequential layout and the default ANSI charset, so ucSSID is an inline 32-byte
        /// buffer after the 4-byte length.
        /// </summary>
        protected struct DOT11_SSID
        {
            public int uSSIDLength;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
            public string ucSSID;
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        protected struct WLAN_HOSTED_NETWORK_STATE_CHANGE
        {
            /// <summary>
            /// Holds the old state, new state and reason in that order, as three consecutive ints.
            /// </summary>
            public WLAN_HOSTED_NETWORK_STATE OldState;
            public WLAN_HOSTED_NETWORK_STATE NewState;
            public WLAN_HOSTED_NETWORK_REASON Reason;
        }

        protected struct WLAN_HOSTED_NETWORK_PEER_STATE
        {
            public DOT11_MAC_ADDRESS PeerMacAddress;
            public WLAN_HOSTED_NETWORK_PEER_AUTH_STATE PeerAuthState;
        };


        protected struct WLAN_HOSTED_NETWORK_CONNECTION_SETTINGS
        {
            /// <summary>
            /// Marshalled as a whole by SetProperties: the SSID block followed by the peer limit.
            /// </summary>
            public DOT11_SSID hostedNetworkSSID;
            public UInt32 dwMaxNumberOfPeers;
        }

        //Primary structures
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        protected struct WLAN_HOSTED_NETWORK_STATUS
        {
            public WLAN_HOSTED_NETWORK_STATE HostedNetworkState;
            public Guid IPDeviceID;
            public DOT11_MAC_ADDRESS wlanHostedNetworkBSSID;
            public DOT11_PHY_TYPE dot11PhyType;
            public uint ulChannelFrequency;
            public uint dwNumberOfPeers;
            /// <summary>
            /// GetStatus never fills PeerList, so it stays null, as do the BSSID, PHY type,
            /// frequency and peer count defaults.
            /// </summary>
            public WLAN_HOSTED_NETWORK_PEER_STATE[] PeerList;
        }
        #endregion
    }
}
