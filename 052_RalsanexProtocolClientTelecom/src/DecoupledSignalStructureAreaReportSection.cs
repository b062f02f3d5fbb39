/*
 * Builds two text lines for a report section that show a decoupled signal structure, one for the
 * transmit direction and one for the receive direction. Each write-only property stores its value
 * and then rebuilds the whole line for its own direction, so the properties can be set in any
 * order. Transmit values only affect the transmit cell, and receive values only affect the receive
 * cell. A direction keeps the placeholder text from InitializeComponent until one of its
 * properties is first set.
 */
using System;
using System.ComponentModel;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.Report;

namespace Ralsanex.Protocol.Client.Telecom
{
    public class DecoupledSignalStructureAreaReportSection : ApplicationReportSection,
        IDecoupledSignalStructureAreaReportView, IApplicationViewContent
    {
        #region Constructor

        /// <summary>
        /// InitializeComponent must run first because LoadStrings writes to the title label that it
        /// configures.
        /// </summary>
        public DecoupledSignalStructureAreaReportSection()
        {
            InitializeComponent();
            LoadStrings();
        }

        /// <summary>
        /// No controls are registered as view items. Both overrides are sealed, so subclasses
        /// cannot add any.
        /// </summary>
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

        /// <summary>
        /// Runs after InitializeComponent and overwrites the "Signal Structure" title it set.
        /// </summary>
        private void LoadStrings()
        {
            m_xrlblSectionTitle.Text = "*Signal Structure";
        }

        #endregion

        #region Properties

        /// <summary>
        /// Each text field stays null until its setter runs, and string.Format renders null as an
        /// empty string, so a partly filled line still builds without error.
        /// </summary>
        private string m_connectorTxText;
        public string ConnectorTxText
        {
            set
            {
                m_connectorTxText = value;
                UpdateSignalStructureTxText();
            }
        }

        private string m_connectorRxText;
        public string ConnectorRxText
        {
            set
            {
                m_connectorRxText = value;
                UpdateSignalStructureRxText();
            }
        }

        private string m_rateTxText;
        public string RateTxText
        {
            set
            {
                m_rateTxText = value;
                UpdateSignalStructureTxText();
            }
        }

        private string m_rateRxText;
        public string RateRxText
        {
            set
            {
                m_rateRxText = value;
                UpdateSignalStructureRxText();
            }
        }

        private string m_mapping1TxText;
        public string Mapping1TxText
        {
            set
            {
                m_mapping1TxText = value;
                UpdateSignalStructureTxText();
            }
        }

        private string m_mapping1RxText;
        public string Mapping1RxText
        {
            set
            {
                m_mapping1RxText = value;
                UpdateSignalStructureRxText();
            }
        }

        private string m_mapping2TxText;
        public string Mapping2TxText
        {
            set
            {
                m_mapping2TxText = value;
                UpdateSignalStructureTxText();
            }
        }

        private string m_mapping2RxText;
        public string Mapping2RxText
        {
            set
            {
                m_mapping2RxText = value;
                UpdateSignalStructureRxText();
            }
        }

        private string m_mapping3TxText;
        public string Mapping3TxText
        {
            set
            {
                m_mapping3TxText = value;
                UpdateSignalStructureTxText();
            }
        }

        private string m_mapping3RxText;
        public string Mapping3RxText
        {
            set
            {
                m_mapping3RxText = value;
                UpdateSignalStructureRxText();
            }
        }

        /// <summary>
        /// All four flags start false, so mappings 2 and 3 are left out until enabled. Each flag is
        /// checked on its own, so mapping 3 can appear without mapping 2.
        /// </summary>
        private bool m_useMapping3Tx = false;
        public bool UseMapping3Tx
        {
            set
            {
                m_useMapping3Tx = value;
                UpdateSignalStructureTxText();
            }
        }

        private bool m_useMapping3Rx = false;
        public bool UseMapping3Rx
        {
            set
            {
                m_useMapping3Rx = value;
                UpdateSignalStructureRxText();
            }
        }

        private bool m_useMapping2Tx = false;
        public bool UseMapping2Tx
        {
            set
            {
                m_useMapping2Tx = value;
                UpdateSignalStructureTxText();
            }
        }

        private bool m_useMapping2Rx = false;
        public bool UseMapping2Rx
        {
            set
            {
                m_useMapping2Rx = value;
                UpdateSignalStructureRxText();
            }
        }

        /// <summary>
        /// Rebuilds the transmit cell from scratch on every call, so no earlier text builds up. For
        /// example, with connector "SFP", rate "10G", mapping1 "A", mapping2 "B" and only
        /// UseMapping2Tx true, the result is "&lt;Port1&gt; SFP &lt;Tx&gt; &lt;- 10G &lt;- A &lt;-
        /// B &lt;Decoupled&gt;", where the bracketed parts come from the language resources.
        /// </summary>
        private void UpdateSignalStructureTxText()
        {
            m_signalStructureTxCell.Text = string.Format("{0} {1} {2} <- {3} <- {4}"
                                                        , Properties.LanguageResources.PortPosition_Port1
                                                        , m_connectorTxText
                                                        , Properties.LanguageResources.TransmissionDirection_Tx
                                                        , m_rateTxText
                                                        , m_mapping1TxText);
            if (m_useMapping2Tx)
                m_signalStructureTxCell.Text += " <- " + m_mapping2TxText;
            if (m_useMapping3Tx)
                m_signalStructureTxCell.Text += " <- " + m_mapping3TxText;
            // The decoupled suffix is added after any optional mappings, so it always ends the
            // line.
            m_signalStructureTxCell.Text += string.Format(" {0}", Properties.LanguageResources.Decoupled);
        }

        /// <summary>
        /// Mirrors the transmit builder but uses the receive fields and "-&gt;" arrows. With rate
        /// "10G", mapping1 "A" and only UseMapping3Rx true with "C", it gives "&lt;Port1&gt;
        /// &lt;connector&gt; &lt;Rx&gt; -&gt; 10G -&gt; A -&gt; C &lt;Decoupled&gt;".
        /// </summary>
        private void UpdateSignalStructureRxText()
        {
            m_signalStructureRxCell.Text = string.Format("{0} {1} {2} -> {3} -> {4}"
                                                        , Properties.LanguageResources.PortPosition_Port1
                                                        , m_connectorRxText
                                                        , Properties.LanguageResources.TransmissionDirection_Rx
                                                        , m_rateRxText
                                                        , m_mapping1RxText);
            if (m_useMapping2Rx)
                m_signalStructureRxCell.Text += " -> " + m_mapping2RxText;
            if (m_useMapping3Rx)
                m_signalStructureRxCell.Text += " -> " + m_mapping3RxText;
            m_signalStructureRxCell.Text += string.Format(" {0}", Properties.LanguageResources.Decoupled);
        }

        #endregion

        #region Dispose

        /// <summary>
        /// Disposes the component container only on an explicit Dispose call, not from a finalizer,
        /// and then lets the base class release its own resources.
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

        #region Designer Generated Code

        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraReports.UI.XRTable m_signalStructureTable;
        private DevExpress.XtraReports.UI.XRTableRow m_signalStructureTxRow;
        private DevExpress.XtraReports.UI.XRTableCell m_signalStructureTxCell;
        private DevExpress.XtraReports.UI.XRTableRow m_signalStructureRxRow;
        private DevExpress.XtraReports.UI.XRTableCell m_signalStructureRxCell;

        /// <summary>
        /// Places a table with a transmit row and a receive row in the detail band. The cell texts
        /// set here are placeholders until the setters replace them.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_signalStructureTable = new DevExpress.XtraReports.UI.XRTable();
            this.m_signalStructureTxRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_signalStructureTxCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_signalStructureRxRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_signalStructureRxCell = new DevExpress.XtraReports.UI.XRTableCell();
            ((System.ComponentModel.ISupportInitialize)(this.m_signalStructureTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // m_detailBand
            // 
            this.m_detailBand.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.m_signalStructureTable});
            this.m_detailBand.HeightF = 63.75001F;
            // 
            // m_xrlblSectionTitle
            // 
            this.m_xrlblSectionTitle.Text = "Signal Structure";
            // 
            // m_signalStructureTable
            // 
            this.m_signalStructureTable.LocationFloat = new DevExpress.Utils.PointFloat(10F, 10F);
            this.m_signalStructureTable.Name = "m_signalStructureTable";
            this.m_signalStructureTable.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.m_signalStructureTxRow,
            this.m_signalStructureRxRow});
            this.m_signalStructureTable.SizeF = new System.Drawing.SizeF(580F, 50F);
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
            this.m_signalStructureTxCell.Text = "TX <-> P1 (Connector Name) TX <-> Rate <-> Signal Content";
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
            // DecoupledSignalStructureAreaReportSection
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
