using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;
using FrontEnd.Tests.VoiceConf;
using Xunit;

namespace FrontEnd.Tests.MyVoiceConfTest
{
    /// <summary>
    /// The voice conference application (A, an instructor) started under Xvfb beside an engine
    /// instance (B, a manikin, tests/VoiceConfPeer), each in its own network namespace.
    /// </summary>
    public class MyVoiceConfTestJobTests
    {
        [Fact]
        public void StartFindsTheManikinAndOpensItsChannelWindow()
        {
            string root = MonoRun.TempDir();
            Peer.WriteSpeechLikeWav(Path.Combine(root, "capture.wav"), 3);
            using (Peer a = new Peer(root, "A", 1, false, Path.Combine("030_MyVoiceConfTest", "MyVoiceConfTest")))
            using (Peer b = new Peer(root, "B", 2, true))
            {
                try
                {
                    Peer.Link(a, b);
                    b.Ask("start peerb", "started", 60000);
                    string channels = null;
                    DateTime end = DateTime.Now.AddSeconds(40);
                    do
                    {
                        Thread.Sleep(1000);
                        channels = b.Ask("channels", "channels");
                    } while (!channels.Contains("peera") && DateTime.Now < end);
                    Assert.True(channels.Contains("peera"), channels + "\nA:\n" + a.Output + "\nB:\n" + b.Output);
                }
                finally
                {
                    StopProgram(a.Pid);
                    StopProgram(b.Pid);
                }
            }
        }

        [Fact]
        public void NewChannelWithAnAttendeeAddedThroughTheFormReachesTheOtherInstructor()
        {
            string root = MonoRun.TempDir();
            Peer.WriteSpeechLikeWav(Path.Combine(root, "capture.wav"), 3);
            using (Peer a = new Peer(root, "A", 1, false, Path.Combine("030_MyVoiceConfTest", "MyVoiceConfTest")))
            using (Peer b = new Peer(root, "B", 2, false))
            {
                try
                {
                    Peer.Link(a, b);
                    b.Ask("start", "started", 60000);
                    Thread.Sleep(8000);
                    // Screen positions of the main window's layout (at 22,22): the new channel
                    // button, then the channel's Add button, the first attendee and the Add
                    // Attendees form's Add button.
                    Click(a, "88 72");
                    Click(a, "293 183");
                    Click(a, "77 101");
                    Click(a, "383 310");
                    string channels = null;
                    DateTime end = DateTime.Now.AddSeconds(20);
                    do
                    {
                        Thread.Sleep(1000);
                        channels = b.Ask("channels", "channels");
                    } while (!channels.Contains("peera:1:peera+peerb") && DateTime.Now < end);
                    Assert.True(channels.Contains("peera:1:peera+peerb"), channels + "\nA:\n" + a.Output + "\nB:\n" + b.Output);
                }
                finally
                {
                    StopProgram(a.Pid);
                    StopProgram(b.Pid);
                }
            }
        }

        /// <summary>A mouse click at a screen position on the Xvfb of the program in p.Dir.</summary>
        static void Click(Peer p, string position)
        {
            string sh = "for x in $(pgrep -x Xvfb); do if [ \"$(readlink /proc/$x/cwd)\" = \"" + p.Dir + "\" ]; then " +
                "set -- $(xargs -0 < /proc/$x/cmdline); XAUTHORITY=${9} DISPLAY=$2 xdotool mousemove " + position + " click 1; fi; done";
            string script = Path.Combine(p.Dir, "click.sh");
            File.WriteAllText(script, sh);
            using (Process click = Process.Start(new ProcessStartInfo("bash", script) { UseShellExecute = false }))
                click.WaitForExit();
            Thread.Sleep(1500);
        }

        /// <summary>Ends the mono processes started under pid (the program reads no stdin; the
        /// peer's engine may not stop when its stdin closes), so that their Xvfb ends too.</summary>
        internal static void StopProgram(int pid)
        {
            var psi = new ProcessStartInfo("ps", "-e -o pid=,ppid=,comm=") { UseShellExecute = false, RedirectStandardOutput = true };
            List<string[]> rows = new List<string[]>();
            using (Process ps = Process.Start(psi))
            {
                foreach (string line in ps.StandardOutput.ReadToEnd().Split('\n'))
                {
                    string[] row = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                    if (row.Length == 3) rows.Add(row);
                }
                ps.WaitForExit();
            }
            List<string> tree = new List<string> { pid.ToString() };
            for (int i = 0; i < tree.Count; i++)
                foreach (string[] row in rows)
                    if (row[1] == tree[i] && !tree.Contains(row[0])) tree.Add(row[0]);
            foreach (string[] row in rows)
                if (tree.Contains(row[0]) && row[2] == "mono")
                    Process.GetProcessById(int.Parse(row[0])).Kill();
        }
    }
}
