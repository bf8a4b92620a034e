/*
 * Keeps a list of TCP connections and sends framed messages over them. In server mode it listens
 * and accepts connections; otherwise it takes in a socket whose connect completes in OnConnect.
 * Every accepted or connected socket goes through CreateNewReceiveConnection into mClientsList and
 * raises ConnectionAdded. Sends walk the list under a lock and frame the payload with
 * SocketReceiver.BuildPacketFrameFromData. Clients that fail are only collected during the walk,
 * then CloseClients shuts them, removes them and raises ConnectionLost. Clients are identified by
 * remote IP without the port.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using NetDataLib;

namespace VoiceConf
{
    public class TcpManager : TcpTransportation
    {
        public delegate void ConnectionChangedHandler(string ip);
        public event ConnectionChangedHandler ConnectionLost;    // Client has been lost event
        public event ConnectionChangedHandler ConnectionAdded;   // Client has been added event
        /// <summary>
        /// Shared by the accept, send, callback and close paths, and always used under a lock on
        /// this list itself.
        /// </summary>
        private List<SocketReceiver> mClientsList = new List<SocketReceiver>();
        /// <summary>
        /// Each client's remote IP as read when it joined, kept with mClientsList: under Mono a
        /// socket whose peer is gone no longer tells its remote endpoint.
        /// </summary>
        private Dictionary<SocketReceiver, String> mClientIPs = new Dictionary<SocketReceiver, String>();

        public TcpManager(ByteArrayFromDelegate aByteArrayFromDelegate)
            : base(aByteArrayFromDelegate)
        {
        }

        // ************* SERVER MODE ***************
        // *****************************************
        // Server specific routines so Client uses seperate func only when in server mode...
        /// <summary>
        /// Get the list of active clients
        /// </summary>
        /// <returns></returns>
        public List<SocketReceiver> getClientList()
        {
            // Returns the live list, not a copy, so callers that iterate it must lock it to avoid
            // clashing with adds and removals made on socket threads.
            return mClientsList;
        }
        /// <summary>
        /// Setup a new client connection
        /// </summary>
        /// <param name="aSocket"></param>
        public void CreateNewReceiveConnection(Socket aSocket)
        {
            SocketReceiver aSocketReceiver = new SocketReceiver(aSocket, this, true);
            Console.WriteLine("TCP client {0}, joined", aSocketReceiver.GetSocket().RemoteEndPoint);
            String remoteIP = aSocket.RemoteEndPoint.ToString();
            if (remoteIP.IndexOf(":") > 0)
                remoteIP = remoteIP.Substring(0, remoteIP.IndexOf(":"));
            lock (mClientsList)
            {
                mClientsList.Add(aSocketReceiver);
                mClientIPs[aSocketReceiver] = remoteIP;
            }
            // Raised after the client is in the list and after the lock is released, so a handler
            // can send to it or lock the list.
            if (ConnectionAdded != null)
            {
                ConnectionAdded(remoteIP);
            }
        }
        /// <summary>
        /// Handle incomming connect requests
        /// </summary>
        /// <param name="aAsyncResult"></param>
        public void OnConnectRequestFromClient(IAsyncResult aAsyncResult)
        {
            Socket listener = (Socket)aAsyncResult.AsyncState;
            // The next BeginAccept is posted only after EndAccept and client setup, so one accept
            // is outstanding at a time. If either throws, for example after the listener is
            // closed, no further accept is posted.
            try
            {
                CreateNewReceiveConnection(listener.EndAccept(aAsyncResult));
                listener.BeginAccept(new AsyncCallback(this.OnConnectRequestFromClient), listener);
            }
            catch (ObjectDisposedException)
            {
                // Listener has been closed
            }
            catch (Exception e)
            {
                ClientWarningManager.get().reportException(e, "Accept of client connection failed!");
            }
        }
        /// <summary>
        /// Reguired by ITransportation
        /// </summary>
        /// <param name="aAsyncResult"></param>
        public override void OnConnect(IAsyncResult aAsyncResult)
        {
            Socket aSocket = (Socket)aAsyncResult.AsyncState;
            try
            {
                // A completed connect is handled like an accepted client, so the remote server
                // joins mClientsList and receives broadcasts; a failed connect is only reported.
                if (aSocket.Connected)
                {
                    //simply route through
                    CreateNewReceiveConnection(aSocket);
                    return;
                }
                ClientWarningManager.get().reportTrace("Unable to connect to remote server");
            }
            catch (System.Exception e)
            {
                ClientWarningManager.get().reportException(e, "Unexpected error during connect to server!: " + e.Message);
            }
        }

        /// <summary>
        /// Connect to a TCP server, parse the URI into IP and PORT and initiate socket
        /// </summary>
        /// <param name="aUri"></param>
        /// <returns></returns>
        public override int Connect(Uri aUri)
        {
            return Connect(aUri, new IPAddress(0));
        }
        /// <summary>
        /// Connect to a TCP server from the given local address on a socket of its own (mSocket is
        /// the listener); the connect completes in OnConnect, which adds the client.
        /// </summary>
        /// <returns>0 when the attempt began, -1 on failure</returns>
        public override int Connect(Uri aUri, IPAddress aLocalEndpoint)
        {
            try
            {
                Socket aSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                aSocket.Bind(new IPEndPoint(aLocalEndpoint, 0));
                IPEndPoint aRemote = new IPEndPoint(IPAddress.Parse(aUri.Host), aUri.Port);
                aSocket.BeginConnect(aRemote, new AsyncCallback(OnConnect), aSocket);
                ClientWarningManager.get().reportTrace("TCP attempting to connect to: " + aUri.ToString());
                return 0;
            }
            catch (Exception e)
            {
                ClientWarningManager.get().reportException(e, "Client connect failed!: " + e.Message);
            }
            return -1;
        }
        /// <summary>
        /// Start TCP Server , take URI IP = interface address and port = port
        /// </summary>
        /// <param name="aUri"></param>
        /// <returns></returns>
        public int StartSetupSocket(Uri aUri)
        {
            try
            {
                // A first call creates the socket; a repeat call passes the existing one to
                // CloseSocket before binding.
                if (mSocket == null)
                {
                    mSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                }
                else
                {
                    this.CloseSocket();
                    mSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                }
                // The host must be a literal IP address. A host name makes IPAddress.Parse throw,
                // which is reported and returns -1.
                IPAddress aAddress = IPAddress.Parse(aUri.Host);
                IPEndPoint aLocal = new IPEndPoint(aAddress, aUri.Port);
                // ReuseAddress is set before Bind, because the option only affects binds made
                // after it is set.
                mSocket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, 1);
                mSocket.Bind(aLocal);
                mSocket.Listen(10);
                if (mLinkData == null)
                    mLinkData = new LinkData();
                mLinkData.mName = Dns.GetHostName().ToLower() + " " + aUri.ToString();
                mLinkData.mUriList = new String[1];
                mLinkData.mUriList[0] = aUri.ToString().Replace(aUri.Host, aLocal.Address.ToString());
                mSocket.BeginAccept(new AsyncCallback(OnConnectRequestFromClient), mSocket);
                Console.WriteLine("TCP socket bound: " + aUri.ToString());
                // The ready flags are set only after binding and posting the first accept succeed.
                // The method returns 0 on success and -1 on failure.
                mIsReadyToReceive = true;
                mIsReadyToSend = true;
                return 0;
            }
            catch (Exception e)
            {
                ClientWarningManager.get().reportException(e, "Server connect failed!");
            }
            return -1;
        }
        /// <summary>
        /// Send a message to IP
        /// </summary>
        /// <param name="aBuffer">Buffer to send</param>
        /// <param name="aIP">IP adderess client</param>
        /// <returns></returns>
        private long SendMessage(byte[] aBuffer, String aIP)
        {
            // Sends only to the first client whose IP equals aIP and then stops, so other
            // connections from that IP get nothing. The result counts framed bytes queued for
            // sending, not confirmed. It is 0 when no client matches or the link is not ready.
            List<SocketReceiver> clientsToClose = new List<SocketReceiver>();
            long n = 0;
            if (!IsReadyToSend())
            {
                ClientWarningManager.get().reportError("TCP connection not ready");
                return n;
            }
            lock (mClientsList)
            {
                foreach (SocketReceiver aReceiver in mClientsList)
                {
                    Socket aSocket = aReceiver.GetSocket();
                    String remoteIP;
                    try
                    {
                        // Under Mono the getter asks the socket and throws once the peer is gone.
                        remoteIP = aSocket.RemoteEndPoint.ToString();
                    }
                    catch (Exception)
                    {
                        clientsToClose.Add(aReceiver);
                        continue;
                    }
                    if (remoteIP.IndexOf(":") > 0)
                        remoteIP = remoteIP.Substring(0, remoteIP.IndexOf(":"));
                    if (aIP.CompareTo(remoteIP) == 0)
                    {
                        try
                        {
                            byte[] aSendBuffer = SocketReceiver.BuildPacketFrameFromData(aBuffer);
                            aSocket.BeginSend(aSendBuffer, 0, aSendBuffer.Length, SocketFlags.None, new AsyncCallback(Async_Send_Callback), aReceiver);
                            n += aSendBuffer.Length;
                            break;

                        }
                        catch (Exception)
                        {
                            // Failed clients are only collected here, because removing them during
                            // the foreach would break the enumeration.
                            clientsToClose.Add(aReceiver);
                            break;
                        }
                    }
                }
            }
            CloseClients(clientsToClose);
            return n;
        }
        /// <summary>
        /// Send a message
        /// </summary>
        /// <param name="aBuffer"></param>
        /// <returns></returns>
        public override long SendMessage(byte[] aBuffer)
        {
            // Broadcasts to clients from newest to oldest and skips a client whose IP equals the
            // one just sent to. Only neighbours in the list are collapsed: for A1, B, A2, where A1
            // and A2 share an IP, it sends to A2, B and then A1 again, while for A1, A2, B it
            // sends to B and A2 only.
            List<SocketReceiver> clientsToClose = new List<SocketReceiver>();
            long n = 0;
            if (!IsReadyToSend())
            {
                ClientWarningManager.get().reportError("TCP connection not ready");
                return n;
            }
            lock (mClientsList)
            {
                String oldAdr = "";
                for (int aIndex = mClientsList.Count; aIndex > 0; aIndex--)
                {
                    SocketReceiver aReceiver = mClientsList[aIndex - 1];
                    Socket aSocket = aReceiver.GetSocket();
                    String remoteIP;
                    try
                    {
                        // Under Mono the getter asks the socket and throws once the peer is gone.
                        remoteIP = aSocket.RemoteEndPoint.ToString();
                    }
                    catch (Exception)
                    {
                        clientsToClose.Add(aReceiver);
                        continue;
                    }
                    if (remoteIP.IndexOf(":") > 0)
                        remoteIP = remoteIP.Substring(0, remoteIP.IndexOf(":"));
                    if (!oldAdr.Equals(remoteIP))
                    {
                        oldAdr = remoteIP;
                        try
                        {
                            byte[] aSendBuffer = SocketReceiver.BuildPacketFrameFromData(aBuffer);
                            // A disconnected socket is routed into the catch so that it is closed
                            // with the other failed clients.
                            if (!aSocket.Connected)
                            {
                                throw new Exception("Client disconnected!");
                            }
                            aSocket.BeginSend(aSendBuffer, 0, aSendBuffer.Length, SocketFlags.None, new AsyncCallback(Async_Send_Callback), aReceiver);
                            n += aSendBuffer.Length;
                        }
                        catch (Exception)
                        {
                            clientsToClose.Add(aReceiver);
                        }
                    }
                }

            }
            CloseClients(clientsToClose);
            return n;
        }
        /// <summary>
        /// Sends to every client in turn with a blocking Send and no IP deduplication. It returns
        /// only after each socket has taken its frame, and the result sums the byte counts that
        /// Send reports.
        /// </summary>
        public long SendMessageSync(byte[] aBuffer)
        {
            List<SocketReceiver> clientsToClose = new List<SocketReceiver>();
            long n = 0;
            if (!IsReadyToSend())
            {
                ClientWarningManager.get().reportError("TCP connection not ready");
                return n;
            }
            lock (mClientsList)
            {
                for (int aIndex = mClientsList.Count; aIndex > 0; aIndex--)
                {
                    SocketReceiver aReceiver = mClientsList[aIndex - 1];
                    Socket aSocket = aReceiver.GetSocket();
                    try
                    {
                        byte[] aSendBuffer = SocketReceiver.BuildPacketFrameFromData(aBuffer);
                        if (!aSocket.Connected)
                        {
                            throw new Exception("Client disconnected!");
                        }
                        n += aSocket.Send(aSendBuffer);
                    }
                    catch (Exception)
                    {
                        clientsToClose.Add(aReceiver);
                    }
                }

            }
            CloseClients(clientsToClose);
            return n;
        }
        /// <summary>
        /// Callback for async_send
        /// </summary>
        /// <param name="result"></param>
        private void Async_Send_Callback(IAsyncResult result)
        {
            // Runs when a queued send completes. A socket that is already disconnected returns
            // without calling EndSend. This EndSend overload reports socket failures in aError
            // instead of throwing, and any result other than success closes that one client.
            SocketReceiver aReceiver = (SocketReceiver)result.AsyncState;
            Socket aSocket = aReceiver.GetSocket();
            if (!aSocket.Connected)
            {
                // No connection way sending
                return;
            }
            SocketError aError;
            int n = aSocket.EndSend(result, out aError);
            if (aError != SocketError.Success)
            {
                List<SocketReceiver> aList = new List<SocketReceiver>();
                aList.Add(aReceiver);
                CloseClients(aList);
            }
        }
        /// <summary>
        /// Close a client socket and remove client from client list
        /// </summary>
        /// <param name="clients"></param>
        private void CloseClients(List<SocketReceiver> clients)
        {
            if (clients.Count == 0)
                return;
            List<String> clientsIPs = new List<String>();
            lock (mClientsList)
            {
                foreach (SocketReceiver aReceiver in clients)
                {
                    Socket aSocket = aReceiver.GetSocket();
                    try
                    {
                        // If the endpoint cannot be read, the IP kept when the client joined is
                        // recorded instead; a client closed before has none, and no event.
                        String remoteIP = aSocket.RemoteEndPoint.ToString();
                        if (remoteIP.IndexOf(":") > 0)
                            remoteIP = remoteIP.Substring(0, remoteIP.IndexOf(":"));
                        clientsIPs.Add(remoteIP);
                        ClientWarningManager.get().reportException("TCP send to client " + aSocket.RemoteEndPoint.ToString() + " failed");
                    }
                    catch (Exception)
                    {
                        ClientWarningManager.get().reportException("Error closing (no remote endpoint in socket)");
                        String keptIP;
                        if (mClientIPs.TryGetValue(aReceiver, out keptIP))
                            clientsIPs.Add(keptIP);
                    }
                    finally
                    {
                        // Errors from Shutdown and Close are ignored, so the removal below always
                        // runs.
                        try
                        {
                            if (aSocket.Connected)
                            {
                                aSocket.Shutdown(SocketShutdown.Both);
                            }
                        }
                        catch
                        {
                            // Ok to ignore
                        }
                        try
                        {
                            aSocket.Close();
                        }
                        catch
                        {
                            // Ok to ignore
                        }
                        mClientsList.Remove(aReceiver);
                        mClientIPs.Remove(aReceiver);
                    }
                }
            }
            // Events fire after the lock is released, once per closed client whose endpoint was
            // readable, so handlers never run while the list lock is held.
            if (ConnectionLost != null)
            {
                foreach (String aString in clientsIPs)
                {
                    ConnectionLost(aString);
                }
            }
        }
    }
}
