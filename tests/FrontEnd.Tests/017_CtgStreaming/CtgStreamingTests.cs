using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using CtgStreaming;
using Xunit;

namespace FrontEnd.Tests.CtgStreamingTests
{
    public class CtgStreamingTests
    {
        // Two phases: 150 bpm for 2 s, then 110 bpm with contractions of 60 s every 2 minutes.
        public const string Pattern =
            "<CtgPattern xmlns=\"http://www.zalrevel.com/Scenario\" Id=\"Test\" Type=\"COMBINED\">" +
            "<Phase MinDuration=\"2\" MaxDuration=\"2\"><Param Id=\"FhrBaseline\">150</Param><Param Id=\"UaBaseline\">10</Param></Phase>" +
            "<Phase MinDuration=\"600\" MaxDuration=\"600\"><Param Id=\"FhrBaseline\">110</Param><Param Id=\"UaBaseline\">10</Param>" +
            "<Param Id=\"UaDuration\">60</Param><Param Id=\"UaInterval\">120</Param><Param Id=\"UaHeight\">50</Param></Phase>" +
            "</CtgPattern>";

        [Fact]
        public void PreviewFollowsThePatternPhases()
        {
            var preview = new CtgPreviewData();
            preview.CreateData(new List<string> { Pattern }, null, 90000);

            Assert.Equal(new[] { 0, 1 }, preview.Steps.Select(s => s.Index).ToArray());
            Assert.Equal(2000, preview.Steps[1].Start);
            List<double> fhr = preview.GetBuffer("FHR").Samples;
            List<double> ua = preview.GetBuffer("UA").Samples;
            Assert.Equal(900, fhr.Count);
            Assert.InRange(fhr.Take(20).Average(), 140, 160);
            Assert.InRange(fhr.Skip(100).Take(100).Average(), 85, 120);
            // the first phase has no contractions; the second does, above the baseline
            Assert.InRange(ua.Take(20).Max(), 9, 11);
            Assert.True(ua.Skip(20).Max() > 40);
        }

        [Fact]
        public void GenerationReportsContractionPhasesAndSteps()
        {
            var generator = new CtgGeneration();
            generator.AddPattern(Pattern);
            var phases = new HashSet<ContractionPhase>();
            for (int t = 0; t < 180000; t += 100)
            {
                generator.Tick(t);
                phases.Add(generator.ContractionPhase);
            }
            Assert.Equal(1, generator.CombinedStep);
            Assert.Equal(4, phases.Count);
            Assert.Equal("110", generator.FhrBaseline);
        }

        [Fact]
        public void FrameTimestampsAdvanceAndOldFramesAreDropped()
        {
            var frame = new CurveStreamingFrame();
            frame.AddCurve(CurveId.FHR, 1000, 100);
            frame.AddSamples(CurveId.FHR, new[] { 1.0, 2.0, 3.0 });
            byte[] first = frame.Serialize();
            frame.Clear();
            Assert.Equal(1300, frame.Curves[CurveId.FHR].Timestamp);
            frame.AddSamples(CurveId.FHR, new[] { 4.0 });
            byte[] second = frame.Serialize();

            var buffer = new CurveBuffer(0, 100);
            foreach (byte[] data in new[] { first, second, first })
            {
                var received = new CurveStreamingFrame();
                received.DeSerialize(data);
                buffer.AddData(received.Curves[CurveId.FHR].Timestamp, received.Curves[CurveId.FHR].Samples);
            }
            Assert.Equal(new[] { 1.0, 2.0, 3.0, 4.0 }, buffer.Samples.ToArray());
        }

        [Theory]
        [InlineData("127.0.0.1", 15131)]
        [InlineData("239.255.10.31", 15132)]
        public void SenderStreamsToReceiver(string ip, int port)
        {
            // what the generator makes of the pattern (the fetal simulator starts over with each generator)
            var expected = new List<double>();
            var generator = new CtgGeneration();
            generator.AddPattern(Pattern);
            for (int t = 100; t <= 3000; t += 100)
                expected.Add(generator.Tick(t).Item1);

            var receiver = new CtgReceiver();
            receiver.MulticastPort = port;
            receiver.MulticastIP = ip;
            var sender = new CtgSender();
            sender.dt = 100;
            sender.MulticastPort = port;
            sender.MulticastIP = ip;
            try
            {
                sender.CurveGenerator.AddPattern(Pattern);
                for (int t = 100; t <= 3000; t += 100)
                    sender.Tick(t);

                var watch = Stopwatch.StartNew();
                while ((receiver.GetBuffer("FHR") == null || receiver.GetBuffer("FHR").Samples.Count < 30) && watch.ElapsedMilliseconds < 5000)
                    Thread.Sleep(20);
                Assert.Equal(expected.ToArray(), receiver.GetBuffer("FHR").Samples.ToArray());
                Assert.Equal(30, receiver.GetBuffer("UA").Samples.Count);
            }
            finally
            {
                sender.MulticastIP = "";
                receiver.Dispose();
            }
        }
    }
}
