using System;
using System.ServiceProcess;

namespace UpdateService
{
    static class Program
    {
        /// <summary>
        /// True while an update step runs (a board version query that stops the server
        /// application, a SOM or .NET install); the system monitor then restarts nothing, and
        /// channel changes and reboots are refused.
        /// </summary>
        public static volatile bool UpdateRunning = false;

        /// <summary>
        /// Runs as a Windows service; with "/console" the same start runs in this process until
        /// Enter is pressed (or stdin closes), then the service stops.
        /// </summary>
        static void Main(string[] args)
        {
            if (args.Length > 0 && args[0].Equals("/console", StringComparison.OrdinalIgnoreCase))
            {
                Service1 service = new Service1();
                service.OnStartCommandLine();
                Console.WriteLine(service.ServiceName + " started.");
                Console.ReadLine();
                service.Stop();
                Console.WriteLine(service.ServiceName + " stopped.");
                Environment.Exit(0);
            }
            else
            {
                ServiceBase.Run(new ServiceBase[] { new Service1() });
            }
        }
    }
}
