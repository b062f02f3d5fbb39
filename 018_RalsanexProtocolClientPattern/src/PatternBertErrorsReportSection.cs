/*
 * Lays out the report section that shows pattern BERT errors as a four-column table. The top row
 * holds the Seconds, Count and Rate headings, and the second row holds the bit-error label and its
 * three value cells. Construction builds the controls and then overwrites their design-time texts
 * with localized resources. The wrap hook publishes the table and the bit-error row as view items
 * made by the supplied factory, and the unwrap hook sets both back to null. The presenter's
 * BitErrorError item comes from this section.
 */
using System.ComponentModel;
using System.Drawing;
using DevExpress.XtraReports.UI;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.Report;
using Ralsanex.Protocol.Client.Pattern.Properties;

namespace Ralsanex.Protocol.Client.Pattern
{
    /// <summary>
    /// Report section listing the pattern BERT errors
    /// </summary>
    public class PatternBertErrorsReportSection : ApplicationReportSection, IPatternBertErrorsReportView
    {
        #region C'tors
        /// <summary>
        /// Initializes a new instance of the PatternBertErrorsReportSection class.
        /// </summary>
        public PatternBertErrorsReportSection()
            : base()
        {
            InitializeComponent();
            // Runs after InitializeComponent, since it assigns Text on the cells that method
            // creates.
            LoadStrings();
        }
        #endregion

        #region ApplicationReportSection Members
        protected sealed override void OnWrapControlsInViewItems(IApplicationReportViewItemFactory factory)
        {
            BertErrors = factory.CreateXRTableAlarmListViewViewItem(m_BertErrors);
            // Wrapping the whole row hands the factory the label and all three value cells
            // together.
            BitErrorError = factory.CreateXRTableRowAlarmErrorAppendageViewItem(m_bitErrorErrorRow);
        }

        protected sealed override void OnUnwrapControlsFromViewItems()
        {
            BertErrors = null;
            BitErrorError = null;
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Load all client specific strings
        /// </summary>
        private void LoadStrings()
        {
            m_secondsLabel.Text = LanguageResources.Seconds;
            m_countLabel.Text = LanguageResources.Count;
            m_rateLabel.Text = LanguageResources.Rate;
            // Only the row label goes through the base class's single-argument format; the three
            // headings take the resource strings as they are.
            m_bitErrorErrorLabel.Text = string.Format(OneObjectLabelStringFormat, LanguageResources.BitError);
        }
        #endregion

        #region IPatternBertErrorsReportView Members
        /// <see cref="IPatternBertErrorsReportView.BitErrorError"/>
        public IAlarmErrorAppendageViewItem BitErrorError { get; private set; }

        /// <see cref="IPatternBertErrorsReportView.BertErrors"/>
        public IAlarmListViewViewItem BertErrors { get; private set; }
        #endregion

        #region IDispose
        /// <summary>
        /// This method is called by the Dispose() method of the base class.
        /// This method is designed for implementation of the Dispose pattern.
        /// </summary>
        /// <param name="disposing">If true, is called from the Dispose() method,
        /// to dispose managed resources; if false, is called
        /// from the finalizer, to dispose unmanaged resources.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region InitializeComponent
        /// <summary>
        /// Each column's cell weight is the same in both rows (about 0.702, then three near 0.803),
        /// which keeps every heading above its value cell. The table is 620 units wide, compared
        /// with 320 in the alarms section.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_BertErrors = new DevExpress.XtraReports.UI.XRTable();
            this.m_bitErrorErrorRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_bitErrorErrorLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_bitErrorSecondsError = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_bitErrorCountError = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_bitErrorRateError = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableRow1 = new DevExpress.XtraReports.UI.XRTableRow();
            this.xrTableCell1 = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_secondsLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_countLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_rateLabel = new DevExpress.XtraReports.UI.XRTableCell();
            ((System.ComponentModel.ISupportInitialize)(this.m_BertErrors)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            (this.m_detailBand).Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.m_BertErrors});
            this.m_detailBand.HeightF = 52F;
            // 
            // m_BertErrors
            // 
            this.m_BertErrors.LocationFloat = new DevExpress.Utils.PointFloat(10F, 10F);
            this.m_BertErrors.Name = "m_BertErrors";
            this.m_BertErrors.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_BertErrors.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRow1,
            this.m_bitErrorErrorRow});
            this.m_BertErrors.SizeF = new System.Drawing.SizeF(620F, 42F);
            this.m_BertErrors.StylePriority.UsePadding = false;
            this.m_BertErrors.StylePriority.UseTextAlignment = false;
            this.m_BertErrors.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // m_bitErrorErrorRow
            // 
            this.m_bitErrorErrorRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_bitErrorErrorLabel,
            this.m_bitErrorSecondsError,
            this.m_bitErrorCountError,
            this.m_bitErrorRateError});
            this.m_bitErrorErrorRow.Name = "m_bitErrorErrorRow";
            this.m_bitErrorErrorRow.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_bitErrorErrorRow.StylePriority.UsePadding = false;
            this.m_bitErrorErrorRow.Weight = 0.91636388723175191D;
            // 
            // m_bitErrorErrorLabel
            // 
            this.m_bitErrorErrorLabel.Name = "m_bitErrorErrorLabel";
            this.m_bitErrorErrorLabel.Text = "Bit Error:";
            this.m_bitErrorErrorLabel.Weight = 0.70243900444486682D;
            // 
            // m_bitErrorSecondsError
            // 
            this.m_bitErrorSecondsError.Name = "m_bitErrorSecondsError";
            this.m_bitErrorSecondsError.Weight = 0.80278739312314611D;
            // 
            // m_bitErrorCountError
            // 
            this.m_bitErrorCountError.Name = "m_bitErrorCountError";
            this.m_bitErrorCountError.Weight = 0.80278744738471762D;
            // 
            // m_bitErrorRateError
            // 
            this.m_bitErrorRateError.Name = "m_bitErrorRateError";
            this.m_bitErrorRateError.Weight = 0.8027874168862463D;
            // 
            // xrTableRow1
            // 
            this.xrTableRow1.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrTableCell1,
            this.m_secondsLabel,
            this.m_countLabel,
            this.m_rateLabel});
            this.xrTableRow1.Name = "xrTableRow1";
            this.xrTableRow1.Weight = 0.91636388723175191D;
            // 
            // xrTableCell1
            // 
            this.xrTableCell1.Name = "xrTableCell1";
            this.xrTableCell1.Weight = 0.70243900444486682D;
            // 
            // m_secondsLabel
            // 
            this.m_secondsLabel.Name = "m_secondsLabel";
            this.m_secondsLabel.Text = "Seconds:";
            this.m_secondsLabel.Weight = 0.80278739312314611D;
            // 
            // m_countLabel
            // 
            this.m_countLabel.Name = "m_countLabel";
            this.m_countLabel.Text = "Count:";
            this.m_countLabel.Weight = 0.80278744738471762D;
            // 
            // m_rateLabel
            // 
            this.m_rateLabel.Name = "m_rateLabel";
            this.m_rateLabel.Text = "Rate:";
            this.m_rateLabel.Weight = 0.8027874168862463D;
            // 
            // PatternBertErrorsReportSection
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.m_detailBand});
            this.Version = "10.2";
            ((System.ComponentModel.ISupportInitialize)(this.m_BertErrors)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }
        #endregion

        #region Private Data
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private XRTable m_BertErrors;
        private XRTableRow m_bitErrorErrorRow;
        private XRTableCell m_bitErrorErrorLabel;
        private XRTableCell m_bitErrorSecondsError;
        private XRTableCell m_bitErrorCountError;
        private XRTableCell m_bitErrorRateError;
        /// <summary>
        /// Heading row; its first cell stays empty so the headings line up over the value columns.
        /// </summary>
        private XRTableRow xrTableRow1;
        private XRTableCell xrTableCell1;
        private XRTableCell m_secondsLabel;
        private XRTableCell m_countLabel;
        private XRTableCell m_rateLabel;
        #endregion
    }
}
