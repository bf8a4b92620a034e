using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Xml;
using ICSharpCode.SharpZipLib.Zip;
using Lannoro;
using Lannoro.Client;
using Lannoro.Scenario;
using Xunit;

namespace FrontEnd.Tests.LannoroClient
{
    // The device files of "SimSW" (made as the installer does), the store stand-in, the log callback.
    public class LannoroFixture : IDisposable
    {
        public readonly List<string> Log = new List<string>();
        public readonly string FilesFolder = Path.Combine(Path.GetTempPath(), "lannoro-files-" + Guid.NewGuid().ToString("N"));
        public readonly List<string> Made = new List<string>();
        private global::StoreServer.StoreServer server;

        public static string CommonData { get { return Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData); } }
        public static string Sid { get { return Path.Combine(CommonData, "Zalrevel Medical", "SimSW", "SimSW.sid"); } }
        public static string Dis { get { return Path.Combine(CommonData, "Install Tech", "WSmiS", "WSmiS.dis"); } }

        public LannoroFixture()
        {
            LannoroManager.RegisterLogWriteCallback(s => { lock (Log) Log.Add(s); });
            Made.Add(Sid);
            Made.Add(Dis);
            Assert.True(new Lannoro.Client.Licensing("SimSW").repairHardwareId());
            LannoroManager.InitDeviceId("SimSW", 1.0);
            Made.Add(Config.Get("SimSW").WhitelistFilename());
            Made.Add(Config.Get("SimSW").LannoroHiddenFile());
            Directory.CreateDirectory(FilesFolder);
            server = new global::StoreServer.StoreServer(Config.WhiteListUrl, Config.AckUrl, "http://127.0.0.1:8731/files/", FilesFolder);
            server.Start();
        }

        public void Dispose()
        {
            server.Stop();
            Directory.Delete(FilesFolder, true);
            foreach (string f in Made)
                File.Delete(f);
        }
    }

    public class LannoroClientTests : IClassFixture<LannoroFixture>, IDisposable
    {
        private LannoroFixture fx;
        private string folder = Path.Combine(Path.GetTempPath(), "lannoro-" + Guid.NewGuid().ToString("N"));

        public LannoroClientTests(LannoroFixture fx)
        {
            this.fx = fx;
            Directory.CreateDirectory(folder);
        }

        public void Dispose()
        {
            Directory.Delete(folder, true);
        }

        private static string Whitelist { get { return Config.Get("SimSW").WhitelistFilename(); } }

        // A store bundle made through the client's own writer, with the tests' own password and key.
        private static string MakeBundle(string file, Guid guid, bool practice, string script)
        {
            ZipOutputStream zip;
            Assert.Equal(Result.Ok, LannoroManager.SaveScenarioDirect(new ScenarioHeader { guid = guid, practice = practice }, script, file, out zip));
            zip.PutNextEntry(new ZipEntry("ScenarioInfo.xml"));
            byte[] info = Encoding.UTF8.GetBytes("<AA:ScenarioInfo><AA:TargetedManikin>SimSW</AA:TargetedManikin></AA:ScenarioInfo>");
            zip.Write(info, 0, info.Length);
            zip.Close();
            return file;
        }

        // A whitelist as the store sends it, encrypted with the tests' key.
        private static void WriteWhitelist(string file, string device, params string[] scenarios)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            using (FileStream fs = File.Create(file))
            using (Crypt crypt = new Crypt(fs, Crypt.Direction.Encrypt))
            {
                byte[] xml = Encoding.UTF8.GetBytes("<whitelist device=\"" + device + "\" timestamp=\"" +
                    DateTime.UtcNow.ToString("o") + "\">" + String.Concat(scenarios) + "</whitelist>");
                crypt.Write(xml, 0, xml.Length);
                crypt.FlushFinal();
            }
        }

        private static string Entry(Guid guid, string file, DateTime? expires = null, string zipName = "")
        {
            return "<scenario guid=\"" + guid + "\" revision=\"1\" scenarioFilename=\"" + file + "\" scenarioZipname=\"" + zipName + "\"" +
                (expires.HasValue ? " expires=\"" + expires.Value.ToString("o") + "\"" : "") + " />";
        }

        [Fact]
        public void DeviceIdIsMadeFromTheHardwareKeptEncryptedAndAMajorChangeIsDetected()
        {
            string id = LannoroManager.DeviceId();
            Assert.StartsWith("SimSW-1.0-", id);
            LannoroManager.InitDeviceId("SimSW", 1.0);
            Assert.Equal(id, LannoroManager.DeviceId());

            byte[] backup = File.ReadAllBytes(LannoroFixture.Dis);
            Assert.DoesNotContain("license", Encoding.UTF8.GetString(backup));
            string xml;
            using (Crypt crypt = new Crypt(new MemoryStream(backup), Crypt.Direction.Decrypt))
            {
                xml = new StreamReader(crypt).ReadToEnd();
                Assert.True(crypt.FlushFinal());
            }
            Assert.Contains(id.Split('-')[2], xml.Replace("-", ""));

            // Another machine uuid: a major hardware change, no device id.
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(xml);
            XmlElement uuid = (XmlElement)doc.SelectSingleNode("//profile[@type='Uuid']/value");
            uuid.InnerText = "another-machine";
            try
            {
                using (FileStream fs = File.Create(LannoroFixture.Dis))
                using (Crypt crypt = new Crypt(fs, Crypt.Direction.Encrypt))
                {
                    doc.Save(crypt);
                    crypt.FlushFinal();
                }
                Assert.False(LannoroManager.HasDeviceId("SimSW"));
            }
            finally
            {
                File.WriteAllBytes(LannoroFixture.Dis, backup);
            }
            Assert.True(LannoroManager.HasDeviceId("SimSW"));
        }

        [Fact]
        public void SyncIsRefusedByTheStoreAsUnknownDeviceAndNoScenarioBecomesUsable()
        {
            File.Delete(Whitelist);
            string bundle = MakeBundle(Path.Combine(folder, "Course.scx"), Guid.NewGuid(), false, "script");

            LannoroManager.SyncStart(list => SyncAnswer.Yes);
            Result result = Result.SyncInProgress;
            int progress;
            string file;
            List<string> failed;
            for (int i = 0; i < 300 && result == Result.SyncInProgress; ++i)
            {
                Thread.Sleep(100);
                result = LannoroManager.SyncTick(out progress, out file, out failed);
            }

            Assert.Equal(Result.UnknownDevice, result);
            lock (fx.Log)
                Assert.Contains(fx.Log, s => s.Contains("(400) unknown device"));
            Assert.False(File.Exists(Whitelist));
            Assert.Equal("", LannoroManager.GetLastSynced());
            Assert.Empty(LannoroManager.GetScenarios());
            Assert.Equal(Result.WhiteListNotFound, LannoroManager.CheckLicense(bundle));
        }

        [Fact]
        public void ScenarioOutsideTheWhitelistOrExpiredIsRefusedAndPracticeIsAllowed()
        {
            File.Delete(Whitelist);
            Guid course = Guid.NewGuid();
            string bundle = MakeBundle(Path.Combine(folder, "Course.scx"), course, false, "course script");
            string practice = MakeBundle(Path.Combine(folder, "Practice.scx"), Guid.NewGuid(), true, "practice script");
            string folderOut = "";

            Assert.Equal(Result.Ok, LannoroManager.CheckLicense(practice));
            Assert.Equal(Result.WhiteListNotFound, LannoroManager.CheckLicense(bundle));

            WriteWhitelist(Whitelist, LannoroManager.DeviceId(), Entry(Guid.NewGuid(), "Other.scx"));
            Assert.Equal(Result.NoLicense, LannoroManager.CheckLicense(bundle));
            Assert.Equal(Result.NoLicense, LannoroManager.UnzipScenario(bundle, ref folderOut));

            WriteWhitelist(Whitelist, LannoroManager.DeviceId(), Entry(course, "Course.scx", DateTime.UtcNow.AddDays(-1)));
            Assert.Equal(Result.ExpiredError, LannoroManager.CheckLicense(bundle));
            object cookie;
            string script;
            ZipFile zip;
            Assert.Equal(Result.ExpiredError, LannoroManager.LoadScenarioDirect(bundle, false, out cookie, out script, out zip));

            WriteWhitelist(Whitelist, LannoroManager.DeviceId(), Entry(course, "Course.scx", DateTime.UtcNow.AddDays(30)));
            Assert.Equal(Result.Ok, LannoroManager.CheckLicense(bundle));
            Assert.Equal(Result.Ok, LannoroManager.LoadScenarioDirect(bundle, false, out cookie, out script, out zip));
            zip.Close();
            Assert.Equal("course script", script);
        }

        [Fact]
        public void WhitelistOfAnotherDeviceOrAlteredIsRefused()
        {
            Guid course = Guid.NewGuid();
            string bundle = MakeBundle(Path.Combine(folder, "Course.scx"), course, false, "script");
            string other = "SimSW-1.0-" + Guid.NewGuid().ToString("N");

            WriteWhitelist(Whitelist, other, Entry(course, "Course.scx"));
            Assert.Equal(Result.DeviceIDError, LannoroManager.CheckLicense(bundle));

            WriteWhitelist(Whitelist, LannoroManager.DeviceId(), Entry(course, "Course.scx"));
            byte[] bytes = File.ReadAllBytes(Whitelist);
            bytes[bytes.Length / 2] ^= 1;
            File.WriteAllBytes(Whitelist, bytes);
            Assert.Equal(Result.CorruptedData, LannoroManager.CheckLicense(bundle));
        }

        [Fact]
        public void DownloadQueueFetchesFilesFromTheStoreWithProgress()
        {
            byte[] one = new byte[200000];
            new Random(1).NextBytes(one);
            File.WriteAllBytes(Path.Combine(fx.FilesFolder, "one.scx"), one);
            File.WriteAllText(Path.Combine(fx.FilesFolder, "two.txt"), "material");
            string[] names = { "one.scx", "two.txt", "missing.scx" };
            var tasks = names.Select(n => new FileDownloaderQueue.DownloadTaskQueue
            {
                task = new FileDownloader.DownloadTask { url = "http://127.0.0.1:8731/files/" + n },
                taskName = n,
                fileName = Path.Combine(folder, n)
            }).ToList();

            FileDownloaderQueue queue = new FileDownloaderQueue(tasks);
            int index = 0;
            string current;
            List<int> progress = new List<int>();
            for (int i = 0; i < 300 && !queue.GetProgress(out index, out current); ++i)
            {
                progress.Add(index);
                Thread.Sleep(20);
            }

            Assert.Equal(3, index);
            Assert.True(progress.SequenceEqual(progress.OrderBy(p => p)));
            var results = queue.GetResults();
            Assert.Equal(new[] { FileDownloader.Result.Succeeded, FileDownloader.Result.Succeeded, FileDownloader.Result.Exception },
                results.Select(r => r.result).ToArray());
            Assert.Equal(System.Net.HttpStatusCode.NotFound, results[2].statusCode);
            Assert.Equal(one, File.ReadAllBytes(Path.Combine(folder, "one.scx")));
            Assert.Equal("material", File.ReadAllText(Path.Combine(folder, "two.txt")));
            Assert.False(File.Exists(Path.Combine(folder, "missing.scx")));
        }

        [Fact]
        public void ImportedBundleLandsInTheLibraryFolderAndIsLicensedAndListedWithItsPracticeFlag()
        {
            Guid guid = Guid.NewGuid();
            Guid practice = Guid.NewGuid();
            string content = Path.Combine(folder, "bundle");
            Directory.CreateDirectory(content);
            MakeBundle(Path.Combine(content, "a.scx"), guid, false, "imported script");
            MakeBundle(Path.Combine(content, "b.scx"), practice, true, "practice script");
            WriteWhitelist(Path.Combine(content, "whitelist.xml.cy8"), LannoroManager.DeviceId(), Entry(guid, "Imported.scx", null, "a.scx"),
                Entry(practice, "Practice.scx", null, "b.scx"));
            string bundle = Path.Combine(folder, "bundle.zip");
            new FastZip { Password = Lannoro.Util.GetZipPassword() }.CreateZip(bundle, content, false, "");

            string imported = Path.Combine(LannoroManager.ScenarioFolder, "Imported." + guid + ".scx");
            fx.Made.Add(imported);
            fx.Made.Add(Path.Combine(LannoroManager.ScenarioFolder, "Practice." + practice + ".scx"));
            Assert.Equal(Result.Ok, LannoroManager.ImportScenarios(bundle));

            Assert.True(File.Exists(imported));
            List<ScenarioInfo> library = LannoroManager.GetScenarios();
            Assert.Contains(library, s => s.name == "Imported" && s.guid == guid.ToString() && !s.practice);
            Assert.Contains(library, s => s.name == "Practice" && s.guid == practice.ToString() && s.practice);
            Assert.Equal(Result.Ok, LannoroManager.CheckLicense(imported));
        }

        [Fact]
        public void LogReachesTheRegisteredCallback()
        {
            Assert.Equal(Result.CorruptedData, LannoroManager.LoadScenario(folder, out byte[] script));
            lock (fx.Log)
                Assert.Contains(fx.Log, s => s.Contains("Corrupted file") && s.Contains(folder));
        }
    }
}
