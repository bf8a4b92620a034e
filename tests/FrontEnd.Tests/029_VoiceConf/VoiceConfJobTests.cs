using System;
using System.IO;
using System.Threading;
using Xunit;

namespace FrontEnd.Tests.VoiceConf
{
    /// <summary>
    /// The engine's jobs, run between two instances (instructor A, manikin B), each in its own
    /// network namespace, driven through tests/VoiceConfPeer.
    /// </summary>
    public class VoiceConfJobTests : IClassFixture<VoiceConfPair>
    {
        readonly VoiceConfPair pair;
        Peer A { get { return pair.A; } }
        Peer B { get { return pair.B; } }

        public VoiceConfJobTests(VoiceConfPair pair)
        {
            this.pair = pair;
        }

        [Fact]
        public void StartFindsTheOtherInstanceByBroadcastAndLinksItOverTcp()
        {
            Assert.True(pair.ClientsA == "clients peerb=127.0.2.2" && pair.ClientsB == "clients peera=127.0.2.1",
                "A:\n" + A.Output + "\nB:\n" + B.Output);
            Assert.Contains("TCP client 127.0.2.2:9898, joined", A.Output);
        }

        [Fact]
        public void VoiceGoesToTheChannelAttendeeAndIsPlayedThereInPcmAndSpeex()
        {
            A.Ask("channel voice peerb Manikin 127.0.2.2", "channel");
            Assert.NotNull(B.WaitFor("channels changed", 5000));
            B.Ask("on voice", "on");
            foreach (string codec in new[] { "pcm", "speex" })
            {
                A.Ask("codec " + codec, "codec");
                B.Ask("resetstats", "reset");
                A.Ask("talk voice", "talking");
                Thread.Sleep(2000);
                A.Ask("quiet", "quiet");
                string stats = B.Ask("stats", "stats");
                Assert.True(Peer.Value(stats, "received") > 40, codec + ": " + stats);
                Assert.True(Peer.Value(stats, "played") > 40, codec + ": " + stats);
            }
            A.Ask("close voice", "closed");
            Assert.True(MaxSample(Path.Combine(B.Dir, "playback.wav")) > 3000, "B played silence");
        }

        [Fact]
        public void MuteVolumesAndConfigMessagesReachTheManikinAndAreApplied()
        {
            // One message at a time, as a user sets them.
            A.Ask("send mic 20000", "sent");
            Thread.Sleep(300);
            A.Ask("send speaker 40000", "sent");
            Thread.Sleep(300);
            A.Ask("send mute speaker", "sent");
            Thread.Sleep(1000);
            string state = B.Ask("state", "state");
            Assert.True(state.Contains("mic=20000 ") && state.Contains("speaker=40000 speakermuted=True"), B.Output);
            A.Ask("send unmute speaker", "sent");
            Thread.Sleep(300);
            A.Ask("send mic 65535", "sent");

            int from = B.LineCount;
            A.Ask("send ec on", "sent");
            B.Expect("ec True", from);
            from = B.LineCount;
            A.Ask("send ec off", "sent");
            B.Expect("ec False", from);

            from = B.LineCount;
            A.Ask("send quality normal", "sent");
            B.Expect("quality NORMAL", from);
            Assert.Contains("rate=8000 buffer=320", B.Ask("state", "state"));
            from = B.LineCount;
            A.Ask("send quality high", "sent");
            B.Expect("quality HIGH", from);

            // A muted instructor microphone sends nothing.
            A.Ask("channel mute peerb Manikin 127.0.2.2", "channel");
            Thread.Sleep(500);
            B.Ask("on mute", "on");
            A.Ask("mic mute", "mic muted=True");
            A.Ask("talk mute", "talking");
            Thread.Sleep(500);
            B.Ask("resetstats", "reset");
            Thread.Sleep(1500);
            Assert.Equal(0, Peer.Value(B.Ask("stats", "stats"), "received"));
            A.Ask("mic unmute", "mic muted=False");
            Thread.Sleep(1500);
            Assert.True(Peer.Value(B.Ask("stats", "stats"), "received") > 20);

            // Auto mic mute: what the manikin plays is loud, so its microphone is muted.
            from = B.LineCount;
            B.Ask("automute mic on", "automute");
            B.Expect("gui muted=False mic=True", from);
            B.Ask("automute mic off", "automute");
            B.Ask("mic unmute", "mic muted=False");
            A.Ask("quiet", "quiet");

            // Auto speaker mute: the manikin's own microphone picks up sound, so its speaker is muted.
            from = B.LineCount;
            B.Ask("automute speaker on", "automute");
            B.Expect("gui muted=True", from);
            B.Ask("automute speaker off", "automute");
            B.Ask("speaker unmute", "speaker muted=False");
            A.Ask("close mute", "closed");
        }

        [Fact]
        public void DevicesAreListedAndSelectedAndANewDeviceIsTakenWithStatistics()
        {
            string devices = B.Ask("devices", "devices");
            Assert.StartsWith("devices out=Virtual Sound Card in=Virtual Sound Card", devices);

            int from = B.LineCount;
            File.WriteAllText(Path.Combine(B.Dir, "devices.txt"), "USB Headset\n");
            B.Expect("output device USB Headset", from);
            B.Expect("input device USB Headset", from);
            Assert.Equal("device out Virtual Sound Card", B.Ask("device out 0", "device"));
            Assert.Equal("device in Virtual Sound Card", B.Ask("device in 0", "device"));
            File.Delete(Path.Combine(B.Dir, "devices.txt"));

            B.Ask("resetstats", "reset");
            Thread.Sleep(1000);
            string stats = B.Ask("stats", "stats");
            Assert.InRange(Peer.Value(stats, "recorded"), 30, 70);
            Assert.InRange(Peer.Value(stats, "driver"), 30, 70);
            Assert.True(Peer.Value(stats, "level") > 0, stats);
        }

        static int MaxSample(string wav)
        {
            byte[] data;
            using (var f = new FileStream(wav, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                data = new byte[f.Length];
                f.Read(data, 0, data.Length);
            }
            int max = 0;
            for (int i = 44; i + 1 < data.Length; i += 2)
                max = Math.Max(max, Math.Abs((int)BitConverter.ToInt16(data, i)));
            return max;
        }
    }

    public class VoiceConfShutdownTests
    {
        [Fact]
        public void StopEndsTheEngineAndTheProgramExits()
        {
            string root = MonoRun.TempDir();
            Peer.WriteSpeechLikeWav(Path.Combine(root, "capture.wav"), 1);
            using (var a = new Peer(root, "C", 3, false))
            using (var b = new Peer(root, "D", 4, false))
            {
                Peer.Link(a, b);
                a.Ask("start", "started", 60000);
                a.Ask("channel c", "channel");
                a.Ask("talk c", "talking");
                Thread.Sleep(1000);
                Assert.Equal("stopped True", a.Ask("stop", "stopped", 20000));
                Assert.True(a.Exited(15000));
                Assert.Equal(0, a.ExitCode);
                Assert.DoesNotContain("error", a.Output);
            }
        }

        [Fact]
        public void WhenOnePartyLeavesTheOtherRunsOnAndDropsIt()
        {
            using (var pair = new VoiceConfPair())
            {
                Assert.Equal("clients peera=127.0.2.1", pair.ClientsB);
                // A's network namespace outlives A for a while, so that B's end of the link stays up.
                System.Diagnostics.Process.Start("nsenter", $"-t {pair.A.Pid} -n sleep 60").Dispose();
                pair.A.Ask("stop", "stopped", 20000);
                Assert.True(pair.A.Exited(15000));
                Assert.False(pair.B.Exited(5000), pair.B.Output);
                Assert.Equal("clients ", pair.B.Ask("clients", "clients"));
            }
        }
    }
}
