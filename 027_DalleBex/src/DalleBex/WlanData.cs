/*
 * Wraps the Native Wifi client API. The constructor opens a client handle, the finalizer closes
 * it, and GetInterfaces uses the handle to map each wireless interface GUID to its description.
 * checkReturnCode turns a positive result into an exception. The interface list is decoded by
 * fixed byte offsets rather than marshalled structures, so those offsets must match the native
 * layout.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;

namespace DalleBex
{
  public class WlanData
  {
    /// <summary>
    /// Releases memory the API allocated, such as the interface list.
    /// </summary>
    [DllImport("wlanapi.dll")]
    protected static extern void WlanFreeMemory(IntPtr pMemory);

    [DllImport("wlanapi.dll", SetLastError = true)]
    protected static extern int WlanOpenHandle(
      [In] uint dwClientVersion, 
      [In, Out] IntPtr pReserved, 
      out uint pdwNegotiatedVersion, 
      out IntPtr phClientHandle);

    [DllImport("wlanapi.dll", SetLastError = true)]
    protected static extern int WlanCloseHandle(
      [In] IntPtr hClientHandle,
      [In, Out] IntPtr pReserved);

    [DllImport("wlanapi.dll", SetLastError = true)]
    protected static extern int WlanEnumInterfaces(
      [In] IntPtr hClientHandle,
      [In, Out] IntPtr pReserved,
      out IntPtr ppInterfaceList);
    
    [DllImport("wlanapi.dll", SetLastError = true)]
    protected static extern int WlanSetInterface(
        [In] IntPtr clientHandle,
        [In] ref Guid pInterfaceGuid,
        [In] WLAN_INTF_OPCODE opCode,
        [In] UInt32 dataSize,
        [In] IntPtr pData,
        [In, Out] IntPtr pReserved);

    [DllImport("wlanapi.dll", SetLastError = true)]
    protected static extern int WlanQueryInterface(
        [In] IntPtr hClientHandle,
        [In] ref Guid pInterfaceGuid,
        [In] WLAN_INTF_OPCODE opCode,
        [In, Out] IntPtr pReserved,
        out uint pdwDataSize,
        out IntPtr ppData,
        out WLAN_OPCODE_VALUE_TYPE pWlanOpcodeValueType);

    /// <summary>
    /// Client handle used by every call; zero until WlanOpenHandle fills it.
    /// </summary>
    protected IntPtr phClientHandle = IntPtr.Zero;

    public WlanData()
    {
      uint serverVersion;
      // Asks for client version 2; the version the service grants is received but not kept.
      int ret = WlanOpenHandle(2, IntPtr.Zero, out serverVersion, out phClientHandle);
      checkReturnCode(ret, "Could not get handle to Native WIFI");
    }

    /// <summary>
    /// Runs only when the garbage collector finalizes the object; no other shown code closes the
    /// handle.
    /// </summary>
    ~WlanData()
    {
      WlanCloseHandle(phClientHandle, IntPtr.Zero);
    }
    
    /// <summary>
    /// Members without an explicit value count up from the previous one. For example,
    /// wlan_intf_opcode_autoconf_enabled is 1 and wlan_intf_opcode_statistics is 0x10000101.
    /// </summary>
    protected enum WLAN_INTF_OPCODE
    {
      wlan_intf_opcode_autoconf_start = 0x000000000,
      wlan_intf_opcode_autoconf_enabled,
      wlan_intf_opcode_background_scan_enabled,
      wlan_intf_opcode_media_streaming_mode,
      wlan_intf_opcode_radio_state,
      wlan_intf_opcode_bss_type,
      wlan_intf_opcode_interface_state,
      wlan_intf_opcode_current_connection,
      wlan_intf_opcode_channel_number,
      wlan_intf_opcode_supported_infrastructure_auth_cipher_pairs,
      wlan_intf_opcode_supported_adhoc_auth_cipher_pairs,
      wlan_intf_opcode_supported_country_or_region_string_list,
      wlan_intf_opcode_current_operation_mode,
      wlan_intf_opcode_autoconf_end = 0x0fffffff,

      wlan_intf_opcode_msm_start = 0x10000100,
      wlan_intf_opcode_statistics,
      wlan_intf_opcode_rssi,
      wlan_intf_opcode_msm_end = 0x1fffffff,

      wlan_intf_opcode_security_start = 0x20010000,
      wlan_intf_opcode_security_end = 0x2fffffff,
      
      wlan_intf_opcode_ihv_start = 0x30000000,
      wlan_intf_opcode_ihv_end = 0x3fffffff
    }

    protected enum WLAN_OPCODE_VALUE_TYPE
    {
      wlan_opcode_value_type_query_only = 0,
      wlan_opcode_value_type_set_by_group_policy,
      wlan_opcode_value_type_set_by_user,
      wlan_opcode_value_type_invalid
    }

    /// <summary>
    /// Only a positive result counts as failure; zero passes.
    /// </summary>
    protected static void checkReturnCode(int res, string msg)
    {
      if (res > 0)
        throw new Exception(msg + ", error code " + res.ToString());
    }

    /// <summary>
    /// Same rule, with the reason code added to the message.
    /// </summary>
    protected static void checkReturnCode(int res, int reason, string msg)
    {
      if (res > 0)
        throw new Exception(msg + ", error code =" + res.ToString() + " reason code =" + reason.ToString());
    }
        

    /// <summary>
    /// The native list is freed in every case, even when decoding throws. Two entries with the same
    /// GUID would make Add throw.
    /// </summary>
    protected Dictionary<Guid, string> GetInterfaces()
    {
      Dictionary<Guid, string> result = new Dictionary<Guid, string>();
      IntPtr interfaceInfoListPtr = new IntPtr();
      try
      {
        int ret = WlanEnumInterfaces(phClientHandle, IntPtr.Zero, out interfaceInfoListPtr);
        checkReturnCode(ret, "Failed to list all WLAN interfaces");

        // The list begins with a 4-byte count and a 4-byte index, so entries start at byte 8.
        int count = Marshal.ReadInt32(interfaceInfoListPtr, 0);
        int index = Marshal.ReadInt32(interfaceInfoListPtr, 4);

        int interfaceInfoOffset = 8;  // this is the memory offset of the interface struct within the lower level struct.
        int interfaceInfoSize = 532; // This is the size of the interface struct.

        for (int i = 0; i < count; i++)
        {
          // Entry i starts at 8 + i*532, e.g. entry 2 at 1072. The 532 bytes are 16 GUID bytes,
          // 512 description bytes and 4 bytes not read here.
          int memberListPtr = interfaceInfoOffset + i * interfaceInfoSize;

          // Rebuilds the GUID from a 4-byte field, two 2-byte fields and eight single bytes, in
          // the order the Guid constructor takes them.
          Guid itGUID = new Guid(
              (UInt32)Marshal.ReadInt32(interfaceInfoListPtr, memberListPtr),   // Data1
              (UInt16)Marshal.ReadInt16(interfaceInfoListPtr, memberListPtr + 4),  // Data2
              (UInt16)Marshal.ReadInt16(interfaceInfoListPtr, memberListPtr + 6),  // Data3
              Marshal.ReadByte(interfaceInfoListPtr, memberListPtr + 8),
              Marshal.ReadByte(interfaceInfoListPtr, memberListPtr + 9),
              Marshal.ReadByte(interfaceInfoListPtr, memberListPtr + 10),
              Marshal.ReadByte(interfaceInfoListPtr, memberListPtr + 11),
              Marshal.ReadByte(interfaceInfoListPtr, memberListPtr + 12),
              Marshal.ReadByte(interfaceInfoListPtr, memberListPtr + 13),
              Marshal.ReadByte(interfaceInfoListPtr, memberListPtr + 14),
              Marshal.ReadByte(interfaceInfoListPtr, memberListPtr + 15));

          // The whole fixed buffer is decoded, then cut at the first NUL character after
          // the name.
          byte[] itDescBytes = new byte[512];
          for (int j = 0; j < 512; j++)
          {
            // The description starts right after the 16 GUID bytes; for entry 2 that is byte 1088.
            itDescBytes[j] = Marshal.ReadByte(interfaceInfoListPtr,
                interfaceInfoOffset + 16 + (i * interfaceInfoSize) + j);
          }
          
          // The 512 bytes decode as 256 UTF-16 characters.
          string itDesc = Encoding.Unicode.GetString(itDescBytes);
          int nulPos = itDesc.IndexOf('\0');
          if (nulPos >= 0)
            itDesc = itDesc.Substring(0, nulPos);
          result.Add(itGUID, itDesc);         
        }
      }
      finally
      {
          WlanFreeMemory(interfaceInfoListPtr);
      }

      return result;
    }
  }  
}
