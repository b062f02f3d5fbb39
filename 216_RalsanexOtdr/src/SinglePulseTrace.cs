using System;
using System.Xml.Serialization;
using Ralsanex.Kernos.Optical;
using Ralsanex.Otdr.Threshold;
using Ralsanex.Otdr.Value;

namespace Ralsanex.Otdr
{
    /// <summary>
    /// An OTDR trace taken with one pulse width at one wavelength: its samples, the acquisitions
    /// they were computed from, the acquisition settings and the thresholds of its analysis.
    /// </summary>
    /// <remarks>
    /// RawSamples hold the trace on the 5·log10 scale times RawSamplesFactor (1024 counts per dB).
    /// Sample i lies i * SamplingPeriod after the first sample, whose distance from the output
    /// connector is AcquisitionOffset (converted with the invariant fiber), or RangeStart after it when UseRangeStartInPosition; positions are computed
    /// with the trace's first fiber characteristics.
    /// </remarks>
    [Serializable]
    public partial class SinglePulseTrace : Trace
    {
        /// <summary>Values a trace read from an older file did not hold and that were given defaults.</summary>
        [Flags]
        public enum MissingDataFlags
        {
            None = 0,
            Thresholds = 0x1,
            IncludeSpanStart = 0x2,
            ReflectiveEndOfFiber = 0x4,
            EventTable = 0x8,
            // The span events an older file did not hold (the OTDR catalog, 142, shows them and clears the flag).
            MissingSpans = 0x10
        }

        private AcquisitionDataCollection acquisitionDatas = new AcquisitionDataCollection();
        private AcquisitionDataCollection traceLocalErrors = new AcquisitionDataCollection();
        private PhysicalEventCollection internalModuleReflectances = new PhysicalEventCollection();
        private string channelName = string.Empty;

        public SinglePulseTrace()
        {
            this.RawSamplesFactor = 1024;
            this.IncludeSpanStart = true;
            this.IncludeSpanEnd = true;
        }

        /// <summary>The trace 207's OLM storage reads back (see Trace's constructor of the same form).</summary>
        [CLSCompliant(false)]
        protected SinglePulseTrace(Kernos.ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }

        protected SinglePulseTrace(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : this(new Kernos.SerializationInfoWrapper(info), context)
        {
        }

        public AcquisitionDataCollection AcquisitionDatas
        {
            get { return this.acquisitionDatas; }
            set { this.acquisitionDatas = value; }
        }

        /// <summary>Acquisitions of the local errors the signal processing found (tailing, glitches...).</summary>
        public AcquisitionDataCollection TraceLocalErrors
        {
            get { return this.traceLocalErrors; }
            set { this.traceLocalErrors = value; }
        }

        /// <summary>Reflections inside the module (its internal connectors).</summary>
        public PhysicalEventCollection InternalModuleReflectances
        {
            get { return this.internalModuleReflectances; }
            set { this.internalModuleReflectances = value; }
        }

        public ushort[] RawSamples { get; set; }
        public double RawSamplesFactor { get; set; }

        /// <summary>The samples in dB (5·log10 scale).</summary>
        [XmlIgnore]
        public double[] Samples
        {
            get
            {
                if (this.RawSamples == null)
                {
                    return null;
                }
                double[] samples = new double[this.RawSamples.Length];
                for (int i = 0; i < samples.Length; i++)
                {
                    samples[i] = this.RawSamples[i] / this.RawSamplesFactor;
                }
                return samples;
            }
            // The OLM analysis (208) replaces a trace's samples: each is stored as its raw count, held in the ushort range.
            set
            {
                if (value == null)
                {
                    this.RawSamples = null;
                    return;
                }
                ushort[] raw = new ushort[value.Length];
                for (int i = 0; i < value.Length; i++)
                {
                    raw[i] = (ushort)Math.Max(0, Math.Min(ushort.MaxValue, Math.Round(value[i] * this.RawSamplesFactor)));
                }
                this.RawSamples = raw;
            }
        }

        [XmlIgnore]
        public int NumberOfSamples
        {
            get { return this.RawSamples == null ? 0 : this.RawSamples.Length; }
        }

        /// <summary>Time (s) between two samples.</summary>
        public double SamplingPeriod { get; set; }

        /// <summary>Distance (m) of the first sample from the output connector, through the invariant fiber.</summary>
        public double AcquisitionOffset { get; set; }

        /// <summary>Nominal wavelength (m) and pulse width (s).</summary>
        public double Wavelength { get; set; }
        public double Pulse { get; set; }
        public double Range { get; set; }
        public double RangeStart { get; set; }
        public double RangeEnd { get; set; }
        public bool RealTime { get; set; }
        public bool HighResolution { get; set; }
        public bool TunableWavelength { get; set; }
        public OtdrTraceType TraceType { get; set; }

        public string ChannelName
        {
            get { return this.channelName; }
            set { this.channelName = value ?? string.Empty; }
        }

        public double ExpectedInjection { get; set; }
        public double InjectionCorrection { get; set; }
        public double CalibratedFrontEndConnectorLoss { get; set; }
        public double SaturationLevel { get; set; }
        public ValueAccuracy LiveFiberPowerAccuracy { get; set; }
        public bool LiveFiberGainModes { get; set; }
        public bool CouplerDetectionAllowed { get; set; }
        public bool UseRangeStartInPosition { get; set; }

        public BasicThreshold Thresholds { get; set; }
        public MissingDataFlags MissingData { get; set; }
        public bool IncludeSpanStart { get; set; }
        public bool IncludeSpanEnd { get; set; }
        public bool ReflectiveEndOfFiber { get; set; }

        public bool LoopbackExtract { get; set; }
        public double LoopLength { get; set; }

        public TlaCalibrationPulsed TlaCalibrationPulsed { get; set; }

        /// <summary>
        /// The acquisition that covers the injection: the one of the lowest standard gain mode (the
        /// least saturated at the fiber's start); null without acquisitions.
        /// </summary>
        [XmlIgnore]
        public AcquisitionData AcquisitionDataAtInjection
        {
            get
            {
                AcquisitionData found = null;
                foreach (AcquisitionData acquisitionData in this.acquisitionDatas)
                {
                    if (acquisitionData != null && GainModeExtensions.IsStandardGainMode(acquisitionData.GainMode)
                        && (found == null || acquisitionData.GainMode < found.GainMode))
                    {
                        found = acquisitionData;
                    }
                }
                return found;
            }
        }

        /// <summary>The measured wavelength (m) of the acquisition at injection, else the nominal one.</summary>
        [XmlIgnore]
        public double ExactWavelength
        {
            get
            {
                AcquisitionData acquisitionData = this.AcquisitionDataAtInjection;
                return acquisitionData != null && acquisitionData.ExactWavelength > 0 ? acquisitionData.ExactWavelength : this.Wavelength;
            }
        }

        /// <summary>The optical frequency (Hz) of the exact wavelength.</summary>
        [XmlIgnore]
        public double ExactFrequency
        {
            get { return Otdr.PhysicalFiberCharacteristics.LightSpeedInVaccum / this.ExactWavelength; }
        }

        /// <summary>The pulse width as a length of fiber (m).</summary>
        [XmlIgnore]
        public double PulseWidth
        {
            get { return this.FirstPhysicalFiberCharacteristics.ConvertTimeOfFlightToDistance(this.Pulse); }
        }

        /// <summary>Position (m) of a sample.</summary>
        public double ConvertSampleIndexToPosition(int sampleIndex)
        {
            double offsetTime = this.FirstSampleTime;
            return this.FirstPhysicalFiberCharacteristics.ConvertTimeOfFlightToDistance(sampleIndex * this.SamplingPeriod + offsetTime);
        }

        /// <summary>The sample nearest a position (m).</summary>
        public int ConvertPositionToSampleIndex(double position)
        {
            double offsetTime = this.FirstSampleTime;
            double time = this.FirstPhysicalFiberCharacteristics.ConvertDistanceToTimeOfFlight(position) - offsetTime;
            return (int)Math.Round(time / this.SamplingPeriod);
        }

        /// <summary>Time (s) of the first sample: the range start for a trace built from acquisition data (208 sets
        /// UseRangeStartInPosition: its distance axis does not start at the first connector), else AcquisitionOffset's.</summary>
        private double FirstSampleTime
        {
            get { return this.UseRangeStartInPosition ? this.RangeStart : Otdr.PhysicalFiberCharacteristics.InvariantFiber.ConvertDistanceToTimeOfFlight(this.AcquisitionOffset); }
        }

        /// <summary>Sets the positions of the events, their sub-events and the sections from their sample indexes.</summary>
        public void RecalculatePositions()
        {
            foreach (Event item in this.EventTable)
            {
                PhysicalEvent physicalEvent = item as PhysicalEvent;
                if (physicalEvent != null)
                {
                    physicalEvent.Position = this.ConvertSampleIndexToPosition(physicalEvent.CursorAIndex);
                    physicalEvent.CursorA = physicalEvent.Position;
                    physicalEvent.CursorB = this.ConvertSampleIndexToPosition(physicalEvent.CursorBIndex);
                    physicalEvent.SubCursorA = this.ConvertSampleIndexToPosition(physicalEvent.SubCursorAIndex);
                    physicalEvent.SubCursorB = this.ConvertSampleIndexToPosition(physicalEvent.SubCursorBIndex);
                    foreach (SubEvent subEvent in physicalEvent.SubEvents)
                    {
                        subEvent.Position = this.ConvertSampleIndexToPosition(subEvent.PositionIndex);
                        subEvent.PeakPosition = this.ConvertSampleIndexToPosition(subEvent.PeakPositionIndex);
                    }
                    continue;
                }
                FiberSection fiberSection = item as FiberSection;
                if (fiberSection != null)
                {
                    fiberSection.Position = this.ConvertSampleIndexToPosition(fiberSection.CursorAIndex);
                    fiberSection.CursorA = fiberSection.Position;
                    fiberSection.CursorB = this.ConvertSampleIndexToPosition(fiberSection.CursorBIndex);
                    fiberSection.Length = fiberSection.CursorB - fiberSection.CursorA;
                }
            }
        }

        /// <summary>Average attenuation (dB/m) of the spans; NaN without a length.</summary>
        [XmlIgnore]
        public double SpansAttenuation
        {
            get { return this.SpansLength > 0 ? this.SpansLoss / this.SpansLength : double.NaN; }
        }

        /// <summary>Whether an event in the spans has an underestimated loss, so the span loss is one too.</summary>
        [XmlIgnore]
        public bool UnderEstimatedSpansLoss
        {
            get
            {
                foreach (PhysicalEvent physicalEvent in this.SpanPhysicalEvents(true))
                {
                    if ((physicalEvent.Status & EventStatus.UnderEstimatedLoss) == EventStatus.UnderEstimatedLoss)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>Mean loss (dB) of the measured events in the spans; NaN when none.</summary>
        [XmlIgnore]
        public double AverageEventLoss
        {
            get { return Mean(this.SpanPhysicalEvents(false), false); }
        }

        /// <summary>Mean loss (dB) of the splices (non-reflective events) in the spans; NaN when none.</summary>
        [XmlIgnore]
        public double AverageSpliceLoss
        {
            get { return Mean(this.SpanPhysicalEvents(false), true); }
        }

        /// <summary>Largest splice loss (dB) in the spans, by magnitude; NaN when none.</summary>
        [XmlIgnore]
        public double MaximumSpliceLoss
        {
            get
            {
                double maximum = double.NaN;
                foreach (PhysicalEvent physicalEvent in this.SpanPhysicalEvents(false))
                {
                    if (IsSplice(physicalEvent) && !double.IsNaN(physicalEvent.Loss)
                        && (double.IsNaN(maximum) || Math.Abs(physicalEvent.Loss) > Math.Abs(maximum)))
                    {
                        maximum = physicalEvent.Loss;
                    }
                }
                return maximum;
            }
        }

        private static bool IsSplice(PhysicalEvent physicalEvent)
        {
            return physicalEvent.Type != EventType.Reflection && physicalEvent.Type != EventType.Connector
                && physicalEvent.Type != EventType.ReflectiveConnector && physicalEvent.Type != EventType.ReflectiveConnectorEndOLT;
        }

        private static double Mean(System.Collections.Generic.IEnumerable<PhysicalEvent> events, bool splicesOnly)
        {
            double sum = 0;
            int count = 0;
            foreach (PhysicalEvent physicalEvent in events)
            {
                if (!double.IsNaN(physicalEvent.Loss) && (!splicesOnly || IsSplice(physicalEvent)))
                {
                    sum += physicalEvent.Loss;
                    count++;
                }
            }
            return count == 0 ? double.NaN : sum / count;
        }

        // The physical events between span start and span end; the two ends themselves when asked for, or
        // when their include flag is set.
        private System.Collections.Generic.IEnumerable<PhysicalEvent> SpanPhysicalEvents(bool withEnds)
        {
            PhysicalEvent spanStart = this.EventTable.SpanStartEvent;
            PhysicalEvent spanEnd = this.EventTable.SpanEndEvent;
            foreach (PhysicalEvent physicalEvent in this.PhysicalEvents)
            {
                if (spanStart != null && physicalEvent.Position < spanStart.Position)
                    continue;
                if (spanEnd != null && physicalEvent.Position > spanEnd.Position)
                    continue;
                if (object.ReferenceEquals(physicalEvent, spanStart) && !(withEnds || this.IncludeSpanStart))
                    continue;
                if (object.ReferenceEquals(physicalEvent, spanEnd) && !(withEnds || this.IncludeSpanEnd))
                    continue;
                yield return physicalEvent;
            }
        }

        protected override void CloneReferenceMembers()
        {
            base.CloneReferenceMembers();
            this.acquisitionDatas = this.acquisitionDatas == null ? null : (AcquisitionDataCollection)this.acquisitionDatas.Clone();
            this.traceLocalErrors = this.traceLocalErrors == null ? null : (AcquisitionDataCollection)this.traceLocalErrors.Clone();
            this.internalModuleReflectances = this.internalModuleReflectances == null ? null : (PhysicalEventCollection)this.internalModuleReflectances.Clone();
            this.RawSamples = this.RawSamples == null ? null : (ushort[])this.RawSamples.Clone();
            this.Thresholds = this.Thresholds == null ? null : (BasicThreshold)this.Thresholds.Clone();
            this.TlaCalibrationPulsed = this.TlaCalibrationPulsed == null ? null : (TlaCalibrationPulsed)this.TlaCalibrationPulsed.Clone();
        }
    
        /// <summary>The pulse width as a length of fiber (m), as the analyser's trace info names it.</summary>
        [XmlIgnore]
        public double PulseWitdh
        {
            get { return this.PulseWidth; }
        }

        /// <summary>The round trip time of flight (s) of the spans length, in the first fiber's index.</summary>
        [XmlIgnore]
        public double SpansTimeOfFlight
        {
            get { return this.FirstPhysicalFiberCharacteristics.ConvertDistanceToTimeOfFlight(this.SpansLength); }
        }
}
}
