using System;
using System.Runtime.Serialization;
using Ralsanex.Kernos;

namespace Ralsanex.Otdr
{
    /// <summary>
    /// Thresholds the event analysis of a trace detects events with: splice loss, reflectance and end
    /// of fiber (dB), macrobend, splitter and coupler detection. Written, like its macrobend thresholds, through
    /// <see cref="ISerializableInfo"/>, which the light serializers of the configurations (142's link definition) need.
    /// </summary>
    [Serializable]
    public class EventDetectionThresholds : ICloneable, ISerializableInfo
    {
        private MacrobendDetectionThresholdCollection macrobendDetectionThresholds = new MacrobendDetectionThresholdCollection();

        public EventDetectionThresholds() { }

        [CLSCompliant(false)]
        protected EventDetectionThresholds(ISerializationInfo info, StreamingContext context)
        {
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }

            this.SpliceLoss = info.GetDouble("spliceLoss");
            this.Reflectance = info.GetDouble("reflectance");
            this.EndOfFiber = info.GetDouble("endOfFiber");
            this.EndOfFiberWDM = info.GetDouble("endOfFiberWDM");
            this.MacrobendDetection = info.GetBoolean("macrobendDetection");
            this.macrobendDetectionThresholds = (MacrobendDetectionThresholdCollection)info.GetValue("macrobendDetectionThresholds", typeof(MacrobendDetectionThresholdCollection));
            this.SplitterDetection = info.GetBoolean("splitterDetection");
            this.SplitterDetectionThreshold = info.GetDouble("splitterDetectionThreshold");
            this.CouplerDetection = (CouplerDetectionType)info.GetInt32("couplerDetection");
            this.MinimumCumulativeLoss = info.GetDouble("minimumCumulativeLoss");
        }

        [CLSCompliant(false)]
        public virtual void GetObjectData(ISerializationInfo info, StreamingContext context)
        {
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }

            info.AddValue("spliceLoss", this.SpliceLoss);
            info.AddValue("reflectance", this.Reflectance);
            info.AddValue("endOfFiber", this.EndOfFiber);
            info.AddValue("endOfFiberWDM", this.EndOfFiberWDM);
            info.AddValue("macrobendDetection", this.MacrobendDetection);
            info.AddValue("macrobendDetectionThresholds", this.macrobendDetectionThresholds);
            info.AddValue("splitterDetection", this.SplitterDetection);
            info.AddValue("splitterDetectionThreshold", this.SplitterDetectionThreshold);
            info.AddValue("couplerDetection", (int)this.CouplerDetection);
            info.AddValue("minimumCumulativeLoss", this.MinimumCumulativeLoss);
        }

        // The factory values a new trace, an analysis and the job validation template start from (its
        // "restore defaults" takes a fresh instance): each inside its limits below, splitter as in 152's template.
        public double SpliceLoss { get; set; } = 0.02;
        public double Reflectance { get; set; } = MinimumReflectance;
        public double EndOfFiber { get; set; } = 5.0;
        public double EndOfFiberWDM { get; set; }
        public bool MacrobendDetection { get; set; }

        public MacrobendDetectionThresholdCollection MacrobendDetectionThresholds
        {
            get { return this.macrobendDetectionThresholds; }
            set { this.macrobendDetectionThresholds = value; }
        }

        public bool SplitterDetection { get; set; }
        public double SplitterDetectionThreshold { get; set; } = 2.5;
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
