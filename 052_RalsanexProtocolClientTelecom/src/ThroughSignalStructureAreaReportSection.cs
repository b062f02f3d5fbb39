/*
 * Builds a report section that shows a through signal structure in three table rows: a port and
 * connector line, a fixed transmit line, and a receive line. The connector, rate, mapping texts
 * and two mapping flags are kept in fields. Each setter rebuilds both the connector row and the
 * receive row through one shared method, so the setters can be called in any order.
 */
using System;
using System.ComponentModel;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.Report;

namespace Ralsanex.Protocol.Client.Telecom
{
    public class ThroughSignalStructureAreaReportSection : ApplicationReportSection,
        IThroughSignalStructureAreaReportView, IApplicationViewContent
    {
        #region Constructor

        /// <summary>
        /// LoadStrings writes to the transmit cell, which only exists after InitializeComponent has
        /// created it.
        /// </summary>
        public ThroughSignalStructureAreaReportSection()
        {
            InitializeComponent();
            LoadStrings();
        }

        protected sealed override void OnWrapControlsInViewItems(IApplicationReportViewItemFactory factory)
        {
            // empty
        }

        protected sealed override void OnUnwrapControlsFromViewItems()
        {
            // empty
        }

        #endregion

        #region Strings

        private void LoadStrings()
        {
            m_xrlblSectionTitle.Text = "*Signal Structure";
            // The transmit row is set only here, from the resource text, and no setter changes it
            // afterwards.
            m_signalStructureTxCell.Text = string.Format("{0} <-", Properties.LanguageResources.TransmissionDirection_Tx);
        }

        #endregion

        #region Properties

        private string m_connectorText;
        public string ConnectorText
        {
            set
            {
                m_connectorText = value;
                UpdateSignalStructureText();
            }
        }

        /// <summary>
        /// Rewrites both the connector cell and the receive cell together. For example, connector
        /// "SFP", rate "10G", mapping1 "A", mapping2 "B" with UseMapping2 true gives "&lt;Port1&gt;
        /// SFP" and "&lt;Rx&gt; -&gt; 10G -&gt; A &lt;-&gt; B &lt;Through&gt;". Unset text fields
        /// appear as empty strings.
        /// </summary>
        private void UpdateSignalStructureText()
        {
            m_p1ConnectorNameCell.Text = string.Format("{0} {1}", Properties.LanguageResources.PortPosition_Port1, m_connectorText);
            m_signalStructureRxCell.Text = Properties.LanguageResources.TransmissionDirection_Rx + " -> " + m_rateText + " -> " + m_mapping1Text;
            // Each flag is checked separately, so mapping 3 can be shown even when mapping 2 is
            // not.
            if (m_useMapping2)
                m_signalStructureRxCell.Text += string.Format(" <-> {0}", m_mapping2Text);
            if (m_useMapping3)
                m_signalStructureRxCell.Text += string.Format(" <-> {0}", m_mapping3Text);
            m_signalStructureRxCell.Text += string.Format(" {0}", Properties.LanguageResources.Through);
        }

        private string m_rateText;
        public string RateText
        {
            set
            {
                m_rateText = value;
                UpdateSignalStructureText();
            }
        }

        private string m_mapping1Text;
        public string Mapping1Text
        {
            set
            {
                m_mapping1Text = value;
                UpdateSignalStructureText();
            }
        }

        private string m_mapping2Text;
        public string Mapping2Text
        {
            set
            {
                m_mapping2Text = value;
                UpdateSignalStructureText();
            }
        }

        private string m_mapping3Text;
        public string Mapping3Text
        {
            set
            {
                m_mapping3Text = value;
                UpdateSignalStructureText();
            }
        }

        /// <summary>
        /// Both flags start false, so mappings 2 and 3 are hidden until they are enabled.
        /// </summary>
        private bool m_useMapping3 = false;
        public bool UseMapping3
        {
            set
            {
                m_useMapping3 = value;
                UpdateSignalStructureText();
            }
        }

        private bool m_useMapping2 = false;
        public bool UseMapping2
        {
            set
            {
                m_useMapping2 = value;
                UpdateSignalStructureText();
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

        #region Designer Generated Code

        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraReports.UI.XRTable m_signalStructureTable;
        private DevExpress.XtraReports.UI.XRTableRow m_signalStructureTxRow;
        private DevExpress.XtraReports.UI.XRTableCell m_signalStructureTxCell;
        private DevExpress.XtraReports.UI.XRTableRow m_signalStructureRxRow;
        private DevExpress.XtraReports.UI.XRTableCell m_signalStructureRxCell;
        private DevExpress.XtraReports.UI.XRTableRow m_p1ConnectorNameRow;
        private DevExpress.XtraReports.UI.XRTableCell m_p1ConnectorNameCell;

        /// <summary>
        /// The table rows are stacked as connector, transmit, then receive. Their texts are
        /// placeholders until LoadStrings and the setters overwrite them.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_signalStructureTable = new DevExpress.XtraReports.UI.XRTable();
            this.m_signalStructureTxRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_signalStructureTxCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_signalStructureRxRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_signalStructureRxCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_p1ConnectorNameRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_p1ConnectorNameCell = new DevExpress.XtraReports.UI.XRTableCell();
            ((System.ComponentModel.ISupportInitialize)(this.m_signalStructureTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // m_detailBand
            // 
            this.m_detailBand.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.m_signalStructureTable});
            this.m_detailBand.HeightF = 85.00001F;
            // 
            // m_xrlblSectionTitle
            // 
            this.m_xrlblSectionTitle.Text = "Signal Structure";
            // 
            // m_signalStructureTable
            // 
            this.m_signalStructureTable.LocationFloat = new DevExpress.Utils.PointFloat(10.00001F, 10.00001F);
            this.m_signalStructureTable.Name = "m_signalStructureTable";
            this.m_signalStructureTable.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.m_p1ConnectorNameRow,
            this.m_signalStructureTxRow,
            this.m_signalStructureRxRow});
            this.m_signalStructureTable.SizeF = new System.Drawing.SizeF(580F, 75F);
            this.m_signalStructureTable.StylePriority.UseTextAlignment = false;
            this.m_signalStructureTable.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // m_signalStructureTxRow
            // 
            this.m_signalStructureTxRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_signalStructureTxCell});
            this.m_signalStructureTxRow.Name = "m_signalStructureTxRow";
            this.m_signalStructureTxRow.Weight = 1;
            // 
            // m_signalStructureTxCell
            // 
            this.m_signalStructureTxCell.Name = "m_signalStructureTxCell";
            this.m_signalStructureTxCell.StylePriority.UseTextAlignment = false;
            this.m_signalStructureTxCell.Text = "TX <-";
            this.m_signalStructureTxCell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.m_signalStructureTxCell.Weight = 3;
            // 
            // m_signalStructureRxRow
            // 
            this.m_signalStructureRxRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_signalStructureRxCell});
            this.m_signalStructureRxRow.Name = "m_signalStructureRxRow";
            this.m_signalStructureRxRow.Weight = 1;
            // 
            // m_signalStructureRxCell
            // 
            this.m_signalStructureRxCell.Name = "m_signalStructureRxCell";
            this.m_signalStructureRxCell.Text = "RX <-> P1 (Connector Name) TX <-> Rate <-> Signal Content";
            this.m_signalStructureRxCell.Weight = 3;
            // 
            // m_p1ConnectorNameRow
            // 
            this.m_p1ConnectorNameRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_p1ConnectorNameCell});
            this.m_p1ConnectorNameRow.Name = "m_p1ConnectorNameRow";
            this.m_p1ConnectorNameRow.Weight = 1;
            // 
            // m_p1ConnectorNameCell
            // 
            this.m_p1ConnectorNameCell.Name = "m_p1ConnectorNameCell";
            this.m_p1ConnectorNameCell.Text = "[P1 (Connector Name)]";
            this.m_p1ConnectorNameCell.Weight = 3;
            // 
            // ThroughSignalStructureAreaReportSection
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.m_detailBand});
            this.Version = "10.2";
            ((System.ComponentModel.ISupportInitialize)(this.m_signalStructureTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }

        #endregion
    }
}
