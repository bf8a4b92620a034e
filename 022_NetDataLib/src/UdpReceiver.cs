/*
 * Receives UDP datagrams addressed to one URI. Connect resolves the host's address type and
 * records link data. It then binds a reusable IPv4 datagram socket on the URI's port across all
 * local addresses. For multicast-only use, it joins the group on every IPv4 address of each
 * interface that is up and supports multicast. On success a SocketReceiver is created over the
 * socket; otherwise a bound socket is shut down and closed. SendMessageTo only prints a notice and
 * returns 0.
 */
namespace NetDataLib
{
    using System;
    using System.Net;
    using System.Net.NetworkInformation;
    using System.Net.Sockets;

    public class UdpReceiver : UdpTransportation
    {
        /// <summary>
        /// Created only after a successful Connect, and receives both mSocket and this receiver.
        /// </summary>
        private SocketReceiver mSocketReceiver;

        public UdpReceiver(ByteArrayFromDelegate aByteArrayFromDelegate) : 
                base(aByteArrayFromDelegate)
        {
        }

        public override int Connect(Uri aUri)
        {
            // Delegates to the two-argument overload using address 0, which is 0.0.0.0.
            return Connect(aUri, new IPAddress(0));
        }        

        public override int Connect(Uri aUri, IPAddress aLocalAddress)
        {
            try
            {
                // Set the peer type match for directed and multicast traffic
                ResolveUDPAddressType(aUri.Host);

                mLinkData = new LinkData();
                // The link name is the lowercased host name, a space and the full URI text.
                mLinkData.mName = Dns.GetHostName().ToLower() + " " + aUri.ToString();
                mLinkData.mUriList = new string[1];
                mLinkData.mUriList[0] = aUri.ToString();

                if (mSocket == null)
                {
                    mSocket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
                }
                this.CloseSocket();

                IPEndPoint localBindEndpoint = new IPEndPoint(IPAddress.Any, aUri.Port);
                // ReuseAddress must be set before Bind to take effect, so that other sockets can
                // bind the same port.
                mSocket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, 1);
                mSocket.Bind(localBindEndpoint);

                bool okSockOpts = true;
                bool addressesOk = true;
                // Group membership is added only when multicast is on and directed is off;
                // otherwise addressesOk stays true and the bind alone makes the receiver ready.
                if (UseMulticastUDP && !UseDirectedUDP)
                {
                    // Starts false and becomes true once any interface completes its address loop
                    // without a socket error; if no interface is up and able to multicast, it
                    // stays false.
                    addressesOk = false;

                    // If we're doing multicast receive, add multicast group membership
                    NetworkInterface[] nets = NetworkInterface.GetAllNetworkInterfaces();
                    foreach (NetworkInterface net in nets)
                    {
                        try
                        {
                            if (net.OperationalStatus != OperationalStatus.Up ||
                                    !net.SupportsMulticast)
                            {
                                continue;
                            }
                            IPInterfaceProperties props = net.GetIPProperties();
                            // Joins the group named by the URI host once per IPv4 unicast address.
                            // IPAddress.Parse throws if the host is not a literal address; that
                            // error escapes the SocketException catch and ends in the outer catch
                            // with -1.
                            for (int i = 0; i < props.UnicastAddresses.Count; i++)
                            {
                                IPAddress bindAddr = props.UnicastAddresses[i].Address;
                                if (bindAddr.AddressFamily == AddressFamily.InterNetworkV6)
                                {
                                    continue;
                                }
                                MulticastOption option = new MulticastOption(IPAddress.Parse(aUri.Host), bindAddr);
                                mSocket.SetSocketOption(SocketOptionLevel.IP, SocketOptionName.AddMembership, option);
                                Console.WriteLine("UDP receive socket multicast AddMembership for: " + bindAddr.ToString());
                            }
                            addressesOk = true;
                        }
                        catch (System.Net.Sockets.SocketException ex)
                        {
                            // A failure on one interface is traced and the loop moves on to the
                            // next interface, but mIsUsingAllNICs will end up false.
                            ClientWarningManager.get().reportTrace("Unexpected error when calling SetSocketOption. Exception: " + ex.Message);
                            okSockOpts = false;
                        }
                    }
                }

                Console.WriteLine("UDP receive socket bound: " + aUri.ToString());

                mIsReadyToReceive = addressesOk;
                if (mIsReadyToReceive)
                {
                    mSocketReceiver = new SocketReceiver(mSocket, this, true);
                }
                else if (mSocket.IsBound)
                {
                    // Full cleanup, just to be neat and tidy:
                    try
                    {
                        mSocket.Shutdown(SocketShutdown.Both);
                    }
                    catch (System.Net.Sockets.SocketException)
                    {
                        // An unconnected datagram socket may refuse shutdown; close it regardless
                    }
                    mSocket.Close();
                }

                // These flags are independent: with no usable interfaces, okSockOpts stays true
                // while mIsReadyToReceive is false.
                mIsUsingAllNICs = okSockOpts;

                // Returns 0 when ready and -1 otherwise; exceptions are reported and also lead to
                // -1.
                return mIsReadyToReceive ? 0 : -1;
            }
            catch (System.Exception ex)
            {
                ClientWarningManager.get().reportException(ex, "Unexpected error when binding UDP socket: " + ex.ToString());
            }
            return -1;
        }

        public override long SendMessageTo(byte[] aBuffer, System.Uri aUri)
        {
            Console.WriteLine("This method is not applicable for a UDP receiver.");
            return 0;
        }
    }
}
