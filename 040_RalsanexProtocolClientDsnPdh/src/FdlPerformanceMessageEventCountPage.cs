namespace Ralsanex.Protocol.Client.DsnPdh
{
    using System.Drawing;

    using Ralsanex.Kernos.Windows.Controls;
    using Ralsanex.Protocol.Application.FrameworkTypes;
    using Ralsanex.Protocol.Application.UI;
    using Ralsanex.Protocol.Client.DsnPdh.Properties;

    /// <summary>
    /// Receive event count panel of the FDL performance report messages page: the link activity,
    /// the event count and circuit received, and one count per report bit with its label.
    /// </summary>
    public class FdlPerformanceMessageEventCountPage : ApplicationControl, IFdlPerformanceMessageEventCountView, IApplicationViewContent
    {
        private static readonly string[] s_bits = { "G1", "G2", "G3", "G4", "G5", "G6", "SE", "FE", "LV", "LB", "SL" };

        private XAlarmListView m_lstLinkActivity;
        private XAlarmListViewItem m_lstItemIdle, m_lstItemPriority, m_lstItemCR, m_lstItemUnassigned, m_lstItemPrm;
        private XLabel m_lblEventCount, m_lblCircuit;
        private XTextBox m_txtEventCount, m_txtCircuit;
        private XLabel[] m_lblBits;
        private XTextBox[] m_txtBits;

        public FdlPerformanceMessageEventCountPage()
        {
            InitializeComponent();
        }

        public IAlarmErrorAppendageViewItem IdleLinkActivityViewItem { get; private set; }
        public IAlarmErrorAppendageViewItem PriorityLinkActivityViewItem { get; private set; }
        public IAlarmErrorAppendageViewItem CRLinkActivityViewItem { get; private set; }
        public IAlarmErrorAppendageViewItem UnassignedLinkActivityViewItem { get; private set; }
        public IAlarmErrorAppendageViewItem PrmLinkActivityViewItem { get; private set; }
        public ITextViewItem ViewEventCountViewItem { get; private set; }
        public ITextViewItem ViewnEventCountLabelViewItem { get; private set; }
        public ITextViewItem CircuitViewItem { get; private set; }
        public ITextViewItem CircuitLabelViewItem { get; private set; }
        public ITextViewItem G1ViewItem { get; private set; }
        public ITextViewItem G2ViewItem { get; private set; }
        public ITextViewItem G3ViewItem { get; private set; }
        public ITextViewItem G4ViewItem { get; private set; }
        public ITextViewItem G5ViewItem { get; private set; }
        public ITextViewItem G6ViewItem { get; private set; }
        public ITextViewItem SEViewItem { get; private set; }
        public ITextViewItem FEViewItem { get; private set; }
        public ITextViewItem LVViewItem { get; private set; }
        public ITextViewItem LBViewItem { get; private set; }
        public ITextViewItem SLViewItem { get; private set; }
        public ITextViewItem G1LabelViewItem { get; private set; }
        public ITextViewItem G2LabelViewItem { get; private set; }
        public ITextViewItem G3LabelViewItem { get; private set; }
        public ITextViewItem G4LabelViewItem { get; private set; }
        public ITextViewItem G5LabelViewItem { get; private set; }
        public ITextViewItem G6LabelViewItem { get; private set; }
        public ITextViewItem SELabelViewItem { get; private set; }
        public ITextViewItem FELabelViewItem { get; private set; }
        public ITextViewItem LVLabelViewItem { get; private set; }
        public ITextViewItem LBLabelViewItem { get; private set; }
        public ITextViewItem SLLabelViewItem { get; private set; }

        /// <summary>
        /// In through mode the received counts pass through unchanged and are not injected here:
        /// the circuit and event count of the panel are left out of view.
        /// </summary>
        public bool IsThroughMode
        {
            set
            {
                m_lblCircuit.Visible = !value;
                m_txtCircuit.Visible = !value;
            }
        }

        protected override void OnWrapControlsInViewItems(IApplicationUIFactory factory)
        {
            IdleLinkActivityViewItem = factory.CreateAlarmErrorRowAppendageViewItem(m_lstItemIdle);
            PriorityLinkActivityViewItem = factory.CreateAlarmErrorRowAppendageViewItem(m_lstItemPriority);
            CRLinkActivityViewItem = factory.CreateAlarmErrorRowAppendageViewItem(m_lstItemCR);
            UnassignedLinkActivityViewItem = factory.CreateAlarmErrorRowAppendageViewItem(m_lstItemUnassigned);
            PrmLinkActivityViewItem = factory.CreateAlarmErrorRowAppendageViewItem(m_lstItemPrm);
            ViewEventCountViewItem = factory.CreateXTextViewItem(m_txtEventCount);
            ViewnEventCountLabelViewItem = factory.CreateTextViewItem(m_lblEventCount);
            CircuitViewItem = factory.CreateXTextViewItem(m_txtCircuit);
            CircuitLabelViewItem = factory.CreateTextViewItem(m_lblCircuit);
            ITextViewItem[] counts = new ITextViewItem[s_bits.Length];
            ITextViewItem[] labels = new ITextViewItem[s_bits.Length];
            for (int i = 0; i < s_bits.Length; i++)
            {
                counts[i] = factory.CreateXTextViewItem(m_txtBits[i]);
                labels[i] = factory.CreateTextViewItem(m_lblBits[i]);
            }
            SetBits(counts, labels);
        }

        protected override void OnUnwrapControlsFromViewItems()
        {
            IdleLinkActivityViewItem = null;
            PriorityLinkActivityViewItem = null;
            CRLinkActivityViewItem = null;
            UnassignedLinkActivityViewItem = null;
            PrmLinkActivityViewItem = null;
            ViewEventCountViewItem = null;
            ViewnEventCountLabelViewItem = null;
            CircuitViewItem = null;
            CircuitLabelViewItem = null;
            SetBits(new ITextViewItem[s_bits.Length], new ITextViewItem[s_bits.Length]);
        }

        private void SetBits(ITextViewItem[] c, ITextViewItem[] l)
        {
            G1ViewItem = c[0]; G2ViewItem = c[1]; G3ViewItem = c[2]; G4ViewItem = c[3]; G5ViewItem = c[4]; G6ViewItem = c[5];
            SEViewItem = c[6]; FEViewItem = c[7]; LVViewItem = c[8]; LBViewItem = c[9]; SLViewItem = c[10];
            G1LabelViewItem = l[0]; G2LabelViewItem = l[1]; G3LabelViewItem = l[2]; G4LabelViewItem = l[3]; G5LabelViewItem = l[4]; G6LabelViewItem = l[5];
            SELabelViewItem = l[6]; FELabelViewItem = l[7]; LVLabelViewItem = l[8]; LBLabelViewItem = l[9]; SLLabelViewItem = l[10];
        }

        private T Add<T>(T control, string text, int x, int y, int width) where T : System.Windows.Forms.Control
        {
            control.Text = text;
            control.Location = new Point(x, y);
            control.Size = new Size(width, 22);
            control.Font = new Font("Tahoma", 9F);
            Controls.Add(control);
            return control;
        }

        private static XAlarmListViewItem Item(string text)
        {
            XAlarmListViewItem item = new XAlarmListViewItem();
            item.AlarmState = XAlarmState.NotAvailable;
            item.HistoryState = XHistoryState.NotAvailable;
            item.Text = text;
            return item;
        }

        /// <summary>
        /// The host page's Event Counts and Report Content buttons stand over this panel's top left (both directions): the
        /// event count and circuit stand beside them, the link activity and the bits' counts below them (those under the
        /// report content while it shows).
        /// </summary>
        private const int Top = 76;

        private void InitializeComponent()
        {
            SuspendLayout();
            Add(new XLabel(), LanguageResources.LinkActivity, 10, Top, 100);
            m_lstItemIdle = Item(LanguageResources.Idle);
            m_lstItemPriority = Item("Priority");
            m_lstItemCR = Item("C/R");
            m_lstItemUnassigned = Item(LanguageResources.Unassigned);
            m_lstItemPrm = Item("PRM");
            m_lstLinkActivity = new XAlarmListView();
            XAlarmListViewColumn column = new XAlarmListViewColumn();
            column.Width = 100;
            m_lstLinkActivity.Columns.AddRange(new XAlarmListViewColumn[] { column });
            m_lstLinkActivity.ItemHeight = 20;
            m_lstLinkActivity.Items.AddRange(new XAlarmListViewItem[] { m_lstItemIdle, m_lstItemPriority, m_lstItemCR, m_lstItemUnassigned, m_lstItemPrm });
            m_lstLinkActivity.Location = new Point(10, Top + 18);
            m_lstLinkActivity.Size = new Size(100, 106);
            m_lstLinkActivity.TabStop = false;
            Controls.Add(m_lstLinkActivity);

            m_lblEventCount = Add(new XLabel(), "Event Count", 280, 10, 90);
            m_txtEventCount = Add(new XTextBox(), "", 370, 8, 80);
            m_lblCircuit = Add(new XLabel(), "Circuit", 460, 10, 55);
            m_txtCircuit = Add(new XTextBox(), "", 515, 8, 130);
            m_lblBits = new XLabel[s_bits.Length];
            m_txtBits = new XTextBox[s_bits.Length];
            for (int i = 0; i < s_bits.Length; i++)
            {
                int x = 130 + (i % 6) * 85, y = Top + (i / 6) * 45;
                m_lblBits[i] = Add(new XLabel(), s_bits[i], x, y, 75);
                m_txtBits[i] = Add(new XTextBox(), "", x, y + 18, 75);
            }
            BackColor = Color.FromArgb(242, 242, 242);
            Name = "FdlPerformanceMessageEventCountPage";
            Size = new Size(691, 150);
            ResumeLayout(false);
        }
    }
}
