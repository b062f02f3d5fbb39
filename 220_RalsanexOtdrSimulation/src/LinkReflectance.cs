/*
 * Simulates an OTDR trace by recursive ray tracing over an ordered table of events.
 * BuildIdealLinkDetection builds the table from module-internal reflectances, optional internal
 * events and the fiber's events, and sizes the Trace and Rbs arrays from the acquisition settings.
 * It then sends one forward ray into PropagateRay. At each event a ray spawns a backscatter ray
 * and, where allowed, a reflected ray. Rays that come back to the detection event (apdIndex)
 * either add power to Trace/Rbs or are recorded in rawReflections. Speckle noise and trimming to
 * the measurement range follow, and GetSortedReflections later merges raw reflections that share a
 * sample index.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Xml.Serialization;
namespace Ralsanex.Otdr.Simulation
{
	public partial class LinkReflectance
	{
		/// <summary>
		/// When true, PropagateRay spawns no backscatter rays, so only discrete reflections reach
		/// the trace.
		/// </summary>
		public bool noBackScatteringSimulation;
		/// <summary>
		/// When true, BuildIdealLinkDetection leaves Trace and Rbs null and only rawReflections is
		/// filled.
		/// </summary>
		public bool noTraceSimulation;
		/// <summary>
		/// Counts PropagateRay calls that pass its early exits; reset by BuildIdealLinkDetection.
		/// </summary>
		public int callsCount;
		/// <summary>
		/// Lower bound and default for both detection thresholds; a ray weaker than its threshold
		/// is dropped.
		/// </summary>
		private const double minReflectanceDetectionThreshold = 1E-16;
		/// <summary>
		/// PropagateRay clamps any incoming ray power to this value before stepping.
		/// </summary>
		private const double maximumToleratedPower = 2.5;
		/// <summary>
		/// AddSpeckleNoise polls cancellation once per this many samples rather than on every
		/// sample.
		/// </summary>
		private const int CheckCancelIterationCount = 1000;
		/// <summary>
		/// Linear power below which a non-backscatter ray stops; derived from dynamicLimitdB in
		/// BuildIdealLinkDetection.
		/// </summary>
		private double reflectanceDetectionThreshold;
		/// <summary>
		/// Same as reflectanceDetectionThreshold but applied to backscatter rays and divided by the
		/// pulse-width ratio.
		/// </summary>
		private double rbsDetectionThreshold;
		private double dynamicLimitdB;
		/// <summary>
		/// Highest ray ReflectionCount reached during propagation.
		/// </summary>
		private int reflectionDepth;
		/// <summary>
		/// Highest recursion depth reached; PropagateRay refuses depths above 120.
		/// </summary>
		private int recursionDepth;
		private FiberInfo fiberInfo;
		private AcquisitionData acquisitionData;
		private SimulationData simulationData;
		private PhysicalEventCollection eventTable;
		private PhysicalEventCollection rawReflections;
		/// <summary>
		/// NaN means no RBS pulse-width correction: the ratio built from it then falls back to 1.
		/// </summary>
		private double equivalentPulseWidthForRbsCorrection;
		private int maximumOverSamplingRatio;
		private Random random = new Random();
		/// <summary>
		/// A ray may be reflected again only while its ReflectionCount is below 2 *
		/// maximumEchoOrder + 1, so the default 3 allows up to 7 reflections per ray.
		/// </summary>
		private int maximumEchoOrder = 3;
		private bool fastProfileMode;
		/// <summary>
		/// These stopwatches are static and only started and stopped here, never reset, so they
		/// accumulate over all instances and runs.
		/// </summary>
		public static Stopwatch propagateRayStopWatch = new Stopwatch();
		public static Stopwatch detectionStopWatch = new Stopwatch();
		public static Stopwatch allocationStopWatch = new Stopwatch();
		public static Stopwatch postProcessingStopWatch = new Stopwatch();
		public static Stopwatch addSpeckleNoiseStopWatch = new Stopwatch();
		/// <summary>
		/// Round-trip path length limit compared with Ray.Distance; reflected rays beyond it are
		/// dropped.
		/// </summary>
		private double maxSimulatedDistance;
		private ModuleInfo moduleInfo;
		private double rbsMaxSimulatedDistance;
		/// <summary>
		/// Multiplies a ray's accumulated path length to give a trace sample index; set from the
		/// first fiber section and TimeResolution.
		/// </summary>
		private double pointsToDistanceRatio;
		/// <summary>
		/// Event index at which backward-travelling rays are detected and written to the trace.
		/// </summary>
		private int apdIndex;
		/// <summary>
		/// Forward rays with no reflection yet get a backscatter coefficient of 1E-15 at or before
		/// this index instead of the fiber RBS.
		/// </summary>
		private int couplerIndex = 2;
		private ObscureConfiguration config;
		public ObscureConfiguration Configuration
		{
			get
			{
				return this.config;
			}
			set
			{
				this.config = value;
			}
		}
		protected internal double MinReflectanceDetectionThreshold
		{
			get
			{
				return minReflectanceDetectionThreshold;
			}
		}
		protected internal double MaximumToleratedPower
		{
			get
			{
				return maximumToleratedPower;
			}
		}
		protected internal PhysicalEventCollection RawReflections
		{
			get
			{
				return this.rawReflections;
			}
			set
			{
				this.rawReflections = value;
			}
		}
		public double MaxSimulatedDistance
		{
			get
			{
				return this.maxSimulatedDistance;
			}
			set
			{
				this.maxSimulatedDistance = value;
			}
		}
		public double RbsMaxSimulatedDistance
		{
			get
			{
				return this.rbsMaxSimulatedDistance;
			}
			set
			{
				this.rbsMaxSimulatedDistance = value;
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
		/// <summary>
		/// With the default threshold of 1E-16 this returns -160 dB.
		/// </summary>
		public double ReflectanceDetectionThresholddB
		{
			get
			{
				return 10.0 * Math.Log10(this.reflectanceDetectionThreshold);
			}
		}
		public double ReflectanceDetectionThreshold
		{
			get
			{
				return this.reflectanceDetectionThreshold;
			}
			set
			{
				this.reflectanceDetectionThreshold = value;
			}
		}
		public double RbsDetectionThresholddB
		{
			get
			{
				return 10.0 * Math.Log10(this.rbsDetectionThreshold);
			}
		}
		public double RbsDetectionThreshold
		{
			get
			{
				return this.rbsDetectionThreshold;
			}
			set
			{
				this.rbsDetectionThreshold = value;
			}
		}
		/// <summary>
		/// Returns the same object as SimulationData.
		/// </summary>
		public SimulationData Reflectance
		{
			get
			{
				return this.simulationData;
			}
		}
		public SimulationData SimulationData
		{
			get
			{
				return this.simulationData;
			}
		}
		public int MaximumEchoOrder
		{
			get
			{
				return this.maximumEchoOrder;
			}
			set
			{
				this.maximumEchoOrder = value;
			}
		}
		public int MaximumOverSamplingRatio
		{
			get
			{
				return this.maximumOverSamplingRatio;
			}
			set
			{
				this.maximumOverSamplingRatio = value;
			}
		}
		public double EquivalentPulseWidthForRbsCorrection
		{
			get
			{
				return this.equivalentPulseWidthForRbsCorrection;
			}
			set
			{
				this.equivalentPulseWidthForRbsCorrection = value;
			}
		}
		public bool FastProfileMode
		{
			get
			{
				return this.fastProfileMode;
			}
			set
			{
				this.fastProfileMode = value;
			}
		}
		public int ReflectionDepth
		{
			get
			{
				return this.reflectionDepth;
			}
		}
		/// <summary>
		/// Write-only counterpart of ReflectionDepth.
		/// </summary>
		protected internal int ReflectionDepthSet
		{
			set
			{
				this.reflectionDepth = value;
			}
		}
		public int RecursionDepth
		{
			get
			{
				return this.recursionDepth;
			}
		}
		protected internal int RecursionDepthSet
		{
			set
			{
				this.recursionDepth = value;
			}
		}
		public double DynamicLimitdB
		{
			get
			{
				return this.dynamicLimitdB;
			}
			set
			{
				this.dynamicLimitdB = value;
			}
		}
		/// <summary>
		/// NaN dynamicLimitdB selects the minimum detection threshold, and maxSimulatedDistance is
		/// recomputed by BuildIdealLinkDetection. rawReflections is the same collection as
		/// simulationData.RawReflections, so recorded reflections end up in simulationData.
		/// </summary>
		public LinkReflectance()
		{
			this.reflectanceDetectionThreshold = minReflectanceDetectionThreshold;
			this.simulationData = new SimulationData();
			this.rawReflections = this.simulationData.RawReflections;
			this.equivalentPulseWidthForRbsCorrection = double.NaN;
			this.maximumOverSamplingRatio = 10;
			this.dynamicLimitdB = double.NaN;
			this.maxSimulatedDistance = double.NaN;
		}
		public LinkReflectance(FiberInfo fiberInfo, AcquisitionData acquisitionData) : this()
		{
			this.fiberInfo = fiberInfo;
			this.acquisitionData = acquisitionData;
		}
		/// <summary>
		/// Converts one oversampled time step into distance using the fiber section that covers the
		/// given position.
		/// </summary>
		public double GetDistanceResolution(double position)
		{
			int overSamplingFactor = this.ComputeOversamplingFactor(this.acquisitionData);
			double timeResolution = TraceGenerator.GetTimeResolution(this.acquisitionData, overSamplingFactor);
			PhysicalFiberCharacteristics physicalFiberCharacteristics = this.GetPhysicalFiberCharacteristics(position);
			return physicalFiberCharacteristics.ConvertTimeOfFlightToDistance(timeResolution);
		}
		/// <summary>
		/// Builds the event table, sizes the sample arrays and thresholds, and then runs the full
		/// propagation. FiberInfo and AcquisitionData must be set beforehand. ModuleInfo must also
		/// be set, because its OffsetAcquisitionDuration is read at the end without a null check.
		/// Fiber events whose Loss or Reflectance is NaN are rewritten in place on the caller's
		/// FiberInfo objects.
		/// </summary>
		public virtual void BuildIdealLinkDetection()
		{
			this.eventTable = new PhysicalEventCollection();
			PhysicalEvent item = new PhysicalEvent();
			// The launch event sits at a negative position equal to the distance of
			// TimeToOutputConnector in the first section, with no loss.
			item.Position = -this.fiberInfo.PhysicalFiberCharacteristics[0].ConvertTimeOfFlightToDistance(this.acquisitionData.TimeToOutputConnector);
			item.Reflectance = -100.0;
			item.Loss = 0.0;
			item.ReflectanceType = ReflectanceType.Reflective;
			this.eventTable.Add(item);
			this.apdIndex = 0;
			double farthestEventPosition = 0.0;
			double outputConnectorOffsetDistance = PhysicalFiberCharacteristics.InvariantFiber.ConvertTimeOfFlightToDistance(this.acquisitionData.TimeToOutputConnectorOffset);
			// Each cloned internal reflectance is forced to a negative position and inserted
			// before the first event with a strictly greater position. This keeps the table sorted
			// and puts equal positions in arrival order.
			if (this.moduleInfo != null && this.moduleInfo.InternalReflectances != null && this.moduleInfo.InternalReflectances.Count > 0)
			{
				PhysicalEvent launchEvent = this.eventTable[0];
				foreach (PhysicalEvent internalReflectance in this.moduleInfo.InternalReflectances)
				{
					item = (PhysicalEvent)internalReflectance.Clone();
					item.Position = -Math.Abs(item.Position);
					if (double.IsNaN(item.Loss))
					{
						item.Loss = 0.0;
					}
					int i;
					for (i = 0; i < this.eventTable.Count; i++)
					{
						if (LinkReflectance.PhysiscalEventPositionComparer(this.eventTable[i], item) > 0)
						{
							break;
						}
					}
					this.eventTable.Insert(i, item);
				}
				// The launch event may have moved during insertion, so detection is tied to its
				// new index. Every internal event then counts as part of the coupler region.
				this.apdIndex = this.eventTable.IndexOf(launchEvent);
				this.couplerIndex = this.eventTable.Count - 1;
			}
			else
			{
				// Without internal reflectances, two events are added: the module reflection at
				// the laser-to-connector distance, and a -65 dB event 1 m further on. The launch
				// event stays at index 0.
				item = new PhysicalEvent();
				item.Position = -this.fiberInfo.PhysicalFiberCharacteristics[0].ConvertTimeOfFlightToDistance(this.acquisitionData.TimeFromLaserToOutputConnector);
				item.Reflectance = this.acquisitionData.InternalModuleReflection;
				item.Loss = 0.0;
				item.ReflectanceType = ReflectanceType.Reflective;
				this.eventTable.Add(item);
				item = new PhysicalEvent();
				item.Position = -this.fiberInfo.PhysicalFiberCharacteristics[0].ConvertTimeOfFlightToDistance(this.acquisitionData.TimeFromLaserToOutputConnector) + 1.0;
				item.Reflectance = -65.0;
				item.Loss = 0.0;
				this.eventTable.Add(item);
				this.couplerIndex = 2;
			}
			// Makes sure the launch event does not lie beyond the next event.
			if (this.eventTable[0].Position > this.eventTable[1].Position)
			{
				this.eventTable[0].Position = this.eventTable[1].Position;
			}
			if (this.moduleInfo != null && this.moduleInfo.InternalReferenceReflectance != null)
			{
				// The reference reflectance object itself is appended, not a clone and not sorted
				// in.
				this.eventTable.Add(this.moduleInfo.InternalReferenceReflectance);
			}
			if (this.moduleInfo != null && this.moduleInfo.InternalPhysicalEvents != null)
			{
				foreach (PhysicalEvent internalEvent in this.moduleInfo.InternalPhysicalEvents)
				{
					item = (PhysicalEvent)internalEvent.Clone();
					item.Position = -Math.Abs(item.Position);
					if (double.IsNaN(item.Loss))
					{
						item.Loss = 0.0;
					}
					int j;
					for (j = 0; j < this.eventTable.Count; j++)
					{
						if (LinkReflectance.PhysiscalEventPositionComparer(this.eventTable[j], item) > 0)
						{
							break;
						}
					}
					this.eventTable.Insert(j, item);
				}
			}
			// With no fiber events, a single event at position 0 (-44 dB reflectance, 150 dB loss)
			// is used so the table still has a far end.
			if (this.fiberInfo.PhysicalEvents.Count == 0)
			{
				item = new PhysicalEvent();
				item.Position = 0.0;
				item.Reflectance = -44.0;
				item.Loss = 150.0;
				this.eventTable.Add(item);
			}
			else
			{
				// Fiber events are appended in their given order, not sorted; PropagateRay's
				// segment lengths rely on that order.
				foreach (PhysicalEvent fiberEvent in this.fiberInfo.PhysicalEvents)
				{
					farthestEventPosition = Math.Max(farthestEventPosition, fiberEvent.Position);
					if (double.IsNaN(fiberEvent.Loss))
					{
						fiberEvent.Loss = 0.0;
					}
					if (double.IsNaN(fiberEvent.Reflectance))
					{
						fiberEvent.Reflectance = -150.0;
					}
					this.eventTable.Add(fiberEvent);
				}
			}
			double userAcquisitionStopTime = this.acquisitionData.RangeEnd;
			if (this.config == null)
			{
				this.config = new ObscureConfiguration();
			}
			// When averaging with repetition-rate effects allowed, the simulated time is extended
			// to the end-of-signal estimate. It is never shorter than RangeEnd or the repetition
			// period.
			if (!this.FastProfileMode && this.acquisitionData.NumberOfAverages > 1 && !this.config.ForbidRepetitionRateEffectSimulation)
			{
				userAcquisitionStopTime = this.ComputeEndOfSignalTime();
				userAcquisitionStopTime = Math.Max(userAcquisitionStopTime, Math.Max(this.acquisitionData.RangeEnd, this.acquisitionData.RepetitionPeriod));
			}
			this.simulationData.OverSamplingFactor = this.ComputeOversamplingFactor(this.acquisitionData);
			this.simulationData.NumberOfAddedSamplesDecimation = this.acquisitionData.NumberOfAddedSamplesDecimation;
			this.simulationData.TimeResolution = TraceGenerator.GetTimeResolution(this.acquisitionData, this.simulationData.OverSamplingFactor);
			// Adds the connector delay and a tail of three nominal pulse widths, or at least one
			// sample.
			double maximumAcquisitionStopTime = userAcquisitionStopTime + this.acquisitionData.TimeToOutputConnector + Math.Max(this.acquisitionData.NominalPulseWidth * 3.0, this.simulationData.TimeResolution);
			// Long, dense traces (over 1 ms and more than 2,000,000 samples) get a quarter of the
			// oversampling, using integer division with a floor of 1, e.g. 10 becomes 2 and 3
			// becomes 1.
			if (maximumAcquisitionStopTime > 0.001 && maximumAcquisitionStopTime / this.simulationData.TimeResolution > 2000000.0)
			{
				this.simulationData.OverSamplingFactor = Math.Max(1, this.simulationData.OverSamplingFactor / 4);
				this.simulationData.TimeResolution = TraceGenerator.GetTimeResolution(this.acquisitionData, this.simulationData.OverSamplingFactor);
			}
			if (this.FastProfileMode)
			{
				// Fast profile mode samples at the decimated rate instead of decimating
				// afterwards.
				this.simulationData.TimeResolution *= (double)this.acquisitionData.NumberOfAddedSamplesDecimation;
			}
			this.pointsToDistanceRatio = this.fiberInfo.PhysicalFiberCharacteristics[0].ConvertDistanceToTimeOfFlight(1.0) / 2.0 / this.simulationData.TimeResolution;
			int sampleCount = (int)Math.Ceiling(maximumAcquisitionStopTime / this.simulationData.TimeResolution);
			// With noTraceSimulation, sampleCount is 0, so ApplyMeasurementRange later yields empty
			// results and only the reflection list is built.
			if (this.noTraceSimulation)
			{
				this.simulationData.Trace = null;
				this.simulationData.Rbs = null;
				sampleCount = 0;
			}
			else
			{
				LinkReflectance.allocationStopWatch.Start();
				this.simulationData.Trace = new double[sampleCount];
				this.simulationData.Rbs = new double[sampleCount];
				LinkReflectance.allocationStopWatch.Stop();
			}
			// Doubled because ray distances add up the outward and return paths.
			this.maxSimulatedDistance = this.fiberInfo.PhysicalFiberCharacteristics[0].ConvertTimeOfFlightToDistance(maximumAcquisitionStopTime) * 2.0;
			double pulseWidthRatio = this.equivalentPulseWidthForRbsCorrection / this.simulationData.TimeResolution;
			if (double.IsNaN(pulseWidthRatio))
			{
				pulseWidthRatio = 1.0;
			}
			// The RBS pulse-width correction is applied to powers only in fast profile mode;
			// otherwise it stays 1.
			this.simulationData.AppliedRbsPulseWidthEffectCorrection = 1.0;
			if (this.FastProfileMode)
			{
				this.simulationData.AppliedRbsPulseWidthEffectCorrection = pulseWidthRatio;
			}
			// Linear attenuation of the first section over the distance up to the output
			// connector.
			double launchSectionAttenuation = Math.Pow(10.0, this.fiberInfo.PhysicalFiberCharacteristics[0].TypicalFiberAttenuation * this.fiberInfo.PhysicalFiberCharacteristics[0].ConvertTimeOfFlightToDistance(this.acquisitionData.TimeToOutputConnector) / 10.0);
			// Per-sample backscatter level of the section covering position -1, referred to the
			// output connector.
			this.Reflectance.InjectionLevel = Math.Pow(10.0, this.GetPhysicalFiberCharacteristics(-1.0).Rbs / 10.0) / 1E-09 * this.simulationData.TimeResolution / launchSectionAttenuation * this.Reflectance.AppliedRbsPulseWidthEffectCorrection;
			if (double.IsNaN(this.dynamicLimitdB))
			{
				this.reflectanceDetectionThreshold = minReflectanceDetectionThreshold;
			}
			else
			{
				// The threshold is the per-sample RBS level lowered by (dynamicLimitdB + 11.5) / 5
				// decades, e.g. a 28.5 dB limit divides it by 1E8, floored at 1E-16.
				double dynamicLimitMargindB = 10.0;
				double dynamicLimitOffsetdB = 1.5;
				double dynamicRangeLinear = Math.Pow(10.0, (this.dynamicLimitdB + dynamicLimitMargindB + dynamicLimitOffsetdB) / 5.0);
				this.reflectanceDetectionThreshold = Math.Max(minReflectanceDetectionThreshold, Math.Pow(10.0, this.GetPhysicalFiberCharacteristics(-1.0).Rbs / 10.0) / 1E-09 * this.simulationData.TimeResolution / dynamicRangeLinear);
			}
			// With no pulse-width correction the ratio is 1, so both thresholds are equal.
			this.rbsDetectionThreshold = Math.Max(1E-16, this.reflectanceDetectionThreshold / pulseWidthRatio);
			this.reflectionDepth = 0;
			this.callsCount = 0;
			// The launch ray starts at EventIndex 0 with unit power. Its Reflectance is a running
			// product of the linear reflectances it meets.
			LinkReflectance.Ray ray = new LinkReflectance.Ray();
			ray.Direction = 1;
			ray.Power = 1.0;
			ray.Reflectance = 1.0;
			LinkReflectance.propagateRayStopWatch.Start();
			this.PropagateRay(ray, 1, 0);
			LinkReflectance.propagateRayStopWatch.Stop();
			LinkReflectance.addSpeckleNoiseStopWatch.Start();
			// Noise is seeded from the configuration so a given seed can be replayed.
			this.AddSpeckleNoise(this.config.RandomGeneratorSeed);
			LinkReflectance.addSpeckleNoiseStopWatch.Stop();
			LinkReflectance.postProcessingStopWatch.Start();
			// Cuts the trace back to sampleCount samples, dropping any growth PropagateRay made for late
			// echoes.
			this.ApplyMeasurementRange(sampleCount);
			LinkReflectance.postProcessingStopWatch.Stop();
			// Number of offset samples, rounded to the nearest sample; the array is left
			// zero-filled.
			int offsetSampleCount = (int)(this.moduleInfo.OffsetAcquisitionDuration / this.simulationData.TimeResolution + 0.5);
			this.simulationData.NoiseOffset = new double[offsetSampleCount];
		}
		/// <summary>
		/// Estimates the farthest position where a reflection or a first-order echo still stands
		/// out from noise, and returns it as a time of flight in the first section. Levels use
		/// 5·log10, so they are half of the usual 10·log10 values. For each event at or beyond
		/// position 0 in table order, fiber attenuation over the gap is added to cumulatedLoss
		/// before the reflection is evaluated, and the event's own loss is added after. The
		/// reflection itself is only considered inside the inner loop, so it counts only when some
		/// earlier event has a non-NaN reflectance.
		/// </summary>
		private double ComputeEndOfSignalTime()
		{
			double noiseRisedB = 0.05;
			// For a 0.05 dB noise rise this is 5·log10(10^0.01 − 1) ≈ -8.16.
			double noiseRiseSignalLevel = 5.0 * Math.Log10(Math.Pow(10.0, noiseRisedB / 5.0) - 1.0);
			// RMS noise grows with the square root of averages × decimation while the injected
			// signal grows linearly, so more averaging lowers noiseToSignalLevel.
			double val = this.moduleInfo.TzInputRmsNoise * Math.Pow(10.0, this.acquisitionData.TypicalAnalogGain / 5.0) * Math.Sqrt((double)this.acquisitionData.NumberOfAverages * (double)this.acquisitionData.NumberOfAddedSamplesDecimation);
			double injectedSignal = this.acquisitionData.ExpectedInjectionLinear * (double)this.acquisitionData.NumberOfAverages * (double)this.acquisitionData.NumberOfAddedSamplesDecimation;
			double noiseToSignalLevel = 5.0 * Math.Log10(val / injectedSignal) - 1.5;
			double typicalFiberAttenuation = this.fiberInfo.PhysicalFiberCharacteristics[0].TypicalFiberAttenuation;
			double rbsLevel = this.fiberInfo.PhysicalFiberCharacteristics[0].Rbs + 10.0 * Math.Log10(this.acquisitionData.NominalPulseWidth / 1E-09);
			double position = this.fiberInfo.PhysicalFiberCharacteristics[0].ConvertTimeOfFlightToDistance(this.acquisitionData.TimeToOutputConnector);
			double cumulatedLoss = 0.0;
			double previousPosition = 0.0;
			double farthestPosition = 0.0;
			for (int i = 0; i < this.eventTable.Count; i++)
			{
				PhysicalEvent physicalEvent = this.eventTable[i];
				if (!(physicalEvent.Position < 0.0))
				{
					cumulatedLoss += (physicalEvent.Position - previousPosition) * typicalFiberAttenuation;
					double reflectance = physicalEvent.Reflectance;
					if (!double.IsNaN(reflectance))
					{
						double reflectionLevel = -cumulatedLoss + (reflectance - rbsLevel) / 2.0;
						double detectionLevel = -cumulatedLoss + noiseRiseSignalLevel;
						detectionLevel = Math.Min(detectionLevel, noiseToSignalLevel);
						for (int j = 0; j < i; j++)
						{
							PhysicalEvent earlierEvent = this.eventTable[j];
							if (!double.IsNaN(earlierEvent.Reflectance))
							{
								double echoLevel = reflectionLevel + (reflectance + earlierEvent.Reflectance) / 2.0 - cumulatedLoss;
								// An echo between an earlier event at p_j and this event at p_i
								// appears at 2·p_i − p_j, e.g. events at 1000 m and 3000 m give an
								// echo at 5000 m.
								double echoPosition = 2.0 * physicalEvent.Position - earlierEvent.Position;
								double num13 = -cumulatedLoss - echoLevel;
								if (reflectionLevel > detectionLevel && physicalEvent.Position > farthestPosition)
								{
									farthestPosition = physicalEvent.Position;
								}
								if (echoLevel > detectionLevel && echoPosition > farthestPosition)
								{
									farthestPosition = echoPosition;
								}
							}
						}
					}
					previousPosition = physicalEvent.Position;
					if (!double.IsNaN(physicalEvent.Loss))
					{
						cumulatedLoss += physicalEvent.Loss;
					}
				}
			}
			return this.fiberInfo.PhysicalFiberCharacteristics[0].ConvertDistanceToTimeOfFlight(farthestPosition);
		}
		/// <summary>
		/// Picks an even factor from the phase step and pulse width, capped by
		/// maximumOverSamplingRatio. samplingStep is never below half the phase step, so with
		/// positive inputs the ratio is at most 2 and the result is 2 or 4 before the cap. Example:
		/// an 8 ns clock with 4 phases gives a 2 ns phase step; a 50 ns pulse gives 0.5 ns, so
		/// samplingStep is 1 ns and the factor is 2·ceil(2/1) = 4.
		/// </summary>
		protected internal int ComputeOversamplingFactor(AcquisitionData acquisitionData)
		{
			double halfPhaseStep = acquisitionData.BaseClockPeriod / (double)acquisitionData.NumberOfPhases / 2.0;
			double hundredthPulseWidth = acquisitionData.CalibratedPulseWidth / 100.0;
			double samplingStep = Math.Max(hundredthPulseWidth, halfPhaseStep);
			int overSamplingFactor = Math.Max(1, 2 * (int)Math.Ceiling(acquisitionData.BaseClockPeriod / (double)acquisitionData.NumberOfPhases / samplingStep));
			overSamplingFactor = Math.Min(this.maximumOverSamplingRatio, overSamplingFactor);
			return overSamplingFactor;
		}
		/// <summary>
		/// For each raw reflection whose cursor lies strictly inside Rbs, sets CurveLevel from the
		/// sample just before it. Non echo-of-echo events also get Loss from the ratio of the
		/// samples on either side, e.g. a 2:1 ratio gives 5·log10(2) ≈ 1.5 dB. Does nothing when
		/// Rbs is null.
		/// </summary>
		protected internal void UpdateReflectionCurveLevel()
		{
			if (this.simulationData.Rbs == null)
			{
				return;
			}
			foreach (PhysicalEvent current in this.rawReflections)
			{
				if (current.CursorAIndex > 0 && current.CursorAIndex < this.simulationData.Rbs.Length - 1)
				{
					current.CurveLevel = 5.0 * Math.Log10(this.simulationData.Rbs[current.CursorAIndex - 1] * this.acquisitionData.NormalizationFactor);
					if ((current.Status & EventStatus.EchoOfEcho) == EventStatus.None)
					{
						current.Loss = 5.0 * Math.Log10(this.simulationData.Rbs[current.CursorAIndex - 1] / this.simulationData.Rbs[current.CursorAIndex + 1]);
					}
				}
			}
		}
		/// <summary>
		/// Scans from the last section downward to the first whose StartPosition is below position.
		/// A position exactly at a start therefore belongs to the previous section, and anything
		/// before every start falls back to section 0.
		/// </summary>
		protected internal PhysicalFiberCharacteristics GetPhysicalFiberCharacteristics(double position)
		{
			int sectionIndex = this.fiberInfo.PhysicalFiberCharacteristics.Count - 1;
			while (sectionIndex > 0 && this.fiberInfo.PhysicalFiberCharacteristics[sectionIndex].StartPosition >= position)
			{
				sectionIndex--;
			}
			return this.fiberInfo.PhysicalFiberCharacteristics[sectionIndex];
		}
		private PhysicalFiberCharacteristics GetPhysicalFiberCharacteristics(int eventIndex)
		{
			return this.GetPhysicalFiberCharacteristics(this.eventTable[eventIndex].Position);
		}
		/// <summary>
		/// Truncates or zero-pads Trace and Rbs to dataLength. PropagateRay only ever grows them
		/// from sampleCount, so the source always holds at least dataLength values.
		/// </summary>
		protected internal void ApplyMeasurementRange(int dataLength)
		{
			if (this.simulationData.Trace != null)
			{
				double[] trace = new double[dataLength];
				Array.Copy(this.simulationData.Trace, trace, dataLength);
				this.simulationData.Trace = trace;
			}
			if (this.simulationData.Rbs != null)
			{
				double[] rbs = new double[dataLength];
				Array.Copy(this.simulationData.Rbs, rbs, dataLength);
				this.simulationData.Rbs = rbs;
			}
		}
		/// <summary>
		/// Walks the ray event by event in rayDirection (+1 forward, -1 back) until it reaches the
		/// first or last event, mutating the ray as it goes. At each event it recurses with a clone
		/// for backscatter and a clone for reflection, both sent the opposite way, then applies
		/// fiber attenuation and event loss. Recursion stops on power below the matching threshold,
		/// reflected-ray distance beyond maxSimulatedDistance, or depth above 120.
		/// </summary>
		protected internal virtual void PropagateRay(LinkReflectance.Ray ray, int rayDirection, int depth)
		{
			OtdrCancellationToken.CancellationToken.ThrowIfCancellationRequested();
			double detectionThreshold = this.reflectanceDetectionThreshold;
			// detectionThreshold is computed but not used by the checks below.
			if (!double.IsNaN(this.equivalentPulseWidthForRbsCorrection) && ray.IsBackscatter)
			{
				detectionThreshold /= this.Reflectance.AppliedRbsPulseWidthEffectCorrection;
			}
			if ((ray.IsBackscatter && ray.Power < this.rbsDetectionThreshold) || (!ray.IsBackscatter && ray.Power < this.reflectanceDetectionThreshold))
			{
				return;
			}
			if (!ray.IsBackscatter && ray.Distance > this.maxSimulatedDistance)
			{
				return;
			}
			if (depth > 120)
			{
				return;
			}
			if (ray.Power > maximumToleratedPower)
			{
				ray.Power = maximumToleratedPower;
			}
			this.reflectionDepth = Math.Max(this.reflectionDepth, ray.ReflectionCount);
			this.recursionDepth = Math.Max(this.recursionDepth, depth);
			this.callsCount++;
			// The loop exits once EventIndex reaches 0 or the last index, so a ray always takes at
			// least one step.
			do
			{
				ray.EventIndex += rayDirection;
				PhysicalEvent physicalEvent = this.eventTable[ray.EventIndex];
				// Segment length is the gap to the event just left; this assumes the table is
				// ordered by position.
				double segmentLength = Math.Abs(physicalEvent.Position - this.eventTable[ray.EventIndex - rayDirection].Position);
				ray.Distance += segmentLength;
				ray.Direction = rayDirection;
				// The backscatter ray uses the power before this segment's attenuation. Its
				// Distance is set back to the segment start, and its section spans twice the
				// segment length ending at the current distance. Both ends then shift with it as
				// it travels back, so at detection they bracket the samples it fills.
				if (!ray.IsBackscatter && !this.noBackScatteringSimulation)
				{
					PhysicalFiberCharacteristics physicalFiberCharacteristics = this.GetPhysicalFiberCharacteristics(physicalEvent.Position);
					double backscatterCoefficient = physicalFiberCharacteristics.RbsLinear / 1E-09 * this.simulationData.TimeResolution;
					LinkReflectance.Ray backscatterRay = (LinkReflectance.Ray)ray.Clone();
					if (ray.EventIndex <= this.couplerIndex && ray.Direction > 0 && ray.ReflectionCount == 0)
					{
						backscatterCoefficient = 1E-15;
					}
					backscatterRay.Power = ray.Power * backscatterCoefficient;
					backscatterRay.Reflectance = double.NaN;
					backscatterRay.Distance = ray.Distance - segmentLength;
					backscatterRay.SectionStart = ray.Distance - 2.0 * segmentLength;
					backscatterRay.SectionEnd = ray.Distance;
					backscatterRay.IsBackscatter = true;
					this.PropagateRay(backscatterRay, -ray.Direction, depth + 1);
				}
				double segmentAttenuation = Math.Pow(10.0, this.GetPhysicalFiberCharacteristics(physicalEvent.Position).TypicalFiberAttenuation * segmentLength / 10.0);
				ray.Power /= segmentAttenuation;
				ray.SectionStart += segmentLength;
				ray.SectionEnd += segmentLength;
				double lossLinear = physicalEvent.LossLinear;
				// Forward rays are not reflected at Reflective-type events and backward rays are
				// not reflected at Transmissive-type events; other combinations reflect while the
				// count limit allows.
				if (ray.ReflectionCount < 2 * this.maximumEchoOrder + 1 && ((ray.Direction <= 0 || physicalEvent.ReflectanceType != ReflectanceType.Reflective) && (ray.Direction >= 0 || physicalEvent.ReflectanceType != ReflectanceType.Transmissive)))
				{
					double reflectionLinear = physicalEvent.ReflectanceLinear;
					LinkReflectance.Ray reflectedRay = (LinkReflectance.Ray)ray.Clone();
					// A backward ray crossing a lossy event sees reflectance scaled by that loss,
					// capped at 0.04.
					if (ray.Direction < 0 && lossLinear > 1.0)
					{
						reflectionLinear = Math.Min(0.04, reflectionLinear * lossLinear);
					}
					// The record goes into the clone's own list, so sibling rays do not share
					// reflections.
					LinkReflectance.Reflection item = default(LinkReflectance.Reflection);
					item.incidentPower = reflectedRay.Power;
					item.apparentReflectance = reflectionLinear;
					item.eventIndex = reflectedRay.EventIndex;
					item.position = physicalEvent.Position;
					reflectedRay.Reflections.Add(item);
					reflectedRay.ReflectionCount++;
					reflectedRay.Power *= reflectionLinear;
					reflectedRay.Reflectance *= reflectionLinear;
					this.PropagateRay(reflectedRay, -ray.Direction, depth + 1);
				}
				// Event loss is applied after the reflection is spawned, so the reflected ray
				// carries the full incident power.
				ray.Power /= lossLinear;
				if (ray.EventIndex == this.apdIndex && ray.Direction < 0)
				{
					LinkReflectance.detectionStopWatch.Start();
					double farthestDistance = Math.Max(ray.Distance, ray.SectionEnd);
					this.rbsMaxSimulatedDistance = Math.Max(farthestDistance, this.rbsMaxSimulatedDistance);
					// Grows Trace and Rbs when a returning ray lands beyond their end;
					// ApplyMeasurementRange trims them back afterwards.
					int lastSampleIndex = (int)Math.Ceiling(farthestDistance * this.pointsToDistanceRatio);
					if (!this.noTraceSimulation && lastSampleIndex > this.simulationData.Trace.Length - 1)
					{
						double[] trace = this.simulationData.Trace;
						this.simulationData.Trace = new double[lastSampleIndex + 1];
						trace.CopyTo(this.simulationData.Trace, 0);
						trace = this.simulationData.Rbs;
						this.simulationData.Rbs = new double[lastSampleIndex + 1];
						trace.CopyTo(this.simulationData.Rbs, 0);
					}
					if (ray.IsBackscatter)
					{
						// Backscatter is spread over samples round(start) up to round(end) − 1,
						// losing one sample's attenuation per step. The first sample is raised by
						// half the span's attenuation, so the power passes ray.Power near
						// mid-span: with 0.01 dB per sample over 100 samples, the first is +0.5 dB
						// and the last about -0.5 dB.
						double sectionStartSample = ray.SectionStart * this.pointsToDistanceRatio;
						double sectionEndSample = ray.SectionEnd * this.pointsToDistanceRatio;
						if (!this.noTraceSimulation)
						{
							double typicalFiberAttenuation = this.GetPhysicalFiberCharacteristics(physicalEvent.Position).TypicalFiberAttenuation;
							double attenuationPerSample = typicalFiberAttenuation / this.pointsToDistanceRatio;
							double attenuationPerSampleLinear = Math.Pow(10.0, attenuationPerSample / 10.0);
							double backscatterPower = ray.Power * this.simulationData.AppliedRbsPulseWidthEffectCorrection * Math.Pow(10.0, attenuationPerSample * (sectionEndSample - Math.Round(sectionStartSample)) / 20.0);
							for (int i = (int)Math.Round(sectionStartSample); i < (int)Math.Round(sectionEndSample); i++)
							{
								this.simulationData.Trace[i] += backscatterPower;
								this.simulationData.Rbs[i] += backscatterPower;
								backscatterPower /= attenuationPerSampleLinear;
							}
						}
					}
					else
					{
						// A reflection lands in one sample and is logged as a raw event at half
						// the round-trip path minus the connector distance. Reflectance is the
						// linear product along the path, and more than one reflection marks it
						// EchoOfEcho. Tag keeps the ray's reflection list. The event is recorded
						// even when no trace is simulated.
						int sampleIndex = (int)Math.Round(ray.Distance * this.pointsToDistanceRatio);
						if (!this.noTraceSimulation)
						{
							this.simulationData.Trace[sampleIndex] += ray.Power;
						}
						double eventPosition = ray.Distance / 2.0 - this.fiberInfo.PhysicalFiberCharacteristics[0].ConvertTimeOfFlightToDistance(this.acquisitionData.TimeToOutputConnector);
						PhysicalEvent reflectionEvent = new PhysicalEvent();
						reflectionEvent.Position = eventPosition;
						reflectionEvent.CursorAIndex = sampleIndex;
						reflectionEvent.CursorBIndex = sampleIndex;
						reflectionEvent.CursorA = eventPosition;
						reflectionEvent.CursorB = eventPosition;
						reflectionEvent.Reflectance = ray.Reflectance;
						reflectionEvent.PeakLevel = ray.Power;
						if (ray.ReflectionCount > 1)
						{
							reflectionEvent.Status |= EventStatus.EchoOfEcho;
						}
						reflectionEvent.Tag = ray.Reflections;
						this.rawReflections.Add(reflectionEvent);
					}
					LinkReflectance.detectionStopWatch.Stop();
				}
			}
			while (ray.EventIndex > 0 && ray.EventIndex < this.eventTable.Count - 1);
		}
		private static int PhysiscalEventPositionComparer(PhysicalEvent ev1, PhysicalEvent ev2)
		{
			return ev1.Position.CompareTo(ev2.Position);
		}
		public PhysicalEventCollection GetSortedReflections()
		{
			return LinkReflectance.GetSortedReflections(this.rawReflections);
		}
		/// <summary>
		/// Returns null for null input. Otherwise sorts a copy by position and merges runs of
		/// adjacent entries with the same CursorAIndex and the same EchoOfEcho flag into the first
		/// entry of the run, which keeps every member, itself included, as SubEvents. Merged
		/// reflectance and peak level are linear sums, and position is the reflectance-weighted
		/// mean. Reflectance is converted to dB last, e.g. 1E-4 at 1000 m plus 3E-4 at 1002 m gives
		/// 1001.5 m and about -34 dB.
		/// </summary>
		public static PhysicalEventCollection GetSortedReflections(PhysicalEventCollection rawReflections)
		{
			if (rawReflections == null)
			{
				return null;
			}
			List<PhysicalEvent> list = new List<PhysicalEvent>(rawReflections);
			list.Sort(new Comparison<PhysicalEvent>(LinkReflectance.PhysiscalEventPositionComparer));
			PhysicalEventCollection physicalEventCollection = new PhysicalEventCollection();
			for (int i = 1; i <= list.Count; i++)
			{
				int index = i - 1;
				PhysicalEvent physicalEvent = list[index];
				physicalEventCollection.Add(physicalEvent);
				EventStatus eventStatus = physicalEvent.Status & EventStatus.EchoOfEcho;
				// i advances past each merged entry so the outer loop resumes at the first entry
				// not absorbed.
				while (i < list.Count && physicalEvent.CursorAIndex == list[i].CursorAIndex && (list[i].Status & EventStatus.EchoOfEcho) == eventStatus)
				{
					if (physicalEvent.SubEvents.Count == 0)
					{
						physicalEvent.SubEvents.Add(new SubEvent(physicalEvent));
					}
					physicalEvent.SubEvents.Add(new SubEvent(list[i]));
					i++;
				}
				if (physicalEvent.SubEvents.Count > 0)
				{
					double reflectanceSum = 0.0;
					double peakLevelSum = 0.0;
					double weightedPositionSum = 0.0;
					using (List<SubEvent>.Enumerator enumerator = physicalEvent.SubEvents.GetEnumerator())
					{
						while (enumerator.MoveNext())
						{
							SubEvent current = enumerator.Current;
							reflectanceSum = LinkReflectance.Sum(reflectanceSum, current.Reflectance);
							peakLevelSum = LinkReflectance.Sum(peakLevelSum, current.PeakLevel);
							weightedPositionSum = LinkReflectance.Sum(weightedPositionSum, current.Position * current.Reflectance);
							current.Reflectance = 10.0 * Math.Log10(current.Reflectance);
						}
					}
					double meanPosition = weightedPositionSum / reflectanceSum;
					// Position is kept when every sub-reflectance is NaN and the weighted mean is
					// undefined.
					if (!double.IsNaN(meanPosition))
					{
						physicalEvent.Position = meanPosition;
					}
					physicalEvent.CursorA = physicalEvent.Position;
					physicalEvent.PeakLevel = peakLevelSum;
					physicalEvent.Reflectance = reflectanceSum;
				}
				physicalEvent.Reflectance = 10.0 * Math.Log10(physicalEvent.Reflectance);
			}
			return physicalEventCollection;
		}
		/// <summary>
		/// Adds while treating NaN as missing: NaN plus 3 is 3, and NaN results only when both are
		/// NaN.
		/// </summary>
		private static double Sum(double x, double y)
		{
			if (double.IsNaN(x))
			{
				return y;
			}
			if (double.IsNaN(y))
			{
				return x;
			}
			return x + y;
		}
		/// <summary>
		/// Expects a linear reflectance on ev and returns a sub-event carrying it in dB.
		/// </summary>
		internal static SubEvent DowngradeEventToSubEvent(PhysicalEvent ev)
		{
			return new SubEvent(ev)
			{
				Reflectance = 10.0 * Math.Log10(ev.Reflectance)
			};
		}
		/// <summary>
		/// Multiplies each Trace sample by 10^(n/5), where n is a normal draw scaled by
		/// SpeckleNoiseFor10nsPulse, so noise is multiplicative in this file's 5·log10 units. Rbs
		/// is left untouched. It returns early when the level is 0 or Trace is null.
		/// </summary>
		internal void AddSpeckleNoise(int speckleNoiseSeed)
		{
			double speckleNoiseLevel = this.acquisitionData.SpeckleNoiseFor10nsPulse;
			if (speckleNoiseLevel == 0.0 || this.simulationData.Trace == null)
			{
				return;
			}
			OtdrCancellationToken cancellationToken = OtdrCancellationToken.CancellationToken;
			NormalDistributedRandom normalDistributedRandom = new NormalDistributedRandom(speckleNoiseSeed);
			for (int i = 0; i < this.simulationData.Trace.Length; i++)
			{
				if (i % CheckCancelIterationCount == 0)
				{
					cancellationToken.ThrowIfCancellationRequested();
				}
				double noiseSample = normalDistributedRandom.NextDouble() * speckleNoiseLevel;
				this.simulationData.Trace[i] *= Math.Pow(10.0, noiseSample / 5.0);
			}
		}
		/// <summary>
		/// Deep-copies the data objects and collections; config, random and the static stopwatches
		/// stay shared with the original.
		/// </summary>
		public virtual object Clone()
		{
			LinkReflectance linkReflectance = (LinkReflectance)base.MemberwiseClone();
			linkReflectance.CloneReferenceMembers();
			return linkReflectance;
		}
		protected virtual void CloneReferenceMembers()
		{
			if (this.acquisitionData != null)
			{
				this.acquisitionData = (AcquisitionData)this.acquisitionData.Clone();
			}
			if (this.fiberInfo != null)
			{
				this.fiberInfo = (FiberInfo)this.fiberInfo.Clone();
			}
			if (this.moduleInfo != null)
			{
				this.moduleInfo = (ModuleInfo)this.moduleInfo.Clone();
			}
			if (this.simulationData != null)
			{
				this.simulationData = (SimulationData)this.simulationData.Clone();
			}
			if (this.eventTable != null)
			{
				this.eventTable = (PhysicalEventCollection)this.eventTable.Clone();
			}
			if (this.rawReflections != null)
			{
				this.rawReflections = (PhysicalEventCollection)this.rawReflections.Clone();
			}
		}
	}
}
