using System.IO;
using System.IO.Packaging;
using System.Linq;
using Xunit;

namespace FrontEnd.Tests.Zipper
{
    public class ZipperTests
    {
        [Fact]
        public void PacksEveryFileOfTheTreeIntoAPackage()
        {
            string dir = MonoRun.TempDir();
            string src = Path.Combine(dir, "src");
            Directory.CreateDirectory(Path.Combine(src, "sub"));
            File.WriteAllText(Path.Combine(src, "a.txt"), "alpha");
            File.WriteAllText(Path.Combine(src, "sub", "b.xml"), "<b/>");
            string zip = Path.Combine(dir, "out.zip");

            var run = MonoRun.Exe("Zipper.exe", $"\"{src}\" \"{zip}\"");

            Assert.Equal(0, run.ExitCode);
            using (var package = Package.Open(zip, FileMode.Open, FileAccess.Read))
            {
                var parts = package.GetParts().ToDictionary(p => p.Uri.OriginalString, p => new StreamReader(p.GetStream()).ReadToEnd());
                Assert.Equal(new[] { "/a.txt", "/sub/b.xml" }, parts.Keys.OrderBy(k => k));
                Assert.Equal("alpha", parts["/a.txt"]);
                Assert.Equal("<b/>", parts["/sub/b.xml"]);
                Assert.All(package.GetParts(), p => Assert.Equal("text/xml", p.ContentType));
            }
        }

        [Fact]
        public void WrongArgumentCountPrintsUsage()
        {
            var run = MonoRun.Exe("Zipper.exe", "onlyone");
            Assert.Equal(0, run.ExitCode);
            Assert.Contains("Usage: Zipper PathToFolderToZip PathToZipFileToCreate", run.Output);
        }
    }
}
