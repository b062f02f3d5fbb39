/*
 * Simulates an acquired trace. Generate builds an ideal link reflectance from the fiber, module
 * and acquisition settings and keeps a full-resolution clone of it. It then folds in the signal
 * returning after the repetition period and passes the data through the pulse, APD and
 * transimpedance stages before decimating it and writing the samples back into the
 * AcquisitionData. GenerateProfile skips the electronic stages and scales the ideal reflectance
 * with one gain. ReadjustProfileForNewPulse rescales the clone kept by Generate, so it needs
 * Generate to have run first. The settings objects are held by reference, and AcquisitionData is
 * changed in place.
 */
namespace Ralsanex.Otdr.Simulation
{
	using Ralsanex.Otdr.SignalProcessing;
	using System;
	using System.Diagnostics;

	public class TraceGenerator
	{
		private AcquisitionData acquisitionData;
		private FiberInfo fiberInfo;
		private ModuleInfo moduleInfo;
		/// <summary>
		/// Copy of the ideal reflectance taken before folding and the electronic stages; only
		/// Generate sets it, and ReadjustProfileForNewPulse starts from it.
		/// </summary>
		private SimulationData linkFullResolutionReflectance;
		/// <summary>
		/// Link model from the last Generate or GenerateProfile call; Reflections and Clone read
		/// it.
		/// </summary>
		private LinkReflectance linkDetection;
		private bool enableSimplifiedSimulation;
		private ObscureConfiguration configuration;

		public TraceGenerator()
		{
			this.buildProfileStopWatch = new Stopwatch();
		}

		public AcquisitionData AcquisitionData
		{
			get
			{
				return this.acquisitionData;
			}
			set
			{
				this.acquisitionData = value;
			}
		}

		public FiberInfo FiberInfo
		{
			get
			{
				return this.fiberInfo;
			}
			set
			{
				this.fiberInfo = value;
			}
		}

		public ModuleInfo ModuleInfo
		{
			get
			{
				return this.moduleInfo;
			}
			set
			{
				this.moduleInfo = value;
			}
		}

		public ObscureConfiguration Configuration
		{
			get
			{
				return this.configuration;
			}
			set
			{
				this.configuration = value;
			}
		}

		public LinkReflectance LinkDetection
		{
			get
			{
				return this.linkDetection;
			}
		}

		/// <summary>
		/// Returns null until Generate or GenerateProfile has run.
		/// </summary>
		public PhysicalEventCollection Reflections
		{
			get
			{
				if (this.linkDetection != null)
				{
					return this.linkDetection.Reflectance.Reflections;
				}
				return null;
			}
		}

		public SimulationData LinkFullResolutionReflectance
		{
			get
			{
				return this.linkFullResolutionReflectance;
			}
		}

		public bool EnableSimplifiedSimulation
		{
			get
			{
				return this.enableSimplifiedSimulation;
			}
			set
			{
				this.enableSimplifiedSimulation = value;
			}
		}

		public void Generate()
		{
			// The configuration falls back first to the Tag of the first physical event, if that
			// is an ObscureConfiguration, and then to a new default; FiberInfo must be assigned
			// before calling.
			ObscureConfiguration obscureConfiguration = this.configuration;
			if (obscureConfiguration == null && this.fiberInfo.PhysicalEvents.Count > 0)
			{
				obscureConfiguration = (this.fiberInfo.PhysicalEvents[0].Tag as ObscureConfiguration);
			}
			if (obscureConfiguration == null)
			{
				obscureConfiguration = new ObscureConfiguration();
				// Only a default configuration takes this flag; a supplied configuration keeps its
				// own setting.
				obscureConfiguration.ForbidRepetitionRateEffectSimulation = this.enableSimplifiedSimulation;
			}
			LinkReflectance linkReflectance = null;
			// A null FirstPhysicalEventNode selects the plain model, and any node selects the
			// LinkReflectanceP2Mp subclass.
			if (this.fiberInfo.FirstPhysicalEventNode == null)
			{
				linkReflectance = new LinkReflectance();
			}
			else
			{
				linkReflectance = new LinkReflectanceP2Mp();
			}
			linkReflectance.ModuleInfo = this.moduleInfo;
			linkReflectance.AcquisitionData = this.acquisitionData;
			linkReflectance.FiberInfo = this.fiberInfo;
			linkReflectance.Configuration = obscureConfiguration;
			linkReflectance.BuildIdealLinkDetection();
			SimulationData reflectance = linkReflectance.Reflectance;
			// Cloned before folding, which adds into reflectance.Trace and NoiseOffset in place,
			// so the copy keeps the unfolded signal.
			this.linkFullResolutionReflectance = (SimulationData)reflectance.Clone();
			linkDetection = linkReflectance;
			ApplyRepetitionPeriodFoldingEffect(reflectance, acquisitionData);
			// Each stage takes the previous stage's output: pulse response, then APD, then
			// transimpedance.
			PulsorResponse pulsorResponse = new PulsorResponse(this.acquisitionData, this.moduleInfo);
			SimulationData pulsedData = pulsorResponse.ApplyResponse(reflectance);
			ApdResponse apdResponse = new ApdResponse(this.acquisitionData, this.moduleInfo);
			SimulationData apdData = apdResponse.ApplyResponse(pulsedData);
			TransimpedanceResponse transimpedanceResponse = new TransimpedanceResponse(this.acquisitionData, this.moduleInfo, obscureConfiguration);
			SimulationData finalData = transimpedanceResponse.ApplyResponse(apdData);
			// Decimation must precede StoreFinalData because it also lowers TimeToOutputConnector,
			// which StoreFinalData reads to place RangeStart and RangeEnd.
			this.ApplyAddedSamples(finalData);
			this.StoreFinalData(finalData);
			// Linearisation works on acquisitionData after the samples have been stored.
			if (this.acquisitionData.ApdLinearisationApplied)
			{
				apdResponse.ApplyApdGainLinearisation(this.acquisitionData);
			}
		}

		/// <summary>
		/// The dead time is the repetition period less the acquisition, the pulse sampling delay,
		/// the offset window and the after-offset delay. Trace content lying past RangeEnd plus
		/// that dead time and a fixed delay is added first into NoiseOffset and then onto the start
		/// of Trace. For example, RangeEnd 100 µs plus a folding delay of 50 µs gives foldedTime
		/// 150 µs; at 10 ns resolution with a 10 µs offset window, samples 15000 to 15999 go into
		/// NoiseOffset[0..999].
		/// </summary>
		private void ApplyRepetitionPeriodFoldingEffect(SimulationData reflectance, AcquisitionData acquisitionData)
		{
			double acquisitionDuration = acquisitionData.RangeEnd - acquisitionData.RangeStart + acquisitionData.TimeToOutputConnector;
			double deadTime = acquisitionData.RepetitionPeriod - acquisitionDuration - acquisitionData.PulseSamplingDelay - this.moduleInfo.OffsetAcquisitionDuration - this.moduleInfo.AfterOffsetDelay;
			double foldingDelay = deadTime + 0.000026;
			double foldedTime = acquisitionData.RangeEnd + foldingDelay;
			if (foldedTime < (double)reflectance.Trace.Length * reflectance.TimeResolution)
			{
				// NoiseOffset is indexed from zero, so it must hold at least offsetEndIndex minus
				// offsetStartIndex entries.
				int offsetStartIndex = (int)(foldedTime / reflectance.TimeResolution);
				int offsetEndIndex = (int)((foldedTime + this.moduleInfo.OffsetAcquisitionDuration) / reflectance.TimeResolution);
				for (int i = offsetStartIndex; i < offsetEndIndex; i++)
				{
					if (i < reflectance.Trace.Length)
					{
						reflectance.NoiseOffset[i - offsetStartIndex] += reflectance.Trace[i];
					}
				}
			}
			// Moves past the offset window, the after-offset delay and the sampling delay to where
			// the next trace's samples begin.
			foldedTime += this.moduleInfo.OffsetAcquisitionDuration + this.moduleInfo.AfterOffsetDelay + acquisitionData.PulseSamplingDelay;
			if (foldedTime < (double)reflectance.Trace.Length * reflectance.TimeResolution)
			{
				int traceStartIndex = (int)(foldedTime / reflectance.TimeResolution);
				// The folded span is one acquisition duration long and stops early at the end of
				// Trace.
				int traceEndIndex = traceStartIndex + (int)(acquisitionDuration / reflectance.TimeResolution);
				for (int j = traceStartIndex; j < traceEndIndex; j++)
				{
					if (j >= reflectance.Trace.Length)
					{
						break;
					}
					reflectance.Trace[j - traceStartIndex] += reflectance.Trace[j];
				}
			}
		}

		/// <summary>
		/// Worked example: an 8 ns clock with 4 phases and an oversampling factor of 2 gives 1 ns.
		/// </summary>
		public static double GetTimeResolution(AcquisitionData acquisitionData, int overSamplingFactor)
		{
			return acquisitionData.BaseClockPeriod / (double)acquisitionData.NumberOfPhases / (double)overSamplingFactor;
		}

		/// <summary>
		/// InjectionLevel is multiplied by NumberOfAddedSamplesDecimation because each output
		/// sample sums that many averaged blocks. TimeToOutputConnector then drops by half a DeltaT
		/// and is clamped at zero.
		/// </summary>
		private void ApplyAddedSamples(SimulationData data)
		{
			data.Trace = TraceGenerator.ApplyAddedSamples(data.Trace, data.NumberOfAddedSamplesDecimation, data.OverSamplingFactor);
			if (data.NoiseOffset != null)
			{
				data.NoiseOffset = TraceGenerator.ApplyAddedSamples(data.NoiseOffset, data.NumberOfAddedSamplesDecimation, data.OverSamplingFactor);
			}
			data.InjectionLevel *= (double)data.NumberOfAddedSamplesDecimation;
			this.acquisitionData.TimeToOutputConnector = Math.Max(0.0, this.acquisitionData.TimeToOutputConnector - this.acquisitionData.DeltaT / 2.0);
		}

		/// <summary>
		/// Sums blocks of numberOfAddedSamplesDecimation × overSamplingFactor samples and divides
		/// by overSamplingFactor only. For example, 2 added samples and factor 4 give blocks of 8
		/// whose sum is divided by 4. Trailing samples that do not fill a block are dropped. When
		/// the block size is 1 or less, the same array instance is returned.
		/// </summary>
		private static double[] ApplyAddedSamples(double[] data, int numberOfAddedSamplesDecimation, int overSamplingFactor)
		{
			int decimation = numberOfAddedSamplesDecimation * overSamplingFactor;
			double[] result = data;
			if (decimation > 1)
			{
				result = new double[data.Length / decimation];
				for (int i = 0; i < result.Length; i++)
				{
					double sum = 0.0;
					for (int j = 0; j < decimation; j++)
					{
						sum += data[i * decimation + j];
					}
					result[i] = sum / (double)overSamplingFactor;
				}
			}
			return result;
		}

		private void StoreFinalData(SimulationData data)
		{
			data.OffsetIndex = 0;
			int sampleCount = 0;
			int internalSampleCount = 0;
			double totalRangeEnd = this.acquisitionData.RangeEnd + this.acquisitionData.TimeToOutputConnector;
			// Rounds to a whole number of DeltaT with halves going down: 1000.5 steps floors
			// 1000.99 to 1000, while 1000.52 gives 1001.
			double roundedRangeEnd = Math.Floor(totalRangeEnd / this.acquisitionData.DeltaT + 0.49) * this.acquisitionData.DeltaT;
			this.acquisitionData.RangeEnd = roundedRangeEnd - this.acquisitionData.TimeToOutputConnector;
			// The field keeps its largest value across calls, so it never falls below 20 nominal
			// pulse widths once reached.
			this.internalSamplingAdditionnalTime = Math.Max(this.internalSamplingAdditionnalTime, 20.0 * this.acquisitionData.NominalPulseWidth);
			// With a sampling delay, the trace is read from OffsetIndex, and an internal block
			// starting at Trace[0] is also stored. Without one, OffsetIndex stays 0 and no
			// internal samples are produced.
			if (this.acquisitionData.PulseSamplingDelay > 0.0)
			{
				int rangeStartIndex = (int)(this.acquisitionData.TimeToOutputConnector / this.acquisitionData.DeltaT + 0.49);
				this.acquisitionData.RangeStart = this.acquisitionData.ConvertSampleIndexToTraceTime(rangeStartIndex);
				data.OffsetIndex = (int)Math.Round(this.acquisitionData.PulseSamplingDelay / this.acquisitionData.DeltaT);
				sampleCount = this.acquisitionData.ConvertTraceTimeToSampleIndex(this.acquisitionData.RangeEnd) + 1;
				// Trace must hold at least this many samples, since they are copied from index 0
				// without a bound check.
				internalSampleCount = (int)Math.Round((this.acquisitionData.TimeToOutputConnector + this.internalSamplingAdditionnalTime) / this.acquisitionData.DeltaT);
			}
			else
			{
				int rangeStartIndex = (int)Math.Round(this.acquisitionData.TimeToOutputConnector / this.acquisitionData.DeltaT);
				this.acquisitionData.RangeStart = this.acquisitionData.ConvertSampleIndexToTraceTime(rangeStartIndex);
				sampleCount = this.acquisitionData.ConvertTraceTimeToSampleIndex(this.acquisitionData.RangeEnd) + 1;
			}
			// Reading data.Trace[i + OffsetIndex] limits the copied count to the samples that
			// remain after OffsetIndex.
			float[] summedSamples = new float[Math.Max(0, Math.Min(sampleCount, data.Trace.Length - data.OffsetIndex))];
			for (int i = 0; i < summedSamples.Length; i++)
			{
				summedSamples[i] = (float)data.Trace[i + data.OffsetIndex];
			}
			this.acquisitionData.SummedSamples = summedSamples;
			if (internalSampleCount > 0)
			{
				float[] internalSamples = new float[internalSampleCount];
				for (int j = 0; j < internalSamples.Length; j++)
				{
					internalSamples[j] = (float)data.Trace[j];
				}
				this.acquisitionData.SummedInternalSamples = internalSamples;
				this.acquisitionData.TimeToOutputConnectorInternalSamples = this.acquisitionData.TimeToOutputConnector;
			}
			// The standard deviation of the offset samples is used as the RMS noise for all three
			// bandwidth fields.
			if (data.NoiseOffset != null)
			{
				float[] offsetSamples = new float[data.NoiseOffset.Length];
				for (int k = 0; k < offsetSamples.Length; k++)
				{
					offsetSamples[k] = (float)data.NoiseOffset[k];
				}
				this.acquisitionData.SummedOffsetSamples = offsetSamples;
				double rmsNoise = DspTools.StandardDeviation(data.NoiseOffset);
				this.acquisitionData.UnfilteredRawDataRmsNoise = rmsNoise;
				this.acquisitionData.HighBandwidthFilteredRawDataRmsNoise = rmsNoise;
				this.acquisitionData.LowBandwidthFilteredRawDataRmsNoise = rmsNoise;
			}
		}

		/// <summary>
		/// This fast path has no pulse, APD or transimpedance stages. Oversampling is capped at 1,
		/// the RBS is corrected for the equivalent pulse width, and a dynamic limit is set only
		/// when UnfilteredRawDataRmsNoise is positive.
		/// </summary>
		public void GenerateProfile()
		{
			LinkReflectance linkReflectance = new LinkReflectance();
			linkReflectance.ModuleInfo = this.moduleInfo;
			linkReflectance.AcquisitionData = this.acquisitionData;
			linkReflectance.FiberInfo = this.fiberInfo;
			linkReflectance.EquivalentPulseWidthForRbsCorrection = PulsorResponse.GetPulseEquivalentWidth(acquisitionData);
			linkReflectance.MaximumOverSamplingRatio = 1;
			linkReflectance.FastProfileMode = true;
			if (this.AcquisitionData.UnfilteredRawDataRmsNoise > 0.0)
			{
				linkReflectance.DynamicLimitdB = this.AcquisitionData.ExpectedInjection - this.AcquisitionData.UnfilteredRmsNoise;
			}
			linkReflectance.noBackScatteringSimulation = this.noBackScatteringSimulation;
			linkReflectance.noTraceSimulation = this.noTraceSimulation;
			// The stopwatch is never reset, so it accumulates build time over successive calls.
			this.buildProfileStopWatch.Start();
			linkReflectance.BuildIdealLinkDetection();
			this.buildProfileStopWatch.Stop();
			SimulationData reflectance = linkReflectance.Reflectance;
			this.linkDetection = linkReflectance;
			// The 10^(gain/5) factors cancel, so the gain is ExpectedInjectionLinear /
			// InjectionLevel × NumberOfAverages × NumberOfAddedSamplesDecimation. For example, 2 /
			// 0.5 × 1000 × 2 gives 8000.
			double expectedInputLevel = this.acquisitionData.ExpectedInjectionLinear / Math.Pow(10.0, (this.acquisitionData.TypicalAnalogGain + this.AcquisitionData.TypicalApdGain) / 5.0);
			double levelRatio = expectedInputLevel / reflectance.InjectionLevel;
			double typicalGain = Math.Pow(10.0, (this.acquisitionData.TypicalAnalogGain + this.acquisitionData.TypicalApdGain) / 5.0) * (double)this.acquisitionData.NumberOfAverages;
			GainModel gainModel = new GainModel();
			gainModel.Gain = levelRatio * typicalGain * (double)this.acquisitionData.NumberOfAddedSamplesDecimation;
			gainModel.ApplyGain(reflectance);
			reflectance.AppliedGain = gainModel.Gain;
			// Reflection curve levels are refreshed after the gain so that they match the scaled
			// trace.
			linkReflectance.UpdateReflectionCurveLevel();
			// With noTraceSimulation set, neither the samples nor RangeStart and RangeEnd in
			// AcquisitionData are updated.
			if (!this.noTraceSimulation)
			{
				this.StoreFinalData(reflectance);
			}
		}

		/// <summary>
		/// Works on a clone, so the stored full-resolution copy can serve repeated calls. The gain
		/// comes from acquisitionDataForGain, but StoreFinalData writes into this.acquisitionData.
		/// </summary>
		public void ReadjustProfileForNewPulse(AcquisitionData acquisitionDataForGain)
		{
			SimulationData simulationData = (SimulationData)this.linkFullResolutionReflectance.Clone();
			double pulseEquivalentWidth = PulsorResponse.GetPulseEquivalentWidth(acquisitionDataForGain);
			double rbsCorrection = pulseEquivalentWidth / simulationData.TimeResolution;
			// The RBS part is scaled by the ratio of the new correction to the one already
			// applied; for example, 20 samples against 10 doubles it.
			double rbsScale = rbsCorrection / simulationData.AppliedRbsPulseWidthEffectCorrection;
			for (int i = 0; i < simulationData.Trace.Length; i++)
			{
				simulationData.Trace[i] = simulationData.Trace[i] - simulationData.Rbs[i];
				simulationData.Rbs[i] = simulationData.Rbs[i] * rbsScale;
				simulationData.Trace[i] = simulationData.Trace[i] + simulationData.Rbs[i];
			}
			simulationData.InjectionLevel *= rbsScale;
			simulationData.AppliedRbsPulseWidthEffectCorrection = rbsCorrection;
			double expectedInputLevel = acquisitionDataForGain.ExpectedInjectionLinear / Math.Pow(10.0, (acquisitionDataForGain.TypicalAnalogGain + acquisitionDataForGain.TypicalApdGain) / 5.0);
			double levelRatio = expectedInputLevel / simulationData.InjectionLevel;
			double typicalGain = Math.Pow(10.0, (acquisitionDataForGain.TypicalAnalogGain + acquisitionDataForGain.TypicalApdGain) / 5.0) * (double)acquisitionDataForGain.NumberOfAverages;
			GainModel gainModel = new GainModel();
			gainModel.Gain = levelRatio * typicalGain * (double)acquisitionDataForGain.NumberOfAddedSamplesDecimation;
			gainModel.ApplyGain(simulationData);
			// Each block of NumberOfAddedSamplesDecimation × OverSamplingFactor samples becomes
			// its plain average. Unlike the instance ApplyAddedSamples, InjectionLevel and
			// TimeToOutputConnector are left unchanged.
			int blockSize = simulationData.NumberOfAddedSamplesDecimation * simulationData.OverSamplingFactor;
			simulationData.Trace = TraceGenerator.ApplyAddedSamples(simulationData.Trace, 1, blockSize);
			if (simulationData.NoiseOffset != null)
			{
				simulationData.NoiseOffset = TraceGenerator.ApplyAddedSamples(simulationData.NoiseOffset, 1, blockSize);
			}
			this.StoreFinalData(simulationData);
		}

		/// <summary>
		/// A loss is filled in only when the first event has status bit 8 set and its loss is still
		/// NaN, as expected injection minus curve level.
		/// </summary>
		public static void EvaluateFirstEventLoss(SinglePulseTrace singlePulseTrace)
		{
			if (singlePulseTrace.PhysicalEvents.Count > 0)
			{
				PhysicalEvent physicalEvent = singlePulseTrace.PhysicalEvents[0];
				if (physicalEvent != null && ((int)physicalEvent.Status & 8) != 0 && double.IsNaN(physicalEvent.Loss))
				{
					physicalEvent.Loss = singlePulseTrace.ExpectedInjection - physicalEvent.CurveLevel;
				}
			}
		}

		public virtual object Clone()
		{
			TraceGenerator traceGenerator = (TraceGenerator)base.MemberwiseClone();
			traceGenerator.CloneReferenceMembers();
			return traceGenerator;
		}

		/// <summary>
		/// When a link model exists, its clone supplies the fiber, module and acquisition objects,
		/// so the copies share consistent references. Otherwise each is cloned separately. The
		/// configuration, the full-resolution reflectance and the stopwatch stay shared with the
		/// original.
		/// </summary>
		protected virtual void CloneReferenceMembers()
		{
			if (this.linkDetection != null)
			{
				this.linkDetection = (LinkReflectance)this.linkDetection.Clone();
				this.fiberInfo = this.linkDetection.FiberInfo;
				this.moduleInfo = this.linkDetection.ModuleInfo;
				this.acquisitionData = this.linkDetection.AcquisitionData;
			}
			else
			{
				if (this.fiberInfo != null)
				{
					this.fiberInfo = (FiberInfo)this.fiberInfo.Clone();
				}
				if (this.moduleInfo != null)
				{
					this.moduleInfo = (ModuleInfo)this.moduleInfo.Clone();
				}
				if (this.acquisitionData != null)
				{
					this.acquisitionData = (AcquisitionData)this.acquisitionData.Clone();
				}
			}
		}

		/// <summary>
		/// Starts at 2 µs and is raised by StoreFinalData.
		/// </summary>
		private double internalSamplingAdditionnalTime = 2e-06;

		/// <summary>
		/// Passed to the link model only by GenerateProfile; Generate ignores it.
		/// </summary>
		public bool noBackScatteringSimulation;

		/// <summary>
		/// In GenerateProfile, this flag is passed to the link model and also skips StoreFinalData.
		/// </summary>
		public bool noTraceSimulation;

		public Stopwatch buildProfileStopWatch;
	}
}
