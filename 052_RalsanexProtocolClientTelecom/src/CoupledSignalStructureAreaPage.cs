/*
 * Shows a coupled-topology signal chain as a row of buttons joined by arrow images, with TX and RX
 * labels beside the connector button, and fills it through write-only properties. The constructor
 * builds the designer layout, then replaces the label texts and the topology icon and name with
 * resource values. UseMapping2 and UseMapping3 show or hide the later stages, and hiding stage two
 * also hides stage three, so a caller turning both on should set UseMapping2 before UseMapping3.
 */
using System.Windows.Forms;
using Ralsanex.Protocol.Application.Framework;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Client.Framework;

namespace Ralsanex.Protocol.Client.Telecom
{
    public partial class CoupledSignalStructureAreaPage : SignalStructureAreaPage, ICoupledSignalStructureAreaView
    {
        public CoupledSignalStructureAreaPage()
        {
            InitializeComponent();
            LoadStrings();
            // Takes the five buttons out of keyboard tab order, overriding the TabStop = true set
            // in InitializeComponent.
            m_btnConnector.TabStop = false;
            m_btnMapping1.TabStop = false;
            m_btnMapping2.TabStop = false;
            m_btnMapping3.TabStop = false;
            m_btnRate.TabStop = false;
        }

        private void LoadStrings()
        {
            m_lblTx.Text = Properties.LanguageResources.TransmissionDirection_Tx;
            m_lblRx.Text = Properties.LanguageResources.TransmissionDirection_Rx;
            TopologyIcon = Properties.Resources.Coupled32x32;
            Topology = Properties.LanguageResources.Coupled;
        }

        #region [Properties]

        public string ConnectorText
        {
            set { m_btnConnector.Text = value; }
        }

        public string RateText
        {
            set { m_btnRate.Text = value;  }
        }

        public string Mapping1Text
        {
            set { m_btnMapping1.Text = value;  }
        }

        public string Mapping2Text
        {
            set { m_btnMapping2.Text = value; }
        }

        public string Mapping3Text
        {
            set { m_btnMapping3.Text = value; }
        }

        public bool UseMapping3
        {
            set
            {
                m_btnMapping3.Visible = value;
                m_arrow3.Visible = value;

                // Stage two starts at x 298, so at width 104 it ends at 402 and meets the third
                // arrow at x 400, while at width 78 it ends at 376 when nothing follows it.
                if (value)
                {
                    m_btnMapping2.Size = new System.Drawing.Size(104, 20);
                }
                else
                {
                    m_btnMapping2.Size = new System.Drawing.Size(78, 20);
                }
            }
        }

        public bool UseMapping2
        {
            set
            {
                m_btnMapping2.Visible =
                    m_arrow2.Visible = value;

                // Only hiding cascades: setting true leaves stage three as it was.
                if (!value)
                    UseMapping3 = false;
            }
        }

        #endregion
    }
}
