using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Threading;
using FrontEnd.Tests.UpdateService;
using Inssider;
using RalvoNor;
using TelviFen;
using Xunit;

namespace FrontEnd.Tests.TelviFenTests
{
    [Collection("UpdateService")]
    public class TelviFenModelTests
    {
        private static bool WaitFor(Func<bool> condition)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!condition())
            {
                if (watch.ElapsedMilliseconds > 15000) return false;
                Thread.Sleep(50);
            }
            return true;
        }

        private static WirelessDetails Network(byte last, string ssid, uint channel, int rssi)
        {
            return new WirelessDetails(new byte[] { 0, 0x11, 0x22, 0x33, 0x44, last }) { Ssid = ssid, Channel = channel, Rssi = rssi, SignalQuality = 50 };
        }

        [Fact]
        public void DevicesThatAnswerAliveRequestsAreFoundAndDroppedWhenSilent()
        {
            IPAddress adapter = IPAddress.Parse("127.0.1.1");
            AliveModel device = new AliveModel("ZalrevelConnectionService", true, false);
            device.SetRequestingAddress(adapter);
            AliveModel requester = new AliveModel("ZalrevelConnectionService", false, true);
            requester.SetRequestingAddress(adapter);

            Assert.True(WaitFor(() => requester.AliveList.Count == 1));
            AliveData found = requester.AliveList[0];
            Assert.Equal(Dns.GetHostName(), found.HostName);
            Assert.Equal(adapter, found.IPEndPoint.Address);

            // The device stops answering on this adapter: after ApplicationAliveTimeout it is gone.
            device.SetRequestingAddress(IPAddress.Loopback);
            Assert.True(WaitFor(() => requester.AliveList.Count == 0));
        }

        /// <summary>
        /// A device added by hand on this machine, which runs the connection service (018, hosted
        /// here as on a device) and the update service (028): the four quality tests report, the
        /// global checks see the manikin, and a pause stops the tests.
        /// </summary>
        [Fact]
        public void ADeviceAddedByHandIsMeasuredAndThePauseStopsTheTests()
        {
            string config = Path.Combine(Path.GetTempPath(), "telvifen-" + Guid.NewGuid().ToString("N") + ".config");
            File.WriteAllText(config, File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TelviFen.exe.config"))
                .Replace("<client>", "<behaviors><serviceBehaviors><behavior name=\"service\" /></serviceBehaviors></behaviors>" +
                    "<services><service name=\"RalvoNor.ConnectionServiceServer\" behaviorConfiguration=\"service\"><endpoint address=\"net.tcp://localhost:8733/ConnectionService/\" " +
                    "binding=\"netTcpBinding\" bindingConfiguration=\"ConnectionService\" contract=\"RalvoNor.IConnectionService\" /></service></services><client>"));
            try
            {
                string result;
                using (UpdateServiceHost host = new UpdateServiceHost())
                {
                    result = (string)ConfigDomain.Run(config, new[] { "RalvoNor" }, args =>
                    {
                        ConnectionServiceServerManager server = new ConnectionServiceServerManager();
                        server.StartServer();
                        QualityModel quality = new QualityModel();
                        Dictionary<string, string> results = new Dictionary<string, string>();
                        quality.QualityChanged += (client, q, performance, type, name) =>
                        {
                            lock (results) results[name] = q + (performance > 0 ? "" : " failed");
                        };
                        DeviceModel devices = new DeviceModel(quality);
                        devices.AddDeviceManually(new AliveModel("ZalrevelConnectionService", false, true).CreateManualAliveData(IPAddress.Loopback));
                        WaitFor(() => { lock (results) return results.Count == 4 && results["TypeCheck"] == "Manikin"; });
                        string measured;
                        lock (results)
                            measured = string.Join("\n", results.OrderBy(r => r.Key).Select(r => r.Key + ": " + r.Value));
                        // What MainViewModel.IsPaused does (its view fields keep it out of Mono).
                        Tools.ActionThreadManager.PauseWait();
                        lock (results) results.Clear();
                        Thread.Sleep(2500);
                        lock (results)
                            return measured + "\nglobal checks: " + NetworkTools.IsNetworkAvailable + " " +
                                ComputerInfo.Instance.HasManikinServer() + "\npaused: " + string.Join(" ", results.Keys);
                    });
                    host.Stop();
                }
                Assert.Matches(@"^LargePing: (Max speed|[\d.]+ Mbps)\nPing: [\d.]+ msec\nTransfer: [\d.]+ Mbps\nTypeCheck: Manikin\nglobal checks: True True\npaused: $", result);
            }
            finally
            {
                File.Delete(config);
            }
        }

        [Fact]
        public void ADeviceAddedByHandThatCantBeReachedIsRemovedWithItsTests()
        {
            string result = (string)ConfigDomain.Run(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TelviFen.exe.config"), new[] { "RalvoNor" }, args =>
            {
                QualityModel quality = new QualityModel();
                HashSet<string> results = new HashSet<string>();
                quality.QualityChanged += (client, q, performance, type, name) => { lock (results) results.Add(name); };
                DeviceModel devices = new DeviceModel(quality);
                IPAddress nobody = IPAddress.Parse("127.0.0.2");
                devices.AddDeviceManually(new AliveModel("ZalrevelConnectionService", false, true).CreateManualAliveData(nobody));
                WaitFor(() => { lock (results) return results.Contains("Ping"); });
                devices.RemoveConnection(nobody);
                Thread.Sleep(1500);
                lock (results) results.Clear();
                Thread.Sleep(5500);
                lock (results)
                    return devices.DeviceList.Count + " devices, tests after removal: " + string.Join(" ", results);
            });
            Assert.Equal("0 devices, tests after removal: ", result);
        }

        [Fact]
        public void TheNetworksWindowKeepsTheLatestScanOfItsOwnAdapter()
        {
            NetworkInterface[] interfaces = NetworkInterface.GetAllNetworkInterfaces();
            NetworkInterface own = interfaces[0], other = interfaces[1];
            NetworksViewModel model = new NetworksViewModel(own, 6, new PhysicalAddress(new byte[] { 0, 0x11, 0x22, 0x33, 0x44, 1 }));

            model.UpdateVisibleNetworks(own, new List<WirelessDetails> { Network(1, "manikin", 6, -40), Network(2, "office", 8, -60) });
            model.UpdateVisibleNetworks(other, new List<WirelessDetails> { Network(3, "elsewhere", 1, -30) });
            Assert.Equal(new[] { "manikin", "office" }, model.Networks.Select(n => n.Ssid));

            model.UpdateVisibleNetworks(own, new List<WirelessDetails> { Network(2, "office", 8, -75) });
            NetworksData office = Assert.Single(model.Networks);
            Assert.Equal(-75, office.SignalStrengthDBM);
            Assert.True(office.Interfering);
        }
    }
}
