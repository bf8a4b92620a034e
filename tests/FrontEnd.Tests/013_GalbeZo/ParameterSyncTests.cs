using System;
using System.Diagnostics;
using System.Threading;
using GalbeZo;
using Xunit;

namespace FrontEnd.Tests.GalbeZoTests
{
    /// <summary>A server that lets the test see whether it keeps a client's socket open.</summary>
    internal class ProbeServer : NetworkServer
    {
        public ProbeServer(ParameterControllerList list, int port) : base(list, "127.0.0.1", port) { }

        // null while the server has not yet taken the client in
        public bool? IsOpen(int clientId)
        {
            Connection connection;
            return activeConnectionList.TryGetValue(clientId, out connection) ? connection.TcpClient.Connected : (bool?)null;
        }
    }

    public class ParameterSyncTests
    {
        private static bool WaitFor(Func<bool> condition)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!condition())
            {
                if (watch.ElapsedMilliseconds > 15000) return false;
                Thread.Sleep(20);
            }
            return true;
        }

        // The server starts listening on its own thread: retry until it does.
        private static NetworkClient Connect(ParameterControllerList list, int port, string hostName, ManualResetEvent connected)
        {
            NetworkClient client = new NetworkClient();
            client.initialize("127.0.0.1", port, NetworkClientTypes.MASTER_CLIENT_TYPE, list);
            if (hostName != null)
            {
                Parameter information = list.getMainNetworkController(client).getParameterReference("ClientInformation");
                information.setCompositeValue("HostName", hostName);
                information.commitCompositeValues();
            }
            client.ConnectedToServer += (s, e) => connected.Set();
            for (int attempt = 0; ; attempt++)
            {
                if (client.ConnectToServer("127.0.0.1", port) || attempt >= 50)
                    return client;
                Thread.Sleep(50);
            }
        }

        private static bool RoleAccepted(ParameterControllerList list, NetworkClient client)
        {
            ListType information = (ListType)list.getMainNetworkController(client).getParameterReference("ClientInformation").getValue();
            return (bool)information["RoleAccepted"];
        }

        [Fact]
        public void MasterClientIsAcceptedAndAMasterFromAnotherHostIsDenied()
        {
            ProbeServer server = new ProbeServer(new ParameterControllerList(), 7557);
            ParameterControllerList masterList = new ParameterControllerList(), otherList = new ParameterControllerList();
            ManualResetEvent masterConnected = new ManualResetEvent(false), otherConnected = new ManualResetEvent(false);
            NetworkClient master = Connect(masterList, 7557, null, masterConnected);
            NetworkClient other = null;
            try
            {
                Assert.True(masterConnected.WaitOne(15000));
                Assert.True(WaitFor(() => RoleAccepted(masterList, master)));

                other = Connect(otherList, 7557, "another-host", otherConnected);
                Assert.True(WaitFor(() => server.IsOpen(2) == false));
                Assert.False(otherConnected.WaitOne(300));
                Assert.False(RoleAccepted(otherList, other));
                Assert.Equal(true, server.IsOpen(1));
            }
            finally
            {
                master.Dispose();
                if (other != null) other.Dispose();
                server.Dispose();
            }
        }

        [Fact]
        public void ParametersSetOnOneSideArriveOnTheOther()
        {
            ParameterControllerList serverList = new ParameterControllerList(), clientList = new ParameterControllerList();
            NetworkServer server = new NetworkServer(serverList, "127.0.0.1", 7558);
            ParameterController serverValues = server.ValueParamController;
            serverValues.Add(new Parameter("Speed", 1.5));
            ManualResetEvent connected = new ManualResetEvent(false), bridgeReady = new ManualResetEvent(false);
            NetworkClient client = Connect(clientList, 7558, null, connected);
            client.BridgeReady += (s, e) => bridgeReady.Set();
            ParameterController clientValues = clientList.getMainValueController(client);
            try
            {
                Assert.True(connected.WaitOne(15000));
                Assert.True(WaitFor(() => clientValues.testIfParameterExists("Speed")));
                Assert.Equal(1.5, clientValues.getParameterReference("Speed").getValue());

                // client to server: string, bool and list
                clientValues.Add(new Parameter("Name", "pump"));
                clientValues.Add(new Parameter("Running", true));
                Parameter limits = clientValues.Add(new Parameter("Limits", new ListType()));
                limits.setCompositeValue("Max", 12);
                limits.setCompositeValue("Unit", "bar");
                limits.commitCompositeValues();
                Assert.True(WaitFor(() => serverValues.testIfParameterExists("Limits")));
                Assert.Equal("pump", serverValues.getParameterReference("Name").getValue());
                Assert.Equal(true, serverValues.getParameterReference("Running").getValue());
                Assert.Equal(12, serverValues.getParameterReference("Limits").getCompositeValue("Max"));
                Assert.Equal("bar", serverValues.getParameterReference("Limits").getCompositeValue("Unit"));

                // server to client: a changed double and an event
                serverValues.getParameterReference("Speed").setValue(7.25);
                Assert.True(WaitFor(() => 7.25.Equals(clientValues.getParameterReference("Speed").getValue())));
                Parameter ready = new Parameter("EventBridgeReady", false);
                ready.setValue(new EventType());
                serverValues.Add(ready);
                Assert.True(bridgeReady.WaitOne(15000));
            }
            finally
            {
                client.Dispose();
                server.Dispose();
            }
        }

        [Fact]
        public void AParameterLongerThan4096BytesArrives()
        {
            ParameterControllerList serverList = new ParameterControllerList(), clientList = new ParameterControllerList();
            NetworkServer server = new NetworkServer(serverList, "127.0.0.1", 7560);
            ManualResetEvent connected = new ManualResetEvent(false);
            NetworkClient client = Connect(clientList, 7560, null, connected);
            try
            {
                Assert.True(connected.WaitOne(15000));
                string text = new string('x', 5000);
                clientList.getMainValueController(client).Add(new Parameter("Text", text));
                clientList.getMainValueController(client).Add(new Parameter("After", 1));
                Assert.True(WaitFor(() => server.ValueParamController.testIfParameterExists("After")));
                Assert.Equal(text, server.ValueParamController.getParameterReference("Text").getValue());
            }
            finally
            {
                client.Dispose();
                server.Dispose();
            }
        }

        [Fact]
        public void ClientDisconnectsAndReconnects()
        {
            ParameterControllerList serverList = new ParameterControllerList();
            ProbeServer server = new ProbeServer(serverList, 7559);
            ManualResetEvent firstConnected = new ManualResetEvent(false), secondConnected = new ManualResetEvent(false);
            ParameterControllerList firstList = new ParameterControllerList(), secondList = new ParameterControllerList();
            NetworkClient first = Connect(firstList, 7559, null, firstConnected);
            NetworkClient second = null;
            try
            {
                Assert.True(firstConnected.WaitOne(15000));
                firstList.getMainValueController(first).Add(new Parameter("Count", 3));
                Assert.True(WaitFor(() => server.ValueParamController.testIfParameterExists("Count")));
                first.CloseConnection();

                second = Connect(secondList, 7559, null, secondConnected);
                Assert.True(secondConnected.WaitOne(15000));
                Assert.True(WaitFor(() => RoleAccepted(secondList, second)));
                Assert.Equal(false, server.IsOpen(1));
                ParameterController values = secondList.getMainValueController(second);
                Assert.True(WaitFor(() => values.testIfParameterExists("Count")));
                Assert.Equal(3, values.getParameterReference("Count").getValue());
            }
            finally
            {
                if (second != null) second.Dispose();
                first.Dispose();
                server.Dispose();
            }
        }
    }
}
