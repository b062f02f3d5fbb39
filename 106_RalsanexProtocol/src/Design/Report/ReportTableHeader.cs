namespace Ralsanex.Protocol.Design.Report
{
    /// <summary>
    /// This class represents a boolean component of a report.
    /// 
    /// NOTE: This class currently uses the derived property Text to store its
    /// boolean value even though it is not string.
    /// </summary>
    public class ReportTableHeader : ReportComponentText
    {
        /// <summary>
        /// The flag is kept apart from Text, so reads do not depend on parsing "Yes" or "No".
        /// </summary>
        private bool m_isIncludedInTable;

        #region Constructors

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="name">The name assigned to this ReportTableHeader.</param>
        public ReportTableHeader(string name)
            : base(name)
        {
            // Without a flag given, the header is off and the text is "No".
            IsIncludedInTable = false;
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="name">The name assigned to this ReportTableHeader.</param>
        /// <param name="isIncludedInTable">The state of the ReportTableHeader.</param>
        public ReportTableHeader(string name, bool isIncludedInTable)
            : base(name)
        {
            IsIncludedInTable = isIncludedInTable;
        }

        #endregion Constructors        

        #region Properties 
        /// <summary>
        /// Gets or sets a value indicating whether this instance is included in table.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is included in table; otherwise, <c>false</c>.
        /// </value>
        public bool IsIncludedInTable
        {
            get { return m_isIncludedInTable; }
            set { m_isIncludedInTable = value;

            // The flag is written to the report as "Yes" or "No", never as "True" or "False".
            // Every set rewrites Text, even when the value has not changed.
            if (m_isIncludedInTable == true)
            {
                Text = "Yes";
            }
            else
            {
                Text = "No";
            }
            }
        }
        #endregion
    }
}
