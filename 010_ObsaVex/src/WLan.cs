/*
 * Configures and reads two settings of the first wireless adapter, background scanning and media
 * streaming mode, through the Windows Native Wifi API in wlanapi.dll. configureWLAN drives the
 * whole sequence: initWLan opens a client handle into the shared clientHandle field, the setters
 * apply what the application settings ask for, the getters read the values back so an unexpected
 * state is logged, and closeWLan releases the handle. Every getter and setter first enumerates
 * interfaces, copies the native list into managed structs, frees it, and then acts on entry 0
 * only. Results are ints rather than exceptions, with -1 meaning no interface could be enumerated.
 */
using System;
using System.Runtime.InteropServices;

namespace ObsaVex
{
    public class WLan
    {
        /// <summary>
        /// Managed copy of the native interface list, built by reading the raw memory the API
        /// returns field by field rather than by automatic marshaling.
        /// </summary>
        public struct WLAN_INTERFACE_INFO_LIST
        {
            public int dwNumberOfItems;

            public int dwIndex;

            public WLAN_INTERFACE_INFO[] InterfaceInfo;

            /// <summary>
            /// Reads the count at byte 0 and the index at byte 4, then treats entry i as starting
            /// at pList + i*532, with its GUID 8 bytes in, past the two ints. For i = 1 the GUID is
            /// read from pList+540 to pList+555 and the description from pList+556. GUID and
            /// description are copied out, so the caller may free pList once this returns;
            /// InterfacePtr still points into that memory.
            /// </summary>
            public WLAN_INTERFACE_INFO_LIST(IntPtr pList)
            {
                dwNumberOfItems = Marshal.ReadInt32(pList, 0);
                dwIndex = Marshal.ReadInt32(pList, 4);
                InterfaceInfo = new WLAN_INTERFACE_INFO[dwNumberOfItems];
                // With a count of 0 the array is empty and the loop does not run.
                for (int i = 0; i < dwNumberOfItems; i++)
                {
                    IntPtr entryPtr = new IntPtr(pList.ToInt64() + i * 532);
                    WLAN_INTERFACE_INFO info = default(WLAN_INTERFACE_INFO);
                    byte[] guidBytes = new byte[16];
                    for (int j = 0; j < 16; j++)
                    {
                        guidBytes[j] = Marshal.ReadByte(entryPtr, 8 + j);
                    }
                    info.InterfaceGuid = new Guid(guidBytes);
                    info.InterfacePtr = new IntPtr(entryPtr.ToInt64() + 8);
                    // Reads a fixed 256 UTF-16 characters and then removes every NUL character
                    // from the result.
                    info.strInterfaceDescription = Marshal.PtrToStringUni(new IntPtr(entryPtr.ToInt64() + 8 + 16), 256).Replace("\0", "");
                    InterfaceInfo[i] = info;
                }
            }
        }

        public struct WLAN_INTERFACE_INFO
        {
            public Guid InterfaceGuid;

            public IntPtr InterfacePtr;

            public string strInterfaceDescription;

            public WLAN_INTERFACE_STATE isState;
        }

        /// <summary>
        /// Holds the interface state codes as int constants; the struct has no instance fields.
        /// </summary>
        public struct WLAN_INTERFACE_STATE
        {
            public const int wlan_interface_state_not_ready = 0;

            public const int wlan_interface_state_connected = 1;

            public const int wlan_interface_state_ad_hoc_network_formed = 2;

            public const int wlan_interface_state_disconnecting = 3;

            public const int wlan_interface_state_disconnected = 4;

            public const int wlan_interface_state_associating = 5;

            public const int wlan_interface_state_discovering = 6;

            public const int wlan_interface_state_authenticating = 7;
        }

        /// <summary>
        /// Opcodes passed to WlanQueryInterface and WlanSetInterface; this class uses only
        /// background_scan_enabled (2) and media_streaming_mode (3).
        /// </summary>
        public enum WLAN_INTF_OPCODE
        {
            wlan_intf_opcode_autoconf_start = 0,

            wlan_intf_opcode_autoconf_enabled = 1,

            wlan_intf_opcode_background_scan_enabled = 2,

            wlan_intf_opcode_media_streaming_mode = 3,

            wlan_intf_opcode_radio_state = 4,

            wlan_intf_opcode_bss_type = 5,

            wlan_intf_opcode_interface_state = 6,

            wlan_intf_opcode_current_connection = 7,

            wlan_intf_opcode_channel_number = 8,

            wlan_intf_opcode_supported_infrastructure_auth_cipher_pairs = 9,

            wlan_intf_opcode_supported_adhoc_auth_cipher_pairs = 10,

            wlan_intf_opcode_supported_country_or_region_string_list = 11,

            wlan_intf_opcode_current_operation_mode = 12,

            wlan_intf_opcode_autoconf_end = 268435455,

            wlan_intf_opcode_msm_start = 268435712,

            wlan_intf_opcode_statistics = 268435713,

            wlan_intf_opcode_rssi = 268435714,

            wlan_intf_opcode_msm_end = 536870911,

            wlan_intf_opcode_security_start = 536936448,

            wlan_intf_opcode_security_end = 805306367,

            wlan_intf_opcode_ihv_start = 805306368,

            wlan_intf_opcode_ihv_end = 1073741823
        }

        /// <summary>
        /// Filled by WlanQueryInterface to tell where the returned value comes from; the getters
        /// here receive it but do not inspect it.
        /// </summary>
        public enum WLAN_OPCODE_VALUE_TYPE
        {
            wlan_opcode_value_type_query_only,

            wlan_opcode_value_type_set_by_group_policy,

            wlan_opcode_value_type_set_by_user,

            wlan_opcode_value_type_invalid
        }

        /// <summary>
        /// Client handle shared by every instance method: set by initWLan, passed to each API call,
        /// released by closeWLan.
        /// </summary>
        private IntPtr clientHandle = IntPtr.Zero;

        /// <summary>
        /// Returns 0 on success and a Win32 error code otherwise; the negotiated version is written
        /// to the first out parameter.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("wlanapi.dll", SetLastError = true)]
        private static extern int WlanOpenHandle([System.Runtime.InteropServices.In]  uint dwClientVersion,   [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.Out]  System.IntPtr pReserved, out uint pdwNegotiatedVersion, out System.IntPtr phClientHandle);

        [System.Runtime.InteropServices.DllImport("wlanapi.dll", SetLastError = false)]
        public static extern int WlanCloseHandle([System.Runtime.InteropServices.In]  System.IntPtr clientHandle, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.Out]  System.IntPtr pReserved);

        /// <summary>
        /// Allocates the interface list itself; the caller must release it with WlanFreeMemory.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("wlanapi.dll", SetLastError = true)]
        private static extern int WlanEnumInterfaces([System.Runtime.InteropServices.In]  System.IntPtr hClientHandle, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.Out]  System.IntPtr pReserved, out System.IntPtr ppInterfaceList);

        /// <summary>
        /// On success ppData points to API-allocated memory that must be released with
        /// WlanFreeMemory.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("wlanapi.dll", SetLastError = true)]
        private static extern int WlanQueryInterface([System.Runtime.InteropServices.In]  System.IntPtr hClientHandle, [System.Runtime.InteropServices.In] ref System.Guid pInterfaceGuid, [System.Runtime.InteropServices.In]  WLan.WLAN_INTF_OPCODE opCode, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.Out]  System.IntPtr pReserved, out uint pdwDataSize, out System.IntPtr ppData, out WLan.WLAN_OPCODE_VALUE_TYPE pWlanOpcodeValueType);

        [System.Runtime.InteropServices.DllImport("wlanapi.dll", SetLastError = true)]
        public static extern int WlanSetInterface([System.Runtime.InteropServices.In]  System.IntPtr clientHandle, [System.Runtime.InteropServices.In] ref System.Guid pInterfaceGuid, [System.Runtime.InteropServices.In]  WLan.WLAN_INTF_OPCODE opCode, [System.Runtime.InteropServices.In]  uint dataSize, [System.Runtime.InteropServices.In]  System.IntPtr pData, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.Out]  System.IntPtr pReserved);

        [System.Runtime.InteropServices.DllImport("wlanapi.dll", SetLastError = false)]
        public static extern void WlanFreeMemory(System.IntPtr pMemory);

        public WLan()
        {
        }

        /// <summary>
        /// Runs the open, set, verify and close sequence on a new instance. A setting only ever
        /// turns scanning off or streaming on: a value of false, or a missing key, leaves the
        /// adapter as it is. Boolean.Parse accepts only true or false, ignoring case and
        /// surrounding spaces; other text throws out of this method.
        /// </summary>
        public static void configureWLAN()
        {
            WLan wlan = new WLan();
            if (wlan.initWLan() == 1)
            {
                string setting = System.Configuration.ConfigurationManager.AppSettings["WLAN_DisableBackgroundScan"];
                if (setting != null)
                {
                    if (Boolean.Parse(setting))
                    {
                        wlan.setBackgroundScanEnabled(false);
                    }
                }
                string setting2 = System.Configuration.ConfigurationManager.AppSettings["WLAN_EnableMultimediaStreaming"];
                if (setting2 != null)
                {
                    if (Boolean.Parse(setting2))
                    {
                        wlan.setStreamingMediaModeEnabled(true);
                    }
                }
                // The read-back runs whether or not the settings were present, so an adapter left
                // with scanning on or streaming off is logged too; a -1 result is not logged.
                if (wlan.GetBackgroundScanEnabled() == 1)
                {
                    NetDataLib.ClientWarningManager.get().addDataToLocalLog("WLan.configureWLAN(): GetBackgroundScanEnabled returned true");//track the unlikely issue
                }
                if (wlan.GetStreamingModeEnabled() == 0)
                {
                    NetDataLib.ClientWarningManager.get().addDataToLocalLog("WLan.configureWLAN(): GetStreamingModeEnabled returned false");//track the unlikely issue
                }
                // Closing here pairs with the successful initWLan above; the failure branch has no
                // open handle to close.
                wlan.closeWLan();
            }
            else
            {
                NetDataLib.ClientWarningManager.get().addDataToLocalLog("WLan.configureWLAN(): Could not initialize WLanApi");//track this unlikely issue
            }
        }

        /// <summary>
        /// Returns 1 when the handle opened and 0 when the API returns an error code or the call
        /// throws, for example when wlanapi.dll cannot be loaded. Client version 1 is requested and
        /// the negotiated version is discarded.
        /// </summary>
        public int initWLan()
        {

            uint dwClientVersion = 1u;
            uint negotiatedVersion = 0u;
            try
            {
                if (WlanOpenHandle(dwClientVersion, IntPtr.Zero, out negotiatedVersion, out this.clientHandle) != 0)
                {
                    return 0;
                }
            }
            catch (Exception)
            {
                return 0;
            }
            return 1;
        }

        /// <summary>
        /// The return code is ignored and clientHandle keeps its old value after closing.
        /// </summary>
        public void closeWLan()
        {
            WlanCloseHandle(this.clientHandle, IntPtr.Zero);
        }

        /// <summary>
        /// Returns 1 when the adapter accepted the value, 0 when WlanSetInterface failed or
        /// anything threw, and -1 when enumeration failed or there is no adapter. Only the first
        /// enumerated interface is changed.
        /// </summary>
        public int setBackgroundScanEnabled(bool scanEnabled)
        {
            Guid pInterfaceGuid;
            IntPtr pData = IntPtr.Zero;
            try
            {
                IntPtr pList;
                int enumResult = WlanEnumInterfaces(this.clientHandle, IntPtr.Zero, out pList);
                if (enumResult != 0)
                {
                    return -1;
                }

                WLAN_INTERFACE_INFO_LIST interfaceList = new WLAN_INTERFACE_INFO_LIST(pList);
                // Freed right after parsing; the GUID used below is a managed copy, so it stays
                // valid.
                WlanFreeMemory(pList);
                if (interfaceList.dwNumberOfItems <= 0)
                {
                    return -1;
                }

                pInterfaceGuid = interfaceList.InterfaceInfo[0].InterfaceGuid;
                int enabledValue = 0;
                if (scanEnabled)
                {
                    enabledValue = 1;
                }
                int setResult = 1;
                try
                {
                    // The setting goes over as a 4-byte int, 1 for enabled and 0 for disabled, in
                    // unmanaged memory that the finally block frees whether or not the call
                    // succeeds.
                    pData = Marshal.AllocHGlobal(4);
                    Marshal.WriteInt32(pData, enabledValue);
                    setResult = WlanSetInterface(this.clientHandle, ref pInterfaceGuid, WLAN_INTF_OPCODE.wlan_intf_opcode_background_scan_enabled, 4u, pData, IntPtr.Zero);
                }
                finally
                {
                    Marshal.FreeHGlobal(pData);
                }
                // WlanSetInterface returns 0 on success, so 0 is mapped to 1 and any error code to
                // 0.
                if (setResult == 0)
                {
                    return 1;
                }
                return 0;
            }
            catch (Exception)
            {
                return 0;
            }
        }

        /// <summary>
        /// Same steps as setBackgroundScanEnabled with the media streaming opcode, and the same 1,
        /// 0 and -1 results.
        /// </summary>
        public int setStreamingMediaModeEnabled(bool enabled)
        {
            Guid pInterfaceGuid;
            IntPtr pData = IntPtr.Zero;
            try
            {
                IntPtr pList;
                int enumResult = WlanEnumInterfaces(this.clientHandle, IntPtr.Zero, out pList);
                if (enumResult != 0)
                {
                    return -1;
                }
                WLAN_INTERFACE_INFO_LIST interfaceList = new WLAN_INTERFACE_INFO_LIST(pList);
                WlanFreeMemory(pList);
                if (interfaceList.dwNumberOfItems <= 0)
                {
                    return -1;
                }
                pInterfaceGuid = interfaceList.InterfaceInfo[0].InterfaceGuid;
                int enabledValue = 0;
                if (enabled)
                {
                    enabledValue = 1;
                }
                int setResult = 1;
                try
                {
                    pData = Marshal.AllocHGlobal(4);
                    Marshal.WriteInt32(pData, enabledValue);
                    setResult = WlanSetInterface(this.clientHandle, ref pInterfaceGuid, WLan.WLAN_INTF_OPCODE.wlan_intf_opcode_media_streaming_mode, 4u, pData, IntPtr.Zero);
                }
                finally
                {
                    Marshal.FreeHGlobal(pData);
                }
                if (setResult == 0)
                {
                    return 1;
                }
                return 0;
            }
            catch (Exception)
            {
                return 0;
            }
        }

        /// <summary>
        /// Returns the int the API stores for the first interface, -1 when enumeration or the query
        /// fails or there is no adapter, and 0 when something throws, which cannot be told apart
        /// from a disabled setting.
        /// </summary>
        public int GetBackgroundScanEnabled()
        {
            IntPtr pData = IntPtr.Zero;
            try
            {
                IntPtr pList;
                int enumResult = WlanEnumInterfaces(this.clientHandle, IntPtr.Zero, out pList);
                if (enumResult != 0)
                {
                    return -1;
                }


                WLAN_INTERFACE_INFO_LIST interfaceList = new WLAN_INTERFACE_INFO_LIST(pList);
                WlanFreeMemory(pList);
                if (interfaceList.dwNumberOfItems <= 0)
                {
                    return -1;
                }
                Guid pInterfaceGuid = interfaceList.InterfaceInfo[0].InterfaceGuid;
                uint dataSize;
                WLan.WLAN_OPCODE_VALUE_TYPE pWlanOpcodeValueType;
                int queryResult = WlanQueryInterface(this.clientHandle, ref pInterfaceGuid, WLAN_INTF_OPCODE.wlan_intf_opcode_background_scan_enabled, IntPtr.Zero, out dataSize, out pData, out pWlanOpcodeValueType);
                if (queryResult != 0)
                {
                    return -1;
                }
                try
                {
                    // The value is read before the finally block frees the API buffer, so the
                    // returned int is already a copy.
                    return Marshal.ReadInt32(pData);
                }
                finally
                {
                    WlanFreeMemory(pData);
                }
            }
            catch (Exception)
            {
            }
            return 0;
        }

        /// <summary>
        /// Mirrors GetBackgroundScanEnabled for the media streaming opcode; configureWLAN treats 0
        /// here as streaming off.
        /// </summary>
        public int GetStreamingModeEnabled()
        {
            IntPtr pData = IntPtr.Zero;
            try
            {
                IntPtr pList;
                int enumResult = WlanEnumInterfaces(this.clientHandle, IntPtr.Zero, out pList);
                if (enumResult != 0)
                {
                    return -1;
                }

                WLAN_INTERFACE_INFO_LIST interfaceList = new WLAN_INTERFACE_INFO_LIST(pList);
                WlanFreeMemory(pList);
                if (interfaceList.dwNumberOfItems <= 0)
                {
                    return -1;
                }
                Guid pInterfaceGuid = interfaceList.InterfaceInfo[0].InterfaceGuid;
                uint dataSize;
                WLan.WLAN_OPCODE_VALUE_TYPE pWlanOpcodeValueType;
                int queryResult = WlanQueryInterface(this.clientHandle, ref pInterfaceGuid, WLan.WLAN_INTF_OPCODE.wlan_intf_opcode_media_streaming_mode, IntPtr.Zero, out dataSize, out pData, out pWlanOpcodeValueType);
                if (queryResult != 0)
                {
                    return -1;
                }
                try
                {
                    return Marshal.ReadInt32(pData);
                }
                finally
                {
                    WlanFreeMemory(pData);
                }
            }
            catch (Exception)
            {
            }
            return 0;
        }
    }
}
