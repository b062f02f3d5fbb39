/*
 * Lays out the report section that shows pattern BERT alarms as a two-row table. The top row is a
 * column heading, and the second row holds the pattern-loss label and its value cell. Construction
 * builds the controls, then replaces their design-time texts with localized resources. The wrap
 * hook exposes the table and the pattern-loss row through the IPatternBertAlarmsReportView
 * properties, using items made by the supplied factory, and the unwrap hook clears them.
 * PatternLossAlarm, which the presenter reads, therefore has a value only between those two hooks.
 */
using System.ComponentModel;
using DevExpress.XtraReports.UI;
using DevExpress.XtraPrinting;

using Ralsanex.Protocol.Client.Pattern.Properties;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.Report;

namespace Ralsanex.Protocol.Client.Pattern
{
    /// <summary>
    /// Report section listing the pattern BERT alarms
    /// </summary>
    public class PatternBertAlarmsReportSection : ApplicationReportSection, IPatternBertAlarmsReportView
    {
        #region C'tors
        /// <summary>
        /// Initializes a new instance of the PatternBertAlarmsReportSection class.
        /// </summary>
        public PatternBertAlarmsReportSection()
            : base()
        {
            InitializeComponent();
            // Must follow InitializeComponent, because LoadStrings writes to cells that it
            // creates.
            LoadStrings();
        }
        #endregion

        #region ApplicationReportSection Members
        protected sealed override void OnWrapControlsInViewItems(IApplicationReportViewItemFactory factory)
        {
            BertAlarms = factory.CreateXRTableAlarmListViewViewItem(m_bertAlarms);
            PatternLossAlarm = factory.CreateXRTableRowAlarmErrorAppendageViewItem(m_patternLossAlarmRow);
        }

        protected sealed override void OnUnwrapControlsFromViewItems()
        {
            BertAlarms = null;
            PatternLossAlarm = null;
        }
        #endregion

        #region IPatternBertAlarmsReportView Members
        /// <see cref="IPatternBertAlarmsReportView.PatternLossAlarm"/>
        public IAlarmErrorAppendageViewItem PatternLossAlarm { get; private set; }
        
        /// <see cref="IPatternBertAlarmsReportView.BertAlarms"/>
        public IAlarmListViewViewItem BertAlarms { get; private set; }
        
        #endregion

        #region Private Methods
        /// <summary>
        /// Load all client specific strings
        /// </summary>
        private void LoadStrings()
        {
            m_secondsLabel.Text = LanguageResources.Seconds;
            // The label text comes from the base class's single-argument format string applied to
            // the localized name, overriding the design-time "Pattern Loss:".
            m_patternLossAlarmLabel.Text = string.Format(OneObjectLabelStringFormat, LanguageResources.PatternAlarmPatternLoss);
        }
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
        /// Cell weights repeat column by column across both rows (about 1.464, then 1.660), so the
        /// Seconds heading sits directly above the pattern-loss value cell; the two equal row
        /// weights split the 42-unit table height evenly between the rows.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_bertAlarms = new DevExpress.XtraReports.UI.XRTable();
            this.m_patternLossAlarmRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_patternLossAlarmLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_patternLossAlarm = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableRow1 = new DevExpress.XtraReports.UI.XRTableRow();
            this.xrTableCell1 = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_secondsLabel = new DevExpress.XtraReports.UI.XRTableCell();
            ((System.ComponentModel.ISupportInitialize)(this.m_bertAlarms)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            (this.m_detailBand).Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.m_bertAlarms});
            this.m_detailBand.HeightF = 52F;
            // 
            // m_bertAlarms
            // 
            this.m_bertAlarms.LocationFloat = new DevExpress.Utils.PointFloat(10F, 10F);
            this.m_bertAlarms.Name = "m_bertAlarms";
            this.m_bertAlarms.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_bertAlarms.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRow1,
            this.m_patternLossAlarmRow});
            this.m_bertAlarms.SizeF = new System.Drawing.SizeF(320F, 42F);
            this.m_bertAlarms.StylePriority.UsePadding = false;
            this.m_bertAlarms.StylePriority.UseTextAlignment = false;
            this.m_bertAlarms.TextAlignment = ((DevExpress.XtraPrinting.TextAlignment)((DevExpress.XtraPrinting.TextAlignment.TopLeft | DevExpress.XtraPrinting.TextAlignment.MiddleLeft)));
            // 
            // m_patternLossAlarmRow
            // 
            this.m_patternLossAlarmRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_patternLossAlarmLabel,
            this.m_patternLossAlarm});
            this.m_patternLossAlarmRow.Name = "m_patternLossAlarmRow";
            this.m_patternLossAlarmRow.SnapLineMargin = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_patternLossAlarmRow.Weight = 0.6720000073191365D;
            // 
            // m_patternLossAlarmLabel
            // 
            this.m_patternLossAlarmLabel.Name = "m_patternLossAlarmLabel";
            this.m_patternLossAlarmLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_patternLossAlarmLabel.StylePriority.UsePadding = false;
            this.m_patternLossAlarmLabel.Text = "Pattern Loss:";
            this.m_patternLossAlarmLabel.Weight = 1.4643998054878737D;
            // 
            // m_patternLossAlarm
            // 
            this.m_patternLossAlarm.Name = "m_patternLossAlarm";
            this.m_patternLossAlarm.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_patternLossAlarm.StylePriority.UsePadding = false;
            this.m_patternLossAlarm.Weight = 1.6596282708687438D;
            // 
            // xrTableRow1
            // 
            this.xrTableRow1.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrTableCell1,
            this.m_secondsLabel});
            this.xrTableRow1.Name = "xrTableRow1";
            this.xrTableRow1.Weight = 0.6720000073191365D;
            // 
            // xrTableCell1
            // 
            this.xrTableCell1.Name = "xrTableCell1";
            this.xrTableCell1.Weight = 1.4643998054878737D;
            // 
            // m_secondsLabel
            // 
            this.m_secondsLabel.Name = "m_secondsLabel";
            this.m_secondsLabel.Text = "Seconds:";
            this.m_secondsLabel.Weight = 1.6596282708687438D;
            // 
            // PatternBertAlarmsReportSection
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.m_detailBand});
            this.Version = "10.2";
            ((System.ComponentModel.ISupportInitialize)(this.m_bertAlarms)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }
        #endregion

        #region Private Data
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private XRTable m_bertAlarms;
        private XRTableRow m_patternLossAlarmRow;
        private XRTableCell m_patternLossAlarmLabel;
        private XRTableCell m_patternLossAlarm;
        /// <summary>
        /// Heading row; its first cell is left blank so the Seconds label lines up over the value
        /// column.
        /// </summary>
        private XRTableRow xrTableRow1;
        private XRTableCell xrTableCell1;
        private XRTableCell m_secondsLabel;
        #endregion
    }
}
