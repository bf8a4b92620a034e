// Stand-in for the simulator API library (ZalrevelSimulatorAPI) that the login and messages
// screens use. It hands the work on to the project's own networking: discovery is 022's alive
// data (ClientFacade), the connection is 020's NetClientManager.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Net;
using NetClientLib;
using NetDataLib;

namespace ZalrevelSimulatorAPI
{
    public enum DiscoveryEvent
    {
        Changed
    }

    public delegate void DiscoveryNotificationHandler(DiscoveryEvent discoveryEvent, string manikinInfoId);

    public class ManikinInfo
    {
        public string Id { get; set; }
        public string ComputerName { get; set; }
        public string Version { get; set; }
        public string PhysicalCheck { get; set; }
        public string SessionMaster { get; set; }
        public string SessionServer { get; set; }
        public IEnumerable<Tuple<IPAddress>> AddressList { get; set; }
    }

    public class ExceptionData
    {
        public DateTime DateTime { get; set; }
        public string Priority { get; set; }
        public string Message { get; set; }
        public string Parameters { get; set; }
    }

    public interface IManikin
    {
        event DiscoveryNotificationHandler DiscoveryNotification;
        void Initialize();
        bool Connect(string server, Action<bool> connectionLost);
        void Disconnect();
        bool CheckConnection();
        void ProcessDataFromServer();
        string[] GetClientList();
        string GetVersion();
        void StartDiscovery();
        void StopDiscovery();
        IEnumerable<ManikinInfo> GetDiscoveryList();
        void ReportException(Exception exception, string message);
    }

    /// <summary>
    /// Discovery asks for alive data every second and reports when the servers seen change. The
    /// manikin service address is the setting ManikinServiceUri with {0} for the server.
    /// </summary>
    public class Manikin : IManikin
    {
        public event DiscoveryNotificationHandler DiscoveryNotification;
        private System.Threading.Timer mDiscoveryTimer;
        private string mSeen = "";

        public void Initialize()
        {
            ClientWarningManager.get().initialize(false);
            NetClientManager.sGet();
        }

        public bool Connect(string server, Action<bool> connectionLost)
        {
            string uri = ConfigurationManager.AppSettings["ManikinServiceUri"];
            if (string.IsNullOrEmpty(uri))
                uri = "net.tcp://{0}:15021/LanviviaServices/ManikinService/Binary";
            NetClientManager client = NetClientManager.sGet();
            if (!client.startClient(string.Format(uri, server), null, ClientType.InstructorApplication, FormatterType.BINARY))
                return false;
            client.SetOnReconnectCallback(delegate { connectionLost(false); });
            return true;
        }

        public void Disconnect()
        {
            NetClientManager.sGet().stopClient();
        }

        public bool CheckConnection()
        {
            return NetClientManager.sGet().isServerConnectionOk();
        }

        public void ProcessDataFromServer()
        {
            NetClientManager.sGet().processBufferedData();
        }

        public string[] GetClientList()
        {
            ClientInfo[] clients = NetClientManager.sGet().getRegisteredClientInfos();
            return clients == null ? new string[0] : Array.ConvertAll(clients, c => c.ClientId);
        }

        public string GetVersion()
        {
            return HostNameInfo.GetAssemblyVersion().ToString();
        }

        public void StartDiscovery()
        {
            mDiscoveryTimer = new System.Threading.Timer(delegate
            {
                ClientFacade.sGet().RequestAliveData();
                // The names repeat once per alive packet: only the distinct ones are compared.
                string seen = string.Join(",", new SortedSet<string>(ClientFacade.sGet().GetServerAliveNamesNoOlderThan(ClientFacade.mServerAliveObsolescence)));
                if (seen != mSeen)
                {
                    mSeen = seen;
                    DiscoveryNotificationHandler handler = DiscoveryNotification;
                    if (handler != null)
                        handler(DiscoveryEvent.Changed, null);
                }
            }, null, 0, 1000);
        }

        public void StopDiscovery()
        {
            if (mDiscoveryTimer != null)
                mDiscoveryTimer.Dispose();
            mDiscoveryTimer = null;
        }

        public IEnumerable<ManikinInfo> GetDiscoveryList()
        {
            List<ManikinInfo> list = new List<ManikinInfo>();
            foreach (AliveData alive in ClientFacade.sGet().GetServerAliveDataNoOlderThan(ClientFacade.mServerAliveObsolescence))
            {
                ManikinInfo info = new ManikinInfo();
                info.Id = alive.mSender;
                info.ComputerName = alive.mSender;
                info.Version = alive.mRev;
                info.PhysicalCheck = alive.mSession == null || alive.mSession.mPhysCheck == null ? "" : alive.mSession.mPhysCheck;
                info.SessionMaster = alive.mSession == null || alive.mSession.mMaster == null ? "" : alive.mSession.mMaster;
                info.SessionServer = alive.mSession == null || alive.mSession.mServer == null ? "" : alive.mSession.mServer;
                info.AddressList = new List<Tuple<IPAddress>> { Tuple.Create(IPAddress.Parse(alive.mIP)) };
                list.Add(info);
            }
            return list;
        }

        public void ReportException(Exception exception, string message)
        {
            ClientWarningManager.get().reportException(exception, message);
        }
    }
}
