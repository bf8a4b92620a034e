/*
 * Wraps the channel operations of a remote UpdateService object reached over .NET Remoting on TCP.
 * It also offers a static check for whether that service's port accepts connections. The
 * constructor registers a process-wide TCP channel if none exists and builds a proxy for the
 * service URL. Each public instance method forwards one call to that proxy, and any exception is
 * passed to reportException and turned into a null or false result.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using UpdateService;
using System.Linq;
using System.IO;

namespace RalvoNor
{
    public class ManikinModel
    {
        private static object syncObj = new object();

        private ServerObject remObj;

        public ManikinModel(IPAddress serverIP)
        {
            // The port comes from the ManikinUpdateServicePort app setting, or 9897 when that is
            // absent. IsManikinPortOpen reads the same setting, so both use the same port.
            int port = Tools.GetAppSettingOrDefault<int>("ManikinUpdateServicePort", 9897);
            int timeout = Tools.GetAppSettingOrDefault<int>("ManikinUpdateServiceTimeout", 1000);

            // Register the channel with the channel services.
            if (ChannelServices.GetChannel("tcp") == null)
            {
                // Only one channel named "tcp" can be registered per process, and the check above
                // keeps a second ManikinModel from registering it again. The 120 s timeout is
                // passed as 120000 ms.
                TcpChannel channel = new TcpChannel(new System.Collections.Hashtable { { "timeout", (int)TimeSpan.FromSeconds(120).TotalMilliseconds } }, null, null);
                ChannelServices.RegisterChannel(channel, false);
            }

            remObj = (ServerObject)Activator.GetObject(typeof(ServerObject), string.Format("tcp://{0}:{1}/UpdateService", serverIP, port));
        }

        private void reportException(Exception ex)
        {
        }

        public uint[] GetLegalChannels(uint currentChannel)
        {

            try
            {
                uint[] channels = remObj.GetLegalChannels(currentChannel);

                return channels;

            }
            catch (Exception ex)
            {
                reportException(ex);
                return null;
            }

        }

        public bool SetChannel(uint channel, uint fallbackChannel, double fallbackTimeout)
        {

            try
            {
                bool ret = remObj.SetChannel(channel, fallbackChannel, fallbackTimeout);

                return ret;

            }
            catch (Exception ex)
            {
                reportException(ex);
                return false;
            }

        }

        /// <summary>
        /// Returns null rather than a channel number when the remote call fails, so a failure is
        /// distinct from any channel value.
        /// </summary>
        public uint? GetChannel()
        {

            try
            {
                uint channel = remObj.GetChannel();

                return channel;

            }
            catch (Exception ex)
            {
                reportException(ex);
                return null;
            }
        }

        public bool CycleChannels(uint[] channel, double timeout)
        {

            try
            {
                bool ret = remObj.CycleChannels(channel, timeout);

                return ret;

            }
            catch (Exception ex)
            {
                reportException(ex);
                return false;
            }
        }

        public bool ConfirmChannelChange(uint channel)
        {
            try
            {
                bool ret = remObj.ConfirmChannelChange(channel);

                return ret;

            }
            catch (Exception ex)
            {
                reportException(ex);
                return false;
            }
        }

        public bool Cancel()
        {
            try
            {
                bool ret = remObj.CancelChannelOperations();

                return ret;

            }
            catch (Exception ex)
            {
                reportException(ex);
                return false;
            }
        }

        /// <summary>
        /// Probes a TCP connect without blocking. An immediate success gives true, and any error
        /// other than 10035 gives false. Otherwise the socket is polled for writability, and the
        /// connect counts as made only if it became writable with no pending socket error. Poll
        /// takes microseconds, so the default 3000 ms becomes 3,000,000.
        /// </summary>
        private static bool IsPortOpen(IPAddress address, int port, int timeout)
        {
            Socket testSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            try
            {
                testSocket.Blocking = false;
                testSocket.Connect(address, port);
                testSocket.Close();
                return true;
            }
            catch (SocketException e)
            {
                if (e.ErrorCode != 10035)
                {
                    testSocket.Close();
                    return false;
                }
                // we are here if an exception of type SocketException is thrown and its ErrorCode is 10035, this error is
                // thrown because the socket is in non-blocking mode
                if (!testSocket.Poll(timeout * 1000, SelectMode.SelectWrite) || (int)testSocket.GetSocketOption(SocketOptionLevel.Socket, SocketOptionName.Error) != 0)
                {
                    testSocket.Close();
                    return false;
                }
                testSocket.Close();
                return true;
            }
        }

        public static bool IsManikinPortOpen(IPAddress address)
        {
            // IPAddress.Any is rejected without probing. The probe timeout comes from
            // ManikinUpdateServiceConnectionCheckTimeout, or 3000 ms when that setting is absent.
            if (address.Equals(IPAddress.Any)) return false;
            int port = Tools.GetAppSettingOrDefault<int>("ManikinUpdateServicePort", 9897);
            int timeout = Tools.GetAppSettingOrDefault<int>("ManikinUpdateServiceConnectionCheckTimeout", 3000);
            bool connected = false;

            DebugStopWatch dsw = new DebugStopWatch("Is manikin " + address.ToString());
            connected = IsPortOpen(address, port, timeout);

            dsw.End(connected ? "Yes" : "No");

            return connected;
        }
    }
}
