/*
 * Report section that serves as the header view. The designer code lays out a header-name label, a
 * rule line and a page-number field. Only the header-name label is wrapped into a view item for
 * the presenter; the page information is left to the report.
 */
using System.Windows.Forms;
using Ralsanex.Protocol.DetectionTypes;
using DevExpress.XtraReports.UI;
using Ralsanex.Protocol.Application.Report;
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Application.Framework
{
    public partial class BodyHeaderReportSection : ApplicationReportSection, IBodyHeaderReportView
    {
        /// <summary>
        /// The labels must exist before the wrap hook runs, so InitializeComponent comes first.
        /// </summary>
        public BodyHeaderReportSection()
        {
            InitializeComponent();

            LoadStrings();
        }

        /// <summary>
        /// Only the header-name label becomes a view item; the page-info control is never wrapped.
        /// </summary>
        protected sealed override void OnWrapControlsInViewItems(IApplicationReportViewItemFactory factory)
        {
            ReportHeaderName = factory.CreateXRLabelTextViewItem(m_xrLabelReportHeaderName);
        }

        protected sealed override void OnUnwrapControlsFromViewItems()
        {
            ReportHeaderName = null;
        }

        #region IBodyHeaderReportView Implementation
        /// <summary>
        /// Null outside the period between the wrap and unwrap hooks.
        /// </summary>
        public ITextViewItem ReportHeaderName { get; private set; }
        #endregion IBodyHeaderReportView Implementation

        /// <summary>
        /// Load the strings and resourcec info based on the current language.
        /// </summary>
        private void LoadStrings()
        {
        }        
    }

}
