using System;

namespace Ralsanex.Protocol.Design.Instrument
{
    /// <summary>
    /// Inclusive datapath filter that filters on a single index of its node.
    /// </summary>
    public class SingleIndexInclusiveDatapathFilter : InclusiveDatapathFilter
    {
        protected string indexName;

        /// <param name="nodeName"></param>
        public SingleIndexInclusiveDatapathFilter(string nodeName) : base (nodeName)
		{
            // An empty index name is what GetDatapathIndex receives when only a node name was
            // given.
            indexName = string.Empty;
		}

        /// <param name="nodeName"></param>
        /// <param name="indexName"></param>
        public SingleIndexInclusiveDatapathFilter(string nodeName, string indexName)
			: this(nodeName)
		{
            this.indexName = indexName;
		}

        #region Implementation of abtract methods
        /// <param name="key"></param>
        protected override void RetrieveIndexes(DatapathKey key)
        {
            string index = key.GetDatapathIndex(nodeName, indexName);
            // An empty index from the key adds no constraint, so the filter then matches on node
            // name alone.
            if (!index.Equals(string.Empty))
            {
                filterIndexes.Add(index);
            }
        }

        #endregion Implementation of abstract methods
    }
}
