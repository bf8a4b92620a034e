using System;
using System.Diagnostics;
using System.IO;

namespace FrontEnd.Tests.UpdateService
{
    /// <summary>
    /// The update service (028) started from its Main as a console host, with its own
    /// UpdateService.exe.config; Stop closes its input, which stops it.
    /// </summary>
    public sealed class UpdateServiceHost : IDisposable
    {
        public static string RepoRoot
        {
            get
            {
                string dir = AppDomain.CurrentDomain.BaseDirectory;
                while (!File.Exists(Path.Combine(dir, "FrontEnd.sln")))
                    dir = Path.GetDirectoryName(dir.TrimEnd(Path.DirectorySeparatorChar));
                return dir;
            }
        }

        public static string ExeFolder
        {
            get { return Path.Combine(RepoRoot, "028_UpdateService", "bin", "Debug", "net48"); }
        }

        public static string ConfigFile
        {
            get { return Path.Combine(ExeFolder, "UpdateService.exe.config"); }
        }

        public Process Process { get; private set; }

        public UpdateServiceHost() : this(null)
        {
        }

        /// <summary>
        /// registryPath: MONO_REGISTRY_PATH of the service (a registry of its own), or null.
        /// </summary>
        public UpdateServiceHost(string registryPath)
        {
            ProcessStartInfo psi = new ProcessStartInfo("mono", "UpdateService.exe /console");
            if (registryPath != null)
                psi.EnvironmentVariables["MONO_REGISTRY_PATH"] = registryPath;
            psi.WorkingDirectory = ExeFolder;
            psi.UseShellExecute = false;
            psi.RedirectStandardInput = true;
            psi.RedirectStandardOutput = true;
            Process = Process.Start(psi);
            string line = Process.StandardOutput.ReadLine();
            if (line == null || !line.EndsWith("started."))
                throw new InvalidOperationException("UpdateService did not start: " + line);
        }

        /// <summary>
        /// Stops the service and returns what it wrote while stopping.
        /// </summary>
        public string Stop()
        {
            Process.StandardInput.Close();
            string rest = Process.StandardOutput.ReadToEnd();
            Process.WaitForExit(20000);
            return rest;
        }

        public void Dispose()
        {
            if (!Process.HasExited)
            {
                Process.Kill();
                Process.WaitForExit();
            }
        }
    }

    /// <summary>
    /// Runs code in an application domain whose configuration is a given file (a program's
    /// .exe.config), so library code reads that program's settings.
    /// </summary>
    public class ConfigDomain : MarshalByRefObject
    {
        public static object Run(string configFile, Func<object[], object> code, params object[] args)
        {
            return Run(configFile, new string[0], code, args);
        }

        /// <summary>
        /// preload: assemblies loaded into the domain before this test assembly.
        /// </summary>
        public static object Run(string configFile, string[] preload, Func<object[], object> code, params object[] args)
        {
            AppDomainSetup setup = new AppDomainSetup();
            setup.ApplicationBase = AppDomain.CurrentDomain.BaseDirectory;
            setup.ConfigurationFile = configFile;
            AppDomain domain = AppDomain.CreateDomain("config " + Path.GetFileName(configFile), null, setup);
            try
            {
                foreach (string name in preload)
                    domain.Load(name);
                ConfigDomain runner = (ConfigDomain)domain.CreateInstanceAndUnwrap(typeof(ConfigDomain).Assembly.FullName, typeof(ConfigDomain).FullName);
                return runner.Invoke(code, args);
            }
            finally
            {
                AppDomain.Unload(domain);
            }
        }

        public object Invoke(Func<object[], object> code, object[] args)
        {
            return code(args);
        }
    }
}
