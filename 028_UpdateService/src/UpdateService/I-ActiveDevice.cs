/*
 * Declares the operations a firmware-update device exposes, together with the numeric message
 * codes for version, bus error, general, power, boot, signal, shutdown-source and file-transfer
 * messages. These operations are starting an update, sending data blocks, finishing with or
 * without a 16-bit CRC, reading version and bootloader version strings, reporting progress and
 * disconnecting. Enum members take their value by position unless they set one, so each value
 * depends on the members above it. Inserting or reordering members therefore shifts every later
 * code in that enum.
 */
using System;

namespace UpdateService
{
    /// <summary>
    /// Update steps report a bool result; EndUpdate is overloaded with a variant that takes a
    /// UInt16 CRC. Version, bootloader version and progress come back as strings.
    /// </summary>
    interface ActiveDevice
    {
        bool InitializeUpdate();
        bool TransferData(byte[] Data);
        bool EndUpdate();
        bool EndUpdate( UInt16 Crc );
        string GetVer();
        string GetBootLoaderVer();
        void Disconnect();
        string GetProgressStatus();
    }

    /// <summary>
    /// NotSet is 0, the default of an uninitialised field of this type; the five modules follow as
    /// 1 to 5.
    /// </summary>
    public enum ActiveModule
    {
        NotSet = 0,
        Baseboard,
        DrugEvent,
        ValveControl,
        Headboard,
        LegBoard
    }

    /// <summary>
    /// Values run from 1 in request/response pairs: odd values are requests and even values the
    /// matching reply. For example, M_REQ_VERSION_HEAD is 5 and M_RESP_VERSION_HEAD is 6.
    /// </summary>
    public enum T_VERSION_TYPES
    {
        ///UPDATEGUI to baseboard
        M_REQ_VERSION_BASE_B = 1,
        ///Baseboard to UPDATEGUI
        M_RESP_VERSION_BASE_B,
        ///UPDATEGUI to baseboard
        M_REQ_VERSION_DRUG_EV,
        ///Baseboard to UPDATEGUI
        M_RESP_VERSION_DRUG_EV,
        ///UPDATEGUI to baseboard
        M_REQ_VERSION_HEAD,
        ///Baseboard to UPDATEGUI
        M_RESP_VERSION_HEAD,
        ///UPDATEGUI to baseboard
        M_REQ_VERSION_VALVE_B,
        ///Baseboard to UPDATEGUI
        M_RESP_VERSION_VALVE_B,
        ///UPDATEGUI to baseboard
        M_REQ_VERSION_LEG_B,
        ///Baseboard to UPDATEGUI
        M_RESP_VERSION_LEG_B
    };

    /// <summary>
    /// Values 0 to 4; after M_RESEND there is one no-device code per board in the order drug event,
    /// head, valve, leg.
    /// </summary>
    public enum T_BUS_ERR
    {
        M_RESEND = 0,
        M_DRUG_EVENT_NO_DEVICE,
        M_HEAD_NO_DEVICE,
        M_VALVE_NO_DEVICE,
        M_LEG_NO_DEVICE,
    };

    /// <summary>
    /// Values are set explicitly and are not contiguous: 10, 11 and 15.
    /// </summary>
    public enum T_GENERAL_TYPES
    {
        /// M_I2C_REQ_CONNECTED
        M_I2C_REQ_CONNECTED = 10,					
        /// M_I2C_RESP_CONNECTED                
        M_I2C_RESP_CONNECTED = 11,						
        /// M_RESET_BASEBOARD                
        M_RESET_BASEBOARD = 15,					
    };

    /// <summary>
    /// Numbering starts at 1 and the first run ends with M_BATTERY_AVG_CURRENT at 18.
    /// M_BATTERY_REQ_STATUS restarts at 23, leaving 19 to 22 unused, and that run ends with
    /// M_RESP_FAST_SHUTDOWN_SAFE at 46. M_SET_RFID_ON_OFF jumps to 48, leaving 47 unused, so
    /// M_BASE_BOARD_TEMP is 50. Most request codes are followed directly by their reply.
    /// </summary>
    public enum T_POWER
    {
        /// M_BASE_B_POWER_OFF
        M_BASE_B_POWER_OFF = 1,		
        /// M_BASE_B_WLAN_ONOFF    	
        M_BASE_B_WLAN_ONOFF,                            

        /// M_BATTERY_REQ_AVG_TIME_TO_EMPTY  
        M_BATTERY_REQ_AVG_TIME_TO_EMPTY,
        /// M_BATTERY_AVG_TIME_TO_EMPTY      
        M_BATTERY_AVG_TIME_TO_EMPTY,
        /// M_BATTERY_REQ_REMAINING_CAPACITY 
        M_BATTERY_REQ_REMAINING_CAPACITY,
        /// M_BATTERY_REMAINING_CAPACITY     
        M_BATTERY_REMAINING_CAPACITY,
        /// M_BATTERY_REQ_RELATIVE_CHARGE_STATE
        M_BATTERY_REQ_RELATIVE_CHARGE_STATE,
        /// M_BATTERY_RELATIVE_CHARGE_STATE    
        M_BATTERY_RELATIVE_CHARGE_STATE,
        /// M_BATTERY_REQ_TIME_TO_EMPTY      
        M_BATTERY_REQ_TIME_TO_EMPTY,
        /// M_BATTERY_TIME_TO_EMPTY          
        M_BATTERY_TIME_TO_EMPTY,
        /// M_BATTERY_REQ_TEMPERATURE        
        M_BATTERY_REQ_TEMPERATURE,
        /// M_BATTERY_TEMPERATURE            
        M_BATTERY_TEMPERATURE,
        /// M_BATTERY_REQ_VOLTAGE            
        M_BATTERY_REQ_VOLTAGE,
        /// M_BATTERY_VOLTAGE                
        M_BATTERY_VOLTAGE,
        /// M_BATTERY_REQ_CURRENT            
        M_BATTERY_REQ_CURRENT,
        /// M_BATTERY_CURRENT                
        M_BATTERY_CURRENT,
        /// M_BATTERY_REQ_AVG_CURRENT        
        M_BATTERY_REQ_AVG_CURRENT,
        /// M_BATTERY_AVG_CURRENT            
        M_BATTERY_AVG_CURRENT,

        /// M_BATTERY_REQ_STATUS             
        M_BATTERY_REQ_STATUS = 23,
        /// M_BATTERY_STATUS                 
        M_BATTERY_STATUS,                               
        /// M_BATTERY_REQ_CYCLE_COUNT        
        M_BATTERY_REQ_CYCLE_COUNT,
        /// M_BATTERY_CYCLE_COUNT            
        M_BATTERY_CYCLE_COUNT,                          
        /// M_BATTERY_REQ_DESIGN_CAPACITY    
        M_BATTERY_REQ_DESIGN_CAPACITY,
        /// M_BATTERY_DESIGN_CAPACITY        
        M_BATTERY_DESIGN_CAPACITY,
        /// M_BATTERY_REQ_DESIGN_VOLTAGE     
        M_BATTERY_REQ_DESIGN_VOLTAGE,
        /// M_BATTERY_DESIGN_VOLTAGE         
        M_BATTERY_DESIGN_VOLTAGE,
        /// M_BATTERY_REQ_MANUFACURER_DATE   
        M_BATTERY_REQ_MANUFACURER_DATE,
        /// M_BATTERY_MANUFACURER_DATE       
        M_BATTERY_MANUFACURER_DATE,
        /// M_BATTERY_REQ_SERIALNUMBER       
        M_BATTERY_REQ_SERIALNUMBER,
        /// M_BATTERY_SERIALNUMBER           
        M_BATTERY_SERIALNUMBER,
        /// M_FS_SHUTDOWN                    
        M_FS_SHUTDOWN,
        /// M_SOM_SHUTDOWN                   
        M_SOM_SHUTDOWN,
        /// M_BATTERIES_AVG_TIME_TO_EMPTY    
        M_BATTERIES_AVG_TIME_TO_EMPTY,
        /// M_BATTERIES_RELATIVE_CHARGE_STATE
        M_BATTERIES_RELATIVE_CHARGE_STATE,
        /// M_BATTERIES_STATUS               
        M_BATTERIES_STATUS,
        /// M_BATTERY_SET_CHARGE             
        M_BATTERY_SET_CHARGE,
        /// M_BATTERY_ALARM
        M_BATTERY_ALARM,
        /// M_GET_POWER_ONBOARD_STATUS
        M_GET_POWER_ONBOARD_STATUS,
        /// M_POWER_ONBOARD_STATUS
        M_POWER_ONBOARD_STATUS,
        /// M_TEMP_POWERDOWN_1MIN
        M_TEMP_POWERDOWN_1MIN ,
        /// M_REQ_FAST_SHUTDOWN_SAFE 
        M_REQ_FAST_SHUTDOWN_SAFE ,
        /// M_RESP_FAST_SHUTDOWN_SAFE 
        M_RESP_FAST_SHUTDOWN_SAFE,            

        /// M_SET_RFID_ON_OFF 
        M_SET_RFID_ON_OFF = 48,        
        /// M_GET_BASE_BOARD_TEMP 
        M_GET_BASE_BOARD_TEMP,
        /// M_BASE_BOARD_TEMP 
        M_BASE_BOARD_TEMP,
    };


    /// <summary>
    /// Codes come in groups of five in the board order head, IV, leg, valve, base. Enter boot is 1
    /// to 5, program page 6 to 10 (the base board uses PROG_DATA), boot response 11 to 15 and exit
    /// boot 16 to 20. Erase flash is 21 to 25, get boot version 26 to 30 and its reply 31 to 35.
    /// </summary>
    public enum T_BOOT_TYPES
    {
        /// M_HEAD_B_ENTER_BOOT
        M_HEAD_B_ENTER_BOOT = 1,
        /// M_IV_B_ENTER_BOOT 
        M_IV_B_ENTER_BOOT,
        /// M_LEG_B_ENTER_BOOT
        M_LEG_B_ENTER_BOOT,
        /// M_VALVE_B_ENTER_BOOT
        M_VALVE_B_ENTER_BOOT,
        /// M_BASE_B_ENTER_BOOT
        M_BASE_B_ENTER_BOOT,

        /// M_HEAD_B_PROG_PAGE
        M_HEAD_B_PROG_PAGE,
        /// M_IV_B_PROG_PAGE
        M_IV_B_PROG_PAGE,
        /// M_LEG_B_PROG_PAGE
        M_LEG_B_PROG_PAGE,
        /// M_VALVE_B_PROG_PAGE
        M_VALVE_B_PROG_PAGE,
        /// M_BASE_B_PROG_DATA
        M_BASE_B_PROG_DATA,

        /// M_HEAD_B_BOOT_RESP
        M_HEAD_B_BOOT_RESP,
        /// M_IV_B_BOOT_RESP
        M_IV_B_BOOT_RESP,
        /// M_LEG_B_BOOT_RESP
        M_LEG_B_BOOT_RESP,
        /// M_VALVE_B_BOOT_RESP
        M_VALVE_B_BOOT_RESP,
        /// M_BASE_B_BOOT_RESP
        M_BASE_B_BOOT_RESP,

        /// M_HEAD_B_EXIT_BOOT
        M_HEAD_B_EXIT_BOOT,
        /// M_IV_B_EXIT_BOOT
        M_IV_B_EXIT_BOOT,
        /// M_LEG_B_EXIT_BOOT
        M_LEG_B_EXIT_BOOT,
        /// M_VALVE_B_EXIT_BOOT
        M_VALVE_B_EXIT_BOOT,
        /// M_BASE_B_EXIT_BOOT
        M_BASE_B_EXIT_BOOT,

        /// M_HEAD_B_ERASE_FLASH
        M_HEAD_B_ERASE_FLASH,
        /// M_IV_B_ERASE_FLASH
        M_IV_B_ERASE_FLASH,
        /// M_LEG_B_ERASE_FLASH
        M_LEG_B_ERASE_FLASH,
        /// M_VALVE_B_ERASE_FLASH
        M_VALVE_B_ERASE_FLASH,
        /// M_BASE_B_ERASE_FLASH
        M_BASE_B_ERASE_FLASH,

        ///M_HEAD_B_GET_BOOT_VER
        M_HEAD_B_GET_BOOT_VER ,
        ///M_IV_B_GET_BOOT_VER 
        M_IV_B_GET_BOOT_VER ,
        ///M_LEG_B_GET_BOOT_VER
        M_LEG_B_GET_BOOT_VER,
        ///M_VALVE_B_GET_BOOT_VER
        M_VALVE_B_GET_BOOT_VER,
        ///M_BASE_B_GET_BOOT_VER
        M_BASE_B_GET_BOOT_VER,

        ///M_HEAD_B_GET_BOOT_VER_RESP
        M_HEAD_B_GET_BOOT_VER_RESP,
        ///M_IV_B_GET_BOOT_VER_RESP
        M_IV_B_GET_BOOT_VER_RESP,
        ///M_LEG_B_GET_BOOT_VER_RESP
        M_LEG_B_GET_BOOT_VER_RESP,
        ///M_VALVE_B_GET_BOOT_VER_RESP
        M_VALVE_B_GET_BOOT_VER_RESP,
        ///M_BASE_B_GET_BOOT_VER_RESP
        M_BASE_B_GET_BOOT_VER_RESP,

        /// <summary>
        /// Enable user program continues the pattern at 36 to 40.
        /// </summary>
        M_HEAD_B_ENABLE_USER_PROG,
        M_IV_B_ENABLE_USER_PROG,
        M_LEG_B_ENABLE_USER_PROG,
        M_VALVE_B_ENABLE_USER_PROG,
        M_BASE_B_ENABLE_USER_PROG,

        /// <summary>
        /// Program row has only four members, 41 to 44, with no base-board entry, so
        /// M_BASE_B_REBOOT is 45, M_FS_REQ_VER 46 and M_FS_RESP_VER 47; adding a member here would
        /// shift those three.
        /// </summary>
        M_HEAD_B_PROG_ROW,
        M_IV_B_PROG_ROW,
        M_LEG_B_PROG_ROW,
        M_VALVE_B_PROG_ROW,

        /// M_BASE_B_REBOOT
        M_BASE_B_REBOOT,
        ///M_FS_REQ_VER
        M_FS_REQ_VER,
        ///M_FS_RESP_VER
        M_FS_RESP_VER,
    };

    /// <summary>
    /// Every value is explicit, so order does not matter; a new member without its own value takes
    /// the previous one plus one.
    /// </summary>
    public enum T_SIGNAL
    {
        ///Version protocol
        C_VERSION = 1,
        ///General purposes protocol
        C_GENERAL = 6,
        ///Boot protocol
        C_BOOT = 7,
        ///Power protocol
        C_POWER = 18,
        ///File Transfer protocol
        C_FILE_TRANSFER = 23,
        ///Bus status
        C_BUS_STAT = 141,
    }

    /// <summary>
    /// Values 0 to 3 in declaration order; SHUTDOWN_SOURCE_NONE is 2, between real sources, not 0.
    /// </summary>
    public enum T_SHUTDOWN_SOURCE
    {
        /// POWERBTN
        SHUTDOWN_SOURCE_POWER_BTN = 0,
        /// BATT POWER EMPTY
        SHUTDOWN_SOURCE_BATT_EMPTY,
        /// NOT SPECIFIED
        SHUTDOWN_SOURCE_NONE,
        /// TEMPHIGH
        SHUTDOWN_SOURCE_TEMPHIGH
    };

    /// <summary>
    /// Values 1 to 5: start, data and end in sequence, then response as 4 and size as 5, placed
    /// after end.
    /// </summary>
    public enum T_FILESYS
    {
        /// M_FT_FILE_TO_BASE_B_START 
        M_FT_FILE_TO_BASE_B_START = 1,
        /// M_FT_FILE_TO_BASE_B_DATA
        M_FT_FILE_TO_BASE_B_DATA,
        /// M_FT_FILE_TO_BASE_B_END
        M_FT_FILE_TO_BASE_B_END,
        /// M_FT_FILE_TO_BASE_B_RESP
        M_FT_FILE_TO_BASE_B_RESP,
        /// M_FT_FILE_TO_BASE_B_SIZE
        M_FT_FILE_TO_BASE_B_SIZE,
    };
}
