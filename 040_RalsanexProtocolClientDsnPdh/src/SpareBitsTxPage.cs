namespace Ralsanex.Protocol.Client.DsnPdh
{
    using System.Drawing;

    using Ralsanex.Kernos.Windows.Controls;
    using Ralsanex.Protocol.Application.FrameworkTypes;
    using Ralsanex.Protocol.Application.UI;
    using Ralsanex.Protocol.Instrument.TFDsnTypes;

    /// <summary>
    /// Transmit panel of the spare bits page: the spare bits sent on each PDH layer the mapping
    /// holds, and for E1 the Si/Sa bits and the TS16 frame.
    /// </summary>
    public class SpareBitsTxPage : ApplicationControl, ISpareBitsTxView, IApplicationViewContent
    {
        private static readonly string[] s_e1Bits = { "Si0", "Si1", "Sa4", "Sa5", "Sa6", "Sa7", "Sa8", "TS16" };

        private XLabel m_lblE4, m_lblE3, m_lblE2, m_lblE1;
        private XTextBox m_txtE4, m_txtE3, m_txtE2;
        private XTextBox[] m_txtE1;
        private XLabel[] m_lblE1Bits;

        public SpareBitsTxPage()
        {
            InitializeComponent();
        }

        public ITextViewItem E4GroupLabel { get; private set; }
        public ITextViewItem E3GroupLabel { get; private set; }
        public ITextViewItem E2GroupLabel { get; private set; }
        public ITextViewItem E1GroupLabel { get; private set; }
        public ITextViewItem E4ValueViewItem { get; private set; }
        public ITextViewItem E3ValueViewItem { get; private set; }
        public ITextViewItem E2ValueViewItem { get; private set; }
        public ITextViewItem E1Si0ValueViewItem { get; private set; }
        public ITextViewItem E1Si1ValueViewItem { get; private set; }
        public ITextViewItem E1Sa4ValueViewItem { get; private set; }
        public ITextViewItem E1Sa5ValueViewItem { get; private set; }
        public ITextViewItem E1Sa6ValueViewItem { get; private set; }
        public ITextViewItem E1Sa7ValueViewItem { get; private set; }
        public ITextViewItem E1Sa8ValueViewItem { get; private set; }
        public ITextViewItem E1Ts16FrameValueViewItem { get; private set; }

        /// <summary>
        /// Shows the rows of the layers the mapping carries (E4E3E2E1 shows all four, Ds3E1 only E1).
        /// </summary>
        public void SetMode(DsnPdhMapping pdhMapping)
        {
            string layers = pdhMapping.ToString();
            m_lblE4.Visible = m_txtE4.Visible = layers.Contains("E4");
            m_lblE3.Visible = m_txtE3.Visible = layers.Contains("E3");
            m_lblE2.Visible = m_txtE2.Visible = layers.Contains("E2");
            bool e1 = layers.Contains("E1");
            m_lblE1.Visible = e1;
            for (int i = 0; i < s_e1Bits.Length; i++)
            {
                m_lblE1Bits[i].Visible = e1;
                m_txtE1[i].Visible = e1;
            }
        }

        protected override void OnWrapControlsInViewItems(IApplicationUIFactory factory)
        {
            E4GroupLabel = factory.CreateTextViewItem(m_lblE4);
            E3GroupLabel = factory.CreateTextViewItem(m_lblE3);
            E2GroupLabel = factory.CreateTextViewItem(m_lblE2);
            E1GroupLabel = factory.CreateTextViewItem(m_lblE1);
            E4ValueViewItem = factory.CreateXTextViewItem(m_txtE4);
            E3ValueViewItem = factory.CreateXTextViewItem(m_txtE3);
            E2ValueViewItem = factory.CreateXTextViewItem(m_txtE2);
            ITextViewItem[] e1 = new ITextViewItem[s_e1Bits.Length];
            for (int i = 0; i < s_e1Bits.Length; i++)
            {
                e1[i] = factory.CreateXTextViewItem(m_txtE1[i]);
            }
            SetE1(e1);
        }

        protected override void OnUnwrapControlsFromViewItems()
        {
            E4GroupLabel = E3GroupLabel = E2GroupLabel = E1GroupLabel = null;
            E4ValueViewItem = E3ValueViewItem = E2ValueViewItem = null;
            SetE1(new ITextViewItem[s_e1Bits.Length]);
        }

        private void SetE1(ITextViewItem[] e1)
        {
            E1Si0ValueViewItem = e1[0]; E1Si1ValueViewItem = e1[1]; E1Sa4ValueViewItem = e1[2]; E1Sa5ValueViewItem = e1[3];
            E1Sa6ValueViewItem = e1[4]; E1Sa7ValueViewItem = e1[5]; E1Sa8ValueViewItem = e1[6]; E1Ts16FrameValueViewItem = e1[7];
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

        private void InitializeComponent()
        {
            SuspendLayout();
            m_lblE4 = Add(new XLabel(), "E4", 10, 12, 80);
            m_txtE4 = Add(new XTextBox(), "", 100, 10, 70);
            m_lblE3 = Add(new XLabel(), "E3", 10, 42, 80);
            m_txtE3 = Add(new XTextBox(), "", 100, 40, 70);
            m_lblE2 = Add(new XLabel(), "E2", 10, 72, 80);
            m_txtE2 = Add(new XTextBox(), "", 100, 70, 70);
            m_lblE1 = Add(new XLabel(), "E1", 10, 122, 80);
            m_lblE1Bits = new XLabel[s_e1Bits.Length];
            m_txtE1 = new XTextBox[s_e1Bits.Length];
            for (int i = 0; i < s_e1Bits.Length; i++)
            {
                int x = 100 + i * 72;
                m_lblE1Bits[i] = Add(new XLabel(), s_e1Bits[i], x, 102, 68);
                m_txtE1[i] = Add(new XTextBox(), "", x, 120, 68);
            }
            BackColor = Color.FromArgb(242, 242, 242);
            Name = "SpareBitsTxPage";
            Size = new Size(691, 150);
            ResumeLayout(false);
        }
    }
}
