using System;
using System.Diagnostics;
using System.IO;
using System.IO.Pipes;
using System.Linq;
using System.Text;
using System.Threading;
using CtgServerApp;
using CtgStreaming;
using Xunit;

namespace FrontEnd.Tests.CtgServerAppTests
{
    public class CtgServerTests
    {
        [Fact]
        public void ClientSyncsOverThePipeStreamsAndShutsDown()
        {
            var server = new CtgServer();
            var receiver = new CtgReceiver();
            receiver.MulticastPort = 15133;
            receiver.MulticastIP = "239.255.10.33";
            bool shutdown = false;
            server.ShutdownEvent += () => shutdown = true;
            try
            {
                using (var pipe = new NamedPipeClientStream(".", "CtgControlPipe", PipeDirection.InOut))
                {
                    pipe.Connect(5000);
                    var writer = new StreamWriter(pipe, new UTF8Encoding(false)) { AutoFlush = true };
                    var reader = new StreamReader(pipe, Encoding.UTF8);

                    // a message the server does not know gets no answer
                    writer.WriteLine(new PipeMessage("NoSuchMessage", "1").Serialize());

                    var sync = new PipeMessage("Sync", "2");
                    sync.AddParameter("Zalrevel.Control.CTG.StreamIP", "239.255.10.33");
                    sync.AddParameter("Zalrevel.Control.CTG.StreamPort", "15133");
                    sync.AddParameter("Zalrevel.Control.CTG.ApplyPattern", CtgStreamingTests.CtgStreamingTests.Pattern);
                    sync.AddParameter("Zalrevel.Response.CTG.UA.Baseline", "12");
                    sync.AddParameter("Zalrevel.Control.NoSuchParameter", "1");
                    writer.WriteLine(sync.Serialize());
                    PipeMessage ack = PipeMessage.Parse(reader.ReadLine()).Single();
                    Assert.Equal("Ack", ack.Id);
                    var values = ack.Parameters.ToDictionary(p => p.Item1, p => p.Item2);
                    Assert.Equal("Sync", values["Id"]);
                    Assert.Equal("0", values["Zalrevel.Control.CTG.Combined.Step"]);
                    Assert.Equal("12", values["Zalrevel.Response.CTG.UA.Baseline"]);
                    Assert.Equal("RELAXED", values["Zalrevel.Response.Pregnant.ContractionPhase"]);

                    // a time stamp makes the curves up to it and streams them
                    var stamp = new PipeMessage("Sync", "3");
                    stamp.AddParameter("Zalrevel.Control.Session.TimeStamp", "3000");
                    writer.WriteLine(stamp.Serialize());
                    ack = PipeMessage.Parse(reader.ReadLine()).Single();
                    var changed = ack.Parameters.ToDictionary(p => p.Item1, p => p.Item2);
                    Assert.Equal("1", changed["Zalrevel.Control.CTG.Combined.Step"]);
                    Assert.Equal("10", changed["Zalrevel.Response.CTG.UA.Baseline"]); // the second phase sets it
                    Assert.False(changed.ContainsKey("Zalrevel.Response.CTG.BV.LTVGain")); // only changes are reported again
                    Assert.Equal(3000, server.Timestamp);
                    var watch = Stopwatch.StartNew();
                    while ((receiver.GetBuffer("FHR") == null || receiver.GetBuffer("FHR").Samples.Count < 30) && watch.ElapsedMilliseconds < 5000)
                        Thread.Sleep(20);
                    Assert.Equal(30, receiver.GetBuffer("FHR").Samples.Count);
                    Assert.InRange(receiver.GetBuffer("FHR").Samples.Last(), 90, 130);

                    writer.WriteLine(new PipeMessage("Shutdown", "4").Serialize());
                    Assert.Equal("Ack", PipeMessage.Parse(reader.ReadLine()).Single().Id);
                    Assert.True(shutdown);
                }
            }
            finally
            {
                server.Dispose();
                receiver.Dispose();
            }
        }

        [Fact]
        public void PipeMessagesKeepSeparatorsInValues()
        {
            var m = new PipeMessage("Sync", "7");
            m.AddParameter("a=b|c", "x\\y\nz=|");
            PipeMessage parsed = PipeMessage.Parse(m.Serialize() + "\n" + new PipeMessage("Shutdown", "8").Serialize()).First();
            Assert.Equal("7", parsed.Seq);
            Assert.Equal(Tuple.Create("a=b|c", "x\\y\nz=|"), parsed.Parameters.Single());
        }
    }
}
