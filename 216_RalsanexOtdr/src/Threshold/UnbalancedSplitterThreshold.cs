/*
 * Holds the fail limits for the tap and through (THRU) legs of an unbalanced splitter, keyed by a
 * ratio, a splitter ratio and an optional tag. Static factories build minimum, default and maximum
 * thresholds. Without a tag, the minimum and default limits come from a table indexed by the
 * splitter ratio's power of two, plus a logarithmic loss term. Tagged splitters get fixed or
 * caller-given limits instead. Clone deep-copies both ThresholdValue members, and serialization
 * writes five named entries.
 */
using System;
using System.Text;
using System.Runtime.Serialization;
using Ralsanex.Kernos.Threshold;
using Ralsanex.Kernos;

namespace Ralsanex.Otdr.Threshold
{
    /// <summary>
    /// Specifies threshold values for unbalanced splitter
    /// testing.
    /// </summary>
    [global::System.Serializable]
    [DataContract(Name = "OtdrUnbalancedSplitterThreshold")]
    public class UnbalancedSplitterThreshold : ICloneable, ISerializableInfo
    {
        /// <summary>
        /// The fraction fed to the through-loss formula; the tap limit uses 1 − ratio, so computed
        /// limits are finite only for ratios strictly between 0 and 1.
        /// </summary>
        private float ratio;
        /// <summary>
        /// Picks the table row: 2 maps to index 0, 4 to 1, and so on up to 128 at index 6.
        /// </summary>
        private int splitterRatio;
        private ThresholdValue tapLoss;
        private ThresholdValue thruLoss;
        private string tag;

        // Contructors

        /// <summary>
        /// Initializes a new instance of the <see cref="UnbalancedSplitterThreshold"/> class.
        /// </summary>
        public UnbalancedSplitterThreshold()
                        
        {
        }

        [global::System.Diagnostics.DebuggerNonUserCode()]
        [global::System.CLSCompliant(false)]
        protected UnbalancedSplitterThreshold(ISerializationInfo info, StreamingContext context)
                    
        {
            try
            {
                // A missing entry ends the reads, leaving that field and the later ones at their
                // defaults.
                this.ratio = info.GetSingle("ratio");
                this.splitterRatio = info.GetInt32("splitterRatio");
                this.tapLoss = (ThresholdValue)info.GetValue("tapLoss", typeof(ThresholdValue));
                this.thruLoss = (ThresholdValue)info.GetValue("thruLoss", typeof(ThresholdValue));
                this.tag = info.GetString("tag");
            }
            catch (SerializationException) { }
        }

        [global::System.CLSCompliant(false)]
        public virtual void GetObjectData(ISerializationInfo info, StreamingContext context)
                    
        {
            // Throws ArgumentNullException before any entry is written.
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }
            info.AddValue("ratio", this.ratio);
            info.AddValue("splitterRatio", this.splitterRatio);
            info.AddValue("tapLoss", this.tapLoss);
            info.AddValue("thruLoss", this.thruLoss);
            info.AddValue("tag", this.tag);
        }

        public virtual object Clone()
        {
            UnbalancedSplitterThreshold threshold =
                (UnbalancedSplitterThreshold)this.MemberwiseClone();
            // The copy shares tag, an immutable string, but gets its own tap and through values,
            // so editing one threshold leaves the other unchanged.
            threshold.CloneReferenceMembers();
            return threshold;
        }

        protected virtual void CloneReferenceMembers()
        {
            if (this.tapLoss != null)
            { this.tapLoss = (ThresholdValue)this.tapLoss.Clone(); }
            if (this.thruLoss != null)
            { this.thruLoss = (ThresholdValue)this.thruLoss.Clone(); }
        }

        // Properties

        /// <summary>
        /// Gets or sets the ratio.
        /// </summary>
        [DataMember(IsRequired = false)]
        public float Ratio
        {
            get { return this.ratio; }
            set { this.ratio = value; }
        }

        /// <summary>
        /// Gets or sets the splitter ratio.
        /// </summary>
        [DataMember(IsRequired = false)]
        public int SplitterRatio
        {
            get { return this.splitterRatio; }
            set { this.splitterRatio = value; }
        }

        /// <summary>
        /// Gets or sets the minimum loss on the tap chanel.
        /// </summary>
        [DataMember(IsRequired = false)]
        public ThresholdValue TapLoss
        {
            get { return this.tapLoss; }
            set { this.tapLoss = value; }
        }

        /// <summary>
        /// Gets or sets the minimum loss on the THRU chanel.
        /// </summary>
        [DataMember(IsRequired = false)]
        public ThresholdValue ThruLoss
        {
            get { return this.thruLoss; }
            set { this.thruLoss = value; }
        }

        /// <summary>
        /// Gets or sets the splitter tag.
        /// </summary>
        [DataMember(IsRequired = false)]
        public string Tag
        {
            get { return this.tag; }
            set { this.tag = value; }
        }

        // Static creation methods

        /// <summary>
        /// Create a minimum UnbalancedSplitterThreshold with the specified ratio.
        /// </summary>
        /// <param name="ratio">The ratio.</param>
        /// <param name="splitterRatio">Splitter ratio.</param>
        /// <returns></returns>
        public static UnbalancedSplitterThreshold CreateMinimum(float ratio, int splitterRatio)
        {
            // An empty tag selects the computed limits.
            return CreateMinimum(ratio, splitterRatio, String.Empty);
        }

        /// <summary>
        /// Create a minimum UnbalancedSplitterThreshold with the specified ratio and tag.
        /// </summary>
        /// <param name="ratio">The ratio.</param>
        /// <param name="splitterRatio">Splitter ratio.</param>
        /// <param name="tag">The splitter tag.</param>
        /// <returns></returns>
        public static UnbalancedSplitterThreshold CreateMinimum(float ratio, int splitterRatio, string tag)
        {
            // The tap and through values are new instances, so thresholds built here share no
            // ThresholdValue objects.
            UnbalancedSplitterThreshold threshold = new UnbalancedSplitterThreshold();
            threshold.Ratio = ratio;
            threshold.SplitterRatio = splitterRatio;
            threshold.TapLoss = new ThresholdValue();
            threshold.ThruLoss = new ThresholdValue();
            threshold.Tag = tag;

            // With a tag, both fail limits are set to 0 instead of being computed.
            if (String.IsNullOrEmpty(tag))
            {
                threshold.TapLoss.Fail =
                    GetMinAllowedTapLossThresholdValue(ratio, splitterRatio);
                threshold.ThruLoss.Fail =
                    GetMinAllowedThruLossThresholdValue(ratio);
            }
            else
            {
                threshold.TapLoss.Fail = 0;
                threshold.ThruLoss.Fail = 0;
            }

            return threshold;
        }

        /// <summary>
        /// Create a default UnbalancedSplitterThreshold with the specified ratio.
        /// </summary>
        /// <param name="ratio">The ratio.</param>
        /// <returns></returns>
        public static UnbalancedSplitterThreshold CreateDefault(float ratio, int splitterRatio)
        {
            // A null tag sends this overload down the computed path, so the two tag defaults of 0
            // are not used.
            return CreateDefault(ratio, splitterRatio, 0, 0, null);
        }

        /// <summary>
        /// Create a default UnbalancedSplitterThreshold with the specified ratio and tag.
        /// </summary>
        /// <param name="ratio">The ratio.</param>
        /// <returns></returns>
        public static UnbalancedSplitterThreshold CreateDefault(float ratio, int splitterRatio,
            double defaultThruWhenTag, double defaultTapWhenTag, string tag)
        {
            UnbalancedSplitterThreshold threshold = new UnbalancedSplitterThreshold();
            threshold.Ratio = ratio;
            threshold.SplitterRatio = splitterRatio;
            threshold.TapLoss = new ThresholdValue();
            // Applicable is set to true only in this factory; the minimum and maximum factories
            // leave it at the ThresholdValue default.
            threshold.TapLoss.Applicable = true;
            threshold.ThruLoss = new ThresholdValue();
            threshold.ThruLoss.Applicable = true;
            threshold.Tag = tag;

            if (String.IsNullOrEmpty(tag))
            {
                threshold.TapLoss.Fail =
                    GetDefaultTapLossThresholdValue(ratio, splitterRatio);
                threshold.ThruLoss.Fail =
                    GetDefaultThruLossThresholdValue(ratio);
            }
            else
            {
                // With a tag, the caller's values are used as given: defaultThruWhenTag goes to
                // TapLoss and defaultTapWhenTag goes to ThruLoss.
                threshold.TapLoss.Fail = defaultThruWhenTag;
                threshold.ThruLoss.Fail = defaultTapWhenTag;
            }

            return threshold;
        }

        /// <summary>
        /// Create a maximum UnbalancedSplitterThreshold with the specified ratio.
        /// </summary>
        /// <param name="ratio">The ratio.</param>
        /// <returns></returns>
        public static UnbalancedSplitterThreshold CreateMaximum(float ratio, int splitterRatio)
        {
            return CreateMaximum(ratio, splitterRatio, String.Empty);
        }

        /// <summary>
        /// Create a maximum UnbalancedSplitterThreshold with the specified ratio and tag.
        /// </summary>
        /// <param name="ratio">The ratio.</param>
        /// <returns></returns>
        public static UnbalancedSplitterThreshold CreateMaximum(float ratio, int splitterRatio, string tag)
        {
            UnbalancedSplitterThreshold threshold = new UnbalancedSplitterThreshold();
            threshold.Ratio = ratio;
            threshold.SplitterRatio = splitterRatio;
            threshold.TapLoss = new ThresholdValue();
            threshold.Tag = tag;
            threshold.ThruLoss = new ThresholdValue();

            // The maximum limits are fixed at 35 for tap and 10 for through, whatever the ratio;
            // the tag is only stored.
            threshold.TapLoss.Fail = 35;
            threshold.ThruLoss.Fail = 10;

            return threshold;
        }

        /// <summary>
        /// Base tap loss for each splitter size, indexed by log2 of the splitter ratio minus one.
        /// </summary>
        static readonly double[] splitterDefaultLossThresholds = new[] {
            4.5, 8.5, 12.0, 15.0, 18.5, 22.0, 25.5 };
        

        private static double GetDefaultThruLossThresholdValue(float ratio)
        {
            // NaN passes through, a ratio above 1 gives 0, and a ratio of 0 or less gives positive
            // infinity. Otherwise the result is 10·log10(1/ratio) plus 0.6; for example, 0.5 gives
            // about 3.01 + 0.6 = 3.61.
            if (double.IsNaN(ratio))
                return double.NaN;
            if (ratio > 1.0F)
                return 0;
            if (ratio > 0.0F)
                return -10 * Math.Log10(ratio) + 0.6;
            return double.PositiveInfinity;
        }

        private static double GetDefaultTapLossThresholdValue(float ratio, int splitterRatio)
        {
            double result = double.NaN;
            // determine if the typical threshold applies
            if (splitterRatio > 1)
            {
                // The index is log2(splitterRatio) − 1, rounded: 8 gives 2 (12.0), 6 gives
                // round(1.585) = 2 as well, and 256 gives 7, which is past the table and returns
                // NaN. A splitter ratio of 1 or less skips this block and also returns NaN.
                int i = (int)Math.Round(Math.Log(splitterRatio) / Math.Log(2) - 1);
                if (i >= UnbalancedSplitterThreshold.splitterDefaultLossThresholds.Length)
                    return double.NaN;

                result = UnbalancedSplitterThreshold.splitterDefaultLossThresholds[i];
                // Applying the through-loss formula to 1 − ratio adds the tap leg's share. For
                // example, splitterRatio 8 with ratio 0.9 gives 12.0 + about 10.6 = 22.6. A ratio
                // of 1 or more makes this term infinite.
                result = result + GetDefaultThruLossThresholdValue(1.0F - ratio);
            }
            return result;
        }

        /// <summary>
        /// Minimum counterpart of the default table, indexed the same way.
        /// </summary>
        static readonly double[] splitterMinLossThresholds = new[] {
            2.5, 5.5, 8.5, 11.5, 14.6 ,  17.6, 20.6 };

        private static double GetMinAllowedThruLossThresholdValue(float ratio)
        {
            if (double.IsNaN(ratio))
                return double.NaN;
            if (ratio > 1.0F)
                return 0;
            // Same shape as the default formula but 0.5 lower and floored at 0; for example, 0.5
            // gives 3.01 − 0.5 = 2.51 and 0.95 gives 0.
            if (ratio > 0.0F)
                return Math.Max(0, -10 * Math.Log10(ratio) - 0.5);
            return double.PositiveInfinity;
        }

        private static double GetMinAllowedTapLossThresholdValue(float ratio, int splitterRatio)
        {
            double result = double.NaN;
            // determine if the typical threshold applies
            if (splitterRatio > 1)
            {
                // Same index rule as the default tap table; an index of 7 or more returns NaN.
                int i = (int)Math.Round(Math.Log(splitterRatio) / Math.Log(2) - 1);
                if (i >= UnbalancedSplitterThreshold.splitterMinLossThresholds.Length)
                    return double.NaN;

                // For splitterRatio 8 and ratio 0.9 this gives 8.5 + (10 − 0.5) = 18.0.
                result = UnbalancedSplitterThreshold.splitterMinLossThresholds[i];
                result = result + GetMinAllowedThruLossThresholdValue(1.0F - ratio);
                result = Math.Max(0, result);
            }
            return result;
        }

        
    }
}
