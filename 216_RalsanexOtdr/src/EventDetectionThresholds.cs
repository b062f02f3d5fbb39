using System;

namespace Ralsanex.Otdr
{
    /// <summary>
    /// Thresholds the event analysis of a trace detects events with: splice loss, reflectance and end
    /// of fiber (dB), macrobend, splitter and coupler detection.
    /// </summary>
    [Serializable]
    public class EventDetectionThresholds : ICloneable
    {
        private MacrobendDetectionThresholdCollection macrobendDetectionThresholds = new MacrobendDetectionThresholdCollection();

        public double SpliceLoss { get; set; }
        public double Reflectance { get; set; }
        public double EndOfFiber { get; set; }
        public double EndOfFiberWDM { get; set; }
        public bool MacrobendDetection { get; set; }

        public MacrobendDetectionThresholdCollection MacrobendDetectionThresholds
        {
            get { return this.macrobendDetectionThresholds; }
            set { this.macrobendDetectionThresholds = value; }
        }

        public bool SplitterDetection { get; set; }
        public double SplitterDetectionThreshold { get; set; }
        public CouplerDetectionType CouplerDetection { get; set; }
        public double MinimumCumulativeLoss { get; set; }

        public virtual object Clone()
        {
            EventDetectionThresholds clone = (EventDetectionThresholds)this.MemberwiseClone();
            if (this.macrobendDetectionThresholds != null)
            {
                clone.macrobendDetectionThresholds = (MacrobendDetectionThresholdCollection)this.macrobendDetectionThresholds.Clone();
            }
            return clone;
        }
    
        /// <summary>The limits of the detection thresholds the user may set: splice loss (dB), reflectance (dB), end of fiber (dB).</summary>
        public const double MinimumSpliceLoss = 0.01;
        public const double MaximumSpliceLoss = 5.0;
        public const double MinimumReflectance = -72.0;
        public const double MaximumReflectance = -11.0;
        public const double MinimumEndOfFiber = 1.0;
        public const double MaximumEndOfFiber = 20.0;
}
}
