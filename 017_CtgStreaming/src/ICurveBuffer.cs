using System.Collections.Generic;
using System.Linq;

namespace CtgStreaming
{
	public abstract class ICurveBuffer
	{
		public string Id;

		// This method is deprecated and should not be used
		public abstract List<double> GetSamplesArray(int from, int to, int dt);
	}

}
