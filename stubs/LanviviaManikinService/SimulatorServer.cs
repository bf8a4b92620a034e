// Stand-in for the simulator server's networking start (the host that ran the manikin service):
// it opens the manikin service and the file service from the configuration and announces the
// server on the network, the way the simulator set them up.
using System;
using System.Configuration;
using System.IO;
using System.ServiceModel;
using System.Threading;
using NetDataLib;
using NetFileLib.Wcf.Server;

namespace NetRpcLib.Wcf.Server
{
    public static class SimulatorServer
    {
        private static ServiceHost sHost;

        public static LanviviaManikinService Start(string aParameterFile, string aFileFolder)
        {
            ServerFacade facade = ServerFacade.sGet();
            Directory.CreateDirectory(aFileFolder);
            LanviviaManikinService service = new LanviviaManikinService(aParameterFile, aFileFolder);
            sHost = new ServiceHost(service);
            sHost.Open();
            FileTransferHost.sGet().StartFileService(aFileFolder, new IFileUploadHandler());
            facade.SetServiceHost(sHost);
            facade.ConfigureLinksOnNetworkChanges(true);
            facade.mReadyToSend = true;
            return service;
        }

        public static void Stop()
        {
            FileTransferHost.sGet().StopFileService();
            sHost.Close();
        }

        public static void Main()
        {
            ClientWarningManager.get().initialize(true);
            string folder = ConfigurationManager.AppSettings["FileFolder"];
            Start(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Parameters.xml"),
                string.IsNullOrEmpty(folder) ? Path.Combine(Path.GetTempPath(), "SimulatorFiles") : folder);
            foreach (var endpoint in sHost.Description.Endpoints)
                Console.WriteLine("Listening on " + endpoint.ListenUri);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
