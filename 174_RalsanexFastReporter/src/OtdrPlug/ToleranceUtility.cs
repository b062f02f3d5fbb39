/*
 * Chooses an event-matching tolerance for a pulse, trying three sources in order: a configured
 * tolerance keyed by pulse, a value computed from the trace, then a fixed minimum.
 */
using Ralsanex.FastReporter.OtdrPlug;
using Ralsanex.Otdr;
using Ralsanex.Otdr.SignalProcessing;

namespace Ralsanex.FastReporter.OtdrPlug
{
	public class ToleranceUtility
	{
		/// <summary>
		/// Shared properties instance, created once when the type is first used.
		/// </summary>
		private static readonly OtdrProperties OtdrProperties = OtdrPlug.OtdrProperties.CreateInstance();

		public static double GetTolerance(string pulse, Kernos.Optical.Measure trace)
		{
			// NaN means "not found yet"; a configured value that is itself NaN also falls through
			// to the trace-based default.
			double tolerance = double.NaN;
			if (!string.IsNullOrEmpty(pulse) && OtdrProperties.EventMatchingTolerances != null)
			{
				foreach (var item in OtdrProperties.EventMatchingTolerances.Keys)
				{
					// Only the part of the key before the first '|' is compared; for example, key
					// "10|1550" matches pulse " 10 ". The first such key in enumeration order
					// wins.
					if (item.Split("|".ToCharArray())[0] == pulse.Trim() && OtdrProperties.EventMatchingTolerances.ContainsKey(item))
					{
						tolerance = OtdrProperties.EventMatchingTolerances[item];
						break;
					}
				}
			}
			if (double.IsNaN(tolerance))
			{
				if (trace != null)
				{
					if (trace is SinglePulseTrace)
					{
						// The computed default is multiplied by 1000 before it is returned.
						tolerance = (EventMatching.ComputeDefaultTolerance(((SinglePulseTrace)trace as SinglePulseTrace))) * 1000;
					}
					else if (trace is BidirectionalTrace)
					{
						tolerance = (EventMatching.ComputeDefaultTolerance((BidirectionalTrace)trace as BidirectionalTrace)) * 1000;
					}
					else
					{
						tolerance = ValueRange.MinEventMatchTolerance;
					}
				}
				else
				{
					// A null trace, like an unrecognised trace type, gets
					// ValueRange.MinEventMatchTolerance (20).
					tolerance = ValueRange.MinEventMatchTolerance;
				}
			}
			return tolerance;
		}
	}
}
