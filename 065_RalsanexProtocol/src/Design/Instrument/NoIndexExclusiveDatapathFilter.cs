namespace Ralsanex.Protocol.Design.Instrument
{
    /// <summary>
    /// This class is used to filter out exclusively all the node instance
    /// of the datapaths. It is mainly used for datapath that do not include any
    /// instance.
    /// </summary>
    public class NoIndexExclusiveDatapathFilter : ExclusiveDatapathFilter
    {
        #region Constructor

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="nodeName"></param>
        public NoIndexExclusiveDatapathFilter(string nodeName)
            : base(nodeName)
        {
        }

        /// <summary>
        /// Overrided method that does not retrieve any index. Since all node instances will
        /// be filter this method must not add any index to the filter.
        /// </summary>
        /// <param name="key"></param>
        protected override void RetrieveIndexes(DatapathKey key)
        {
            // do not need to retrieve any index.
        }
        #endregion
    }
}
