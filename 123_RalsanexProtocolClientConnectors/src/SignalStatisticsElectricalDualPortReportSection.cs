/*
 * A DevExpress report section that lays out a three-row, three-column table of electrical signal
 * statistics for two ports and acts as the dual-port view. The constructor builds the controls and
 * then fills the label cells from language resources. Presenters later write values through
 * setter-only properties that map directly onto table cells. The report framework wraps the table
 * and the level row in view items and later unwraps them, so CvError and InterfaceErrors are
 * non-null only between those two hooks.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.Report;

namespace Ralsanex.Protocol.Client.Connectors
{
    public class SignalStatisticsElectricalDualPortReportSection : ApplicationReportSection, ISignalStatisticsElectricalDualPortReportView
    {
        #region Controls

        /// <summary>
        /// Designer container; Dispose releases it only when it is non-null.
        /// </summary>
        private IContainer components;
        private XRTable m_tblSignalStatistics;
        /// <summary>
        /// Holds the level label and the two per-port level value cells, and is wrapped as the
        /// CvError appendage view item.
        /// </summary>
        private XRTableRow m_cvErrorRow;
        private XRTableCell m_tcLevel;
        private XRTableCell m_tcLevelValue;
        private XRTableRow xrTableRow1;
        private XRTableCell m_tcAmplitude;
        private XRTableCell m_tcAmplitudeValue;
        private XRTableRow xrTableRow2;
        private XRTableCell m_signalCell;
        private XRTableCell m_p1Cell;
        private XRTableCell m_p2Cell;
        private XRTableCell m_tcLevel2Value;
        private XRTableCell m_tcAmplitude2Value;

        #endregion

        public SignalStatisticsElectricalDualPortReportSection()
        {
            InitializeComponent();
            // Must follow InitializeComponent because it writes into cells created there,
            // replacing the designer placeholder texts.
            LoadStrings();
        }

        #region ApplicationReportSection methods

        protected sealed override void OnWrapControlsInViewItems(IApplicationReportViewItemFactory factory)
        {
            // The whole table becomes the alarm list item and the level row becomes the appendage
            // item; the value cells stay plain cells written through the setters below.
            InterfaceErrors = factory.CreateXRTableAlarmListViewViewItem(m_tblSignalStatistics);
            CvError = factory.CreateXRTableRowAlarmErrorAppendageViewItem(m_cvErrorRow);
        }

        protected sealed override void OnUnwrapControlsFromViewItems()
        {
            InterfaceErrors = null;
            CvError = null;
        }

        #endregion

        #region LoadStrings

        private void LoadStrings()
        {
            // Label cells go through the section's one-object label format, while the port headers
            // use the raw resource strings.
            m_signalCell.Text = string.Format(ApplicationReportSection.OneObjectLabelStringFormat, Properties.LanguageResources.Signal);
            m_tcLevel.Text = string.Format(ApplicationReportSection.OneObjectLabelStringFormat, Properties.LanguageResources.Level);
            m_tcAmplitude.Text = string.Format(ApplicationReportSection.OneObjectLabelStringFormat, Properties.LanguageResources.Amplitude);
            m_p1Cell.Text = Properties.LanguageResources.PortPosition_Port1;
            m_p2Cell.Text = Properties.LanguageResources.PortPosition_Port2;
        }

        #endregion

        #region Protected Methods

        protected override void Dispose(bool disposing)
        {
            // Designer dispose pattern: the container is released only on explicit disposal, and
            // the base always gets its call.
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
            this.m_tblSignalStatistics = new DevExpress.XtraReports.UI.XRTable();
            this.xrTableRow2 = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_signalCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_p1Cell = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_p2Cell = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_cvErrorRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_tcLevel = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_tcLevelValue = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_tcLevel2Value = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableRow1 = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_tcAmplitude = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_tcAmplitudeValue = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_tcAmplitude2Value = new DevExpress.XtraReports.UI.XRTableCell();
            ((System.ComponentModel.ISupportInitialize)(this.m_tblSignalStatistics)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // m_detailBand
            // 
            this.m_detailBand.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.m_tblSignalStatistics});
            this.m_detailBand.HeightF = 73.00001F;
            // 
            // m_tblSignalStatistics
            // 
            this.m_tblSignalStatistics.LocationFloat = new DevExpress.Utils.PointFloat(10.00001F, 10F);
            this.m_tblSignalStatistics.Name = "m_tblSignalStatistics";
            this.m_tblSignalStatistics.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_tblSignalStatistics.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRow2,
            this.m_cvErrorRow,
            this.xrTableRow1});
            this.m_tblSignalStatistics.SizeF = new System.Drawing.SizeF(390.0417F, 63F);
            this.m_tblSignalStatistics.StylePriority.UsePadding = false;
            this.m_tblSignalStatistics.StylePriority.UseTextAlignment = false;
            this.m_tblSignalStatistics.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            // 
            // xrTableRow2
            // 
            this.xrTableRow2.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_signalCell,
            this.m_p1Cell,
            this.m_p2Cell});
            this.xrTableRow2.Name = "xrTableRow2";
            this.xrTableRow2.Weight = 0.7753847063956283;
            // 
            // m_signalCell
            // 
            this.m_signalCell.Name = "m_signalCell";
            this.m_signalCell.Text = "m_signalCell";
            this.m_signalCell.Weight = 0.92269521323661012;
            // 
            // m_p1Cell
            // 
            this.m_p1Cell.Name = "m_p1Cell";
            this.m_p1Cell.Text = "m_p1Cell";
            this.m_p1Cell.Weight = 0.98201207946671814;
            // 
            // m_p2Cell
            // 
            this.m_p2Cell.Name = "m_p2Cell";
            this.m_p2Cell.Text = "m_p2Cell";
            this.m_p2Cell.Weight = 0.98201207946671814;
            // 
            // m_cvErrorRow
            // 
            this.m_cvErrorRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_tcLevel,
            this.m_tcLevelValue,
            this.m_tcLevel2Value});
            this.m_cvErrorRow.Name = "m_cvErrorRow";
            this.m_cvErrorRow.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_cvErrorRow.StylePriority.UsePadding = false;
            this.m_cvErrorRow.Weight = 0.7753847063956283;
            // 
            // m_tcLevel
            // 
            this.m_tcLevel.Name = "m_tcLevel";
            this.m_tcLevel.StylePriority.UseTextAlignment = false;
            this.m_tcLevel.Text = "Level";
            this.m_tcLevel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.m_tcLevel.Weight = 0.92269521323661012;
            // 
            // m_tcLevelValue
            // 
            this.m_tcLevelValue.Name = "m_tcLevelValue";
            this.m_tcLevelValue.StylePriority.UseTextAlignment = false;
            this.m_tcLevelValue.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.m_tcLevelValue.Weight = 0.98201189783026825;
            // 
            // m_tcLevel2Value
            // 
            this.m_tcLevel2Value.Name = "m_tcLevel2Value";
            this.m_tcLevel2Value.StylePriority.UseTextAlignment = false;
            this.m_tcLevel2Value.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.m_tcLevel2Value.Weight = 0.98201189783026825;
            // 
            // xrTableRow1
            // 
            this.xrTableRow1.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_tcAmplitude,
            this.m_tcAmplitudeValue,
            this.m_tcAmplitude2Value});
            this.xrTableRow1.Name = "xrTableRow1";
            this.xrTableRow1.Weight = 0.7753847063956283;
            // 
            // m_tcAmplitude
            // 
            this.m_tcAmplitude.Name = "m_tcAmplitude";
            this.m_tcAmplitude.StylePriority.UseTextAlignment = false;
            this.m_tcAmplitude.Text = "Amplitude";
            this.m_tcAmplitude.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.m_tcAmplitude.Weight = 0.92269521323661012;
            // 
            // m_tcAmplitudeValue
            // 
            this.m_tcAmplitudeValue.Name = "m_tcAmplitudeValue";
            this.m_tcAmplitudeValue.StylePriority.UseTextAlignment = false;
            this.m_tcAmplitudeValue.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.m_tcAmplitudeValue.Weight = 0.98201189783026825;
            // 
            // m_tcAmplitude2Value
            // 
            this.m_tcAmplitude2Value.Name = "m_tcAmplitude2Value";
            this.m_tcAmplitude2Value.StylePriority.UseTextAlignment = false;
            this.m_tcAmplitude2Value.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.m_tcAmplitude2Value.Weight = 0.98201189783026825;
            // 
            // SignalStatisticsElectricalDualPortReportSection
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.m_detailBand});
            this.Version = "10.2";
            ((System.ComponentModel.ISupportInitialize)(this.m_tblSignalStatistics)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }

        #endregion
        #region ISignalStatisticsElectricalDualPortReportView Members

        public IAlarmErrorAppendageViewItem CvError { get; private set; }

        public IAlarmListViewViewItem InterfaceErrors { get; private set; }

        /// <summary>
        /// Setter-only view members write straight into a cell's Text; presenters pass empty
        /// strings to blank a cell.
        /// </summary>
        public string VoltageLevelText
        {
            set { m_tcLevelValue.Text = value; }
        }

        public string VoltageLevel2Text
        {
            set { m_tcLevel2Value.Text = value; }
        }

        public string AmplitudeLevelText
        {
            set { m_tcAmplitudeValue.Text = value; }
        }

        public string AmplitudeLevel2Text
        {
            set { m_tcAmplitude2Value.Text = value; }
        }
        /// <summary>
        /// These three overwrite the labels LoadStrings set; the report presenter's constructor
        /// assigns them the unformatted resource strings, so the last writer wins.
        /// </summary>
        public string SignalText
        {
            set { m_signalCell.Text = value; }
        }
        public string AmplitudeText
        {
            set { m_tcAmplitude.Text = value; }
        }

        public string LevelText
        {
            set { m_tcLevel.Text = value; }
        }
        #endregion
    }
}
