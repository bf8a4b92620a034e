/*
 * TcpServer listens on a local TCP endpoint, accepts clients asynchronously and keeps each one as
 * a SocketReceiver in a list. SendMessage frames a buffer and writes it to every client in that
 * list. Connect creates, binds and listens on the socket, records link data and starts the first
 * accept. Each accept callback adds the new client and arms the next accept, so accepting
 * continues until the listener is closed. The client list is locked both when the accept callback
 * adds to it and while sending, because these run on different threads; clients that fail during a
 * send are shut down, closed and removed.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;

namespace NetDataLib
{
    /// <summary>
    /// General class for TCP communications.
    /// </summary>
    public abstract class TcpTransportation : SocketTransportation
    {
        public abstract override Int32 Connect(Uri aUri, IPAddress aLocalEndpoint);

        public abstract override Int32 Connect(Uri aUri);

        /// <summary>
        /// Passes the received-data delegate on to SocketTransportation, which calls it with
        /// incoming data.
        /// </summary>
        public TcpTransportation(ByteArrayFromDelegate aByteArrayFromDelegate)
            : base(aByteArrayFromDelegate)
        {
        }
    }

    /// <summary>
    /// TCP server that accepts clients and sends messages to all of them.
    /// </summary>
    public class TcpServer : TcpTransportation
    {
        /// <summary>
        /// Connected clients, guarded by locking the list itself, because accept callbacks and
        /// SendMessage use it from different threads.
        /// </summary>
        private List<SocketReceiver> mClientsList = new List<SocketReceiver>();

        public TcpServer(ByteArrayFromDelegate aByteArrayFromDelegate)
            : base(aByteArrayFromDelegate)
        {
        }

        public void CreateNewReceiveConnection(Socket aSocket)
        {
            lock (mClientsList)
            {
                // The receiver is created and added under the lock, so a concurrent SendMessage
                // waits until the new client is fully in the list.
                SocketReceiver receiver = new SocketReceiver(aSocket, this, true);
                Console.WriteLine("TCP client {0}, joined", receiver.GetSocket().RemoteEndPoint);
                mClientsList.Add(receiver);
            }
        }

        public void OnConnectRequestFromClient(IAsyncResult aAsyncResult)
        {
            // Both BeginAccept calls pass the listening socket as the async state.
            Socket listener = (Socket)aAsyncResult.AsyncState;
            try
            {
                CreateNewReceiveConnection(listener.EndAccept(aAsyncResult));
            }
            catch (ObjectDisposedException)
            {
                // EndAccept throws ObjectDisposedException once the listener is closed; returning
                // here without re-arming ends the accept chain.
                return;
            }
            catch (Exception ex)
            {
                // Any other accept failure is only reported, and execution falls through so the
                // listener keeps accepting.
                ClientWarningManager.get().reportException(ex, "TCP accept failed");
            }
            // Accepting is re-armed after every accept attempt to keep the listener taking
            // connections. The accept chain stops once the listener is closed.
            try
            {
                listener.BeginAccept(new AsyncCallback(OnConnectRequestFromClient), listener);
            }
            catch (ObjectDisposedException)
            {
            }
            catch (Exception ex)
            {
                ClientWarningManager.get().reportException(ex, "TCP accept failed");
            }
        }

        public override Int32 Connect(Uri aUri, IPAddress aEndPoint)
        {
            // The local endpoint argument is ignored; the server always binds to the URI's host
            // and port.
            return Connect(aUri);
        }

        /// <summary>
        /// Binds to the URI's host and port and starts accepting clients.
        /// </summary>
        /// <returns>0 on success, -1 on failure</returns>
        public override Int32 Connect(Uri aUri)
        {
            try
            {
                // A previous listener is closed before a new one is made; CloseSocket only acts
                // while a ready flag is set.
                if (mSocket != null)
                {
                    CloseSocket();
                }
                mSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);

                // The host must be a literal IPv4 address; a host name makes Parse throw, which
                // lands in the catch and returns -1.
                IPAddress address = IPAddress.Parse(aUri.Host);
                IPEndPoint localEndPoint = new IPEndPoint(address, aUri.Port);
                // Set before Bind, since the option changes how Bind treats an address that is
                // already in use.
                mSocket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, 1);
                mSocket.Bind(localEndPoint);
                // Up to 10 pending connections can wait in the queue before an accept takes them.
                mSocket.Listen(10);

                if (mLinkData == null)
                {
                    mLinkData = new LinkData();
                }
                mLinkData.mName = Dns.GetHostName().ToLower() + " " + aUri.ToString();
                mLinkData.mUriList = new string[1];
                // The published URI carries the address text as IPAddress formats it, in place of
                // the host as it was given.
                mLinkData.mUriList[0] = aUri.ToString().Replace(aUri.Host, localEndPoint.Address.ToString());

                mSocket.BeginAccept(new AsyncCallback(OnConnectRequestFromClient), mSocket);
                Console.WriteLine("TCP socket bound: " + aUri.ToString());

                // The ready flags are set only after the accept chain has started; SendMessage
                // refuses to send until then.
                mIsReadyToReceive = true;
                mIsReadyToSend = true;
                return 0;
            }
            catch (Exception ex)
            {
                ClientWarningManager.get().reportException(ex, "Server connect failed!");
            }
            return -1;
        }

        /// <summary>
        /// Sends a framed message to every connected client. Clients that fail are closed and dropped.
        /// </summary>
        /// <returns>Total number of bytes sent.</returns>
        public override long SendMessage(byte[] aBuffer)
        {
            long rtnCnt = 0;
            // A server that is not ready is reported and 0 is returned, with no exception, unlike
            // UdpSender.SendMessage.
            if (!IsReadyToSend())
            {
                ClientWarningManager.get().reportError("TCP connection not ready");
                return rtnCnt;
            }

            lock (mClientsList)
            {
                // Iterates from the end so that removing a failed client at clientIndex - 1 does
                // not shift the clients still to be visited.
                for (int clientIndex = mClientsList.Count; clientIndex > 0; clientIndex--)
                {
                    SocketReceiver receiver = mClientsList[clientIndex - 1];
                    Socket socket = receiver.GetSocket();
                    try
                    {
                        // The frame is rebuilt for each client, and the total adds up every
                        // client's bytes, e.g. a 100-byte frame sent to 3 clients returns 300.
                        byte[] frame = SocketReceiver.BuildPacketFrameFromData(aBuffer);
                        if (!socket.Connected)
                        {
                            // Throwing here sends a disconnected client through the same cleanup
                            // as a failed Send.
                            throw new Exception("Client disconnected!");
                        }
                        rtnCnt += socket.Send(frame);
                    }
                    catch (Exception ex)
                    {
                        string endPoint = "(endpoint was null)";
                        if (socket != null && socket.RemoteEndPoint != null)
                        {
                            endPoint = socket.RemoteEndPoint.ToString();
                        }
                        ClientWarningManager.get().reportException(ex, "TCP send to client " + endPoint + " failed");
                        if (socket != null)
                        {
                            try
                            {
                                // Shutdown on a broken connection may throw SocketException; it is
                                // swallowed so that Close and the removal still run.
                                socket.Shutdown(SocketShutdown.Both);
                            }
                            catch (SocketException)
                            {
                            }
                            socket.Close();
                        }
                        mClientsList.Remove(receiver);
                    }
                }
            }
            return rtnCnt;
        }
    }
}
