/*
 * Builds a whole FHR and UA preview offline. CreateData warms a non-live generator, applies the
 * patterns and parameter values, then ticks it every 100 ms up to the requested length. Each tick
 * fills two 100 ms buffers, and a Step is recorded for each run of unchanged CombinedStep.
 */
using System;
using System.Collections.Generic;

namespace CtgStreaming
{
	public class CtgPreviewData : ICtgData {
		private CurveBuffer _FHR;
		private CurveBuffer _UA;

		private CtgGeneration _generator = new CtgGeneration();

		public CtgPreviewData() {
			_generator = new CtgGeneration();
			_generator.Live = false;
			_FHR = new CurveBuffer(0, 100);
			_UA = new CurveBuffer(0, 100);
		}

		public void SetValue(string id, string value) {
			_generator.SetParameter(id, value);
		}

		public void CreateData(List<string> patterns, Dictionary<string,string> values, int length) {
			if (patterns == null)
				return;
			_generator.Live = false;

			// simulate delay
			for (int i = 0; i < 300 * 1000; i += 100) {
				_generator.PrepTick(i);
				}

			foreach (string p in patterns) {
				_generator.AddPattern(p);
				}
			
			if (values != null) {
				foreach (var pair in values) {
					SetValue(pair.Key, pair.Value);
					}
				}

			_FHR.ClearData();
			_UA.ClearData();
			int step = 0;
			int steptime = 0;
			Steps.Clear();
			int now;
			// Example: length 1000 gives ticks at 0..900 and leaves now at 1000; if CombinedStep
			// becomes 1 at 300, Steps gets {0,0,300} here and {1,300,1000} after the loop, which
			// is added only when some change was seen.
			for (now = 0; now < length; now += 100) {
				var current=_generator.Tick(now);
				if (step != _generator.CombinedStep) {
					Steps.Add(new Step {Index=step,Start=steptime,Stop=now });
					step = _generator.CombinedStep;
					steptime = now;
					}
				_FHR.AddSample(current.Item1);
				_UA.AddSample(current.Item2);
				}
      if (Steps.Count > 0)
        Steps.Add(new Step { Index = step, Start = steptime, Stop = now });
			}

		public override CurveBuffer GetBuffer(string curveId) {
			switch (curveId) {
				case "FHR":
					return _FHR;
				case "UA":
					return _UA;
			}
			return null;
	}

	}
}
