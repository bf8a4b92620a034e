/*
 * Makes a form's caption and taskbar button flash through the Win32 FlashWindowEx call. It can
 * flash unconditionally or only when none of the application's forms is active, so the user
 * notices the window while working in another program.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace ObsaVex
{
    public class WindowFlasher
    {
        // Stop flashing. The system restores the window to its original state.
        private const int FLASHW_STOP = 0;
        // Flash the window caption.
        private const int FLASHW_CAPTION = 1;
        // Flash the taskbar button.
        private const int FLASHW_TRAY = 2;
        // Flash both the window caption and taskbar button.
        // This is equivalent to setting the FLASHW_CAPTION | FLASHW_TRAY flags.
        private const int FLASHW_ALL = 3;
        // Flash continuously, until the FLASHW_STOP flag is set.
        private const int FLASHW_TIMER = 4;
        // Flash continuously until the window comes to the foreground.
        private const int FLASHW_TIMERNOFG = 12;


        /// <summary>
        /// Sequential layout matches the native FLASHWINFO that FlashWindowEx reads, so the fields
        /// must keep this order and these widths.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct FLASHWINFO
        {
            public UInt32 cbSize;
            public IntPtr hwnd;
            public Int32 dwFlags;
            public UInt32 uCount;
            public Int32 dwTimeout;
        }

        /// <summary>
        /// Flashes SII_OSystem window in task bar (and sets focus to that window) until ANY app is in focus!!!
        /// See http://msdn2.microsoft.com/en-us/library/ms679347.aspx
        /// </summary>
        /// <param name="pwfi">Pointer to a FLASHWINFO structure</param>
        [DllImport("user32.dll")]
        static extern Int32 FlashWindowEx(ref FLASHWINFO pwfi);        


        /// <summary>
        /// Makes SII_OSystem window flash in the task bar unless no form is in focus within the entire application.
        /// </summary>
        public static void FlashAppIfNotActive()
        {
            // Form.ActiveForm is null when no form of this application has focus, so nothing
            // flashes while the user is already in the application.
            if (Form.ActiveForm == null)
            {
                FlashApp();
            }
        }

        /// <summary>
        /// Makes SII_OSystem window flash in the task bar
        /// </summary>
        public static void FlashApp()
        {
            // Flashes whatever form Util.MainForm supplies.
            FlashForm(Util.MainForm);
        }

        /// <summary>
        /// Makes any form flash in the task bar unless no form is in focus within the entire application.
        /// </summary>
        /// <param name="form">The form (as we know can be many open) to make flash.</param>
        public static void FlashFormIfNotActive(Form form)
        {
            if (Form.ActiveForm == null)
            {
                FlashForm(form);
            }
        }

        /// <summary>
        /// Makes any form flash for ever in task bar unless it has gotten focus itself (not its parent)
        /// </summary>
        /// <param name="form">The form to make flash.</param>
        public static void FlashForm(Form form)
        {
            // The flags 3 | 12 give 15: caption and taskbar button flash until the window comes to
            // the foreground. uCount is set to its maximum, dwTimeout 0 selects the default cursor
            // blink rate, and cbSize must be the marshalled size of the struct. Reading
            // form.Handle creates the handle if needed, a null form throws, and the API's result
            // is ignored.
            FLASHWINFO fInfo = new FLASHWINFO();

            fInfo.cbSize = Convert.ToUInt32(Marshal.SizeOf(typeof(FLASHWINFO)));
            fInfo.hwnd = form.Handle;
            fInfo.dwFlags = FLASHW_ALL | FLASHW_TIMERNOFG;
            fInfo.uCount = UInt32.MaxValue;
            fInfo.dwTimeout = 0;

            FlashWindowEx(ref fInfo);
        }
    }
}
