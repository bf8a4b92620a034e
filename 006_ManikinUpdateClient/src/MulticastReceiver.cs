/*
 * Wraps a UdpClient that receives datagrams sent to the multicast group and port named by the
 * AliveIP and AlivePort settings, with the group joined separately on each local address.
 */
using System.Net;
using System.Net.Sockets;
using System.Configuration;

namespace ManikinUpdateClient
{
    class MulticastReceiver
    {
        private UdpClient m_UdpClient;
        private IPEndPoint m_RemoteEndPoint;
        private IPAddress m_GroupAddress;

        public MulticastReceiver()
        {

            m_GroupAddress = IPAddress.Parse(ConfigurationManager.AppSettings.Get("AliveIP"));
            m_UdpClient = new UdpClient(new IPEndPoint(IPAddress.Any, System.Convert.ToInt32(ConfigurationManager.AppSettings.Get("AlivePort"))));
            m_RemoteEndPoint = new IPEndPoint(m_GroupAddress, 0);
        }

        public void JoinMulticastGroup(IPAddress localAddress)
        {
            m_UdpClient.JoinMulticastGroup(m_GroupAddress, localAddress);
        }

        public void DropMulticastGroup()
        {
            m_UdpClient.DropMulticastGroup(m_GroupAddress);
        }

        public void Close()
        {
            m_UdpClient.Close();
        }

        public byte[] Receive()
        {
            // Each call overwrites m_RemoteEndPoint with the sender, so SendersIP describes only
            // the latest datagram and must be read before the next Receive.
            return m_UdpClient.Receive(ref m_RemoteEndPoint);
        }

        public IPAddress SendersIP
        {
            get { return m_RemoteEndPoint.Address; }
        }
    }
}
