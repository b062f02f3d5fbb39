using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Windows.Forms;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.UI.Framework.Controls;
using Ralsanex.Kernos.UI.Framework.TextInput;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Protocol.Application.Report;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    public partial class OhControlSdhTx
      : ApplicationControl,
        IOhSdhTxView,
        IOhTxView,
        IApplicationViewContent
    {
        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_btnDefaultAllOH = new Ralsanex.Kernos.Windows.Controls.XButton();
            this.m_lblTU = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lblAU = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lblTransportOH = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lblLineMs = new Ralsanex.Protocol.Application.UI.GradientLabel();
            this.m_lblSectionMs = new Ralsanex.Protocol.Application.UI.GradientLabel();
            this.m_byteAuN1 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_byteAuK3 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_byteAuF3 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_byteAuH4 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_byteAuF2 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_byteAuC2 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_byteAuB3 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_byteAuJ1 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_byteAuG1 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_byteMs1_1 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_byteMs2_1 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_byteMs3_1 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_byteRs1_1 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_byteRs2_1 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_byteRs3_1 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_byteRs1_2 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_byteRs2_2 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_byteRs3_2 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_byteRs1_3 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_byteRs2_3 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_byteRs3_3 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_byteMs3_6 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_byteMs1_2 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_byteMs2_6 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_byteMs2_2 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_byteMs1_6 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_byteMs3_2 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_byteMs3_5 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_byteMs1_3 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_byteMs2_5 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_byteMs2_3 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_byteMs1_5 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_byteMs3_3 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_byteMs3_4 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_byteMs1_4 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_byteMs2_4 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_byteMs9_6 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_byteMs8_6 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_byteMs7_6 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_byteMs6_6 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_byteMs5_6 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_byteMs4_6 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_byteMs9_5 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_byteMs8_5 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_byteMs7_5 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_byteMs6_5 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_byteMs5_5 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_byteMs4_5 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_byteMs9_4 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_byteMs8_4 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_byteMs7_4 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_byteMs6_4 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_byteMs5_4 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_byteMs4_4 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_byteMs9_3 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_byteMs8_3 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_byteMs7_3 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_byteMs6_3 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_byteMs5_3 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_byteMs4_3 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_byteMs9_2 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_byteMs8_2 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_byteMs7_2 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_byteMs6_2 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_byteMs5_2 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_byteMs4_2 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_byteRs9_3 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_byteRs8_3 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_byteRs7_3 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_byteRs6_3 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_byteRs5_3 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_byteRs4_3 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_byteRs9_2 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_byteRs8_2 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_byteRs7_2 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_byteRs6_2 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_byteRs5_2 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_byteRs4_2 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_byteRs9_1 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_byteRs8_1 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_byteRs7_1 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_byteRs6_1 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_byteRs5_1 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_byteRs4_1 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_byteMs9_1 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_byteMs8_1 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_byteMs7_1 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_byteMs6_1 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_byteMs5_1 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_byteMs4_1 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_byteTUN2 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_byteTUK4 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_byteTUV5 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_byteTUJ2 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_byteTU3C2 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_byteTU3B3 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_byteTU3J1 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_byteTU3G1 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_byteTU3N1 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_byteTU3K3 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_byteTU3F3 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_byteTU3H4 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_byteTU3F2 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.SuspendLayout();
            // 
            // m_btnDefaultAllOH
            // 
            this.m_btnDefaultAllOH.AnimationColor = System.Drawing.Color.FromArgb(((int) (((byte) (166)))), ((int) (((byte) (224)))), ((int) (((byte) (166)))));
            this.m_btnDefaultAllOH.AnimationFrameDuration = 100;
            this.m_btnDefaultAllOH.AnimationOnClick = false;
            this.m_btnDefaultAllOH.AvsRegistrationName = null;
            this.m_btnDefaultAllOH.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_btnDefaultAllOH.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (0)))), ((int) (((byte) (0)))));
            this.m_btnDefaultAllOH.Location = new System.Drawing.Point(483, 311);
            this.m_btnDefaultAllOH.Name = "m_btnDefaultAllOH";
            this.m_btnDefaultAllOH.NumberOfAnimationFrames = 10;
            this.m_btnDefaultAllOH.RepeatKeyboardClick = false;
            this.m_btnDefaultAllOH.RepeatMouseClick = false;
            this.m_btnDefaultAllOH.Size = new System.Drawing.Size(177, 32);
            this.m_btnDefaultAllOH.TabIndex = 389;
            this.m_btnDefaultAllOH.Text = "Default all OH";
            this.m_btnDefaultAllOH.UseVisualStyleBackColor = true;
            // 
            // m_lblTU
            // 
            this.m_lblTU.AvsRegistrationName = null;
            this.m_lblTU.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (242)))), ((int) (((byte) (242)))), ((int) (((byte) (242)))));
            this.m_lblTU.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.m_lblTU.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (0)))), ((int) (((byte) (0)))));
            this.m_lblTU.Location = new System.Drawing.Point(392, 5);
            this.m_lblTU.Name = "m_lblTU";
            this.m_lblTU.Size = new System.Drawing.Size(32, 15);
            this.m_lblTU.TabIndex = 498;
            this.m_lblTU.Text = "TU";
            this.m_lblTU.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_lblAU
            // 
            this.m_lblAU.AvsRegistrationName = null;
            this.m_lblAU.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (242)))), ((int) (((byte) (242)))), ((int) (((byte) (242)))));
            this.m_lblAU.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.m_lblAU.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (0)))), ((int) (((byte) (0)))));
            this.m_lblAU.Location = new System.Drawing.Point(356, 5);
            this.m_lblAU.Name = "m_lblAU";
            this.m_lblAU.Size = new System.Drawing.Size(32, 15);
            this.m_lblAU.TabIndex = 497;
            this.m_lblAU.Text = "AU";
            this.m_lblAU.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_lblTransportOH
            // 
            this.m_lblTransportOH.AvsRegistrationName = null;
            this.m_lblTransportOH.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (242)))), ((int) (((byte) (242)))), ((int) (((byte) (242)))));
            this.m_lblTransportOH.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.m_lblTransportOH.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (0)))), ((int) (((byte) (0)))));
            this.m_lblTransportOH.Location = new System.Drawing.Point(25, 5);
            this.m_lblTransportOH.Name = "m_lblTransportOH";
            this.m_lblTransportOH.Size = new System.Drawing.Size(87, 15);
            this.m_lblTransportOH.TabIndex = 496;
            this.m_lblTransportOH.Text = "Transport OH";
            this.m_lblTransportOH.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_lblLineMs
            // 
            this.m_lblLineMs.Anchor = ((System.Windows.Forms.AnchorStyles) ((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lblLineMs.AvsRegistrationName = "LblScenarioContext";
            this.m_lblLineMs.BackColor = System.Drawing.Color.Khaki;
            this.m_lblLineMs.DrawingMode = Ralsanex.Protocol.Application.UI.GradientLabelDrawingMode.TwoColorGradient;
            this.m_lblLineMs.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.m_lblLineMs.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (0)))), ((int) (((byte) (0)))));
            this.m_lblLineMs.GradientEndColor = System.Drawing.Color.FromArgb(((int) (((byte) (242)))), ((int) (((byte) (242)))), ((int) (((byte) (242)))));
            this.m_lblLineMs.GradientStartColor = System.Drawing.Color.FromArgb(((int) (((byte) (205)))), ((int) (((byte) (220)))), ((int) (((byte) (235)))));
            this.m_lblLineMs.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.m_lblLineMs.Location = new System.Drawing.Point(6, 131);
            this.m_lblLineMs.Name = "m_lblLineMs";
            this.m_lblLineMs.Size = new System.Drawing.Size(16, 213);
            this.m_lblLineMs.TabIndex = 790;
            this.m_lblLineMs.Text = "MS";
            this.m_lblLineMs.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_lblLineMs.VerticalText = true;
            // 
            // m_lblSectionMs
            // 
            this.m_lblSectionMs.Anchor = ((System.Windows.Forms.AnchorStyles) ((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lblSectionMs.AvsRegistrationName = "LblScenarioContext";
            this.m_lblSectionMs.BackColor = System.Drawing.Color.LightSteelBlue;
            this.m_lblSectionMs.DrawingMode = Ralsanex.Protocol.Application.UI.GradientLabelDrawingMode.TwoColorGradient;
            this.m_lblSectionMs.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.m_lblSectionMs.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (0)))), ((int) (((byte) (0)))));
            this.m_lblSectionMs.GradientEndColor = System.Drawing.Color.FromArgb(((int) (((byte) (242)))), ((int) (((byte) (242)))), ((int) (((byte) (242)))));
            this.m_lblSectionMs.GradientStartColor = System.Drawing.Color.FromArgb(((int) (((byte) (205)))), ((int) (((byte) (220)))), ((int) (((byte) (235)))));
            this.m_lblSectionMs.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.m_lblSectionMs.Location = new System.Drawing.Point(6, 23);
            this.m_lblSectionMs.Name = "m_lblSectionMs";
            this.m_lblSectionMs.Size = new System.Drawing.Size(16, 105);
            this.m_lblSectionMs.TabIndex = 789;
            this.m_lblSectionMs.Text = "RS";
            this.m_lblSectionMs.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_lblSectionMs.VerticalText = true;
            // 
            // m_byteAuN1
            // 
            this.m_byteAuN1.AvsRegistrationName = null;
            this.m_byteAuN1.BackColor = System.Drawing.Color.MistyRose;
            this.m_byteAuN1.BottomText = "--";
            this.m_byteAuN1.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteAuN1.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteAuN1.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (0)))), ((int) (((byte) (0)))));
            this.m_byteAuN1.Location = new System.Drawing.Point(354, 311);
            this.m_byteAuN1.Name = "m_byteAuN1";
            this.m_byteAuN1.Size = new System.Drawing.Size(33, 33);
            this.m_byteAuN1.TabIndex = 778;
            this.m_byteAuN1.Text = "--";
            this.m_byteAuN1.TextInputManager = null;
            this.m_byteAuN1.TopText = null;
            this.m_byteAuN1.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.m_byteAuN1.UseVisualStyleBackColor = false;
            // 
            // m_byteAuK3
            // 
            this.m_byteAuK3.AvsRegistrationName = null;
            this.m_byteAuK3.BackColor = System.Drawing.Color.MistyRose;
            this.m_byteAuK3.BottomText = "--";
            this.m_byteAuK3.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteAuK3.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteAuK3.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (0)))), ((int) (((byte) (0)))));
            this.m_byteAuK3.Location = new System.Drawing.Point(354, 275);
            this.m_byteAuK3.Name = "m_byteAuK3";
            this.m_byteAuK3.Size = new System.Drawing.Size(33, 33);
            this.m_byteAuK3.TabIndex = 777;
            this.m_byteAuK3.Text = "--";
            this.m_byteAuK3.TextInputManager = null;
            this.m_byteAuK3.TopText = null;
            this.m_byteAuK3.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.m_byteAuK3.UseVisualStyleBackColor = false;
            // 
            // m_byteAuF3
            // 
            this.m_byteAuF3.AvsRegistrationName = null;
            this.m_byteAuF3.BackColor = System.Drawing.Color.MistyRose;
            this.m_byteAuF3.BottomText = "--";
            this.m_byteAuF3.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteAuF3.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteAuF3.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (0)))), ((int) (((byte) (0)))));
            this.m_byteAuF3.Location = new System.Drawing.Point(354, 239);
            this.m_byteAuF3.Name = "m_byteAuF3";
            this.m_byteAuF3.Size = new System.Drawing.Size(33, 33);
            this.m_byteAuF3.TabIndex = 776;
            this.m_byteAuF3.Text = "--";
            this.m_byteAuF3.TextInputManager = null;
            this.m_byteAuF3.TopText = null;
            this.m_byteAuF3.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.m_byteAuF3.UseVisualStyleBackColor = false;
            // 
            // m_byteAuH4
            // 
            this.m_byteAuH4.AvsRegistrationName = null;
            this.m_byteAuH4.BackColor = System.Drawing.Color.MistyRose;
            this.m_byteAuH4.BottomText = "--";
            this.m_byteAuH4.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteAuH4.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteAuH4.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (0)))), ((int) (((byte) (0)))));
            this.m_byteAuH4.Location = new System.Drawing.Point(354, 203);
            this.m_byteAuH4.Name = "m_byteAuH4";
            this.m_byteAuH4.Size = new System.Drawing.Size(33, 33);
            this.m_byteAuH4.TabIndex = 775;
            this.m_byteAuH4.Text = "--";
            this.m_byteAuH4.TextInputManager = null;
            this.m_byteAuH4.TopText = null;
            this.m_byteAuH4.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.m_byteAuH4.UseVisualStyleBackColor = false;
            // 
            // m_byteAuF2
            // 
            this.m_byteAuF2.AvsRegistrationName = null;
            this.m_byteAuF2.BackColor = System.Drawing.Color.MistyRose;
            this.m_byteAuF2.BottomText = "--";
            this.m_byteAuF2.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteAuF2.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteAuF2.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (0)))), ((int) (((byte) (0)))));
            this.m_byteAuF2.Location = new System.Drawing.Point(354, 167);
            this.m_byteAuF2.Name = "m_byteAuF2";
            this.m_byteAuF2.Size = new System.Drawing.Size(33, 33);
            this.m_byteAuF2.TabIndex = 774;
            this.m_byteAuF2.Text = "--";
            this.m_byteAuF2.TextInputManager = null;
            this.m_byteAuF2.TopText = null;
            this.m_byteAuF2.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.m_byteAuF2.UseVisualStyleBackColor = false;
            // 
            // m_byteAuC2
            // 
            this.m_byteAuC2.AvsRegistrationName = null;
            this.m_byteAuC2.BackColor = System.Drawing.Color.MistyRose;
            this.m_byteAuC2.BottomText = "--";
            this.m_byteAuC2.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteAuC2.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteAuC2.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (0)))), ((int) (((byte) (0)))));
            this.m_byteAuC2.Location = new System.Drawing.Point(354, 95);
            this.m_byteAuC2.Name = "m_byteAuC2";
            this.m_byteAuC2.Size = new System.Drawing.Size(33, 33);
            this.m_byteAuC2.TabIndex = 773;
            this.m_byteAuC2.Text = "--";
            this.m_byteAuC2.TextInputManager = null;
            this.m_byteAuC2.TopText = null;
            this.m_byteAuC2.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.m_byteAuC2.UseVisualStyleBackColor = false;
            // 
            // m_byteAuB3
            // 
            this.m_byteAuB3.AvsRegistrationName = null;
            this.m_byteAuB3.BackColor = System.Drawing.Color.MistyRose;
            this.m_byteAuB3.BottomText = "--";
            this.m_byteAuB3.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteAuB3.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteAuB3.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (0)))), ((int) (((byte) (0)))));
            this.m_byteAuB3.Location = new System.Drawing.Point(354, 59);
            this.m_byteAuB3.Name = "m_byteAuB3";
            this.m_byteAuB3.Size = new System.Drawing.Size(33, 33);
            this.m_byteAuB3.TabIndex = 772;
            this.m_byteAuB3.Text = "--";
            this.m_byteAuB3.TextInputManager = null;
            this.m_byteAuB3.TopText = null;
            this.m_byteAuB3.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.m_byteAuB3.UseVisualStyleBackColor = false;
            // 
            // m_byteAuJ1
            // 
            this.m_byteAuJ1.AvsRegistrationName = null;
            this.m_byteAuJ1.BackColor = System.Drawing.Color.MistyRose;
            this.m_byteAuJ1.BottomText = "--";
            this.m_byteAuJ1.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteAuJ1.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteAuJ1.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (0)))), ((int) (((byte) (0)))));
            this.m_byteAuJ1.Location = new System.Drawing.Point(354, 23);
            this.m_byteAuJ1.Name = "m_byteAuJ1";
            this.m_byteAuJ1.Size = new System.Drawing.Size(33, 33);
            this.m_byteAuJ1.TabIndex = 771;
            this.m_byteAuJ1.Text = "--";
            this.m_byteAuJ1.TextInputManager = null;
            this.m_byteAuJ1.TopText = null;
            this.m_byteAuJ1.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.m_byteAuJ1.UseVisualStyleBackColor = false;
            // 
            // m_byteAuG1
            // 
            this.m_byteAuG1.AvsRegistrationName = null;
            this.m_byteAuG1.BackColor = System.Drawing.Color.MistyRose;
            this.m_byteAuG1.BottomText = "--";
            this.m_byteAuG1.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteAuG1.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteAuG1.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (0)))), ((int) (((byte) (0)))));
            this.m_byteAuG1.Location = new System.Drawing.Point(354, 131);
            this.m_byteAuG1.Name = "m_byteAuG1";
            this.m_byteAuG1.Size = new System.Drawing.Size(33, 33);
            this.m_byteAuG1.TabIndex = 770;
            this.m_byteAuG1.Text = "--";
            this.m_byteAuG1.TextInputManager = null;
            this.m_byteAuG1.TopText = null;
            this.m_byteAuG1.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.m_byteAuG1.UseVisualStyleBackColor = false;
            // 
            // m_byteMs1_1
            // 
            this.m_byteMs1_1.AvsRegistrationName = null;
            this.m_byteMs1_1.BackColor = System.Drawing.Color.MistyRose;
            this.m_byteMs1_1.BottomText = "--";
            this.m_byteMs1_1.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteMs1_1.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteMs1_1.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (0)))), ((int) (((byte) (0)))));
            this.m_byteMs1_1.Location = new System.Drawing.Point(26, 131);
            this.m_byteMs1_1.Name = "m_byteMs1_1";
            this.m_byteMs1_1.ShowBottomText = false;
            this.m_byteMs1_1.Size = new System.Drawing.Size(33, 33);
            this.m_byteMs1_1.TabIndex = 764;
            this.m_byteMs1_1.Text = "--";
            this.m_byteMs1_1.TextInputManager = null;
            this.m_byteMs1_1.TopText = "H1";
            this.m_byteMs1_1.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.m_byteMs1_1.UseVisualStyleBackColor = false;
            // 
            // m_byteMs2_1
            // 
            this.m_byteMs2_1.AvsRegistrationName = null;
            this.m_byteMs2_1.BackColor = System.Drawing.Color.MistyRose;
            this.m_byteMs2_1.BottomText = "--";
            this.m_byteMs2_1.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteMs2_1.Enabled = false;
            this.m_byteMs2_1.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteMs2_1.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (0)))), ((int) (((byte) (0)))));
            this.m_byteMs2_1.Location = new System.Drawing.Point(62, 131);
            this.m_byteMs2_1.Name = "m_byteMs2_1";
            this.m_byteMs2_1.Size = new System.Drawing.Size(33, 33);
            this.m_byteMs2_1.TabIndex = 738;
            this.m_byteMs2_1.Text = "--";
            this.m_byteMs2_1.TextInputManager = null;
            this.m_byteMs2_1.TopText = "H1";
            this.m_byteMs2_1.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.m_byteMs2_1.UseVisualStyleBackColor = false;
            // 
            // m_byteMs3_1
            // 
            this.m_byteMs3_1.AvsRegistrationName = null;
            this.m_byteMs3_1.BackColor = System.Drawing.Color.MistyRose;
            this.m_byteMs3_1.BottomText = "--";
            this.m_byteMs3_1.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteMs3_1.Enabled = false;
            this.m_byteMs3_1.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteMs3_1.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (0)))), ((int) (((byte) (0)))));
            this.m_byteMs3_1.Location = new System.Drawing.Point(98, 131);
            this.m_byteMs3_1.Name = "m_byteMs3_1";
            this.m_byteMs3_1.Size = new System.Drawing.Size(33, 33);
            this.m_byteMs3_1.TabIndex = 739;
            this.m_byteMs3_1.Text = "--";
            this.m_byteMs3_1.TextInputManager = null;
            this.m_byteMs3_1.TopText = "H1";
            this.m_byteMs3_1.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.m_byteMs3_1.UseVisualStyleBackColor = false;
            // 
            // m_byteRs1_1
            // 
            this.m_byteRs1_1.AvsRegistrationName = null;
            this.m_byteRs1_1.BackColor = System.Drawing.Color.LightSteelBlue;
            this.m_byteRs1_1.BottomText = "--";
            this.m_byteRs1_1.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteRs1_1.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteRs1_1.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (0)))), ((int) (((byte) (0)))));
            this.m_byteRs1_1.Location = new System.Drawing.Point(26, 23);
            this.m_byteRs1_1.Name = "m_byteRs1_1";
            this.m_byteRs1_1.Size = new System.Drawing.Size(33, 33);
            this.m_byteRs1_1.TabIndex = 740;
            this.m_byteRs1_1.Text = "--";
            this.m_byteRs1_1.TextInputManager = null;
            this.m_byteRs1_1.TopText = null;
            this.m_byteRs1_1.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.m_byteRs1_1.UseVisualStyleBackColor = false;
            // 
            // m_byteRs2_1
            // 
            this.m_byteRs2_1.AvsRegistrationName = null;
            this.m_byteRs2_1.BackColor = System.Drawing.Color.LightSteelBlue;
            this.m_byteRs2_1.BottomText = "--";
            this.m_byteRs2_1.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteRs2_1.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteRs2_1.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (0)))), ((int) (((byte) (0)))));
            this.m_byteRs2_1.Location = new System.Drawing.Point(62, 23);
            this.m_byteRs2_1.Name = "m_byteRs2_1";
            this.m_byteRs2_1.Size = new System.Drawing.Size(33, 33);
            this.m_byteRs2_1.TabIndex = 741;
            this.m_byteRs2_1.Text = "--";
            this.m_byteRs2_1.TextInputManager = null;
            this.m_byteRs2_1.TopText = null;
            this.m_byteRs2_1.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.m_byteRs2_1.UseVisualStyleBackColor = false;
            // 
            // m_byteRs3_1
            // 
            this.m_byteRs3_1.AvsRegistrationName = null;
            this.m_byteRs3_1.BackColor = System.Drawing.Color.LightSteelBlue;
            this.m_byteRs3_1.BottomText = "--";
            this.m_byteRs3_1.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteRs3_1.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteRs3_1.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (0)))), ((int) (((byte) (0)))));
            this.m_byteRs3_1.Location = new System.Drawing.Point(98, 23);
            this.m_byteRs3_1.Name = "m_byteRs3_1";
            this.m_byteRs3_1.Size = new System.Drawing.Size(33, 33);
            this.m_byteRs3_1.TabIndex = 742;
            this.m_byteRs3_1.Text = "--";
            this.m_byteRs3_1.TextInputManager = null;
            this.m_byteRs3_1.TopText = null;
            this.m_byteRs3_1.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.m_byteRs3_1.UseVisualStyleBackColor = false;
            // 
            // m_byteRs1_2
            // 
            this.m_byteRs1_2.AvsRegistrationName = null;
            this.m_byteRs1_2.BackColor = System.Drawing.Color.LightSteelBlue;
            this.m_byteRs1_2.BottomText = "--";
            this.m_byteRs1_2.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteRs1_2.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteRs1_2.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (0)))), ((int) (((byte) (0)))));
            this.m_byteRs1_2.Location = new System.Drawing.Point(26, 59);
            this.m_byteRs1_2.Name = "m_byteRs1_2";
            this.m_byteRs1_2.Size = new System.Drawing.Size(33, 33);
            this.m_byteRs1_2.TabIndex = 743;
            this.m_byteRs1_2.Text = "--";
            this.m_byteRs1_2.TextInputManager = null;
            this.m_byteRs1_2.TopText = null;
            this.m_byteRs1_2.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.m_byteRs1_2.UseVisualStyleBackColor = false;
            // 
            // m_byteRs2_2
            // 
            this.m_byteRs2_2.AvsRegistrationName = null;
            this.m_byteRs2_2.BackColor = System.Drawing.Color.LightSteelBlue;
            this.m_byteRs2_2.BottomText = "--";
            this.m_byteRs2_2.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteRs2_2.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteRs2_2.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (0)))), ((int) (((byte) (0)))));
            this.m_byteRs2_2.Location = new System.Drawing.Point(62, 59);
            this.m_byteRs2_2.Name = "m_byteRs2_2";
            this.m_byteRs2_2.Size = new System.Drawing.Size(33, 33);
            this.m_byteRs2_2.TabIndex = 744;
            this.m_byteRs2_2.Text = "--";
            this.m_byteRs2_2.TextInputManager = null;
            this.m_byteRs2_2.TopText = null;
            this.m_byteRs2_2.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.m_byteRs2_2.UseVisualStyleBackColor = false;
            // 
            // m_byteRs3_2
            // 
            this.m_byteRs3_2.AvsRegistrationName = null;
            this.m_byteRs3_2.BackColor = System.Drawing.Color.LightSteelBlue;
            this.m_byteRs3_2.BottomText = "--";
            this.m_byteRs3_2.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteRs3_2.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteRs3_2.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (0)))), ((int) (((byte) (0)))));
            this.m_byteRs3_2.Location = new System.Drawing.Point(98, 59);
            this.m_byteRs3_2.Name = "m_byteRs3_2";
            this.m_byteRs3_2.Size = new System.Drawing.Size(33, 33);
            this.m_byteRs3_2.TabIndex = 745;
            this.m_byteRs3_2.Text = "--";
            this.m_byteRs3_2.TextInputManager = null;
            this.m_byteRs3_2.TopText = null;
            this.m_byteRs3_2.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.m_byteRs3_2.UseVisualStyleBackColor = false;
            // 
            // m_byteRs1_3
            // 
            this.m_byteRs1_3.AvsRegistrationName = null;
            this.m_byteRs1_3.BackColor = System.Drawing.Color.LightSteelBlue;
            this.m_byteRs1_3.BottomText = "--";
            this.m_byteRs1_3.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteRs1_3.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteRs1_3.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (0)))), ((int) (((byte) (0)))));
            this.m_byteRs1_3.Location = new System.Drawing.Point(26, 95);
            this.m_byteRs1_3.Name = "m_byteRs1_3";
            this.m_byteRs1_3.Size = new System.Drawing.Size(33, 33);
            this.m_byteRs1_3.TabIndex = 746;
            this.m_byteRs1_3.Text = "--";
            this.m_byteRs1_3.TextInputManager = null;
            this.m_byteRs1_3.TopText = null;
            this.m_byteRs1_3.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.m_byteRs1_3.UseVisualStyleBackColor = false;
            // 
            // m_byteRs2_3
            // 
            this.m_byteRs2_3.AvsRegistrationName = null;
            this.m_byteRs2_3.BackColor = System.Drawing.Color.LightSteelBlue;
            this.m_byteRs2_3.BottomText = "--";
            this.m_byteRs2_3.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteRs2_3.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteRs2_3.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (0)))), ((int) (((byte) (0)))));
            this.m_byteRs2_3.Location = new System.Drawing.Point(62, 95);
            this.m_byteRs2_3.Name = "m_byteRs2_3";
            this.m_byteRs2_3.Size = new System.Drawing.Size(33, 33);
            this.m_byteRs2_3.TabIndex = 747;
            this.m_byteRs2_3.Text = "--";
            this.m_byteRs2_3.TextInputManager = null;
            this.m_byteRs2_3.TopText = null;
            this.m_byteRs2_3.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.m_byteRs2_3.UseVisualStyleBackColor = false;
            // 
            // m_byteRs3_3
            // 
            this.m_byteRs3_3.AvsRegistrationName = null;
            this.m_byteRs3_3.BackColor = System.Drawing.Color.LightSteelBlue;
            this.m_byteRs3_3.BottomText = "--";
            this.m_byteRs3_3.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteRs3_3.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteRs3_3.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (0)))), ((int) (((byte) (0)))));
            this.m_byteRs3_3.Location = new System.Drawing.Point(98, 95);
            this.m_byteRs3_3.Name = "m_byteRs3_3";
            this.m_byteRs3_3.Size = new System.Drawing.Size(33, 33);
            this.m_byteRs3_3.TabIndex = 748;
            this.m_byteRs3_3.Text = "--";
            this.m_byteRs3_3.TextInputManager = null;
            this.m_byteRs3_3.TopText = null;
            this.m_byteRs3_3.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.m_byteRs3_3.UseVisualStyleBackColor = false;
            // 
            // m_byteMs3_6
            // 
            this.m_byteMs3_6.AvsRegistrationName = null;
            this.m_byteMs3_6.BackColor = System.Drawing.Color.Khaki;
            this.m_byteMs3_6.BottomText = "--";
            this.m_byteMs3_6.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteMs3_6.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteMs3_6.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (0)))), ((int) (((byte) (0)))));
            this.m_byteMs3_6.Location = new System.Drawing.Point(98, 311);
            this.m_byteMs3_6.Name = "m_byteMs3_6";
            this.m_byteMs3_6.Size = new System.Drawing.Size(33, 33);
            this.m_byteMs3_6.TabIndex = 763;
            this.m_byteMs3_6.Text = "--";
            this.m_byteMs3_6.TextInputManager = null;
            this.m_byteMs3_6.TopText = null;
            this.m_byteMs3_6.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.m_byteMs3_6.UseVisualStyleBackColor = false;
            // 
            // m_byteMs1_2
            // 
            this.m_byteMs1_2.AvsRegistrationName = null;
            this.m_byteMs1_2.BackColor = System.Drawing.Color.Khaki;
            this.m_byteMs1_2.BottomText = "--";
            this.m_byteMs1_2.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteMs1_2.Enabled = false;
            this.m_byteMs1_2.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteMs1_2.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (0)))), ((int) (((byte) (0)))));
            this.m_byteMs1_2.Location = new System.Drawing.Point(26, 167);
            this.m_byteMs1_2.Name = "m_byteMs1_2";
            this.m_byteMs1_2.Size = new System.Drawing.Size(33, 33);
            this.m_byteMs1_2.TabIndex = 749;
            this.m_byteMs1_2.Text = "--";
            this.m_byteMs1_2.TextInputManager = null;
            this.m_byteMs1_2.TopText = "B2";
            this.m_byteMs1_2.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.m_byteMs1_2.UseVisualStyleBackColor = false;
            // 
            // m_byteMs2_6
            // 
            this.m_byteMs2_6.AvsRegistrationName = null;
            this.m_byteMs2_6.BackColor = System.Drawing.Color.Khaki;
            this.m_byteMs2_6.BottomText = "--";
            this.m_byteMs2_6.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteMs2_6.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteMs2_6.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (0)))), ((int) (((byte) (0)))));
            this.m_byteMs2_6.Location = new System.Drawing.Point(62, 311);
            this.m_byteMs2_6.Name = "m_byteMs2_6";
            this.m_byteMs2_6.Size = new System.Drawing.Size(33, 33);
            this.m_byteMs2_6.TabIndex = 762;
            this.m_byteMs2_6.Text = "--";
            this.m_byteMs2_6.TextInputManager = null;
            this.m_byteMs2_6.TopText = null;
            this.m_byteMs2_6.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.m_byteMs2_6.UseVisualStyleBackColor = false;
            // 
            // m_byteMs2_2
            // 
            this.m_byteMs2_2.AvsRegistrationName = null;
            this.m_byteMs2_2.BackColor = System.Drawing.Color.Khaki;
            this.m_byteMs2_2.BottomText = "--";
            this.m_byteMs2_2.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteMs2_2.Enabled = false;
            this.m_byteMs2_2.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteMs2_2.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (0)))), ((int) (((byte) (0)))));
            this.m_byteMs2_2.Location = new System.Drawing.Point(62, 167);
            this.m_byteMs2_2.Name = "m_byteMs2_2";
            this.m_byteMs2_2.Size = new System.Drawing.Size(33, 33);
            this.m_byteMs2_2.TabIndex = 750;
            this.m_byteMs2_2.Text = "--";
            this.m_byteMs2_2.TextInputManager = null;
            this.m_byteMs2_2.TopText = "B2";
            this.m_byteMs2_2.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.m_byteMs2_2.UseVisualStyleBackColor = false;
            // 
            // m_byteMs1_6
            // 
            this.m_byteMs1_6.AvsRegistrationName = null;
            this.m_byteMs1_6.BackColor = System.Drawing.Color.Khaki;
            this.m_byteMs1_6.BottomText = "--";
            this.m_byteMs1_6.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteMs1_6.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteMs1_6.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (0)))), ((int) (((byte) (0)))));
            this.m_byteMs1_6.Location = new System.Drawing.Point(26, 311);
            this.m_byteMs1_6.Name = "m_byteMs1_6";
            this.m_byteMs1_6.Size = new System.Drawing.Size(33, 33);
            this.m_byteMs1_6.TabIndex = 761;
            this.m_byteMs1_6.Text = "--";
            this.m_byteMs1_6.TextInputManager = null;
            this.m_byteMs1_6.TopText = null;
            this.m_byteMs1_6.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.m_byteMs1_6.UseVisualStyleBackColor = false;
            // 
            // m_byteMs3_2
            // 
            this.m_byteMs3_2.AvsRegistrationName = null;
            this.m_byteMs3_2.BackColor = System.Drawing.Color.Khaki;
            this.m_byteMs3_2.BottomText = "--";
            this.m_byteMs3_2.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteMs3_2.Enabled = false;
            this.m_byteMs3_2.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteMs3_2.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (0)))), ((int) (((byte) (0)))));
            this.m_byteMs3_2.Location = new System.Drawing.Point(98, 167);
            this.m_byteMs3_2.Name = "m_byteMs3_2";
            this.m_byteMs3_2.Size = new System.Drawing.Size(33, 33);
            this.m_byteMs3_2.TabIndex = 751;
            this.m_byteMs3_2.Text = "--";
            this.m_byteMs3_2.TextInputManager = null;
            this.m_byteMs3_2.TopText = "B2";
            this.m_byteMs3_2.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.m_byteMs3_2.UseVisualStyleBackColor = false;
            // 
            // m_byteMs3_5
            // 
            this.m_byteMs3_5.AvsRegistrationName = null;
            this.m_byteMs3_5.BackColor = System.Drawing.Color.Khaki;
            this.m_byteMs3_5.BottomText = "--";
            this.m_byteMs3_5.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteMs3_5.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteMs3_5.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (0)))), ((int) (((byte) (0)))));
            this.m_byteMs3_5.Location = new System.Drawing.Point(98, 275);
            this.m_byteMs3_5.Name = "m_byteMs3_5";
            this.m_byteMs3_5.Size = new System.Drawing.Size(33, 33);
            this.m_byteMs3_5.TabIndex = 760;
            this.m_byteMs3_5.Text = "--";
            this.m_byteMs3_5.TextInputManager = null;
            this.m_byteMs3_5.TopText = null;
            this.m_byteMs3_5.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.m_byteMs3_5.UseVisualStyleBackColor = false;
            // 
            // m_byteMs1_3
            // 
            this.m_byteMs1_3.AvsRegistrationName = null;
            this.m_byteMs1_3.BackColor = System.Drawing.Color.Khaki;
            this.m_byteMs1_3.BottomText = "--";
            this.m_byteMs1_3.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteMs1_3.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteMs1_3.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (0)))), ((int) (((byte) (0)))));
            this.m_byteMs1_3.Location = new System.Drawing.Point(26, 203);
            this.m_byteMs1_3.Name = "m_byteMs1_3";
            this.m_byteMs1_3.Size = new System.Drawing.Size(33, 33);
            this.m_byteMs1_3.TabIndex = 752;
            this.m_byteMs1_3.Text = "--";
            this.m_byteMs1_3.TextInputManager = null;
            this.m_byteMs1_3.TopText = null;
            this.m_byteMs1_3.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.m_byteMs1_3.UseVisualStyleBackColor = false;
            // 
            // m_byteMs2_5
            // 
            this.m_byteMs2_5.AvsRegistrationName = null;
            this.m_byteMs2_5.BackColor = System.Drawing.Color.Khaki;
            this.m_byteMs2_5.BottomText = "--";
            this.m_byteMs2_5.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteMs2_5.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteMs2_5.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (0)))), ((int) (((byte) (0)))));
            this.m_byteMs2_5.Location = new System.Drawing.Point(62, 275);
            this.m_byteMs2_5.Name = "m_byteMs2_5";
            this.m_byteMs2_5.Size = new System.Drawing.Size(33, 33);
            this.m_byteMs2_5.TabIndex = 759;
            this.m_byteMs2_5.Text = "--";
            this.m_byteMs2_5.TextInputManager = null;
            this.m_byteMs2_5.TopText = null;
            this.m_byteMs2_5.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.m_byteMs2_5.UseVisualStyleBackColor = false;
            // 
            // m_byteMs2_3
            // 
            this.m_byteMs2_3.AvsRegistrationName = null;
            this.m_byteMs2_3.BackColor = System.Drawing.Color.Khaki;
            this.m_byteMs2_3.BottomText = "--";
            this.m_byteMs2_3.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteMs2_3.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteMs2_3.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (0)))), ((int) (((byte) (0)))));
            this.m_byteMs2_3.Location = new System.Drawing.Point(62, 203);
            this.m_byteMs2_3.Name = "m_byteMs2_3";
            this.m_byteMs2_3.Size = new System.Drawing.Size(33, 33);
            this.m_byteMs2_3.TabIndex = 753;
            this.m_byteMs2_3.Text = "--";
            this.m_byteMs2_3.TextInputManager = null;
            this.m_byteMs2_3.TopText = null;
            this.m_byteMs2_3.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.m_byteMs2_3.UseVisualStyleBackColor = false;
            // 
            // m_byteMs1_5
            // 
            this.m_byteMs1_5.AvsRegistrationName = null;
            this.m_byteMs1_5.BackColor = System.Drawing.Color.Khaki;
            this.m_byteMs1_5.BottomText = "--";
            this.m_byteMs1_5.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteMs1_5.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteMs1_5.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (0)))), ((int) (((byte) (0)))));
            this.m_byteMs1_5.Location = new System.Drawing.Point(26, 275);
            this.m_byteMs1_5.Name = "m_byteMs1_5";
            this.m_byteMs1_5.Size = new System.Drawing.Size(33, 33);
            this.m_byteMs1_5.TabIndex = 758;
            this.m_byteMs1_5.Text = "--";
            this.m_byteMs1_5.TextInputManager = null;
            this.m_byteMs1_5.TopText = null;
            this.m_byteMs1_5.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.m_byteMs1_5.UseVisualStyleBackColor = false;
            // 
            // m_byteMs3_3
            // 
            this.m_byteMs3_3.AvsRegistrationName = null;
            this.m_byteMs3_3.BackColor = System.Drawing.Color.Khaki;
            this.m_byteMs3_3.BottomText = "--";
            this.m_byteMs3_3.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteMs3_3.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteMs3_3.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (0)))), ((int) (((byte) (0)))));
            this.m_byteMs3_3.Location = new System.Drawing.Point(98, 203);
            this.m_byteMs3_3.Name = "m_byteMs3_3";
            this.m_byteMs3_3.Size = new System.Drawing.Size(33, 33);
            this.m_byteMs3_3.TabIndex = 754;
            this.m_byteMs3_3.Text = "--";
            this.m_byteMs3_3.TextInputManager = null;
            this.m_byteMs3_3.TopText = null;
            this.m_byteMs3_3.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.m_byteMs3_3.UseVisualStyleBackColor = false;
            // 
            // m_byteMs3_4
            // 
            this.m_byteMs3_4.AvsRegistrationName = null;
            this.m_byteMs3_4.BackColor = System.Drawing.Color.Khaki;
            this.m_byteMs3_4.BottomText = "--";
            this.m_byteMs3_4.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteMs3_4.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteMs3_4.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (0)))), ((int) (((byte) (0)))));
            this.m_byteMs3_4.Location = new System.Drawing.Point(98, 239);
            this.m_byteMs3_4.Name = "m_byteMs3_4";
            this.m_byteMs3_4.Size = new System.Drawing.Size(33, 33);
            this.m_byteMs3_4.TabIndex = 757;
            this.m_byteMs3_4.Text = "--";
            this.m_byteMs3_4.TextInputManager = null;
            this.m_byteMs3_4.TopText = null;
            this.m_byteMs3_4.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.m_byteMs3_4.UseVisualStyleBackColor = false;
            // 
            // m_byteMs1_4
            // 
            this.m_byteMs1_4.AvsRegistrationName = null;
            this.m_byteMs1_4.BackColor = System.Drawing.Color.Khaki;
            this.m_byteMs1_4.BottomText = "--";
            this.m_byteMs1_4.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteMs1_4.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteMs1_4.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (0)))), ((int) (((byte) (0)))));
            this.m_byteMs1_4.Location = new System.Drawing.Point(26, 239);
            this.m_byteMs1_4.Name = "m_byteMs1_4";
            this.m_byteMs1_4.Size = new System.Drawing.Size(33, 33);
            this.m_byteMs1_4.TabIndex = 755;
            this.m_byteMs1_4.Text = "--";
            this.m_byteMs1_4.TextInputManager = null;
            this.m_byteMs1_4.TopText = null;
            this.m_byteMs1_4.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.m_byteMs1_4.UseVisualStyleBackColor = false;
            // 
            // m_byteMs2_4
            // 
            this.m_byteMs2_4.AvsRegistrationName = null;
            this.m_byteMs2_4.BackColor = System.Drawing.Color.Khaki;
            this.m_byteMs2_4.BottomText = "--";
            this.m_byteMs2_4.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteMs2_4.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteMs2_4.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (0)))), ((int) (((byte) (0)))));
            this.m_byteMs2_4.Location = new System.Drawing.Point(62, 239);
            this.m_byteMs2_4.Name = "m_byteMs2_4";
            this.m_byteMs2_4.Size = new System.Drawing.Size(33, 33);
            this.m_byteMs2_4.TabIndex = 756;
            this.m_byteMs2_4.Text = "--";
            this.m_byteMs2_4.TextInputManager = null;
            this.m_byteMs2_4.TopText = null;
            this.m_byteMs2_4.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.m_byteMs2_4.UseVisualStyleBackColor = false;
            // 
            // m_byteMs9_6
            // 
            this.m_byteMs9_6.AvsRegistrationName = null;
            this.m_byteMs9_6.BackColor = System.Drawing.Color.Khaki;
            this.m_byteMs9_6.BottomText = "--";
            this.m_byteMs9_6.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteMs9_6.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteMs9_6.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (0)))), ((int) (((byte) (0)))));
            this.m_byteMs9_6.Location = new System.Drawing.Point(314, 311);
            this.m_byteMs9_6.Name = "m_byteMs9_6";
            this.m_byteMs9_6.Size = new System.Drawing.Size(33, 33);
            this.m_byteMs9_6.TabIndex = 732;
            this.m_byteMs9_6.Text = "--";
            this.m_byteMs9_6.TextInputManager = null;
            this.m_byteMs9_6.TopText = null;
            this.m_byteMs9_6.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.m_byteMs9_6.UseVisualStyleBackColor = false;
            // 
            // m_byteMs8_6
            // 
            this.m_byteMs8_6.AvsRegistrationName = null;
            this.m_byteMs8_6.BackColor = System.Drawing.Color.Khaki;
            this.m_byteMs8_6.BottomText = "--";
            this.m_byteMs8_6.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteMs8_6.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteMs8_6.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (0)))), ((int) (((byte) (0)))));
            this.m_byteMs8_6.Location = new System.Drawing.Point(278, 311);
            this.m_byteMs8_6.Name = "m_byteMs8_6";
            this.m_byteMs8_6.Size = new System.Drawing.Size(33, 33);
            this.m_byteMs8_6.TabIndex = 731;
            this.m_byteMs8_6.Text = "--";
            this.m_byteMs8_6.TextInputManager = null;
            this.m_byteMs8_6.TopText = null;
            this.m_byteMs8_6.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.m_byteMs8_6.UseVisualStyleBackColor = false;
            // 
            // m_byteMs7_6
            // 
            this.m_byteMs7_6.AvsRegistrationName = null;
            this.m_byteMs7_6.BackColor = System.Drawing.Color.Khaki;
            this.m_byteMs7_6.BottomText = "--";
            this.m_byteMs7_6.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteMs7_6.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteMs7_6.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (0)))), ((int) (((byte) (0)))));
            this.m_byteMs7_6.Location = new System.Drawing.Point(242, 311);
            this.m_byteMs7_6.Name = "m_byteMs7_6";
            this.m_byteMs7_6.Size = new System.Drawing.Size(33, 33);
            this.m_byteMs7_6.TabIndex = 730;
            this.m_byteMs7_6.Text = "--";
            this.m_byteMs7_6.TextInputManager = null;
            this.m_byteMs7_6.TopText = null;
            this.m_byteMs7_6.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.m_byteMs7_6.UseVisualStyleBackColor = false;
            // 
            // m_byteMs6_6
            // 
            this.m_byteMs6_6.AvsRegistrationName = null;
            this.m_byteMs6_6.BackColor = System.Drawing.Color.Khaki;
            this.m_byteMs6_6.BottomText = "--";
            this.m_byteMs6_6.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteMs6_6.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteMs6_6.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (0)))), ((int) (((byte) (0)))));
            this.m_byteMs6_6.Location = new System.Drawing.Point(206, 311);
            this.m_byteMs6_6.Name = "m_byteMs6_6";
            this.m_byteMs6_6.Size = new System.Drawing.Size(33, 33);
            this.m_byteMs6_6.TabIndex = 729;
            this.m_byteMs6_6.Text = "--";
            this.m_byteMs6_6.TextInputManager = null;
            this.m_byteMs6_6.TopText = null;
            this.m_byteMs6_6.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.m_byteMs6_6.UseVisualStyleBackColor = false;
            // 
            // m_byteMs5_6
            // 
            this.m_byteMs5_6.AvsRegistrationName = null;
            this.m_byteMs5_6.BackColor = System.Drawing.Color.Khaki;
            this.m_byteMs5_6.BottomText = "--";
            this.m_byteMs5_6.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteMs5_6.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteMs5_6.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (0)))), ((int) (((byte) (0)))));
            this.m_byteMs5_6.Location = new System.Drawing.Point(170, 311);
            this.m_byteMs5_6.Name = "m_byteMs5_6";
            this.m_byteMs5_6.Size = new System.Drawing.Size(33, 33);
            this.m_byteMs5_6.TabIndex = 728;
            this.m_byteMs5_6.Text = "--";
            this.m_byteMs5_6.TextInputManager = null;
            this.m_byteMs5_6.TopText = null;
            this.m_byteMs5_6.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.m_byteMs5_6.UseVisualStyleBackColor = false;
            // 
            // m_byteMs4_6
            // 
            this.m_byteMs4_6.AvsRegistrationName = null;
            this.m_byteMs4_6.BackColor = System.Drawing.Color.Khaki;
            this.m_byteMs4_6.BottomText = "--";
            this.m_byteMs4_6.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteMs4_6.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteMs4_6.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (0)))), ((int) (((byte) (0)))));
            this.m_byteMs4_6.Location = new System.Drawing.Point(134, 311);
            this.m_byteMs4_6.Name = "m_byteMs4_6";
            this.m_byteMs4_6.Size = new System.Drawing.Size(33, 33);
            this.m_byteMs4_6.TabIndex = 727;
            this.m_byteMs4_6.Text = "--";
            this.m_byteMs4_6.TextInputManager = null;
            this.m_byteMs4_6.TopText = null;
            this.m_byteMs4_6.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.m_byteMs4_6.UseVisualStyleBackColor = false;
            // 
            // m_byteMs9_5
            // 
            this.m_byteMs9_5.AvsRegistrationName = null;
            this.m_byteMs9_5.BackColor = System.Drawing.Color.Khaki;
            this.m_byteMs9_5.BottomText = "--";
            this.m_byteMs9_5.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteMs9_5.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteMs9_5.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (0)))), ((int) (((byte) (0)))));
            this.m_byteMs9_5.Location = new System.Drawing.Point(314, 275);
            this.m_byteMs9_5.Name = "m_byteMs9_5";
            this.m_byteMs9_5.Size = new System.Drawing.Size(33, 33);
            this.m_byteMs9_5.TabIndex = 726;
            this.m_byteMs9_5.Text = "--";
            this.m_byteMs9_5.TextInputManager = null;
            this.m_byteMs9_5.TopText = null;
            this.m_byteMs9_5.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.m_byteMs9_5.UseVisualStyleBackColor = false;
            // 
            // m_byteMs8_5
            // 
            this.m_byteMs8_5.AvsRegistrationName = null;
            this.m_byteMs8_5.BackColor = System.Drawing.Color.Khaki;
            this.m_byteMs8_5.BottomText = "--";
            this.m_byteMs8_5.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteMs8_5.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteMs8_5.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (0)))), ((int) (((byte) (0)))));
            this.m_byteMs8_5.Location = new System.Drawing.Point(278, 275);
            this.m_byteMs8_5.Name = "m_byteMs8_5";
            this.m_byteMs8_5.Size = new System.Drawing.Size(33, 33);
            this.m_byteMs8_5.TabIndex = 725;
            this.m_byteMs8_5.Text = "--";
            this.m_byteMs8_5.TextInputManager = null;
            this.m_byteMs8_5.TopText = null;
            this.m_byteMs8_5.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.m_byteMs8_5.UseVisualStyleBackColor = false;
            // 
            // m_byteMs7_5
            // 
            this.m_byteMs7_5.AvsRegistrationName = null;
            this.m_byteMs7_5.BackColor = System.Drawing.Color.Khaki;
            this.m_byteMs7_5.BottomText = "--";
            this.m_byteMs7_5.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteMs7_5.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteMs7_5.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (0)))), ((int) (((byte) (0)))));
            this.m_byteMs7_5.Location = new System.Drawing.Point(242, 275);
            this.m_byteMs7_5.Name = "m_byteMs7_5";
            this.m_byteMs7_5.Size = new System.Drawing.Size(33, 33);
            this.m_byteMs7_5.TabIndex = 724;
            this.m_byteMs7_5.Text = "--";
            this.m_byteMs7_5.TextInputManager = null;
            this.m_byteMs7_5.TopText = null;
            this.m_byteMs7_5.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.m_byteMs7_5.UseVisualStyleBackColor = false;
            // 
            // m_byteMs6_5
            // 
            this.m_byteMs6_5.AvsRegistrationName = null;
            this.m_byteMs6_5.BackColor = System.Drawing.Color.Khaki;
            this.m_byteMs6_5.BottomText = "--";
            this.m_byteMs6_5.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteMs6_5.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteMs6_5.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (0)))), ((int) (((byte) (0)))));
            this.m_byteMs6_5.Location = new System.Drawing.Point(206, 275);
            this.m_byteMs6_5.Name = "m_byteMs6_5";
            this.m_byteMs6_5.Size = new System.Drawing.Size(33, 33);
            this.m_byteMs6_5.TabIndex = 723;
            this.m_byteMs6_5.Text = "--";
            this.m_byteMs6_5.TextInputManager = null;
            this.m_byteMs6_5.TopText = null;
            this.m_byteMs6_5.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.m_byteMs6_5.UseVisualStyleBackColor = false;
            // 
            // m_byteMs5_5
            // 
            this.m_byteMs5_5.AvsRegistrationName = null;
            this.m_byteMs5_5.BackColor = System.Drawing.Color.Khaki;
            this.m_byteMs5_5.BottomText = "--";
            this.m_byteMs5_5.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteMs5_5.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteMs5_5.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (0)))), ((int) (((byte) (0)))));
            this.m_byteMs5_5.Location = new System.Drawing.Point(170, 275);
            this.m_byteMs5_5.Name = "m_byteMs5_5";
            this.m_byteMs5_5.Size = new System.Drawing.Size(33, 33);
            this.m_byteMs5_5.TabIndex = 722;
            this.m_byteMs5_5.Text = "--";
            this.m_byteMs5_5.TextInputManager = null;
            this.m_byteMs5_5.TopText = null;
            this.m_byteMs5_5.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.m_byteMs5_5.UseVisualStyleBackColor = false;
            // 
            // m_byteMs4_5
            // 
            this.m_byteMs4_5.AvsRegistrationName = null;
            this.m_byteMs4_5.BackColor = System.Drawing.Color.Khaki;
            this.m_byteMs4_5.BottomText = "--";
            this.m_byteMs4_5.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteMs4_5.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteMs4_5.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (0)))), ((int) (((byte) (0)))));
            this.m_byteMs4_5.Location = new System.Drawing.Point(134, 275);
            this.m_byteMs4_5.Name = "m_byteMs4_5";
            this.m_byteMs4_5.Size = new System.Drawing.Size(33, 33);
            this.m_byteMs4_5.TabIndex = 721;
            this.m_byteMs4_5.Text = "--";
            this.m_byteMs4_5.TextInputManager = null;
            this.m_byteMs4_5.TopText = null;
            this.m_byteMs4_5.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.m_byteMs4_5.UseVisualStyleBackColor = false;
            // 
            // m_byteMs9_4
            // 
            this.m_byteMs9_4.AvsRegistrationName = null;
            this.m_byteMs9_4.BackColor = System.Drawing.Color.Khaki;
            this.m_byteMs9_4.BottomText = "--";
            this.m_byteMs9_4.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteMs9_4.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteMs9_4.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (0)))), ((int) (((byte) (0)))));
            this.m_byteMs9_4.Location = new System.Drawing.Point(314, 239);
            this.m_byteMs9_4.Name = "m_byteMs9_4";
            this.m_byteMs9_4.Size = new System.Drawing.Size(33, 33);
            this.m_byteMs9_4.TabIndex = 720;
            this.m_byteMs9_4.Text = "--";
            this.m_byteMs9_4.TextInputManager = null;
            this.m_byteMs9_4.TopText = null;
            this.m_byteMs9_4.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.m_byteMs9_4.UseVisualStyleBackColor = false;
            // 
            // m_byteMs8_4
            // 
            this.m_byteMs8_4.AvsRegistrationName = null;
            this.m_byteMs8_4.BackColor = System.Drawing.Color.Khaki;
            this.m_byteMs8_4.BottomText = "--";
            this.m_byteMs8_4.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteMs8_4.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteMs8_4.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (0)))), ((int) (((byte) (0)))));
            this.m_byteMs8_4.Location = new System.Drawing.Point(278, 239);
            this.m_byteMs8_4.Name = "m_byteMs8_4";
            this.m_byteMs8_4.Size = new System.Drawing.Size(33, 33);
            this.m_byteMs8_4.TabIndex = 719;
            this.m_byteMs8_4.Text = "--";
            this.m_byteMs8_4.TextInputManager = null;
            this.m_byteMs8_4.TopText = null;
            this.m_byteMs8_4.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.m_byteMs8_4.UseVisualStyleBackColor = false;
            // 
            // m_byteMs7_4
            // 
            this.m_byteMs7_4.AvsRegistrationName = null;
            this.m_byteMs7_4.BackColor = System.Drawing.Color.Khaki;
            this.m_byteMs7_4.BottomText = "--";
            this.m_byteMs7_4.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteMs7_4.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteMs7_4.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (0)))), ((int) (((byte) (0)))));
            this.m_byteMs7_4.Location = new System.Drawing.Point(242, 239);
            this.m_byteMs7_4.Name = "m_byteMs7_4";
            this.m_byteMs7_4.Size = new System.Drawing.Size(33, 33);
            this.m_byteMs7_4.TabIndex = 718;
            this.m_byteMs7_4.Text = "--";
            this.m_byteMs7_4.TextInputManager = null;
            this.m_byteMs7_4.TopText = null;
            this.m_byteMs7_4.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.m_byteMs7_4.UseVisualStyleBackColor = false;
            // 
            // m_byteMs6_4
            // 
            this.m_byteMs6_4.AvsRegistrationName = null;
            this.m_byteMs6_4.BackColor = System.Drawing.Color.Khaki;
            this.m_byteMs6_4.BottomText = "--";
            this.m_byteMs6_4.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteMs6_4.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteMs6_4.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (0)))), ((int) (((byte) (0)))));
            this.m_byteMs6_4.Location = new System.Drawing.Point(206, 239);
            this.m_byteMs6_4.Name = "m_byteMs6_4";
            this.m_byteMs6_4.Size = new System.Drawing.Size(33, 33);
            this.m_byteMs6_4.TabIndex = 717;
            this.m_byteMs6_4.Text = "--";
            this.m_byteMs6_4.TextInputManager = null;
            this.m_byteMs6_4.TopText = null;
            this.m_byteMs6_4.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.m_byteMs6_4.UseVisualStyleBackColor = false;
            // 
            // m_byteMs5_4
            // 
            this.m_byteMs5_4.AvsRegistrationName = null;
            this.m_byteMs5_4.BackColor = System.Drawing.Color.Khaki;
            this.m_byteMs5_4.BottomText = "--";
            this.m_byteMs5_4.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteMs5_4.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteMs5_4.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (0)))), ((int) (((byte) (0)))));
            this.m_byteMs5_4.Location = new System.Drawing.Point(170, 239);
            this.m_byteMs5_4.Name = "m_byteMs5_4";
            this.m_byteMs5_4.Size = new System.Drawing.Size(33, 33);
            this.m_byteMs5_4.TabIndex = 716;
            this.m_byteMs5_4.Text = "--";
            this.m_byteMs5_4.TextInputManager = null;
            this.m_byteMs5_4.TopText = null;
            this.m_byteMs5_4.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.m_byteMs5_4.UseVisualStyleBackColor = false;
            // 
            // m_byteMs4_4
            // 
            this.m_byteMs4_4.AvsRegistrationName = null;
            this.m_byteMs4_4.BackColor = System.Drawing.Color.Khaki;
            this.m_byteMs4_4.BottomText = "--";
            this.m_byteMs4_4.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteMs4_4.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteMs4_4.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (0)))), ((int) (((byte) (0)))));
            this.m_byteMs4_4.Location = new System.Drawing.Point(134, 239);
            this.m_byteMs4_4.Name = "m_byteMs4_4";
            this.m_byteMs4_4.Size = new System.Drawing.Size(33, 33);
            this.m_byteMs4_4.TabIndex = 715;
            this.m_byteMs4_4.Text = "--";
            this.m_byteMs4_4.TextInputManager = null;
            this.m_byteMs4_4.TopText = null;
            this.m_byteMs4_4.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.m_byteMs4_4.UseVisualStyleBackColor = false;
            // 
            // m_byteMs9_3
            // 
            this.m_byteMs9_3.AvsRegistrationName = null;
            this.m_byteMs9_3.BackColor = System.Drawing.Color.Khaki;
            this.m_byteMs9_3.BottomText = "--";
            this.m_byteMs9_3.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteMs9_3.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteMs9_3.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (0)))), ((int) (((byte) (0)))));
            this.m_byteMs9_3.Location = new System.Drawing.Point(314, 203);
            this.m_byteMs9_3.Name = "m_byteMs9_3";
            this.m_byteMs9_3.Size = new System.Drawing.Size(33, 33);
            this.m_byteMs9_3.TabIndex = 714;
            this.m_byteMs9_3.Text = "--";
            this.m_byteMs9_3.TextInputManager = null;
            this.m_byteMs9_3.TopText = null;
            this.m_byteMs9_3.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.m_byteMs9_3.UseVisualStyleBackColor = false;
            // 
            // m_byteMs8_3
            // 
            this.m_byteMs8_3.AvsRegistrationName = null;
            this.m_byteMs8_3.BackColor = System.Drawing.Color.Khaki;
            this.m_byteMs8_3.BottomText = "--";
            this.m_byteMs8_3.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteMs8_3.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteMs8_3.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (0)))), ((int) (((byte) (0)))));
            this.m_byteMs8_3.Location = new System.Drawing.Point(278, 203);
            this.m_byteMs8_3.Name = "m_byteMs8_3";
            this.m_byteMs8_3.Size = new System.Drawing.Size(33, 33);
            this.m_byteMs8_3.TabIndex = 713;
            this.m_byteMs8_3.Text = "--";
            this.m_byteMs8_3.TextInputManager = null;
            this.m_byteMs8_3.TopText = null;
            this.m_byteMs8_3.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.m_byteMs8_3.UseVisualStyleBackColor = false;
            // 
            // m_byteMs7_3
            // 
            this.m_byteMs7_3.AvsRegistrationName = null;
            this.m_byteMs7_3.BackColor = System.Drawing.Color.Khaki;
            this.m_byteMs7_3.BottomText = "--";
            this.m_byteMs7_3.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteMs7_3.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteMs7_3.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (0)))), ((int) (((byte) (0)))));
            this.m_byteMs7_3.Location = new System.Drawing.Point(242, 203);
            this.m_byteMs7_3.Name = "m_byteMs7_3";
            this.m_byteMs7_3.Size = new System.Drawing.Size(33, 33);
            this.m_byteMs7_3.TabIndex = 712;
            this.m_byteMs7_3.Text = "--";
            this.m_byteMs7_3.TextInputManager = null;
            this.m_byteMs7_3.TopText = null;
            this.m_byteMs7_3.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.m_byteMs7_3.UseVisualStyleBackColor = false;
            // 
            // m_byteMs6_3
            // 
            this.m_byteMs6_3.AvsRegistrationName = null;
            this.m_byteMs6_3.BackColor = System.Drawing.Color.Khaki;
            this.m_byteMs6_3.BottomText = "--";
            this.m_byteMs6_3.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteMs6_3.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteMs6_3.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (0)))), ((int) (((byte) (0)))));
            this.m_byteMs6_3.Location = new System.Drawing.Point(206, 203);
            this.m_byteMs6_3.Name = "m_byteMs6_3";
            this.m_byteMs6_3.Size = new System.Drawing.Size(33, 33);
            this.m_byteMs6_3.TabIndex = 711;
            this.m_byteMs6_3.Text = "--";
            this.m_byteMs6_3.TextInputManager = null;
            this.m_byteMs6_3.TopText = null;
            this.m_byteMs6_3.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.m_byteMs6_3.UseVisualStyleBackColor = false;
            // 
            // m_byteMs5_3
            // 
            this.m_byteMs5_3.AvsRegistrationName = null;
            this.m_byteMs5_3.BackColor = System.Drawing.Color.Khaki;
            this.m_byteMs5_3.BottomText = "--";
            this.m_byteMs5_3.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteMs5_3.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteMs5_3.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (0)))), ((int) (((byte) (0)))));
            this.m_byteMs5_3.Location = new System.Drawing.Point(170, 203);
            this.m_byteMs5_3.Name = "m_byteMs5_3";
            this.m_byteMs5_3.Size = new System.Drawing.Size(33, 33);
            this.m_byteMs5_3.TabIndex = 710;
            this.m_byteMs5_3.Text = "--";
            this.m_byteMs5_3.TextInputManager = null;
            this.m_byteMs5_3.TopText = null;
            this.m_byteMs5_3.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.m_byteMs5_3.UseVisualStyleBackColor = false;
            // 
            // m_byteMs4_3
            // 
            this.m_byteMs4_3.AvsRegistrationName = null;
            this.m_byteMs4_3.BackColor = System.Drawing.Color.Khaki;
            this.m_byteMs4_3.BottomText = "--";
            this.m_byteMs4_3.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteMs4_3.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteMs4_3.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (0)))), ((int) (((byte) (0)))));
            this.m_byteMs4_3.Location = new System.Drawing.Point(134, 203);
            this.m_byteMs4_3.Name = "m_byteMs4_3";
            this.m_byteMs4_3.Size = new System.Drawing.Size(33, 33);
            this.m_byteMs4_3.TabIndex = 709;
            this.m_byteMs4_3.Text = "--";
            this.m_byteMs4_3.TextInputManager = null;
            this.m_byteMs4_3.TopText = null;
            this.m_byteMs4_3.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.m_byteMs4_3.UseVisualStyleBackColor = false;
            // 
            // m_byteMs9_2
            // 
            this.m_byteMs9_2.AvsRegistrationName = null;
            this.m_byteMs9_2.BackColor = System.Drawing.Color.Khaki;
            this.m_byteMs9_2.BottomText = "--";
            this.m_byteMs9_2.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteMs9_2.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteMs9_2.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (0)))), ((int) (((byte) (0)))));
            this.m_byteMs9_2.Location = new System.Drawing.Point(314, 167);
            this.m_byteMs9_2.Name = "m_byteMs9_2";
            this.m_byteMs9_2.Size = new System.Drawing.Size(33, 33);
            this.m_byteMs9_2.TabIndex = 708;
            this.m_byteMs9_2.Text = "--";
            this.m_byteMs9_2.TextInputManager = null;
            this.m_byteMs9_2.TopText = null;
            this.m_byteMs9_2.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.m_byteMs9_2.UseVisualStyleBackColor = false;
            // 
            // m_byteMs8_2
            // 
            this.m_byteMs8_2.AvsRegistrationName = null;
            this.m_byteMs8_2.BackColor = System.Drawing.Color.Khaki;
            this.m_byteMs8_2.BottomText = "--";
            this.m_byteMs8_2.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteMs8_2.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteMs8_2.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (0)))), ((int) (((byte) (0)))));
            this.m_byteMs8_2.Location = new System.Drawing.Point(278, 167);
            this.m_byteMs8_2.Name = "m_byteMs8_2";
            this.m_byteMs8_2.Size = new System.Drawing.Size(33, 33);
            this.m_byteMs8_2.TabIndex = 707;
            this.m_byteMs8_2.Text = "--";
            this.m_byteMs8_2.TextInputManager = null;
            this.m_byteMs8_2.TopText = null;
            this.m_byteMs8_2.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.m_byteMs8_2.UseVisualStyleBackColor = false;
            // 
            // m_byteMs7_2
            // 
            this.m_byteMs7_2.AvsRegistrationName = null;
            this.m_byteMs7_2.BackColor = System.Drawing.Color.Khaki;
            this.m_byteMs7_2.BottomText = "--";
            this.m_byteMs7_2.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteMs7_2.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteMs7_2.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (0)))), ((int) (((byte) (0)))));
            this.m_byteMs7_2.Location = new System.Drawing.Point(242, 167);
            this.m_byteMs7_2.Name = "m_byteMs7_2";
            this.m_byteMs7_2.Size = new System.Drawing.Size(33, 33);
            this.m_byteMs7_2.TabIndex = 706;
            this.m_byteMs7_2.Text = "--";
            this.m_byteMs7_2.TextInputManager = null;
            this.m_byteMs7_2.TopText = null;
            this.m_byteMs7_2.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.m_byteMs7_2.UseVisualStyleBackColor = false;
            // 
            // m_byteMs6_2
            // 
            this.m_byteMs6_2.AvsRegistrationName = null;
            this.m_byteMs6_2.BackColor = System.Drawing.Color.Khaki;
            this.m_byteMs6_2.BottomText = "--";
            this.m_byteMs6_2.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteMs6_2.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteMs6_2.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (0)))), ((int) (((byte) (0)))));
            this.m_byteMs6_2.Location = new System.Drawing.Point(206, 167);
            this.m_byteMs6_2.Name = "m_byteMs6_2";
            this.m_byteMs6_2.Size = new System.Drawing.Size(33, 33);
            this.m_byteMs6_2.TabIndex = 705;
            this.m_byteMs6_2.Text = "--";
            this.m_byteMs6_2.TextInputManager = null;
            this.m_byteMs6_2.TopText = null;
            this.m_byteMs6_2.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.m_byteMs6_2.UseVisualStyleBackColor = false;
            // 
            // m_byteMs5_2
            // 
            this.m_byteMs5_2.AvsRegistrationName = null;
            this.m_byteMs5_2.BackColor = System.Drawing.Color.Khaki;
            this.m_byteMs5_2.BottomText = "--";
            this.m_byteMs5_2.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteMs5_2.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteMs5_2.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (0)))), ((int) (((byte) (0)))));
            this.m_byteMs5_2.Location = new System.Drawing.Point(170, 167);
            this.m_byteMs5_2.Name = "m_byteMs5_2";
            this.m_byteMs5_2.Size = new System.Drawing.Size(33, 33);
            this.m_byteMs5_2.TabIndex = 704;
            this.m_byteMs5_2.Text = "--";
            this.m_byteMs5_2.TextInputManager = null;
            this.m_byteMs5_2.TopText = null;
            this.m_byteMs5_2.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.m_byteMs5_2.UseVisualStyleBackColor = false;
            // 
            // m_byteMs4_2
            // 
            this.m_byteMs4_2.AvsRegistrationName = null;
            this.m_byteMs4_2.BackColor = System.Drawing.Color.Khaki;
            this.m_byteMs4_2.BottomText = "--";
            this.m_byteMs4_2.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteMs4_2.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteMs4_2.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (0)))), ((int) (((byte) (0)))));
            this.m_byteMs4_2.Location = new System.Drawing.Point(134, 167);
            this.m_byteMs4_2.Name = "m_byteMs4_2";
            this.m_byteMs4_2.Size = new System.Drawing.Size(33, 33);
            this.m_byteMs4_2.TabIndex = 703;
            this.m_byteMs4_2.Text = "--";
            this.m_byteMs4_2.TextInputManager = null;
            this.m_byteMs4_2.TopText = null;
            this.m_byteMs4_2.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.m_byteMs4_2.UseVisualStyleBackColor = false;
            // 
            // m_byteRs9_3
            // 
            this.m_byteRs9_3.AvsRegistrationName = null;
            this.m_byteRs9_3.BackColor = System.Drawing.Color.LightSteelBlue;
            this.m_byteRs9_3.BottomText = "--";
            this.m_byteRs9_3.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteRs9_3.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteRs9_3.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (0)))), ((int) (((byte) (0)))));
            this.m_byteRs9_3.Location = new System.Drawing.Point(314, 95);
            this.m_byteRs9_3.Name = "m_byteRs9_3";
            this.m_byteRs9_3.Size = new System.Drawing.Size(33, 33);
            this.m_byteRs9_3.TabIndex = 702;
            this.m_byteRs9_3.Text = "--";
            this.m_byteRs9_3.TextInputManager = null;
            this.m_byteRs9_3.TopText = null;
            this.m_byteRs9_3.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.m_byteRs9_3.UseVisualStyleBackColor = false;
            // 
            // m_byteRs8_3
            // 
            this.m_byteRs8_3.AvsRegistrationName = null;
            this.m_byteRs8_3.BackColor = System.Drawing.Color.LightSteelBlue;
            this.m_byteRs8_3.BottomText = "--";
            this.m_byteRs8_3.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteRs8_3.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteRs8_3.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (0)))), ((int) (((byte) (0)))));
            this.m_byteRs8_3.Location = new System.Drawing.Point(278, 95);
            this.m_byteRs8_3.Name = "m_byteRs8_3";
            this.m_byteRs8_3.Size = new System.Drawing.Size(33, 33);
            this.m_byteRs8_3.TabIndex = 701;
            this.m_byteRs8_3.Text = "--";
            this.m_byteRs8_3.TextInputManager = null;
            this.m_byteRs8_3.TopText = null;
            this.m_byteRs8_3.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.m_byteRs8_3.UseVisualStyleBackColor = false;
            // 
            // m_byteRs7_3
            // 
            this.m_byteRs7_3.AvsRegistrationName = null;
            this.m_byteRs7_3.BackColor = System.Drawing.Color.LightSteelBlue;
            this.m_byteRs7_3.BottomText = "--";
            this.m_byteRs7_3.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteRs7_3.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteRs7_3.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (0)))), ((int) (((byte) (0)))));
            this.m_byteRs7_3.Location = new System.Drawing.Point(242, 95);
            this.m_byteRs7_3.Name = "m_byteRs7_3";
            this.m_byteRs7_3.Size = new System.Drawing.Size(33, 33);
            this.m_byteRs7_3.TabIndex = 700;
            this.m_byteRs7_3.Text = "--";
            this.m_byteRs7_3.TextInputManager = null;
            this.m_byteRs7_3.TopText = null;
            this.m_byteRs7_3.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.m_byteRs7_3.UseVisualStyleBackColor = false;
            // 
            // m_byteRs6_3
            // 
            this.m_byteRs6_3.AvsRegistrationName = null;
            this.m_byteRs6_3.BackColor = System.Drawing.Color.LightSteelBlue;
            this.m_byteRs6_3.BottomText = "--";
            this.m_byteRs6_3.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteRs6_3.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteRs6_3.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (0)))), ((int) (((byte) (0)))));
            this.m_byteRs6_3.Location = new System.Drawing.Point(206, 95);
            this.m_byteRs6_3.Name = "m_byteRs6_3";
            this.m_byteRs6_3.Size = new System.Drawing.Size(33, 33);
            this.m_byteRs6_3.TabIndex = 699;
            this.m_byteRs6_3.Text = "--";
            this.m_byteRs6_3.TextInputManager = null;
            this.m_byteRs6_3.TopText = null;
            this.m_byteRs6_3.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.m_byteRs6_3.UseVisualStyleBackColor = false;
            // 
            // m_byteRs5_3
            // 
            this.m_byteRs5_3.AvsRegistrationName = null;
            this.m_byteRs5_3.BackColor = System.Drawing.Color.LightSteelBlue;
            this.m_byteRs5_3.BottomText = "--";
            this.m_byteRs5_3.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteRs5_3.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteRs5_3.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (0)))), ((int) (((byte) (0)))));
            this.m_byteRs5_3.Location = new System.Drawing.Point(170, 95);
            this.m_byteRs5_3.Name = "m_byteRs5_3";
            this.m_byteRs5_3.Size = new System.Drawing.Size(33, 33);
            this.m_byteRs5_3.TabIndex = 698;
            this.m_byteRs5_3.Text = "--";
            this.m_byteRs5_3.TextInputManager = null;
            this.m_byteRs5_3.TopText = null;
            this.m_byteRs5_3.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.m_byteRs5_3.UseVisualStyleBackColor = false;
            // 
            // m_byteRs4_3
            // 
            this.m_byteRs4_3.AvsRegistrationName = null;
            this.m_byteRs4_3.BackColor = System.Drawing.Color.LightSteelBlue;
            this.m_byteRs4_3.BottomText = "--";
            this.m_byteRs4_3.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteRs4_3.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteRs4_3.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (0)))), ((int) (((byte) (0)))));
            this.m_byteRs4_3.Location = new System.Drawing.Point(134, 95);
            this.m_byteRs4_3.Name = "m_byteRs4_3";
            this.m_byteRs4_3.Size = new System.Drawing.Size(33, 33);
            this.m_byteRs4_3.TabIndex = 697;
            this.m_byteRs4_3.Text = "--";
            this.m_byteRs4_3.TextInputManager = null;
            this.m_byteRs4_3.TopText = null;
            this.m_byteRs4_3.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.m_byteRs4_3.UseVisualStyleBackColor = false;
            // 
            // m_byteRs9_2
            // 
            this.m_byteRs9_2.AvsRegistrationName = null;
            this.m_byteRs9_2.BackColor = System.Drawing.Color.LightSteelBlue;
            this.m_byteRs9_2.BottomText = "--";
            this.m_byteRs9_2.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteRs9_2.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteRs9_2.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (0)))), ((int) (((byte) (0)))));
            this.m_byteRs9_2.Location = new System.Drawing.Point(314, 59);
            this.m_byteRs9_2.Name = "m_byteRs9_2";
            this.m_byteRs9_2.Size = new System.Drawing.Size(33, 33);
            this.m_byteRs9_2.TabIndex = 696;
            this.m_byteRs9_2.Text = "--";
            this.m_byteRs9_2.TextInputManager = null;
            this.m_byteRs9_2.TopText = null;
            this.m_byteRs9_2.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.m_byteRs9_2.UseVisualStyleBackColor = false;
            // 
            // m_byteRs8_2
            // 
            this.m_byteRs8_2.AvsRegistrationName = null;
            this.m_byteRs8_2.BackColor = System.Drawing.Color.LightSteelBlue;
            this.m_byteRs8_2.BottomText = "--";
            this.m_byteRs8_2.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteRs8_2.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteRs8_2.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (0)))), ((int) (((byte) (0)))));
            this.m_byteRs8_2.Location = new System.Drawing.Point(278, 59);
            this.m_byteRs8_2.Name = "m_byteRs8_2";
            this.m_byteRs8_2.Size = new System.Drawing.Size(33, 33);
            this.m_byteRs8_2.TabIndex = 695;
            this.m_byteRs8_2.Text = "--";
            this.m_byteRs8_2.TextInputManager = null;
            this.m_byteRs8_2.TopText = null;
            this.m_byteRs8_2.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.m_byteRs8_2.UseVisualStyleBackColor = false;
            // 
            // m_byteRs7_2
            // 
            this.m_byteRs7_2.AvsRegistrationName = null;
            this.m_byteRs7_2.BackColor = System.Drawing.Color.LightSteelBlue;
            this.m_byteRs7_2.BottomText = "--";
            this.m_byteRs7_2.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteRs7_2.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteRs7_2.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (0)))), ((int) (((byte) (0)))));
            this.m_byteRs7_2.Location = new System.Drawing.Point(242, 59);
            this.m_byteRs7_2.Name = "m_byteRs7_2";
            this.m_byteRs7_2.Size = new System.Drawing.Size(33, 33);
            this.m_byteRs7_2.TabIndex = 694;
            this.m_byteRs7_2.Text = "--";
            this.m_byteRs7_2.TextInputManager = null;
            this.m_byteRs7_2.TopText = null;
            this.m_byteRs7_2.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.m_byteRs7_2.UseVisualStyleBackColor = false;
            // 
            // m_byteRs6_2
            // 
            this.m_byteRs6_2.AvsRegistrationName = null;
            this.m_byteRs6_2.BackColor = System.Drawing.Color.LightSteelBlue;
            this.m_byteRs6_2.BottomText = "--";
            this.m_byteRs6_2.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteRs6_2.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteRs6_2.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (0)))), ((int) (((byte) (0)))));
            this.m_byteRs6_2.Location = new System.Drawing.Point(206, 59);
            this.m_byteRs6_2.Name = "m_byteRs6_2";
            this.m_byteRs6_2.Size = new System.Drawing.Size(33, 33);
            this.m_byteRs6_2.TabIndex = 693;
            this.m_byteRs6_2.Text = "--";
            this.m_byteRs6_2.TextInputManager = null;
            this.m_byteRs6_2.TopText = null;
            this.m_byteRs6_2.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.m_byteRs6_2.UseVisualStyleBackColor = false;
            // 
            // m_byteRs5_2
            // 
            this.m_byteRs5_2.AvsRegistrationName = null;
            this.m_byteRs5_2.BackColor = System.Drawing.Color.LightSteelBlue;
            this.m_byteRs5_2.BottomText = "--";
            this.m_byteRs5_2.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteRs5_2.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteRs5_2.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (0)))), ((int) (((byte) (0)))));
            this.m_byteRs5_2.Location = new System.Drawing.Point(170, 59);
            this.m_byteRs5_2.Name = "m_byteRs5_2";
            this.m_byteRs5_2.Size = new System.Drawing.Size(33, 33);
            this.m_byteRs5_2.TabIndex = 692;
            this.m_byteRs5_2.Text = "--";
            this.m_byteRs5_2.TextInputManager = null;
            this.m_byteRs5_2.TopText = null;
            this.m_byteRs5_2.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.m_byteRs5_2.UseVisualStyleBackColor = false;
            // 
            // m_byteRs4_2
            // 
            this.m_byteRs4_2.AvsRegistrationName = null;
            this.m_byteRs4_2.BackColor = System.Drawing.Color.LightSteelBlue;
            this.m_byteRs4_2.BottomText = "--";
            this.m_byteRs4_2.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteRs4_2.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteRs4_2.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (0)))), ((int) (((byte) (0)))));
            this.m_byteRs4_2.Location = new System.Drawing.Point(134, 59);
            this.m_byteRs4_2.Name = "m_byteRs4_2";
            this.m_byteRs4_2.Size = new System.Drawing.Size(33, 33);
            this.m_byteRs4_2.TabIndex = 691;
            this.m_byteRs4_2.Text = "--";
            this.m_byteRs4_2.TextInputManager = null;
            this.m_byteRs4_2.TopText = null;
            this.m_byteRs4_2.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.m_byteRs4_2.UseVisualStyleBackColor = false;
            // 
            // m_byteRs9_1
            // 
            this.m_byteRs9_1.AvsRegistrationName = null;
            this.m_byteRs9_1.BackColor = System.Drawing.Color.LightSteelBlue;
            this.m_byteRs9_1.BottomText = "--";
            this.m_byteRs9_1.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteRs9_1.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteRs9_1.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (0)))), ((int) (((byte) (0)))));
            this.m_byteRs9_1.Location = new System.Drawing.Point(314, 23);
            this.m_byteRs9_1.Name = "m_byteRs9_1";
            this.m_byteRs9_1.Size = new System.Drawing.Size(33, 33);
            this.m_byteRs9_1.TabIndex = 690;
            this.m_byteRs9_1.Text = "--";
            this.m_byteRs9_1.TextInputManager = null;
            this.m_byteRs9_1.TopText = null;
            this.m_byteRs9_1.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.m_byteRs9_1.UseVisualStyleBackColor = false;
            // 
            // m_byteRs8_1
            // 
            this.m_byteRs8_1.AvsRegistrationName = null;
            this.m_byteRs8_1.BackColor = System.Drawing.Color.LightSteelBlue;
            this.m_byteRs8_1.BottomText = "--";
            this.m_byteRs8_1.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteRs8_1.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteRs8_1.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (0)))), ((int) (((byte) (0)))));
            this.m_byteRs8_1.Location = new System.Drawing.Point(278, 23);
            this.m_byteRs8_1.Name = "m_byteRs8_1";
            this.m_byteRs8_1.Size = new System.Drawing.Size(33, 33);
            this.m_byteRs8_1.TabIndex = 689;
            this.m_byteRs8_1.Text = "--";
            this.m_byteRs8_1.TextInputManager = null;
            this.m_byteRs8_1.TopText = null;
            this.m_byteRs8_1.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.m_byteRs8_1.UseVisualStyleBackColor = false;
            // 
            // m_byteRs7_1
            // 
            this.m_byteRs7_1.AvsRegistrationName = null;
            this.m_byteRs7_1.BackColor = System.Drawing.Color.LightSteelBlue;
            this.m_byteRs7_1.BottomText = "--";
            this.m_byteRs7_1.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteRs7_1.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteRs7_1.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (0)))), ((int) (((byte) (0)))));
            this.m_byteRs7_1.Location = new System.Drawing.Point(242, 23);
            this.m_byteRs7_1.Name = "m_byteRs7_1";
            this.m_byteRs7_1.Size = new System.Drawing.Size(33, 33);
            this.m_byteRs7_1.TabIndex = 688;
            this.m_byteRs7_1.Text = "--";
            this.m_byteRs7_1.TextInputManager = null;
            this.m_byteRs7_1.TopText = null;
            this.m_byteRs7_1.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.m_byteRs7_1.UseVisualStyleBackColor = false;
            // 
            // m_byteRs6_1
            // 
            this.m_byteRs6_1.AvsRegistrationName = null;
            this.m_byteRs6_1.BackColor = System.Drawing.Color.LightSteelBlue;
            this.m_byteRs6_1.BottomText = "--";
            this.m_byteRs6_1.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteRs6_1.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteRs6_1.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (0)))), ((int) (((byte) (0)))));
            this.m_byteRs6_1.Location = new System.Drawing.Point(206, 23);
            this.m_byteRs6_1.Name = "m_byteRs6_1";
            this.m_byteRs6_1.Size = new System.Drawing.Size(33, 33);
            this.m_byteRs6_1.TabIndex = 687;
            this.m_byteRs6_1.Text = "--";
            this.m_byteRs6_1.TextInputManager = null;
            this.m_byteRs6_1.TopText = null;
            this.m_byteRs6_1.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.m_byteRs6_1.UseVisualStyleBackColor = false;
            // 
            // m_byteRs5_1
            // 
            this.m_byteRs5_1.AvsRegistrationName = null;
            this.m_byteRs5_1.BackColor = System.Drawing.Color.LightSteelBlue;
            this.m_byteRs5_1.BottomText = "--";
            this.m_byteRs5_1.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteRs5_1.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteRs5_1.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (0)))), ((int) (((byte) (0)))));
            this.m_byteRs5_1.Location = new System.Drawing.Point(170, 23);
            this.m_byteRs5_1.Name = "m_byteRs5_1";
            this.m_byteRs5_1.Size = new System.Drawing.Size(33, 33);
            this.m_byteRs5_1.TabIndex = 686;
            this.m_byteRs5_1.Text = "--";
            this.m_byteRs5_1.TextInputManager = null;
            this.m_byteRs5_1.TopText = null;
            this.m_byteRs5_1.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.m_byteRs5_1.UseVisualStyleBackColor = false;
            // 
            // m_byteRs4_1
            // 
            this.m_byteRs4_1.AvsRegistrationName = null;
            this.m_byteRs4_1.BackColor = System.Drawing.Color.LightSteelBlue;
            this.m_byteRs4_1.BottomText = "--";
            this.m_byteRs4_1.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteRs4_1.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteRs4_1.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (0)))), ((int) (((byte) (0)))));
            this.m_byteRs4_1.Location = new System.Drawing.Point(134, 23);
            this.m_byteRs4_1.Name = "m_byteRs4_1";
            this.m_byteRs4_1.Size = new System.Drawing.Size(33, 33);
            this.m_byteRs4_1.TabIndex = 685;
            this.m_byteRs4_1.Text = "--";
            this.m_byteRs4_1.TextInputManager = null;
            this.m_byteRs4_1.TopText = null;
            this.m_byteRs4_1.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.m_byteRs4_1.UseVisualStyleBackColor = false;
            // 
            // m_byteMs9_1
            // 
            this.m_byteMs9_1.AvsRegistrationName = null;
            this.m_byteMs9_1.BackColor = System.Drawing.Color.MistyRose;
            this.m_byteMs9_1.BottomText = "--";
            this.m_byteMs9_1.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteMs9_1.Enabled = false;
            this.m_byteMs9_1.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteMs9_1.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (0)))), ((int) (((byte) (0)))));
            this.m_byteMs9_1.Location = new System.Drawing.Point(314, 131);
            this.m_byteMs9_1.Name = "m_byteMs9_1";
            this.m_byteMs9_1.Size = new System.Drawing.Size(33, 33);
            this.m_byteMs9_1.TabIndex = 684;
            this.m_byteMs9_1.Text = "--";
            this.m_byteMs9_1.TextInputManager = null;
            this.m_byteMs9_1.TopText = "H3";
            this.m_byteMs9_1.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.m_byteMs9_1.UseVisualStyleBackColor = false;
            // 
            // m_byteMs8_1
            // 
            this.m_byteMs8_1.AvsRegistrationName = null;
            this.m_byteMs8_1.BackColor = System.Drawing.Color.MistyRose;
            this.m_byteMs8_1.BottomText = "--";
            this.m_byteMs8_1.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteMs8_1.Enabled = false;
            this.m_byteMs8_1.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteMs8_1.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (0)))), ((int) (((byte) (0)))));
            this.m_byteMs8_1.Location = new System.Drawing.Point(278, 131);
            this.m_byteMs8_1.Name = "m_byteMs8_1";
            this.m_byteMs8_1.Size = new System.Drawing.Size(33, 33);
            this.m_byteMs8_1.TabIndex = 683;
            this.m_byteMs8_1.Text = "--";
            this.m_byteMs8_1.TextInputManager = null;
            this.m_byteMs8_1.TopText = "H3";
            this.m_byteMs8_1.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.m_byteMs8_1.UseVisualStyleBackColor = false;
            // 
            // m_byteMs7_1
            // 
            this.m_byteMs7_1.AvsRegistrationName = null;
            this.m_byteMs7_1.BackColor = System.Drawing.Color.MistyRose;
            this.m_byteMs7_1.BottomText = "--";
            this.m_byteMs7_1.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteMs7_1.Enabled = false;
            this.m_byteMs7_1.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteMs7_1.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (0)))), ((int) (((byte) (0)))));
            this.m_byteMs7_1.Location = new System.Drawing.Point(242, 131);
            this.m_byteMs7_1.Name = "m_byteMs7_1";
            this.m_byteMs7_1.Size = new System.Drawing.Size(33, 33);
            this.m_byteMs7_1.TabIndex = 682;
            this.m_byteMs7_1.Text = "--";
            this.m_byteMs7_1.TextInputManager = null;
            this.m_byteMs7_1.TopText = "H3";
            this.m_byteMs7_1.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.m_byteMs7_1.UseVisualStyleBackColor = false;
            // 
            // m_byteMs6_1
            // 
            this.m_byteMs6_1.AvsRegistrationName = null;
            this.m_byteMs6_1.BackColor = System.Drawing.Color.MistyRose;
            this.m_byteMs6_1.BottomText = "--";
            this.m_byteMs6_1.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteMs6_1.Enabled = false;
            this.m_byteMs6_1.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteMs6_1.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (0)))), ((int) (((byte) (0)))));
            this.m_byteMs6_1.Location = new System.Drawing.Point(206, 131);
            this.m_byteMs6_1.Name = "m_byteMs6_1";
            this.m_byteMs6_1.Size = new System.Drawing.Size(33, 33);
            this.m_byteMs6_1.TabIndex = 681;
            this.m_byteMs6_1.Text = "--";
            this.m_byteMs6_1.TextInputManager = null;
            this.m_byteMs6_1.TopText = "H2";
            this.m_byteMs6_1.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.m_byteMs6_1.UseVisualStyleBackColor = false;
            // 
            // m_byteMs5_1
            // 
            this.m_byteMs5_1.AvsRegistrationName = null;
            this.m_byteMs5_1.BackColor = System.Drawing.Color.MistyRose;
            this.m_byteMs5_1.BottomText = "--";
            this.m_byteMs5_1.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteMs5_1.Enabled = false;
            this.m_byteMs5_1.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteMs5_1.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (0)))), ((int) (((byte) (0)))));
            this.m_byteMs5_1.Location = new System.Drawing.Point(170, 131);
            this.m_byteMs5_1.Name = "m_byteMs5_1";
            this.m_byteMs5_1.Size = new System.Drawing.Size(33, 33);
            this.m_byteMs5_1.TabIndex = 680;
            this.m_byteMs5_1.Text = "--";
            this.m_byteMs5_1.TextInputManager = null;
            this.m_byteMs5_1.TopText = "H2";
            this.m_byteMs5_1.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.m_byteMs5_1.UseVisualStyleBackColor = false;
            // 
            // m_byteMs4_1
            // 
            this.m_byteMs4_1.AvsRegistrationName = null;
            this.m_byteMs4_1.BackColor = System.Drawing.Color.MistyRose;
            this.m_byteMs4_1.BottomText = "--";
            this.m_byteMs4_1.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteMs4_1.Enabled = false;
            this.m_byteMs4_1.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteMs4_1.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (0)))), ((int) (((byte) (0)))));
            this.m_byteMs4_1.Location = new System.Drawing.Point(134, 131);
            this.m_byteMs4_1.Name = "m_byteMs4_1";
            this.m_byteMs4_1.Size = new System.Drawing.Size(33, 33);
            this.m_byteMs4_1.TabIndex = 679;
            this.m_byteMs4_1.Text = "--";
            this.m_byteMs4_1.TextInputManager = null;
            this.m_byteMs4_1.TopText = "H2";
            this.m_byteMs4_1.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.m_byteMs4_1.UseVisualStyleBackColor = false;
            // 
            // m_byteTUN2
            // 
            this.m_byteTUN2.AvsRegistrationName = null;
            this.m_byteTUN2.BackColor = System.Drawing.Color.PaleTurquoise;
            this.m_byteTUN2.BottomText = "--";
            this.m_byteTUN2.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteTUN2.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteTUN2.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (0)))), ((int) (((byte) (0)))));
            this.m_byteTUN2.Location = new System.Drawing.Point(390, 95);
            this.m_byteTUN2.Name = "m_byteTUN2";
            this.m_byteTUN2.Size = new System.Drawing.Size(33, 33);
            this.m_byteTUN2.TabIndex = 809;
            this.m_byteTUN2.Text = "--";
            this.m_byteTUN2.TextInputManager = null;
            this.m_byteTUN2.TopText = null;
            this.m_byteTUN2.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.m_byteTUN2.UseVisualStyleBackColor = false;
            // 
            // m_byteTUK4
            // 
            this.m_byteTUK4.AvsRegistrationName = null;
            this.m_byteTUK4.BackColor = System.Drawing.Color.PaleTurquoise;
            this.m_byteTUK4.BottomText = "--";
            this.m_byteTUK4.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteTUK4.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteTUK4.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (0)))), ((int) (((byte) (0)))));
            this.m_byteTUK4.Location = new System.Drawing.Point(390, 131);
            this.m_byteTUK4.Name = "m_byteTUK4";
            this.m_byteTUK4.Size = new System.Drawing.Size(33, 33);
            this.m_byteTUK4.TabIndex = 808;
            this.m_byteTUK4.Text = "--";
            this.m_byteTUK4.TextInputManager = null;
            this.m_byteTUK4.TopText = null;
            this.m_byteTUK4.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.m_byteTUK4.UseVisualStyleBackColor = false;
            // 
            // m_byteTUV5
            // 
            this.m_byteTUV5.AvsRegistrationName = null;
            this.m_byteTUV5.BackColor = System.Drawing.Color.PaleTurquoise;
            this.m_byteTUV5.BottomText = "--";
            this.m_byteTUV5.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteTUV5.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteTUV5.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (0)))), ((int) (((byte) (0)))));
            this.m_byteTUV5.Location = new System.Drawing.Point(390, 23);
            this.m_byteTUV5.Name = "m_byteTUV5";
            this.m_byteTUV5.Size = new System.Drawing.Size(33, 33);
            this.m_byteTUV5.TabIndex = 807;
            this.m_byteTUV5.Text = "--";
            this.m_byteTUV5.TextInputManager = null;
            this.m_byteTUV5.TopText = null;
            this.m_byteTUV5.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.m_byteTUV5.UseVisualStyleBackColor = false;
            // 
            // m_byteTUJ2
            // 
            this.m_byteTUJ2.AvsRegistrationName = null;
            this.m_byteTUJ2.BackColor = System.Drawing.Color.PaleTurquoise;
            this.m_byteTUJ2.BottomText = "--";
            this.m_byteTUJ2.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteTUJ2.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteTUJ2.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (0)))), ((int) (((byte) (0)))));
            this.m_byteTUJ2.Location = new System.Drawing.Point(390, 59);
            this.m_byteTUJ2.Name = "m_byteTUJ2";
            this.m_byteTUJ2.Size = new System.Drawing.Size(33, 33);
            this.m_byteTUJ2.TabIndex = 806;
            this.m_byteTUJ2.Text = "--";
            this.m_byteTUJ2.TextInputManager = null;
            this.m_byteTUJ2.TopText = null;
            this.m_byteTUJ2.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.m_byteTUJ2.UseVisualStyleBackColor = false;
            // 
            // m_byteTU3C2
            // 
            this.m_byteTU3C2.AvsRegistrationName = null;
            this.m_byteTU3C2.BackColor = System.Drawing.Color.PaleTurquoise;
            this.m_byteTU3C2.BottomText = "--";
            this.m_byteTU3C2.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteTU3C2.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteTU3C2.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (0)))), ((int) (((byte) (0)))));
            this.m_byteTU3C2.Location = new System.Drawing.Point(390, 95);
            this.m_byteTU3C2.Name = "m_byteTU3C2";
            this.m_byteTU3C2.Size = new System.Drawing.Size(33, 33);
            this.m_byteTU3C2.TabIndex = 805;
            this.m_byteTU3C2.Text = "--";
            this.m_byteTU3C2.TextInputManager = null;
            this.m_byteTU3C2.TopText = null;
            this.m_byteTU3C2.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.m_byteTU3C2.UseVisualStyleBackColor = false;
            // 
            // m_byteTU3B3
            // 
            this.m_byteTU3B3.AvsRegistrationName = null;
            this.m_byteTU3B3.BackColor = System.Drawing.Color.PaleTurquoise;
            this.m_byteTU3B3.BottomText = "--";
            this.m_byteTU3B3.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteTU3B3.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteTU3B3.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (0)))), ((int) (((byte) (0)))));
            this.m_byteTU3B3.Location = new System.Drawing.Point(390, 59);
            this.m_byteTU3B3.Name = "m_byteTU3B3";
            this.m_byteTU3B3.Size = new System.Drawing.Size(33, 33);
            this.m_byteTU3B3.TabIndex = 804;
            this.m_byteTU3B3.Text = "--";
            this.m_byteTU3B3.TextInputManager = null;
            this.m_byteTU3B3.TopText = null;
            this.m_byteTU3B3.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.m_byteTU3B3.UseVisualStyleBackColor = false;
            // 
            // m_byteTU3J1
            // 
            this.m_byteTU3J1.AvsRegistrationName = null;
            this.m_byteTU3J1.BackColor = System.Drawing.Color.PaleTurquoise;
            this.m_byteTU3J1.BottomText = "--";
            this.m_byteTU3J1.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteTU3J1.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteTU3J1.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (0)))), ((int) (((byte) (0)))));
            this.m_byteTU3J1.Location = new System.Drawing.Point(390, 23);
            this.m_byteTU3J1.Name = "m_byteTU3J1";
            this.m_byteTU3J1.Size = new System.Drawing.Size(33, 33);
            this.m_byteTU3J1.TabIndex = 803;
            this.m_byteTU3J1.Text = "--";
            this.m_byteTU3J1.TextInputManager = null;
            this.m_byteTU3J1.TopText = null;
            this.m_byteTU3J1.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.m_byteTU3J1.UseVisualStyleBackColor = false;
            // 
            // m_byteTU3G1
            // 
            this.m_byteTU3G1.AvsRegistrationName = null;
            this.m_byteTU3G1.BackColor = System.Drawing.Color.PaleTurquoise;
            this.m_byteTU3G1.BottomText = "--";
            this.m_byteTU3G1.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteTU3G1.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteTU3G1.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (0)))), ((int) (((byte) (0)))));
            this.m_byteTU3G1.Location = new System.Drawing.Point(390, 131);
            this.m_byteTU3G1.Name = "m_byteTU3G1";
            this.m_byteTU3G1.Size = new System.Drawing.Size(33, 33);
            this.m_byteTU3G1.TabIndex = 802;
            this.m_byteTU3G1.Text = "--";
            this.m_byteTU3G1.TextInputManager = null;
            this.m_byteTU3G1.TopText = null;
            this.m_byteTU3G1.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.m_byteTU3G1.UseVisualStyleBackColor = false;
            // 
            // m_byteTU3N1
            // 
            this.m_byteTU3N1.AvsRegistrationName = null;
            this.m_byteTU3N1.BackColor = System.Drawing.Color.PaleTurquoise;
            this.m_byteTU3N1.BottomText = "--";
            this.m_byteTU3N1.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteTU3N1.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteTU3N1.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (0)))), ((int) (((byte) (0)))));
            this.m_byteTU3N1.Location = new System.Drawing.Point(390, 311);
            this.m_byteTU3N1.Name = "m_byteTU3N1";
            this.m_byteTU3N1.Size = new System.Drawing.Size(33, 33);
            this.m_byteTU3N1.TabIndex = 801;
            this.m_byteTU3N1.Text = "--";
            this.m_byteTU3N1.TextInputManager = null;
            this.m_byteTU3N1.TopText = null;
            this.m_byteTU3N1.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.m_byteTU3N1.UseVisualStyleBackColor = false;
            // 
            // m_byteTU3K3
            // 
            this.m_byteTU3K3.AvsRegistrationName = null;
            this.m_byteTU3K3.BackColor = System.Drawing.Color.PaleTurquoise;
            this.m_byteTU3K3.BottomText = "--";
            this.m_byteTU3K3.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteTU3K3.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteTU3K3.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (0)))), ((int) (((byte) (0)))));
            this.m_byteTU3K3.Location = new System.Drawing.Point(390, 275);
            this.m_byteTU3K3.Name = "m_byteTU3K3";
            this.m_byteTU3K3.Size = new System.Drawing.Size(33, 33);
            this.m_byteTU3K3.TabIndex = 800;
            this.m_byteTU3K3.Text = "--";
            this.m_byteTU3K3.TextInputManager = null;
            this.m_byteTU3K3.TopText = null;
            this.m_byteTU3K3.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.m_byteTU3K3.UseVisualStyleBackColor = false;
            // 
            // m_byteTU3F3
            // 
            this.m_byteTU3F3.AvsRegistrationName = null;
            this.m_byteTU3F3.BackColor = System.Drawing.Color.PaleTurquoise;
            this.m_byteTU3F3.BottomText = "--";
            this.m_byteTU3F3.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteTU3F3.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteTU3F3.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (0)))), ((int) (((byte) (0)))));
            this.m_byteTU3F3.Location = new System.Drawing.Point(390, 239);
            this.m_byteTU3F3.Name = "m_byteTU3F3";
            this.m_byteTU3F3.Size = new System.Drawing.Size(33, 33);
            this.m_byteTU3F3.TabIndex = 799;
            this.m_byteTU3F3.Text = "--";
            this.m_byteTU3F3.TextInputManager = null;
            this.m_byteTU3F3.TopText = null;
            this.m_byteTU3F3.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.m_byteTU3F3.UseVisualStyleBackColor = false;
            // 
            // m_byteTU3H4
            // 
            this.m_byteTU3H4.AvsRegistrationName = null;
            this.m_byteTU3H4.BackColor = System.Drawing.Color.PaleTurquoise;
            this.m_byteTU3H4.BottomText = "--";
            this.m_byteTU3H4.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteTU3H4.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteTU3H4.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (0)))), ((int) (((byte) (0)))));
            this.m_byteTU3H4.Location = new System.Drawing.Point(390, 203);
            this.m_byteTU3H4.Name = "m_byteTU3H4";
            this.m_byteTU3H4.Size = new System.Drawing.Size(33, 33);
            this.m_byteTU3H4.TabIndex = 798;
            this.m_byteTU3H4.Text = "--";
            this.m_byteTU3H4.TextInputManager = null;
            this.m_byteTU3H4.TopText = null;
            this.m_byteTU3H4.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.m_byteTU3H4.UseVisualStyleBackColor = false;
            // 
            // m_byteTU3F2
            // 
            this.m_byteTU3F2.AvsRegistrationName = null;
            this.m_byteTU3F2.BackColor = System.Drawing.Color.PaleTurquoise;
            this.m_byteTU3F2.BottomText = "--";
            this.m_byteTU3F2.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteTU3F2.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteTU3F2.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (0)))), ((int) (((byte) (0)))));
            this.m_byteTU3F2.Location = new System.Drawing.Point(390, 167);
            this.m_byteTU3F2.Name = "m_byteTU3F2";
            this.m_byteTU3F2.Size = new System.Drawing.Size(33, 33);
            this.m_byteTU3F2.TabIndex = 797;
            this.m_byteTU3F2.Text = "--";
            this.m_byteTU3F2.TextInputManager = null;
            this.m_byteTU3F2.TopText = null;
            this.m_byteTU3F2.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.m_byteTU3F2.UseVisualStyleBackColor = false;
            // 
            // OhControlSdhTx
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (242)))), ((int) (((byte) (242)))), ((int) (((byte) (242)))));
            this.Controls.Add(this.m_byteTUN2);
            this.Controls.Add(this.m_byteTUK4);
            this.Controls.Add(this.m_byteTUV5);
            this.Controls.Add(this.m_byteTUJ2);
            this.Controls.Add(this.m_byteTU3C2);
            this.Controls.Add(this.m_byteTU3B3);
            this.Controls.Add(this.m_byteTU3J1);
            this.Controls.Add(this.m_byteTU3G1);
            this.Controls.Add(this.m_byteTU3N1);
            this.Controls.Add(this.m_byteTU3K3);
            this.Controls.Add(this.m_byteTU3F3);
            this.Controls.Add(this.m_byteTU3H4);
            this.Controls.Add(this.m_byteTU3F2);
            this.Controls.Add(this.m_lblLineMs);
            this.Controls.Add(this.m_lblSectionMs);
            this.Controls.Add(this.m_byteAuN1);
            this.Controls.Add(this.m_byteAuK3);
            this.Controls.Add(this.m_byteAuF3);
            this.Controls.Add(this.m_byteAuH4);
            this.Controls.Add(this.m_byteAuF2);
            this.Controls.Add(this.m_byteAuC2);
            this.Controls.Add(this.m_byteAuB3);
            this.Controls.Add(this.m_byteAuJ1);
            this.Controls.Add(this.m_byteAuG1);
            this.Controls.Add(this.m_byteMs1_1);
            this.Controls.Add(this.m_byteMs2_1);
            this.Controls.Add(this.m_byteMs3_1);
            this.Controls.Add(this.m_byteRs1_1);
            this.Controls.Add(this.m_byteRs2_1);
            this.Controls.Add(this.m_byteRs3_1);
            this.Controls.Add(this.m_byteRs1_2);
            this.Controls.Add(this.m_byteRs2_2);
            this.Controls.Add(this.m_byteRs3_2);
            this.Controls.Add(this.m_byteRs1_3);
            this.Controls.Add(this.m_byteRs2_3);
            this.Controls.Add(this.m_byteRs3_3);
            this.Controls.Add(this.m_byteMs3_6);
            this.Controls.Add(this.m_byteMs1_2);
            this.Controls.Add(this.m_byteMs2_6);
            this.Controls.Add(this.m_byteMs2_2);
            this.Controls.Add(this.m_byteMs1_6);
            this.Controls.Add(this.m_byteMs3_2);
            this.Controls.Add(this.m_byteMs3_5);
            this.Controls.Add(this.m_byteMs1_3);
            this.Controls.Add(this.m_byteMs2_5);
            this.Controls.Add(this.m_byteMs2_3);
            this.Controls.Add(this.m_byteMs1_5);
            this.Controls.Add(this.m_byteMs3_3);
            this.Controls.Add(this.m_byteMs3_4);
            this.Controls.Add(this.m_byteMs1_4);
            this.Controls.Add(this.m_byteMs2_4);
            this.Controls.Add(this.m_byteMs9_6);
            this.Controls.Add(this.m_byteMs8_6);
            this.Controls.Add(this.m_byteMs7_6);
            this.Controls.Add(this.m_byteMs6_6);
            this.Controls.Add(this.m_byteMs5_6);
            this.Controls.Add(this.m_byteMs4_6);
            this.Controls.Add(this.m_byteMs9_5);
            this.Controls.Add(this.m_byteMs8_5);
            this.Controls.Add(this.m_byteMs7_5);
            this.Controls.Add(this.m_byteMs6_5);
            this.Controls.Add(this.m_byteMs5_5);
            this.Controls.Add(this.m_byteMs4_5);
            this.Controls.Add(this.m_byteMs9_4);
            this.Controls.Add(this.m_byteMs8_4);
            this.Controls.Add(this.m_byteMs7_4);
            this.Controls.Add(this.m_byteMs6_4);
            this.Controls.Add(this.m_byteMs5_4);
            this.Controls.Add(this.m_byteMs4_4);
            this.Controls.Add(this.m_byteMs9_3);
            this.Controls.Add(this.m_byteMs8_3);
            this.Controls.Add(this.m_byteMs7_3);
            this.Controls.Add(this.m_byteMs6_3);
            this.Controls.Add(this.m_byteMs5_3);
            this.Controls.Add(this.m_byteMs4_3);
            this.Controls.Add(this.m_byteMs9_2);
            this.Controls.Add(this.m_byteMs8_2);
            this.Controls.Add(this.m_byteMs7_2);
            this.Controls.Add(this.m_byteMs6_2);
            this.Controls.Add(this.m_byteMs5_2);
            this.Controls.Add(this.m_byteMs4_2);
            this.Controls.Add(this.m_byteRs9_3);
            this.Controls.Add(this.m_byteRs8_3);
            this.Controls.Add(this.m_byteRs7_3);
            this.Controls.Add(this.m_byteRs6_3);
            this.Controls.Add(this.m_byteRs5_3);
            this.Controls.Add(this.m_byteRs4_3);
            this.Controls.Add(this.m_byteRs9_2);
            this.Controls.Add(this.m_byteRs8_2);
            this.Controls.Add(this.m_byteRs7_2);
            this.Controls.Add(this.m_byteRs6_2);
            this.Controls.Add(this.m_byteRs5_2);
            this.Controls.Add(this.m_byteRs4_2);
            this.Controls.Add(this.m_byteRs9_1);
            this.Controls.Add(this.m_byteRs8_1);
            this.Controls.Add(this.m_byteRs7_1);
            this.Controls.Add(this.m_byteRs6_1);
            this.Controls.Add(this.m_byteRs5_1);
            this.Controls.Add(this.m_byteRs4_1);
            this.Controls.Add(this.m_byteMs9_1);
            this.Controls.Add(this.m_byteMs8_1);
            this.Controls.Add(this.m_byteMs7_1);
            this.Controls.Add(this.m_byteMs6_1);
            this.Controls.Add(this.m_byteMs5_1);
            this.Controls.Add(this.m_byteMs4_1);
            this.Controls.Add(this.m_lblTU);
            this.Controls.Add(this.m_lblAU);
            this.Controls.Add(this.m_lblTransportOH);
            this.Controls.Add(this.m_btnDefaultAllOH);
            this.Name = "OhControlSdhTx";
            this.Size = new System.Drawing.Size(666, 351);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
