namespace Ralsanex.Protocol.Design.Report
{
    /// <summary>
    /// Represents the label of a line of data in the report.
    /// </summary>
    public class ReportLineLabel : ReportComponentText
    {
       #region Constructor
        /// <summary>
        /// Constructor.
        /// </summary>
        public ReportLineLabel()
            : base("LABEL", "")
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="text">The text associated with this report line label.</param>
        public ReportLineLabel(string text)
            : base("LABEL", text)
        {
        }

        public ReportLineLabel(string text, bool showColon)
            : base("LABEL", text, showColon)
        {
            
        }

        /// <summary>
        /// Only the setter is overridden; the getter comes from the base, so Label returns the
        /// stored text and includes any appended ": ".
        /// </summary>
        public override string Text
        {
            set
            {
                // With the colon on, "Mass" is stored as "Mass: " with a trailing space. Setting
                // the text again appends to the new value, not to the old text.
                if (m_showColon == false)
                {
                    base.Text = value;
                }
                else
                {
                    base.Text = value + ": ";
                }
            }
        }

        #endregion
    }
}
