using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;

namespace FrontEnd.Tests.VoiceConf
{
    /// <summary>
    /// One engine instance (tests/VoiceConfPeer under mono and its own Xvfb) in a network namespace
    /// of its own, with a veth end named v{name} on 127.0.2.{host}/24. Commands go to its stdin;
    /// its answers are collected line by line.
    /// </summary>
    public sealed class Peer : IDisposable
    {
        readonly Process process;
        readonly List<string> lines = new List<string>();
        public readonly string Dir;
        public readonly string Name;
        public readonly string Ip;
        public int Pid { get { return process.Id; } }

        /// <param name="program">Another program over the engine (a folder of the repository, its
        /// exe named after it), run the same way with its own config; null for VoiceConfPeer.</param>
        /// <param name="driven">The program runs inside VoiceConfPeer, which works its forms (see there).</param>
        public Peer(string root, string name, int host, bool manikin, string program = null, bool driven = false)
        {
            Name = name;
            Ip = "127.0.2." + host;
            Dir = Path.Combine(root, name);
            string exe = program == null ? "VoiceConfPeer" : Path.GetFileName(program);
            string peerBin = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "..",
                program == null ? "VoiceConfPeer" : Path.Combine("..", Path.GetDirectoryName(program)), "bin", "Debug", "net48"));
            string driverBin = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "..", "VoiceConfPeer", "bin", "Debug", "net48"));
            if (driven)
                CopyDir(driverBin, Dir);
            CopyDir(peerBin, Dir);
            string config = File.ReadAllText(Path.Combine(Dir, program == null ? "VoiceConf.dll.config" : exe + ".exe.config"))
                .Replace("value=\"127.0.1.1\"", "value=\"" + Ip + "\"")
                .Replace("udp://127.0.1.255:11006/", "udp://127.0.2.255:11006/")
                .Replace("<appSettings>", "<appSettings>\n    <add key=\"localAddress\" value=\"peer" + name.ToLower() + "\" />")
                .Replace("value=\"capture.wav\"", "value=\"" + Path.Combine(root, "capture.wav") + "\"");
            File.WriteAllText(Path.Combine(Dir, exe + ".exe.config"), config);
            if (driven)
                File.WriteAllText(Path.Combine(Dir, "VoiceConfPeer.exe.config"), config);
            string reg = Path.Combine(Dir, "registry");
            if (manikin)
            {
                string key = Path.Combine(reg, "LocalMachine", "software", "zalrevel medical", "simman3g");
                Directory.CreateDirectory(key);
                File.WriteAllText(Path.Combine(key, "values.xml"), "<values>\n<value name=\"RunningOnSOM\"\ntype=\"int\">1</value>\n</values>\n");
            }
            string v = "v" + name;
            string net = $"until ip link show {v} >/dev/null 2>&1; do sleep 0.1; done; mount -t sysfs sysfs /sys; ip link set lo up; " +
                $"ip link set {v} up; for i in $(seq 100); do grep -q up /sys/class/net/{v}/operstate && break; sleep 0.1; done; echo link $(cat /sys/class/net/{v}/operstate) >&2; " +
                "ip route del local 127.0.0.0/8 dev lo table local; " +
                $"ip addr add {Ip}/24 brd 127.0.2.255 dev {v}; ip link set {v} up; ip route add 224.0.0.0/4 dev {v}; ip route add 255.255.255.255/32 dev {v}; " +
                $"sysctl -q -w net.ipv4.conf.all.route_localnet=1 net.ipv4.conf.{v}.route_localnet=1; " +
                $"exec env -u MONO_IOMAP HOME='{Dir}' MONO_REGISTRY_PATH='{reg}' xvfb-run -a -n {200 + 10 * host} -s '-screen 0 1024x768x24' mono " + (driven ? "VoiceConfPeer.exe " : "") + exe + ".exe";
            var psi = new ProcessStartInfo("unshare", "-n -m bash -c \"" + net + "\"")
            {
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
                WorkingDirectory = Dir,
            };
            process = Process.Start(psi);
            process.OutputDataReceived += (s, e) => { if (e.Data != null) lock (lines) { lines.Add(e.Data); Monitor.PulseAll(lines); } };
            process.ErrorDataReceived += (s, e) => { if (e.Data != null) lock (lines) { lines.Add(e.Data); } };
            process.BeginOutputReadLine();
            process.BeginErrorReadLine();
        }

        static void CopyDir(string from, string to)
        {
            Directory.CreateDirectory(to);
            foreach (string f in Directory.GetFiles(from))
                File.Copy(f, Path.Combine(to, Path.GetFileName(f)), true);
        }

        /// <summary>Joins two peers by a veth pair (vA in a's namespace, vB in b's).</summary>
        public static void Link(Peer a, Peer b)
        {
            // unshare makes the namespace a moment after it starts: wait for it.
            foreach (Peer p in new[] { a, b })
            {
                for (int i = 0; i < 100 && NetNamespace(p.Pid) == NetNamespace(Process.GetCurrentProcess().Id); i++)
                    Thread.Sleep(50);
            }
            foreach (string command in new[] {
                $"ip link add v{a.Name} netns {a.Pid} type veth peer name v{b.Name} netns {b.Pid}",
                $"nsenter -t {a.Pid} -n ip link set v{a.Name} up",
                $"nsenter -t {b.Pid} -n ip link set v{b.Name} up" })
            {
                using (var p = Process.Start(new ProcessStartInfo("bash", "-c \"" + command + "\"") { UseShellExecute = false }))
                    p.WaitForExit();
            }
        }

        static string NetNamespace(int pid)
        {
            using (var p = Process.Start(new ProcessStartInfo("readlink", $"/proc/{pid}/ns/net") { UseShellExecute = false, RedirectStandardOutput = true }))
            {
                string ns = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                return ns;
            }
        }

        public string Output
        {
            get { lock (lines) return string.Join("\n", lines); }
        }

        /// <summary>Sends a command and returns the first new line starting with answer.</summary>
        public string Ask(string command, string answer, int timeoutMs = 10000)
        {
            int from;
            lock (lines) from = lines.Count;
            process.StandardInput.WriteLine(command);
            process.StandardInput.Flush();
            string line = WaitFor(answer, timeoutMs, from);
            if (line == null)
                throw new TimeoutException(Name + ": no answer to " + command + "\n" + Output);
            return line;
        }

        /// <summary>The first line from index 'from' on that starts with prefix, or null after the timeout.</summary>
        public string WaitFor(string prefix, int timeoutMs, int from = 0)
        {
            DateTime end = DateTime.Now.AddMilliseconds(timeoutMs);
            lock (lines)
            {
                while (true)
                {
                    for (int i = from; i < lines.Count; i++)
                        if (lines[i].StartsWith(prefix)) return lines[i];
                    int left = (int)(end - DateTime.Now).TotalMilliseconds;
                    if (left <= 0) return null;
                    Monitor.Wait(lines, left);
                }
            }
        }

        /// <summary>Like WaitFor, but a missing line fails with the peer's output.</summary>
        public string Expect(string prefix, int from, int timeoutMs = 5000)
        {
            string line = WaitFor(prefix, timeoutMs, from);
            if (line == null)
                throw new Xunit.Sdk.XunitException(Name + ": no line " + prefix + "\n" + Output);
            return line;
        }

        public int LineCount
        {
            get { lock (lines) return lines.Count; }
        }

        /// <summary>A number from an answer such as "stats received=12 played=10".</summary>
        public static long Value(string answer, string name)
        {
            foreach (string part in answer.Split(' '))
                if (part.StartsWith(name + "="))
                    return long.Parse(part.Substring(name.Length + 1).Split('.')[0]);
            throw new ArgumentException(name + " not in " + answer);
        }

        public bool Exited(int timeoutMs)
        {
            return process.WaitForExit(timeoutMs);
        }

        public int ExitCode { get { return process.ExitCode; } }

        public void Dispose()
        {
            try
            {
                process.StandardInput.Close();
                if (!process.WaitForExit(15000))
                    process.Kill();
            }
            catch (InvalidOperationException)
            {
            }
        }

        /// <summary>Writes a 16 kHz mono 16-bit WAV: a tone whose loudness rises and falls like speech.</summary>
        public static void WriteSpeechLikeWav(string path, int seconds)
        {
            const int rate = 16000;
            using (var w = new BinaryWriter(File.Create(path)))
            {
                int n = rate * seconds;
                w.Write(System.Text.Encoding.ASCII.GetBytes("RIFF"));
                w.Write(36 + n * 2);
                w.Write(System.Text.Encoding.ASCII.GetBytes("WAVEfmt "));
                w.Write(16); w.Write((short)1); w.Write((short)1); w.Write(rate); w.Write(rate * 2); w.Write((short)2); w.Write((short)16);
                w.Write(System.Text.Encoding.ASCII.GetBytes("data"));
                w.Write(n * 2);
                for (int i = 0; i < n; i++)
                {
                    double t = (double)i / rate;
                    double envelope = 0.5 + 0.5 * Math.Sin(2 * Math.PI * 3 * t);
                    w.Write((short)(12000 * envelope * (Math.Sin(2 * Math.PI * 220 * t) + 0.5 * Math.Sin(2 * Math.PI * 660 * t)) / 1.5));
                }
            }
        }
    }

    /// <summary>
    /// Two linked instances: A an instructor, B a manikin (seeded registry) with its own channel,
    /// as the conference program makes it. The constructor waits until each lists the other.
    /// </summary>
    public sealed class VoiceConfPair : IDisposable
    {
        public readonly Peer A, B;
        public readonly string Root;
        public readonly string ClientsA, ClientsB;

        public VoiceConfPair()
        {
            Root = MonoRun.TempDir();
            Peer.WriteSpeechLikeWav(Path.Combine(Root, "capture.wav"), 3);
            A = new Peer(Root, "A", 1, false);
            B = new Peer(Root, "B", 2, true);
            Peer.Link(A, B);
            A.Ask("start", "started", 60000);
            B.Ask("start peerb", "started", 60000);
            DateTime end = DateTime.Now.AddSeconds(40);
            do
            {
                Thread.Sleep(1000);
                ClientsA = A.Ask("clients", "clients");
                ClientsB = B.Ask("clients", "clients");
            } while ((ClientsA == "clients " || ClientsB == "clients ") && DateTime.Now < end);
        }

        public void Dispose()
        {
            A.Dispose();
            B.Dispose();
        }
    }
}
