using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using Baseboard;
using FrontEnd.Tests.UpdateService;
using RalvoNor;
using Xunit;

namespace FrontEnd.Tests.RalvoNor
{
    /// <summary>
    /// The connection manager's library (018): alive messages, the WCF connection test service,
    /// manikin channel operations and gateway typing against the update service (028).
    /// </summary>
    [Collection("UpdateService")]
    public class RalvoNorTests
    {
        /// <summary>
        /// What a connection manager's exe.config holds for this library (loopback). Mono's WCF
        /// looks the contract up in the loaded assemblies in load order; this test assembly also
        /// holds WPF-typed tests that do not load under Mono, so RalvoNor is loaded first.
        /// </summary>
        private static string WriteConfig()
        {
            string file = Path.Combine(Path.GetTempPath(), "ralvonor-" + Guid.NewGuid().ToString("N") + ".config");
            File.WriteAllText(file, @"<?xml version=""1.0"" encoding=""utf-8""?>
<configuration>
  <appSettings>
    <add key=""AliveRequestPort"" value=""9950"" />
    <add key=""AliveResponsePort"" value=""9951"" />
    <add key=""ManikinUpdateServicePort"" value=""9897"" />
    <add key=""ServiceOpeningTimeout"" value=""10000"" />
    <add key=""ServiceClosingTimeout"" value=""5000"" />
  </appSettings>
  <system.serviceModel>
    <bindings>
      <netTcpBinding>
        <binding name=""test"" maxReceivedMessageSize=""1048576"">
          <readerQuotas maxArrayLength=""1048576"" />
          <security mode=""None"" />
        </binding>
      </netTcpBinding>
    </bindings>
    <behaviors><serviceBehaviors><behavior name=""service"" /></serviceBehaviors></behaviors>
    <services>
      <service name=""RalvoNor.ConnectionServiceServer"" behaviorConfiguration=""service"">
        <endpoint address=""net.tcp://localhost:9952/ConnectionService"" binding=""netTcpBinding"" bindingConfiguration=""test"" contract=""RalvoNor.IConnectionService"" />
      </service>
    </services>
    <client>
      <endpoint name=""ConnectionService_NET.TCP"" address=""net.tcp://localhost:9952/ConnectionService"" binding=""netTcpBinding"" bindingConfiguration=""test"" contract=""RalvoNor.IConnectionService"" />
    </client>
  </system.serviceModel>
</configuration>");
            return file;
        }

        [Fact]
        public void Alive_SentDataIsReceivedAndParsed()
        {
            AliveData received = null;
            ManualResetEvent arrived = new ManualResetEvent(false);
            AliveReceiver receiver = new AliveReceiver(IPAddress.Loopback, "TelviFen");
            receiver.AliveReceived += (s, data) => { received = data; arrived.Set(); };
            receiver.Receive(new IPEndPoint(IPAddress.Loopback, 9953));

            AliveData mine = new AliveData { TypeId = "TelviFen", HostName = "station", IPEndPoint = new IPEndPoint(IPAddress.Parse("127.0.1.1"), 9954) };
            AliveSender sender = new AliveSender(IPAddress.Loopback, new IPEndPoint(IPAddress.Loopback, 9953), mine);
            Assert.True(sender.Send());

            Assert.True(arrived.WaitOne(5000));
            Assert.Equal("station", received.HostName);
            Assert.Equal(IPAddress.Loopback, received.IPEndPoint.Address);
            Assert.Null(AliveData.Parse("TelviFen", "Other|station|127.0.0.1|1"));
            Assert.Null(AliveData.Parse("TelviFen", "TelviFen|station|127.0.0.1"));
        }

        [Fact]
        public void Alive_ReceivingGoesOnAfterAHandlerThrows()
        {
            int calls = 0;
            ManualResetEvent second = new ManualResetEvent(false);
            AliveReceiver receiver = new AliveReceiver(IPAddress.Loopback, "TelviFen");
            receiver.AliveReceived += (s, data) => { if (Interlocked.Increment(ref calls) == 1) throw new InvalidOperationException(); second.Set(); };
            receiver.Receive(new IPEndPoint(IPAddress.Loopback, 9955));

            AliveData mine = new AliveData { TypeId = "TelviFen", HostName = "station", IPEndPoint = new IPEndPoint(IPAddress.Parse("127.0.1.1"), 9954) };
            AliveSender sender = new AliveSender(IPAddress.Loopback, new IPEndPoint(IPAddress.Loopback, 9955), mine);
            Assert.True(sender.Send());
            Thread.Sleep(500);
            Assert.True(sender.Send());

            Assert.True(second.WaitOne(5000));
        }

        [Fact]
        public void AdapterModel_ListsTheAdaptersWithTheirGatewayType()
        {
            ManualResetEvent listed = new ManualResetEvent(false);
            AdapterModel model = new AdapterModel();
            model.PropertyChanged += (s, e) => { if (e.PropertyName == "AdapterList") listed.Set(); };
            Assert.True(listed.WaitOne(15000));
            AdapterData adapter = null;
            foreach (AdapterData a in model.AdapterList.ToArray())
            {
                if (a.Address.Equals(IPAddress.Parse("127.0.1.1")))
                    adapter = a;
            }
            Assert.NotNull(adapter);
            Assert.Equal(IPAddress.Any, adapter.Gateway);
            Assert.Equal(GatewayType.Unknown, adapter.GatewayType);
            Assert.Equal("000000000000", adapter.MacAddress.ToString());
        }

        [Fact]
        public void ConnectionService_SpeedTestClientAgainstServer()
        {
            string config = WriteConfig();
            try
            {
                string result = (string)ConfigDomain.Run(config, new[] { "RalvoNor" }, args =>
                {
                    System.Text.StringBuilder log = new System.Text.StringBuilder();
                    Log.LogOutput += line => log.AppendLine(line);
                    ConnectionServiceServerManager server = new ConnectionServiceServerManager();
                    server.StartServer();
                    try
                    {
                        ConnectionServiceClient client = new ConnectionServiceClient(IPAddress.Loopback);
                        bool connected = client.Connect();
                        byte[] data = DataTools.CreateVerifiableBytes(128 * 1024);
                        byte[] echoed = client.SpeedRoundtrip(data);
                        bool roundtrip = echoed != null && DataTools.Equals(data, echoed);
                        int sent = client.SpeedSend(data);
                        byte[] back = client.SpeedReceive(1000);
                        bool received = back != null && DataTools.VerifyBytes(back, 1000);
                        client.Disconnect();
                        return connected + " " + roundtrip + " " + sent + " " + received + (received ? "" : log.ToString());
                    }
                    finally
                    {
                        server.StopServer();
                    }
                });
                Assert.Equal("True True 131072 True", result);
            }
            finally
            {
                File.Delete(config);
            }
        }

        [Fact]
        public void Manikin_ChannelOperationsAndGatewayType_ThroughTheUpdateService()
        {
            string config = WriteConfig();
            string folder = Path.Combine(Path.GetTempPath(), "baseboard-" + Guid.NewGuid().ToString("N"));
            BaseboardStandIn board = new BaseboardStandIn(folder);
            board.Start(9900, 9901, 9902);
            try
            {
                bool closedPortSeenOpen = ManikinModel.IsManikinPortOpen(IPAddress.Loopback);
                string result;
                using (UpdateServiceHost host = new UpdateServiceHost())
                {
                    result = (string)ConfigDomain.Run(config, args =>
                    {
                        GatewayType first = ComputerInfo.Instance.GetGatewayType(IPAddress.Loopback);
                        GatewayType second = ComputerInfo.Instance.GetGatewayType(IPAddress.Loopback);
                        ManikinModel manikin = new ManikinModel(IPAddress.Loopback);
                        uint[] legal = manikin.GetLegalChannels(6);
                        bool set = manikin.SetChannel(11, 0, 0);
                        uint? channel = manikin.GetChannel();
                        for (int i = 0; i < 100 && channel != 11; i++)
                        {
                            Thread.Sleep(100);
                            channel = manikin.GetChannel();
                        }
                        bool cycle = manikin.CycleChannels(new uint[] { 1, 6 }, 1000);
                        bool confirm = manikin.ConfirmChannelChange(1);
                        bool cancel = manikin.Cancel();
                        return first + " " + second + " " + (legal == null ? "null" : legal.Length.ToString()) + " " + set + " " + channel + " " + cycle + " " + confirm + " " + cancel;
                    });
                    host.Stop();
                }
                Assert.False(closedPortSeenOpen);
                Assert.Equal("Manikin Manikin 13 True 11 True True True", result);
            }
            finally
            {
                board.Stop();
                File.Delete(config);
                if (Directory.Exists(folder))
                    Directory.Delete(folder, true);
            }
        }
    }
}
