using System;
using System.IO;
using System.Linq;
using System.Threading;
using AVS2;
using AvsWebService;
using Xunit;

namespace FrontEnd.Tests.AVS2Client
{
    /// <summary>The AVS2 client against the debrief video server stand-in on loopback (the client's fixed port).</summary>
    public class ClientTests : IDisposable
    {
        private const string Host = "127.0.0.1";
        private readonly Server server = new Server("http://" + Host + ":6681/avsWebService/");
        private SimViewStatus status;

        public ClientTests()
        {
            server.Start();
            Client.StatusUpdated += OnStatus;
        }

        public void Dispose()
        {
            Client.StatusUpdated -= OnStatus;
            server.Stop();
        }

        private void OnStatus(SimViewStatus s, bool isInitialStatus, bool runOnce)
        {
            status = s;
        }

        private SimViewStatus ReadStatus()
        {
            status = null;
            Client.GetStatus(true);
            for (int i = 0; status == null && i < 50; i++) Thread.Sleep(20);
            return status;
        }

        [Fact]
        public void RecordsDebriefsResetsAndClosesSession()
        {
            Guid caller = Guid.NewGuid();
            Client.SetCallerID(caller.ToString());
            Assert.True(Client.Connect(Host, true, true));
            string id = Client.SessionIDAsString();
            Assert.Equal(caller, server.Sessions.Last().CallerId);

            Assert.True(Client.StartRecording(id, 1));
            SimViewStatus s = ReadStatus();
            Assert.Equal(Guid.Parse(id), s.SimulationId);
            Assert.Equal(caller, s.CallerId);
            Assert.True(s.IsRecording);

            Assert.True(Client.StopRecording(id, 1));
            Assert.True(Client.Debrief(id, 1));
            s = ReadStatus();
            Assert.False(s.IsRecording);
            Assert.False(s.IsSimulationRunning);
            Assert.True(s.IsSessionSaved);

            Assert.True(Client.Disconnect(id));
            Assert.False(Client.IsConnected);
            Assert.Equal(Guid.Empty, ReadStatus().SimulationId);

            Assert.True(Client.Connect(Host, false, true));
            Assert.Equal(Guid.Parse(Client.SessionIDAsString()), ReadStatus().SimulationId);
            Assert.True(Client.ResetDebriefingSystem(Host));
            Assert.Equal(Guid.Empty, ReadStatus().SimulationId);
        }

        [Fact]
        public void AddsFileAndImportsVideoOfPreviousSession()
        {
            Assert.True(Client.Connect(Host, false, true));
            string previous = Client.SessionIDAsString();
            Assert.True(Client.Connect(Host, false, true));
            string id = Client.SessionIDAsString();

            string file = Path.GetTempFileName();
            File.WriteAllBytes(file, new byte[] { 1, 2, 3 });
            Assert.True(Client.AddFile(id, file, "log.xml"));
            File.Delete(file);
            Assert.True(Client.ImportVideoSession(id));

            Session session = server.Sessions.Single(x => x.Id == Guid.Parse(id));
            Assert.Equal(new byte[] { 1, 2, 3 }, session.Files["log.xml"]);
            Assert.Equal(new[] { Guid.Parse(previous) }, session.ImportedVideos);
        }

        [Fact]
        public void KeepsAliveAndReportsServerThatDoesNotAnswer()
        {
            Assert.True(Client.Connect(Host, false, true));
            string id = Client.SessionIDAsString();
            Client.KeepAlive();
            for (int i = 0; !Client.HasAwoken && i < 50; i++) Thread.Sleep(20);
            Assert.True(Client.HasAwoken);
            Assert.Equal(1, server.KeepAlives);
            Assert.False(Client.HasConnectionError());

            server.Stop();
            Assert.Equal(NotificationType.DebriefingSystemLost, ReadStatus().Warnings.Single().Id);
            Assert.True(Client.HasConnectionError());
            Assert.False(Client.StartRecording(id, 0));
            Assert.True(Client.HasLastCommand);

            server.Start();
            Assert.True(Client.ResendLastCommand());
            Assert.False(Client.HasLastCommand);
            Assert.True(ReadStatus().IsRecording);
        }
    }
}
