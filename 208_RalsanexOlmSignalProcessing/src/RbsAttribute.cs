/*
 * RbsAttribute wraps an OlmPhysicalEvent.Rbs record together with a line-segment fit (RbsLsa) and
 * the noise, pulse width and saturation values of a backscatter trace. It can be built empty, from
 * a stored Rbs record, or from a trace. When built from a record, a fit is created only if the
 * record has sections. Trace and IsEcho read and write straight through to the wrapped record,
 * while Lsa, NoiseLevel, PulseWidth and SaturationLevel are held in this object.
 * ConvertToOlmPhysicalEventRbs writes the fit back into the record for saving. Clone copies both
 * the record and the fit, then links the copied fit to the copied record.
 */
using System;
using System.Linq;
using Ralsanex.Olm.SignalProcessing;
using Ralsanex.Otdr;

namespace Ralsanex.Olm.SignalProcessing
{
    /// <summary>
    /// RBS information
    /// </summary>
    class RbsAttribute : ICloneable
    {
        /// <summary>
        /// Backing record: Trace and IsEcho are stored here, and ConvertToOlmPhysicalEventRbs
        /// rewrites its fit fields from lsa.
        /// </summary>
        OlmPhysicalEvent.Rbs rbs;
        /// <summary>
        /// Null when no sections were available or after Clear; IsInNoise and
        /// ConvertToOlmPhysicalEventRbs both treat null as having no fit.
        /// </summary>
        RbsLsa lsa;

        double noiseLevel;
        double pulseWidth;
        double saturationLevel;

        /// <summary>
        /// Constructor
        /// </summary>
        public RbsAttribute()
        {
            rbs = new OlmPhysicalEvent.Rbs();
            // NaN marks noise and saturation as unknown, while pulseWidth keeps its default of 0.
            noiseLevel = double.NaN;
            saturationLevel = double.NaN;
        }
        /// <summary>
        /// contructor
        /// </summary>
        /// <param name="rbs"></param>
        public RbsAttribute(OlmPhysicalEvent.Rbs rbs)
        {
            this.rbs = rbs;
            // Values are taken from the record's trace when it exists; with no trace the noise
            // level becomes 0, unlike the NaN set by the parameterless constructor.
            if (this.rbs.Trace != null)
            {
                noiseLevel = this.rbs.Trace.RmsNoise;
                pulseWidth = this.rbs.Trace.PulseWidth;
                saturationLevel = this.rbs.Trace.SaturationLevel;
            }
            else
            {
                noiseLevel = 0;
                saturationLevel = double.NaN;
            }
            // A fit is built only when the record holds at least one section; otherwise lsa stays
            // null.
            if (rbs.RbsSections.Count > 0)
            {
                lsa = new RbsLsa(rbs);
            }
        }
        /// <summary>
        /// contructor
        /// </summary>
        /// <param name="trace"></param>
        public RbsAttribute(SinglePulseTrace trace)
        {
            rbs = new OlmPhysicalEvent.Rbs();
            // Goes through the Trace property, so the trace is stored in the new record; no fit is
            // created here, so Lsa is null until assigned.
            Trace = trace;
            noiseLevel = trace.RmsNoise;
            pulseWidth = trace.PulseWidth;
            saturationLevel = trace.SaturationLevel;
        }

        /// <summary>
        /// Line segment approximating RBS. Can be null if trace is empty or consists mostly of noise.
        /// </summary>
        public RbsLsa Lsa
        {
            get { return lsa; }
            set 
            {
                // A non-null fit is pointed back at this attribute's record so lsa.Rbs and rbs
                // stay paired; assigning null only drops the fit.
                lsa = value; 
                if (lsa != null)
                {
                    lsa.Rbs = rbs;
                }
            }
        }
        /// <summary>
        /// Estimated level of noise from the left of the event
        /// </summary>
        public double NoiseLevel
        {
            get { return noiseLevel; }
            set { noiseLevel = value; }
        }
        /// <summary>
        /// Pulse used to measure the rayleigh backscatter
        /// </summary>
        public double PulseWidth
        {
            get { return pulseWidth; }
            set { pulseWidth = value; }
        }
        /// <summary>
        /// Saturation from the acquisition of the Rayleigh Backscatter
        /// </summary>
        public double SaturationLevel
        {
            get { return saturationLevel; }
            set { saturationLevel = value; }
        }
        /// <summary>
        /// Trace of the Rayleigh Backscatter
        /// </summary>
        public SinglePulseTrace Trace
        {
            get { return rbs.Trace; }
            set { rbs.Trace = value; }
        }
        /// <summary>
        /// Check if the lsa offset is within the SNR of the noise.
        /// </summary>
        public bool IsInNoise
        {
            // True only when a fit exists and its offset is at or below noiseLevel; a NaN
            // noiseLevel makes the comparison false.
            get { return (Lsa != null) && (Lsa.Offset <= noiseLevel); }
        }
        public bool IsEcho
        {
            get { return rbs.IsEcho; }
            set { rbs.IsEcho = value; }
        }
        /// <summary>
        /// Describes the pulse and the line segment fit.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            string text = string.Empty;
            if (rbs.Trace != null)
            {
                // Pulse is scaled by 1e9 and printed without decimals, e.g. 1e-8 becomes 10,
                // giving "10ns".
                text = (rbs.Trace.Pulse * 1e9).ToString("#####") + "ns";
            }
            if (lsa != null)
            {
                // Slope and slope error are multiplied by 1000 for the dB/km labels, e.g. a slope
                // of 0.0002 prints as 0.200dB/km.
                text += " <" + lsa.FitLength.ToString("#0.000") + "m [" + lsa.StartPosition.ToString("#0.00") + "m-" + lsa.EndPosition.ToString("#0.00") + "m]> <s=" + (lsa.Slope * 1000).ToString("#0.000") + "dB/km ± " + (lsa.SlopeError * 1000).ToString("#0.000") + "dB/km> <avg=" + (lsa.Mean).ToString("#0.000") + "dB> <rms=" + lsa.RmsError.ToString("#0.000") + "dB>";
            }
            return (text);
        }
        /// <summary>
        /// clear the rbs 
        /// </summary>
        public void Clear()
        {
            // Noise returns to NaN but pulse width and saturation go to 0, and the record's trace
            // and echo flag are cleared as well.
            lsa = null;
            noiseLevel = double.NaN;
            pulseWidth = 0;
            saturationLevel = 0;
            rbs.Trace = null;
            IsEcho = false;
        }
        /// <summary>
        /// Used for saving attributes to file (RbsAttribute -> OlmPhysicalEvent.Rbs)
        /// </summary>
        /// <returns></returns>
        public OlmPhysicalEvent.Rbs ConvertToOlmPhysicalEventRbs()
        {
            // Sections are emptied first so repeated saves do not pile up duplicates; they are
            // refilled only when a fit exists.
            rbs.RbsSections.Clear();
            if (lsa != null)
            {
                rbs.Offset = lsa.Offset;
                rbs.Slope = lsa.Slope;
                rbs.Mean = lsa.Mean;
                rbs.SamplingResolution = lsa.SamplingResolution;
                rbs.SlopeError = lsa.SlopeError;
                rbs.RmsNoiseLevel = lsa.RmsNoiseLevel;
                rbs.FitOnLinearData = lsa.FitOnLinearData;
                rbs.UseMeanLevel = lsa.UseMeanLevel;
                rbs.RmsError = lsa.RmsError;
                rbs.Crossings = lsa.Crossings;
                rbs.DataNormalizationFactor = lsa.DataNormalizationFactor;
                rbs.StartPosition = lsa.StartPosition;
                rbs.EndPosition = lsa.EndPosition;
                foreach (RbsSection tmprbs in lsa.RbsSections)
                {
                    rbs.RbsSections.Add(tmprbs.OlmRbsSection);                    
                }
            }
            else
            {
                // Without a fit every numeric fit field is zeroed and both flags cleared, so the
                // saved record keeps no values from an earlier fit.
                rbs.Offset = 0;
                rbs.Slope = 0;
                rbs.Mean = 0;
                rbs.SamplingResolution = 0;
                rbs.SlopeError = 0;
                rbs.RmsNoiseLevel = 0;
                rbs.FitOnLinearData = false;
                rbs.UseMeanLevel = false;
                rbs.RmsError = 0;
                rbs.Crossings = 0;
                rbs.DataNormalizationFactor = 0;
                rbs.StartPosition = 0;
                rbs.EndPosition = 0;
             }
            return rbs;
        }
        #region ICloneable Members
        /// <summary>
        /// this is a manufactured method call
        /// </summary>
        /// <returns></returns>
        public virtual object Clone()
        {
            // MemberwiseClone copies the numeric fields; CloneReferenceMembers then replaces the
            // record and fit with their own copies.
            RbsAttribute clone = (RbsAttribute)MemberwiseClone();
            clone.CloneReferenceMembers();
            return clone;
        }

        protected virtual void CloneReferenceMembers()
        {
            if (rbs != null)
            {
                rbs = (OlmPhysicalEvent.Rbs)rbs.Clone();
            }
            if (lsa != null)
            {
                lsa = (RbsLsa)lsa.Clone();
                // Links the copied fit to the copied record rather than the source's, keeping the
                // same pairing the Lsa setter maintains.
                lsa.Rbs = rbs;
            }
        }
        #endregion ICloneable Members
    }
}
