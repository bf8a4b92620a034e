using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Net;
using System.Net.Sockets;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Text;

namespace UpdateService
{
    /// <summary>
    /// Publishes ServerObject ("UpdateService") and TransferFileToFS ("TransferFileToFS") over a
    /// remoting TCP channel, and answers the update clients' discovery broadcast
    /// "ANY_LANVIVIA_UPDATESERVICE?" with this manikin's name, sent to the asker's address on
    /// BroadCastResponsePort. On Abort the askers get "name:REMOVE".
    /// </summary>
    public class Server : INotifyPropertyChanged
    {
        public const string AliveRequest = "ANY_LANVIVIA_UPDATESERVICE?";

        private TcpChannel m_Channel;
        private UdpClient m_AliveListener;
        private volatile bool m_Stop;
        private readonly List<IPAddress> m_Askers = new List<IPAddress>();
        private string m_LastError;

        public event PropertyChangedEventHandler PropertyChanged;

        public string getLastError
        {
            get { return m_LastError; }
        }

        /// <summary>
        /// The name the manikin answers with: this computer's host name.
        /// </summary>
        public static string ManikinName
        {
            get { return Dns.GetHostName(); }
        }

        public void startRemoting(int port)
        {
            try
            {
                IDictionary props = new Hashtable();
                props["port"] = port;
                props["name"] = "tcp";
                m_Channel = new TcpChannel(props, null, null);
                ChannelServices.RegisterChannel(m_Channel, false);
                RemotingConfiguration.RegisterWellKnownServiceType(typeof(ServerObject), "UpdateService", WellKnownObjectMode.Singleton);
                RemotingConfiguration.RegisterWellKnownServiceType(typeof(TransferFileToFS), "TransferFileToFS", WellKnownObjectMode.Singleton);
                NotifyPropertyChanged("RemotingStarted");
            }
            catch (Exception e)
            {
                m_LastError = e.Message;
                NotifyPropertyChanged("RemotingErrorOccurred");
            }
        }

        /// <summary>
        /// Thread body: answers discovery requests until Abort.
        /// </summary>
        public void RespondToAliveRequests()
        {
            int listenPort = Int32.Parse(ConfigurationManager.AppSettings.Get("BroadCastToPort"));
            int responsePort = Int32.Parse(ConfigurationManager.AppSettings.Get("BroadCastResponsePort"));
            IPAddress replyAddress = IPAddress.Parse(ConfigurationManager.AppSettings.Get("AliveResponseAddress") ?? "0.0.0.0");

            m_AliveListener = new UdpClient();
            m_AliveListener.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
            m_AliveListener.Client.Bind(new IPEndPoint(IPAddress.Any, listenPort));
            NotifyPropertyChanged("AliveThreadStart");

            while (!m_Stop)
            {
                try
                {
                    IPEndPoint remote = new IPEndPoint(IPAddress.Any, 0);
                    string request = Encoding.ASCII.GetString(m_AliveListener.Receive(ref remote));
                    if (request != AliveRequest)
                        continue;
                    lock (m_Askers)
                    {
                        if (!m_Askers.Contains(remote.Address))
                            m_Askers.Add(remote.Address);
                    }
                    Send(replyAddress, new IPEndPoint(remote.Address, responsePort), ManikinName);
                }
                catch (Exception e)
                {
                    if (!m_Stop)
                    {
                        m_LastError = e.Message;
                        NotifyPropertyChanged("Exception_" + e.Message);
                    }
                }
            }
        }

        private static void Send(IPAddress from, IPEndPoint to, string text)
        {
            using (UdpClient sender = new UdpClient(new IPEndPoint(from, 0)))
            {
                byte[] data = Encoding.ASCII.GetBytes(text);
                sender.Send(data, data.Length, to);
            }
        }

        public void Abort()
        {
            m_Stop = true;
            try
            {
                int responsePort = Int32.Parse(ConfigurationManager.AppSettings.Get("BroadCastResponsePort"));
                IPAddress replyAddress = IPAddress.Parse(ConfigurationManager.AppSettings.Get("AliveResponseAddress") ?? "0.0.0.0");
                lock (m_Askers)
                {
                    foreach (IPAddress asker in m_Askers)
                        Send(replyAddress, new IPEndPoint(asker, responsePort), ManikinName + ":REMOVE");
                }
            }
            catch (Exception e)
            {
                m_LastError = e.Message;
            }
            if (m_AliveListener != null)
                m_AliveListener.Close();
            if (m_Channel != null)
            {
                m_Channel.StopListening(null);
                ChannelServices.UnregisterChannel(m_Channel);
                m_Channel = null;
            }
            NotifyPropertyChanged("AbortedConnection");
        }

        private void NotifyPropertyChanged(string name)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(name));
        }
    }
}
