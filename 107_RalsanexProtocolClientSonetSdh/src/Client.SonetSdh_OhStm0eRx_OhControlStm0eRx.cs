/*
 * A WinForms user control that lays out a grid of receive-side overhead byte tiles in RS, MS, AU
 * and TU groups, plus hidden byte detail panels, and exposes them through IOhStm0eRxView. The
 * constructor runs InitializeComponent to create and position every child, then LoadStrings to
 * overwrite designer placeholder text with resource strings. It then hands every direct child that
 * implements ICheckableControl to one CheckableRadioGroup. Per-byte view items exist only after
 * OnWrapControlsInViewItems is called with a factory, while the detail view items are the child
 * controls themselves and are usable right after construction. Dispose releases the designer
 * container and clears the radio group before base disposal.
 */
namespace Ralsanex.Protocol.Client.SonetSdh
{
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using Ralsanex.Kernos.Windows.Controls;
    using Ralsanex.Protocol.Application.FrameworkTypes;
    using Ralsanex.Protocol.Application.UI;
    using Ralsanex.Protocol.Client.SonetSdh.Properties;

    /// <summary>
    /// Each of the 40 OHByteDisplay tile fields below is wrapped into exactly one
    /// IOhByteDisplayViewItem property, so adding a tile means adding a field, its layout block, a
    /// Controls.Add call and a wrapping line.
    /// </summary>
    public class OhControlStm0eRx : ApplicationControl, IOhStm0eRxView
    {
        private IContainer components;
        /// <summary>
        /// Generic detail panel, created hidden at (219, 294) and returned as
        /// GenericByteDetailViewItem.
        /// </summary>
        private OHByteDetailControl m_ohByteDetail;
        /// <summary>
        /// Section and Line tiles are named column_row: columns 1, 2 and 3 sit at x 26, 62 and 98,
        /// and rows step down by 36 pixels from y 23 for Section and y 131 for Line, so
        /// m_byteLine1_2 is at (26, 131 + 36) = (26, 167).
        /// </summary>
        private OHByteDisplay m_byteLine1_1;
        private OHByteDisplay m_byteLine2_1;
        private OHByteDisplay m_byteVTZ6;
        private OHByteDisplay m_byteLine3_1;
        private OHByteDisplay m_byteVTJ2;
        private XLabel m_lblTransportOH;
        private OHByteDisplay m_byteVTV5;
        private XLabel m_lblAU;
        private OHByteDisplay m_byteVTZ7;
        private XLabel m_lblTU;
        /// <summary>
        /// STS tiles form a single column at x 138, running from J1 at y 23 down to N1 at y 311 in
        /// 36-pixel steps.
        /// </summary>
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
        /// The four specific detail panels are created with Visible false and share the area right
        /// of the grid at x 218, so they overlap one another.
        /// </summary>
        private V5ByteDetailsControl m_v5ByteDetail;
        private H1ByteDetailsControl m_h1ByteDetail;
        private G1ByteDetailsControl m_g1ByteDetail;
        private S1ByteDetailsControl m_s1ByteDetail;
        private GradientLabel m_lblSectionMs;
        private GradientLabel m_lblLineMs;
        /// <summary>
        /// Created at field initialization, before the constructor body runs, so it exists before
        /// SetControls fills it and when Dispose clears it.
        /// </summary>
        private CheckableRadioGroup m_checkableRadioGroup = new CheckableRadioGroup();

        public OhControlStm0eRx()
        {
            // Must run before LoadStrings, which writes to labels and tiles that only exist once
            // InitializeComponent has created them; otherwise those writes would hit null fields.
            this.InitializeComponent();

            this.LoadStrings();

            List<ICheckableControl> checkableControls = new List<ICheckableControl>();

            // Only direct children are scanned, and the as-cast skips any child that does not
            // implement ICheckableControl.
            foreach (System.Windows.Forms.Control control in this.Controls)
            {
                ICheckableControl checkableControl = control as ICheckableControl;
                if (checkableControl != null)
                {
                    checkableControls.Add(checkableControl);
                }
            }

            // The list is passed once, after the scan is complete, so controls added to
            // this.Controls later are not part of the group.
            this.m_checkableRadioGroup.SetControls(checkableControls);
        }

        /// <summary>
        /// Replaces the hard-coded design-time label texts such as "RS" and "MS". Only 19 tiles get
        /// a ByteName here: all STS and VT tiles, A1, A2, H1, H2, H3 and B2. The others keep the
        /// null ByteName set in InitializeComponent.
        /// </summary>
        private void LoadStrings()
        {
            this.m_lblTransportOH.Text = LanguageResources.TransportOH;
            this.m_lblTU.Text = LanguageResources.TU;
            this.m_lblAU.Text = LanguageResources.AU;
            this.m_lblSectionMs.Text = LanguageResources.RS;
            this.m_lblLineMs.Text = LanguageResources.MS;

            // The tiles whose fields are named Z3, Z4 and Z6 get the Z3, Z4 and Z6 resource names,
            // while their view items are exposed as HopF3, HopK3 and LopN2.
            this.m_byteSTSJ1.ByteName = LanguageResources.J1;
            this.m_byteSTSB3.ByteName = LanguageResources.B3;
            this.m_byteSTSC2.ByteName = LanguageResources.C2;
            this.m_byteSTSG1.ByteName = LanguageResources.G1;
            this.m_byteSTSF2.ByteName = LanguageResources.F2;
            this.m_byteSTSH4.ByteName = LanguageResources.H4;
            this.m_byteSTSZ3.ByteName = LanguageResources.Z3;
            this.m_byteSTSZ4.ByteName = LanguageResources.Z4;
            this.m_byteSTSN1.ByteName = LanguageResources.N1;
            this.m_byteVTV5.ByteName = LanguageResources.V5;
            this.m_byteVTJ2.ByteName = LanguageResources.J2;
            this.m_byteVTZ6.ByteName = LanguageResources.Z6;
            this.m_byteVTZ7.ByteName = LanguageResources.Z7;

            // The A1 tile is given the A1 resource name and the A2 tile, whose view item built from
            // m_byteSection2_1 is exposed as RsA2, is named A2.
            this.m_byteSection1_1.ByteName = LanguageResources.A1;
            this.m_byteSection2_1.ByteName = LanguageResources.A2;

            // H1 to H3 label the first MS row, and B2 labels the first tile of the second MS row.
            this.m_byteLine1_1.ByteName = LanguageResources.H1;
            this.m_byteLine2_1.ByteName = LanguageResources.H2;
            this.m_byteLine3_1.ByteName = LanguageResources.H3;
            this.m_byteLine1_2.ByteName = LanguageResources.B2;
        }

        /// <summary>
        /// Wraps the tiles row by row, left to right: the Section row 1 tiles become RsA1, RsA2 and
        /// RsJ0Z0, and MS row 4 (m_byteLine1_4 to m_byteLine3_4) becomes MsD7, MsD8 and MsD9. Until
        /// this runs, every OH byte property below returns null.
        /// </summary>
        protected override void OnWrapControlsInViewItems(Ralsanex.Protocol.Application.UI.IApplicationUIFactory factory)
        {
            this.RsA1 = factory.CreateOhByteDisplayViewItem(this.m_byteSection1_1);
            this.RsA2 = factory.CreateOhByteDisplayViewItem(this.m_byteSection2_1);
            this.RsJ0Z0 = factory.CreateOhByteDisplayViewItem(this.m_byteSection3_1);
            this.RsB1 = factory.CreateOhByteDisplayViewItem(this.m_byteSection1_2);
            this.RsE1 = factory.CreateOhByteDisplayViewItem(this.m_byteSection2_2);
            this.RsF1 = factory.CreateOhByteDisplayViewItem(this.m_byteSection3_2);
            this.RsD1 = factory.CreateOhByteDisplayViewItem(this.m_byteSection1_3);
            this.RsD2 = factory.CreateOhByteDisplayViewItem(this.m_byteSection2_3);
            this.RsD3 = factory.CreateOhByteDisplayViewItem(this.m_byteSection3_3);

            this.MsH1 = factory.CreateOhByteDisplayViewItem(this.m_byteLine1_1);
            this.MsH2 = factory.CreateOhByteDisplayViewItem(this.m_byteLine2_1);
            this.MsH3 = factory.CreateOhByteDisplayViewItem(this.m_byteLine3_1);
            this.MsB2 = factory.CreateOhByteDisplayViewItem(this.m_byteLine1_2);
            this.MsK1 = factory.CreateOhByteDisplayViewItem(this.m_byteLine2_2);
            this.MsK2 = factory.CreateOhByteDisplayViewItem(this.m_byteLine3_2);
            this.MsD4 = factory.CreateOhByteDisplayViewItem(this.m_byteLine1_3);
            this.MsD5 = factory.CreateOhByteDisplayViewItem(this.m_byteLine2_3);
            this.MsD6 = factory.CreateOhByteDisplayViewItem(this.m_byteLine3_3);
            this.MsD7 = factory.CreateOhByteDisplayViewItem(this.m_byteLine1_4);
            this.MsD8 = factory.CreateOhByteDisplayViewItem(this.m_byteLine2_4);
            this.MsD9 = factory.CreateOhByteDisplayViewItem(this.m_byteLine3_4);
            this.MsD10 = factory.CreateOhByteDisplayViewItem(this.m_byteLine1_5);
            this.MsD11 = factory.CreateOhByteDisplayViewItem(this.m_byteLine2_5);
            this.MsD12 = factory.CreateOhByteDisplayViewItem(this.m_byteLine3_5);
            this.MsS1Z1 = factory.CreateOhByteDisplayViewItem(this.m_byteLine1_6);
            this.MsM0M1Z2 = factory.CreateOhByteDisplayViewItem(this.m_byteLine2_6);
            this.MsE2 = factory.CreateOhByteDisplayViewItem(this.m_byteLine3_6);
            this.HopJ1 = factory.CreateOhByteDisplayViewItem(this.m_byteSTSJ1);
            this.HopB3 = factory.CreateOhByteDisplayViewItem(this.m_byteSTSB3);
            this.HopC2 = factory.CreateOhByteDisplayViewItem(this.m_byteSTSC2);
            this.HopG1 = factory.CreateOhByteDisplayViewItem(this.m_byteSTSG1);
            this.HopF2 = factory.CreateOhByteDisplayViewItem(this.m_byteSTSF2);
            this.HopH4 = factory.CreateOhByteDisplayViewItem(this.m_byteSTSH4);
            this.HopF3 = factory.CreateOhByteDisplayViewItem(this.m_byteSTSZ3);
            this.HopK3 = factory.CreateOhByteDisplayViewItem(this.m_byteSTSZ4);
            this.HopN1 = factory.CreateOhByteDisplayViewItem(this.m_byteSTSN1);
            this.LopV5 = factory.CreateOhByteDisplayViewItem(this.m_byteVTV5);
            this.LopJ2 = factory.CreateOhByteDisplayViewItem(this.m_byteVTJ2);
            this.LopN2 = factory.CreateOhByteDisplayViewItem(this.m_byteVTZ6);
            this.LopK4 = factory.CreateOhByteDisplayViewItem(this.m_byteVTZ7);
        }


        public ITextViewItem Timeslot { get; private set; }

        /// <summary>
        /// Returns the field directly rather than a factory-built wrapper, so this value is the
        /// same control instance that InitializeComponent created.
        /// </summary>
        public IGenericOhByteDetailViewItem GenericByteDetailViewItem
        {
            get { return this.m_ohByteDetail; }
        }

        public IS1OhByteDetailViewItem S1ByteDetailViewItem
        {
            get { return this.m_s1ByteDetail; }
        }

        public IH1OhByteDetailViewItem H1ByteDetailViewItem
        {
            get { return this.m_h1ByteDetail; }
        }

        public IG1ByteDetailViewItem G1ByteDetailViewItem
        {
            get { return this.m_g1ByteDetail; }
        }

        public IV5OhByteDetailViewItem V5ByteDetailViewItem
        {
            get { return this.m_v5ByteDetail; }
        }

        // LopVisible: Shows or hides the TU label and the bytes V5,J2,N2/Z6,K4/Z7.
        public bool LopVisible
        {
            // Write-only. It toggles the four TU tiles and the TU label together, but it does not
            // touch the AU label, the STS column or m_v5ByteDetail.
            set 
            {
                this.m_byteVTV5.Visible = value;
                this.m_byteVTJ2.Visible = value;
                this.m_byteVTZ6.Visible = value;
                this.m_byteVTZ7.Visible = value;
                this.m_lblTU.Visible = value;
            }
        }

        /// <summary>
        /// OH byte A1
        /// </summary>
        public IOhByteDisplayViewItem RsA1 { get; private set; }

        /// <summary>
        /// OH byte A2
        /// </summary>
        public IOhByteDisplayViewItem RsA2 { get; private set; }

        /// <summary>
        /// OH byte J0/Z0
        /// </summary>
        public IOhByteDisplayViewItem RsJ0Z0 { get; private set; }

        /// <summary>
        /// OH byte B1
        /// </summary>
        public IOhByteDisplayViewItem RsB1 { get; private set; }

        /// <summary>
        /// OH byte E1
        /// </summary>
        public IOhByteDisplayViewItem RsE1 { get; private set; }

        /// <summary>
        /// OH byte F1
        /// </summary>
        public IOhByteDisplayViewItem RsF1 { get; private set; }

        /// <summary>
        /// OH byte D1
        /// </summary>
        public IOhByteDisplayViewItem RsD1 { get; private set; }

        /// <summary>
        /// OH byte D2
        /// </summary>
        public IOhByteDisplayViewItem RsD2 { get; private set; }

        /// <summary>
        /// OH byte D3
        /// </summary>
        public IOhByteDisplayViewItem RsD3 { get; private set; }

        /// <summary>
        /// OH byte H1
        /// </summary>
        public IOhByteDisplayViewItem MsH1 { get; private set; }

        /// <summary>
        /// OH byte H2
        /// </summary>
        public IOhByteDisplayViewItem MsH2 { get; private set; }

        /// <summary>
        /// OH byte H3
        /// </summary>
        public IOhByteDisplayViewItem MsH3 { get; private set; }

        /// <summary>
        /// OH byte B2
        /// </summary>
        public IOhByteDisplayViewItem MsB2 { get; private set; }

        /// <summary>
        /// OH byte K1
        /// </summary>
        public IOhByteDisplayViewItem MsK1 { get; private set; }

        /// <summary>
        /// OH byte K2
        /// </summary>
        public IOhByteDisplayViewItem MsK2 { get; private set; }

        /// <summary>
        /// OH byte D4
        /// </summary>
        public IOhByteDisplayViewItem MsD4 { get; private set; }

        /// <summary>
        /// OH byte D5
        /// </summary>
        public IOhByteDisplayViewItem MsD5 { get; private set; }
        
        /// <summary>
        /// OH byte D6
        /// </summary>
        public IOhByteDisplayViewItem MsD6 { get; private set; }

        /// <summary>
        /// OH byte D7
        /// </summary>
        public IOhByteDisplayViewItem MsD7 { get; private set; }
        
        /// <summary>
        /// OH byte D8
        /// </summary>
        public IOhByteDisplayViewItem MsD8 { get; private set; }

        /// <summary>
        /// OH byte D9
        /// </summary>
        public IOhByteDisplayViewItem MsD9 { get; private set; }

        /// <summary>
        /// OH byte D10
        /// </summary>
        public IOhByteDisplayViewItem MsD10 { get; private set; }

        /// <summary>
        /// OH byte D11
        /// </summary>
        public IOhByteDisplayViewItem MsD11 { get; private set; }

        /// <summary>
        /// OH byte D12
        /// </summary>
        public IOhByteDisplayViewItem MsD12 { get; private set; }

        /// <summary>
        /// OH byte S1/Z1
        /// </summary>
        public IOhByteDisplayViewItem MsS1Z1 { get; private set; }

        /// <summary>
        /// OH byte M0/M1/Z2
        /// </summary>
        public IOhByteDisplayViewItem MsM0M1Z2 { get; private set; }

        /// <summary>
        /// OH byte E2
        /// </summary>
        public IOhByteDisplayViewItem MsE2 { get; private set; }

        /// <summary>
        /// OH byte J1
        /// </summary>
        public IOhByteDisplayViewItem HopJ1 { get; private set; }

        /// <summary>
        /// OH byte B3
        /// </summary>
        public IOhByteDisplayViewItem HopB3 { get; private set; }

        /// <summary>
        /// OH byte C2
        /// </summary>
        public IOhByteDisplayViewItem HopC2 { get; private set; }

        /// <summary>
        /// OH byte G1
        /// </summary>
        public IOhByteDisplayViewItem HopG1 { get; private set; }

        /// <summary>
        /// OH byte F2
        /// </summary>
        public IOhByteDisplayViewItem HopF2 { get; private set; }

        /// <summary>
        /// OH byte H4
        /// </summary>
        public IOhByteDisplayViewItem HopH4 { get; private set; }

        /// <summary>
        /// OH byte F3/Z3
        /// </summary>
        public IOhByteDisplayViewItem HopF3 { get; private set; }

        /// <summary>
        /// OH byte K3/Z4
        /// </summary>
        public IOhByteDisplayViewItem HopK3 { get; private set; }

        /// <summary>
        /// OH byte N1
        /// </summary>
        public IOhByteDisplayViewItem HopN1 { get; private set; }

        /// <summary>
        /// OH byte V5
        /// </summary>
        public IOhByteDisplayViewItem LopV5 { get; private set; }

        /// <summary>
        /// OH byte J2
        /// </summary>
        public IOhByteDisplayViewItem LopJ2 { get; private set; }

        /// <summary>
        /// OH byte N2/Z6
        /// </summary>
        public IOhByteDisplayViewItem LopN2 { get; private set; }

        /// <summary>
        /// OH byte K4/Z7
        /// </summary>
        public IOhByteDisplayViewItem LopK4 { get; private set; }

        /// <summary>
        /// ClearControls runs whether disposing is true or false, so the radio group drops its
        /// control list before base.Dispose disposes the children.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            this.m_checkableRadioGroup.ClearControls();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds every child, sets fixed pixel positions and colours, and adds each one to
        /// Controls. SuspendLayout and ResumeLayout(false) keep layout from running after each
        /// property change. Colours mark the groups: LightSteelBlue for RS, Khaki for MS, MistyRose
        /// for the H1 to H3 row and the STS column, and PaleTurquoise for TU. Only m_byteSection1_1
        /// starts with Checked set to true, and every tile starts with ByteValue "--".
        /// </summary>
        private void InitializeComponent()
        {
            this.m_lblTransportOH = new XLabel();
            this.m_lblAU = new XLabel();
            this.m_lblTU = new XLabel();
            this.m_lblSectionMs = new GradientLabel();
            this.m_lblLineMs = new GradientLabel();
            this.m_ohByteDetail = new OHByteDetailControl();
            this.m_byteLine1_1 = new OHByteDisplay();
            this.m_byteLine2_1 = new OHByteDisplay();
            this.m_byteVTZ6 = new OHByteDisplay();
            this.m_byteLine3_1 = new OHByteDisplay();
            this.m_byteVTJ2 = new OHByteDisplay();
            this.m_byteVTV5 = new OHByteDisplay();
            this.m_byteVTZ7 = new OHByteDisplay();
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
            this.SuspendLayout();

            this.m_lblTransportOH.AvsExcluded = true;
            this.m_lblTransportOH.AvsRegistrationName = "TransportOHLabel";
            this.m_lblTransportOH.BackColor = Color.FromArgb(242, 242, 242);
            this.m_lblTransportOH.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.m_lblTransportOH.ForeColor = Color.FromArgb(0, 0, 0);
            this.m_lblTransportOH.Location = new Point(23, 5);
            this.m_lblTransportOH.Name = "m_lblTransportOH";
            this.m_lblTransportOH.Size = new Size(86, 15);
            this.m_lblTransportOH.TabIndex = 793;
            this.m_lblTransportOH.Text = "Transport OH";
            this.m_lblTransportOH.TextAlign = ContentAlignment.MiddleLeft;

            this.m_lblAU.AvsExcluded = true;
            this.m_lblAU.AvsRegistrationName = "STSLabel";
            this.m_lblAU.BackColor = Color.FromArgb(242, 242, 242);
            this.m_lblAU.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.m_lblAU.ForeColor = Color.FromArgb(0, 0, 0);
            this.m_lblAU.Location = new Point(138, 5);
            this.m_lblAU.Name = "m_lblAU";
            this.m_lblAU.Size = new Size(33, 15);
            this.m_lblAU.TabIndex = 794;
            this.m_lblAU.Text = "AU";
            this.m_lblAU.TextAlign = ContentAlignment.MiddleCenter;

            this.m_lblTU.AvsExcluded = true;
            this.m_lblTU.AvsRegistrationName = "VTLabel";
            this.m_lblTU.BackColor = Color.FromArgb(242, 242, 242);
            this.m_lblTU.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.m_lblTU.ForeColor = Color.FromArgb(0, 0, 0);
            this.m_lblTU.Location = new Point(174, 5);
            this.m_lblTU.Name = "m_lblTU";
            this.m_lblTU.Size = new Size(33, 15);
            this.m_lblTU.TabIndex = 795;
            this.m_lblTU.Text = "TU";
            this.m_lblTU.TextAlign = ContentAlignment.MiddleCenter;

            this.m_lblSectionMs.AvsRegistrationName = "LblScenarioContext";
            this.m_lblSectionMs.BackColor = Color.LightSteelBlue;
            this.m_lblSectionMs.DrawingMode = GradientLabelDrawingMode.TwoColorGradient;
            this.m_lblSectionMs.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.m_lblSectionMs.ForeColor = Color.FromArgb(0, 0, 0);
            this.m_lblSectionMs.GradientEndColor = Color.FromArgb(242, 242, 242);
            this.m_lblSectionMs.GradientStartColor = Color.FromArgb(205, 220, 235);
            this.m_lblSectionMs.ImageAlign = ContentAlignment.MiddleRight;
            this.m_lblSectionMs.Location = new Point(6, 23);
            this.m_lblSectionMs.Name = "m_lblSectionMs";
            this.m_lblSectionMs.Size = new Size(15, 105);
            this.m_lblSectionMs.TabIndex = 839;
            this.m_lblSectionMs.Text = "RS";
            this.m_lblSectionMs.TextAlign = ContentAlignment.MiddleCenter;
            this.m_lblSectionMs.VerticalText = true;

            this.m_lblLineMs.AvsRegistrationName = "LblScenarioContext";
            this.m_lblLineMs.BackColor = Color.Khaki;
            this.m_lblLineMs.DrawingMode = GradientLabelDrawingMode.TwoColorGradient;
            this.m_lblLineMs.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.m_lblLineMs.ForeColor = Color.FromArgb(0, 0, 0);
            this.m_lblLineMs.GradientEndColor = Color.FromArgb(242, 242, 242);
            this.m_lblLineMs.GradientStartColor = Color.FromArgb(205, 220, 235);
            this.m_lblLineMs.ImageAlign = ContentAlignment.MiddleRight;
            this.m_lblLineMs.Location = new Point(6, 131);
            this.m_lblLineMs.Name = "m_lblLineMs";
            this.m_lblLineMs.Size = new Size(15, 213);
            this.m_lblLineMs.TabIndex = 840;
            this.m_lblLineMs.Text = "MS";
            this.m_lblLineMs.TextAlign = ContentAlignment.MiddleCenter;
            this.m_lblLineMs.VerticalText = true;

            this.m_ohByteDetail.BackColor = Color.FromArgb(242, 242, 242);
            this.m_ohByteDetail.Location = new Point(219, 294);
            this.m_ohByteDetail.Name = "m_ohByteDetail";
            this.m_ohByteDetail.Size = new Size(188, 55);
            this.m_ohByteDetail.TabIndex = 834;
            this.m_ohByteDetail.Visible = false;

            this.m_byteLine1_1.BackColor = Color.MistyRose;
            this.m_byteLine1_1.ByteName = null;
            this.m_byteLine1_1.ByteValue = "--";
            this.m_byteLine1_1.Font = new Font("Tahoma", 9F);
            this.m_byteLine1_1.ForeColor = Color.FromArgb(0, 0, 0);
            this.m_byteLine1_1.Location = new Point(26, 131);
            this.m_byteLine1_1.Name = "m_byteLine1_1";
            this.m_byteLine1_1.Size = new Size(33, 33);
            this.m_byteLine1_1.TabIndex = 833;
            this.m_byteLine1_1.UncheckOnClick = false;

            this.m_byteLine2_1.BackColor = Color.MistyRose;
            this.m_byteLine2_1.ByteName = null;
            this.m_byteLine2_1.ByteValue = "--";
            this.m_byteLine2_1.Font = new Font("Tahoma", 9F);
            this.m_byteLine2_1.ForeColor = Color.FromArgb(0, 0, 0);
            this.m_byteLine2_1.Location = new Point(62, 131);
            this.m_byteLine2_1.Name = "m_byteLine2_1";
            this.m_byteLine2_1.Size = new Size(33, 33);
            this.m_byteLine2_1.TabIndex = 791;
            this.m_byteLine2_1.UncheckOnClick = false;

            this.m_byteVTZ6.BackColor = Color.PaleTurquoise;
            this.m_byteVTZ6.ByteName = null;
            this.m_byteVTZ6.ByteValue = "--";
            this.m_byteVTZ6.Font = new Font("Tahoma", 9F);
            this.m_byteVTZ6.ForeColor = Color.FromArgb(0, 0, 0);
            this.m_byteVTZ6.Location = new Point(174, 95);
            this.m_byteVTZ6.Name = "m_byteVTZ6";
            this.m_byteVTZ6.Size = new Size(33, 33);
            this.m_byteVTZ6.TabIndex = 832;
            this.m_byteVTZ6.UncheckOnClick = false;

            this.m_byteLine3_1.BackColor = Color.MistyRose;
            this.m_byteLine3_1.ByteName = null;
            this.m_byteLine3_1.ByteValue = "--";
            this.m_byteLine3_1.Font = new Font("Tahoma", 9F);
            this.m_byteLine3_1.ForeColor = Color.FromArgb(0, 0, 0);
            this.m_byteLine3_1.Location = new Point(98, 131);
            this.m_byteLine3_1.Name = "m_byteLine3_1";
            this.m_byteLine3_1.Size = new Size(33, 33);
            this.m_byteLine3_1.TabIndex = 792;
            this.m_byteLine3_1.UncheckOnClick = false;

            this.m_byteVTJ2.BackColor = Color.PaleTurquoise;
            this.m_byteVTJ2.ByteName = null;
            this.m_byteVTJ2.ByteValue = "--";
            this.m_byteVTJ2.Font = new Font("Tahoma", 9F);
            this.m_byteVTJ2.ForeColor = Color.FromArgb(0, 0, 0);
            this.m_byteVTJ2.Location = new Point(174, 59);
            this.m_byteVTJ2.Name = "m_byteVTJ2";
            this.m_byteVTJ2.Size = new Size(33, 33);
            this.m_byteVTJ2.TabIndex = 831;
            this.m_byteVTJ2.UncheckOnClick = false;

            this.m_byteVTV5.BackColor = Color.PaleTurquoise;
            this.m_byteVTV5.ByteName = null;
            this.m_byteVTV5.ByteValue = "--";
            this.m_byteVTV5.Font = new Font("Tahoma", 9F);
            this.m_byteVTV5.ForeColor = Color.FromArgb(0, 0, 0);
            this.m_byteVTV5.Location = new Point(174, 23);
            this.m_byteVTV5.Name = "m_byteVTV5";
            this.m_byteVTV5.Size = new Size(33, 33);
            this.m_byteVTV5.TabIndex = 830;
            this.m_byteVTV5.UncheckOnClick = false;

            this.m_byteVTZ7.BackColor = Color.PaleTurquoise;
            this.m_byteVTZ7.ByteName = null;
            this.m_byteVTZ7.ByteValue = "--";
            this.m_byteVTZ7.Font = new Font("Tahoma", 9F);
            this.m_byteVTZ7.ForeColor = Color.FromArgb(0, 0, 0);
            this.m_byteVTZ7.Location = new Point(174, 131);
            this.m_byteVTZ7.Name = "m_byteVTZ7";
            this.m_byteVTZ7.Size = new Size(33, 33);
            this.m_byteVTZ7.TabIndex = 829;
            this.m_byteVTZ7.UncheckOnClick = false;

            this.m_byteSTSN1.BackColor = Color.MistyRose;
            this.m_byteSTSN1.ByteName = null;
            this.m_byteSTSN1.ByteValue = "--";
            this.m_byteSTSN1.Font = new Font("Tahoma", 9F);
            this.m_byteSTSN1.ForeColor = Color.FromArgb(0, 0, 0);
            this.m_byteSTSN1.Location = new Point(138, 311);
            this.m_byteSTSN1.Name = "m_byteSTSN1";
            this.m_byteSTSN1.Size = new Size(33, 33);
            this.m_byteSTSN1.TabIndex = 828;
            this.m_byteSTSN1.UncheckOnClick = false;

            this.m_byteSection1_1.BackColor = Color.LightSteelBlue;
            this.m_byteSection1_1.ByteName = null;
            this.m_byteSection1_1.ByteValue = "--";
            this.m_byteSection1_1.Checked = true;
            this.m_byteSection1_1.Font = new Font("Tahoma", 9F);
            this.m_byteSection1_1.ForeColor = Color.FromArgb(0, 0, 0);
            this.m_byteSection1_1.Location = new Point(26, 23);
            this.m_byteSection1_1.Name = "m_byteSection1_1";
            this.m_byteSection1_1.Size = new Size(33, 33);
            this.m_byteSection1_1.TabIndex = 796;
            this.m_byteSection1_1.UncheckOnClick = false;

            this.m_byteSTSZ4.BackColor = Color.MistyRose;
            this.m_byteSTSZ4.ByteName = null;
            this.m_byteSTSZ4.ByteValue = "--";
            this.m_byteSTSZ4.Font = new Font("Tahoma", 9F);
            this.m_byteSTSZ4.ForeColor = Color.FromArgb(0, 0, 0);
            this.m_byteSTSZ4.Location = new Point(138, 275);
            this.m_byteSTSZ4.Name = "m_byteSTSZ4";
            this.m_byteSTSZ4.Size = new Size(33, 33);
            this.m_byteSTSZ4.TabIndex = 827;
            this.m_byteSTSZ4.UncheckOnClick = false;

            this.m_byteSection2_1.BackColor = Color.LightSteelBlue;
            this.m_byteSection2_1.ByteName = null;
            this.m_byteSection2_1.ByteValue = "--";
            this.m_byteSection2_1.Font = new Font("Tahoma", 9F);
            this.m_byteSection2_1.ForeColor = Color.FromArgb(0, 0, 0);
            this.m_byteSection2_1.Location = new Point(62, 23);
            this.m_byteSection2_1.Name = "m_byteSection2_1";
            this.m_byteSection2_1.Size = new Size(33, 33);
            this.m_byteSection2_1.TabIndex = 797;
            this.m_byteSection2_1.UncheckOnClick = false;

            this.m_byteSTSZ3.BackColor = Color.MistyRose;
            this.m_byteSTSZ3.ByteName = null;
            this.m_byteSTSZ3.ByteValue = "--";
            this.m_byteSTSZ3.Font = new Font("Tahoma", 9F);
            this.m_byteSTSZ3.ForeColor = Color.FromArgb(0, 0, 0);
            this.m_byteSTSZ3.Location = new Point(138, 239);
            this.m_byteSTSZ3.Name = "m_byteSTSZ3";
            this.m_byteSTSZ3.Size = new Size(33, 33);
            this.m_byteSTSZ3.TabIndex = 826;
            this.m_byteSTSZ3.UncheckOnClick = false;

            this.m_byteSection3_1.BackColor = Color.LightSteelBlue;
            this.m_byteSection3_1.ByteName = null;
            this.m_byteSection3_1.ByteValue = "--";
            this.m_byteSection3_1.Font = new Font("Tahoma", 9F);
            this.m_byteSection3_1.ForeColor = Color.FromArgb(0, 0, 0);
            this.m_byteSection3_1.Location = new Point(98, 23);
            this.m_byteSection3_1.Name = "m_byteSection3_1";
            this.m_byteSection3_1.Size = new Size(33, 33);
            this.m_byteSection3_1.TabIndex = 798;
            this.m_byteSection3_1.UncheckOnClick = false;

            this.m_byteSTSH4.BackColor = Color.MistyRose;
            this.m_byteSTSH4.ByteName = null;
            this.m_byteSTSH4.ByteValue = "--";
            this.m_byteSTSH4.Font = new Font("Tahoma", 9F);
            this.m_byteSTSH4.ForeColor = Color.FromArgb(0, 0, 0);
            this.m_byteSTSH4.Location = new Point(138, 203);
            this.m_byteSTSH4.Name = "m_byteSTSH4";
            this.m_byteSTSH4.Size = new Size(33, 33);
            this.m_byteSTSH4.TabIndex = 825;
            this.m_byteSTSH4.UncheckOnClick = false;

            this.m_byteSection1_2.BackColor = Color.LightSteelBlue;
            this.m_byteSection1_2.ByteName = null;
            this.m_byteSection1_2.ByteValue = "--";
            this.m_byteSection1_2.Font = new Font("Tahoma", 9F);
            this.m_byteSection1_2.ForeColor = Color.FromArgb(0, 0, 0);
            this.m_byteSection1_2.Location = new Point(26, 59);
            this.m_byteSection1_2.Name = "m_byteSection1_2";
            this.m_byteSection1_2.Size = new Size(33, 33);
            this.m_byteSection1_2.TabIndex = 799;
            this.m_byteSection1_2.UncheckOnClick = false;

            this.m_byteSTSF2.BackColor = Color.MistyRose;
            this.m_byteSTSF2.ByteName = null;
            this.m_byteSTSF2.ByteValue = "--";
            this.m_byteSTSF2.Font = new Font("Tahoma", 9F);
            this.m_byteSTSF2.ForeColor = Color.FromArgb(0, 0, 0);
            this.m_byteSTSF2.Location = new Point(138, 167);
            this.m_byteSTSF2.Name = "m_byteSTSF2";
            this.m_byteSTSF2.Size = new Size(33, 33);
            this.m_byteSTSF2.TabIndex = 824;
            this.m_byteSTSF2.UncheckOnClick = false;

            this.m_byteSection2_2.BackColor = Color.LightSteelBlue;
            this.m_byteSection2_2.ByteName = null;
            this.m_byteSection2_2.ByteValue = "--";
            this.m_byteSection2_2.Font = new Font("Tahoma", 9F);
            this.m_byteSection2_2.ForeColor = Color.FromArgb(0, 0, 0);
            this.m_byteSection2_2.Location = new Point(62, 59);
            this.m_byteSection2_2.Name = "m_byteSection2_2";
            this.m_byteSection2_2.Size = new Size(33, 33);
            this.m_byteSection2_2.TabIndex = 800;
            this.m_byteSection2_2.UncheckOnClick = false;

            this.m_byteSTSC2.BackColor = Color.MistyRose;
            this.m_byteSTSC2.ByteName = null;
            this.m_byteSTSC2.ByteValue = "--";
            this.m_byteSTSC2.Font = new Font("Tahoma", 9F);
            this.m_byteSTSC2.ForeColor = Color.FromArgb(0, 0, 0);
            this.m_byteSTSC2.Location = new Point(138, 95);
            this.m_byteSTSC2.Name = "m_byteSTSC2";
            this.m_byteSTSC2.Size = new Size(33, 33);
            this.m_byteSTSC2.TabIndex = 823;
            this.m_byteSTSC2.UncheckOnClick = false;

            this.m_byteSection3_2.BackColor = Color.LightSteelBlue;
            this.m_byteSection3_2.ByteName = null;
            this.m_byteSection3_2.ByteValue = "--";
            this.m_byteSection3_2.Font = new Font("Tahoma", 9F);
            this.m_byteSection3_2.ForeColor = Color.FromArgb(0, 0, 0);
            this.m_byteSection3_2.Location = new Point(98, 59);
            this.m_byteSection3_2.Name = "m_byteSection3_2";
            this.m_byteSection3_2.Size = new Size(33, 33);
            this.m_byteSection3_2.TabIndex = 801;
            this.m_byteSection3_2.UncheckOnClick = false;

            this.m_byteSTSB3.BackColor = Color.MistyRose;
            this.m_byteSTSB3.ByteName = null;
            this.m_byteSTSB3.ByteValue = "--";
            this.m_byteSTSB3.Font = new Font("Tahoma", 9F);
            this.m_byteSTSB3.ForeColor = Color.FromArgb(0, 0, 0);
            this.m_byteSTSB3.Location = new Point(138, 59);
            this.m_byteSTSB3.Name = "m_byteSTSB3";
            this.m_byteSTSB3.Size = new Size(33, 33);
            this.m_byteSTSB3.TabIndex = 822;
            this.m_byteSTSB3.UncheckOnClick = false;

            this.m_byteSection1_3.BackColor = Color.LightSteelBlue;
            this.m_byteSection1_3.ByteName = null;
            this.m_byteSection1_3.ByteValue = "--";
            this.m_byteSection1_3.Font = new Font("Tahoma", 9F);
            this.m_byteSection1_3.ForeColor = Color.FromArgb(0, 0, 0);
            this.m_byteSection1_3.Location = new Point(26, 95);
            this.m_byteSection1_3.Name = "m_byteSection1_3";
            this.m_byteSection1_3.Size = new Size(33, 33);
            this.m_byteSection1_3.TabIndex = 802;
            this.m_byteSection1_3.UncheckOnClick = false;

            this.m_byteSTSJ1.BackColor = Color.MistyRose;
            this.m_byteSTSJ1.ByteName = null;
            this.m_byteSTSJ1.ByteValue = "--";
            this.m_byteSTSJ1.Font = new Font("Tahoma", 9F);
            this.m_byteSTSJ1.ForeColor = Color.FromArgb(0, 0, 0);
            this.m_byteSTSJ1.Location = new Point(138, 23);
            this.m_byteSTSJ1.Name = "m_byteSTSJ1";
            this.m_byteSTSJ1.Size = new Size(33, 33);
            this.m_byteSTSJ1.TabIndex = 821;
            this.m_byteSTSJ1.UncheckOnClick = false;

            this.m_byteSection2_3.BackColor = Color.LightSteelBlue;
            this.m_byteSection2_3.ByteName = null;
            this.m_byteSection2_3.ByteValue = "--";
            this.m_byteSection2_3.Font = new Font("Tahoma", 9F);
            this.m_byteSection2_3.ForeColor = Color.FromArgb(0, 0, 0);
            this.m_byteSection2_3.Location = new Point(62, 95);
            this.m_byteSection2_3.Name = "m_byteSection2_3";
            this.m_byteSection2_3.Size = new Size(33, 33);
            this.m_byteSection2_3.TabIndex = 803;
            this.m_byteSection2_3.UncheckOnClick = false;

            this.m_byteSTSG1.BackColor = Color.MistyRose;
            this.m_byteSTSG1.ByteName = null;
            this.m_byteSTSG1.ByteValue = "--";
            this.m_byteSTSG1.Font = new Font("Tahoma", 9F);
            this.m_byteSTSG1.ForeColor = Color.FromArgb(0, 0, 0);
            this.m_byteSTSG1.Location = new Point(138, 131);
            this.m_byteSTSG1.Name = "m_byteSTSG1";
            this.m_byteSTSG1.Size = new Size(33, 33);
            this.m_byteSTSG1.TabIndex = 820;
            this.m_byteSTSG1.UncheckOnClick = false;

            this.m_byteSection3_3.BackColor = Color.LightSteelBlue;
            this.m_byteSection3_3.ByteName = null;
            this.m_byteSection3_3.ByteValue = "--";
            this.m_byteSection3_3.Font = new Font("Tahoma", 9F);
            this.m_byteSection3_3.ForeColor = Color.FromArgb(0, 0, 0);
            this.m_byteSection3_3.Location = new Point(98, 95);
            this.m_byteSection3_3.Name = "m_byteSection3_3";
            this.m_byteSection3_3.Size = new Size(33, 33);
            this.m_byteSection3_3.TabIndex = 804;
            this.m_byteSection3_3.UncheckOnClick = false;

            this.m_byteLine3_6.BackColor = Color.Khaki;
            this.m_byteLine3_6.ByteName = null;
            this.m_byteLine3_6.ByteValue = "--";
            this.m_byteLine3_6.Font = new Font("Tahoma", 9F);
            this.m_byteLine3_6.ForeColor = Color.FromArgb(0, 0, 0);
            this.m_byteLine3_6.Location = new Point(98, 311);
            this.m_byteLine3_6.Name = "m_byteLine3_6";
            this.m_byteLine3_6.Size = new Size(33, 33);
            this.m_byteLine3_6.TabIndex = 819;
            this.m_byteLine3_6.UncheckOnClick = false;

            this.m_byteLine1_2.BackColor = Color.Khaki;
            this.m_byteLine1_2.ByteName = null;
            this.m_byteLine1_2.ByteValue = "--";
            this.m_byteLine1_2.Font = new Font("Tahoma", 9F);
            this.m_byteLine1_2.ForeColor = Color.FromArgb(0, 0, 0);
            this.m_byteLine1_2.Location = new Point(26, 167);
            this.m_byteLine1_2.Name = "m_byteLine1_2";
            this.m_byteLine1_2.Size = new Size(33, 33);
            this.m_byteLine1_2.TabIndex = 805;
            this.m_byteLine1_2.UncheckOnClick = false;

            this.m_byteLine2_6.BackColor = Color.Khaki;
            this.m_byteLine2_6.ByteName = null;
            this.m_byteLine2_6.ByteValue = "--";
            this.m_byteLine2_6.Font = new Font("Tahoma", 9F);
            this.m_byteLine2_6.ForeColor = Color.FromArgb(0, 0, 0);
            this.m_byteLine2_6.Location = new Point(62, 311);
            this.m_byteLine2_6.Name = "m_byteLine2_6";
            this.m_byteLine2_6.Size = new Size(33, 33);
            this.m_byteLine2_6.TabIndex = 818;
            this.m_byteLine2_6.UncheckOnClick = false;

            this.m_byteLine2_2.BackColor = Color.Khaki;
            this.m_byteLine2_2.ByteName = null;
            this.m_byteLine2_2.ByteValue = "--";
            this.m_byteLine2_2.Font = new Font("Tahoma", 9F);
            this.m_byteLine2_2.ForeColor = Color.FromArgb(0, 0, 0);
            this.m_byteLine2_2.Location = new Point(62, 167);
            this.m_byteLine2_2.Name = "m_byteLine2_2";
            this.m_byteLine2_2.Size = new Size(33, 33);
            this.m_byteLine2_2.TabIndex = 806;
            this.m_byteLine2_2.UncheckOnClick = false;

            this.m_byteLine1_6.BackColor = Color.Khaki;
            this.m_byteLine1_6.ByteName = null;
            this.m_byteLine1_6.ByteValue = "--";
            this.m_byteLine1_6.Font = new Font("Tahoma", 9F);
            this.m_byteLine1_6.ForeColor = Color.FromArgb(0, 0, 0);
            this.m_byteLine1_6.Location = new Point(26, 311);
            this.m_byteLine1_6.Name = "m_byteLine1_6";
            this.m_byteLine1_6.Size = new Size(33, 33);
            this.m_byteLine1_6.TabIndex = 817;
            this.m_byteLine1_6.UncheckOnClick = false;

            this.m_byteLine3_2.BackColor = Color.Khaki;
            this.m_byteLine3_2.ByteName = null;
            this.m_byteLine3_2.ByteValue = "--";
            this.m_byteLine3_2.Font = new Font("Tahoma", 9F);
            this.m_byteLine3_2.ForeColor = Color.FromArgb(0, 0, 0);
            this.m_byteLine3_2.Location = new Point(98, 167);
            this.m_byteLine3_2.Name = "m_byteLine3_2";
            this.m_byteLine3_2.Size = new Size(33, 33);
            this.m_byteLine3_2.TabIndex = 807;
            this.m_byteLine3_2.UncheckOnClick = false;

            this.m_byteLine3_5.BackColor = Color.Khaki;
            this.m_byteLine3_5.ByteName = null;
            this.m_byteLine3_5.ByteValue = "--";
            this.m_byteLine3_5.Font = new Font("Tahoma", 9F);
            this.m_byteLine3_5.ForeColor = Color.FromArgb(0, 0, 0);
            this.m_byteLine3_5.Location = new Point(98, 275);
            this.m_byteLine3_5.Name = "m_byteLine3_5";
            this.m_byteLine3_5.Size = new Size(33, 33);
            this.m_byteLine3_5.TabIndex = 816;
            this.m_byteLine3_5.UncheckOnClick = false;

            this.m_byteLine1_3.BackColor = Color.Khaki;
            this.m_byteLine1_3.ByteName = null;
            this.m_byteLine1_3.ByteValue = "--";
            this.m_byteLine1_3.Font = new Font("Tahoma", 9F);
            this.m_byteLine1_3.ForeColor = Color.FromArgb(0, 0, 0);
            this.m_byteLine1_3.Location = new Point(26, 203);
            this.m_byteLine1_3.Name = "m_byteLine1_3";
            this.m_byteLine1_3.Size = new Size(33, 33);
            this.m_byteLine1_3.TabIndex = 808;
            this.m_byteLine1_3.UncheckOnClick = false;

            this.m_byteLine2_5.BackColor = Color.Khaki;
            this.m_byteLine2_5.ByteName = null;
            this.m_byteLine2_5.ByteValue = "--";
            this.m_byteLine2_5.Font = new Font("Tahoma", 9F);
            this.m_byteLine2_5.ForeColor = Color.FromArgb(0, 0, 0);
            this.m_byteLine2_5.Location = new Point(62, 275);
            this.m_byteLine2_5.Name = "m_byteLine2_5";
            this.m_byteLine2_5.Size = new Size(33, 33);
            this.m_byteLine2_5.TabIndex = 815;
            this.m_byteLine2_5.UncheckOnClick = false;

            this.m_byteLine2_3.BackColor = Color.Khaki;
            this.m_byteLine2_3.ByteName = null;
            this.m_byteLine2_3.ByteValue = "--";
            this.m_byteLine2_3.Font = new Font("Tahoma", 9F);
            this.m_byteLine2_3.ForeColor = Color.FromArgb(0, 0, 0);
            this.m_byteLine2_3.Location = new Point(62, 203);
            this.m_byteLine2_3.Name = "m_byteLine2_3";
            this.m_byteLine2_3.Size = new Size(33, 33);
            this.m_byteLine2_3.TabIndex = 809;
            this.m_byteLine2_3.UncheckOnClick = false;

            this.m_byteLine1_5.BackColor = Color.Khaki;
            this.m_byteLine1_5.ByteName = null;
            this.m_byteLine1_5.ByteValue = "--";
            this.m_byteLine1_5.Font = new Font("Tahoma", 9F);
            this.m_byteLine1_5.ForeColor = Color.FromArgb(0, 0, 0);
            this.m_byteLine1_5.Location = new Point(26, 275);
            this.m_byteLine1_5.Name = "m_byteLine1_5";
            this.m_byteLine1_5.Size = new Size(33, 33);
            this.m_byteLine1_5.TabIndex = 814;
            this.m_byteLine1_5.UncheckOnClick = false;

            this.m_byteLine3_3.BackColor = Color.Khaki;
            this.m_byteLine3_3.ByteName = null;
            this.m_byteLine3_3.ByteValue = "--";
            this.m_byteLine3_3.Font = new Font("Tahoma", 9F);
            this.m_byteLine3_3.ForeColor = Color.FromArgb(0, 0, 0);
            this.m_byteLine3_3.Location = new Point(98, 203);
            this.m_byteLine3_3.Name = "m_byteLine3_3";
            this.m_byteLine3_3.Size = new Size(33, 33);
            this.m_byteLine3_3.TabIndex = 810;
            this.m_byteLine3_3.UncheckOnClick = false;

            this.m_byteLine3_4.BackColor = Color.Khaki;
            this.m_byteLine3_4.ByteName = null;
            this.m_byteLine3_4.ByteValue = "--";
            this.m_byteLine3_4.Font = new Font("Tahoma", 9F);
            this.m_byteLine3_4.ForeColor = Color.FromArgb(0, 0, 0);
            this.m_byteLine3_4.Location = new Point(98, 239);
            this.m_byteLine3_4.Name = "m_byteLine3_4";
            this.m_byteLine3_4.Size = new Size(33, 33);
            this.m_byteLine3_4.TabIndex = 813;
            this.m_byteLine3_4.UncheckOnClick = false;

            this.m_byteLine1_4.BackColor = Color.Khaki;
            this.m_byteLine1_4.ByteName = null;
            this.m_byteLine1_4.ByteValue = "--";
            this.m_byteLine1_4.Font = new Font("Tahoma", 9F);
            this.m_byteLine1_4.ForeColor = Color.FromArgb(0, 0, 0);
            this.m_byteLine1_4.Location = new Point(26, 239);
            this.m_byteLine1_4.Name = "m_byteLine1_4";
            this.m_byteLine1_4.Size = new Size(33, 33);
            this.m_byteLine1_4.TabIndex = 811;
            this.m_byteLine1_4.UncheckOnClick = false;

            this.m_byteLine2_4.BackColor = Color.Khaki;
            this.m_byteLine2_4.ByteName = null;
            this.m_byteLine2_4.ByteValue = "--";
            this.m_byteLine2_4.Font = new Font("Tahoma", 9F);
            this.m_byteLine2_4.ForeColor = Color.FromArgb(0, 0, 0);
            this.m_byteLine2_4.Location = new Point(62, 239);
            this.m_byteLine2_4.Name = "m_byteLine2_4";
            this.m_byteLine2_4.Size = new Size(33, 33);
            this.m_byteLine2_4.TabIndex = 812;
            this.m_byteLine2_4.UncheckOnClick = false;

            this.m_v5ByteDetail.BackColor = Color.FromArgb(242, 242, 242);
            this.m_v5ByteDetail.Location = new Point(218, 178);
            this.m_v5ByteDetail.Name = "m_v5ByteDetail";
            this.m_v5ByteDetail.Size = new Size(179, 179);
            this.m_v5ByteDetail.TabIndex = 837;
            this.m_v5ByteDetail.Visible = false;

            this.m_h1ByteDetail.BackColor = Color.FromArgb(242, 242, 242);
            this.m_h1ByteDetail.Location = new Point(218, 294);
            this.m_h1ByteDetail.Name = "m_h1ByteDetail";
            this.m_h1ByteDetail.Size = new Size(179, 59);
            this.m_h1ByteDetail.TabIndex = 838;
            this.m_h1ByteDetail.Visible = false;

            this.m_g1ByteDetail.BackColor = Color.FromArgb(242, 242, 242);
            this.m_g1ByteDetail.Location = new Point(218, 251);
            this.m_g1ByteDetail.Name = "m_g1ByteDetail";
            this.m_g1ByteDetail.Size = new Size(179, 105);
            this.m_g1ByteDetail.TabIndex = 836;
            this.m_g1ByteDetail.Visible = false;

            this.m_s1ByteDetail.BackColor = Color.FromArgb(242, 242, 242);
            this.m_s1ByteDetail.Location = new Point(218, 215);
            this.m_s1ByteDetail.Name = "m_s1ByteDetail";
            this.m_s1ByteDetail.Size = new Size(179, 137);
            this.m_s1ByteDetail.TabIndex = 835;
            this.m_s1ByteDetail.Visible = false;

            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(242, 242, 242);
            this.Controls.Add(this.m_lblTransportOH);
            this.Controls.Add(this.m_lblLineMs);
            this.Controls.Add(this.m_lblSectionMs);
            this.Controls.Add(this.m_byteLine1_1);
            this.Controls.Add(this.m_byteLine2_1);
            this.Controls.Add(this.m_byteVTZ6);
            this.Controls.Add(this.m_byteLine3_1);
            this.Controls.Add(this.m_byteVTJ2);
            this.Controls.Add(this.m_byteVTV5);
            this.Controls.Add(this.m_lblAU);
            this.Controls.Add(this.m_byteVTZ7);
            this.Controls.Add(this.m_lblTU);
            this.Controls.Add(this.m_byteSTSN1);
            this.Controls.Add(this.m_byteSection1_1);
            this.Controls.Add(this.m_byteSTSZ4);
            this.Controls.Add(this.m_byteSection2_1);
            this.Controls.Add(this.m_byteSTSZ3);
            this.Controls.Add(this.m_byteSection3_1);
            this.Controls.Add(this.m_byteSTSH4);
            this.Controls.Add(this.m_byteSection1_2);
            this.Controls.Add(this.m_byteSTSF2);
            this.Controls.Add(this.m_byteSection2_2);
            this.Controls.Add(this.m_byteSTSC2);
            this.Controls.Add(this.m_byteSection3_2);
            this.Controls.Add(this.m_byteSTSB3);
            this.Controls.Add(this.m_byteSection1_3);
            this.Controls.Add(this.m_byteSTSJ1);
            this.Controls.Add(this.m_byteSection2_3);
            this.Controls.Add(this.m_byteSTSG1);
            this.Controls.Add(this.m_byteSection3_3);
            this.Controls.Add(this.m_byteLine3_6);
            this.Controls.Add(this.m_byteLine1_2);
            this.Controls.Add(this.m_byteLine2_6);
            this.Controls.Add(this.m_byteLine2_2);
            this.Controls.Add(this.m_byteLine1_6);
            this.Controls.Add(this.m_byteLine3_2);
            this.Controls.Add(this.m_byteLine3_5);
            this.Controls.Add(this.m_byteLine1_3);
            this.Controls.Add(this.m_byteLine2_5);
            this.Controls.Add(this.m_byteLine2_3);
            this.Controls.Add(this.m_byteLine1_5);
            this.Controls.Add(this.m_byteLine3_3);
            this.Controls.Add(this.m_byteLine3_4);
            this.Controls.Add(this.m_byteLine1_4);
            this.Controls.Add(this.m_byteLine2_4);
            this.Controls.Add(this.m_s1ByteDetail);
            this.Controls.Add(this.m_v5ByteDetail);
            this.Controls.Add(this.m_ohByteDetail);
            this.Controls.Add(this.m_h1ByteDetail);
            this.Controls.Add(this.m_g1ByteDetail);
            this.Name = "OhControlStm0eRx";
            this.Size = new Size(784, 402);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Explicit interface implementation, so a caller holding only IOhStm0eRxView can show or
        /// hide the whole control; the setter forwards to Control.Visible and the interface side
        /// has no getter.
        /// </summary>
        bool IOhStm0eRxView.Visible
        {
            set
            {
                this.Visible = value;
            }
        }
    }
}
