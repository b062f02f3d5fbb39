/*
 * Builds a printable DevExpress report section with a table of VT/TU path alarms and a second,
 * optional table of tandem connection monitoring (TCM) alarms. The controller drives it through
 * the ISonetSdhVtTuAlarmsReportView members. Setting SonetSdhMode chooses SONET or SDH label text,
 * and toggling LoTcmEnabled shows, styles and positions the TCM table. A factory wraps each table
 * and each alarm row in a view item, and the view-item properties are released again on unwrap.
 * Label text for the TCM rows is written through those view items, so mode changes depend on the
 * controls being wrapped first.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.Report;
using Ralsanex.Protocol.Client.SonetSdh.Properties;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    /// <summary>
    /// Each alarm row pairs a label cell with a value cell. Only the rows and the two tables are
    /// exposed, as view items, for data binding.
    /// </summary>
    public class SonetSdhVtTuAlarmsReportSection : ApplicationReportSection,
                                                                ISonetSdhVtTuAlarmsReportView
    {
        #region Constructor(s)

        /// <summary>
        /// The order matters: LoadStrings needs the cells created by InitializeComponent. It runs
        /// while the mode is still Other, so at this point only the two "seconds" headers receive
        /// text.
        /// </summary>
        public SonetSdhVtTuAlarmsReportSection()
            : base()
        {
            InitializeComponent();
            LoadStrings();
            // This keeps the hidden table consistent with m_loTcmEnabled, which starts false. The
            // LoTcmEnabled setter only reacts to a change, so the first real work happens when it
            // is set to true.
            m_TcmAlarms.Visible = false;
        }

        #endregion

        #region IAlarmListViewParent Members

        /// <summary>
        /// Converts the designer controls into the view items that outside code binds alarm data
        /// to. Both tables become list views and each alarm row becomes an appendage item. The
        /// properties below stay null until this method runs.
        /// </summary>
        protected sealed override void OnWrapControlsInViewItems(IApplicationReportViewItemFactory factory)
        {
            VtTuAlarms = factory.CreateXRTableAlarmListViewViewItem(m_vtTuAlarms);

            AisAlarm = factory.CreateXRTableRowAlarmErrorAppendageViewItem(m_aisAlarmRow);
            LopAlarm = factory.CreateXRTableRowAlarmErrorAppendageViewItem(m_lopAlarmRow);
            RdiAlarm = factory.CreateXRTableRowAlarmErrorAppendageViewItem(m_rdiAlarmRow);
            ErdiCdAlarm = factory.CreateXRTableRowAlarmErrorAppendageViewItem(m_erdiCDAlarmRow);
            ErdiPdAlarm = factory.CreateXRTableRowAlarmErrorAppendageViewItem(m_erdiPDAlarmRow);
            ErdiSdAlarm = factory.CreateXRTableRowAlarmErrorAppendageViewItem(m_erdiSDAlarmRow);
            RfiAlarm = factory.CreateXRTableRowAlarmErrorAppendageViewItem(m_rfiAlarmRow);
            PlmAlarm = factory.CreateXRTableRowAlarmErrorAppendageViewItem(m_plmAlarmRow);
            TimAlarm = factory.CreateXRTableRowAlarmErrorAppendageViewItem(m_timAlarmRow);
            UneqAlarm = factory.CreateXRTableRowAlarmErrorAppendageViewItem(m_uneqAlarmRow);
            // The TCM table is wrapped even while it is hidden, so its items exist before
            // LoTcmEnabled ever turns it on.
            TcmAlarms = factory.CreateXRTableAlarmListViewViewItem(m_TcmAlarms);

            // These six items are also what LoadStrings uses to set the TCM row labels. Those
            // labels are therefore only reachable between wrap and unwrap.
            TcUneqAlarm = factory.CreateXRTableRowAlarmErrorAppendageViewItem(m_tcUneqAlarmRow);
            TcLtcAlarm = factory.CreateXRTableRowAlarmErrorAppendageViewItem(m_tcLtcAlarmRow);
            TcIaisAlarm = factory.CreateXRTableRowAlarmErrorAppendageViewItem(m_tcIaisAlarmRow);
            TcRdiAlarm = factory.CreateXRTableRowAlarmErrorAppendageViewItem(m_tcRdiAlarmRow);
            TcOdiAlarm = factory.CreateXRTableRowAlarmErrorAppendageViewItem(m_tcOdiAlarmRow);
            TcTimAlarm = factory.CreateXRTableRowAlarmErrorAppendageViewItem(m_tcTimAlarmRow);            
        }

        /// <summary>
        /// Drops every reference created during wrapping, leaving each view-item property null. A
        /// mode change to Sonet or Sdh after this point would reach TcUneqAlarm and the other TC
        /// items while they are null.
        /// </summary>
        protected sealed override void OnUnwrapControlsFromViewItems()
        {
            VtTuAlarms = null;

            AisAlarm = null;
            LopAlarm = null;
            RdiAlarm = null;
            ErdiCdAlarm = null;
            ErdiPdAlarm = null;
            ErdiSdAlarm = null;
            RfiAlarm = null;
            PlmAlarm = null;
            TimAlarm = null;
            UneqAlarm = null;

            TcmAlarms = null;
            TcUneqAlarm = null;
            TcLtcAlarm = null;
            TcIaisAlarm = null;
            TcRdiAlarm = null;
            TcOdiAlarm = null;
            TcTimAlarm = null;

        }

        /// <summary>
        /// These are the ten VT/TU path alarm rows of the main table. Each is non-null only between
        /// OnWrapControlsInViewItems and OnUnwrapControlsFromViewItems.
        /// </summary>
        public IAlarmErrorAppendageViewItem AisAlarm { get; private set; }
        public IAlarmErrorAppendageViewItem LopAlarm { get; private set; }
        public IAlarmErrorAppendageViewItem RdiAlarm { get; private set; }
        public IAlarmErrorAppendageViewItem ErdiCdAlarm { get; private set; }
        public IAlarmErrorAppendageViewItem ErdiPdAlarm { get; private set; }
        public IAlarmErrorAppendageViewItem ErdiSdAlarm { get; private set; }
        public IAlarmErrorAppendageViewItem RfiAlarm { get; private set; }
        public IAlarmErrorAppendageViewItem UneqAlarm { get; private set; }
        public IAlarmErrorAppendageViewItem TimAlarm { get; private set; }
        public IAlarmErrorAppendageViewItem PlmAlarm { get; private set; }
      
        public IAlarmListViewViewItem VtTuAlarms { get; private set; }

        /// <summary>
        /// These are the six TCM row items and the TCM table item. They exist whenever the section
        /// is wrapped, whether or not the TCM table is visible.
        /// </summary>
        public IAlarmErrorAppendageViewItem TcUneqAlarm { get; private set; }
        public IAlarmErrorAppendageViewItem TcLtcAlarm { get; private set; }
        public IAlarmErrorAppendageViewItem TcIaisAlarm { get; private set; }
        public IAlarmErrorAppendageViewItem TcRdiAlarm { get; private set; }
        public IAlarmErrorAppendageViewItem TcOdiAlarm { get; private set; }
        public IAlarmErrorAppendageViewItem TcTimAlarm { get; private set; }
        public IAlarmListViewViewItem TcmAlarms { get; private set; }

        #endregion

        #region ISonetSdhVtTuAlarmsReportView Members

        /// <summary>
        /// The field starts as Other, which matches neither switch case in LoadStrings. Until a
        /// real mode is assigned, the alarm labels keep the designer text such as "AIS-V:".
        /// </summary>
        private SonetSdhMode m_sonetSdhMode = SonetSdhMode.Other;

        /// <summary>
        /// The getter is private, so outside code can only write the mode. Assigning the current
        /// value again does nothing, so labels are reloaded only on an actual change.
        /// </summary>
        public SonetSdhMode SonetSdhMode
        {
            private get { return m_sonetSdhMode; }
            set 
            {
                if (value != m_sonetSdhMode)
                {
                    m_sonetSdhMode = value;
                    LoadStrings();
                }
            }
        }
        /// <summary>
        /// Mirrors whether the TCM table is shown. It defaults to false, in step with the
        /// constructor hiding m_TcmAlarms.
        /// </summary>
        private bool m_loTcmEnabled;

        public bool LoTcmEnabled
        {
            get { return m_loTcmEnabled; }
            set          
            {
                // The early return means AdjustVtTuTcmReportSection runs only on a real toggle.
                // Repeated sets to true therefore do not re-place the table.
                if (m_loTcmEnabled == value)
                {
                    return;
                }
                m_loTcmEnabled = value;
                AdjustVtTuTcmReportSection();
            }
        }
        #endregion

        #region Helper method(s)

        /// <summary>
        /// Reloads every mode-dependent caption from LanguageResources. The main-table labels are
        /// written straight to their cells, while the TCM labels go through the view items.
        /// </summary>
        private void LoadStrings()
        {
            m_secondsLabel.Text = LanguageResources.Seconds;
            m_tcmSecondsLabel.Text = LanguageResources.Seconds ;

            // Any mode other than Sonet or Sdh falls through without a case. Labels set by an
            // earlier call are then left unchanged rather than reset.
            switch (this.SonetSdhMode)
            {
                case SonetSdhMode.Sonet:

                    m_aisAlarmLabel.Text = string.Format(OneObjectLabelStringFormat, LanguageResources.SonetLopAlarmAis);
                    m_lopAlarmLabel.Text = string.Format(OneObjectLabelStringFormat, LanguageResources.SonetLopAlarmLop);
                    m_rfiAlarmLabel.Text = string.Format(OneObjectLabelStringFormat, LanguageResources.SonetLopAlarmRfi);
                    m_timAlarmLabel.Text = string.Format(OneObjectLabelStringFormat, LanguageResources.SonetLopAlarmTim);
                    m_plmAlarmLabel.Text = string.Format(OneObjectLabelStringFormat, LanguageResources.SonetLopAlarmPlm);
                    m_uneqAlarmLabel.Text = string.Format(OneObjectLabelStringFormat, LanguageResources.SonetLopAlarmUneq);
                    m_rdiAlarmLabel.Text = string.Format(OneObjectLabelStringFormat, LanguageResources.SonetLopAlarmRdi);
                    m_erdiSDAlarmLabel.Text = string.Format(OneObjectLabelStringFormat, LanguageResources.SonetLopAlarmErdiVsd);
                    m_erdiCDAlarmLabel.Text = string.Format(OneObjectLabelStringFormat, LanguageResources.SonetLopAlarmErdiVcd);
                    m_erdiPDAlarmLabel.Text = string.Format(OneObjectLabelStringFormat, LanguageResources.SonetLopAlarmErdiVpd);

                    // The TCM table title joins the TCM resource string with the VT string,
                    // separated by a space. The SDH branch uses TU in place of VT.
                    m_tcmAlarmsTitle.Text = string.Format("{0} {1}", LanguageResources.TCM, LanguageResources.VT);                   
                    // These calls require the section to be wrapped, because TcUneqAlarm and its
                    // siblings are null otherwise.
                    TcUneqAlarm.SetText(string.Format(OneObjectLabelStringFormat, LanguageResources.SonetLopAlarmTcmUneq));
                    TcLtcAlarm.SetText(string.Format(OneObjectLabelStringFormat, LanguageResources.SonetLopAlarmTcmLtc));
                    TcIaisAlarm.SetText(string.Format(OneObjectLabelStringFormat, LanguageResources.SonetLopAlarmTcmIAis));
                    TcOdiAlarm.SetText(string.Format(OneObjectLabelStringFormat, LanguageResources.SonetLopAlarmTcmOdi));
                    TcTimAlarm.SetText(string.Format(OneObjectLabelStringFormat, LanguageResources.SonetLopAlarmTcmTim));
                    TcRdiAlarm.SetText(string.Format(OneObjectLabelStringFormat, LanguageResources.SonetLopAlarmTcmRdi));

                    break;

                case SonetSdhMode.Sdh:

                    m_aisAlarmLabel.Text = string.Format(OneObjectLabelStringFormat, LanguageResources.SdhLopAlarmAis);
                    m_lopAlarmLabel.Text = string.Format(OneObjectLabelStringFormat, LanguageResources.SdhLopAlarmLop);
                    m_rfiAlarmLabel.Text = string.Format(OneObjectLabelStringFormat, LanguageResources.SdhLopAlarmRfi);
                    m_timAlarmLabel.Text = string.Format(OneObjectLabelStringFormat, LanguageResources.SdhLopAlarmTim);
                    m_plmAlarmLabel.Text = string.Format(OneObjectLabelStringFormat, LanguageResources.SdhLopAlarmPlm);
                    m_uneqAlarmLabel.Text = string.Format(OneObjectLabelStringFormat, LanguageResources.SdhLopAlarmUneq);
                    m_rdiAlarmLabel.Text = string.Format(OneObjectLabelStringFormat, LanguageResources.SdhLopAlarmRdi);
                    m_erdiSDAlarmLabel.Text = string.Format(OneObjectLabelStringFormat, LanguageResources.SdhLopAlarmErdiVsd);
                    m_erdiCDAlarmLabel.Text = string.Format(OneObjectLabelStringFormat, LanguageResources.SdhLopAlarmErdiVcd);
                    m_erdiPDAlarmLabel.Text = string.Format(OneObjectLabelStringFormat, LanguageResources.SdhLopAlarmErdiVpd);

                    m_tcmAlarmsTitle.Text = string.Format("{0} {1}", LanguageResources.TCM, LanguageResources.TU);                  
                    TcUneqAlarm.SetText(string.Format(OneObjectLabelStringFormat, LanguageResources.SdhLopAlarmTcmUneq));
                    TcLtcAlarm.SetText(string.Format(OneObjectLabelStringFormat, LanguageResources.SdhLopAlarmTcmLtc));
                    TcIaisAlarm.SetText(string.Format(OneObjectLabelStringFormat, LanguageResources.SdhLopAlarmTcmIAis));
                    TcOdiAlarm.SetText(string.Format(OneObjectLabelStringFormat, LanguageResources.SdhLopAlarmTcmOdi));
                    TcTimAlarm.SetText(string.Format(OneObjectLabelStringFormat, LanguageResources.SdhLopAlarmTcmTim));
                    TcRdiAlarm.SetText(string.Format(OneObjectLabelStringFormat, LanguageResources.SdhLopAlarmTcmRdi));

                    break;
            }
        }

        /// <summary>
        /// Shows or hides the TCM table according to m_loTcmEnabled. When showing it, the table is
        /// also restyled and repositioned.
        /// </summary>
        private void AdjustVtTuTcmReportSection()
        {
            if (m_loTcmEnabled)
            {                
                // Copies each visual property of the section title label onto the TCM title cell.
                // This makes the second table's heading look like the section's own heading, and
                // it is re-copied on every enable.
                m_tcmAlarmsTitle.BackColor = m_xrlblSectionTitle.BackColor;
                m_tcmAlarmsTitle.BorderColor = m_xrlblSectionTitle.BorderColor;
                m_tcmAlarmsTitle.BorderDashStyle = m_xrlblSectionTitle.BorderDashStyle;
                m_tcmAlarmsTitle.Borders = m_xrlblSectionTitle.Borders;
                m_tcmAlarmsTitle.BorderWidth = m_xrlblSectionTitle.BorderWidth;
                m_tcmAlarmsTitle.Font = m_xrlblSectionTitle.Font;
                m_tcmAlarmsTitle.ForeColor = m_xrlblSectionTitle.ForeColor;
                m_tcmAlarmsTitle.Padding = m_xrlblSectionTitle.Padding;
                m_tcmAlarmsTitle.TextAlignment = m_xrlblSectionTitle.TextAlignment;

                m_TcmAlarms.Visible = true;
                // Places the TCM table 10 units below the bottom of the main table, at its X. With
                // the designer sizes (main table at Y 10, height 231) this gives Y = 10 + 231 + 10
                // = 251. Recomputed on every enable, so it follows any change to the main table's
                // height made before that point.
                m_TcmAlarms.Location = new Point(m_vtTuAlarms.Location.X, m_vtTuAlarms.Location.Y + m_vtTuAlarms.Height + 10);

            }
            else
            {
                // Hiding only clears Visible. The table keeps whatever location it was last given.
                m_TcmAlarms.Visible = false;
            }        
        }
        #endregion

        #region Dispose

        /// <summary>
        /// Disposes the designer container when called from Dispose() and it exists, then lets the
        /// base class release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_vtTuAlarms = new DevExpress.XtraReports.UI.XRTable();
            this.xrTableRow1 = new DevExpress.XtraReports.UI.XRTableRow();
            this.xrTableCell1 = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_secondsLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_aisAlarmRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_aisAlarmLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_aisAlarm = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_lopAlarmRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_lopAlarmLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_lopAlarm = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_rdiAlarmRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_rdiAlarmLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_rdiAlarm = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_erdiCDAlarmRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_erdiCDAlarmLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_erdiCDAlarm = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_erdiPDAlarmRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_erdiPDAlarmLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_erdiPDAlarm = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_erdiSDAlarmRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_erdiSDAlarmLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_erdiSDAlarm = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_rfiAlarmRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_rfiAlarmLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_rfiAlarm = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_uneqAlarmRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_uneqAlarmLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_uneqAlarm = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_timAlarmRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_timAlarmLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_timAlarm = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_plmAlarmRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_plmAlarmLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_plmAlarm = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_TcmAlarms = new DevExpress.XtraReports.UI.XRTable();
            this.xrTableRow3 = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_tcmAlarmsTitle = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableRow2 = new DevExpress.XtraReports.UI.XRTableRow();
            this.xrTableCell2 = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_tcmSecondsLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_tcUneqAlarmRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_tcUneqAlarmLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_tcUneqAlarm = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_tcLtcAlarmRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_tcLtcAlarmLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_tcLtcAlarm = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_tcIaisAlarmRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_tcIaisAlarmLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_tcIaiaAlarm = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_tcRdiAlarmRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_tcRdiAlarmLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_tcRdiAlarm = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_tcOdiAlarmRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_tcOdiAlarmLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_tcOdiAlarm = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_tcTimAlarmRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_tcTimAlarmLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_tcTimAlarm = new DevExpress.XtraReports.UI.XRTableCell();
            ((System.ComponentModel.ISupportInitialize)(this.m_vtTuAlarms)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_TcmAlarms)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // m_detailBand
            // 
            this.m_detailBand.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.m_vtTuAlarms,
            this.m_TcmAlarms});
            this.m_detailBand.HeightF = 424.125F;
            // 
            // m_vtTuAlarms
            // 
            this.m_vtTuAlarms.LocationFloat = new DevExpress.Utils.PointFloat(10F, 10F);
            this.m_vtTuAlarms.Name = "m_vtTuAlarms";
            this.m_vtTuAlarms.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_vtTuAlarms.ParentStyleUsing.UseFont = false;
            this.m_vtTuAlarms.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRow1,
            this.m_aisAlarmRow,
            this.m_lopAlarmRow,
            this.m_rdiAlarmRow,
            this.m_erdiCDAlarmRow,
            this.m_erdiPDAlarmRow,
            this.m_erdiSDAlarmRow,
            this.m_rfiAlarmRow,
            this.m_uneqAlarmRow,
            this.m_timAlarmRow,
            this.m_plmAlarmRow});
            this.m_vtTuAlarms.SizeF = new System.Drawing.SizeF(320F, 231F);
            this.m_vtTuAlarms.StylePriority.UsePadding = false;
            this.m_vtTuAlarms.StylePriority.UseTextAlignment = false;
            this.m_vtTuAlarms.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrTableRow1
            // 
            this.xrTableRow1.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrTableCell1,
            this.m_secondsLabel});
            this.xrTableRow1.Name = "xrTableRow1";
            this.xrTableRow1.ParentStyleUsing.UseFont = false;
            this.xrTableRow1.Weight = 0.695172917130649;
            // 
            // xrTableCell1
            // 
            this.xrTableCell1.Name = "xrTableCell1";
            this.xrTableCell1.Weight = 1.5265018194602273;
            // 
            // m_secondsLabel
            // 
            this.m_secondsLabel.Name = "m_secondsLabel";
            this.m_secondsLabel.NavigateUrl = "http://www.devexpress.com";
            this.m_secondsLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_secondsLabel.StylePriority.UsePadding = false;
            this.m_secondsLabel.StylePriority.UseTextAlignment = false;
            this.m_secondsLabel.Text = "m_secondsLabel";
            this.m_secondsLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.m_secondsLabel.Weight = 1.7300353953882577;
            // 
            // m_aisAlarmRow
            // 
            this.m_aisAlarmRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_aisAlarmLabel,
            this.m_aisAlarm});
            this.m_aisAlarmRow.Name = "m_aisAlarmRow";
            this.m_aisAlarmRow.ParentStyleUsing.UseFont = false;
            this.m_aisAlarmRow.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_aisAlarmRow.StylePriority.UsePadding = false;
            this.m_aisAlarmRow.Weight = 0.695172917130649;
            // 
            // m_aisAlarmLabel
            // 
            this.m_aisAlarmLabel.Name = "m_aisAlarmLabel";
            this.m_aisAlarmLabel.StylePriority.UseTextAlignment = false;
            this.m_aisAlarmLabel.Text = "AIS-V:";
            this.m_aisAlarmLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.m_aisAlarmLabel.Weight = 1.5265018194602273;
            // 
            // m_aisAlarm
            // 
            this.m_aisAlarm.Name = "m_aisAlarm";
            this.m_aisAlarm.StylePriority.UseTextAlignment = false;
            this.m_aisAlarm.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.m_aisAlarm.Weight = 1.7300353953882577;
            // 
            // m_lopAlarmRow
            // 
            this.m_lopAlarmRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_lopAlarmLabel,
            this.m_lopAlarm});
            this.m_lopAlarmRow.Name = "m_lopAlarmRow";
            this.m_lopAlarmRow.ParentStyleUsing.UseFont = false;
            this.m_lopAlarmRow.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_lopAlarmRow.StylePriority.UsePadding = false;
            this.m_lopAlarmRow.Weight = 0.6951729171306489;
            // 
            // m_lopAlarmLabel
            // 
            this.m_lopAlarmLabel.Name = "m_lopAlarmLabel";
            this.m_lopAlarmLabel.StylePriority.UseTextAlignment = false;
            this.m_lopAlarmLabel.Text = "LOP-V:";
            this.m_lopAlarmLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.m_lopAlarmLabel.Weight = 1.5265018194602273;
            // 
            // m_lopAlarm
            // 
            this.m_lopAlarm.Name = "m_lopAlarm";
            this.m_lopAlarm.StylePriority.UseTextAlignment = false;
            this.m_lopAlarm.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.m_lopAlarm.Weight = 1.7300353953882577;
            // 
            // m_rdiAlarmRow
            // 
            this.m_rdiAlarmRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_rdiAlarmLabel,
            this.m_rdiAlarm});
            this.m_rdiAlarmRow.Name = "m_rdiAlarmRow";
            this.m_rdiAlarmRow.ParentStyleUsing.UseFont = false;
            this.m_rdiAlarmRow.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_rdiAlarmRow.StylePriority.UsePadding = false;
            this.m_rdiAlarmRow.Weight = 0.6951729802705141;
            // 
            // m_rdiAlarmLabel
            // 
            this.m_rdiAlarmLabel.Name = "m_rdiAlarmLabel";
            this.m_rdiAlarmLabel.StylePriority.UseTextAlignment = false;
            this.m_rdiAlarmLabel.Text = "RDI-V:";
            this.m_rdiAlarmLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.m_rdiAlarmLabel.Weight = 1.5265018194602273;
            // 
            // m_rdiAlarm
            // 
            this.m_rdiAlarm.Name = "m_rdiAlarm";
            this.m_rdiAlarm.StylePriority.UseTextAlignment = false;
            this.m_rdiAlarm.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.m_rdiAlarm.Weight = 1.7300353953882577;
            // 
            // m_erdiCDAlarmRow
            // 
            this.m_erdiCDAlarmRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_erdiCDAlarmLabel,
            this.m_erdiCDAlarm});
            this.m_erdiCDAlarmRow.Name = "m_erdiCDAlarmRow";
            this.m_erdiCDAlarmRow.ParentStyleUsing.UseFont = false;
            this.m_erdiCDAlarmRow.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_erdiCDAlarmRow.StylePriority.UsePadding = false;
            this.m_erdiCDAlarmRow.Weight = 0.695172980270514;
            // 
            // m_erdiCDAlarmLabel
            // 
            this.m_erdiCDAlarmLabel.Name = "m_erdiCDAlarmLabel";
            this.m_erdiCDAlarmLabel.StylePriority.UseTextAlignment = false;
            this.m_erdiCDAlarmLabel.Text = "ERDI-VCD:";
            this.m_erdiCDAlarmLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.m_erdiCDAlarmLabel.Weight = 1.5265018194602273;
            // 
            // m_erdiCDAlarm
            // 
            this.m_erdiCDAlarm.Name = "m_erdiCDAlarm";
            this.m_erdiCDAlarm.StylePriority.UseTextAlignment = false;
            this.m_erdiCDAlarm.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.m_erdiCDAlarm.Weight = 1.7300353953882577;
            // 
            // m_erdiPDAlarmRow
            // 
            this.m_erdiPDAlarmRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_erdiPDAlarmLabel,
            this.m_erdiPDAlarm});
            this.m_erdiPDAlarmRow.Name = "m_erdiPDAlarmRow";
            this.m_erdiPDAlarmRow.ParentStyleUsing.UseFont = false;
            this.m_erdiPDAlarmRow.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_erdiPDAlarmRow.StylePriority.UsePadding = false;
            this.m_erdiPDAlarmRow.Weight = 0.6951729802705142;
            // 
            // m_erdiPDAlarmLabel
            // 
            this.m_erdiPDAlarmLabel.Name = "m_erdiPDAlarmLabel";
            this.m_erdiPDAlarmLabel.StylePriority.UseTextAlignment = false;
            this.m_erdiPDAlarmLabel.Text = "ERDI-VPD:";
            this.m_erdiPDAlarmLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.m_erdiPDAlarmLabel.Weight = 1.5265018194602273;
            // 
            // m_erdiPDAlarm
            // 
            this.m_erdiPDAlarm.Name = "m_erdiPDAlarm";
            this.m_erdiPDAlarm.StylePriority.UseTextAlignment = false;
            this.m_erdiPDAlarm.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.m_erdiPDAlarm.Weight = 1.7300353953882577;
            // 
            // m_erdiSDAlarmRow
            // 
            this.m_erdiSDAlarmRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_erdiSDAlarmLabel,
            this.m_erdiSDAlarm});
            this.m_erdiSDAlarmRow.Name = "m_erdiSDAlarmRow";
            this.m_erdiSDAlarmRow.ParentStyleUsing.UseFont = false;
            this.m_erdiSDAlarmRow.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_erdiSDAlarmRow.StylePriority.UsePadding = false;
            this.m_erdiSDAlarmRow.Weight = 0.695172853990784;
            // 
            // m_erdiSDAlarmLabel
            // 
            this.m_erdiSDAlarmLabel.Name = "m_erdiSDAlarmLabel";
            this.m_erdiSDAlarmLabel.StylePriority.UseTextAlignment = false;
            this.m_erdiSDAlarmLabel.Text = "ERDI-VSD:";
            this.m_erdiSDAlarmLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.m_erdiSDAlarmLabel.Weight = 1.5265018194602273;
            // 
            // m_erdiSDAlarm
            // 
            this.m_erdiSDAlarm.Name = "m_erdiSDAlarm";
            this.m_erdiSDAlarm.StylePriority.UseTextAlignment = false;
            this.m_erdiSDAlarm.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.m_erdiSDAlarm.Weight = 1.7300353953882577;
            // 
            // m_rfiAlarmRow
            // 
            this.m_rfiAlarmRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_rfiAlarmLabel,
            this.m_rfiAlarm});
            this.m_rfiAlarmRow.Name = "m_rfiAlarmRow";
            this.m_rfiAlarmRow.ParentStyleUsing.UseFont = false;
            this.m_rfiAlarmRow.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_rfiAlarmRow.StylePriority.UsePadding = false;
            this.m_rfiAlarmRow.Weight = 0.6951728539907838;
            // 
            // m_rfiAlarmLabel
            // 
            this.m_rfiAlarmLabel.Name = "m_rfiAlarmLabel";
            this.m_rfiAlarmLabel.StylePriority.UseTextAlignment = false;
            this.m_rfiAlarmLabel.Text = "RFI-V:";
            this.m_rfiAlarmLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.m_rfiAlarmLabel.Weight = 1.5265018194602273;
            // 
            // m_rfiAlarm
            // 
            this.m_rfiAlarm.Name = "m_rfiAlarm";
            this.m_rfiAlarm.StylePriority.UseTextAlignment = false;
            this.m_rfiAlarm.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.m_rfiAlarm.Weight = 1.7300353953882577;
            // 
            // m_uneqAlarmRow
            // 
            this.m_uneqAlarmRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_uneqAlarmLabel,
            this.m_uneqAlarm});
            this.m_uneqAlarmRow.Name = "m_uneqAlarmRow";
            this.m_uneqAlarmRow.ParentStyleUsing.UseFont = false;
            this.m_uneqAlarmRow.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_uneqAlarmRow.StylePriority.UsePadding = false;
            this.m_uneqAlarmRow.Weight = 0.6951728539907838;
            // 
            // m_uneqAlarmLabel
            // 
            this.m_uneqAlarmLabel.Name = "m_uneqAlarmLabel";
            this.m_uneqAlarmLabel.StylePriority.UseTextAlignment = false;
            this.m_uneqAlarmLabel.Text = "UNEQ-V:";
            this.m_uneqAlarmLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.m_uneqAlarmLabel.Weight = 1.5265018194602273;
            // 
            // m_uneqAlarm
            // 
            this.m_uneqAlarm.Name = "m_uneqAlarm";
            this.m_uneqAlarm.StylePriority.UseTextAlignment = false;
            this.m_uneqAlarm.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.m_uneqAlarm.Weight = 1.7300353953882577;
            // 
            // m_timAlarmRow
            // 
            this.m_timAlarmRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_timAlarmLabel,
            this.m_timAlarm});
            this.m_timAlarmRow.Name = "m_timAlarmRow";
            this.m_timAlarmRow.ParentStyleUsing.UseFont = false;
            this.m_timAlarmRow.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_timAlarmRow.StylePriority.UsePadding = false;
            this.m_timAlarmRow.Weight = 0.6951728539907847;
            // 
            // m_timAlarmLabel
            // 
            this.m_timAlarmLabel.Name = "m_timAlarmLabel";
            this.m_timAlarmLabel.StylePriority.UseTextAlignment = false;
            this.m_timAlarmLabel.Text = "TIM-V:";
            this.m_timAlarmLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.m_timAlarmLabel.Weight = 1.5265018194602273;
            // 
            // m_timAlarm
            // 
            this.m_timAlarm.Name = "m_timAlarm";
            this.m_timAlarm.StylePriority.UseTextAlignment = false;
            this.m_timAlarm.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.m_timAlarm.Weight = 1.7300353953882577;
            // 
            // m_plmAlarmRow
            // 
            this.m_plmAlarmRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_plmAlarmLabel,
            this.m_plmAlarm});
            this.m_plmAlarmRow.Name = "m_plmAlarmRow";
            this.m_plmAlarmRow.ParentStyleUsing.UseFont = false;
            this.m_plmAlarmRow.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_plmAlarmRow.StylePriority.UsePadding = false;
            this.m_plmAlarmRow.Weight = 0.6951733591097042;
            // 
            // m_plmAlarmLabel
            // 
            this.m_plmAlarmLabel.Name = "m_plmAlarmLabel";
            this.m_plmAlarmLabel.StylePriority.UseTextAlignment = false;
            this.m_plmAlarmLabel.Text = "PLM-V:";
            this.m_plmAlarmLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.m_plmAlarmLabel.Weight = 1.5265018194602273;
            // 
            // m_plmAlarm
            // 
            this.m_plmAlarm.Name = "m_plmAlarm";
            this.m_plmAlarm.StylePriority.UseTextAlignment = false;
            this.m_plmAlarm.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.m_plmAlarm.Weight = 1.7300353953882577;
            // 
            // m_TcmAlarms
            // 
            this.m_TcmAlarms.LocationFloat = new DevExpress.Utils.PointFloat(10.00001F, 256.125F);
            this.m_TcmAlarms.Name = "m_TcmAlarms";
            this.m_TcmAlarms.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_TcmAlarms.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRow3,
            this.xrTableRow2,
            this.m_tcUneqAlarmRow,
            this.m_tcLtcAlarmRow,
            this.m_tcIaisAlarmRow,
            this.m_tcRdiAlarmRow,
            this.m_tcOdiAlarmRow,
            this.m_tcTimAlarmRow});
            this.m_TcmAlarms.SizeF = new System.Drawing.SizeF(320F, 168F);
            this.m_TcmAlarms.StylePriority.UsePadding = false;
            this.m_TcmAlarms.StylePriority.UseTextAlignment = false;
            this.m_TcmAlarms.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrTableRow3
            // 
            this.xrTableRow3.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_tcmAlarmsTitle});
            this.xrTableRow3.Name = "xrTableRow3";
            this.xrTableRow3.ParentStyleUsing.UseFont = false;
            this.xrTableRow3.Weight = 0.8399994272871917;
            // 
            // m_tcmAlarmsTitle
            // 
            this.m_tcmAlarmsTitle.Name = "m_tcmAlarmsTitle";
            this.m_tcmAlarmsTitle.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_tcmAlarmsTitle.StylePriority.UsePadding = false;
            this.m_tcmAlarmsTitle.StylePriority.UseTextAlignment = false;
            this.m_tcmAlarmsTitle.Text = "m_tcmAlarmsTitle";
            this.m_tcmAlarmsTitle.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.m_tcmAlarmsTitle.Weight = 3.279715188510788;
            // 
            // xrTableRow2
            // 
            this.xrTableRow2.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrTableCell2,
            this.m_tcmSecondsLabel});
            this.xrTableRow2.Name = "xrTableRow2";
            this.xrTableRow2.ParentStyleUsing.UseFont = false;
            this.xrTableRow2.Weight = 0.8399994272871917;
            // 
            // xrTableCell2
            // 
            this.xrTableCell2.Name = "xrTableCell2";
            this.xrTableCell2.Weight = 1.5373664685495974;
            // 
            // m_tcmSecondsLabel
            // 
            this.m_tcmSecondsLabel.Name = "m_tcmSecondsLabel";
            this.m_tcmSecondsLabel.NavigateUrl = "http://www.devexpress.com";
            this.m_tcmSecondsLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_tcmSecondsLabel.StylePriority.UsePadding = false;
            this.m_tcmSecondsLabel.StylePriority.UseTextAlignment = false;
            this.m_tcmSecondsLabel.Text = "Seconds";
            this.m_tcmSecondsLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.m_tcmSecondsLabel.Weight = 1.7423487199611905;
            // 
            // m_tcUneqAlarmRow
            // 
            this.m_tcUneqAlarmRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_tcUneqAlarmLabel,
            this.m_tcUneqAlarm});
            this.m_tcUneqAlarmRow.Name = "m_tcUneqAlarmRow";
            this.m_tcUneqAlarmRow.ParentStyleUsing.UseFont = false;
            this.m_tcUneqAlarmRow.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_tcUneqAlarmRow.StylePriority.UsePadding = false;
            this.m_tcUneqAlarmRow.Weight = 0.8399994272871917;
            // 
            // m_tcUneqAlarmLabel
            // 
            this.m_tcUneqAlarmLabel.Name = "m_tcUneqAlarmLabel";
            this.m_tcUneqAlarmLabel.StylePriority.UseTextAlignment = false;
            this.m_tcUneqAlarmLabel.Text = "TC-UNEQ-P:";
            this.m_tcUneqAlarmLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.m_tcUneqAlarmLabel.Weight = 1.5373664685495974;
            // 
            // m_tcUneqAlarm
            // 
            this.m_tcUneqAlarm.Name = "m_tcUneqAlarm";
            this.m_tcUneqAlarm.StylePriority.UseTextAlignment = false;
            this.m_tcUneqAlarm.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.m_tcUneqAlarm.Weight = 1.7423487199611905;
            // 
            // m_tcLtcAlarmRow
            // 
            this.m_tcLtcAlarmRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_tcLtcAlarmLabel,
            this.m_tcLtcAlarm});
            this.m_tcLtcAlarmRow.Name = "m_tcLtcAlarmRow";
            this.m_tcLtcAlarmRow.ParentStyleUsing.UseFont = false;
            this.m_tcLtcAlarmRow.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_tcLtcAlarmRow.StylePriority.UsePadding = false;
            this.m_tcLtcAlarmRow.Weight = 0.8399994272871918;
            // 
            // m_tcLtcAlarmLabel
            // 
            this.m_tcLtcAlarmLabel.Name = "m_tcLtcAlarmLabel";
            this.m_tcLtcAlarmLabel.StylePriority.UseTextAlignment = false;
            this.m_tcLtcAlarmLabel.Text = "TC-LTC-P:";
            this.m_tcLtcAlarmLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.m_tcLtcAlarmLabel.Weight = 1.5373664685495974;
            // 
            // m_tcLtcAlarm
            // 
            this.m_tcLtcAlarm.Name = "m_tcLtcAlarm";
            this.m_tcLtcAlarm.StylePriority.UseTextAlignment = false;
            this.m_tcLtcAlarm.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.m_tcLtcAlarm.Weight = 1.7423487199611905;
            // 
            // m_tcIaisAlarmRow
            // 
            this.m_tcIaisAlarmRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_tcIaisAlarmLabel,
            this.m_tcIaiaAlarm});
            this.m_tcIaisAlarmRow.Name = "m_tcIaisAlarmRow";
            this.m_tcIaisAlarmRow.ParentStyleUsing.UseFont = false;
            this.m_tcIaisAlarmRow.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_tcIaisAlarmRow.StylePriority.UsePadding = false;
            this.m_tcIaisAlarmRow.Weight = 0.8399993509933007;
            // 
            // m_tcIaisAlarmLabel
            // 
            this.m_tcIaisAlarmLabel.Name = "m_tcIaisAlarmLabel";
            this.m_tcIaisAlarmLabel.StylePriority.UseTextAlignment = false;
            this.m_tcIaisAlarmLabel.Text = "TC-IAIS-P:";
            this.m_tcIaisAlarmLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.m_tcIaisAlarmLabel.Weight = 1.5373664685495974;
            // 
            // m_tcIaiaAlarm
            // 
            this.m_tcIaiaAlarm.Name = "m_tcIaiaAlarm";
            this.m_tcIaiaAlarm.StylePriority.UseTextAlignment = false;
            this.m_tcIaiaAlarm.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.m_tcIaiaAlarm.Weight = 1.7423487199611905;
            // 
            // m_tcRdiAlarmRow
            // 
            this.m_tcRdiAlarmRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_tcRdiAlarmLabel,
            this.m_tcRdiAlarm});
            this.m_tcRdiAlarmRow.Name = "m_tcRdiAlarmRow";
            this.m_tcRdiAlarmRow.ParentStyleUsing.UseFont = false;
            this.m_tcRdiAlarmRow.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_tcRdiAlarmRow.StylePriority.UsePadding = false;
            this.m_tcRdiAlarmRow.Weight = 0.8399993509933008;
            // 
            // m_tcRdiAlarmLabel
            // 
            this.m_tcRdiAlarmLabel.Name = "m_tcRdiAlarmLabel";
            this.m_tcRdiAlarmLabel.StylePriority.UseTextAlignment = false;
            this.m_tcRdiAlarmLabel.Text = "TC-RDI-P:";
            this.m_tcRdiAlarmLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.m_tcRdiAlarmLabel.Weight = 1.5373664685495974;
            // 
            // m_tcRdiAlarm
            // 
            this.m_tcRdiAlarm.Name = "m_tcRdiAlarm";
            this.m_tcRdiAlarm.StylePriority.UseTextAlignment = false;
            this.m_tcRdiAlarm.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.m_tcRdiAlarm.Weight = 1.7423487199611905;
            // 
            // m_tcOdiAlarmRow
            // 
            this.m_tcOdiAlarmRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_tcOdiAlarmLabel,
            this.m_tcOdiAlarm});
            this.m_tcOdiAlarmRow.Name = "m_tcOdiAlarmRow";
            this.m_tcOdiAlarmRow.ParentStyleUsing.UseFont = false;
            this.m_tcOdiAlarmRow.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_tcOdiAlarmRow.StylePriority.UsePadding = false;
            this.m_tcOdiAlarmRow.Weight = 0.8399993509933007;
            // 
            // m_tcOdiAlarmLabel
            // 
            this.m_tcOdiAlarmLabel.Name = "m_tcOdiAlarmLabel";
            this.m_tcOdiAlarmLabel.StylePriority.UseTextAlignment = false;
            this.m_tcOdiAlarmLabel.Text = "TC-ODI-P:";
            this.m_tcOdiAlarmLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.m_tcOdiAlarmLabel.Weight = 1.5373664685495974;
            // 
            // m_tcOdiAlarm
            // 
            this.m_tcOdiAlarm.Name = "m_tcOdiAlarm";
            this.m_tcOdiAlarm.StylePriority.UseTextAlignment = false;
            this.m_tcOdiAlarm.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.m_tcOdiAlarm.Weight = 1.7423487199611905;
            // 
            // m_tcTimAlarmRow
            // 
            this.m_tcTimAlarmRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_tcTimAlarmLabel,
            this.m_tcTimAlarm});
            this.m_tcTimAlarmRow.Name = "m_tcTimAlarmRow";
            this.m_tcTimAlarmRow.ParentStyleUsing.UseFont = false;
            this.m_tcTimAlarmRow.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_tcTimAlarmRow.StylePriority.UsePadding = false;
            this.m_tcTimAlarmRow.Weight = 0.8399995035810826;
            // 
            // m_tcTimAlarmLabel
            // 
            this.m_tcTimAlarmLabel.Name = "m_tcTimAlarmLabel";
            this.m_tcTimAlarmLabel.StylePriority.UseTextAlignment = false;
            this.m_tcTimAlarmLabel.Text = "TC-TIM-P:";
            this.m_tcTimAlarmLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.m_tcTimAlarmLabel.Weight = 1.5373664685495974;
            // 
            // m_tcTimAlarm
            // 
            this.m_tcTimAlarm.Name = "m_tcTimAlarm";
            this.m_tcTimAlarm.StylePriority.UseTextAlignment = false;
            this.m_tcTimAlarm.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.m_tcTimAlarm.Weight = 1.7423487199611905;
            // 
            // SonetSdhVtTuAlarmsReportSection
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.m_detailBand});
            this.Version = "10.2";
            ((System.ComponentModel.ISupportInitialize)(this.m_vtTuAlarms)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_TcmAlarms)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }

        #endregion

        #region Member variable(s)

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// This is the main alarm table, placed at X 10, Y 10 and sized 320 by 231. It holds one
        /// header row followed by ten alarm rows.
        /// </summary>
        private XRTable m_vtTuAlarms;
        private XRTableRow m_aisAlarmRow;
        private XRTableCell m_aisAlarmLabel;
        private XRTableCell m_aisAlarm;
        private XRTableRow m_plmAlarmRow;
        private XRTableCell m_plmAlarmLabel;
        private XRTableCell m_plmAlarm;
        private XRTableRow m_lopAlarmRow;
        private XRTableCell m_lopAlarmLabel;
        private XRTableCell m_lopAlarm;
        private XRTableRow m_rdiAlarmRow;
        private XRTableCell m_rdiAlarmLabel;
        private XRTableCell m_rdiAlarm;
        private XRTableRow m_erdiCDAlarmRow;
        private XRTableCell m_erdiCDAlarmLabel;
        private XRTableCell m_erdiCDAlarm;
        private XRTableRow m_erdiPDAlarmRow;
        private XRTableCell m_erdiPDAlarmLabel;
        private XRTableCell m_erdiPDAlarm;
        private XRTableRow m_erdiSDAlarmRow;
        private XRTableCell m_erdiSDAlarmLabel;
        private XRTableCell m_erdiSDAlarm;
        private XRTableRow m_rfiAlarmRow;
        private XRTableCell m_rfiAlarmLabel;
        private XRTableCell m_rfiAlarm;
        private XRTableRow m_uneqAlarmRow;
        private XRTableCell m_uneqAlarmLabel;
        private XRTableCell m_uneqAlarm;
        private XRTableRow m_timAlarmRow;
        private XRTableCell m_timAlarmLabel;
        private XRTableCell m_timAlarm;
        /// <summary>
        /// This is the TCM table, made of a title row, a header row and six alarm rows. Its
        /// designer position is Y 256.125 with height 168, ending at 424.125, which is the detail
        /// band's height.
        /// </summary>
        private XRTable m_TcmAlarms;
        private XRTableRow m_tcUneqAlarmRow;
        private XRTableCell m_tcUneqAlarmLabel;
        private XRTableCell m_tcUneqAlarm;
        private XRTableRow m_tcLtcAlarmRow;
        private XRTableCell m_tcLtcAlarmLabel;
        private XRTableCell m_tcLtcAlarm;
        private XRTableRow m_tcIaisAlarmRow;
        private XRTableCell m_tcIaisAlarmLabel;
        /// <summary>
        /// This is the value cell of the TC-IAIS row. The name is used as it stands.
        /// </summary>
        private XRTableCell m_tcIaiaAlarm;
        private XRTableRow m_tcRdiAlarmRow;
        private XRTableCell m_tcRdiAlarmLabel;
        private XRTableCell m_tcRdiAlarm;
        private XRTableRow m_tcOdiAlarmRow;
        private XRTableCell m_tcOdiAlarmLabel;
        private XRTableCell m_tcOdiAlarm;
        private XRTableRow m_tcTimAlarmRow;
        private XRTableCell m_tcTimAlarmLabel;
        private XRTableCell m_tcTimAlarm;
        /// <summary>
        /// This is the header row of the main table. Its first cell is empty and its second holds
        /// the seconds caption above the value column.
        /// </summary>
        private XRTableRow xrTableRow1;
        private XRTableCell m_secondsLabel;
        private XRTableCell xrTableCell1;
        private XRTableRow xrTableRow2;
        private XRTableCell xrTableCell2;
        private XRTableCell m_tcmSecondsLabel;
        /// <summary>
        /// This single-cell row spans the full width of the TCM table and carries its title, whose
        /// text and styling are set at run time.
        /// </summary>
        private XRTableRow xrTableRow3;
        private XRTableCell m_tcmAlarmsTitle;
        #endregion
    }
}
