/*
 * Holds the end-of-link result found for one wavelength: the end position and its tolerance, where
 * the backscatter ends, the trace and events tied to that point, and flags for out-of-range or
 * threshold-triggered detection.
 */
using System;
using Ralsanex.Otdr.SignalProcessing;

namespace Ralsanex.Olm.SignalProcessing
{
    public class EndOfLink : ICloneable
    {
        public double Wavelength;
        public double Position;
        public double EndOfRbsPosition;
        public double EndOfRbsPositionTolerance;
        public Otdr.SinglePulseTrace EndOfRbsTrace;
        public Otdr.PhysicalEvent EndOfRbsEvent;
        public OlmPhysicalEvent EndOfRbsMatchingEvent;
        
        public Boolean IsOutOfRange;
        public double PositionTolerance; // If IsOutOfRange = false
        public double RmsNoiseLevel;
        public Boolean IsTriggeredByThreshold;
        public Boolean RangeIsTooShort;
        public double MinimumEndOfFiberPosition;

        /// <summary>
        /// Unknown numbers start as NaN and references as null, so readers can tell an unset value
        /// from a real zero position.
        /// </summary>
        public EndOfLink()
        {
            Wavelength = double.NaN;
            Position = double.NaN;
            IsOutOfRange = false;

            EndOfRbsPosition = double.NaN;
            EndOfRbsPositionTolerance = double.NaN;
            EndOfRbsTrace = null;

            PositionTolerance = double.NaN;
            RmsNoiseLevel = double.NaN;
            
            EndOfRbsEvent = null;
            EndOfRbsMatchingEvent = null;
            IsTriggeredByThreshold = false;
            RangeIsTooShort = false;
            MinimumEndOfFiberPosition = double.NaN;
        }

        public virtual object Clone()
        {
            // This is a shallow copy, so the clone shares the trace and event objects with the
            // original.
            EndOfLink o = (EndOfLink)this.MemberwiseClone();
            return o;
        }

    }
}
