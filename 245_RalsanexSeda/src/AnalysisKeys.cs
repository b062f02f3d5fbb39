using System;

namespace Ralsanex.Seda
{
	/// <summary>
	/// The keys an analysis found on an acquisition and that later processing starts from: the
	/// fiber end time and the referenced end position (dEP), in seconds.
	/// </summary>
	[Serializable]
	public class AnalysisKeys : ICloneable
	{
		public double FiberEndTime { get; set; }

		public double ReferencedEP { get; set; }

		public object Clone()
		{
			return MemberwiseClone();
		}
	}
}
