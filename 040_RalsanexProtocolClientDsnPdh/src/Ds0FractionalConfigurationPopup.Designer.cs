namespace Ralsanex.Protocol.Client.DsnPdh
{
    partial class Ds0FractionalConfigurationPopup
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Ds0FractionalConfigurationPopup));
            this.m_gvbRx0 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_gvbRx1 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_gvbRx2 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_gvbRx3 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_gvbRx4 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_gvbRx5 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_gvbRx6 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_gvbRx7 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_gvbRx8 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_gvbRx9 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_gvbRx10 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_gvbRx11 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_gvbRx12 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_gvbRx14 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_gvbRx13 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_gbTx = new Ralsanex.Selnerix.Windows.Controls.XGroupBox();
            this.m_tbIdle = new Ralsanex.Kernos.Windows.Controls.XTextBox();
            this.m_checkBoxBinary = new Ralsanex.Kernos.Windows.Controls.XCheckBox();
            this.m_lblIdle = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_cbToneHz = new Ralsanex.Kernos.Windows.Controls.XTouchComboBox();
            this.m_lblToneHz = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_gvbTx0 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_gvbTx1 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_gvbTx2 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_gvbTx3 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_gvbTx4 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_gvbTx5 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_gvbTx6 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_gvbTx7 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_gvbTx8 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_gvbTx9 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_gvbTx10 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_gvbTx11 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_gvbTx12 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_gvbTx13 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_gvbTx14 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_gvbTx15 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_gvbTx16 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_gvbTx17 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_gvbTx18 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_gvbTx19 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_gvbTx20 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_gvbTx21 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_gvbTx22 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_gvbTx23 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_gvbRx15 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_gvbRx16 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_gbRx = new Ralsanex.Selnerix.Windows.Controls.XGroupBox();
            this.m_checkBoxTimeslotRxTx = new Ralsanex.Kernos.Windows.Controls.XCheckBox();
            this.m_gvbRx17 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_gvbRx18 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_gvbRx19 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_gvbRx20 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_gvbRx21 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_gvbRx22 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_gvbRx23 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_cbDs0Size = new Ralsanex.Kernos.Windows.Controls.XTouchComboBox();
            this.m_cbPayloadContent = new Ralsanex.Kernos.Windows.Controls.XTouchComboBox();
            this.m_btnSetAll = new Ralsanex.Kernos.Windows.Controls.XButton();
            this.m_lblDs0Size = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lblPayloadContent = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lblZeroSuppressionCode = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_cbZeroSuppressionCode = new Ralsanex.Kernos.Windows.Controls.XTouchComboBox();
            this.m_btnClose = new Ralsanex.Kernos.Windows.Controls.XButton();
            this.m_pbWarningSymbol = new System.Windows.Forms.PictureBox();
            this.m_lblChannelMismatch = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_helpButton = new Ralsanex.Protocol.Application.UI.HelpButton();
            this.NavigableControls.SuspendLayout();
            this.m_gbTx.SuspendLayout();
            this.m_gbRx.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_pbWarningSymbol)).BeginInit();
            this.SuspendLayout();
            // 
            // NavigableControls
            // 
            this.NavigableControls.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.NavigableControls.Controls.Add(this.m_helpButton);
            this.NavigableControls.Controls.Add(this.m_pbWarningSymbol);
            this.NavigableControls.Controls.Add(this.m_lblChannelMismatch);
            this.NavigableControls.Controls.Add(this.m_btnClose);
            this.NavigableControls.Controls.Add(this.m_gbTx);
            this.NavigableControls.Controls.Add(this.m_cbDs0Size);
            this.NavigableControls.Controls.Add(this.m_gbRx);
            this.NavigableControls.Controls.Add(this.m_cbZeroSuppressionCode);
            this.NavigableControls.Controls.Add(this.m_lblZeroSuppressionCode);
            this.NavigableControls.Controls.Add(this.m_cbPayloadContent);
            this.NavigableControls.Controls.Add(this.m_lblPayloadContent);
            this.NavigableControls.Controls.Add(this.m_btnSetAll);
            this.NavigableControls.Controls.Add(this.m_lblDs0Size);
            this.NavigableControls.Size = new System.Drawing.Size(628, 371);
            // 
            // m_gvbRx0
            // 
            this.m_gvbRx0.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.m_gvbRx0.AvsRegistrationName = null;
            this.m_gvbRx0.BackColor = System.Drawing.Color.FromArgb(222, 241, 249);
            this.m_gvbRx0.BottomText = "1";
            this.m_gvbRx0.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbRx0.Enabled = false;
            this.m_gvbRx0.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbRx0.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_gvbRx0.Location = new System.Drawing.Point(8, 44);
            this.m_gvbRx0.Name = "m_gvbRx0";
            this.m_gvbRx0.Size = new System.Drawing.Size(54, 32);
            this.m_gvbRx0.TabIndex = 22;
            this.m_gvbRx0.Text = "1";
            this.m_gvbRx0.TextInputManager = null;
            this.m_gvbRx0.TopText = "None";
            this.m_gvbRx0.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_gvbRx0.UseVisualStyleBackColor = false;
            // 
            // m_gvbRx1
            // 
            this.m_gvbRx1.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.m_gvbRx1.AvsRegistrationName = null;
            this.m_gvbRx1.BackColor = System.Drawing.Color.FromArgb(222, 241, 249);
            this.m_gvbRx1.BottomText = "2";
            this.m_gvbRx1.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbRx1.Enabled = false;
            this.m_gvbRx1.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbRx1.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_gvbRx1.Location = new System.Drawing.Point(65, 44);
            this.m_gvbRx1.Name = "m_gvbRx1";
            this.m_gvbRx1.Size = new System.Drawing.Size(54, 32);
            this.m_gvbRx1.TabIndex = 23;
            this.m_gvbRx1.Text = "2";
            this.m_gvbRx1.TextInputManager = null;
            this.m_gvbRx1.TopText = "None";
            this.m_gvbRx1.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_gvbRx1.UseVisualStyleBackColor = false;
            // 
            // m_gvbRx2
            // 
            this.m_gvbRx2.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.m_gvbRx2.AvsRegistrationName = null;
            this.m_gvbRx2.BackColor = System.Drawing.Color.FromArgb(222, 241, 249);
            this.m_gvbRx2.BottomText = "3";
            this.m_gvbRx2.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbRx2.Enabled = false;
            this.m_gvbRx2.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbRx2.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_gvbRx2.Location = new System.Drawing.Point(122, 44);
            this.m_gvbRx2.Name = "m_gvbRx2";
            this.m_gvbRx2.Size = new System.Drawing.Size(54, 32);
            this.m_gvbRx2.TabIndex = 24;
            this.m_gvbRx2.Text = "3";
            this.m_gvbRx2.TextInputManager = null;
            this.m_gvbRx2.TopText = "None";
            this.m_gvbRx2.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_gvbRx2.UseVisualStyleBackColor = false;
            // 
            // m_gvbRx3
            // 
            this.m_gvbRx3.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.m_gvbRx3.AvsRegistrationName = null;
            this.m_gvbRx3.BackColor = System.Drawing.Color.FromArgb(222, 241, 249);
            this.m_gvbRx3.BottomText = "4";
            this.m_gvbRx3.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbRx3.Enabled = false;
            this.m_gvbRx3.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbRx3.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_gvbRx3.Location = new System.Drawing.Point(179, 44);
            this.m_gvbRx3.Name = "m_gvbRx3";
            this.m_gvbRx3.Size = new System.Drawing.Size(54, 32);
            this.m_gvbRx3.TabIndex = 25;
            this.m_gvbRx3.Text = "4";
            this.m_gvbRx3.TextInputManager = null;
            this.m_gvbRx3.TopText = "None";
            this.m_gvbRx3.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_gvbRx3.UseVisualStyleBackColor = false;
            // 
            // m_gvbRx4
            // 
            this.m_gvbRx4.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.m_gvbRx4.AvsRegistrationName = null;
            this.m_gvbRx4.BackColor = System.Drawing.Color.FromArgb(222, 241, 249);
            this.m_gvbRx4.BottomText = "5";
            this.m_gvbRx4.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbRx4.Enabled = false;
            this.m_gvbRx4.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbRx4.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_gvbRx4.Location = new System.Drawing.Point(236, 44);
            this.m_gvbRx4.Name = "m_gvbRx4";
            this.m_gvbRx4.Size = new System.Drawing.Size(54, 32);
            this.m_gvbRx4.TabIndex = 26;
            this.m_gvbRx4.Text = "5";
            this.m_gvbRx4.TextInputManager = null;
            this.m_gvbRx4.TopText = "None";
            this.m_gvbRx4.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_gvbRx4.UseVisualStyleBackColor = false;
            // 
            // m_gvbRx5
            // 
            this.m_gvbRx5.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.m_gvbRx5.AvsRegistrationName = null;
            this.m_gvbRx5.BackColor = System.Drawing.Color.FromArgb(222, 241, 249);
            this.m_gvbRx5.BottomText = "6";
            this.m_gvbRx5.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbRx5.Enabled = false;
            this.m_gvbRx5.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbRx5.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_gvbRx5.Location = new System.Drawing.Point(293, 44);
            this.m_gvbRx5.Name = "m_gvbRx5";
            this.m_gvbRx5.Size = new System.Drawing.Size(54, 32);
            this.m_gvbRx5.TabIndex = 27;
            this.m_gvbRx5.Text = "6";
            this.m_gvbRx5.TextInputManager = null;
            this.m_gvbRx5.TopText = "None";
            this.m_gvbRx5.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_gvbRx5.UseVisualStyleBackColor = false;
            // 
            // m_gvbRx6
            // 
            this.m_gvbRx6.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.m_gvbRx6.AvsRegistrationName = null;
            this.m_gvbRx6.BackColor = System.Drawing.Color.FromArgb(222, 241, 249);
            this.m_gvbRx6.BottomText = "7";
            this.m_gvbRx6.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbRx6.Enabled = false;
            this.m_gvbRx6.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbRx6.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_gvbRx6.Location = new System.Drawing.Point(350, 44);
            this.m_gvbRx6.Name = "m_gvbRx6";
            this.m_gvbRx6.Size = new System.Drawing.Size(54, 32);
            this.m_gvbRx6.TabIndex = 28;
            this.m_gvbRx6.Text = "7";
            this.m_gvbRx6.TextInputManager = null;
            this.m_gvbRx6.TopText = "None";
            this.m_gvbRx6.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_gvbRx6.UseVisualStyleBackColor = false;
            // 
            // m_gvbRx7
            // 
            this.m_gvbRx7.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.m_gvbRx7.AvsRegistrationName = null;
            this.m_gvbRx7.BackColor = System.Drawing.Color.FromArgb(141, 188, 239);
            this.m_gvbRx7.BottomText = "8";
            this.m_gvbRx7.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbRx7.Enabled = false;
            this.m_gvbRx7.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbRx7.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_gvbRx7.Location = new System.Drawing.Point(407, 44);
            this.m_gvbRx7.Name = "m_gvbRx7";
            this.m_gvbRx7.Size = new System.Drawing.Size(54, 32);
            this.m_gvbRx7.TabIndex = 29;
            this.m_gvbRx7.Text = "8";
            this.m_gvbRx7.TextInputManager = null;
            this.m_gvbRx7.TopText = "Pattern";
            this.m_gvbRx7.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_gvbRx7.UseVisualStyleBackColor = false;
            // 
            // m_gvbRx8
            // 
            this.m_gvbRx8.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.m_gvbRx8.AvsRegistrationName = null;
            this.m_gvbRx8.BackColor = System.Drawing.Color.FromArgb(222, 241, 249);
            this.m_gvbRx8.BottomText = "9";
            this.m_gvbRx8.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbRx8.Enabled = false;
            this.m_gvbRx8.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbRx8.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_gvbRx8.Location = new System.Drawing.Point(8, 79);
            this.m_gvbRx8.Name = "m_gvbRx8";
            this.m_gvbRx8.Size = new System.Drawing.Size(54, 32);
            this.m_gvbRx8.TabIndex = 30;
            this.m_gvbRx8.Text = "9";
            this.m_gvbRx8.TextInputManager = null;
            this.m_gvbRx8.TopText = "None";
            this.m_gvbRx8.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_gvbRx8.UseVisualStyleBackColor = false;
            // 
            // m_gvbRx9
            // 
            this.m_gvbRx9.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.m_gvbRx9.AvsRegistrationName = null;
            this.m_gvbRx9.BackColor = System.Drawing.Color.FromArgb(222, 241, 249);
            this.m_gvbRx9.BottomText = "10";
            this.m_gvbRx9.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbRx9.Enabled = false;
            this.m_gvbRx9.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbRx9.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_gvbRx9.Location = new System.Drawing.Point(65, 79);
            this.m_gvbRx9.Name = "m_gvbRx9";
            this.m_gvbRx9.Size = new System.Drawing.Size(54, 32);
            this.m_gvbRx9.TabIndex = 31;
            this.m_gvbRx9.Text = "10";
            this.m_gvbRx9.TextInputManager = null;
            this.m_gvbRx9.TopText = "None";
            this.m_gvbRx9.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_gvbRx9.UseVisualStyleBackColor = false;
            // 
            // m_gvbRx10
            // 
            this.m_gvbRx10.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.m_gvbRx10.AvsRegistrationName = null;
            this.m_gvbRx10.BackColor = System.Drawing.Color.FromArgb(141, 188, 239);
            this.m_gvbRx10.BottomText = "11";
            this.m_gvbRx10.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbRx10.Enabled = false;
            this.m_gvbRx10.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbRx10.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_gvbRx10.Location = new System.Drawing.Point(122, 79);
            this.m_gvbRx10.Name = "m_gvbRx10";
            this.m_gvbRx10.Size = new System.Drawing.Size(54, 32);
            this.m_gvbRx10.TabIndex = 32;
            this.m_gvbRx10.Text = "11";
            this.m_gvbRx10.TextInputManager = null;
            this.m_gvbRx10.TopText = "Pattern";
            this.m_gvbRx10.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_gvbRx10.UseVisualStyleBackColor = false;
            // 
            // m_gvbRx11
            // 
            this.m_gvbRx11.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.m_gvbRx11.AvsRegistrationName = null;
            this.m_gvbRx11.BackColor = System.Drawing.Color.FromArgb(222, 241, 249);
            this.m_gvbRx11.BottomText = "12";
            this.m_gvbRx11.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbRx11.Enabled = false;
            this.m_gvbRx11.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbRx11.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_gvbRx11.Location = new System.Drawing.Point(179, 79);
            this.m_gvbRx11.Name = "m_gvbRx11";
            this.m_gvbRx11.Size = new System.Drawing.Size(54, 32);
            this.m_gvbRx11.TabIndex = 33;
            this.m_gvbRx11.Text = "12";
            this.m_gvbRx11.TextInputManager = null;
            this.m_gvbRx11.TopText = "None";
            this.m_gvbRx11.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_gvbRx11.UseVisualStyleBackColor = false;
            // 
            // m_gvbRx12
            // 
            this.m_gvbRx12.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.m_gvbRx12.AvsRegistrationName = null;
            this.m_gvbRx12.BackColor = System.Drawing.Color.FromArgb(222, 241, 249);
            this.m_gvbRx12.BottomText = "13";
            this.m_gvbRx12.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbRx12.Enabled = false;
            this.m_gvbRx12.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbRx12.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_gvbRx12.Location = new System.Drawing.Point(236, 79);
            this.m_gvbRx12.Name = "m_gvbRx12";
            this.m_gvbRx12.Size = new System.Drawing.Size(54, 32);
            this.m_gvbRx12.TabIndex = 34;
            this.m_gvbRx12.Text = "13";
            this.m_gvbRx12.TextInputManager = null;
            this.m_gvbRx12.TopText = "None";
            this.m_gvbRx12.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_gvbRx12.UseVisualStyleBackColor = false;
            // 
            // m_gvbRx14
            // 
            this.m_gvbRx14.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.m_gvbRx14.AvsRegistrationName = null;
            this.m_gvbRx14.BackColor = System.Drawing.Color.FromArgb(222, 241, 249);
            this.m_gvbRx14.BottomText = "15";
            this.m_gvbRx14.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbRx14.Enabled = false;
            this.m_gvbRx14.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbRx14.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_gvbRx14.Location = new System.Drawing.Point(350, 79);
            this.m_gvbRx14.Name = "m_gvbRx14";
            this.m_gvbRx14.Size = new System.Drawing.Size(54, 32);
            this.m_gvbRx14.TabIndex = 36;
            this.m_gvbRx14.Text = "15";
            this.m_gvbRx14.TextInputManager = null;
            this.m_gvbRx14.TopText = "None";
            this.m_gvbRx14.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_gvbRx14.UseVisualStyleBackColor = false;
            // 
            // m_gvbRx13
            // 
            this.m_gvbRx13.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.m_gvbRx13.AvsRegistrationName = null;
            this.m_gvbRx13.BackColor = System.Drawing.Color.FromArgb(222, 241, 249);
            this.m_gvbRx13.BottomText = "14";
            this.m_gvbRx13.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbRx13.Enabled = false;
            this.m_gvbRx13.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbRx13.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_gvbRx13.Location = new System.Drawing.Point(293, 79);
            this.m_gvbRx13.Name = "m_gvbRx13";
            this.m_gvbRx13.Size = new System.Drawing.Size(54, 32);
            this.m_gvbRx13.TabIndex = 35;
            this.m_gvbRx13.Text = "14";
            this.m_gvbRx13.TextInputManager = null;
            this.m_gvbRx13.TopText = "None";
            this.m_gvbRx13.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_gvbRx13.UseVisualStyleBackColor = false;
            // 
            // m_gbTx
            // 
            this.m_gbTx.AvsRegistrationName = null;
            this.m_gbTx.Controls.Add(this.m_tbIdle);
            this.m_gbTx.Controls.Add(this.m_checkBoxBinary);
            this.m_gbTx.Controls.Add(this.m_lblIdle);
            this.m_gbTx.Controls.Add(this.m_cbToneHz);
            this.m_gbTx.Controls.Add(this.m_lblToneHz);
            this.m_gbTx.Controls.Add(this.m_gvbTx0);
            this.m_gbTx.Controls.Add(this.m_gvbTx1);
            this.m_gbTx.Controls.Add(this.m_gvbTx2);
            this.m_gbTx.Controls.Add(this.m_gvbTx3);
            this.m_gbTx.Controls.Add(this.m_gvbTx4);
            this.m_gbTx.Controls.Add(this.m_gvbTx5);
            this.m_gbTx.Controls.Add(this.m_gvbTx6);
            this.m_gbTx.Controls.Add(this.m_gvbTx7);
            this.m_gbTx.Controls.Add(this.m_gvbTx8);
            this.m_gbTx.Controls.Add(this.m_gvbTx9);
            this.m_gbTx.Controls.Add(this.m_gvbTx10);
            this.m_gbTx.Controls.Add(this.m_gvbTx11);
            this.m_gbTx.Controls.Add(this.m_gvbTx12);
            this.m_gbTx.Controls.Add(this.m_gvbTx13);
            this.m_gbTx.Controls.Add(this.m_gvbTx14);
            this.m_gbTx.Controls.Add(this.m_gvbTx15);
            this.m_gbTx.Controls.Add(this.m_gvbTx16);
            this.m_gbTx.Controls.Add(this.m_gvbTx17);
            this.m_gbTx.Controls.Add(this.m_gvbTx18);
            this.m_gbTx.Controls.Add(this.m_gvbTx19);
            this.m_gbTx.Controls.Add(this.m_gvbTx20);
            this.m_gbTx.Controls.Add(this.m_gvbTx21);
            this.m_gbTx.Controls.Add(this.m_gvbTx22);
            this.m_gbTx.Controls.Add(this.m_gvbTx23);
            this.m_gbTx.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_gbTx.Location = new System.Drawing.Point(157, 7);
            this.m_gbTx.Name = "m_gbTx";
            this.m_gbTx.Size = new System.Drawing.Size(466, 162);
            this.m_gbTx.TabIndex = 196;
            this.m_gbTx.TabStop = false;
            this.m_gbTx.Text = "[TX]";
            // 
            // m_tbIdle
            // 
            this.m_tbIdle.AvsRegistrationName = null;
            this.m_tbIdle.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_tbIdle.Location = new System.Drawing.Point(265, 132);
            this.m_tbIdle.Name = "m_tbIdle";
            this.m_tbIdle.Size = new System.Drawing.Size(82, 22);
            this.m_tbIdle.TabIndex = 197;
            this.m_tbIdle.Text = "7F";
            this.m_tbIdle.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_tbIdle.TextInputManager = null;
            // 
            // m_checkBoxBinary
            // 
            this.m_checkBoxBinary.AvsRegistrationName = null;
            this.m_checkBoxBinary.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_checkBoxBinary.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_checkBoxBinary.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_checkBoxBinary.Location = new System.Drawing.Point(355, 129);
            this.m_checkBoxBinary.Name = "m_checkBoxBinary";
            this.m_checkBoxBinary.PaintSelection = false;
            this.m_checkBoxBinary.Size = new System.Drawing.Size(73, 29);
            this.m_checkBoxBinary.TabIndex = 198;
            this.m_checkBoxBinary.Text = "[Binary]";
            this.m_checkBoxBinary.UseVisualStyleBackColor = true;
            // 
            // m_lblIdle
            // 
            this.m_lblIdle.AvsRegistrationName = null;
            this.m_lblIdle.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblIdle.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblIdle.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblIdle.Location = new System.Drawing.Point(204, 134);
            this.m_lblIdle.Name = "m_lblIdle";
            this.m_lblIdle.Size = new System.Drawing.Size(58, 14);
            this.m_lblIdle.TabIndex = 196;
            this.m_lblIdle.Text = "[Idle]";
            this.m_lblIdle.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // m_cbToneHz
            // 
            this.m_cbToneHz.AvsRegistrationName = null;
            this.m_cbToneHz.DropDownHeight = 243;
            this.m_cbToneHz.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbToneHz.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_cbToneHz.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_cbToneHz.Location = new System.Drawing.Point(92, 131);
            this.m_cbToneHz.Name = "m_cbToneHz";
            this.m_cbToneHz.NavigationStopCriteria = Ralsanex.Kernos.Windows.Controls.NavigationStopCriteria.UseTabStop;
            this.m_cbToneHz.ReadOnly = false;
            this.m_cbToneHz.Size = new System.Drawing.Size(111, 23);
            this.m_cbToneHz.TabIndex = 195;
            // 
            // m_lblToneHz
            // 
            this.m_lblToneHz.AvsRegistrationName = null;
            this.m_lblToneHz.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblToneHz.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblToneHz.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblToneHz.Location = new System.Drawing.Point(8, 135);
            this.m_lblToneHz.Name = "m_lblToneHz";
            this.m_lblToneHz.Size = new System.Drawing.Size(78, 14);
            this.m_lblToneHz.TabIndex = 194;
            this.m_lblToneHz.Text = "[Tone (Hz)]";
            this.m_lblToneHz.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // m_gvbTx0
            // 
            this.m_gvbTx0.AvsRegistrationName = null;
            this.m_gvbTx0.BackColor = System.Drawing.Color.FromArgb(201, 230, 255);
            this.m_gvbTx0.BottomText = "1";
            this.m_gvbTx0.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbTx0.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbTx0.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_gvbTx0.Location = new System.Drawing.Point(8, 21);
            this.m_gvbTx0.Name = "m_gvbTx0";
            this.m_gvbTx0.Size = new System.Drawing.Size(54, 32);
            this.m_gvbTx0.TabIndex = 22;
            this.m_gvbTx0.Text = "1";
            this.m_gvbTx0.TextInputManager = null;
            this.m_gvbTx0.TopText = "Idle";
            this.m_gvbTx0.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_gvbTx0.UseVisualStyleBackColor = false;
            // 
            // m_gvbTx1
            // 
            this.m_gvbTx1.AvsRegistrationName = null;
            this.m_gvbTx1.BackColor = System.Drawing.Color.FromArgb(201, 230, 255);
            this.m_gvbTx1.BottomText = "2";
            this.m_gvbTx1.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbTx1.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbTx1.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_gvbTx1.Location = new System.Drawing.Point(65, 21);
            this.m_gvbTx1.Name = "m_gvbTx1";
            this.m_gvbTx1.Size = new System.Drawing.Size(54, 32);
            this.m_gvbTx1.TabIndex = 23;
            this.m_gvbTx1.Text = "2";
            this.m_gvbTx1.TextInputManager = null;
            this.m_gvbTx1.TopText = "Idle";
            this.m_gvbTx1.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_gvbTx1.UseVisualStyleBackColor = false;
            // 
            // m_gvbTx2
            // 
            this.m_gvbTx2.AvsRegistrationName = null;
            this.m_gvbTx2.BackColor = System.Drawing.Color.FromArgb(201, 230, 255);
            this.m_gvbTx2.BottomText = "3";
            this.m_gvbTx2.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbTx2.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbTx2.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_gvbTx2.Location = new System.Drawing.Point(122, 21);
            this.m_gvbTx2.Name = "m_gvbTx2";
            this.m_gvbTx2.Size = new System.Drawing.Size(54, 32);
            this.m_gvbTx2.TabIndex = 24;
            this.m_gvbTx2.Text = "3";
            this.m_gvbTx2.TextInputManager = null;
            this.m_gvbTx2.TopText = "Idle";
            this.m_gvbTx2.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_gvbTx2.UseVisualStyleBackColor = false;
            // 
            // m_gvbTx3
            // 
            this.m_gvbTx3.AvsRegistrationName = null;
            this.m_gvbTx3.BackColor = System.Drawing.Color.FromArgb(201, 230, 255);
            this.m_gvbTx3.BottomText = "4";
            this.m_gvbTx3.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbTx3.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbTx3.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_gvbTx3.Location = new System.Drawing.Point(179, 21);
            this.m_gvbTx3.Name = "m_gvbTx3";
            this.m_gvbTx3.Size = new System.Drawing.Size(54, 32);
            this.m_gvbTx3.TabIndex = 25;
            this.m_gvbTx3.Text = "4";
            this.m_gvbTx3.TextInputManager = null;
            this.m_gvbTx3.TopText = "Idle";
            this.m_gvbTx3.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_gvbTx3.UseVisualStyleBackColor = false;
            // 
            // m_gvbTx4
            // 
            this.m_gvbTx4.AvsRegistrationName = null;
            this.m_gvbTx4.BackColor = System.Drawing.Color.FromArgb(201, 230, 255);
            this.m_gvbTx4.BottomText = "5";
            this.m_gvbTx4.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbTx4.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbTx4.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_gvbTx4.Location = new System.Drawing.Point(236, 21);
            this.m_gvbTx4.Name = "m_gvbTx4";
            this.m_gvbTx4.Size = new System.Drawing.Size(54, 32);
            this.m_gvbTx4.TabIndex = 26;
            this.m_gvbTx4.Text = "5";
            this.m_gvbTx4.TextInputManager = null;
            this.m_gvbTx4.TopText = "Idle";
            this.m_gvbTx4.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_gvbTx4.UseVisualStyleBackColor = false;
            // 
            // m_gvbTx5
            // 
            this.m_gvbTx5.AvsRegistrationName = null;
            this.m_gvbTx5.BackColor = System.Drawing.Color.FromArgb(150, 220, 255);
            this.m_gvbTx5.BottomText = "6";
            this.m_gvbTx5.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbTx5.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbTx5.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_gvbTx5.Location = new System.Drawing.Point(293, 21);
            this.m_gvbTx5.Name = "m_gvbTx5";
            this.m_gvbTx5.Size = new System.Drawing.Size(54, 32);
            this.m_gvbTx5.TabIndex = 27;
            this.m_gvbTx5.Text = "6";
            this.m_gvbTx5.TextInputManager = null;
            this.m_gvbTx5.TopText = "Tone";
            this.m_gvbTx5.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_gvbTx5.UseVisualStyleBackColor = false;
            // 
            // m_gvbTx6
            // 
            this.m_gvbTx6.AvsRegistrationName = null;
            this.m_gvbTx6.BackColor = System.Drawing.Color.FromArgb(201, 230, 255);
            this.m_gvbTx6.BottomText = "7";
            this.m_gvbTx6.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbTx6.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbTx6.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_gvbTx6.Location = new System.Drawing.Point(350, 21);
            this.m_gvbTx6.Name = "m_gvbTx6";
            this.m_gvbTx6.Size = new System.Drawing.Size(54, 32);
            this.m_gvbTx6.TabIndex = 28;
            this.m_gvbTx6.Text = "7";
            this.m_gvbTx6.TextInputManager = null;
            this.m_gvbTx6.TopText = "Idle";
            this.m_gvbTx6.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_gvbTx6.UseVisualStyleBackColor = false;
            // 
            // m_gvbTx7
            // 
            this.m_gvbTx7.AvsRegistrationName = null;
            this.m_gvbTx7.BackColor = System.Drawing.Color.FromArgb(141, 188, 239);
            this.m_gvbTx7.BottomText = "8";
            this.m_gvbTx7.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbTx7.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbTx7.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_gvbTx7.Location = new System.Drawing.Point(407, 21);
            this.m_gvbTx7.Name = "m_gvbTx7";
            this.m_gvbTx7.Size = new System.Drawing.Size(54, 32);
            this.m_gvbTx7.TabIndex = 29;
            this.m_gvbTx7.Text = "8";
            this.m_gvbTx7.TextInputManager = null;
            this.m_gvbTx7.TopText = "Pattern";
            this.m_gvbTx7.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_gvbTx7.UseVisualStyleBackColor = false;
            // 
            // m_gvbTx8
            // 
            this.m_gvbTx8.AvsRegistrationName = null;
            this.m_gvbTx8.BackColor = System.Drawing.Color.FromArgb(201, 230, 255);
            this.m_gvbTx8.BottomText = "9";
            this.m_gvbTx8.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbTx8.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbTx8.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_gvbTx8.Location = new System.Drawing.Point(8, 56);
            this.m_gvbTx8.Name = "m_gvbTx8";
            this.m_gvbTx8.Size = new System.Drawing.Size(54, 32);
            this.m_gvbTx8.TabIndex = 30;
            this.m_gvbTx8.Text = "9";
            this.m_gvbTx8.TextInputManager = null;
            this.m_gvbTx8.TopText = "Idle";
            this.m_gvbTx8.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_gvbTx8.UseVisualStyleBackColor = false;
            // 
            // m_gvbTx9
            // 
            this.m_gvbTx9.AvsRegistrationName = null;
            this.m_gvbTx9.BackColor = System.Drawing.Color.FromArgb(201, 230, 255);
            this.m_gvbTx9.BottomText = "10";
            this.m_gvbTx9.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbTx9.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbTx9.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_gvbTx9.Location = new System.Drawing.Point(65, 56);
            this.m_gvbTx9.Name = "m_gvbTx9";
            this.m_gvbTx9.Size = new System.Drawing.Size(54, 32);
            this.m_gvbTx9.TabIndex = 31;
            this.m_gvbTx9.Text = "10";
            this.m_gvbTx9.TextInputManager = null;
            this.m_gvbTx9.TopText = "Idle";
            this.m_gvbTx9.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_gvbTx9.UseVisualStyleBackColor = false;
            // 
            // m_gvbTx10
            // 
            this.m_gvbTx10.AvsRegistrationName = null;
            this.m_gvbTx10.BackColor = System.Drawing.Color.FromArgb(141, 188, 239);
            this.m_gvbTx10.BottomText = "11";
            this.m_gvbTx10.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbTx10.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbTx10.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_gvbTx10.Location = new System.Drawing.Point(122, 56);
            this.m_gvbTx10.Name = "m_gvbTx10";
            this.m_gvbTx10.Size = new System.Drawing.Size(54, 32);
            this.m_gvbTx10.TabIndex = 32;
            this.m_gvbTx10.Text = "11";
            this.m_gvbTx10.TextInputManager = null;
            this.m_gvbTx10.TopText = "Pattern";
            this.m_gvbTx10.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_gvbTx10.UseVisualStyleBackColor = false;
            // 
            // m_gvbTx11
            // 
            this.m_gvbTx11.AvsRegistrationName = null;
            this.m_gvbTx11.BackColor = System.Drawing.Color.FromArgb(150, 220, 255);
            this.m_gvbTx11.BottomText = "12";
            this.m_gvbTx11.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbTx11.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbTx11.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_gvbTx11.Location = new System.Drawing.Point(179, 56);
            this.m_gvbTx11.Name = "m_gvbTx11";
            this.m_gvbTx11.Size = new System.Drawing.Size(54, 32);
            this.m_gvbTx11.TabIndex = 33;
            this.m_gvbTx11.Text = "12";
            this.m_gvbTx11.TextInputManager = null;
            this.m_gvbTx11.TopText = "Tone";
            this.m_gvbTx11.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_gvbTx11.UseVisualStyleBackColor = false;
            // 
            // m_gvbTx12
            // 
            this.m_gvbTx12.AvsRegistrationName = null;
            this.m_gvbTx12.BackColor = System.Drawing.Color.FromArgb(201, 230, 255);
            this.m_gvbTx12.BottomText = "13";
            this.m_gvbTx12.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbTx12.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbTx12.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_gvbTx12.Location = new System.Drawing.Point(236, 56);
            this.m_gvbTx12.Name = "m_gvbTx12";
            this.m_gvbTx12.Size = new System.Drawing.Size(54, 32);
            this.m_gvbTx12.TabIndex = 34;
            this.m_gvbTx12.Text = "13";
            this.m_gvbTx12.TextInputManager = null;
            this.m_gvbTx12.TopText = "Idle";
            this.m_gvbTx12.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_gvbTx12.UseVisualStyleBackColor = false;
            // 
            // m_gvbTx13
            // 
            this.m_gvbTx13.AvsRegistrationName = null;
            this.m_gvbTx13.BackColor = System.Drawing.Color.FromArgb(201, 230, 255);
            this.m_gvbTx13.BottomText = "14";
            this.m_gvbTx13.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbTx13.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbTx13.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_gvbTx13.Location = new System.Drawing.Point(293, 56);
            this.m_gvbTx13.Name = "m_gvbTx13";
            this.m_gvbTx13.Size = new System.Drawing.Size(54, 32);
            this.m_gvbTx13.TabIndex = 35;
            this.m_gvbTx13.Text = "14";
            this.m_gvbTx13.TextInputManager = null;
            this.m_gvbTx13.TopText = "Idle";
            this.m_gvbTx13.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_gvbTx13.UseVisualStyleBackColor = false;
            // 
            // m_gvbTx14
            // 
            this.m_gvbTx14.AvsRegistrationName = null;
            this.m_gvbTx14.BackColor = System.Drawing.Color.FromArgb(201, 230, 255);
            this.m_gvbTx14.BottomText = "15";
            this.m_gvbTx14.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbTx14.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbTx14.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_gvbTx14.Location = new System.Drawing.Point(350, 56);
            this.m_gvbTx14.Name = "m_gvbTx14";
            this.m_gvbTx14.Size = new System.Drawing.Size(54, 32);
            this.m_gvbTx14.TabIndex = 36;
            this.m_gvbTx14.Text = "15";
            this.m_gvbTx14.TextInputManager = null;
            this.m_gvbTx14.TopText = "Idle";
            this.m_gvbTx14.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_gvbTx14.UseVisualStyleBackColor = false;
            // 
            // m_gvbTx15
            // 
            this.m_gvbTx15.AvsRegistrationName = null;
            this.m_gvbTx15.BackColor = System.Drawing.Color.FromArgb(201, 230, 255);
            this.m_gvbTx15.BottomText = "16";
            this.m_gvbTx15.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbTx15.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbTx15.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_gvbTx15.Location = new System.Drawing.Point(407, 56);
            this.m_gvbTx15.Name = "m_gvbTx15";
            this.m_gvbTx15.Size = new System.Drawing.Size(54, 32);
            this.m_gvbTx15.TabIndex = 37;
            this.m_gvbTx15.Text = "16";
            this.m_gvbTx15.TextInputManager = null;
            this.m_gvbTx15.TopText = "Idle";
            this.m_gvbTx15.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_gvbTx15.UseVisualStyleBackColor = false;
            // 
            // m_gvbTx16
            // 
            this.m_gvbTx16.AvsRegistrationName = null;
            this.m_gvbTx16.BackColor = System.Drawing.Color.FromArgb(201, 230, 255);
            this.m_gvbTx16.BottomText = "17";
            this.m_gvbTx16.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbTx16.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbTx16.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_gvbTx16.Location = new System.Drawing.Point(8, 91);
            this.m_gvbTx16.Name = "m_gvbTx16";
            this.m_gvbTx16.Size = new System.Drawing.Size(54, 32);
            this.m_gvbTx16.TabIndex = 38;
            this.m_gvbTx16.Text = "17";
            this.m_gvbTx16.TextInputManager = null;
            this.m_gvbTx16.TopText = "Idle";
            this.m_gvbTx16.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_gvbTx16.UseVisualStyleBackColor = false;
            // 
            // m_gvbTx17
            // 
            this.m_gvbTx17.AvsRegistrationName = null;
            this.m_gvbTx17.BackColor = System.Drawing.Color.FromArgb(141, 188, 239);
            this.m_gvbTx17.BottomText = "18";
            this.m_gvbTx17.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbTx17.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbTx17.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_gvbTx17.Location = new System.Drawing.Point(65, 91);
            this.m_gvbTx17.Name = "m_gvbTx17";
            this.m_gvbTx17.Size = new System.Drawing.Size(54, 32);
            this.m_gvbTx17.TabIndex = 39;
            this.m_gvbTx17.Text = "18";
            this.m_gvbTx17.TextInputManager = null;
            this.m_gvbTx17.TopText = "Pattern";
            this.m_gvbTx17.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_gvbTx17.UseVisualStyleBackColor = false;
            // 
            // m_gvbTx18
            // 
            this.m_gvbTx18.AvsRegistrationName = null;
            this.m_gvbTx18.BackColor = System.Drawing.Color.FromArgb(201, 230, 255);
            this.m_gvbTx18.BottomText = "19";
            this.m_gvbTx18.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbTx18.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbTx18.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_gvbTx18.Location = new System.Drawing.Point(122, 91);
            this.m_gvbTx18.Name = "m_gvbTx18";
            this.m_gvbTx18.Size = new System.Drawing.Size(54, 32);
            this.m_gvbTx18.TabIndex = 40;
            this.m_gvbTx18.Text = "19";
            this.m_gvbTx18.TextInputManager = null;
            this.m_gvbTx18.TopText = "Idle";
            this.m_gvbTx18.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_gvbTx18.UseVisualStyleBackColor = false;
            // 
            // m_gvbTx19
            // 
            this.m_gvbTx19.AvsRegistrationName = null;
            this.m_gvbTx19.BackColor = System.Drawing.Color.FromArgb(201, 230, 255);
            this.m_gvbTx19.BottomText = "20";
            this.m_gvbTx19.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbTx19.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbTx19.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_gvbTx19.Location = new System.Drawing.Point(179, 91);
            this.m_gvbTx19.Name = "m_gvbTx19";
            this.m_gvbTx19.Size = new System.Drawing.Size(54, 32);
            this.m_gvbTx19.TabIndex = 41;
            this.m_gvbTx19.Text = "20";
            this.m_gvbTx19.TextInputManager = null;
            this.m_gvbTx19.TopText = "Idle";
            this.m_gvbTx19.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_gvbTx19.UseVisualStyleBackColor = false;
            // 
            // m_gvbTx20
            // 
            this.m_gvbTx20.AvsRegistrationName = null;
            this.m_gvbTx20.BackColor = System.Drawing.Color.FromArgb(201, 230, 255);
            this.m_gvbTx20.BottomText = "21";
            this.m_gvbTx20.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbTx20.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbTx20.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_gvbTx20.Location = new System.Drawing.Point(236, 91);
            this.m_gvbTx20.Name = "m_gvbTx20";
            this.m_gvbTx20.Size = new System.Drawing.Size(54, 32);
            this.m_gvbTx20.TabIndex = 42;
            this.m_gvbTx20.Text = "21";
            this.m_gvbTx20.TextInputManager = null;
            this.m_gvbTx20.TopText = "Idle";
            this.m_gvbTx20.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_gvbTx20.UseVisualStyleBackColor = false;
            // 
            // m_gvbTx21
            // 
            this.m_gvbTx21.AvsRegistrationName = null;
            this.m_gvbTx21.BackColor = System.Drawing.Color.FromArgb(150, 220, 255);
            this.m_gvbTx21.BottomText = "22";
            this.m_gvbTx21.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbTx21.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbTx21.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_gvbTx21.Location = new System.Drawing.Point(293, 91);
            this.m_gvbTx21.Name = "m_gvbTx21";
            this.m_gvbTx21.Size = new System.Drawing.Size(54, 32);
            this.m_gvbTx21.TabIndex = 43;
            this.m_gvbTx21.Text = "22";
            this.m_gvbTx21.TextInputManager = null;
            this.m_gvbTx21.TopText = "Tone";
            this.m_gvbTx21.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_gvbTx21.UseVisualStyleBackColor = false;
            // 
            // m_gvbTx22
            // 
            this.m_gvbTx22.AvsRegistrationName = null;
            this.m_gvbTx22.BackColor = System.Drawing.Color.FromArgb(201, 230, 255);
            this.m_gvbTx22.BottomText = "23";
            this.m_gvbTx22.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbTx22.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbTx22.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_gvbTx22.Location = new System.Drawing.Point(350, 91);
            this.m_gvbTx22.Name = "m_gvbTx22";
            this.m_gvbTx22.Size = new System.Drawing.Size(54, 32);
            this.m_gvbTx22.TabIndex = 44;
            this.m_gvbTx22.Text = "23";
            this.m_gvbTx22.TextInputManager = null;
            this.m_gvbTx22.TopText = "Idle";
            this.m_gvbTx22.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_gvbTx22.UseVisualStyleBackColor = false;
            // 
            // m_gvbTx23
            // 
            this.m_gvbTx23.AvsRegistrationName = null;
            this.m_gvbTx23.BackColor = System.Drawing.Color.FromArgb(201, 230, 255);
            this.m_gvbTx23.BottomText = "24";
            this.m_gvbTx23.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbTx23.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbTx23.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_gvbTx23.Location = new System.Drawing.Point(407, 91);
            this.m_gvbTx23.Name = "m_gvbTx23";
            this.m_gvbTx23.Size = new System.Drawing.Size(54, 32);
            this.m_gvbTx23.TabIndex = 45;
            this.m_gvbTx23.Text = "24";
            this.m_gvbTx23.TextInputManager = null;
            this.m_gvbTx23.TopText = "Idle";
            this.m_gvbTx23.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_gvbTx23.UseVisualStyleBackColor = false;
            // 
            // m_gvbRx15
            // 
            this.m_gvbRx15.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.m_gvbRx15.AvsRegistrationName = null;
            this.m_gvbRx15.BackColor = System.Drawing.Color.FromArgb(222, 241, 249);
            this.m_gvbRx15.BottomText = "16";
            this.m_gvbRx15.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbRx15.Enabled = false;
            this.m_gvbRx15.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbRx15.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_gvbRx15.Location = new System.Drawing.Point(407, 79);
            this.m_gvbRx15.Name = "m_gvbRx15";
            this.m_gvbRx15.Size = new System.Drawing.Size(54, 32);
            this.m_gvbRx15.TabIndex = 37;
            this.m_gvbRx15.Text = "16";
            this.m_gvbRx15.TextInputManager = null;
            this.m_gvbRx15.TopText = "None";
            this.m_gvbRx15.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_gvbRx15.UseVisualStyleBackColor = false;
            // 
            // m_gvbRx16
            // 
            this.m_gvbRx16.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.m_gvbRx16.AvsRegistrationName = null;
            this.m_gvbRx16.BackColor = System.Drawing.Color.FromArgb(222, 241, 249);
            this.m_gvbRx16.BottomText = "17";
            this.m_gvbRx16.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbRx16.Enabled = false;
            this.m_gvbRx16.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbRx16.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_gvbRx16.Location = new System.Drawing.Point(8, 114);
            this.m_gvbRx16.Name = "m_gvbRx16";
            this.m_gvbRx16.Size = new System.Drawing.Size(54, 32);
            this.m_gvbRx16.TabIndex = 38;
            this.m_gvbRx16.Text = "17";
            this.m_gvbRx16.TextInputManager = null;
            this.m_gvbRx16.TopText = "None";
            this.m_gvbRx16.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_gvbRx16.UseVisualStyleBackColor = false;
            // 
            // m_gbRx
            // 
            this.m_gbRx.AvsRegistrationName = null;
            this.m_gbRx.Controls.Add(this.m_gvbRx0);
            this.m_gbRx.Controls.Add(this.m_gvbRx1);
            this.m_gbRx.Controls.Add(this.m_gvbRx2);
            this.m_gbRx.Controls.Add(this.m_gvbRx3);
            this.m_gbRx.Controls.Add(this.m_gvbRx4);
            this.m_gbRx.Controls.Add(this.m_gvbRx5);
            this.m_gbRx.Controls.Add(this.m_gvbRx6);
            this.m_gbRx.Controls.Add(this.m_gvbRx7);
            this.m_gbRx.Controls.Add(this.m_gvbRx8);
            this.m_gbRx.Controls.Add(this.m_gvbRx9);
            this.m_gbRx.Controls.Add(this.m_gvbRx10);
            this.m_gbRx.Controls.Add(this.m_gvbRx11);
            this.m_gbRx.Controls.Add(this.m_gvbRx12);
            this.m_gbRx.Controls.Add(this.m_gvbRx13);
            this.m_gbRx.Controls.Add(this.m_checkBoxTimeslotRxTx);
            this.m_gbRx.Controls.Add(this.m_gvbRx14);
            this.m_gbRx.Controls.Add(this.m_gvbRx15);
            this.m_gbRx.Controls.Add(this.m_gvbRx16);
            this.m_gbRx.Controls.Add(this.m_gvbRx17);
            this.m_gbRx.Controls.Add(this.m_gvbRx18);
            this.m_gbRx.Controls.Add(this.m_gvbRx19);
            this.m_gbRx.Controls.Add(this.m_gvbRx20);
            this.m_gbRx.Controls.Add(this.m_gvbRx21);
            this.m_gbRx.Controls.Add(this.m_gvbRx22);
            this.m_gbRx.Controls.Add(this.m_gvbRx23);
            this.m_gbRx.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_gbRx.Location = new System.Drawing.Point(157, 171);
            this.m_gbRx.Name = "m_gbRx";
            this.m_gbRx.Size = new System.Drawing.Size(466, 156);
            this.m_gbRx.TabIndex = 197;
            this.m_gbRx.TabStop = false;
            this.m_gbRx.Text = "[RX]";
            // 
            // m_checkBoxTimeslotRxTx
            // 
            this.m_checkBoxTimeslotRxTx.AvsRegistrationName = null;
            this.m_checkBoxTimeslotRxTx.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_checkBoxTimeslotRxTx.Checked = true;
            this.m_checkBoxTimeslotRxTx.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_checkBoxTimeslotRxTx.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_checkBoxTimeslotRxTx.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_checkBoxTimeslotRxTx.Location = new System.Drawing.Point(8, 15);
            this.m_checkBoxTimeslotRxTx.Name = "m_checkBoxTimeslotRxTx";
            this.m_checkBoxTimeslotRxTx.PaintSelection = false;
            this.m_checkBoxTimeslotRxTx.Size = new System.Drawing.Size(271, 25);
            this.m_checkBoxTimeslotRxTx.TabIndex = 155;
            this.m_checkBoxTimeslotRxTx.Text = "[Timeslot RX = TX]";
            this.m_checkBoxTimeslotRxTx.UseVisualStyleBackColor = true;
            // 
            // m_gvbRx17
            // 
            this.m_gvbRx17.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.m_gvbRx17.AvsRegistrationName = null;
            this.m_gvbRx17.BackColor = System.Drawing.Color.FromArgb(141, 188, 239);
            this.m_gvbRx17.BottomText = "18";
            this.m_gvbRx17.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbRx17.Enabled = false;
            this.m_gvbRx17.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbRx17.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_gvbRx17.Location = new System.Drawing.Point(65, 114);
            this.m_gvbRx17.Name = "m_gvbRx17";
            this.m_gvbRx17.Size = new System.Drawing.Size(54, 32);
            this.m_gvbRx17.TabIndex = 39;
            this.m_gvbRx17.Text = "18";
            this.m_gvbRx17.TextInputManager = null;
            this.m_gvbRx17.TopText = "Pattern";
            this.m_gvbRx17.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_gvbRx17.UseVisualStyleBackColor = false;
            // 
            // m_gvbRx18
            // 
            this.m_gvbRx18.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.m_gvbRx18.AvsRegistrationName = null;
            this.m_gvbRx18.BackColor = System.Drawing.Color.FromArgb(222, 241, 249);
            this.m_gvbRx18.BottomText = "19";
            this.m_gvbRx18.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbRx18.Enabled = false;
            this.m_gvbRx18.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbRx18.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_gvbRx18.Location = new System.Drawing.Point(122, 114);
            this.m_gvbRx18.Name = "m_gvbRx18";
            this.m_gvbRx18.Size = new System.Drawing.Size(54, 32);
            this.m_gvbRx18.TabIndex = 40;
            this.m_gvbRx18.Text = "19";
            this.m_gvbRx18.TextInputManager = null;
            this.m_gvbRx18.TopText = "None";
            this.m_gvbRx18.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_gvbRx18.UseVisualStyleBackColor = false;
            // 
            // m_gvbRx19
            // 
            this.m_gvbRx19.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.m_gvbRx19.AvsRegistrationName = null;
            this.m_gvbRx19.BackColor = System.Drawing.Color.FromArgb(222, 241, 249);
            this.m_gvbRx19.BottomText = "20";
            this.m_gvbRx19.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbRx19.Enabled = false;
            this.m_gvbRx19.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbRx19.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_gvbRx19.Location = new System.Drawing.Point(179, 114);
            this.m_gvbRx19.Name = "m_gvbRx19";
            this.m_gvbRx19.Size = new System.Drawing.Size(54, 32);
            this.m_gvbRx19.TabIndex = 41;
            this.m_gvbRx19.Text = "20";
            this.m_gvbRx19.TextInputManager = null;
            this.m_gvbRx19.TopText = "None";
            this.m_gvbRx19.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_gvbRx19.UseVisualStyleBackColor = false;
            // 
            // m_gvbRx20
            // 
            this.m_gvbRx20.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.m_gvbRx20.AvsRegistrationName = null;
            this.m_gvbRx20.BackColor = System.Drawing.Color.FromArgb(222, 241, 249);
            this.m_gvbRx20.BottomText = "21";
            this.m_gvbRx20.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbRx20.Enabled = false;
            this.m_gvbRx20.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbRx20.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_gvbRx20.Location = new System.Drawing.Point(236, 114);
            this.m_gvbRx20.Name = "m_gvbRx20";
            this.m_gvbRx20.Size = new System.Drawing.Size(54, 32);
            this.m_gvbRx20.TabIndex = 42;
            this.m_gvbRx20.Text = "21";
            this.m_gvbRx20.TextInputManager = null;
            this.m_gvbRx20.TopText = "None";
            this.m_gvbRx20.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_gvbRx20.UseVisualStyleBackColor = false;
            // 
            // m_gvbRx21
            // 
            this.m_gvbRx21.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.m_gvbRx21.AvsRegistrationName = null;
            this.m_gvbRx21.BackColor = System.Drawing.Color.FromArgb(222, 241, 249);
            this.m_gvbRx21.BottomText = "22";
            this.m_gvbRx21.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbRx21.Enabled = false;
            this.m_gvbRx21.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbRx21.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_gvbRx21.Location = new System.Drawing.Point(293, 114);
            this.m_gvbRx21.Name = "m_gvbRx21";
            this.m_gvbRx21.Size = new System.Drawing.Size(54, 32);
            this.m_gvbRx21.TabIndex = 43;
            this.m_gvbRx21.Text = "22";
            this.m_gvbRx21.TextInputManager = null;
            this.m_gvbRx21.TopText = "None";
            this.m_gvbRx21.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_gvbRx21.UseVisualStyleBackColor = false;
            // 
            // m_gvbRx22
            // 
            this.m_gvbRx22.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.m_gvbRx22.AvsRegistrationName = null;
            this.m_gvbRx22.BackColor = System.Drawing.Color.FromArgb(222, 241, 249);
            this.m_gvbRx22.BottomText = "23";
            this.m_gvbRx22.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbRx22.Enabled = false;
            this.m_gvbRx22.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbRx22.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_gvbRx22.Location = new System.Drawing.Point(350, 114);
            this.m_gvbRx22.Name = "m_gvbRx22";
            this.m_gvbRx22.Size = new System.Drawing.Size(54, 32);
            this.m_gvbRx22.TabIndex = 44;
            this.m_gvbRx22.Text = "23";
            this.m_gvbRx22.TextInputManager = null;
            this.m_gvbRx22.TopText = "None";
            this.m_gvbRx22.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_gvbRx22.UseVisualStyleBackColor = false;
            // 
            // m_gvbRx23
            // 
            this.m_gvbRx23.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.m_gvbRx23.AvsRegistrationName = null;
            this.m_gvbRx23.BackColor = System.Drawing.Color.FromArgb(222, 241, 249);
            this.m_gvbRx23.BottomText = "24";
            this.m_gvbRx23.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbRx23.Enabled = false;
            this.m_gvbRx23.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbRx23.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_gvbRx23.Location = new System.Drawing.Point(407, 114);
            this.m_gvbRx23.Name = "m_gvbRx23";
            this.m_gvbRx23.Size = new System.Drawing.Size(54, 32);
            this.m_gvbRx23.TabIndex = 45;
            this.m_gvbRx23.Text = "24";
            this.m_gvbRx23.TextInputManager = null;
            this.m_gvbRx23.TopText = "None";
            this.m_gvbRx23.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_gvbRx23.UseVisualStyleBackColor = false;
            // 
            // m_cbDs0Size
            // 
            this.m_cbDs0Size.AvsRegistrationName = null;
            this.m_cbDs0Size.DropDownHeight = 243;
            this.m_cbDs0Size.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbDs0Size.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_cbDs0Size.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_cbDs0Size.Location = new System.Drawing.Point(6, 29);
            this.m_cbDs0Size.Name = "m_cbDs0Size";
            this.m_cbDs0Size.NavigationStopCriteria = Ralsanex.Kernos.Windows.Controls.NavigationStopCriteria.UseTabStop;
            this.m_cbDs0Size.ReadOnly = false;
            this.m_cbDs0Size.Size = new System.Drawing.Size(142, 23);
            this.m_cbDs0Size.TabIndex = 199;
            // 
            // m_cbPayloadContent
            // 
            this.m_cbPayloadContent.AvsRegistrationName = null;
            this.m_cbPayloadContent.DropDownHeight = 243;
            this.m_cbPayloadContent.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbPayloadContent.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_cbPayloadContent.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_cbPayloadContent.Location = new System.Drawing.Point(6, 137);
            this.m_cbPayloadContent.Name = "m_cbPayloadContent";
            this.m_cbPayloadContent.NavigationStopCriteria = Ralsanex.Kernos.Windows.Controls.NavigationStopCriteria.UseTabStop;
            this.m_cbPayloadContent.ReadOnly = false;
            this.m_cbPayloadContent.Size = new System.Drawing.Size(142, 23);
            this.m_cbPayloadContent.TabIndex = 203;
            // 
            // m_btnSetAll
            // 
            this.m_btnSetAll.AnimationColor = System.Drawing.Color.FromArgb(166, 224, 166);
            this.m_btnSetAll.AnimationFrameDuration = 100;
            this.m_btnSetAll.AnimationOnClick = false;
            this.m_btnSetAll.AvsRegistrationName = null;
            this.m_btnSetAll.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_btnSetAll.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_btnSetAll.Location = new System.Drawing.Point(6, 166);
            this.m_btnSetAll.Name = "m_btnSetAll";
            this.m_btnSetAll.NumberOfAnimationFrames = 10;
            this.m_btnSetAll.RepeatKeyboardClick = false;
            this.m_btnSetAll.RepeatMouseClick = false;
            this.m_btnSetAll.Size = new System.Drawing.Size(142, 32);
            this.m_btnSetAll.TabIndex = 204;
            this.m_btnSetAll.Text = "[Set All]";
            this.m_btnSetAll.UseVisualStyleBackColor = true;
            // 
            // m_lblDs0Size
            // 
            this.m_lblDs0Size.AvsRegistrationName = null;
            this.m_lblDs0Size.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblDs0Size.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblDs0Size.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblDs0Size.Location = new System.Drawing.Point(6, 6);
            this.m_lblDs0Size.Name = "m_lblDs0Size";
            this.m_lblDs0Size.Size = new System.Drawing.Size(142, 18);
            this.m_lblDs0Size.TabIndex = 198;
            this.m_lblDs0Size.Text = "[DS0 Size]";
            this.m_lblDs0Size.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_lblPayloadContent
            // 
            this.m_lblPayloadContent.AvsRegistrationName = null;
            this.m_lblPayloadContent.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblPayloadContent.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblPayloadContent.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblPayloadContent.Location = new System.Drawing.Point(6, 114);
            this.m_lblPayloadContent.Name = "m_lblPayloadContent";
            this.m_lblPayloadContent.Size = new System.Drawing.Size(142, 18);
            this.m_lblPayloadContent.TabIndex = 202;
            this.m_lblPayloadContent.Text = "[Payload Content]";
            this.m_lblPayloadContent.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_lblZeroSuppressionCode
            // 
            this.m_lblZeroSuppressionCode.AvsRegistrationName = null;
            this.m_lblZeroSuppressionCode.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblZeroSuppressionCode.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblZeroSuppressionCode.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblZeroSuppressionCode.Location = new System.Drawing.Point(6, 60);
            this.m_lblZeroSuppressionCode.Name = "m_lblZeroSuppressionCode";
            this.m_lblZeroSuppressionCode.Size = new System.Drawing.Size(153, 18);
            this.m_lblZeroSuppressionCode.TabIndex = 200;
            this.m_lblZeroSuppressionCode.Text = "[Zero Code Suppression]";
            this.m_lblZeroSuppressionCode.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_cbZeroSuppressionCode
            // 
            this.m_cbZeroSuppressionCode.AvsRegistrationName = null;
            this.m_cbZeroSuppressionCode.DropDownHeight = 243;
            this.m_cbZeroSuppressionCode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbZeroSuppressionCode.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_cbZeroSuppressionCode.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_cbZeroSuppressionCode.Location = new System.Drawing.Point(6, 83);
            this.m_cbZeroSuppressionCode.Name = "m_cbZeroSuppressionCode";
            this.m_cbZeroSuppressionCode.NavigationStopCriteria = Ralsanex.Kernos.Windows.Controls.NavigationStopCriteria.UseTabStop;
            this.m_cbZeroSuppressionCode.ReadOnly = false;
            this.m_cbZeroSuppressionCode.Size = new System.Drawing.Size(142, 23);
            this.m_cbZeroSuppressionCode.TabIndex = 201;
            // 
            // m_btnClose
            // 
            this.m_btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_btnClose.AnimationColor = System.Drawing.Color.FromArgb(166, 224, 166);
            this.m_btnClose.AnimationFrameDuration = 100;
            this.m_btnClose.AnimationOnClick = false;
            this.m_btnClose.AvsRegistrationName = null;
            this.m_btnClose.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.m_btnClose.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_btnClose.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_btnClose.Location = new System.Drawing.Point(530, 334);
            this.m_btnClose.Name = "m_btnClose";
            this.m_btnClose.NumberOfAnimationFrames = 10;
            this.m_btnClose.RepeatKeyboardClick = false;
            this.m_btnClose.RepeatMouseClick = false;
            this.m_btnClose.Size = new System.Drawing.Size(93, 32);
            this.m_btnClose.TabIndex = 205;
            this.m_btnClose.Text = "[Close]";
            this.m_btnClose.UseVisualStyleBackColor = true;
            // 
            // m_pbWarningSymbol
            // 
            this.m_pbWarningSymbol.Image = global::Ralsanex.Protocol.Client.DsnPdh.Properties.Resources.SymbolWarning32x32;
            this.m_pbWarningSymbol.Location = new System.Drawing.Point(61, 232);
            this.m_pbWarningSymbol.Name = "m_pbWarningSymbol";
            this.m_pbWarningSymbol.Size = new System.Drawing.Size(32, 32);
            this.m_pbWarningSymbol.TabIndex = 220;
            this.m_pbWarningSymbol.TabStop = false;
            this.m_pbWarningSymbol.Visible = false;
            // 
            // m_lblChannelMismatch
            // 
            this.m_lblChannelMismatch.AvsRegistrationName = null;
            this.m_lblChannelMismatch.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblChannelMismatch.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblChannelMismatch.ForeColor = System.Drawing.Color.Red;
            this.m_lblChannelMismatch.Location = new System.Drawing.Point(6, 267);
            this.m_lblChannelMismatch.Name = "m_lblChannelMismatch";
            this.m_lblChannelMismatch.Size = new System.Drawing.Size(142, 23);
            this.m_lblChannelMismatch.TabIndex = 219;
            this.m_lblChannelMismatch.Text = "Channel Mismatch!";
            this.m_lblChannelMismatch.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_lblChannelMismatch.Visible = false;
            // 
            // m_helpButton
            // 
            this.m_helpButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.m_helpButton.AnimationColor = System.Drawing.Color.FromArgb(166, 224, 166);
            this.m_helpButton.AnimationFrameDuration = 100;
            this.m_helpButton.AnimationOnClick = false;
            this.m_helpButton.AvsRegistrationName = null;
            this.m_helpButton.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_helpButton.ButtonBackColor = System.Drawing.Color.FromArgb(16, 55, 124);
            this.m_helpButton.ButtonBorderColor = System.Drawing.Color.FromArgb(139, 179, 218);
            this.m_helpButton.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_helpButton.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_helpButton.Image = ((System.Drawing.Image)(resources.GetObject("m_helpButton.Image")));
            this.m_helpButton.Location = new System.Drawing.Point(6, 334);
            this.m_helpButton.Name = "m_helpButton";
            this.m_helpButton.NumberOfAnimationFrames = 10;
            this.m_helpButton.RepeatKeyboardClick = false;
            this.m_helpButton.RepeatMouseClick = false;
            this.m_helpButton.Size = new System.Drawing.Size(32, 32);
            this.m_helpButton.TabIndex = 220;
            this.m_helpButton.UseVisualStyleBackColor = true;
            this.m_helpButton.Click += new System.EventHandler(this.m_helpButton_Click);
            // 
            // Ds0FractionalConfigurationPopup
            // 
            this.AcceptButton = this.m_btnClose;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.ClientSize = new System.Drawing.Size(628, 371);
            this.Name = "Ds0FractionalConfigurationPopup";
            this.Text = "[DS0 Configuration]";
            this.NavigableControls.ResumeLayout(false);
            this.m_gbTx.ResumeLayout(false);
            this.m_gbTx.PerformLayout();
            this.m_gbRx.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_pbWarningSymbol)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Ralsanex.Selnerix.Windows.Controls.XGroupBox m_gbTx;
        private Ralsanex.Kernos.Windows.Controls.XTextBox m_tbIdle;
        private Ralsanex.Kernos.Windows.Controls.XCheckBox m_checkBoxBinary;
        private Ralsanex.Kernos.Windows.Controls.XLabel m_lblIdle;
        private Ralsanex.Kernos.Windows.Controls.XTouchComboBox m_cbToneHz;
        private Ralsanex.Kernos.Windows.Controls.XLabel m_lblToneHz;
        private Ralsanex.Protocol.Application.UI.GridValueButton m_gvbTx0;
        private Ralsanex.Protocol.Application.UI.GridValueButton m_gvbTx1;
        private Ralsanex.Protocol.Application.UI.GridValueButton m_gvbTx2;
        private Ralsanex.Protocol.Application.UI.GridValueButton m_gvbTx3;
        private Ralsanex.Protocol.Application.UI.GridValueButton m_gvbTx4;
        private Ralsanex.Protocol.Application.UI.GridValueButton m_gvbTx5;
        private Ralsanex.Protocol.Application.UI.GridValueButton m_gvbTx6;
        private Ralsanex.Protocol.Application.UI.GridValueButton m_gvbTx7;
        private Ralsanex.Protocol.Application.UI.GridValueButton m_gvbTx8;
        private Ralsanex.Protocol.Application.UI.GridValueButton m_gvbTx9;
        private Ralsanex.Protocol.Application.UI.GridValueButton m_gvbTx10;
        private Ralsanex.Protocol.Application.UI.GridValueButton m_gvbTx11;
        private Ralsanex.Protocol.Application.UI.GridValueButton m_gvbTx12;
        private Ralsanex.Protocol.Application.UI.GridValueButton m_gvbTx13;
        private Ralsanex.Protocol.Application.UI.GridValueButton m_gvbTx14;
        private Ralsanex.Protocol.Application.UI.GridValueButton m_gvbTx15;
        private Ralsanex.Protocol.Application.UI.GridValueButton m_gvbTx16;
        private Ralsanex.Protocol.Application.UI.GridValueButton m_gvbTx17;
        private Ralsanex.Protocol.Application.UI.GridValueButton m_gvbTx18;
        private Ralsanex.Protocol.Application.UI.GridValueButton m_gvbTx19;
        private Ralsanex.Protocol.Application.UI.GridValueButton m_gvbTx20;
        private Ralsanex.Protocol.Application.UI.GridValueButton m_gvbTx21;
        private Ralsanex.Protocol.Application.UI.GridValueButton m_gvbTx22;
        private Ralsanex.Protocol.Application.UI.GridValueButton m_gvbTx23;
        private Ralsanex.Kernos.Windows.Controls.XTouchComboBox m_cbDs0Size;
        private Ralsanex.Selnerix.Windows.Controls.XGroupBox m_gbRx;
        private Ralsanex.Protocol.Application.UI.GridValueButton m_gvbRx0;
        private Ralsanex.Protocol.Application.UI.GridValueButton m_gvbRx1;
        private Ralsanex.Protocol.Application.UI.GridValueButton m_gvbRx2;
        private Ralsanex.Protocol.Application.UI.GridValueButton m_gvbRx3;
        private Ralsanex.Protocol.Application.UI.GridValueButton m_gvbRx4;
        private Ralsanex.Protocol.Application.UI.GridValueButton m_gvbRx5;
        private Ralsanex.Protocol.Application.UI.GridValueButton m_gvbRx6;
        private Ralsanex.Protocol.Application.UI.GridValueButton m_gvbRx7;
        private Ralsanex.Protocol.Application.UI.GridValueButton m_gvbRx8;
        private Ralsanex.Protocol.Application.UI.GridValueButton m_gvbRx9;
        private Ralsanex.Protocol.Application.UI.GridValueButton m_gvbRx10;
        private Ralsanex.Protocol.Application.UI.GridValueButton m_gvbRx11;
        private Ralsanex.Protocol.Application.UI.GridValueButton m_gvbRx12;
        private Ralsanex.Protocol.Application.UI.GridValueButton m_gvbRx13;
        private Ralsanex.Kernos.Windows.Controls.XCheckBox m_checkBoxTimeslotRxTx;
        private Ralsanex.Protocol.Application.UI.GridValueButton m_gvbRx14;
        private Ralsanex.Protocol.Application.UI.GridValueButton m_gvbRx15;
        private Ralsanex.Protocol.Application.UI.GridValueButton m_gvbRx16;
        private Ralsanex.Protocol.Application.UI.GridValueButton m_gvbRx17;
        private Ralsanex.Protocol.Application.UI.GridValueButton m_gvbRx18;
        private Ralsanex.Protocol.Application.UI.GridValueButton m_gvbRx19;
        private Ralsanex.Protocol.Application.UI.GridValueButton m_gvbRx20;
        private Ralsanex.Protocol.Application.UI.GridValueButton m_gvbRx21;
        private Ralsanex.Protocol.Application.UI.GridValueButton m_gvbRx22;
        private Ralsanex.Protocol.Application.UI.GridValueButton m_gvbRx23;
        private Ralsanex.Kernos.Windows.Controls.XTouchComboBox m_cbZeroSuppressionCode;
        private Ralsanex.Kernos.Windows.Controls.XLabel m_lblZeroSuppressionCode;
        private Ralsanex.Kernos.Windows.Controls.XTouchComboBox m_cbPayloadContent;
        private Ralsanex.Kernos.Windows.Controls.XLabel m_lblPayloadContent;
        private Ralsanex.Kernos.Windows.Controls.XButton m_btnSetAll;
        private Ralsanex.Kernos.Windows.Controls.XLabel m_lblDs0Size;
        private Ralsanex.Kernos.Windows.Controls.XButton m_btnClose;
        private System.Windows.Forms.PictureBox m_pbWarningSymbol;
        private Ralsanex.Kernos.Windows.Controls.XLabel m_lblChannelMismatch;
        private Ralsanex.Protocol.Application.UI.HelpButton m_helpButton;
    }
}
