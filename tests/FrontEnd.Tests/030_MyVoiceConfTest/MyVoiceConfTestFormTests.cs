using System;
using System.IO;
using System.Threading;
using FrontEnd.Tests.VoiceConf;
using Xunit;
using Xunit.Sdk;

namespace FrontEnd.Tests.MyVoiceConfTest
{
    /// <summary>
    /// The voice conference application's jobs through its forms: the program (A) runs inside
    /// tests/VoiceConfPeer, which works its controls and handlers; an engine instance (B) beside it
    /// shows what arrived.
    /// </summary>
    public class MyVoiceConfTestFormTests
    {
        [Fact]
        public void SpeakPushToTalkOnOffAndCloseOfAChannelReachTheOtherInstructor()
        {
            Run(false, (a, b) =>
            {
                Until(b, "clients", "clients", s => s.Contains("peera"));
                a.Ask("click ButtonsForm newChannelButton", "click");
                a.Ask("click ChannelForm channelFormAddAttendeesButton", "click");
                Until(a, "get AddAttendeesForm attendeesListView", "get", s => s.Contains("peerb"));
                a.Ask("set AddAttendeesForm attendeesListView peerb", "set");
                a.Ask("click AddAttendeesForm addButton", "click");
                Until(b, "attendees peera:1", "attendees", s => s.Contains("peera=1"));
                b.Ask("on peera:1", "on");
                // The speak button, then the channel's push-to-talk key (F5 for channel 1).
                foreach (string[] talk in new[] {
                    new[] { "click ChannelForm channelFormSpeakOnOffButtonPictureBox", "click ChannelForm channelFormSpeakOnOffButtonPictureBox" },
                    new[] { "key F5 down", "key F5 up" } })
                {
                    b.Ask("resetstats", "reset");
                    a.Ask(talk[0], talk[0].Split(' ')[0]);
                    Until(b, "stats", "stats", s => Peer.Value(s, "received") > 20);
                    a.Ask(talk[1], talk[1].Split(' ')[0]);
                    Thread.Sleep(1000);
                    b.Ask("resetstats", "reset");
                    Thread.Sleep(1500);
                    string stats = b.Ask("stats", "stats");
                    Assert.True(Peer.Value(stats, "received") == 0, talk[1] + ": " + stats);
                }
                a.Ask("click ChannelForm channelFormOnOffButtonPictureBox", "click");
                Until(b, "attendees peera:1", "attendees", s => s.Contains("peera=0"));
                a.Ask("click ChannelForm channelFormOnOffButtonPictureBox", "click");
                Until(b, "attendees peera:1", "attendees", s => s.Contains("peera=1"));
                a.Ask("click ChannelForm channelFormCloseChannelButtonPictureBox", "click");
                a.Ask("click MessageBoxForm OK", "click");
                Until(b, "attendees peera:1", "attendees", s => s.Contains("peerb") && !s.Contains("peera"));
                Assert.DoesNotContain("ChannelForm", a.Ask("forms", "forms"));
            });
        }

        [Fact]
        public void AttendeeVolumeRenameAndManikinSettingsThroughTheForms()
        {
            Run(true, (a, b) =>
            {
                Until(a, "get ChannelForm channelFormAttendeesListView", "get", s => s.Contains("peerb"));
                // The manikin's volume on its slider (right click), its new name (double click),
                // then the slider again under the new name shows the same volume.
                a.Ask("mouse ChannelForm channelFormAttendeesListView right peerb", "mouse");
                a.Ask("set VolumeSliderForm volumeTrackBar 40", "set");
                a.Ask("mouse ChannelForm channelFormAttendeesListView double peerb", "mouse");
                a.Ask("set ChangeAttendeeName changeAttendeeNameFormNewAttendeeNameTextBox bedside", "set");
                a.Ask("click ChangeAttendeeName changeAttendeeNameFormOKButton", "click");
                Until(a, "get ChannelForm channelFormAttendeesListView", "get", s => s.Contains("bedside"));
                a.Ask("mouse ChannelForm channelFormAttendeesListView right bedside", "mouse");
                Assert.Equal("get 40", a.Ask("get VolumeSliderForm volumeTrackBar", "get"));
                // The manikin's microphone volume and echo canceller, set at the manikin.
                a.Ask("click VoiceConferenceForm configurationsToolStripMenuItem2", "click");
                a.Ask("set ConfigurationForm ManikinMicVolumeTB 30000", "set");
                a.Ask("mouse ConfigurationForm ManikinMicVolumeTB up", "mouse");
                a.Ask("set ConfigurationForm ManikinEchoCancellerCheckBox true", "set");
                Until(b, "state", "state", s => s.Contains("mic=30000 "));
                Assert.NotNull(b.WaitFor("ec True", 5000));
            }, c => c.Replace("\"useEchoCancellation\" value=\"false\"", "\"useEchoCancellation\" value=\"true\""));
        }

        [Fact]
        public void ManikinMicSliderReleasedWhileMutedKeepsTheVolumeSent()
        {
            Run(true, (a, b) =>
            {
                Until(a, "get ChannelForm channelFormAttendeesListView", "get", s => s.Contains("peerb"));
                a.Ask("click VoiceConferenceForm configurationsToolStripMenuItem2", "click");
                a.Ask("set ConfigurationForm ManikinMicVolumeTB 20000", "set");
                a.Ask("mouse ConfigurationForm ManikinMicVolumeTB up", "mouse");
                Until(b, "state", "state", s => s.Contains("mic=20000 "));
                // Muted, then the slider moved and released: the volume sent stays on the slider.
                a.Ask("set ConfigurationForm ManikinMicMuteCheckBox true", "set");
                Until(b, "state", "state", s => s.Contains("micmuted=True"));
                a.Ask("set ConfigurationForm ManikinMicVolumeTB 30000", "set");
                a.Ask("mouse ConfigurationForm ManikinMicVolumeTB up", "mouse");
                Until(b, "state", "state", s => s.Contains("mic=30000 micmuted=False"));
                Assert.Equal("get 30000", a.Ask("get ConfigurationForm ManikinMicVolumeTB", "get"));
            });
        }

        [Fact]
        public void ManualConnectConfigurationAndDevicesThroughTheForms()
        {
            // No broadcast reaches the other instance: A finds B by the address typed in.
            Func<string, string> noBroadcast = c => c.Replace("udp://127.0.2.255:11006/", "udp://127.0.2.9:11006/");
            Run(false, (a, b) =>
            {
                Thread.Sleep(3000);
                Assert.Equal("clients ", b.Ask("clients", "clients"));
                a.Ask("click VoiceConferenceForm connectManuallyToolStripMenuItem", "click");
                a.Ask("set ManualConnectDialog addressesTextBox 127.0.2.2", "set");
                a.Ask("click ManualConnectDialog connectButton", "click");
                Until(b, "clients", "clients", s => s.Contains("peera=127.0.2.1"));
                a.Ask("click VoiceConferenceForm configurationsToolStripMenuItem2", "click");
                Assert.Contains("rate=16000", b.Ask("state", "state"));
                a.Ask("set ConfigurationForm NormalQualityButton true", "set");
                Until(b, "state", "state", s => s.Contains("rate=8000"));
                // The second output device, chosen and seen chosen when the form opens again.
                a.Ask("click VoiceConferenceForm selectDeviceToolStripMenuItem", "click");
                a.Ask("set DeviceConfigurationForm outputDeviceComboBox 1", "set");
                a.Ask("click DeviceConfigurationForm okButton", "click");
                a.Ask("click VoiceConferenceForm selectDeviceToolStripMenuItem", "click");
                Assert.Equal("get Headset", a.Ask("get DeviceConfigurationForm outputDeviceComboBox", "get"));
            }, noBroadcast, noBroadcast);
        }

        [Fact]
        public void StatisticsDebugHelpAboutAndExit()
        {
            Run(true, (a, b) =>
            {
                Until(b, "clients", "clients", s => s.Contains("peera"));
                Until(a, "get statisticsForm SecsToUpdate", "get", s => s != "get 0");
                a.Ask("click VoiceConferenceForm debugToolStripMenuItem", "click");
                a.Ask("click DebugForm debugFormTestButton", "click");
                Assert.Contains("Log4Net log file = ", a.Ask("get DebugForm debugFormTextBox", "get"));
                a.Ask("click VoiceConferenceForm helpToolStripMenuItem4", "click");
                a.Ask("click VoiceConferenceForm menuItemAboutLANVIVIACommunicationCentre", "click");
                string forms = a.Ask("forms", "forms");
                Assert.True(forms.Contains("SwfHelpDialog=") && forms.Contains("AboutDialog="), forms);
                a.Ask("click AboutDialog closeButton", "click");
                a.Ask("click VoiceConferenceForm exitToolStripMenuItem2", "click");
                // B is not asked after this: A's network namespace, and with it B's link, ends with A.
                Assert.True(a.WaitFor("exited", 20000) != null && a.Exited(20000), "not exited");
            }, c => c.Replace("\"showStatistics\" value=\"false\"", "\"showStatistics\" value=\"true\""));
        }

        /// <summary>
        /// Runs a job with A (the program, driven) and B (an engine instance, a manikin with its
        /// channel or an instructor), each config changed as given, once A's window is up.
        /// </summary>
        static void Run(bool manikin, Action<Peer, Peer> job, Func<string, string> configA = null, Func<string, string> configB = null)
        {
            string root = MonoRun.TempDir();
            Peer.WriteSpeechLikeWav(Path.Combine(root, "capture.wav"), 3);
            using (Peer a = new Peer(root, "A", 1, false, Path.Combine("030_MyVoiceConfTest", "MyVoiceConfTest"), true))
            using (Peer b = new Peer(root, "B", 2, manikin))
            {
                try
                {
                    // The programs start once linked: their configs can still change.
                    Edit(a, configA);
                    Edit(b, configB);
                    File.WriteAllText(Path.Combine(a.Dir, "devices.txt"), "Headset\n");
                    Peer.Link(a, b);
                    b.Ask(manikin ? "start peerb" : "start", "started", 60000);
                    a.Ask("forms", "forms", 60000);
                    job(a, b);
                }
                catch (Exception e)
                {
                    throw new XunitException(e.Message + "\nA:\n" + a.Output + "\nB:\n" + b.Output);
                }
                finally
                {
                    MyVoiceConfTestJobTests.StopProgram(a.Pid);
                    MyVoiceConfTestJobTests.StopProgram(b.Pid);
                }
            }
        }

        static void Edit(Peer p, Func<string, string> change)
        {
            string config = Path.Combine(p.Dir, "VoiceConfPeer.exe.config");
            if (change != null)
                File.WriteAllText(config, change(File.ReadAllText(config)));
        }

        /// <summary>Asks until the answer passes the check (20 s), else fails.</summary>
        static string Until(Peer p, string command, string answer, Func<string, bool> ok)
        {
            string line = null;
            for (DateTime end = DateTime.Now.AddSeconds(20); DateTime.Now < end; Thread.Sleep(500))
            {
                line = p.Ask(command, answer);
                if (ok(line))
                    return line;
            }
            throw new XunitException(p.Name + ": " + command + ": " + line);
        }
    }
}
