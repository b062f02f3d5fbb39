namespace Ralsanex.Protocol.Client.DsnPdh
{
    using System.Drawing;

    using Ralsanex.Kernos.Windows.Controls;
    using Ralsanex.Protocol.Application.FrameworkTypes;
    using Ralsanex.Protocol.Application.UI;

    /// <summary>
    /// Transmit panel of the FDL performance report messages page: one check box per report
    /// bit, the event count, the circuit, the ANSI T1.403 mode and the inject controls.
    /// </summary>
    public class FdlPerformanceMessageTxPage : ApplicationControl, IFdlPerformanceMessageTxView, IApplicationViewContent
    {
        private static readonly string[] s_bits = { "G1", "G2", "G3", "G4", "G5", "G6", "SE", "FE", "LV", "LB", "SL", "R", "U1", "U2" };

        private XCheckBox[] m_chkBits;
        private XTextBox m_txtEventCount;
        private XLabel m_lblEventCount, m_lblCircuit, m_lblMode;
        private XTouchComboBox m_cbCircuit;
        private XCheckBox m_chkAnsiT1403;
        private XButton m_btnInject;
        private XLedButton m_btnInjectContinous;

        public FdlPerformanceMessageTxPage()
        {
            InitializeComponent();
        }

        public IBooleanViewItem G1ViewItem { get; private set; }
        public IBooleanViewItem G2ViewItem { get; private set; }
        public IBooleanViewItem G3ViewItem { get; private set; }
        public IBooleanViewItem G4ViewItem { get; private set; }
        public IBooleanViewItem G5ViewItem { get; private set; }
        public IBooleanViewItem G6ViewItem { get; private set; }
        public IBooleanViewItem SEViewItem { get; private set; }
        public IBooleanViewItem FEViewItem { get; private set; }
        public IBooleanViewItem LVViewItem { get; private set; }
        public IBooleanViewItem LBViewItem { get; private set; }
        public IBooleanViewItem SLViewItem { get; private set; }
        public IBooleanViewItem RBitViewItem { get; private set; }
        public IBooleanViewItem U1BitViewItem { get; private set; }
        public IBooleanViewItem U2BitViewItem { get; private set; }
        public ITextViewItem EventCountViewItem { get; private set; }
        public ITextViewItem EventCountLabelViewItem { get; private set; }
        public IListViewItem CircuitViewItem { get; private set; }
        public ITextViewItem CircuitLabelViewItem { get; private set; }
        public ITextViewItem ModeLabelViewItem { get; private set; }
        public IBooleanViewItem AnsiTI403ViewItem { get; private set; }
        public IButtonViewItem InjectViewItem { get; private set; }
        public IBooleanViewItem InjectContinousViewItem { get; private set; }

        protected override void OnWrapControlsInViewItems(IApplicationUIFactory factory)
        {
            IBooleanViewItem[] bits = new IBooleanViewItem[m_chkBits.Length];
            for (int i = 0; i < bits.Length; i++)
            {
                bits[i] = factory.CreateXCheckBoxBooleanViewItem(m_chkBits[i]);
            }
            SetBits(bits);
            EventCountViewItem = factory.CreateXTextViewItem(m_txtEventCount);
            EventCountLabelViewItem = factory.CreateTextViewItem(m_lblEventCount);
            CircuitViewItem = factory.CreateXComboBoxListViewItem(m_cbCircuit);
            CircuitLabelViewItem = factory.CreateTextViewItem(m_lblCircuit);
            ModeLabelViewItem = factory.CreateTextViewItem(m_lblMode);
            AnsiTI403ViewItem = factory.CreateXCheckBoxBooleanViewItem(m_chkAnsiT1403);
            InjectViewItem = factory.CreateXButtonButtonViewItem(m_btnInject);
            InjectContinousViewItem = factory.CreateXLedButtonBooleanViewItem(m_btnInjectContinous);
        }

        protected override void OnUnwrapControlsFromViewItems()
        {
            SetBits(new IBooleanViewItem[s_bits.Length]);
            EventCountViewItem = null;
            EventCountLabelViewItem = null;
            CircuitViewItem = null;
            CircuitLabelViewItem = null;
            ModeLabelViewItem = null;
            AnsiTI403ViewItem = null;
            InjectViewItem = null;
            InjectContinousViewItem = null;
        }

        private void SetBits(IBooleanViewItem[] bits)
        {
            G1ViewItem = bits[0]; G2ViewItem = bits[1]; G3ViewItem = bits[2]; G4ViewItem = bits[3];
            G5ViewItem = bits[4]; G6ViewItem = bits[5]; SEViewItem = bits[6]; FEViewItem = bits[7];
            LVViewItem = bits[8]; LBViewItem = bits[9]; SLViewItem = bits[10]; RBitViewItem = bits[11];
            U1BitViewItem = bits[12]; U2BitViewItem = bits[13];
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
            m_chkBits = new XCheckBox[s_bits.Length];
            for (int i = 0; i < s_bits.Length; i++)
            {
                m_chkBits[i] = Add(new XCheckBox(), s_bits[i], 10 + (i % 7) * 60, 10 + (i / 7) * 28, 56);
            }
            m_lblEventCount = Add(new XLabel(), "Event Count", 10, 74, 90);
            m_txtEventCount = Add(new XTextBox(), "", 100, 72, 80);
            m_txtEventCount.TextInputManager = null;
            m_lblCircuit = Add(new XLabel(), "Circuit", 200, 74, 60);
            m_cbCircuit = Add(new XTouchComboBox(), "", 260, 72, 160);
            m_lblMode = Add(new XLabel(), "Mode", 10, 104, 90);
            m_chkAnsiT1403 = Add(new XCheckBox(), "ANSI T1.403", 100, 102, 120);
            m_btnInject = Add(new XButton(), "Inject", 440, 72, 90);
            // A click turns its LED (the continuous generation asked for) on or off, as the other LED buttons do.
            m_btnInjectContinous = Add(new XLedButton { LedAutoOnOff = true }, "Continuous", 540, 72, 110);
            BackColor = Color.FromArgb(242, 242, 242);
            Name = "FdlPerformanceMessageTxPage";
            Size = new Size(691, 140);
            ResumeLayout(false);
        }
    }
}
