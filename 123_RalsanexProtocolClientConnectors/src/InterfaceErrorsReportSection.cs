/*
 * Lays out a DevExpress report table of interface errors, with a seconds/count/rate header row
 * plus BPV/CV and EXZ error rows. OnWrapControlsInViewItems exposes the table and both error rows
 * as view items, and OnUnwrapControlsFromViewItems clears them. Setting CurrentTestMode relabels
 * the BPV/CV row and shows the EXZ row only for DSN.
 */
using System.ComponentModel;
using DevExpress.XtraReports.UI;
using Ralsanex.Protocol.Client.Connectors.Properties;
using Ralsanex.Protocol.Application.Report;
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Client.Connectors
{
	public class InterfaceErrorsReportSection : ApplicationReportSection, IInterfaceErrorsReportView
	{
		#region Constructors

		public InterfaceErrorsReportSection()
		{
		    InitializeComponent();
            // Must follow InitializeComponent, which creates the header cells whose bracketed
            // placeholder texts this replaces.
            LoadStrings();
		}

        protected sealed override void OnWrapControlsInViewItems(IApplicationReportViewItemFactory factory)
        {
            // These properties stay null until wrapping runs, and they are null again after
            // unwrapping.
            InterfaceErrors = factory.CreateXRTableAlarmListViewViewItem(m_interfaceErrors);
            BpvOrCvError = factory.CreateXRTableRowAlarmErrorAppendageViewItem(m_bpvOrCvErrorRow);
            ExzError = factory.CreateXRTableRowAlarmErrorAppendageViewItem(m_exzErrorRow);
        }

        protected sealed override void OnUnwrapControlsFromViewItems()
        {
            InterfaceErrors = null;
            BpvOrCvError = null;
            ExzError = null;
        }

        #endregion
        #region Private Methods

        private void LoadStrings()
        {
            m_secondsCell.Text = LanguageResources.Seconds;
            m_countCell.Text = LanguageResources.Count;
            m_rateCell.Text = LanguageResources.Rate;
        }
        
        /// <summary>
        /// The BPV/CV label reads CV for PDH and SDH, BPV for DSN, and both names for Other; any
        /// unlisted mode hides the whole section instead.
        /// </summary>
        private void AdjustViewToCurrentTestMode()
        {
            switch (m_currentTestMode)
            {
                case InterfaceAlarmsErrorsCurrentTestMode.Pdh:
                    // The Contains check leaves the row alone if it has been removed from the
                    // table.
                    if (m_interfaceErrors.Rows.Contains(m_exzErrorRow))
                    {
                        m_exzErrorRow.Visible = false;
                    }
                    
                    m_bpvOrCvErrorLabel.Text = string.Format(OneObjectLabelStringFormat, LanguageResources.ConnectorTxErrorCv);
                    break;

                case InterfaceAlarmsErrorsCurrentTestMode.Dsn:
                    // DSN is the only mode that re-shows the EXZ row, so returning to DSN from
                    // another mode restores it.
                    if (m_interfaceErrors.Rows.Contains(m_exzErrorRow) && !m_exzErrorRow.Visible)
                    {
                        m_exzErrorRow.Visible = true;
                    }
                    m_bpvOrCvErrorLabel.Text = string.Format(OneObjectLabelStringFormat, LanguageResources.Bpv);
                    m_exzErrorLabel.Text = string.Format(OneObjectLabelStringFormat, LanguageResources.Exz);
                    break;

                case InterfaceAlarmsErrorsCurrentTestMode.Other:
                     if (m_interfaceErrors.Rows.Contains(m_exzErrorRow))
                     {
                         m_exzErrorRow.Visible = false;
                     }
                    
                    // Combines both resource names as '{Bpv}/{Cv} :' rather than using
                    // OneObjectLabelStringFormat.
                    m_bpvOrCvErrorLabel.Text = string.Format("{0}/{1} :",LanguageResources.Bpv, LanguageResources.ConnectorTxErrorCv);
                    break;

                case InterfaceAlarmsErrorsCurrentTestMode.Sdh:
                    if (m_interfaceErrors.Rows.Contains(m_exzErrorRow))
                    {
                        m_exzErrorRow.Visible = false;
                    }

                    m_bpvOrCvErrorLabel.Text = string.Format(OneObjectLabelStringFormat, LanguageResources.ConnectorTxErrorCv);
                    break;
                default:
                    // No case sets Visible back to true, so once hidden the section stays hidden
                    // for later modes.
                    Visible = false;
                    break;
            }
        }

        #endregion
        #region IInterfaceErrorsReportView Implementation

        public IAlarmErrorAppendageViewItem BpvOrCvError { get; private set; }

        public IAlarmErrorAppendageViewItem ExzError { get; private set; }

        /// <summary>
        /// Write-only; each assignment re-runs AdjustViewToCurrentTestMode, even when the mode is
        /// unchanged.
        /// </summary>
        public InterfaceAlarmsErrorsCurrentTestMode CurrentTestMode
        {
            set
            {
                m_currentTestMode = value;
                AdjustViewToCurrentTestMode();
            }
        }

        public IAlarmListViewViewItem InterfaceErrors
        {
            get;
            private set;
        }

        #endregion
        #region Overridden Disposal

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
        #region Windows Form Designer generated code

        /// <summary>
        /// AdjustViewToCurrentTestMode runs only when CurrentTestMode is set, so until then the
        /// designer label 'BPV:/CV:' shows and the EXZ row is visible.
        /// </summary>
        private InterfaceAlarmsErrorsCurrentTestMode m_currentTestMode = InterfaceAlarmsErrorsCurrentTestMode.Other; 
		private IContainer components = null;
        private XRTable m_interfaceErrors;
        private XRTableRow m_bpvOrCvErrorRow;
        private XRTableCell m_cvSecondsError;
        private XRTableCell m_cvCountError;
        private XRTableCell m_bpvOrCvErrorLabel;
        private XRTableCell m_cvRateError;
        private XRTableRow m_exzErrorRow;
        private XRTableCell m_exzErrorLabel;
        private XRTableCell m_exzSecondsError;
        private XRTableCell m_exzCountError;
        private XRTableCell m_exzRateError;
        private XRTableRow xrTableRow1;
        private XRTableCell xrTableCell1;
        private XRTableCell m_secondsCell;
        private XRTableCell m_countCell;
        private XRTableCell m_rateCell;

        /// <summary>
        /// Places one 620 x 63 table in the detail band; the header and both error rows split into
        /// label, seconds, count and rate columns with matching weights.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_interfaceErrors = new DevExpress.XtraReports.UI.XRTable();
            this.xrTableRow1 = new DevExpress.XtraReports.UI.XRTableRow();
            this.xrTableCell1 = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_secondsCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_countCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_rateCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_bpvOrCvErrorRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_bpvOrCvErrorLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_cvSecondsError = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_cvCountError = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_cvRateError = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_exzErrorRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_exzErrorLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_exzSecondsError = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_exzCountError = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_exzRateError = new DevExpress.XtraReports.UI.XRTableCell();
            ((System.ComponentModel.ISupportInitialize)(this.m_interfaceErrors)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // m_detailBand
            // 
            this.m_detailBand.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.m_interfaceErrors});
            this.m_detailBand.HeightF = 73F;
            // 
            // m_interfaceErrors
            // 
            this.m_interfaceErrors.LocationFloat = new DevExpress.Utils.PointFloat(10F, 10F);
            this.m_interfaceErrors.Name = "m_interfaceErrors";
            this.m_interfaceErrors.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_interfaceErrors.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRow1,
            this.m_bpvOrCvErrorRow,
            this.m_exzErrorRow});
            this.m_interfaceErrors.SizeF = new System.Drawing.SizeF(619.9999F, 63F);
            this.m_interfaceErrors.StylePriority.UsePadding = false;
            // 
            // xrTableRow1
            // 
            this.xrTableRow1.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrTableCell1,
            this.m_secondsCell,
            this.m_countCell,
            this.m_rateCell});
            this.xrTableRow1.Name = "xrTableRow1";
            this.xrTableRow1.Weight = 0.7753847063956283D;
            // 
            // xrTableCell1
            // 
            this.xrTableCell1.Name = "xrTableCell1";
            this.xrTableCell1.Weight = 0.92269533926972744D;
            // 
            // m_secondsCell
            // 
            this.m_secondsCell.Name = "m_secondsCell";
            this.m_secondsCell.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_secondsCell.StylePriority.UsePadding = false;
            this.m_secondsCell.StylePriority.UseTextAlignment = false;
            this.m_secondsCell.Text = "[Seconds]";
            this.m_secondsCell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            this.m_secondsCell.Weight = 1.0545089707851973D;
            // 
            // m_countCell
            // 
            this.m_countCell.Name = "m_countCell";
            this.m_countCell.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_countCell.StylePriority.UsePadding = false;
            this.m_countCell.StylePriority.UseTextAlignment = false;
            this.m_countCell.Text = "[Count]";
            this.m_countCell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            this.m_countCell.Weight = 1.0545089587711927D;
            // 
            // m_rateCell
            // 
            this.m_rateCell.Name = "m_rateCell";
            this.m_rateCell.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_rateCell.StylePriority.UsePadding = false;
            this.m_rateCell.StylePriority.UseTextAlignment = false;
            this.m_rateCell.Text = "[Rate]";
            this.m_rateCell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            this.m_rateCell.Weight = 1.05450885397704D;
            // 
            // m_bpvOrCvErrorRow
            // 
            this.m_bpvOrCvErrorRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_bpvOrCvErrorLabel,
            this.m_cvSecondsError,
            this.m_cvCountError,
            this.m_cvRateError});
            this.m_bpvOrCvErrorRow.Name = "m_bpvOrCvErrorRow";
            this.m_bpvOrCvErrorRow.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_bpvOrCvErrorRow.StylePriority.UsePadding = false;
            this.m_bpvOrCvErrorRow.Weight = 0.7753847063956283D;
            // 
            // m_bpvOrCvErrorLabel
            // 
            this.m_bpvOrCvErrorLabel.Name = "m_bpvOrCvErrorLabel";
            this.m_bpvOrCvErrorLabel.StylePriority.UseTextAlignment = false;
            this.m_bpvOrCvErrorLabel.Text = "BPV:/CV:";
            this.m_bpvOrCvErrorLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            this.m_bpvOrCvErrorLabel.Weight = 0.92269533926972744D;
            // 
            // m_cvSecondsError
            // 
            this.m_cvSecondsError.Name = "m_cvSecondsError";
            this.m_cvSecondsError.StylePriority.UseTextAlignment = false;
            this.m_cvSecondsError.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            this.m_cvSecondsError.Weight = 1.0545089707851973D;
            // 
            // m_cvCountError
            // 
            this.m_cvCountError.Name = "m_cvCountError";
            this.m_cvCountError.StylePriority.UseTextAlignment = false;
            this.m_cvCountError.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            this.m_cvCountError.Weight = 1.0545089587711927D;
            // 
            // m_cvRateError
            // 
            this.m_cvRateError.Name = "m_cvRateError";
            this.m_cvRateError.StylePriority.UseTextAlignment = false;
            this.m_cvRateError.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            this.m_cvRateError.Weight = 1.05450885397704D;
            // 
            // m_exzErrorRow
            // 
            this.m_exzErrorRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_exzErrorLabel,
            this.m_exzSecondsError,
            this.m_exzCountError,
            this.m_exzRateError});
            this.m_exzErrorRow.Name = "m_exzErrorRow";
            this.m_exzErrorRow.Weight = 0.7753847063956283D;
            // 
            // m_exzErrorLabel
            // 
            this.m_exzErrorLabel.Name = "m_exzErrorLabel";
            this.m_exzErrorLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_exzErrorLabel.StylePriority.UsePadding = false;
            this.m_exzErrorLabel.StylePriority.UseTextAlignment = false;
            this.m_exzErrorLabel.Text = "EXZ:";
            this.m_exzErrorLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            this.m_exzErrorLabel.Weight = 0.92269533926972744D;
            // 
            // m_exzSecondsError
            // 
            this.m_exzSecondsError.Name = "m_exzSecondsError";
            this.m_exzSecondsError.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_exzSecondsError.StylePriority.UsePadding = false;
            this.m_exzSecondsError.StylePriority.UseTextAlignment = false;
            this.m_exzSecondsError.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            this.m_exzSecondsError.Weight = 1.0545089707851973D;
            // 
            // m_exzCountError
            // 
            this.m_exzCountError.Name = "m_exzCountError";
            this.m_exzCountError.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_exzCountError.StylePriority.UsePadding = false;
            this.m_exzCountError.StylePriority.UseTextAlignment = false;
            this.m_exzCountError.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            this.m_exzCountError.Weight = 1.0545089587711927D;
            // 
            // m_exzRateError
            // 
            this.m_exzRateError.Name = "m_exzRateError";
            this.m_exzRateError.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_exzRateError.StylePriority.UsePadding = false;
            this.m_exzRateError.StylePriority.UseTextAlignment = false;
            this.m_exzRateError.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            this.m_exzRateError.Weight = 1.05450885397704D;
            // 
            // InterfaceErrorsReportSection
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.m_detailBand});
            this.Version = "10.2";
            ((System.ComponentModel.ISupportInitialize)(this.m_interfaceErrors)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }
        #endregion

    }
}
