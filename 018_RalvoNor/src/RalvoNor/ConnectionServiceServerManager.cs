/*
 * Hosts one ConnectionServiceServer instance under WCF: the constructor reads the timeouts and
 * creates the service object, StartServer wraps it in a new ServiceHost and opens it, and
 * StopServer shuts that host down. StartServer must run first, because serviceHost is only
 * assigned there.
 */
using System;
using System.Runtime.Remoting;
using System.Security.Cryptography;
using System.ServiceModel;

namespace RalvoNor
{
    public class ConnectionServiceServerManager
    {
        #region Constructor
        public ConnectionServiceServerManager()
        {
            // Both timeouts come from the settings keys through Tools.GetAppSettingOrDefault, with
            // 1000 as the fallback, and StartServer applies them as milliseconds, so the default
            // gives the host one second.
            openingTimeout = Tools.GetAppSettingOrDefault<int>("ServiceOpeningTimeout", 1000);
            closingTimeout = Tools.GetAppSettingOrDefault<int>("ServiceClosingTimeout", 1000);
            serviceServer = new ConnectionServiceServer();
        }
        #endregion

        #region Fields - Private

        private readonly ConnectionServiceServer serviceServer;
        private ServiceHost serviceHost;

        private readonly double closingTimeout;
        private readonly double openingTimeout;
        #endregion

        #region Methods - Public

        public void StartServer()
        {
            serviceHost = new ServiceHost(serviceServer);
            serviceHost.CloseTimeout = TimeSpan.FromMilliseconds(closingTimeout);
            serviceHost.OpenTimeout = TimeSpan.FromMilliseconds(openingTimeout);
            serviceHost.Open();
        }
        public void StopServer()
        {
            serviceHost.Close();
            serviceHost.Abort();
        }

        #endregion
    }
}
