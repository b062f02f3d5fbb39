using System;
using System.Linq;
using Ralsanex.Kernos.Calculation;
using OtdrCorrection.SignalProcessing;

namespace Ralsanex.Otdr.SignalProcessing
{
	/// <summary>
	/// Summary description for AcquisitionSection.
	/// </summary>
	public class AcquisitionSection
	{

		/// <summary>
		/// Set only by the one-argument constructor; members that read it either throw or return
		/// NaN when it is null, except the resolution and time accessors.
		/// </summary>
		private AcquisitionData acqData;
		/// <summary>
		/// provides a reference to this AcquisitionSection's AcquisitionData.
		/// </summary>
		public AcquisitionData AcqData { get { return acqData; } }
		/// <summary>
		/// int.MinValue marks "not yet computed"; SnrAtStart and SnrAtStop return NaN while either
		/// index is negative.
		/// </summary>
		private int idxStart = int.MinValue;
		/// <summary>
		/// provides a reference to the start tof (f) of this section
		/// </summary>
		public int IdxStart { get { return idxStart; } }
		private int idxStop = int.MinValue;
		/// <summary>
		/// provides a reference to the end tof (f) of this section
		/// </summary>
		public int IdxStop { get { return idxStop; } }
/// <summary>
		/// provides access to the starting sample time in section time coordinates
		/// </summary>
		public double TofF_Start
		{
			get
			{
				return acqData.ConvertSampleIndexToTraceTime(idxStart);
			}
			set
			{
				// Times outside RangeStart..RangeEnd are ignored silently, so the index keeps its
				// previous value rather than being clamped.
				if (value >= acqData.RangeStart && value <= acqData.RangeEnd)
				{ 
					idxStart = acqData.ConvertTraceTimeToSampleIndex(value);
				}
			}
		}
		/// <summary>
		/// provides access to the stopping sample time in section time coordinates
		/// </summary>
		public double TofF_Stop
		{
			get
			{
				return acqData.ConvertSampleIndexToTraceTime(idxStop);
			}
			set
			{
				if (value >= acqData.RangeStart && value <= acqData.RangeEnd)
				{
					idxStop = acqData.ConvertTraceTimeToSampleIndex(value);
				}
			}
		}
		private double resolution = double.PositiveInfinity;
		/// <summary>
		/// provides access to the section-averaged (or sometimes specific) resolution
		/// of this section.
		/// </summary>
		public double Resolution { get { return resolution; } }
		/// <summary>
		/// provides access to the SNR value for the section at this instant.
		/// </summary>
		public double SnrAtStart
		{
			get
			{
				if (AcqData == null || idxStart < 0 || idxStop < 0)
					return double.NaN;
				float sample = acqData.SummedSamples[idxStart];
				// The factor 5 rather than 10 or 20 follows the convention that one-way OTDR
				// decibels are half of the round-trip level. SNR thresholds passed in elsewhere
				// use the same factor.
				return 5.0 * Math.Log10(sample / acqData.UnfilteredRawDataRmsNoise);
			}
		}
		/// <summary>
		/// provides access to the SNR value for the section at this instant.
		/// </summary>
		public double SnrAtStop
		{
			get
			{
				if (AcqData == null || idxStart < 0 || idxStop < 0)
					return double.NaN;
				float sample = acqData.SummedSamples[idxStop];
				return 5.0 * Math.Log10(sample / acqData.UnfilteredRawDataRmsNoise);
			}
		}
		/// <summary>
		/// constructor with null initializations
		/// </summary>
		public AcquisitionSection() {;}
		/// <summary>
		/// constructor with basic initializations
		/// </summary>
		public AcquisitionSection(AcquisitionData acqData):this()
		{
			this.acqData = acqData;
		}
		/// <summary>
		/// scans the summed samples of this section in the direction of
		/// decreasing trace time for the earliest (lowest sample index) sample whose 
		/// summed value is less than the saturation level.
		/// </summary>
		public void IdentifyFirstRbsUnsaturatedSample()
		{
			if (acqData == null)
				throw new InvalidOperationException("Cannot identify an unsaturated sample if no acqData is provided.");
			// When the saturation level is above the expected injection the trace cannot saturate,
			// so the section starts at the first sample.
			if (acqData.SaturationLevel > acqData.ExpectedInjection)
			{
				idxStart = 0;
				return;
			}
			// Example: a 100 ns pulse sampled every 8 ns gives width 12 and a 60-sample median
			// window. The window is capped at the trace length.
			int width = Math.Max(1, (int)Math.Floor(acqData.NominalPulseWidth / acqData.DeltaT));
			int smooth = Math.Min(5 * width, acqData.SummedSamples.Length);
			float[] samples = acqData.SummedSamples;
			double[] flat = new double[samples.Length];
			// The sliding median removes spikes so that a single noisy sample does not move the
			// saturation crossing.
			DspTools.FastMedianSliding(samples, 0, samples.Length - 1, smooth, flat);

			// The linear saturation level is scaled by the decimation and averaging counts so it
			// is in the same units as the summed samples.
			double saturation = acqData.SaturationLevelLinear * acqData.NumberOfAddedSamplesDecimation * acqData.NumberOfAverages;
			idxStart = AcquisitionDataTools.FindEndOfSignalIndexBackward(flat, saturation);
			// Steps one sample past the last saturated sample, clamped to the final index.
			idxStart = Math.Min(idxStart + 1, acqData.SummedSamples.Length - 1);
		}
		/// <summary>
		/// scans the summerd sample values for the index of the first sample counting backwards (decreasing
		/// trace time or sample index) whose SNR exceeds the minSnr.  Can be used to determine the end of the
		/// RBS signal as a result of decreasing SNR (increasing noise) vs. that when the RBS signal amplitude
		/// becomes very low (very near the noise amplitude).
		/// </summary>
		/// <param name="minSnr"></param>
		public void IdentifyLastSampleAboveSnrThreshold(double minSnr)
		{
			if (acqData == null)
				throw new InvalidOperationException("Cannot identify an last sample above snr if no acqData is provided.");

			double threshold = acqData.UnfilteredRawDataRmsNoise;
			// Inverse of the SNR formula: a minSnr of 10 gives a threshold of 100 times the RMS
			// noise.
			threshold *= Math.Pow(10.0, minSnr/5.0);
			idxStop = Math.Max(0,AcquisitionDataTools.FindEndOfRBSLevelIndex(acqData, threshold));
		}
		/// <summary>
		/// determines the start and stop (indices & times) for this section
		/// </summary>
		/// <param name="minSnr"></param>
		public void ComputeRbsValidSection(double minSnr)
		{
			// Start must be found before stop so that a stop at or before the start can be
			// collapsed onto it.
			IdentifyFirstRbsUnsaturatedSample();
			IdentifyLastSampleAboveSnrThreshold(minSnr);

			// A stop not after the start leaves an empty section, which the collection then
			// discards.
			if (idxStop <= idxStart)
			{
				idxStop = idxStart;
			}

		}
		/// <summary>
		/// assumes that the current section is already set and that the reported signal step is an
		/// 'extra' step corresponding to the longest pulse.
		/// </summary>
		/// <param name="signalStep"></param>
		public void ComputeSectionResolution(double signalStep)
		{
			// Time constant of a single-pole filter with the acquisition bandwidth.
			double tau = 1.0/(2.0*Math.PI*acqData.Bandwidth);
			// Decay in the same 5·log10 units after one nanosecond, a negative number.
			double alpha = 5.0 * Math.Log10(Math.Exp(-1.0E-9/tau));
			// Nanoseconds for the response to fall by the signal step plus a 3-unit margin,
			// converted to seconds. The sign of the step is ignored.
			double deltaT = -(Math.Abs(signalStep) + 3.0) / alpha * 1.0E-9;
			// The nominal pulse width is added on top of the filter settling time.
			deltaT += acqData.NominalPulseWidth;
			this.resolution = deltaT;
		}
	}
}
