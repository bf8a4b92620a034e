/*
 * Sends an AliveData payload as one UTF-8 UDP datagram, from a single local adapter to a fixed
 * endpoint, each time Send is called. The constructor prepares the socket once, and IsSending
 * tracks whether the last socket step succeeded.
 */
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace RalvoNor
{
    public class AliveSender
    {
        private Socket socket;
        private IPEndPoint remoteEp;
        private AliveData data;

        public IPAddress Adapter { get; private set; }

        public AliveSender(IPAddress adapterIp, IPEndPoint remoteEp, AliveData data)
        {
            try
            {
                Adapter = adapterIp;
                this.data = data;
                this.remoteEp = remoteEp;
                socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
                socket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, 1);
                // Port 0 lets the system pick a free local port, while the address fixes which
                // adapter the datagrams leave from.
                socket.Bind(new IPEndPoint(adapterIp, 0));
                if (NetworkTools.IsMulticast(remoteEp.Address)) socket.SetSocketOption(SocketOptionLevel.IP, SocketOptionName.AddMembership, new MulticastOption(remoteEp.Address, adapterIp));
                socket.SendBufferSize = 1024*64;
                IsSending = true;
            }
            catch (SocketException exc)
            {
                Log.WriteLine("AliveSender.Constructor SocketErrorCode: " + exc.ErrorCode);
                Log.WriteLine(exc.Message);
                IsSending = false;
            }
        }

        public bool IsSending { get; private set; }

        public bool Send()
        {
            try
            {
                // The payload is refreshed through Touch and serialized again before every send,
                // so each datagram reflects the data object's state at that moment. Only a
                // SocketException is turned into a false result.
                data.Touch();
                string sData = data.ToString();
                byte[] buffer = Encoding.UTF8.GetBytes(sData.ToString());
                socket.SendTo(buffer, SocketFlags.None, remoteEp);
                IsSending = true;
                return true;
            }
            catch (SocketException exc)
            {
                Log.WriteLine("AliveSender.Send SocketErrorCode: " + exc.ErrorCode);
                Log.WriteLine(exc.Message);
                IsSending = false;
                return false;
            }
        }
    }
}
