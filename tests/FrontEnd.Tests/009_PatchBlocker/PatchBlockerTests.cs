using System;
using System.Collections.Generic;
using System.IO;
using Xunit;

namespace FrontEnd.Tests.PatchBlocker
{
    /// <summary>Runs PatchBlocker.exe under mono with its registry in a temp folder.</summary>
    public class PatchBlockerTests : IDisposable
    {
        private readonly string registry = Path.Combine(Path.GetTempPath(), "pb-" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            if (Directory.Exists(registry)) Directory.Delete(registry, true);
        }

        private int Run(string args, out string output)
        {
            var result = MonoRun.Exe("PatchBlocker.exe", args, new Dictionary<string, string> { { "MONO_REGISTRY_PATH", registry } });
            output = result.Output;
            return result.ExitCode;
        }

        [Fact]
        public void BlocksAndUnblocksPatches()
        {
            Assert.Equal(0, Run("product=SimDesigner patch=VCA", out string output));
            Assert.Contains("Patch is not blocked", output);

            Assert.Equal(0, Run("product=SimDesigner patch=ELO_1_1 blocks=VCA,MU", out output));
            Assert.Equal(1, Run("product=SimDesigner patch=VCA", out output));
            Assert.Contains("Patch is BLOCKED", output);
            Assert.Equal(0, Run("product=XpSim_2007 patch=VCA", out output));

            Assert.Equal(0, Run("product=SimDesigner patch=ELO_1_1 unblocks=VCA", out output));
            Assert.Equal(0, Run("product=SimDesigner patch=VCA", out output));
            Assert.Equal(1, Run("product=SimDesigner patch=MU", out output));
        }

        [Fact]
        public void AddsAndRemovesInstalledPatch()
        {
            string values = Path.Combine(registry, "LocalMachine", "software", "zalrevel medical", "simdesigner", "patches", "values.xml");

            Assert.Equal(0, Run("product=SimDesigner patch=ELO_1_1 add", out string output));
            Assert.Contains("name=\"ELO_1_1\"", File.ReadAllText(values));

            Assert.Equal(0, Run("product=SimDesigner patch=ELO_1_1 remove", out output));
            Assert.DoesNotContain("ELO_1_1", File.ReadAllText(values));
        }

        [Theory]
        [InlineData("patch=VCA", "! You must enter an product name")]
        [InlineData("product=SimDesigner", "! You must enter an patch name")]
        [InlineData("product=SimDesigner patch=ELO_1_1 blocks=VCA unblocks=MU", "Usage: PatchBlocker")]
        [InlineData("product=Nothing patch=VCA", "! Unknown product Nothing")]
        [InlineData("product=SimDesigner patch=ELO_1_1 blocks=VCA,Nothing", "! Unknown patch Nothing")]
        public void RefusesMissingOrUnknownArguments(string args, string message)
        {
            Assert.Equal(1, Run(args, out string output));
            Assert.Contains(message, output);
        }
    }
}
