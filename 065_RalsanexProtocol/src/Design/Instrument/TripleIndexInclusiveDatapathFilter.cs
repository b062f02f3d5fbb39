using System;

namespace Ralsanex.Protocol.Design.Instrument
{
    /// <summary>
    /// This class filters inclusively a list of datapath based with have three indexes.
    /// A datapath composed of three indexes would be filtered by this class.
    /// </summary>
    public class TripleIndexInclusiveDatapathFilter : InclusiveDatapathFilter
    {
        #region Constructor

        /// <summary>
        /// Builds the object and sets all the index at an empty string.
        /// It can be used if the datapath has zero index.
        /// </summary>
        /// <param name="nodeName"></param>
        public TripleIndexInclusiveDatapathFilter(string nodeName)
            : base(nodeName)
        {
            // If the node-only constructor is used, all three index names are empty, and each of
            // them is then passed as is to GetDatapathIndex.
            this.firstIndexName = String.Empty;
            this.secondIndexName = String.Empty;
            this.thirdIndexName = String.Empty;
        }

        /// <summary>
        /// Overloaded constructor to specify many index.
        /// </summary>
        /// <param name="nodeName">root element name of the datapath.</param>
        /// <param name="firstIndexName">Name of the first index to filter.</param>
        /// <param name="secondIndexName">Name of the second index to filter.</param>
        /// <param name="thirdIndexName">Name of the third index to filter.</param>
        public TripleIndexInclusiveDatapathFilter(string nodeName, string firstIndexName, string secondIndexName,
            string thirdIndexName)
            : this(nodeName)
        {
            // These assignments replace the empty values set by the chained constructor.
            this.firstIndexName = firstIndexName;
            this.secondIndexName = secondIndexName;
            this.thirdIndexName = thirdIndexName;
        }
        #endregion Constructor
        #region Variables

        private string firstIndexName;
        private string secondIndexName;
        private string thirdIndexName;
        #endregion

        #region Methods

        /// <summary>
        /// Retrieve from a datapathKey the first, second and third indexes
        /// and add them to the filter index list.
        /// </summary>
        /// <param name="key">full Ralsanex.Protocol.Design.Instrument.DatapathKey object.</param>
        protected override void RetrieveIndexes(DatapathKey key)
        {
            // All three values are looked up before any are added. Each one is compared with
            // String.Empty, so a null return here would throw NullReferenceException.
            string firstValue = key.GetDatapathIndex(this.nodeName,
                this.firstIndexName);

            string secondValue = key.GetDatapathIndex(this.nodeName,
                this.secondIndexName);

            string thirdValue = key.GetDatapathIndex(this.nodeName,
                this.thirdIndexName);

            // Empty results are skipped, so the filter list keeps only the indexes that were
            // found. For example, if only first and third are found, the list gets two entries and
            // the positions move up.
            if (!firstValue.Equals(String.Empty))
            {
                this.filterIndexes.Add(firstValue);
            }
            if (!secondValue.Equals(String.Empty))
            {
                this.filterIndexes.Add(secondValue);
            }
            if (!thirdValue.Equals(String.Empty))
            {
                this.filterIndexes.Add(thirdValue);
            }
        }
        #endregion
    }
}
