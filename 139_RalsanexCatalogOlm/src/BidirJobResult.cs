namespace Ralsanex.Catalog.Olm
{
    using System;
    using System.Collections.Generic;
    using Ralsanex.Catalog.Optical;
    using Ralsanex.Kernos;

    [Serializable]
    public class BidirJobResult
    {
        public BidirJobResult()
        {
            // Lists start empty rather than null so callers can add values right away.
            this.LinkLoss = new List<BidirJobResultValue>();
            this.LinkOrl = new List<BidirJobResultValue>();
        }

        public void Clone(BidirJobResult resultToClone, bool cloneStatus)
        {
            // New lists are made, but the BidirJobResultValue items are shared with the source, so
            // editing a value changes both results.
            this.LinkLoss = new List<BidirJobResultValue>(resultToClone.LinkLoss);
            this.LinkOrl = new List<BidirJobResultValue>(resultToClone.LinkOrl);
            this.Status = resultToClone.Status;
            this.TestComplete = resultToClone.TestComplete;
            // LinkLength is copied by reference, not duplicated.
            this.LinkLength = resultToClone.LinkLength;
            // The three measure states are copied only when cloneStatus is true; otherwise they
            // keep whatever this instance already held.
            if (cloneStatus)
            {
                this.ABMeasure = resultToClone.ABMeasure;
                this.BAMeasure = resultToClone.BAMeasure;
                this.BidirMeasure = resultToClone.BidirMeasure;
            }
        }

        /// <summary>
        /// Gets or sets the bidir job status.
        /// </summary>
        [CLSCompliant(false)]
        public PassFailStatus Status
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets link length.
        /// </summary>
        public BidirJobResultValue LinkLength
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the link loss values.
        /// </summary>
        public List<BidirJobResultValue> LinkLoss
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the link orl values.
        /// </summary>
        public List<BidirJobResultValue> LinkOrl
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the A->B measure state.
        /// </summary>
        public MeasureState ABMeasure
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the B->A measure state.
        /// </summary>
        public MeasureState BAMeasure
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the bidir measure state.
        /// </summary>
        public MeasureState BidirMeasure
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets if the test point has been tested.
        /// </summary>
        public bool TestComplete
        {
            get;
            set;
        }
    }
}
