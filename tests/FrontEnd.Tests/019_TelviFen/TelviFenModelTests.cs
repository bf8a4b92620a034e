using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Threading;
using Inssider;
using RalvoNor;
using TelviFen;
using Xunit;

namespace FrontEnd.Tests.TelviFenTests
{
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
