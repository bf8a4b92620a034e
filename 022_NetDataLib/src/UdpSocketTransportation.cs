using System;
using System.Net;
using System.Net.Sockets;
using System.Net.NetworkInformation;
using System.Threading;
using System.Collections.Generic;
using System.Configuration;
using NetDataLib.Serialization;

namespace NetDataLib
{
    /// <summary>
    /// General class for specific communications modules (e.g., TCP, UDP Multicast, and UDP Unicast)
    /// </summary>
    public abstract class SocketTransportation : ITransportation
    {
        protected bool mEncryption;
        protected bool mIsReadyToSend = false;
        protected bool mIsReadyToReceive = false;

        protected ByteArrayFromDelegate mByteArrayFromDelegate;

        protected Socket mSocket = null;

        private Timer mTimer;

        protected bool mIsUsingAllNICs = true;
        protected int mMaxPacketSize = -1;      // set to -1 since it can be dynamically set.

        protected LinkData mLinkData = new LinkData();

        private List<SocketReceiver> mServerList = new List<SocketReceiver>();

        public SocketTransportation(ByteArrayFromDelegate aByteArrayFromDelegate)
        {
            mByteArrayFromDelegate = aByteArrayFromDelegate;
            mTimer = new Timer(new TimerCallback(CheckConnections), null, Timeout.Infinite, Timeout.Infinite);
        }

        public abstract Int32 Connect(Uri aUri, IPAddress aLocalEndpoint);

        public abstract Int32 Connect(Uri aUri);

        /// <summary>
        /// Puts the given service data at the front of the link's service data list.
        /// </summary>
        /// <returns>0 on success, -1 if no service data was given</returns>
        public Int32 AddServiceData(ServiceData aServicedata)
        {
            if (aServicedata == null)
            {
                return -1;
            }
            // Each add builds a new array one longer and copies the old entries to index 1 onward,
            // so the newest service data is always at index 0 and earlier entries keep their
            // relative order.
            ServiceData[] oldList = mLinkData.mServiceDataList;
            if (oldList != null)
            {
                mLinkData.mServiceDataList = new ServiceData[oldList.Length + 1];
                oldList.CopyTo(mLinkData.mServiceDataList, 1);
            }
            else
            {
                mLinkData.mServiceDataList = new ServiceData[1];
            }
            mLinkData.mServiceDataList[0] = aServicedata;
            return 0;
        }

        public Int32 GetMaxPacketSize()
        {
            return mMaxPacketSize;
        }

        public System.Net.Sockets.ProtocolType GetProtocolType()
        {
            if (mSocket != null)
            {
                return mSocket.ProtocolType;
            }
            return System.Net.Sockets.ProtocolType.IP; // unexpected
        }

        /// <summary>
        /// Clamps the size before storing it: a UDP socket is capped at 65507 bytes, the largest
        /// payload one IPv4 UDP datagram can carry, and any protocol is raised to at least 2048.
        /// For example 100000 on UDP becomes 65507, and 500 becomes 2048.
        /// </summary>
        public void SetMaxPacketSize(Int32 aMaxPacketSize)
        {
            if ((GetProtocolType() == System.Net.Sockets.ProtocolType.Udp) && (aMaxPacketSize > 65507))
            {
                aMaxPacketSize = 65507; // just take max packet size
            }
            // The lower bound is applied after the UDP cap, so the stored value always falls in
            // 2048..65507 for UDP.
            if (aMaxPacketSize < 2048)
            {
                aMaxPacketSize = 2048;
            }
            mMaxPacketSize = aMaxPacketSize;
        }

        /// <summary>
        /// Checks if a transport socket connection is established.
        /// </summary>
        /// <returns>True if so; false if not.</returns>
        public virtual bool IsConnected()
        {
            return ((mSocket != null) && (mSocket.Connected));
        }

        /// <returns>True if ready to receive; false if not.</returns>
        public bool IsReadyToReceive()
        {
            return mIsReadyToReceive;
        }

        public bool IsReadyToSend()
        {
            return mIsReadyToSend;
        }

        public bool IsUsingAllNICs()
        {
            return mIsUsingAllNICs;
        }

        public LinkData GetLinkData()
        {
            return mLinkData;
        }

        public string[] GetUriList()
        {
            if (mLinkData == null)
            {
                return null;
            }
            return mLinkData.mUriList;
        }

        public void SetUriList(string[] aUri)
        {
            if (mLinkData == null)
            {
                mLinkData = new LinkData();
            }
            mLinkData.mUriList = aUri;
        }

        public EndPoint GetLocalEndPoint()
        {
            return mSocket.LocalEndPoint;
        }

        /// <summary>
        /// Drops the connection check timer and closes the socket.
        /// </summary>
        /// <returns>Result of CloseSocket()</returns>
        public virtual Int32 CloseConnection()
        {
            // Only the reference is dropped; the timer is not disposed here, so a callback already
            // scheduled by OnRead can still run after this.
            mTimer = null;
            return CloseSocket();
        }

        /// <summary>
        /// Closes "the" open socket object, assuming one exists.
        /// </summary>
        /// <returns>0 on success, 1 if nothing was open, -1 on error</returns>
        public virtual Int32 CloseSocket()
        {
            try
            {
                // The ready flags stand for "a socket is open", so the socket is only shut down
                // when one of them is set, and both are cleared before the shutdown.
                if (IsReadyToSend() || IsReadyToReceive())
                {
                    mIsReadyToSend = false;
                    mIsReadyToReceive = false;

                    // Linux refuses to shut down an unconnected UDP socket (ENOTCONN); it is closed all the same.
                    try { mSocket.Shutdown(SocketShutdown.Both); } catch (SocketException) { }
                    mSocket.Close();
                    return 0;
                }
                else
                {
                    return 1;
                }
            }
            catch (Exception ex)
            {
                ClientWarningManager.get().reportException(ex, "Unexpected error when closing UDP socket");
            }
            return -1;
        }

        public virtual void OnAccept(IAsyncResult aAsyncResult)
        {
            System.Console.WriteLine("OnAccept method not implemented.");
        }

        public virtual void OnClose(IAsyncResult aAsyncResult)
        {
            System.Console.WriteLine("OnClose method not implemented.");
        }

        public virtual void OnConnect(IAsyncResult aAsyncResult)
        {
            System.Console.WriteLine("OnConnect method not implemented.");
        }

        /// <summary>
        /// Hands all received data to the delegate. If nothing was received on a connected
        /// socket, the receiver is queued for the connection check; otherwise receiving goes on.
        /// </summary>
        /// <param name="aAsyncResult"></param>
        public virtual void OnRead(IAsyncResult aAsyncResult)
        {
            SocketReceiver receiver = (SocketReceiver)aAsyncResult.AsyncState;

            if (mByteArrayFromDelegate != null)
            {
                Int32 remain;
                Int32 totalSize = 0;
                // One async completion can yield several buffers; the loop drains them until the
                // receiver reports nothing remaining or returns null.
                do
                {
                    byte[] aBuffer = receiver.GetReceivedData(aAsyncResult, out remain);

                    if (aBuffer == null)
                    {
                        break;
                    }

                    totalSize += aBuffer.Length;
                    mByteArrayFromDelegate(aBuffer, receiver.GetSocket().LocalEndPoint, receiver.remoteEndPoint);
                }
                while (remain != 0);
                // A read that delivered zero bytes on a connected socket is not re-armed at once.
                // The receiver is parked in mServerList, and the timer later decides whether to
                // resume it.
                if (receiver.GetSocket().Connected)
                {
                    if (totalSize <= 0)
                    {
                        lock (mServerList)
                        {
                            if (!mServerList.Contains(receiver))
                            {
                                mServerList.Add(receiver);
                                // The timer is started only when the first receiver is queued.
                                // Later receivers join the same pending one-shot check instead of
                                // restarting it.
                                if (mServerList.Count <= 1)
                                {
                                    // One-shot, one second from now; CheckConnections clears the
                                    // list so the next empty read can start it again.
                                    mTimer.Change(1000, Timeout.Infinite);
                                }
                            }
                        }
                    }
                    else
                    {
                        receiver.SetupReceiveDataCallback(0);
                    }
                }
            }
        }

        /// <summary>
        /// Sends an empty message; if that succeeds, receiving is resumed on all queued receivers.
        /// </summary>
        private void CheckConnections(object state)
        {
            byte[] emptyBuffer = new byte[0];
            lock (mServerList)
            {
                // Receiving only resumes if the empty send reports more than zero bytes. Either
                // way the queue is cleared, so receivers that are not resumed are never re-armed
                // by this class.
                if (SendMessage(emptyBuffer) > 0)
                {
                    foreach (SocketReceiver receiver in mServerList)
                    {
                        receiver.SetupReceiveDataCallback(0);
                    }
                }
                mServerList.Clear();
            }
        }

        public virtual void OnWrite(IAsyncResult aAsyncResult)
        {
            System.Console.WriteLine("OnWrite method not implemented.");
        }

        /// <summary>
        ///  Attempts to send a packet to the server
        /// </summary>
        /// <param name="aDataPacket"></param>
        /// <returns>Amount of bytes sent, or negative error code</returns>
        public virtual long SendDataPacket(DataPacket aDataPacket)
        {
            if (!IsReadyToSend())
            { 
                return -1;
            }

            byte[] aSendBuffer = DataSerialization.SerializePacket(aDataPacket);
            long aPacketSize = aSendBuffer.Length;
            // A short send counts as failure (-2) even if some bytes went out; -1 means the
            // transport was not ready.
            if (aPacketSize > SendMessage(aSendBuffer))
            { 
                return -2;
            }

            return aPacketSize;
        }

        /// <summary>
        /// Sends a serialized output message to all known receiver connections.
        /// A UDP Multicast Sender connection will have been setup at creation.
        /// A UDP Unicast Sender connection should have had a ConnectReset packet
        /// sent out to all known addresses before hand to create client "connections".
        /// </summary>
        /// <param name="aBuffer">Serialized buffer (byte array) to be sent out.</param>
        /// <returns>Number of bytes sent; Zero if send fails.</returns>
        public virtual long SendMessage(byte[] aBuffer)
        {
            System.Console.WriteLine("Transportation send method not implemented.");
            return (0);
        }

        /// <summary>
        /// Sends a serialized output message to the specified URI/Receiver.
        /// A UDP Multicast Sender connection will have been setup at creation.
        /// A UDP Unicast Sender connection should have had a ConnectReset packet
        /// sent out to all known addresses before hand to create client "connections".
        /// </summary>
        /// <param name="aBuffer">Serialized buffer (byte array) to be sent out.</param>
        /// <param name="aUri">URI holding the host and port to send this message to</param>
        /// <returns>Total number of bytes sent; Zero if send fails.</returns>
        public virtual long SendMessageTo(byte[] aBuffer, Uri aUri)
        {
            System.Console.WriteLine("Transportation send method not implemented.");
            return (0);
        }

        public virtual byte[] Decrypt(byte[] aBuffer)
        {
            System.Console.WriteLine("Transportation send method not implemented.");
            return (null);
        }

        public virtual byte[] Encrypt(byte[] aBuffer)
        {
            System.Console.WriteLine("Transportation send method not implemented.");
            return (null);
        }

    }

    /// <summary>
    /// General class for UDP communications, deciding between multicast, directed and broadcast sending.
    /// </summary>
    public abstract class UdpTransportation : SocketTransportation
    {
        private bool mUseMulticastUDP;
        private bool mUseDirectedUDP;
        private bool mBroadcastAliveData;

        private string mAliveLinkURI = "";

        public abstract override Int32 Connect(Uri aUri, IPAddress aLocalEndpoint);

        public abstract override Int32 Connect(Uri aUri);

        public bool UseMulticastUDP
        {
            get { return mUseMulticastUDP; }
            set { mUseMulticastUDP = value; }
        }

        public bool UseDirectedUDP
        {
            get { return mUseDirectedUDP; }
            set { mUseDirectedUDP = value; }
        }

        public UdpTransportation(ByteArrayFromDelegate aByteArrayFromDelegate)
            : base(aByteArrayFromDelegate)
        {
            // UDP starts at the largest IPv4 UDP payload, 65507 bytes, rather than the base
            // class's -1.
            mMaxPacketSize = 65507;
            try
            {
                // An unparsable BroadcastAliveData value throws inside the try. Because the alive
                // link URI is read after it, it then stays at its empty initial value.
                string broadcastAliveData = ConfigurationManager.AppSettings.Get("BroadcastAliveData");
                if (broadcastAliveData != null)
                {
                    mBroadcastAliveData = bool.Parse(broadcastAliveData);
                }
                mAliveLinkURI = ConfigurationManager.AppSettings.Get("AliveLinkUri");
                if (mAliveLinkURI == null || mAliveLinkURI.Length == 0)
                {
                    mAliveLinkURI = "udp://224.168.100.9:15000/";
                }
            }
            catch (Exception)
            {
            }
        }

        public override void OnRead(IAsyncResult aAsyncResult)
        {
            SocketReceiver receiver = (SocketReceiver)aAsyncResult.AsyncState;

            if (mByteArrayFromDelegate != null)
            {
                Int32 remain;
                do
                {
                    byte[] aBuffer = receiver.GetReceivedData(aAsyncResult, out remain);

                    if (aBuffer == null)
                    {
                        break;
                    }

                    mByteArrayFromDelegate(aBuffer, receiver.GetSocket().LocalEndPoint, receiver.remoteEndPoint);
                }
                while (remain != 0);
                // Receiving is re-armed with the leftover count only while the transport is still
                // marked ready to receive, so a closed transport stops its own read loop.
                if (IsReadyToReceive())
                {
                    receiver.SetupReceiveDataCallback(remain);
                }
            }
        }

        public bool IsMulticastAddress(IPAddress address)
        {
            byte[] addressBytes = address.GetAddressBytes();
            // Class D range: a first octet from 224 to 239 inclusive. Only the first byte is
            // checked, which assumes an IPv4 address.
            return addressBytes[0] >= 224 && !(addressBytes[0] > 239);
        }

        /// <summary>
        /// Decides from the host address whether to send by multicast, directed UDP or broadcast.
        /// </summary>
        public void ResolveUDPAddressType(string aUri)
        {
            IPAddress address = IPAddress.Parse(aUri);
            IPAddress broadcastAddress = IPAddress.Parse("255.255.255.255");
            bool useMulticast = false;
            bool useDirected = true;
            if (IsMulticastAddress(address))
            {
                useMulticast = true;
                useDirected = false;
                // When alive data is broadcast, the multicast address of the alive link is sent by
                // neither multicast nor directed UDP. It falls through to the per-interface
                // broadcast path instead.
                if (mBroadcastAliveData)
                {
                    Uri aliveUri = new Uri(mAliveLinkURI);
                    IPAddress aliveAddress = IPAddress.Parse(aliveUri.Host);
                    if (address.Equals(aliveAddress))
                    {
                        useMulticast = false;
                        useDirected = false;
                    }
                }
            }
            if (address.Equals(broadcastAddress))
            {
                useMulticast = false;
                useDirected = false;
            }
            UseMulticastUDP = useMulticast;
            UseDirectedUDP = useDirected;
        }
    }
}
