namespace Ralsanex.Kernos.UI.Framework.TextInput
{
    internal partial class Ipv6AddressEditionControl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (disposing && (m_buttonSelectionAnimationHelper != null))
            {
                m_buttonSelectionAnimationHelper.Dispose();
                m_buttonSelectionAnimationHelper = null;
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.m_txtIpPart1 = new Ralsanex.Kernos.Windows.Controls.XTextBox();
            this.m_lblColon1 = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_txtIpPart2 = new Ralsanex.Kernos.Windows.Controls.XTextBox();
            this.m_lblColon2 = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_txtIpPart3 = new Ralsanex.Kernos.Windows.Controls.XTextBox();
            this.m_lblColon3 = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_txtIpPart4 = new Ralsanex.Kernos.Windows.Controls.XTextBox();
            this.m_lblTitle = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_btnPreviousIps = new Ralsanex.Selnerix.Windows.Controls.XComboButton();
            this.m_txtIpPart6 = new Ralsanex.Kernos.Windows.Controls.XTextBox();
            this.m_lblColon5 = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_txtIpPart5 = new Ralsanex.Kernos.Windows.Controls.XTextBox();
            this.m_lblColon4 = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_btnSpinDown = new KeypadButton();
            this.m_btnSpinUp = new KeypadButton();
            this.m_txtIpPart7 = new Ralsanex.Kernos.Windows.Controls.XTextBox();
            this.m_lblColon6 = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lblColon7 = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_txtIpPart8 = new Ralsanex.Kernos.Windows.Controls.XTextBox();
            this.SuspendLayout();
            // 
            // m_txtIpPart1
            // 
            this.m_txtIpPart1.AcceptsReturn = true;
            this.m_txtIpPart1.AcceptsTab = true;
            this.m_txtIpPart1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.m_txtIpPart1.AvsRegistrationName = null;
            this.m_txtIpPart1.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_txtIpPart1.Location = new System.Drawing.Point(3, 51);
            this.m_txtIpPart1.Name = "m_txtIpPart1";
            this.m_txtIpPart1.Size = new System.Drawing.Size(40, 23);
            this.m_txtIpPart1.TabIndex = 0;
            this.m_txtIpPart1.Text = "CCCC";
            this.m_txtIpPart1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_txtIpPart1.TextInputManager = null;
            // 
            // m_lblColon1
            // 
            this.m_lblColon1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.m_lblColon1.AvsRegistrationName = null;
            this.m_lblColon1.BackColor = System.Drawing.Color.Transparent;
            this.m_lblColon1.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblColon1.ForeColor = System.Drawing.Color.White;
            this.m_lblColon1.Location = new System.Drawing.Point(43, 54);
            this.m_lblColon1.Name = "m_lblColon1";
            this.m_lblColon1.Size = new System.Drawing.Size(9, 16);
            this.m_lblColon1.TabIndex = 1;
            this.m_lblColon1.Text = ":";
            this.m_lblColon1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // m_txtIpPart2
            // 
            this.m_txtIpPart2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.m_txtIpPart2.AvsRegistrationName = null;
            this.m_txtIpPart2.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_txtIpPart2.Location = new System.Drawing.Point(53, 51);
            this.m_txtIpPart2.Name = "m_txtIpPart2";
            this.m_txtIpPart2.Size = new System.Drawing.Size(40, 23);
            this.m_txtIpPart2.TabIndex = 2;
            this.m_txtIpPart2.Text = "DDDD";
            this.m_txtIpPart2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_txtIpPart2.TextInputManager = null;
            // 
            // m_lblColon2
            // 
            this.m_lblColon2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.m_lblColon2.AvsRegistrationName = null;
            this.m_lblColon2.BackColor = System.Drawing.Color.Transparent;
            this.m_lblColon2.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblColon2.ForeColor = System.Drawing.Color.White;
            this.m_lblColon2.Location = new System.Drawing.Point(93, 54);
            this.m_lblColon2.Name = "m_lblColon2";
            this.m_lblColon2.Size = new System.Drawing.Size(9, 16);
            this.m_lblColon2.TabIndex = 3;
            this.m_lblColon2.Text = ":";
            this.m_lblColon2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // m_txtIpPart3
            // 
            this.m_txtIpPart3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.m_txtIpPart3.AvsRegistrationName = null;
            this.m_txtIpPart3.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_txtIpPart3.Location = new System.Drawing.Point(103, 51);
            this.m_txtIpPart3.Name = "m_txtIpPart3";
            this.m_txtIpPart3.Size = new System.Drawing.Size(40, 23);
            this.m_txtIpPart3.TabIndex = 4;
            this.m_txtIpPart3.Text = "0000";
            this.m_txtIpPart3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_txtIpPart3.TextInputManager = null;
            // 
            // m_lblColon3
            // 
            this.m_lblColon3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.m_lblColon3.AvsRegistrationName = null;
            this.m_lblColon3.BackColor = System.Drawing.Color.Transparent;
            this.m_lblColon3.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblColon3.ForeColor = System.Drawing.Color.White;
            this.m_lblColon3.Location = new System.Drawing.Point(143, 54);
            this.m_lblColon3.Name = "m_lblColon3";
            this.m_lblColon3.Size = new System.Drawing.Size(9, 16);
            this.m_lblColon3.TabIndex = 5;
            this.m_lblColon3.Text = ":";
            this.m_lblColon3.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // m_txtIpPart4
            // 
            this.m_txtIpPart4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.m_txtIpPart4.AvsRegistrationName = null;
            this.m_txtIpPart4.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_txtIpPart4.Location = new System.Drawing.Point(153, 51);
            this.m_txtIpPart4.Name = "m_txtIpPart4";
            this.m_txtIpPart4.Size = new System.Drawing.Size(40, 23);
            this.m_txtIpPart4.TabIndex = 6;
            this.m_txtIpPart4.Text = "0000";
            this.m_txtIpPart4.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_txtIpPart4.TextInputManager = null;
            // 
            // m_lblTitle
            // 
            this.m_lblTitle.AutoSize = true;
            this.m_lblTitle.AvsRegistrationName = null;
            this.m_lblTitle.BackColor = System.Drawing.Color.Transparent;
            this.m_lblTitle.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblTitle.ForeColor = System.Drawing.Color.White;
            this.m_lblTitle.Location = new System.Drawing.Point(3, 0);
            this.m_lblTitle.Name = "m_lblTitle";
            this.m_lblTitle.Size = new System.Drawing.Size(82, 13);
            this.m_lblTitle.TabIndex = 12;
            this.m_lblTitle.Text = "IPv6 Address";
            // 
            // m_btnPreviousIps
            // 
            this.m_btnPreviousIps.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_btnPreviousIps.AvsRegistrationName = null;
            this.m_btnPreviousIps.DropDownElementsColumnCount = 1;
            this.m_btnPreviousIps.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_btnPreviousIps.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_btnPreviousIps.Location = new System.Drawing.Point(415, 46);
            this.m_btnPreviousIps.Name = "m_btnPreviousIps";
            this.m_btnPreviousIps.Size = new System.Drawing.Size(184, 32);
            this.m_btnPreviousIps.TabIndex = 15;
            this.m_btnPreviousIps.Text = "Previous Entries";
            this.m_btnPreviousIps.UseVisualStyleBackColor = true;
            // 
            // m_txtIpPart6
            // 
            this.m_txtIpPart6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.m_txtIpPart6.AvsRegistrationName = null;
            this.m_txtIpPart6.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_txtIpPart6.Location = new System.Drawing.Point(253, 51);
            this.m_txtIpPart6.Name = "m_txtIpPart6";
            this.m_txtIpPart6.Size = new System.Drawing.Size(40, 23);
            this.m_txtIpPart6.TabIndex = 10;
            this.m_txtIpPart6.Text = "0000";
            this.m_txtIpPart6.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_txtIpPart6.TextInputManager = null;
            // 
            // m_lblColon5
            // 
            this.m_lblColon5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.m_lblColon5.AvsRegistrationName = null;
            this.m_lblColon5.BackColor = System.Drawing.Color.Transparent;
            this.m_lblColon5.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblColon5.ForeColor = System.Drawing.Color.White;
            this.m_lblColon5.Location = new System.Drawing.Point(243, 54);
            this.m_lblColon5.Name = "m_lblColon5";
            this.m_lblColon5.Size = new System.Drawing.Size(9, 16);
            this.m_lblColon5.TabIndex = 9;
            this.m_lblColon5.Text = ":";
            this.m_lblColon5.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // m_txtIpPart5
            // 
            this.m_txtIpPart5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.m_txtIpPart5.AvsRegistrationName = null;
            this.m_txtIpPart5.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_txtIpPart5.Location = new System.Drawing.Point(203, 51);
            this.m_txtIpPart5.Name = "m_txtIpPart5";
            this.m_txtIpPart5.Size = new System.Drawing.Size(40, 23);
            this.m_txtIpPart5.TabIndex = 8;
            this.m_txtIpPart5.Text = "0000";
            this.m_txtIpPart5.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_txtIpPart5.TextInputManager = null;
            // 
            // m_lblColon4
            // 
            this.m_lblColon4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.m_lblColon4.AvsRegistrationName = null;
            this.m_lblColon4.BackColor = System.Drawing.Color.Transparent;
            this.m_lblColon4.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblColon4.ForeColor = System.Drawing.Color.White;
            this.m_lblColon4.Location = new System.Drawing.Point(193, 54);
            this.m_lblColon4.Name = "m_lblColon4";
            this.m_lblColon4.Size = new System.Drawing.Size(9, 16);
            this.m_lblColon4.TabIndex = 7;
            this.m_lblColon4.Text = ":";
            this.m_lblColon4.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // m_btnSpinDown
            // 
            this.m_btnSpinDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.m_btnSpinDown.AvsRegistrationName = null;
            this.m_btnSpinDown.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(64)))), ((int)(((byte)(96)))));
            this.m_btnSpinDown.Font = new System.Drawing.Font("Webdings", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this.m_btnSpinDown.ForeColor = System.Drawing.Color.LightSteelBlue;
            this.m_btnSpinDown.Location = new System.Drawing.Point(3, 75);
            this.m_btnSpinDown.Name = "m_btnSpinDown";
            this.m_btnSpinDown.SendKeyCode = VK.VK_DOWN;
            this.m_btnSpinDown.SendKeyString = "";
            this.m_btnSpinDown.Size = new System.Drawing.Size(40, 21);
            this.m_btnSpinDown.TabIndex = 17;
            this.m_btnSpinDown.TabStop = false;
            this.m_btnSpinDown.Text = "6";
            this.m_btnSpinDown.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.m_btnSpinDown.UseVisualStyleBackColor = false;
            // 
            // m_btnSpinUp
            // 
            this.m_btnSpinUp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.m_btnSpinUp.AvsRegistrationName = null;
            this.m_btnSpinUp.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(64)))), ((int)(((byte)(96)))));
            this.m_btnSpinUp.Font = new System.Drawing.Font("Webdings", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this.m_btnSpinUp.ForeColor = System.Drawing.Color.LightSteelBlue;
            this.m_btnSpinUp.Location = new System.Drawing.Point(3, 29);
            this.m_btnSpinUp.Name = "m_btnSpinUp";
            this.m_btnSpinUp.SendKeyCode = VK.VK_UP;
            this.m_btnSpinUp.SendKeyString = "";
            this.m_btnSpinUp.Size = new System.Drawing.Size(40, 21);
            this.m_btnSpinUp.TabIndex = 16;
            this.m_btnSpinUp.TabStop = false;
            this.m_btnSpinUp.Text = "5";
            this.m_btnSpinUp.UseVisualStyleBackColor = false;
            // 
            // m_txtIpPart7
            // 
            this.m_txtIpPart7.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.m_txtIpPart7.AvsRegistrationName = null;
            this.m_txtIpPart7.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_txtIpPart7.Location = new System.Drawing.Point(303, 51);
            this.m_txtIpPart7.Name = "m_txtIpPart7";
            this.m_txtIpPart7.Size = new System.Drawing.Size(40, 23);
            this.m_txtIpPart7.TabIndex = 12;
            this.m_txtIpPart7.Text = "0000";
            this.m_txtIpPart7.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_txtIpPart7.TextInputManager = null;
            // 
            // m_lblColon6
            // 
            this.m_lblColon6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.m_lblColon6.AvsRegistrationName = null;
            this.m_lblColon6.BackColor = System.Drawing.Color.Transparent;
            this.m_lblColon6.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblColon6.ForeColor = System.Drawing.Color.White;
            this.m_lblColon6.Location = new System.Drawing.Point(293, 54);
            this.m_lblColon6.Name = "m_lblColon6";
            this.m_lblColon6.Size = new System.Drawing.Size(9, 16);
            this.m_lblColon6.TabIndex = 11;
            this.m_lblColon6.Text = ":";
            this.m_lblColon6.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // m_lblColon7
            // 
            this.m_lblColon7.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.m_lblColon7.AvsRegistrationName = null;
            this.m_lblColon7.BackColor = System.Drawing.Color.Transparent;
            this.m_lblColon7.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblColon7.ForeColor = System.Drawing.Color.White;
            this.m_lblColon7.Location = new System.Drawing.Point(343, 54);
            this.m_lblColon7.Name = "m_lblColon7";
            this.m_lblColon7.Size = new System.Drawing.Size(9, 16);
            this.m_lblColon7.TabIndex = 13;
            this.m_lblColon7.Text = ":";
            this.m_lblColon7.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // m_txtIpPart8
            // 
            this.m_txtIpPart8.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.m_txtIpPart8.AvsRegistrationName = null;
            this.m_txtIpPart8.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_txtIpPart8.Location = new System.Drawing.Point(353, 51);
            this.m_txtIpPart8.Name = "m_txtIpPart8";
            this.m_txtIpPart8.Size = new System.Drawing.Size(40, 23);
            this.m_txtIpPart8.TabIndex = 14;
            this.m_txtIpPart8.Text = "0000";
            this.m_txtIpPart8.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_txtIpPart8.TextInputManager = null;
            // 
            // Ipv6AddressEditionControl
            // 
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.m_txtIpPart8);
            this.Controls.Add(this.m_lblColon7);
            this.Controls.Add(this.m_txtIpPart7);
            this.Controls.Add(this.m_lblColon6);
            this.Controls.Add(this.m_btnSpinDown);
            this.Controls.Add(this.m_btnSpinUp);
            this.Controls.Add(this.m_txtIpPart6);
            this.Controls.Add(this.m_lblColon5);
            this.Controls.Add(this.m_txtIpPart5);
            this.Controls.Add(this.m_lblColon4);
            this.Controls.Add(this.m_btnPreviousIps);
            this.Controls.Add(this.m_lblTitle);
            this.Controls.Add(this.m_txtIpPart4);
            this.Controls.Add(this.m_lblColon3);
            this.Controls.Add(this.m_txtIpPart3);
            this.Controls.Add(this.m_lblColon2);
            this.Controls.Add(this.m_txtIpPart2);
            this.Controls.Add(this.m_lblColon1);
            this.Controls.Add(this.m_txtIpPart1);
            this.Name = "Ipv6AddressEditionControl";
            this.Size = new System.Drawing.Size(602, 97);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Ralsanex.Kernos.Windows.Controls.XTextBox m_txtIpPart1;
        private Ralsanex.Kernos.Windows.Controls.XLabel m_lblColon1;
        private Ralsanex.Kernos.Windows.Controls.XTextBox m_txtIpPart2;
        private Ralsanex.Kernos.Windows.Controls.XLabel m_lblColon2;
        private Ralsanex.Kernos.Windows.Controls.XTextBox m_txtIpPart3;
        private Ralsanex.Kernos.Windows.Controls.XLabel m_lblColon3;
        private Ralsanex.Kernos.Windows.Controls.XTextBox m_txtIpPart4;
        private Ralsanex.Kernos.Windows.Controls.XLabel m_lblTitle;
        private Ralsanex.Selnerix.Windows.Controls.XComboButton m_btnPreviousIps;
        private Ralsanex.Kernos.Windows.Controls.XTextBox m_txtIpPart6;
        private Ralsanex.Kernos.Windows.Controls.XLabel m_lblColon5;
        private Ralsanex.Kernos.Windows.Controls.XTextBox m_txtIpPart5;
        private Ralsanex.Kernos.Windows.Controls.XLabel m_lblColon4;
        private KeypadButton m_btnSpinDown;
        private KeypadButton m_btnSpinUp;
        private Ralsanex.Kernos.Windows.Controls.XTextBox m_txtIpPart7;
        private Ralsanex.Kernos.Windows.Controls.XLabel m_lblColon6;
        private Ralsanex.Kernos.Windows.Controls.XLabel m_lblColon7;
        private Ralsanex.Kernos.Windows.Controls.XTextBox m_txtIpPart8;
        private MultiTextBoxStringSplitterHelper m_multiTextBoxStringSplitterHelper;
        private ButtonSelectionAnimationHelper m_buttonSelectionAnimationHelper;
    }
}
