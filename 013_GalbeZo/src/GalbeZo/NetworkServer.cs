using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;

using Proto;
using System.Collections.Concurrent;

namespace GalbeZo
{
    /// <summary>
    /// The NetworkSerber class takes care of any client <-> server communication.
    /// It listens for incoming connections, the sets up a connection class, that
    /// then listens for messages.
    /// It also send parameters from client to server and from server to clients.
    /// </summary>
    public class NetworkServer : NetworkBase
    {
        public delegate void NewClientAccepted(object sender, EventArgs e);
        public event NewClientAccepted newClientAccepted;

        /// <summary>
        /// Number of currently connected clients
        /// </summary>
        public int NumConnectedClients
        {
            get { return activeConnectionList.Count; }
        }

        public ParameterController ValueParamController
        {
            get { return valueParamController; }
        }

        TcpListener tcpListener;

        Thread listenThread; // Thread for handling incomming connections. Spawns thread for each accepted connection
        int listenerPort;
        IPAddress localListenerAddr;
        protected int numConnectedClients = 0;
        protected ParameterController valueParamController;
        protected ParameterController networkParamController;
        protected ConcurrentDictionary<int, Connection> activeConnectionList; // Concurrent thread safe dictionary for active connections

        /// <summary>
        /// The networkserver when running as a server
        /// </summary>
        /// <param name="parameterControllerlist">The application's ParameterControllerList</param>
        /// <param name="localIpAddr">The local ip address</param>
        /// <param name="a_listenerPort">The listening port</param>
        public NetworkServer(ParameterControllerList parameterControllerlist, string localIpAddr, int a_listenerPort = 7557)
        {
            activeConnectionList = new ConcurrentDictionary<int, Connection>();

            this.listenerPort = a_listenerPort;
            this.localListenerAddr = IPAddress.Parse(localIpAddr);

            //---listen at the specified IP and port no.---
            this.tcpListener = new TcpListener(localListenerAddr, this.listenerPort);

            //---incoming client connection--- Creates background thread that accepts new connections as they arrive
            this.listenThread = new Thread(new ThreadStart(ListenForClients));
            this.listenThread.IsBackground = true;
            this.listenThread.Name = "GarmeLixListen"; // Gives new thread a custom name (usefull for debugging)

            //---Get the parameter controllers to use from the parameter controller list
            valueParamController = parameterControllerlist.getMainValueController(this);
            networkParamController = parameterControllerlist.getMainNetworkController(this);

            this.serverNetworkMessages = new ServerNetworkMessages(networkParamController);

            this.listenThread.Start();

            _disposed = false;
        }

        /// <summary>
        /// Send the parameter message to all connected clients
        /// </summary>
        /// <param name="parameter"></param>
        public void SendParameterToAllClients(Parameter parameter, NetworkMessageType_t messageType)
        {
            Connection activeConn;

            foreach (int key in activeConnectionList.Keys)
            {
                activeConn = activeConnectionList[key];
                SendParameter(activeConn.TcpClient, parameter, messageType);
            }
        }

        /// <summary>
        /// Send a parameter message to one specific client
        /// </summary>
        /// <param name="parameter">The Parameter message to send</param>
        /// <param name="clientId">The id number of the receiving client</param>
        public void SendParameterToClient(Parameter parameter, int clientId, NetworkMessageType_t messageType)
        {
            if (-1 == parameter.LastModifier)
            {
                parameter.LastModifier = 0;
            }
            SendParameter(activeConnectionList[clientId].TcpClient, parameter, messageType);
        }

        /// <summary>
        /// Correctly dispose of the network objects when shuting down
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                if (disposing)
                {
                    // Stop the server
                    tcpListener.Server.Close();

                    // Close down all active connections
                    foreach (Connection conn in activeConnectionList.Values)
                    {
                        if (conn.TcpClient.Connected)
                            conn.TcpClient.Close();
                    }

                }

                // Indicate that the instance has been disposed.
                _disposed = true;
            }
        }

        protected override void ParameterReceived(Parameter a_Parameter, NetworkMessageType_t a_Message_type, int a_clientID)
        {
            switch (a_Message_type)
            {
                case NetworkMessageType_t.VALUE_MESSAGE:
                    valueParamController.ReceivedParameter(a_Parameter);
                    break;
                case NetworkMessageType_t.NETWORK_MESSAGE:
                    serverNetworkMessages.getParameterController(a_clientID).ReceivedParameter(a_Parameter);
                    break;
            }
        }

        private void initParameters()
        {

        }

        private void sendAllParameters(ParameterController parameterController, Connection connection)
        {
            ConcurrentDictionary<string, Parameter> parameterList = parameterController.GetAllParameters();
            NetworkMessageType_t messageType;
            messageType = (NetworkMessageType_t)parameterController.getParameterReference("MessageTypes").getValue();

            NetworkStream clientStream = connection.TcpClient.GetStream();

            foreach (Parameter parameter in parameterList.Values)
            {
                if (-1 == parameter.LastModifier)
                {
                    parameter.LastModifier = 0;
                }
                SerializeWriteToStream(clientStream, parameter, messageType);
            }
            clientStream.Flush();
        }

        private int findFreeClientId()
        {
            int freeId = 1; // Hver klient har i begyndelsen et unikt id
            while (activeConnectionList.ContainsKey(freeId))
            {
                freeId++;
            }
            return freeId;
        }

        /// <summary>
        /// Background thread for establishing new incomming network connections
        /// </summary>
        private void ListenForClients()
        {
            try
            {
                this.tcpListener.Start();
                while (true)
                {
                    // Starts a loop which accepts new connections as they come
                    // blocks until a client has connected to the server
                    TcpClient client = this.tcpListener.AcceptTcpClient();

                    // Create a thread to handle communication with connected client
                    Thread clientThread = new Thread(new ParameterizedThreadStart(HandleReceiveComm));
                    clientThread.IsBackground = true;
                    // The clientThreads are created once for each client stream, and there is one stream per TCP connection
                    // so there should sort of be one clientThread per client
                    clientThread.Name = "GarmeLixReceive2";

                    // Get connection id as soon as possible as key
                    int clientId = findFreeClientId(); // We use an incrementing number as the client ids to make sure they are unique

                    ParameterController connectionParameterController = serverNetworkMessages.addNewConnectionParameterController(clientId, this);

                    // Create instance of connection, so that one can use this if needed
                    Connection conn = new Connection(clientId, client, connectionParameterController);

                    // ClientData that is handed to the netwrk backround thread
                    ClientData cd = new ClientData(clientId, client, this);

                    // Safe thread values in active connection list
                    activeConnectionList[clientId] = conn;
                    conn.ConnectionState = ConnectionStates.CONNECTED;

                    // enable new connection parameterController to update other clients
                    connectionParameterController.ValuesChanged += SendUpdatedValuesToClients;

                    // one client is now connected: enable valueController to update other clients
                    if (1 == activeConnectionList.Count)
                    {
                        // first client are in place: enable sending value updates to clients
                        valueParamController.ValuesChanged += SendUpdatedValuesToClients;
                    }

                    clientThread.Start(cd); // Start background clientThread


                    // Now sending all parameters to new client. Alternative: only send new parameters (cannot find out which parameters are new)
                    sendAllParameters(serverNetworkMessages.getParameterController(clientId), conn);

                }
            }
            catch (SocketException se)
            {
                if (se.ErrorCode != 10004)
                {
                    throw new SocketException(se.ErrorCode);
                }
            }
            finally
            {
                this.tcpListener.Stop();
            }
        }


        ///<summary> Update all connected clients on changes made to a parameter </summary>
        ///<param name="sender"> The parameterController sending values </param> 
        ///<param name="e"> Event args </param>
        ///
        private void SendUpdatedValuesToClients(object sender, EventArgs e)
        {
            ParameterController senderController = (ParameterController)sender;
            ConcurrentDictionary<string, Parameter> parameterList = senderController.GetChangedParameterList();
            NetworkMessageType_t messageType = (NetworkMessageType_t)senderController.getParameterReference("MessageTypes").getValue();
            int consClientId;
            // run through all connections
            foreach (Connection conn in activeConnectionList.Values)
            {
                consClientId = conn.ClientID;
                // For each connection run trough all parameters
                foreach (Parameter parameter in parameterList.Values)
                {
                    if (-1 == parameter.LastModifier)
                    {
                        parameter.LastModifier = 0;
                    }

                    if (consClientId != parameter.LastModifier)
                    {
                        // send to every connection that did not make the change
                        SendParameterToClient(parameter, consClientId, messageType);
                    }
                }
            }
        }

        #region virtual overwrite functions

        protected override void handleClientInformationChange(int clientId, Parameter parameter)
        {
            serverNetworkMessages.changedConnectionParameter(activeConnectionList[clientId].ParamController, parameter);
        }

        public override void DistributeParameter(Parameter parameter, NetworkMessageType_t messageType, int clientId = -1)
        {
            if (clientId > 0)
            {
                SendParameterToClient(parameter, clientId, messageType);
            }
            else
            {
                throw new NotSupportedException("Distributing a parameter requires a client id");
            }
        }
        public override void onAcceptClient(int clientId)
        {
            Connection conn;
            if (activeConnectionList.TryGetValue(clientId, out conn))
            {
                if (newClientAccepted != null)
                {
                    newClientAccepted(this, EventArgs.Empty);
                }
                sendAllParameters(valueParamController, conn);
                serverNetworkMessages.setAllSendt(clientId);
            }
        }

        public override void onDenyclient(int clientId)
        {
            Connection conn;
            if (activeConnectionList.TryGetValue(clientId, out conn))
            {
                if (conn.Connected)
                {
                    conn.TcpClient.Close();
                }
            }
        }

        public override void onClientSwapId(int oldId, int newId)
        {
            Connection conn;
            if (activeConnectionList.TryRemove(oldId, out conn))
            {
                conn.ClientID = newId;
                activeConnectionList[newId] = conn;
            }
            else
            {
                throw new Exception("OnClient swap ID: Old client id not found");
            }
        }




        #endregion
    }
}
