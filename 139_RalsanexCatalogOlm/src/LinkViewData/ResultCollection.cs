namespace Ralsanex.Catalog.Olm.LinkViewData
{
    /// <summary>
    /// Holds four result slots; each starts as a fresh ResultData so none is null after
    /// construction.
    /// </summary>
    public class ResultCollection
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ResultCollection"/> class.
        /// </summary>
        public ResultCollection()
        {
            Result1 = new ResultData();
            Result2 = new ResultData();
            Result3 = new ResultData();
            Result4 = new ResultData();
        }

        /// <summary>
        /// Gets or sets the result1.
        /// </summary>
        /// <value>
        /// The result1.
        /// </value>
        public ResultData Result1 { get; set; }

        /// <summary>
        /// Gets or sets the result2.
        /// </summary>
        /// <value>
        /// The result2.
        /// </value>
        public ResultData Result2 { get; set; }

        /// <summary>
        /// Gets or sets the result3.
        /// </summary>
        /// <value>
        /// The result3.
        /// </value>
        public ResultData Result3 { get; set; }

        /// <summary>
        /// Gets or sets the result4.
        /// </summary>
        /// <value>
        /// The result4.
        /// </value>
        public ResultData Result4 { get; set; }
    }
}
