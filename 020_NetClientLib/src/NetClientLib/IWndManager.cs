/*
 * Declares a window manager that hands out a native frame handle, and the MfcCommand enum naming
 * menu command ids. Every member has a fixed value, some members share one, and None is the zero
 * value.
 */
using System;

namespace NetClientLib
{
	public interface IWndManager
	{
		/// <summary>
		/// Returns the handle as an IntPtr.
		/// </summary>
		IntPtr GetExternFrame();
    };

    // Options for MFC commands
    public enum MfcCommand 
    {
        //
        //MFC Menu Commands
        //
        EDIT_UNGROUP = 0xE12E,  
        EDIT_GROUP = 0xE12D,  
        EDIT_PASTE = 0xE125,
        EDIT_COPY = 0xE122,
        EDIT_CUT = 0xE123,
        EDIT_REDO = 0xE12C,
        EDIT_UNDO = 0xE12B,
        APP_EXIT = 0xE141,  
        APP_ABOUT = 0xE140,
        None = 0,
        WINDOW_TILE_VERT = 0xE134, 
        WINDOW_TILE_HORZ = 0xE133, 
        WINDOW_CASCADE = 0xE132,
        WINDOW_ARRANGE = 0xE131,
        WINDOW_NEW = 0xE130, 
        VIEW_TOOLBAR = 0xE800,
        /// <summary>
        /// FILE_MRU_LAST and FILE_MRU_FILE16 hold the same value, so comparisons and casts cannot
        /// tell them apart, and ToString may give either name.
        /// </summary>
        FILE_MRU_LAST = 0xE11F,
        FILE_MRU_FILE16 = 0xE11F,
        FILE_MRU_FILE15 = 0xE11E,
        FILE_MRU_FILE14 = 0xE11D,
        FILE_MRU_FILE13 = 0xE11C,
        FILE_MRU_FILE12 = 0xE11B,
        FILE_MRU_FILE11 = 0xE11A,
        FILE_MRU_FILE10 = 0xE119,
        FILE_MRU_FILE9 = 0xE118,
        FILE_MRU_FILE8 = 0xE117,
        FILE_MRU_FILE7 = 0xE116,
        FILE_MRU_FILE6 = 0xE115,
        FILE_MRU_FILE5 = 0xE114,
        FILE_MRU_FILE4 = 0xE113,
        FILE_MRU_FILE3 = 0xE112,
        FILE_MRU_FILE1 = 0xE110,
        FILE_MRU_FILE2 = 0xE111,
        /// <summary>
        /// Alias of FILE_MRU_FILE1, so the numbered entries run from FIRST up to LAST.
        /// </summary>
        FILE_MRU_FIRST = FILE_MRU_FILE1,
        FILE_CLOSE = 0xE102,
        FILE_OPEN = 0xE101,
        FILE_NEW = 0xE100,
        FILE_SAVE = 0xE103,   
        FILE_SAVE_AS = 0xE104,
        FILE_PRINT = 0xE107,  
        FILE_PRINT_PREVIEW = 0xE109, 
        FILE_PRINT_SETUP = 0xE106,
    } // End of MfcCommand enum
}
