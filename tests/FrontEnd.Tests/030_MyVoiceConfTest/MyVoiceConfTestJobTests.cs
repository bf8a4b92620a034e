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
