using System;
using System.Runtime.Serialization;

namespace Com.Dorlerex.Models.Fip
{
    /// <summary>
    /// Describes the maximum number of defects allowed based on their size in um.
    ///
    /// Some standards specify the maximum number of Scratches or Defects (single or combined) for each fiber and zone present, for each size range present with the addition of a global area limit(percentage)
    /// for the zone. Each zone (A, B, C, D, E, F) may have different requirements. For example, the core zone (A) may require the smaller defects (less than 1 um) to be less than 3 defects while the combined core and
    /// cladding zone (B+C) may have a limit of up to 4 defects above 1 um and the D zone may have no limit on sub-micron defect. This is illustrated in the Figure below.
    /// </summary>
    [Serializable]
    [DataContract(Name = "SizeCriterion")]
    public class SizeCriterion
    {
        /// <summary>
        /// The default constructor.
        /// </summary>
        public SizeCriterion()
        {
        }

        /// <summary>
        /// A copy constructor
        /// </summary>
        /// <param name="other">The source object to duplicate.</param>
        public SizeCriterion(SizeCriterion other)
        {
            // Index is copied unchanged so results can still be matched to this criterion after
            // duplication.
            Index = other.Index;
            // MaximumSize and MinimumSize are virtual; the copy reads through any override on the
            // source and assigns through any override on the new object.
            MaximumSize = other.MaximumSize;
            // The range is exclusive at the minimum and inclusive at the maximum: with 2 and 5, a
            // 2 µm defect is outside the range and a 5 µm defect is inside.
            MinimumSize = other.MinimumSize;
            // An allowed count of zero means no defect in this size range is tolerated.
            AllowedCount = other.AllowedCount;
        }

        /// <summary>
        /// The index of the Criterion to apply. This is used to match results, since this class will used by base and derived classes.
        /// The New implementation will use the 
        /// standard number as listed in the standard. 
        /// The Legacy implementation will use the sequence number(0 based).
        /// </summary>
        [DataMember(IsRequired = true)]
        public uint Index { get; set; }

        /// <summary>
        /// The maximum size defined in this Criterion, in UM.
        /// 
        /// The maximum is inclusive e.g,  0um &lt; size &lt;= N um
        /// </summary>
        [DataMember(IsRequired = true)]
        public virtual double MaximumSize { get; set; }

        /// <summary>
        /// The minimum size defined in this Criterion, in UM.
        ///
        /// The minimum is exclusive; e.g.,  0um &lt; size &lt;= N um
        /// </summary>
        [DataMember(IsRequired = true)]
        public virtual double MinimumSize { get; set; }

        /// <summary>
        /// The maximum allowed count of defects matched, zero includes only those defects with a size inferior to the current Criterion minSize.
        ///
        /// </summary>
        [DataMember(IsRequired = true)]
        public int AllowedCount { get; set; }

        /// <summary>
        /// The maximum size as display text in um, written beside MaximumSize in JSON.
        /// </summary>
        public string FormattedMaxSize => MaximumSize.FormatAsMicrometer();

        /// <summary>
        /// The minimum size as display text in um, written beside MinimumSize in JSON.
        /// </summary>
        public string FormattedMinSize => MinimumSize.FormatAsMicrometer();
    }
}
