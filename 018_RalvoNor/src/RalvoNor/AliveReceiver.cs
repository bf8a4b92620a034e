/*
 * Listens for UDP datagrams on one local adapter and sorts them into alive announcements and
 * everything else. Receive opens the socket, binds it to the adapter address and the remote
 * endpoint's port, joins a multicast group when that address is one, and starts an asynchronous
 * receive. Callback then handles each datagram and starts the next receive, so one receive stays
 * outstanding per socket. Text that AliveData.Parse accepts raises AliveReceived, and other
 * payloads raise UnknownReceived with the raw bytes. The endPoint field is shared by the begin and
 * end calls and receives each sender's address.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace RalvoNor
{
    public class AliveReceiver
    {
        public delegate void AliveReceivedHandler(object sender, AliveData aliveInfo);
        public delegate void UnknownReceivedHandler(object sender,byte[] bytes,int size, string localAddress, string remoteAddress);

        private class Data
        {
            /// <summary>
            /// Each receive reads at most 8192 bytes into the same buffer, which is reused for
            /// every datagram on the socket.
            /// </summary>
            public const int BufferSize = 1024*8;
            public byte[] Buffer = new byte[BufferSize];
            public Socket Socket;
        }

        private string receiveTypeId;
        private IPAddress adapterIp;
        private IPEndPoint remoteEp;
        private EndPoint endPoint;

        public event AliveReceivedHandler AliveReceived;
        public event UnknownReceivedHandler UnknownReceived;

        public AliveReceiver(IPAddress adapterIp,string receiveTypeId)
        {
            this.adapterIp = adapterIp;
            this.receiveTypeId = receiveTypeId;            
        }

        public bool IsReceiving { get; private set; }

        private void Callback(IAsyncResult result)
        {
            Data data = result.AsyncState as Data;
            try
            {
                int read = data.Socket.EndReceiveFrom(result, ref endPoint);                
                if (read > 0)
                {
                    string text = Encoding.UTF8.GetString(data.Buffer, 0, read);
                    AliveData aliveInfo = AliveData.Parse(receiveTypeId, text);
                    if (aliveInfo != null)
                    {                        
                        aliveInfo.IPEndPoint = (IPEndPoint)endPoint;                        
                        // The handler is copied to a local before the null check, so an
                        // unsubscribe between the check and the call cannot leave a null delegate.
                        AliveReceivedHandler aliveReceived = AliveReceived;
                        if (aliveReceived != null)
                        {
                            aliveReceived(this, aliveInfo);
                        }
                    }
                    else
                    {
                        UnknownReceivedHandler unknownReceived = UnknownReceived;
                        if (unknownReceived != null)
                        {
                            string remoteAddress = endPoint.ToString();
                            if(remoteAddress.IndexOf(":") > 0)
                            {
                                remoteAddress = remoteAddress.Substring(0,remoteAddress.IndexOf(":"));                                 
                            }
                            string localAddress = data.Socket.LocalEndPoint.ToString();
                            if (localAddress.IndexOf(":") > 0)
                            {
                                localAddress = localAddress.Substring(0, localAddress.IndexOf(":"));
                            }
                            // Handlers get the shared buffer and the byte count. The next receive
                            // starts after they return and overwrites the buffer, so they must
                            // copy any bytes they keep.
                            unknownReceived(this, data.Buffer, read,localAddress,remoteAddress);
                        }
                    }
              
                }
                else
                {
                    Log.WriteLine("No data to read");
                }

                IsReceiving = true;
                data.Socket.BeginReceiveFrom(data.Buffer, 0, Data.BufferSize, SocketFlags.None, ref endPoint,new AsyncCallback(Callback), data);
                        
                
            }
            catch (Exception exc)
            {
                Log.WriteLine("AliveReceiver.Callback failed", exc);
                IsReceiving = false;
                // An ObjectDisposedException means the socket was closed, so no new receive is
                // attempted. For other errors one restart is tried, and the socket is closed if
                // that also throws.
                if (data != null && data.Socket != null && !(exc is ObjectDisposedException))
                {
                    try
                    {
                        data.Socket.BeginReceiveFrom(data.Buffer, 0, Data.BufferSize, SocketFlags.None, ref endPoint, new AsyncCallback(Callback), data);
                        IsReceiving = true;
                    }
                    catch (Exception rearmExc)
                    {
                        Log.WriteLine("AliveReceiver.Callback failed", rearmExc);
                        data.Socket.Close();
                    }
                }
            }
        }

        public void Receive(IPEndPoint remoteEp)
        {
            Data data = new Data();
            try
            {
                this.remoteEp = remoteEp;
                data.Socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
                // ReuseAddress lets more than one socket bind the same adapter address and port.
                data.Socket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, 1);
                data.Socket.Bind(new IPEndPoint(adapterIp, remoteEp.Port));
                endPoint = new IPEndPoint(adapterIp, 0);
                if (NetworkTools.IsMulticast(remoteEp.Address)) data.Socket.SetSocketOption(SocketOptionLevel.IP, SocketOptionName.AddMembership, new MulticastOption(remoteEp.Address, adapterIp));
                data.Socket.BeginReceiveFrom(data.Buffer, 0, Data.BufferSize, SocketFlags.None, ref endPoint, new AsyncCallback(Callback), data);
            }
            catch (Exception exc)
            {
                Log.WriteLine("AliveReceiver.Receive failed", exc);
                IsReceiving = false;
                if (data.Socket != null) data.Socket.Close();
            }
        }
    } 
}
