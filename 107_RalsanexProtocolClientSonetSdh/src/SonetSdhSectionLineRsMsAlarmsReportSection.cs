/*
 * Builds a printable table with a seconds header row and five section/line (RS/MS) alarm rows, and
 * labels those rows in SONET or SDH terms. The constructor creates the controls and then loads
 * strings in the starting Other mode, where only the seconds header is set and the alarm labels
 * keep their designer text. The report framework calls the wrap method to turn each alarm row into
 * a view item, which is exposed through the view-interface properties for a presenter to fill. The
 * unwrap method clears those items again, and assigning a different SonetSdhMode reloads the
 * labels.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;

using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.Report;
using Ralsanex.Protocol.Client.SonetSdh.Properties;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    /// <summary>
    /// A report section that displays SDH RS/MS alarms information.
    /// </summary>
    public class SonetSdhSectionLineRsMsAlarmsReportSection : ApplicationReportSection, ISonetSdhSectionLineRsMsAlarmsReportView
    {
        #region Member Variables

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Holds six rows in display order: the seconds header row first, then LOF, SEF, TIM, AIS
        /// and RDI.
        /// </summary>
        private XRTable m_sectionLineRsMsAlarms;
        private XRTableRow m_lofAlarmRow;
        private XRTableCell m_lofAlarmLabel;
        private XRTableCell m_lofAlarm;
        private XRTableRow m_sefAlarmRow;
        private XRTableCell m_sefAlarmLabel;
        private XRTableCell m_sefAlarm;
        private XRTableRow m_timAlarmRow;
        private XRTableCell m_timAlarmLabel;
        private XRTableCell m_timAlarm;
        private XRTableRow m_aisAlarmRow;
        private XRTableCell m_aisAlarmLabel;
        private XRTableCell m_aisAlarm;
        private XRTableRow m_rdiAlarmRow;
        private XRTableCell m_rdiAlarmLabel;
        private XRTableCell m_rdiAlarm;
        /// <summary>
        /// Header row: its first cell is left blank above the label column, and m_secondsLabel sits
        /// above the value column.
        /// </summary>
        private XRTableRow xrTableRow1;
        private XRTableCell xrTableCell1;
        private XRTableCell m_secondsLabel;

        /// <summary>
        /// Starts as Other, so the constructor's LoadStrings keeps the designer labels, and any
        /// later assignment of Sonet or Sdh counts as a change and relabels the rows.
        /// </summary>
        private SonetSdhMode m_sonetSdhMode = SonetSdhMode.Other;

        #endregion Member Variables

        #region Public Methods

        /// <summary>
        /// Initializes a new instance of the SonetSdhSectionLineRsMsAlarmsReportSection class.
        /// </summary>
        public SonetSdhSectionLineRsMsAlarmsReportSection()
        {
            // Must run before LoadStrings, because LoadStrings writes into cells that are only
            // created here.
            this.InitializeComponent();
            this.LoadStrings();
        }

        #endregion Public Methods

        #region Protected Methods

        /// <summary>
        /// Used to wrap default controls in the appropriate custom log view item.
        /// </summary>
        /// <param name="factory"></param>
        protected sealed override void OnWrapControlsInViewItems(IApplicationReportViewItemFactory factory)
        {
            // The table is wrapped as an alarm list item, and each alarm row, with its label and
            // value cell, is wrapped separately so it can be filled on its own.
            this.SectionLineRsMsAlarms = factory.CreateXRTableAlarmListViewViewItem(m_sectionLineRsMsAlarms);
            this.LofAlarm = factory.CreateXRTableRowAlarmErrorAppendageViewItem(m_lofAlarmRow);
            this.SefAlarm = factory.CreateXRTableRowAlarmErrorAppendageViewItem(m_sefAlarmRow);
            this.TimAlarm = factory.CreateXRTableRowAlarmErrorAppendageViewItem(m_timAlarmRow);
            this.AisAlarm = factory.CreateXRTableRowAlarmErrorAppendageViewItem(m_aisAlarmRow);
            this.RdiAlarm = factory.CreateXRTableRowAlarmErrorAppendageViewItem(m_rdiAlarmRow);
        }

        /// <summary>
        /// Used to unwrap the controls from their respective custom view items.
        /// </summary>
        protected sealed override void OnUnwrapControlsFromViewItems()
        {
            // After unwrapping, every view-item property is null until the next wrap, so nothing
            // should read them in between.
            this.SectionLineRsMsAlarms = null;
            this.LofAlarm = null;
            this.SefAlarm = null;
            this.TimAlarm = null;
            this.AisAlarm = null;
            this.RdiAlarm = null;
        }

        #endregion Protected Methods

        #region Public Properties

        /// <summary>
        /// LOF.
        /// </summary>
        public IAlarmErrorAppendageViewItem LofAlarm
        {
            // The private setter means only the wrap and unwrap methods replace these items.
            get;
            private set;
        }

        /// <summary>
        /// SEF/OOF.
        /// </summary>
        public IAlarmErrorAppendageViewItem SefAlarm
        {
            get;
            private set;
        }

        /// <summary>
        /// TIM-S
        /// </summary>
        public IAlarmErrorAppendageViewItem TimAlarm
        {
            get;
            private set;
        }

        /// <summary>
        /// AIS-L(O-MS-AIS)/MS-AIS
        /// </summary>
        public IAlarmErrorAppendageViewItem AisAlarm
        {
            get;
            private set;
        }

        /// <summary>
        /// RDI-L(O-MS-RDI)/MS-RDI
        /// </summary>
        public IAlarmErrorAppendageViewItem RdiAlarm
        {
            get;
            private set;
        }

        /// <summary>
        /// List of section/line (RS/MS) alarms.
        /// </summary>
        public IAlarmListViewViewItem SectionLineRsMsAlarms
        {
            get;
            private set;
        }

        /// <summary>
        /// Sonet, SDH or other...
        /// </summary>
        public SonetSdhMode SonetSdhMode
        {
            // The getter is private, so callers can only assign the mode; LoadStrings reads it
            // back through this getter.
            private get
            {
                return m_sonetSdhMode;
            }
            set
            {
                // Assigning the current mode again does nothing, so repeated assignments do not
                // reformat the labels.
                if (value != m_sonetSdhMode)
                {
                    m_sonetSdhMode = value;
                    LoadStrings();
                }
            }
        }

        #endregion Public Properties

        #region Private Methods

        private void LoadStrings()
        {
            // The seconds header is set in every mode, including Other.
            m_secondsLabel.Text = LanguageResources.Seconds;

            // Other, or any value without a case, matches nothing, so the alarm labels keep their
            // last text. For example, switching from Sdh to Other leaves the SDH labels in place.
            switch (SonetSdhMode)
            {
                case SonetSdhMode.Sonet:
                {
                    // Each label is built from the shared one-object label format with a localized
                    // alarm name, so all five rows get the same punctuation.
                    m_lofAlarmLabel.Text = string.Format(ApplicationReportSection.OneObjectLabelStringFormat, LanguageResources.SonetSectionAlarmLof);
                    m_sefAlarmLabel.Text = string.Format(ApplicationReportSection.OneObjectLabelStringFormat, LanguageResources.SonetSectionAlarmSef);
                    m_timAlarmLabel.Text = string.Format(ApplicationReportSection.OneObjectLabelStringFormat, LanguageResources.SonetSectionAlarmTim);
                    m_aisAlarmLabel.Text = string.Format(ApplicationReportSection.OneObjectLabelStringFormat, LanguageResources.SonetLineAlarmAis);
                    m_rdiAlarmLabel.Text = string.Format(ApplicationReportSection.OneObjectLabelStringFormat, LanguageResources.SonetLineAlarmRdi);
                    break;
                }
                case SonetSdhMode.Sdh:
                {
                    m_lofAlarmLabel.Text = string.Format(ApplicationReportSection.OneObjectLabelStringFormat, LanguageResources.SdhRsAlarmLof);
                    // In SDH mode the SEF row is labelled with the OOF resource, while the SONET
                    // branch uses the SEF resource.
                    m_sefAlarmLabel.Text = string.Format(ApplicationReportSection.OneObjectLabelStringFormat, LanguageResources.SdhAlarmOof);
                    m_timAlarmLabel.Text = string.Format(ApplicationReportSection.OneObjectLabelStringFormat, LanguageResources.SdhRsAlarmTim);
                    m_aisAlarmLabel.Text = string.Format(ApplicationReportSection.OneObjectLabelStringFormat, LanguageResources.SdhMsAlarmAis);
                    m_rdiAlarmLabel.Text = string.Format(ApplicationReportSection.OneObjectLabelStringFormat, LanguageResources.SdhMsAlarmRdi);
                    break;
                }
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The component container is disposed only on an explicit Dispose call, not during
            // finalization, and only when it exists. The base class then releases the section's
            // own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_sectionLineRsMsAlarms = new DevExpress.XtraReports.UI.XRTable();
            this.m_lofAlarmRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_lofAlarmLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_lofAlarm = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_sefAlarmRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_sefAlarmLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_sefAlarm = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_timAlarmRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_timAlarmLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_timAlarm = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_aisAlarmRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_aisAlarmLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_aisAlarm = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_rdiAlarmRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_rdiAlarmLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_rdiAlarm = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableRow1 = new DevExpress.XtraReports.UI.XRTableRow();
            this.xrTableCell1 = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_secondsLabel = new DevExpress.XtraReports.UI.XRTableCell();
            ((System.ComponentModel.ISupportInitialize)(this.m_sectionLineRsMsAlarms)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // (base).m_detailBand
            // 
            ((DevExpress.XtraReports.UI.XRControl)(this.m_detailBand)).Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.m_sectionLineRsMsAlarms});
            ((DevExpress.XtraReports.UI.XRControl)(this.m_detailBand)).HeightF = 136;
            // 
            // m_sectionLineRsMsAlarms
            // 
            ((DevExpress.XtraReports.UI.XRControl)(this.m_sectionLineRsMsAlarms)).LocationFloat = new DevExpress.Utils.PointFloat(10, 10);
            ((DevExpress.XtraReports.UI.XRControl)(this.m_sectionLineRsMsAlarms)).Name = "m_sectionLineRsMsAlarms";
            ((DevExpress.XtraReports.UI.XRControl)(this.m_sectionLineRsMsAlarms)).Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_sectionLineRsMsAlarms.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRow1,
            this.m_lofAlarmRow,
            this.m_sefAlarmRow,
            this.m_timAlarmRow,
            this.m_aisAlarmRow,
            this.m_rdiAlarmRow});
            ((DevExpress.XtraReports.UI.XRControl)(this.m_sectionLineRsMsAlarms)).SizeF = new System.Drawing.SizeF(320F, 126F);
            ((DevExpress.XtraReports.UI.XRControl)(this.m_sectionLineRsMsAlarms)).StylePriority.UsePadding = false;
            ((DevExpress.XtraReports.UI.XRControl)(this.m_sectionLineRsMsAlarms)).StylePriority.UseTextAlignment = false;
            ((DevExpress.XtraReports.UI.XRControl)(this.m_sectionLineRsMsAlarms)).TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // m_lofAlarmRow
            // 
            this.m_lofAlarmRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_lofAlarmLabel,
            this.m_lofAlarm});
            ((DevExpress.XtraReports.UI.XRControl)(this.m_lofAlarmRow)).Name = "m_lofAlarmRow";
            ((DevExpress.XtraReports.UI.XRControl)(this.m_lofAlarmRow)).Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            ((DevExpress.XtraReports.UI.XRControl)(this.m_lofAlarmRow)).StylePriority.UsePadding = false;
            this.m_lofAlarmRow.Weight = 0.7;
            // 
            // m_lofAlarmLabel
            // 
            ((DevExpress.XtraReports.UI.XRControl)(this.m_lofAlarmLabel)).Name = "m_lofAlarmLabel";
            ((DevExpress.XtraReports.UI.XRControl)(this.m_lofAlarmLabel)).StylePriority.UseTextAlignment = false;
            ((DevExpress.XtraReports.UI.XRControl)(this.m_lofAlarmLabel)).Text = "LOF:";
            ((DevExpress.XtraReports.UI.XRControl)(this.m_lofAlarmLabel)).TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.m_lofAlarmLabel.Weight = 1.480060521923677;
            // 
            // m_lofAlarm
            // 
            ((DevExpress.XtraReports.UI.XRControl)(this.m_lofAlarm)).Name = "m_lofAlarm";
            ((DevExpress.XtraReports.UI.XRControl)(this.m_lofAlarm)).StylePriority.UseTextAlignment = false;
            ((DevExpress.XtraReports.UI.XRControl)(this.m_lofAlarm)).TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.m_lofAlarm.Weight = 1.6774018713145535;
            // 
            // m_sefAlarmRow
            // 
            this.m_sefAlarmRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_sefAlarmLabel,
            this.m_sefAlarm});
            ((DevExpress.XtraReports.UI.XRControl)(this.m_sefAlarmRow)).Name = "m_sefAlarmRow";
            ((DevExpress.XtraReports.UI.XRControl)(this.m_sefAlarmRow)).Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            ((DevExpress.XtraReports.UI.XRControl)(this.m_sefAlarmRow)).StylePriority.UsePadding = false;
            this.m_sefAlarmRow.Weight = 0.7000000000000001;
            // 
            // m_sefAlarmLabel
            // 
            ((DevExpress.XtraReports.UI.XRControl)(this.m_sefAlarmLabel)).Name = "m_sefAlarmLabel";
            ((DevExpress.XtraReports.UI.XRControl)(this.m_sefAlarmLabel)).StylePriority.UseTextAlignment = false;
            ((DevExpress.XtraReports.UI.XRControl)(this.m_sefAlarmLabel)).Text = "SEF:";
            ((DevExpress.XtraReports.UI.XRControl)(this.m_sefAlarmLabel)).TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.m_sefAlarmLabel.Weight = 1.480060521923677;
            // 
            // m_sefAlarm
            // 
            ((DevExpress.XtraReports.UI.XRControl)(this.m_sefAlarm)).Name = "m_sefAlarm";
            ((DevExpress.XtraReports.UI.XRControl)(this.m_sefAlarm)).StylePriority.UseTextAlignment = false;
            ((DevExpress.XtraReports.UI.XRControl)(this.m_sefAlarm)).TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.m_sefAlarm.Weight = 1.6774018713145535;
            // 
            // m_timAlarmRow
            // 
            this.m_timAlarmRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_timAlarmLabel,
            this.m_timAlarm});
            ((DevExpress.XtraReports.UI.XRControl)(this.m_timAlarmRow)).Name = "m_timAlarmRow";
            ((DevExpress.XtraReports.UI.XRControl)(this.m_timAlarmRow)).Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            ((DevExpress.XtraReports.UI.XRControl)(this.m_timAlarmRow)).StylePriority.UsePadding = false;
            this.m_timAlarmRow.Weight = 0.7000000000000001;
            // 
            // m_timAlarmLabel
            // 
            ((DevExpress.XtraReports.UI.XRControl)(this.m_timAlarmLabel)).Name = "m_timAlarmLabel";
            ((DevExpress.XtraReports.UI.XRControl)(this.m_timAlarmLabel)).StylePriority.UseTextAlignment = false;
            ((DevExpress.XtraReports.UI.XRControl)(this.m_timAlarmLabel)).Text = "TIM-S:";
            ((DevExpress.XtraReports.UI.XRControl)(this.m_timAlarmLabel)).TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.m_timAlarmLabel.Weight = 1.480060521923677;
            // 
            // m_timAlarm
            // 
            ((DevExpress.XtraReports.UI.XRControl)(this.m_timAlarm)).Name = "m_timAlarm";
            ((DevExpress.XtraReports.UI.XRControl)(this.m_timAlarm)).StylePriority.UseTextAlignment = false;
            ((DevExpress.XtraReports.UI.XRControl)(this.m_timAlarm)).TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.m_timAlarm.Weight = 1.6774018713145535;
            // 
            // m_aisAlarmRow
            // 
            this.m_aisAlarmRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_aisAlarmLabel,
            this.m_aisAlarm});
            ((DevExpress.XtraReports.UI.XRControl)(this.m_aisAlarmRow)).Name = "m_aisAlarmRow";
            ((DevExpress.XtraReports.UI.XRControl)(this.m_aisAlarmRow)).Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            ((DevExpress.XtraReports.UI.XRControl)(this.m_aisAlarmRow)).StylePriority.UsePadding = false;
            this.m_aisAlarmRow.Weight = 0.7;
            // 
            // m_aisAlarmLabel
            // 
            ((DevExpress.XtraReports.UI.XRControl)(this.m_aisAlarmLabel)).Name = "m_aisAlarmLabel";
            ((DevExpress.XtraReports.UI.XRControl)(this.m_aisAlarmLabel)).StylePriority.UseTextAlignment = false;
            ((DevExpress.XtraReports.UI.XRControl)(this.m_aisAlarmLabel)).Text = "AIS-L:";
            ((DevExpress.XtraReports.UI.XRControl)(this.m_aisAlarmLabel)).TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.m_aisAlarmLabel.Weight = 1.480060521923677;
            // 
            // m_aisAlarm
            // 
            ((DevExpress.XtraReports.UI.XRControl)(this.m_aisAlarm)).Name = "m_aisAlarm";
            ((DevExpress.XtraReports.UI.XRControl)(this.m_aisAlarm)).StylePriority.UseTextAlignment = false;
            ((DevExpress.XtraReports.UI.XRControl)(this.m_aisAlarm)).TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.m_aisAlarm.Weight = 1.6774018713145535;
            // 
            // m_rdiAlarmRow
            // 
            this.m_rdiAlarmRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_rdiAlarmLabel,
            this.m_rdiAlarm});
            ((DevExpress.XtraReports.UI.XRControl)(this.m_rdiAlarmRow)).Name = "m_rdiAlarmRow";
            ((DevExpress.XtraReports.UI.XRControl)(this.m_rdiAlarmRow)).Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            ((DevExpress.XtraReports.UI.XRControl)(this.m_rdiAlarmRow)).StylePriority.UsePadding = false;
            this.m_rdiAlarmRow.Weight = 0.7000000000000002;
            // 
            // m_rdiAlarmLabel
            // 
            ((DevExpress.XtraReports.UI.XRControl)(this.m_rdiAlarmLabel)).Name = "m_rdiAlarmLabel";
            ((DevExpress.XtraReports.UI.XRControl)(this.m_rdiAlarmLabel)).StylePriority.UseTextAlignment = false;
            ((DevExpress.XtraReports.UI.XRControl)(this.m_rdiAlarmLabel)).Text = "RDI-L:";
            ((DevExpress.XtraReports.UI.XRControl)(this.m_rdiAlarmLabel)).TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.m_rdiAlarmLabel.Weight = 1.480060521923677;
            // 
            // m_rdiAlarm
            // 
            ((DevExpress.XtraReports.UI.XRControl)(this.m_rdiAlarm)).Name = "m_rdiAlarm";
            ((DevExpress.XtraReports.UI.XRControl)(this.m_rdiAlarm)).StylePriority.UseTextAlignment = false;
            ((DevExpress.XtraReports.UI.XRControl)(this.m_rdiAlarm)).TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.m_rdiAlarm.Weight = 1.6774018713145535;
            // 
            // xrTableRow1
            // 
            this.xrTableRow1.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrTableCell1,
            this.m_secondsLabel});
            ((DevExpress.XtraReports.UI.XRControl)(this.xrTableRow1)).Name = "xrTableRow1";
            this.xrTableRow1.Weight = 0.7;
            // 
            // xrTableCell1
            // 
            ((DevExpress.XtraReports.UI.XRControl)(this.xrTableCell1)).Name = "xrTableCell1";
            this.xrTableCell1.Weight = 1.480060521923677;
            // 
            // m_secondsLabel
            // 
            ((DevExpress.XtraReports.UI.XRControl)(this.m_secondsLabel)).Name = "m_secondsLabel";
            ((DevExpress.XtraReports.UI.XRControl)(this.m_secondsLabel)).Text = "Seconds:";
            this.m_secondsLabel.Weight = 1.6774018713145535;
            // 
            // SonetSdhSectionLineRsMsAlarmsReportSection
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.m_detailBand});
            this.Version = "10.2";
            ((System.ComponentModel.ISupportInitialize)(this.m_sectionLineRsMsAlarms)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }

        #endregion Designer generated code

        #endregion Private Methods
    }
}
