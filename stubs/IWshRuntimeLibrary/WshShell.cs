// Stand-in for the Windows Script Host shortcut COM library (IWshRuntimeLibrary), which does not exist off Windows.
// A shortcut is kept as a small text file: one "Name=Value" line per property.
using System.Collections.Generic;
using System.IO;

namespace IWshRuntimeLibrary
{
    public interface IWshShortcut
    {
        string FullName { get; }
        string TargetPath { get; set; }
        string Arguments { get; set; }
        string Description { get; set; }
        string IconLocation { get; set; }
        void Save();
    }

    public interface WshShell
    {
        object CreateShortcut(string pathLink);
    }

    public class WshShellClass : WshShell
    {
        public object CreateShortcut(string pathLink)
        {
            return new Shortcut(pathLink);
        }

        private class Shortcut : IWshShortcut
        {
            private readonly Dictionary<string, string> values = new Dictionary<string, string>();

            public Shortcut(string fullName)
            {
                FullName = fullName;
                if (File.Exists(fullName))
                {
                    foreach (string line in File.ReadAllLines(fullName))
                    {
                        int eq = line.IndexOf('=');
                        if (eq > 0) values[line.Substring(0, eq)] = line.Substring(eq + 1);
                    }
                }
            }

            public string FullName { get; }
            public string TargetPath { get => Get("TargetPath"); set => values["TargetPath"] = value; }
            public string Arguments { get => Get("Arguments"); set => values["Arguments"] = value; }
            public string Description { get => Get("Description"); set => values["Description"] = value; }
            public string IconLocation { get => Get("IconLocation"); set => values["IconLocation"] = value; }

            private string Get(string name)
            {
                return values.TryGetValue(name, out string v) ? v : "";
            }

            public void Save()
            {
                var lines = new List<string>();
                foreach (var kv in values) lines.Add(kv.Key + "=" + kv.Value);
                File.WriteAllLines(FullName, lines);
            }
        }
    }
}
