using System.Drawing;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    /// <summary>
    /// Transmit half of the APS page: the switching mode, then the rows of the ring or of the linear protocol, as the
    /// switching mode chooses.
    /// </summary>
    // Declared nowhere; written from ApsPage (which hosts it) and IApsViewTx (what ApsViewTxPresenter reads).
    public class ApsSubPageTx : ApplicationControl, IApsViewTx, IApplicationViewContent
    {
        private readonly XLabel m_lblSwitchingMode = new XLabel();
        private readonly XTouchComboBox m_cbSwitchingMode = new XTouchComboBox();
        private readonly XLabel m_lblRingRequest = new XLabel();
        private readonly XTouchComboBox m_cbRingRequest = new XTouchComboBox();
        private readonly XLabel m_lblRingDestinationNodeId = new XLabel();
        private readonly XTouchComboBox m_cbRingDestinationNodeId = new XTouchComboBox();
        private readonly XLabel m_lblRingSourceNodeId = new XLabel();
        private readonly XTouchComboBox m_cbRingSourceNodeId = new XTouchComboBox();
        private readonly XLabel m_lblRingBridgeRequest = new XLabel();
        private readonly XTouchComboBox m_cbRingBridgeRequest = new XTouchComboBox();
        private readonly XLabel m_lblRingOperationMode = new XLabel();
        private readonly XTouchComboBox m_cbRingOperationMode = new XTouchComboBox();
        private readonly XLabel m_lblLinearRequest = new XLabel();
        private readonly XTouchComboBox m_cbLinearRequest = new XTouchComboBox();
        private readonly XLabel m_lblLinearChannel = new XLabel();
        private readonly XTouchComboBox m_cbLinearChannel = new XTouchComboBox();
        private readonly XLabel m_lblLinearProtectedChannel = new XLabel();
        private readonly XTouchComboBox m_cbLinearProtectedChannel = new XTouchComboBox();
        private readonly XLabel m_lblLinearArchitecture = new XLabel();
        private readonly XTouchComboBox m_cbLinearArchitecture = new XTouchComboBox();
        private readonly XLabel m_lblLinearOperationMode = new XLabel();
        private readonly XTouchComboBox m_cbLinearOperationMode = new XTouchComboBox();
        // Each protocol's rows lie on a panel of their own that the switching mode shows or hides: the rows' item
        // presenters show or hide each row by the state of its data.
        private readonly System.Windows.Forms.Panel m_ringRows = new System.Windows.Forms.Panel { Location = new Point(0, 40), Size = new Size(651, 170) };
        private readonly System.Windows.Forms.Panel m_linearRows = new System.Windows.Forms.Panel { Location = new Point(0, 40), Size = new Size(651, 170) };

        public ApsSubPageTx()
        {
            SuspendLayout();
            AddRow(this, m_lblSwitchingMode, m_cbSwitchingMode, "Switching Mode", 0);
            AddRow(m_ringRows, m_lblRingRequest, m_cbRingRequest, "Request", 1);
            AddRow(m_ringRows, m_lblRingDestinationNodeId, m_cbRingDestinationNodeId, "Destination Node ID", 2);
            AddRow(m_ringRows, m_lblRingSourceNodeId, m_cbRingSourceNodeId, "Source Node ID", 3);
            AddRow(m_ringRows, m_lblRingBridgeRequest, m_cbRingBridgeRequest, "Bridge Request", 4);
            AddRow(m_ringRows, m_lblRingOperationMode, m_cbRingOperationMode, "Operation Mode", 5);
            AddRow(m_linearRows, m_lblLinearRequest, m_cbLinearRequest, "Request", 1);
            AddRow(m_linearRows, m_lblLinearChannel, m_cbLinearChannel, "Channel", 2);
            AddRow(m_linearRows, m_lblLinearProtectedChannel, m_cbLinearProtectedChannel, "Protected Channel", 3);
            AddRow(m_linearRows, m_lblLinearArchitecture, m_cbLinearArchitecture, "Architecture", 4);
            AddRow(m_linearRows, m_lblLinearOperationMode, m_cbLinearOperationMode, "Operation Mode", 5);
            Controls.Add(m_ringRows);
            Controls.Add(m_linearRows);
            BackColor = Color.FromArgb(242, 242, 242);
            Size = new Size(651, 210);
            ResumeLayout(false);
            Mode = ApsSwitchingMode.Linear;
        }

        private void AddRow(System.Windows.Forms.Control parent, XLabel label, System.Windows.Forms.Control value, string text, int row)
        {
            label.Text = text;
            label.Location = new Point(10, 10 + row * 32 - (parent == this ? 0 : parent.Top));
            label.Size = new Size(200, 26);
            value.Location = new Point(220, 8 + row * 32 - (parent == this ? 0 : parent.Top));
            value.Size = new Size(300, 26);
            parent.Controls.Add(label);
            parent.Controls.Add(value);
        }

        /// <summary>Shows the rows of the chosen protocol and hides the other's.</summary>
        public ApsSwitchingMode Mode
        {
            set
            {
                bool ring = value == ApsSwitchingMode.Ring;
                m_ringRows.Visible = ring;
                m_linearRows.Visible = !ring;
            }
        }

        protected override void OnWrapControlsInViewItems(IApplicationUIFactory applicationUIFactory)
        {
            SwitchingModeViewItem = applicationUIFactory.CreateXComboBoxListViewItem(m_cbSwitchingMode);
            SwitchingModeLabelViewItem = applicationUIFactory.CreateTextViewItem(m_lblSwitchingMode);
            RingRequestViewItem = applicationUIFactory.CreateXComboBoxListViewItem(m_cbRingRequest);
            RingRequestLabelViewItem = applicationUIFactory.CreateTextViewItem(m_lblRingRequest);
            RingDestinationNodeIdViewItem = applicationUIFactory.CreateXComboBoxListViewItem(m_cbRingDestinationNodeId);
            RingDestinationNodeIdLabelViewItem = applicationUIFactory.CreateTextViewItem(m_lblRingDestinationNodeId);
            RingSourceNodeIdViewItem = applicationUIFactory.CreateXComboBoxListViewItem(m_cbRingSourceNodeId);
            RingSourceNodeIdLabelViewItem = applicationUIFactory.CreateTextViewItem(m_lblRingSourceNodeId);
            RingBridgeRequestViewItem = applicationUIFactory.CreateXComboBoxListViewItem(m_cbRingBridgeRequest);
            RingBridgeRequestLabelViewItem = applicationUIFactory.CreateTextViewItem(m_lblRingBridgeRequest);
            RingOperationModeViewItem = applicationUIFactory.CreateXComboBoxListViewItem(m_cbRingOperationMode);
            RingOperationModelLabelViewItem = applicationUIFactory.CreateTextViewItem(m_lblRingOperationMode);
            LinearRequestViewItem = applicationUIFactory.CreateXComboBoxListViewItem(m_cbLinearRequest);
            LinearRequestLabelViewItem = applicationUIFactory.CreateTextViewItem(m_lblLinearRequest);
            LinearChannelViewItem = applicationUIFactory.CreateXComboBoxListViewItem(m_cbLinearChannel);
            LinearChannelLabelViewItem = applicationUIFactory.CreateTextViewItem(m_lblLinearChannel);
            LinearProtectedChannelViewItem = applicationUIFactory.CreateXComboBoxListViewItem(m_cbLinearProtectedChannel);
            LinearProtectedChannelLabelViewItem = applicationUIFactory.CreateTextViewItem(m_lblLinearProtectedChannel);
            LinearArchitectureViewItem = applicationUIFactory.CreateXComboBoxListViewItem(m_cbLinearArchitecture);
            LinearArchitectureLabelViewItem = applicationUIFactory.CreateTextViewItem(m_lblLinearArchitecture);
            LinearOperationModeViewItem = applicationUIFactory.CreateXComboBoxListViewItem(m_cbLinearOperationMode);
            LinearOperationModelLabelViewItem = applicationUIFactory.CreateTextViewItem(m_lblLinearOperationMode);
        }

        protected override void OnUnwrapControlsFromViewItems()
        {
            SwitchingModeViewItem = null;
            SwitchingModeLabelViewItem = null;
            RingRequestViewItem = null;
            RingRequestLabelViewItem = null;
            RingDestinationNodeIdViewItem = null;
            RingDestinationNodeIdLabelViewItem = null;
            RingSourceNodeIdViewItem = null;
            RingSourceNodeIdLabelViewItem = null;
            RingBridgeRequestViewItem = null;
            RingBridgeRequestLabelViewItem = null;
            RingOperationModeViewItem = null;
            RingOperationModelLabelViewItem = null;
            LinearRequestViewItem = null;
            LinearRequestLabelViewItem = null;
            LinearChannelViewItem = null;
            LinearChannelLabelViewItem = null;
            LinearProtectedChannelViewItem = null;
            LinearProtectedChannelLabelViewItem = null;
            LinearArchitectureViewItem = null;
            LinearArchitectureLabelViewItem = null;
            LinearOperationModeViewItem = null;
            LinearOperationModelLabelViewItem = null;
        }

        public IListViewItem SwitchingModeViewItem { get; private set; }
        public ITextViewItem SwitchingModeLabelViewItem { get; private set; }
        public IListViewItem RingRequestViewItem { get; private set; }
        public ITextViewItem RingRequestLabelViewItem { get; private set; }
        public IListViewItem RingDestinationNodeIdViewItem { get; private set; }
        public ITextViewItem RingDestinationNodeIdLabelViewItem { get; private set; }
        public IListViewItem RingSourceNodeIdViewItem { get; private set; }
        public ITextViewItem RingSourceNodeIdLabelViewItem { get; private set; }
        public IListViewItem RingBridgeRequestViewItem { get; private set; }
        public ITextViewItem RingBridgeRequestLabelViewItem { get; private set; }
        public IListViewItem RingOperationModeViewItem { get; private set; }
        public ITextViewItem RingOperationModelLabelViewItem { get; private set; }
        public IListViewItem LinearRequestViewItem { get; private set; }
        public ITextViewItem LinearRequestLabelViewItem { get; private set; }
        public IListViewItem LinearChannelViewItem { get; private set; }
        public ITextViewItem LinearChannelLabelViewItem { get; private set; }
        public IListViewItem LinearProtectedChannelViewItem { get; private set; }
        public ITextViewItem LinearProtectedChannelLabelViewItem { get; private set; }
        public IListViewItem LinearArchitectureViewItem { get; private set; }
        public ITextViewItem LinearArchitectureLabelViewItem { get; private set; }
        public IListViewItem LinearOperationModeViewItem { get; private set; }
        public ITextViewItem LinearOperationModelLabelViewItem { get; private set; }
    }
}
