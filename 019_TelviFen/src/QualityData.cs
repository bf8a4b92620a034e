/*
 * Wraps one quality measurement with its performance value and tallies measurements into success
 * and failure counts.
 */
namespace TelviFen
{
	/// <summary>
	/// DTO for quality stats
	/// </summary>
	public class QualityData
	{
		public QualityData(object quality,double performance)
		{
			Quality = quality;
			Performance = performance;
		}

		public object Quality{get;private set;}
		public double Performance{get;private set;}
		/// <summary>
		/// A success needs a positive performance that is not NaN.
		/// </summary>
		public bool IsSuccess {get{ return (Performance > 0 && !double.IsNaN(Performance)); }}
	}

	public class QualityStat
	{		
		public QualityStat()
		{
		}

		public int Success
		{
			get; private set;
		}

		public int Failed
		{
			get; private set;
		}

		/// <summary>
		/// NaN readings are skipped. Exactly zero counts as failed, and any other value counts as
		/// success.
		/// </summary>
		public void Add(QualityData data)
		{
			if (double.IsNaN(data.Performance))
				return;
			if (data.Performance == 0.0)
				Failed++;
			else
				Success++;
		}
	}
}
