namespace Ralsanex.Protocol.Design.Report
{
    /// <summary>
    /// This class represents a column label number component of a report.
    /// 
    /// NOTE: This class currently uses the derived property Text to store its
    /// integer value even though it is not string.
    /// </summary>
    public class ReportTableColumnLabel : ReportComponentText
    {
        /// <summary>
        /// The number is kept apart from Text so it can be read back as an int without parsing.
        /// </summary>
        int m_ColumnShouldBeShown;

        #region Constructors

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="name">The name assigned to this ReportTableColumnLabel.</param>
        public ReportTableColumnLabel(string name)
            : base(name)
        {
            // Column 1 is the default label column, the same default ReportTable passes.
            ColumnShouldBeShown = 1;
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="name">The name assigned to this ReportTableColumnLabel.</param>
        /// <param name="columnShouldBeShown">The state of the ReportTableColumnLabel.</param>
        public ReportTableColumnLabel(string name, int columnShouldBeShown)
            : base(name)
        {
            // Any int is accepted here, including zero and negative numbers; no range is checked.
            ColumnShouldBeShown = columnShouldBeShown;
        }

        #endregion Constructors        

        #region Properties 
        /// <summary>
        /// Gets or sets the number of the column used as label.
        /// </summary>
        public int ColumnShouldBeShown
        {
            get { return m_ColumnShouldBeShown; }
            // The number is mirrored into Text as a decimal string, so the report writes it as
            // element text. For example, 3 is written as "3", and -1 as "-1".
            set { m_ColumnShouldBeShown = value;
            Text = m_ColumnShouldBeShown.ToString();
            }
        }
        #endregion
    }
}
