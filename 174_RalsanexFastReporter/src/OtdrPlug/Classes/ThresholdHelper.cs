/*
 * Immutable holder that pairs a BasicThreshold with two flags saying whether span start and end
 * values are included, all set once by the constructor.
 */
using Ralsanex.Otdr.Threshold;

namespace Ralsanex.FastReporter.OtdrPlug.Classes
{
	public class ThresholdHelper
	{
		public BasicThreshold BasicThreshold { get; }
		public bool IncludeSpanStartValue { get; }
		public bool IncludeSpanEndValue { get; }

		public ThresholdHelper(BasicThreshold basicThreshold, bool includeSpanStartValue, bool includeSpanEndValue)
		{
			BasicThreshold = basicThreshold;
			IncludeSpanStartValue = includeSpanStartValue;
			IncludeSpanEndValue = includeSpanEndValue;
		}
	}
}
