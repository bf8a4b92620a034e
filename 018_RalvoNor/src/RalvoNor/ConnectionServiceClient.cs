/*
 * Client side of a duplex WCF connection to the service on one remote address, used for speed
 * tests. Connect builds a channel from the configured endpoint with the host replaced by the
 * address, then calls Initialize. Disconnect tears down the channel and factory, and every Connect
 * runs it first. Calls go through CallService, which runs them one at a time on the channel and
 * turns every failure into a logged default result. After three failed Connect attempts the client
 * refuses to try again.
 */
using System.Net;
using System.Net.Sockets;
using System.Net.NetworkInformation;

using System.ServiceModel;

using System;
using System.ServiceModel.Channels;

namespace RalvoNor
{
    /// <summary>
    /// Callbacks are not marshalled to a synchronization context and may arrive concurrently.
    /// </summary>
    [CallbackBehavior(UseSynchronizationContext = false, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class ConnectionServiceClient : IConnectionServiceCallback
    {
        /// <summary>
        /// Connected is set only after Initialize returns true; Failed is set after Initialize
        /// returns false or throws.
        /// </summary>
        enum ConnectionStateType
        {
            NotInitialized,
            Failed,
            Disconnecting,
            Disconnected,
            Connecting,
            Connected
        }
        private const int MaxFailedConnectionAttempts = 3; // once the connection has failed this many times, it's useless to try connecting
        private DuplexChannelFactory<IConnectionService> channelFactory;
        private IConnectionService service;
        /// <summary>
        /// Timeouts in milliseconds, read from appSettings in the constructor.
        /// </summary>
        private double operationTimeout;
        private double closingTimeout;
        private double openingTimeout;
        /// <summary>
        /// Service URI with the host replaced by {0}; each Connect fills it in with the address.
        /// </summary>
        private string serviceUriFormat;
        ConnectionStateType ConnectionState { get; set; }
        private IPAddress address;
        public IPAddress Address
        {
            get
            {
                return address;
            }
        }

        public string ThreadId
        {
            get
            {
                return NetworkTools.GetThreadId(address);
            }
        }

        private int failedConnectionAttempts = 0; // The number of times we've tried to connect to the service and failed.
        public bool IsPermanentlyFailed
        {
            get
            {
                // Also checked at the top of Connect, so once this is true no further attempts are
                // made.
                return failedConnectionAttempts >= MaxFailedConnectionAttempts;
            }
        }

        public void Disconnect()
        {
            // Closes the channel gracefully only when it is open, and aborts it otherwise or when
            // closing throws. Service and factory are nulled in every case, so a later Connect
            // starts fresh.
            ConnectionState = ConnectionStateType.Disconnecting;
            if (service != null)
            {
                IChannel channel = service as IChannel;
                try
                {
                    CommunicationState cs = channel.State;
                    if (cs == CommunicationState.Opened)
                    {
                        // closingTimeout bounds how long a graceful close waits.
                        channel.Close(TimeSpan.FromMilliseconds(closingTimeout));
                    }
                    else
                    {
                        channel.Abort();
                    }
                }
                catch (Exception ex)
                {
                    Log.WriteLine("Exception when disconnecting from service", ex);
                    channel.Abort();
                }
            }
            service = null;
            if (channelFactory != null)
            {
                try
                {
                    if (channelFactory.State == CommunicationState.Opened)
                    {
                        channelFactory.Close(TimeSpan.FromMilliseconds(closingTimeout));
                    }
                    else
                    {
                        channelFactory.Abort();
                    }
                }
                catch (Exception ex)
                {
                    Log.WriteLine("Exception when closing channel factory", ex);
                    channelFactory.Abort();
                }
            }
            channelFactory = null;
            ConnectionState = ConnectionStateType.Disconnected;
        }

        private string GetDelegateName(Delegate d)
        {
            try
            {
                string name = d.Method.Name;
                // For a method name of the form "<SpeedSend>...", returns "SpeedSend"; a name
                // without '>' makes Substring throw, which gives "<unknown>".
                return name.Substring(1, name.IndexOf(">") - 1);
            }
            catch
            {
                return "<unknown>";
            }
        }

        /// <summary>
        /// Returns default(T), such as null or 0, when the channel is not open or the call throws,
        /// so callers see an empty result rather than an exception.
        /// </summary>
        private T CallService<T>(Func<T> func)
        {
            try
            {
                // If Disconnect has nulled service, reading the state throws, and the generic
                // catch below logs it.
                IChannel channel = service as IChannel;
                CommunicationState state = channel.State;
                if (state != CommunicationState.Opened)
                {
                    Log.WriteLine(string.Format("Trying to call '{0}' while connection is not in an opened state", GetDelegateName(func)));
                    return default(T);
                }

                // Locking on the service proxy lets only one call run at a time on this channel.
                lock (service)
                {
                    return func();
                }
            }
            catch (TimeoutException ex)
            {
                Log.WriteLine(string.Format("Timeout while calling '{0}'", GetDelegateName(func)), ex);
            }
            catch (CommunicationObjectFaultedException ex)
            {
                Log.WriteLine(string.Format("Channel is not in an opened state anymore while calling '{0}'", GetDelegateName(func)), ex);
            }
            catch (CommunicationException ex)
            {
                Log.WriteLine(string.Format("Communication exception while calling '{0}'", GetDelegateName(func)), ex);
            }
            catch (Exception ex)
            {
                Log.WriteLine(string.Format("Generic exception while calling '{0}'", GetDelegateName(func)), ex);
            }
            return default(T);
        }

        public ConnectionServiceClient(IPAddress address)
        {
            this.address = address;
            ConnectionState = ConnectionStateType.NotInitialized;
            // The defaults are 10000, 1000 and 1000 ms when the settings are missing.
            operationTimeout = Tools.GetAppSettingOrDefault("ServiceCallTimeout", 10000);
            closingTimeout = Tools.GetAppSettingOrDefault("ServiceClosingTimeout", 1000);
            openingTimeout = Tools.GetAppSettingOrDefault("ServiceOpeningTimeout", 1000);
            serviceUriFormat = Tools.GetLocalhostServiceUri().AbsoluteUri.Replace("//localhost:", "//{0}:");
        }

        #region IConnectionServiceCallback Members
        void IConnectionServiceCallback.TestCallback(string s)
        {
        }

        #endregion

        public bool Connect()
        {
            if (IsPermanentlyFailed)
            {
                return false;
            }
            // Clears any earlier channel and factory before new ones are built.
            Disconnect();
            try
            {
                ConnectionState = ConnectionStateType.Connecting;
                string uriString = string.Format(serviceUriFormat, Address.AddressFamily == AddressFamily.InterNetworkV6 ? "[" + Address.ToString() + "]" : Address.ToString());
                Uri uri = new Uri(uriString);
                //  Create EndpointAddress from the new Uri. The one you specified in the app.config is ignored.
                EndpointAddress address = new EndpointAddress(uriString);

                // Callbacks from the service are dispatched to this object.
                InstanceContext iConnectionCallbackServiceInstance = new InstanceContext(this);

                // The endpoint configuration name comes from the scheme, so net.tcp gives
                // "ConnectionService_NET.TCP".
                channelFactory = new DuplexChannelFactory<IConnectionService>(iConnectionCallbackServiceInstance, "ConnectionService_" + uri.Scheme.ToUpper(), address);

                // The operation timeout is applied to this channel right after it is created.
                service = channelFactory.CreateChannel(iConnectionCallbackServiceInstance, address);
                ((IContextChannel)service).OperationTimeout = TimeSpan.FromMilliseconds(operationTimeout);
                try
                {
                    // Initialize is the first call on the channel; true marks the connection as
                    // usable.
                    if (service.Initialize())
                    {
                        ConnectionState = ConnectionStateType.Connected;
                        return true;
                    }
                }
                catch (Exception e)
                {
                    Log.WriteLine("ConnectionServiceClient.InitializeService Failed " + e.Message);
                }

                // A false result and an exception from Initialize each count as one failed
                // attempt.
                failedConnectionAttempts++;
                ConnectionState = ConnectionStateType.Failed;
                return false;
            }
            catch (Exception e)
            {
                // Errors while building the factory or channel also count toward the limit.
                failedConnectionAttempts++;
                Log.WriteLine("Exception when trying to connect to service", e);
                return false;
            }
        }

        public byte[] SpeedRoundtrip(byte[] data)
        {
            // Returns null when the call cannot be made; SpeedReceive does the same, while
            // SpeedSend gives 0.
            return CallService<byte[]>(() => service.SpeedRoundtrip(data));
        }

        public int SpeedSend(byte[] data)
        {
            return CallService<int>(() => service.SpeedSend(data));
        }
        public byte[] SpeedReceive(int count)
        {
            return CallService<byte[]>(() => service.SpeedReceive(count));
        }
        public bool IsConnected
        {
            get
            {
                // Needs both the Connected state and an open channel, since the channel can fault
                // after Initialize has succeeded.
                if (ConnectionState != ConnectionStateType.Connected)
                {
                    return false;
                }
                if (service == null)
                {
                    return false;
                }
                IChannel channel = service as IChannel;
                CommunicationState cs = channel.State;
                if (cs == CommunicationState.Opened)
                {
                    return true;
                }
                return false;
            }
        }

    }
}
