/*
 * Opens a TCP connection to an IP address given in a URI and sends framed messages over it.
 * Connect records the link data, binds a socket to a local address with a system-chosen port, and
 * starts an async connect. OnConnect then creates a SocketReceiver, which starts receiving, and
 * marks the transport ready to send and receive. SendMessage wraps the buffer with
 * SocketReceiver.BuildPacketFrameFromData and sends it, closing the socket if the send throws.
 */
using System;
using NetDataLib;
using System.Net;
using System.Net.Sockets;
using NetCommonLib;

namespace NetDataLib
{
    public class TcpClient : TcpTransportation
    {
        public TcpClient(ByteArrayFromDelegate aByteArrayFromDelegate) : base(aByteArrayFromDelegate)
        {
        }

        /// <summary>
        /// Runs on completion of the BeginConnect started in Connect; the socket arrives as the
        /// async state. The ready flags are set only when the socket reports that it is connected.
        /// </summary>
        public override void OnConnect(IAsyncResult aAsyncResult)
        {
            Socket sck = (Socket)aAsyncResult.AsyncState;
            try
            {
                if (sck.Connected)
                {
                    // Now we are ready to send/receive data from the server
                    mSocketReceiver = new SocketReceiver(mSocket, this, true);
                    mIsReadyToReceive = true;
                    mIsReadyToSend = true;
                }
                else
                {
                    ClientWarningManager.get().reportTrace("Unable to connect to remote server");
                }
            }
            catch (Exception lE)
            {
                ClientWarningManager.get().reportException(lE, "Unexpected error during connect to server!: " + lE.Message);
            }
        }

        public override int Connect(Uri aUri)
        {
            return Connect(aUri, new IPAddress(0));
        }

        /// <summary>
        /// Returns 0 once the connect attempt has started and -1 if anything throws. The actual
        /// result arrives later in OnConnect.
        /// </summary>
        public override int Connect(Uri aUri, IPAddress aLocalEndpoint)
        {
            try
            {
                if (mLinkData == null)
                {
                    mLinkData = new LinkData();
                }

                mLinkData.mName = Dns.GetHostName().ToLower() + " " + aUri.ToString();
                mLinkData.mUriList = new string[1];
                mLinkData.mUriList[0] = aUri.ToString();

                if (mSocket == null)
                {
                    // Create the new socket on which we will communicate with the remote
                    // tcp server using the Internet protocol
                    mSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                }
                CloseSocket();

                // Create the async callback for the connect
                IPAddress ipAddress = IPAddress.Parse(aUri.Host);
                IPEndPoint remoteEndPoint = new IPEndPoint(ipAddress, aUri.Port);
                // Port 0 lets the system pick a free local port on the given address.
                IPEndPoint localEndPoint = new IPEndPoint(aLocalEndpoint, 0);
                mSocket.Blocking = false;
                AsyncCallback lAsyncCallback = OnConnect;
                mSocket.Bind(localEndPoint);
                // Start the connection process
                mSocket.BeginConnect(remoteEndPoint, lAsyncCallback, mSocket);
                ClientWarningManager.get().reportTrace("TCP attempting to connect to: " + aUri.ToString());
                return 0;
            }
            catch (Exception lE)
            {
                ClientWarningManager.get().reportException(lE, "Client connect failed!: " + lE.Message);
            }
            return -1;
        }

        /// <summary>
        /// Returns the number of bytes sent, or 0 when the transport is not ready, the socket is
        /// not connected, or the send throws.
        /// </summary>
        public override long SendMessage(byte[] aBuffer)
        {
            long lSendBytes = 0;

            if (IsReadyToSend() == false)
            {
                ClientWarningManager.get().reportError("TCP connection not ready");
                return lSendBytes;
            }

            try
            {
                byte[] data = SocketReceiver.BuildPacketFrameFromData(aBuffer);
                if (mSocket.Connected == true)
                {
                    lSendBytes = mSocket.Send(data, data.Length, SocketFlags.None);
                }
            }
            catch (SocketException lE)
            {
                ClientWarningManager.get().reportException(lE, "TCP send message to server failed: " + lE.Message);
                // On a SocketException, errors from Shutdown are ignored so that Close still runs.
                try { mSocket.Shutdown(SocketShutdown.Both); } catch (SocketException) { }
                mSocket.Close();
            }
            catch (Exception lE)
            {
                ClientWarningManager.get().reportException(lE, "TCP send message to server failed: " + lE.Message);
                mSocket.Shutdown(SocketShutdown.Both);
                mSocket.Close();
            }

            return lSendBytes;
        }

        SocketReceiver mSocketReceiver;
    }
}
