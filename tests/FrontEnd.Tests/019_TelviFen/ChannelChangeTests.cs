using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Net;
using System.Net.NetworkInformation;
using System.Threading;
using Baseboard;
using FrontEnd.Tests.UpdateService;
using Inssider;
using RalvoNor;
using TelviFen;
using Xunit;

namespace FrontEnd.Tests.TelviFenTests
{
    /// <summary>
    /// A manikin scripted in the model's worker steps, for what only a radio gives (readings while
    /// the channel moves, speeds per channel). The machine is stopped before it hands a result to
    /// the screen (WPF, not in Mono).
    /// </summary>
    internal class ScriptedChannelModel : ChannelViewModel
    {
        public readonly Queue<uint> Readings = new Queue<uint>();   // channel found on each reconnect
        public readonly Dictionary<uint, double> Speeds = new Dictionary<uint, double>();
        public readonly HashSet<uint> MovesDuringTest = new HashSet<uint>();
        public readonly ManualResetEvent Stopped = new ManualResetEvent(false);
        public uint StoppedOnChannel;
        private uint current;

        public override void SetChannel(object args)
        {
            if (Readings.Count == 0)
            {
                // The end of an analysis: the best channel is set.
                StoppedOnChannel = ((ChangeChannelParams)args).NewChannel;
                Stopped.Set();
                return;
            }
            ChannelStateBase.Signal(ChannelStateBase.StateEvent.SetChannelDone);
        }

        public override void ConfirmChannel(object args)
        {
            StoppedOnChannel = (uint)args;
            Stopped.Set();
        }

        public override void ThoroughAnalysisInitialize(object obj)
        {
            ChannelStateBase.Signal(ChannelStateBase.StateEvent.Initialized);
        }

        public override void AdapterReconnect(object args)
        {
            current = Readings.Dequeue();
            ChannelStateBase.Signal(ChannelStateBase.StateEvent.Connected, current);
        }

        public override void SpeedTest(object obj)
        {
            ChannelData result = new ChannelData(0) { Mbps = Speeds[current] };
            ChannelStateBase.Signal(ChannelStateBase.StateEvent.SpeedTestDone, result);
        }

        public override void GetChannel(object obj)
        {
            ChannelStateBase.Signal(ChannelStateBase.StateEvent.GetChannelDone, MovesDuringTest.Contains(current) ? 0u : current);
        }
    }

    /// <summary>
    /// The model's own steps against the update service (028); the machine is stopped at the
    /// confirmation, before it hands the result to the screen.
    /// </summary>
    internal class ManikinChannelModel : ChannelViewModel
    {
        public readonly ManualResetEvent Stopped = new ManualResetEvent(false);
        public uint StoppedOnChannel;

        public override void ConfirmChannel(object args)
        {
            StoppedOnChannel = (uint)args;
            Stopped.Set();
        }
    }

    [Collection("UpdateService")]
    public class ChannelChangeTests
    {
        private static WirelessDetails Network(byte last, string ssid, uint channel, int rssi)
        {
            return new WirelessDetails(new byte[] { 0, 0x11, 0x22, 0x33, 0x44, last }) { Ssid = ssid, Channel = channel, Rssi = rssi, SignalQuality = 50 };
        }

        private static ScriptedChannelModel Model(uint channel)
        {
            ScriptedChannelModel model = new ScriptedChannelModel();
            model.Initialize();
            model.SetCurrentAdapter(new AdapterData { Channel = channel, Gateway = IPAddress.Parse("127.0.1.1") });
            return model;
        }

        [Fact]
        public void ManualChangeConfirmsTheChannelOnceTheManikinIsReachedThere()
        {
            string folder = Path.Combine(Path.GetTempPath(), "baseboard-" + Guid.NewGuid().ToString("N"));
            BaseboardStandIn board = new BaseboardStandIn(folder);
            board.Start(9900, 9901, 9902);
            try
            {
                using (UpdateServiceHost host = new UpdateServiceHost())
                {
                    ManikinChannelModel model = new ManikinChannelModel();
                    model.Initialize();
                    model.SetCurrentAdapter(new AdapterData { Channel = 1, Gateway = IPAddress.Loopback });
                    Assert.Equal(13, model.LegalChannels.Length);

                    model.ChangeChannel(e => { }, 11);

                    Assert.True(model.Stopped.WaitOne(20000));
                    Assert.Equal(11u, model.StoppedOnChannel);
                    Assert.Equal("Communicating..", ChannelStateBase.Status);
                    host.Stop();
                }
            }
            finally
            {
                board.Stop();
                if (Directory.Exists(folder))
                    Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void ThoroughAnalysisTestsEveryChannelAndSetsTheFastestOther()
        {
            ScriptedChannelModel model = Model(6);
            model.ChannelTestList = new ObservableCollection<ChannelData> { new ChannelData(1), new ChannelData(6), new ChannelData(11) };
            foreach (uint reading in new uint[] { 1, 1, 6, 11, 6 })   // 1 twice: not moved on yet
            {
                model.Readings.Enqueue(reading);
            }
            model.Speeds[1] = 12;
            model.Speeds[6] = 30;
            model.Speeds[11] = 25;
            model.MovesDuringTest.Add(11);   // the measurement on 11 does not count

            ChannelStateBase.Signal(ChannelStateBase.StateEvent.DoThoroughAnalysis,
                new ThoroughAnalysisParams(e => { }, 6, IPAddress.Parse("127.0.1.1"), -50, model.ChannelTestList));

            Assert.True(model.Stopped.WaitOne(15000));
            Assert.Equal(1u, model.StoppedOnChannel);
            Assert.Equal(12, model.ChannelTestList[0].Mbps);
            Assert.Equal(30, model.ChannelTestList[1].Mbps);
            Assert.False(model.ChannelTestList[2].IsTested);
            Assert.Equal("Failed", model.ChannelTestList[2].Status);
        }

        [Fact]
        public void QuickAnalysisPicksTheChannelWithLeastInterference()
        {
            byte[] ownMac = { 0, 0x11, 0x22, 0x33, 0x44, 1 };
            AdapterData adapter = new AdapterData { Channel = 1, Gateway = IPAddress.Parse("127.0.1.1"), MacAddress = new PhysicalAddress(ownMac) };
            adapter.UpdateVisibleNetworks(new List<WirelessDetails>
            {
                Network(1, "manikin", 1, -40),   // our own access point does not count
                Network(2, "strong", 5, -45),
                Network(3, "weak", 11, -85),
            });
            ChannelViewModel model = new ChannelViewModel();
            model.SetCurrentAdapter(adapter);
            ObservableCollection<ChannelData> channels = new ObservableCollection<ChannelData>
            {
                new ChannelData(1), new ChannelData(3), new ChannelData(9), new ChannelData(13),
            };

            // 3 hears "strong" at -45 - 3*2 = -51, 9 "strong" at -57 and "weak" at -91, 13 only "weak" at -91
            Assert.Equal(13u, model.UpdateChannelListInterferringChannels(channels, 1));
            Assert.Equal(-51, channels[1].InterferringChannelsStrengthDBM);
        }

        [Fact]
        public void QuickAnalysisPicksAClearChannel()
        {
            AdapterData adapter = new AdapterData { Channel = 1, Gateway = IPAddress.Parse("127.0.1.1"), MacAddress = new PhysicalAddress(new byte[] { 0, 0x11, 0x22, 0x33, 0x44, 1 }) };
            adapter.UpdateVisibleNetworks(new List<WirelessDetails> { Network(2, "office", 1, -70), Network(3, "lab", 4, -80) });
            ChannelViewModel model = new ChannelViewModel();
            model.SetCurrentAdapter(adapter);
            ObservableCollection<ChannelData> channels = new ObservableCollection<ChannelData>();
            for (uint channel = 1; channel <= 13; channel++)
                channels.Add(new ChannelData(channel));

            // 8 still hears "lab" at -80 - 3*4 = -92; 9 is the first channel no network reaches
            Assert.Equal(9u, model.UpdateChannelListInterferringChannels(channels, 1));
        }
    }
}
