/*
 * Lays out a DevExpress report table of electrical signal statistics in three rows: a signal
 * caption, a level label with its value, and an amplitude label with its value. The constructor
 * builds the table and then writes localized labels. Setters from the view interface later
 * overwrite those labels or fill the value cells. Wrapping exposes the whole table and the level
 * row as view items, and unwrapping clears them.
 */
using System.ComponentModel;
using DevExpress.XtraReports.UI;
using Ralsanex.Protocol.Client.Connectors.Properties;
using Ralsanex.Protocol.Application.Report;
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Client.Connectors
{
    public class SignalStatisticsElectricalReportSection : ApplicationReportSection, ISignalStatisticsElectricalReportView
	{
		#region Constructors

		public SignalStatisticsElectricalReportSection()
		{
		    InitializeComponent();
            LoadStrings();
		}

        protected sealed override void OnWrapControlsInViewItems(IApplicationReportViewItemFactory factory)
        {
            InterfaceErrors = factory.CreateXRTableAlarmListViewViewItem(m_tblSignalStatistics);
            // CvError wraps m_cvErrorRow, which in this layout holds the level label and level
            // value cells.
            CvError = factory.CreateXRTableRowAlarmErrorAppendageViewItem(m_cvErrorRow);
        }

        protected sealed override void OnUnwrapControlsFromViewItems()
        {
            InterfaceErrors = null;
            CvError = null;
        }

        #endregion
        #region Private Methods

        private void LoadStrings()
        {
            // These labels go through OneObjectLabelStringFormat; SignalText, LevelText and
            // AmplitudeText later replace them with raw strings that skip that format.
            m_signalCell.Text = string.Format(OneObjectLabelStringFormat, LanguageResources.Signal);
            m_tcLevel.Text = string.Format(OneObjectLabelStringFormat, LanguageResources.Level);
            m_tcAmplitude.Text = string.Format(OneObjectLabelStringFormat, LanguageResources.Amplitude);

        }

        #endregion
        #region ISignalStatisticsElectricalReportView Implementation

        public IAlarmErrorAppendageViewItem CvError { get; private set; }

        public IAlarmListViewViewItem InterfaceErrors { get; private set; }

		/// <summary>
		/// Fills the value cell beside the level label; VoltageLevelText and LevelText write
		/// different cells.
		/// </summary>
		public string VoltageLevelText
		{
			set
			{
				m_tcLevelValue.Text = value;
			}
		}

		public string AmplitudeLevelText
		{
			set
			{
				m_tcAmplitudeValue.Text = value;
			}
		}


		public string SignalText
		{
			set
			{
				m_signalCell.Text = value;
			}
		}

		public string AmplitudeText
		{
			set
			{
				m_tcAmplitude.Text = value;
			}
		}

		public string LevelText
		{
			set
			{
				m_tcLevel.Text = value;
			}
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

        private IContainer components = null;
        private XRTable m_tblSignalStatistics;
        private XRTableRow m_cvErrorRow;
        private XRTableCell m_tcLevel;
        private XRTableCell m_tcLevelValue;
        private XRTableRow xrTableRow1;
        private XRTableCell m_tcAmplitude;
        private XRTableCell m_tcAmplitudeValue;
        private XRTableRow xrTableRow2;
        private XRTableCell m_signalCell;

        /// <summary>
        /// Places a 325 x 63 table in the detail band: a one-cell signal row, then level and
        /// amplitude rows that each split into a label cell and a value cell.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_tblSignalStatistics = new DevExpress.XtraReports.UI.XRTable();
            this.xrTableRow2 = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_signalCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_cvErrorRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_tcLevel = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_tcLevelValue = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableRow1 = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_tcAmplitude = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_tcAmplitudeValue = new DevExpress.XtraReports.UI.XRTableCell();
            ((System.ComponentModel.ISupportInitialize)(this.m_tblSignalStatistics)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // m_detailBand
            // 
            this.m_detailBand.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.m_tblSignalStatistics});
            this.m_detailBand.HeightF = 73F;
            // 
            // m_tblSignalStatistics
            // 
            this.m_tblSignalStatistics.LocationFloat = new DevExpress.Utils.PointFloat(10F, 10F);
            this.m_tblSignalStatistics.Name = "m_tblSignalStatistics";
            this.m_tblSignalStatistics.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_tblSignalStatistics.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRow2,
            this.m_cvErrorRow,
            this.xrTableRow1});
            this.m_tblSignalStatistics.SizeF = new System.Drawing.SizeF(325.4583F, 63F);
            this.m_tblSignalStatistics.StylePriority.UsePadding = false;
            this.m_tblSignalStatistics.StylePriority.UseTextAlignment = false;
            this.m_tblSignalStatistics.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrTableRow2
            // 
            this.xrTableRow2.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_signalCell});
            this.xrTableRow2.Name = "xrTableRow2";
            this.xrTableRow2.Weight = 0.7753847063956283D;
            // 
            // m_signalCell
            // 
            this.m_signalCell.Name = "m_signalCell";
            this.m_signalCell.Text = "m_signalCell";
            this.m_signalCell.Weight = 1.9047072354941806D;
            // 
            // m_cvErrorRow
            // 
            this.m_cvErrorRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_tcLevel,
            this.m_tcLevelValue});
            this.m_cvErrorRow.Name = "m_cvErrorRow";
            this.m_cvErrorRow.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_cvErrorRow.StylePriority.UsePadding = false;
            this.m_cvErrorRow.Weight = 0.7753847063956283D;
            // 
            // m_tcLevel
            // 
            this.m_tcLevel.Name = "m_tcLevel";
            this.m_tcLevel.StylePriority.UseTextAlignment = false;
            this.m_tcLevel.Text = "Level";
            this.m_tcLevel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            this.m_tcLevel.Weight = 0.73371214695959115D;
            // 
            // m_tcLevelValue
            // 
            this.m_tcLevelValue.Name = "m_tcLevelValue";
            this.m_tcLevelValue.StylePriority.UseTextAlignment = false;
            this.m_tcLevelValue.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            this.m_tcLevelValue.Weight = 1.1709950885345901D;
            // 
            // xrTableRow1
            // 
            this.xrTableRow1.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_tcAmplitude,
            this.m_tcAmplitudeValue});
            this.xrTableRow1.Name = "xrTableRow1";
            this.xrTableRow1.Weight = 0.7753847063956283D;
            // 
            // m_tcAmplitude
            // 
            this.m_tcAmplitude.Name = "m_tcAmplitude";
            this.m_tcAmplitude.StylePriority.UseTextAlignment = false;
            this.m_tcAmplitude.Text = "Amplitude";
            this.m_tcAmplitude.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            this.m_tcAmplitude.Weight = 0.73371228091003281D;
            // 
            // m_tcAmplitudeValue
            // 
            this.m_tcAmplitudeValue.Name = "m_tcAmplitudeValue";
            this.m_tcAmplitudeValue.StylePriority.UseTextAlignment = false;
            this.m_tcAmplitudeValue.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            this.m_tcAmplitudeValue.Weight = 1.1709949545841477D;
            // 
            // SignalStatisticsElectricalReportSection
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.m_detailBand});
            this.Version = "10.2";
            ((System.ComponentModel.ISupportInitialize)(this.m_tblSignalStatistics)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }
        #endregion
    }
}
