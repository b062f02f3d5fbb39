/*
 * Accumulates raw per-phase ADC records into AcquisitionData objects for each gain mode (low,
 * normal, high) and corrects and filters them into normalized float buffers held in fields of this
 * object. It then decides where each gain's data is used and stitches the pieces into one ushort
 * log trace on the SinglePulseTrace. ComputeStitch, ComputeOtdrTrace and the noise-measuring
 * methods read the filtered buffers that NormalizeAndFilter or FilterData left behind, so a gain
 * must be filtered before it is stitched. Stitch decisions are stored on each AcquisitionData as
 * used-portion and stitch-computation times; ComputeOtdrTrace turns these into sample counts and
 * calls ApplyRayleighStitching, then ApplyFresnelStitching. The exclusion-region bounds, phase
 * pattern, tailing coefficients and overlap indices are also fields shared across calls, so call
 * order changes results.
 */
using System;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Optical;
using Ralsanex.Kernos.Tools;

namespace Ralsanex.Otdr.SignalProcessing
{
	/// <summary>
	/// Contains algorithms to stitch and filter the acquisitions.
	/// </summary>
	class AcqSignalProcessing
	{	
		#region Private declarations

		/// <summary>
		/// Attenuation settings in dB OTDR per second. The typical value is passed to
		/// CalculateTailingCorrection. The maximum is mirrored into stitchAlgorithms by its
		/// property setter.
		/// </summary>
		double typicalAttenuationDbOtdrPerSec = 35000;
		double maxAttenuationDbOtdrPerSec = 70000;
		double minAttenuationDbOtdrPerSec = 10000;

		/// <summary>
		/// Tailing-correction line for the high-gain data, in 5·log10 units per sample index: value
		/// = ordinate + slope·i, clipped at limitForTailingDb. The offset term, when positive, is
		/// subtracted back as 10^(offset/5). These are loaded from and written back to the
		/// acquisition's TailingCorrection.
		/// </summary>
		double slopeCorrectionForTailing;
		double ordinateCorrectionForTailing;
		double offsetCorrectionForTailing;
		double limitForTailingDb;
		
		/// <summary>
		/// Offset sample range excluded from offset statistics, start inclusive. Both 0 means no
		/// zone. GhostIsFoundInOffset sets it, and it is never reset here, so a zone found once
		/// stays in force for every gain and every later Accumulate, FilterData and RecomputeOffset
		/// call.
		/// </summary>
		int exclusionRegionStart;
		int exclusionRegionEnd;

		/// <summary>
		/// Set by ComputeOtdrTrace when a forced high-gain stitch finds the APD potentially
		/// oscillating. It is cleared only on the normal forced-stitch path.
		/// </summary>
		bool skipHighGainDueToApdOscillation = false;

		// Allocated areas to take the filtered data compatible with dynamic range processing.
		float[] normalizedFilteredLowGainData;
		/// <summary>
		/// Normalized filtered samples for each gain mode. AllocateFilterBuffers creates each one
		/// on first use, FilterData fills it, and the stitching methods read it and rescale it in
		/// place.
		/// </summary>
		float[] normalizedFilteredNormalGainData;
		float[] normalizedFilteredHighGainData;
		
		/// <summary>
		/// Lengths of the offset buffers below, last allocated for each gain. A change in an
		/// acquisition's offset sample count triggers reallocation.
		/// </summary>
		int offsetLowGainBufferSize;
		int offsetNormalGainBufferSize;
		int offsetHighGainBufferSize;
		
		/// <summary>
		/// Normalized filtered offset samples for each gain. ValidateOffsets scans them for ghosts,
		/// and PreReflectionPreFilter receives the buffer.
		/// </summary>
		float[] normalizedFilteredLowGainOffsetData;
		float[] normalizedFilteredNormalGainOffsetData;
		float[] normalizedFilteredHighGainOffsetData;

		// Used for the APD oscillation patch.
		bool apdPotentiallyOscillating = false;
		/// <summary>
		/// Working copy of the current acquisition's summed samples. FilterData copies into it, the
		/// electronic corrections and PreFilter modify it in place, and the IIR filter reads it.
		/// </summary>
		float[] preFilteredData = null;

		/// <summary>
		/// When true, the stitch searches pass 12 instead of 10 to DetermineStitchPositions. For
		/// the low-gain stitch, the saturation test also needs NormalGainTrulySaturates.
		/// </summary>
		bool lowNoiseOnOriginalStitch = false;

        /// <summary>
        /// Number of trailing gain samples per record routed into SummedAdditionalSamples instead
        /// of SummedSamples by Accumulate.
        /// </summary>
        int addedEPForRepRateAnalysis = 0;

		// Used for additionnal filtering on time-of-flight displays.
		float[] normalizedFilteredTwoBandwidthsData = null;

		/// <summary>
		/// Origin in seconds used by GetOriginAndEndPositionSec to place the first usable sample of
		/// each acquisition.
		/// </summary>
		double originSec = 0;

		/// <summary>
		/// Low-bandwidth RMS noise at the last tailing fit. It starts at 100, so the first
		/// ApplyLinearityCorrection fits unless the noise is 99 or above.
		/// </summary>
		double rmsNoiseWhenCorrectingTailing = 100;

		/// <summary>
		/// When false, IsAPDPotentiallyOscillating returns false before scanning, unless an earlier
		/// call already latched the oscillation flag.
		/// </summary>
		bool apdOscillationPatchEnabled = true;

		/// <summary>
		/// Overlap indices and jumping method returned by DetermineAnyForcedStitchPosition.
		/// ApplyRayleighStitching uses them to blend normal into high gain, and a new ordinary
		/// high-gain stitch point resets all three to 0.
		/// </summary>
		int stitchOverlapTransitionStartIndex = 0;
		int stitchOverlapTransitionEndIndex = 0;
		int stitchingMethod = 0;

		/// <summary>
		/// Stitch search helper. Its ExclusionZones and DoFavorEarlyHighGainStitch are reassigned
		/// before each search.
		/// </summary>
		StitchAlgorithms stitchAlgorithms = new StitchAlgorithms();
		/// <summary>
		/// Differential-gain helper. It supplies tailing exclusion zones and compensated
		/// local-error acquisitions, and it processes prefiltered data when enableDiffGainAnalysis
		/// is set.
		/// </summary>
		DiffGainAnalysis diffGainAnalysis = new DiffGainAnalysis();
		bool enableDiffGainAnalysis;

		/// <summary>
		/// Mean offset of the latest Accumulate call, averaged over phases and divided by
		/// decimation and the input's average count.
		/// </summary>
		double lastOffsetOneAverage;

		/// <summary>
		/// Acquisition used to build the current phase pattern and the average count it had then.
		/// Together with phaseCorrection, these decide whether BuildPulseWidthPhasePattern
		/// recomputes.
		/// </summary>
		AcquisitionData refAcqDataForPhaseCorrection;
		float[] phaseCorrection;
		double[] phaseStdLevel;
		int phaseCorrectionAcqDataAverages;

		bool doApplyAdcUndershootCorrection = false;

		/// <summary>
		/// When true, the ADC pipeline patch runs with built-in defaults (5e6 bandwidth, trigger
		/// factor 400) instead of the acquisition's AdcPatch settings.
		/// </summary>
		private static bool ForceAdcPatch = false;

		#endregion

		#region Constructor

		public AcqSignalProcessing()
		{
		}

		#endregion
		
		#region Properties

		/// <summary>
		/// Origin shared by every GetOriginAndEndPositionSec call in this class. Changing it moves
		/// RangeStart and RangeEnd on the next stitch.
		/// </summary>
		[UnitAttribute(Unit.s)]
		public double OriginSec
		{
			get
			{
				return originSec;
			}
			set
			{
				originSec = value;
			}
		}

		/// <summary>
		/// Get/set the typical attenuation to use to detect event
		/// in the processing algorithms.
		/// </summary>
		public double TypicalAttenuationDbOtdrPerSec
		{
			get
			{
				return typicalAttenuationDbOtdrPerSec;
			}
			set
			{
				typicalAttenuationDbOtdrPerSec = value;
			}
		}

		/// <summary>
		/// Get/set the maximum attenuation to support in the processing algorithms.
		/// </summary>
		public double MaxAttenuationDbOtdrPerSec
		{
			get
			{
				return maxAttenuationDbOtdrPerSec;
			}
			// Also pushes the value into stitchAlgorithms, so stitch searches see the new limit
			// without another call.
			set
			{
				// Change in both SignalProcessing and measurement task library
				maxAttenuationDbOtdrPerSec = value;
				stitchAlgorithms.MaxAttenuationDbOtdrPerSec = value;
			}
		}

		/// <summary>
		/// Get/set the minimum attenuation to support in the processing algorithms.
		/// </summary>
		public double MinAttenuationDbOtdrPerSec
		{
			get
			{
				return minAttenuationDbOtdrPerSec;
			}
			set
			{
				minAttenuationDbOtdrPerSec = value;
			}
		}


		/// <summary>
		/// Chooses the 12 rather than 10 argument in ComputeStitch searches, and makes the low-gain
		/// transition also require NormalGainTrulySaturates.
		/// </summary>
		public bool LowNoiseOnOriginalStitch
		{
			get
			{
				return lowNoiseOnOriginalStitch;
			}
			set
			{
				lowNoiseOnOriginalStitch = value;
			}
		}

		/// <summary>
		/// Check if for the given wavelength in the trace, the high gain portion should be skipped.
		/// </summary>
		public bool SkipHighGainDueToApdOscillation
		{
			// Read-only result of the last ComputeOtdrTrace forced high-gain stitch.
			get
			{
				return skipHighGainDueToApdOscillation;
			}
		}


		public bool ApdOscillationPatchEnabled
		{
			get
			{
				return apdOscillationPatchEnabled;
			}
			set
			{
				apdOscillationPatchEnabled = value;
			}
		}


        /// <summary>
        /// Sample count carved from the end of each gain block into SummedAdditionalSamples. Set it
        /// before Accumulate allocates, because arrays are sized only when an acquisition is first
        /// created.
        /// </summary>
        public int AddedEPForRepRateAnalysis
        {
            get
            {
                return addedEPForRepRateAnalysis;
            }
            set
            {
                addedEPForRepRateAnalysis = value;
            }
        }

		/// <summary>
		/// Mean offset of the last accumulated record, scaled to one average and one decimated
		/// sample.
		/// </summary>
		public double LastOffsetOneAverage
		{
			get
			{
				return lastOffsetOneAverage;
			}
		}

		/// <summary>
		/// Per-phase relative gain from BuildPulseWidthPhasePattern, or null when no pattern passed
		/// its checks.
		/// </summary>
		public float[] PhaseCorrection
		{
			get
			{
				return phaseCorrection;
			}
		}

		/// <summary>
		/// Relative standard deviation for each phase, stored with the last accepted phase pattern.
		/// </summary>
		public double[] PhaseCorrectionStdLevel
		{
			get
			{
				return phaseStdLevel;
			}
		}

		public bool DoApplyAdcUndershootCorrection
		{
			get
			{
				return doApplyAdcUndershootCorrection;
			}
			set
			{
				doApplyAdcUndershootCorrection = value;
			}
		}

		public bool EnableDiffGainAnalysis
		{
			get
			{
				return enableDiffGainAnalysis;
			}
			set
			{
				enableDiffGainAnalysis = value;
			}
		}

		/// <summary>
		/// Exclusion zones currently loaded into the stitch helper. FillTailingExclusionZones
		/// replaces them before each stitch.
		/// </summary>
		public ExclusionZoneList StitchExclusionZones
		{
			get
			{
				return stitchAlgorithms.ExclusionZones;
			}
		}

		/// <summary>
		/// Returns the tailing zones the differential-gain helper detected for the gain mode, cast
		/// from int.
		/// </summary>
		public ExclusionZoneList GetDiffProcessingTailingZones(int gainMode)
		{
			if (diffGainAnalysis != null)
				return diffGainAnalysis.GetOriginalTailingZones((GainMode)gainMode);
			return null;
		}


		/// <summary>
		/// Returns the tailing zones after the helper's adjustment, which are what
		/// FillTailingExclusionZones installs for stitching.
		/// </summary>
		public ExclusionZoneList GetAdjustedDiffProcessingTailingZones(int gainMode)
		{
			if (diffGainAnalysis != null)
				return diffGainAnalysis.GetTailingZones((GainMode)gainMode);
			return null;
		}



		/// <summary>
		/// Delegates to the differential-gain helper, without the null check the neighbouring
		/// members use.
		/// </summary>
		internal bool IsCompensated(AcquisitionData acqData)
		{
			return diffGainAnalysis.IsCompensated(acqData);
		}

		/// <summary>
		/// Appends the helper's compensated normal-gain and high-gain acquisitions, when present,
		/// to the trace's local errors so they travel with the trace.
		/// </summary>
		internal void StoreCompensatedData(SinglePulseTrace trace)
		{
			if (diffGainAnalysis != null)
			{
				AcquisitionData compAcqData = diffGainAnalysis.GetCompensatedAcquisitionData(GainMode.Normal);
				if (compAcqData != null)
					trace.TraceLocalErrors.Add(compAcqData);
				compAcqData = diffGainAnalysis.GetCompensatedAcquisitionData(GainMode.High);
				if (compAcqData != null)
					trace.TraceLocalErrors.Add(compAcqData);
			}
		}

		#endregion

		#region Public methods


		/// <summary>
		/// Do normalization and filtering according to the processing settings
		/// associated to the acquisition passed in.
		/// </summary>
		/// <param name="inputAcquisition"></param>
		/// <param name="resultingTrace"></param>
		public void NormalizeAndFilter(AcquisitionData inputAcquisition, SinglePulseTrace resultingTrace, bool skipFilter)
		{
			// Finds the trace acquisition matching the input's gain mode, nominal pulse width and
			// wavelength. With no match the variable is null and AllocateFilterBuffers throws
			// ArgumentNullException.
			AcquisitionData dataWhereToFilter = null;
			foreach (AcquisitionData acq in resultingTrace.AcquisitionDatas)
			{
				dataWhereToFilter = acq;
				if (dataWhereToFilter.GainMode == inputAcquisition.GainMode
					&& dataWhereToFilter.NominalPulseWidth == inputAcquisition.NominalPulseWidth
					&& dataWhereToFilter.NominalWavelength == inputAcquisition.NominalWavelength)
					break;
				// Reset on each miss so that running off the end of the list leaves null rather
				// than the last acquisition.
				dataWhereToFilter = null;
			}

			// The helper must see the current trace before PreFilter can call its processing
			// methods.
			diffGainAnalysis.SinglePulseTrace = resultingTrace;

			float[] dataBeingFiltered, offsetDataBeingFiltered;
			// Diff gain modes receive null buffers here.
			AllocateFilterBuffers(dataWhereToFilter, out dataBeingFiltered, out offsetDataBeingFiltered);

			// Detect if APD potentially oscillating.
			if (dataWhereToFilter.GainMode == (int)GainMode.High && IsAPDPotentiallyOscillating(resultingTrace))
			{
				// For a potentially oscillating APD, both bandwidths are raised four-fold, capped
				// at 1.25e6. For example, 2e5 becomes 8e5, and 5e5 becomes 2e6, which is capped to
				// 1.25e6. The change is written onto the acquisition, so it persists into later
				// filtering.
				if (dataWhereToFilter.HighBandwidthFilter < 1.25e6)
				{
					dataWhereToFilter.HighBandwidthFilter *= 4;
					if (dataWhereToFilter.HighBandwidthFilter > 1.25e6)
						dataWhereToFilter.HighBandwidthFilter = 1.25e6;
				}
				if (dataWhereToFilter.LowBandwidthFilter < 1.25e6)
				{
					dataWhereToFilter.LowBandwidthFilter *= 4;
					if (dataWhereToFilter.LowBandwidthFilter > 1.25e6)
						dataWhereToFilter.LowBandwidthFilter = 1.25e6;
				}
			}

			// lowBandwidthOnly is false, so the normal path runs: a high-bandwidth pass plus, when
			// the two bandwidths differ, a low-bandwidth pass joined at a transition.
			FilterData(resultingTrace, dataWhereToFilter, dataBeingFiltered, offsetDataBeingFiltered, skipFilter, false);
		}

		/// <summary>
		/// Learns a per-phase gain pattern from the trace acquisition with the highest
		/// normalized-power-to-noise score. The pattern is taken from a fixed window just before
		/// the output connector and cached in fields until the reference acquisition or its average
		/// count changes.
		/// </summary>
		public void BuildPulseWidthPhasePattern(AcquisitionData inputAcquisition, SinglePulseTrace trace)
		{
			// Missing inputs return early and leave any cached pattern untouched.
			if (inputAcquisition == null
				|| inputAcquisition.SummedSamples == null
				|| trace == null)
				return;

			// The pattern applies only to the C3OTDR family with pulses of at most 1.5e-8 s.
			// Otherwise the cache is cleared so CorrectPulseWidthPhasePattern does nothing.
			Module7000DInformation moduleInfo = trace.UnitA as Module7000DInformation;
			if (moduleInfo == null
				|| moduleInfo.OtdrFamily != ModuleFamily.C3OTDR
				|| inputAcquisition.NominalPulseWidth > 1.5e-8)
			{
				refAcqDataForPhaseCorrection = null;
				phaseCorrection = null;
				return;
			}

			// Single-fiber modules also clear the cache and skip the pattern.
			if (moduleInfo != null
				&& moduleInfo.FiberCode == FiberCode.Single)
			{
				// Single fiber module.
				refAcqDataForPhaseCorrection = null;
				phaseCorrection = null;
				return;
			}

			// Identify selected acq data in the trace.
			bool selectedAcqDataInTrace = false;
			// Reference comparison: true only if this exact object is in the trace's list.
			foreach (AcquisitionData acq in trace.AcquisitionDatas)
				selectedAcqDataInTrace |= (acq == inputAcquisition);

			// Try to find trace with largest power stitched on it.
			AcquisitionData toUse = null;
			// Starting the maximum at 0 means only acquisitions with a positive score can be
			// chosen. If none has one, toUse stays null.
			double powerDbOtdr = 0;
			foreach (AcquisitionData acq in trace.AcquisitionDatas)
			{
				// Score = ExpectedInjectionLinear × 2^(NormalizationExponent − BaseSumBits) ×
				// stitch gain ÷ raw RMS noise ÷ NormalizationFactor.
				double linearValue = acq.ExpectedInjectionLinear *
					Math.Pow(2, acq.NormalizationExponent - acq.BaseSumBits) *
					acq.NormalizationGainAppliedForStitch /
					acq.UnfilteredRawDataRmsNoise /
					acq.NormalizationFactor;

				if (linearValue > powerDbOtdr)
				{
					powerDbOtdr = linearValue;
					toUse = acq;
				}
			}

			// The cache is invalidated if the input is not in the trace, the best acquisition
			// changed, or its average count differs from the one recorded with the last accepted
			// pattern.
			if (!selectedAcqDataInTrace
				|| refAcqDataForPhaseCorrection != toUse
				|| (toUse != null && phaseCorrectionAcqDataAverages != toUse.NumberOfAverages))
			{
				refAcqDataForPhaseCorrection = null;
				phaseCorrection = null;
			}

			// A stored reference with a null pattern means an earlier attempt on the same
			// acquisition was rejected, so it is not retried.
			if (phaseCorrection != null
				|| refAcqDataForPhaseCorrection != null
				|| toUse == null)
				return;

			// A best score below 100 gives no pattern and leaves the reference unset, so the next
			// call tries again.
			if (powerDbOtdr < 100)
				return;

			// Get samples count or invalid result detection.
			int numberOfPhases = toUse.NumberOfPhases;

			// Make sure we only use valid data..
			int lastPossibleSample = (int)Math.Floor(toUse.TimeToOutputConnector / toUse.DeltaT);
			// The window ends at the sample of the output connector and starts a fixed duration
			// earlier, converted to samples with DeltaT.
			int firstPossibleSample = lastPossibleSample - (int)Math.Floor(1.7432326466331584e-07 / toUse.DeltaT);

			// The window must lie inside SummedSamples and hold more samples than one full cycle
			// of phases.
			if (firstPossibleSample < 0
				|| lastPossibleSample >= toUse.SummedSamples.Length
				|| lastPossibleSample < firstPossibleSample + numberOfPhases)
				return;

			// The Lsa fit over the window supplies a smooth trend. Each sample is divided by its
			// fitted value so that only the periodic per-phase ripple remains.
			Lsa lsa = new Lsa();
			lsa.Fit(firstPossibleSample, lastPossibleSample, toUse.SummedSamples);
			float[] correction = new float[numberOfPhases];
			double[] phaseStdLevelss = new double[numberOfPhases];
			double[] squareAccumulator = new double[numberOfPhases];
			int[] counts = new int[numberOfPhases];

			float totalAverage = 0;
			double totalSquaresAverage = 0;

			float[] samples = toUse.SummedSamples;
			// Each detrended value goes to phase i % NumberOfPhases. Overall sums are kept too,
			// for a global mean and spread.
			for (int i = firstPossibleSample; i < lastPossibleSample; ++i)
			{
				int index = i % toUse.NumberOfPhases;
				float value = (float)(samples[i] / lsa.ValueFit(i - firstPossibleSample));
				correction[index] += value;
				squareAccumulator[index] += value * value;
				counts[index]++;

				totalAverage += value;
				totalSquaresAverage += value * value;
			}

			totalAverage /= (lastPossibleSample - firstPossibleSample);
			// Overall standard deviation divided by the overall mean, giving a relative spread to
			// compare phases against.
			totalSquaresAverage = Math.Sqrt(totalSquaresAverage / (lastPossibleSample - firstPossibleSample) - Math.Pow(totalAverage, 2));
			totalSquaresAverage /= totalAverage;

			int badStats = 0;
			// Phases with more than two samples get a correction equal to their mean divided by
			// the overall mean. Their relative spread is counted in badStats when it is below the
			// overall relative spread.
			for (int i = 0; i < numberOfPhases; ++i)
			{
				if (counts[i] > 2)
				{
					correction[i] /= counts[i];
					phaseStdLevelss[i] = Math.Sqrt(squareAccumulator[i] / counts[i] - Math.Pow(correction[i], 2));
					correction[i] /= totalAverage;

					phaseStdLevelss[i] /= totalAverage;
					if (phaseStdLevelss[i] < totalSquaresAverage)
						badStats++;
				}
			}

			// At least 60% of phases must pass. With 8 phases, 5 passes give 0.625 and the pattern
			// is kept, while 4 give 0.5 and it is dropped.
			if ((double)badStats / (double)numberOfPhases >= .6)
			{
				phaseCorrection = correction;
				phaseStdLevel = phaseStdLevelss;
				phaseCorrectionAcqDataAverages = toUse.NumberOfAverages;
			}
			else
				phaseCorrection = null;

			// The reference is recorded even on rejection, so the same acquisition is not analysed
			// again while it stays the best.
			refAcqDataForPhaseCorrection = toUse;
		}

		/// <summary>
		/// Divides each sample by its phase's correction, so a 1.02 factor turns 1020 into 1000. It
		/// needs a cached pattern whose length matches the phase count and a buffer as long as
		/// SummedSamples.
		/// </summary>
		internal void CorrectPulseWidthPhasePattern(AcquisitionData inputAcquisition, ref float[] samples)
		{
			if (phaseCorrection == null)
				return;

			if (phaseCorrection.Length != inputAcquisition.NumberOfPhases)
				return;

			if (inputAcquisition.SummedSamples.Length != samples.Length)
				return;

			// Samples at or below three times the raw RMS noise are left unscaled.
			double thresold = 3 * inputAcquisition.UnfilteredRawDataRmsNoise;
			int phases = inputAcquisition.NumberOfPhases;

			for (int length = samples.Length, i = 0; i < length; ++i)
			{
				if (samples[i] > thresold)
					samples[i] /= (float)phaseCorrection[i % phases];
			}
		}


		/// <summary>
		/// Adds an APD undershoot curve modelled by ApdModelling to the corrected samples, sample
		/// by sample.
		/// </summary>
		public void CorrectPonUndershoot(AcquisitionData inputAcquisition, SinglePulseTrace trace, ref float[] correctedData)
		{
			if (inputAcquisition == null
				|| inputAcquisition.SummedSamples == null
				|| trace == null)
				return;

			// correctedData must match SummedSamples in length, because the loop below indexes
			// both with the same bound.
			if (inputAcquisition.SummedSamples.Length != correctedData.Length)
				return;

			Module7000DInformation moduleInfo = trace.UnitA as Module7000DInformation;
			// Unknown and test families are skipped, and so are C3OTDR pulses of 80 ns or less.
			if (moduleInfo == null
				|| moduleInfo.OtdrFamily == ModuleFamily.Unknown
				|| moduleInfo.OtdrFamily == ModuleFamily.Test
				|| (moduleInfo.OtdrFamily == ModuleFamily.C3OTDR && inputAcquisition.NominalPulseWidth <= 80e-9))
				return;

			ApdModelling modelling = new ApdModelling();
			AcquisitionData undershootCorrection = modelling.GenerateUnderschootCorrection(inputAcquisition);
			
			if (undershootCorrection == null)
				return;

			for (int i = 0; i < inputAcquisition.SummedSamples.Length; ++i)
				correctedData[i] += undershootCorrection.SummedSamples[i];
		}

		/// <summary>
		/// Divides the corrected samples by a modelled APD gain error curve from
		/// GetVapdCorrectionLocalError. It is skipped for real-time traces and for the unknown,
		/// test and IOLM families.
		/// </summary>
		public void CorrectVapdUndeshoot(AcquisitionData inputAcquisition, SinglePulseTrace trace, ref float[] correctedData)	
		{
			// Not applied in real time mode.
			if (trace.RealTime ||
				inputAcquisition == null
				|| inputAcquisition.SummedSamples == null
				|| trace == null)
				return;

			Module7000DInformation moduleInfo = trace.UnitA as Module7000DInformation;
			if (moduleInfo == null
				|| moduleInfo.OtdrFamily == ModuleFamily.Unknown
				|| moduleInfo.OtdrFamily == ModuleFamily.Test
				|| moduleInfo.OtdrFamily == ModuleFamily.IOLM)
				return;

			AcquisitionData vapdLocalError = GetVapdCorrectionLocalError(inputAcquisition, trace);

			if (vapdLocalError == null || vapdLocalError.SummedSamples == null)
				return;

			// Uses the shorter of the two lengths, so an error curve shorter than the data only
			// corrects the leading samples.
			int numberPoints = Math.Min(inputAcquisition.SummedSamples.Length, vapdLocalError.SummedSamples.Length);
			for (int i = 0; i < numberPoints; ++i)
				correctedData[i] = correctedData[i] / vapdLocalError.SummedSamples[i];
		}


		/// <summary>
		/// Returns the APD gain error curve for the input's gain mode, pulse width and wavelength.
		/// A curve already in TraceLocalErrors is reused.
		/// </summary>
		internal AcquisitionData GetVapdCorrectionLocalError(AcquisitionData inputAcquisition, SinglePulseTrace trace)
		{
			AcquisitionData vapdLocalError = null;
			// If already created, return it.
			foreach (AcquisitionData localError in trace.TraceLocalErrors)
				if (localError.GainMode == inputAcquisition.GainMode
					&& localError.NominalPulseWidth == inputAcquisition.NominalPulseWidth
					&& localError.NominalWavelength == inputAcquisition.NominalWavelength
					&& localError.LocalErrorType == AcquisitionDataLocalErrorType.VApdCorrection)
				{
					vapdLocalError = localError;
					return vapdLocalError;
				}

			// Look for low gain if any, otherwise use input acquisition.
			AcquisitionData lowGainTmp = null;
			// The model is driven by the low-gain acquisition when one exists, even when
			// correcting normal or high gain.
			if (inputAcquisition.GainMode == (int)GainMode.Low)
				lowGainTmp = inputAcquisition;
			else
			{
				foreach (AcquisitionData acq in trace.AcquisitionDatas)
					if (acq.GainMode == (int)GainMode.Low)
					{
						lowGainTmp = acq;
						break;
					}
			}
			// Without a low-gain acquisition the input itself drives the model and the result is
			// not cached, so each call recomputes it.
			bool normalLowNoise = true;
			if (lowGainTmp == null)
			{
				normalLowNoise = false;
				lowGainTmp = inputAcquisition;
			}

			// The result copies the input's metadata without samples. The APD parameters come from
			// the input acquisition.
			vapdLocalError = inputAcquisition.CloneWithoutSamples();
			ApdModelling modelling = new ApdModelling();
			modelling.Vbr = inputAcquisition.ApdVbr;
			modelling.CurveConstant = inputAcquisition.ApdGainCurveConstant;
			modelling.ApdID = inputAcquisition.ApdId;
			modelling.Rs = inputAcquisition.ApdRs;

			// The typical APD gain is converted from the 5·log10 scale to linear, so 10 gives 10^2
			// = 100.
			vapdLocalError.SummedSamples = modelling.ComputeLocalApdGainErrorFromVApdImpedance(lowGainTmp, Math.Pow(10,(inputAcquisition.TypicalApdGain/5)));
			vapdLocalError.LocalErrorType = AcquisitionDataLocalErrorType.VApdCorrection;

			if (normalLowNoise)
				trace.TraceLocalErrors.Add(vapdLocalError);

			return vapdLocalError;
		}

		/// <summary>
		/// Computes mean and population standard deviation over the first iNumberOfOffsetSamples
		/// values, skipping indices from ExclusionRegionStart up to but not including
		/// ExclusionRegionEnd. The first output is the mean and the second the RMS deviation.
		/// </summary>
		internal void RecomputeStats(int iNumberOfOffsetSamples, float[] pfData, int ExclusionRegionStart, int ExclusionRegionEnd,
			out float AverageRecomputed, out float RMSRecomputed)
		{
			double averageLocal = 0;
			double calculatedValue = 0;
			int numberOfPoints = 0;

			for (int i = 0; i < iNumberOfOffsetSamples; i++)
			{
				if (i < ExclusionRegionStart || i >= ExclusionRegionEnd)
				{
					calculatedValue += pfData[i];
					numberOfPoints++;
				}
			}
			// If every index is excluded, both outputs come out 0.
			if (numberOfPoints != 0)
			{
				calculatedValue = calculatedValue / numberOfPoints;
			}
			for (int i = 0; i < iNumberOfOffsetSamples; i++)
			{
				if (i < ExclusionRegionStart || i >= ExclusionRegionEnd)
				{
					averageLocal = averageLocal + (pfData[i] - calculatedValue) * (pfData[i] - calculatedValue);
				}
			}
			if (numberOfPoints != 0)
			{
				averageLocal = averageLocal / numberOfPoints;
			}
			// A zero or rounding-negative variance yields 0 rather than calling Sqrt.
			if (averageLocal > 0)
				averageLocal = Math.Sqrt(averageLocal);
			else
				averageLocal = 0;
			AverageRecomputed = (float)calculatedValue;
			RMSRecomputed = (float)averageLocal;
		}

		/// <summary>
		/// Looks for a ghost reflection in an offset record. On a hit it stores an exclusion zone
		/// in the shared fields, writes the zone and recomputed noise levels onto the acquisition,
		/// and returns true. The calls below put the mean into averageLocal… and the standard
		/// deviation into calculatedValue….
		/// </summary>
		internal bool GhostIsFoundInOffset(float[] FilteredOffsetData, AcquisitionData DataPtr)
		{
			float[] fresnel = new float[5];
			int maxFresnelGain = 0;
			float maxfresnel = -1e15f;
			float maxDataBeingFiltered = -1e15f;
			int iMaxDataBeingFiltered = 0;
			float maxEchoData = -1e15f;
			int imaxEchoData = 0;
			int i, j;
			int iNumberOfOffsetSamples;
			int start = 0;
			int end = 0;
			// Both the filtered and the raw offset buffers are indexed up to this count, so they
			// must be at least as long as SummedOffsetSamples.
			if (DataPtr.SummedOffsetSamples != null)
				iNumberOfOffsetSamples = DataPtr.SummedOffsetSamples.Length;
			else
				iNumberOfOffsetSamples = 0;

			float[] EchoData = DataPtr.SummedOffsetSamples;
			float calculatedValueFiltered, averageLocalFiltered;
			float calculatedValueFilteredEcho, averageLocalFilteredEcho;
			// Splits the offset into five equal bands and computes the mean of the filtered data
			// in each. The filtered and raw maxima and their indices are tracked across all bands.
			for (i = 0; i < 5; i++)
			{
				j = 0;
				fresnel[i] = 0;
				// Integer band bounds: with 1000 samples, band 2 covers indices 400 to 599.
				for (int k = i * iNumberOfOffsetSamples / 5;k < (i + 1) * iNumberOfOffsetSamples / 5; k++)
				{
					if (FilteredOffsetData[k] > maxDataBeingFiltered)
					{
						maxDataBeingFiltered = FilteredOffsetData[k];
						iMaxDataBeingFiltered = k;
					}
					if (EchoData[k] > maxEchoData)
					{
						maxEchoData = EchoData[k];
						imaxEchoData = k;
					}
					fresnel[i] = fresnel[i] + FilteredOffsetData[k];
					j++;
				}
				if (j != 0)
					fresnel[i] = fresnel[i] / j;
			}
			for (i = 0; i < 5; i++)
			{
				if (fresnel[i] > maxfresnel)
				{
					maxfresnel = fresnel[i];
					maxFresnelGain = i;
				}
			}
			// We are testing 3 areas, so we discard 
			// stats computed on 40% of the trace.
			start = (maxFresnelGain - 1) * iNumberOfOffsetSamples / 5;
			// The candidate zone runs from the start of the band before the loudest band to the
			// end of the loudest band. For example, with 1000 samples and loudest band 2 it is
			// 200..600. For band 0 the start is −200 and is clamped to 0.
			end = (maxFresnelGain + 1) * iNumberOfOffsetSamples / 5;
			// A zone stored by an earlier call replaces the band-based candidate.
			if (exclusionRegionStart != 0 || exclusionRegionEnd != 0)
			{
				start = exclusionRegionStart;
				end = exclusionRegionEnd;
			}
			if (start < 0)
				start = 0;
			if (end > iNumberOfOffsetSamples)
				end = iNumberOfOffsetSamples;
			RecomputeStats(iNumberOfOffsetSamples, FilteredOffsetData, start, end, out averageLocalFiltered, out calculatedValueFiltered);
			RecomputeStats(iNumberOfOffsetSamples, DataPtr.SummedOffsetSamples, start, end, out averageLocalFilteredEcho, out calculatedValueFilteredEcho);
			// First test: the loudest band's mean exceeds three times the filtered standard
			// deviation.
			if (maxfresnel > 3 * calculatedValueFiltered)
			{
				exclusionRegionStart = start;
				exclusionRegionEnd = end;
			}
			else if (iMaxDataBeingFiltered > start && iMaxDataBeingFiltered < end && imaxEchoData > start && imaxEchoData < end)
			{
				// Second test, when both maxima sit inside the zone: it averages a window of
				// ±2×pulse width around the filtered maximum, with at least 100 ns each side. For
				// a 10 ns pulse at DeltaT 2.5 ns, 100 ns gives 40 samples each side.
				double nominalPulseWidth = 2 * DataPtr.NominalPulseWidth;
				if(nominalPulseWidth < 100e-9)
				{
					nominalPulseWidth = 100e-9;
				}
				int exclusionWidth = (int)(nominalPulseWidth / DataPtr.DeltaT);
				fresnel[0] = 0;
				j = 0;
				for (int k = (iMaxDataBeingFiltered - exclusionWidth); k < (iMaxDataBeingFiltered + exclusionWidth); k++)
				{
					if (k >= 0 && k < iNumberOfOffsetSamples)
					{
						fresnel[0] = fresnel[0] + FilteredOffsetData[k];
						j++;
					}
				}
				// The window average is compared with three standard deviations. Failing that, the
				// raw maximum is tested against mean + 7 standard deviations.
				fresnel[0] = fresnel[0] / j;
				if (fresnel[0] > 3 * calculatedValueFiltered)
				{
					exclusionRegionStart = start;
					exclusionRegionEnd = end;
				}
				else if (maxEchoData > averageLocalFilteredEcho + 7 * calculatedValueFilteredEcho)
				{
					exclusionRegionStart = start;
					exclusionRegionEnd = end;
				}
			}
			else if (maxEchoData > averageLocalFilteredEcho + 7 * calculatedValueFilteredEcho)
			{
				// Third test, for a raw spike outside the zone: the zone is re-centred on the
				// spike with ±N/10 samples. For example, with N = 1000 and the spike at 50 it
				// becomes 0..150, and the end is clamped at N − 1.
				if (imaxEchoData < start)
				{
					start = imaxEchoData - iNumberOfOffsetSamples / 10;
					end = imaxEchoData + iNumberOfOffsetSamples / 10;
					if (start < 0)
					{
						start = 0;
					}
					if (end > iNumberOfOffsetSamples - 1)
					{
						end = iNumberOfOffsetSamples - 1;
					}
				}
				if (imaxEchoData > end)
				{
					start = imaxEchoData - iNumberOfOffsetSamples / 10;
					end = imaxEchoData + iNumberOfOffsetSamples / 10;
					if (start < 0)
					{
						start = 0;
					}
					if (end > iNumberOfOffsetSamples - 1)
					{
						end = iNumberOfOffsetSamples - 1;
					}
				}
				{
					exclusionRegionStart = start;
					exclusionRegionEnd = end;
				}
			}
			// Nonzero fields mean a zone is active. Once any call has stored one, every later call
			// takes this branch and returns true.
			if (exclusionRegionStart != 0 || exclusionRegionEnd != 0)
			{
				DataPtr.ExcludedOffsetZoneStart = exclusionRegionStart;
				DataPtr.ExcludedOffsetZoneEnd = exclusionRegionEnd;
				// Both filtered noise levels get the filtered standard deviation divided by
				// NormalizationFactor. The raw level gets the raw offset standard deviation.
				DataPtr.LowBandwidthFilteredRawDataRmsNoise = calculatedValueFiltered / DataPtr.NormalizationFactor;
				DataPtr.HighBandwidthFilteredRawDataRmsNoise = calculatedValueFiltered / DataPtr.NormalizationFactor;
				DataPtr.UnfilteredRawDataRmsNoise = calculatedValueFilteredEcho;
				return true;
			}
			return false;
		}
		

		/// <summary>
		/// Removes a per-phase DC level from the offset, gain and additional samples. The level is
		/// measured on offset samples outside the exclusion zone. Sample i belongs to phase i %
		/// NumberOfPhases.
		/// </summary>
		internal void RecomputeOffset(AcquisitionData DataPtr)
		{
			int iNumberOfOffsetSamples;
			if (DataPtr.SummedOffsetSamples != null)
				iNumberOfOffsetSamples = DataPtr.SummedOffsetSamples.Length;
			else
				iNumberOfOffsetSamples = 0;
			int numberOfPhases = DataPtr.NumberOfPhases;
			int iNumberOfSamples;
			if (DataPtr.SummedSamples != null)
				iNumberOfSamples = DataPtr.SummedSamples.Length;
			else
				iNumberOfSamples = 0;
			float[] offset = DataPtr.SummedOffsetSamples;
			float[] samples = DataPtr.SummedSamples;
			float[] additional = DataPtr.SummedAdditionalSamples;
			int iNumberOfAdditionalSamples;
			if (DataPtr.SummedAdditionalSamples != null)
				iNumberOfAdditionalSamples = DataPtr.SummedAdditionalSamples.Length;
			else
				iNumberOfAdditionalSamples = 0;
			double[] acc = new double[numberOfPhases];
			int[] numberOfPointsPerPhase = new int[numberOfPhases];
			bool acceptRecomputedOffset = true;
			int i = 0;
			for (; i < numberOfPhases; i++)
			{
				acc[i] = 0;
				numberOfPointsPerPhase[i] = 0;
			}
			// Acceptance check: every phase's offset sum over all samples must lie within ±1, or
			// nothing is changed.
			for (i = 0; i < iNumberOfOffsetSamples; i++)
			{
				acc[i % numberOfPhases] += offset[i];
			}
			for (i = 0; i < numberOfPhases; i++)
			{
				if (acc[i] > 1 || acc[i] < -1)
				{
					acceptRecomputedOffset = false;
				}
				acc[i] = 0;
				numberOfPointsPerPhase[i] = 0;
			}
			if (acceptRecomputedOffset)
			{
				for (i = 0; i < iNumberOfOffsetSamples; i++)
				{
					// Here the sample at exclusionRegionEnd is also left out, unlike the half-open
					// range in RecomputeStats.
					if (i < exclusionRegionStart || i > exclusionRegionEnd)
					{
						acc[i % numberOfPhases] += offset[i];
						numberOfPointsPerPhase[i % numberOfPhases]++;
					}
				}
				for (i = 0; i < numberOfPhases; i++)
				{
					acc[i] /= numberOfPointsPerPhase[i];
				}
				// The same per-phase level is subtracted from all three buffers so they stay
				// consistent with each other.
				for (i = 0; i < iNumberOfOffsetSamples; i++)
				{
					offset[i] -= (float)acc[i % numberOfPhases];
				}
				for (i = 0; i < iNumberOfSamples; i++)
				{
					samples[i] -= (float)acc[i % numberOfPhases];
				}
				for (i = 0; i < iNumberOfAdditionalSamples; i++)
				{
					additional[i] -= (float)acc[i % numberOfPhases];
				}
			}
		}

		/// <summary>
		/// Used as a monitoring mechanism.
		/// </summary>
		/// <param name="resultingTrace"></param>
		/// <returns>Returns true if algorithms didn't find any ghost.</returns>
		public bool ValidateOffsets(SinglePulseTrace resultingTrace)
		{
			// Checks high, then normal, then low gain, using the offset buffers from the last
			// filtering. Because the exclusion-zone fields are shared, a zone found in one gain
			// makes the later gains report a ghost too.
			AcquisitionData dataWhereToStitchHighGain = FindAcquisitionData(resultingTrace, GainMode.Normal);
			AcquisitionData dataWhereToStitchSuperHighGain = FindAcquisitionData(resultingTrace, GainMode.High);
			AcquisitionData dataWhereToStitchLowGain = FindAcquisitionData(resultingTrace, GainMode.Low);
			bool exclusionZonesWereFound = false;
			if (dataWhereToStitchSuperHighGain != null && normalizedFilteredHighGainOffsetData != null &&
				GhostIsFoundInOffset(normalizedFilteredHighGainOffsetData, dataWhereToStitchSuperHighGain))
			{
				exclusionZonesWereFound = true;
				RecomputeOffset(dataWhereToStitchSuperHighGain);
			}
			if (dataWhereToStitchHighGain != null && normalizedFilteredNormalGainOffsetData != null &&
				GhostIsFoundInOffset(normalizedFilteredNormalGainOffsetData, dataWhereToStitchHighGain))
			{
				exclusionZonesWereFound = true;
				RecomputeOffset(dataWhereToStitchHighGain);
			}
			if (dataWhereToStitchLowGain != null && normalizedFilteredLowGainOffsetData != null &&
				GhostIsFoundInOffset(normalizedFilteredLowGainOffsetData, dataWhereToStitchLowGain))
			{
				exclusionZonesWereFound = true;
				RecomputeOffset(dataWhereToStitchLowGain);
			}
			// True means no ghost and no offsets recomputed.
			return !exclusionZonesWereFound;
		}

		/// <summary>
		/// Maps the added acquisition's gain to the stitch pairs to redo: low affects low/normal,
		/// high affects normal/high, and normal affects both. With no normal-gain acquisition,
		/// neither pair is redone.
		/// </summary>
		internal void GetAffectedAcqGains(AcquisitionData InputAcquisition, SinglePulseTrace ResultingTrace,
										 out bool UpdateLow, out bool UpdateHigh)
		{
			UpdateLow = false;
			UpdateHigh = false;
			AcquisitionData dataWhereToStitchHighGain = FindAcquisitionData(ResultingTrace, GainMode.Normal);
			switch (InputAcquisition.GainMode)
			{
				case (int)GainMode.Low:
					UpdateLow = true;
					break;
				case (int)GainMode.Normal:
					UpdateLow = true;
					UpdateHigh = true;
					break;
				case (int)GainMode.High:
					UpdateHigh = true;
					break;

			}
			if (dataWhereToStitchHighGain == null)
			{
				UpdateLow = false;
				UpdateHigh = false;
			}
		}

		/// <summary>
		/// Non-overwriting form: existing used portions and stitch windows are kept as the starting
		/// point.
		/// </summary>
		public void ComputeStitch(AcquisitionData dataBeingAdded, SinglePulseTrace resultingTrace)
		{
			ComputeStitch(dataBeingAdded, resultingTrace, false);
		}

		/// <summary>
		/// Finds the time of the first sample at or after OriginSet − DeltaT/2, plus the time of
		/// the last sample and the offset between the two. Sample n sits at (PulseSamplingDelay −
		/// TimeToOutputConnector) + n·DeltaT. For example, with both delays equal, DeltaT = 2 ns,
		/// origin 5 ns and 1000 samples: target 4 ns, index 2, origin 4 ns, correction −1 ns, end 4
		/// + 997·2 = 1998 ns.
		/// </summary>
		internal static void GetOriginAndEndPositionSec(AcquisitionData Acq, double OriginSet,
			out double pdEffectiveOrigin, out double pdEffectiveEnd, out double pdPositionCorrection)
		{
			double dTimeToOutputConnector = Acq.PulseSamplingDelay - Acq.TimeToOutputConnector;
			double currentPosition = dTimeToOutputConnector;
			// We compute the sec of the output connector on this trace.
			if (Acq.PulseSamplingDelay > Acq.TimeToOutputConnector)
			{
				// When the sampling delay exceeds the connector time, the origin is taken relative
				// to the connector.
				OriginSet = OriginSet - Acq.TimeToOutputConnector;
			}
			// We look for the first point after this output connector.
			double dOriginOfTrace = OriginSet - 0.5 * Acq.DeltaT;
			int nCurrentSampleIndex = 0;
			
			// Jump close to the origin to avoid stepping through every sample.
			int temporaryVariable = (int)((dOriginOfTrace - dTimeToOutputConnector) / Acq.DeltaT);
			currentPosition = currentPosition + temporaryVariable * Acq.DeltaT;
			nCurrentSampleIndex = nCurrentSampleIndex + temporaryVariable;
			while (currentPosition < dOriginOfTrace)
			{
				currentPosition += Acq.DeltaT;
				nCurrentSampleIndex++;
			}
			double dPositionCorrection = currentPosition - OriginSet;
			int iNumberOfSamples;
			if (Acq.SummedSamples != null)
				iNumberOfSamples = Acq.SummedSamples.Length;
			else
				iNumberOfSamples = 0;
			// Empty SummedSamples give a count of 0, so the end lies before the origin.
			double end = currentPosition + (iNumberOfSamples - 1 - nCurrentSampleIndex) * Acq.DeltaT;
			pdPositionCorrection = dPositionCorrection;
			pdEffectiveOrigin = currentPosition;
			pdEffectiveEnd = end;
		}

		/// <summary>
		/// Decides where each gain is used. It first stitches low to normal, then normal to high,
		/// then may give everything to high gain. Results are written as UsedPortionStart/End and
		/// StitchComputationStart/End times on the acquisitions; ComputeOtdrTrace consumes them.
		/// </summary>
		public void ComputeStitch(AcquisitionData dataBeingAdded, SinglePulseTrace resultingTrace, bool overwrite)
		{
			AcquisitionData dataWhereToStitchHighGain = FindAcquisitionData(resultingTrace, GainMode.Normal);
			AcquisitionData dataWhereToStitchSuperHighGain = FindAcquisitionData(resultingTrace, GainMode.High);
			AcquisitionData dataWhereToStitchLowGain = FindAcquisitionData(resultingTrace, GainMode.Low);

			bool UpdateLow, UpdateHigh;
			GetAffectedAcqGains(dataBeingAdded, resultingTrace, out UpdateLow, out UpdateHigh);
			// Overwrite resets the used portion of the affected low or high acquisition to its
			// full range and clears its stitch window. The normal-gain acquisition is never reset
			// here.
			if (overwrite)
			{
				if (UpdateLow)
				{
					if (dataWhereToStitchLowGain != null)
					{
						dataWhereToStitchLowGain.UsedPortionStart = dataWhereToStitchLowGain.RangeStart;
						dataWhereToStitchLowGain.UsedPortionEnd = dataWhereToStitchLowGain.RangeEnd;
						dataWhereToStitchLowGain.StitchComputationStart = 0;
						dataWhereToStitchLowGain.StitchComputationEnd = 0;
					}
				}
				if (UpdateHigh)
				{
					if (dataWhereToStitchSuperHighGain != null)
					{
						dataWhereToStitchSuperHighGain.UsedPortionStart = dataWhereToStitchSuperHighGain.RangeStart;
						dataWhereToStitchSuperHighGain.UsedPortionEnd = dataWhereToStitchSuperHighGain.RangeEnd;
						dataWhereToStitchSuperHighGain.StitchComputationStart = 0;
						dataWhereToStitchSuperHighGain.StitchComputationEnd = 0;
					}
				}
			}
			double pdEffectiveOrigin, pdEffectiveEnd, pdPositionCorrection;
			// Ranges are refreshed from originSec before searching, so a changed origin is
			// applied.
			if (dataWhereToStitchLowGain != null)
			{
				GetOriginAndEndPositionSec(dataWhereToStitchLowGain, originSec,
					out pdEffectiveOrigin, out pdEffectiveEnd, out pdPositionCorrection);
				dataWhereToStitchLowGain.RangeStart = pdEffectiveOrigin;
				dataWhereToStitchLowGain.RangeEnd = pdEffectiveEnd;
			}
			if (dataWhereToStitchHighGain != null)
			{
				GetOriginAndEndPositionSec(dataWhereToStitchHighGain, originSec,
					out pdEffectiveOrigin, out pdEffectiveEnd, out pdPositionCorrection);
				dataWhereToStitchHighGain.RangeStart = pdEffectiveOrigin;
				dataWhereToStitchHighGain.RangeEnd = pdEffectiveEnd;
			}
			if (dataWhereToStitchSuperHighGain != null)
			{
				GetOriginAndEndPositionSec(dataWhereToStitchSuperHighGain, originSec,
					out pdEffectiveOrigin, out pdEffectiveEnd, out pdPositionCorrection);
				dataWhereToStitchSuperHighGain.RangeStart = pdEffectiveOrigin;
				dataWhereToStitchSuperHighGain.RangeEnd = pdEffectiveEnd;
			}
			
			// First stitching to low gain.
			if (UpdateLow &&
				dataWhereToStitchHighGain != null &&
				dataWhereToStitchLowGain != null &&
				normalizedFilteredNormalGainData != null
				&& normalizedFilteredLowGainData != null)
			{
				// The low/normal stitch needs both acquisitions and both filtered buffers.
				bool dynamicRangeIssueApproach = false;
				// The saturation and injection levels compared here are on the same dB scale. A
				// saturation level less than 2 above the expected injection marks normal gain as
				// overloading.
				double acceptableOverload = dataWhereToStitchHighGain.SaturationLevel;
				double expectedPower = dataWhereToStitchHighGain.ExpectedInjection;
				// Tailing zones of normal gain are loaded as exclusion zones. A stored stitch
				// window touching one is discarded.
				FillTailingExclusionZones((GainMode)dataWhereToStitchHighGain.GainMode);
				ValidateOrClearExistingStitchZone(dataWhereToStitchLowGain);
				if (acceptableOverload < expectedPower + 2)
				{
					dynamicRangeIssueApproach = true;
				}
				StitchStatus stitchStatus = StitchStatus.NoStitchPoint;
				// Passes 12 rather than 10 only when low-noise mode and the overload approach are
				// both on.
				if (lowNoiseOnOriginalStitch & dynamicRangeIssueApproach)
				{
					stitchStatus = stitchAlgorithms.DetermineStitchPositions(
						dataWhereToStitchHighGain, normalizedFilteredNormalGainData,
						dataWhereToStitchLowGain, normalizedFilteredLowGainData,
						false, 12, dynamicRangeIssueApproach);
				}
				else
				{
					stitchStatus = stitchAlgorithms.DetermineStitchPositions(
						dataWhereToStitchHighGain, normalizedFilteredNormalGainData,
						dataWhereToStitchLowGain, normalizedFilteredLowGainData,
						false, 10, dynamicRangeIssueApproach);
				}
				if (stitchStatus == StitchStatus.NewStitchPoint)
				{
					bool normalGainTrulySaturates = false;
					// A new stitch point in the overload case moves the low/normal boundary to the
					// middle of the stitch window. For example, a window from 1.0 µs to 1.4 µs at
					// 10 ns has 40 points, so 20 are taken and the boundary is at 1.2 µs.
					normalGainTrulySaturates = stitchAlgorithms.NormalGainTrulySaturates(dataWhereToStitchHighGain,
						normalizedFilteredNormalGainData,
						dataWhereToStitchLowGain,
						normalizedFilteredLowGainData);
					if ((lowNoiseOnOriginalStitch && normalGainTrulySaturates && (acceptableOverload < expectedPower + 2))
						|| !lowNoiseOnOriginalStitch && (acceptableOverload < expectedPower + 2))
					{
						// Go on with best option. We stop as exponential
						// behavior started. Best is to check if we were pushing data in
						// low gain when normal was saturating.
						// In this case, we integrate up to 90% of the saturated data.
						int iNumberOfPointsToTakeInNormalGain =
							(int)((dataWhereToStitchLowGain.StitchComputationEnd -
							dataWhereToStitchLowGain.StitchComputationStart) / dataWhereToStitchLowGain.DeltaT);

						iNumberOfPointsToTakeInNormalGain = iNumberOfPointsToTakeInNormalGain / 2;

						double localPosOfTransitionPoint =
							(dataWhereToStitchLowGain.StitchComputationStart +
							iNumberOfPointsToTakeInNormalGain * dataWhereToStitchLowGain.DeltaT);

						// If that boundary falls after normal gain's used end, low gain is
						// collapsed to normal gain's origin, its window is cleared, and the local
						// status is downgraded.
						if(localPosOfTransitionPoint < dataWhereToStitchHighGain.UsedPortionEnd)
						{
							dataWhereToStitchLowGain.UsedPortionEnd = localPosOfTransitionPoint;
							dataWhereToStitchHighGain.UsedPortionStart = localPosOfTransitionPoint;
						}
						else
						{
							GetOriginAndEndPositionSec(dataWhereToStitchHighGain, originSec,
								out pdEffectiveOrigin, out pdEffectiveEnd, out pdPositionCorrection);
							dataWhereToStitchHighGain.UsedPortionStart = pdEffectiveOrigin;
							dataWhereToStitchLowGain.UsedPortionStart = pdEffectiveOrigin;
							dataWhereToStitchLowGain.UsedPortionEnd = pdEffectiveOrigin;
							dataWhereToStitchHighGain.UsedPortionStart = pdEffectiveOrigin;
							dataWhereToStitchLowGain.StitchComputationEnd = 0;
							dataWhereToStitchLowGain.StitchComputationStart = 0;
							stitchStatus = StitchStatus.NoStitchPoint;
						}
					}
				}
				else if (stitchStatus == StitchStatus.NoStitchPoint)
				{
					// End of low gain does not cross end of normal.
					// No stitch to compute.
					GetOriginAndEndPositionSec(dataWhereToStitchHighGain, originSec,
						out pdEffectiveOrigin, out pdEffectiveEnd, out pdPositionCorrection);
					// With no crossing, normal gain is used from its own origin.
					dataWhereToStitchHighGain.UsedPortionStart = pdEffectiveOrigin;
				}
			}
			// Now, stitch to high gain.
			if (UpdateHigh
				&& dataWhereToStitchHighGain != null
				&& dataWhereToStitchSuperHighGain != null
				&& normalizedFilteredNormalGainData != null
				&& normalizedFilteredHighGainData != null)
			{
				// The normal/high stitch needs both acquisitions and both filtered buffers.
				StitchStatus stitchStatus = StitchStatus.NoStitchPoint;
				FillTailingExclusionZones((GainMode)dataWhereToStitchSuperHighGain.GainMode);
				ValidateOrClearExistingStitchZone(dataWhereToStitchSuperHighGain);
				// Early high-gain stitching is favoured under the early-stitch conditions, unless
				// normal gain should be skipped altogether. The search's boolean argument is the
				// negation of this flag.
				stitchAlgorithms.DoFavorEarlyHighGainStitch = CheckConditionForEarlyStitch(resultingTrace, dataWhereToStitchHighGain, dataWhereToStitchSuperHighGain)
													&& !CheckConditionToSkipNormal(resultingTrace, dataWhereToStitchHighGain, dataWhereToStitchSuperHighGain);
				if (lowNoiseOnOriginalStitch)
				{
					stitchStatus = stitchAlgorithms.DetermineStitchPositions(
						dataWhereToStitchHighGain, normalizedFilteredNormalGainData,
						dataWhereToStitchSuperHighGain, normalizedFilteredHighGainData,
						!stitchAlgorithms.DoFavorEarlyHighGainStitch,
						12, false);
				}
				else
				{
					stitchStatus = stitchAlgorithms.DetermineStitchPositions(
						dataWhereToStitchHighGain, normalizedFilteredNormalGainData,
						dataWhereToStitchSuperHighGain, normalizedFilteredHighGainData,
						!stitchAlgorithms.DoFavorEarlyHighGainStitch,
						10, false);
				}
				// Retries with both flags set and argument 8, or 10 when favouring the early
				// stitch.
				if ((int)stitchStatus == (int)StitchStatus.NoStitchPoint)
				{
					float alternateAttenuation = 8;
					if (stitchAlgorithms.DoFavorEarlyHighGainStitch)
					{
						alternateAttenuation = 10;
					}
					stitchStatus = stitchAlgorithms.DetermineStitchPositions(
						dataWhereToStitchHighGain, normalizedFilteredNormalGainData,
						dataWhereToStitchSuperHighGain, normalizedFilteredHighGainData,
						true, alternateAttenuation, true);
				}
				// On a new point, high gain starts at the middle of its stitch window and normal
				// gain ends there. The forced-stitch overlap state is cleared, so
				// ApplyRayleighStitching does no blending.
				if (stitchStatus == StitchStatus.NewStitchPoint)
				{
					// We want to keep the last set of low gain points of the normal gain point
					// for stability purposes.
					int iNumberOfPointsToTakeInNormalGain =
						(int)((dataWhereToStitchSuperHighGain.StitchComputationEnd -
						dataWhereToStitchSuperHighGain.StitchComputationStart) / dataWhereToStitchSuperHighGain.DeltaT);
					iNumberOfPointsToTakeInNormalGain /= 2;
					stitchOverlapTransitionStartIndex = 0;
					stitchOverlapTransitionEndIndex = 0;
					stitchingMethod = 0;
					dataWhereToStitchSuperHighGain.UsedPortionStart = dataWhereToStitchSuperHighGain.StitchComputationStart +
						iNumberOfPointsToTakeInNormalGain * dataWhereToStitchSuperHighGain.DeltaT;
					dataWhereToStitchHighGain.UsedPortionEnd = dataWhereToStitchSuperHighGain.UsedPortionStart;
					// If normal's used range became inverted, it restarts at its origin and low
					// gain is collapsed there too.
					if(dataWhereToStitchHighGain.UsedPortionEnd < dataWhereToStitchHighGain.UsedPortionStart)
					{
						GetOriginAndEndPositionSec(dataWhereToStitchHighGain, originSec,
							out pdEffectiveOrigin, out pdEffectiveEnd, out pdPositionCorrection);
						dataWhereToStitchHighGain.UsedPortionStart = pdEffectiveOrigin;
						if(dataWhereToStitchLowGain != null)
						{
							dataWhereToStitchLowGain.UsedPortionEnd = pdEffectiveOrigin;
							dataWhereToStitchLowGain.UsedPortionStart = pdEffectiveOrigin;
						}
					} 
					GetOriginAndEndPositionSec(dataWhereToStitchSuperHighGain, originSec,
						out pdEffectiveOrigin, out pdEffectiveEnd, out pdPositionCorrection);
					dataWhereToStitchSuperHighGain.UsedPortionEnd = pdEffectiveEnd;
				}
				else if (stitchStatus == StitchStatus.NoStitchPoint)
				{
					// End of harmonic high gain does not cross end of normal.
					// No stitch to compute.
					GetOriginAndEndPositionSec(dataWhereToStitchHighGain, originSec,
						out pdEffectiveOrigin, out pdEffectiveEnd, out pdPositionCorrection);
					// With no crossing, normal gain runs to its own end.
					dataWhereToStitchHighGain.UsedPortionEnd = pdEffectiveEnd;
				}
			}
			// Last check uses the previous stitched log trace. If every sample within two
			// high-gain pulse widths stays at or below both levels, high gain is used for the
			// whole trace.
			if(dataWhereToStitchSuperHighGain != null
				&& dataWhereToStitchHighGain != null
				&& resultingTrace.RawSamples != null)
			{
				ushort[] Trace = resultingTrace.RawSamples;
				long traceLengthInSamples = Trace.Length;
				// Levels are multiplied by 1024 to compare with the log samples. An injection term
				// above 3072 is lowered by 3072, so 4.0 → 4096 → 1024.
				ushort saturationLevel = (ushort)(dataWhereToStitchSuperHighGain.SaturationLevel * 1024);
				bool doForceHighStitching = false;
				ushort usedExpectedInjection = (ushort)(dataWhereToStitchHighGain.ExpectedInjection * 1024);
				if (usedExpectedInjection > 3072)
				{
					usedExpectedInjection = (ushort)(usedExpectedInjection - 3072);
				}
				// The flag only becomes true if the loop runs at least once. An empty trace or a
				// zero pulse width leaves it false.
				for (int i = 0; i < (int)(2 * dataWhereToStitchSuperHighGain.NominalPulseWidth / resultingTrace.SamplingPeriod)
					&& i < traceLengthInSamples; i++)
				{
					doForceHighStitching = true;
					if (Trace[i] > saturationLevel || Trace[i] > usedExpectedInjection)
					{
						doForceHighStitching = false;
						break;

					}
				}
				// Even with a loud start, high gain can be forced when CheckConditionToSkipNormal
				// allows skipping normal gain.
				if (!doForceHighStitching)
				{
					doForceHighStitching = CheckConditionToSkipNormal(resultingTrace, dataWhereToStitchHighGain, dataWhereToStitchSuperHighGain);
				}
				// Forcing gives high gain its full range and collapses normal and low gain to high
				// gain's origin.
				if (doForceHighStitching)
				{
					// Cut out low and high used portion.
					GetOriginAndEndPositionSec(dataWhereToStitchSuperHighGain, originSec,
						out pdEffectiveOrigin, out pdEffectiveEnd, out pdPositionCorrection);
					dataWhereToStitchSuperHighGain.UsedPortionStart = pdEffectiveOrigin;
					dataWhereToStitchSuperHighGain.UsedPortionEnd = pdEffectiveEnd;
					dataWhereToStitchHighGain.UsedPortionStart = pdEffectiveOrigin;
					dataWhereToStitchHighGain.UsedPortionEnd = pdEffectiveOrigin;
					if (dataWhereToStitchLowGain != null)
					{
						dataWhereToStitchLowGain.UsedPortionStart = pdEffectiveOrigin;
						dataWhereToStitchLowGain.UsedPortionEnd = pdEffectiveOrigin;
					}
				}
			}
		}

		/// <summary>
		/// Fits a line, on the 5·log10 scale, to the tailing in the high-gain filtered data and
		/// subtracts its linear value from every sample. The coefficients are stored on the
		/// acquisition so later calls can reuse them.
		/// </summary>
		public void ApplyLinearityCorrection(SinglePulseTrace resultingTrace)
		{
			AcquisitionData dataWhereToStitchSuperHighGain = FindAcquisitionData(resultingTrace, GainMode.High);
			// Does nothing without a high-gain acquisition and its filtered buffer.
			if (dataWhereToStitchSuperHighGain == null || normalizedFilteredHighGainData == null)
				return;

			// Starts from the coefficients saved on the acquisition by an earlier call.
			slopeCorrectionForTailing = dataWhereToStitchSuperHighGain.TailingCorrection.SlopeCorrection;
			ordinateCorrectionForTailing = dataWhereToStitchSuperHighGain.TailingCorrection.OrdinateCorrection;
			offsetCorrectionForTailing = dataWhereToStitchSuperHighGain.TailingCorrection.OffsetCorrection;

			// Check if we need to re-enter the correction.
			if (dataWhereToStitchSuperHighGain.LowBandwidthFilteredRmsNoise < rmsNoiseWhenCorrectingTailing - 1)
			{
				// Refits only when the low-bandwidth noise dropped by more than 1 since the last
				// fit; otherwise the stored line is reused.
				CalculateTailingCorrection ct = new CalculateTailingCorrection(normalizedFilteredHighGainData, typicalAttenuationDbOtdrPerSec, dataWhereToStitchSuperHighGain);
				ct.ComputeFloatingReference();

				// Number of samples in one repetition period after the offset samples. The first
				// fit line is evaluated at this index to get the power at the end.
				double samplesCount = dataWhereToStitchSuperHighGain.RepetitionPeriod / dataWhereToStitchSuperHighGain.DeltaT;
				samplesCount -= dataWhereToStitchSuperHighGain.SummedOffsetSamples.Length;

				// Coefficients are zeroed first, so a failed estimate applies no correction.
				offsetCorrectionForTailing = 0;
				slopeCorrectionForTailing = 0;
				ordinateCorrectionForTailing = 0;

				if (ct.EstimateLinearityCorrection(0))
				{
					slopeCorrectionForTailing = ct.Slope;
					ordinateCorrectionForTailing = ct.Ordinate;
					limitForTailingDb = ct.CorrectionLimit;
				}

				// Power at the end of the period. When positive, a second fit uses it as
				// reference, and its result is kept only if the new slope is nonzero; the power
				// then becomes the offset term.
				double powerAtEnd = ordinateCorrectionForTailing + (slopeCorrectionForTailing * samplesCount);
				if (powerAtEnd <= 0)
				{
					powerAtEnd = 0;
				}
				else
				{
					if (ct.EstimateLinearityCorrection(powerAtEnd))
					{
						double newSlopeCorrectionForTailing = ct.Slope;
						double newOrdinateCorrectionForTailing = ct.Ordinate;
						double newLimitForTailingDb = ct.CorrectionLimit;
						if (newSlopeCorrectionForTailing != 0)
						{
							offsetCorrectionForTailing = powerAtEnd;
							slopeCorrectionForTailing = newSlopeCorrectionForTailing;
							ordinateCorrectionForTailing = newOrdinateCorrectionForTailing;
							limitForTailingDb = newLimitForTailingDb;

						}
					}
				}

				// The noise level is remembered only when some correction came out, so a failed
				// fit is retried next time.
				if (slopeCorrectionForTailing != 0 || ordinateCorrectionForTailing != 0 || offsetCorrectionForTailing != 0)
					rmsNoiseWhenCorrectingTailing = dataWhereToStitchSuperHighGain.LowBandwidthFilteredRmsNoise;
			}
			else
			{
				CalculateTailingCorrection ct = new CalculateTailingCorrection(normalizedFilteredHighGainData, typicalAttenuationDbOtdrPerSec, dataWhereToStitchSuperHighGain);
				ct.ComputeFloatingReference();

				// Reusing the stored line still refreshes the clip limit, to the line's value at
				// the current amplitude-reference index.
				limitForTailingDb = ct.IndexOfAmplitudeReference * slopeCorrectionForTailing + ordinateCorrectionForTailing;
			}

			// Correction here.
			if (slopeCorrectionForTailing != 0 || ordinateCorrectionForTailing != 0 || offsetCorrectionForTailing != 0)
			{
				// Each sample loses 10^(min(ordinate + slope·i, limit)/5) − 10^(offset/5). For
				// example, ordinate 2, slope 0 and offset 1 subtract 2.51 − 1.58 ≈ 0.93. A
				// non-positive offset adds nothing back.
				double temporaryVariable = 0;
				double referencePowerTemp = 0;
				if (offsetCorrectionForTailing > 0)
				{
					referencePowerTemp = (float)Math.Pow(10, offsetCorrectionForTailing / 5);
				}
				int dataCount;
				if (dataWhereToStitchSuperHighGain.SummedSamples != null)
					dataCount = dataWhereToStitchSuperHighGain.SummedSamples.Length;
				else
					dataCount = 0;
				for (int i = 0; i < dataCount; i++)
				{
					temporaryVariable = ordinateCorrectionForTailing + slopeCorrectionForTailing * i;
					if (temporaryVariable > limitForTailingDb)
					{
						temporaryVariable = limitForTailingDb;
					}
					temporaryVariable = Math.Pow(10, temporaryVariable / 5);
					normalizedFilteredHighGainData[i] -= (float)(temporaryVariable - referencePowerTemp);
				}
			}

			// Written back so later filtering and noise measurements use the same coefficients.
			dataWhereToStitchSuperHighGain.TailingCorrection.SlopeCorrection = slopeCorrectionForTailing;
			dataWhereToStitchSuperHighGain.TailingCorrection.OrdinateCorrection = ordinateCorrectionForTailing;
			dataWhereToStitchSuperHighGain.TailingCorrection.OffsetCorrection = offsetCorrectionForTailing;
		}


		/// <summary>
		/// Builds the stitched log trace. It matches relative gains across each stitch window, or
		/// looks for a forced stitch when none applies. It then counts the samples each gain
		/// contributes, sets the trace's metadata, and runs Rayleigh then Fresnel stitching.
		/// </summary>
		public void ComputeOtdrTrace(SinglePulseTrace resultingTrace)
		{
			AcquisitionData dataWhereToStitchHighGain = FindAcquisitionData(resultingTrace, GainMode.Normal);
			AcquisitionData dataWhereToStitchSuperHighGain = FindAcquisitionData(resultingTrace, GainMode.High);
			AcquisitionData dataWhereToStitchLowGain = FindAcquisitionData(resultingTrace, GainMode.Low);

			// Reset so the low/normal part runs without the early high-gain preference left from
			// ComputeStitch.
			stitchAlgorithms.DoFavorEarlyHighGainStitch = false;

			double dTimeToOutputConnectorOfPreviousTrace = 0;
			double dTimeToOutputConnector = 0;
			double dStartTimeOfLastStitch = 0;
			double dEndTimeOfLastStitch = 0;
			int firstStitchActionHasOccurred = 0;
			int secondStitchActionHasOccurred = 0;
			float calculatedValue = 1;
			float calculatedValueHighGain = 1;
			double dummyForRelativeGainComputation1 = 0, dummyForRelativeGainComputation2 = 0;
			double dummyForRelativeGainComputation3 = 0;
			// Low/normal gain matching. The absolute start comes from the window end, so the test
			// below only passes for a non-empty window.
			if (dataWhereToStitchHighGain != null && dataWhereToStitchLowGain != null)
			{
				dTimeToOutputConnectorOfPreviousTrace = dataWhereToStitchHighGain.PulseSamplingDelay;
				dTimeToOutputConnector = dataWhereToStitchLowGain.PulseSamplingDelay;
				
				dStartTimeOfLastStitch = dataWhereToStitchLowGain.ConvertTraceTimeToAbsoluteTime(
					dataWhereToStitchLowGain.StitchComputationEnd);
				dEndTimeOfLastStitch = dataWhereToStitchLowGain.ConvertTraceTimeToAbsoluteTime(
					dataWhereToStitchLowGain.StitchComputationStart);
				if (dStartTimeOfLastStitch > dEndTimeOfLastStitch
					&& 0 != StitchAlgorithms.ComputeRelativeGain(dTimeToOutputConnectorOfPreviousTrace,
						dTimeToOutputConnector, dataWhereToStitchHighGain.DeltaT, dataWhereToStitchLowGain.DeltaT,
						dEndTimeOfLastStitch, dStartTimeOfLastStitch,
						normalizedFilteredNormalGainData, normalizedFilteredLowGainData, ref calculatedValue))
				{
					// A gain outside 1 ± 0.0001 is folded into the low acquisition's stitch gain
					// and multiplied into its filtered data, leaving a log offset of 0. Inside
					// that band, 5120·log10 stays below 0.23 and truncates to 0, so the offset
					// passed on from here is always 0.
					if (calculatedValue != 0)
					{
						firstStitchActionHasOccurred = (int)(5120 * Math.Log10(calculatedValue));
						if (calculatedValue < 0.9999 || calculatedValue > 1.0001)
						{
							firstStitchActionHasOccurred = 0;
							double temporaryVariable = dataWhereToStitchLowGain.NormalizationGainAppliedForStitch;
							temporaryVariable = temporaryVariable * calculatedValue;
							dataWhereToStitchLowGain.NormalizationGainAppliedForStitch = temporaryVariable;
							int iNumberOfSamples;
							if (dataWhereToStitchLowGain.SummedSamples != null)
								iNumberOfSamples = dataWhereToStitchLowGain.SummedSamples.Length;
							else
								iNumberOfSamples = 0;
							for (int i = 0; i < iNumberOfSamples; i++)
							{
								normalizedFilteredLowGainData[i] *= (float)calculatedValue;
							}
						}
					}
				}
				else if(dataWhereToStitchHighGain.SaturationLevel < dataWhereToStitchHighGain.ExpectedInjection + 2)
				{
					// Without a usable relative gain, and when normal gain overloads, a clean
					// forced stitch position is tried. The old window is kept for restoring.
					double originalStart = dataWhereToStitchLowGain.StitchComputationStart;
					double originalEnd = dataWhereToStitchLowGain.StitchComputationEnd;
					if (StitchStatus.NewStitchPoint == StitchAlgorithms.DetermineCleanForcedStitchPosition(
						dataWhereToStitchHighGain, normalizedFilteredNormalGainData,
						dataWhereToStitchLowGain, normalizedFilteredLowGainData))
					{
						// If the forced point lies after normal's used end, the old window is
						// restored when it started after the first sample and before that end.
						// Otherwise normal gain collapses to the point and high gain starts there.
						if(dataWhereToStitchLowGain.StitchComputationStart > dataWhereToStitchHighGain.UsedPortionEnd)
						{
							if(originalStart > dataWhereToStitchLowGain.DeltaT
								&& originalStart < dataWhereToStitchHighGain.UsedPortionEnd)
							{
								dataWhereToStitchLowGain.StitchComputationStart = originalStart;
								dataWhereToStitchLowGain.StitchComputationEnd = originalEnd;
							}
							else
							{
								dataWhereToStitchHighGain.UsedPortionStart
									= dataWhereToStitchHighGain.UsedPortionEnd
									= dataWhereToStitchLowGain.StitchComputationStart;

								if(dataWhereToStitchSuperHighGain != null)
									dataWhereToStitchSuperHighGain.UsedPortionStart = dataWhereToStitchHighGain.UsedPortionStart;
							}
						}
						// Low gain ends, and normal gain begins, at the stitch computation start.
						dataWhereToStitchLowGain.UsedPortionEnd= dataWhereToStitchLowGain.StitchComputationStart;
						dataWhereToStitchHighGain.UsedPortionStart = dataWhereToStitchLowGain.UsedPortionEnd;
					}

				}
			}

			// Normal/high gain matching, done the same way as the low/normal case but with the
			// high-gain window and filtered buffer.
			if(dataWhereToStitchHighGain != null && dataWhereToStitchSuperHighGain != null)
			{
				dTimeToOutputConnectorOfPreviousTrace = dataWhereToStitchHighGain.PulseSamplingDelay;
				dTimeToOutputConnector = dataWhereToStitchSuperHighGain.PulseSamplingDelay;

				dStartTimeOfLastStitch = dataWhereToStitchSuperHighGain.ConvertTraceTimeToAbsoluteTime(
					dataWhereToStitchSuperHighGain.StitchComputationEnd);
				dEndTimeOfLastStitch = dataWhereToStitchSuperHighGain.ConvertTraceTimeToAbsoluteTime(
					dataWhereToStitchSuperHighGain.StitchComputationStart);
				FillTailingExclusionZones((GainMode)dataWhereToStitchSuperHighGain.GainMode);
				// Here only the early-stitch conditions set the preference; the skip-normal check
				// is not combined in.
				stitchAlgorithms.DoFavorEarlyHighGainStitch = CheckConditionForEarlyStitch(resultingTrace, dataWhereToStitchHighGain, dataWhereToStitchSuperHighGain);
				if (dStartTimeOfLastStitch > dEndTimeOfLastStitch
					&& 0 != StitchAlgorithms.ComputeRelativeGain(dTimeToOutputConnectorOfPreviousTrace,
						dTimeToOutputConnector, dataWhereToStitchHighGain.DeltaT, dataWhereToStitchSuperHighGain.DeltaT,
						dEndTimeOfLastStitch, dStartTimeOfLastStitch,
						normalizedFilteredNormalGainData, normalizedFilteredHighGainData, ref calculatedValueHighGain))
				{
					// A gain outside 1 ± 0.0001 scales the high-gain stitch factor and filtered
					// data. As before, the log offset passed on is 0 either way.
					if (calculatedValueHighGain != 0)
					{
						secondStitchActionHasOccurred = (int)(5120 * Math.Log10(calculatedValueHighGain));
						if (calculatedValueHighGain < 0.9999 || calculatedValueHighGain > 1.0001)
						{
							secondStitchActionHasOccurred = 0;
							double temporaryVariable = dataWhereToStitchSuperHighGain.NormalizationGainAppliedForStitch;
							temporaryVariable = temporaryVariable * calculatedValueHighGain;
							dataWhereToStitchSuperHighGain.NormalizationGainAppliedForStitch = temporaryVariable;
							int iNumberOfSamples;
							if (dataWhereToStitchSuperHighGain.SummedSamples != null)
								iNumberOfSamples = dataWhereToStitchSuperHighGain.SummedSamples.Length;
							else
								iNumberOfSamples = 0;
							for (int i = 0; i < iNumberOfSamples; i++)
							{
								normalizedFilteredHighGainData[i] *= calculatedValueHighGain;
							}
						}
					}
				}
				else
				{
					// The forced search is skipped when favouring early stitching, high gain is
					// below saturation at injection, it already has a used range, and low gain is
					// collapsed.
					if (stitchAlgorithms.DoFavorEarlyHighGainStitch
						&& dataWhereToStitchSuperHighGain.ExpectedInjection < dataWhereToStitchSuperHighGain.SaturationLevel
						&& dataWhereToStitchSuperHighGain != null
						&& dataWhereToStitchSuperHighGain.UsedPortionEnd > dataWhereToStitchSuperHighGain.UsedPortionStart
						&& dataWhereToStitchLowGain != null
						&& dataWhereToStitchLowGain.UsedPortionEnd == dataWhereToStitchLowGain.UsedPortionStart)
					{
						// Reference was not applicable.
					} else {
						// A failed forced search while favouring early stitching is retried once
						// without the preference.
						bool forcedStitchFound = StitchStatus.NewStitchPoint == stitchAlgorithms.DetermineAnyForcedStitchPosition(
							dataWhereToStitchHighGain, normalizedFilteredNormalGainData,
							dataWhereToStitchSuperHighGain, normalizedFilteredHighGainData,
							out stitchOverlapTransitionStartIndex, out stitchOverlapTransitionEndIndex, ref stitchingMethod);
						if (!forcedStitchFound && stitchAlgorithms.DoFavorEarlyHighGainStitch)
						{
							stitchAlgorithms.DoFavorEarlyHighGainStitch = false;
							forcedStitchFound = StitchStatus.NewStitchPoint == stitchAlgorithms.DetermineAnyForcedStitchPosition(
								dataWhereToStitchHighGain, normalizedFilteredNormalGainData,
								dataWhereToStitchSuperHighGain, normalizedFilteredHighGainData,
								out stitchOverlapTransitionStartIndex, out stitchOverlapTransitionEndIndex, ref stitchingMethod);
						}
						if (forcedStitchFound)
						{
							// Only the origin and end of high gain are used. The end becomes high
							// gain's used end.
							GetOriginAndEndPositionSec(dataWhereToStitchSuperHighGain, originSec,
								out dummyForRelativeGainComputation1, out dummyForRelativeGainComputation2, out dummyForRelativeGainComputation3);
							double outputConnectorPosition = dummyForRelativeGainComputation1;
							double localPosOfTransitionPoint = dummyForRelativeGainComputation2;

							dataWhereToStitchSuperHighGain.UsedPortionEnd = localPosOfTransitionPoint;

							bool stitchingWithoutNormalGain = false;
							bool apdIsOscillating = false;
							if (IsAPDPotentiallyOscillating(resultingTrace))
							{
								apdIsOscillating = true;
							}
							if (IsStitchingWithoutNormalGainMethod(resultingTrace))
							{
								stitchingWithoutNormalGain = true;
							}
							// Oscillation: high gain gets an empty range at its origin and the
							// skip flag is set for callers.
							if (apdIsOscillating)
							{
								// Do not integrate anything in high gain.
								dataWhereToStitchSuperHighGain.UsedPortionStart = outputConnectorPosition;
								dataWhereToStitchSuperHighGain.UsedPortionEnd = outputConnectorPosition;
								skipHighGainDueToApdOscillation = true;
							}
							else if (stitchingWithoutNormalGain)
							{
								// All integration from high gain.
								// Force stitching without partial normal.
								dataWhereToStitchSuperHighGain.UsedPortionStart = outputConnectorPosition;
								// Stitching without normal gain: high gain covers origin to end,
								// normal gain and the stitch window collapse to the origin, and
								// the method resets to 0. High gain never starts before low gain's
								// used end.
								dataWhereToStitchSuperHighGain.UsedPortionEnd = localPosOfTransitionPoint;
								dataWhereToStitchHighGain.UsedPortionStart = outputConnectorPosition;
								dataWhereToStitchHighGain.UsedPortionEnd = outputConnectorPosition;
								dataWhereToStitchSuperHighGain.StitchComputationEnd = outputConnectorPosition;
								dataWhereToStitchSuperHighGain.StitchComputationStart = outputConnectorPosition;
								stitchingMethod = 0;
								if(dataWhereToStitchLowGain != null && dataWhereToStitchSuperHighGain.UsedPortionStart < dataWhereToStitchLowGain.UsedPortionEnd)
								{
									dataWhereToStitchSuperHighGain.UsedPortionStart = dataWhereToStitchLowGain.UsedPortionEnd;
								}
							}
							else
							{
								// Normal forced stitch: high gain starts at its stitch computation
								// start, normal gain ends there, and the skip flag is cleared.
								dataWhereToStitchSuperHighGain.UsedPortionStart
									= dataWhereToStitchSuperHighGain.StitchComputationStart;
								dataWhereToStitchHighGain.UsedPortionEnd
									= dataWhereToStitchSuperHighGain.UsedPortionStart;
								skipHighGainDueToApdOscillation = false;
							}
							// This last statement is used to handle the case of events between
							// inGaAs and old optical handheads. In that case, the position of the handhhead glitch
							// has a predominant influence.
							if (dataWhereToStitchHighGain.UsedPortionEnd < dataWhereToStitchHighGain.UsedPortionStart)
							{
								dataWhereToStitchHighGain.UsedPortionStart = outputConnectorPosition;
								if (dataWhereToStitchLowGain != null)
								{
									dataWhereToStitchLowGain.UsedPortionEnd = outputConnectorPosition;
									dataWhereToStitchLowGain.UsedPortionStart = outputConnectorPosition;
								}
							}
						}
					}
				}
			}
			// Point counts come from converting each used portion's start and end times to sample
			// indices.
			int iNumberOfPointsLow = 0;
			int iNumberOfPointsNormal = 0;
			int iNumberOfPointsHigh = 0;
			if (dataWhereToStitchLowGain != null)
			{
				int endingPoint = dataWhereToStitchLowGain.ConvertTraceTimeToSampleIndex(dataWhereToStitchLowGain.UsedPortionEnd);
				int startingPoint = dataWhereToStitchLowGain.ConvertTraceTimeToSampleIndex(dataWhereToStitchLowGain.UsedPortionStart);
				iNumberOfPointsLow = endingPoint - startingPoint;
			}
			if (dataWhereToStitchHighGain != null)
			{
				// With no low-gain points, normal gain is pulled back to its origin if it starts
				// more than one sample late.
				if (iNumberOfPointsLow == 0)
				{
					GetOriginAndEndPositionSec(dataWhereToStitchHighGain, originSec,
					out dummyForRelativeGainComputation1, out dummyForRelativeGainComputation2, out dummyForRelativeGainComputation3);
					if (dataWhereToStitchHighGain.UsedPortionStart > dummyForRelativeGainComputation1 + dataWhereToStitchHighGain.DeltaT)
					{
						dataWhereToStitchHighGain.UsedPortionStart = dummyForRelativeGainComputation1;
					}
				}
				int endingPoint = dataWhereToStitchHighGain.ConvertTraceTimeToSampleIndex(dataWhereToStitchHighGain.UsedPortionEnd);
				int startingPoint = dataWhereToStitchHighGain.ConvertTraceTimeToSampleIndex(dataWhereToStitchHighGain.UsedPortionStart);
				iNumberOfPointsNormal = endingPoint - startingPoint;
			}
			if (dataWhereToStitchSuperHighGain != null)
			{
				int endingPoint = dataWhereToStitchSuperHighGain.ConvertTraceTimeToSampleIndex(dataWhereToStitchSuperHighGain.UsedPortionEnd);
				int startingPoint = dataWhereToStitchSuperHighGain.ConvertTraceTimeToSampleIndex(dataWhereToStitchSuperHighGain.UsedPortionStart);
				iNumberOfPointsHigh = endingPoint - startingPoint;
			}

			int numberOfPoints = iNumberOfPointsLow + iNumberOfPointsNormal + iNumberOfPointsHigh;
			// If no gain contributes points, the first available of normal, low and high gets a
			// full range. The range uses the origin and end from this method's latest
			// GetOriginAndEndPositionSec call, which stay 0 if none ran.
			if (numberOfPoints == 0)
			{
				if (dataWhereToStitchHighGain != null)
				{
					dataWhereToStitchHighGain.UsedPortionStart = dummyForRelativeGainComputation1;
					dataWhereToStitchHighGain.UsedPortionEnd = dummyForRelativeGainComputation2;
					int endingPoint = dataWhereToStitchHighGain.ConvertTraceTimeToSampleIndex(dataWhereToStitchHighGain.UsedPortionEnd);
					int startingPoint = dataWhereToStitchHighGain.ConvertTraceTimeToSampleIndex(dataWhereToStitchHighGain.UsedPortionStart);
					iNumberOfPointsNormal = endingPoint - startingPoint;
				}
				else if (dataWhereToStitchLowGain != null)
				{
					dataWhereToStitchLowGain.UsedPortionStart = dummyForRelativeGainComputation1;
					dataWhereToStitchLowGain.UsedPortionEnd = dummyForRelativeGainComputation2;
					int endingPoint = dataWhereToStitchLowGain.ConvertTraceTimeToSampleIndex(dataWhereToStitchLowGain.UsedPortionEnd);
					int startingPoint = dataWhereToStitchLowGain.ConvertTraceTimeToSampleIndex(dataWhereToStitchLowGain.UsedPortionStart);
					iNumberOfPointsLow = endingPoint - startingPoint;
				}
				else if (dataWhereToStitchSuperHighGain != null)
				{
					dataWhereToStitchSuperHighGain.UsedPortionStart = dummyForRelativeGainComputation1;
					dataWhereToStitchSuperHighGain.UsedPortionEnd = dummyForRelativeGainComputation2;
					int endingPoint = dataWhereToStitchSuperHighGain.ConvertTraceTimeToSampleIndex(dataWhereToStitchSuperHighGain.UsedPortionEnd);
					int startingPoint = dataWhereToStitchSuperHighGain.ConvertTraceTimeToSampleIndex(dataWhereToStitchSuperHighGain.UsedPortionStart);
					iNumberOfPointsHigh = endingPoint - startingPoint;
				}
				numberOfPoints = iNumberOfPointsLow + iNumberOfPointsNormal + iNumberOfPointsHigh;
			}

			// Assigned here and replaced by ApplyRayleighStitching, which allocates its own buffer
			// of the same total length.
			ushort[] usPreTrace = new ushort[numberOfPoints];
			resultingTrace.RawSamples = usPreTrace;
			// Start, injection and sampling period come from the first contributing segment (low,
			// normal, high order). Saturation comes from the lowest gain present. Noise and end
			// come from the last contributing segment.
			if (iNumberOfPointsLow != 0)
			{
				resultingTrace.ExpectedInjection = dataWhereToStitchLowGain.ExpectedInjection;
				resultingTrace.RangeStart = dataWhereToStitchLowGain.RangeStart;
				resultingTrace.SamplingPeriod = dataWhereToStitchLowGain.DeltaT;
			}
			else if (iNumberOfPointsNormal != 0)
			{
				resultingTrace.ExpectedInjection = dataWhereToStitchHighGain.ExpectedInjection;
				resultingTrace.RangeStart = dataWhereToStitchHighGain.RangeStart;
				resultingTrace.SamplingPeriod = dataWhereToStitchHighGain.DeltaT;

			}
			else if (iNumberOfPointsHigh != 0)
			{
				resultingTrace.ExpectedInjection = dataWhereToStitchSuperHighGain.ExpectedInjection;
				resultingTrace.RangeStart = dataWhereToStitchSuperHighGain.RangeStart;
				resultingTrace.SamplingPeriod = dataWhereToStitchSuperHighGain.DeltaT;
			}

			if(dataWhereToStitchLowGain != null)
			{
				resultingTrace.SaturationLevel = dataWhereToStitchLowGain.SaturationLevel;
			}
			else if(dataWhereToStitchHighGain != null)
			{
				resultingTrace.SaturationLevel = dataWhereToStitchHighGain.SaturationLevel;
			}
			else if (dataWhereToStitchSuperHighGain != null)
			{
				resultingTrace.SaturationLevel = dataWhereToStitchSuperHighGain.SaturationLevel;
			}

			if (iNumberOfPointsHigh != 0)
			{
				resultingTrace.RmsNoise = dataWhereToStitchSuperHighGain.LowBandwidthFilteredRmsNoise;
				resultingTrace.RangeEnd = dataWhereToStitchSuperHighGain.RangeEnd;
			}
			else if (iNumberOfPointsNormal != 0)
			{
				resultingTrace.RmsNoise = dataWhereToStitchHighGain.LowBandwidthFilteredRmsNoise;
				resultingTrace.RangeEnd = dataWhereToStitchHighGain.RangeEnd;
			}
			else if (iNumberOfPointsLow != 0)
			{
				resultingTrace.RmsNoise = dataWhereToStitchLowGain.LowBandwidthFilteredRmsNoise;
				resultingTrace.RangeEnd = dataWhereToStitchLowGain.RangeEnd;
			}

			// We can now stitch.
			ApplyRayleighStitching(
				resultingTrace, iNumberOfPointsLow, iNumberOfPointsNormal, iNumberOfPointsHigh,
				stitchOverlapTransitionStartIndex, stitchOverlapTransitionEndIndex, stitchingMethod,
				firstStitchActionHasOccurred, secondStitchActionHasOccurred);

			// Fresnel pass: where normal gain overloads, higher samples from the next lower gain
			// replace the stitched values. High over normal runs first, then normal over low from
			// the low/normal boundary to the end.
			if (dataWhereToStitchHighGain != null && dataWhereToStitchSuperHighGain != null)
				ApplyFresnelStitching(resultingTrace.RawSamples,
					iNumberOfPointsLow + iNumberOfPointsNormal,
					iNumberOfPointsLow + iNumberOfPointsNormal + iNumberOfPointsHigh,
					dataWhereToStitchSuperHighGain,
					dataWhereToStitchHighGain,
					normalizedFilteredNormalGainData,
					0);

			if (dataWhereToStitchLowGain != null && dataWhereToStitchHighGain != null)
				ApplyFresnelStitching(resultingTrace.RawSamples,
					iNumberOfPointsLow,
					iNumberOfPointsLow + iNumberOfPointsNormal + iNumberOfPointsHigh,
					dataWhereToStitchHighGain,
					dataWhereToStitchLowGain,
					normalizedFilteredLowGainData,
					firstStitchActionHasOccurred);

		}

		/// <summary>
		/// Scans output samples iStartPoint to iEndPoint. Where a sample exceeds the reference
		/// gain's saturation less 1024, the lower gain's log value at the same time, plus the
		/// offset, replaces it if larger and above the full saturation level.
		/// </summary>
		internal void ApplyFresnelStitching(ushort[] pusResTrace, int iStartPoint, int iEndPoint,
			AcquisitionData RefGainAcqPtr, AcquisitionData LowerGainAcqPtr, float[] pfNormalizedFilteredLowerGainData,
			int iOffsetDb1024ToApply)
		{
			// First set the pointers on the right place.
			int iNextEntryInResultingTrace = RefGainAcqPtr.ConvertTraceTimeToSampleIndex(RefGainAcqPtr.UsedPortionStart);
			// Saturation × 1024 is clamped to 0..0xFFFF. For example, 10.0 gives 10240, the
			// replacement threshold is 9216, and candidates must still exceed 10240.
			double dUsedThreshold = RefGainAcqPtr.SaturationLevel * 1024;
			ushort ushUsedThresoldForStitching;
			if (dUsedThreshold < 0)
			{
				dUsedThreshold = 0;
				ushUsedThresoldForStitching = 0;
			}
			else if (dUsedThreshold > 0xFFFF)
			{
				dUsedThreshold = 0xFFFF;
				ushUsedThresoldForStitching = 0xFFFF;
			}
			else
			{
				ushUsedThresoldForStitching = (ushort)dUsedThreshold;
			}
			ushort ReferenceGainThreshold = ushUsedThresoldForStitching;
			if (ushUsedThresoldForStitching > 1024)
				ushUsedThresoldForStitching -= 1024;
			
			// The lower-gain index starts at the sample matching the reference start time. It
			// advances by the number of lower-gain samples in one reference DeltaT, which is 1
			// when both rates are equal.
			int iNextEntryInInputData = LowerGainAcqPtr.ConvertTraceTimeToSampleIndex(RefGainAcqPtr.UsedPortionStart);

			int iNextEntryInInputData1 = LowerGainAcqPtr.ConvertTraceTimeToSampleIndex(
				RefGainAcqPtr.UsedPortionStart + RefGainAcqPtr.DeltaT);

			int iSampleActionIndexDifference = iNextEntryInInputData1 - iNextEntryInInputData;
			int iNumberOfValuesInBuffer;
			if (LowerGainAcqPtr.SummedSamples != null)
				iNumberOfValuesInBuffer = LowerGainAcqPtr.SummedSamples.Length;
			else
				iNumberOfValuesInBuffer = 0;

			// For good, low, normal mapped normal.
			for (int i = iStartPoint; i < iEndPoint; i++)
			{
				// Only the upper bound of the input index is checked before reading.
				if (iNextEntryInInputData < iNumberOfValuesInBuffer && pusResTrace[i] > ushUsedThresoldForStitching)
				{
					ushort valueUsed = StitchAlgorithms.LogOtdr(pfNormalizedFilteredLowerGainData[iNextEntryInInputData]);
					// A non-positive sum keeps the unshifted log value. A sum above 0xFFFF is
					// clamped.
					int valueUsed2 = valueUsed + iOffsetDb1024ToApply;
					if (valueUsed2 > 0)
					{
						if(valueUsed2 > 0xFFFF)
						{
							valueUsed = 0xFFFF;
						}
						else
						{
							valueUsed = (ushort)(valueUsed2);
						}
					}
					if (valueUsed > pusResTrace[i] && valueUsed > ReferenceGainThreshold)
						pusResTrace[i] = valueUsed;
				}
				iNextEntryInResultingTrace++;
				iNextEntryInInputData += iSampleActionIndexDifference;
			}
		}

		/// <summary>
		/// IOLM modules only. True when exclusion zones are loaded, or when both acquisitions share
		/// a positive TzCode and the lower-gain pulse is shorter than 2 µs.
		/// </summary>
		private bool CheckConditionForEarlyStitch(SinglePulseTrace trace, AcquisitionData lowerGainAcqData, AcquisitionData higherGainAcqData)
		{
			Module7000DInformation moduleInfo = trace.UnitA as Module7000DInformation;
			if (moduleInfo == null
				|| moduleInfo.OtdrFamily != ModuleFamily.IOLM)
				return false;

			bool sameTz = higherGainAcqData.TzCode == lowerGainAcqData.TzCode && lowerGainAcqData.TzCode > 0;
			return stitchAlgorithms.ExclusionZones.Count > 0
				|| (sameTz && lowerGainAcqData.NominalPulseWidth < 2e-6);
		}

		/// <summary>
		/// IOLM modules only, with a shared positive TzCode. True when high gain's expected
		/// injection is more than 1 below its saturation level, or when high gain stays unsaturated
		/// between 3 and 4 pulse widths.
		/// </summary>
		private bool CheckConditionToSkipNormal(SinglePulseTrace resultingTrace, AcquisitionData lowerGainAcqData, AcquisitionData higherGainAcqData)
		{
			Module7000DInformation moduleInfo = resultingTrace.UnitA as Module7000DInformation;
			if (moduleInfo == null
				|| moduleInfo.OtdrFamily != ModuleFamily.IOLM)
				return false;

			bool sameTz = higherGainAcqData.TzCode == lowerGainAcqData.TzCode && lowerGainAcqData.TzCode > 0;
			if (!sameTz)
				return false;

			if (higherGainAcqData.ExpectedInjection < higherGainAcqData.SaturationLevel - 1)
				return true;

			// Check that the samples between 3 and 4 pulse widths are below saturation.
			int first = higherGainAcqData.ConvertTraceTimeToSampleIndex(3 * higherGainAcqData.NominalPulseWidth);
			int last = higherGainAcqData.ConvertTraceTimeToSampleIndex(4 * higherGainAcqData.NominalPulseWidth);
			// Summed samples are compared with the linear saturation multiplied by averages and
			// decimation, because sums grow with both. Index bounds are not checked.
			for (int i = first; i <= last; ++i)
				if (higherGainAcqData.SummedSamples[i] > higherGainAcqData.SaturationLevelLinear * higherGainAcqData.NumberOfAverages * higherGainAcqData.NumberOfAddedSamplesDecimation)
					return false;
			return true;
		}

		/// <summary>
		/// Writes the stitched log trace: low-gain points plus their offset (clamped at 0),
		/// normal-gain points as they are, then high-gain points plus their offset. Between normal
		/// and high gain, a blend over the overlap can be applied, chosen by StitchingMethod. Each
		/// segment starts at its acquisition's UsedPortionStart sample.
		/// </summary>
		internal void ApplyRayleighStitching(SinglePulseTrace ResultingTrace, int iLowPoints, int iNormalPoints, int iHighPoints,
			int StitchOverlapTransitionStartIndex, int StitchOverlapTransitionEndIndex, int StitchingMethod,
			int iOffsetDb1024LowNorm, int iOffsetDb1024HighNorm)
		{
			AcquisitionData dataWhereToStitchHighGain = FindAcquisitionData(ResultingTrace, GainMode.Normal);
			AcquisitionData dataWhereToStitchSuperHighGain = FindAcquisitionData(ResultingTrace, GainMode.High);
			AcquisitionData dataWhereToStitchLowGain = FindAcquisitionData(ResultingTrace, GainMode.Low);
			ushort[] usPreTrace = new ushort[iLowPoints + iNormalPoints + iHighPoints];
			ResultingTrace.RawSamples = usPreTrace;
			int numberOfValuesInTrace = 0;
			int breakIndex = iLowPoints;
			int nextIndexForLog;
			if (iLowPoints != 0)
			{
				int nextIndexForLowPoint = dataWhereToStitchLowGain.ConvertTraceTimeToSampleIndex(dataWhereToStitchLowGain.UsedPortionStart);
				while (numberOfValuesInTrace < breakIndex)
				{
					usPreTrace[numberOfValuesInTrace] = StitchAlgorithms.LogOtdr(normalizedFilteredLowGainData[nextIndexForLowPoint]);
					if ((int)usPreTrace[numberOfValuesInTrace] + iOffsetDb1024LowNorm > 0)
					{
						usPreTrace[numberOfValuesInTrace] = (ushort)((int)usPreTrace[numberOfValuesInTrace] + iOffsetDb1024LowNorm);
					}
					else
					{
						usPreTrace[numberOfValuesInTrace] = 0;
					}
					numberOfValuesInTrace++;
					nextIndexForLowPoint++;
				}
			}
			// nextIndexForLog keeps advancing after the normal segment, so in the blend it points
			// at the normal-gain sample under the current output position.
			breakIndex = iLowPoints + iNormalPoints;
			nextIndexForLog = 0;
			if (iNormalPoints != 0)
			{
				nextIndexForLog = dataWhereToStitchHighGain.ConvertTraceTimeToSampleIndex(dataWhereToStitchHighGain.UsedPortionStart);
				while (numberOfValuesInTrace < breakIndex)
				{
					usPreTrace[numberOfValuesInTrace] = StitchAlgorithms.LogOtdr(normalizedFilteredNormalGainData[nextIndexForLog]);
					numberOfValuesInTrace++;
					nextIndexForLog++;
				}
			}
			breakIndex = iLowPoints + iNormalPoints + iHighPoints;
			if (iHighPoints != 0)
			{
				int nextPointForHighGain = dataWhereToStitchSuperHighGain.ConvertTraceTimeToSampleIndex(
					dataWhereToStitchSuperHighGain.UsedPortionStart);
				int outputFirstIndexZone = numberOfValuesInTrace;
				// The averaging blends apply only when normal points precede the high segment.
				if (iNormalPoints != 0)
				{
					if (StitchingMethod == (int)JumpingMethods.SimpleAveraging
						|| StitchingMethod == (int)JumpingMethods.SimpleAveragingWithInhibition)
					{
						// Floor for the normal-gain contribution: its raw filtered noise rescaled
						// by NormalizationFactor.
						float rmsNoise = (float)(dataWhereToStitchHighGain.LowBandwidthFilteredRawDataRmsNoise *
							dataWhereToStitchHighGain.NormalizationFactor);
						float minAcceptableValue = 2E+30f;
						int logValueOfMax = 0;
						while (numberOfValuesInTrace < breakIndex)
						{
							if (nextIndexForLog > StitchOverlapTransitionEndIndex)
								break;
							// With L = end − start, high gain gets weight (n − start + 1)/(L + 2)
							// and normal gain (end + 1 − n)/(L + 2). For L = 4 at n = start: 1/6
							// high, 5/6 normal; at n = end the reverse. A normal value at or under
							// the noise floor is replaced by the noise floor times its weight
							// numerator, without the division.
							float averageLowGainValue = normalizedFilteredHighGainData[nextPointForHighGain] /
								(StitchOverlapTransitionEndIndex - StitchOverlapTransitionStartIndex + 2);
							averageLowGainValue *= (nextIndexForLog - StitchOverlapTransitionStartIndex + 1);
							float averageHighGainValue;
							if (rmsNoise < normalizedFilteredNormalGainData[nextIndexForLog])
								averageHighGainValue = normalizedFilteredNormalGainData[nextIndexForLog] /
										(StitchOverlapTransitionEndIndex - StitchOverlapTransitionStartIndex + 2);
							else
								averageHighGainValue = rmsNoise;
							// With inhibition, the normal contribution never rises above its
							// running minimum over the overlap.
							if (StitchingMethod == (int)JumpingMethods.SimpleAveragingWithInhibition)
							{
								if (averageHighGainValue < minAcceptableValue)
									minAcceptableValue = averageHighGainValue;
								else
									averageHighGainValue = minAcceptableValue;
							}
							averageHighGainValue *= (StitchOverlapTransitionEndIndex + 1 - nextIndexForLog);
							
							usPreTrace[numberOfValuesInTrace] = StitchAlgorithms.LogOtdr(averageLowGainValue + averageHighGainValue);
							// Inhibit artifacts at earlier boundary.
							if (numberOfValuesInTrace > 2
								&& StitchingMethod == (int)JumpingMethods.SimpleAveragingWithInhibition)
							{
								// At the first blended point, the value two points back is
								// remembered. Within the next five points, a rise that stays below
								// it makes earlier points from two before the zone be lifted to a
								// straight line falling from that value.
								if (outputFirstIndexZone == numberOfValuesInTrace)
								{
									logValueOfMax = usPreTrace[numberOfValuesInTrace - 2];
								}
								else
								{
									if (usPreTrace[numberOfValuesInTrace] > usPreTrace[numberOfValuesInTrace - 1])
									{
										if (usPreTrace[numberOfValuesInTrace] < logValueOfMax
											&& numberOfValuesInTrace < outputFirstIndexZone + 5)
										{
											float localVariable = logValueOfMax - usPreTrace[numberOfValuesInTrace];
											localVariable /= numberOfValuesInTrace - outputFirstIndexZone + 2;
											for (int i = outputFirstIndexZone - 2;
												i < numberOfValuesInTrace; i++)
											{
												if (usPreTrace[i] < logValueOfMax - localVariable * (i - outputFirstIndexZone + 2))
													usPreTrace[i] = (ushort)(logValueOfMax - localVariable * (i - outputFirstIndexZone + 2));
											}
										}
									}
								}
							}
							

							numberOfValuesInTrace++;
							nextPointForHighGain++;
							nextIndexForLog++;
						}

						// Writes the next high-gain value at the current position, without
						// advancing, as the right edge for the smoothing below.
						usPreTrace[numberOfValuesInTrace] = StitchAlgorithms.LogOtdr(
							normalizedFilteredHighGainData[nextPointForHighGain]);

						// Inhibite artifacts at later boundary.
						int timeOfMax = 0;
						// Over the last L + 1 points, finds the last rise (timeOfMax) and the
						// highest risen value. An earlier point above that value becomes the left
						// anchor: the first such point, or a later one above it by more than 1024.
						// Points between the two are linearly interpolated.
						int valueOfMax = 0;
						int maxValue = 0;
						for (int i = numberOfValuesInTrace - 1 -
							(StitchOverlapTransitionEndIndex - StitchOverlapTransitionStartIndex);
							i < numberOfValuesInTrace; i++)
						{
							if (usPreTrace[i] < usPreTrace[i + 1])
							{
								timeOfMax = i + 1;
								if (usPreTrace[i + 1] > maxValue)
									maxValue = usPreTrace[i + 1];
							}
						}
						if (maxValue != 0)
						{
							for (int i = numberOfValuesInTrace - 1 -
							(StitchOverlapTransitionEndIndex - StitchOverlapTransitionStartIndex);
							i < numberOfValuesInTrace; i++)
							{
								if (usPreTrace[i] > maxValue && i < timeOfMax && valueOfMax == 0)
								{
									valueOfMax = i;
								}
								else if (usPreTrace[i] > maxValue + 1024 && i < timeOfMax)
								{
									valueOfMax = i;
								}
							}

							if (valueOfMax != 0)
							{
								for (int i = valueOfMax + 1; i < timeOfMax; i++)
								{
									double referenceValue = usPreTrace[timeOfMax];
									double referenceValue1 = usPreTrace[valueOfMax];
									referenceValue /= (timeOfMax - valueOfMax);
									referenceValue1 /= (timeOfMax - valueOfMax);
									referenceValue *= (i - valueOfMax);
									referenceValue1 *= (timeOfMax - i);
									usPreTrace[i] = (ushort)(referenceValue + referenceValue1);
								}
							}
						}
					}
				}
				// Without normal points or without the linear method, the rest of the high segment
				// is copied with its offset, continuing after any blended points.
				if ((iNormalPoints == 0) || StitchingMethod != (int)JumpingMethods.LinearMethod)
				{
					while (numberOfValuesInTrace < breakIndex)
					{
						usPreTrace[numberOfValuesInTrace] = StitchAlgorithms.LogOtdr(
							normalizedFilteredHighGainData[nextPointForHighGain]);
						if ((int)usPreTrace[numberOfValuesInTrace] + iOffsetDb1024HighNorm > 0)
						{
							usPreTrace[numberOfValuesInTrace] = (ushort)((int)usPreTrace[numberOfValuesInTrace] + iOffsetDb1024HighNorm);
						}
						else
						{
							usPreTrace[numberOfValuesInTrace] = 0;
						}
						numberOfValuesInTrace++;
						nextPointForHighGain++;
					}
				}
				else
				{
					// Linear method: the ramp runs from the normal-gain log value at the start
					// index to the high-gain log value at the end index. Each overlap sample keeps
					// the larger of its normal-gain value and the ramp.
					int lowGainValue = StitchAlgorithms.LogOtdr(normalizedFilteredHighGainData[StitchOverlapTransitionEndIndex]);
					int highGainValue = StitchAlgorithms.LogOtdr(normalizedFilteredNormalGainData[StitchOverlapTransitionStartIndex]);
					while (numberOfValuesInTrace < breakIndex)
					{
						if (nextIndexForLog > StitchOverlapTransitionEndIndex)
							break;
						double finalValue = lowGainValue * (nextIndexForLog - StitchOverlapTransitionStartIndex);
						finalValue += highGainValue * (StitchOverlapTransitionEndIndex - nextIndexForLog);
						finalValue /= (StitchOverlapTransitionEndIndex - StitchOverlapTransitionStartIndex);
						usPreTrace[numberOfValuesInTrace] =
							StitchAlgorithms.LogOtdr(normalizedFilteredNormalGainData[nextIndexForLog]);
						if (finalValue > usPreTrace[numberOfValuesInTrace])
							usPreTrace[numberOfValuesInTrace] = (ushort)finalValue;
						numberOfValuesInTrace++;
						nextPointForHighGain++;
						nextIndexForLog++;
					}
					usPreTrace[numberOfValuesInTrace] = StitchAlgorithms.LogOtdr(
						normalizedFilteredHighGainData[nextPointForHighGain]);
					// After the overlap, the high segment continues with its offset.
					while (numberOfValuesInTrace < breakIndex)
					{
						usPreTrace[numberOfValuesInTrace] = StitchAlgorithms.LogOtdr(
							normalizedFilteredHighGainData[nextPointForHighGain]);
						if ((int)usPreTrace[numberOfValuesInTrace] + iOffsetDb1024HighNorm > 0)
						{
							usPreTrace[numberOfValuesInTrace] = (ushort)((int)usPreTrace[numberOfValuesInTrace] + iOffsetDb1024HighNorm);
						}
						else
						{
							usPreTrace[numberOfValuesInTrace] = 0;
						}
						numberOfValuesInTrace++;
						nextPointForHighGain++;
					}
				}
			}
		}

		/// <summary>
		/// Compute relative gains to compute stitching between file low and (high + normal).
		/// </summary>
		/// <param name="dataBeingAdded"></param>
		/// <param name="resultingTrace"></param>
		void ComputeDefaultStitchingGains(
			AcquisitionData dataBeingAdded, SinglePulseTrace resultingTrace)
		{
			// Sets each low- and high-gain acquisition's stitch gain to 10^((normal APD + analog
			// gain − its own APD + analog gain)/5), matching on pulse width and wavelength. For
			// example, normal 30+10 against low 10+10 gives 10^4. The gain is multiplied into the
			// filtered buffer only when the added acquisition is that gain.
			AcquisitionData dataWhereToStitchHighGain = FindAcquisitionData(resultingTrace, GainMode.Normal);

			int iAcquisitionCount = resultingTrace.AcquisitionDatas.Count;
			// A single acquisition has nothing to stitch. With no normal gain, both update flags
			// are false, so the normal-gain acquisition is never read.
			if (iAcquisitionCount > 1)
			{
				int i = 0;
				bool UpdateLow, UpdateHigh;
				GetAffectedAcqGains(dataBeingAdded, resultingTrace, out UpdateLow, out UpdateHigh);
				for (; i < iAcquisitionCount; i++)
				{
					AcquisitionData currentAcqData = resultingTrace.AcquisitionDatas[i];
					if (UpdateLow && currentAcqData.GainMode == (int)GainMode.Low && currentAcqData.NominalPulseWidth == dataBeingAdded.NominalPulseWidth
						&& currentAcqData.NominalWavelength == dataBeingAdded.NominalWavelength)
					{
						double localGain = Math.Pow(10, (dataWhereToStitchHighGain.TypicalApdGain + dataWhereToStitchHighGain.TypicalAnalogGain -
							currentAcqData.TypicalApdGain - currentAcqData.TypicalAnalogGain) / 5);
						currentAcqData.NormalizationGainAppliedForStitch = localGain;
						if (normalizedFilteredLowGainData != null &&
							dataBeingAdded.GainMode == (int)GainMode.Low)
						{
							float combinedRelativeGain = (float)currentAcqData.NormalizationGainAppliedForStitch;
							for (int index = 0; index < currentAcqData.SummedSamples.Length; index++)
							{
								normalizedFilteredLowGainData[index] *= combinedRelativeGain;
							}
						}
					}
					if (UpdateHigh && currentAcqData.GainMode == (int)GainMode.High && currentAcqData.NominalPulseWidth == dataBeingAdded.NominalPulseWidth
						&& currentAcqData.NominalWavelength == dataBeingAdded.NominalWavelength)
					{
						double localGain = Math.Pow(10, (dataWhereToStitchHighGain.TypicalApdGain + dataWhereToStitchHighGain.TypicalAnalogGain -
							currentAcqData.TypicalApdGain - currentAcqData.TypicalAnalogGain) / 5);
						currentAcqData.NormalizationGainAppliedForStitch = localGain;
						if (normalizedFilteredHighGainData != null &&
							dataBeingAdded.GainMode == (int)GainMode.High)
						{
							float combinedRelativeGain = (float)currentAcqData.NormalizationGainAppliedForStitch;
							for (int index = 0; index < currentAcqData.SummedSamples.Length; index++)
							{
								normalizedFilteredHighGainData[index] *= combinedRelativeGain;
							}
						}
					}
				}
			}
		}

		#endregion

		#region Private methods

		/// <summary>
		/// Accumulate new results and store them in a trace and in acquisition data.
		/// </summary>
		/// <param name="inputAcquisition">The raw data to add to the acquisitions.</param>
		/// <param name="resultingTrace">The resulting trace that contains the acquisitions.</param>
		internal void Accumulate(
			AcquisitionData inputAcquisition,
			UInt32[] plRawData, ushort EPP, int EI, int EP,
			bool overwriteMode, SinglePulseTrace resultingTrace)
		{
			// Loop indices: i is the phase, j the sample within a block, and k the start of a
			// phase's block in the raw record.
			int i, j, k;
			int numOffsetPoints;
			int iNumberOfOffsetSamples;

			int count;
			//We subtract EAN out of the offset measurements
			//EAN is measured with PON. POFF is measured with PON.
			//ETH=POFF
			//EAN=PON-abs(POFF)

			double[] tempFresnel;
			int[] tempRecords;

			float calculatedValue = 0;
			int iOffset = 0;
			// The finally block runs even when the identical-offset exception is thrown, so no
			// acquisition is left with 0 averages.
			try
			{

				// Finds the trace acquisition with the same gain mode, pulse width and wavelength
				// to add into.
				AcquisitionData dataWhereToAccumulate = null;
				int numberOfPhases = inputAcquisition.NumberOfPhases;
				tempFresnel = new double[numberOfPhases];
				tempRecords = new int[numberOfPhases];

				if (resultingTrace != null)
				{
					count = resultingTrace.AcquisitionDatas.Count;
					for (i = 0; i < count; i++)
					{
						dataWhereToAccumulate = resultingTrace.AcquisitionDatas[i];
						if (dataWhereToAccumulate.GainMode == inputAcquisition.GainMode
							&& dataWhereToAccumulate.NominalPulseWidth == inputAcquisition.NominalPulseWidth
							&& dataWhereToAccumulate.NominalWavelength == inputAcquisition.NominalWavelength)
							break;
						dataWhereToAccumulate = null;
					}
				}
				// A new acquisition always starts in overwrite mode. With a trace it is a clone
				// added to the list; without one, the input itself is filled.
				if (dataWhereToAccumulate == null)
				{
					overwriteMode = true;
					if (resultingTrace != null)
					{
						// Allocate first.
						dataWhereToAccumulate = (AcquisitionData)inputAcquisition.Clone();
						resultingTrace.AcquisitionDatas.Add(dataWhereToAccumulate);
					}
					else
					{
						dataWhereToAccumulate = inputAcquisition;
						// This parameter is important when gathering
						// offsets.
						iOffset += (inputAcquisition.NumberOfAverages - 1);
					}


					// Array sizes are samples per phase × phases ÷ decimation. For example, EPP =
					// 256, 4 phases and decimation 2 give 512 offset samples. The gain block's
					// trailing addedEPForRepRateAnalysis samples go to the additional array.
					int iSummedOffsetSamplesNeeded = EPP * inputAcquisition.NumberOfPhases / inputAcquisition.NumberOfAddedSamplesDecimation;
					int iSummedElectronicInternalSamplesNeeded = EI * inputAcquisition.NumberOfPhases / inputAcquisition.NumberOfAddedSamplesDecimation;
					int iSummedSamplesNeeded = (EP - addedEPForRepRateAnalysis) * inputAcquisition.NumberOfPhases / inputAcquisition.NumberOfAddedSamplesDecimation;
					int iSummedAdditionalSamplesNeeded = addedEPForRepRateAnalysis * inputAcquisition.NumberOfPhases / inputAcquisition.NumberOfAddedSamplesDecimation;

					dataWhereToAccumulate.SummedOffsetSamples = iSummedOffsetSamplesNeeded > 0 ? new float[iSummedOffsetSamplesNeeded] : null;
					dataWhereToAccumulate.SummedInternalSamples = iSummedElectronicInternalSamplesNeeded > 0 ? new float[iSummedElectronicInternalSamplesNeeded] : null;
					dataWhereToAccumulate.SummedSamples = iSummedSamplesNeeded > 0 ? new float[iSummedSamplesNeeded] : null;
					dataWhereToAccumulate.SummedAdditionalSamples = iSummedAdditionalSamplesNeeded > 0 ? new float[iSummedAdditionalSamplesNeeded] : null;

					double startSec, endSec, sec;
					// Range and used portion start as the full span from the shared origin.
					GetOriginAndEndPositionSec(dataWhereToAccumulate, originSec,
							out startSec, out endSec, out sec);

					dataWhereToAccumulate.RangeStart = startSec;
					dataWhereToAccumulate.UsedPortionStart = startSec;
					dataWhereToAccumulate.RangeEnd = endSec;
					dataWhereToAccumulate.UsedPortionEnd = endSec;
				}

				// Overwriting resets default stitch gains, because the acquisition's data is being
				// replaced.
				if (overwriteMode && resultingTrace != null)
				{
					ComputeDefaultStitchingGains(dataWhereToAccumulate, resultingTrace);
				}

				//We subtract EAN out of the offset measurements
				//EAN is measured with PON.
				//ETH=POFF
				//EAN=PON-abs(POFF)
				numOffsetPoints = EPP / dataWhereToAccumulate.NumberOfAddedSamplesDecimation;
				
				// Per-phase mean of the offset block, skipping positions inside the exclusion
				// zone. Phase i's block starts at i·(EPP + EI + EP)/decimation in plRawData, and
				// its j-th sample maps to interleaved position i + j·phases.
				for (i = 0; i < numberOfPhases; i++)
				{
					tempFresnel[i] = 0;
					tempRecords[i] = 0;
					k = (i * (EPP + EI + EP)) / dataWhereToAccumulate.NumberOfAddedSamplesDecimation;
					for (j = 0; j < numOffsetPoints; j++)
					{
						int index = i + j * numberOfPhases;
						if (index < exclusionRegionStart || index >= exclusionRegionEnd)
						{

							tempFresnel[i] = tempFresnel[i] + plRawData[k + j];
							tempRecords[i]++;
						}
					}
				}
				for (j = 0; j < numberOfPhases; j++)
				{
					if (tempRecords[j] != 0)
					{
						tempFresnel[j] /= tempRecords[j];
					}
				}

				// Mean over phases, divided by decimation and by the input's averages, gives the
				// offset of one average.
				lastOffsetOneAverage = 0;
				for (j = 0; j < numberOfPhases; j++)
				{
					lastOffsetOneAverage += tempFresnel[j];
				}
				lastOffsetOneAverage /= numberOfPhases;
				double temporaryVariable = lastOffsetOneAverage;
				lastOffsetOneAverage /= dataWhereToAccumulate.NumberOfAddedSamplesDecimation;
				lastOffsetOneAverage /= inputAcquisition.NumberOfAverages;
				// Store data.
				float[] Offset = dataWhereToAccumulate.SummedOffsetSamples;
				float[] Internal = dataWhereToAccumulate.SummedInternalSamples;
				float[] Gain = dataWhereToAccumulate.SummedSamples;
				float[] Additional = dataWhereToAccumulate.SummedAdditionalSamples;

				int numberOfInternalSamples = EI / dataWhereToAccumulate.NumberOfAddedSamplesDecimation;
				int numberOfGainSamples = (EP - addedEPForRepRateAnalysis) / dataWhereToAccumulate.NumberOfAddedSamplesDecimation;
				int numberOfAdditionalSamples = addedEPForRepRateAnalysis / dataWhereToAccumulate.NumberOfAddedSamplesDecimation;

				// Overwrite replaces the stored arrays. In the usual path the count becomes 1 +
				// input averages − 1, which is the input's averages. Each block's samples are
				// stored interleaved at j·phases + i, with that phase's offset mean subtracted.
				if (overwriteMode)
				{
					dataWhereToAccumulate.NumberOfAverages = 1;
					iOffset -= 1;
					for (i = 0; i < numberOfPhases; i++)
					{
						k = (i * (EPP + EI + EP)) / dataWhereToAccumulate.NumberOfAddedSamplesDecimation;
						for (j = 0; j < numOffsetPoints; j++)
						{
							Offset[j * numberOfPhases + i] = (float)(plRawData[k + j] - tempFresnel[i]);
						}
						k += numOffsetPoints;
						for (j = 0; j < numberOfInternalSamples; j++)
						{
							Internal[j * numberOfPhases + i] = (float)(plRawData[k + j] - tempFresnel[i]);
						}
						k += numberOfInternalSamples;
						for (j = 0; j < numberOfGainSamples; j++)
						{
							Gain[j * numberOfPhases + i] = (float)(plRawData[k + j] - tempFresnel[i]);
						}
						k += numberOfGainSamples;
						for (j = 0; j < numberOfAdditionalSamples; j++)
						{
							Additional[j * numberOfPhases + i] = (float)(plRawData[k + j] - tempFresnel[i]);
						}
					}
					dataWhereToAccumulate.OffsetMean = temporaryVariable;
				}
				else
				{
					// Accumulating adds into the offset, gain and additional arrays. The internal
					// samples are replaced rather than summed.
					for (i = 0; i < numberOfPhases; i++)
					{
						k = (i * (EPP + EI + EP)) / dataWhereToAccumulate.NumberOfAddedSamplesDecimation;
						for (j = 0; j < numOffsetPoints; j++)
						{
							Offset[j * numberOfPhases + i] =
								Offset[j * numberOfPhases + i] + (float)(plRawData[k + j] - tempFresnel[i]);
						}
						k += numOffsetPoints;
						for (j = 0; j < numberOfInternalSamples; j++)
						{
							Internal[j * numberOfPhases + i] = (float)(plRawData[k + j] - tempFresnel[i]);
						}
						k += numberOfInternalSamples;
						for (j = 0; j < numberOfGainSamples; j++)
						{
							Gain[j * numberOfPhases + i] = Gain[j * numberOfPhases + i] + (float)(plRawData[k + j] - tempFresnel[i]);
						}
						k += numberOfGainSamples;
						for (j = 0; j < numberOfAdditionalSamples; j++)
						{
							Additional[j * numberOfPhases + i] = Additional[j * numberOfPhases + i] + (float)(plRawData[k + j] - tempFresnel[i]);
						}
					}
					dataWhereToAccumulate.OffsetMean += temporaryVariable;
				}
				iNumberOfOffsetSamples = (dataWhereToAccumulate.SummedOffsetSamples != null ? dataWhereToAccumulate.SummedOffsetSamples.Length : 0);
				// RMS about zero of the offset sums. Zero means every offset sample cancelled its
				// phase mean, which is reported as an error.
				calculatedValue = ComputeRMSNoise(iNumberOfOffsetSamples, Offset);
				if (calculatedValue <= 0)
				{
					throw new Exception(string.Format("All offset data transfered for gain mode {0} are identical.", dataWhereToAccumulate.GainMode));
				}
				// All three noise levels start at the raw offset RMS; FilterData later refines the
				// filtered ones.
				dataWhereToAccumulate.UnfilteredRawDataRmsNoise = calculatedValue;
				dataWhereToAccumulate.HighBandwidthFilteredRawDataRmsNoise = calculatedValue;
				dataWhereToAccumulate.LowBandwidthFilteredRawDataRmsNoise = calculatedValue;
				dataWhereToAccumulate.NumberOfAverages += inputAcquisition.NumberOfAverages;
				dataWhereToAccumulate.NumberOfAverages += iOffset;
				// The repetition period is always taken from the newest record.
				dataWhereToAccumulate.RepetitionPeriod = inputAcquisition.RepetitionPeriod;
			}
			finally
			{
				// This is to make sure that if we didn't go through
				// enough pulses width on one, we will integrate 1 pulse.
				if (resultingTrace != null)
				{
					for (i = 0; i < resultingTrace.AcquisitionDatas.Count; i++)
					{
						AcquisitionData tempData = resultingTrace.AcquisitionDatas[i];
						if (tempData.NumberOfAverages == 0)
							tempData.NumberOfAverages = 1;
					}
				}
			}
		}

		/// <summary>
		/// Allocate offset data for the specified trace and acquisition data and
		/// compute signed interval to exclude from offset computations.
		/// </summary>
		/// <param name="dataWhereToFilter">Acquisition data where to allocate filter buffer.</param>
		/// <param name="dataBeingFiltered">Normalized filtered buffer to output.</param>
		/// <param name="offsetDataBeingFiltered">Offset buffer to output.</param>
		private void AllocateFilterBuffers(AcquisitionData dataWhereToFilter, out float[] dataBeingFiltered, out float[] offsetDataBeingFiltered)
		{
			// A null acquisition is rejected, which is how a gain not found in the trace surfaces.
			if (dataWhereToFilter == null)
				throw new ArgumentNullException("dataWhereToFilter");

			// Diff gain modes have no filtered buffers.
			if (GainModeExtensions.IsDiffGainMode(dataWhereToFilter.GainMode))
			{
				dataBeingFiltered = null;
				offsetDataBeingFiltered = null;
				return;
			}

			int offsetPointsCount = 0;
			if (dataWhereToFilter.SummedOffsetSamples != null)
				offsetPointsCount = dataWhereToFilter.SummedOffsetSamples.Length;

			int numberOfValuesInTrace = 0;
			if (dataWhereToFilter.SummedSamples != null)
				numberOfValuesInTrace = dataWhereToFilter.SummedSamples.Length;

			if (dataWhereToFilter.GainMode == (int)GainMode.Low)
			{
				// The main buffer is allocated only when null, so it keeps the length of the first
				// acquisition seen for that gain. Offset buffers are reallocated whenever their
				// sample count changes, and are null for a count of 0.
				if (normalizedFilteredLowGainData == null)
				{
					normalizedFilteredLowGainData = new float[numberOfValuesInTrace];
				}
				dataBeingFiltered = normalizedFilteredLowGainData;
				if (offsetPointsCount != offsetLowGainBufferSize)
				{
					if (normalizedFilteredLowGainOffsetData != null)
					{
						normalizedFilteredLowGainOffsetData = null;
					}
					if (offsetPointsCount > 0)
						normalizedFilteredLowGainOffsetData = new float[offsetPointsCount];
					offsetLowGainBufferSize = offsetPointsCount;
				}
				offsetDataBeingFiltered = normalizedFilteredLowGainOffsetData;
			}
			else if (dataWhereToFilter.GainMode == (int)GainMode.High)
			{
				if (normalizedFilteredHighGainData == null)
				{
					normalizedFilteredHighGainData = new float[numberOfValuesInTrace];
				}
				dataBeingFiltered = normalizedFilteredHighGainData;
				if (offsetPointsCount != offsetHighGainBufferSize)
				{
					if (normalizedFilteredHighGainOffsetData != null)
					{
						normalizedFilteredHighGainOffsetData = null;
					}
					if (offsetPointsCount > 0)
						normalizedFilteredHighGainOffsetData = new float[offsetPointsCount];
					offsetHighGainBufferSize = offsetPointsCount;
				}
				offsetDataBeingFiltered = normalizedFilteredHighGainOffsetData;
			}
			else
			{
				if (normalizedFilteredNormalGainData == null)
				{
					normalizedFilteredNormalGainData = new float[numberOfValuesInTrace];
				}
				dataBeingFiltered = normalizedFilteredNormalGainData;
				if (offsetPointsCount != offsetNormalGainBufferSize)
				{
					if (normalizedFilteredNormalGainOffsetData != null)
					{
						normalizedFilteredNormalGainOffsetData = null;
					}
					if (offsetPointsCount > 0)
						normalizedFilteredNormalGainOffsetData = new float[offsetPointsCount];
					offsetNormalGainBufferSize = offsetPointsCount;
				}
				offsetDataBeingFiltered = normalizedFilteredNormalGainOffsetData;
			}
		}

		/// <summary>
		/// Returns the first acquisition with the gain mode, regardless of pulse width or
		/// wavelength, or null.
		/// </summary>
		internal static AcquisitionData FindAcquisitionData(SinglePulseTrace trace, GainMode gainMode)
		{
			foreach (AcquisitionData data in trace.AcquisitionDatas)
			{
				if (data.GainMode == (int)gainMode)
					return data;
			}
			return null;
		}

		/// <summary>
		/// Converts the maximum power before oscillation into 5·log10 units after normalization and
		/// stitch gain. For example, 1000 with unit scaling gives 15. It returns 0 when the value
		/// is unset.
		/// </summary>
		static double GetMaximumPowerBeforeOscillationDbOtdr(AcquisitionData acqData)
		{
			if (acqData.MaximumPowerBeforeOscillationLinear != 0)
			{
				double combinedGain = Math.Pow(2, acqData.NormalizationExponent - acqData.BaseSumBits);
				combinedGain *= acqData.NormalizationGainAppliedForStitch;
				return 5 * Math.Log10(acqData.MaximumPowerBeforeOscillationLinear * combinedGain);

			}
			return 0;
		}

		/// <summary>
		/// Check if the current high band data is being stitched too early,
		/// corresponding to stitching method identified
		/// as being transparent only.
		/// This corresponds to the case of a possible event between the end of the optical head
		/// glitch and the attenuation pulse of the module for inGaAs handhelds.
		/// </summary>
		/// <param name="resultingTrace"></param>
		/// <returns></returns>
		private bool IsStitchingWithoutNormalGainMethod(SinglePulseTrace resultingTrace)
		{
			// True when the forced stitch starts within 5e-7 s + pulse width + 1/(2π·bandwidth) of
			// the output connector and the method is not simple averaging. For example, a 100 ns
			// pulse and 1 MHz bandwidth give a limit of about 759 ns. The high-gain acquisition
			// must exist.
			bool isStitchingWithoutNormalGain = false;
			AcquisitionData dataWhereToStitchSuperHighGain = FindAcquisitionData(resultingTrace, GainMode.High);
			double stitchPositionSec = stitchOverlapTransitionStartIndex * dataWhereToStitchSuperHighGain.DeltaT;
			stitchPositionSec -= dataWhereToStitchSuperHighGain.TimeToOutputConnector;
			if (stitchingMethod != (int)JumpingMethods.SimpleAveraging)
			{
				if (stitchPositionSec < 5e-7
					+ dataWhereToStitchSuperHighGain.NominalPulseWidth
					+ 1 / (2 * Math.PI * dataWhereToStitchSuperHighGain.Bandwidth))
				{
					isStitchingWithoutNormalGain = true;
				}
			}
			return isStitchingWithoutNormalGain;
		}

		/// <summary>
		/// Decides from the previous stitched log trace whether high gain may be oscillating. A
		/// positive result latches in apdPotentiallyOscillating, so later calls return true at
		/// once.
		/// </summary>
		private bool IsAPDPotentiallyOscillating(SinglePulseTrace resultingTrace)
		{
			if (apdPotentiallyOscillating)
				return true;
			bool APDVeryOscillating = false;

			// Get the RawSamples and the two acquisitions.
			AcquisitionData lowGainData = FindAcquisitionData(resultingTrace, GainMode.Low);
			// Needs both low and high gain. The threshold is low gain's maximum power before
			// oscillation ×1024; above 75000 the answer is false, above 65000 it is clamped, and
			// below 1 (including unset) it is false.
			AcquisitionData highGainData = FindAcquisitionData(resultingTrace, GainMode.High);
			if (lowGainData == null)
				return false;
			if (highGainData == null)
				return false;
			// Check expected injections, check expected injection in low gain versus what we can do in high gain.
			double threshold = GetMaximumPowerBeforeOscillationDbOtdr(lowGainData) * 1024;
			// Prevent bad detections
			if (threshold > 75000)
				return false;

			if (!apdOscillationPatchEnabled)
				return false;

			if (threshold > 65000)
				threshold = 65000;
			if (threshold < 1)
				return false;

			// RawSamples comes from an earlier ComputeOtdrTrace. With no stitched trace yet, the
			// answer is false.
			ushort[] resultingTraceOtdrLog = resultingTrace.RawSamples;
			if (resultingTraceOtdrLog == null)
			{
				return false;
			}
			// We first look for a reflection equal to the one in low gain.
			int firstPossibleSample = (int)(1e-05 / resultingTrace.SamplingPeriod);
			// The scan starts 10 µs into the trace and stops 5 × 10 µs before its end, so the
			// look-ahead below stays inside. At 10 ns sampling that is 1000 samples in and 5000
			// ahead.
			int lastPossibleSample = resultingTrace.NumberOfSamples - 5 * firstPossibleSample;
			// The threshold never exceeds the trace's saturation level ×1024.
			ushort saturationThreshold = (ushort)(resultingTrace.SaturationLevel * 1024);
			// Do not perform this patch when the APD is already in bad condition.
			if (saturationThreshold < threshold)
				threshold = saturationThreshold;

			// Skips the initial samples at or above the injection level, then tracks the running
			// minimum.
			ushort lowEventThreshold = (ushort)(resultingTrace.ExpectedInjection * 1024);
			int largestSample = firstPossibleSample;
			for (; largestSample < lastPossibleSample; largestSample++)
			{
				if (resultingTraceOtdrLog[largestSample] < lowEventThreshold)
				{
					break;
				}
			}
			// When the running minimum exceeds the sample 5 × 10 µs later by more than 5120 log
			// units, the rest of the trace is searched for a sample above the threshold.
			for (; largestSample < lastPossibleSample; largestSample++)
			{
				if (resultingTraceOtdrLog[largestSample] < lowEventThreshold)
				{
					lowEventThreshold = resultingTraceOtdrLog[largestSample];
				}
				// We just need the distance to approach zone. This is 5% of 1/4 of the distance to the APD blackout zone.
				// or, 1.25% of the distance to the APD blackout zone. Then, we look for a reflection point which is bad enough.
				if (lowEventThreshold > resultingTraceOtdrLog[largestSample + 5 * firstPossibleSample] + 5120)
				{
					APDVeryOscillating = false;
					for (; largestSample < lastPossibleSample; largestSample++)
					{
						if (resultingTraceOtdrLog[largestSample] > threshold)
						{
							apdPotentiallyOscillating = true;
							APDVeryOscillating = true;
							break;
						}
					}
				}
				if (apdPotentiallyOscillating)
					break;
			}
			// Reports the result of this scan; a latch from an earlier call already returned true
			// above.
			return APDVeryOscillating;
		}

		/// <summary>
		/// Estimates the lowest backscatter level before sample i, excluding a glitch, by
		/// IIR-filtering a clamped window and removing outliers. The estimate goes to
		/// MinBackScatterEstimate. The method grows the work buffers through ref parameters and
		/// returns false only when no filter recipe exists for the patch bandwidth.
		/// </summary>
		private bool EstimateBackScatter(AcquisitionData DataWhereToFilter, float[] DataBeingFiltered,
			ref float[] PreReflectionData, ref float[] PreReflectionDataRefiltered, ref byte[] PatchMayApply, int CorrectionPointsWidth,
			 float fMax, float RelativeGlitchFactor, ref int MinNumberOfPointsForBackScatterEstimation,
			ref float MinBackScatterEstimate, ref int IndexWhereFilterLoadingStops, ref int FirstRawIndexToAnalyze, ref int BufferSize, int lastIndexForRBSEval, int i)
		{
			float[] iir_a = new float[10];
			float[] iir_b = new float[10];
			float iir_c;
			int iir_coefficients, iir_lag, iLocalDataCount;
			// Sample index of trace time 0. Window samples before it are clamped from below at the
			// trigger level.
			iLocalDataCount = DataWhereToFilter.ConvertTraceTimeToSampleIndex(0);
			int numAccumulator = 0;
			float[] preReflectedData = PreReflectionData;
			float[] preReflectedDataFiltered = PreReflectionDataRefiltered;

			// Noise and injection levels converted from 5·log10 to linear and divided by
			// NormalizationFactor. The overload cap is 3.16 × trigger.
			double rmsNoise = Math.Pow(10, DataWhereToFilter.LowBandwidthFilteredRmsNoise / 5) / DataWhereToFilter.NormalizationFactor;
			double triggerLevel = Math.Pow(10, DataWhereToFilter.ExpectedInjection / 5) / DataWhereToFilter.NormalizationFactor;
			double overloadLevel = triggerLevel * 3.16;

			double bandwidthUsedToEval = 5e6;
			if (!ForceAdcPatch)
			{
				bandwidthUsedToEval = DataWhereToFilter.AdcPatch.AdcPipelinePatchFilterBandwidth;
			}
			if (0 != GetFilterRecipe(bandwidthUsedToEval, 1 / DataWhereToFilter.DeltaT, iir_a, iir_b, out iir_c, out iir_coefficients, out iir_lag))
			{
				int exulcudeFirstSamples = (int)(DataWhereToFilter.NominalPulseWidth / DataWhereToFilter.DeltaT);
				if (exulcudeFirstSamples < 2)
				{
					exulcudeFirstSamples = 2;
				}
				// On the first call, a step (0 for at least two samples, then 10000) is filtered.
				// The last index from 10 onward still under 9700 is recorded as the filter's
				// settling length and reused afterwards.
				if (IndexWhereFilterLoadingStops == 0)
				{
					for (numAccumulator = 0; numAccumulator < exulcudeFirstSamples; numAccumulator++)
					{
						preReflectedData[numAccumulator] = 0;
					}
					for (numAccumulator = exulcudeFirstSamples; numAccumulator < CorrectionPointsWidth * 2 + MinNumberOfPointsForBackScatterEstimation; numAccumulator++)
					{
						preReflectedData[numAccumulator] = 10000;
					}
					GeneralIIRFilter(iir_a, iir_b, iir_c, iir_coefficients, iir_lag, preReflectedData,
						preReflectedDataFiltered, CorrectionPointsWidth * 2 + MinNumberOfPointsForBackScatterEstimation);
					for (numAccumulator = 10; numAccumulator < CorrectionPointsWidth * 2 + MinNumberOfPointsForBackScatterEstimation; numAccumulator++)
					{
						if (preReflectedDataFiltered[numAccumulator] >= 9700)
							break;
						IndexWhereFilterLoadingStops = numAccumulator;
					}
				}
				// The window length is the settling length plus the larger of 200 samples and 5
				// pulse widths.
				MinNumberOfPointsForBackScatterEstimation = IndexWhereFilterLoadingStops + 200;
				if (MinNumberOfPointsForBackScatterEstimation < IndexWhereFilterLoadingStops + (DataWhereToFilter.NominalPulseWidth / DataWhereToFilter.DeltaT) * 5)
				{
					MinNumberOfPointsForBackScatterEstimation = (int)(IndexWhereFilterLoadingStops + (DataWhereToFilter.NominalPulseWidth / DataWhereToFilter.DeltaT) * 5);
				}
				// Shortcut when i is close to the last level-above-reference index. If no sample
				// there exceeds the first and none turns upward, the estimate is the value at i;
				// otherwise it is the mean from the first upturn to i.
				if ((i - lastIndexForRBSEval) < IndexWhereFilterLoadingStops && i - lastIndexForRBSEval > 3)
				{
					bool valueIsRising = true;
					float lastValidValue = DataBeingFiltered[lastIndexForRBSEval];
					int itemp = lastIndexForRBSEval;
					for (int index = lastIndexForRBSEval; index < i; index++)
					{
						if (DataBeingFiltered[index] > lastValidValue)
						{
							valueIsRising = false;
							break;
						}
						if (itemp == lastIndexForRBSEval && DataBeingFiltered[index] < DataBeingFiltered[index + 1])
							itemp = index;
					}
					if (valueIsRising)
					{
						if (itemp == lastIndexForRBSEval)
						{
							MinBackScatterEstimate = DataBeingFiltered[i];
							return true;
						}
						else
							lastIndexForRBSEval = itemp;
					}
					MinBackScatterEstimate = DspTools.Mean(DataBeingFiltered, lastIndexForRBSEval, i);
					if (BufferSize < CorrectionPointsWidth * 2 + MinNumberOfPointsForBackScatterEstimation)
					{
						BufferSize = CorrectionPointsWidth * 2 + MinNumberOfPointsForBackScatterEstimation;
					}
					return true;
				}
				// Buffers grow to fit the window and are handed back through the refs, so the
				// caller sees the new arrays.
				if (BufferSize < CorrectionPointsWidth * 2 + MinNumberOfPointsForBackScatterEstimation)
				{
					BufferSize = CorrectionPointsWidth * 2 + MinNumberOfPointsForBackScatterEstimation;
					PreReflectionData = new float[BufferSize];
					PreReflectionDataRefiltered = new float[BufferSize];
					PatchMayApply = new byte[BufferSize];
					preReflectedData = PreReflectionData;
					preReflectedDataFiltered = PreReflectionDataRefiltered;
				}
				// Copies the window before i, clamped between the trigger and overload levels.
				// Samples at or after time 0 are only capped at overload. Then the next
				// CorrectionPointsWidth samples are copied raw.
				for (numAccumulator = 0; numAccumulator < CorrectionPointsWidth + MinNumberOfPointsForBackScatterEstimation; numAccumulator++)
				{
					if (i - CorrectionPointsWidth - MinNumberOfPointsForBackScatterEstimation + numAccumulator < 0)
					{
						preReflectedData[numAccumulator] = (float)triggerLevel;
					}
					else
						if (i - CorrectionPointsWidth - MinNumberOfPointsForBackScatterEstimation + numAccumulator < iLocalDataCount)
						{
							if (DataBeingFiltered[i - CorrectionPointsWidth - MinNumberOfPointsForBackScatterEstimation + numAccumulator] > overloadLevel)
							{
								preReflectedData[numAccumulator] = (float)overloadLevel;
							}
							else
							{
								if (DataBeingFiltered[i - CorrectionPointsWidth - MinNumberOfPointsForBackScatterEstimation + numAccumulator] < triggerLevel)
								{
									preReflectedData[numAccumulator] = (float)triggerLevel;
								}
								else
									preReflectedData[numAccumulator] = DataBeingFiltered[i - CorrectionPointsWidth - MinNumberOfPointsForBackScatterEstimation + numAccumulator];
							}
						}
						else
						{
							if (DataBeingFiltered[i - CorrectionPointsWidth - MinNumberOfPointsForBackScatterEstimation + numAccumulator] > overloadLevel)
							{
								preReflectedData[numAccumulator] = (float)overloadLevel;
							}
							else
							{
								preReflectedData[numAccumulator] = DataBeingFiltered[i - CorrectionPointsWidth - MinNumberOfPointsForBackScatterEstimation + numAccumulator];
							}
						}
				}
				for (numAccumulator = 0; numAccumulator < CorrectionPointsWidth; numAccumulator++)
				{
					preReflectedData[numAccumulator + MinNumberOfPointsForBackScatterEstimation + CorrectionPointsWidth] = DataBeingFiltered[i + numAccumulator];
				}
				float currentMinimum, filterThreshold, filterUpperThreshold, candidateRefValue;
				int indexOfMax;
				// Values are floored at the RMS noise so the filter never sees less than noise.
				for (numAccumulator = 0; numAccumulator < CorrectionPointsWidth + MinNumberOfPointsForBackScatterEstimation; numAccumulator++)
				{
					if (preReflectedData[numAccumulator] < rmsNoise)
					{
						preReflectedData[numAccumulator] = (float)rmsNoise;
					}
				}
				for (numAccumulator = 0; numAccumulator < CorrectionPointsWidth; numAccumulator++)
				{
					if (preReflectedData[numAccumulator + MinNumberOfPointsForBackScatterEstimation + CorrectionPointsWidth] < rmsNoise)
					{
						preReflectedData[numAccumulator + MinNumberOfPointsForBackScatterEstimation + CorrectionPointsWidth] = (float)rmsNoise;
					}
				}
				GeneralIIRFilter(iir_a, iir_b, iir_c, iir_coefficients, iir_lag, preReflectedData,
					preReflectedDataFiltered, CorrectionPointsWidth * 2 + MinNumberOfPointsForBackScatterEstimation);
				// Minimum of the filtered window after settling, as the first backscatter guess.
				currentMinimum = preReflectedDataFiltered[IndexWhereFilterLoadingStops];
				for (numAccumulator = IndexWhereFilterLoadingStops; numAccumulator <
					CorrectionPointsWidth * 2 + MinNumberOfPointsForBackScatterEstimation; numAccumulator++)
				{
					if (preReflectedDataFiltered[numAccumulator] < currentMinimum)
						currentMinimum = preReflectedDataFiltered[numAccumulator];
				}
				// Outlier bounds: the upper is max(4 × minimum, minimum + (peak − minimum) ×
				// glitch factor), and the lower is minimum/4.
				filterUpperThreshold = currentMinimum * 4;
				filterThreshold = currentMinimum / 4;
				candidateRefValue = (fMax - currentMinimum) * RelativeGlitchFactor + currentMinimum;
				if (filterUpperThreshold < candidateRefValue)
				{
					filterUpperThreshold = candidateRefValue;
				}
				indexOfMax = 0;
				candidateRefValue = 0;
				// Samples above the upper bound are replaced by the minimum. Near the glitch, the
				// following falling run above the lower bound is replaced too, and indexOfMax
				// tracks its end. Samples under the lower bound are also replaced.
				for (numAccumulator = 0; numAccumulator < CorrectionPointsWidth + MinNumberOfPointsForBackScatterEstimation; numAccumulator++)
				{
					if (preReflectedData[numAccumulator] > filterUpperThreshold)
					{
						candidateRefValue = preReflectedData[numAccumulator];
						preReflectedData[numAccumulator] = currentMinimum;
						if (numAccumulator < CorrectionPointsWidth / 2 + MinNumberOfPointsForBackScatterEstimation ||
							numAccumulator < indexOfMax + CorrectionPointsWidth / 2)
						{
							indexOfMax = numAccumulator;
							numAccumulator++;
							for (; numAccumulator < CorrectionPointsWidth + MinNumberOfPointsForBackScatterEstimation - 1 &&
							preReflectedData[numAccumulator] > filterThreshold; numAccumulator++)
							{
								if (candidateRefValue < preReflectedData[numAccumulator + 1])
									break;
								candidateRefValue = preReflectedData[numAccumulator];
								preReflectedData[numAccumulator] = currentMinimum;
								indexOfMax = numAccumulator;
							}
						}
					}
					if (preReflectedData[numAccumulator] < filterThreshold)
					{
						preReflectedData[numAccumulator] = currentMinimum;
					}
				}
				for (numAccumulator = 0; numAccumulator < CorrectionPointsWidth; numAccumulator++)
				{
					if (preReflectedData[numAccumulator + MinNumberOfPointsForBackScatterEstimation + CorrectionPointsWidth] > filterUpperThreshold)
						preReflectedData[numAccumulator + MinNumberOfPointsForBackScatterEstimation + CorrectionPointsWidth] = currentMinimum;
					if (preReflectedData[numAccumulator + MinNumberOfPointsForBackScatterEstimation + CorrectionPointsWidth] < filterThreshold)
						preReflectedData[numAccumulator + MinNumberOfPointsForBackScatterEstimation + CorrectionPointsWidth] = currentMinimum;
				}
				// The cleaned window is refiltered, and its minimum becomes the estimate.
				GeneralIIRFilter(iir_a, iir_b, iir_c, iir_coefficients, iir_lag, preReflectedData,
					preReflectedDataFiltered, CorrectionPointsWidth * 2 + MinNumberOfPointsForBackScatterEstimation);
				for (numAccumulator = IndexWhereFilterLoadingStops; numAccumulator <
					CorrectionPointsWidth * 2 + MinNumberOfPointsForBackScatterEstimation; numAccumulator++)
				{
					if (preReflectedDataFiltered[numAccumulator] < currentMinimum)
						currentMinimum = preReflectedDataFiltered[numAccumulator];
				}
				MinBackScatterEstimate = currentMinimum;
				// The raw window is restored for the refinement below.
				for (numAccumulator = 0; numAccumulator < CorrectionPointsWidth + MinNumberOfPointsForBackScatterEstimation; numAccumulator++)
				{
					if (i - CorrectionPointsWidth - MinNumberOfPointsForBackScatterEstimation + numAccumulator < 0)
					{
						preReflectedData[numAccumulator] = (float)triggerLevel;
					}
					else
						if (i - CorrectionPointsWidth - MinNumberOfPointsForBackScatterEstimation + numAccumulator < iLocalDataCount)
						{
							if (DataBeingFiltered[i - CorrectionPointsWidth - MinNumberOfPointsForBackScatterEstimation + numAccumulator] > overloadLevel)
							{
								preReflectedData[numAccumulator] = (float)overloadLevel;
							}
							else
							{
								if (DataBeingFiltered[i - CorrectionPointsWidth - MinNumberOfPointsForBackScatterEstimation + numAccumulator] < triggerLevel)
								{
									preReflectedData[numAccumulator] = (float)triggerLevel;
								}
								else
									preReflectedData[numAccumulator] = DataBeingFiltered[i - CorrectionPointsWidth - MinNumberOfPointsForBackScatterEstimation + numAccumulator];
							}
						}
						else
						{
							preReflectedData[numAccumulator] = DataBeingFiltered[i - CorrectionPointsWidth - MinNumberOfPointsForBackScatterEstimation + numAccumulator];
						}
				}
				for (numAccumulator = 0; numAccumulator < CorrectionPointsWidth; numAccumulator++)
				{
					preReflectedData[numAccumulator + MinNumberOfPointsForBackScatterEstimation + CorrectionPointsWidth] = DataBeingFiltered[i + numAccumulator];
				}
				// At this point, we can estimate the lowest event from all the signals!
				if (MinNumberOfPointsForBackScatterEstimation - indexOfMax < exulcudeFirstSamples + CorrectionPointsWidth)
				{
					// When the last outlier sits close to the glitch, trimmed means refine the
					// estimate. The trimmed mean drops the largest and smallest values. After i, a
					// flat stretch (max/min < 1.25) is accepted below estimate/1.25; before i,
					// below estimate/1.02.
					float preMean = 0;
					float preMin = (float)1e37;
					float preAverage = 0;
					for (numAccumulator = 0; numAccumulator < CorrectionPointsWidth; numAccumulator++)
					{
						if (DataBeingFiltered[i + numAccumulator] > preMean)
							preMean = DataBeingFiltered[i + numAccumulator];
						if (DataBeingFiltered[i + numAccumulator] < preMin)
							preMin = DataBeingFiltered[i + numAccumulator];
						preAverage = preAverage + DataBeingFiltered[i + numAccumulator];
					}
					float postMean = 0;
					float postMin = (float)1e37;
					float postAverage = 0;
					for (numAccumulator = 0; numAccumulator > -CorrectionPointsWidth; numAccumulator--)
					{
						if (i + numAccumulator < 0)
							break;
						if (DataBeingFiltered[i + numAccumulator] > postMean)
							postMean = DataBeingFiltered[i + numAccumulator];
						if (DataBeingFiltered[i + numAccumulator] < postMin)
							postMin = DataBeingFiltered[i + numAccumulator];
						postAverage = postAverage + DataBeingFiltered[i + numAccumulator];
					}
					if (CorrectionPointsWidth > 2)
					{
						if (preMin > rmsNoise)
						{
							preAverage = (preAverage - preMean - preMin) / (CorrectionPointsWidth - 2);
							if (preMean / preMin < 1.25 && preAverage < currentMinimum / 1.25)
							{
								MinBackScatterEstimate = preAverage;
							}
						}
					}
					if (CorrectionPointsWidth > 2)
					{
						if (postMin > rmsNoise)
						{
							postAverage = (postAverage - postMean - postMin) / (CorrectionPointsWidth - 2);
							//Might be dririving, we can try to use post.
							if (postAverage < MinBackScatterEstimate / 1.02)
							{
								MinBackScatterEstimate = postAverage;
							}
						}
					}
					// Walks the falling run after the last outlier. FirstRawIndexToAnalyze records
					// where values were still above the estimate, which limits later glitch
					// marking.
					for (numAccumulator = indexOfMax + 1; numAccumulator <
						MinNumberOfPointsForBackScatterEstimation + CorrectionPointsWidth * 2; numAccumulator++)
					{
						if (preReflectedData[numAccumulator - 1] > MinBackScatterEstimate)
						{
							FirstRawIndexToAnalyze = numAccumulator + i - MinNumberOfPointsForBackScatterEstimation - CorrectionPointsWidth;
						}
						if (preReflectedData[numAccumulator] > preReflectedData[numAccumulator - 1])
						{
							break;
						}
					}
					preMean = 0;
					preMin = (float)1e37;
					preAverage = 0;
					int numberOfPointsAveragedPre = 0;
					
					// A trimmed mean of the remaining window points replaces the estimate if below
					// estimate/1.25.
					for (; numAccumulator < MinNumberOfPointsForBackScatterEstimation + CorrectionPointsWidth; numAccumulator++)
					{
						if (preReflectedData[numAccumulator] > preMean)
							preMean = preReflectedData[numAccumulator];
						if (preReflectedData[numAccumulator] < preMin)
							preMin = preReflectedData[numAccumulator];
						preAverage = preAverage + preReflectedData[numAccumulator];
						numberOfPointsAveragedPre++;
					}
					if (numberOfPointsAveragedPre > 2)
					{
						preAverage = (preAverage - preMean - preMin) / (numberOfPointsAveragedPre - 2);
						if (preAverage < MinBackScatterEstimate / 1.25)
						{
							MinBackScatterEstimate = preAverage;
						}
					}
				}
				return true;
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// Finds sharp rises in the prefiltered data and rebuilds the glitch before each one:
		/// samples marked as too high or too low are replaced by the backscatter estimate plus an
		/// offset noise sample. Settings come from AdcPatch; without one, the method returns unless
		/// ForceAdcPatch is set.
		/// </summary>
		private void PreReflectionPreFilter(AcquisitionData dataWhereToFilter, float[] dataBeingFiltered, float[] offsetDataBeingFiltered)
		{
			int scrapNumberOfPoints = 0;
			if (dataWhereToFilter.SummedOffsetSamples != null)
				scrapNumberOfPoints = dataWhereToFilter.SummedOffsetSamples.Length;
			int loopCount = 0;
			if (dataWhereToFilter.SummedSamples != null)
				loopCount = dataWhereToFilter.SummedSamples.Length;

			// Prepare Local Error on Glitch.
			double patchDuration = 2e-8;
			// Defaults for forced mode: 20 ns patch duration, 0.05 distortion threshold, 0.0016
			// relative amplitude, 5e6 bandwidth.
			float thresholdHighSnr = 0.05f;
			float relativeAmplitude = 0.0016f;
			double filterBandwidth = 5e6;

			// The rise threshold is 2^(NormalizationExponent − BaseSumBits) times the patch
			// trigger level, or times 400 in forced mode.
			double decisionLevel = Math.Pow(2, dataWhereToFilter.NormalizationExponent - dataWhereToFilter.BaseSumBits);
			int pulseWidthInSamples = (int)(dataWhereToFilter.NominalPulseWidth / dataWhereToFilter.DeltaT + 0.5);

			if (!ForceAdcPatch)
			{
				if (dataWhereToFilter.AdcPatch == null)
					return;

				patchDuration = dataWhereToFilter.AdcPatch.AdcPipelinePatchDurationToApply;
				thresholdHighSnr = (float)dataWhereToFilter.AdcPatch.HighSnrMaximumTraceDistortion;
				// The relative glitch amplitude is applied four times over.
				relativeAmplitude = (float)dataWhereToFilter.AdcPatch.RelativeGlitchAmplitude * 4;
				filterBandwidth = dataWhereToFilter.AdcPatch.AdcPipelinePatchFilterBandwidth;
				decisionLevel *= dataWhereToFilter.AdcPatch.AdcPipelinePatchTriggerLevel;
			}
			else
			{
				decisionLevel *= 400;
			}

			// Patch duration in samples, rounded. For example, 20 ns at 2.5 ns gives 8.
			int numberOfSamplesCorrection = (int)(patchDuration / dataWhereToFilter.DeltaT + 0.5);

			// The backscatter window is at least 1000 samples, or 5 pulse widths if longer.
			int minNumberOfPointsForBackScatterEstimation = 1000;
			float[] dataToConsider = dataWhereToFilter.SummedSamples;
			float[] offsetDataToConsider = dataWhereToFilter.SummedOffsetSamples;
			if (minNumberOfPointsForBackScatterEstimation < dataWhereToFilter.NominalPulseWidth / dataWhereToFilter.DeltaT * 5)
			{
				minNumberOfPointsForBackScatterEstimation = (int)(dataWhereToFilter.NominalPulseWidth / dataWhereToFilter.DeltaT * 5);
			}
			// Starts at MaxValue. The first sample above half the trigger level sets it to the
			// trigger level; after each glitch it becomes 1.1 × peak + 2 × noise. Later samples
			// above it mark lastIndexForRBSEval.
			double maxAccumulator = double.MaxValue;
			float[] preReflectedData = null;
			float[] preReflectedDataFiltered = null;
			byte[] preReflectedDataFilteredGlitchZone = null;
			int first_nonzero = 0, last_nonzero = 0;
			int bufferSize = 0;
			int patchApplicable = 0;
			int indexWhereFilterLoadingStops = 0;
			int firstRawIndexToAnalyze = 0;
			int lastIndexForRBSEval = 0;
			double rmsNoise = Math.Pow(10, dataWhereToFilter.LowBandwidthFilteredRmsNoise / 5) / dataWhereToFilter.NormalizationFactor;
			double triggerLevel = Math.Pow(10, dataWhereToFilter.ExpectedInjection / 5) / dataWhereToFilter.NormalizationFactor;
			bool valueFound = false;
			// The patch only runs when the high bandwidth filter is at least the patch filter
			// bandwidth, less 1.
			if (dataWhereToFilter.HighBandwidthFilter > filterBandwidth - 1)
			{
				bufferSize = 2 * numberOfSamplesCorrection + minNumberOfPointsForBackScatterEstimation;
				preReflectedData = new float[bufferSize];
				preReflectedDataFiltered = new float[bufferSize];
				preReflectedDataFilteredGlitchZone = new byte[bufferSize];
			}
			if (dataWhereToFilter.HighBandwidthFilter > filterBandwidth - 1 && preReflectedDataFiltered != null
				&& preReflectedData != null)
			{
				if (preReflectedData != null && preReflectedDataFiltered != null && preReflectedDataFilteredGlitchZone != null)
				{
					for (int i = 0; i < loopCount - numberOfSamplesCorrection; i++)
					{
						if (!valueFound)
						{
							if (dataBeingFiltered[i] > triggerLevel / 2)
							{
								if (dataBeingFiltered[i] > maxAccumulator)
								{
									maxAccumulator = dataBeingFiltered[i];
								}
								if (dataBeingFiltered[i] <= maxAccumulator)
								{
									if (maxAccumulator > triggerLevel)
										maxAccumulator = triggerLevel;
									valueFound = true;
								}
							}
						}
						else
						{
							if (dataBeingFiltered[i] > maxAccumulator)
							{
								lastIndexForRBSEval = i;
							}
						}
						// A glitch candidate: the value one patch duration ahead exceeds the rise
						// threshold, the current sample is above noise, and the rise is larger
						// than the threshold.
						if (dataBeingFiltered[i + numberOfSamplesCorrection] > decisionLevel
							&& dataBeingFiltered[i] > rmsNoise && dataBeingFiltered[i + numberOfSamplesCorrection] >
							dataBeingFiltered[i] + decisionLevel)
						{
							float accumTemporary = 0; // Max signal.
							firstRawIndexToAnalyze = 0;
							last_nonzero = i + numberOfSamplesCorrection;
							// Peak: the climb from i + patch duration while values keep rising.
							// last_nonzero is the first non-rising sample.
							for (int j = i + numberOfSamplesCorrection; j < loopCount - numberOfSamplesCorrection; j++)
							{
								if (dataBeingFiltered[j] > accumTemporary)
									accumTemporary = dataBeingFiltered[j];
								else
								{
									last_nonzero = j;
									break;
								}
							}

							// For one ADC model, the peak search extends one pulse width further.
							if (dataWhereToFilter.AdcPatch != null
							&& String.Equals(dataWhereToFilter.AdcPatch.AdcModel, "AD9235BCP-65-V2", StringComparison.OrdinalIgnoreCase))
							{
								int limit = Math.Min(last_nonzero + pulseWidthInSamples, loopCount - numberOfSamplesCorrection - 1);
								for (int j = last_nonzero; j <= limit; ++j)
								{
									if (dataBeingFiltered[j] > accumTemporary)
									{
										accumTemporary = dataBeingFiltered[j];
										last_nonzero = j;
									}
								}
							}

							// Start of the glitch: walking back from just before the rise, it
							// stops at a sample below the halfway level that is above its
							// successor.
							float refAccum1 = (dataBeingFiltered[i] + accumTemporary) / 2;
							first_nonzero = i + numberOfSamplesCorrection - 1;
							for (int j = i + numberOfSamplesCorrection - 1; j > i - numberOfSamplesCorrection && j > 0; j--)
							{
								if (dataBeingFiltered[j] < refAccum1 && dataBeingFiltered[j] > dataBeingFiltered[j + 1])
								{
									break;
								}
								first_nonzero = j;
							}

							float currentLowest = (float)triggerLevel;
							patchApplicable = 0;
							Array.Clear(preReflectedDataFilteredGlitchZone, 0, preReflectedDataFilteredGlitchZone.Length);
							int previousBufferSize = bufferSize;
							// A false return means no filter recipe, which ends the scan.
							if (!EstimateBackScatter(dataWhereToFilter, dataBeingFiltered,
								ref preReflectedData, ref preReflectedDataFiltered, ref preReflectedDataFilteredGlitchZone, numberOfSamplesCorrection,
								accumTemporary, relativeAmplitude, ref minNumberOfPointsForBackScatterEstimation,
								ref currentLowest, ref indexWhereFilterLoadingStops, ref firstRawIndexToAnalyze, ref bufferSize, lastIndexForRBSEval, i))
							{
								break;
							}
							// Grown buffers are reallocated here as well, so the glitch-marking
							// array matches the new size.
							if (bufferSize > previousBufferSize)
							{
								preReflectedDataFilteredGlitchZone = new byte[bufferSize];
								preReflectedData = new float[bufferSize];
								preReflectedDataFiltered = new float[bufferSize];
							}
							maxAccumulator = accumTemporary * 1.1 + 2 * rmsNoise;
							float threshold1 = 1;
							float current = 1;
							float threshold2 = 0;
							// threshold1 is the 5·log10 width of a ±3σ band around the backscatter
							// level. At level/σ = 30, it is 5·log10(33/27) ≈ 0.44.
							if (rmsNoise > 0 && ((currentLowest / rmsNoise) - 3) > 0)
							{
								threshold1 = (float)(5 * Math.Log10(((currentLowest / rmsNoise) + 3) / ((currentLowest / rmsNoise) - 3)));
							}
							// Expected glitch size on the 5·log10 scale. For example, level 100,
							// peak 10100 and amplitude 0.0064 give 164/100 → 1.07. Below the
							// distortion threshold, the scan jumps past the peak.
							if (currentLowest > 0)
							{
								current = (accumTemporary - currentLowest) * relativeAmplitude;
								current = current + currentLowest;
								threshold2 = current;
								current = current / currentLowest;
								if (current > 0)
								{
									current = (float)(5 * Math.Log10(current));
								}
								if (current < thresholdHighSnr)
								{
									if (last_nonzero > i + 1)
									{
										i = last_nonzero - 1;
									}
									else
									{
										i = last_nonzero;
									}
									continue;
								}
							}
							if (indexWhereFilterLoadingStops < numberOfSamplesCorrection)
								indexWhereFilterLoadingStops = numberOfSamplesCorrection;
							// Marking walks backward from the peak. tidx is the trace index, idx
							// the matching window index starting at window length + patch
							// duration. Marks are 2 for too high and 1 for too low.
							bool upperFound = false;
							bool insideFound = false;
							bool lowerFound = false;
							bool preMotifDetected = false;
							int bidx = 0;
							float localMinimum = (float)1e37;
							float actualRef = currentLowest;
							int tidx = last_nonzero;
							int idx = minNumberOfPointsForBackScatterEstimation + numberOfSamplesCorrection;
							bool glitchLooksBad = false;

							// For one model, a value near the backscatter level counts as the
							// glitch edge.
							if (dataWhereToFilter.AdcPatch != null
							&& String.Equals(dataWhereToFilter.AdcPatch.AdcModel, "AD9235BCP-65-V3", StringComparison.OrdinalIgnoreCase))
							{
								glitchLooksBad = true;
							}

							// For two models, all flags start found, and leading samples above an
							// amplitude-scaled slope level are skipped, which shifts idx. If no
							// low sample is met, marking restarts just before the glitch start.
							if (dataWhereToFilter.AdcPatch != null
							&& String.Equals(dataWhereToFilter.AdcPatch.AdcModel, "AD9235BCP-65-V2", StringComparison.OrdinalIgnoreCase)
							|| String.Equals(dataWhereToFilter.AdcPatch.AdcModel, "AD9629BCPZ-40", StringComparison.OrdinalIgnoreCase))
							{
								upperFound = true;
								insideFound = true;
								lowerFound = true;
								float temporaryVariable = dataToConsider[tidx];
								double estimatedPointPerDeltaPower = dataWhereToFilter.AdcPatch.RelativeGlitchAmplitude * 16e-9;
								double pulseWidthCorrectionScheme = 3e-9;
								int patchWidth2 = (int)Math.Max(2, (pulseWidthCorrectionScheme / dataWhereToFilter.DeltaT + 0.49));
								pulseWidthCorrectionScheme = patchWidth2 * dataWhereToFilter.DeltaT;
								double correctedPointPerDeltaPower = (accumTemporary - currentLowest) / pulseWidthCorrectionScheme * estimatedPointPerDeltaPower;

								bool equalsAtStart = true;
								bool veryLowAlreadyFound = false;
								for (int j = tidx; j >= first_nonzero - numberOfSamplesCorrection; j--)
								{
									tidx--;
									if (tidx < 0 || j < 0)
										break;
									if (equalsAtStart && temporaryVariable >= correctedPointPerDeltaPower)
									{
										temporaryVariable = dataToConsider[tidx];
										idx--;
									}
									else
									{
										equalsAtStart = false;
									}
									if (dataToConsider[j] < currentLowest + 3 * rmsNoise)
									{
										veryLowAlreadyFound = true;
										break;
									}
								}
								if (!veryLowAlreadyFound)
								{
									tidx = Math.Max(0, first_nonzero - numberOfSamplesCorrection - 1);
								}
								bidx = idx;
							}

							// A negative index abandons this glitch and resumes after its peak.
							if (tidx < 0 || idx < 0)
							{
								i = last_nonzero;
								continue;
							}

							bool decisionToRevert = false;
							bool doCompareZeroWorks = false;

							if (dataWhereToFilter.AdcPatch != null
							&& (String.Equals(dataWhereToFilter.AdcPatch.AdcModel, "AD9235BCP-65-V2", StringComparison.OrdinalIgnoreCase)
							|| String.Equals(dataWhereToFilter.AdcPatch.AdcModel, "AD9629BCPZ-40", StringComparison.OrdinalIgnoreCase)))
							{
								doCompareZeroWorks = true;
							}
							// Marks samples from the peak back to one patch duration before the
							// glitch start, ignoring those before FirstRawIndexToAnalyze.
							while (tidx >= first_nonzero - numberOfSamplesCorrection)
							{
								if (idx < 0)
								{
									decisionToRevert = true;
									break;
								}
								if (tidx >= 0 && tidx < loopCount && tidx >= firstRawIndexToAnalyze)
								{
									float temporaryVariable2 = dataToConsider[tidx];
									if (upperFound)
									{
										if (temporaryVariable2 > actualRef)
											actualRef = temporaryVariable2;

										// At the far end, one pulse width of earlier samples is
										// examined. It counts high samples, and for some models
										// pulls the backscatter level toward low samples. More
										// high samples than a pulse width flag a pre-motif, which
										// can cancel the lower and inside marks.
										if (tidx == first_nonzero - numberOfSamplesCorrection)
										{
											// Register some statistical information for better decisions.
											float maxPreMotif = 0;
											float minPreMotif = (float)1e37;
											for (int j = idx - 1; j > idx - pulseWidthInSamples; j--)
											{
												if (tidx - idx + j >= 0 && tidx - idx + j < loopCount)
												{
													temporaryVariable2 = dataToConsider[tidx - idx + j];
													if (temporaryVariable2 > maxPreMotif)
														maxPreMotif = temporaryVariable2;
													if (temporaryVariable2 < minPreMotif
														&& temporaryVariable2 > rmsNoise * 10
														&& temporaryVariable2 < currentLowest)
													{
														minPreMotif = temporaryVariable2;
														if (!doCompareZeroWorks)
														{
															currentLowest = currentLowest / 2 + temporaryVariable2 / 2;
														}
													}
													if (temporaryVariable2 >= currentLowest * 1.2589 + 3 * rmsNoise)
														patchApplicable++;
												}
											}
											if (doCompareZeroWorks
												&& !String.Equals(dataWhereToFilter.AdcPatch.AdcModel, "AD9629BCPZ-40", StringComparison.OrdinalIgnoreCase))
											{
												float mean3 = DspTools.Mean(dataToConsider, Math.Max(0, tidx - idx - pulseWidthInSamples - 1),
													Math.Min(tidx - idx - 1, loopCount - 1));
												if (mean3 > rmsNoise * 10 && mean3 < currentLowest)
												{
													currentLowest = currentLowest / 2 + mean3 / 2;
												}
											}

											if (patchApplicable > pulseWidthInSamples)
											{
												preMotifDetected = true;
												if (localMinimum > currentLowest / 1.2589 - 3 * rmsNoise)
												{
													lowerFound = false;
												}
												if ((maxPreMotif > accumTemporary / 2 + currentLowest / 2) || maxPreMotif > currentLowest * 4)
												{
													if (localMinimum > 0)
													{
														lowerFound = false;
														insideFound = false;
													}
												}
											}
										}

										// Once the edge is found, samples above level + 3σ are
										// marked 2 and counted once, and samples below level − 3σ
										// are marked 1.
										temporaryVariable2 = dataToConsider[tidx];
										if (temporaryVariable2 >= currentLowest + 3 * rmsNoise)
										{
											if (preReflectedDataFilteredGlitchZone[idx] == 0)
											{
												patchApplicable++;
											}
											preReflectedDataFilteredGlitchZone[idx] = 2;
										}

										temporaryVariable2 = dataToConsider[tidx];
										if (temporaryVariable2 < currentLowest - 3 * rmsNoise)
										{
											preReflectedDataFilteredGlitchZone[idx] = 1;
											if (temporaryVariable2 < localMinimum)
											{
												localMinimum = temporaryVariable2;
											}
										}
									}
									else
										if (temporaryVariable2 < currentLowest - 3 * rmsNoise)
										{
											// Before the edge, the first sample below level − 3σ
											// is taken as the edge itself.
											upperFound = true;
											insideFound = true;
											bidx = idx;
											preReflectedDataFilteredGlitchZone[idx] = 1;
											if (temporaryVariable2 < localMinimum)
											{
												localMinimum = temporaryVariable2;
											}
											// On new gain modules, we detect edges.
											lowerFound = true;
										}
										else
											if (glitchLooksBad)
											{
												if (temporaryVariable2 < currentLowest + 3 * rmsNoise
													|| temporaryVariable2 < currentLowest * 1.1)
												{
													upperFound = true;
													insideFound = true;
													bidx = idx - 1;
													if (temporaryVariable2 < localMinimum)
													{
														localMinimum = temporaryVariable2;
													}
													// On new gain modules, we detect edges.
													lowerFound = true;
												}
											}
								}
								tidx--;
								idx--;
							}
							
							// Running out of window abandons the glitch.
							if (decisionToRevert)
							{
								i = last_nonzero;
								continue;
							}
							// Fallback when no edge was found (except for one model): after a
							// local peak below a quarter of the peak and twice the level, samples
							// above level + 3σ are marked 2.
							if (!upperFound
								&& !String.Equals(dataWhereToFilter.AdcPatch.AdcModel, "AD9629BCPZ-40", StringComparison.OrdinalIgnoreCase))
							{
								int index = 0;
								tidx = last_nonzero;
								idx = minNumberOfPointsForBackScatterEstimation + numberOfSamplesCorrection;
								while (tidx >= first_nonzero - numberOfSamplesCorrection)
								{
									if (idx < 0)
										break;
									if (tidx >= 0 && tidx < loopCount && tidx >= firstRawIndexToAnalyze)
									{
										float temporaryVariable2 = dataToConsider[tidx];

										if (dataToConsider[tidx] > dataToConsider[tidx + 1])
										{
											if (dataToConsider[tidx] < accumTemporary / 4 && dataToConsider[tidx] < currentLowest * 2)
											{
												index = 1;
											}
											else if (dataToConsider[tidx] < threshold2 && firstRawIndexToAnalyze == 0 && current > 1)
											{
												index = 1;
											}
										}
										if (temporaryVariable2 >= currentLowest + 3 * rmsNoise && index == 1)
										{
											if (temporaryVariable2 > actualRef)
												actualRef = temporaryVariable2;
											if (preReflectedDataFilteredGlitchZone[idx] == 0)
											{
												patchApplicable++;
											}
											preReflectedDataFilteredGlitchZone[idx] = 2;
											insideFound = true;
										}
									}
									tidx--;
									idx--;
								}
							}

							// Marks are dropped if the high excursion is under half of threshold1
							// on the 5·log10 scale.
							if (insideFound)
							{
								current = (float)(5 * Math.Log10(actualRef / currentLowest));
								if (current < threshold1 / 2)
								{
									insideFound = false;
								}
							}
							// The same rule applies to the dip below the level.
							if (lowerFound && localMinimum > rmsNoise)
							{
								current = (float)(5 * Math.Log10(currentLowest / localMinimum));
								if (current < threshold1 / 2)
								{
									lowerFound = false;
								}
							}
							// With a pre-motif, any mark-2 sample before the glitch start above
							// the expected glitch level cancels the inside marks.
							if (preMotifDetected
								&& patchApplicable > numberOfSamplesCorrection / 2 + 1
								&& insideFound)
							{
								tidx = last_nonzero;
								idx = minNumberOfPointsForBackScatterEstimation + numberOfSamplesCorrection;
								while (tidx >= first_nonzero - numberOfSamplesCorrection)
								{
									if (idx < 0)
									{
										break;
									}
									if (tidx >= 0 && tidx < loopCount && tidx <= first_nonzero)
									{
										float temporaryVariable2 = dataToConsider[tidx];
										if (preReflectedDataFilteredGlitchZone[idx] == 2
											&& temporaryVariable2 > threshold2)
										{
											insideFound = false;
											break;
										}
									}
									tidx--;
									idx--;
								}
							}
							tidx = last_nonzero;
							idx = minNumberOfPointsForBackScatterEstimation + numberOfSamplesCorrection;
							// Replaces marked samples with the level plus an offset sample. The
							// offset sample sits at tidx % (N/2) + N/4 and hops by N/4 (mod N)
							// while inside the excluded zone. With N = 400 and tidx = 1234 it is
							// 134, which becomes 234 if 100..200 is excluded.
							if (insideFound || lowerFound)
							{
								while (tidx >= first_nonzero - numberOfSamplesCorrection)
								{
									if (idx < 0)
										break;
									if ((preReflectedDataFilteredGlitchZone[idx] == 2 && insideFound)
										|| preReflectedDataFilteredGlitchZone[idx] == 1)
									{
										dataBeingFiltered[tidx] = currentLowest;
										if (scrapNumberOfPoints / 2 != 0 && offsetDataBeingFiltered != null)
										{
											int offsetIndex = tidx % (scrapNumberOfPoints / 2);
											offsetIndex = offsetIndex + scrapNumberOfPoints / 4;
											while (offsetIndex < dataWhereToFilter.ExcludedOffsetZoneEnd
												&& offsetIndex > dataWhereToFilter.ExcludedOffsetZoneStart)
											{
												offsetIndex = (offsetIndex + scrapNumberOfPoints / 4) % scrapNumberOfPoints;
											}
											dataBeingFiltered[tidx] = dataBeingFiltered[tidx] + offsetDataToConsider[offsetIndex];
										}
									}
									tidx--;
									idx--;
								}
							}
							// Continues after the peak; the loop increment adds one.
							i = last_nonzero;
						}
					}
				}
			}
		}

		/// <summary>
		/// Runs the optional differential-gain processing and the pre-reflection patch on
		/// preFilteredData in place. FilterData has already filled that buffer with corrected
		/// samples.
		/// </summary>
		private void PreFilter(SinglePulseTrace trace, AcquisitionData dataWhereToFilter, float[] offsetDataBeingFiltered, bool skipFilter)
		{
			int numberOfValuesInTrace = 0;
			if (dataWhereToFilter.SummedSamples != null)
				numberOfValuesInTrace = dataWhereToFilter.SummedSamples.Length;

			// The buffer is only replaced on a length mismatch, so the data FilterData copied in
			// is kept.
			if (preFilteredData == null || numberOfValuesInTrace != preFilteredData.Length)
				preFilteredData = new float[numberOfValuesInTrace];
			
			if (enableDiffGainAnalysis)
			{
				diffGainAnalysis.ProcessNewPrefilteredAcquisition(dataWhereToFilter, preFilteredData);
				diffGainAnalysis.ApplyTailingCompensation(dataWhereToFilter, preFilteredData);
			}

			// The pre-reflection patch applies only to high and normal gain.
			if (dataWhereToFilter.GainMode == (int)GainMode.High
				|| dataWhereToFilter.GainMode == (int)GainMode.Normal)
			{
				PreReflectionPreFilter(dataWhereToFilter, preFilteredData, offsetDataBeingFiltered);
			}
		}

		/// <summary>
		/// Copies the summed samples, applies the electronic corrections, and filters them into
		/// dataBeingFiltered with the NormalizationFactor applied, also filtering the offset to
		/// update the noise levels. The ztd type uses a median then IIR; lowBandwidthOnly uses one
		/// low-bandwidth IIR; otherwise high and low bandwidth passes are joined at a detected
		/// transition.
		/// </summary>
		private void FilterData(SinglePulseTrace trace, AcquisitionData dataWhereToFilter, float[] dataBeingFiltered, float[] offsetDataBeingFiltered, bool skipFilter, bool lowBandwidthOnly)
		{
			int offsetPointsCount = 0;
			if (dataWhereToFilter.SummedOffsetSamples != null)
				offsetPointsCount = dataWhereToFilter.SummedOffsetSamples.Length;

			int numberOfValuesInTrace = 0;
			if (dataWhereToFilter.SummedSamples != null)
				numberOfValuesInTrace = dataWhereToFilter.SummedSamples.Length;

			if (preFilteredData == null || numberOfValuesInTrace != preFilteredData.Length)
				preFilteredData = new float[numberOfValuesInTrace];

			// Corrections must work on a copy, because SummedSamples keeps accumulating.
			Buffer.BlockCopy(dataWhereToFilter.SummedSamples, 0, preFilteredData, 0, numberOfValuesInTrace * sizeof(float));

			ApplyElectronicCorrections(trace, dataWhereToFilter, ref preFilteredData);

			float[] iir_a = new float[10];
			float[] iir_b = new float[10];
			float iir_c = 0;
			int iir_coefficients = 0, iir_lag = 0;
			bool atLeastOneFilterRecipeExists;

			if (dataWhereToFilter.AcquisitionFilterType == AcquisitionFilterType.ztd)
			{
				// Median width is three pulse widths, clamped to 5..48. For example, a 10 ns pulse
				// at 2.5 ns gives 12.
				int medianFilterWidth = (int)(dataWhereToFilter.NominalPulseWidth / dataWhereToFilter.DeltaT * 3);
				// Protect buffer sizes.
				medianFilterWidth = Math.Max(5, medianFilterWidth);
				medianFilterWidth = Math.Min(48, medianFilterWidth);

				double thresholdHighSnr = 20;
				bool pulseFilteringApplied = true;
				float combinedPostIirGain;

				if (pulseFilteringApplied)
				{
					
					// With an IIR recipe the median output stays unscaled, and the IIR gain
					// carries the NormalizationFactor. Without one, the median output is scaled
					// directly.
					if (0 != GetFilterRecipe(dataWhereToFilter.HighBandwidthFilter, 1 / dataWhereToFilter.DeltaT, iir_a, iir_b, out iir_c, out iir_coefficients, out iir_lag))
					{
						combinedPostIirGain = 1;
					}
					else
					{
						combinedPostIirGain = (float)dataWhereToFilter.NormalizationFactor;
						pulseFilteringApplied = false;
					}
				}
				else
				{
					combinedPostIirGain = (float)dataWhereToFilter.NormalizationFactor;
					iir_c = 0;
					iir_coefficients = 0;
					iir_lag = 0;
				}

				// skipFilter only scales the offset by NormalizationFactor.
				if (skipFilter)
				{
					if (offsetDataBeingFiltered != null)
					{
						combinedPostIirGain = (float)dataWhereToFilter.NormalizationFactor;
						int broopCount = offsetPointsCount;
						float[] Temp = dataWhereToFilter.SummedOffsetSamples;
						for (int i = 0; i < broopCount; i++)
						{
							offsetDataBeingFiltered[i] = Temp[i] * combinedPostIirGain;
						}
					}
				}
				else
				{
					if (offsetDataBeingFiltered != null)
					{
						float calculatedValue = 0;
						float averageLocal;
						// Raw offset noise is recomputed as the standard deviation outside the
						// exclusion zone, then used as the median filter's noise reference.
						RecomputeStats(
							offsetPointsCount, dataWhereToFilter.SummedOffsetSamples,
							exclusionRegionStart, exclusionRegionEnd,
							out calculatedValue, out averageLocal);
						dataWhereToFilter.UnfilteredRawDataRmsNoise = averageLocal;
						FastDynamicRangeFilter(dataWhereToFilter.SummedOffsetSamples,
							medianFilterWidth, thresholdHighSnr, dataWhereToFilter.UnfilteredRawDataRmsNoise,
							combinedPostIirGain, offsetDataBeingFiltered, offsetPointsCount);
						if (pulseFilteringApplied)
						{
							// Current code is used when double buffering the same output.
							float[] Temp = (float[])offsetDataBeingFiltered.Clone();

							GeneralIIRFilter(iir_a, iir_b, (float)(iir_c * dataWhereToFilter.NormalizationFactor), iir_coefficients, iir_lag, Temp,
								offsetDataBeingFiltered, offsetPointsCount);
						}
						// Filtered noise is brought back to raw scale by dividing by
						// NormalizationFactor.
						dataWhereToFilter.HighBandwidthFilteredRawDataRmsNoise = ComputeRMSNoise(offsetPointsCount, offsetDataBeingFiltered) / dataWhereToFilter.NormalizationFactor;
						dataWhereToFilter.LowBandwidthFilteredRawDataRmsNoise = dataWhereToFilter.HighBandwidthFilteredRawDataRmsNoise;
					}
				}

				// PreFilter runs after the offset noise update, because the pre-reflection patch
				// reads LowBandwidthFilteredRmsNoise.
				PreFilter(trace, dataWhereToFilter, offsetDataBeingFiltered, skipFilter);

				if (skipFilter)
				{
					int broopCount = numberOfValuesInTrace;
					float[] Temp = preFilteredData;
					for (int i = 0; i < broopCount; i++)
					{
						dataBeingFiltered[i] = Temp[i] * combinedPostIirGain;
					}
				}
				else
				{
					if (dataBeingFiltered != null)
					{
						FastDynamicRangeFilter(
							preFilteredData,
							medianFilterWidth, thresholdHighSnr, dataWhereToFilter.UnfilteredRawDataRmsNoise,
							combinedPostIirGain, dataBeingFiltered, numberOfValuesInTrace);

						if (pulseFilteringApplied)
						{
							// Same separation as above: the median result is copied into
							// preFilteredData and IIR-filtered back into the output.
							Buffer.BlockCopy(dataBeingFiltered, 0, preFilteredData, 0, dataBeingFiltered.Length * sizeof(float));
							GeneralIIRFilter(iir_a, iir_b, (float)(iir_c * dataWhereToFilter.NormalizationFactor), iir_coefficients, iir_lag, preFilteredData,
								dataBeingFiltered, numberOfValuesInTrace);
						}
					}
				}
			}
			else
			 if (lowBandwidthOnly)
			{
				// Low-bandwidth-only mode, used by the noise measurements. Without a recipe, data
				// and offset are only scaled.
				atLeastOneFilterRecipeExists =
					0 != GetFilterRecipe(dataWhereToFilter.LowBandwidthFilter, 1 / dataWhereToFilter.DeltaT, iir_a, iir_b, out iir_c, out iir_coefficients, out iir_lag);

				if (atLeastOneFilterRecipeExists)
				{
					if (offsetDataBeingFiltered != null)
					{
						GeneralIIRFilter(iir_a, iir_b, (float)(iir_c * dataWhereToFilter.NormalizationFactor), iir_coefficients, iir_lag, dataWhereToFilter.SummedOffsetSamples,
						   offsetDataBeingFiltered, offsetPointsCount);

						dataWhereToFilter.HighBandwidthFilteredRawDataRmsNoise = ComputeRMSNoise(offsetPointsCount, offsetDataBeingFiltered) / dataWhereToFilter.NormalizationFactor;
						dataWhereToFilter.LowBandwidthFilteredRawDataRmsNoise = dataWhereToFilter.HighBandwidthFilteredRawDataRmsNoise;
					}
					PreFilter(trace, dataWhereToFilter, offsetDataBeingFiltered, skipFilter);
					GeneralIIRFilter(iir_a, iir_b, (float)(iir_c * dataWhereToFilter.NormalizationFactor), iir_coefficients, iir_lag, preFilteredData,
						dataBeingFiltered, numberOfValuesInTrace);
				}
				else
				{
					int broopCount = numberOfValuesInTrace;
					float combinedPostIirGain = (float)dataWhereToFilter.NormalizationFactor;
					if (dataBeingFiltered != null)
					{
						Buffer.BlockCopy(dataWhereToFilter.SummedSamples, 0, dataBeingFiltered, 0, broopCount * sizeof(float));
						for (int i = 0; i < broopCount; i++)
						{
							dataBeingFiltered[i] = dataBeingFiltered[i] * combinedPostIirGain;
						}
					}
					if (offsetDataBeingFiltered != null)
					{
						broopCount = offsetPointsCount;
						Buffer.BlockCopy(dataWhereToFilter.SummedOffsetSamples, 0, offsetDataBeingFiltered, 0, broopCount * sizeof(float));
						for (int i = 0; i < broopCount; i++)
						{
							offsetDataBeingFiltered[i] = offsetDataBeingFiltered[i] * combinedPostIirGain;
						}
					}
				}
			}
			else
			{
				// Normal path: a high-bandwidth pass, skipped entirely when skipFilter is set.
				int point = offsetPointsCount;
				
				atLeastOneFilterRecipeExists =
					(!skipFilter) && (0 != GetFilterRecipe(dataWhereToFilter.HighBandwidthFilter, 1 / dataWhereToFilter.DeltaT, iir_a, iir_b, out iir_c, out iir_coefficients, out iir_lag));

				if (atLeastOneFilterRecipeExists)
				{
					if (offsetDataBeingFiltered != null)
					{
						GeneralIIRFilter(
							iir_a, iir_b, (float)(iir_c * dataWhereToFilter.NormalizationFactor),
							iir_coefficients, iir_lag,
							dataWhereToFilter.SummedOffsetSamples,
							offsetDataBeingFiltered,
							point);
						dataWhereToFilter.HighBandwidthFilteredRawDataRmsNoise = ComputeRMSNoise(point, offsetDataBeingFiltered) /
							dataWhereToFilter.NormalizationFactor;
						dataWhereToFilter.LowBandwidthFilteredRawDataRmsNoise = dataWhereToFilter.HighBandwidthFilteredRawDataRmsNoise;
					}
					PreFilter(trace, dataWhereToFilter, offsetDataBeingFiltered, skipFilter);
					GeneralIIRFilter(
						iir_a, iir_b, (float)(iir_c * dataWhereToFilter.NormalizationFactor),
						iir_coefficients, iir_lag,
						preFilteredData,
						dataBeingFiltered,
						numberOfValuesInTrace);
				}
				else
				{
					// Without a recipe, PreFilter still runs and the prefiltered data is only
					// scaled.
					int broopCount = numberOfValuesInTrace;
					float combinedPostIirGain = (float)dataWhereToFilter.NormalizationFactor;
					PreFilter(trace, dataWhereToFilter, offsetDataBeingFiltered, skipFilter);
					if (dataBeingFiltered != null)
					{
						Buffer.BlockCopy(preFilteredData, 0, dataBeingFiltered, 0, broopCount * sizeof(float));
						for (int i = 0; i < broopCount; i++)
						{
							dataBeingFiltered[i] = dataBeingFiltered[i] * combinedPostIirGain;
						}
					}
					if (offsetDataBeingFiltered != null)
					{
						broopCount = offsetPointsCount;
						Buffer.BlockCopy(dataWhereToFilter.SummedOffsetSamples, 0, offsetDataBeingFiltered, 0, broopCount * sizeof(float));
						for (int i = 0; i < broopCount; i++)
						{
							offsetDataBeingFiltered[i] = offsetDataBeingFiltered[i] * combinedPostIirGain;
						}
					}
				}
				// Bandwidths within 1 of each other (after truncation to int) need no second pass.
				if (Math.Abs((int)(dataWhereToFilter.LowBandwidthFilter - dataWhereToFilter.HighBandwidthFilter)) <= 1)
				{
					return;
				}
				else
				{
					if (normalizedFilteredTwoBandwidthsData == null || numberOfValuesInTrace != normalizedFilteredTwoBandwidthsData.Length)
						normalizedFilteredTwoBandwidthsData = new float[numberOfValuesInTrace];
				}
				// The low-bandwidth pass overwrites the offset buffer and the low-bandwidth noise
				// level.
				atLeastOneFilterRecipeExists =
					 (!skipFilter) && (0 != GetFilterRecipe(dataWhereToFilter.LowBandwidthFilter, 1 / dataWhereToFilter.DeltaT, iir_a, iir_b, out iir_c, out iir_coefficients, out iir_lag));

				if (atLeastOneFilterRecipeExists)
				{
					if (offsetDataBeingFiltered != null)
					{
						GeneralIIRFilter(
							iir_a, iir_b, (float)(iir_c * dataWhereToFilter.NormalizationFactor),
							iir_coefficients, iir_lag,
							dataWhereToFilter.SummedOffsetSamples,
							offsetDataBeingFiltered,
							point);
						dataWhereToFilter.LowBandwidthFilteredRawDataRmsNoise = ComputeRMSNoise(point, offsetDataBeingFiltered) / dataWhereToFilter.NormalizationFactor;
					}
					// PreFilter only reruns on a length mismatch, so normally the same prefiltered
					// data is reused.
					if(preFilteredData == null || numberOfValuesInTrace != preFilteredData.Length)
					{
						PreFilter(trace, dataWhereToFilter, offsetDataBeingFiltered, skipFilter);
					}
					GeneralIIRFilter(
						iir_a, iir_b, (float)(iir_c * dataWhereToFilter.NormalizationFactor),
						iir_coefficients, iir_lag,
						preFilteredData,
						normalizedFilteredTwoBandwidthsData,
						numberOfValuesInTrace);
					// A stitch search between the high- and low-bandwidth results of a clone finds
					// where to switch. From the window midpoint onward, the output takes the
					// low-bandwidth data times the matched gain, which stays 1 if matching fails.
					AcquisitionData tempAcqData = (AcquisitionData)dataWhereToFilter.Clone();
					if (StitchStatus.NoStitchPoint != stitchAlgorithms.DetermineStitchPositions(
						tempAcqData, dataBeingFiltered, tempAcqData, normalizedFilteredTwoBandwidthsData, true, 10, false))
					{
						// Modify filter time and stitching points to have a single burst in special cases where computation point is in low data..
						dataWhereToFilter.FilterTransitionPosition = tempAcqData.StitchComputationStart;
						int transitionIndex = tempAcqData.ConvertTraceTimeToSampleIndex(tempAcqData.StitchComputationStart);
						transitionIndex += tempAcqData.ConvertTraceTimeToSampleIndex(tempAcqData.StitchComputationEnd);
						transitionIndex /= 2;
						float localGain = 1;

						// We compute the gain. If we don't succeed, we just continue like nothing happened.
						StitchAlgorithms.ComputeRelativeGain(
							dataWhereToFilter.RangeStart, dataWhereToFilter.RangeStart, dataWhereToFilter.DeltaT, dataWhereToFilter.DeltaT,
							tempAcqData.ConvertTraceTimeToAbsoluteTime(tempAcqData.StitchComputationStart),
							tempAcqData.ConvertTraceTimeToAbsoluteTime(tempAcqData.StitchComputationEnd),
							dataBeingFiltered, normalizedFilteredTwoBandwidthsData, ref localGain);
						int combinedPointsCount = dataWhereToFilter.SummedSamples.Length;
						for (int i = transitionIndex; i < combinedPointsCount; i++)
						{
							dataBeingFiltered[i] = normalizedFilteredTwoBandwidthsData[i] * localGain;
						}
					}
				}
			}
		}

		/// <summary>
		/// Order: build and apply the phase pattern, divide by the VAPD error, add the PON
		/// undershoot, then the ADC undershoot. The first three need a trace; the ADC step always
		/// runs.
		/// </summary>
		public void ApplyElectronicCorrections(SinglePulseTrace trace, AcquisitionData sourceData, ref float[] correctedData)
		{
			if (sourceData.SummedSamples == null)
				return;

			if (trace != null)
			{
				BuildPulseWidthPhasePattern(sourceData, trace);
				CorrectPulseWidthPhasePattern(sourceData, ref correctedData);
				CorrectVapdUndeshoot(sourceData, trace, ref correctedData);
				CorrectPonUndershoot(sourceData, trace, ref correctedData);
			}

			ApplyAdcUndershootCorrections(sourceData, ref correctedData);
		}

		/// <summary>
		/// Builds one or two first-order IIR stages from fixed tables chosen by
		/// UndershootCorrectionMode: 1 or other positive values use the first table, 2 and 3 the
		/// others. It returns the sum of their amplitudes, or 0 when the mode is off.
		/// </summary>
		internal static double ApplyAdcUndershootCorrections(AcquisitionData sourceData, ref float[] correctedData)
		{
			double maximumAmplitude = 0;
			if (sourceData.AdcPatch != null
				&& sourceData.AdcPatch.UndershootCorrectionMode > 0)
			{
				float[] time = new float[] { 25000f };
				float[] aRelativeAmplitudes = new float[] { 2.8e-05f };
				if (sourceData.AdcPatch.UndershootCorrectionMode == 2)
				{
					time = new float[] { 25000f };
					aRelativeAmplitudes = new float[] { 5.1e-05f };
				}
				else if (sourceData.AdcPatch.UndershootCorrectionMode == 3)
				{
					time = new float[] { 25000f, 100000f };
					aRelativeAmplitudes = new float[] { 5.2e-05f, 2e-05f };
				}

				float[] denominatorA = new float[time.Length];
				float[] numeratorB = new float[time.Length];
				for (int i = 0; i < time.Length; i++)
				{
					// impulse = 1/(2π·value) and a = −exp(−DeltaT/impulse). b = (1 + a)·amplitude
					// gives a stage whose steady-state gain is the amplitude. At DeltaT 2.5 ns and
					// 25000, a ≈ −0.999607.
					double impulse = 1 / (2 * Math.PI * time[i]);
					denominatorA[i] = (float)(-Math.Exp(-sourceData.DeltaT / impulse));
					numeratorB[i] = (float)((1.0f + denominatorA[i]) * aRelativeAmplitudes[i]);
					maximumAmplitude += aRelativeAmplitudes[i];
				}
				// SummedSamples is the input and correctedData the ref output; how they combine is
				// up to ApdModelling.ApplyMultipleFilter.
				ApdModelling.ApplyMultipleFilter(numeratorB, denominatorA, 1.0f, sourceData.SummedSamples, ref correctedData);
			}
			return maximumAmplitude;
		}

		#region Dynamic range filtering methods.

		/// <summary>
		/// Do a filtering that preserves sharp dynamic range attenuation.
		/// </summary>
		/// <param name="samplesToFilter">The data that needs to be filtered.</param>
		/// <param name="filterSize">The filter fitering width.</param>
		/// <param name="thresholdSnr">The minimum ratio rmsNoise/correctedData under which no filtering will occur.</param>
		/// <param name="rmsNoise">The expected RMS noise of corrected filtered data.</param>
		/// <param name="normalizationFactor">Scaling factor to apply after computations.</param>
		/// <param name="filteredData">Result of the filtering process.</param>
		public void FastDynamicRangeFilter(
			float[] samplesToFilter,
			int filterSize, double thresholdSnr,
			double rmsNoise, float normalizationFactor,
			float[] filteredData, int numberOfSamples)
		{
			// Variable-width median filter: strong samples get narrow windows and weak ones wide
			// windows, up to filterSize. Widths and offsets for each sample go to
			// FastMedianSliding. Samples near a rising edge keep the larger of the median and the
			// raw value.
			int[] fastMaxAccumulator = new int[numberOfSamples];
			int[] offsets = new int[numberOfSamples];
			bool[] noiseBeforeWindow = new bool[numberOfSamples];

			// filterSize/2 is integer division first, so 7 gives 3.
			int num2Sides = (int)Math.Floor((double)(filterSize / 2));
			float[] localFloors = new float[numberOfSamples];
			// Local floors over blocks of 6 × filterSize + 1 samples decide where edge protection
			// applies.
			GetFloor(samplesToFilter, numberOfSamples, 2 * (3 * filterSize) + 1, localFloors);
			// Copy and process the first couple of points independently.
			int x = 0;
			// The final loop overwrites these head values with the scaled median result.
			for (; x < num2Sides; x++)
			{
				filteredData[x] = samplesToFilter[x] * normalizationFactor;
			}

			int currentTimeStamp = num2Sides;
			int recalcCounter = 0;
			for (; x < numberOfSamples - num2Sides - 1; x++)
			{
				double h = Math.Abs((double)samplesToFilter[x] / rmsNoise);
				int length = num2Sides;
				if (h > 0)
				{
					// Half-width = floor(num2Sides × thresholdSnr / SNR), capped. For num2Sides 6
					// and threshold 20: SNR 40 gives 3 (7 points), and SNR 200 gives 0.
					length = Math.Min(num2Sides, Math.Max(0, (int)Math.Floor(num2Sides * thresholdSnr / h)));
				}
				int offset;
				float localMax;
				double computedThreshold = thresholdSnr;
				// After a narrow window, the search looks back a full filterSize for a peak. For
				// up to 2 × filterSize samples after a zero-width window, it uses one twentieth of
				// the threshold.
				if (currentTimeStamp <= Math.Ceiling(num2Sides / 10.0))
				{
					localMax = DspTools.Max(samplesToFilter, Math.Max(0, x - filterSize), x + length + 1, out offset);
					if (samplesToFilter[x] < rmsNoise)
						localMax = (float)rmsNoise;
					if (recalcCounter < (filterSize * 2))
					{
						if (currentTimeStamp <= 0
							&& samplesToFilter[x] > 0)
							computedThreshold = thresholdSnr / 20;
						recalcCounter++;
					}
					else
					{
						recalcCounter = 0;
					}
				}
				else
				{
					localMax = DspTools.Max(samplesToFilter, x - length, x + length + 1, out offset);
				}
				h = Math.Abs((double)localMax / rmsNoise);
				length = Math.Min(num2Sides, (int)Math.Floor(num2Sides * computedThreshold / h));
				double minimumSnr = 3.0;
				bool forcedLocalMax = false;
				// If the peak lies ahead and is strong but the samples behind are weak, the window
				// covers only the past: length + 1 points.
				if (offset > x && h > ((double)minimumSnr * thresholdSnr))
				{
					float tempMax = DspTools.Max(samplesToFilter, x - num2Sides, x + 1);
					double tempSnr = Math.Abs((double)tempMax / rmsNoise);
					if (tempSnr < thresholdSnr)
					{
						forcedLocalMax = true;
						h = tempSnr;
						localMax = tempMax;
					}
				}

				int actualFilterSize = length * 2 + 1;
				if (forcedLocalMax)
				{
					length = Math.Min(num2Sides, (int)Math.Floor(num2Sides * thresholdSnr / h));
					actualFilterSize = length + 1;
				}
				if (length > 0)
				{
					// A positive length sets size and offset: offset 0 for a centred window, and
					// (length + 1)/2 − length for the one-sided one. A zero length leaves both
					// arrays at 0 for that sample.
					fastMaxAccumulator[x] = actualFilterSize;
					offsets[x] = fastMaxAccumulator[x] / 2 - length;
				}
				// A peak more than six noise units above the local floor flags the sample for edge
				// protection.
				if (localMax > localFloors[x] + 6 * rmsNoise)
				{
					noiseBeforeWindow[x] = true;
				}
				currentTimeStamp = length;
			}
			FastMedianSliding medianFilter = new FastMedianSliding();
			medianFilter.Size = fastMaxAccumulator;
			medianFilter.Offset = offsets;
			float[] rawMaxedData = new float[samplesToFilter.Length];
			// The median runs over the whole array, with num2Sides·2 + 1 as the default width.
			medianFilter.ApplyVariableWidthFilter(samplesToFilter, 0,
				samplesToFilter.Length, num2Sides * 2 + 1, rawMaxedData);
			for (x = 0; x < numberOfSamples; x++)
			{
				if (noiseBeforeWindow[x])
				{
					filteredData[x] = Math.Max(rawMaxedData[x], samplesToFilter[x]) * normalizationFactor;
				}
				else
				{
					filteredData[x] = rawMaxedData[x] * normalizationFactor;
				}
			}
		}

		/// <summary>
		/// Do a filtering that preserves sharp dynamic range attenuation.
		/// </summary>
		/// <param name="samplesToFilter">The data that needs to be filtered.</param>
		/// <param name="filterSize">The filter fitering width.</param>
		/// <param name="thresholdSnr">The minimum ratio rmsNoise/correctedData under which no filtering will occur.</param>
		/// <param name="rmsNoise">The expected RMS noise of corrected filtered data.</param>
		/// <param name="normalizationFactor">Scaling factor to apply after computations.</param>
		/// <param name="filteredData">Result of the filtering process.</param>
		public void DynamicRangeFilter(
			float[] samplesToFilter,
			int filterSize, double thresholdSnr,
			double rmsNoise, float normalizationFactor,
			float[] filteredData, int numberOfSamples)
		{
			// Same width rule as FastDynamicRangeFilter, with medians taken directly from
			// DspTools.Median. The first num2Sides and last num2Sides + 1 samples are copied
			// scaled.
			int num2Sides = (int)Math.Floor((double)(filterSize / 2));
			float[] localFloors = new float[numberOfSamples];
			GetFloor(samplesToFilter, numberOfSamples, 2 * (3 * filterSize) + 1, localFloors);
			// Copy and process the first couple of points independently.
			int x = 0;
			for (; x < num2Sides; x++)
			{
				filteredData[x] = samplesToFilter[x] * normalizationFactor;
			}

			float[] array = null;
			int arrayLength = 0;

			int currentTimeStamp = num2Sides;
			int recalcCounter = 0;
			for (; x < numberOfSamples - num2Sides - 1; x++)
			{
				double h = Math.Abs((double)samplesToFilter[x] / rmsNoise);
				int length = num2Sides;
				if (h > 0)
				{
					length = Math.Min(num2Sides, (int)Math.Floor(num2Sides * thresholdSnr / h));
				}
				int offset;
				float localMax = DspTools.Max(samplesToFilter, x - length, x + length + 1, out offset);
				double computedThreshold = thresholdSnr;
				if (currentTimeStamp <= Math.Ceiling(num2Sides / 10.0))
				{
					localMax = DspTools.Max(samplesToFilter, Math.Max(0, x - filterSize), x + length + 1, out offset);
					if (recalcCounter < (filterSize * 2))
					{
						if (currentTimeStamp <= 0
							&& samplesToFilter[x] > 0)
							computedThreshold = thresholdSnr / 20;
						recalcCounter++;
					}
					else
					{
						recalcCounter = 0;
					}
				}
				h = Math.Abs((double)localMax / rmsNoise);
				length = Math.Min(num2Sides, (int)Math.Floor(num2Sides * computedThreshold / h));
				double temporaryValue = 3.0;
				bool forcedLocalMax = false;
				if (offset > x && h > ((double)temporaryValue * thresholdSnr))
				{
					float tempMax = DspTools.Max(samplesToFilter, x - num2Sides, x + 1);
					double tempSnr = Math.Abs((double)tempMax / rmsNoise);
					if (tempSnr < thresholdSnr)
					{
						forcedLocalMax = true;
						h = tempSnr;
						localMax = tempMax;
					}
				}

				int halfLength = length * 2 + 1;
				if (forcedLocalMax)
				{
					length = Math.Min(num2Sides, (int)Math.Floor(num2Sides * thresholdSnr / h));
					halfLength = length + 1;
				}
				float localMedian;
				if (length <= 0)
				{
					localMedian = samplesToFilter[x];
				}
				else
				{
					// The scratch array is reallocated only when the window length changes.
					if (halfLength != arrayLength)
					{
						arrayLength = halfLength;
						array = new float[arrayLength];
					}
					int temporaryOffset;
					localMedian = (float)DspTools.Median(samplesToFilter, x - length, halfLength, array, out temporaryOffset);
				}
				// Edge protection keeps the raw sample when it exceeds the median.
				if (localMax > localFloors[x] + 6 * rmsNoise)
				{
					localMedian = Math.Max(localMedian, samplesToFilter[x]);
				}
				filteredData[x] = localMedian * normalizationFactor;
				currentTimeStamp = length;
			}
			for (; x < numberOfSamples; x++)
				{
				filteredData[x] = samplesToFilter[x] * normalizationFactor;
			}
		}

		/// <summary>
		/// Moving average of an odd width (2·floor(size/2) + 1), clamped at 0, then held constant
		/// over consecutive blocks of that width. For size 7, blocks start at indices 0, 7, 14 and
		/// take the average centred at 4, 11, 18. Samples past the last full block stay 0.
		/// </summary>
		public void GetFloor(float[] data, int count, int size, float[] floorData)
		{
			int offsetSize = (int)Math.Floor((double)size / 2.0);
			int localSize = offsetSize * 2 + 1;

			float[] accumulator = new float[count];
			float sum = 0;
			// The first window's raw samples only prime the sum; the averages below replace them
			// in the accumulator.
			for (int i = 0; i < localSize; i++)
			{
				sum += data[i];
				accumulator[i] = data[i];
			}
			for (int i = offsetSize + 1; i < count - offsetSize; i++)
			{
				sum -= data[i - offsetSize - 1];
				sum += data[i + offsetSize];
				accumulator[i] = Math.Max(0, sum / localSize);
			}

			for (int i = offsetSize + 1; i < count - offsetSize; i += size)
			{
				float currentFloor = accumulator[i];
				for (int j = i - offsetSize - 1; j < i + offsetSize; j++)
				{
					floorData[j] = currentFloor;
				}
			}
		}
		#endregion

		/// <summary>
		/// Picks a fixed coefficient set from the ratio of bandwidth to sampling rate, for example
		/// 1e6/4e8 = 0.0025 → the ≥ 0.00195 set. It returns 1 with coefficients, count and lag
		/// filled in. A ratio of 1 or more returns 0 with zeroed outputs and unfiltered behaviour
		/// expected. Arrays need at least four entries.
		/// </summary>
		internal static int GetFilterRecipe(
			double dBandwidth, double dSamplingRate,
			float[] pfA, float[] pfB, out float pfC, out int piCoeff, out int piLag)
		{
			double dValue = dBandwidth / dSamplingRate;
			if (dValue >= 1)
			{
				pfC = 0.0f;
				piCoeff = 0;
				piLag = 0;
				return 0;
			}
			else if (dValue >= 0.49)
			{
				pfA[0] = 1.0f;
				pfA[1] = 0.0f;
				pfA[2] = -1.44344361016429e-027f;

				pfB[0] = 0.0f;
				pfB[1] = 0.005367411f;
				pfB[2] = 8.10512585894329e-013f;

				pfC = 186.309570240769f;
				piCoeff = 3;
				piLag = 1;
			}
			else if (dValue >= 0.248)
			{
				pfA[0] = 1.0f;
				pfA[1] = -0.00010319758f;
				pfA[2] = 1.03905933100052e-008f;

				pfB[0] = 0.0f;
				pfB[1] = 0.5413408f;
				pfB[2] = 0.005311519f;

				pfC = 1.829127545596f;
				piCoeff = 3;
				piLag = 1;
			}
			else if (dValue >= 0.124)
			{
				pfA[0] = 1.0f;
				pfA[1] = -0.0730830240249634f;
				pfA[2] = 0.00373705639876425f;
				pfA[3] = -0.000137688677594438f;

				pfB[0] = 0.0f;
				pfB[1] = 0.6065307f;
				pfB[2] = 0.4970139f;
				pfB[3] = 0.0626846552f;

				pfC = 0.797884946442837f;
				piCoeff = 4;
				piLag = 1;
			}
			else if (dValue >= 0.0624)
			{
				pfA[0] = 1.0f;
				pfA[1] = -0.454636245965958f;
				pfA[2] = 0.0537358261644841f;

				pfB[0] = 0.0299545824527740f;
				pfB[1] = 0.0599091649055481f;
				pfB[2] = 0.0299545824527740f;

				pfC = 5.00006634072099f;
				piCoeff = 3;
				piLag = 0;
			}
			else if (dValue >= 0.0312)
			{
				pfA[0] = 1.0f;
				pfA[1] = -1.18660628795624f;
				pfA[2] = 0.355463862419128f;

				pfB[0] = 0.00844269338995218f;
				pfB[1] = 0.0168853867799044f;
				pfB[2] = 0.00844269338995218f;

				pfC = 5.00011158577317f;
				piCoeff = 3;
				piLag = 0;
			}
			else if (dValue >= 0.0156)
			{
				pfA[0] = 1.0f;
				pfA[1] = -1.58238768577576f;
				pfA[2] = 0.627419412136078f;

				pfB[0] = 0.00225158273242041f;
				pfB[1] = 0.00450316546484083f;
				pfB[2] = 0.00225158273242041f;

				pfC = 5.00001300156064f;
				piCoeff = 3;
				piLag = 0;
			}
			else if (dValue >= 0.0078)
			{
				pfA[0] = 1.0f;
				pfA[1] = -1.78833865928650f;
				pfA[2] = 0.799979054927826f;

				pfB[0] = 0.000582076133694500f;
				pfB[1] = 0.00116415226738900f;
				pfB[2] = 0.000582076133694500f;

				pfC = 4.99952270578649f;
				piCoeff = 3;
				piLag = 0;
			}
			else if (dValue >= 0.0039)
			{
				pfA[0] = 1.0f;
				pfA[1] = -1.89353930950165f;
				pfA[2] = 0.896497845649719f;

				pfB[0] = 0.000148021982470202f;
				pfB[1] = 0.000296043964940405f;
				pfB[2] = 0.000148021982470202f;

				pfC = 4.99662905252335f;
				piCoeff = 3;
				piLag = 0;
			}
			else if (dValue >= 0.00195)
			{
				pfA[0] = 1.0f;
				pfA[1] = -1.94657182693481f;
				pfA[2] = 0.947317779064179f;

				pfB[0] = 3.73252027037740e-005f;
				pfB[1] = 7.46504054075480e-005f;
				pfB[2] = 3.73252027037740e-005f;

				pfC = 4.99656891292246f;
				piCoeff = 3;
				piLag = 0;
			}
			else if (dValue >= 0.000975)
			{
				pfA[0] = 1.0f;
				pfA[1] = -1.97323620319366f;
				pfA[2] = 0.973423540592194f;

				pfB[0] = 9.37169742584229e-006f;
				pfB[1] = 1.87433948517847e-005f;
				pfB[2] = 9.37169742584229e-006f;

				pfC = 4.99719715109804f;
				piCoeff = 3;
				piLag = 0;
			}
			else if (dValue >= 0.000488)
			{
				pfA[0] = 1.0f;
				pfA[1] = -1.98660564422607f;
				pfA[2] = 0.986652612686157f;

				pfB[0] = 2.34800147638191e-006f;
				pfB[1] = 4.69600295276383e-006f;
				pfB[2] = 2.34800147638191e-006f;

				pfC = 4.99674031168407f;
				piCoeff = 3;
				piLag = 0;
			}
			else if (dValue >= 0.000244)
			{
				pfA[0] = 1.0f;
				pfA[1] = -1.99329972267151f;
				pfA[2] = 0.993311464786530f;

				pfB[0] = 5.87636849690957e-007f;
				pfB[1] = 1.17527369938191e-006f;
				pfB[2] = 5.87636849690957e-007f;

				pfC = 4.99725247677413f;
				piCoeff = 3;
				piLag = 0;
			}
			else if (dValue >= 0.000122)
			{
				pfA[0] = 1.0f;
				pfA[1] = -1.99664914608002f;
				pfA[2] = 0.996652019023895f;

				pfB[0] = 1.46988839863816e-007f;
				pfB[1] = 2.93977679727632e-007f;
				pfB[2] = 1.46988839863816e-007f;

				pfC = 4.997506939510170f;
				piCoeff = 3;
				piLag = 0;
			}
			else if (dValue >= 0.000061)
			{
				pfA[0] = 1.0f;
				pfA[1] = -1.99832439422607f;
				pfA[2] = 0.998325109481812f;

				pfB[0] = 3.67571747922264e-008f;
				pfB[1] = 7.35143495844527e-008f;
				pfB[2] = 3.67571747922264e-008f;

				pfC = 4.99763440093162f;
				piCoeff = 3;
				piLag = 0;
			}
			else
			{
				pfA[0] = 1.0f;
				pfA[1] = -1.99916481971741f;
				pfA[2] = 0.999164998531342f;

				pfB[0] = 9.19053900113463e-009f;
				pfB[1] = 1.83810780022693e-008f;
				pfB[2] = 9.19053900113463e-009f;

				pfC = 5.00566767422373f;
				piCoeff = 3;
				piLag = 0;
			}
			return 1;
		}

		/// <summary>
		/// IIR filter y[n] = Σ b[j]·x[n−j] − Σ a[j]·y[n−j]. Outputs are scaled by fCX and shifted
		/// back by iPointsLag, and the last lag outputs repeat the final value. Input and output
		/// must be different arrays, because past inputs are reread after outputs are written.
		/// </summary>
		internal static void GeneralIIRFilter(
			float[] pfAX, float[] pfBX, float fCX,
			int iCoefficients, int iPointsLag,
			float[] pfDataIn, float[] pfDataOut, int iNumberSamples)
		{
			if (pfDataOut == null)
				return;
			float[] preSample = new float[10];
			int i, j;
			// First, do the filtering.
			int firstFilterSolveIndex = iCoefficients - 1;
			// Startup outputs use only the history available so far.
			for (i = 0; i < iCoefficients; i++)
			{
				preSample[i] = 0;

				for (j = i; j >= 0; j--)
					preSample[i] += pfBX[i - j] * pfDataIn[j];

				for (j = 0; j < i; j++)
					preSample[i] -= pfAX[i - j] * preSample[j];
			}
			for (i = iPointsLag; i < iCoefficients; i++)
			{
				pfDataOut[i - iPointsLag] = (float)(preSample[i] * fCX);
			}
			// Only the last iCoefficients outputs are kept, shifted down one place per sample.
			for (i = iCoefficients; i < iNumberSamples; i++)
			{
				// This does the sliding in a non-time wasting manner.
				for (j = 0; j < firstFilterSolveIndex; j++)
				{
					preSample[j] = preSample[j + 1];
				}

				preSample[firstFilterSolveIndex] = 0;
				for (j = 0; j < iCoefficients; j++)
					preSample[firstFilterSolveIndex] += pfBX[j] * pfDataIn[i - j];
				for (j = 1; j < iCoefficients; j++)
					preSample[firstFilterSolveIndex] -= pfAX[j] * preSample[firstFilterSolveIndex - j];

				pfDataOut[i - iPointsLag] = (float)(preSample[firstFilterSolveIndex] * fCX);
			}
			for (; i < iNumberSamples + iPointsLag; i++)
			{
				pfDataOut[i - iPointsLag] = (float)(preSample[firstFilterSolveIndex] * fCX);
			}
		}

		internal static float ComputeRMSNoise(int numberOfOffsetSamples, float[] data)
		{
			return ComputeRMSNoise(numberOfOffsetSamples, data, 0);
		}

		/// <summary>
		/// RMS about zero, not about the mean. A zero count gives 0/0, which fails the &gt; 0 test
		/// and returns 0.
		/// </summary>
		internal static float ComputeRMSNoise(int numberOfOffsetSamples, float[] data, int offset)
		{
			double accumulator = 0;
			for (int i = offset; i < offset + numberOfOffsetSamples; i++)
			{
				accumulator += data[i] * data[i];
			}
			accumulator /= numberOfOffsetSamples;
			if (accumulator > 0)
				accumulator = Math.Sqrt(accumulator);
			else
				accumulator = 0;
			return (float)accumulator;
		}

		/// <summary>
		/// Runs ComputeOtdrTrace, then, if high gain contributed no points, forces a normal/high
		/// boundary where the stitched trace first drops below high-gain saturation and re-stitches
		/// without blending. It returns early when high gain already has points or when high or
		/// normal gain is missing.
		/// </summary>
		public void ComputeOtdrTraceForceHighStitch(SinglePulseTrace resultingTrace)
		{
			AcquisitionData dataWhereToStitchHighGain = FindAcquisitionData(resultingTrace, GainMode.Normal);
			AcquisitionData dataWhereToStitchSuperHighGain = FindAcquisitionData(resultingTrace, GainMode.High);
			AcquisitionData dataWhereToStitchLowGain = FindAcquisitionData(resultingTrace, GainMode.Low);
			ComputeOtdrTrace(resultingTrace);
			ushort[] Trace = resultingTrace.RawSamples;
			int TraceLength = resultingTrace.NumberOfSamples;
			int numberOfPointsLow = 0;
			int numberOfPointsNormal = 0;
			int numberOfPointsHigh = 0;

			// For forced high stitching.
			if (dataWhereToStitchSuperHighGain != null && dataWhereToStitchHighGain != null)
			{
				int endingPoint = dataWhereToStitchSuperHighGain.ConvertTraceTimeToSampleIndex(dataWhereToStitchSuperHighGain.UsedPortionEnd);
				int startingPoint = dataWhereToStitchSuperHighGain.ConvertTraceTimeToSampleIndex(dataWhereToStitchSuperHighGain.UsedPortionStart);
				numberOfPointsHigh = endingPoint - startingPoint;
				if (numberOfPointsHigh == 0)
				{
					// No high gain data is used yet: stitch where the trace
					// falls below the high gain saturation.
					for (int i = (int)(dataWhereToStitchSuperHighGain.NominalPulseWidth / resultingTrace.SamplingPeriod);
						i < TraceLength; i++)
					{
						// The first sample, after one pulse width, below saturation × 1024 maps to
						// normal-gain time RangeStart + i·SamplingPeriod. High gain takes over
						// from there to normal's former end.
						if (Trace[i] < dataWhereToStitchSuperHighGain.SaturationLevel * 1024)
						{
							// Let us force stitch in this little area.
							dataWhereToStitchSuperHighGain.UsedPortionEnd = dataWhereToStitchHighGain.UsedPortionEnd;
							dataWhereToStitchHighGain.UsedPortionEnd = dataWhereToStitchHighGain.RangeStart +
								i * resultingTrace.SamplingPeriod;
							dataWhereToStitchSuperHighGain.UsedPortionStart = dataWhereToStitchHighGain.UsedPortionEnd;
							break;
						}
					}
				}
				else
				{
					return;
				}
			}
			else
			{
				return;
			}

			if (dataWhereToStitchLowGain != null)
			{
				int endingPoint = dataWhereToStitchLowGain.ConvertTraceTimeToSampleIndex(dataWhereToStitchLowGain.UsedPortionEnd);
				int startingPoint = dataWhereToStitchLowGain.ConvertTraceTimeToSampleIndex(dataWhereToStitchLowGain.UsedPortionStart);
				numberOfPointsLow = endingPoint - startingPoint;
			}
			if (dataWhereToStitchHighGain != null)
			{

				int endingPoint = dataWhereToStitchHighGain.ConvertTraceTimeToSampleIndex(dataWhereToStitchHighGain.UsedPortionEnd);
				int startingPoint = dataWhereToStitchHighGain.ConvertTraceTimeToSampleIndex(dataWhereToStitchHighGain.UsedPortionStart);
				numberOfPointsNormal = endingPoint - startingPoint;
			}
			if (dataWhereToStitchSuperHighGain != null)
			{
				int endingPoint = dataWhereToStitchSuperHighGain.ConvertTraceTimeToSampleIndex(dataWhereToStitchSuperHighGain.UsedPortionEnd);
				int startingPoint = dataWhereToStitchSuperHighGain.ConvertTraceTimeToSampleIndex(dataWhereToStitchSuperHighGain.UsedPortionStart);
				numberOfPointsHigh = endingPoint - startingPoint;
			}


			double dTimeToOutputConnectorOfPreviousTrace = 0;
			double dTimeToOutputConnector = 0;
			double dStartTimeOfLastStitch = 0;
			double dEndTimeOfLastStitch = 0;
			int firstStitchActionHasOccurred = 0;
			float calculatedValue = 1;

			// Trace metadata is chosen as in ComputeOtdrTrace, except that saturation comes from
			// the first contributing segment.
			if (numberOfPointsLow != 0)
			{
				resultingTrace.ExpectedInjection = dataWhereToStitchLowGain.ExpectedInjection;
				resultingTrace.RangeStart = dataWhereToStitchLowGain.RangeStart;
				resultingTrace.SamplingPeriod = dataWhereToStitchLowGain.DeltaT;
				resultingTrace.SaturationLevel = dataWhereToStitchLowGain.SaturationLevel;
			}
			else if (numberOfPointsNormal != 0)
			{
				resultingTrace.ExpectedInjection = dataWhereToStitchHighGain.ExpectedInjection;
				resultingTrace.RangeStart = dataWhereToStitchHighGain.RangeStart;
				resultingTrace.SamplingPeriod = dataWhereToStitchHighGain.DeltaT;
				resultingTrace.SaturationLevel = dataWhereToStitchHighGain.SaturationLevel;
			}
			else if (numberOfPointsHigh != 0)
			{
				resultingTrace.ExpectedInjection = dataWhereToStitchSuperHighGain.ExpectedInjection;
				resultingTrace.RangeStart = dataWhereToStitchSuperHighGain.RangeStart;
				resultingTrace.SamplingPeriod = dataWhereToStitchSuperHighGain.DeltaT;
				resultingTrace.SaturationLevel = dataWhereToStitchSuperHighGain.SaturationLevel;
			}

			if (numberOfPointsHigh != 0)
			{
				resultingTrace.RmsNoise = dataWhereToStitchSuperHighGain.LowBandwidthFilteredRmsNoise;
				resultingTrace.RangeEnd = dataWhereToStitchSuperHighGain.RangeEnd;
			}
			else if (numberOfPointsNormal != 0)
			{
				resultingTrace.RmsNoise = dataWhereToStitchHighGain.LowBandwidthFilteredRmsNoise;
				resultingTrace.RangeEnd = dataWhereToStitchHighGain.RangeEnd;
			}
			else if (numberOfPointsLow != 0)
			{
				resultingTrace.RmsNoise = dataWhereToStitchLowGain.LowBandwidthFilteredRmsNoise;
				resultingTrace.RangeEnd = dataWhereToStitchLowGain.RangeEnd;
			}

			if (dataWhereToStitchHighGain != null && dataWhereToStitchLowGain != null)
			{
				dTimeToOutputConnectorOfPreviousTrace = dataWhereToStitchHighGain.PulseSamplingDelay;
				dTimeToOutputConnector = dataWhereToStitchLowGain.PulseSamplingDelay;
				dStartTimeOfLastStitch = dataWhereToStitchLowGain.ConvertTraceTimeToAbsoluteTime(
					dataWhereToStitchLowGain.StitchComputationEnd);
				dEndTimeOfLastStitch = dataWhereToStitchLowGain.ConvertTraceTimeToAbsoluteTime(
					dataWhereToStitchLowGain.StitchComputationStart);
				// Here the relative gain is always turned into a log offset, 5120·log10(gain),
				// with no dead band. For example, 1.01 gives 22. The data is not rescaled, but the
				// stitch gain is multiplied again.
				if (dStartTimeOfLastStitch > dEndTimeOfLastStitch
					&& 0 != StitchAlgorithms.ComputeRelativeGain(dTimeToOutputConnectorOfPreviousTrace,
						dTimeToOutputConnector, dataWhereToStitchHighGain.DeltaT, dataWhereToStitchLowGain.DeltaT,
						dEndTimeOfLastStitch, dStartTimeOfLastStitch,
						normalizedFilteredNormalGainData, normalizedFilteredLowGainData, ref calculatedValue)
					&& calculatedValue != 0)
				{
					firstStitchActionHasOccurred = (int)(5120 * Math.Log10(calculatedValue));
					double temporaryVariable = dataWhereToStitchLowGain.NormalizationGainAppliedForStitch;
					temporaryVariable = temporaryVariable * calculatedValue;
					dataWhereToStitchLowGain.NormalizationGainAppliedForStitch = temporaryVariable;
				}
			}

			// We can now stitch.
			ApplyRayleighStitching(resultingTrace, numberOfPointsLow, numberOfPointsNormal, numberOfPointsHigh, 0, 0, 0, firstStitchActionHasOccurred,
				0);

			if (dataWhereToStitchHighGain != null && dataWhereToStitchSuperHighGain != null)
				ApplyFresnelStitching(resultingTrace.RawSamples,
					numberOfPointsLow + numberOfPointsNormal,
					numberOfPointsLow + numberOfPointsNormal + numberOfPointsHigh,
					dataWhereToStitchSuperHighGain,
					dataWhereToStitchHighGain,
					normalizedFilteredNormalGainData,
					0);

			if (dataWhereToStitchLowGain != null && dataWhereToStitchHighGain != null)
				ApplyFresnelStitching(resultingTrace.RawSamples,
					numberOfPointsLow,
					numberOfPointsLow + numberOfPointsNormal + numberOfPointsHigh,
					dataWhereToStitchHighGain,
					dataWhereToStitchLowGain,
					normalizedFilteredLowGainData,
					firstStitchActionHasOccurred);
		}

		/// <summary>
		/// Keeps only the first acquisition of the given gain mode, refilters it over its full
		/// range, and builds the trace from it alone. If no acquisition has that gain, the list is
		/// still trimmed to one entry, and the null lookup makes AllocateFilterBuffers throw.
		/// </summary>
		public void ComputeOtdrTraceInForcedGainMode(GainMode gainMode, SinglePulseTrace resultingTrace)
		{
			while (resultingTrace.AcquisitionDatas.Count > 1)
			{
				AcquisitionData dataWhereToStitch = FindAcquisitionData(resultingTrace, gainMode);
				for (int i = 0; i < resultingTrace.AcquisitionDatas.Count; i++)
				{
					if (dataWhereToStitch != resultingTrace.AcquisitionDatas[i])
					{
						// Each pass removes the first non-matching entry until one remains.
						resultingTrace.AcquisitionDatas.RemoveAt(i);
						break;
					}
				}
			}
			AcquisitionData dataWhereToStitchHighGain = FindAcquisitionData(resultingTrace, gainMode);
			
			float[] dataBeingFiltered, offsetDataBeingFiltered;
			AllocateFilterBuffers(dataWhereToStitchHighGain, out dataBeingFiltered, out offsetDataBeingFiltered);
			if (dataBeingFiltered != null)
			{
				FilterData(resultingTrace, dataWhereToStitchHighGain, dataBeingFiltered, offsetDataBeingFiltered, false, false);
				// The whole range is used, since there is nothing to stitch against.
				dataWhereToStitchHighGain.UsedPortionStart = dataWhereToStitchHighGain.RangeStart;
				dataWhereToStitchHighGain.UsedPortionEnd = dataWhereToStitchHighGain.RangeEnd;
				ComputeOtdrTrace(resultingTrace);
			}
		}

		/// <summary>
		/// Re-stitches resultingTrace using the stitch windows and used portions of ReferenceTrace.
		/// It relies on the filtered buffers and forced-stitch overlap state currently held in this
		/// object.
		/// </summary>
		public void ComputeCloneOtdrTrace(SinglePulseTrace ReferenceTrace, SinglePulseTrace resultingTrace)
		{
			AcquisitionData dataWhereToStitchHighGainClone = FindAcquisitionData(resultingTrace, GainMode.Normal);
			AcquisitionData dataWhereToStitchSuperHighGainClone = FindAcquisitionData(resultingTrace, GainMode.High);
			AcquisitionData dataWhereToStitchLowGainClone = FindAcquisitionData(resultingTrace, GainMode.Low);

			AcquisitionData dataWhereToStitchHighGain = FindAcquisitionData(ReferenceTrace, GainMode.Normal);
			AcquisitionData dataWhereToStitchSuperHighGain = FindAcquisitionData(ReferenceTrace, GainMode.High);
			AcquisitionData dataWhereToStitchLowGain = FindAcquisitionData(ReferenceTrace, GainMode.Low);

			double timeToLow;
			double timeToHigh;
			double endingTime;
			double startingTime;

			int iNumberOfPointsLow = 0;
			int iNumberOfPointsNormal = 0;
			int iNumberOfPointsHigh = 0;
			int firstStitchActionHasOccurred = 0;
			int secondStitchActionHasOccurred = 0;
			float combinedRelativeGain1 = 1;
			float combinedRelativeGain = 1;
			double temporaryVariable = 0;
			double temporaryVariable1 = 0;
			double temporaryVariable2 = 0;
			if (dataWhereToStitchHighGainClone != null && dataWhereToStitchLowGainClone != null)
			{
				timeToHigh = dataWhereToStitchHighGainClone.PulseSamplingDelay;
				timeToLow = dataWhereToStitchLowGainClone.PulseSamplingDelay;
				endingTime = dataWhereToStitchLowGain.ConvertTraceTimeToAbsoluteTime(dataWhereToStitchLowGain.StitchComputationEnd);
				startingTime = dataWhereToStitchLowGain.ConvertTraceTimeToAbsoluteTime(dataWhereToStitchLowGain.StitchComputationStart);
				// A matched gain is accepted only between 0.9816 and 1.0186, about ±0.04 on the
				// 5·log10 scale. It is then applied, and the reference trace's window and boundary
				// are copied.
				if (dataWhereToStitchLowGainClone.StitchComputationEnd > dataWhereToStitchLowGainClone.StitchComputationStart)
					if (endingTime > startingTime)
						if (0 != StitchAlgorithms.ComputeRelativeGain(timeToHigh, timeToLow, dataWhereToStitchHighGainClone.DeltaT, dataWhereToStitchLowGainClone.DeltaT,
							 startingTime, endingTime, normalizedFilteredNormalGainData, normalizedFilteredLowGainData, ref combinedRelativeGain1))
							if (combinedRelativeGain1 != 0 && combinedRelativeGain1 > 0.9816 && combinedRelativeGain1 < 1.0186)
							{
								firstStitchActionHasOccurred = 0;
								temporaryVariable = dataWhereToStitchLowGainClone.NormalizationGainAppliedForStitch;
								temporaryVariable = temporaryVariable * combinedRelativeGain1;
								dataWhereToStitchLowGainClone.NormalizationGainAppliedForStitch = temporaryVariable;
								int iNumberOfSamples = 0;
								if (dataWhereToStitchLowGainClone.SummedSamples != null)
									iNumberOfSamples = dataWhereToStitchLowGainClone.SummedSamples.Length;
								dataWhereToStitchLowGainClone.StitchComputationEnd = dataWhereToStitchLowGain.StitchComputationEnd;
								dataWhereToStitchLowGainClone.StitchComputationStart = dataWhereToStitchLowGain.StitchComputationStart;
								dataWhereToStitchLowGainClone.UsedPortionEnd = dataWhereToStitchLowGain.UsedPortionEnd;
								dataWhereToStitchHighGainClone.UsedPortionStart = dataWhereToStitchHighGain.UsedPortionStart;
								for (int i = 0; i < iNumberOfSamples; i++)
								{
									normalizedFilteredLowGainData[i] *= combinedRelativeGain1;
								}
							}
			}

			if (dataWhereToStitchHighGainClone != null && dataWhereToStitchSuperHighGainClone != null)
			{
				timeToHigh = dataWhereToStitchHighGainClone.PulseSamplingDelay;
				timeToLow = dataWhereToStitchSuperHighGainClone.PulseSamplingDelay;
				endingTime = dataWhereToStitchSuperHighGain.ConvertTraceTimeToAbsoluteTime(dataWhereToStitchSuperHighGain.StitchComputationEnd);
				startingTime = dataWhereToStitchSuperHighGain.ConvertTraceTimeToAbsoluteTime(dataWhereToStitchSuperHighGain.StitchComputationStart);
				if (dataWhereToStitchSuperHighGainClone.StitchComputationEnd > dataWhereToStitchSuperHighGainClone.StitchComputationStart)
					if (endingTime > startingTime)
						if (0 != StitchAlgorithms.ComputeRelativeGain(timeToHigh, timeToLow, dataWhereToStitchHighGainClone.DeltaT, dataWhereToStitchSuperHighGainClone.DeltaT,
							 startingTime, endingTime, normalizedFilteredNormalGainData, normalizedFilteredHighGainData, ref combinedRelativeGain))
							if (combinedRelativeGain != 0 && combinedRelativeGain > 0.9816 && combinedRelativeGain < 1.0186)
							{
								secondStitchActionHasOccurred = 0;
								temporaryVariable = dataWhereToStitchSuperHighGainClone.NormalizationGainAppliedForStitch;
								temporaryVariable = temporaryVariable * combinedRelativeGain;
								dataWhereToStitchSuperHighGainClone.NormalizationGainAppliedForStitch = temporaryVariable;
								int iNumberOfSamples = 0;
								if (dataWhereToStitchSuperHighGainClone.SummedSamples != null)
									iNumberOfSamples = dataWhereToStitchSuperHighGainClone.SummedSamples.Length;
								dataWhereToStitchSuperHighGainClone.StitchComputationEnd = dataWhereToStitchSuperHighGain.StitchComputationEnd;
								dataWhereToStitchSuperHighGainClone.StitchComputationStart = dataWhereToStitchSuperHighGain.StitchComputationStart;
								dataWhereToStitchHighGainClone.UsedPortionEnd = dataWhereToStitchHighGain.UsedPortionEnd;
								dataWhereToStitchSuperHighGainClone.UsedPortionStart = dataWhereToStitchSuperHighGain.UsedPortionStart;
								for (int i = 0; i < iNumberOfSamples; i++)
								{
									normalizedFilteredHighGainData[i] *= combinedRelativeGain;
								}
							}
			}

			// We can now stitch.
			if (dataWhereToStitchLowGainClone != null)
			{
				int endingPoint = dataWhereToStitchLowGainClone.ConvertTraceTimeToSampleIndex(dataWhereToStitchLowGainClone.UsedPortionEnd);
				int startingPoint = dataWhereToStitchLowGainClone.ConvertTraceTimeToSampleIndex(dataWhereToStitchLowGainClone.UsedPortionStart);
				iNumberOfPointsLow = endingPoint - startingPoint;
			}
			if (dataWhereToStitchHighGainClone != null)
			{
				// As in ComputeOtdrTrace, normal gain is pulled back to its origin when no low
				// points precede it.
				if (iNumberOfPointsLow == 0)
				{
					GetOriginAndEndPositionSec(dataWhereToStitchHighGainClone, originSec, out temporaryVariable,
						out temporaryVariable1, out temporaryVariable2);
					if (dataWhereToStitchHighGainClone.UsedPortionStart > temporaryVariable + dataWhereToStitchHighGainClone.DeltaT)
					{
						dataWhereToStitchHighGainClone.UsedPortionStart = temporaryVariable;
					}
				}
				int endingPoint = dataWhereToStitchHighGainClone.ConvertTraceTimeToSampleIndex(dataWhereToStitchHighGainClone.UsedPortionEnd);
				int startingPoint = dataWhereToStitchHighGainClone.ConvertTraceTimeToSampleIndex(dataWhereToStitchHighGainClone.UsedPortionStart);
				iNumberOfPointsNormal = endingPoint - startingPoint;
			}
			if (dataWhereToStitchSuperHighGainClone != null)
			{
				int endingPoint = dataWhereToStitchSuperHighGainClone.ConvertTraceTimeToSampleIndex(dataWhereToStitchSuperHighGainClone.UsedPortionEnd);
				int startingPoint = dataWhereToStitchSuperHighGainClone.ConvertTraceTimeToSampleIndex(dataWhereToStitchSuperHighGainClone.UsedPortionStart);
				iNumberOfPointsHigh = endingPoint - startingPoint;
			}

			if (iNumberOfPointsLow != 0)
			{
				resultingTrace.ExpectedInjection = dataWhereToStitchLowGainClone.ExpectedInjection;
				resultingTrace.RangeStart = dataWhereToStitchLowGainClone.RangeStart;
				resultingTrace.SamplingPeriod = dataWhereToStitchLowGainClone.DeltaT;
			}
			else if (iNumberOfPointsNormal != 0)
			{
				resultingTrace.ExpectedInjection = dataWhereToStitchHighGainClone.ExpectedInjection;
				resultingTrace.RangeStart = dataWhereToStitchHighGainClone.RangeStart;
				resultingTrace.SamplingPeriod = dataWhereToStitchHighGainClone.DeltaT;

			}
			else if (iNumberOfPointsHigh != 0)
			{
				resultingTrace.ExpectedInjection = dataWhereToStitchSuperHighGainClone.ExpectedInjection;
				resultingTrace.RangeStart = dataWhereToStitchSuperHighGainClone.RangeStart;
				resultingTrace.SamplingPeriod = dataWhereToStitchSuperHighGainClone.DeltaT;
			}

			if (dataWhereToStitchLowGainClone != null)
			{
				resultingTrace.SaturationLevel = dataWhereToStitchLowGainClone.SaturationLevel;
			}
			else if (dataWhereToStitchHighGainClone != null)
			{
				resultingTrace.SaturationLevel = dataWhereToStitchHighGainClone.SaturationLevel;
			}
			else if (dataWhereToStitchSuperHighGainClone != null)
			{
				resultingTrace.SaturationLevel = dataWhereToStitchSuperHighGainClone.SaturationLevel;
			}

			if (iNumberOfPointsHigh != 0)
			{
				resultingTrace.RmsNoise = dataWhereToStitchSuperHighGainClone.LowBandwidthFilteredRmsNoise;
				resultingTrace.RangeEnd = dataWhereToStitchSuperHighGainClone.RangeEnd;
			}
			else if (iNumberOfPointsNormal != 0)
			{
				resultingTrace.RmsNoise = dataWhereToStitchHighGainClone.LowBandwidthFilteredRmsNoise;
				resultingTrace.RangeEnd = dataWhereToStitchHighGainClone.RangeEnd;
			}
			else if (iNumberOfPointsLow != 0)
			{
				resultingTrace.RmsNoise = dataWhereToStitchLowGainClone.LowBandwidthFilteredRmsNoise;
				resultingTrace.RangeEnd = dataWhereToStitchLowGainClone.RangeEnd;
			}

			// We can now stitch.
			ApplyRayleighStitching(
				resultingTrace, iNumberOfPointsLow, iNumberOfPointsNormal, iNumberOfPointsHigh,
				stitchOverlapTransitionStartIndex, stitchOverlapTransitionEndIndex, stitchingMethod, firstStitchActionHasOccurred,
				secondStitchActionHasOccurred);

			if (dataWhereToStitchHighGainClone != null && dataWhereToStitchSuperHighGainClone != null)
				ApplyFresnelStitching(resultingTrace.RawSamples,
					iNumberOfPointsLow + iNumberOfPointsNormal,
					iNumberOfPointsLow + iNumberOfPointsNormal + iNumberOfPointsHigh,
					dataWhereToStitchSuperHighGainClone,
					dataWhereToStitchHighGainClone,
					normalizedFilteredNormalGainData,
					0);

			if (dataWhereToStitchLowGainClone != null && dataWhereToStitchHighGainClone != null)
				ApplyFresnelStitching(resultingTrace.RawSamples,
					iNumberOfPointsLow,
					iNumberOfPointsLow + iNumberOfPointsNormal + iNumberOfPointsHigh,
					dataWhereToStitchHighGainClone,
					dataWhereToStitchLowGainClone,
					normalizedFilteredLowGainData,
					firstStitchActionHasOccurred);
		}

		/// <summary>
		/// Mean over the window. A zero count returns 0 without dividing.
		/// </summary>
		public static float ComputeDC(int iNumberOfOffsetSamples, float[] pfData, int offset)
		{
			float calculatedValue = 0;

			for (int i = offset; i < iNumberOfOffsetSamples + offset; i++)
			{
				calculatedValue = calculatedValue + pfData[i];
			}
			if (iNumberOfOffsetSamples > 0)
			{
				calculatedValue /= iNumberOfOffsetSamples;
			}
			return calculatedValue;
		}

		public static void SubtractDC(int iNumberOfOffsetSamples, float[] pfData, int offset, float DC)
		{
			for (int i = offset; i < iNumberOfOffsetSamples + offset; i++)
			{
				pfData[i] -= DC;
			}
		}

		/// <summary>
		/// Returns the amplitude that at most 2% of the window exceeds in magnitude, found by
		/// stepping from 100 by a factor of 1.023293. If too many samples exceed 100, the bound
		/// grows until the count fits. Otherwise it shrinks until the count first overflows, then
		/// takes one step back. With 1000 samples, 20 may lie outside.
		/// </summary>
		public static float ComputeNoise98Percent(int iNumberOfSamples, float[] pfData, int offset)
		{
			int n;
			int numberOfPointsTooLarge;
			float calculatedValue = 100;
			bool notReady = false;
			numberOfPointsTooLarge = 0;
			for (n = offset; n < iNumberOfSamples + offset; n++)
			{
				if (pfData[n] > calculatedValue || pfData[n] < -calculatedValue)
				{
					numberOfPointsTooLarge++;
				}
				if (numberOfPointsTooLarge > iNumberOfSamples * 0.02)
				{
					notReady = true;
					break;
				}

			}
			if (notReady)
			{
				n = 0;
				while (n < iNumberOfSamples + offset)
				{
					numberOfPointsTooLarge = 0;
					calculatedValue = calculatedValue * 1.023293f;
					for (n = offset; n < iNumberOfSamples + offset; n++)
					{
						if (pfData[n] > calculatedValue || pfData[n] < -calculatedValue)
						{
							numberOfPointsTooLarge++;
						}
						if (numberOfPointsTooLarge > iNumberOfSamples * 0.02)
						{
							break;
						}
					}
				}
			}
			else
			{
				n = iNumberOfSamples + offset;
				while (n == iNumberOfSamples + offset)
				{
					numberOfPointsTooLarge = 0;
					calculatedValue = calculatedValue / 1.023293f;
					for (n = offset; n < iNumberOfSamples + offset; n++)
					{
						if (pfData[n] > calculatedValue || pfData[n] < -calculatedValue)
						{
							numberOfPointsTooLarge++;
						}
						if (numberOfPointsTooLarge > iNumberOfSamples * 0.02)
						{
							break;
						}
					}
				}
				calculatedValue = calculatedValue * 1.023293f;
			}
			return calculatedValue;
		}

		/// <summary>
		/// Refilters one gain in low-bandwidth-only mode into the shared buffer, so stitching data
		/// for that gain is overwritten. It subtracts the stored tailing line, unclipped, and
		/// reports RMS noise over [startSec, endSec) on the 5·log10 scale, both normalized and
		/// divided by NormalizationFactor, with and without the mean removed.
		/// </summary>
		public void ComputeFilteredRMSNoiseInTimeInterval(SinglePulseTrace inputTrace, GainMode gainMode, double startSec, double endSec, out double normalizedRMSNoiseDbOtdr, out double rawRMSNoiseDbOtdr,
			out double normalizedRMSNoiseZeroCorrectedDbOtdr, out double rawRMSNoiseZeroCorrectedDbOtdr, out double rawZeroCorrectionOneAverage)
		{
			// Force to 1 as an initial value instead of zero.
			normalizedRMSNoiseDbOtdr = 1;
			// Defaults of 1 stand unless the window is valid; an invalid window throws instead.
			rawRMSNoiseDbOtdr = 1;
			float[] dataBeingFiltered, offsetDataBeingFiltered;
			AcquisitionData dataWhereToFilter = FindAcquisitionData(inputTrace, gainMode);


			AllocateFilterBuffers(dataWhereToFilter, out dataBeingFiltered, out offsetDataBeingFiltered);
			// Filter data according to trace.
			FilterData(inputTrace, dataWhereToFilter, dataBeingFiltered, offsetDataBeingFiltered,
				false, true);
			int numberOfValuesInTrace = 0;
			if (dataWhereToFilter.SummedSamples != null)
				numberOfValuesInTrace = dataWhereToFilter.SummedSamples.Length;
			// Process Tailing
			if (dataWhereToFilter.TailingCorrection != null)
			{
				// The shared tailing fields are overwritten with this acquisition's coefficients.
				slopeCorrectionForTailing = dataWhereToFilter.TailingCorrection.SlopeCorrection;
				ordinateCorrectionForTailing = dataWhereToFilter.TailingCorrection.OrdinateCorrection;
				offsetCorrectionForTailing = dataWhereToFilter.TailingCorrection.OffsetCorrection;
				if (slopeCorrectionForTailing != 0 || ordinateCorrectionForTailing != 0 || offsetCorrectionForTailing != 0)
				{
					float temporaryVariable = 0;
					float referencePowerTemp = 0;
					if (offsetCorrectionForTailing > 0)
					{
						referencePowerTemp = (float)Math.Pow(10, offsetCorrectionForTailing / 5);
					}
					for (int i = 0; i < numberOfValuesInTrace; i++)
					{
						temporaryVariable = (float)(ordinateCorrectionForTailing + slopeCorrectionForTailing * i);
						temporaryVariable = (float)Math.Pow(10, temporaryVariable / 5f);
						dataBeingFiltered[i] -= temporaryVariable - referencePowerTemp;
					}
				}
			}
			int iStart = dataWhereToFilter.ConvertTraceTimeToSampleIndex(startSec);
			int iEnd = dataWhereToFilter.ConvertTraceTimeToSampleIndex(endSec);
			// Index 0 and indices at or past the end are rejected, and the end must come after the
			// start.
			if (iStart > 0 && iStart < numberOfValuesInTrace
				&& iEnd > 0 && iEnd < numberOfValuesInTrace && iEnd > iStart)
			{
				float calculatedValue = ComputeRMSNoise(iEnd - iStart, dataBeingFiltered, iStart);
				// On the 5·log10 scale, an RMS of 100 gives 10. With a NormalizationFactor of 4,
				// the raw value is 25, which gives about 6.99.
				normalizedRMSNoiseDbOtdr = 5 * Math.Log10(calculatedValue);
				rawRMSNoiseDbOtdr = 5 * Math.Log10(calculatedValue / dataWhereToFilter.NormalizationFactor);
				// We measure the average now.
				float calculatedValueBeforeDC = ComputeDC(iEnd - iStart, dataBeingFiltered, iStart);
				// Subtract it out.
				SubtractDC(iEnd - iStart, dataBeingFiltered, iStart, calculatedValueBeforeDC);
				// Recompute again the RMS noise of the signal.
				calculatedValue = ComputeRMSNoise(iEnd - iStart, dataBeingFiltered, iStart);
				normalizedRMSNoiseZeroCorrectedDbOtdr = 5 * Math.Log10(calculatedValue);
				rawRMSNoiseZeroCorrectedDbOtdr = 5 * Math.Log10(calculatedValue / dataWhereToFilter.NormalizationFactor);

				// The removed mean, divided by 2^(NormalizationExponent − BaseSumBits), is
				// returned as the DC level of one average.
				rawZeroCorrectionOneAverage = calculatedValueBeforeDC / Math.Pow(2, dataWhereToFilter.NormalizationExponent - dataWhereToFilter.BaseSumBits);
			}
			else
			{
				throw new System.ArgumentException();
			}
		}

		/// <summary>
		/// Same steps as the RMS version, but the noise level is the 98% amplitude bound from
		/// ComputeNoise98Percent.
		/// </summary>
		public void ComputeFiltered98PercentNoiseInTimeInterval(SinglePulseTrace inputTrace, GainMode gainMode, double startSec, double endSec, out double normalizedRMSNoiseDbOtdr, out double rawRMSNoiseDbOtdr)
		{
			// Force to 1 as an initial value instead of zero.
			normalizedRMSNoiseDbOtdr = 1;
			rawRMSNoiseDbOtdr = 1;
			float[] dataBeingFiltered, offsetDataBeingFiltered;
			AcquisitionData dataWhereToFilter = FindAcquisitionData(inputTrace, gainMode);


			AllocateFilterBuffers(dataWhereToFilter, out dataBeingFiltered, out offsetDataBeingFiltered);
			// Filter data according to trace.
			FilterData(inputTrace, dataWhereToFilter, dataBeingFiltered, offsetDataBeingFiltered,
				false, true);
			int numberOfValuesInTrace = 0;
			if (dataWhereToFilter.SummedSamples != null)
				numberOfValuesInTrace = dataWhereToFilter.SummedSamples.Length;
			// Process Tailing
			if (dataWhereToFilter.TailingCorrection != null)
			{
				slopeCorrectionForTailing = dataWhereToFilter.TailingCorrection.SlopeCorrection;
				ordinateCorrectionForTailing = dataWhereToFilter.TailingCorrection.OrdinateCorrection;
				offsetCorrectionForTailing = dataWhereToFilter.TailingCorrection.OffsetCorrection;
				if (slopeCorrectionForTailing != 0 || ordinateCorrectionForTailing != 0 || offsetCorrectionForTailing != 0)
				{
					float temporaryVariable = 0;
					float referencePowerTemp = 0;
					if (offsetCorrectionForTailing > 0)
					{
						referencePowerTemp = (float)Math.Pow(10, offsetCorrectionForTailing / 5);
					}
					for (int i = 0; i < numberOfValuesInTrace; i++)
					{
						temporaryVariable = (float)(ordinateCorrectionForTailing + slopeCorrectionForTailing * i);
						temporaryVariable = (float)Math.Pow(10, temporaryVariable / 5f);
						dataBeingFiltered[i] -= temporaryVariable - referencePowerTemp;
					}
				}
			}
			int iStart = dataWhereToFilter.ConvertTraceTimeToSampleIndex(startSec);
			int iEnd = dataWhereToFilter.ConvertTraceTimeToSampleIndex(endSec);
			if (iStart > 0 && iStart < numberOfValuesInTrace
				&& iEnd > 0 && iEnd < numberOfValuesInTrace && iEnd > iStart)
			{
				float calculatedValue = ComputeNoise98Percent(iEnd - iStart, dataBeingFiltered, iStart);
				normalizedRMSNoiseDbOtdr = 5 * Math.Log10(calculatedValue);
				rawRMSNoiseDbOtdr = 5 * Math.Log10(calculatedValue / dataWhereToFilter.NormalizationFactor);
			}
			else
			{
				throw new System.ArgumentException();
			}
		}

		/// <summary>
		/// Discards a stored stitch window whose start or end falls in a loaded exclusion zone. The
		/// acquisition's used portion is reset to its full range.
		/// </summary>
		void ValidateOrClearExistingStitchZone(AcquisitionData targetData)
		{
			if (stitchAlgorithms.ExclusionZones.IsInside(targetData.StitchComputationStart)
				|| stitchAlgorithms.ExclusionZones.IsInside(targetData.StitchComputationEnd))
			{
				targetData.UsedPortionStart = targetData.RangeStart;
				targetData.UsedPortionEnd = targetData.RangeEnd;
				targetData.StitchComputationStart = 0;
				targetData.StitchComputationEnd = 0;
			}
		}

		/// <summary>
		/// Replaces the stitch helper's zones with the adjusted tailing zones for the gain, so each
		/// stitch search sees only that gain's zones.
		/// </summary>
		void FillTailingExclusionZones(GainMode gainMode)
		{
			stitchAlgorithms.ExclusionZones = diffGainAnalysis.GetTailingZones(gainMode);
		}
		#endregion
	}
}
