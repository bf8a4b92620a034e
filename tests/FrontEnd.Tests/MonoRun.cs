using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;

namespace FrontEnd.Tests
{
    /// <summary>Runs a program of the build (copied beside the tests) under mono as a child process.</summary>
    public static class MonoRun
    {
        public static (int ExitCode, string Output) Exe(string exeName, string args, IDictionary<string, string> env = null, int timeoutMs = 60000)
        {
            var psi = new ProcessStartInfo("mono", $"\"{Path.Combine(AppDomain.CurrentDomain.BaseDirectory, exeName)}\" {args}")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            };
            if (env != null)
                foreach (var kv in env) psi.EnvironmentVariables[kv.Key] = kv.Value;
            using (var p = Process.Start(psi))
            {
                var err = p.StandardError.ReadToEndAsync();
                string output = p.StandardOutput.ReadToEnd();
                if (!p.WaitForExit(timeoutMs)) { p.Kill(); throw new TimeoutException(exeName + " " + args); }
                return (p.ExitCode, output + err.Result);
            }
        }

        public static string TempDir()
        {
            string dir = Path.Combine(Path.GetTempPath(), "fe-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }
    }
}
