/*
 * Builds a report section with a table of B3 and REI error rows, each showing seconds, count and
 * rate, plus an optional second table of four tandem connection (TCM) error rows. The constructor
 * builds the layout, writes the localized column headers and hides the TCM table.
 * OnWrapControlsInViewItems wraps the tables and rows in view items from a factory and exposes
 * them through the view properties; OnUnwrapControlsFromViewItems clears them again. Setting
 * SonetSdhMode rewrites the row labels and TCM title from SONET or SDH resources. Setting
 * HoTcmEnabled shows, restyles and moves the TCM table, or hides it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.Report;
using DevExpress.XtraReports.UI;

namespace Ralsanex.Protocol.Client.SonetSdh
{    
    /// <summary>
    /// Fills the view interface with the view items created at wrap time, so callers reach the rows
    /// and tables only through those items, not through the XR controls.
    /// </summary>
    public class SonetSdhStsAuErrorsReportSection : ApplicationReportSection,  ISonetSdhStsAuErrorsReportView
    {
        
        
        /// <summary>
        /// Main table with a header row, then the B3 row and the REI row; its location and height
        /// also decide where the TCM table is placed.
        /// </summary>
        DevExpress.XtraReports.UI.XRTable m_stsAuErrors;
        DevExpress.XtraReports.UI.XRTableRow m_b3ErrorRow;
        DevExpress.XtraReports.UI.XRTableCell m_b3ErrorLabel;
        private DevExpress.XtraReports.UI.XRTableCell m_b3SecondsError;
        private DevExpress.XtraReports.UI.XRTableCell m_b3CountError;
        private DevExpress.XtraReports.UI.XRTableCell m_b3RateError;

        private DevExpress.XtraReports.UI.XRTableRow m_reiErrorRow;
        private DevExpress.XtraReports.UI.XRTableCell m_reiErrorLabel;
        private DevExpress.XtraReports.UI.XRTableCell m_reiSecondsError;
        private DevExpress.XtraReports.UI.XRTableCell m_reiCountError;        
        private DevExpress.XtraReports.UI.XRTableCell m_reiRateError;
        /// <summary>
        /// Second table with six rows: a title, a column header, and the TC-REI, TC-VIOL, TC-OEI
        /// and TC-IEC rows, in that order.
        /// </summary>
        private DevExpress.XtraReports.UI.XRTable m_TcmErrors;
        /// <summary>
        /// Starts false, matching the constructor that hides the TCM table, so the first true
        /// assignment is the one that shows it.
        /// </summary>
        private bool m_hoTcmEnabled = false;
        /// <summary>
        /// With the default Other, the switch in LoadStrings matches no case, so only the column
        /// headers are localized and the row labels keep their designer text.
        /// </summary>
        private SonetSdhMode m_sonetSdhMode = SonetSdhMode.Other;

        public SonetSdhStsAuErrorsReportSection()
        {
            // InitializeComponent must run first because it creates the cells that LoadStrings
            // writes to.
            InitializeComponent();            
            LoadStrings();
            // Hidden by default; only AdjustStsAuTcmReportSection makes it visible, when
            // HoTcmEnabled becomes true.
            m_TcmErrors.Visible = false;
        }

        protected sealed override void OnWrapControlsInViewItems(IApplicationReportViewItemFactory factory)
        {
            // Each table becomes a list view item and each error row an appendage item; the
            // properties hold them until the unwrap override sets them to null.
            this.StsAuErrors = factory.CreateXRTableAlarmListViewViewItem(m_stsAuErrors);
            this.B3Error = factory.CreateXRTableRowAlarmErrorAppendageViewItem(m_b3ErrorRow);
            this.REIError = factory.CreateXRTableRowAlarmErrorAppendageViewItem(m_reiErrorRow);

            this.TcmErrors = factory.CreateXRTableAlarmListViewViewItem(m_TcmErrors);
            this.TcReiError = factory.CreateXRTableRowAlarmErrorAppendageViewItem(m_tcReiErrorRow);
            this.TcViolError = factory.CreateXRTableRowAlarmErrorAppendageViewItem(m_tcViolErrorRow);
            this.TcOeiError = factory.CreateXRTableRowAlarmErrorAppendageViewItem(m_tcOeiErrorRow);
            this.TcIecError = factory.CreateXRTableRowAlarmErrorAppendageViewItem(m_tcIecErrorRow);
        }

        protected sealed override void OnUnwrapControlsFromViewItems()
        {
            // After this the TC properties are null, so LoadStrings must not reach its Sonet or
            // Sdh case until the controls are wrapped again.
            this.StsAuErrors = null;
            this.B3Error = null;
            this.REIError = null;

            this.TcmErrors = null;
            this.TcReiError = null;
            this.TcViolError = null;
            this.TcOeiError = null;
            this.TcIecError = null;
        }

        private void LoadStrings()
        {
            m_lblSeconds.Text = Properties.LanguageResources.Seconds;
            m_lblCount.Text = Properties.LanguageResources.Count;
            m_lblRate.Text = Properties.LanguageResources.Rate;

            m_tcmSecondsLabel.Text = Properties.LanguageResources.Seconds;
            m_tcmCountLabel.Text = Properties.LanguageResources.Count;
            m_tcmRateLabel.Text = Properties.LanguageResources.Rate;

            // Has no case for Other, so switching back to Other leaves the last SONET or SDH
            // labels in place.
            switch (this.SonetSdhMode)
            {                
                case SonetSdhMode.Sonet:
                    m_b3ErrorLabel.Text = String.Format(OneObjectLabelStringFormat, Properties.LanguageResources.SonetHopErrorB3);
                    m_reiErrorLabel.Text = String.Format(OneObjectLabelStringFormat, Properties.LanguageResources.SonetHopErrorRei);

                    // Titles the TCM table by joining two resource strings with a space, the TCM
                    // label followed by STS here or AU in the Sdh case.
                    m_tcmErrorsTitle.Text = String.Format("{0} {1}", Properties.LanguageResources.TCM, Properties.LanguageResources.STS);
                    
                    // TCM row labels go through the view items rather than the label cells;
                    // setting the mode to Sonet while the items are null would throw a
                    // NullReferenceException.
                    TcIecError.SetText(String.Format(OneObjectLabelStringFormat, Properties.LanguageResources.SonetHopTcmErrorIec));
                    TcOeiError.SetText(String.Format(OneObjectLabelStringFormat, Properties.LanguageResources.SonetHopTcmErrorOei));
                    TcViolError.SetText(String.Format(OneObjectLabelStringFormat, Properties.LanguageResources.SonetHopTcmErrorViol));
                    TcReiError.SetText(String.Format(OneObjectLabelStringFormat, Properties.LanguageResources.SonetHopTcmErrorRei));                    
                    break;
                case SonetSdhMode.Sdh:
                    m_b3ErrorLabel.Text = String.Format(OneObjectLabelStringFormat, Properties.LanguageResources.SdhHopErrorB3);
                    m_reiErrorLabel.Text = String.Format(OneObjectLabelStringFormat, Properties.LanguageResources.SdhHopErrorRei);


                    m_tcmErrorsTitle.Text = String.Format("{0} {1}", Properties.LanguageResources.TCM, Properties.LanguageResources.AU);

                    
                    TcIecError.SetText(String.Format(OneObjectLabelStringFormat, Properties.LanguageResources.SdhHopTcmErrorIec));
                    TcOeiError.SetText(String.Format(OneObjectLabelStringFormat, Properties.LanguageResources.SdhHopTcmErrorOei));
                    TcViolError.SetText(String.Format(OneObjectLabelStringFormat, Properties.LanguageResources.SdhHopTcmErrorViol));
                    TcReiError.SetText(String.Format(OneObjectLabelStringFormat, Properties.LanguageResources.SdhHopTcmErrorRei));
                    break;                
            }
        }

        public IAlarmErrorAppendageViewItem B3Error
        {
            get;
            private set;
        }

        public IAlarmErrorAppendageViewItem REIError
        {
            get;
            private set;
        }

        public IAlarmListViewViewItem StsAuErrors
        {
            get;
            private set;
        }

        DevExpress.XtraReports.UI.XRTableRow m_tcReiErrorRow;
        DevExpress.XtraReports.UI.XRTableCell m_tcReiErrorLabel;
        private DevExpress.XtraReports.UI.XRTableCell m_tcReiSecondsError;
        private DevExpress.XtraReports.UI.XRTableCell m_tcReiCountError;
        private DevExpress.XtraReports.UI.XRTableCell m_tcReiRateError;

        DevExpress.XtraReports.UI.XRTableRow m_tcViolErrorRow;
        DevExpress.XtraReports.UI.XRTableCell m_tcViolErrorLabel;
        private DevExpress.XtraReports.UI.XRTableCell m_tcViolSecondsError;
        private DevExpress.XtraReports.UI.XRTableCell m_tcViolCountError;
        private DevExpress.XtraReports.UI.XRTableCell m_tcViolRateError;

        DevExpress.XtraReports.UI.XRTableRow m_tcOeiErrorRow;
        DevExpress.XtraReports.UI.XRTableCell m_tcOeiErrorLabel;
        private DevExpress.XtraReports.UI.XRTableCell m_tcOeiSecondsError;
        private DevExpress.XtraReports.UI.XRTableCell m_tcOeiCountError;
        private DevExpress.XtraReports.UI.XRTableCell m_tcOeiRateError;

        DevExpress.XtraReports.UI.XRTableRow m_tcIecErrorRow;
        DevExpress.XtraReports.UI.XRTableCell m_tcIecErrorLabel;
        private DevExpress.XtraReports.UI.XRTableCell m_tcIecSeondsError;
        private DevExpress.XtraReports.UI.XRTableCell m_tcIecCountError;
        private DevExpress.XtraReports.UI.XRTableCell m_tcIecRateError;

        public IAlarmErrorAppendageViewItem TcReiError
        {
            get;
            private set;
        }

        public IAlarmErrorAppendageViewItem TcViolError
        {
            get;
            private set;
        }

        public IAlarmErrorAppendageViewItem TcOeiError
        {
            get;
            private set;
        }

        public IAlarmErrorAppendageViewItem TcIecError
        {
            get;
            private set;
        }

        public IAlarmListViewViewItem TcmErrors
        {
            get;
            private set;
        }

        public SonetSdhMode SonetSdhMode
        {
            // The getter is private, so outside code can set the mode but not read it back.
            private get
            {
                return m_sonetSdhMode;
            }

            set
            {
                // Skips the label reload when the value is unchanged, so reassigning the same mode
                // costs nothing.
                if (value == m_sonetSdhMode)
                    return;

                m_sonetSdhMode = value;
                LoadStrings();
            }
        }

        public bool HoTcmEnabled
        {
            get
            {
                return m_hoTcmEnabled;
            }

            set
            {
                // Avoids restyling and moving the table when the flag is set to its current value.
                if (m_hoTcmEnabled == value)
                    return;

                m_hoTcmEnabled = value;

                AdjustStsAuTcmReportSection();
            }
        }

        private void AdjustStsAuTcmReportSection()
        {
            if(m_hoTcmEnabled)
            {
                // Copies every visual setting of the inherited section title onto the TCM title
                // cell so both headings look the same.
                m_tcmErrorsTitle.BackColor = m_xrlblSectionTitle.BackColor;
                m_tcmErrorsTitle.BorderColor = m_xrlblSectionTitle.BorderColor;
                m_tcmErrorsTitle.BorderDashStyle = m_xrlblSectionTitle.BorderDashStyle;
                m_tcmErrorsTitle.Borders = m_xrlblSectionTitle.Borders;
                m_tcmErrorsTitle.BorderWidth = m_xrlblSectionTitle.BorderWidth;
                m_tcmErrorsTitle.Font = m_xrlblSectionTitle.Font;
                m_tcmErrorsTitle.ForeColor = m_xrlblSectionTitle.ForeColor;
                m_tcmErrorsTitle.Padding = m_xrlblSectionTitle.Padding;
                m_tcmErrorsTitle.TextAlignment = m_xrlblSectionTitle.TextAlignment;

                m_TcmErrors.Visible = true;
                // Puts the TCM table 10 units under the bottom of the main table; with the
                // designer values Y 10 and height 63 this gives Y 10 + 63 + 10 = 83.
                m_TcmErrors.Location = new System.Drawing.Point(m_stsAuErrors.Location.X, m_stsAuErrors.Location.Y + m_stsAuErrors.Height + 10);
            }
            else
            {
                // Only hides the table; its location stays where the last enable put it.
                m_TcmErrors.Visible = false;
            }
        }

       // Component overrides dispose to clean up the component list.
        protected override void Dispose(bool disposing) 
        {
            // The components container can be null because the designer code shown never creates
            // it, hence the check.
            if (disposing && (components != null)) 
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        private System.ComponentModel.IContainer components;
        
        // NOTE: The following procedure is required by the Component Designer.
        // It can be modified using the Component Designer.  
        private void InitializeComponent()
        {
            this.m_stsAuErrors = new DevExpress.XtraReports.UI.XRTable();
            this.xrTableRow1 = new DevExpress.XtraReports.UI.XRTableRow();
            this.xrTableCell1 = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_lblSeconds = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_lblCount = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_lblRate = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_b3ErrorRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_b3ErrorLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_b3SecondsError = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_b3CountError = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_b3RateError = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_reiErrorRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_reiErrorLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_reiSecondsError = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_reiCountError = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_reiRateError = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_TcmErrors = new DevExpress.XtraReports.UI.XRTable();
            this.xrTableRow3 = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_tcmErrorsTitle = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableRow2 = new DevExpress.XtraReports.UI.XRTableRow();
            this.xrTableCell2 = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_tcmSecondsLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_tcmCountLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_tcmRateLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_tcReiErrorRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_tcReiErrorLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_tcReiSecondsError = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_tcReiCountError = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_tcReiRateError = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_tcViolErrorRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_tcViolErrorLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_tcViolSecondsError = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_tcViolCountError = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_tcViolRateError = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_tcOeiErrorRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_tcOeiErrorLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_tcOeiSecondsError = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_tcOeiCountError = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_tcOeiRateError = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_tcIecErrorRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_tcIecErrorLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_tcIecSeondsError = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_tcIecCountError = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_tcIecRateError = new DevExpress.XtraReports.UI.XRTableCell();
            ((System.ComponentModel.ISupportInitialize)(this.m_stsAuErrors)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_TcmErrors)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // m_detailBand
            // 
            this.m_detailBand.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.m_stsAuErrors,
            this.m_TcmErrors});
            this.m_detailBand.HeightF = 212.7083F;
            // 
            // m_stsAuErrors
            // 
            this.m_stsAuErrors.LocationFloat = new DevExpress.Utils.PointFloat(10F, 10F);
            this.m_stsAuErrors.Name = "m_stsAuErrors";
            this.m_stsAuErrors.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_stsAuErrors.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRow1,
            this.m_b3ErrorRow,
            this.m_reiErrorRow});
            this.m_stsAuErrors.SizeF = new System.Drawing.SizeF(620F, 63F);
            this.m_stsAuErrors.StylePriority.UsePadding = false;
            this.m_stsAuErrors.StylePriority.UseTextAlignment = false;
            this.m_stsAuErrors.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrTableRow1
            // 
            this.xrTableRow1.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrTableCell1,
            this.m_lblSeconds,
            this.m_lblCount,
            this.m_lblRate});
            this.xrTableRow1.Name = "xrTableRow1";
            this.xrTableRow1.Weight = 0.91636373805528034;
            // 
            // xrTableCell1
            // 
            this.xrTableCell1.Name = "xrTableCell1";
            this.xrTableCell1.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrTableCell1.StylePriority.UsePadding = false;
            this.xrTableCell1.Weight = 0.7024390132486181;
            // 
            // m_lblSeconds
            // 
            this.m_lblSeconds.Name = "m_lblSeconds";
            this.m_lblSeconds.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_lblSeconds.StylePriority.UsePadding = false;
            this.m_lblSeconds.Text = "Seconds:";
            this.m_lblSeconds.Weight = 0.80278740360996686;
            // 
            // m_lblCount
            // 
            this.m_lblCount.Name = "m_lblCount";
            this.m_lblCount.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_lblCount.StylePriority.UsePadding = false;
            this.m_lblCount.Text = "Count:";
            this.m_lblCount.Weight = 0.80278741636992931;
            // 
            // m_lblRate
            // 
            this.m_lblRate.Name = "m_lblRate";
            this.m_lblRate.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_lblRate.StylePriority.UsePadding = false;
            this.m_lblRate.Text = "Rate:";
            this.m_lblRate.Weight = 0.80278745464981725;
            // 
            // m_b3ErrorRow
            // 
            this.m_b3ErrorRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_b3ErrorLabel,
            this.m_b3SecondsError,
            this.m_b3CountError,
            this.m_b3RateError});
            this.m_b3ErrorRow.Name = "m_b3ErrorRow";
            this.m_b3ErrorRow.Weight = 0.91636373805528034;
            // 
            // m_b3ErrorLabel
            // 
            this.m_b3ErrorLabel.Name = "m_b3ErrorLabel";
            this.m_b3ErrorLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_b3ErrorLabel.StylePriority.UsePadding = false;
            this.m_b3ErrorLabel.Text = "B3:";
            this.m_b3ErrorLabel.Weight = 0.7024390132486181;
            // 
            // m_b3SecondsError
            // 
            this.m_b3SecondsError.Name = "m_b3SecondsError";
            this.m_b3SecondsError.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_b3SecondsError.StylePriority.UsePadding = false;
            this.m_b3SecondsError.Weight = 0.80278740360996686;
            // 
            // m_b3CountError
            // 
            this.m_b3CountError.Name = "m_b3CountError";
            this.m_b3CountError.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_b3CountError.StylePriority.UsePadding = false;
            this.m_b3CountError.Weight = 0.80278741636992931;
            // 
            // m_b3RateError
            // 
            this.m_b3RateError.Name = "m_b3RateError";
            this.m_b3RateError.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_b3RateError.StylePriority.UsePadding = false;
            this.m_b3RateError.Weight = 0.80278745464981725;
            // 
            // m_reiErrorRow
            // 
            this.m_reiErrorRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_reiErrorLabel,
            this.m_reiSecondsError,
            this.m_reiCountError,
            this.m_reiRateError});
            this.m_reiErrorRow.Name = "m_reiErrorRow";
            this.m_reiErrorRow.Weight = 0.91636373805527991;
            // 
            // m_reiErrorLabel
            // 
            this.m_reiErrorLabel.Name = "m_reiErrorLabel";
            this.m_reiErrorLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_reiErrorLabel.StylePriority.UsePadding = false;
            this.m_reiErrorLabel.Text = "REI-P:";
            this.m_reiErrorLabel.Weight = 0.7024390132486181;
            // 
            // m_reiSecondsError
            // 
            this.m_reiSecondsError.Name = "m_reiSecondsError";
            this.m_reiSecondsError.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_reiSecondsError.StylePriority.UsePadding = false;
            this.m_reiSecondsError.Weight = 0.80278740360996686;
            // 
            // m_reiCountError
            // 
            this.m_reiCountError.Name = "m_reiCountError";
            this.m_reiCountError.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_reiCountError.StylePriority.UsePadding = false;
            this.m_reiCountError.Weight = 0.80278741636992931;
            // 
            // m_reiRateError
            // 
            this.m_reiRateError.Name = "m_reiRateError";
            this.m_reiRateError.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_reiRateError.StylePriority.UsePadding = false;
            this.m_reiRateError.Weight = 0.80278745464981725;
            // 
            // m_TcmErrors
            // 
            this.m_TcmErrors.LocationFloat = new DevExpress.Utils.PointFloat(9.99999F, 86.70832F);
            this.m_TcmErrors.Name = "m_TcmErrors";
            this.m_TcmErrors.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_TcmErrors.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRow3,
            this.xrTableRow2,
            this.m_tcReiErrorRow,
            this.m_tcViolErrorRow,
            this.m_tcOeiErrorRow,
            this.m_tcIecErrorRow});
            this.m_TcmErrors.SizeF = new System.Drawing.SizeF(620F, 126F);
            this.m_TcmErrors.StylePriority.UsePadding = false;
            this.m_TcmErrors.StylePriority.UseTextAlignment = false;
            this.m_TcmErrors.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrTableRow3
            // 
            this.xrTableRow3.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_tcmErrorsTitle});
            this.xrTableRow3.Name = "xrTableRow3";
            this.xrTableRow3.Weight = 0.77538487021550528;
            // 
            // m_tcmErrorsTitle
            // 
            this.m_tcmErrorsTitle.Name = "m_tcmErrorsTitle";
            this.m_tcmErrorsTitle.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_tcmErrorsTitle.StylePriority.UsePadding = false;
            this.m_tcmErrorsTitle.StylePriority.UseTextAlignment = false;
            this.m_tcmErrorsTitle.Text = "m_tcmErrorsTitle";
            this.m_tcmErrorsTitle.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.m_tcmErrorsTitle.Weight = 3.7798479250225179;
            // 
            // xrTableRow2
            // 
            this.xrTableRow2.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrTableCell2,
            this.m_tcmSecondsLabel,
            this.m_tcmCountLabel,
            this.m_tcmRateLabel});
            this.xrTableRow2.Name = "xrTableRow2";
            this.xrTableRow2.Weight = 0.77538487021550528;
            // 
            // xrTableCell2
            // 
            this.xrTableCell2.Name = "xrTableCell2";
            this.xrTableCell2.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrTableCell2.StylePriority.UsePadding = false;
            this.xrTableCell2.StylePriority.UseTextAlignment = false;
            this.xrTableCell2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.xrTableCell2.Weight = 0.85351407490545891;
            // 
            // m_tcmSecondsLabel
            // 
            this.m_tcmSecondsLabel.Name = "m_tcmSecondsLabel";
            this.m_tcmSecondsLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_tcmSecondsLabel.StylePriority.UsePadding = false;
            this.m_tcmSecondsLabel.StylePriority.UseTextAlignment = false;
            this.m_tcmSecondsLabel.Text = "Seconds:";
            this.m_tcmSecondsLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.m_tcmSecondsLabel.Weight = 0.97544460174318705;
            // 
            // m_tcmCountLabel
            // 
            this.m_tcmCountLabel.Name = "m_tcmCountLabel";
            this.m_tcmCountLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_tcmCountLabel.StylePriority.UsePadding = false;
            this.m_tcmCountLabel.StylePriority.UseTextAlignment = false;
            this.m_tcmCountLabel.Text = "Count:";
            this.m_tcmCountLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.m_tcmCountLabel.Weight = 0.9754446706997603;
            // 
            // m_tcmRateLabel
            // 
            this.m_tcmRateLabel.Name = "m_tcmRateLabel";
            this.m_tcmRateLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_tcmRateLabel.StylePriority.UsePadding = false;
            this.m_tcmRateLabel.StylePriority.UseTextAlignment = false;
            this.m_tcmRateLabel.Text = "Rate:";
            this.m_tcmRateLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.m_tcmRateLabel.Weight = 0.97544457767411145;
            // 
            // m_tcReiErrorRow
            // 
            this.m_tcReiErrorRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_tcReiErrorLabel,
            this.m_tcReiSecondsError,
            this.m_tcReiCountError,
            this.m_tcReiRateError});
            this.m_tcReiErrorRow.Name = "m_tcReiErrorRow";
            this.m_tcReiErrorRow.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_tcReiErrorRow.StylePriority.UsePadding = false;
            this.m_tcReiErrorRow.Weight = 0.77538487021550528;
            // 
            // m_tcReiErrorLabel
            // 
            this.m_tcReiErrorLabel.Name = "m_tcReiErrorLabel";
            this.m_tcReiErrorLabel.StylePriority.UseTextAlignment = false;
            this.m_tcReiErrorLabel.Text = "TC-REI-P:";
            this.m_tcReiErrorLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.m_tcReiErrorLabel.Weight = 0.85351407490545891;
            // 
            // m_tcReiSecondsError
            // 
            this.m_tcReiSecondsError.Name = "m_tcReiSecondsError";
            this.m_tcReiSecondsError.StylePriority.UseTextAlignment = false;
            this.m_tcReiSecondsError.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.m_tcReiSecondsError.Weight = 0.97544460174318705;
            // 
            // m_tcReiCountError
            // 
            this.m_tcReiCountError.Name = "m_tcReiCountError";
            this.m_tcReiCountError.StylePriority.UseTextAlignment = false;
            this.m_tcReiCountError.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.m_tcReiCountError.Weight = 0.9754446706997603;
            // 
            // m_tcReiRateError
            // 
            this.m_tcReiRateError.Name = "m_tcReiRateError";
            this.m_tcReiRateError.StylePriority.UseTextAlignment = false;
            this.m_tcReiRateError.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.m_tcReiRateError.Weight = 0.97544457767411145;
            // 
            // m_tcViolErrorRow
            // 
            this.m_tcViolErrorRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_tcViolErrorLabel,
            this.m_tcViolSecondsError,
            this.m_tcViolCountError,
            this.m_tcViolRateError});
            this.m_tcViolErrorRow.Name = "m_tcViolErrorRow";
            this.m_tcViolErrorRow.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_tcViolErrorRow.StylePriority.UsePadding = false;
            this.m_tcViolErrorRow.Weight = 0.77538487021550539;
            // 
            // m_tcViolErrorLabel
            // 
            this.m_tcViolErrorLabel.Name = "m_tcViolErrorLabel";
            this.m_tcViolErrorLabel.StylePriority.UseTextAlignment = false;
            this.m_tcViolErrorLabel.Text = "TC-VIOL-P:";
            this.m_tcViolErrorLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.m_tcViolErrorLabel.Weight = 0.85351407490545891;
            // 
            // m_tcViolSecondsError
            // 
            this.m_tcViolSecondsError.Name = "m_tcViolSecondsError";
            this.m_tcViolSecondsError.StylePriority.UseTextAlignment = false;
            this.m_tcViolSecondsError.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.m_tcViolSecondsError.Weight = 0.97544460174318705;
            // 
            // m_tcViolCountError
            // 
            this.m_tcViolCountError.Name = "m_tcViolCountError";
            this.m_tcViolCountError.StylePriority.UseTextAlignment = false;
            this.m_tcViolCountError.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.m_tcViolCountError.Weight = 0.9754446706997603;
            // 
            // m_tcViolRateError
            // 
            this.m_tcViolRateError.Name = "m_tcViolRateError";
            this.m_tcViolRateError.StylePriority.UseTextAlignment = false;
            this.m_tcViolRateError.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.m_tcViolRateError.Weight = 0.97544457767411145;
            // 
            // m_tcOeiErrorRow
            // 
            this.m_tcOeiErrorRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_tcOeiErrorLabel,
            this.m_tcOeiSecondsError,
            this.m_tcOeiCountError,
            this.m_tcOeiRateError});
            this.m_tcOeiErrorRow.Name = "m_tcOeiErrorRow";
            this.m_tcOeiErrorRow.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_tcOeiErrorRow.StylePriority.UsePadding = false;
            this.m_tcOeiErrorRow.Weight = 0.77538487021550551;
            // 
            // m_tcOeiErrorLabel
            // 
            this.m_tcOeiErrorLabel.Name = "m_tcOeiErrorLabel";
            this.m_tcOeiErrorLabel.StylePriority.UseTextAlignment = false;
            this.m_tcOeiErrorLabel.Text = "TC-OEI-P:";
            this.m_tcOeiErrorLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.m_tcOeiErrorLabel.Weight = 0.85351407490545891;
            // 
            // m_tcOeiSecondsError
            // 
            this.m_tcOeiSecondsError.Name = "m_tcOeiSecondsError";
            this.m_tcOeiSecondsError.StylePriority.UseTextAlignment = false;
            this.m_tcOeiSecondsError.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.m_tcOeiSecondsError.Weight = 0.97544460174318705;
            // 
            // m_tcOeiCountError
            // 
            this.m_tcOeiCountError.Name = "m_tcOeiCountError";
            this.m_tcOeiCountError.StylePriority.UseTextAlignment = false;
            this.m_tcOeiCountError.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.m_tcOeiCountError.Weight = 0.9754446706997603;
            // 
            // m_tcOeiRateError
            // 
            this.m_tcOeiRateError.Name = "m_tcOeiRateError";
            this.m_tcOeiRateError.StylePriority.UseTextAlignment = false;
            this.m_tcOeiRateError.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.m_tcOeiRateError.Weight = 0.97544457767411145;
            // 
            // m_tcIecErrorRow
            // 
            this.m_tcIecErrorRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_tcIecErrorLabel,
            this.m_tcIecSeondsError,
            this.m_tcIecCountError,
            this.m_tcIecRateError});
            this.m_tcIecErrorRow.Name = "m_tcIecErrorRow";
            this.m_tcIecErrorRow.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_tcIecErrorRow.StylePriority.UsePadding = false;
            this.m_tcIecErrorRow.Weight = 0.77538487021550528;
            // 
            // m_tcIecErrorLabel
            // 
            this.m_tcIecErrorLabel.Name = "m_tcIecErrorLabel";
            this.m_tcIecErrorLabel.StylePriority.UseTextAlignment = false;
            this.m_tcIecErrorLabel.Text = "TC-IEC-P:";
            this.m_tcIecErrorLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.m_tcIecErrorLabel.Weight = 0.85351407490545891;
            // 
            // m_tcIecSeondsError
            // 
            this.m_tcIecSeondsError.Name = "m_tcIecSeondsError";
            this.m_tcIecSeondsError.StylePriority.UseTextAlignment = false;
            this.m_tcIecSeondsError.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.m_tcIecSeondsError.Weight = 0.97544460174318705;
            // 
            // m_tcIecCountError
            // 
            this.m_tcIecCountError.Name = "m_tcIecCountError";
            this.m_tcIecCountError.StylePriority.UseTextAlignment = false;
            this.m_tcIecCountError.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.m_tcIecCountError.Weight = 0.9754446706997603;
            // 
            // m_tcIecRateError
            // 
            this.m_tcIecRateError.Name = "m_tcIecRateError";
            this.m_tcIecRateError.StylePriority.UseTextAlignment = false;
            this.m_tcIecRateError.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.m_tcIecRateError.Weight = 0.97544457767411145;
            // 
            // SonetSdhStsAuErrorsReportSection
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.m_detailBand});
            this.Version = "10.2";
            ((System.ComponentModel.ISupportInitialize)(this.m_stsAuErrors)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_TcmErrors)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }
        /// <summary>
        /// Designer-created header rows and cells: xrTableCell1 and xrTableCell2 are the blank
        /// corner cells above the row labels, and xrTableRow3 holds the single title cell spanning
        /// the TCM table.
        /// </summary>
        private XRTableRow xrTableRow1;
        private XRTableCell xrTableCell1;
        private XRTableCell m_lblSeconds;
        private XRTableCell m_lblCount;
        private XRTableCell m_lblRate;
        private XRTableRow xrTableRow2;
        private XRTableCell xrTableCell2;
        private XRTableCell m_tcmSecondsLabel;
        private XRTableCell m_tcmCountLabel;
        private XRTableCell m_tcmRateLabel;
        private XRTableRow xrTableRow3;
        private XRTableCell m_tcmErrorsTitle;
    }
}
