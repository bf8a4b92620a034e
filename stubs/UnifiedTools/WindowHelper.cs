// Stand-in for the maker's installation library (UnifiedTools): window helpers.
// Raising another program's window is the desktop's job off Windows; the stand-in only
// refreshes the process so a caller sees its current main window.
using System.Diagnostics;

namespace UnifiedTools
{
    public static class WindowHelper
    {
        public static void ForceAppForeground(Process process)
        {
            if (process != null && !process.HasExited)
            {
                process.Refresh();
            }
        }
    }
}
