using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.Report;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Client.SonetSdh.Properties;
using Ralsanex.Kernos.Windows.Controls;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    public class OhControlStm0eTx : ApplicationControl, IOhStm0eTxView
    {
        private System.ComponentModel.IContainer components = null;
        private GridValueButton m_byteVTZ6;
        private GridValueButton m_byteVTJ2;
        private GridValueButton m_byteVTV5;
        private GridValueButton m_byteVTZ7;
        private GridValueButton m_byteSTSN1;
        private GridValueButton m_byteSTSZ4;
        private GridValueButton m_byteSTSZ3;
        private GridValueButton m_byteSTSH4;
        private GridValueButton m_byteSTSF2;
        private GridValueButton m_byteSTSC2;
        private GridValueButton m_byteSTSB3;
        private GridValueButton m_byteSTSJ1;
        private GridValueButton m_byteSTSG1;
        private GridValueButton m_byteLine1_1;
        private GridValueButton m_byteLine2_1;
        private GridValueButton m_byteLine3_1;
        private GridValueButton m_byteSection1_1;
        private GridValueButton m_byteSection2_1;
        private GridValueButton m_byteSection3_1;
        private GridValueButton m_byteSection1_2;
        private GridValueButton m_byteSection2_2;
        private GridValueButton m_byteSection3_2;
        private GridValueButton m_byteSection1_3;
        private GridValueButton m_byteSection2_3;
        private GridValueButton m_byteSection3_3;
        private GridValueButton m_byteLine3_6;
        private GridValueButton m_byteLine1_2;
        private GridValueButton m_byteLine2_6;
        private GridValueButton m_byteLine2_2;
        private GridValueButton m_byteLine1_6;
        private GridValueButton m_byteLine3_2;
        private GridValueButton m_byteLine3_5;
        private GridValueButton m_byteLine1_3;
        private GridValueButton m_byteLine2_5;
        private GridValueButton m_byteLine2_3;
        private GridValueButton m_byteLine1_5;
        private GridValueButton m_byteLine3_3;
        private GridValueButton m_byteLine3_4;
        private GridValueButton m_byteLine1_4;
        private GridValueButton m_byteLine2_4;
        private XButton m_btnDefaultAllOH;
        private XLabel m_lblTU;
        private XLabel m_lblAU;
        private XLabel m_lblTransportOH;
        private GradientLabel m_lblLineMs;
        private GradientLabel m_lblSectionMs;
        public OhControlStm0eTx()
        {
            InitializeComponent();
            LoadStrings();
        }
        private void LoadStrings()
        {
            m_lblTU.Text = LanguageResources.TU;
            m_lblAU.Text = LanguageResources.AU;
            m_btnDefaultAllOH.Text = LanguageResources.DefaultAllOh;
            m_lblSectionMs.Text = LanguageResources.RS;
            m_lblLineMs.Text = LanguageResources.MS;
            m_byteSTSJ1.TopText = LanguageResources.J1;
            m_byteSTSB3.TopText = LanguageResources.B3;
            m_byteSTSC2.TopText = LanguageResources.C2;
            m_byteSTSG1.TopText = LanguageResources.G1;
            m_byteSTSF2.TopText = LanguageResources.F2;
            m_byteSTSH4.TopText = LanguageResources.H4;
            m_byteSTSZ3.TopText = LanguageResources.Z3;
            m_byteSTSZ4.TopText = LanguageResources.Z4;
            m_byteSTSN1.TopText = LanguageResources.N1;            
            m_byteVTV5.TopText = LanguageResources.V5;           
            m_byteVTJ2.TopText = LanguageResources.J2; 
            m_byteVTZ6.TopText = LanguageResources.Z6;
            m_byteVTZ7.TopText = LanguageResources.Z7;
            m_byteSection1_1.TopText = LanguageResources.A1;
            m_byteSection2_1.TopText = LanguageResources.A2;
            m_byteLine1_1.TopText = LanguageResources.H1;
            m_byteLine2_1.TopText = LanguageResources.H2;
            m_byteLine3_1.TopText = LanguageResources.H3; 
            m_byteLine1_2.TopText = LanguageResources.B2;           
            
        }
        protected override void OnWrapControlsInViewItems(IApplicationUIFactory factory)
        {
            #region Wrapping
            ResetButton = factory.CreateXButtonButtonViewItem(m_btnDefaultAllOH);           
            RsA1 = factory.CreateOhByteButtonViewItem(m_byteSection1_1);
            RsA2 = factory.CreateOhByteButtonViewItem(m_byteSection2_1);
            RsJ0Z0 = factory.CreateOhByteButtonViewItem(m_byteSection3_1);
            RsB1 = factory.CreateOhByteButtonViewItem(m_byteSection1_2);
            RsE1 = factory.CreateOhByteButtonViewItem(m_byteSection2_2);
            RsF1 = factory.CreateOhByteButtonViewItem(m_byteSection3_2);
            RsD1 = factory.CreateOhByteButtonViewItem(m_byteSection1_3);
            RsD2 = factory.CreateOhByteButtonViewItem(m_byteSection2_3);
            RsD3 = factory.CreateOhByteButtonViewItem(m_byteSection3_3);


            MsH1 = factory.CreateOhByteButtonViewItem(m_byteLine1_1);
            MsH2 = factory.CreateOhByteButtonViewItem(m_byteLine2_1);
            MsH3 = factory.CreateOhByteButtonViewItem(m_byteLine3_1);
            MsB2 = factory.CreateOhByteButtonViewItem(m_byteLine1_2);
            MsK1 = factory.CreateOhByteButtonViewItem(m_byteLine2_2);
            MsK2 = factory.CreateOhByteButtonViewItem(m_byteLine3_2);
            MsD4 = factory.CreateOhByteButtonViewItem(m_byteLine1_3);
            MsD5 = factory.CreateOhByteButtonViewItem(m_byteLine2_3);
            MsD6 = factory.CreateOhByteButtonViewItem(m_byteLine3_3);
            MsD7 = factory.CreateOhByteButtonViewItem(m_byteLine1_4);
            MsD8 = factory.CreateOhByteButtonViewItem(m_byteLine2_4);
            MsD9 = factory.CreateOhByteButtonViewItem(m_byteLine3_4);
            MsD10 = factory.CreateOhByteButtonViewItem(m_byteLine1_5);
            MsD11 = factory.CreateOhByteButtonViewItem(m_byteLine2_5);
            MsD12 = factory.CreateOhByteButtonViewItem(m_byteLine3_5);
            MsS1Z1 = factory.CreateOhByteButtonViewItem(m_byteLine1_6);
            MsM0M1Z2 = factory.CreateOhByteButtonViewItem(m_byteLine2_6);
            MsE2 = factory.CreateOhByteButtonViewItem(m_byteLine3_6);

            HopJ1 = factory.CreateOhByteButtonViewItem(m_byteSTSJ1);
            HopB3 = factory.CreateOhByteButtonViewItem(m_byteSTSB3);
            HopC2 = factory.CreateOhByteButtonViewItem(m_byteSTSC2);
            HopG1 = factory.CreateOhByteButtonViewItem(m_byteSTSG1);
            HopF2 = factory.CreateOhByteButtonViewItem(m_byteSTSF2);
            HopH4 = factory.CreateOhByteButtonViewItem(m_byteSTSH4);
            HopF3 = factory.CreateOhByteButtonViewItem(m_byteSTSZ3);
            HopK3 = factory.CreateOhByteButtonViewItem(m_byteSTSZ4);
            HopN1 = factory.CreateOhByteButtonViewItem(m_byteSTSN1);

            LopV5 = factory.CreateOhByteButtonViewItem(m_byteVTV5);
            LopJ2 = factory.CreateOhByteButtonViewItem(m_byteVTJ2);
            LopN2 = factory.CreateOhByteButtonViewItem(m_byteVTZ6);
            LopK4 = factory.CreateOhByteButtonViewItem(m_byteVTZ7);
            #endregion
        }

        public bool LopVisible
        {
            set
            {
                m_byteVTV5.Visible = value;
                m_byteVTJ2.Visible = value;
                m_byteVTZ6.Visible = value;
                m_byteVTZ7.Visible = value;
                m_lblTU.Visible = value;
            }
        }        

        public IButtonViewItem ResetButton { get; private set; }
        public IOhByteButtonViewItem RsA1 { get; private set; }
        public IOhByteButtonViewItem RsA2 { get; private set; }
        public IOhByteButtonViewItem RsJ0Z0 { get; private set; }
        public IOhByteButtonViewItem RsB1 { get; private set; }
        public IOhByteButtonViewItem RsE1 { get; private set; }
        public IOhByteButtonViewItem RsF1 { get; private set; }
        public IOhByteButtonViewItem RsD1 { get; private set; }
        public IOhByteButtonViewItem RsD2 { get; private set; }
        public IOhByteButtonViewItem RsD3 { get; private set; }        
        public IOhByteButtonViewItem MsH1 { get; private set; }
        public IOhByteButtonViewItem MsH2 { get; private set; }
        public IOhByteButtonViewItem MsH3 { get; private set; }
        public IOhByteButtonViewItem MsB2 { get; private set; }
        public IOhByteButtonViewItem MsK1 { get; private set; }
        public IOhByteButtonViewItem MsK2 { get; private set; }
        public IOhByteButtonViewItem MsD4 { get; private set; }
        public IOhByteButtonViewItem MsD5 { get; private set; }
        public IOhByteButtonViewItem MsD6 { get; private set; }
        public IOhByteButtonViewItem MsD7 { get; private set; }
        public IOhByteButtonViewItem MsD8 { get; private set; }
        public IOhByteButtonViewItem MsD9 { get; private set; }
        public IOhByteButtonViewItem MsD10 { get; private set; }
        public IOhByteButtonViewItem MsD11 { get; private set; }
        public IOhByteButtonViewItem MsD12 { get; private set; }
        public IOhByteButtonViewItem MsS1Z1 { get; private set; }
        public IOhByteButtonViewItem MsM0M1Z2 { get; private set; }
        public IOhByteButtonViewItem MsE2 { get; private set; }

        public IOhByteButtonViewItem HopJ1 { get; private set; }
        public IOhByteButtonViewItem HopB3 { get; private set; }
        public IOhByteButtonViewItem HopC2 { get; private set; }
        public IOhByteButtonViewItem HopG1 { get; private set; }
        public IOhByteButtonViewItem HopF2 { get; private set; }
        public IOhByteButtonViewItem HopH4 { get; private set; }
        public IOhByteButtonViewItem HopF3 { get; private set; }
        public IOhByteButtonViewItem HopK3 { get; private set; }
        public IOhByteButtonViewItem HopN1 { get; private set; }

        public IOhByteButtonViewItem LopV5 { get; private set; }
        public IOhByteButtonViewItem LopJ2 { get; private set; }
        public IOhByteButtonViewItem LopN2 { get; private set; }
        public IOhByteButtonViewItem LopK4 { get; private set; }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Component Designer generated code
        private void InitializeComponent()
        {
            this.m_btnDefaultAllOH = new Ralsanex.Kernos.Windows.Controls.XButton();
            this.m_lblTU = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lblAU = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lblTransportOH = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lblLineMs = new Ralsanex.Protocol.Application.UI.GradientLabel();
            this.m_lblSectionMs = new Ralsanex.Protocol.Application.UI.GradientLabel();
            this.m_byteVTZ6 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_byteVTJ2 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_byteVTV5 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_byteVTZ7 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_byteSTSN1 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_byteSTSZ4 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_byteSTSZ3 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_byteSTSH4 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_byteSTSF2 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_byteSTSC2 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_byteSTSB3 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_byteSTSJ1 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_byteSTSG1 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_byteLine1_1 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_byteLine2_1 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_byteLine3_1 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_byteSection1_1 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_byteSection2_1 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_byteSection3_1 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_byteSection1_2 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_byteSection2_2 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_byteSection3_2 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_byteSection1_3 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_byteSection2_3 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_byteSection3_3 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_byteLine3_6 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_byteLine1_2 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_byteLine2_6 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_byteLine2_2 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_byteLine1_6 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_byteLine3_2 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_byteLine3_5 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_byteLine1_3 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_byteLine2_5 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_byteLine2_3 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_byteLine1_5 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_byteLine3_3 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_byteLine3_4 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_byteLine1_4 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_byteLine2_4 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.SuspendLayout();
            // 
            // m_btnDefaultAllOH
            // 
            this.m_btnDefaultAllOH.AvsRegistrationName = null;
            this.m_btnDefaultAllOH.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_btnDefaultAllOH.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_btnDefaultAllOH.Location = new System.Drawing.Point(483, 311);
            this.m_btnDefaultAllOH.Name = "m_btnDefaultAllOH";
            this.m_btnDefaultAllOH.RepeatKeyboardClick = false;
            this.m_btnDefaultAllOH.RepeatMouseClick = false;
            this.m_btnDefaultAllOH.Size = new System.Drawing.Size(177, 32);
            this.m_btnDefaultAllOH.TabIndex = 792;
            this.m_btnDefaultAllOH.Text = "Default all OH";
            this.m_btnDefaultAllOH.UseVisualStyleBackColor = true;
            // 
            // m_lblTU
            // 
            this.m_lblTU.AvsRegistrationName = null;
            this.m_lblTU.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblTU.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblTU.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblTU.Location = new System.Drawing.Point(174, 5);
            this.m_lblTU.Name = "m_lblTU";
            this.m_lblTU.Size = new System.Drawing.Size(33, 15);
            this.m_lblTU.TabIndex = 791;
            this.m_lblTU.Text = "TU";
            this.m_lblTU.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_lblAU
            // 
            this.m_lblAU.AvsRegistrationName = null;
            this.m_lblAU.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblAU.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblAU.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblAU.Location = new System.Drawing.Point(138, 5);
            this.m_lblAU.Name = "m_lblAU";
            this.m_lblAU.Size = new System.Drawing.Size(33, 15);
            this.m_lblAU.TabIndex = 790;
            this.m_lblAU.Text = "AU";
            this.m_lblAU.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_lblTransportOH
            // 
            this.m_lblTransportOH.AvsRegistrationName = null;
            this.m_lblTransportOH.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblTransportOH.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblTransportOH.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblTransportOH.Location = new System.Drawing.Point(23, 5);
            this.m_lblTransportOH.Name = "m_lblTransportOH";
            this.m_lblTransportOH.Size = new System.Drawing.Size(87, 15);
            this.m_lblTransportOH.TabIndex = 789;
            this.m_lblTransportOH.Text = "Transport OH";
            this.m_lblTransportOH.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_lblLineMs
            // 
            this.m_lblLineMs.AvsRegistrationName = "LblScenarioContext";
            this.m_lblLineMs.BackColor = System.Drawing.Color.Khaki;
            this.m_lblLineMs.DrawingMode = Ralsanex.Protocol.Application.UI.GradientLabelDrawingMode.TwoColorGradient;
            this.m_lblLineMs.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblLineMs.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblLineMs.GradientEndColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblLineMs.GradientStartColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(220)))), ((int)(((byte)(235)))));
            this.m_lblLineMs.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.m_lblLineMs.Location = new System.Drawing.Point(6, 131);
            this.m_lblLineMs.Name = "m_lblLineMs";
            this.m_lblLineMs.Size = new System.Drawing.Size(15, 213);
            this.m_lblLineMs.TabIndex = 842;
            this.m_lblLineMs.Text = "MS";
            this.m_lblLineMs.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_lblLineMs.VerticalText = true;
            // 
            // m_lblSectionMs
            // 
            this.m_lblSectionMs.AvsRegistrationName = "LblScenarioContext";
            this.m_lblSectionMs.BackColor = System.Drawing.Color.LightSteelBlue;
            this.m_lblSectionMs.DrawingMode = Ralsanex.Protocol.Application.UI.GradientLabelDrawingMode.TwoColorGradient;
            this.m_lblSectionMs.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblSectionMs.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblSectionMs.GradientEndColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblSectionMs.GradientStartColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(220)))), ((int)(((byte)(235)))));
            this.m_lblSectionMs.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.m_lblSectionMs.Location = new System.Drawing.Point(6, 23);
            this.m_lblSectionMs.Name = "m_lblSectionMs";
            this.m_lblSectionMs.Size = new System.Drawing.Size(15, 105);
            this.m_lblSectionMs.TabIndex = 841;
            this.m_lblSectionMs.Text = "RS";
            this.m_lblSectionMs.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_lblSectionMs.VerticalText = true;
            // 
            // m_byteVTZ6
            // 
            this.m_byteVTZ6.AvsRegistrationName = null;
            this.m_byteVTZ6.BackColor = System.Drawing.Color.PaleTurquoise;
            this.m_byteVTZ6.TopText = null;
            this.m_byteVTZ6.BottomText = "--";
            this.m_byteVTZ6.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteVTZ6.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_byteVTZ6.Location = new System.Drawing.Point(174, 95);
            this.m_byteVTZ6.Name = "m_byteVTZ6";
            this.m_byteVTZ6.Size = new System.Drawing.Size(33, 33);
            this.m_byteVTZ6.TabIndex = 832;
            this.m_byteVTZ6.TextInputManager = null;
            this.m_byteVTZ6.UseVisualStyleBackColor = false;
            // 
            // m_byteVTJ2
            // 
            this.m_byteVTJ2.AvsRegistrationName = null;
            this.m_byteVTJ2.BackColor = System.Drawing.Color.PaleTurquoise;
            this.m_byteVTJ2.TopText = null;
            this.m_byteVTJ2.BottomText = "--";
            this.m_byteVTJ2.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteVTJ2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_byteVTJ2.Location = new System.Drawing.Point(174, 59);
            this.m_byteVTJ2.Name = "m_byteVTJ2";
            this.m_byteVTJ2.Size = new System.Drawing.Size(33, 33);
            this.m_byteVTJ2.TabIndex = 831;
            this.m_byteVTJ2.TextInputManager = null;
            this.m_byteVTJ2.UseVisualStyleBackColor = false;
            // 
            // m_byteVTV5
            // 
            this.m_byteVTV5.AvsRegistrationName = null;
            this.m_byteVTV5.BackColor = System.Drawing.Color.PaleTurquoise;
            this.m_byteVTV5.TopText = null;
            this.m_byteVTV5.BottomText = "--";
            this.m_byteVTV5.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteVTV5.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_byteVTV5.Location = new System.Drawing.Point(174, 23);
            this.m_byteVTV5.Name = "m_byteVTV5";
            this.m_byteVTV5.Size = new System.Drawing.Size(33, 33);
            this.m_byteVTV5.TabIndex = 830;
            this.m_byteVTV5.TextInputManager = null;
            this.m_byteVTV5.UseVisualStyleBackColor = false;
            // 
            // m_byteVTZ7
            // 
            this.m_byteVTZ7.AvsRegistrationName = null;
            this.m_byteVTZ7.BackColor = System.Drawing.Color.PaleTurquoise;
            this.m_byteVTZ7.TopText = null;
            this.m_byteVTZ7.BottomText = "--";
            this.m_byteVTZ7.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteVTZ7.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_byteVTZ7.Location = new System.Drawing.Point(174, 131);
            this.m_byteVTZ7.Name = "m_byteVTZ7";
            this.m_byteVTZ7.Size = new System.Drawing.Size(33, 33);
            this.m_byteVTZ7.TabIndex = 829;
            this.m_byteVTZ7.TextInputManager = null;
            this.m_byteVTZ7.UseVisualStyleBackColor = false;
            // 
            // m_byteSTSN1
            // 
            this.m_byteSTSN1.AvsRegistrationName = null;
            this.m_byteSTSN1.BackColor = System.Drawing.Color.MistyRose;
            this.m_byteSTSN1.TopText = null;
            this.m_byteSTSN1.BottomText = "--";
            this.m_byteSTSN1.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteSTSN1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_byteSTSN1.Location = new System.Drawing.Point(138, 311);
            this.m_byteSTSN1.Name = "m_byteSTSN1";
            this.m_byteSTSN1.Size = new System.Drawing.Size(33, 33);
            this.m_byteSTSN1.TabIndex = 828;
            this.m_byteSTSN1.TextInputManager = null;
            this.m_byteSTSN1.UseVisualStyleBackColor = false;
            // 
            // m_byteSTSZ4
            // 
            this.m_byteSTSZ4.AvsRegistrationName = null;
            this.m_byteSTSZ4.BackColor = System.Drawing.Color.MistyRose;
            this.m_byteSTSZ4.TopText = null;
            this.m_byteSTSZ4.BottomText = "--";
            this.m_byteSTSZ4.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteSTSZ4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_byteSTSZ4.Location = new System.Drawing.Point(138, 275);
            this.m_byteSTSZ4.Name = "m_byteSTSZ4";
            this.m_byteSTSZ4.Size = new System.Drawing.Size(33, 33);
            this.m_byteSTSZ4.TabIndex = 827;
            this.m_byteSTSZ4.TextInputManager = null;
            this.m_byteSTSZ4.UseVisualStyleBackColor = false;
            // 
            // m_byteSTSZ3
            // 
            this.m_byteSTSZ3.AvsRegistrationName = null;
            this.m_byteSTSZ3.BackColor = System.Drawing.Color.MistyRose;
            this.m_byteSTSZ3.TopText = null;
            this.m_byteSTSZ3.BottomText = "--";
            this.m_byteSTSZ3.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteSTSZ3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_byteSTSZ3.Location = new System.Drawing.Point(138, 239);
            this.m_byteSTSZ3.Name = "m_byteSTSZ3";
            this.m_byteSTSZ3.Size = new System.Drawing.Size(33, 33);
            this.m_byteSTSZ3.TabIndex = 826;
            this.m_byteSTSZ3.TextInputManager = null;
            this.m_byteSTSZ3.UseVisualStyleBackColor = false;
            // 
            // m_byteSTSH4
            // 
            this.m_byteSTSH4.AvsRegistrationName = null;
            this.m_byteSTSH4.BackColor = System.Drawing.Color.MistyRose;
            this.m_byteSTSH4.TopText = null;
            this.m_byteSTSH4.BottomText = "--";
            this.m_byteSTSH4.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteSTSH4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_byteSTSH4.Location = new System.Drawing.Point(138, 203);
            this.m_byteSTSH4.Name = "m_byteSTSH4";
            this.m_byteSTSH4.Size = new System.Drawing.Size(33, 33);
            this.m_byteSTSH4.TabIndex = 825;
            this.m_byteSTSH4.TextInputManager = null;
            this.m_byteSTSH4.UseVisualStyleBackColor = false;
            // 
            // m_byteSTSF2
            // 
            this.m_byteSTSF2.AvsRegistrationName = null;
            this.m_byteSTSF2.BackColor = System.Drawing.Color.MistyRose;
            this.m_byteSTSF2.TopText = null;
            this.m_byteSTSF2.BottomText = "--";
            this.m_byteSTSF2.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteSTSF2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_byteSTSF2.Location = new System.Drawing.Point(138, 167);
            this.m_byteSTSF2.Name = "m_byteSTSF2";
            this.m_byteSTSF2.Size = new System.Drawing.Size(33, 33);
            this.m_byteSTSF2.TabIndex = 824;
            this.m_byteSTSF2.TextInputManager = null;
            this.m_byteSTSF2.UseVisualStyleBackColor = false;
            // 
            // m_byteSTSC2
            // 
            this.m_byteSTSC2.AvsRegistrationName = null;
            this.m_byteSTSC2.BackColor = System.Drawing.Color.MistyRose;
            this.m_byteSTSC2.TopText = null;
            this.m_byteSTSC2.BottomText = "--";
            this.m_byteSTSC2.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteSTSC2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_byteSTSC2.Location = new System.Drawing.Point(138, 95);
            this.m_byteSTSC2.Name = "m_byteSTSC2";
            this.m_byteSTSC2.Size = new System.Drawing.Size(33, 33);
            this.m_byteSTSC2.TabIndex = 823;
            this.m_byteSTSC2.TextInputManager = null;
            this.m_byteSTSC2.UseVisualStyleBackColor = false;
            // 
            // m_byteSTSB3
            // 
            this.m_byteSTSB3.AvsRegistrationName = null;
            this.m_byteSTSB3.BackColor = System.Drawing.Color.MistyRose;
            this.m_byteSTSB3.TopText = null;
            this.m_byteSTSB3.BottomText = "--";
            this.m_byteSTSB3.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteSTSB3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_byteSTSB3.Location = new System.Drawing.Point(138, 59);
            this.m_byteSTSB3.Name = "m_byteSTSB3";
            this.m_byteSTSB3.Size = new System.Drawing.Size(33, 33);
            this.m_byteSTSB3.TabIndex = 822;
            this.m_byteSTSB3.TextInputManager = null;
            this.m_byteSTSB3.UseVisualStyleBackColor = false;
            // 
            // m_byteSTSJ1
            // 
            this.m_byteSTSJ1.AvsRegistrationName = null;
            this.m_byteSTSJ1.BackColor = System.Drawing.Color.MistyRose;
            this.m_byteSTSJ1.TopText = null;
            this.m_byteSTSJ1.BottomText = "--";
            this.m_byteSTSJ1.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteSTSJ1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_byteSTSJ1.Location = new System.Drawing.Point(138, 23);
            this.m_byteSTSJ1.Name = "m_byteSTSJ1";
            this.m_byteSTSJ1.Size = new System.Drawing.Size(33, 33);
            this.m_byteSTSJ1.TabIndex = 821;
            this.m_byteSTSJ1.TextInputManager = null;
            this.m_byteSTSJ1.UseVisualStyleBackColor = false;
            // 
            // m_byteSTSG1
            // 
            this.m_byteSTSG1.AvsRegistrationName = null;
            this.m_byteSTSG1.BackColor = System.Drawing.Color.MistyRose;
            this.m_byteSTSG1.TopText = null;
            this.m_byteSTSG1.BottomText = "--";
            this.m_byteSTSG1.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteSTSG1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_byteSTSG1.Location = new System.Drawing.Point(138, 131);
            this.m_byteSTSG1.Name = "m_byteSTSG1";
            this.m_byteSTSG1.Size = new System.Drawing.Size(33, 33);
            this.m_byteSTSG1.TabIndex = 820;
            this.m_byteSTSG1.TextInputManager = null;
            this.m_byteSTSG1.UseVisualStyleBackColor = false;
            // 
            // m_byteLine1_1
            // 
            this.m_byteLine1_1.AvsRegistrationName = null;
            this.m_byteLine1_1.BackColor = System.Drawing.Color.MistyRose;
            this.m_byteLine1_1.TopText = "H1";
            this.m_byteLine1_1.BottomText = "";
            this.m_byteLine1_1.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteLine1_1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_byteLine1_1.Location = new System.Drawing.Point(26, 131);
            this.m_byteLine1_1.Name = "m_byteLine1_1";
            this.m_byteLine1_1.Size = new System.Drawing.Size(33, 33);
            this.m_byteLine1_1.TabIndex = 819;
            this.m_byteLine1_1.TextInputManager = null;
            this.m_byteLine1_1.UseVisualStyleBackColor = false;
            // 
            // m_byteLine2_1
            // 
            this.m_byteLine2_1.AvsRegistrationName = null;
            this.m_byteLine2_1.BackColor = System.Drawing.Color.MistyRose;
            this.m_byteLine2_1.TopText = "H2";
            this.m_byteLine2_1.BottomText = "";
            this.m_byteLine2_1.Enabled = false;
            this.m_byteLine2_1.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteLine2_1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_byteLine2_1.Location = new System.Drawing.Point(62, 131);
            this.m_byteLine2_1.Name = "m_byteLine2_1";
            this.m_byteLine2_1.Size = new System.Drawing.Size(33, 33);
            this.m_byteLine2_1.TabIndex = 793;
            this.m_byteLine2_1.TextInputManager = null;
            this.m_byteLine2_1.UseVisualStyleBackColor = false;
            // 
            // m_byteLine3_1
            // 
            this.m_byteLine3_1.AvsRegistrationName = null;
            this.m_byteLine3_1.BackColor = System.Drawing.Color.MistyRose;
            this.m_byteLine3_1.TopText = "H3";
            this.m_byteLine3_1.BottomText = "";
            this.m_byteLine3_1.Enabled = false;
            this.m_byteLine3_1.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteLine3_1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_byteLine3_1.Location = new System.Drawing.Point(98, 131);
            this.m_byteLine3_1.Name = "m_byteLine3_1";
            this.m_byteLine3_1.Size = new System.Drawing.Size(33, 33);
            this.m_byteLine3_1.TabIndex = 794;
            this.m_byteLine3_1.TextInputManager = null;
            this.m_byteLine3_1.UseVisualStyleBackColor = false;
            // 
            // m_byteSection1_1
            // 
            this.m_byteSection1_1.AvsRegistrationName = null;
            this.m_byteSection1_1.BackColor = System.Drawing.Color.LightSteelBlue;
            this.m_byteSection1_1.TopText = null;
            this.m_byteSection1_1.BottomText = "--";
            this.m_byteSection1_1.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteSection1_1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_byteSection1_1.Location = new System.Drawing.Point(26, 23);
            this.m_byteSection1_1.Name = "m_byteSection1_1";
            this.m_byteSection1_1.Size = new System.Drawing.Size(33, 33);
            this.m_byteSection1_1.TabIndex = 795;
            this.m_byteSection1_1.TextInputManager = null;
            this.m_byteSection1_1.UseVisualStyleBackColor = false;
            // 
            // m_byteSection2_1
            // 
            this.m_byteSection2_1.AvsRegistrationName = null;
            this.m_byteSection2_1.BackColor = System.Drawing.Color.LightSteelBlue;
            this.m_byteSection2_1.TopText = null;
            this.m_byteSection2_1.BottomText = "--";
            this.m_byteSection2_1.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteSection2_1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_byteSection2_1.Location = new System.Drawing.Point(62, 23);
            this.m_byteSection2_1.Name = "m_byteSection2_1";
            this.m_byteSection2_1.Size = new System.Drawing.Size(33, 33);
            this.m_byteSection2_1.TabIndex = 796;
            this.m_byteSection2_1.TextInputManager = null;
            this.m_byteSection2_1.UseVisualStyleBackColor = false;
            // 
            // m_byteSection3_1
            // 
            this.m_byteSection3_1.AvsRegistrationName = null;
            this.m_byteSection3_1.BackColor = System.Drawing.Color.LightSteelBlue;
            this.m_byteSection3_1.TopText = null;
            this.m_byteSection3_1.BottomText = "--";
            this.m_byteSection3_1.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteSection3_1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_byteSection3_1.Location = new System.Drawing.Point(98, 23);
            this.m_byteSection3_1.Name = "m_byteSection3_1";
            this.m_byteSection3_1.Size = new System.Drawing.Size(33, 33);
            this.m_byteSection3_1.TabIndex = 797;
            this.m_byteSection3_1.TextInputManager = null;
            this.m_byteSection3_1.UseVisualStyleBackColor = false;
            // 
            // m_byteSection1_2
            // 
            this.m_byteSection1_2.AvsRegistrationName = null;
            this.m_byteSection1_2.BackColor = System.Drawing.Color.LightSteelBlue;
            this.m_byteSection1_2.TopText = null;
            this.m_byteSection1_2.BottomText = "--";
            this.m_byteSection1_2.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteSection1_2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_byteSection1_2.Location = new System.Drawing.Point(26, 59);
            this.m_byteSection1_2.Name = "m_byteSection1_2";
            this.m_byteSection1_2.Size = new System.Drawing.Size(33, 33);
            this.m_byteSection1_2.TabIndex = 798;
            this.m_byteSection1_2.TextInputManager = null;
            this.m_byteSection1_2.UseVisualStyleBackColor = false;
            // 
            // m_byteSection2_2
            // 
            this.m_byteSection2_2.AvsRegistrationName = null;
            this.m_byteSection2_2.BackColor = System.Drawing.Color.LightSteelBlue;
            this.m_byteSection2_2.TopText = null;
            this.m_byteSection2_2.BottomText = "--";
            this.m_byteSection2_2.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteSection2_2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_byteSection2_2.Location = new System.Drawing.Point(62, 59);
            this.m_byteSection2_2.Name = "m_byteSection2_2";
            this.m_byteSection2_2.Size = new System.Drawing.Size(33, 33);
            this.m_byteSection2_2.TabIndex = 799;
            this.m_byteSection2_2.TextInputManager = null;
            this.m_byteSection2_2.UseVisualStyleBackColor = false;
            // 
            // m_byteSection3_2
            // 
            this.m_byteSection3_2.AvsRegistrationName = null;
            this.m_byteSection3_2.BackColor = System.Drawing.Color.LightSteelBlue;
            this.m_byteSection3_2.TopText = null;
            this.m_byteSection3_2.BottomText = "--";
            this.m_byteSection3_2.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteSection3_2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_byteSection3_2.Location = new System.Drawing.Point(98, 59);
            this.m_byteSection3_2.Name = "m_byteSection3_2";
            this.m_byteSection3_2.Size = new System.Drawing.Size(33, 33);
            this.m_byteSection3_2.TabIndex = 800;
            this.m_byteSection3_2.TextInputManager = null;
            this.m_byteSection3_2.UseVisualStyleBackColor = false;
            // 
            // m_byteSection1_3
            // 
            this.m_byteSection1_3.AvsRegistrationName = null;
            this.m_byteSection1_3.BackColor = System.Drawing.Color.LightSteelBlue;
            this.m_byteSection1_3.TopText = null;
            this.m_byteSection1_3.BottomText = "--";
            this.m_byteSection1_3.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteSection1_3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_byteSection1_3.Location = new System.Drawing.Point(26, 95);
            this.m_byteSection1_3.Name = "m_byteSection1_3";
            this.m_byteSection1_3.Size = new System.Drawing.Size(33, 33);
            this.m_byteSection1_3.TabIndex = 801;
            this.m_byteSection1_3.TextInputManager = null;
            this.m_byteSection1_3.UseVisualStyleBackColor = false;
            // 
            // m_byteSection2_3
            // 
            this.m_byteSection2_3.AvsRegistrationName = null;
            this.m_byteSection2_3.BackColor = System.Drawing.Color.LightSteelBlue;
            this.m_byteSection2_3.TopText = null;
            this.m_byteSection2_3.BottomText = "--";
            this.m_byteSection2_3.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteSection2_3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_byteSection2_3.Location = new System.Drawing.Point(62, 95);
            this.m_byteSection2_3.Name = "m_byteSection2_3";
            this.m_byteSection2_3.Size = new System.Drawing.Size(33, 33);
            this.m_byteSection2_3.TabIndex = 802;
            this.m_byteSection2_3.TextInputManager = null;
            this.m_byteSection2_3.UseVisualStyleBackColor = false;
            // 
            // m_byteSection3_3
            // 
            this.m_byteSection3_3.AvsRegistrationName = null;
            this.m_byteSection3_3.BackColor = System.Drawing.Color.LightSteelBlue;
            this.m_byteSection3_3.TopText = null;
            this.m_byteSection3_3.BottomText = "--";
            this.m_byteSection3_3.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteSection3_3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_byteSection3_3.Location = new System.Drawing.Point(98, 95);
            this.m_byteSection3_3.Name = "m_byteSection3_3";
            this.m_byteSection3_3.Size = new System.Drawing.Size(33, 33);
            this.m_byteSection3_3.TabIndex = 803;
            this.m_byteSection3_3.TextInputManager = null;
            this.m_byteSection3_3.UseVisualStyleBackColor = false;
            // 
            // m_byteLine3_6
            // 
            this.m_byteLine3_6.AvsRegistrationName = null;
            this.m_byteLine3_6.BackColor = System.Drawing.Color.Khaki;
            this.m_byteLine3_6.TopText = null;
            this.m_byteLine3_6.BottomText = "--";
            this.m_byteLine3_6.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteLine3_6.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_byteLine3_6.Location = new System.Drawing.Point(98, 311);
            this.m_byteLine3_6.Name = "m_byteLine3_6";
            this.m_byteLine3_6.Size = new System.Drawing.Size(33, 33);
            this.m_byteLine3_6.TabIndex = 818;
            this.m_byteLine3_6.TextInputManager = null;
            this.m_byteLine3_6.UseVisualStyleBackColor = false;
            // 
            // m_byteLine1_2
            // 
            this.m_byteLine1_2.AvsRegistrationName = null;
            this.m_byteLine1_2.BackColor = System.Drawing.Color.Khaki;
            this.m_byteLine1_2.TopText = null;
            this.m_byteLine1_2.BottomText = "--";
            this.m_byteLine1_2.Enabled = false;
            this.m_byteLine1_2.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteLine1_2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_byteLine1_2.Location = new System.Drawing.Point(26, 167);
            this.m_byteLine1_2.Name = "m_byteLine1_2";
            this.m_byteLine1_2.Size = new System.Drawing.Size(33, 33);
            this.m_byteLine1_2.TabIndex = 804;
            this.m_byteLine1_2.TextInputManager = null;
            this.m_byteLine1_2.UseVisualStyleBackColor = false;
            // 
            // m_byteLine2_6
            // 
            this.m_byteLine2_6.AvsRegistrationName = null;
            this.m_byteLine2_6.BackColor = System.Drawing.Color.Khaki;
            this.m_byteLine2_6.TopText = null;
            this.m_byteLine2_6.BottomText = "--";
            this.m_byteLine2_6.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteLine2_6.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_byteLine2_6.Location = new System.Drawing.Point(62, 311);
            this.m_byteLine2_6.Name = "m_byteLine2_6";
            this.m_byteLine2_6.Size = new System.Drawing.Size(33, 33);
            this.m_byteLine2_6.TabIndex = 817;
            this.m_byteLine2_6.TextInputManager = null;
            this.m_byteLine2_6.UseVisualStyleBackColor = false;
            // 
            // m_byteLine2_2
            // 
            this.m_byteLine2_2.AvsRegistrationName = null;
            this.m_byteLine2_2.BackColor = System.Drawing.Color.Khaki;
            this.m_byteLine2_2.TopText = null;
            this.m_byteLine2_2.BottomText = "--";
            this.m_byteLine2_2.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteLine2_2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_byteLine2_2.Location = new System.Drawing.Point(62, 167);
            this.m_byteLine2_2.Name = "m_byteLine2_2";
            this.m_byteLine2_2.Size = new System.Drawing.Size(33, 33);
            this.m_byteLine2_2.TabIndex = 805;
            this.m_byteLine2_2.TextInputManager = null;
            this.m_byteLine2_2.UseVisualStyleBackColor = false;
            // 
            // m_byteLine1_6
            // 
            this.m_byteLine1_6.AvsRegistrationName = null;
            this.m_byteLine1_6.BackColor = System.Drawing.Color.Khaki;
            this.m_byteLine1_6.TopText = null;
            this.m_byteLine1_6.BottomText = "--";
            this.m_byteLine1_6.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteLine1_6.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_byteLine1_6.Location = new System.Drawing.Point(26, 311);
            this.m_byteLine1_6.Name = "m_byteLine1_6";
            this.m_byteLine1_6.Size = new System.Drawing.Size(33, 33);
            this.m_byteLine1_6.TabIndex = 816;
            this.m_byteLine1_6.TextInputManager = null;
            this.m_byteLine1_6.UseVisualStyleBackColor = false;
            // 
            // m_byteLine3_2
            // 
            this.m_byteLine3_2.AvsRegistrationName = null;
            this.m_byteLine3_2.BackColor = System.Drawing.Color.Khaki;
            this.m_byteLine3_2.TopText = null;
            this.m_byteLine3_2.BottomText = "--";
            this.m_byteLine3_2.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteLine3_2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_byteLine3_2.Location = new System.Drawing.Point(98, 167);
            this.m_byteLine3_2.Name = "m_byteLine3_2";
            this.m_byteLine3_2.Size = new System.Drawing.Size(33, 33);
            this.m_byteLine3_2.TabIndex = 806;
            this.m_byteLine3_2.TextInputManager = null;
            this.m_byteLine3_2.UseVisualStyleBackColor = false;
            // 
            // m_byteLine3_5
            // 
            this.m_byteLine3_5.AvsRegistrationName = null;
            this.m_byteLine3_5.BackColor = System.Drawing.Color.Khaki;
            this.m_byteLine3_5.TopText = null;
            this.m_byteLine3_5.BottomText = "--";
            this.m_byteLine3_5.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteLine3_5.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_byteLine3_5.Location = new System.Drawing.Point(98, 275);
            this.m_byteLine3_5.Name = "m_byteLine3_5";
            this.m_byteLine3_5.Size = new System.Drawing.Size(33, 33);
            this.m_byteLine3_5.TabIndex = 815;
            this.m_byteLine3_5.TextInputManager = null;
            this.m_byteLine3_5.UseVisualStyleBackColor = false;
            // 
            // m_byteLine1_3
            // 
            this.m_byteLine1_3.AvsRegistrationName = null;
            this.m_byteLine1_3.BackColor = System.Drawing.Color.Khaki;
            this.m_byteLine1_3.TopText = null;
            this.m_byteLine1_3.BottomText = "--";
            this.m_byteLine1_3.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteLine1_3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_byteLine1_3.Location = new System.Drawing.Point(26, 203);
            this.m_byteLine1_3.Name = "m_byteLine1_3";
            this.m_byteLine1_3.Size = new System.Drawing.Size(33, 33);
            this.m_byteLine1_3.TabIndex = 807;
            this.m_byteLine1_3.TextInputManager = null;
            this.m_byteLine1_3.UseVisualStyleBackColor = false;
            // 
            // m_byteLine2_5
            // 
            this.m_byteLine2_5.AvsRegistrationName = null;
            this.m_byteLine2_5.BackColor = System.Drawing.Color.Khaki;
            this.m_byteLine2_5.TopText = null;
            this.m_byteLine2_5.BottomText = "--";
            this.m_byteLine2_5.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteLine2_5.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_byteLine2_5.Location = new System.Drawing.Point(62, 275);
            this.m_byteLine2_5.Name = "m_byteLine2_5";
            this.m_byteLine2_5.Size = new System.Drawing.Size(33, 33);
            this.m_byteLine2_5.TabIndex = 814;
            this.m_byteLine2_5.TextInputManager = null;
            this.m_byteLine2_5.UseVisualStyleBackColor = false;
            // 
            // m_byteLine2_3
            // 
            this.m_byteLine2_3.AvsRegistrationName = null;
            this.m_byteLine2_3.BackColor = System.Drawing.Color.Khaki;
            this.m_byteLine2_3.TopText = null;
            this.m_byteLine2_3.BottomText = "--";
            this.m_byteLine2_3.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteLine2_3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_byteLine2_3.Location = new System.Drawing.Point(62, 203);
            this.m_byteLine2_3.Name = "m_byteLine2_3";
            this.m_byteLine2_3.Size = new System.Drawing.Size(33, 33);
            this.m_byteLine2_3.TabIndex = 808;
            this.m_byteLine2_3.TextInputManager = null;
            this.m_byteLine2_3.UseVisualStyleBackColor = false;
            // 
            // m_byteLine1_5
            // 
            this.m_byteLine1_5.AvsRegistrationName = null;
            this.m_byteLine1_5.BackColor = System.Drawing.Color.Khaki;
            this.m_byteLine1_5.TopText = null;
            this.m_byteLine1_5.BottomText = "--";
            this.m_byteLine1_5.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteLine1_5.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_byteLine1_5.Location = new System.Drawing.Point(26, 275);
            this.m_byteLine1_5.Name = "m_byteLine1_5";
            this.m_byteLine1_5.Size = new System.Drawing.Size(33, 33);
            this.m_byteLine1_5.TabIndex = 813;
            this.m_byteLine1_5.TextInputManager = null;
            this.m_byteLine1_5.UseVisualStyleBackColor = false;
            // 
            // m_byteLine3_3
            // 
            this.m_byteLine3_3.AvsRegistrationName = null;
            this.m_byteLine3_3.BackColor = System.Drawing.Color.Khaki;
            this.m_byteLine3_3.TopText = null;
            this.m_byteLine3_3.BottomText = "--";
            this.m_byteLine3_3.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteLine3_3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_byteLine3_3.Location = new System.Drawing.Point(98, 203);
            this.m_byteLine3_3.Name = "m_byteLine3_3";
            this.m_byteLine3_3.Size = new System.Drawing.Size(33, 33);
            this.m_byteLine3_3.TabIndex = 809;
            this.m_byteLine3_3.TextInputManager = null;
            this.m_byteLine3_3.UseVisualStyleBackColor = false;
            // 
            // m_byteLine3_4
            // 
            this.m_byteLine3_4.AvsRegistrationName = null;
            this.m_byteLine3_4.BackColor = System.Drawing.Color.Khaki;
            this.m_byteLine3_4.TopText = null;
            this.m_byteLine3_4.BottomText = "--";
            this.m_byteLine3_4.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteLine3_4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_byteLine3_4.Location = new System.Drawing.Point(98, 239);
            this.m_byteLine3_4.Name = "m_byteLine3_4";
            this.m_byteLine3_4.Size = new System.Drawing.Size(33, 33);
            this.m_byteLine3_4.TabIndex = 812;
            this.m_byteLine3_4.TextInputManager = null;
            this.m_byteLine3_4.UseVisualStyleBackColor = false;
            // 
            // m_byteLine1_4
            // 
            this.m_byteLine1_4.AvsRegistrationName = null;
            this.m_byteLine1_4.BackColor = System.Drawing.Color.Khaki;
            this.m_byteLine1_4.TopText = null;
            this.m_byteLine1_4.BottomText = "--";
            this.m_byteLine1_4.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteLine1_4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_byteLine1_4.Location = new System.Drawing.Point(26, 239);
            this.m_byteLine1_4.Name = "m_byteLine1_4";
            this.m_byteLine1_4.Size = new System.Drawing.Size(33, 33);
            this.m_byteLine1_4.TabIndex = 810;
            this.m_byteLine1_4.TextInputManager = null;
            this.m_byteLine1_4.UseVisualStyleBackColor = false;
            // 
            // m_byteLine2_4
            // 
            this.m_byteLine2_4.AvsRegistrationName = null;
            this.m_byteLine2_4.BackColor = System.Drawing.Color.Khaki;
            this.m_byteLine2_4.TopText = null;
            this.m_byteLine2_4.BottomText = "--";
            this.m_byteLine2_4.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteLine2_4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_byteLine2_4.Location = new System.Drawing.Point(62, 239);
            this.m_byteLine2_4.Name = "m_byteLine2_4";
            this.m_byteLine2_4.Size = new System.Drawing.Size(33, 33);
            this.m_byteLine2_4.TabIndex = 811;
            this.m_byteLine2_4.TextInputManager = null;
            this.m_byteLine2_4.UseVisualStyleBackColor = false;
            // 
            // OhControlStm0eTx
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.Controls.Add(this.m_lblLineMs);
            this.Controls.Add(this.m_lblSectionMs);
            this.Controls.Add(this.m_byteVTZ6);
            this.Controls.Add(this.m_byteVTJ2);
            this.Controls.Add(this.m_byteVTV5);
            this.Controls.Add(this.m_byteVTZ7);
            this.Controls.Add(this.m_byteSTSN1);
            this.Controls.Add(this.m_byteSTSZ4);
            this.Controls.Add(this.m_byteSTSZ3);
            this.Controls.Add(this.m_byteSTSH4);
            this.Controls.Add(this.m_byteSTSF2);
            this.Controls.Add(this.m_byteSTSC2);
            this.Controls.Add(this.m_byteSTSB3);
            this.Controls.Add(this.m_byteSTSJ1);
            this.Controls.Add(this.m_byteSTSG1);
            this.Controls.Add(this.m_byteLine1_1);
            this.Controls.Add(this.m_byteLine2_1);
            this.Controls.Add(this.m_byteLine3_1);
            this.Controls.Add(this.m_byteSection1_1);
            this.Controls.Add(this.m_byteSection2_1);
            this.Controls.Add(this.m_byteSection3_1);
            this.Controls.Add(this.m_byteSection1_2);
            this.Controls.Add(this.m_byteSection2_2);
            this.Controls.Add(this.m_byteSection3_2);
            this.Controls.Add(this.m_byteSection1_3);
            this.Controls.Add(this.m_byteSection2_3);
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
            this.Controls.Add(this.m_btnDefaultAllOH);
            this.Controls.Add(this.m_lblTU);
            this.Controls.Add(this.m_lblAU);
            this.Controls.Add(this.m_lblTransportOH);
            this.Name = "OhControlStm0eTx";
            this.Size = new System.Drawing.Size(713, 402);
            this.ResumeLayout(false);

        }
        #endregion

        #region IOhStm0eTxView Members

        bool IOhStm0eTxView.Visible
        {
            set { Visible = value; }
        }

        #endregion
    }
}
