// Stand-in for the vbAccelerator ShellLink class (Windows .lnk shortcuts through the shell's COM
// interface), which does not exist off Windows. A shortcut is kept as a small text file: one
// "Name=Value" line per property.
using System;
using System.IO;

namespace vbAccelerator.Components.Shell
{
    public class ShellLink : IDisposable
    {
        public enum LinkDisplayMode
        {
            edmNormal = 1,
            edmMinimized = 7,
            edmMaximized = 3
        }

        public string Target { get; set; }
        public string WorkingDirectory { get; set; }
        public string Description { get; set; }
        public string IconPath { get; set; }
        public int IconIndex { get; set; }
        public LinkDisplayMode DisplayMode { get; set; }

        public void Save(string linkFile)
        {
            File.WriteAllLines(linkFile, new[]
            {
                "Target=" + Target,
                "WorkingDirectory=" + WorkingDirectory,
                "Description=" + Description,
                "IconPath=" + IconPath,
                "IconIndex=" + IconIndex,
                "DisplayMode=" + DisplayMode
            });
        }

        public void Dispose()
        {
        }
    }
}
