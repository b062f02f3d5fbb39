/*
 * Holds a profile's user-defined ranges, in metres, for one port mode, plus an optional analysis
 * range kept apart from the list. Serialization writes the port mode as an int and the list as a
 * double array. The analysis range is not written, so it is null after deserialization. Assigning
 * CustomRangeList sorts the new list and clears the analysis range if the list already holds an
 * equal value. CustomRangeListWithAnalysisCustomRange then merges that range, when set, into the
 * sorted list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Ralsanex.Kernos;
using Ralsanex.Catalog.Otdr.Models.Instrument;

namespace Ralsanex.Catalog.Otdr.Configurations
{
    /// <summary>
    /// Represents the user-defined ranges (profile only)
    /// </summary>
    public class CustomRanges : ISerializableInfo, ICloneable
    {
        private CustomRange analysisCustomRange;
        /// <summary>
        /// user-defined ranges
        /// </summary>
        private List<CustomRange> customRangeList = new List<CustomRange>();

        /// <summary>
        /// Port Mode
        /// </summary>
        private PortMode portMode = PortMode.SingleMode;

        /// <summary>
        /// Initialize a new instance of the CustomRanges class for the given port mode.
        /// </summary>
        public CustomRanges(PortMode portMode)
        {
            // A SingleModeLive argument is stored as SingleMode. The deserialization constructor
            // takes the stored value without this mapping.
            if (portMode == PortMode.SingleModeLive)
                portMode = PortMode.SingleMode;

            this.portMode = portMode;
            this.analysisCustomRange = null;
        }


        #region ISerializableInfo implementation

        /// <summary>
        /// Initializes a new instance of the CustomRanges class from a serialization stream.
        /// </summary>
        /// <param name="info">The serialization data.</param>
        /// <param name="context">The streaming context.</param>
        [CLSCompliant(false)]
        protected CustomRanges(ISerializationInfo info, StreamingContext context)
        {
            if (info == null)
                throw new ArgumentNullException("info");

            // Port mode and list share one try block, so a SerializationException on the port mode
            // also leaves the list empty. The exception is swallowed.
            try
            {
                portMode = (PortMode)info.GetInt32("portMode");

                double[] customRangeListCloned = (double[])info.GetValue("customRangeList", typeof(double[]));
                for (int i = 0; i < customRangeListCloned.Count<double>(); i++)
                {
                    customRangeList.Add(new CustomRange(customRangeListCloned[i]));
                }
            }
            catch (SerializationException)
            {
            }
        }

        /// <summary>
        /// Serializes this instance.
        /// </summary>
        /// <param name="info">The serialization data.</param>
        /// <param name="context">The streaming context.</param>
        [CLSCompliant(false)]
        public virtual void GetObjectData(ISerializationInfo info, StreamingContext context)
        {
            if (info == null)
                throw new ArgumentNullException("info");

            info.AddValue("portMode", (int)portMode);


            double[] customRangeListCloned = new double[this.customRangeList.Count];

            // Create List
            for (int i = 0; i < this.customRangeList.Count; i++)
            {
                customRangeListCloned[i] = this.customRangeList[i].Range;
            }

            // Unlike CustomDurations, an empty list is still written, as a zero-length array.
            info.AddValue("customRangeList", customRangeListCloned);
        }

        #endregion


        /// <summary>
        /// Gets the port mode
        /// </summary>
        public PortMode PortMode
        {
            get
            {
                return portMode;
            }
        }

        /// <summary>
        /// Matching uses CustomRange.Equals, which compares ranges with Mathematics.DoubleCompare.
        /// A null argument or an empty list gives false.
        /// </summary>
        public bool Contains(CustomRange customRange)
        {
            bool returnValue = false;

            foreach (CustomRange role in customRangeList)
            {
                if (role.Equals(customRange))
                    return true;
            }

            return returnValue;
        }

        /// <summary>
        /// user-defined ranges
        /// </summary>
        public List<CustomRange> CustomRangeList
        {
            get
            {
                return customRangeList;
            }
            set
            {
                // If any new entry equals the current analysis range, that range is cleared
                // through its setter, so the value appears only once in the merged list. The
                // setter accepts null because the stored range never equals null.
                if (this.AnalysisCustomRange != null)
                {
                    foreach (CustomRange tempCustomRange in (from cr in value where cr.Equals(analysisCustomRange) select cr))
                    {
                        this.AnalysisCustomRange = null;
                        break;
                    }
                }

                // OrderBy puts NaN before every number, so a default-constructed CustomRange goes
                // first. For example, {20000, 1000, 5000} becomes {1000, 5000, 20000}.
                this.customRangeList = (from cr in value orderby cr.Range select cr).ToList();
            }
        }

        public List<CustomRange> CustomRangeListWithAnalysisCustomRange
        {
            get
            {
                List<CustomRange> clistWithoutAnalysisRange = this.CustomRangeList;
                CustomRange analysisClone = (this.AnalysisCustomRange == null) 
                                          ? null : (CustomRange)this.AnalysisCustomRange.Clone();

                // With no analysis range, the live list itself is returned, not a copy.
                if (this.AnalysisCustomRange == null)
                    return clistWithoutAnalysisRange;

                List<CustomRange> wightAnalysisRange = new List<CustomRange>();
                foreach (CustomRange customRange in clistWithoutAnalysisRange)
                {
                    // The analysis clone goes in before the first larger entry, then its Range
                    // becomes NaN so later comparisons fail. For example, {1000, 5000, 20000} with
                    // analysis 8000 gives {1000, 5000, 8000, 20000}.
                    if (analysisClone != null && (analysisClone.Range < customRange.Range))
                    {
                        wightAnalysisRange.Add((CustomRange)analysisClone.Clone());
                        analysisClone.Range = double.NaN;
                    }
                    wightAnalysisRange.Add(customRange);
                }
                // A range not smaller than any entry is appended, so 30000 goes last. An analysis
                // range that is itself NaN fails every test and is left out.
                if (analysisClone != null && (double.IsNaN(analysisClone.Range) == false))
                {
                    wightAnalysisRange.Add((CustomRange)analysisClone.Clone());
                    analysisClone.Range = double.NaN;
                }
                
                return wightAnalysisRange;
            }            
        }


        public CustomRange AnalysisCustomRange
        { 
            get
            {
                return this.analysisCustomRange;
            }
            internal set
            {
                // Assigns only on a change: from null to a range, or from a range to null or to an
                // unequal one. An equal value keeps the existing instance.
                if ((this.analysisCustomRange == null && value != null) ||
                    (this.analysisCustomRange != null && 
                    (this.analysisCustomRange.Equals(value) == false)))
                {
                    this.analysisCustomRange = value;
                }
            }

        }
        # region ICloneable Members

        public virtual object Clone()
        {
            // The constructor applies the SingleModeLive mapping again. Entries are copied without
            // re-sorting, and the analysis range is cloned too, which serialization does not
            // carry.
            CustomRanges clone = new CustomRanges(PortMode);

			foreach (CustomRange level in CustomRangeList)
			{
				clone.customRangeList.Add((CustomRange)level.Clone());
			}
            if (this.analysisCustomRange != null)
            {
                clone.analysisCustomRange = (CustomRange)this.analysisCustomRange.Clone();
            }
            return clone;
        }

        #endregion
    }
}
