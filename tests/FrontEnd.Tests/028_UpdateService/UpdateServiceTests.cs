using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Baseboard;
using UpdateService;
using Xunit;

namespace FrontEnd.Tests.UpdateService
{
    /// <summary>
    /// The update service as its clients use it: started from its Main with the baseboard
    /// stand-in on loopback (ports of UpdateService.exe.config).
    /// </summary>
    [Collection("UpdateService")]
    public class UpdateServiceTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), "baseboard-" + Guid.NewGuid().ToString("N"));
        private readonly BaseboardStandIn board;

        public UpdateServiceTests()
        {
            board = new BaseboardStandIn(folder);
            board.Start(9900, 9901, 9902);
        }

        public void Dispose()
        {
            board.Stop();
            if (Directory.Exists(folder))
                Directory.Delete(folder, true);
        }

        [Fact]
        public void Discovery_IsAnsweredWithTheName_AndStopSaysRemove()
        {
            using (UdpClient replies = new UdpClient(new IPEndPoint(IPAddress.Any, 2223)))
            using (UpdateServiceHost host = new UpdateServiceHost())
            {
                // Asked every second, as the update client does every two, until the responder is up.
                replies.Client.ReceiveTimeout = 1000;
                IPEndPoint from = new IPEndPoint(IPAddress.Any, 0);
                string answer = null;
                using (UdpClient asker = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
                {
                    for (int i = 0; i < 10 && answer == null; i++)
                    {
                        byte[] wrong = Encoding.ASCII.GetBytes("ANY_OTHER_SERVICE?");
                        asker.Send(wrong, wrong.Length, new IPEndPoint(IPAddress.Loopback, 2222));
                        byte[] question = Encoding.ASCII.GetBytes("ANY_LANVIVIA_UPDATESERVICE?");
                        asker.Send(question, question.Length, new IPEndPoint(IPAddress.Loopback, 2222));
                        try { answer = Encoding.ASCII.GetString(replies.Receive(ref from)); }
                        catch (SocketException) { }
                    }
                }
                Assert.Equal(Dns.GetHostName(), answer);
                Assert.Equal(IPAddress.Loopback, from.Address);

                host.Stop();
                replies.Client.ReceiveTimeout = 5000;
                Assert.Equal(Dns.GetHostName() + ":REMOVE", Encoding.ASCII.GetString(replies.Receive(ref from)));
                Assert.True(host.Process.HasExited);
                Assert.Equal(0, host.Process.ExitCode);
            }
        }

        [Fact]
        public void RemotingClient_ReadsVersions_SendsAFile_AndUpdatesBoards()
        {
            using (UpdateServiceHost host = new UpdateServiceHost())
            {
                string[] result = (string[])ConfigDomain.Run(UpdateServiceHost.ConfigFile, args =>
                {
                    RemotingClient client = new RemotingClient(IPAddress.Loopback);
                    client.SelectModule("Baseboard");
                    string baseboard = client.GetVer();
                    client.SelectModule("Pulseboard");
                    string pulse = client.GetVer();

                    // A node board: enter boot, boot loader version, one row, start with its CRC.
                    bool head = client.SelectModule("Headboard")
                                && client.InitializeUpdate()
                                && client.GetBootLoaderVer() != null
                                && client.TransferData(new byte[] { 1, 2, 3 })
                                && client.EndUpdate((ushort)0x1234);

                    // The baseboard firmware: boot mode, upload, progress until DONE.
                    client.SelectModule("Baseboard");
                    client.SetBaseboardFileSize(10000);
                    bool init = client.InitializeUpdate() && client.TransferData(new byte[10000]);
                    string progress = client.GetProgressStatus();
                    client.Disconnect();

                    // A file into the manikin's file system, checked by its CRC.
                    TransferFileToFS fs = (TransferFileToFS)Activator.GetObject(typeof(TransferFileToFS), "tcp://127.0.0.1:9897/TransferFileToFS");
                    byte[] content = Encoding.ASCII.GetBytes("hello manikin");
                    string fsVer = fs.Get_FS_VER();
                    bool sent = fs.setFileName(@"\data\hello.txt") && fs.setSize((uint)content.Length)
                                && fs.Transfer(content) && fs.SendCRC(BaseboardStandIn.Crc16(content));
                    bool badCrc = fs.setFileName(@"\data\bad.txt") && fs.setSize((uint)content.Length)
                                && fs.Transfer(content) && fs.SendCRC((ushort)(BaseboardStandIn.Crc16(content) ^ 1));
                    fs.Disconnect();
                    client.unregisterChannel();
                    return new[] { baseboard, pulse, head.ToString(), init.ToString(), progress, fsVer, sent.ToString(), badCrc.ToString() };
                });
                host.Stop();

                Assert.Equal("Baseboard;1;1.2.3 (Build 100);T_BATTERIES 80,120,192 75,110,192", result[0]);
                Assert.Equal("Pulseboard;N/A;N/A", result[1]);
                Assert.True(result[2] == "True", string.Join(" | ", board.Log));
                Assert.Equal("True", result[3]);
                Assert.Equal("10000;DONE", result[4]);
                Assert.Equal(10000, board.LastFirmwareSize);
                Assert.Equal("1.0.0.5", result[5]);
                Assert.Equal("True", result[6]);
                Assert.Equal("hello manikin", File.ReadAllText(Path.Combine(folder, "data", "hello.txt")));
                Assert.Equal("False", result[7]);
                Assert.False(File.Exists(Path.Combine(folder, "data", "bad.txt")));
            }
        }

        [Fact]
        public void Channel_ChangesAfterTheDelay_FallsBackWithoutConfirm_AndIsRefusedWhileAnUpdateRuns()
        {
            using (UpdateServiceHost host = new UpdateServiceHost())
            {
                object[] result = (object[])ConfigDomain.Run(UpdateServiceHost.ConfigFile, args =>
                {
                    RemotingClient client = new RemotingClient(IPAddress.Loopback);
                    ServerObject server = (ServerObject)Activator.GetObject(typeof(ServerObject), "tcp://127.0.0.1:9897/UpdateService");
                    Func<uint, uint> waitFor = wanted =>
                    {
                        uint now = server.GetChannel();
                        for (int i = 0; i < 100 && now != wanted; i++)
                        {
                            Thread.Sleep(100);
                            now = server.GetChannel();
                        }
                        return now;
                    };
                    uint before = server.GetChannel();
                    bool set = server.SetChannel(6, 0, 0);
                    Thread.Sleep(1000);
                    uint delayed = server.GetChannel();
                    uint changed = waitFor(6);
                    server.SetChannel(11, 6, 1000);
                    uint tried = waitFor(11);
                    uint fellBack = waitFor(6);

                    // An installer that cannot run here still marks an update as running until
                    // the install ends (EndUpdate) or another module is selected.
                    client.SelectModule("SOM");
                    client.TransferData(new byte[] { 0x4D, 0x5A });
                    string install = client.startSOMInstall();
                    bool refusedChannel = !server.SetChannel(1, 0, 0) && !server.CycleChannels(new uint[] { 1, 6 }, 1000);
                    bool refusedReboot = !client.rebootSOM();
                    client.SelectModule("Headboard");
                    bool allowedAgain = server.SetChannel(6, 0, 0);
                    client.unregisterChannel();
                    return new object[] { set, changed, tried, fellBack, install, refusedChannel, refusedReboot, allowedAgain, before, delayed };
                });
                host.Stop();

                Assert.True((bool)result[0]);
                Assert.Equal(6u, result[1]);
                Assert.Equal(11u, result[2]);
                Assert.Equal(6u, result[3]);
                Assert.Null(result[4]);
                Assert.True((bool)result[5]);
                Assert.True((bool)result[6]);
                Assert.True((bool)result[7]);
                Assert.Equal(0u, result[8]);
                Assert.Equal(0u, result[9]);
            }
        }

        [Fact]
        public void RebootAfterADotNetInstall_IsAccepted()
        {
            // The Windows shutdown command is a script on the service's path that writes down its arguments.
            string shutdown = Path.Combine(Directory.CreateDirectory(folder).FullName, "Shutdown");
            File.WriteAllText(shutdown, "#!/bin/sh\necho \"$@\" > " + shutdown + ".txt\n");
            Process.Start("chmod", "+x " + shutdown).WaitForExit();
            string path = Environment.GetEnvironmentVariable("PATH");
            Environment.SetEnvironmentVariable("PATH", folder + ":" + path);
            UpdateServiceHost host;
            try { host = new UpdateServiceHost(); }
            finally { Environment.SetEnvironmentVariable("PATH", path); }
            using (host)
            {
                bool accepted = (bool)ConfigDomain.Run(UpdateServiceHost.ConfigFile, args =>
                {
                    // As 006's UpdateDotNet: upload, start, progress to the end, EndUpdate; then the reboot.
                    RemotingClient client = new RemotingClient(IPAddress.Loopback);
                    client.SelectModule("DotNet");
                    client.TransferData(new byte[] { 0x4D, 0x5A });
                    client.startDotNetInstall();
                    client.GetProgressStatus();
                    client.EndUpdate();
                    bool rebooted = client.rebootSOM();
                    client.unregisterChannel();
                    return rebooted;
                });
                host.Stop();

                Assert.True(accepted);
                Assert.Equal("/r /t 0", File.ReadAllText(shutdown + ".txt").Trim());
            }
        }

        /// <summary>
        /// The board's frames as the client reads them: two in one read, and one split over two reads.
        /// </summary>
        [Fact]
        public void BaseboardClient_ReadsFramesThatShareOrSplitAStreamRead()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            BaseboardClient.Instance.Disconnect();
            try
            {
                Assert.True(BaseboardClient.Instance.MakeConnection(IPAddress.Loopback, ((IPEndPoint)listener.LocalEndpoint).Port));
                using (TcpClient board = listener.AcceptTcpClient())
                {
                    NetworkStream stream = board.GetStream();
                    byte[] first = Frame(new DataPacket(1, 0, 1, 2, new byte[] { 1 })), second = Frame(new DataPacket(1, 0, 7, 47, new byte[] { 2 }));
                    byte[] both = new byte[first.Length + second.Length];
                    first.CopyTo(both, 0);
                    second.CopyTo(both, first.Length);
                    stream.Write(both, 0, both.Length);
                    DataPacket packet = null;
                    BaseboardClient.Instance.ReadFromStream(2000, ref packet);
                    Assert.Equal(2, packet.getMsgId);
                    BaseboardClient.Instance.ReadFromStream(2000, ref packet);
                    Assert.Equal(47, packet.getMsgId);

                    byte[] multiple = Frame(new DataPacket(1, 0, 18, 39, new byte[] { 3 }), new DataPacket(1, 0, 1, 2, new byte[] { 4 }));
                    List<DataPacket> packets = new List<DataPacket>();
                    stream.Write(multiple, 0, 5);
                    BaseboardClient.Instance.ReadMultipleFromStream(2000, ref packets);
                    Assert.Empty(packets);
                    stream.Write(multiple, 5, multiple.Length - 5);
                    BaseboardClient.Instance.ReadMultipleFromStream(2000, ref packets);
                    Assert.Equal(new byte[] { 39, 2 }, packets.ConvertAll(p => p.getMsgId));
                }
            }
            finally
            {
                BaseboardClient.Instance.Disconnect();
                listener.Stop();
            }
        }

        /// <summary>
        /// An outer frame: its length, the serialized packets, its length again.
        /// </summary>
        private static byte[] Frame(params DataPacket[] packets)
        {
            MemoryStream frame = new MemoryStream();
            frame.Write(new byte[2], 0, 2);
            foreach (DataPacket packet in packets)
            {
                byte[] serialized = packet.SerializePacket();
                frame.Write(serialized, 0, serialized.Length);
            }
            frame.Write(new byte[2], 0, 2);
            byte[] bytes = frame.ToArray();
            bytes[0] = bytes[bytes.Length - 2] = (byte)(bytes.Length >> 8);
            bytes[1] = bytes[bytes.Length - 1] = (byte)bytes.Length;
            return bytes;
        }
    }
}

namespace FrontEnd.Tests.UpdateService
{
    public class LogCollectorTests
    {
        /// <summary>
        /// A disk that arrives gets a logReports folder; the report script is a Windows script
        /// (cscript), so with none beside the service nothing more is packed.
        /// </summary>
        [Fact]
        public void DiskArrived_MakesTheReportFolder()
        {
            string drive = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "disk-" + Guid.NewGuid().ToString("N")) + "/";
            System.IO.Directory.CreateDirectory(drive);
            try
            {
                Assert.Equal(0, new LogCollectorManager().DiskArrived(drive));
                Assert.True(System.IO.Directory.Exists(drive + "logReports"));
                Assert.False(new LogCollectorManager().StartUpCheck());
            }
            finally
            {
                System.IO.Directory.Delete(drive, true);
            }
        }
    }
}
