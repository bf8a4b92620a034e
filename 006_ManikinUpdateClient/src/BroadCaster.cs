/*
 * Sends UDP broadcast datagrams from a given local address and port. The constructor binds the
 * socket to that endpoint, so broadcasts leave through that adapter's address. Every send goes to
 * the broadcast address on the port read from the BroadCastToPort app setting. Call Close when
 * done to release the bound port.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Configuration;

namespace ManikinUpdateClient
{
    //
    //  Use BroadCaster to send broadcasts on the local network.
    //
    //  Construct with your IP and the wanted port
    //  A UDP socket brodcasting on the specified port is serving the IP-address it got.
    //
    //  <add key="BroadCastToPort" value="2222"/>
    //
    internal class BroadCaster
    {
        private UdpClient m_UdpClient;
        private IPEndPoint m_IPEndPoint;
        private IPAddress m_LocalIP;
        private int m_LocalPort;

        public IPAddress getIP
        {
            get { return m_LocalIP; }
        }
        public int getPort
        {
            get { return m_LocalPort; }
        }

        public BroadCaster(IPAddress localAddress, int port)
        {
            m_LocalIP = localAddress;
            m_LocalPort = port;
            //Configure the UDP sender
            IPEndPoint localEP = new IPEndPoint(m_LocalIP, m_LocalPort); //set ip und port
            // Binding here throws a SocketException if the address does not belong to this machine
            // or the port is already in use.
            m_UdpClient = new UdpClient(localEP);                //set local ip & port
            //Destination free to choose
            m_IPEndPoint = new IPEndPoint(IPAddress.Broadcast, Convert.ToInt32(ConfigurationManager.AppSettings.Get("BroadCastToPort")));
            // Without this flag the socket refuses to send to the broadcast address.
            m_UdpClient.EnableBroadcast = true;
        }

        public void Send(Byte[] BroadcastMessage)
        {
            m_UdpClient.Send(BroadcastMessage, BroadcastMessage.Length, m_IPEndPoint);
        }

        public void Close()
        {
            m_UdpClient.Close();
        }
    }
}
