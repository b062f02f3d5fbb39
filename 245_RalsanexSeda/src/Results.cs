/*
 * Groups a trace collection, analysis keys and two optional peak currents. The constructor gives
 * TraceCollection and AnalysisKeys empty instances, so both start non-null. Clone copies
 * shallowly, then replaces only TraceCollection with its clone, leaving AnalysisKeys shared by
 * original and copy.
 */
using System;

namespace Ralsanex.Seda
{
    public class Results : System.ICloneable
    {
        //
        // Construction and finalization.
        //

        /// <summary>
        /// Initializes a new instance of the <see cref="Results"/> class.
        /// </summary>
        public Results()
            : base()
        {
            TraceCollection = new TraceCollection();
            AnalysisKeys = new AnalysisKeys();
        }

        public TraceCollection TraceCollection { get; set; }

        public AnalysisKeys AnalysisKeys { get; set; }

        public int? PeakCurrentPulsor1 { get; set; }

        public int? PeakCurrentPulsor2 { get; set; }

        #region ICloneable Members

        public object Clone()
        {
            Results clone = (Results)MemberwiseClone();
            clone.CloneReferenceMembers();
            return clone;
        }

        protected virtual void CloneReferenceMembers()
        {
            if (TraceCollection != null)
            {
                TraceCollection = (TraceCollection)TraceCollection.Clone();
            }
        }

        #endregion ICloneable Members

        //
        // Methods
        //

        public override string ToString()
        {
            // The collection is printed through its own ToString; a null collection prints nothing
            // after the label.
            return string.Format("TraceCollection: {0}", TraceCollection);
        }
    }
}
