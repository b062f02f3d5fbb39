namespace Ralsanex.Protocol.Design.Report
{
    /// <summary>
    /// Represents a value of a line of data in a report section.
    /// </summary>
    public class ReportLineValue : ReportComponentText
    {
        #region Constructors
        /// <summary>
        /// Constructor.
        /// </summary>
        public ReportLineValue()
            : base("VALUE", "")
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="text">The value of the report line.</param>
        public ReportLineValue(string text)
            : base("VALUE", text)
        {
        }

        #endregion   
    }
}
