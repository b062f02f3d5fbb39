using System;

namespace Ralsanex.Otdr.SignalProcessing.Calibration {
	/// <summary>
	/// Provides methods to estimating the physical length of Long Delay Lines (LDLs).
	/// </summary>
	public class CalibrationDelayLine {
		/// <summary>
		/// Default constructor.
		/// </summary>
		public CalibrationDelayLine() {
		}

		/// <summary>
		/// Method that searches for delay lines with an approximate length. This method finds
		/// the delay line length in the given <paramref name="trace" />.
		/// </summary>
		/// <param name="trace"><see cref="SinglePulseTrace" />.</param>
		/// <param name="approxLength">
		/// Approximation to the length of the delay lines wanted [m].
		/// </param>
		/// <returns>Delay line length [m], 0.0 if not found.</returns>
		public double DelayLineLength(SinglePulseTrace trace, int approxLength) {
			// check input
			if (trace == null)
				throw new ArgumentNullException("trace");
			if (approxLength <= 0)
				throw new ArgumentOutOfRangeException("approxLength");

			// number of samples in approxLength
			int approxLengthSamples =
				trace.ConvertPositionToSampleIndex(approxLength);

			// shorthand
			double[] d = trace.Samples;

			// Half the expected span in samples, used as the lag for the end search and as the
			// minimum accepted length.
			int si = (int) Math.Round(0.5 * approxLengthSamples);

			// temporary variables to store stuff
			int start = 0, stop = 0, maxStart = 0, searchStop = 0;

			// get maximum value
			int idxMax = FindMax(d, 0, d.Length - 1);

			// Walk left from the global maximum until the trace drops below the noise floor; if it
			// never does, maxStart stays 0.
			for (int n = idxMax; n > 0; n--)
				if (d[n] < trace.RmsNoise) {
					maxStart = n + 1;
					break;
				}

			// get end of peak
			int end =
				FindMax(d, maxStart, maxStart + (int) Math.Round(0.5 * approxLengthSamples));

			// find half-level
			double half = d[maxStart] + (d[end] - d[maxStart]) / 2.0;

			// find start of peak
			for (int n = maxStart; n < end; n++)
				if (d[n] >= half) {
					start = n;
					break;
				}

			// compute Lsa for peak
			Lsa lsa = new Lsa();
			// Fit only the middle of the expected fiber (40%..60% of its length past start) so
			// neither reflection skews the slope.
			lsa.Fit(start + (int) Math.Round(0.4 * approxLengthSamples), start +
				(int) Math.Round(0.6 * approxLengthSamples), d);
			lsa.Errors(start + (int) Math.Round(0.4 * approxLengthSamples), start +
				(int) Math.Round(0.6 * approxLengthSamples), d);
			// Twice the fit's RMS error is the tolerance for calling the trace flat between two
			// points half a span apart.
			double acc = 2.0 * lsa.RmsError;

			// Scan left from the maximum until d[n] and d[n - si] agree within that tolerance,
			// which marks the fiber body before the end reflection.
			for (int n = idxMax; n > (start + si); n--) {
				double dyLSA = Math.Abs(d[n] - d[n - si]);
				if (dyLSA < acc) {
					searchStop = n;
					break;
				}
			}

			// Stop is the first sample that reaches halfway between that flat level and the peak.
			double HStop = d[searchStop] + (d[idxMax] - d[searchStop]) / 2.0;

			for (int n = searchStop; n < idxMax; n++)
				if (d[n] >= HStop) {
					stop = n;
					break;
				}

			int lengthAcc = stop - start;
			// A span shorter than half the expected length is treated as not found, giving 0 m.
			if (lengthAcc < si)
				lengthAcc = 0;

			return trace.ConvertSampleIndexToPosition(lengthAcc);
		}

		/// <summary>
		/// Find index to maximum value in sequence <paramref name="data" />.
		/// </summary>
		/// <param name="data">Data sequence.</param>
		/// <param name="start">Start index.</param>
		/// <param name="end">End index.</param>
		/// <returns>Index to maximum value.</returns>
		private static int FindMax(double[] data, int start, int end) {
			int m = start;

			for (int n = start; n <= end; n++)
				if (data[n] > data[m])
					m = n;

			return m;
		}
	}
}
