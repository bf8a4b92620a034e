using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace CtgStreaming
{
    public enum CurveId
    {
        FHR,
        UA
    }

    /// <summary>One sampled curve of a frame: the time stamp (ms) of its first sample and the sample interval (ms).</summary>
    public class StreamedCurve
    {
        public int Timestamp { get; set; }
        public int dt { get; set; }
        public double[] Samples { get; set; }
    }

    /// <summary>
    /// The curves streamed in one datagram: per curve its id, time stamp, interval and samples.
    /// </summary>
    public class CurveStreamingFrame
    {
        public Dictionary<CurveId, StreamedCurve> Curves { get; private set; }

        public CurveStreamingFrame()
        {
            Curves = new Dictionary<CurveId, StreamedCurve>();
        }

        public void AddCurve(CurveId id, int timestamp, int dt)
        {
            Curves[id] = new StreamedCurve { Timestamp = timestamp, dt = dt, Samples = new double[0] };
        }

        public void AddSamples(CurveId id, double[] samples)
        {
            StreamedCurve curve = Curves[id];
            curve.Samples = curve.Samples.Concat(samples).ToArray();
        }

        /// <summary>Empties the curves; each one's time stamp moves past the samples it held, so the next frame follows on.</summary>
        public void Clear()
        {
            foreach (StreamedCurve curve in Curves.Values)
            {
                curve.Timestamp += curve.Samples.Length * curve.dt;
                curve.Samples = new double[0];
            }
        }

        public byte[] Serialize()
        {
            using (var ms = new MemoryStream())
            using (var w = new BinaryWriter(ms))
            {
                w.Write(Curves.Count);
                foreach (KeyValuePair<CurveId, StreamedCurve> c in Curves)
                {
                    w.Write((int)c.Key);
                    w.Write(c.Value.Timestamp);
                    w.Write(c.Value.dt);
                    w.Write(c.Value.Samples.Length);
                    foreach (double s in c.Value.Samples)
                        w.Write(s);
                }
                return ms.ToArray();
            }
        }

        public void DeSerialize(byte[] data)
        {
            Curves.Clear();
            using (var r = new BinaryReader(new MemoryStream(data)))
            {
                int count = r.ReadInt32();
                for (int i = 0; i < count; i++)
                {
                    var id = (CurveId)r.ReadInt32();
                    var curve = new StreamedCurve { Timestamp = r.ReadInt32(), dt = r.ReadInt32() };
                    curve.Samples = new double[r.ReadInt32()];
                    for (int k = 0; k < curve.Samples.Length; k++)
                        curve.Samples[k] = r.ReadDouble();
                    Curves[id] = curve;
                }
            }
        }
    }

    /// <summary>The phase of a contraction, as the CTG generator reports it.</summary>
    public enum ContractionPhase
    {
        RELAXED,
        CONTRACTING,
        CONTRACTED,
        RELAXING
    }
}
