/*
 * Base for curve sources: a shared observable Steps list and buffer lookup by curve id.
 */
using System.Collections.ObjectModel;

namespace CtgStreaming
{
	public abstract class ICtgData
	{
		public ObservableCollection<Step> Steps
		{
			get { return steps; }
		}
 	private ObservableCollection<Step> steps = new ObservableCollection<Step>();

		public abstract CurveBuffer GetBuffer(string curveId);
	}
}
