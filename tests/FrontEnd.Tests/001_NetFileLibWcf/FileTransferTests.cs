using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using NetFileLib.Wcf.Client;
using NetFileLib.Wcf.Server;
using FrontEnd.Tests.NetDataLibTests;
using Xunit;

namespace FrontEnd.Tests.NetFileLibWcfTests
{
    [Collection("Network")]
    public class FileTransferTests
    {
        class RefuseSecret : IFileUploadHandler
        {
            public override bool filterUploadedFiles(string localPath, string filename)
            {
                return !filename.Contains("secret");
            }
        }

        static string NewFolder()
        {
            string dir = Path.Combine(Path.GetTempPath(), "ftt" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        [Fact]
        public void UploadDownloadAndRenameWithProgress()
        {
            string serverDir = NewFolder();
            string clientDir = NewFolder();
            string uri = FileTransferHost.sGet().StartFileService(serverDir, new RefuseSecret());
            Assert.NotEqual("", uri);
            try
            {
                byte[] content = new byte[300000];
                new Random(3).NextBytes(content);
                string local = Path.Combine(clientDir, "up.bin");
                File.WriteAllBytes(local, content);

                FileTransferClient client = new FileTransferClient();
                List<long> uploadProgress = new List<long>();
                client.SetTransferProgressCallback(delegate (FileTransferClient.TransferDirection d, string f, long bytes, long length)
                {
                    if (d == FileTransferClient.TransferDirection.UPLOAD)
                        lock (uploadProgress) uploadProgress.Add(bytes);
                });
                client.ConnectToServer(uri, TimeSpan.FromSeconds(20));

                Assert.True(client.UploadFileAndWait(local, "up.bin"));
                Assert.Equal(content, File.ReadAllBytes(Path.Combine(serverDir, "up.bin")));

                Assert.True(client.RenameFile("up.bin", "moved.bin"));
                Assert.True(File.Exists(Path.Combine(serverDir, "moved.bin")));
                // Renaming a file to its own name keeps it.
                Assert.True(client.RenameFile("moved.bin", "moved.bin"));
                Assert.True(File.Exists(Path.Combine(serverDir, "moved.bin")));

                string back = Path.Combine(clientDir, "down.bin");
                Assert.True(client.DownloadFileAndWait("moved.bin", back));
                Assert.Equal(content, File.ReadAllBytes(back));

                Assert.True(NetDataLibTests.NetDataLibTests.WaitFor(delegate { lock (uploadProgress) return uploadProgress.Contains(content.Length); }, 5000));

                // The upload handler refuses the file: it is not written.
                File.WriteAllBytes(Path.Combine(clientDir, "secret.bin"), content);
                client.UploadFileAndWait(Path.Combine(clientDir, "secret.bin"), "secret.bin");
                Assert.False(File.Exists(Path.Combine(serverDir, "secret.bin")));
                client.DisconnectAll();
            }
            finally
            {
                FileTransferHost.sGet().StopFileService();
            }
        }

        [Fact]
        public void UploadWithoutServerFails()
        {
            string clientDir = NewFolder();
            string local = Path.Combine(clientDir, "up.bin");
            File.WriteAllBytes(local, new byte[] { 1, 2, 3 });
            FileTransferClient client = new FileTransferClient();
            client.ConnectToServer("http://127.0.0.1:15029/LanviviaServices/FileTransferService/Binary", TimeSpan.FromSeconds(5));
            Assert.False(client.UploadFileAndWait(local, "up.bin"));
        }
    }
}
