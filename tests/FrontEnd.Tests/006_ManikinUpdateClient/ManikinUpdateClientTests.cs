using System;
using System.Globalization;
using System.IO;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Baseboard;
using ICSharpCode.SharpZipLib.Zip;
using FrontEnd.Tests.UpdateService;
using ManikinUpdateClient;
using Xunit;

namespace FrontEnd.Tests.ManikinUpdateClient
{
    /// <summary>
    /// The update client's screens under Xvfb against the update service (028) and the baseboard
    /// stand-in, with the client's own ManikinUpdateClient.exe.config.
    /// </summary>
    [Collection("UpdateService")]
    public class ManikinUpdateClientTests
    {
        private static string ClientConfig
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ManikinUpdateClient.exe.config"); }
        }

        private static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        /// <summary>
        /// Runs the form's message loop on an STA thread and calls check on that thread until it
        /// returns non-null (or the time is up); then closes the form.
        /// </summary>
        private static object RunForm(Func<Form> create, Func<Form, object> check, int timeoutMs)
        {
            object result = null;
            Exception error = null;
            Thread ui = new Thread(() =>
            {
                try
                {
                    Form form = create();
                    DateTime end = DateTime.Now.AddMilliseconds(timeoutMs);
                    System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 200 };
                    timer.Tick += (s, e) =>
                    {
                        result = check(form);
                        if (result != null || DateTime.Now > end)
                        {
                            timer.Stop();
                            form.Close();
                        }
                    };
                    timer.Start();
                    Application.Run(form);
                }
                catch (Exception e)
                {
                    error = e;
                }
            });
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
            ui.Join();
            if (error != null)
                throw error;
            return result;
        }

        [Fact]
        public void SelectManikin_ListsTheManikinsThatAnswerDiscovery()
        {
            string folder = Path.Combine(Path.GetTempPath(), "baseboard-" + Guid.NewGuid().ToString("N"));
            using (UpdateServiceHost host = new UpdateServiceHost())
            {
                string listed = (string)ConfigDomain.Run(ClientConfig, args => RunForm(
                    () => new SelectManikin(),
                    form =>
                    {
                        ListBox list = Field<ListBox>(form, "manikinList");
                        if (list.Items.Count == 0)
                            return null;
                        Field<Button>(form, "okButton").PerformClick();
                        SelectManikin select = (SelectManikin)form;
                        return select.getName + "@" + select.GetIP;
                    }, 15000));
                host.Stop();
                Assert.Equal(Dns.GetHostName() + "@127.0.0.1", listed);
            }
        }

        [Fact]
        public void SelectManikin_InMulticastMode_FreesItsListenerWhenClosed()
        {
            string config = Path.Combine(Path.GetTempPath(), "updateclient-" + Guid.NewGuid().ToString("N") + ".config");
            File.WriteAllText(config, File.ReadAllText(ClientConfig).Replace("\"MulticastCompatibilityMode\" value=\"false\"", "\"MulticastCompatibilityMode\" value=\"true\""));
            try
            {
                string listener = (string)ConfigDomain.Run(config, args =>
                {
                    Func<bool> listening = () => File.ReadAllText("/proc/net/udp").Contains(":08B0 "); // AlivePort 2224
                    return RunForm(() => new SelectManikin(), form => listening() ? "listening" : null, 5000) + ", after closing: " + listening();
                });
                Assert.Equal("listening, after closing: False", listener);
            }
            finally
            {
                File.Delete(config);
            }
        }

        [Fact]
        public void StatusForm_ShowsVersions_AndUpdatesHeadboardAndFileSystem()
        {
            string work = Path.Combine(Path.GetTempPath(), "updateclient-" + Guid.NewGuid().ToString("N"));
            string images = Path.Combine(work, "imagefiles");
            string boardFs = Path.Combine(work, "board-fs");
            string registry = Path.Combine(work, "registry");
            Directory.CreateDirectory(images);
            // Head board 1.1.0 (Build 20) over the board's 1.0.0 (Build 10); file system 1.0.0 (Build 9) over 5.
            File.WriteAllText(Path.Combine(images, "SAP0300010100_20.hex"),
                ":020000040000FA\r\n:10000000000102030405060708090A0B0C0D0E0F78\r\n:00000001FF\r\n");
            using (ZipOutputStream zip = new ZipOutputStream(File.Create(Path.Combine(images, "SAP0700010000_9.zip"))))
            {
                byte[] hello = Encoding.ASCII.GetBytes("hello manikin");
                zip.PutNextEntry(new ZipEntry("data/hello.txt") { Size = hello.Length });
                zip.Write(hello, 0, hello.Length);
            }
            // The manikin has .NET 4 (the service reads its registry).
            string key = Path.Combine(registry, "LocalMachine", "software", "microsoft", "net framework setup", "ndp", "v4", "full");
            Directory.CreateDirectory(key);
            File.WriteAllText(Path.Combine(key, "values.xml"), "<values>\n<value name=\"Install\"\ntype=\"int\">1</value>\n</values>");

            BaseboardStandIn board = new BaseboardStandIn(boardFs);
            board.Start(9900, 9901, 9902);
            string previous = Environment.CurrentDirectory;
            try
            {
                Environment.CurrentDirectory = work;
                using (UpdateServiceHost host = new UpdateServiceHost(registry))
                {
                    string[] result = (string[])ConfigDomain.Run(ClientConfig, args => RunForm(
                        () => new StatusForm(Dns.GetHostName(), IPAddress.Loopback, false, false),
                        form =>
                        {
                            ListView versions = Field<ListView>(form, "versionList");
                            Button update = Field<Button>(form, "updateButton");
                            TextBox end = Field<TextBox>(form, "resultTextBox");
                            string state = (string)form.Tag;
                            if (state == null && update.Enabled)
                            {
                                StringBuilder rows = new StringBuilder();
                                foreach (ListViewItem item in versions.Items)
                                    rows.Append(item.SubItems[0].Text + "|" + item.SubItems[1].Text + "|" + item.SubItems[2].Text + "|" + item.SubItems[3].Text + ";");
                                form.Tag = rows + "#" + Field<Label>(form, "batteryLabel").Text;
                                update.PerformClick();
                                return null;
                            }
                            if (state != null && end.Text.Length > 0 && update.Enabled)
                                return new[] { state, end.Text };
                            return null;
                        }, 120000));
                    host.Stop();

                    Assert.NotNull(result);
                    Assert.Contains("Head board|1.0.0 (Build 10)|1.1.0 (Build 20)|Yes;", result[0]);
                    Assert.Contains("File system|1.0.0 (Build 5)|1.0.0 (Build 9)|Yes;", result[0]);
                    Assert.Contains("Baseboard|1.2.3 (Build 100)|No update available|No;", result[0]);
                    Assert.Contains("1: 80% (120 min)", result[0]);
                    Assert.Contains("Head board\t\t: Success", result[1]);
                    Assert.Contains("File system\t\t: Success", result[1]);
                    Assert.Equal("hello manikin", File.ReadAllText(Path.Combine(boardFs, "data", "hello.txt")));
                }
            }
            finally
            {
                Environment.CurrentDirectory = previous;
                board.Stop();
                Directory.Delete(work, true);
            }
        }

        [Fact]
        public void StatusForm_ReportsAMissingImageFolder()
        {
            string work = Path.Combine(Path.GetTempPath(), "updateclient-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(work);
            BaseboardStandIn board = new BaseboardStandIn(Path.Combine(work, "board-fs"));
            board.Start(9900, 9901, 9902);
            string previous = Environment.CurrentDirectory;
            try
            {
                Environment.CurrentDirectory = work;
                using (UpdateServiceHost host = new UpdateServiceHost())
                {
                    string reported = (string)ConfigDomain.Run(ClientConfig, args => RunForm(
                        () => new StatusForm(Dns.GetHostName(), IPAddress.Loopback, false, false),
                        form =>
                        {
                            string text = Field<TextBox>(form, "resultTextBox").Text;
                            return text.Length > 0 ? text : null;
                        }, 60000));
                    host.Stop();
                    Assert.Contains("imagefiles", reported);
                }
            }
            finally
            {
                Environment.CurrentDirectory = previous;
                board.Stop();
                Directory.Delete(work, true);
            }
        }

        [Fact]
        public void Versions_AreComparedByMajorMinorPatchThenBuild()
        {
            MethodInfo greater = typeof(SelectManikin).Assembly.GetType("ManikinUpdateClient.CompareVersionString").GetMethod("isVersionGreater");
            Func<string, string, bool> isGreater = (a, b) => (bool)greater.Invoke(null, new object[] { a, b });
            Assert.True(isGreater("1.1.0 (Build 20)", "1.0.0 (Build 10)"));
            Assert.True(isGreater("1.0.0 (Build 11)", "1.0.0 (Build 10)"));
            Assert.False(isGreater("1.0.0 (Build 10)", "1.0.0 (Build 10)"));
            Assert.False(isGreater("1.0.9 (Build 99)", "1.1.0"));
            Assert.True(isGreater("2.0.0", "1.9.9 (Build 500)"));
            // An installed version that cannot be read is always older.
            Assert.True(isGreater("1.0.0", "Unable to read"));
        }

        [Fact]
        public void Stm32Rows_StartANewBlockAtAnAddressGapAndAtANewSegment()
        {
            string hex = Path.GetTempFileName();
            File.WriteAllText(hex, ":020000040800F2\r\n:10000000000102030405060708090A0B0C0D0E0F78\r\n:10010000101112131415161718191A1B1C1D1E1F77\r\n"
                + ":020000040801F1\r\n:10000000202122232425262728292A2B2C2D2E2F78\r\n:00000001FF\r\n");
            var rows = new iHexConv(hex).makeSTM32rows(128);
            File.Delete(hex);
            Assert.Equal(3, rows.Count);
            uint[] starts = { 0x08000000, 0x08000100, 0x08010000 };
            for (int i = 0; i < 3; i++)
            {
                byte[] row = (byte[])rows[i];
                Assert.Equal(20, row.Length);
                Assert.Equal(starts[i], (uint)(row[0] << 24 | row[1] << 16 | row[2] << 8 | row[3]));
                Assert.Equal(16 * i, (int)row[4]);
            }
        }

        [Fact]
        public void Crc_IsCcittStartingAtFFFF()
        {
            CalculateCRC crc = new CalculateCRC();
            Assert.Equal(0x29B1, crc.CalcCRC(Encoding.ASCII.GetBytes("123456789")));
            Assert.Equal(0xFFFF, crc.CalcCRC(new byte[0]));
            byte[] data = Encoding.ASCII.GetBytes("hello manikin");
            Assert.Equal(BaseboardStandIn.Crc16(data), crc.CalcCRC(data));
        }

        /// <summary>
        /// A stream that cannot seek, as when a zip is written out on the fly: the entry sizes then
        /// follow the data instead of standing in the entry header.
        /// </summary>
        private class OneWayStream : Stream
        {
            private readonly Stream inner;
            public OneWayStream(Stream inner) { this.inner = inner; }
            public override bool CanRead { get { return false; } }
            public override bool CanSeek { get { return false; } }
            public override bool CanWrite { get { return true; } }
            public override long Length { get { throw new NotSupportedException(); } }
            public override long Position { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
            public override void Flush() { inner.Flush(); }
            public override int Read(byte[] buffer, int offset, int count) { throw new NotSupportedException(); }
            public override long Seek(long offset, SeekOrigin origin) { throw new NotSupportedException(); }
            public override void SetLength(long value) { throw new NotSupportedException(); }
            public override void Write(byte[] buffer, int offset, int count) { inner.Write(buffer, offset, count); }
            protected override void Dispose(bool disposing) { if (disposing) inner.Dispose(); base.Dispose(disposing); }
        }

        [Fact]
        public void Unzip_ExtractsEntriesWhoseSizesFollowTheData()
        {
            string zip = Path.GetTempFileName();
            byte[] hello = Encoding.ASCII.GetBytes("hello manikin");
            using (ZipOutputStream z = new ZipOutputStream(new OneWayStream(File.Create(zip))))
            {
                z.PutNextEntry(new ZipEntry("data/hello.txt"));
                z.Write(hello, 0, hello.Length);
            }
            string folder = Unzip.UnzipFile(zip);
            File.Delete(zip);
            Assert.NotEqual(String.Empty, folder);
            try
            {
                Assert.Equal("hello manikin", File.ReadAllText(Path.Combine(folder, "data", "hello.txt")));
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void Language_ArgumentSetsTheCulture_RegistryLanguageOtherwise()
        {
            MethodInfo set = typeof(SelectManikin).Assembly.GetType("ManikinUpdateClient.Program").GetMethod("setCultureInfoFromStartArgs");
            CultureInfo ui = Thread.CurrentThread.CurrentUICulture, culture = Thread.CurrentThread.CurrentCulture;
            try
            {
                Assert.Equal("en", set.Invoke(null, new object[] { new[] { "/allowforce", "lang=us" }, "sv" }));
                Assert.Equal("en", Thread.CurrentThread.CurrentUICulture.Name);
                Assert.Equal("zh-CN", set.Invoke(null, new object[] { new[] { "LANG=zh" }, null }));
                Assert.Equal("zh-CN", Thread.CurrentThread.CurrentUICulture.Name);
                Assert.Equal("sv", set.Invoke(null, new object[] { new string[0], "sv" }));
                Assert.Equal("sv", Thread.CurrentThread.CurrentCulture.Name);
            }
            finally
            {
                Thread.CurrentThread.CurrentUICulture = ui;
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }
    }
}
