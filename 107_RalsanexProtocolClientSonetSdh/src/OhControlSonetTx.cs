/*
 * A WinForms user control that shows the transmit-side overhead bytes as a grid of value buttons
 * inside one group box. The grid has a three-by-three section block, a three-by-six line block, an
 * STS column, a VT column, a timeslot text box and a reset-all button. The constructor builds the
 * controls and then replaces some designer captions with localized strings.
 * OnWrapControlsInViewItems wraps each raw control in a view item from a factory and publishes it
 * through a read-only interface property, which is how outside code drives the screen. LopVisible
 * shows or hides the whole VT column and its heading at once.
 */
namespace Ralsanex.Protocol.Client.SonetSdh
{
    using Ralsanex.Kernos.Windows.Controls;
    using Ralsanex.Protocol.Application.FrameworkTypes;
    using Ralsanex.Protocol.Application.UI;
    using Ralsanex.Protocol.Client.SonetSdh.Properties;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// The public properties are the view contract the implemented interfaces expose; they stay
    /// null until OnWrapControlsInViewItems has run.
    /// </summary>
    public class OhControlSonetTx : ApplicationControl, IOhSonetTxView, IOhTxView, IApplicationViewContent
    {
        /// <summary>
        /// Nothing in this class assigns it, so Dispose only releases it when it is non-null.
        /// </summary>
        private IContainer components;
        private GradientLabel m_lblLineMs;
        private GradientLabel m_lblSectionMs;
        /// <summary>
        /// Line block buttons are named m_byteLineC_R, with the column first and the row second.
        /// For example, m_byteLine1_2 sits at x 0x1f, y 0xcf, which is the first column and the
        /// second row.
        /// </summary>
        private GridValueButton m_byteLine1_1;
        private GridValueButton m_byteLine1_2;
        private GridValueButton m_byteLine1_3;
        private GridValueButton m_byteLine1_4;
        private GridValueButton m_byteLine1_5;
        private GridValueButton m_byteLine1_6;
        private GridValueButton m_byteLine2_1;
        private GridValueButton m_byteLine2_2;
        private GridValueButton m_byteLine2_3;
        private GridValueButton m_byteLine2_4;
        private GridValueButton m_byteLine2_5;
        private GridValueButton m_byteLine2_6;
        private GridValueButton m_byteLine3_1;
        private GridValueButton m_byteLine3_2;
        private GridValueButton m_byteLine3_3;
        private GridValueButton m_byteLine3_4;
        private GridValueButton m_byteLine3_5;
        private GridValueButton m_byteLine3_6;
        /// <summary>
        /// Section block buttons use the same column-then-row naming over three rows. For example,
        /// m_byteSection3_1 is the third column of the first row.
        /// </summary>
        private GridValueButton m_byteSection1_1;
        private GridValueButton m_byteSection1_2;
        private GridValueButton m_byteSection1_3;
        private GridValueButton m_byteSection2_1;
        private GridValueButton m_byteSection2_2;
        private GridValueButton m_byteSection2_3;
        private GridValueButton m_byteSection3_1;
        private GridValueButton m_byteSection3_2;
        private GridValueButton m_byteSection3_3;
        /// <summary>
        /// The STS buttons form one column at x 0x8f, and the VT buttons form the next column at x
        /// 0xb3.
        /// </summary>
        private GridValueButton m_byteSTSB3;
        private GridValueButton m_byteSTSC2;
        private GridValueButton m_byteSTSF2;
        private GridValueButton m_byteSTSG1;
        private GridValueButton m_byteSTSH4;
        private GridValueButton m_byteSTSJ1;
        private GridValueButton m_byteSTSN1;
        private GridValueButton m_byteSTSZ3;
        private GridValueButton m_byteSTSZ4;
        private GridValueButton m_byteVTJ2;
        private GridValueButton m_byteVTV5;
        private GridValueButton m_byteVTZ6;
        private GridValueButton m_byteVTZ7;
        private XButton m_btnDefaultAllOH;
        private XGroupBox m_gbTx;
        private XLabel m_lblSTS;
        private XLabel m_lblTimeslot;
        private XLabel m_lblTransportOH;
        private XLabel m_lblVT;
        private IncrementalTextBox m_tbTimeslot;

        /// <summary>
        /// InitializeComponent must run first, because LoadStrings writes to controls it creates;
        /// reversing the calls would dereference null fields.
        /// </summary>
        public OhControlSonetTx()
        {
            this.InitializeComponent();
            this.LoadStrings();
        }

        /// <summary>
        /// Only the first cell of some rows gets a caption here: A1 and A2 for the section block,
        /// H1, H2, H3 and B2 for the line block, plus every STS and VT button. The other buttons
        /// keep the null TopText set in InitializeComponent. The literal H1 to H3 captions from the
        /// designer are overwritten.
        /// </summary>
        private void LoadStrings()
        {
            this.m_lblTransportOH.Text = LanguageResources.TransportOH;
            this.m_lblVT.Text = LanguageResources.VT;
            this.m_lblSTS.Text = LanguageResources.STS;
            this.m_lblTimeslot.Text = LanguageResources.STS1Timeslot;
            this.m_btnDefaultAllOH.Text = LanguageResources.DefaultAllOh;
            this.m_byteSTSJ1.TopText = LanguageResources.J1;
            this.m_byteSTSB3.TopText = LanguageResources.B3;
            this.m_byteSTSC2.TopText = LanguageResources.C2;
            this.m_byteSTSG1.TopText = LanguageResources.G1;
            this.m_byteSTSF2.TopText = LanguageResources.F2;
            this.m_byteSTSH4.TopText = LanguageResources.H4;
            this.m_byteSTSZ3.TopText = LanguageResources.Z3;
            this.m_byteSTSZ4.TopText = LanguageResources.Z4;
            this.m_byteSTSN1.TopText = LanguageResources.N1;
            this.m_byteVTV5.TopText = LanguageResources.V5;
            this.m_byteVTJ2.TopText = LanguageResources.J2;
            this.m_byteVTZ6.TopText = LanguageResources.Z6;
            this.m_byteVTZ7.TopText = LanguageResources.Z7;
            this.m_byteSection1_1.TopText = LanguageResources.A1;
            this.m_byteSection2_1.TopText = LanguageResources.A2;
            this.m_byteLine1_1.TopText = LanguageResources.H1;
            this.m_byteLine2_1.TopText = LanguageResources.H2;
            this.m_byteLine3_1.TopText = LanguageResources.H3;
            this.m_byteLine1_2.TopText = LanguageResources.B2;
        }

        /// <summary>
        /// The wrapping walks each grid row from left to right. Section row one gives A1, A2 and
        /// J0Z0 from columns 1 to 3. Line row two gives B2, K1 and K2, so LineK2 wraps
        /// m_byteLine3_2. Swapping a column and row index here would bind a property to the wrong
        /// on-screen byte.
        /// </summary>
        protected override void OnWrapControlsInViewItems(IApplicationUIFactory factory)
        {
            this.Timeslot = factory.CreateIncrementalTextViewItem(this.m_tbTimeslot);
            this.ResetButton = factory.CreateXButtonButtonViewItem(this.m_btnDefaultAllOH);
            this.SectionA1 = factory.CreateOhByteButtonViewItem(this.m_byteSection1_1);
            this.SectionA2 = factory.CreateOhByteButtonViewItem(this.m_byteSection2_1);
            this.SectionJ0Z0 = factory.CreateOhByteButtonViewItem(this.m_byteSection3_1);
            this.SectionB1 = factory.CreateOhByteButtonViewItem(this.m_byteSection1_2);
            this.SectionE1 = factory.CreateOhByteButtonViewItem(this.m_byteSection2_2);
            this.SectionF1 = factory.CreateOhByteButtonViewItem(this.m_byteSection3_2);
            this.SectionD1 = factory.CreateOhByteButtonViewItem(this.m_byteSection1_3);
            this.SectionD2 = factory.CreateOhByteButtonViewItem(this.m_byteSection2_3);
            this.SectionD3 = factory.CreateOhByteButtonViewItem(this.m_byteSection3_3);
            this.LineH1 = factory.CreateOhByteButtonViewItem(this.m_byteLine1_1);
            this.LineH2 = factory.CreateOhByteButtonViewItem(this.m_byteLine2_1);
            this.LineH3 = factory.CreateOhByteButtonViewItem(this.m_byteLine3_1);
            this.LineB2 = factory.CreateOhByteButtonViewItem(this.m_byteLine1_2);
            this.LineK1 = factory.CreateOhByteButtonViewItem(this.m_byteLine2_2);
            this.LineK2 = factory.CreateOhByteButtonViewItem(this.m_byteLine3_2);
            this.LineD4 = factory.CreateOhByteButtonViewItem(this.m_byteLine1_3);
            this.LineD5 = factory.CreateOhByteButtonViewItem(this.m_byteLine2_3);
            this.LineD6 = factory.CreateOhByteButtonViewItem(this.m_byteLine3_3);
            this.LineD7 = factory.CreateOhByteButtonViewItem(this.m_byteLine1_4);
            this.LineD8 = factory.CreateOhByteButtonViewItem(this.m_byteLine2_4);
            this.LineD9 = factory.CreateOhByteButtonViewItem(this.m_byteLine3_4);
            this.LineD10 = factory.CreateOhByteButtonViewItem(this.m_byteLine1_5);
            this.LineD11 = factory.CreateOhByteButtonViewItem(this.m_byteLine2_5);
            this.LineD12 = factory.CreateOhByteButtonViewItem(this.m_byteLine3_5);
            this.LineS1Z1 = factory.CreateOhByteButtonViewItem(this.m_byteLine1_6);
            this.LineM0M1Z2 = factory.CreateOhByteButtonViewItem(this.m_byteLine2_6);
            this.LineE2 = factory.CreateOhByteButtonViewItem(this.m_byteLine3_6);
            this.HopJ1 = factory.CreateOhByteButtonViewItem(this.m_byteSTSJ1);
            this.HopB3 = factory.CreateOhByteButtonViewItem(this.m_byteSTSB3);
            this.HopC2 = factory.CreateOhByteButtonViewItem(this.m_byteSTSC2);
            this.HopG1 = factory.CreateOhByteButtonViewItem(this.m_byteSTSG1);
            this.HopF2 = factory.CreateOhByteButtonViewItem(this.m_byteSTSF2);
            this.HopH4 = factory.CreateOhByteButtonViewItem(this.m_byteSTSH4);
            this.HopZ3 = factory.CreateOhByteButtonViewItem(this.m_byteSTSZ3);
            this.HopZ4 = factory.CreateOhByteButtonViewItem(this.m_byteSTSZ4);
            this.HopN1 = factory.CreateOhByteButtonViewItem(this.m_byteSTSN1);
            this.LopV5 = factory.CreateOhByteButtonViewItem(this.m_byteVTV5);
            this.LopJ2 = factory.CreateOhByteButtonViewItem(this.m_byteVTJ2);
            this.LopZ6 = factory.CreateOhByteButtonViewItem(this.m_byteVTZ6);
            this.LopZ7 = factory.CreateOhByteButtonViewItem(this.m_byteVTZ7);
        }

        public IIncrementalTextViewItem Timeslot { get; private set; }

        /// <summary>
        /// The setter has no getter, so callers cannot read the state back. It applies the same
        /// value to all four VT buttons and the VT heading, so the column never ends up partly
        /// visible.
        /// </summary>
        public bool LopVisible
        {
            set
            {
                this.m_byteVTV5.Visible = value;
                this.m_byteVTJ2.Visible = value;
                this.m_byteVTZ6.Visible = value;
                this.m_byteVTZ7.Visible = value;
                this.m_lblVT.Visible = value;
            }
        }

        /// <summary>
        /// Wraps the Default all OH button. What a press does is decided by whoever consumes this
        /// item.
        /// </summary>
        public IButtonViewItem ResetButton { get; private set; }

        public IOhByteButtonViewItem SectionA1 { get; private set; }

        public IOhByteButtonViewItem SectionA2 { get; private set; }

        public IOhByteButtonViewItem SectionJ0Z0 { get; private set; }

        public IOhByteButtonViewItem SectionB1 { get; private set; }

        public IOhByteButtonViewItem SectionE1 { get; private set; }

        public IOhByteButtonViewItem SectionF1 { get; private set; }

        public IOhByteButtonViewItem SectionD1 { get; private set; }

        public IOhByteButtonViewItem SectionD2 { get; private set; }

        public IOhByteButtonViewItem SectionD3 { get; private set; }

        /// <summary>
        /// LineH2, LineH3 and LineB2 wrap buttons that InitializeComponent creates with Enabled set
        /// to false.
        /// </summary>
        public IOhByteButtonViewItem LineH1 { get; private set; }

        public IOhByteButtonViewItem LineH2 { get; private set; }

        public IOhByteButtonViewItem LineH3 { get; private set; }

        public IOhByteButtonViewItem LineB2 { get; private set; }

        public IOhByteButtonViewItem LineK1 { get; private set; }

        public IOhByteButtonViewItem LineK2 { get; private set; }

        public IOhByteButtonViewItem LineD4 { get; private set; }

        public IOhByteButtonViewItem LineD5 { get; private set; }

        public IOhByteButtonViewItem LineD6 { get; private set; }

        public IOhByteButtonViewItem LineD7 { get; private set; }

        public IOhByteButtonViewItem LineD8 { get; private set; }

        public IOhByteButtonViewItem LineD9 { get; private set; }

        public IOhByteButtonViewItem LineD10 { get; private set; }

        public IOhByteButtonViewItem LineD11 { get; private set; }

        public IOhByteButtonViewItem LineD12 { get; private set; }

        public IOhByteButtonViewItem LineS1Z1 { get; private set; }

        public IOhByteButtonViewItem LineM0M1Z2 { get; private set; }

        public IOhByteButtonViewItem LineE2 { get; private set; }

        /// <summary>
        /// The Hop properties wrap the STS column from top to bottom in the order J1, B3, C2, G1,
        /// F2, H4, Z3, Z4, N1, matching their y positions.
        /// </summary>
        public IOhByteButtonViewItem HopJ1 { get; private set; }

        public IOhByteButtonViewItem HopB3 { get; private set; }

        public IOhByteButtonViewItem HopC2 { get; private set; }

        public IOhByteButtonViewItem HopG1 { get; private set; }

        public IOhByteButtonViewItem HopF2 { get; private set; }

        public IOhByteButtonViewItem HopH4 { get; private set; }

        public IOhByteButtonViewItem HopZ3 { get; private set; }

        public IOhByteButtonViewItem HopZ4 { get; private set; }

        public IOhByteButtonViewItem HopN1 { get; private set; }

        /// <summary>
        /// The Lop properties wrap the VT column, which LopVisible can hide. Once hidden, these
        /// items still exist and stay non-null.
        /// </summary>
        public IOhByteButtonViewItem LopV5 { get; private set; }

        public IOhByteButtonViewItem LopJ2 { get; private set; }

        public IOhByteButtonViewItem LopZ6 { get; private set; }

        public IOhByteButtonViewItem LopZ7 { get; private set; }

        /// <summary>
        /// The base Dispose is always called last, so the child controls are released even when
        /// components is null.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout is suspended on the group box and the control before children are added and
        /// resumed at the end, which avoids relayout per child. Each byte button is 33 by 33 pixels
        /// on a 36-pixel pitch, for example x 0x1f, 0x43 and 0x67, leaving a 3-pixel gap. The
        /// section rows start at y 0x3f, and the six line rows run from 0xab to 0x15f. Only
        /// m_byteLine1_1 turns off ShowBottomText. The group box is 282 by 402 pixels, and the
        /// control is 289 by 402.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_gbTx = new XGroupBox();
            this.m_tbTimeslot = new IncrementalTextBox();
            this.m_lblLineMs = new GradientLabel();
            this.m_lblSectionMs = new GradientLabel();
            this.m_byteVTZ6 = new GridValueButton();
            this.m_byteVTJ2 = new GridValueButton();
            this.m_byteVTV5 = new GridValueButton();
            this.m_byteVTZ7 = new GridValueButton();
            this.m_byteSTSN1 = new GridValueButton();
            this.m_byteSTSZ4 = new GridValueButton();
            this.m_byteSTSZ3 = new GridValueButton();
            this.m_byteSTSH4 = new GridValueButton();
            this.m_byteSTSF2 = new GridValueButton();
            this.m_byteSTSC2 = new GridValueButton();
            this.m_byteSTSB3 = new GridValueButton();
            this.m_byteSTSJ1 = new GridValueButton();
            this.m_byteSTSG1 = new GridValueButton();
            this.m_byteLine1_1 = new GridValueButton();
            this.m_byteLine2_1 = new GridValueButton();
            this.m_byteLine3_1 = new GridValueButton();
            this.m_byteSection1_1 = new GridValueButton();
            this.m_byteSection2_1 = new GridValueButton();
            this.m_byteSection3_1 = new GridValueButton();
            this.m_byteSection1_2 = new GridValueButton();
            this.m_byteSection2_2 = new GridValueButton();
            this.m_byteSection3_2 = new GridValueButton();
            this.m_byteSection1_3 = new GridValueButton();
            this.m_byteSection2_3 = new GridValueButton();
            this.m_byteSection3_3 = new GridValueButton();
            this.m_byteLine3_6 = new GridValueButton();
            this.m_byteLine1_2 = new GridValueButton();
            this.m_byteLine2_6 = new GridValueButton();
            this.m_byteLine2_2 = new GridValueButton();
            this.m_byteLine1_6 = new GridValueButton();
            this.m_byteLine3_2 = new GridValueButton();
            this.m_byteLine3_5 = new GridValueButton();
            this.m_byteLine1_3 = new GridValueButton();
            this.m_byteLine2_5 = new GridValueButton();
            this.m_byteLine2_3 = new GridValueButton();
            this.m_byteLine1_5 = new GridValueButton();
            this.m_byteLine3_3 = new GridValueButton();
            this.m_byteLine3_4 = new GridValueButton();
            this.m_byteLine1_4 = new GridValueButton();
            this.m_byteLine2_4 = new GridValueButton();
            this.m_lblTimeslot = new XLabel();
            this.m_btnDefaultAllOH = new XButton();
            this.m_lblVT = new XLabel();
            this.m_lblSTS = new XLabel();
            this.m_lblTransportOH = new XLabel();
            this.m_gbTx.SuspendLayout();
            base.SuspendLayout();
            this.m_gbTx.AvsRegistrationName = null;
            this.m_gbTx.Controls.Add(this.m_tbTimeslot);
            this.m_gbTx.Controls.Add(this.m_lblLineMs);
            this.m_gbTx.Controls.Add(this.m_lblSectionMs);
            this.m_gbTx.Controls.Add(this.m_byteVTZ6);
            this.m_gbTx.Controls.Add(this.m_byteVTJ2);
            this.m_gbTx.Controls.Add(this.m_byteVTV5);
            this.m_gbTx.Controls.Add(this.m_byteVTZ7);
            this.m_gbTx.Controls.Add(this.m_byteSTSN1);
            this.m_gbTx.Controls.Add(this.m_byteSTSZ4);
            this.m_gbTx.Controls.Add(this.m_byteSTSZ3);
            this.m_gbTx.Controls.Add(this.m_byteSTSH4);
            this.m_gbTx.Controls.Add(this.m_byteSTSF2);
            this.m_gbTx.Controls.Add(this.m_byteSTSC2);
            this.m_gbTx.Controls.Add(this.m_byteSTSB3);
            this.m_gbTx.Controls.Add(this.m_byteSTSJ1);
            this.m_gbTx.Controls.Add(this.m_byteSTSG1);
            this.m_gbTx.Controls.Add(this.m_byteLine1_1);
            this.m_gbTx.Controls.Add(this.m_byteLine2_1);
            this.m_gbTx.Controls.Add(this.m_byteLine3_1);
            this.m_gbTx.Controls.Add(this.m_byteSection1_1);
            this.m_gbTx.Controls.Add(this.m_byteSection2_1);
            this.m_gbTx.Controls.Add(this.m_byteSection3_1);
            this.m_gbTx.Controls.Add(this.m_byteSection1_2);
            this.m_gbTx.Controls.Add(this.m_byteSection2_2);
            this.m_gbTx.Controls.Add(this.m_byteSection3_2);
            this.m_gbTx.Controls.Add(this.m_byteSection1_3);
            this.m_gbTx.Controls.Add(this.m_byteSection2_3);
            this.m_gbTx.Controls.Add(this.m_byteSection3_3);
            this.m_gbTx.Controls.Add(this.m_byteLine3_6);
            this.m_gbTx.Controls.Add(this.m_byteLine1_2);
            this.m_gbTx.Controls.Add(this.m_byteLine2_6);
            this.m_gbTx.Controls.Add(this.m_byteLine2_2);
            this.m_gbTx.Controls.Add(this.m_byteLine1_6);
            this.m_gbTx.Controls.Add(this.m_byteLine3_2);
            this.m_gbTx.Controls.Add(this.m_byteLine3_5);
            this.m_gbTx.Controls.Add(this.m_byteLine1_3);
            this.m_gbTx.Controls.Add(this.m_byteLine2_5);
            this.m_gbTx.Controls.Add(this.m_byteLine2_3);
            this.m_gbTx.Controls.Add(this.m_byteLine1_5);
            this.m_gbTx.Controls.Add(this.m_byteLine3_3);
            this.m_gbTx.Controls.Add(this.m_byteLine3_4);
            this.m_gbTx.Controls.Add(this.m_byteLine1_4);
            this.m_gbTx.Controls.Add(this.m_byteLine2_4);
            this.m_gbTx.Controls.Add(this.m_lblTimeslot);
            this.m_gbTx.Controls.Add(this.m_btnDefaultAllOH);
            this.m_gbTx.Controls.Add(this.m_lblVT);
            this.m_gbTx.Controls.Add(this.m_lblSTS);
            this.m_gbTx.Controls.Add(this.m_lblTransportOH);
            this.m_gbTx.Font = new Font("Tahoma", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.m_gbTx.Location = new Point(0, 0);
            this.m_gbTx.Name = "m_gbTx";
            this.m_gbTx.Size = new Size(0x11a, 0x192);
            this.m_gbTx.TabIndex = 0x2ad;
            this.m_gbTx.TabStop = false;
            this.m_gbTx.Text = "TX";
            this.m_tbTimeslot.Font = new Font("Tahoma", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.m_tbTimeslot.Location = new Point(0x74, 14);
            this.m_tbTimeslot.MaximumSize = new Size(0x7d0, 0x1a);
            this.m_tbTimeslot.MinimumSize = new Size(60, 20);
            this.m_tbTimeslot.Name = "m_tbTimeslot";
            this.m_tbTimeslot.Size = new Size(0x6b, 0x1a);
            this.m_tbTimeslot.TabIndex = 0x315;
            this.m_lblLineMs.AvsRegistrationName = "LblScenarioContext";
            this.m_lblLineMs.BackColor = Color.Khaki;
            this.m_lblLineMs.DrawingMode = GradientLabelDrawingMode.TwoColorGradient;
            this.m_lblLineMs.Font = new Font("Tahoma", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.m_lblLineMs.ForeColor = Color.FromArgb(0, 0, 0);
            this.m_lblLineMs.GradientEndColor = Color.FromArgb(0xf2, 0xf2, 0xf2);
            this.m_lblLineMs.GradientStartColor = Color.FromArgb(0xcd, 220, 0xeb);
            this.m_lblLineMs.ImageAlign = ContentAlignment.MiddleRight;
            this.m_lblLineMs.Location = new Point(11, 0xab);
            this.m_lblLineMs.Name = "m_lblLineMs";
            this.m_lblLineMs.Size = new Size(0x10, 0xd5);
            this.m_lblLineMs.TabIndex = 0x314;
            this.m_lblLineMs.Text = "LINE";
            this.m_lblLineMs.TextAlign = ContentAlignment.MiddleCenter;
            this.m_lblLineMs.VerticalText = true;
            this.m_lblSectionMs.AvsRegistrationName = "LblScenarioContext";
            this.m_lblSectionMs.BackColor = Color.LightSteelBlue;
            this.m_lblSectionMs.DrawingMode = GradientLabelDrawingMode.TwoColorGradient;
            this.m_lblSectionMs.Font = new Font("Tahoma", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.m_lblSectionMs.ForeColor = Color.FromArgb(0, 0, 0);
            this.m_lblSectionMs.GradientEndColor = Color.FromArgb(0xf2, 0xf2, 0xf2);
            this.m_lblSectionMs.GradientStartColor = Color.FromArgb(0xcd, 220, 0xeb);
            this.m_lblSectionMs.ImageAlign = ContentAlignment.MiddleRight;
            this.m_lblSectionMs.Location = new Point(11, 0x3f);
            this.m_lblSectionMs.Name = "m_lblSectionMs";
            this.m_lblSectionMs.Size = new Size(0x10, 0x69);
            this.m_lblSectionMs.TabIndex = 0x313;
            this.m_lblSectionMs.Text = "SECTION";
            this.m_lblSectionMs.TextAlign = ContentAlignment.MiddleCenter;
            this.m_lblSectionMs.VerticalText = true;
            this.m_byteVTZ6.AvsRegistrationName = null;
            this.m_byteVTZ6.BackColor = Color.PaleTurquoise;
            this.m_byteVTZ6.TopText = null;
            this.m_byteVTZ6.BottomText = "--";
            this.m_byteVTZ6.Font = new Font("Tahoma", 9f);
            this.m_byteVTZ6.ForeColor = Color.FromArgb(0, 0, 0);
            this.m_byteVTZ6.Location = new Point(0xb3, 0x87);
            this.m_byteVTZ6.Name = "m_byteVTZ6";
            this.m_byteVTZ6.Size = new Size(0x21, 0x21);
            this.m_byteVTZ6.TabIndex = 0x312;
            this.m_byteVTZ6.Text = "--";
            this.m_byteVTZ6.TextInputManager = null;
            this.m_byteVTZ6.UseVisualStyleBackColor = false;
            this.m_byteVTJ2.AvsRegistrationName = null;
            this.m_byteVTJ2.BackColor = Color.PaleTurquoise;
            this.m_byteVTJ2.TopText = null;
            this.m_byteVTJ2.BottomText = "--";
            this.m_byteVTJ2.Font = new Font("Tahoma", 9f);
            this.m_byteVTJ2.ForeColor = Color.FromArgb(0, 0, 0);
            this.m_byteVTJ2.Location = new Point(0xb3, 0x63);
            this.m_byteVTJ2.Name = "m_byteVTJ2";
            this.m_byteVTJ2.Size = new Size(0x21, 0x21);
            this.m_byteVTJ2.TabIndex = 0x311;
            this.m_byteVTJ2.Text = "--";
            this.m_byteVTJ2.TextInputManager = null;
            this.m_byteVTJ2.UseVisualStyleBackColor = false;
            this.m_byteVTV5.AvsRegistrationName = null;
            this.m_byteVTV5.BackColor = Color.PaleTurquoise;
            this.m_byteVTV5.TopText = null;
            this.m_byteVTV5.BottomText = "--";
            this.m_byteVTV5.Font = new Font("Tahoma", 9f);
            this.m_byteVTV5.ForeColor = Color.FromArgb(0, 0, 0);
            this.m_byteVTV5.Location = new Point(0xb3, 0x3f);
            this.m_byteVTV5.Name = "m_byteVTV5";
            this.m_byteVTV5.Size = new Size(0x21, 0x21);
            this.m_byteVTV5.TabIndex = 0x310;
            this.m_byteVTV5.Text = "--";
            this.m_byteVTV5.TextInputManager = null;
            this.m_byteVTV5.UseVisualStyleBackColor = false;
            this.m_byteVTZ7.AvsRegistrationName = null;
            this.m_byteVTZ7.BackColor = Color.PaleTurquoise;
            this.m_byteVTZ7.TopText = null;
            this.m_byteVTZ7.BottomText = "--";
            this.m_byteVTZ7.Font = new Font("Tahoma", 9f);
            this.m_byteVTZ7.ForeColor = Color.FromArgb(0, 0, 0);
            this.m_byteVTZ7.Location = new Point(0xb3, 0xab);
            this.m_byteVTZ7.Name = "m_byteVTZ7";
            this.m_byteVTZ7.Size = new Size(0x21, 0x21);
            this.m_byteVTZ7.TabIndex = 0x30f;
            this.m_byteVTZ7.Text = "--";
            this.m_byteVTZ7.TextInputManager = null;
            this.m_byteVTZ7.UseVisualStyleBackColor = false;
            this.m_byteSTSN1.AvsRegistrationName = null;
            this.m_byteSTSN1.BackColor = Color.MistyRose;
            this.m_byteSTSN1.TopText = null;
            this.m_byteSTSN1.BottomText = "--";
            this.m_byteSTSN1.Font = new Font("Tahoma", 9f);
            this.m_byteSTSN1.ForeColor = Color.FromArgb(0, 0, 0);
            this.m_byteSTSN1.Location = new Point(0x8f, 0x15f);
            this.m_byteSTSN1.Name = "m_byteSTSN1";
            this.m_byteSTSN1.Size = new Size(0x21, 0x21);
            this.m_byteSTSN1.TabIndex = 0x30e;
            this.m_byteSTSN1.Text = "--";
            this.m_byteSTSN1.TextInputManager = null;
            this.m_byteSTSN1.UseVisualStyleBackColor = false;
            this.m_byteSTSZ4.AvsRegistrationName = null;
            this.m_byteSTSZ4.BackColor = Color.MistyRose;
            this.m_byteSTSZ4.TopText = null;
            this.m_byteSTSZ4.BottomText = "--";
            this.m_byteSTSZ4.Font = new Font("Tahoma", 9f);
            this.m_byteSTSZ4.ForeColor = Color.FromArgb(0, 0, 0);
            this.m_byteSTSZ4.Location = new Point(0x8f, 0x13b);
            this.m_byteSTSZ4.Name = "m_byteSTSZ4";
            this.m_byteSTSZ4.Size = new Size(0x21, 0x21);
            this.m_byteSTSZ4.TabIndex = 0x30d;
            this.m_byteSTSZ4.Text = "--";
            this.m_byteSTSZ4.TextInputManager = null;
            this.m_byteSTSZ4.UseVisualStyleBackColor = false;
            this.m_byteSTSZ3.AvsRegistrationName = null;
            this.m_byteSTSZ3.BackColor = Color.MistyRose;
            this.m_byteSTSZ3.TopText = null;
            this.m_byteSTSZ3.BottomText = "--";
            this.m_byteSTSZ3.Font = new Font("Tahoma", 9f);
            this.m_byteSTSZ3.ForeColor = Color.FromArgb(0, 0, 0);
            this.m_byteSTSZ3.Location = new Point(0x8f, 0x117);
            this.m_byteSTSZ3.Name = "m_byteSTSZ3";
            this.m_byteSTSZ3.Size = new Size(0x21, 0x21);
            this.m_byteSTSZ3.TabIndex = 0x30c;
            this.m_byteSTSZ3.Text = "--";
            this.m_byteSTSZ3.TextInputManager = null;
            this.m_byteSTSZ3.UseVisualStyleBackColor = false;
            this.m_byteSTSH4.AvsRegistrationName = null;
            this.m_byteSTSH4.BackColor = Color.MistyRose;
            this.m_byteSTSH4.TopText = null;
            this.m_byteSTSH4.BottomText = "--";
            this.m_byteSTSH4.Font = new Font("Tahoma", 9f);
            this.m_byteSTSH4.ForeColor = Color.FromArgb(0, 0, 0);
            this.m_byteSTSH4.Location = new Point(0x8f, 0xf3);
            this.m_byteSTSH4.Name = "m_byteSTSH4";
            this.m_byteSTSH4.Size = new Size(0x21, 0x21);
            this.m_byteSTSH4.TabIndex = 0x30b;
            this.m_byteSTSH4.Text = "--";
            this.m_byteSTSH4.TextInputManager = null;
            this.m_byteSTSH4.UseVisualStyleBackColor = false;
            this.m_byteSTSF2.AvsRegistrationName = null;
            this.m_byteSTSF2.BackColor = Color.MistyRose;
            this.m_byteSTSF2.TopText = null;
            this.m_byteSTSF2.BottomText = "--";
            this.m_byteSTSF2.Font = new Font("Tahoma", 9f);
            this.m_byteSTSF2.ForeColor = Color.FromArgb(0, 0, 0);
            this.m_byteSTSF2.Location = new Point(0x8f, 0xcf);
            this.m_byteSTSF2.Name = "m_byteSTSF2";
            this.m_byteSTSF2.Size = new Size(0x21, 0x21);
            this.m_byteSTSF2.TabIndex = 0x30a;
            this.m_byteSTSF2.Text = "--";
            this.m_byteSTSF2.TextInputManager = null;
            this.m_byteSTSF2.UseVisualStyleBackColor = false;
            this.m_byteSTSC2.AvsRegistrationName = null;
            this.m_byteSTSC2.BackColor = Color.MistyRose;
            this.m_byteSTSC2.TopText = null;
            this.m_byteSTSC2.BottomText = "--";
            this.m_byteSTSC2.Font = new Font("Tahoma", 9f);
            this.m_byteSTSC2.ForeColor = Color.FromArgb(0, 0, 0);
            this.m_byteSTSC2.Location = new Point(0x8f, 0x87);
            this.m_byteSTSC2.Name = "m_byteSTSC2";
            this.m_byteSTSC2.Size = new Size(0x21, 0x21);
            this.m_byteSTSC2.TabIndex = 0x309;
            this.m_byteSTSC2.Text = "--";
            this.m_byteSTSC2.TextInputManager = null;
            this.m_byteSTSC2.UseVisualStyleBackColor = false;
            this.m_byteSTSB3.AvsRegistrationName = null;
            this.m_byteSTSB3.BackColor = Color.MistyRose;
            this.m_byteSTSB3.TopText = null;
            this.m_byteSTSB3.BottomText = "--";
            this.m_byteSTSB3.Font = new Font("Tahoma", 9f);
            this.m_byteSTSB3.ForeColor = Color.FromArgb(0, 0, 0);
            this.m_byteSTSB3.Location = new Point(0x8f, 0x63);
            this.m_byteSTSB3.Name = "m_byteSTSB3";
            this.m_byteSTSB3.Size = new Size(0x21, 0x21);
            this.m_byteSTSB3.TabIndex = 0x308;
            this.m_byteSTSB3.Text = "--";
            this.m_byteSTSB3.TextInputManager = null;
            this.m_byteSTSB3.UseVisualStyleBackColor = false;
            this.m_byteSTSJ1.AvsRegistrationName = null;
            this.m_byteSTSJ1.BackColor = Color.MistyRose;
            this.m_byteSTSJ1.TopText = null;
            this.m_byteSTSJ1.BottomText = "--";
            this.m_byteSTSJ1.Font = new Font("Tahoma", 9f);
            this.m_byteSTSJ1.ForeColor = Color.FromArgb(0, 0, 0);
            this.m_byteSTSJ1.Location = new Point(0x8f, 0x3f);
            this.m_byteSTSJ1.Name = "m_byteSTSJ1";
            this.m_byteSTSJ1.Size = new Size(0x21, 0x21);
            this.m_byteSTSJ1.TabIndex = 0x307;
            this.m_byteSTSJ1.Text = "--";
            this.m_byteSTSJ1.TextInputManager = null;
            this.m_byteSTSJ1.UseVisualStyleBackColor = false;
            this.m_byteSTSG1.AvsRegistrationName = null;
            this.m_byteSTSG1.BackColor = Color.MistyRose;
            this.m_byteSTSG1.TopText = null;
            this.m_byteSTSG1.BottomText = "--";
            this.m_byteSTSG1.Font = new Font("Tahoma", 9f);
            this.m_byteSTSG1.ForeColor = Color.FromArgb(0, 0, 0);
            this.m_byteSTSG1.Location = new Point(0x8f, 0xab);
            this.m_byteSTSG1.Name = "m_byteSTSG1";
            this.m_byteSTSG1.Size = new Size(0x21, 0x21);
            this.m_byteSTSG1.TabIndex = 0x306;
            this.m_byteSTSG1.Text = "--";
            this.m_byteSTSG1.TextInputManager = null;
            this.m_byteSTSG1.UseVisualStyleBackColor = false;
            this.m_byteLine1_1.AvsRegistrationName = null;
            this.m_byteLine1_1.BackColor = Color.MistyRose;
            this.m_byteLine1_1.TopText = "H1";
            this.m_byteLine1_1.BottomText = "";
            this.m_byteLine1_1.Font = new Font("Tahoma", 9f);
            this.m_byteLine1_1.ForeColor = Color.FromArgb(0, 0, 0);
            this.m_byteLine1_1.Location = new Point(0x1f, 0xab);
            this.m_byteLine1_1.Name = "m_byteLine1_1";
            this.m_byteLine1_1.ShowBottomText = false;
            this.m_byteLine1_1.Size = new Size(0x21, 0x21);
            this.m_byteLine1_1.TabIndex = 0x305;
            this.m_byteLine1_1.TextInputManager = null;
            this.m_byteLine1_1.UseVisualStyleBackColor = false;
            this.m_byteLine2_1.AvsRegistrationName = null;
            this.m_byteLine2_1.BackColor = Color.MistyRose;
            this.m_byteLine2_1.TopText = "H2";
            this.m_byteLine2_1.BottomText = "";
            this.m_byteLine2_1.Enabled = false;
            this.m_byteLine2_1.Font = new Font("Tahoma", 9f);
            this.m_byteLine2_1.ForeColor = Color.FromArgb(0, 0, 0);
            this.m_byteLine2_1.Location = new Point(0x43, 0xab);
            this.m_byteLine2_1.Name = "m_byteLine2_1";
            this.m_byteLine2_1.Size = new Size(0x21, 0x21);
            this.m_byteLine2_1.TabIndex = 0x2de;
            this.m_byteLine2_1.TextInputManager = null;
            this.m_byteLine2_1.UseVisualStyleBackColor = false;
            this.m_byteLine3_1.AvsRegistrationName = null;
            this.m_byteLine3_1.BackColor = Color.MistyRose;
            this.m_byteLine3_1.TopText = "H3";
            this.m_byteLine3_1.BottomText = "";
            this.m_byteLine3_1.Enabled = false;
            this.m_byteLine3_1.Font = new Font("Tahoma", 9f);
            this.m_byteLine3_1.ForeColor = Color.FromArgb(0, 0, 0);
            this.m_byteLine3_1.Location = new Point(0x67, 0xab);
            this.m_byteLine3_1.Name = "m_byteLine3_1";
            this.m_byteLine3_1.Size = new Size(0x21, 0x21);
            this.m_byteLine3_1.TabIndex = 0x2df;
            this.m_byteLine3_1.TextInputManager = null;
            this.m_byteLine3_1.UseVisualStyleBackColor = false;
            this.m_byteSection1_1.AvsRegistrationName = null;
            this.m_byteSection1_1.BackColor = Color.LightSteelBlue;
            this.m_byteSection1_1.TopText = null;
            this.m_byteSection1_1.BottomText = "--";
            this.m_byteSection1_1.Font = new Font("Tahoma", 9f);
            this.m_byteSection1_1.ForeColor = Color.FromArgb(0, 0, 0);
            this.m_byteSection1_1.Location = new Point(0x1f, 0x3f);
            this.m_byteSection1_1.Name = "m_byteSection1_1";
            this.m_byteSection1_1.Size = new Size(0x21, 0x21);
            this.m_byteSection1_1.TabIndex = 0x2e0;
            this.m_byteSection1_1.Text = "--";
            this.m_byteSection1_1.TextInputManager = null;
            this.m_byteSection1_1.UseVisualStyleBackColor = false;
            this.m_byteSection2_1.AvsRegistrationName = null;
            this.m_byteSection2_1.BackColor = Color.LightSteelBlue;
            this.m_byteSection2_1.TopText = null;
            this.m_byteSection2_1.BottomText = "--";
            this.m_byteSection2_1.Font = new Font("Tahoma", 9f);
            this.m_byteSection2_1.ForeColor = Color.FromArgb(0, 0, 0);
            this.m_byteSection2_1.Location = new Point(0x43, 0x3f);
            this.m_byteSection2_1.Name = "m_byteSection2_1";
            this.m_byteSection2_1.Size = new Size(0x21, 0x21);
            this.m_byteSection2_1.TabIndex = 0x2e1;
            this.m_byteSection2_1.Text = "--";
            this.m_byteSection2_1.TextInputManager = null;
            this.m_byteSection2_1.UseVisualStyleBackColor = false;
            this.m_byteSection3_1.AvsRegistrationName = null;
            this.m_byteSection3_1.BackColor = Color.LightSteelBlue;
            this.m_byteSection3_1.TopText = null;
            this.m_byteSection3_1.BottomText = "--";
            this.m_byteSection3_1.Font = new Font("Tahoma", 9f);
            this.m_byteSection3_1.ForeColor = Color.FromArgb(0, 0, 0);
            this.m_byteSection3_1.Location = new Point(0x67, 0x3f);
            this.m_byteSection3_1.Name = "m_byteSection3_1";
            this.m_byteSection3_1.Size = new Size(0x21, 0x21);
            this.m_byteSection3_1.TabIndex = 0x2e2;
            this.m_byteSection3_1.Text = "--";
            this.m_byteSection3_1.TextInputManager = null;
            this.m_byteSection3_1.UseVisualStyleBackColor = false;
            this.m_byteSection1_2.AvsRegistrationName = null;
            this.m_byteSection1_2.BackColor = Color.LightSteelBlue;
            this.m_byteSection1_2.TopText = null;
            this.m_byteSection1_2.BottomText = "--";
            this.m_byteSection1_2.Font = new Font("Tahoma", 9f);
            this.m_byteSection1_2.ForeColor = Color.FromArgb(0, 0, 0);
            this.m_byteSection1_2.Location = new Point(0x1f, 0x63);
            this.m_byteSection1_2.Name = "m_byteSection1_2";
            this.m_byteSection1_2.Size = new Size(0x21, 0x21);
            this.m_byteSection1_2.TabIndex = 0x2e3;
            this.m_byteSection1_2.Text = "--";
            this.m_byteSection1_2.TextInputManager = null;
            this.m_byteSection1_2.UseVisualStyleBackColor = false;
            this.m_byteSection2_2.AvsRegistrationName = null;
            this.m_byteSection2_2.BackColor = Color.LightSteelBlue;
            this.m_byteSection2_2.TopText = null;
            this.m_byteSection2_2.BottomText = "--";
            this.m_byteSection2_2.Font = new Font("Tahoma", 9f);
            this.m_byteSection2_2.ForeColor = Color.FromArgb(0, 0, 0);
            this.m_byteSection2_2.Location = new Point(0x43, 0x63);
            this.m_byteSection2_2.Name = "m_byteSection2_2";
            this.m_byteSection2_2.Size = new Size(0x21, 0x21);
            this.m_byteSection2_2.TabIndex = 0x2e4;
            this.m_byteSection2_2.Text = "--";
            this.m_byteSection2_2.TextInputManager = null;
            this.m_byteSection2_2.UseVisualStyleBackColor = false;
            this.m_byteSection3_2.AvsRegistrationName = null;
            this.m_byteSection3_2.BackColor = Color.LightSteelBlue;
            this.m_byteSection3_2.TopText = null;
            this.m_byteSection3_2.BottomText = "--";
            this.m_byteSection3_2.Font = new Font("Tahoma", 9f);
            this.m_byteSection3_2.ForeColor = Color.FromArgb(0, 0, 0);
            this.m_byteSection3_2.Location = new Point(0x67, 0x63);
            this.m_byteSection3_2.Name = "m_byteSection3_2";
            this.m_byteSection3_2.Size = new Size(0x21, 0x21);
            this.m_byteSection3_2.TabIndex = 0x2e5;
            this.m_byteSection3_2.Text = "--";
            this.m_byteSection3_2.TextInputManager = null;
            this.m_byteSection3_2.UseVisualStyleBackColor = false;
            this.m_byteSection1_3.AvsRegistrationName = null;
            this.m_byteSection1_3.BackColor = Color.LightSteelBlue;
            this.m_byteSection1_3.TopText = null;
            this.m_byteSection1_3.BottomText = "--";
            this.m_byteSection1_3.Font = new Font("Tahoma", 9f);
            this.m_byteSection1_3.ForeColor = Color.FromArgb(0, 0, 0);
            this.m_byteSection1_3.Location = new Point(0x1f, 0x87);
            this.m_byteSection1_3.Name = "m_byteSection1_3";
            this.m_byteSection1_3.Size = new Size(0x21, 0x21);
            this.m_byteSection1_3.TabIndex = 0x2e6;
            this.m_byteSection1_3.Text = "--";
            this.m_byteSection1_3.TextInputManager = null;
            this.m_byteSection1_3.UseVisualStyleBackColor = false;
            this.m_byteSection2_3.AvsRegistrationName = null;
            this.m_byteSection2_3.BackColor = Color.LightSteelBlue;
            this.m_byteSection2_3.TopText = null;
            this.m_byteSection2_3.BottomText = "--";
            this.m_byteSection2_3.Font = new Font("Tahoma", 9f);
            this.m_byteSection2_3.ForeColor = Color.FromArgb(0, 0, 0);
            this.m_byteSection2_3.Location = new Point(0x43, 0x87);
            this.m_byteSection2_3.Name = "m_byteSection2_3";
            this.m_byteSection2_3.Size = new Size(0x21, 0x21);
            this.m_byteSection2_3.TabIndex = 0x2e7;
            this.m_byteSection2_3.Text = "--";
            this.m_byteSection2_3.TextInputManager = null;
            this.m_byteSection2_3.UseVisualStyleBackColor = false;
            this.m_byteSection3_3.AvsRegistrationName = null;
            this.m_byteSection3_3.BackColor = Color.LightSteelBlue;
            this.m_byteSection3_3.TopText = null;
            this.m_byteSection3_3.BottomText = "--";
            this.m_byteSection3_3.Font = new Font("Tahoma", 9f);
            this.m_byteSection3_3.ForeColor = Color.FromArgb(0, 0, 0);
            this.m_byteSection3_3.Location = new Point(0x67, 0x87);
            this.m_byteSection3_3.Name = "m_byteSection3_3";
            this.m_byteSection3_3.Size = new Size(0x21, 0x21);
            this.m_byteSection3_3.TabIndex = 0x2e8;
            this.m_byteSection3_3.Text = "--";
            this.m_byteSection3_3.TextInputManager = null;
            this.m_byteSection3_3.UseVisualStyleBackColor = false;
            this.m_byteLine3_6.AvsRegistrationName = null;
            this.m_byteLine3_6.BackColor = Color.Khaki;
            this.m_byteLine3_6.TopText = null;
            this.m_byteLine3_6.BottomText = "--";
            this.m_byteLine3_6.Font = new Font("Tahoma", 9f);
            this.m_byteLine3_6.ForeColor = Color.FromArgb(0, 0, 0);
            this.m_byteLine3_6.Location = new Point(0x67, 0x15f);
            this.m_byteLine3_6.Name = "m_byteLine3_6";
            this.m_byteLine3_6.Size = new Size(0x21, 0x21);
            this.m_byteLine3_6.TabIndex = 0x2f7;
            this.m_byteLine3_6.Text = "--";
            this.m_byteLine3_6.TextInputManager = null;
            this.m_byteLine3_6.UseVisualStyleBackColor = false;
            this.m_byteLine1_2.AvsRegistrationName = null;
            this.m_byteLine1_2.BackColor = Color.Khaki;
            this.m_byteLine1_2.TopText = null;
            this.m_byteLine1_2.BottomText = "--";
            this.m_byteLine1_2.Enabled = false;
            this.m_byteLine1_2.Font = new Font("Tahoma", 9f);
            this.m_byteLine1_2.ForeColor = Color.FromArgb(0, 0, 0);
            this.m_byteLine1_2.Location = new Point(0x1f, 0xcf);
            this.m_byteLine1_2.Name = "m_byteLine1_2";
            this.m_byteLine1_2.Size = new Size(0x21, 0x21);
            this.m_byteLine1_2.TabIndex = 0x2e9;
            this.m_byteLine1_2.Text = "--";
            this.m_byteLine1_2.TextInputManager = null;
            this.m_byteLine1_2.UseVisualStyleBackColor = false;
            this.m_byteLine2_6.AvsRegistrationName = null;
            this.m_byteLine2_6.BackColor = Color.Khaki;
            this.m_byteLine2_6.TopText = null;
            this.m_byteLine2_6.BottomText = "--";
            this.m_byteLine2_6.Font = new Font("Tahoma", 9f);
            this.m_byteLine2_6.ForeColor = Color.FromArgb(0, 0, 0);
            this.m_byteLine2_6.Location = new Point(0x43, 0x15f);
            this.m_byteLine2_6.Name = "m_byteLine2_6";
            this.m_byteLine2_6.Size = new Size(0x21, 0x21);
            this.m_byteLine2_6.TabIndex = 0x2f6;
            this.m_byteLine2_6.Text = "--";
            this.m_byteLine2_6.TextInputManager = null;
            this.m_byteLine2_6.UseVisualStyleBackColor = false;
            this.m_byteLine2_2.AvsRegistrationName = null;
            this.m_byteLine2_2.BackColor = Color.Khaki;
            this.m_byteLine2_2.TopText = null;
            this.m_byteLine2_2.BottomText = "--";
            this.m_byteLine2_2.Font = new Font("Tahoma", 9f);
            this.m_byteLine2_2.ForeColor = Color.FromArgb(0, 0, 0);
            this.m_byteLine2_2.Location = new Point(0x43, 0xcf);
            this.m_byteLine2_2.Name = "m_byteLine2_2";
            this.m_byteLine2_2.Size = new Size(0x21, 0x21);
            this.m_byteLine2_2.TabIndex = 0x2ea;
            this.m_byteLine2_2.Text = "--";
            this.m_byteLine2_2.TextInputManager = null;
            this.m_byteLine2_2.UseVisualStyleBackColor = false;
            this.m_byteLine1_6.AvsRegistrationName = null;
            this.m_byteLine1_6.BackColor = Color.Khaki;
            this.m_byteLine1_6.TopText = null;
            this.m_byteLine1_6.BottomText = "--";
            this.m_byteLine1_6.Font = new Font("Tahoma", 9f);
            this.m_byteLine1_6.ForeColor = Color.FromArgb(0, 0, 0);
            this.m_byteLine1_6.Location = new Point(0x1f, 0x15f);
            this.m_byteLine1_6.Name = "m_byteLine1_6";
            this.m_byteLine1_6.Size = new Size(0x21, 0x21);
            this.m_byteLine1_6.TabIndex = 0x2f5;
            this.m_byteLine1_6.Text = "--";
            this.m_byteLine1_6.TextInputManager = null;
            this.m_byteLine1_6.UseVisualStyleBackColor = false;
            this.m_byteLine3_2.AvsRegistrationName = null;
            this.m_byteLine3_2.BackColor = Color.Khaki;
            this.m_byteLine3_2.TopText = null;
            this.m_byteLine3_2.BottomText = "--";
            this.m_byteLine3_2.Font = new Font("Tahoma", 9f);
            this.m_byteLine3_2.ForeColor = Color.FromArgb(0, 0, 0);
            this.m_byteLine3_2.Location = new Point(0x67, 0xcf);
            this.m_byteLine3_2.Name = "m_byteLine3_2";
            this.m_byteLine3_2.Size = new Size(0x21, 0x21);
            this.m_byteLine3_2.TabIndex = 0x2eb;
            this.m_byteLine3_2.Text = "--";
            this.m_byteLine3_2.TextInputManager = null;
            this.m_byteLine3_2.UseVisualStyleBackColor = false;
            this.m_byteLine3_5.AvsRegistrationName = null;
            this.m_byteLine3_5.BackColor = Color.Khaki;
            this.m_byteLine3_5.TopText = null;
            this.m_byteLine3_5.BottomText = "--";
            this.m_byteLine3_5.Font = new Font("Tahoma", 9f);
            this.m_byteLine3_5.ForeColor = Color.FromArgb(0, 0, 0);
            this.m_byteLine3_5.Location = new Point(0x67, 0x13b);
            this.m_byteLine3_5.Name = "m_byteLine3_5";
            this.m_byteLine3_5.Size = new Size(0x21, 0x21);
            this.m_byteLine3_5.TabIndex = 0x2f4;
            this.m_byteLine3_5.Text = "--";
            this.m_byteLine3_5.TextInputManager = null;
            this.m_byteLine3_5.UseVisualStyleBackColor = false;
            this.m_byteLine1_3.AvsRegistrationName = null;
            this.m_byteLine1_3.BackColor = Color.Khaki;
            this.m_byteLine1_3.TopText = null;
            this.m_byteLine1_3.BottomText = "--";
            this.m_byteLine1_3.Font = new Font("Tahoma", 9f);
            this.m_byteLine1_3.ForeColor = Color.FromArgb(0, 0, 0);
            this.m_byteLine1_3.Location = new Point(0x1f, 0xf3);
            this.m_byteLine1_3.Name = "m_byteLine1_3";
            this.m_byteLine1_3.Size = new Size(0x21, 0x21);
            this.m_byteLine1_3.TabIndex = 0x2ec;
            this.m_byteLine1_3.Text = "--";
            this.m_byteLine1_3.TextInputManager = null;
            this.m_byteLine1_3.UseVisualStyleBackColor = false;
            this.m_byteLine2_5.AvsRegistrationName = null;
            this.m_byteLine2_5.BackColor = Color.Khaki;
            this.m_byteLine2_5.TopText = null;
            this.m_byteLine2_5.BottomText = "--";
            this.m_byteLine2_5.Font = new Font("Tahoma", 9f);
            this.m_byteLine2_5.ForeColor = Color.FromArgb(0, 0, 0);
            this.m_byteLine2_5.Location = new Point(0x43, 0x13b);
            this.m_byteLine2_5.Name = "m_byteLine2_5";
            this.m_byteLine2_5.Size = new Size(0x21, 0x21);
            this.m_byteLine2_5.TabIndex = 0x2f3;
            this.m_byteLine2_5.Text = "--";
            this.m_byteLine2_5.TextInputManager = null;
            this.m_byteLine2_5.UseVisualStyleBackColor = false;
            this.m_byteLine2_3.AvsRegistrationName = null;
            this.m_byteLine2_3.BackColor = Color.Khaki;
            this.m_byteLine2_3.TopText = null;
            this.m_byteLine2_3.BottomText = "--";
            this.m_byteLine2_3.Font = new Font("Tahoma", 9f);
            this.m_byteLine2_3.ForeColor = Color.FromArgb(0, 0, 0);
            this.m_byteLine2_3.Location = new Point(0x43, 0xf3);
            this.m_byteLine2_3.Name = "m_byteLine2_3";
            this.m_byteLine2_3.Size = new Size(0x21, 0x21);
            this.m_byteLine2_3.TabIndex = 0x2ed;
            this.m_byteLine2_3.Text = "--";
            this.m_byteLine2_3.TextInputManager = null;
            this.m_byteLine2_3.UseVisualStyleBackColor = false;
            this.m_byteLine1_5.AvsRegistrationName = null;
            this.m_byteLine1_5.BackColor = Color.Khaki;
            this.m_byteLine1_5.TopText = null;
            this.m_byteLine1_5.BottomText = "--";
            this.m_byteLine1_5.Font = new Font("Tahoma", 9f);
            this.m_byteLine1_5.ForeColor = Color.FromArgb(0, 0, 0);
            this.m_byteLine1_5.Location = new Point(0x1f, 0x13b);
            this.m_byteLine1_5.Name = "m_byteLine1_5";
            this.m_byteLine1_5.Size = new Size(0x21, 0x21);
            this.m_byteLine1_5.TabIndex = 0x2f2;
            this.m_byteLine1_5.Text = "--";
            this.m_byteLine1_5.TextInputManager = null;
            this.m_byteLine1_5.UseVisualStyleBackColor = false;
            this.m_byteLine3_3.AvsRegistrationName = null;
            this.m_byteLine3_3.BackColor = Color.Khaki;
            this.m_byteLine3_3.TopText = null;
            this.m_byteLine3_3.BottomText = "--";
            this.m_byteLine3_3.Font = new Font("Tahoma", 9f);
            this.m_byteLine3_3.ForeColor = Color.FromArgb(0, 0, 0);
            this.m_byteLine3_3.Location = new Point(0x67, 0xf3);
            this.m_byteLine3_3.Name = "m_byteLine3_3";
            this.m_byteLine3_3.Size = new Size(0x21, 0x21);
            this.m_byteLine3_3.TabIndex = 750;
            this.m_byteLine3_3.Text = "--";
            this.m_byteLine3_3.TextInputManager = null;
            this.m_byteLine3_3.UseVisualStyleBackColor = false;
            this.m_byteLine3_4.AvsRegistrationName = null;
            this.m_byteLine3_4.BackColor = Color.Khaki;
            this.m_byteLine3_4.TopText = null;
            this.m_byteLine3_4.BottomText = "--";
            this.m_byteLine3_4.Font = new Font("Tahoma", 9f);
            this.m_byteLine3_4.ForeColor = Color.FromArgb(0, 0, 0);
            this.m_byteLine3_4.Location = new Point(0x67, 0x117);
            this.m_byteLine3_4.Name = "m_byteLine3_4";
            this.m_byteLine3_4.Size = new Size(0x21, 0x21);
            this.m_byteLine3_4.TabIndex = 0x2f1;
            this.m_byteLine3_4.Text = "--";
            this.m_byteLine3_4.TextInputManager = null;
            this.m_byteLine3_4.UseVisualStyleBackColor = false;
            this.m_byteLine1_4.AvsRegistrationName = null;
            this.m_byteLine1_4.BackColor = Color.Khaki;
            this.m_byteLine1_4.TopText = null;
            this.m_byteLine1_4.BottomText = "--";
            this.m_byteLine1_4.Font = new Font("Tahoma", 9f);
            this.m_byteLine1_4.ForeColor = Color.FromArgb(0, 0, 0);
            this.m_byteLine1_4.Location = new Point(0x1f, 0x117);
            this.m_byteLine1_4.Name = "m_byteLine1_4";
            this.m_byteLine1_4.Size = new Size(0x21, 0x21);
            this.m_byteLine1_4.TabIndex = 0x2ef;
            this.m_byteLine1_4.Text = "--";
            this.m_byteLine1_4.TextInputManager = null;
            this.m_byteLine1_4.UseVisualStyleBackColor = false;
            this.m_byteLine2_4.AvsRegistrationName = null;
            this.m_byteLine2_4.BackColor = Color.Khaki;
            this.m_byteLine2_4.TopText = null;
            this.m_byteLine2_4.BottomText = "--";
            this.m_byteLine2_4.Font = new Font("Tahoma", 9f);
            this.m_byteLine2_4.ForeColor = Color.FromArgb(0, 0, 0);
            this.m_byteLine2_4.Location = new Point(0x43, 0x117);
            this.m_byteLine2_4.Name = "m_byteLine2_4";
            this.m_byteLine2_4.Size = new Size(0x21, 0x21);
            this.m_byteLine2_4.TabIndex = 0x2f0;
            this.m_byteLine2_4.Text = "--";
            this.m_byteLine2_4.TextInputManager = null;
            this.m_byteLine2_4.UseVisualStyleBackColor = false;
            this.m_lblTimeslot.AvsRegistrationName = null;
            this.m_lblTimeslot.BackColor = Color.FromArgb(0xf2, 0xf2, 0xf2);
            this.m_lblTimeslot.Font = new Font("Tahoma", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.m_lblTimeslot.ForeColor = Color.FromArgb(0, 0, 0);
            this.m_lblTimeslot.Location = new Point(11, 0x10);
            this.m_lblTimeslot.Name = "m_lblTimeslot";
            this.m_lblTimeslot.Size = new Size(100, 0x17);
            this.m_lblTimeslot.TabIndex = 0x2dc;
            this.m_lblTimeslot.Text = "STS-1 Timeslot";
            this.m_lblTimeslot.TextAlign = ContentAlignment.MiddleLeft;
            this.m_btnDefaultAllOH.AvsRegistrationName = null;
            this.m_btnDefaultAllOH.Font = new Font("Tahoma", 9f);
            this.m_btnDefaultAllOH.ForeColor = Color.FromArgb(0, 0, 0);
            this.m_btnDefaultAllOH.Location = new Point(180, 0x15f);
            this.m_btnDefaultAllOH.Name = "m_btnDefaultAllOH";
            this.m_btnDefaultAllOH.RepeatKeyboardClick = false;
            this.m_btnDefaultAllOH.RepeatMouseClick = false;
            this.m_btnDefaultAllOH.Size = new Size(0x60, 0x20);
            this.m_btnDefaultAllOH.TabIndex = 0x2db;
            this.m_btnDefaultAllOH.Text = "Default all OH";
            this.m_btnDefaultAllOH.UseVisualStyleBackColor = true;
            this.m_lblVT.AvsRegistrationName = null;
            this.m_lblVT.BackColor = Color.FromArgb(0xf2, 0xf2, 0xf2);
            this.m_lblVT.Font = new Font("Tahoma", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.m_lblVT.ForeColor = Color.FromArgb(0, 0, 0);
            this.m_lblVT.Location = new Point(0xb3, 0x2d);
            this.m_lblVT.Name = "m_lblVT";
            this.m_lblVT.Size = new Size(0x21, 15);
            this.m_lblVT.TabIndex = 0x2da;
            this.m_lblVT.Text = "VT";
            this.m_lblVT.TextAlign = ContentAlignment.MiddleCenter;
            this.m_lblSTS.AvsRegistrationName = null;
            this.m_lblSTS.BackColor = Color.FromArgb(0xf2, 0xf2, 0xf2);
            this.m_lblSTS.Font = new Font("Tahoma", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.m_lblSTS.ForeColor = Color.FromArgb(0, 0, 0);
            this.m_lblSTS.Location = new Point(0x8f, 0x2d);
            this.m_lblSTS.Name = "m_lblSTS";
            this.m_lblSTS.Size = new Size(0x21, 15);
            this.m_lblSTS.TabIndex = 0x2d9;
            this.m_lblSTS.Text = "STS";
            this.m_lblSTS.TextAlign = ContentAlignment.MiddleCenter;
            this.m_lblTransportOH.AvsRegistrationName = null;
            this.m_lblTransportOH.BackColor = Color.FromArgb(0xf2, 0xf2, 0xf2);
            this.m_lblTransportOH.Font = new Font("Tahoma", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.m_lblTransportOH.ForeColor = Color.FromArgb(0, 0, 0);
            this.m_lblTransportOH.Location = new Point(0x1c, 0x2d);
            this.m_lblTransportOH.Name = "m_lblTransportOH";
            this.m_lblTransportOH.Size = new Size(0x57, 15);
            this.m_lblTransportOH.TabIndex = 0x2d4;
            this.m_lblTransportOH.Text = "Transport OH";
            this.m_lblTransportOH.TextAlign = ContentAlignment.MiddleLeft;
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(0xf2, 0xf2, 0xf2);
            base.Controls.Add(this.m_gbTx);
            base.Name = "OhControlSonetTx";
            base.Size = new Size(0x121, 0x192);
            this.m_gbTx.ResumeLayout(false);
            base.ResumeLayout(false);
        }
    }
}
