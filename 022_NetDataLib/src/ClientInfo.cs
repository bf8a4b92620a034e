/*
 * Identifies a client by an id string and a ClientType, where the id is either supplied by the
 * caller or built from this machine's host name and the current process.
 */
using System.Diagnostics;
using System.Net;

namespace NetDataLib
{
    using System;

    [Serializable]
    public class ClientInfo
    {
        private string mClientId;

        private ClientType mClientType;

        public string ClientId
        {
            get
            {
                return this.mClientId;
            }
            set
            {
                this.mClientId = value;
            }
        }

        public ClientType ClientType
        {
            get
            {
                return this.mClientType;
            }
            set
            {
                this.mClientType = value;
            }
        }

        public ClientInfo(string clientId, ClientType clientType)
        {
            this.mClientId = clientId;
            this.mClientType = clientType;
        }

        public ClientInfo(ClientType clientType)
        {
            this.mClientId = GetOwnId();
            this.mClientType = clientType;
        }

        public static string GetOwnId()
        {
            // The id is the lowercased host name, a space and the process id, for example "host01
            // 4321", so two processes on one machine get different ids.
            return Dns.GetHostName().ToLower() + " " + Process.GetCurrentProcess().Id;
        }
    }
}
