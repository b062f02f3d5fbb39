using DevExpress.XtraReports.UI;
using Ralsanex.Protocol.Application.Report;
using Ralsanex.Protocol.Client.Pattern.Properties;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Ralsanex.Protocol.Client.Pattern
{
    public class DualRxSDTResultsReportSection : ApplicationReportSection, IDualRxSDTResultsReportView
    {
        #region Member Variables

        private IContainer components;
        private XRTable m_p2SdtResultsTable;
        private XRTableRow xrTableRow2;
        private XRTableCell m_lblP2;
        private XRTableRow m_p2SdtVerdictRow;
        private XRTableCell m_p2SdtverdictLabel;
        private XRTableCell m_p2SdtVerdict;
        private XRTableRow m_p2LongestRow;
        private XRTableCell m_p2LongestSdtLabel;
        private XRTableCell m_p2LongestSDT;
        private XRTableRow m_p2ShortestRow;
        private XRTableCell m_p2ShortestSdtLabel;
        private XRTableCell m_p2ShortestSDT;
        private XRTableRow m_p2LastRow;
        private XRTableCell m_p2LastSdtLabel;
        private XRTableCell m_p2LastSDT;
        private XRTableRow m_averageRow;
        private XRTableCell m_p2AverageSdtLabel;
        private XRTableCell m_p2AverageSDT;
        private XRTableRow m_totalRow;
        private XRTableCell m_p2TotalSdtLabel;
        private XRTableCell m_p2TotalSDT;
        private XRTableRow m_p2SdtCountRow;
        private XRTableCell m_p2SdCountLabel;
        private XRTableCell m_p2ServiceDisruptionCount;
        private XRTable m_p1SdtResultsTable;
        private XRTableRow m_p1Row;
        private XRTableCell m_p1Cell;
        private XRTableRow m_p1SdtVerdictRow;
        private XRTableCell m_p1SdtverdictLabel;
        private XRTableCell m_p1SdtVerdict;
        private XRTableRow m_p1LongestRow;
        private XRTableCell m_p1LongestSdtLabel;
        private XRTableCell m_p1LongestSDT;
        private XRTableRow m_p1ShortestRow;
        private XRTableCell m_p1ShortestSdtLabel;
        private XRTableCell m_p1ShortestSDT;
        private XRTableRow m_p1LastRow;
        private XRTableCell m_p1LastSdtLabel;
        private XRTableCell m_p1LastSDT;
        private XRTableRow m_p1AverageRow;
        private XRTableCell m_p1AverageSdtLabel;
        private XRTableCell m_p1AverageSDT;
        private XRTableRow m_p1TotalRow;
        private XRTableCell m_p1TotalSdtLabel;
        private XRTableCell m_p1TotalSDT;
        private XRTableRow m_p1SdtCountRow;
        private XRTableCell m_p1SdCountLabel;
        private XRTableCell m_p1ServiceDisruptionCount;
        private XRTableRow m_sdtDisabledRow;
        private XRTableCell m_sdtDisabledCell;
        private bool m_isSdtMonitored;

        #endregion

        #region Constructors

        public DualRxSDTResultsReportSection()
        {
            InitializeComponent();
            LoadStrings();
            AdjustReportToCurrentTestMode();
        }

        #endregion

        #region Overrides

        protected sealed override void OnWrapControlsInViewItems(IApplicationReportViewItemFactory factory)
        {
            this.P1SDTPassFailVerdict = factory.CreateXRLabelAlarmViewItem(m_p1SdtVerdict);
            this.P1DisruptionTimeLongestLabel = factory.CreateXRLabelTextViewItem(m_p1LongestSdtLabel);
            this.P1DisruptionTimeLongestValue = factory.CreateXRLabelTextViewItem(m_p1LongestSDT);
            this.P1DisruptionTimeShortestLabel = factory.CreateXRLabelTextViewItem(m_p1ShortestSdtLabel);
            this.P1DisruptionTimeShortestValue = factory.CreateXRLabelTextViewItem(m_p1ShortestSDT);
            this.P1DisruptionTimeLastLabel = factory.CreateXRLabelTextViewItem(m_p1LastSdtLabel);
            this.P1DisruptionTimeLastValue = factory.CreateXRLabelTextViewItem(m_p1LastSDT);
            this.P1DisruptionTimeAverageLabel = factory.CreateXRLabelTextViewItem(m_p1AverageSdtLabel);
            this.P1DisruptionTimeAverageValue = factory.CreateXRLabelTextViewItem(m_p1AverageSDT);
            this.P1DisruptionTimeTotalLabel = factory.CreateXRLabelTextViewItem(m_p1TotalSdtLabel);
            this.P1DisruptionTimeTotalValue = factory.CreateXRLabelTextViewItem(m_p1TotalSDT);
            this.P1DisruptionCountLabel = factory.CreateXRLabelTextViewItem(m_p1SdCountLabel);
            this.P1DisruptionCount = factory.CreateXRLabelTextViewItem(m_p1ServiceDisruptionCount);

            this.P2SDTPassFailVerdict = factory.CreateXRLabelAlarmViewItem(m_p2SdtVerdict);
            this.P2DisruptionTimeLongestLabel = factory.CreateXRLabelTextViewItem(m_p2LongestSdtLabel);
            this.P2DisruptionTimeLongestValue = factory.CreateXRLabelTextViewItem(m_p2LongestSDT);
            this.P2DisruptionTimeShortestLabel = factory.CreateXRLabelTextViewItem(m_p2ShortestSdtLabel);
            this.P2DisruptionTimeShortestValue = factory.CreateXRLabelTextViewItem(m_p2ShortestSDT);
            this.P2DisruptionTimeLastLabel = factory.CreateXRLabelTextViewItem(m_p2LastSdtLabel);
            this.P2DisruptionTimeLastValue = factory.CreateXRLabelTextViewItem(m_p2LastSDT);
            this.P2DisruptionTimeAverageLabel = factory.CreateXRLabelTextViewItem(m_p2AverageSdtLabel);
            this.P2DisruptionTimeAverageValue = factory.CreateXRLabelTextViewItem(m_p2AverageSDT);
            this.P2DisruptionTimeTotalLabel = factory.CreateXRLabelTextViewItem(m_p2TotalSdtLabel);
            this.P2DisruptionTimeTotalValue = factory.CreateXRLabelTextViewItem(m_p2TotalSDT);
            this.P2DisruptionCountLabel = factory.CreateXRLabelTextViewItem(m_p2SdCountLabel);
            this.P2DisruptionCount = factory.CreateXRLabelTextViewItem(m_p2ServiceDisruptionCount);
        }

        protected sealed override void OnUnwrapControlsFromViewItems()
        {
            this.P1SDTPassFailVerdict = null;
            this.P1DisruptionTimeLongestLabel = null;
            this.P1DisruptionTimeLongestValue = null;
            this.P1DisruptionTimeShortestLabel = null;
            this.P1DisruptionTimeShortestValue = null;
            this.P1DisruptionTimeLastLabel = null;
            this.P1DisruptionTimeLastValue = null;
            this.P1DisruptionTimeAverageLabel = null;
            this.P1DisruptionTimeAverageValue = null;
            this.P1DisruptionTimeTotalLabel = null;
            this.P1DisruptionTimeTotalValue = null;
            this.P1DisruptionCountLabel = null;
            this.P1DisruptionCount = null;

            this.P2SDTPassFailVerdict = null;
            this.P2DisruptionTimeLongestLabel = null;
            this.P2DisruptionTimeLongestValue = null;
            this.P2DisruptionTimeShortestLabel = null;
            this.P2DisruptionTimeShortestValue = null;
            this.P2DisruptionTimeLastLabel = null;
            this.P2DisruptionTimeLastValue = null;
            this.P2DisruptionTimeAverageLabel = null;
            this.P2DisruptionTimeAverageValue = null;
            this.P2DisruptionTimeTotalLabel = null;
            this.P2DisruptionTimeTotalValue = null;
            this.P2DisruptionCountLabel = null;
            this.P2DisruptionCount = null;
        }

        #endregion

        #region Private methods

        private void LoadStrings()
        {
            m_sdtDisabledCell.Text = LanguageResources.SDTDisabled;

            m_p1Cell.Text = LanguageResources.PortPosition_Port1;
            m_p1SdtverdictLabel.Text = string.Format("{0} {1}:", LanguageResources.ServiceDisruptionTime, LanguageResources.PassFailVerdict);
            m_p1LongestSdtLabel.Text = string.Format(ApplicationReportSection.OneObjectLabelStringFormat, LanguageResources.LongestSdtMs);
            m_p1ShortestSdtLabel.Text = string.Format(ApplicationReportSection.OneObjectLabelStringFormat, LanguageResources.ShortestSdtMs);
            m_p1LastSdtLabel.Text = string.Format(ApplicationReportSection.OneObjectLabelStringFormat, LanguageResources.LastSdtMs);
            m_p1AverageSdtLabel.Text = string.Format(ApplicationReportSection.OneObjectLabelStringFormat, LanguageResources.AverageSdtMs);
            m_p1TotalSdtLabel.Text = string.Format(ApplicationReportSection.OneObjectLabelStringFormat, LanguageResources.TotalSdts);
            m_p1SdCountLabel.Text = string.Format(ApplicationReportSection.OneObjectLabelStringFormat, LanguageResources.ServiceDisruptionCount);

            m_lblP2.Text = LanguageResources.PortPosition_Port2;
            m_p2SdtverdictLabel.Text = string.Format("{0} {1}:", LanguageResources.ServiceDisruptionTime, LanguageResources.PassFailVerdict);
            m_p2LongestSdtLabel.Text = string.Format(ApplicationReportSection.OneObjectLabelStringFormat, LanguageResources.LongestSdtMs);
            m_p2ShortestSdtLabel.Text = string.Format(ApplicationReportSection.OneObjectLabelStringFormat, LanguageResources.ShortestSdtMs);
            m_p2LastSdtLabel.Text = string.Format(ApplicationReportSection.OneObjectLabelStringFormat, LanguageResources.LastSdtMs);
            m_p2AverageSdtLabel.Text = string.Format(ApplicationReportSection.OneObjectLabelStringFormat, LanguageResources.AverageSdtMs);
            m_p2TotalSdtLabel.Text = string.Format(ApplicationReportSection.OneObjectLabelStringFormat, LanguageResources.TotalSdts);
            m_p2SdCountLabel.Text = string.Format(ApplicationReportSection.OneObjectLabelStringFormat, LanguageResources.ServiceDisruptionCount);
        }

        private void AdjustReportToCurrentTestMode()
        {
            if (m_isSdtMonitored)
            {
                m_sdtDisabledRow.Visible = false;

                foreach (XRTableRow row in m_p1SdtResultsTable.Rows)
                {
                    if (!row.Name.Equals("m_sdtDisabledRow"))
                    {
                        row.Visible = true;
                    }
                }

                m_p2SdtResultsTable.Visible = true;
            }
            else
            {
                m_sdtDisabledRow.Visible = true;

                foreach (XRTableRow row in m_p1SdtResultsTable.Rows)
                {
                    if (!row.Name.Equals("m_sdtDisabledRow"))
                    {
                        row.Visible = false;
                    }
                }

                m_p2SdtResultsTable.Visible = false;
            }
        }

        #endregion

        #region IDualRxSDTResultsReportView

        public Ralsanex.Protocol.Application.FrameworkTypes.IAlarmViewItem P1SDTPassFailVerdict { get; private set; }

        public Ralsanex.Protocol.Application.FrameworkTypes.ITextViewItem P1DisruptionTimeLongestLabel { get; private set; }

        public Ralsanex.Protocol.Application.FrameworkTypes.ITextViewItem P1DisruptionTimeLongestValue { get; private set; }

        public Ralsanex.Protocol.Application.FrameworkTypes.ITextViewItem P1DisruptionTimeShortestLabel { get; private set; }

        public Ralsanex.Protocol.Application.FrameworkTypes.ITextViewItem P1DisruptionTimeShortestValue { get; private set; }

        public Ralsanex.Protocol.Application.FrameworkTypes.ITextViewItem P1DisruptionTimeLastLabel { get; private set; }

        public Ralsanex.Protocol.Application.FrameworkTypes.ITextViewItem P1DisruptionTimeLastValue { get; private set; }

        public Ralsanex.Protocol.Application.FrameworkTypes.ITextViewItem P1DisruptionTimeAverageLabel { get; private set; }

        public Ralsanex.Protocol.Application.FrameworkTypes.ITextViewItem P1DisruptionTimeAverageValue { get; private set; }

        public Ralsanex.Protocol.Application.FrameworkTypes.ITextViewItem P1DisruptionTimeTotalLabel { get; private set; }

        public Ralsanex.Protocol.Application.FrameworkTypes.ITextViewItem P1DisruptionTimeTotalValue { get; private set; }

        public Ralsanex.Protocol.Application.FrameworkTypes.ITextViewItem P1DisruptionCountLabel { get; private set; }

        public Ralsanex.Protocol.Application.FrameworkTypes.ITextViewItem P1DisruptionCount { get; private set; }

        public Ralsanex.Protocol.Application.FrameworkTypes.IAlarmViewItem P2SDTPassFailVerdict { get; private set; }

        public Ralsanex.Protocol.Application.FrameworkTypes.ITextViewItem P2DisruptionTimeLongestLabel { get; private set; }

        public Ralsanex.Protocol.Application.FrameworkTypes.ITextViewItem P2DisruptionTimeLongestValue { get; private set; }

        public Ralsanex.Protocol.Application.FrameworkTypes.ITextViewItem P2DisruptionTimeShortestLabel { get; private set; }

        public Ralsanex.Protocol.Application.FrameworkTypes.ITextViewItem P2DisruptionTimeShortestValue { get; private set; }

        public Ralsanex.Protocol.Application.FrameworkTypes.ITextViewItem P2DisruptionTimeLastLabel { get; private set; }

        public Ralsanex.Protocol.Application.FrameworkTypes.ITextViewItem P2DisruptionTimeLastValue { get; private set; }

        public Ralsanex.Protocol.Application.FrameworkTypes.ITextViewItem P2DisruptionTimeAverageLabel { get; private set; }

        public Ralsanex.Protocol.Application.FrameworkTypes.ITextViewItem P2DisruptionTimeAverageValue { get; private set; }

        public Ralsanex.Protocol.Application.FrameworkTypes.ITextViewItem P2DisruptionTimeTotalLabel { get; private set; }

        public Ralsanex.Protocol.Application.FrameworkTypes.ITextViewItem P2DisruptionTimeTotalValue { get; private set; }

        public Ralsanex.Protocol.Application.FrameworkTypes.ITextViewItem P2DisruptionCountLabel { get; private set; }

        public Ralsanex.Protocol.Application.FrameworkTypes.ITextViewItem P2DisruptionCount { get; private set; }

        public bool IsSDTMonitored
        {
            get
            {
                return m_isSdtMonitored;
            }
            set
            {
                if (m_isSdtMonitored != value)
                {
                    m_isSdtMonitored = value;
                    AdjustReportToCurrentTestMode();
                }
            }
        }

        #endregion

        #region Dispose

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion

        #region Designer generated code

        private void InitializeComponent()
        {
            this.m_p1SdtResultsTable = new DevExpress.XtraReports.UI.XRTable();
            this.m_p1Row = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_p1Cell = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_p1SdtVerdictRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_p1SdtverdictLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_p1SdtVerdict = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_p1LongestRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_p1LongestSdtLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_p1LongestSDT = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_p1ShortestRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_p1ShortestSdtLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_p1ShortestSDT = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_p1LastRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_p1LastSdtLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_p1LastSDT = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_p1AverageRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_p1AverageSdtLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_p1AverageSDT = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_p1TotalRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_p1TotalSdtLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_p1TotalSDT = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_p1SdtCountRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_p1SdCountLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_p1ServiceDisruptionCount = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_sdtDisabledRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_sdtDisabledCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_p2SdtResultsTable = new DevExpress.XtraReports.UI.XRTable();
            this.xrTableRow2 = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_lblP2 = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_p2SdtVerdictRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_p2SdtverdictLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_p2SdtVerdict = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_p2LongestRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_p2LongestSdtLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_p2LongestSDT = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_p2ShortestRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_p2ShortestSdtLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_p2ShortestSDT = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_p2LastRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_p2LastSdtLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_p2LastSDT = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_averageRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_p2AverageSdtLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_p2AverageSDT = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_totalRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_p2TotalSdtLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_p2TotalSDT = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_p2SdtCountRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_p2SdCountLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_p2ServiceDisruptionCount = new DevExpress.XtraReports.UI.XRTableCell();
            ((System.ComponentModel.ISupportInitialize)(this.m_p1SdtResultsTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_p2SdtResultsTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // Detail
            // 
            this.m_detailBand.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.m_p2SdtResultsTable,
            this.m_p1SdtResultsTable});
            this.m_detailBand.HeightF = 199F;
            // 
            // m_p1SdtResultsTable
            // 
            this.m_p1SdtResultsTable.LocationFloat = new DevExpress.Utils.PointFloat(10F, 10F);
            this.m_p1SdtResultsTable.Name = "m_p1SdtResultsTable";
            this.m_p1SdtResultsTable.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_p1SdtResultsTable.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.m_p1Row,
            this.m_p1SdtVerdictRow,
            this.m_p1LongestRow,
            this.m_p1ShortestRow,
            this.m_p1LastRow,
            this.m_p1AverageRow,
            this.m_p1TotalRow,
            this.m_p1SdtCountRow,
            this.m_sdtDisabledRow});
            this.m_p1SdtResultsTable.SizeF = new System.Drawing.SizeF(305F, 189F);
            this.m_p1SdtResultsTable.StylePriority.UsePadding = false;
            this.m_p1SdtResultsTable.StylePriority.UseTextAlignment = false;
            this.m_p1SdtResultsTable.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopRight;
            // 
            // m_p1Row
            // 
            this.m_p1Row.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_p1Cell});
            this.m_p1Row.Name = "m_p1Row";
            this.m_p1Row.Weight = 1.0610526681855519D;
            // 
            // m_p1Cell
            // 
            this.m_p1Cell.Name = "m_p1Cell";
            this.m_p1Cell.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_p1Cell.StylePriority.UsePadding = false;
            this.m_p1Cell.StylePriority.UseTextAlignment = false;
            this.m_p1Cell.Text = "P1";
            this.m_p1Cell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.m_p1Cell.Weight = 2.3055119883052404D;
            // 
            // m_p1SdtVerdictRow
            // 
            this.m_p1SdtVerdictRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_p1SdtverdictLabel,
            this.m_p1SdtVerdict});
            this.m_p1SdtVerdictRow.Name = "m_p1SdtVerdictRow";
            this.m_p1SdtVerdictRow.Weight = 1.0610526681855519D;
            // 
            // m_p1SdtverdictLabel
            // 
            this.m_p1SdtverdictLabel.Name = "m_p1SdtverdictLabel";
            this.m_p1SdtverdictLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_p1SdtverdictLabel.StylePriority.UsePadding = false;
            this.m_p1SdtverdictLabel.Text = "SDT Pass/Fail Verdict:";
            this.m_p1SdtverdictLabel.Weight = 1.209448911897831D;
            // 
            // m_p1SdtVerdict
            // 
            this.m_p1SdtVerdict.Name = "m_p1SdtVerdict";
            this.m_p1SdtVerdict.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_p1SdtVerdict.StylePriority.UsePadding = false;
            this.m_p1SdtVerdict.Weight = 1.0960630764074093D;
            // 
            // m_p1LongestRow
            // 
            this.m_p1LongestRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_p1LongestSdtLabel,
            this.m_p1LongestSDT});
            this.m_p1LongestRow.Name = "m_p1LongestRow";
            this.m_p1LongestRow.Weight = 1.0610526681855519D;
            // 
            // m_p1LongestSdtLabel
            // 
            this.m_p1LongestSdtLabel.Name = "m_p1LongestSdtLabel";
            this.m_p1LongestSdtLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_p1LongestSdtLabel.StylePriority.UsePadding = false;
            this.m_p1LongestSdtLabel.Text = "Longest SDT (ms):";
            this.m_p1LongestSdtLabel.Weight = 1.209448911897831D;
            // 
            // m_p1LongestSDT
            // 
            this.m_p1LongestSDT.Name = "m_p1LongestSDT";
            this.m_p1LongestSDT.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_p1LongestSDT.StylePriority.UsePadding = false;
            this.m_p1LongestSDT.Weight = 1.0960630764074093D;
            // 
            // m_p1ShortestRow
            // 
            this.m_p1ShortestRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_p1ShortestSdtLabel,
            this.m_p1ShortestSDT});
            this.m_p1ShortestRow.Name = "m_p1ShortestRow";
            this.m_p1ShortestRow.Weight = 1.0610526681855519D;
            // 
            // m_p1ShortestSdtLabel
            // 
            this.m_p1ShortestSdtLabel.Name = "m_p1ShortestSdtLabel";
            this.m_p1ShortestSdtLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_p1ShortestSdtLabel.StylePriority.UsePadding = false;
            this.m_p1ShortestSdtLabel.Text = "Shortest SDT (ms):";
            this.m_p1ShortestSdtLabel.Weight = 1.209448911897831D;
            // 
            // m_p1ShortestSDT
            // 
            this.m_p1ShortestSDT.Name = "m_p1ShortestSDT";
            this.m_p1ShortestSDT.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_p1ShortestSDT.StylePriority.UsePadding = false;
            this.m_p1ShortestSDT.Weight = 1.0960630764074093D;
            // 
            // m_p1LastRow
            // 
            this.m_p1LastRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_p1LastSdtLabel,
            this.m_p1LastSDT});
            this.m_p1LastRow.Name = "m_p1LastRow";
            this.m_p1LastRow.Weight = 1.0610526681855519D;
            // 
            // m_p1LastSdtLabel
            // 
            this.m_p1LastSdtLabel.Name = "m_p1LastSdtLabel";
            this.m_p1LastSdtLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_p1LastSdtLabel.StylePriority.UsePadding = false;
            this.m_p1LastSdtLabel.Text = "Last SDT (ms):";
            this.m_p1LastSdtLabel.Weight = 1.209448911897831D;
            // 
            // m_p1LastSDT
            // 
            this.m_p1LastSDT.Name = "m_p1LastSDT";
            this.m_p1LastSDT.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_p1LastSDT.StylePriority.UsePadding = false;
            this.m_p1LastSDT.Weight = 1.0960630764074093D;
            // 
            // m_p1AverageRow
            // 
            this.m_p1AverageRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_p1AverageSdtLabel,
            this.m_p1AverageSDT});
            this.m_p1AverageRow.Name = "m_p1AverageRow";
            this.m_p1AverageRow.Weight = 1.0610527163712051D;
            // 
            // m_p1AverageSdtLabel
            // 
            this.m_p1AverageSdtLabel.Name = "m_p1AverageSdtLabel";
            this.m_p1AverageSdtLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_p1AverageSdtLabel.StylePriority.UsePadding = false;
            this.m_p1AverageSdtLabel.Text = "Average SDT (ms):";
            this.m_p1AverageSdtLabel.Weight = 1.209448911897831D;
            // 
            // m_p1AverageSDT
            // 
            this.m_p1AverageSDT.Name = "m_p1AverageSDT";
            this.m_p1AverageSDT.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_p1AverageSDT.StylePriority.UsePadding = false;
            this.m_p1AverageSDT.Weight = 1.0960630764074093D;
            // 
            // m_p1TotalRow
            // 
            this.m_p1TotalRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_p1TotalSdtLabel,
            this.m_p1TotalSDT});
            this.m_p1TotalRow.Name = "m_p1TotalRow";
            this.m_p1TotalRow.Weight = 1.0610527163712051D;
            // 
            // m_p1TotalSdtLabel
            // 
            this.m_p1TotalSdtLabel.Name = "m_p1TotalSdtLabel";
            this.m_p1TotalSdtLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_p1TotalSdtLabel.StylePriority.UsePadding = false;
            this.m_p1TotalSdtLabel.Text = "Total SDT (s):";
            this.m_p1TotalSdtLabel.Weight = 1.209448911897831D;
            // 
            // m_p1TotalSDT
            // 
            this.m_p1TotalSDT.Name = "m_p1TotalSDT";
            this.m_p1TotalSDT.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_p1TotalSDT.StylePriority.UsePadding = false;
            this.m_p1TotalSDT.Weight = 1.0960630764074093D;
            // 
            // m_p1SdtCountRow
            // 
            this.m_p1SdtCountRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_p1SdCountLabel,
            this.m_p1ServiceDisruptionCount});
            this.m_p1SdtCountRow.Name = "m_p1SdtCountRow";
            this.m_p1SdtCountRow.Weight = 1.0610528609281646D;
            // 
            // m_p1SdCountLabel
            // 
            this.m_p1SdCountLabel.Name = "m_p1SdCountLabel";
            this.m_p1SdCountLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_p1SdCountLabel.StylePriority.UsePadding = false;
            this.m_p1SdCountLabel.Text = "Service Disruption Count:";
            this.m_p1SdCountLabel.Weight = 1.209448911897831D;
            // 
            // m_p1ServiceDisruptionCount
            // 
            this.m_p1ServiceDisruptionCount.Name = "m_p1ServiceDisruptionCount";
            this.m_p1ServiceDisruptionCount.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_p1ServiceDisruptionCount.StylePriority.UsePadding = false;
            this.m_p1ServiceDisruptionCount.Weight = 1.0960630764074093D;
            // 
            // m_sdtDisabledRow
            // 
            this.m_sdtDisabledRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_sdtDisabledCell});
            this.m_sdtDisabledRow.Name = "m_sdtDisabledRow";
            this.m_sdtDisabledRow.Weight = 1.0610528609281646D;
            // 
            // m_sdtDisabledCell
            // 
            this.m_sdtDisabledCell.Multiline = true;
            this.m_sdtDisabledCell.Name = "m_sdtDisabledCell";
            this.m_sdtDisabledCell.Text = "Service Disruption Monitoring Disabled";
            this.m_sdtDisabledCell.Weight = 2.3055119883052404D;
            // 
            // m_p2SdtResultsTable
            // 
            this.m_p2SdtResultsTable.LocationFloat = new DevExpress.Utils.PointFloat(325F, 10F);
            this.m_p2SdtResultsTable.Name = "m_p2SdtResultsTable";
            this.m_p2SdtResultsTable.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_p2SdtResultsTable.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRow2,
            this.m_p2SdtVerdictRow,
            this.m_p2LongestRow,
            this.m_p2ShortestRow,
            this.m_p2LastRow,
            this.m_averageRow,
            this.m_totalRow,
            this.m_p2SdtCountRow});
            this.m_p2SdtResultsTable.SizeF = new System.Drawing.SizeF(305F, 168F);
            this.m_p2SdtResultsTable.StylePriority.UsePadding = false;
            this.m_p2SdtResultsTable.StylePriority.UseTextAlignment = false;
            this.m_p2SdtResultsTable.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopRight;
            // 
            // xrTableRow2
            // 
            this.xrTableRow2.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_lblP2});
            this.xrTableRow2.Name = "xrTableRow2";
            this.xrTableRow2.Weight = 1.0610526681855519D;
            // 
            // m_lblP2
            // 
            this.m_lblP2.Name = "m_lblP2";
            this.m_lblP2.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_lblP2.StylePriority.UsePadding = false;
            this.m_lblP2.StylePriority.UseTextAlignment = false;
            this.m_lblP2.Text = "P2";
            this.m_lblP2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.m_lblP2.Weight = 2.3055119883052404D;
            // 
            // m_p2SdtVerdictRow
            // 
            this.m_p2SdtVerdictRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_p2SdtverdictLabel,
            this.m_p2SdtVerdict});
            this.m_p2SdtVerdictRow.Name = "m_p2SdtVerdictRow";
            this.m_p2SdtVerdictRow.Weight = 1.0610526681855519D;
            // 
            // m_p2SdtverdictLabel
            // 
            this.m_p2SdtverdictLabel.Name = "m_p2SdtverdictLabel";
            this.m_p2SdtverdictLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_p2SdtverdictLabel.StylePriority.UsePadding = false;
            this.m_p2SdtverdictLabel.Text = "SDT Pass/Fail Verdict:";
            this.m_p2SdtverdictLabel.Weight = 1.209448911897831D;
            // 
            // m_p2SdtVerdict
            // 
            this.m_p2SdtVerdict.Name = "m_p2SdtVerdict";
            this.m_p2SdtVerdict.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_p2SdtVerdict.StylePriority.UsePadding = false;
            this.m_p2SdtVerdict.Weight = 1.0960630764074093D;
            // 
            // m_p2LongestRow
            // 
            this.m_p2LongestRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_p2LongestSdtLabel,
            this.m_p2LongestSDT});
            this.m_p2LongestRow.Name = "m_p2LongestRow";
            this.m_p2LongestRow.Weight = 1.0610526681855519D;
            // 
            // m_p2LongestSdtLabel
            // 
            this.m_p2LongestSdtLabel.Name = "m_p2LongestSdtLabel";
            this.m_p2LongestSdtLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_p2LongestSdtLabel.StylePriority.UsePadding = false;
            this.m_p2LongestSdtLabel.Text = "Longest SDT (ms):";
            this.m_p2LongestSdtLabel.Weight = 1.209448911897831D;
            // 
            // m_p2LongestSDT
            // 
            this.m_p2LongestSDT.Name = "m_p2LongestSDT";
            this.m_p2LongestSDT.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_p2LongestSDT.StylePriority.UsePadding = false;
            this.m_p2LongestSDT.Weight = 1.0960630764074093D;
            // 
            // m_p2ShortestRow
            // 
            this.m_p2ShortestRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_p2ShortestSdtLabel,
            this.m_p2ShortestSDT});
            this.m_p2ShortestRow.Name = "m_p2ShortestRow";
            this.m_p2ShortestRow.Weight = 1.0610526681855519D;
            // 
            // m_p2ShortestSdtLabel
            // 
            this.m_p2ShortestSdtLabel.Name = "m_p2ShortestSdtLabel";
            this.m_p2ShortestSdtLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_p2ShortestSdtLabel.StylePriority.UsePadding = false;
            this.m_p2ShortestSdtLabel.Text = "Shortest SDT (ms):";
            this.m_p2ShortestSdtLabel.Weight = 1.209448911897831D;
            // 
            // m_p2ShortestSDT
            // 
            this.m_p2ShortestSDT.Name = "m_p2ShortestSDT";
            this.m_p2ShortestSDT.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_p2ShortestSDT.StylePriority.UsePadding = false;
            this.m_p2ShortestSDT.Weight = 1.0960630764074093D;
            // 
            // m_p2LastRow
            // 
            this.m_p2LastRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_p2LastSdtLabel,
            this.m_p2LastSDT});
            this.m_p2LastRow.Name = "m_p2LastRow";
            this.m_p2LastRow.Weight = 1.0610526681855519D;
            // 
            // m_p2LastSdtLabel
            // 
            this.m_p2LastSdtLabel.Name = "m_p2LastSdtLabel";
            this.m_p2LastSdtLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_p2LastSdtLabel.StylePriority.UsePadding = false;
            this.m_p2LastSdtLabel.Text = "Last SDT (ms):";
            this.m_p2LastSdtLabel.Weight = 1.209448911897831D;
            // 
            // m_p2LastSDT
            // 
            this.m_p2LastSDT.Name = "m_p2LastSDT";
            this.m_p2LastSDT.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_p2LastSDT.StylePriority.UsePadding = false;
            this.m_p2LastSDT.Weight = 1.0960630764074093D;
            // 
            // m_averageRow
            // 
            this.m_averageRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_p2AverageSdtLabel,
            this.m_p2AverageSDT});
            this.m_averageRow.Name = "m_averageRow";
            this.m_averageRow.Weight = 1.0610527163712051D;
            // 
            // m_p2AverageSdtLabel
            // 
            this.m_p2AverageSdtLabel.Name = "m_p2AverageSdtLabel";
            this.m_p2AverageSdtLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_p2AverageSdtLabel.StylePriority.UsePadding = false;
            this.m_p2AverageSdtLabel.Text = "Average SDT (ms):";
            this.m_p2AverageSdtLabel.Weight = 1.209448911897831D;
            // 
            // m_p2AverageSDT
            // 
            this.m_p2AverageSDT.Name = "m_p2AverageSDT";
            this.m_p2AverageSDT.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_p2AverageSDT.StylePriority.UsePadding = false;
            this.m_p2AverageSDT.Weight = 1.0960630764074093D;
            // 
            // m_totalRow
            // 
            this.m_totalRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_p2TotalSdtLabel,
            this.m_p2TotalSDT});
            this.m_totalRow.Name = "m_totalRow";
            this.m_totalRow.Weight = 1.0610527163712051D;
            // 
            // m_p2TotalSdtLabel
            // 
            this.m_p2TotalSdtLabel.Name = "m_p2TotalSdtLabel";
            this.m_p2TotalSdtLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_p2TotalSdtLabel.StylePriority.UsePadding = false;
            this.m_p2TotalSdtLabel.Text = "Total SDT (s):";
            this.m_p2TotalSdtLabel.Weight = 1.209448911897831D;
            // 
            // m_p2TotalSDT
            // 
            this.m_p2TotalSDT.Name = "m_p2TotalSDT";
            this.m_p2TotalSDT.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_p2TotalSDT.StylePriority.UsePadding = false;
            this.m_p2TotalSDT.Weight = 1.0960630764074093D;
            // 
            // m_p2SdtCountRow
            // 
            this.m_p2SdtCountRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_p2SdCountLabel,
            this.m_p2ServiceDisruptionCount});
            this.m_p2SdtCountRow.Name = "m_p2SdtCountRow";
            this.m_p2SdtCountRow.Weight = 1.0610528609281646D;
            // 
            // m_p2SdCountLabel
            // 
            this.m_p2SdCountLabel.Name = "m_p2SdCountLabel";
            this.m_p2SdCountLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_p2SdCountLabel.StylePriority.UsePadding = false;
            this.m_p2SdCountLabel.Text = "Service Disruption Count:";
            this.m_p2SdCountLabel.Weight = 1.209448911897831D;
            // 
            // m_p2ServiceDisruptionCount
            // 
            this.m_p2ServiceDisruptionCount.Name = "m_p2ServiceDisruptionCount";
            this.m_p2ServiceDisruptionCount.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_p2ServiceDisruptionCount.StylePriority.UsePadding = false;
            this.m_p2ServiceDisruptionCount.Weight = 1.0960630764074093D;
            // 
            // DualRxSDTResultsReportSection
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.m_detailBand});
            this.Version = "10.2";
            ((System.ComponentModel.ISupportInitialize)(this.m_p1SdtResultsTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_p2SdtResultsTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }

        #endregion
    }
}
