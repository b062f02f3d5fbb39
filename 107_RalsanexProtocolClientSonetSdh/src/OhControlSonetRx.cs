/*
 * A receive-side overhead panel for WinForms: a group box holds a grid of OHByteDisplay tiles, an
 * STS-1 timeslot box and several byte detail panels that start hidden. The constructor lays out
 * the controls and applies localized captions. It then passes every ICheckableControl child of the
 * group box to a CheckableRadioGroup. OnWrapControlsInViewItems uses the supplied factory to wrap
 * the timeslot box and each tile as view items, which the IOhSonetRxView properties expose. The
 * detail panels are exposed directly as controls, LopVisible toggles the VT column, and Dispose
 * empties the radio group.
 */
namespace Ralsanex.Protocol.Client.SonetSdh {
    using System.Collections.Generic;
    using System.Windows.Forms;
    using Ralsanex.Kernos.Windows.Controls;
    using Ralsanex.Protocol.Application.FrameworkTypes;
    using Ralsanex.Protocol.Application.UI;
    using Ralsanex.Protocol.Client.SonetSdh.Properties;

    /// <summary>
    /// Implements the view through two kinds of members: factory-made view items for the tiles and
    /// the timeslot box, and the detail controls returned as they are.
    /// </summary>
    public class OhControlSonetRx : ApplicationControl, IOhSonetRxView {
        public OhControlSonetRx() {
            // InitializeComponent must run first, because LoadStrings and the scan below
            // dereference the fields it creates.
            InitializeComponent();
            LoadStrings();

            // Only direct children of m_gbRx that implement ICheckableControl are collected;
            // checkable controls placed anywhere else never join the group.
            List<ICheckableControl> checkableControls = new List<ICheckableControl>();
            foreach(Control control in m_gbRx.Controls) {
                ICheckableControl checkableControl = control as ICheckableControl;
                if(checkableControl != null) {
                    checkableControls.Add(checkableControl);
                }
            }
            // The group receives the list once, so controls added to m_gbRx after construction are
            // not part of it.
            m_checkableRadioGroup.SetControls(checkableControls);
        }

        /// <summary>
        /// Replaces designer captions with localized text. Only the STS and VT tiles, A1, A2, H1–H3
        /// and B2 receive a ByteName here; every other tile keeps the null ByteName set in
        /// InitializeComponent.
        /// </summary>
        private void LoadStrings() {
            m_lblTransportOH.Text = LanguageResources.TransportOH;
            m_lblVT.Text = LanguageResources.VT;
            m_lblSTS.Text = LanguageResources.STS;
            m_lblTimeslot.Text = LanguageResources.STS1Timeslot;

            m_byteSTSJ1.ByteName = LanguageResources.J1;
            m_byteSTSB3.ByteName = LanguageResources.B3;
            m_byteSTSC2.ByteName = LanguageResources.C2;
            m_byteSTSG1.ByteName = LanguageResources.G1;
            m_byteSTSF2.ByteName = LanguageResources.F2;
            m_byteSTSH4.ByteName = LanguageResources.H4;
            m_byteSTSZ3.ByteName = LanguageResources.Z3;
            m_byteSTSZ4.ByteName = LanguageResources.Z4;
            m_byteSTSN1.ByteName = LanguageResources.N1;
            m_byteVTV5.ByteName = LanguageResources.V5;
            m_byteVTJ2.ByteName = LanguageResources.J2;
            m_byteVTZ6.ByteName = LanguageResources.Z6;
            m_byteVTZ7.ByteName = LanguageResources.Z7;
            // Tile field names give column, then row. m_byteSection1_1 sits at (31,63), which is
            // column 1, row 1, so it is A1. m_byteLine1_2 sits at (31,207), column 1 of the second
            // line row, so it is B2.
            m_byteSection1_1.ByteName = LanguageResources.A1;
            m_byteSection2_1.ByteName = LanguageResources.A2;
            m_byteLine1_1.ByteName = LanguageResources.H1;
            m_byteLine2_1.ByteName = LanguageResources.H2;
            m_byteLine3_1.ByteName = LanguageResources.H3;
            m_byteLine1_2.ByteName = LanguageResources.B2;
        }

        /// <summary>
        /// Maps grid tiles to overhead byte names row by row across columns 1–3. For example, the
        /// second section row (Section1_2, 2_2, 3_2) becomes B1, E1 and F1. Every property assigned
        /// here stays null until this method has run.
        /// </summary>
        protected override void OnWrapControlsInViewItems(IApplicationUIFactory factory) {
            // The timeslot box is the only control given an incremental text view item; every
            // other item here is a byte display item.
            Timeslot = factory.CreateIncrementalTextViewItem(m_tbTimeslot);
            SectionA1 = factory.CreateOhByteDisplayViewItem(m_byteSection1_1);
            SectionA2 = factory.CreateOhByteDisplayViewItem(m_byteSection2_1);
            SectionJ0Z0 = factory.CreateOhByteDisplayViewItem(m_byteSection3_1);
            SectionB1 = factory.CreateOhByteDisplayViewItem(m_byteSection1_2);
            SectionE1 = factory.CreateOhByteDisplayViewItem(m_byteSection2_2);
            SectionF1 = factory.CreateOhByteDisplayViewItem(m_byteSection3_2);
            SectionD1 = factory.CreateOhByteDisplayViewItem(m_byteSection1_3);
            SectionD2 = factory.CreateOhByteDisplayViewItem(m_byteSection2_3);
            SectionD3 = factory.CreateOhByteDisplayViewItem(m_byteSection3_3);
            LineH1 = factory.CreateOhByteDisplayViewItem(m_byteLine1_1);
            LineH2 = factory.CreateOhByteDisplayViewItem(m_byteLine2_1);
            LineH3 = factory.CreateOhByteDisplayViewItem(m_byteLine3_1);
            LineB2 = factory.CreateOhByteDisplayViewItem(m_byteLine1_2);
            LineK1 = factory.CreateOhByteDisplayViewItem(m_byteLine2_2);
            LineK2 = factory.CreateOhByteDisplayViewItem(m_byteLine3_2);
            LineD4 = factory.CreateOhByteDisplayViewItem(m_byteLine1_3);
            LineD5 = factory.CreateOhByteDisplayViewItem(m_byteLine2_3);
            LineD6 = factory.CreateOhByteDisplayViewItem(m_byteLine3_3);
            LineD7 = factory.CreateOhByteDisplayViewItem(m_byteLine1_4);
            LineD8 = factory.CreateOhByteDisplayViewItem(m_byteLine2_4);
            LineD9 = factory.CreateOhByteDisplayViewItem(m_byteLine3_4);
            LineD10 = factory.CreateOhByteDisplayViewItem(m_byteLine1_5);
            LineD11 = factory.CreateOhByteDisplayViewItem(m_byteLine2_5);
            LineD12 = factory.CreateOhByteDisplayViewItem(m_byteLine3_5);
            // A single tile on this last line row carries a combined name, such as S1/Z1 or
            // M0/M1/Z2.
            LineS1Z1 = factory.CreateOhByteDisplayViewItem(m_byteLine1_6);
            LineM0M1Z2 = factory.CreateOhByteDisplayViewItem(m_byteLine2_6);
            LineE2 = factory.CreateOhByteDisplayViewItem(m_byteLine3_6);
            HopJ1 = factory.CreateOhByteDisplayViewItem(m_byteSTSJ1);
            HopB3 = factory.CreateOhByteDisplayViewItem(m_byteSTSB3);
            HopC2 = factory.CreateOhByteDisplayViewItem(m_byteSTSC2);
            HopG1 = factory.CreateOhByteDisplayViewItem(m_byteSTSG1);
            HopF2 = factory.CreateOhByteDisplayViewItem(m_byteSTSF2);
            HopH4 = factory.CreateOhByteDisplayViewItem(m_byteSTSH4);
            HopZ3 = factory.CreateOhByteDisplayViewItem(m_byteSTSZ3);
            HopZ4 = factory.CreateOhByteDisplayViewItem(m_byteSTSZ4);
            HopN1 = factory.CreateOhByteDisplayViewItem(m_byteSTSN1);
            LopV5 = factory.CreateOhByteDisplayViewItem(m_byteVTV5);
            LopJ2 = factory.CreateOhByteDisplayViewItem(m_byteVTJ2);
            LopZ6 = factory.CreateOhByteDisplayViewItem(m_byteVTZ6);
            LopZ7 = factory.CreateOhByteDisplayViewItem(m_byteVTZ7);
        }

        /// <summary>
        /// Set only by OnWrapControlsInViewItems; the private setter keeps callers from replacing
        /// it.
        /// </summary>
        public IIncrementalTextViewItem Timeslot { get; private set; }
        /// <summary>
        /// Unlike the byte items, these five detail views return the designer controls themselves.
        /// They are usable right after construction, but they start with Visible set to false.
        /// </summary>
        public IGenericOhByteDetailViewItem GenericByteDetailViewItem { get { return m_ohByteDetail; } }
        public IS1OhByteDetailViewItem S1ByteDetailViewItem { get { return m_s1ByteDetail; } }
        public IH1OhByteDetailViewItem H1ByteDetailViewItem { get { return m_h1ByteDetail; } }
        public IG1ByteDetailViewItem G1ByteDetailViewItem { get { return m_g1ByteDetail; } }
        public IV5OhByteDetailViewItem V5ByteDetailViewItem { get { return m_v5ByteDetail; } }

        /// <summary>
        /// A write-only setter. It shows or hides only the four VT tiles and the VT label; the STS
        /// column and its label are not affected.
        /// </summary>
        public bool LopVisible {
            set {
                m_byteVTV5.Visible = value;
                m_byteVTJ2.Visible = value;
                m_byteVTZ6.Visible = value;
                m_byteVTZ7.Visible = value;

                m_lblVT.Visible = value;
            }
        }

        /// <summary>
        /// Each property below wraps the tile named in OnWrapControlsInViewItems. A changed grid
        /// mapping must be updated there, not here.
        /// </summary>
        public IOhByteDisplayViewItem SectionA1 { get; private set; }
        public IOhByteDisplayViewItem SectionA2 { get; private set; }
        public IOhByteDisplayViewItem SectionJ0Z0 { get; private set; }
        public IOhByteDisplayViewItem SectionB1 { get; private set; }
        public IOhByteDisplayViewItem SectionE1 { get; private set; }
        public IOhByteDisplayViewItem SectionF1 { get; private set; }
        public IOhByteDisplayViewItem SectionD1 { get; private set; }
        public IOhByteDisplayViewItem SectionD2 { get; private set; }
        public IOhByteDisplayViewItem SectionD3 { get; private set; }
        public IOhByteDisplayViewItem LineH1 { get; private set; }
        public IOhByteDisplayViewItem LineH2 { get; private set; }
        public IOhByteDisplayViewItem LineH3 { get; private set; }
        public IOhByteDisplayViewItem LineB2 { get; private set; }
        public IOhByteDisplayViewItem LineK1 { get; private set; }
        public IOhByteDisplayViewItem LineK2 { get; private set; }
        public IOhByteDisplayViewItem LineD4 { get; private set; }
        public IOhByteDisplayViewItem LineD5 { get; private set; }
        public IOhByteDisplayViewItem LineD6 { get; private set; }
        public IOhByteDisplayViewItem LineD7 { get; private set; }
        public IOhByteDisplayViewItem LineD8 { get; private set; }
        public IOhByteDisplayViewItem LineD9 { get; private set; }
        public IOhByteDisplayViewItem LineD10 { get; private set; }
        public IOhByteDisplayViewItem LineD11 { get; private set; }
        public IOhByteDisplayViewItem LineD12 { get; private set; }
        public IOhByteDisplayViewItem LineS1Z1 { get; private set; }
        public IOhByteDisplayViewItem LineM0M1Z2 { get; private set; }
        public IOhByteDisplayViewItem LineE2 { get; private set; }
        public IOhByteDisplayViewItem HopJ1 { get; private set; }
        public IOhByteDisplayViewItem HopB3 { get; private set; }
        public IOhByteDisplayViewItem HopC2 { get; private set; }
        public IOhByteDisplayViewItem HopG1 { get; private set; }
        public IOhByteDisplayViewItem HopF2 { get; private set; }
        public IOhByteDisplayViewItem HopH4 { get; private set; }
        public IOhByteDisplayViewItem HopZ3 { get; private set; }
        public IOhByteDisplayViewItem HopZ4 { get; private set; }
        public IOhByteDisplayViewItem HopN1 { get; private set; }
        public IOhByteDisplayViewItem LopV5 { get; private set; }
        public IOhByteDisplayViewItem LopJ2 { get; private set; }
        public IOhByteDisplayViewItem LopZ6 { get; private set; }
        public IOhByteDisplayViewItem LopZ7 { get; private set; }

        /// <summary>
        /// ClearControls runs whether disposing is true or false, and it runs before base.Dispose
        /// tears down the child controls.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if(disposing && (components != null)) {
                components.Dispose();
            }
            m_checkableRadioGroup.ClearControls();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out 33×33 tiles on a 36-pixel pitch. The section rows sit at y 63–135 and the line
        /// rows at y 171–351, in columns x 31, 67 and 103. The STS column is at x 143 and the VT
        /// column at x 179. Colors mark the groups: LightSteelBlue for section, MistyRose for the
        /// first line row and STS, Khaki for the other line rows, and PaleTurquoise for VT. The
        /// detail panels overlap at the right and start hidden, and only m_byteSection1_1 starts
        /// Checked.
        /// </summary>
        private void InitializeComponent() {
            this.m_gbRx = new XGroupBox();
            this.m_tbTimeslot = new IncrementalTextBox();
            this.m_lblLineMs = new GradientLabel();
            this.m_lblSectionMs = new GradientLabel();
            this.m_ohByteDetail = new OHByteDetailControl();
            this.m_byteLine1_1 = new OHByteDisplay();
            this.m_lblTimeslot = new XLabel();
            this.m_byteLine2_1 = new OHByteDisplay();
            this.m_byteVTZ6 = new OHByteDisplay();
            this.m_byteLine3_1 = new OHByteDisplay();
            this.m_byteVTJ2 = new OHByteDisplay();
            this.m_lblTransportOH = new XLabel();
            this.m_byteVTV5 = new OHByteDisplay();
            this.m_lblSTS = new XLabel();
            this.m_byteVTZ7 = new OHByteDisplay();
            this.m_lblVT = new XLabel();
            this.m_byteSTSN1 = new OHByteDisplay();
            this.m_byteSection1_1 = new OHByteDisplay();
            this.m_byteSTSZ4 = new OHByteDisplay();
            this.m_byteSection2_1 = new OHByteDisplay();
            this.m_byteSTSZ3 = new OHByteDisplay();
            this.m_byteSection3_1 = new OHByteDisplay();
            this.m_byteSTSH4 = new OHByteDisplay();
            this.m_byteSection1_2 = new OHByteDisplay();
            this.m_byteSTSF2 = new OHByteDisplay();
            this.m_byteSection2_2 = new OHByteDisplay();
            this.m_byteSTSC2 = new OHByteDisplay();
            this.m_byteSection3_2 = new OHByteDisplay();
            this.m_byteSTSB3 = new OHByteDisplay();
            this.m_byteSection1_3 = new OHByteDisplay();
            this.m_byteSTSJ1 = new OHByteDisplay();
            this.m_byteSection2_3 = new OHByteDisplay();
            this.m_byteSTSG1 = new OHByteDisplay();
            this.m_byteSection3_3 = new OHByteDisplay();
            this.m_byteLine3_6 = new OHByteDisplay();
            this.m_byteLine1_2 = new OHByteDisplay();
            this.m_byteLine2_6 = new OHByteDisplay();
            this.m_byteLine2_2 = new OHByteDisplay();
            this.m_byteLine1_6 = new OHByteDisplay();
            this.m_byteLine3_2 = new OHByteDisplay();
            this.m_byteLine3_5 = new OHByteDisplay();
            this.m_byteLine1_3 = new OHByteDisplay();
            this.m_byteLine2_5 = new OHByteDisplay();
            this.m_byteLine2_3 = new OHByteDisplay();
            this.m_byteLine1_5 = new OHByteDisplay();
            this.m_byteLine3_3 = new OHByteDisplay();
            this.m_byteLine3_4 = new OHByteDisplay();
            this.m_byteLine1_4 = new OHByteDisplay();
            this.m_byteLine2_4 = new OHByteDisplay();
            this.m_v5ByteDetail = new V5ByteDetailsControl();
            this.m_h1ByteDetail = new H1ByteDetailsControl();
            this.m_g1ByteDetail = new G1ByteDetailsControl();
            this.m_s1ByteDetail = new S1ByteDetailsControl();
            this.m_gbRx.SuspendLayout();
            this.SuspendLayout();

            this.m_gbRx.AvsRegistrationName = "RXGroupBox";
            this.m_gbRx.Controls.Add(this.m_tbTimeslot);
            this.m_gbRx.Controls.Add(this.m_lblLineMs);
            this.m_gbRx.Controls.Add(this.m_lblSectionMs);
            this.m_gbRx.Controls.Add(this.m_ohByteDetail);
            this.m_gbRx.Controls.Add(this.m_byteLine1_1);
            this.m_gbRx.Controls.Add(this.m_lblTimeslot);
            this.m_gbRx.Controls.Add(this.m_byteLine2_1);
            this.m_gbRx.Controls.Add(this.m_byteVTZ6);
            this.m_gbRx.Controls.Add(this.m_byteLine3_1);
            this.m_gbRx.Controls.Add(this.m_byteVTJ2);
            this.m_gbRx.Controls.Add(this.m_lblTransportOH);
            this.m_gbRx.Controls.Add(this.m_byteVTV5);
            this.m_gbRx.Controls.Add(this.m_lblSTS);
            this.m_gbRx.Controls.Add(this.m_byteVTZ7);
            this.m_gbRx.Controls.Add(this.m_lblVT);
            this.m_gbRx.Controls.Add(this.m_byteSTSN1);
            this.m_gbRx.Controls.Add(this.m_byteSection1_1);
            this.m_gbRx.Controls.Add(this.m_byteSTSZ4);
            this.m_gbRx.Controls.Add(this.m_byteSection2_1);
            this.m_gbRx.Controls.Add(this.m_byteSTSZ3);
            this.m_gbRx.Controls.Add(this.m_byteSection3_1);
            this.m_gbRx.Controls.Add(this.m_byteSTSH4);
            this.m_gbRx.Controls.Add(this.m_byteSection1_2);
            this.m_gbRx.Controls.Add(this.m_byteSTSF2);
            this.m_gbRx.Controls.Add(this.m_byteSection2_2);
            this.m_gbRx.Controls.Add(this.m_byteSTSC2);
            this.m_gbRx.Controls.Add(this.m_byteSection3_2);
            this.m_gbRx.Controls.Add(this.m_byteSTSB3);
            this.m_gbRx.Controls.Add(this.m_byteSection1_3);
            this.m_gbRx.Controls.Add(this.m_byteSTSJ1);
            this.m_gbRx.Controls.Add(this.m_byteSection2_3);
            this.m_gbRx.Controls.Add(this.m_byteSTSG1);
            this.m_gbRx.Controls.Add(this.m_byteSection3_3);
            this.m_gbRx.Controls.Add(this.m_byteLine3_6);
            this.m_gbRx.Controls.Add(this.m_byteLine1_2);
            this.m_gbRx.Controls.Add(this.m_byteLine2_6);
            this.m_gbRx.Controls.Add(this.m_byteLine2_2);
            this.m_gbRx.Controls.Add(this.m_byteLine1_6);
            this.m_gbRx.Controls.Add(this.m_byteLine3_2);
            this.m_gbRx.Controls.Add(this.m_byteLine3_5);
            this.m_gbRx.Controls.Add(this.m_byteLine1_3);
            this.m_gbRx.Controls.Add(this.m_byteLine2_5);
            this.m_gbRx.Controls.Add(this.m_byteLine2_3);
            this.m_gbRx.Controls.Add(this.m_byteLine1_5);
            this.m_gbRx.Controls.Add(this.m_byteLine3_3);
            this.m_gbRx.Controls.Add(this.m_byteLine3_4);
            this.m_gbRx.Controls.Add(this.m_byteLine1_4);
            this.m_gbRx.Controls.Add(this.m_byteLine2_4);
            this.m_gbRx.Controls.Add(this.m_v5ByteDetail);
            this.m_gbRx.Controls.Add(this.m_h1ByteDetail);
            this.m_gbRx.Controls.Add(this.m_g1ByteDetail);
            this.m_gbRx.Controls.Add(this.m_s1ByteDetail);
            this.m_gbRx.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_gbRx.Location = new System.Drawing.Point(0, 0);
            this.m_gbRx.Name = "m_gbRx";
            this.m_gbRx.Size = new System.Drawing.Size(366, 402);
            this.m_gbRx.TabIndex = 686;
            this.m_gbRx.TabStop = false;
            this.m_gbRx.Text = "RX";

            this.m_tbTimeslot.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_tbTimeslot.Location = new System.Drawing.Point(116, 16);
            this.m_tbTimeslot.MaximumSize = new System.Drawing.Size(2000, 26);
            this.m_tbTimeslot.MinimumSize = new System.Drawing.Size(60, 20);
            this.m_tbTimeslot.Name = "m_tbTimeslot";
            this.m_tbTimeslot.Size = new System.Drawing.Size(107, 26);
            this.m_tbTimeslot.TabIndex = 791;

            this.m_lblLineMs.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Bottom | AnchorStyles.Right; 
            this.m_lblLineMs.AvsRegistrationName = "LblScenarioContext";
            this.m_lblLineMs.BackColor = System.Drawing.Color.Khaki;
            this.m_lblLineMs.DrawingMode = GradientLabelDrawingMode.TwoColorGradient;
            this.m_lblLineMs.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_lblLineMs.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblLineMs.GradientEndColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblLineMs.GradientStartColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(220)))), ((int)(((byte)(235)))));
            this.m_lblLineMs.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.m_lblLineMs.Location = new System.Drawing.Point(11, 171);
            this.m_lblLineMs.Name = "m_lblLineMs";
            this.m_lblLineMs.Size = new System.Drawing.Size(16, 213);
            this.m_lblLineMs.TabIndex = 790;
            this.m_lblLineMs.Text = "LINE";
            this.m_lblLineMs.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_lblLineMs.VerticalText = true;

            this.m_lblSectionMs.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Bottom | AnchorStyles.Right; 
            this.m_lblSectionMs.AvsRegistrationName = "LblScenarioContext";
            this.m_lblSectionMs.BackColor = System.Drawing.Color.LightSteelBlue;
            this.m_lblSectionMs.DrawingMode = GradientLabelDrawingMode.TwoColorGradient;
            this.m_lblSectionMs.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_lblSectionMs.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblSectionMs.GradientEndColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblSectionMs.GradientStartColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(220)))), ((int)(((byte)(235)))));
            this.m_lblSectionMs.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.m_lblSectionMs.Location = new System.Drawing.Point(11, 63);
            this.m_lblSectionMs.Name = "m_lblSectionMs";
            this.m_lblSectionMs.Size = new System.Drawing.Size(16, 105);
            this.m_lblSectionMs.TabIndex = 789;
            this.m_lblSectionMs.Text = "SECTION";
            this.m_lblSectionMs.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_lblSectionMs.VerticalText = true;

            this.m_ohByteDetail.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_ohByteDetail.Location = new System.Drawing.Point(184, 330);
            this.m_ohByteDetail.Name = "m_ohByteDetail";
            this.m_ohByteDetail.Size = new System.Drawing.Size(172, 59);
            this.m_ohByteDetail.TabIndex = 639;
            this.m_ohByteDetail.Visible = false;

            this.m_byteLine1_1.BackColor = System.Drawing.Color.MistyRose;
            this.m_byteLine1_1.ByteName = null;
            this.m_byteLine1_1.ByteValue = "--";
            this.m_byteLine1_1.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteLine1_1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_byteLine1_1.Location = new System.Drawing.Point(31, 171);
            this.m_byteLine1_1.Name = "m_byteLine1_1";
            this.m_byteLine1_1.Size = new System.Drawing.Size(33, 33);
            this.m_byteLine1_1.TabIndex = 638;
            this.m_byteLine1_1.UncheckOnClick = false;

            this.m_lblTimeslot.AvsExcluded = true;
            this.m_lblTimeslot.AvsRegistrationName = "STSTimeslotLabel";
            this.m_lblTimeslot.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblTimeslot.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_lblTimeslot.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblTimeslot.Location = new System.Drawing.Point(9, 18);
            this.m_lblTimeslot.Name = "m_lblTimeslot";
            this.m_lblTimeslot.Size = new System.Drawing.Size(100, 23);
            this.m_lblTimeslot.TabIndex = 184;
            this.m_lblTimeslot.Text = "STS-1 Timeslot";
            this.m_lblTimeslot.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

            this.m_byteLine2_1.BackColor = System.Drawing.Color.MistyRose;
            this.m_byteLine2_1.ByteName = null;
            this.m_byteLine2_1.ByteValue = "--";
            this.m_byteLine2_1.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteLine2_1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_byteLine2_1.Location = new System.Drawing.Point(67, 171);
            this.m_byteLine2_1.Name = "m_byteLine2_1";
            this.m_byteLine2_1.Size = new System.Drawing.Size(33, 33);
            this.m_byteLine2_1.TabIndex = 596;
            this.m_byteLine2_1.UncheckOnClick = false;

            this.m_byteVTZ6.BackColor = System.Drawing.Color.PaleTurquoise;
            this.m_byteVTZ6.ByteName = null;
            this.m_byteVTZ6.ByteValue = "--";
            this.m_byteVTZ6.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteVTZ6.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_byteVTZ6.Location = new System.Drawing.Point(179, 135);
            this.m_byteVTZ6.Name = "m_byteVTZ6";
            this.m_byteVTZ6.Size = new System.Drawing.Size(33, 33);
            this.m_byteVTZ6.TabIndex = 637;
            this.m_byteVTZ6.UncheckOnClick = false;

            this.m_byteLine3_1.BackColor = System.Drawing.Color.MistyRose;
            this.m_byteLine3_1.ByteName = null;
            this.m_byteLine3_1.ByteValue = "--";
            this.m_byteLine3_1.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteLine3_1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_byteLine3_1.Location = new System.Drawing.Point(103, 171);
            this.m_byteLine3_1.Name = "m_byteLine3_1";
            this.m_byteLine3_1.Size = new System.Drawing.Size(33, 33);
            this.m_byteLine3_1.TabIndex = 597;
            this.m_byteLine3_1.UncheckOnClick = false;

            this.m_byteVTJ2.BackColor = System.Drawing.Color.PaleTurquoise;
            this.m_byteVTJ2.ByteName = null;
            this.m_byteVTJ2.ByteValue = "--";
            this.m_byteVTJ2.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteVTJ2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_byteVTJ2.Location = new System.Drawing.Point(179, 99);
            this.m_byteVTJ2.Name = "m_byteVTJ2";
            this.m_byteVTJ2.Size = new System.Drawing.Size(33, 33);
            this.m_byteVTJ2.TabIndex = 636;
            this.m_byteVTJ2.UncheckOnClick = false;

            this.m_lblTransportOH.AvsExcluded = true;
            this.m_lblTransportOH.AvsRegistrationName = "TransportOHLabel";
            this.m_lblTransportOH.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblTransportOH.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_lblTransportOH.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblTransportOH.Location = new System.Drawing.Point(27, 45);
            this.m_lblTransportOH.Name = "m_lblTransportOH";
            this.m_lblTransportOH.Size = new System.Drawing.Size(87, 15);
            this.m_lblTransportOH.TabIndex = 598;
            this.m_lblTransportOH.Text = "Transport OH";
            this.m_lblTransportOH.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

            this.m_byteVTV5.BackColor = System.Drawing.Color.PaleTurquoise;
            this.m_byteVTV5.ByteName = null;
            this.m_byteVTV5.ByteValue = "--";
            this.m_byteVTV5.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteVTV5.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_byteVTV5.Location = new System.Drawing.Point(179, 63);
            this.m_byteVTV5.Name = "m_byteVTV5";
            this.m_byteVTV5.Size = new System.Drawing.Size(33, 33);
            this.m_byteVTV5.TabIndex = 635;
            this.m_byteVTV5.UncheckOnClick = false;

            this.m_lblSTS.AvsExcluded = true;
            this.m_lblSTS.AvsRegistrationName = "STSLabel";
            this.m_lblSTS.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblSTS.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_lblSTS.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblSTS.Location = new System.Drawing.Point(143, 45);
            this.m_lblSTS.Name = "m_lblSTS";
            this.m_lblSTS.Size = new System.Drawing.Size(33, 15);
            this.m_lblSTS.TabIndex = 599;
            this.m_lblSTS.Text = "STS";
            this.m_lblSTS.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

            this.m_byteVTZ7.BackColor = System.Drawing.Color.PaleTurquoise;
            this.m_byteVTZ7.ByteName = null;
            this.m_byteVTZ7.ByteValue = "--";
            this.m_byteVTZ7.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteVTZ7.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_byteVTZ7.Location = new System.Drawing.Point(179, 171);
            this.m_byteVTZ7.Name = "m_byteVTZ7";
            this.m_byteVTZ7.Size = new System.Drawing.Size(33, 33);
            this.m_byteVTZ7.TabIndex = 634;
            this.m_byteVTZ7.UncheckOnClick = false;

            this.m_lblVT.AvsExcluded = true;
            this.m_lblVT.AvsRegistrationName = "VTLabel";
            this.m_lblVT.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblVT.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_lblVT.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblVT.Location = new System.Drawing.Point(179, 45);
            this.m_lblVT.Name = "m_lblVT";
            this.m_lblVT.Size = new System.Drawing.Size(33, 15);
            this.m_lblVT.TabIndex = 600;
            this.m_lblVT.Text = "VT";
            this.m_lblVT.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

            this.m_byteSTSN1.BackColor = System.Drawing.Color.MistyRose;
            this.m_byteSTSN1.ByteName = null;
            this.m_byteSTSN1.ByteValue = "--";
            this.m_byteSTSN1.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteSTSN1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_byteSTSN1.Location = new System.Drawing.Point(143, 351);
            this.m_byteSTSN1.Name = "m_byteSTSN1";
            this.m_byteSTSN1.Size = new System.Drawing.Size(33, 33);
            this.m_byteSTSN1.TabIndex = 633;
            this.m_byteSTSN1.UncheckOnClick = false;

            this.m_byteSection1_1.BackColor = System.Drawing.Color.LightSteelBlue;
            this.m_byteSection1_1.ByteName = null;
            this.m_byteSection1_1.ByteValue = "--";
            this.m_byteSection1_1.Checked = true;
            this.m_byteSection1_1.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteSection1_1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_byteSection1_1.Location = new System.Drawing.Point(31, 63);
            this.m_byteSection1_1.Name = "m_byteSection1_1";
            this.m_byteSection1_1.Size = new System.Drawing.Size(33, 33);
            this.m_byteSection1_1.TabIndex = 601;
            this.m_byteSection1_1.UncheckOnClick = false;

            this.m_byteSTSZ4.BackColor = System.Drawing.Color.MistyRose;
            this.m_byteSTSZ4.ByteName = null;
            this.m_byteSTSZ4.ByteValue = "--";
            this.m_byteSTSZ4.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteSTSZ4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_byteSTSZ4.Location = new System.Drawing.Point(143, 315);
            this.m_byteSTSZ4.Name = "m_byteSTSZ4";
            this.m_byteSTSZ4.Size = new System.Drawing.Size(33, 33);
            this.m_byteSTSZ4.TabIndex = 632;
            this.m_byteSTSZ4.UncheckOnClick = false;

            this.m_byteSection2_1.BackColor = System.Drawing.Color.LightSteelBlue;
            this.m_byteSection2_1.ByteName = null;
            this.m_byteSection2_1.ByteValue = "--";
            this.m_byteSection2_1.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteSection2_1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_byteSection2_1.Location = new System.Drawing.Point(67, 63);
            this.m_byteSection2_1.Name = "m_byteSection2_1";
            this.m_byteSection2_1.Size = new System.Drawing.Size(33, 33);
            this.m_byteSection2_1.TabIndex = 602;
            this.m_byteSection2_1.UncheckOnClick = false;

            this.m_byteSTSZ3.BackColor = System.Drawing.Color.MistyRose;
            this.m_byteSTSZ3.ByteName = null;
            this.m_byteSTSZ3.ByteValue = "--";
            this.m_byteSTSZ3.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteSTSZ3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_byteSTSZ3.Location = new System.Drawing.Point(143, 279);
            this.m_byteSTSZ3.Name = "m_byteSTSZ3";
            this.m_byteSTSZ3.Size = new System.Drawing.Size(33, 33);
            this.m_byteSTSZ3.TabIndex = 631;
            this.m_byteSTSZ3.UncheckOnClick = false;

            this.m_byteSection3_1.BackColor = System.Drawing.Color.LightSteelBlue;
            this.m_byteSection3_1.ByteName = null;
            this.m_byteSection3_1.ByteValue = "--";
            this.m_byteSection3_1.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteSection3_1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_byteSection3_1.Location = new System.Drawing.Point(103, 63);
            this.m_byteSection3_1.Name = "m_byteSection3_1";
            this.m_byteSection3_1.Size = new System.Drawing.Size(33, 33);
            this.m_byteSection3_1.TabIndex = 603;
            this.m_byteSection3_1.UncheckOnClick = false;

            this.m_byteSTSH4.BackColor = System.Drawing.Color.MistyRose;
            this.m_byteSTSH4.ByteName = null;
            this.m_byteSTSH4.ByteValue = "--";
            this.m_byteSTSH4.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteSTSH4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_byteSTSH4.Location = new System.Drawing.Point(143, 243);
            this.m_byteSTSH4.Name = "m_byteSTSH4";
            this.m_byteSTSH4.Size = new System.Drawing.Size(33, 33);
            this.m_byteSTSH4.TabIndex = 630;
            this.m_byteSTSH4.UncheckOnClick = false;

            this.m_byteSection1_2.BackColor = System.Drawing.Color.LightSteelBlue;
            this.m_byteSection1_2.ByteName = null;
            this.m_byteSection1_2.ByteValue = "--";
            this.m_byteSection1_2.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteSection1_2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_byteSection1_2.Location = new System.Drawing.Point(31, 99);
            this.m_byteSection1_2.Name = "m_byteSection1_2";
            this.m_byteSection1_2.Size = new System.Drawing.Size(33, 33);
            this.m_byteSection1_2.TabIndex = 604;
            this.m_byteSection1_2.UncheckOnClick = false;

            this.m_byteSTSF2.BackColor = System.Drawing.Color.MistyRose;
            this.m_byteSTSF2.ByteName = null;
            this.m_byteSTSF2.ByteValue = "--";
            this.m_byteSTSF2.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteSTSF2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_byteSTSF2.Location = new System.Drawing.Point(143, 207);
            this.m_byteSTSF2.Name = "m_byteSTSF2";
            this.m_byteSTSF2.Size = new System.Drawing.Size(33, 33);
            this.m_byteSTSF2.TabIndex = 629;
            this.m_byteSTSF2.UncheckOnClick = false;

            this.m_byteSection2_2.BackColor = System.Drawing.Color.LightSteelBlue;
            this.m_byteSection2_2.ByteName = null;
            this.m_byteSection2_2.ByteValue = "--";
            this.m_byteSection2_2.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteSection2_2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_byteSection2_2.Location = new System.Drawing.Point(67, 99);
            this.m_byteSection2_2.Name = "m_byteSection2_2";
            this.m_byteSection2_2.Size = new System.Drawing.Size(33, 33);
            this.m_byteSection2_2.TabIndex = 605;
            this.m_byteSection2_2.UncheckOnClick = false;

            this.m_byteSTSC2.BackColor = System.Drawing.Color.MistyRose;
            this.m_byteSTSC2.ByteName = null;
            this.m_byteSTSC2.ByteValue = "--";
            this.m_byteSTSC2.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteSTSC2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_byteSTSC2.Location = new System.Drawing.Point(143, 135);
            this.m_byteSTSC2.Name = "m_byteSTSC2";
            this.m_byteSTSC2.Size = new System.Drawing.Size(33, 33);
            this.m_byteSTSC2.TabIndex = 628;
            this.m_byteSTSC2.UncheckOnClick = false;

            this.m_byteSection3_2.BackColor = System.Drawing.Color.LightSteelBlue;
            this.m_byteSection3_2.ByteName = null;
            this.m_byteSection3_2.ByteValue = "--";
            this.m_byteSection3_2.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteSection3_2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_byteSection3_2.Location = new System.Drawing.Point(103, 99);
            this.m_byteSection3_2.Name = "m_byteSection3_2";
            this.m_byteSection3_2.Size = new System.Drawing.Size(33, 33);
            this.m_byteSection3_2.TabIndex = 606;
            this.m_byteSection3_2.UncheckOnClick = false;

            this.m_byteSTSB3.BackColor = System.Drawing.Color.MistyRose;
            this.m_byteSTSB3.ByteName = null;
            this.m_byteSTSB3.ByteValue = "--";
            this.m_byteSTSB3.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteSTSB3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_byteSTSB3.Location = new System.Drawing.Point(143, 99);
            this.m_byteSTSB3.Name = "m_byteSTSB3";
            this.m_byteSTSB3.Size = new System.Drawing.Size(33, 33);
            this.m_byteSTSB3.TabIndex = 627;
            this.m_byteSTSB3.UncheckOnClick = false;

            this.m_byteSection1_3.BackColor = System.Drawing.Color.LightSteelBlue;
            this.m_byteSection1_3.ByteName = null;
            this.m_byteSection1_3.ByteValue = "--";
            this.m_byteSection1_3.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteSection1_3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_byteSection1_3.Location = new System.Drawing.Point(31, 135);
            this.m_byteSection1_3.Name = "m_byteSection1_3";
            this.m_byteSection1_3.Size = new System.Drawing.Size(33, 33);
            this.m_byteSection1_3.TabIndex = 607;
            this.m_byteSection1_3.UncheckOnClick = false;

            this.m_byteSTSJ1.BackColor = System.Drawing.Color.MistyRose;
            this.m_byteSTSJ1.ByteName = null;
            this.m_byteSTSJ1.ByteValue = "--";
            this.m_byteSTSJ1.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteSTSJ1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_byteSTSJ1.Location = new System.Drawing.Point(143, 63);
            this.m_byteSTSJ1.Name = "m_byteSTSJ1";
            this.m_byteSTSJ1.Size = new System.Drawing.Size(33, 33);
            this.m_byteSTSJ1.TabIndex = 626;
            this.m_byteSTSJ1.UncheckOnClick = false;

            this.m_byteSection2_3.BackColor = System.Drawing.Color.LightSteelBlue;
            this.m_byteSection2_3.ByteName = null;
            this.m_byteSection2_3.ByteValue = "--";
            this.m_byteSection2_3.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteSection2_3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_byteSection2_3.Location = new System.Drawing.Point(67, 135);
            this.m_byteSection2_3.Name = "m_byteSection2_3";
            this.m_byteSection2_3.Size = new System.Drawing.Size(33, 33);
            this.m_byteSection2_3.TabIndex = 608;
            this.m_byteSection2_3.UncheckOnClick = false;

            this.m_byteSTSG1.BackColor = System.Drawing.Color.MistyRose;
            this.m_byteSTSG1.ByteName = null;
            this.m_byteSTSG1.ByteValue = "--";
            this.m_byteSTSG1.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteSTSG1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_byteSTSG1.Location = new System.Drawing.Point(143, 171);
            this.m_byteSTSG1.Name = "m_byteSTSG1";
            this.m_byteSTSG1.Size = new System.Drawing.Size(33, 33);
            this.m_byteSTSG1.TabIndex = 625;
            this.m_byteSTSG1.UncheckOnClick = false;

            this.m_byteSection3_3.BackColor = System.Drawing.Color.LightSteelBlue;
            this.m_byteSection3_3.ByteName = null;
            this.m_byteSection3_3.ByteValue = "--";
            this.m_byteSection3_3.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteSection3_3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_byteSection3_3.Location = new System.Drawing.Point(103, 135);
            this.m_byteSection3_3.Name = "m_byteSection3_3";
            this.m_byteSection3_3.Size = new System.Drawing.Size(33, 33);
            this.m_byteSection3_3.TabIndex = 609;
            this.m_byteSection3_3.UncheckOnClick = false;

            this.m_byteLine3_6.BackColor = System.Drawing.Color.Khaki;
            this.m_byteLine3_6.ByteName = null;
            this.m_byteLine3_6.ByteValue = "--";
            this.m_byteLine3_6.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteLine3_6.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_byteLine3_6.Location = new System.Drawing.Point(103, 351);
            this.m_byteLine3_6.Name = "m_byteLine3_6";
            this.m_byteLine3_6.Size = new System.Drawing.Size(33, 33);
            this.m_byteLine3_6.TabIndex = 624;
            this.m_byteLine3_6.UncheckOnClick = false;

            this.m_byteLine1_2.BackColor = System.Drawing.Color.Khaki;
            this.m_byteLine1_2.ByteName = null;
            this.m_byteLine1_2.ByteValue = "--";
            this.m_byteLine1_2.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteLine1_2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_byteLine1_2.Location = new System.Drawing.Point(31, 207);
            this.m_byteLine1_2.Name = "m_byteLine1_2";
            this.m_byteLine1_2.Size = new System.Drawing.Size(33, 33);
            this.m_byteLine1_2.TabIndex = 610;
            this.m_byteLine1_2.UncheckOnClick = false;

            this.m_byteLine2_6.BackColor = System.Drawing.Color.Khaki;
            this.m_byteLine2_6.ByteName = null;
            this.m_byteLine2_6.ByteValue = "--";
            this.m_byteLine2_6.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteLine2_6.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_byteLine2_6.Location = new System.Drawing.Point(67, 351);
            this.m_byteLine2_6.Name = "m_byteLine2_6";
            this.m_byteLine2_6.Size = new System.Drawing.Size(33, 33);
            this.m_byteLine2_6.TabIndex = 623;
            this.m_byteLine2_6.UncheckOnClick = false;

            this.m_byteLine2_2.BackColor = System.Drawing.Color.Khaki;
            this.m_byteLine2_2.ByteName = null;
            this.m_byteLine2_2.ByteValue = "--";
            this.m_byteLine2_2.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteLine2_2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_byteLine2_2.Location = new System.Drawing.Point(67, 207);
            this.m_byteLine2_2.Name = "m_byteLine2_2";
            this.m_byteLine2_2.Size = new System.Drawing.Size(33, 33);
            this.m_byteLine2_2.TabIndex = 611;
            this.m_byteLine2_2.UncheckOnClick = false;

            this.m_byteLine1_6.BackColor = System.Drawing.Color.Khaki;
            this.m_byteLine1_6.ByteName = null;
            this.m_byteLine1_6.ByteValue = "--";
            this.m_byteLine1_6.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteLine1_6.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_byteLine1_6.Location = new System.Drawing.Point(31, 351);
            this.m_byteLine1_6.Name = "m_byteLine1_6";
            this.m_byteLine1_6.Size = new System.Drawing.Size(33, 33);
            this.m_byteLine1_6.TabIndex = 622;
            this.m_byteLine1_6.UncheckOnClick = false;

            this.m_byteLine3_2.BackColor = System.Drawing.Color.Khaki;
            this.m_byteLine3_2.ByteName = null;
            this.m_byteLine3_2.ByteValue = "--";
            this.m_byteLine3_2.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteLine3_2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_byteLine3_2.Location = new System.Drawing.Point(103, 207);
            this.m_byteLine3_2.Name = "m_byteLine3_2";
            this.m_byteLine3_2.Size = new System.Drawing.Size(33, 33);
            this.m_byteLine3_2.TabIndex = 612;
            this.m_byteLine3_2.UncheckOnClick = false;

            this.m_byteLine3_5.BackColor = System.Drawing.Color.Khaki;
            this.m_byteLine3_5.ByteName = null;
            this.m_byteLine3_5.ByteValue = "--";
            this.m_byteLine3_5.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteLine3_5.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_byteLine3_5.Location = new System.Drawing.Point(103, 315);
            this.m_byteLine3_5.Name = "m_byteLine3_5";
            this.m_byteLine3_5.Size = new System.Drawing.Size(33, 33);
            this.m_byteLine3_5.TabIndex = 621;
            this.m_byteLine3_5.UncheckOnClick = false;

            this.m_byteLine1_3.BackColor = System.Drawing.Color.Khaki;
            this.m_byteLine1_3.ByteName = null;
            this.m_byteLine1_3.ByteValue = "--";
            this.m_byteLine1_3.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteLine1_3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_byteLine1_3.Location = new System.Drawing.Point(31, 243);
            this.m_byteLine1_3.Name = "m_byteLine1_3";
            this.m_byteLine1_3.Size = new System.Drawing.Size(33, 33);
            this.m_byteLine1_3.TabIndex = 613;
            this.m_byteLine1_3.UncheckOnClick = false;

            this.m_byteLine2_5.BackColor = System.Drawing.Color.Khaki;
            this.m_byteLine2_5.ByteName = null;
            this.m_byteLine2_5.ByteValue = "--";
            this.m_byteLine2_5.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteLine2_5.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_byteLine2_5.Location = new System.Drawing.Point(67, 315);
            this.m_byteLine2_5.Name = "m_byteLine2_5";
            this.m_byteLine2_5.Size = new System.Drawing.Size(33, 33);
            this.m_byteLine2_5.TabIndex = 620;
            this.m_byteLine2_5.UncheckOnClick = false;

            this.m_byteLine2_3.BackColor = System.Drawing.Color.Khaki;
            this.m_byteLine2_3.ByteName = null;
            this.m_byteLine2_3.ByteValue = "--";
            this.m_byteLine2_3.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteLine2_3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_byteLine2_3.Location = new System.Drawing.Point(67, 243);
            this.m_byteLine2_3.Name = "m_byteLine2_3";
            this.m_byteLine2_3.Size = new System.Drawing.Size(33, 33);
            this.m_byteLine2_3.TabIndex = 614;
            this.m_byteLine2_3.UncheckOnClick = false;

            this.m_byteLine1_5.BackColor = System.Drawing.Color.Khaki;
            this.m_byteLine1_5.ByteName = null;
            this.m_byteLine1_5.ByteValue = "--";
            this.m_byteLine1_5.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteLine1_5.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_byteLine1_5.Location = new System.Drawing.Point(31, 315);
            this.m_byteLine1_5.Name = "m_byteLine1_5";
            this.m_byteLine1_5.Size = new System.Drawing.Size(33, 33);
            this.m_byteLine1_5.TabIndex = 619;
            this.m_byteLine1_5.UncheckOnClick = false;

            this.m_byteLine3_3.BackColor = System.Drawing.Color.Khaki;
            this.m_byteLine3_3.ByteName = null;
            this.m_byteLine3_3.ByteValue = "--";
            this.m_byteLine3_3.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteLine3_3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_byteLine3_3.Location = new System.Drawing.Point(103, 243);
            this.m_byteLine3_3.Name = "m_byteLine3_3";
            this.m_byteLine3_3.Size = new System.Drawing.Size(33, 33);
            this.m_byteLine3_3.TabIndex = 615;
            this.m_byteLine3_3.UncheckOnClick = false;

            this.m_byteLine3_4.BackColor = System.Drawing.Color.Khaki;
            this.m_byteLine3_4.ByteName = null;
            this.m_byteLine3_4.ByteValue = "--";
            this.m_byteLine3_4.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteLine3_4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_byteLine3_4.Location = new System.Drawing.Point(103, 279);
            this.m_byteLine3_4.Name = "m_byteLine3_4";
            this.m_byteLine3_4.Size = new System.Drawing.Size(33, 33);
            this.m_byteLine3_4.TabIndex = 618;
            this.m_byteLine3_4.UncheckOnClick = false;

            this.m_byteLine1_4.BackColor = System.Drawing.Color.Khaki;
            this.m_byteLine1_4.ByteName = null;
            this.m_byteLine1_4.ByteValue = "--";
            this.m_byteLine1_4.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteLine1_4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_byteLine1_4.Location = new System.Drawing.Point(31, 279);
            this.m_byteLine1_4.Name = "m_byteLine1_4";
            this.m_byteLine1_4.Size = new System.Drawing.Size(33, 33);
            this.m_byteLine1_4.TabIndex = 616;
            this.m_byteLine1_4.UncheckOnClick = false;

            this.m_byteLine2_4.BackColor = System.Drawing.Color.Khaki;
            this.m_byteLine2_4.ByteName = null;
            this.m_byteLine2_4.ByteValue = "--";
            this.m_byteLine2_4.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteLine2_4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_byteLine2_4.Location = new System.Drawing.Point(67, 279);
            this.m_byteLine2_4.Name = "m_byteLine2_4";
            this.m_byteLine2_4.Size = new System.Drawing.Size(33, 33);
            this.m_byteLine2_4.TabIndex = 617;
            this.m_byteLine2_4.UncheckOnClick = false;

            this.m_v5ByteDetail.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_v5ByteDetail.Location = new System.Drawing.Point(183, 205);
            this.m_v5ByteDetail.Name = "m_v5ByteDetail";
            this.m_v5ByteDetail.Size = new System.Drawing.Size(180, 188);
            this.m_v5ByteDetail.TabIndex = 643;
            this.m_v5ByteDetail.Visible = false;

            this.m_h1ByteDetail.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_h1ByteDetail.Location = new System.Drawing.Point(183, 329);
            this.m_h1ByteDetail.Name = "m_h1ByteDetail";
            this.m_h1ByteDetail.Size = new System.Drawing.Size(180, 72);
            this.m_h1ByteDetail.TabIndex = 644;
            this.m_h1ByteDetail.Visible = false;

            this.m_g1ByteDetail.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_g1ByteDetail.Location = new System.Drawing.Point(183, 282);
            this.m_g1ByteDetail.Name = "m_g1ByteDetail";
            this.m_g1ByteDetail.Size = new System.Drawing.Size(180, 109);
            this.m_g1ByteDetail.TabIndex = 641;
            this.m_g1ByteDetail.Visible = false;

            this.m_s1ByteDetail.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_s1ByteDetail.Location = new System.Drawing.Point(183, 246);
            this.m_s1ByteDetail.Name = "m_s1ByteDetail";
            this.m_s1ByteDetail.Size = new System.Drawing.Size(180, 150);
            this.m_s1ByteDetail.TabIndex = 640;
            this.m_s1ByteDetail.Visible = false;

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.Controls.Add(this.m_gbRx);
            this.Name = "OhControlSonetRx";
            this.Size = new System.Drawing.Size(369, 402);
            this.m_gbRx.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Created by the field initializer, so it already exists when the constructor body calls
        /// SetControls.
        /// </summary>
        private CheckableRadioGroup m_checkableRadioGroup = new CheckableRadioGroup();
        /// <summary>
        /// Disposed in Dispose only when it is non-null.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// The group box whose Controls collection the constructor scans to build the radio group.
        /// </summary>
        private XGroupBox m_gbRx;
        private XLabel m_lblTimeslot;
        private OHByteDisplay m_byteLine2_1;
        private OHByteDisplay m_byteVTZ6;
        private OHByteDisplay m_byteLine3_1;
        private OHByteDisplay m_byteVTJ2;
        private XLabel m_lblTransportOH;
        private OHByteDisplay m_byteVTV5;
        private XLabel m_lblSTS;
        private OHByteDisplay m_byteVTZ7;
        private XLabel m_lblVT;
        private OHByteDisplay m_byteSTSN1;
        private OHByteDisplay m_byteSection1_1;
        private OHByteDisplay m_byteSTSZ4;
        private OHByteDisplay m_byteSection2_1;
        private OHByteDisplay m_byteSTSZ3;
        private OHByteDisplay m_byteSection3_1;
        private OHByteDisplay m_byteSTSH4;
        private OHByteDisplay m_byteSection1_2;
        private OHByteDisplay m_byteSTSF2;
        private OHByteDisplay m_byteSection2_2;
        private OHByteDisplay m_byteSTSC2;
        private OHByteDisplay m_byteSection3_2;
        private OHByteDisplay m_byteSTSB3;
        private OHByteDisplay m_byteSection1_3;
        private OHByteDisplay m_byteSTSJ1;
        private OHByteDisplay m_byteSection2_3;
        private OHByteDisplay m_byteSTSG1;
        private OHByteDisplay m_byteSection3_3;
        private OHByteDisplay m_byteLine3_6;
        private OHByteDisplay m_byteLine1_2;
        private OHByteDisplay m_byteLine2_6;
        private OHByteDisplay m_byteLine2_2;
        private OHByteDisplay m_byteLine1_6;
        private OHByteDisplay m_byteLine3_2;
        private OHByteDisplay m_byteLine3_5;
        private OHByteDisplay m_byteLine1_3;
        private OHByteDisplay m_byteLine2_5;
        private OHByteDisplay m_byteLine2_3;
        private OHByteDisplay m_byteLine1_5;
        private OHByteDisplay m_byteLine3_3;
        private OHByteDisplay m_byteLine3_4;
        private OHByteDisplay m_byteLine1_4;
        private OHByteDisplay m_byteLine2_4;
        /// <summary>
        /// The top-left line tile, mapped to LineH1 and named H1 in LoadStrings.
        /// </summary>
        private OHByteDisplay m_byteLine1_1;
        /// <summary>
        /// The generic detail panel, exposed as GenericByteDetailViewItem.
        /// </summary>
        private OHByteDetailControl m_ohByteDetail;
        private S1ByteDetailsControl m_s1ByteDetail;
        private H1ByteDetailsControl m_h1ByteDetail;
        private V5ByteDetailsControl m_v5ByteDetail;
        private G1ByteDetailsControl m_g1ByteDetail;
        private GradientLabel m_lblLineMs;
        private GradientLabel m_lblSectionMs;
        /// <summary>
        /// Wrapped as the Timeslot view item. Its size is held between 60×20 and 2000×26.
        /// </summary>
        private IncrementalTextBox m_tbTimeslot;
    }
}
