/*
 * Report section that serves as the footer view. It shows the file name label and the date label
 * built by the designer code. When the base class calls the wrap hook, the two labels are wrapped
 * into view items that the footer presenter writes to, and the unwrap hook releases them.
 */
using System.Windows.Forms;
using Ralsanex.Protocol.DetectionTypes;
using DevExpress.XtraReports.UI;
using Ralsanex.Protocol.Application.Report;
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Application.Framework
{
    public partial class BodyFooterReportSection : ApplicationReportSection, IBodyFooterReportView
    {
        /// <summary>
        /// InitializeComponent creates the labels, so it has to run before
        /// OnWrapControlsInViewItems can wrap them.
        /// </summary>
        public BodyFooterReportSection()
        {
            InitializeComponent();

            LoadStrings();
        }

        /// <summary>
        /// The file name label is wrapped as a text item and the date label as a date-time item,
        /// which matches the presenter types used for them.
        /// </summary>
        protected sealed override void OnWrapControlsInViewItems(IApplicationReportViewItemFactory factory)
        {
            ReportFileName = factory.CreateXRLabelTextViewItem(m_xrLabelFileName);

            ReportDate = factory.CreateXRLabelDateTimeViewItem(m_xrLabelDate);
        }

        /// <summary>
        /// After this, both view properties are null until the next wrap.
        /// </summary>
        protected sealed override void OnUnwrapControlsFromViewItems()
        {
            ReportFileName = null;

            ReportDate = null;
        }

        #region IBodyFooterReportView Implementation
        /// <summary>
        /// Set only by the wrap and unwrap hooks; the setters are private.
        /// </summary>
        public ITextViewItem ReportFileName { get; private set; }
        public IDateTimeViewItem ReportDate { get; private set; }
        #endregion IBodyFooterReportView Implementation

        /// <summary>
        /// Load the strings and resourcec info based on the current language.
        /// </summary>
        private void LoadStrings()
        {
        }        
    }

}
