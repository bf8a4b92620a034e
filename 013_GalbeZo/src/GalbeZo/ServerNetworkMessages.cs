/*
 * Tracks which connected client holds each of three roles (master, bridge and debug). Each role is
 * stored as a composite parameter with a ClientID and a HostName in a shared network
 * ParameterController. Every connection also gets its own ParameterController, created by
 * addNewConnectionParameterController and stored under its client id; getParameterController and
 * setAllSendt later look it up there. When a connection's ClientInformation parameter changes,
 * changedConnectionParameter picks the role parameter by ClientType. clientInformationUpdate then
 * uses the stored ClientID and HostName to decide whether to grant, keep, move or refuse the role,
 * and reports the outcome through the connection's NetworkObject. Connection bundles one client's
 * id, TcpClient, controller and state.
 */
namespace GalbeZo
{
    using System;
    using System.Collections.Generic;
    using Proto;

    /// <summary>
    /// Introduction of handling the Network messages i.e. conenctions and bridge/debug requests
    /// As the network handles connections these methods are used to manage them
    /// </summary>
    public class ServerNetworkMessages
    {
        /// <summary>
        /// Connection parameter set as true when a master client is accpeted
        /// If all masterclients are disconnected, the parameter must be reset
        /// </summary>
        private Parameter m_connected;

        /// <summary>
        /// Contains hostname
        /// ConnectedID of the Master client
        /// </summary>
        private Parameter m_MasterClient;

        /// <summary>
        /// Contains hostname
        /// ConnectedID of a Bridge client
        /// </summary>
        private Parameter m_BridgeClient;

        /// <summary>
        /// Contains hostname
        /// ConnectedID of a Debug client
        /// </summary>
        private Parameter m_DebugClient;

        /// <summary>
        /// This parameterController is used for connection related parameters
        /// </summary>
        private ParameterController m_NetworkParameterController;

        /// <summary>
        /// Records the role granted to each client id. An entry is written when a client claims a
        /// free role or takes one over from an older id of its own host.
        /// </summary>
        private Dictionary<int, NetworkClientTypes> m_ClientType;

        /// <summary>
        /// Informaiton about each connection's parameterController
        /// </summary>
        private Dictionary<int, ParameterController> m_ParameterControllers;
        /// <summary>
        /// Maps an old client id that lost its role to the new id of the same host. Every call to
        /// ClientAccepted empties it.
        /// </summary>
        private Dictionary<int, int> m_Swapping;

        /// <summary>
        /// Constructor, intialize dictionaries
        /// </summary>
        /// <param name="networkParamController"></param>
        public ServerNetworkMessages(ParameterController networkParamController)
        {
            m_NetworkParameterController = networkParamController;
            m_ClientType = new Dictionary<int, NetworkClientTypes>();
            m_ParameterControllers = new Dictionary<int, ParameterController>();
            m_Swapping = new Dictionary<int, int>();
            // The role parameters are registered here, so they exist before any ClientInformation
            // update refers to them.
            this.initializeNetworkParameters();
        }

        private void initializeNetworkParameters()
        {
            m_connected = m_NetworkParameterController.Add(new Parameter("ClientConnected", false));

            m_MasterClient = m_NetworkParameterController.Add(new Parameter("Masterclient", new ListType()));
            // A ClientID of -1 means the role is free, and clientInformationUpdate grants it to
            // the first client that asks.
            m_MasterClient.setCompositeValue("ClientID", -1);
            m_MasterClient.setCompositeValue("HostName", "");
            m_MasterClient.commitCompositeValues();

            m_BridgeClient = m_NetworkParameterController.Add(new Parameter("BridgeClient", new ListType()));
            m_BridgeClient.setCompositeValue("ClientID", -1);
            m_BridgeClient.setCompositeValue("HostName", "");
            m_BridgeClient.commitCompositeValues();

            m_DebugClient = m_NetworkParameterController.Add(new Parameter("DebugClient", new ListType()));
            m_DebugClient.setCompositeValue("ClientID", -1);
            m_DebugClient.setCompositeValue("HostName", "");
            m_DebugClient.commitCompositeValues();
        }

        public ParameterController addNewConnectionParameterController(int a_ClientID, NetworkServer server)
        {
            ParameterController parameterController = new ParameterController(server);

            // Dictionary.Add throws when the id already has a controller, so each client id can be
            // registered only once.
            m_ParameterControllers.Add(a_ClientID, parameterController);

            parameterController.Add(new Parameter("MessageTypes", 0));
            // clientInformationUpdate reads this ClientID parameter to learn which client sent an
            // update.
            parameterController.Add(new Parameter("ClientID", a_ClientID));
            parameterController.Add(new Parameter("AllSendt", false));

            parameterController.ValuesChanged += new ParameterController.ValuesChangedHandler(parameterController_ValuesChanged);

            return parameterController;
        }

        private void parameterController_ValuesChanged(object sender, EventArgs e)
        {
    
        }

        public void changedConnectionParameter(ParameterController parameterController, Parameter parameter)
        {
            // Only changes whose LastModifier is neither -1 nor 0 are handled; all others are
            // ignored.
            if (-1 != parameter.LastModifier && 0 != parameter.LastModifier)
            {
                if (0 == string.Compare(parameter.Name, "ClientInformation"))
                {
                    // The cast assumes ClientType holds a boxed int. Values other than the three
                    // roles fall through the switch without effect.
                    int cType = (int) parameter.getCompositeValue("ClientType");
                    switch ((NetworkClientTypes)cType)
                    {
                        case NetworkClientTypes.MASTER_CLIENT_TYPE:
                            clientInformationUpdate(parameterController, parameter, m_MasterClient, NetworkClientTypes.MASTER_CLIENT_TYPE);
                            break;
                        case NetworkClientTypes.BRIDGE_CLIENT_TYPE:
                            clientInformationUpdate(parameterController, parameter, m_BridgeClient, NetworkClientTypes.BRIDGE_CLIENT_TYPE);
                            break;
                        case NetworkClientTypes.DEBUG_CLIENT_TYPE:
                            clientInformationUpdate(parameterController, parameter, m_DebugClient, NetworkClientTypes.DEBUG_CLIENT_TYPE);
                            break;
                    }

                    // The role handlers may set RoleAccepted on the incoming parameter, so any
                    // pending composite changes are committed here.
                    if (parameter.CompositeHasChanged)
                    {
                        parameter.commitCompositeValues();
                    }
                }
            }
        }

        
        public void clientInformationUpdate(ParameterController parameterController, Parameter parameter, Parameter client, NetworkClientTypes clientType)
        {
            bool sendUpdateToNetwork = true;

            // An update with an empty HostName is ignored and leaves all roles untouched.
            if (!parameter.getCompositeValue("HostName").ToString().Equals(""))
            {
                Parameter clientIDparam = parameterController.getParameterReference("ClientID");
                int clientid = (int)clientIDparam.getValue();
                // If the role is free, this client takes it. For example, a stored ClientID of -1
                // and a sender of 5 leave the role as ClientID 5 with the sender's HostName.
                if (-1 == (int)client.getCompositeValue("ClientID"))
                {
                    m_ClientType[clientid] = clientType;
                    client.setCompositeValue("ClientID", clientid);
                    client.setCompositeValue("HostName", parameter.getCompositeValue("HostName"));
                    ClientAccepted(parameterController, parameter, client, clientid);
                }

                else if ((int)client.getCompositeValue("ClientID") == clientid)
                {
                    // If the same client arrives with a new HostName, the role keeps its id, takes
                    // the new name and is accepted again.
                    if ((string)client.getCompositeValue("HostName") != (string)parameter.getCompositeValue("HostName"))
                    {
                        client.setCompositeValue("HostName", parameter.getCompositeValue("HostName"));
                        ClientAccepted(parameterController, parameter, client, clientid);
                    }
                    else
                    {
                        // Nothing changed, so nothing is sent. The client is still accepted again
                        // if its RoleAccepted is not yet true.
                        sendUpdateToNetwork = false;
                        if (!(bool)parameter.getCompositeValue("RoleAccepted"))
                        {
                            this.ClientAccepted(parameterController, parameter, client, clientid);
                        }
                    }
                }

                else if ((string)client.getCompositeValue("HostName") == (string)parameter.getCompositeValue("HostName"))
                {
                    // The same host holds the role under another id, as after a reconnect. For
                    // example, old id 3 is recorded as swapped to new id 7 and denied, and id 7
                    // gets the role.
                    int oldClientID = (int)client.getCompositeValue("ClientID");
                    if (oldClientID != clientid)
                    {
                        m_Swapping[oldClientID] = clientid;
                        parameterController.NetworkObject.onDenyclient(oldClientID);
                        m_ClientType[clientid] = clientType;
                        client.setCompositeValue("ClientID", clientid);
                        ClientAccepted(parameterController, parameter, client, clientid);
                    }
                    else
                    {
                        sendUpdateToNetwork = false;
                    }
                }

                else
                {
                    // The role belongs to another host, so the sender is refused. Because
                    // sendUpdateToNetwork stays true, the refusal, with RoleAccepted false, is
                    // still distributed.
                    parameter.setCompositeValue("RoleAccepted", false);
                    parameterController.NetworkObject.onDenyclient(clientid);
                }

                if (sendUpdateToNetwork)
                {
                    // The role parameter is committed first. Then the sender's ClientInformation,
                    // carrying its RoleAccepted result, is distributed with that client's id.
                    client.commitCompositeValues();
                    parameterController.NetworkObject.DistributeParameter(parameter, NetworkMessageType_t.NETWORK_MESSAGE, clientid);
                }
            }
        }

        private void ClientAccepted(ParameterController paramController, Parameter parameter, Parameter client, int clientId)
        {
            parameter.setCompositeValue("RoleAccepted", true);

            // Any accepted client marks ClientConnected as true.
            m_connected.setValue(true, false);

            paramController.NetworkObject.onAcceptClient(clientId);
            m_Swapping.Clear();
        }

        public void setAllSendt(int clientId)
        {
            // The indexer throws KeyNotFoundException if addNewConnectionParameterController was
            // never called for clientId.
            m_ParameterControllers[clientId].getParameterReference("AllSendt").setValue(true, true);
        }

        private void swapClientId(int oldId, int newId)
        {
            ParameterController paramController;
            NetworkClientTypes _clientType;

            // An unknown oldId does nothing. Otherwise the controller and the role are copied
            // under newId while the entries under oldId remain. m_ClientType must also hold oldId,
            // because its indexer throws otherwise.
            if (m_ParameterControllers.TryGetValue(oldId, out paramController))
            {
                m_ParameterControllers[newId] = paramController;
                _clientType = m_ClientType[oldId];
                m_ClientType[newId] = _clientType;
                paramController.NetworkObject.onClientSwapId(oldId, newId);
            }   
        }
        
        public ParameterController getParameterController(int clientID)
        {
            // Throws KeyNotFoundException for an id that has no registered controller.
            return m_ParameterControllers[clientID];
        }
    }

    /// <summary>
    /// Holds one client's id, socket and ParameterController, together with its connection state.
    /// </summary>
    public class Connection
    {
        private int m_id;
        private System.Net.Sockets.TcpClient tcpClient;
        private ParameterController parameterController;
        private ConnectionStates connectionState; 

        public Connection(int a_id, System.Net.Sockets.TcpClient a_client, ParameterController a_controller)
        {
            m_id = a_id;
            tcpClient = a_client;
            parameterController = a_controller;
            // Every connection starts in PRE_CONNECTION, and Connected becomes true only once
            // ConnectionState is set to CONNECTED.
            connectionState = ConnectionStates.PRE_CONNECTION;
        }

        public bool Connected
        {
            get
            {
                return connectionState == ConnectionStates.CONNECTED;
            }
        }

        public GalbeZo.ConnectionStates ConnectionState
        {
            get { return connectionState; }
            set { connectionState = value; }
        }

        public int ClientID
        {
            get { return m_id; }
            // The id is writable, so it can differ from the value passed to the constructor.
            set { m_id = value; }
        }

        public System.Net.Sockets.TcpClient TcpClient
        {
            get { return tcpClient; }
        }

        public ParameterController ParamController
        {
            get { return parameterController; }
        }
    }
}
