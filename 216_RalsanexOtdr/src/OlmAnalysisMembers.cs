using System;
using System.Collections.Generic;
using System.Xml.Serialization;

// Members the OLM analysis (208) reads and sets on the OTDR model, each in the class it belongs to.
namespace Ralsanex.Otdr
{
    public partial class SinglePulseTrace
    {
        private string sequenceType = string.Empty;

        /// <summary>The name of the acquisition step that took the trace (the analysis tunes itself to short-link steps).</summary>
        public string SequenceType
        {
            get { return this.sequenceType; }
            set { this.sequenceType = value ?? string.Empty; }
        }

        /// <summary>Level (dB) above which a reflection peak is saturated.</summary>
        public double FresnelSaturationLevel { get; set; }

        /// <summary>The wavelength of the trace as a wavelength value.</summary>
        [XmlIgnore]
        public Ralsanex.Otdr.Value.Wavelength SelectedWavelength
        {
            get { return (Ralsanex.Otdr.Value.Wavelength)this.Wavelength; }
        }

        /// <summary>The module's internal reference reflection, the first of its internal reflections; null when there is none.</summary>
        [XmlIgnore]
        public PhysicalEvent InternalReferenceEvent
        {
            get { return this.InternalModuleReflectances != null && this.InternalModuleReflectances.Count > 0 ? this.InternalModuleReflectances[0] : null; }
        }

        /// <summary>Level (dB) of the trace at a position (m), at the nearest sample inside the trace.</summary>
        public double GetCurveValue(double position)
        {
            int count = this.NumberOfSamples;
            if (count == 0)
            {
                return double.NaN;
            }
            int index = Math.Max(0, Math.Min(count - 1, this.ConvertPositionToSampleIndex(position)));
            return this.RawSamples[index] / this.RawSamplesFactor;
        }

        /// <summary>Position (m) of a fractional sample index, as ConvertSampleIndexToPosition of a whole one.</summary>
        public double ConvertSampleIndexToPosition(double sampleIndex)
        {
            double offsetTime = Otdr.PhysicalFiberCharacteristics.InvariantFiber.ConvertDistanceToTimeOfFlight(this.AcquisitionOffset);
            return this.FirstPhysicalFiberCharacteristics.ConvertTimeOfFlightToDistance(sampleIndex * this.SamplingPeriod + offsetTime);
        }

        /// <summary>
        /// The acquisition whose used portion holds the sample's time (its trace time is RangeStart plus the index times the
        /// sampling period); the one of highest gain when several do, the first acquisition when none does.
        /// </summary>
        public AcquisitionData FindAcquisitionDataForSampleIndex(int sampleIndex)
        {
            AcquisitionData found = null;
            foreach (AcquisitionData acquisitionData in this.AcquisitionDatas)
            {
                double time = acquisitionData.RangeStart + sampleIndex * acquisitionData.DeltaT;
                if (time >= acquisitionData.UsedPortionStart && time <= acquisitionData.UsedPortionEnd && (found == null || acquisitionData.GainMode > found.GainMode))
                {
                    found = acquisitionData;
                }
            }
            return found ?? (this.AcquisitionDatas.Count > 0 ? this.AcquisitionDatas[0] : null);
        }

        /// <summary>
        /// The acquisition that measured the sample's value: of those whose range holds the sample, the one of highest gain
        /// whose summed sample there stays under its saturation level; else as FindAcquisitionDataForSampleIndex.
        /// </summary>
        public AcquisitionData FindAcquisitionDataForSampleIndexValue(int sampleIndex)
        {
            AcquisitionData found = null;
            foreach (AcquisitionData acquisitionData in this.AcquisitionDatas)
            {
                double time = acquisitionData.RangeStart + sampleIndex * acquisitionData.DeltaT;
                int index = acquisitionData.ConvertTraceTimeToSampleIndex(time);
                float[] summed = acquisitionData.SummedSamples;
                if (summed == null || index < 0 || index >= summed.Length || time > acquisitionData.RangeEnd)
                {
                    continue;
                }
                if (summed[index] < acquisitionData.SaturationLevelLinear && (found == null || acquisitionData.GainMode > found.GainMode))
                {
                    found = acquisitionData;
                }
            }
            return found ?? this.FindAcquisitionDataForSampleIndex(sampleIndex);
        }
    }

    public partial class AcquisitionData
    {
        /// <summary>Index in the trace (whose first sample is at RangeStart) of a trace time (s).</summary>
        public int ConvertTraceTimeToTraceSampleIndex(double traceTime)
        {
            return (int)Math.Round((traceTime - this.RangeStart) / this.DeltaT);
        }

        /// <summary>
        /// The gain that brings the backscatter of the summed samples to the level of the internal samples (taken from the
        /// laser on, before the output connector): the ratio of their means over the trace times both cover; NaN when they
        /// share none.
        /// </summary>
        public double NormalizeRbsWithInternalSamples()
        {
            if (this.SummedSamples == null || this.SummedInternalSamples == null)
            {
                return double.NaN;
            }
            AcquisitionData internalData = this.CreateAcquisitionDataForInternalSamples();
            double start = Math.Max(this.ConvertSampleIndexToTraceTime(0), internalData.ConvertSampleIndexToTraceTime(0));
            double end = Math.Min(this.ConvertSampleIndexToTraceTime(this.SummedSamples.Length - 1), internalData.ConvertSampleIndexToTraceTime(internalData.SummedSamples.Length - 1));
            double mainSum = 0, internalSum = 0;
            int count = 0;
            for (double time = start; time <= end; time += this.DeltaT)
            {
                mainSum += this.SummedSamples[this.ConvertTraceTimeToSampleIndex(time)];
                internalSum += internalData.SummedSamples[internalData.ConvertTraceTimeToSampleIndex(time)];
                count++;
            }
            return count == 0 || mainSum == 0 ? double.NaN : internalSum / mainSum;
        }
    }

    public partial class PhysicalFiberCharacteristics
    {
        /// <summary>Whether the fiber is single mode (mono mode).</summary>
        public bool IsMonoMode
        {
            get { return !this.IsMultiMode; }
        }
    }

    public partial class PhysicalEvent
    {
        /// <summary>Marks the loss as not measured.</summary>
        public void ClearLoss()
        {
            this.Loss = double.NaN;
        }

        /// <summary>Marks the reflectance as not measured.</summary>
        public void ClearReflectance()
        {
            this.Reflectance = double.NaN;
        }
    }

    public partial class SinglePulseTraceCollection
    {
        public void AddRange(IEnumerable<SinglePulseTrace> traces)
        {
            foreach (SinglePulseTrace trace in traces)
            {
                this.Add(trace);
            }
        }
    }
}
