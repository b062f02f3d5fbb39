/*
 * Builds a report section that lists STS/AU alarm rows in one table and TCM alarm rows in a second
 * table placed below it. It also exposes each table and alarm row to a presenter through view-item
 * properties. OnWrapControlsInViewItems creates those view items from the designer controls, and
 * OnUnwrapControlsFromViewItems drops them again. Two setters drive the layout. Setting
 * SonetSdhMode reloads the label wording and shows or hides the PDI row, while setting
 * HoTcmEnabled either styles, shows and places the TCM table or hides it. Both fields remember the
 * last value, so assigning the same value again does nothing.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.Report;
using Ralsanex.Protocol.Client.SonetSdh.Properties;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using DevExpress.XtraReports.UI;

namespace Ralsanex.Protocol.Client.SonetSdh {
    public partial class SonetSdhStsAuAlarmsReportSection : ApplicationReportSection, ISonetSdhStsAuAlarmsReportView {

        /// <summary>
        /// Starts as Other, so the constructor's LoadStrings call sets only the seconds headers and
        /// leaves the designer label text. Because the setter ignores a value equal to this one,
        /// assigning Other first changes nothing.
        /// </summary>
        SonetSdhMode m_sonetSdhMode = SonetSdhMode.Other;

        /// <summary>
        /// False by default, which matches the constructor hiding the TCM table. Only a later
        /// assignment of true shows that table.
        /// </summary>
        bool m_hoTcmEnabled;

        public SonetSdhStsAuAlarmsReportSection() {
            InitializeComponent();
            LoadStrings();
            // The TCM table starts hidden. AdjustStsAuTcmReportSection is the only place that
            // makes it visible, and it does so when HoTcmEnabled becomes true.
            m_tcmAlarms.Visible = false;
        }

        /// <summary>
        /// Each table becomes an alarm list view item, and each alarm row becomes an appendage view
        /// item that wraps the whole row, label and value cell together. LoadStrings later uses the
        /// Tc properties set here in its Sonet and Sdh branches, so this wrap has to run before a
        /// mode other than Other is assigned.
        /// </summary>
        protected sealed override void OnWrapControlsInViewItems(IApplicationReportViewItemFactory factory) {
            StsAuAlarms = factory.CreateXRTableAlarmListViewViewItem(m_stsAuAlarms);
            AisAlarm = factory.CreateXRTableRowAlarmErrorAppendageViewItem(m_aisAlarmRow);
            ErdiCdAlarm = factory.CreateXRTableRowAlarmErrorAppendageViewItem(m_cdAlarmRow);
            ErdiPdAlarm = factory.CreateXRTableRowAlarmErrorAppendageViewItem(m_pdAlarmRow);
            ErdiSdAlarm = factory.CreateXRTableRowAlarmErrorAppendageViewItem(m_sdAlarmRow);
            H4LomAlarm = factory.CreateXRTableRowAlarmErrorAppendageViewItem(m_h4LomAlarmRow);
            LopAlarm = factory.CreateXRTableRowAlarmErrorAppendageViewItem(m_lopAlarmRow);
            PdiPAlarm = factory.CreateXRTableRowAlarmErrorAppendageViewItem(m_pdiAlarmRow);
            PlmAlarm = factory.CreateXRTableRowAlarmErrorAppendageViewItem(m_plmAlarmRow);
            RdiAlarm = factory.CreateXRTableRowAlarmErrorAppendageViewItem(m_rdiAlarmRow);
            TimAlarm = factory.CreateXRTableRowAlarmErrorAppendageViewItem(m_timAlarmRow);
            UneqAlarm = factory.CreateXRTableRowAlarmErrorAppendageViewItem(m_uneqAlarmRow);

            TcmAlarms = factory.CreateXRTableAlarmListViewViewItem(m_tcmAlarms);
            TcUneqAlarm = factory.CreateXRTableRowAlarmErrorAppendageViewItem(m_tcUneqAlarmRow);
            TcLtcAlarm = factory.CreateXRTableRowAlarmErrorAppendageViewItem(m_tcLtcAlarmRow);
            TcIaisAlarm = factory.CreateXRTableRowAlarmErrorAppendageViewItem(m_tcIaisAlarmRow);
            TcRdiAlarm = factory.CreateXRTableRowAlarmErrorAppendageViewItem(m_tcRdiAlarmRow);
            TcOdiAlarm = factory.CreateXRTableRowAlarmErrorAppendageViewItem(m_tcOdiAlarmRow);
            TcTimAlarm = factory.CreateXRTableRowAlarmErrorAppendageViewItem(m_tcTimAlarmRow);
        }

        /// <summary>
        /// Clears every property that OnWrapControlsInViewItems sets, all nineteen of them. Each
        /// one stays null until the next wrap.
        /// </summary>
        protected sealed override void OnUnwrapControlsFromViewItems() {
            StsAuAlarms = null;
            AisAlarm = null;
            ErdiCdAlarm = null;
            ErdiPdAlarm = null;
            ErdiSdAlarm = null;
            H4LomAlarm = null;
            LopAlarm = null;
            PdiPAlarm = null;
            PlmAlarm = null;
            RdiAlarm = null;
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

        public IAlarmErrorAppendageViewItem AisAlarm { get; private set; }

        public IAlarmErrorAppendageViewItem LopAlarm { get; private set; }

        public IAlarmErrorAppendageViewItem H4LomAlarm { get; private set; }

        public IAlarmErrorAppendageViewItem PdiPAlarm { get; private set; }

        public IAlarmErrorAppendageViewItem RdiAlarm { get; private set; }

        public IAlarmErrorAppendageViewItem ErdiCdAlarm { get; private set; }

        public IAlarmErrorAppendageViewItem ErdiPdAlarm { get; private set; }

        public IAlarmErrorAppendageViewItem ErdiSdAlarm { get; private set; }

        public IAlarmErrorAppendageViewItem PlmAlarm { get; private set; }

        public IAlarmErrorAppendageViewItem UneqAlarm { get; private set; }

        public IAlarmErrorAppendageViewItem TimAlarm { get; private set; }

        public IAlarmListViewViewItem StsAuAlarms { get; private set; }

        public IAlarmErrorAppendageViewItem TcUneqAlarm { get; private set; }

        public IAlarmErrorAppendageViewItem TcLtcAlarm { get; private set; }

        public IAlarmErrorAppendageViewItem TcIaisAlarm { get; private set; }

        public IAlarmErrorAppendageViewItem TcRdiAlarm { get; private set; }

        public IAlarmErrorAppendageViewItem TcOdiAlarm { get; private set; }

        public IAlarmErrorAppendageViewItem TcTimAlarm { get; private set; }

        public IAlarmListViewViewItem TcmAlarms { get; private set; }

        /// <summary>
        /// Write-only. On a change it first rewrites the labels for the new mode and then shows or
        /// hides the PDI row. For example, going from Other to Sdh loads the Sdh strings and makes
        /// m_pdiAlarmRow visible. Going back to Other hides the row again but leaves the Sdh labels
        /// in place, because LoadStrings has no Other branch.
        /// </summary>
        public SonetSdhMode SonetSdhMode {
            set {
                if(value == m_sonetSdhMode) {
                    return;
                }
                m_sonetSdhMode = value;
                LoadStrings();
                AdjustStsAuReportSection();
            }
        }

        /// <summary>
        /// Only the TCM table's visibility, style and position react here. Its title and row texts
        /// are written by LoadStrings on mode changes, not by this setter.
        /// </summary>
        public bool HoTcmEnabled {
            get { return m_hoTcmEnabled; }
            set {
                if(value == m_hoTcmEnabled) {
                    return;
                }
                m_hoTcmEnabled = value;
                AdjustStsAuTcmReportSection();
            }
        }

        /// <summary>
        /// The two seconds header cells are set in every mode. The STS/AU labels are written
        /// straight to the designer cells, but the TCM labels go through SetText on the Tc view
        /// items, so both branches rely on those items being wrapped. With Other no branch runs and
        /// every label keeps its previous text.
        /// </summary>
        void LoadStrings() {
            m_secondsCell.Text = LanguageResources.Seconds;
            m_tcmSecondsCell.Text = LanguageResources.Seconds;
            switch(m_sonetSdhMode) {
            case SonetSdhMode.Sonet: {
                        m_aisAlarmLabel.Text = string.Format(OneObjectLabelStringFormat, LanguageResources.SonetHopAlarmAis);
                        m_lopAlarmLabel.Text = string.Format(OneObjectLabelStringFormat, LanguageResources.SonetHopAlarmLop);
                        m_h4LomAlarmLabel.Text = string.Format(OneObjectLabelStringFormat, LanguageResources.SonetHopAlarmLom);
                        m_timAlarmLabel.Text = string.Format(OneObjectLabelStringFormat, LanguageResources.SonetHopAlarmTim);
                        m_plmAlarmLabel.Text = string.Format(OneObjectLabelStringFormat, LanguageResources.SonetHopAlarmPlm);
                        m_uneqAlarmLabel.Text = string.Format(OneObjectLabelStringFormat, LanguageResources.SonetHopAlarmUneq);
                        m_pdiPAlarmLabel.Text = string.Format(OneObjectLabelStringFormat, LanguageResources.SonetHopAlarmPdi);
                        m_rdiAlarmLabel.Text = string.Format(OneObjectLabelStringFormat, LanguageResources.SonetHopAlarmRdi);
                        m_erdiSDAlarmLabel.Text = string.Format(OneObjectLabelStringFormat, LanguageResources.SonetHopAlarmErdiPsd);
                        m_erdiCDAlarmLabel.Text = string.Format(OneObjectLabelStringFormat, LanguageResources.SonetHopAlarmErdiPcd);
                        m_erdiPDAlarmLabel.Text = string.Format(OneObjectLabelStringFormat, LanguageResources.SonetHopAlarmErdiPpd);

                        // The title joins two resource strings with a single space: TCM plus STS
                        // here, and TCM plus AU in the Sdh branch.
                        m_tcmAlarmsTitleCell.Text = string.Format("{0} {1}", LanguageResources.TCM, LanguageResources.STS);
                        TcUneqAlarm.SetText(string.Format(OneObjectLabelStringFormat, LanguageResources.SonetHopAlarmTcmUneq));
                        TcLtcAlarm.SetText(string.Format(OneObjectLabelStringFormat, LanguageResources.SonetHopAlarmTcmLtc));
                        TcIaisAlarm.SetText(string.Format(OneObjectLabelStringFormat, LanguageResources.SonetHopAlarmTcmIAis));
                        TcOdiAlarm.SetText(string.Format(OneObjectLabelStringFormat, LanguageResources.SonetHopAlarmTcmOdi));
                        TcTimAlarm.SetText(string.Format(OneObjectLabelStringFormat, LanguageResources.SonetHopAlarmTcmTim));
                        TcRdiAlarm.SetText(string.Format(OneObjectLabelStringFormat, LanguageResources.SonetHopAlarmTcmRdi));
                        break;
                    }
            case SonetSdhMode.Sdh: {
                        m_aisAlarmLabel.Text = string.Format(OneObjectLabelStringFormat, LanguageResources.SdhHopAlarmAis);
                        m_lopAlarmLabel.Text = string.Format(OneObjectLabelStringFormat, LanguageResources.SdhHopAlarmLop);
                        m_h4LomAlarmLabel.Text = string.Format(OneObjectLabelStringFormat, LanguageResources.SdhHopAlarmLom);
                        m_timAlarmLabel.Text = string.Format(OneObjectLabelStringFormat, LanguageResources.SdhHopAlarmTim);
                        m_plmAlarmLabel.Text = string.Format(OneObjectLabelStringFormat, LanguageResources.SdhHopAlarmPlm);
                        m_uneqAlarmLabel.Text = string.Format(OneObjectLabelStringFormat, LanguageResources.SdhHopAlarmUneq);
                        m_rdiAlarmLabel.Text = string.Format(OneObjectLabelStringFormat, LanguageResources.SdhHopAlarmRdi);
                        m_erdiSDAlarmLabel.Text = string.Format(OneObjectLabelStringFormat, LanguageResources.SdhHopAlarmErdiPsd);
                        m_erdiCDAlarmLabel.Text = string.Format(OneObjectLabelStringFormat, LanguageResources.SdhHopAlarmErdiPcd);
                        m_erdiPDAlarmLabel.Text = string.Format(OneObjectLabelStringFormat, LanguageResources.SdhHopAlarmErdiPpd);

                        m_tcmAlarmsTitleCell.Text = string.Format("{0} {1}", LanguageResources.TCM, LanguageResources.AU);
                        TcUneqAlarm.SetText(string.Format(OneObjectLabelStringFormat, LanguageResources.SdhHopAlarmTcmUneq));
                        TcLtcAlarm.SetText(string.Format(OneObjectLabelStringFormat, LanguageResources.SdhHopAlarmTcmLtc));
                        TcIaisAlarm.SetText(string.Format(OneObjectLabelStringFormat, LanguageResources.SdhHopAlarmTcmIAis));
                        TcOdiAlarm.SetText(string.Format(OneObjectLabelStringFormat, LanguageResources.SdhHopAlarmTcmOdi));
                        TcTimAlarm.SetText(string.Format(OneObjectLabelStringFormat, LanguageResources.SdhHopAlarmTcmTim));
                        TcRdiAlarm.SetText(string.Format(OneObjectLabelStringFormat, LanguageResources.SdhHopAlarmTcmRdi));
                        break;
                    }
            }
        }

        /// <summary>
        /// Only the PDI row depends on the mode. It is visible in Sdh and hidden in Sonet and
        /// Other, and every other row keeps whatever visibility it already has.
        /// </summary>
        void AdjustStsAuReportSection() {
            switch(m_sonetSdhMode) {
            case SonetSdhMode.Sonet: {
                        m_pdiAlarmRow.Visible = false;
                        break;
                    }
            case SonetSdhMode.Sdh: {
                        m_pdiAlarmRow.Visible = true;
                        break;
                    }
            case SonetSdhMode.Other: {
                        m_pdiAlarmRow.Visible = false;
                        break;
                    }
            }
        }

        /// <summary>
        /// When enabled, the title cell copies the section title label's colors, borders, font,
        /// padding and alignment, so the TCM table gets the same heading look as the section. The
        /// table is then shown and moved below the STS/AU table. When disabled, the table is only
        /// hidden and keeps its last style and position.
        /// </summary>
        void AdjustStsAuTcmReportSection() {
            if(m_hoTcmEnabled) {
                m_tcmAlarmsTitleCell.BackColor = m_xrlblSectionTitle.BackColor;
                m_tcmAlarmsTitleCell.BorderColor = m_xrlblSectionTitle.BorderColor;
                m_tcmAlarmsTitleCell.BorderDashStyle = m_xrlblSectionTitle.BorderDashStyle;
                m_tcmAlarmsTitleCell.Borders = m_xrlblSectionTitle.Borders;
                m_tcmAlarmsTitleCell.BorderWidth = m_xrlblSectionTitle.BorderWidth;
                m_tcmAlarmsTitleCell.Font = m_xrlblSectionTitle.Font;
                m_tcmAlarmsTitleCell.ForeColor = m_xrlblSectionTitle.ForeColor;
                m_tcmAlarmsTitleCell.Padding = m_xrlblSectionTitle.Padding;
                m_tcmAlarmsTitleCell.TextAlignment = m_xrlblSectionTitle.TextAlignment;
                m_tcmAlarms.Visible = true;
                // Places the table 10 units below the bottom edge of the STS/AU table, at the same
                // X. With the designer layout (Y 10, height 252), it lands at Y 10 + 252 + 10 =
                // 272 and X 10.
                m_tcmAlarms.Location = new System.Drawing.Point(m_stsAuAlarms.Location.X, m_stsAuAlarms.Location.Y + m_stsAuAlarms.Height + 10);
            } else {
                m_tcmAlarms.Visible = false;
            }
        }
    }
}
