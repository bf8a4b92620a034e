/*
 * Wraps a UdpClient for one multicast group, opened either as a receiver or as a sender. The
 * constructor parses the group address into the endpoint. A receiver then binds the port and joins
 * the group on the network interfaces, while a sender only opens a socket. Send and Receive each
 * act only in their own mode.
 */
using System;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Net;

namespace CtgStreaming {
	public class CtgStreamingBase : IDisposable {
		private UdpClient _udp;

		private IPEndPoint _multicast;
		private bool _receiver;

		private string _ip;
		private int _port;

		public CtgStreamingBase(string ip, int port, bool receiver) {
			_receiver = receiver;
			_ip = ip;
			_port = port;
			InitMulticastEndPoint();
			if (receiver)
				InitReceiver();
			else
				InitSender();
			}

		private void InitMulticastEndPoint() {
			// A null IP leaves no endpoint; a string that is not an address makes IPAddress.Parse
			// throw.
			if (_ip == null) {
				_multicast = null;
				return;
				}
			_multicast = new IPEndPoint(IPAddress.Parse(_ip), _port);
			}


		public void Dispose() {
			if (_udp != null) {
				_udp.Close();
				_udp = null;
				}
			}

		private void InitReceiver() {
			_udp = new UdpClient();
			try {
				// ReuseAddress lets several receivers on one host bind the same port.
				_udp.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
				_udp.ExclusiveAddressUse = false;

				_udp.Client.Bind(new IPEndPoint(IPAddress.Any, _port));

				// Add all interfaces to the membership
				NetworkInterface[] mcast_ifs = NetworkInterface.GetAllNetworkInterfaces();
				foreach (NetworkInterface mcast_if in mcast_ifs) {
					try {
						// Each interface that is up and multicast-capable joins the group through
						// every non-IPv6 address; a SocketException on one interface is ignored so
						// the rest still join.
						if (mcast_if.OperationalStatus != OperationalStatus.Up
								|| !mcast_if.SupportsMulticast)
							continue;
						IPInterfaceProperties p = mcast_if.GetIPProperties();

						for (int i = 0; i < p.UnicastAddresses.Count; i++) {
							IPAddress address = p.UnicastAddresses[i].Address;
							if (address.AddressFamily != AddressFamily.InterNetworkV6) {
								// add membership
								MulticastOption option = new MulticastOption(IPAddress.Parse(_ip), address);
								_udp.Client.SetSocketOption(SocketOptionLevel.IP, SocketOptionName.AddMembership, option);
								Console.WriteLine("StreamReceiver AddMembership for: " + address.ToString());
								}
							}
						}
					catch (SocketException) {
						}
					}
				_udp.JoinMulticastGroup(IPAddress.Parse(_ip));
				}
			catch (System.ObjectDisposedException e) {
				Console.WriteLine(e.ToString());
				}
			catch (SocketException e) {
				Console.WriteLine(e.ToString());
				// Setup errors after a successful bind are only logged; a socket that never bound
				// rethrows.
				if (!_udp.Client.IsBound)
					throw;
				}
			catch (ArgumentNullException e) {
				Console.WriteLine(e.ToString());
				}
			catch (System.Security.SecurityException e) {
				Console.WriteLine(e.ToString());
				}
			catch (ArgumentException e) {
				Console.WriteLine(e.ToString());
				}
			}

		[System.Diagnostics.DebuggerNonUserCode()]
		public byte[] Receive() {
			try {
				if (_receiver)
					return _udp.Receive(ref _multicast);
				else
					return null;
				}
			catch (SocketException) {
				// A socket error yields null, the value that ends the receive loop in CtgReceiver.
				return null;
				}
			}

		private void InitSender() {
			_udp = new UdpClient();
			_udp.Client.SetSocketOption(System.Net.Sockets.SocketOptionLevel.Socket,
				System.Net.Sockets.SocketOptionName.ReuseAddress, true);
			_udp.ExclusiveAddressUse = false;
			}

		public void Send(byte[] msg) {
			if (!_receiver)
				_udp.Send(msg, msg.Length, _multicast);
			}

	}
}
