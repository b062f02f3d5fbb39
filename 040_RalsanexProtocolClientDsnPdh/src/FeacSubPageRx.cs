namespace Ralsanex.Protocol.Client.DsnPdh
{
    using System.Drawing;

    using Ralsanex.Kernos.Windows.Controls;
    using Ralsanex.Protocol.Application.FrameworkTypes;
    using Ralsanex.Protocol.Application.UI;
    using Ralsanex.Protocol.Client.DsnPdh.Properties;

    /// <summary>
    /// FEAC receive sub page: the current and previous general, control and channel codes, and
    /// the link activity of the received code. Shown under FeacSubPageTx on the FEAC page.
    /// </summary>
    public class FeacSubPageRx : ApplicationControl, IFeacViewRx, IApplicationViewContent
    {
        public FeacSubPageRx()
        {
            InitializeComponent();
            LoadStrings();
        }

        public ITextViewItem CurrentViewItem { get; private set; }
        public ITextViewItem PreviousViewItem { get; private set; }
        public ITextViewItem CurrentControlViewItem { get; private set; }
        public ITextViewItem PreviousControlViewItem { get; private set; }
        public ITextViewItem CurrentChannelViewItem { get; private set; }
        public ITextViewItem PreviousChannelViewItem { get; private set; }
        public IAlarmErrorAppendageViewItem NoneLinkActivityAlarmViewItem { get; private set; }
        public IAlarmErrorAppendageViewItem AlarmLinkActivityAlarmViewItem { get; private set; }
        public IAlarmErrorAppendageViewItem LoopbackLinkActivityAlarmViewItem { get; private set; }
        public IAlarmErrorAppendageViewItem UnassignedLinkActivityAlarmViewItem { get; private set; }

        protected override void OnWrapControlsInViewItems(IApplicationUIFactory factory)
        {
            CurrentViewItem = factory.CreateTextViewItem(m_txtCurrent);
            PreviousViewItem = factory.CreateTextViewItem(m_txtPrevious);
            CurrentControlViewItem = factory.CreateTextViewItem(m_txtCurrentControl);
            PreviousControlViewItem = factory.CreateTextViewItem(m_txtPreviousControl);
            CurrentChannelViewItem = factory.CreateTextViewItem(m_txtCurrentChannel);
            PreviousChannelViewItem = factory.CreateTextViewItem(m_txtPreviousChannel);
            NoneLinkActivityAlarmViewItem = factory.CreateAlarmErrorRowAppendageViewItem(m_lstItemNone);
            AlarmLinkActivityAlarmViewItem = factory.CreateAlarmErrorRowAppendageViewItem(m_lstItemAlarm);
            LoopbackLinkActivityAlarmViewItem = factory.CreateAlarmErrorRowAppendageViewItem(m_lstItemLoopback);
            UnassignedLinkActivityAlarmViewItem = factory.CreateAlarmErrorRowAppendageViewItem(m_lstItemUnassigned);
        }

        protected override void OnUnwrapControlsFromViewItems()
        {
            CurrentViewItem = null;
            PreviousViewItem = null;
            CurrentControlViewItem = null;
            PreviousControlViewItem = null;
            CurrentChannelViewItem = null;
            PreviousChannelViewItem = null;
            NoneLinkActivityAlarmViewItem = null;
            AlarmLinkActivityAlarmViewItem = null;
            LoopbackLinkActivityAlarmViewItem = null;
            UnassignedLinkActivityAlarmViewItem = null;
        }

        private void LoadStrings()
        {
            m_lblLinkActivity.Text = LanguageResources.LinkActivity;
            m_lblCurrent.Text = LanguageResources.Current;
            m_lblPrevious.Text = LanguageResources.Previous;
            m_lblControl.Text = LanguageResources.ControlCaption;
            m_lblChannel.Text = LanguageResources.ChannelCaption;
            m_lblCodeword.Text = LanguageResources.Codeword;
            m_lstItemNone.Text = LanguageResources.None;
            m_lstItemUnassigned.Text = LanguageResources.Unassigned;
        }

        private XLabel m_lblLinkActivity, m_lblCodeword, m_lblControl, m_lblChannel, m_lblCurrent, m_lblPrevious;
        private XTextBox m_txtCurrent, m_txtPrevious, m_txtCurrentControl, m_txtPreviousControl, m_txtCurrentChannel, m_txtPreviousChannel;
        private XAlarmListView m_lstLinkActivity;
        private XAlarmListViewItem m_lstItemNone, m_lstItemAlarm, m_lstItemLoopback, m_lstItemUnassigned;

        private XLabel Label(string text, int x, int y)
        {
            XLabel label = new XLabel();
            label.Text = text;
            label.Location = new Point(x, y);
            label.Size = new Size(100, 14);
            label.Font = new Font("Tahoma", 9F);
            Controls.Add(label);
            return label;
        }

        private XTextBox Text(int x, int y)
        {
            XTextBox box = new XTextBox();
            box.Location = new Point(x, y);
            box.Size = new Size(150, 22);
            box.Font = new Font("Tahoma", 9F);
            box.TextInputManager = null;
            Controls.Add(box);
            return box;
        }

        private static XAlarmListViewItem Item(string text)
        {
            XAlarmListViewItem item = new XAlarmListViewItem();
            item.AlarmState = XAlarmState.NotAvailable;
            item.HistoryState = XHistoryState.NotAvailable;
            item.Text = text;
            return item;
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            m_lblLinkActivity = Label("Link Activity", 10, 10);
            m_lstItemNone = Item("None");
            m_lstItemAlarm = Item("Alarm/Status");
            m_lstItemLoopback = Item("Loopback");
            m_lstItemUnassigned = Item("Unassigned");
            m_lstLinkActivity = new XAlarmListView();
            XAlarmListViewColumn column = new XAlarmListViewColumn();
            column.Width = 100;
            m_lstLinkActivity.Columns.AddRange(new XAlarmListViewColumn[] { column });
            m_lstLinkActivity.ItemHeight = 20;
            m_lstLinkActivity.Items.AddRange(new XAlarmListViewItem[] { m_lstItemNone, m_lstItemAlarm, m_lstItemLoopback, m_lstItemUnassigned });
            m_lstLinkActivity.Location = new Point(10, 28);
            m_lstLinkActivity.Size = new Size(100, 86);
            m_lstLinkActivity.TabStop = false;
            Controls.Add(m_lstLinkActivity);

            m_lblCodeword = Label("Codeword", 130, 28);
            m_lblControl = Label("Control", 130, 58);
            m_lblChannel = Label("Channel", 130, 88);
            m_lblCurrent = Label("Current", 240, 10);
            m_lblPrevious = Label("Previous", 400, 10);
            m_txtCurrent = Text(240, 25);
            m_txtPrevious = Text(400, 25);
            m_txtCurrentControl = Text(240, 55);
            m_txtPreviousControl = Text(400, 55);
            m_txtCurrentChannel = Text(240, 85);
            m_txtPreviousChannel = Text(400, 85);

            BackColor = Color.FromArgb(242, 242, 242);
            Name = "FeacSubPageRx";
            Size = new Size(691, 197);
            ResumeLayout(false);
        }
    }
}
