/*
 * Builds the two-line "Signal Structure" text of a dual-receive report section from values the
 * presenter pushes through the IDualRxSignalStructureAreaView setters. Each setter stores its
 * value in a field and at once rebuilds the whole line it belongs to: port 1 setters rebuild the
 * first table cell and port 2 setters the second. The modify-structure button and the topology
 * icon throw NotSupportedException, because report sections do not support them.
 */
using System;
using System.Drawing;
using DevExpress.XtraReports.UI;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Framework;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.Report;

namespace Ralsanex.Protocol.Client.Telecom
{
    public partial class DualRxSignalStructureAreaReportSection : ApplicationReportSection, IDualRxSignalStructureAreaView
    {
        private string m_topology;
        private bool m_showTopology;

        /// <summary>
        /// Port 1 pieces combined by UpdateSignalStructureTxText. The two bools decide whether
        /// mappings 2 and 3 appear.
        /// </summary>
        private string m_connectorTx1Rx1Text;
        private string m_rateTx1Rx1Text;
        private string m_mapping1TxRx1Text;
        private string m_mapping2Tx1Rx1Text;
        private string m_mapping3Tx1Rx1Text;
        private bool m_useMapping3Tx1Rx1;
        private bool m_useMapping2Tx1Rx1;

        private string m_connectorRx2Text;
        private string m_rateRx2Text;
        private string m_mapping1Rx2Text;
        private string m_mapping2Rx2Text;
        private string m_mapping3Rx2Text;
        private bool m_useMapping3Rx2;
        private bool m_useMapping2Rx2;

        public DualRxSignalStructureAreaReportSection()
            : base()
        {
            // LoadStrings has to run after InitializeComponent, which sets the title to "Signal
            // Structure" and would otherwise overwrite the text LoadStrings writes.
            InitializeComponent();

            LoadStrings();
        }

        protected sealed override void OnWrapControlsInViewItems(IApplicationReportViewItemFactory factory)
        { }

        protected sealed override void OnUnwrapControlsFromViewItems()
        { }

        private void LoadStrings()
        {
            m_xrlblSectionTitle.Text = "*Signal Structure";
        }

        /// <summary>
        /// Fills eight placeholders in order: the port 1 label, the connector, the Tx and Rx
        /// direction names joined by "/", the rate, mapping 1, mappings 2 and 3 (each only when its
        /// flag is true, otherwise an empty string that leaves extra spaces), and the DualRx label.
        /// For example, connector "C", rate "R" and mapping "M" with both flags false give
        /// "&lt;Port1&gt; C &lt;Tx&gt;/&lt;Rx&gt; &lt;-&gt; R &lt;-&gt; M   &lt;DualRx&gt;". Fields
        /// not yet set are null and format as empty text.
        /// </summary>
        private void UpdateSignalStructureTxText()
        {
            m_xrlblSignalStructureTx.Text = string.Format("{0} {1} {2} <-> {3} <-> {4} {5} {6} {7}",
                Properties.LanguageResources.PortPosition_Port1, m_connectorTx1Rx1Text,
                Properties.LanguageResources.TransmissionDirection_Tx + "/" + Properties.LanguageResources.TransmissionDirection_Rx, m_rateTx1Rx1Text,
                m_mapping1TxRx1Text,
                m_useMapping2Tx1Rx1 ? m_mapping2Tx1Rx1Text : "",
                m_useMapping3Tx1Rx1 ? m_mapping3Tx1Rx1Text : "",
                Properties.LanguageResources.DualRx);
        }

        /// <summary>
        /// Same layout for port 2, but with "-&gt;" arrows, only the Rx direction name and the port
        /// 2 fields.
        /// </summary>
        private void UpdateSignalStructureRxText()
        {
            m_xrlblSignalStructureRx.Text = string.Format("{0} {1} {2} -> {3} -> {4} {5} {6} {7}",
                Properties.LanguageResources.PortPosition_Port2, m_connectorRx2Text,
                Properties.LanguageResources.TransmissionDirection_Rx, m_rateRx2Text,
                m_mapping1Rx2Text,
                m_useMapping2Rx2 ? m_mapping2Rx2Text : "",
                m_useMapping3Rx2 ? m_mapping3Rx2Text : "",
                Properties.LanguageResources.DualRx);
        }

        #region IDualRxSignalStructureAreaView Members
        /// <summary>
        /// Report sections have no button to offer, so reading this property throws.
        /// </summary>
        public IButtonViewItem ModifyStructureButtonViewItem
        {
            get { throw new NotSupportedException("Report sections do not support ModifyStructureButtonViewItem property."); }
        }

        public Image TopologyIcon
        {
            set { throw new NotSupportedException("Report sections do not support TopologyIcon property."); }
        }

        public string Topology
        {
            set { m_topology = value; }
        }

        public bool ShowTopology
        {
            set { m_showTopology = value; }
        }

        /// <summary>
        /// Every port 1 setter rebuilds the Tx line at once, so the text is right after any order
        /// of calls. Until all values are set, it shows partial text.
        /// </summary>
        public string ConnectorTx1Rx1Text
        {
            set { m_connectorTx1Rx1Text = value; UpdateSignalStructureTxText(); }
        }

        public string RateTx1Rx1Text
        {
            set { m_rateTx1Rx1Text = value; UpdateSignalStructureTxText(); }
        }

        public string Mapping1Tx1Rx1Text
        {
            set { m_mapping1TxRx1Text = value; UpdateSignalStructureTxText(); }
        }

        public string Mapping2Tx1Rx1Text
        {
            set { m_mapping2Tx1Rx1Text = value; UpdateSignalStructureTxText(); }
        }

        public string Mapping3Tx1Rx1Text
        {
            set { m_mapping3Tx1Rx1Text = value; UpdateSignalStructureTxText(); }
        }

        public bool UseMapping3Tx1Rx1
        {
            set { m_useMapping3Tx1Rx1 = value; UpdateSignalStructureTxText(); }
        }

        public bool UseMapping2Tx1Rx1
        {
            set { m_useMapping2Tx1Rx1 = value; UpdateSignalStructureTxText(); }
        }

        /// <summary>
        /// Port 2 setters do the same, but for the Rx line only.
        /// </summary>
        public string ConnectorRx2Text
        {
            set { m_connectorRx2Text = value; UpdateSignalStructureRxText(); }
        }

        public string RateRx2Text
        {
            set { m_rateRx2Text = value; UpdateSignalStructureRxText(); }
        }

        public string Mapping1Rx2Text
        {
            set { m_mapping1Rx2Text = value; UpdateSignalStructureRxText(); }
        }

        public string Mapping2Rx2Text
        {
            set { m_mapping2Rx2Text = value; UpdateSignalStructureRxText(); }
        }

        public string Mapping3Rx2Text
        {
            set { m_mapping3Rx2Text = value; UpdateSignalStructureRxText(); }
        }

        public bool UseMapping3Rx2
        {
            set { m_useMapping3Rx2 = value; UpdateSignalStructureRxText(); }
        }

        public bool UseMapping2Rx2
        {
            set { m_useMapping2Rx2 = value; UpdateSignalStructureRxText(); }
        }
        #endregion
    }
}
