/*
 * Connects to a server over TCP and mirrors two parameter controllers across that link: one for
 * application values and one for network/session state. initialize tags each controller with a
 * "MessageTypes" parameter and subscribes handleChanges to both, so local changes go to the
 * server. ConnectToServer opens the socket and starts a background receive thread, whose
 * parameters arrive through ParameterReceived. The handshake runs on network messages: a ClientID
 * other than -1 makes the client send its network parameters, and an AllSendt of true makes it
 * send every value parameter, mark itself connected and raise ConnectedToServer. Certain bridge
 * value parameters raise the Bridge events.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;

using Proto;
using System.Collections.Concurrent;

namespace GalbeZo
{
	public class NetworkClient : NetworkBase
	{
        public delegate void ConnectedToServerHandler(object sender, EventArgs e);
        public delegate void BridgeParameterChangedHandler(object sender, NewBridgeParameterEventArgs e);
        public delegate void BridgeVS2ParameterChangedHandler(object sender, NewBridgeParameterEventArgs e);
        public delegate void BridgeVS2ParameterEmptyHandler(object sender, EventArgs e);
        public delegate void BridgeReadyHandler(object sender, EventArgs e);
        public event ConnectedToServerHandler ConnectedToServer;
 	    public event BridgeParameterChangedHandler BridgeParameterChanged; 
 	    public event BridgeVS2ParameterChangedHandler BridgeVS2ParameterChanged; 
        public event BridgeVS2ParameterEmptyHandler BridgeVS2ParameterEmpty;
        public event BridgeReadyHandler BridgeReady; 

        
        /// <summary>
        /// The single server connection; null until ConnectToServer runs, and every send goes
        /// through it.
        /// </summary>
        private TcpClient client;
        ParameterControllerList m_ParameterControllerList;
        ParameterController m_MainParameterController;
        ParameterController m_NetworkParameterController;
        NetworkClientTypes m_MyClientType;
        Parameter m_MyclientID;
        Parameter m_ConnectedToServer;
        Parameter m_ClientInformation;

        /// <summary>
        /// The value controller depends on the client type: bridge clients use the list's bridge
        /// controller and all others its main value controller, while the network controller is the
        /// main network controller in both cases.
        /// </summary>
        public bool initialize(string a_HostName, int a_Port, NetworkClientTypes a_ClientType, ParameterControllerList a_ParameterControllerList, bool a_UpdateByTimer = false, int a_UpdateIntervall = 100)
        {
            switch (a_ClientType)
            {
                case NetworkClientTypes.BRIDGE_CLIENT_TYPE:
                    return initialize(a_HostName, a_Port, a_ClientType, a_ParameterControllerList.getBridgeController(this),
                        a_ParameterControllerList.getMainNetworkController(this), a_UpdateByTimer, a_UpdateIntervall);


                default:
                    return initialize(a_HostName, a_Port, a_ClientType, a_ParameterControllerList.getMainValueController(this),
                        a_ParameterControllerList.getMainNetworkController(this), a_UpdateByTimer, a_UpdateIntervall);
            }
        }

        public bool initialize(string a_HostName, int a_Port, NetworkClientTypes a_ClientType, ParameterController a_MainValueParameterController, ParameterController a_MainNetworkParameterController, bool a_UpdateByTimer, int a_UpdateIntervall)
        {
            m_MyClientType = a_ClientType;
            m_MainParameterController = a_MainValueParameterController;
            // handleChanges and SendAllParameters read this entry back from the sending controller
            // to learn which message type to send that controller's parameters as.
            m_MainParameterController.Add(new Parameter("MessageTypes", (int)NetworkMessageType_t.VALUE_MESSAGE));

            m_NetworkParameterController = a_MainNetworkParameterController;
            m_NetworkParameterController.Add(new Parameter("MessageTypes", (int)NetworkMessageType_t.NETWORK_MESSAGE));

            // Must follow the assignment of m_MyClientType, because that value is written into
            // ClientInformation.
            initializeNetworkParameters(a_Port);

            // Subscribing last keeps the setup parameters added above from reaching handleChanges,
            // which would otherwise read m_ConnectedToServer before it exists.
            a_MainNetworkParameterController.ValuesChanged += handleChanges;
            a_MainValueParameterController.ValuesChanged += handleChanges;
            return true;
        }

        private void initializeNetworkParameters(int port)
        {
            // Add hands back the instance the controller stores, so these fields track later
            // updates to that name; ClientID -1 means no ID has been assigned yet.
            m_MyclientID = m_NetworkParameterController.Add(new Parameter("ClientID", -1));
            m_ConnectedToServer = m_NetworkParameterController.Add(new Parameter("ConnectedToServer", false));
            m_ClientInformation = m_NetworkParameterController.Add(new Parameter("ClientInformation", new ListType()));

            // The four fields are set one by one and then committed together by
            // commitCompositeValues.
            m_ClientInformation.setCompositeValue("ClientType", m_MyClientType);
            m_ClientInformation.setCompositeValue("HostName", Dns.GetHostName());
            m_ClientInformation.setCompositeValue("Port", port);
            m_ClientInformation.setCompositeValue("RoleAccepted", false);


            m_ClientInformation.commitCompositeValues();

        }

        /// <summary>
        /// Value messages are applied only while the socket reports connected, but network messages
        /// always reach the network controller, whose ValuesChanged then drives handleChanges; the
        /// clientID argument is not used here.
        /// </summary>
        protected override void ParameterReceived(Parameter parameter, NetworkMessageType_t messageType, int clientID)
        {
            switch (messageType)
            {
                case NetworkMessageType_t.VALUE_MESSAGE:
                    if (client != null && client.Connected)
                    {
                        m_MainParameterController.ReceivedParameter(parameter);

                        // Runs after the controller has applied the parameter, so event handlers
                        // see the stored value.
                        CheckForMonitoredValueChanges(parameter);
                    }
                    break;

                case NetworkMessageType_t.NETWORK_MESSAGE:
                    m_NetworkParameterController.ReceivedParameter(parameter);

                    break;
            }
        }

        /// <summary>
        /// Only three parameter names raise events and any other name is ignored. For the two
        /// composite names, a value that is not a list type throws, and each entry whose value is a
        /// string raises one event with its key and value: entries ("a", "1.5") and ("b", 3) raise
        /// one event, for "a".
        /// </summary>
        protected void CheckForMonitoredValueChanges(Parameter a_Parameter)
        {
            if (a_Parameter.Name == "BridgeParameterFromManikin")
            {
                if (a_Parameter.getType() != ParameterType_t.LISTVALUE_TYPE)
                {
                    throw new Exception("BridgeParameterFromManikin is not composite type");
                }


                ListType values = (ListType)a_Parameter.getValue();
                foreach (KeyValuePair<string, object> pair in values)
                {
                    if (Type.GetTypeCode(pair.Value.GetType()) == TypeCode.String)
                    {
                        if (BridgeParameterChanged != null)
                        {
                            BridgeParameterChanged(this, new NewBridgeParameterEventArgs(pair.Key, (string)pair.Value));
                        }
                    }
                }
            }
            else if (a_Parameter.Name == "BridgeVS2ParameterFromManikin")
            {
                if (a_Parameter.getType() != ParameterType_t.LISTVALUE_TYPE)
                {
                    throw new Exception("BridgeVS2ParameterFromManikin is not composite type");
                }


                ListType values = (ListType)a_Parameter.getValue();
                foreach (KeyValuePair<string, object> pair in values)
                {
                    if (Type.GetTypeCode(pair.Value.GetType()) == TypeCode.String)
                    {
                        if (BridgeVS2ParameterChanged != null)
                        {
                            BridgeVS2ParameterChanged(this, new NewBridgeParameterEventArgs(pair.Key, (string)pair.Value));
                        }
                    }
                }
                // Raised after the loop on every VS2 update, whether it produced zero or several
                // change events.
                if (BridgeVS2ParameterEmpty != null)
                {
                    BridgeVS2ParameterEmpty(this, EventArgs.Empty);
                }
                
            }
            else if (a_Parameter.Name == "EventBridgeReady")
            {
                // The ready event is suppressed until the AllSendt handshake has set
                // ConnectedToServer.
                if ((bool)m_ConnectedToServer.getValue())
                {
                    if (BridgeReady != null)
                    {
                        BridgeReady(this, EventArgs.Empty);
                    }
                }


            }



        }

        /// <summary>
        /// Works on a snapshot of the sender's changed parameters. While connected, a LastModifier
        /// of -1 is stamped with this client's ID, parameters carrying that ID are sent to the
        /// server, and network parameters from other sources are handled locally. With ID 3, a new
        /// local value (-1 becomes 3) is sent, while a network parameter stamped 0 by the server is
        /// handled. Before connecting, only network parameters with LastModifier 0 are handled, and
        /// value changes are not sent.
        /// </summary>
        public void handleChanges(object sender, EventArgs e)
        {
            ParameterController parameterController = (ParameterController)sender;
            // The cast and lookup require the sender to be one of the controllers given to
            // initialize, since only those carry a "MessageTypes" entry.
            NetworkMessageType_t messageType = (NetworkMessageType_t)parameterController.getParameterReference("MessageTypes").getValue();


            ConcurrentDictionary<string, Parameter> parameterList = parameterController.GetChangedParameterList();
            if ((bool)m_ConnectedToServer.getValue())
            {
                foreach (Parameter parameter in parameterList.Values)
                {
                    if (-1 == parameter.LastModifier)
                    {
                        parameter.LastModifier = (int)m_MyclientID.getValue();
                    }
                    if ((int)m_MyclientID.getValue() == parameter.LastModifier)
                    {
                        SendToServer(parameter, messageType);
                    }
                    else if (NetworkMessageType_t.NETWORK_MESSAGE == messageType)
                    {
                        HandleNetworkMessage(parameter);
                    }

                }
            }
            else if (NetworkMessageType_t.NETWORK_MESSAGE == messageType) // not connected to server and messageType is pure NETWORK_MESSAGE. Only Handle these locally
            {
                foreach (Parameter parameter in parameterList.Values)
                {
                    if (0 == parameter.LastModifier)
                    {
                        HandleNetworkMessage(parameter);
                    }
                }
            }
        }

        /// <summary>
        /// The values are sent before the connected flag is set and the event is raised, so
        /// handlers run after the server has the client's full value set.
        /// </summary>
        private void HandleNetworkMessage(Parameter parameter)
        {
            if ("AllSendt" == parameter.Name && (bool)parameter.getValue())
            {
                SendAllParameters(m_MainParameterController);
                m_ConnectedToServer.setValue(true, false);
                if (ConnectedToServer != null)
                {
                    ConnectedToServer(this, EventArgs.Empty);
                }
            }
            else if ("ClientID" == parameter.Name)
            {
                ClientIdChanged((int)parameter.getValue());
            }
        }

        /// <summary>
        /// -1 is the unassigned ID; any other ID sends the whole network controller, including
        /// ClientInformation, to the server.
        /// </summary>
        private void ClientIdChanged(int id)
        {
            if (-1 != id)
            {
                SendAllParameters(m_NetworkParameterController);
            }
        }

        /// <summary>
        /// Writes straight to the connection's stream and flushes once at the end, so a connection
        /// must already exist. A LastModifier of -1 becomes this client's ID, and parameters
        /// stamped 0 are skipped: with ID 3, -1 (now 3) and 5 are written, and 0 is not.
        /// </summary>
        private void SendAllParameters(ParameterController parameterController)
        {
            ConcurrentDictionary<string, Parameter> parameterList = parameterController.GetAllParameters();
            NetworkMessageType_t messageType;
            messageType = (NetworkMessageType_t)parameterController.getParameterReference("MessageTypes").getValue();

            NetworkStream clientStream = client.GetStream();

            foreach (Parameter parameter in parameterList.Values)
            {
                if (-1 == parameter.LastModifier)
                {
                    parameter.LastModifier = (int)m_MyclientID.getValue();
                }
                if (0 != parameter.LastModifier)
                {
                    SerializeWriteToStream(clientStream, parameter, messageType);
                }
            }

            clientStream.Flush();
        }


        public void on_MyClientIdChanged()
        {

        }


        /// <summary>
        /// Only a literal IP address is accepted, so a host name fails TryParse and returns false.
        /// Each call replaces the client field.
        /// </summary>
        public bool ConnectToServer(string ip_addr, int port)
        {
            client = new TcpClient();

            IPAddress hostIp;
            if (IPAddress.TryParse(ip_addr, out hostIp))
            {
                IPEndPoint serverEndPoint = new IPEndPoint(hostIp, port);

                client.ReceiveTimeout = 3000;
                try
                {
                    client.Connect(serverEndPoint);
                }
                catch (SocketException)
                {
                    // A refused connect closes the new TcpClient and returns false, leaving the
                    // closed instance in the client field.
                    client.Close();
                    return false;
                }
                // A timeout of 0 means reads wait without limit, so the receive thread blocks
                // until data arrives or the socket closes.
                client.ReceiveTimeout = 0;
                client.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.KeepAlive, true);
                SetKeepAliveValues(client.Client, true, 2000, 700); // Set the TCP keep-alive parameters (on Windows know we know how the keepalive is implemented)

                if (client.Connected)
                {
                    // Being a background thread, it does not keep the process alive. The
                    // ClientData id of 0 labels the server side of this link.
                    Thread clientThread = new Thread(HandleReceiveComm);
                    clientThread.IsBackground = true;
                    clientThread.Name = "GarmeLixReceive1"; // Her startes client receive thread femoget navn
                    int clientId = 0;
                    ClientData cd = new ClientData(clientId, client, this);
                    clientThread.Start(cd);
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }

        }

        /// <summary>
        /// Requires a prior ConnectToServer call, because client is null until then.
        /// </summary>
        public void CloseConnection()
        {
            client.Close();
        }

        public void SetParameterControllerList(ParameterControllerList list)
        {
            m_ParameterControllerList = list;
        }

        public void SendToServer(Parameter parameter, NetworkMessageType_t messageType)
        {
            SendParameter(client, parameter, messageType);
        }
        /// <summary>
        /// A client has only one peer, so the clientId argument is ignored and every parameter goes
        /// to the server.
        /// </summary>
        public override void DistributeParameter(Parameter parameter, NetworkMessageType_t messageType, int clientId = -1)
        {
            SendParameter(client, parameter, messageType);
        }
        /// <summary>
        /// Accepting, denying and renumbering clients are server roles and throw on the client.
        /// </summary>
        public override void onAcceptClient(int clientId)
        {
            throw new NotSupportedException("Accepting clients is not supported by the network client");
        }

        public override void onDenyclient(int clientId)
        {
            throw new NotSupportedException("Denying clients is not supported by the network client");
        }

        public override void onClientSwapId(int oldId, int newId)
        {
            throw new NotSupportedException("Swapping client ids is not supported by the network client");
        }

        /// <summary>
        /// Closes the socket whatever the disposing flag is, and _disposed makes repeated calls do
        /// nothing.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                if (client != null)
                {
                    client.Close();
                }

                // Indicate that the instance has been disposed.
                _disposed = true;
            }
        }
    }
}
