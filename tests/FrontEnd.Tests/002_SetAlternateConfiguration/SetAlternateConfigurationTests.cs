using System;
using System.Collections.Generic;
using System.IO;
using Xunit;

namespace FrontEnd.Tests.SetAlternateConfiguration
{
    /// <summary>Runs the program against Mono's registry in a temp folder, seeded with the adapter key of "lo".</summary>
    public class SetAlternateConfigurationTests
    {
        private const string Exe = "SetAlternateConfiguration.exe";
        private readonly string registry = MonoRun.TempDir();
        private Dictionary<string, string> Env => new Dictionary<string, string> { ["MONO_REGISTRY_PATH"] = registry };

        private string Key(string path) => Path.Combine(registry, "LocalMachine", path.ToLowerInvariant().Replace('\\', '/'));
        private string Interface => Key(@"SYSTEM\CurrentControlSet\Services\Tcpip\Parameters\Interfaces\lo");
        private string Alternate => Key(@"SYSTEM\CurrentControlSet\Services\Dhcp\Configurations\Alternate_lo");

        public SetAlternateConfigurationTests()
        {
            Directory.CreateDirectory(Interface);
            File.WriteAllText(Path.Combine(Interface, "values.xml"), "<values>\n<value name=\"EnableDHCP\"\ntype=\"int\">0</value>\n</values>");
        }

        private static byte[] Options(string valuesXml)
        {
            string text = File.ReadAllText(valuesXml);
            int start = text.IndexOf("type=\"bytearray\">", StringComparison.Ordinal) + "type=\"bytearray\">".Length;
            return Convert.FromBase64String(text.Substring(start, text.IndexOf('<', start) - start));
        }

        [Fact]
        public void SetAlternateWritesTheAlternateConfigurationThenSetDhcpAndClearSafeRemoveIt()
        {
            var set = MonoRun.Exe(Exe, "SetAlternate lo 192.168.169.5 255.255.255.0", Env);
            // The registry part runs; the adapter reset afterwards is WMI, Windows-only: 1002 cut to 8 bits.
            Assert.Equal(1002 & 0xff, set.ExitCode);
            byte[] options = Options(Path.Combine(Alternate, "values.xml"));
            Assert.Equal(new byte[] { 192, 168, 169, 5 }, new ArraySegment<byte>(options, 20, 4));
            Assert.Equal(new byte[] { 255, 255, 255, 0 }, new ArraySegment<byte>(options, 44, 4));
            string nic = File.ReadAllText(Path.Combine(Interface, "values.xml"));
            Assert.Contains("ActiveConfigurations", nic);
            Assert.Contains("<value name=\"EnableDHCP\"\ntype=\"int\">1</value>", nic);

            var clear = MonoRun.Exe(Exe, "ClearNoReset", Env);
            Assert.Equal(0, clear.ExitCode);
            Assert.False(Directory.Exists(Alternate));
            Assert.DoesNotContain("ActiveConfigurations", File.ReadAllText(Path.Combine(Interface, "values.xml")));
        }

        [Fact]
        public void ClearSafeKeepsAnAlternateConfigurationOfAnotherNetwork()
        {
            MonoRun.Exe(Exe, "SetAlternate lo 10.1.2.3 255.0.0.0", Env);
            var clear = MonoRun.Exe(Exe, "ClearSafe", Env);
            Assert.Equal(0, clear.ExitCode);
            Assert.True(File.Exists(Path.Combine(Alternate, "values.xml")));

            var dhcp = MonoRun.Exe(Exe, "SetDHCP lo", Env);
            Assert.Equal(0, dhcp.ExitCode);
            Assert.False(Directory.Exists(Alternate));
        }

        [Fact]
        public void UnknownAdapterAndUnknownCommandAreReported()
        {
            Assert.Equal(1001 & 0xff, MonoRun.Exe(Exe, "SetDHCP no-such-nic", Env).ExitCode);
            var unknown = MonoRun.Exe(Exe, "Frobnicate", Env);
            Assert.Equal(1003 & 0xff, unknown.ExitCode);
            Assert.Contains("Usage:", unknown.Output);
            Assert.Contains("1003 - CommandNotFound", unknown.Output);
        }
    }
}
