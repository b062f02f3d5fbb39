using System;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.Report;
using DevExpress.XtraReports.UI;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    /// <summary>
    /// Report section of the LO (VT/TU) errors: a main table of BIP and REI rows (their labels set
    /// by the presenter) and a TCM table that shows only while LoTcmEnabled is true, labelled by
    /// SonetSdhMode. Laid out like SonetSdhStsAuErrorsReportSection.
    /// </summary>
    public class SonetSdhVtTuErrorsReportSection : ApplicationReportSection, ISonetSdhVtTuErrorsReportView
    {
        private readonly XRTable m_vtTuErrors = new XRTable();
        private readonly XRTableRow m_bipErrorRow;
        private readonly XRTableRow m_reiErrorRow;

        private readonly XRTable m_tcmErrors = new XRTable();
        private readonly XRTableCell m_tcmErrorsTitle = new XRTableCell();
        private readonly XRTableRow m_tcReiErrorRow;
        private readonly XRTableRow m_tcViolErrorRow;
        private readonly XRTableRow m_tcOeiErrorRow;
        private readonly XRTableRow m_tcIecErrorRow;

        private bool m_loTcmEnabled;
        private SonetSdhMode m_sonetSdhMode = SonetSdhMode.Other;

        public SonetSdhVtTuErrorsReportSection()
        {
            m_bipErrorRow = CreateRow(string.Empty, string.Empty, string.Empty, string.Empty);
            m_reiErrorRow = CreateRow(string.Empty, string.Empty, string.Empty, string.Empty);
            m_vtTuErrors.Rows.AddRange(new[] { CreateHeaderRow(), m_bipErrorRow, m_reiErrorRow });
            m_vtTuErrors.LocationFloat = new DevExpress.Utils.PointFloat(10F, 10F);
            m_vtTuErrors.SizeF = new System.Drawing.SizeF(620F, 63F);

            m_tcReiErrorRow = CreateRow(string.Empty, string.Empty, string.Empty, string.Empty);
            m_tcViolErrorRow = CreateRow(string.Empty, string.Empty, string.Empty, string.Empty);
            m_tcOeiErrorRow = CreateRow(string.Empty, string.Empty, string.Empty, string.Empty);
            m_tcIecErrorRow = CreateRow(string.Empty, string.Empty, string.Empty, string.Empty);
            var titleRow = new XRTableRow();
            titleRow.Cells.AddRange(new[] { m_tcmErrorsTitle });
            m_tcmErrors.Rows.AddRange(new[] { titleRow, CreateHeaderRow(), m_tcReiErrorRow, m_tcViolErrorRow, m_tcOeiErrorRow, m_tcIecErrorRow });
            m_tcmErrors.SizeF = new System.Drawing.SizeF(620F, 126F);
            m_tcmErrors.Visible = false;

            m_detailBand.Controls.AddRange(new XRControl[] { m_vtTuErrors, m_tcmErrors });
        }

        public IAlarmErrorAppendageViewItem BIPError { get; private set; }
        public IAlarmErrorAppendageViewItem REIError { get; private set; }
        public IAlarmListViewViewItem VtTuErrors { get; private set; }

        public IAlarmErrorAppendageViewItem TcReiError { get; private set; }
        public IAlarmErrorAppendageViewItem TcViolError { get; private set; }
        public IAlarmErrorAppendageViewItem TcOeiError { get; private set; }
        public IAlarmErrorAppendageViewItem TcIecError { get; private set; }
        public IAlarmListViewViewItem TcmErrors { get; private set; }

        public SonetSdhMode SonetSdhMode
        {
            set
            {
                if (value == m_sonetSdhMode)
                    return;

                m_sonetSdhMode = value;
                LoadStrings();
            }
        }

        public bool LoTcmEnabled
        {
            get { return m_loTcmEnabled; }
            set
            {
                if (m_loTcmEnabled == value)
                    return;

                m_loTcmEnabled = value;
                m_tcmErrors.Visible = value;
                if (value)
                {
                    m_tcmErrorsTitle.Font = m_xrlblSectionTitle.Font;
                    m_tcmErrorsTitle.ForeColor = m_xrlblSectionTitle.ForeColor;
                    m_tcmErrors.Location = new System.Drawing.Point(m_vtTuErrors.Location.X, m_vtTuErrors.Location.Y + m_vtTuErrors.Height + 10);
                }
            }
        }

        protected sealed override void OnWrapControlsInViewItems(IApplicationReportViewItemFactory factory)
        {
            VtTuErrors = factory.CreateXRTableAlarmListViewViewItem(m_vtTuErrors);
            BIPError = factory.CreateXRTableRowAlarmErrorAppendageViewItem(m_bipErrorRow);
            REIError = factory.CreateXRTableRowAlarmErrorAppendageViewItem(m_reiErrorRow);

            TcmErrors = factory.CreateXRTableAlarmListViewViewItem(m_tcmErrors);
            TcReiError = factory.CreateXRTableRowAlarmErrorAppendageViewItem(m_tcReiErrorRow);
            TcViolError = factory.CreateXRTableRowAlarmErrorAppendageViewItem(m_tcViolErrorRow);
            TcOeiError = factory.CreateXRTableRowAlarmErrorAppendageViewItem(m_tcOeiErrorRow);
            TcIecError = factory.CreateXRTableRowAlarmErrorAppendageViewItem(m_tcIecErrorRow);
            LoadStrings();
        }

        protected sealed override void OnUnwrapControlsFromViewItems()
        {
            VtTuErrors = null;
            BIPError = null;
            REIError = null;

            TcmErrors = null;
            TcReiError = null;
            TcViolError = null;
            TcOeiError = null;
            TcIecError = null;
        }

        /// <summary>The TCM labels and title follow the mode; nothing is set before the rows are wrapped.</summary>
        private void LoadStrings()
        {
            if (TcIecError == null)
                return;

            switch (m_sonetSdhMode)
            {
                case SonetSdhMode.Sonet:
                    m_tcmErrorsTitle.Text = String.Format("{0} {1}", Properties.LanguageResources.TCM, Properties.LanguageResources.VT);
                    TcIecError.SetText(String.Format(OneObjectLabelStringFormat, Properties.LanguageResources.SonetLopErrorTcmIec));
                    TcOeiError.SetText(String.Format(OneObjectLabelStringFormat, Properties.LanguageResources.SonetLopErrorTcmOei));
                    TcViolError.SetText(String.Format(OneObjectLabelStringFormat, Properties.LanguageResources.SonetLopErrorTcmViol));
                    TcReiError.SetText(String.Format(OneObjectLabelStringFormat, Properties.LanguageResources.SonetLopErrorTcmRei));
                    break;
                case SonetSdhMode.Sdh:
                    m_tcmErrorsTitle.Text = String.Format("{0} {1}", Properties.LanguageResources.TCM, Properties.LanguageResources.TU);
                    TcIecError.SetText(String.Format(OneObjectLabelStringFormat, Properties.LanguageResources.SdhLopErrorTcmIec));
                    TcOeiError.SetText(String.Format(OneObjectLabelStringFormat, Properties.LanguageResources.SdhLopErrorTcmOei));
                    TcViolError.SetText(String.Format(OneObjectLabelStringFormat, Properties.LanguageResources.SdhLopErrorTcmViol));
                    TcReiError.SetText(String.Format(OneObjectLabelStringFormat, Properties.LanguageResources.SdhLopErrorTcmRei));
                    break;
            }
        }

        private static XRTableRow CreateHeaderRow()
        {
            return CreateRow(string.Empty, Properties.LanguageResources.Seconds, Properties.LanguageResources.Count, Properties.LanguageResources.Rate);
        }

        /// <summary>A label cell then the seconds, count and rate cells.</summary>
        private static XRTableRow CreateRow(string label, string seconds, string count, string rate)
        {
            var row = new XRTableRow();
            row.Cells.AddRange(new[]
            {
                new XRTableCell { Text = label },
                new XRTableCell { Text = seconds },
                new XRTableCell { Text = count },
                new XRTableCell { Text = rate }
            });
            return row;
        }
    }
}
