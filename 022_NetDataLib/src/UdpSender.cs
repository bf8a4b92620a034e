/*
 * UdpSender builds a set of UDP send sockets, keyed by endpoint, from the target URI and the
 * machine's active IPv4 interfaces, and sends each framed message over all of them. Connect
 * records link data, closes old sockets and calls CreateMultiSockets. That method asks
 * ResolveUDPAddressType whether the host is multicast, directed or broadcast. It then makes one
 * socket for local broadcast, one for directed UDP, or one per local address for multicast or
 * subnet broadcast. The ready-to-send flag it sets gates SendMessage, and CloseSocket tears
 * sockets down only while a ready flag is set. SendMessage splits each frame into chunks no larger
 * than the maximum packet size and sends every chunk over every socket.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Configuration;

namespace NetDataLib
{
    /// <summary>
    /// Class for UDP-based packet output that also supports UDP Multicast output.
    /// (UDP Multicast is not reliable and not ordered, but is fast.)
    /// Supports local broadcast, directed UDP and sending over all local interfaces,
    /// with one socket per interface.
    /// </summary>
    public class UdpSender : UdpTransportation
    {
        /// <summary>
        /// Maps a send destination to its socket; in multicast mode the key is only a placeholder
        /// that differs per interface, and sending goes to mHostingMulticastIpEp instead.
        /// </summary>
        private Dictionary<IPEndPoint, Socket> mMultiSockets = new Dictionary<IPEndPoint, Socket>();
        /// <summary>
        /// Address and port from the last URI given to CreateMultiSockets; used as the multicast
        /// destination and as the source for ReCreateMultiSockets.
        /// </summary>
        private IPEndPoint mHostingMulticastIpEp = null;
        /// <summary>
        /// Checked before the directed and per-interface modes, so it overrides whatever
        /// ResolveUDPAddressType decides.
        /// </summary>
        private bool mUseLocalBroadcast = false;

        /// <summary>
        /// No received-data delegate is passed, so the inherited OnRead has nothing to hand data
        /// to.
        /// </summary>
        public UdpSender()
            : base(null)
        {
        }

        public bool UseLocalBroadcast
        {
            get { return mUseLocalBroadcast; }
            set { mUseLocalBroadcast = value; }
        }

        /// <param name="aUri"></param>
        /// <param name="aEndPoint">Not used.</param>
        /// <returns>0 on success, -1 on failure</returns>
        public override Int32 Connect(Uri aUri, IPAddress aEndPoint)
        {
            return Connect(aUri);
        }

        public override Int32 Connect(Uri aUri)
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

                // Clears the ready flags and closes any sockets from an earlier Connect before new
                // ones are made.
                CloseSocket();

                CreateMultiSockets(aUri);
                Console.WriteLine("UDP send socket bound: " + aUri.ToString());

                // CreateMultiSockets leaves the sender not ready when no interface socket could be set up.
                return mIsReadyToSend ? 0 : -1;
            }
            catch (Exception e)
            {
                ClientWarningManager.get().reportException(e, "Unexpected error when binding UDP socket");
            }
            return -1;
        }

        /// <summary>
        /// Re-creates our multiple sockets. 
        /// </summary>
        public void ReCreateMultiSockets()
        {
            CreateMultiSockets(new Uri("udp://" + mHostingMulticastIpEp.ToString()));
        }

        /// <summary>
        /// Creates multiple UDP sockets (i.e. binding using different IP addresses).
        /// </summary>
        /// <param name="aUri">URI object</param>
        private void CreateMultiSockets(Uri aUri)
        {
            // tryMulticast turns false if setup fails for any interface and ends up in
            // mIsUsingAllNICs; succeeded ends up as the ready-to-send flag.
            bool tryMulticast = true;
            bool succeeded = true;
            // Called here as well because ReCreateMultiSockets reaches this method without going
            // through Connect.
            CloseSocket();

            mMultiSockets = new Dictionary<IPEndPoint, Socket>();
            // Collects the IPv4 unicast addresses of interfaces that are up, and keeps each
            // address's mask at the same index in the parallel list.
            NetworkInterface[] nics = NetworkInterface.GetAllNetworkInterfaces();
            List<IPAddress> localAddresses = new List<IPAddress>();
            List<IPAddress> localAddressMasks = new List<IPAddress>();


            // DESIGN: The Dictionary of MultiSockets is made by IPEndPoint of the local interface.

            foreach (NetworkInterface ni in nics)
            {
                if (ni.OperationalStatus == OperationalStatus.Up)
                {
                    foreach (UnicastIPAddressInformation mIPAddInfo in ni.GetIPProperties().UnicastAddresses)
                    {
                        if (mIPAddInfo.Address.AddressFamily == AddressFamily.InterNetwork)
                        {
                            localAddresses.Add(mIPAddInfo.Address);
                            localAddressMasks.Add(mIPAddInfo.IPv4Mask);
                        }
                    }
                }
            }

            ResolveUDPAddressType(aUri.Host);

            // Parse needs a literal IP address; a host name throws, which Connect catches and
            // turns into -1.
            IPAddress multicastIPAddress = IPAddress.Parse(aUri.Host);
            mHostingMulticastIpEp = new IPEndPoint(multicastIPAddress, aUri.Port);
            int addCount = 0;

            if (UseLocalBroadcast)
            {
                mSocket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
                mSocket.Ttl = 0;
                mSocket.EnableBroadcast = true;

                IPAddress broadcastAddr = IPAddress.Parse(aUri.Host.ToString());
                if (broadcastAddr.ToString() != IPAddress.Broadcast.ToString())
                {
                    throw new ApplicationException("Error: the Uri of the local broadcast address should be IPAddress.Broadcast");
                }
                IPEndPoint broadcastIpEp = new IPEndPoint(broadcastAddr, aUri.Port);
                mMultiSockets.Add(broadcastIpEp, mSocket);
            }
            else if (UseDirectedUDP)
            {
                // Directed UDP uses a single unbound socket, keyed by the target endpoint itself.
                mSocket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
                IPAddress directedAddr = IPAddress.Parse(aUri.Host.ToString());
                IPEndPoint directedIpEp = new IPEndPoint(directedAddr, aUri.Port);
                mMultiSockets.Add(directedIpEp, mSocket);
            }
            else
            {
                // From here succeeded is true only if at least one local address gets a working
                // socket; with no IPv4 address at all the sender stays not ready.
                succeeded = false;

                foreach (IPAddress ipAddress in localAddresses)
                {
                    try
                    {
                        mSocket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
                        IPAddress sendIp;
                        // Multicast binds each socket to its own interface address, so the
                        // membership and the sending use that interface; the other modes bind to
                        // Any, and port 0 lets the system pick the port.
                        if (UseMulticastUDP)
                        {
                            sendIp = ipAddress;
                        }
                        else
                        {
                            sendIp = IPAddress.Any;
                        }
                        IPEndPoint sendIpEp = new IPEndPoint(sendIp, 0);
                        Byte[] maskBytes;
                        // addCount indexes the mask list in step with the address being handled.
                        if (localAddressMasks[addCount] != null)
                        {
                            maskBytes = (localAddressMasks[addCount]).GetAddressBytes();
                        }
                        else
                        {
                            if ((localAddresses.Count > 1) && (sendIpEp.Address == IPAddress.Loopback))
                            {
                                continue; // Ignore loopbacks.
                            }
                            // When no mask is reported, a /24 mask is assumed.
                            maskBytes = (IPAddress.Parse("255.255.255.0").GetAddressBytes());
                        }
                        Byte[] ipAddressBytes = ipAddress.GetAddressBytes();
                        for (Int32 iAdd = 0; iAdd < maskBytes.Length; iAdd++)
                        {
                            maskBytes[iAdd] = (Byte)(((Byte)~(maskBytes[iAdd])) | ipAddressBytes[iAdd]);
                        }
                        IPAddress ipMaskOr = new IPAddress(maskBytes);
                        IPEndPoint ipMaskEp = new IPEndPoint(ipMaskOr, aUri.Port);
                        addCount++;

                        mSocket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, 1);
                        if (!UseMulticastUDP)
                        {
                            // Broadcast must be enabled for SendTo to reach the subnet broadcast
                            // address computed above.
                            mSocket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.Broadcast, 1);
                        }
                        mSocket.Bind(sendIpEp);

                        if (UseMulticastUDP)
                        {
                            // Joins the multicast group on this interface's address.
                            MulticastOption multicastOption = new MulticastOption(multicastIPAddress, sendIp);
                            mSocket.SetSocketOption(SocketOptionLevel.IP, SocketOptionName.AddMembership, multicastOption);
                            int timeToLive = 2;
                            NameValueCollection appSettings = ConfigurationManager.AppSettings;
                            // TryParse sets timeToLive to 0 when the setting is missing or not a
                            // number, so the default of 2 has to be restored here.
                            if (!int.TryParse(appSettings["MulticastTimeToLive"], out timeToLive))
                            {
                                timeToLive = 2;
                            }
                            mSocket.SetSocketOption(SocketOptionLevel.IP, SocketOptionName.MulticastTimeToLive, timeToLive);
                            // The key built from addCount only keeps each interface's entry
                            // distinct; the real destination is mHostingMulticastIpEp.
                            mMultiSockets.Add(new IPEndPoint(new IPAddress((long)addCount), aUri.Port), mSocket);
                        }
                        else if (!(mMultiSockets.ContainsKey(ipMaskEp)))
                        {
                            // Two local addresses on one subnet give the same broadcast endpoint,
                            // and only the first one's socket is kept in the dictionary.
                            mMultiSockets.Add(ipMaskEp, mSocket);
                        }

                        succeeded = true;
                    }
                    catch (Exception ex)
                    {
                        // A failure on one address is traced and the loop moves on to the next, so
                        // other interfaces can still succeed.
                        ClientWarningManager.get().reportTrace("Failed creating multicast socket(s). Exception: " + ex.Message);
                        tryMulticast = false;
                    }

                }
            }
            // Update the object to match:
            mIsReadyToSend = succeeded;
            mIsUsingAllNICs = tryMulticast;
        }

        /// <summary>
        /// Sends a serialized output message to all known receiver connections,
        /// split into packets of at most the maximum packet size.
        /// Throws an exception if the connection is not ready.
        /// </summary>
        /// <param name="aBuffer">Serialized buffer (byte array) to be sent out.</param>
        /// <returns>Number of bytes sent over the last socket; Zero if send fails.</returns>
        public override Int64 SendMessage(byte[] aBuffer)
        {
            // A sender that is not ready throws here, outside the try, so callers get the
            // exception instead of a 0 return.
            if (!IsReadyToSend())
            {
                throw new Exception("UDP connection not ready");
            }

            try
            {
                byte[] frame = SocketReceiver.BuildPacketFrameFromData(aBuffer);
                // Splits the frame into chunks, e.g. 150000 bytes with mMaxPacketSize 65507 give
                // packetCount 3 and lastPacketSize 18986, while an exact multiple such as 131014
                // gives 2 full chunks.
                Int32 lastPacketSize = frame.Length % mMaxPacketSize;
                Int32 packetCount = frame.Length / mMaxPacketSize;
                if (lastPacketSize > 0)
                {
                    packetCount++;
                }

                Int32 rtnCnt = 0;
                foreach (KeyValuePair<IPEndPoint, Socket> kvp in mMultiSockets)
                {
                    try
                    {
                        Socket socket = kvp.Value;
                        // In multicast mode every socket sends to the group endpoint; in the other
                        // modes each sends to its own key, the broadcast or directed address.
                        IPEndPoint sendTo = UseMulticastUDP ? mHostingMulticastIpEp : kvp.Key;
                        // The count restarts for each socket, so the returned value covers only
                        // the last socket visited.
                        rtnCnt = 0;
                        for (int packetIndex = 1; packetIndex <= packetCount; packetIndex++)
                        {
                            Int32 offset = (packetIndex - 1) * mMaxPacketSize;
                            Int32 size = mMaxPacketSize;
                            if (packetIndex == packetCount && lastPacketSize != 0)
                            {
                                size = lastPacketSize;
                            }
                            rtnCnt += socket.SendTo(frame, offset, size, SocketFlags.None, sendTo);
                        }
                    }
                    catch( Exception e )
                    {
                        // A failing socket is logged locally and skipped, and the remaining
                        // sockets are still sent to.
                        ClientWarningManager.get().addDataToLocalLog(
                            "Send message to client failed with message: " + e.Message
                        );
                    }
                }

                return rtnCnt;
            }
            catch (Exception)
            {
                // Reached when building the frame fails, in which case 0 bytes are reported.
                return 0;
            }
        }


        /// <summary>
        /// Closes all open sockets, assuming they exist.
        /// </summary>
        /// <returns>0 on success, 1 if nothing was open, -1 on error</returns>
        public override Int32 CloseSocket()
        {
            try
            {
                // Sockets are closed only while a ready flag is set, so a second call returns 1
                // and leaves the dictionary untouched.
                if (IsReadyToSend() || IsReadyToReceive())
                {
                    mIsReadyToSend = false;
                    mIsReadyToReceive = false;

                    foreach (KeyValuePair<IPEndPoint, Socket> kvp in mMultiSockets)
                    {
                        // This local hides the mSocket field; every socket in the dictionary is
                        // closed, which in broadcast and directed modes includes the one the field
                        // points to.
                        Socket mSocket = kvp.Value;
                        // Linux refuses to shut down an unconnected UDP socket (ENOTCONN); it is closed all the same.
                        try { mSocket.Shutdown(SocketShutdown.Both); } catch (SocketException) { }
                        mSocket.Close();
                    }
                    // Emptied after closing so the next CreateMultiSockets starts from a fresh
                    // set.
                    mMultiSockets.Clear();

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
    }
}
