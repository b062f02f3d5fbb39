/*
 * Keeps the last values pushed for the coupled signal chain and, after every setter, rebuilds one
 * report table cell as a single line of text, so the cell reflects all values set so far. Setters
 * may come in any order; fields not yet set are null and print as blanks. The view-item overrides
 * are empty, so no controls are wrapped.
 */
using Ralsanex.Protocol.Application.Report;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Client.Telecom.Properties;

namespace Ralsanex.Protocol.Client.Telecom
{
    public partial class CoupledSignalStructureAreaReportSection : ApplicationReportSection, ICoupledSignalStructureAreaReportView
    {
        /// <summary>
        /// Cached inputs for UpdateSignalStructureText; each setter stores one and triggers a full
        /// rebuild.
        /// </summary>
        private string m_connectorText;
        private string m_rateText;
        private string m_mapping1Text;
        private string m_mapping2Text;
        private string m_mapping3Text;
        private bool m_useMapping3;
        private bool m_useMapping2;

        public CoupledSignalStructureAreaReportSection()
        {
            InitializeComponent();
            LoadStrings();
        }

        protected sealed override void OnWrapControlsInViewItems(IApplicationReportViewItemFactory factory)
        {
            
        }

        protected sealed override void OnUnwrapControlsFromViewItems()
        {
            
        }

        private void LoadStrings()
        {
            // Replaces the title text set in InitializeComponent.
            m_xrlblSectionTitle.Text = "*Signal Structure";
        }

        public string ConnectorText
        {
            set
            {
                m_connectorText = value;
                UpdateSignalStructureText();
            }
        }

        /// <summary>
        /// With connector C, rate R, mappings M1, M2 and M3, and only UseMapping2 true, the cell
        /// reads: port 1 label, C, Tx label/Rx label &lt;-&gt; R &lt;-&gt; M1 &lt;-&gt; M2, then
        /// the Coupled label.
        /// </summary>
        private void UpdateSignalStructureText()
        {
            m_signalStructureCell.Text = string.Format("{0} {1} {2}/{3} <-> {4} <-> {5}"
                , LanguageResources.PortPosition_Port1
                , m_connectorText
                , LanguageResources.TransmissionDirection_Tx
                , LanguageResources.TransmissionDirection_Rx
                , m_rateText
                , m_mapping1Text);

            if (m_useMapping2)
                m_signalStructureCell.Text +=  " <-> " + m_mapping2Text;

            // This is checked on its own, unlike on the page, so mapping three is appended
            // whenever m_useMapping3 is true, even if m_useMapping2 is false.
            if (m_useMapping3)
                m_signalStructureCell.Text +=  " <-> " + m_mapping3Text;

            m_signalStructureCell.Text += string.Format(" {0}",LanguageResources.Coupled);
        }

        public string RateText
        {
            set
            {
                m_rateText = value;
                UpdateSignalStructureText();
            }
        }

        public string Mapping1Text
        {
            set
            {
                m_mapping1Text = value;
                UpdateSignalStructureText();
            }
        }

        public string Mapping2Text
        {
            set
            {
                m_mapping2Text = value;
                UpdateSignalStructureText();
            }
        }

        public string Mapping3Text
        {
            set
            {
                m_mapping3Text = value;
                UpdateSignalStructureText();
            }
        }

        public bool UseMapping3
        {
            set
            {
                m_useMapping3 = value;
                UpdateSignalStructureText();
            }
        }

        public bool UseMapping2
        {
            set
            {
                m_useMapping2 = value;
                UpdateSignalStructureText();
            }
        }
    }
}
