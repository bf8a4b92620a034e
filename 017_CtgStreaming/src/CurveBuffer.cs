/*
 * Stores one curve as samples at a fixed period from a start time and reads it back at any time.
 * AddData places an incoming block by its timestamp, padding gaps and skipping samples it already
 * holds. GetSample interpolates between stored samples and returns a 20/80 square wave beyond the
 * end of the data.
 */
using System;
using System.Linq;
using System.Collections.Generic;

namespace CtgStreaming
{
	public class CurveBuffer : ICurveBuffer {
		private int samplePeriod;
		private int bufferStartTime; // Time of first sample relative to zero
		private List<double> sampleData;

		#region internal state for GetSample

		int  squareLow;
		int squareHigh;
		int squareHalfPeriod;

		bool squareWaveActive=false;
		int squareWaveStart;
		#endregion
		
		public CurveBuffer(int timestamp, int dt) {
			squareLow = 20;
			squareHigh = 80;
			squareHalfPeriod = 100;
			samplePeriod = dt;
			bufferStartTime = timestamp;
			sampleData = new List<double>();
			}

		// for internal use, called by AddData
		private void AddNewData(int nextIndex, int inputIndex, double[] samples, int sampleCnt ) {
			int offset = nextIndex - inputIndex;
			if (offset >= sampleCnt) {
				// No new data
				Console.WriteLine("Old data");
				return;
				}

			if (offset != 0)
				Console.WriteLine("Dropping input. " + offset + " samples");
			for (int i = offset; i < sampleCnt; i++)
				AddSample(samples[i]);
			}


		public void AddData(int firstSampleTime, double[] samples) {
			int sampleCnt = samples.Length;
			// An empty buffer whose start is still 0 adopts the first block's time, so ClearData
			// followed by AddData re-anchors the curve.
			if (bufferStartTime == 0 && sampleData.Count == 0)
				bufferStartTime = firstSampleTime;

			int nextBufferIndex = sampleData.Count;
			int inputIndex = (firstSampleTime - bufferStartTime) / samplePeriod;
			// Gaps of more than 50 samples are filled with whole 200-sample square blocks, which
			// can run past inputIndex; AddNewData then skips the overlap. Example: period 250 with
			// 10 stored and a 10-sample block at 25000 gives inputIndex 100; one block makes 210,
			// offset 110 is at least 10, so the block is dropped as old.
			if (inputIndex > nextBufferIndex + 50) {
				// There is a hole in the data
				Console.WriteLine("Dropped data");
				do {
								// Insert square wave in hole
								for (int i = 0; i < squareHalfPeriod; i++)
									sampleData.Add(squareLow);
								for (int i = 0; i < squareHalfPeriod; i++)
									sampleData.Add(squareHigh);
								}
				while (sampleData.Count < inputIndex);
				AddNewData(sampleData.Count, inputIndex, samples, sampleCnt);
				return;
				}
			else if (inputIndex > nextBufferIndex) {
				// There is a hole in the data
				Console.WriteLine("Dropped data");
								// Smaller gaps repeat the block's first sample until the buffer
								// reaches inputIndex.
								do
									sampleData.Add(samples[0]);
				while (sampleData.Count < inputIndex);
				AddNewData(sampleData.Count, inputIndex, samples, sampleCnt);
				return;
				}
			// else add new data
			AddNewData(nextBufferIndex, inputIndex, samples, sampleCnt);
			}

		public void AddSample(double sample) {
			sampleData.Add(sample);
			}

		public void DropDataBefore(int time) {
			// Drops whole samples only: the index truncates, and the start moves forward by
			// exactly the removed span.
			int index = (time - bufferStartTime) / samplePeriod;
			sampleData.RemoveRange(0, index);
			bufferStartTime += (index * samplePeriod);
			}

		public void ClearData() {
			bufferStartTime = 0;
			sampleData.Clear();
			}

		public List<double> Samples { get { return sampleData; }}

		public double GetSample(int time) {
			// Convert time to buffer local time
			time -= bufferStartTime;

			if (time < 0)
				return 0.0;
			// Calculate sample floor/ceiling indices
			int rest = (time % samplePeriod);
			// Example: period 250 with 120 at index 4 and 130 at index 5; time 1100 gives index 4
			// and rest 100, so the result is 120 + 10*100/250 = 124.
			int index = time / samplePeriod;

			int mod;
			if (rest == 0) {
				if (index >= sampleData.Count) {
					if (!squareWaveActive)
						squareWaveStart = time;
					squareWaveActive = true;
					// The wave's phase starts at the first read past the end and resets once real
					// data is read; with period 250 it stays low for 25000 ms, then high for 25000
					// ms.
					mod = (time - squareWaveStart) % (2 * squareHalfPeriod * samplePeriod);
					if (mod < squareHalfPeriod * samplePeriod)
						return squareLow;
					else
						return squareHigh;
					}
				squareWaveActive = false;
				return sampleData[index];
				}
			else {
				if (index + 1 >= sampleData.Count) {
					if (!squareWaveActive)
						squareWaveStart = time;
					squareWaveActive = true;
					mod = (time - squareWaveStart) % (2 * squareHalfPeriod * samplePeriod);
					if (mod < squareHalfPeriod * samplePeriod)
						return squareLow;
					else
						return squareHigh;
					}
				squareWaveActive = false;
				// Use floor/ceiling to interpolate
				var floorSample = sampleData[index];
				var ceilSample = sampleData[index + 1];
				return floorSample + ((ceilSample - floorSample) * rest / samplePeriod);
				}
			}

		

		// use of this method should be phased out in favour of GetSample
		// since samples now represents a drop-line
		public override List<double> GetSamplesArray(int from, int to, int dt) {
			List<double> samples = new List<double>();
			for (int time = from; time < to; time += dt)
				samples.Add(GetSample(time));
			return samples;
			}

	}


}
