using System;
using System.Linq;
using Ralsanex.Olm.SignalProcessing;
using Ralsanex.Otdr;

namespace Ralsanex.Olm.SignalProcessing
{
    /// <summary>
    /// contains parameters used in the analysis and/or multipulse peak and rbs section information
    /// </summary>
    class MultiPulseEventAttribute : ICloneable
    {
        /// <summary>
        /// Multipulse event window information [AKA A3.pwl]
        /// </summary>
        OlmPhysicalEvent.MultiPulse multiPulse;
        /// <summary>
        /// RBS to the left of multipulse event (rb1)
        /// </summary>
        RbsAttribute previousRbs;
        /// <summary>
        /// RBS to right of multipulse event (rb2)
        /// </summary>
        RbsAttribute nextRbs;
        /// <summary>
        /// RBS to right of peak pwl or first pwl on recrod for end of record event
        /// </summary>
        RbsAttribute nextRbsSinglePulse;
        double peakPulseWidth;
        double peakSaturationLevel;
        double fresnelCorrection;
        double pulseResolution;
        bool mergeWithNextAndKeepUnderestimatedLoss;
        bool considerAsPossibleEcho;
        /// <summary>
        /// indicates number of times [AKA m, this is an estimate]
        /// </summary>
        int matchingCount;
        bool removed;

        /// <summary>
        /// Constructor
        /// </summary>
        public MultiPulseEventAttribute()
        {
            // Every field that is not NaN by default gets a fresh instance so the delegating
            // properties below never meet a null multiPulse or RBS holder on a default-constructed
            // attribute.
            multiPulse = new OlmPhysicalEvent.MultiPulse();
            previousRbs = new RbsAttribute();
            nextRbs = new RbsAttribute();
            nextRbsSinglePulse = new RbsAttribute();
            // NaN marks a value not measured yet; GetEndOfEventTraceLevel relies on NaN to fall
            // back to the curve level minus the loss.
            peakSaturationLevel = double.NaN;
            // These setters write straight into the multiPulse created above, so they must run
            // after it is assigned.
            LossAtA = double.NaN;
            LossAtB = double.NaN;
            EstimatedCurveLevel = double.NaN;
            EstimatedLoss = double.NaN;
            EstimatedEndLevel = double.NaN;
            EndNoiseLevel = double.NaN;
            peakPulseWidth = double.NaN;
            PeakPower = double.NaN;
            considerAsPossibleEcho = false;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="multiPulse"></param>
        public MultiPulseEventAttribute(OlmPhysicalEvent.MultiPulse multiPulse):this()
        {
            // The chained default constructor has already filled the NaN defaults into a separate
            // MultiPulse; replacing it here drops them, so the values come from the passed object
            // instead.
            this.multiPulse = multiPulse;
            // Each wrapper keeps the saved Rbs object itself, and builds a line fit only when that
            // Rbs has sections.
            previousRbs = new RbsAttribute(multiPulse.PreviousRbs);
            nextRbs = new RbsAttribute(multiPulse.NextRbs);
            nextRbsSinglePulse = new RbsAttribute(multiPulse.NextRbsSinglePulse);
            // With no peak trace, the peak width and saturation stay NaN from the default
            // constructor, while the Fresnel correction and the resolution stay 0.
            if (this.multiPulse.PeakTrace != null)
            {
                peakPulseWidth = multiPulse.PeakTrace.PulseWidth;
                peakSaturationLevel = multiPulse.PeakTrace.FresnelSaturationLevel;
                // Only the first acquisition's Fresnel correction is read, which assumes the peak
                // trace has at least one acquisition.
                fresnelCorrection = multiPulse.PeakTrace.AcquisitionDatas[0].FresnelCorrection;
                // The resolution starts equal to the peak pulse width, but the two can be set
                // apart later.
                pulseResolution = multiPulse.PeakTrace.PulseWidth;
            }
        }

        public bool ConsiderAsPossibleEcho
        {
            get { return considerAsPossibleEcho; }
            set { considerAsPossibleEcho = value; }
        }

        #region Misc RBS accessors
        /// <summary>
        /// Lsa for RBS
        /// </summary>
        public RbsLsa RbsLsa
        {
            // The RBS accessors in this region all act on the left-hand RBS, never on the
            // right-hand ones.
            get { return previousRbs.Lsa; }
            set { previousRbs.Lsa = value; }
        }
        /// <summary>
        /// RBS noise level
        /// </summary>
        public double RbsNoiseLevel
        {
            get { return previousRbs.NoiseLevel; }
            set { previousRbs.NoiseLevel = value; }
        }
        /// <summary>
        /// Pulse width for RBS
        /// </summary>
        public double RbsPulseWidth
        {
            get { return previousRbs.PulseWidth; }
            set { previousRbs.PulseWidth = value; }
        }
        /// <summary>
        /// Saturation for RBS
        /// </summary>
        public double RbsSaturationLevel
        {
            get { return previousRbs.SaturationLevel; }
            set { previousRbs.SaturationLevel = value; }
        }
        #endregion
        /// <summary>
        /// RBS attributes. ALIAS for previousRbs
        /// </summary>
        public RbsAttribute Rbs
        {
            // Same object as PreviousRbs, so setting either one replaces both.
            get { return previousRbs; }
            set { previousRbs = value; }
        }
        /// <summary>
        /// RBS attributes to the left of multipulse event
        /// </summary>
        public RbsAttribute PreviousRbs
        {
            get { return previousRbs; }
            set { previousRbs = value; }
        }
        /// <summary>
        /// RBS attributes to the right of multipulse event
        /// </summary>
        public RbsAttribute NextRbs
        {
            get { return nextRbs; }
            set { nextRbs = value; }
        }
        /// <summary>
        /// RBS to the right of peak pwl or first pwl on record for end-of-record event
        /// </summary>
        public RbsAttribute NextRbsSinglePulse
        {
            get { return nextRbsSinglePulse; }
            set { nextRbsSinglePulse = value; }
        }
        /// <summary>
        /// Peak SNR
        /// </summary>
        public double PeakSnr
        {
            get { return multiPulse.PeakSnr; }
            set { multiPulse.PeakSnr = value; }
        }
        /// <summary>
        /// Peak optical power
        /// </summary>
        public double PeakPower
        { 
            get { return multiPulse.PeakPower; }
            set { multiPulse.PeakPower = value; } 
        }
        /// <summary>
        ///  location of the Peak from the laser port
        /// </summary>
        public double PeakPosition
        {
            get { return multiPulse.PeakPosition; }
            set { multiPulse.PeakPosition = value; }
        }
        /// <summary>
        /// Pulse width used to interrogate the PEAK PWL
        /// </summary>
        public double PeakPulseWidth
        {
            get { return peakPulseWidth; }
            set { peakPulseWidth = value; }
        }
        /// <summary>
        /// Fresnel at the peak. Value is 0 if entireTrace.DataSetType is not BACKSCATTER_OTDR or IOR relfectometry
        /// </summary>
        public double FresnelCorrection
        {
            get { return fresnelCorrection; }
            set { fresnelCorrection = value; }
        }
        /// <summary>
        /// Saturation during PEAK PWL
        /// </summary>
        public double PeakSaturationLevel
        {
            get { return peakSaturationLevel; }
            set { peakSaturationLevel = value; }
        }
        /// <summary>
        /// The magnitude of the pulse width
        /// </summary>
        public double PulseResolution
        {
            get { return pulseResolution; }
            set { pulseResolution = value; }
        }
        /// <summary>
        /// ±3-sigma from the derivation of the loss from backtransform
        /// </summary>
        public double LossError
        {
            get { return multiPulse.LossError; }
            set { multiPulse.LossError = value; }
        }
        /// <summary>
        /// Value of the rbs at cursor_a
        /// </summary>
        public double LossAtA
        {
            get { return multiPulse.LossAtA; }
            set { multiPulse.LossAtA = value; }
        }
        /// <summary>
        /// Value of the rbs at cursor_b
        /// </summary>
        public double LossAtB
        {
            get { return multiPulse.LossAtB; }
            set { multiPulse.LossAtB = value; }
        }
        /// <summary>
        /// The level of the extrapolated rbs at the peak pwl in dB: the level of the downstream fiber continued to the peak pwl.
        ///  For end of record it is the value of the noise level at the peak pwl.
        /// </summary>
        public double EstimatedCurveLevel
        {
            get { return multiPulse.EstimatedCurveLevel; }
            set { multiPulse.EstimatedCurveLevel = value; }
        }
        /// <summary>
        /// estimated loss in overload region for MTR09
        /// </summary>
        public double EstimatedEndLevel
        {
            get { return multiPulse.EstimatedEndLevel; }
            set { multiPulse.EstimatedEndLevel = value; }
        }        
        /// <summary>
        /// extrapolated end noise level
        /// </summary>
        public double EndNoiseLevel
        {
            get { return multiPulse.EndNoiseLevel; }
            set { multiPulse.EndNoiseLevel = value; }
        }
        /// <summary>
        /// LossAtA - LossAtB
        /// </summary>
        public double EstimatedLoss
        {
            get { return multiPulse.EstimatedLoss; }
            set { multiPulse.EstimatedLoss = value; }
        }
        /// <summary>
        /// trace of rbs to left of multipulse event [RB1]
        /// </summary>
        public SinglePulseTrace RbsTrace
        {
            get { return previousRbs.Trace; }
            set { previousRbs.Trace = value; }
        }
        /// <summary>
        /// trace of the peak PWL
        /// </summary>
        public SinglePulseTrace PeakTrace
        {
            get { return multiPulse.PeakTrace; }
            set { multiPulse.PeakTrace = value; }
        }
        /// <summary>
        /// trace of the detection PWL (first one)
        /// </summary>
        public SinglePulseTrace DetectionTrace
        {
            get { return multiPulse.DetectionTrace; }
            set { multiPulse.DetectionTrace = value; }
        }

        public bool UseSinglePulseNextRbsForMeasurement
        {
            get { return multiPulse.UseSinglePulseNextRbsForMeasurement; }
            set { multiPulse.UseSinglePulseNextRbsForMeasurement = value; }
        }

        public bool MergeWithNextAndKeepUnderestimatedLoss
        {
            get { return mergeWithNextAndKeepUnderestimatedLoss; }
            set { mergeWithNextAndKeepUnderestimatedLoss = value; }
        }
        public int MatchingCount
        {
            get { return matchingCount; }
            set { matchingCount = value; }
        }
        public bool Removed
        {
            get { return removed; }
            set { removed = value; }
        }
        /// <summary>
        /// If the TraceEnd event was removed by ATES then this value might still give end of fiber noise level.
        /// </summary>
        public static double GetEndOfEventTraceLevel(PhysicalEvent physicalEvent)
        {
            double value = double.NaN;            
            // A Tag that is not this type leaves value as NaN and goes to the fallback below.
            MultiPulseEventAttribute attribute = physicalEvent.Tag as MultiPulseEventAttribute;
            if ((attribute != null) && (attribute.NextRbsSinglePulse.Lsa != null))
            {
                // The right-hand single-pulse fit is evaluated at cursor B, so the end level can
                // still come from the fit after the end event itself has gone.
                value = attribute.NextRbsSinglePulse.Lsa.ValueFit(physicalEvent.CursorB);
            }

            // The fallback needs both inputs to be numbers; for example a curve level of -20 dB
            // with a loss of 3 dB gives -23 dB. If either is NaN, NaN is returned.
            if (double.IsNaN(value) && (!double.IsNaN(physicalEvent.CurveLevel)) && (!double.IsNaN(physicalEvent.Loss)))
            {
                value = physicalEvent.CurveLevel - physicalEvent.Loss;
            }
            return value;
        }

        #region StandardReflect use only
        /// <summary>
        /// This property is intended for use only with StandardReflect
        /// </summary>
        public bool PreviousRbsIsEcho
        {
            get
            {
                // The null checks guard against a caller assigning null through Rbs or
                // PreviousRbs; a missing RBS counts as not an echo, and a set on it is dropped.
                if (previousRbs == null)
                {
                    return false;
                }
                return previousRbs.IsEcho;
            }
            set
            {
                if (previousRbs != null)
                {
                    previousRbs.IsEcho = value;
                }
            }
        }
        /// <summary>
        /// This property is intended for use only with StandardReflect
        /// </summary>
        public bool NextRbsIsEcho
        {
            get
            {
                if (nextRbs == null)
                {
                    return false;
                }
                return nextRbs.IsEcho;
            }
            set
            {
                if (nextRbs != null)
                {
                    nextRbs.IsEcho = value;
                }
            }
        }
        #endregion StandardReflect use only

        /// <summary>
        /// Check if has a left RBS section AND isn't a RECORD START or END event
        /// </summary>
        /// <param name="olmEvent"></param>
        /// <returns></returns>
        public static bool IsLeftQualified(OlmPhysicalEvent olmEvent)
        {
            // A null event is not qualified; the overload that takes a PhysicalEvent does not
            // check its argument for null.
            return ((olmEvent != null) && IsLeftQualified(olmEvent.PhysicalEvent));
        }
        /// <summary>
        /// Check if has a left RBS section AND isn't a RECORD START or END event
        /// </summary>
        /// <param name="physicalEvent"></param>
        /// <returns></returns>
        public static bool IsLeftQualified(PhysicalEvent physicalEvent)
        {
            // Qualification is decided only by whether the left-hand fit exists; the event type is
            // not looked at here.
            MultiPulseEventAttribute attribute = physicalEvent.Tag as MultiPulseEventAttribute;
            if ((attribute != null) && (attribute.PreviousRbs.Lsa != null))
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Check if has a right RBS section AND isn't a RECORD END event
        /// </summary>
        /// <param name="olmEvent"></param>
        /// <returns></returns>
        public static bool IsRightQualified(OlmPhysicalEvent olmEvent)
        {
            return ((olmEvent != null) && IsRightQualified(olmEvent.PhysicalEvent));
        }
        /// <summary>
        /// Check if has a right RBS section AND isn't a RECORD END event
        /// </summary>
        /// <param name="physicalEvent"></param>
        /// <returns></returns>
        public static bool IsRightQualified(PhysicalEvent physicalEvent)
        {
            MultiPulseEventAttribute attribute = physicalEvent.Tag as MultiPulseEventAttribute;
            // Only the right-hand multipulse fit counts; NextRbsSinglePulse is not considered.
            if ((attribute != null) && (attribute.NextRbs.Lsa != null))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Used to copy NextPhysicalEvent attributes into PhysicalEvent
        /// </summary>
        /// <param name="sourceAttribute"></param>
        /// <param name="targetAttribute"></param>
        public static void CopyPowerAttributes(MultiPulseEventAttribute sourceAttribute, MultiPulseEventAttribute targetAttribute)
        {
            // If either side is null, nothing is copied.
            if ((sourceAttribute != null) && (targetAttribute != null))
            {
                targetAttribute.PeakSnr = sourceAttribute.PeakSnr;
                targetAttribute.PeakPower = sourceAttribute.PeakPower;
                targetAttribute.PeakPosition = sourceAttribute.PeakPosition;

                // The backing fields are written directly; pulseResolution and the RBS holders are
                // not copied.
                targetAttribute.peakPulseWidth = sourceAttribute.peakPulseWidth;
                targetAttribute.peakSaturationLevel = sourceAttribute.peakSaturationLevel;
                targetAttribute.fresnelCorrection = sourceAttribute.fresnelCorrection;

                // The trace reference is shared between the two attributes, not cloned.
                targetAttribute.PeakTrace = sourceAttribute.PeakTrace;
            }
        }
        /// <summary>
        /// Used for saving attributes to file (MultiPulseEventAttribute -> OlmPhysicalEvent.MultiPulse)
        /// </summary>
        /// <returns></returns>
        public OlmPhysicalEvent.MultiPulse ConvertToOlmPhysicalEventMultiPulse()
        {
            // The fits are turned back into saved form first, so the returned object is the
            // internal multiPulse, now overwritten; later changes to this attribute show up in it.
            multiPulse.PreviousRbs = previousRbs.ConvertToOlmPhysicalEventRbs();
            multiPulse.NextRbs = nextRbs.ConvertToOlmPhysicalEventRbs();
            multiPulse.NextRbsSinglePulse = nextRbsSinglePulse.ConvertToOlmPhysicalEventRbs();
            return multiPulse;
        }
        #region ICloneable Members
        /// <summary>
        /// this is a manufactured method call
        /// </summary>
        /// <returns></returns>
        public virtual object Clone()
        {
            // MemberwiseClone still shares every reference field with the source, so the clone
            // replaces them before it is handed out.
            MultiPulseEventAttribute clone = (MultiPulseEventAttribute)MemberwiseClone();
            clone.CloneReferenceMembers();
            return clone;
        }

        protected virtual void CloneReferenceMembers()
        {
            // Null checks matter because callers can set the RBS holders to null through the
            // public setters.
            if (multiPulse != null)
            {
                multiPulse = (OlmPhysicalEvent.MultiPulse)multiPulse.Clone();
            }
            if (previousRbs != null)
            {
                previousRbs = (RbsAttribute)previousRbs.Clone();
            }
            if(nextRbs != null)
            {
                nextRbs = (RbsAttribute)nextRbs.Clone();
            }
            if (nextRbsSinglePulse != null)
            {
                nextRbsSinglePulse = (RbsAttribute)nextRbsSinglePulse.Clone();
            }

        }
        #endregion ICloneable Members
    }
}
