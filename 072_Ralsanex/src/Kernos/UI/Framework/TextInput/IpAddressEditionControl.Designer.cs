using System.Windows.Forms;
using Ralsanex.Kernos.Windows.Controls;
namespace Ralsanex.Kernos.UI.Framework.TextInput
{
    public partial class IpAddressEditionControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_txtIpPart1 = new Ralsanex.Kernos.Windows.Controls.XTextBox();
            this.m_lblDot1 = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_txtIpPart2 = new Ralsanex.Kernos.Windows.Controls.XTextBox();
            this.m_lblDot2 = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_txtIpPart3 = new Ralsanex.Kernos.Windows.Controls.XTextBox();
            this.m_lblDot3 = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_txtIpPart4 = new Ralsanex.Kernos.Windows.Controls.XTextBox();
            this.m_lblTitle = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_btnPreviousIps = new Ralsanex.Selnerix.Windows.Controls.XComboButton();
            this.m_btnSpinUp = new Ralsanex.Selnerix.UI.Framework.TextInput.KeypadButton();
            this.m_btnSpinDown = new Ralsanex.Selnerix.UI.Framework.TextInput.KeypadButton();
            this.SuspendLayout();
            // 
            // m_txtIpPart1
            // 
            this.m_txtIpPart1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.m_txtIpPart1.AvsRegistrationName = null;
            this.m_txtIpPart1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_txtIpPart1.Location = new System.Drawing.Point(3, 50);
            this.m_txtIpPart1.Name = "m_txtIpPart1";
            this.m_txtIpPart1.Size = new System.Drawing.Size(36, 21);
            this.m_txtIpPart1.TabIndex = 0;
            this.m_txtIpPart1.Text = "0";
            this.m_txtIpPart1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_txtIpPart1.TextInputManager = null;
            // 
            // m_lblDot1
            // 
            this.m_lblDot1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.m_lblDot1.AutoSize = true;
            this.m_lblDot1.AvsRegistrationName = null;
            this.m_lblDot1.BackColor = System.Drawing.Color.Transparent;
            this.m_lblDot1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblDot1.ForeColor = System.Drawing.Color.White;
            this.m_lblDot1.Location = new System.Drawing.Point(43, 53);
            this.m_lblDot1.Name = "m_lblDot1";
            this.m_lblDot1.Size = new System.Drawing.Size(11, 13);
            this.m_lblDot1.TabIndex = 1;
            this.m_lblDot1.Text = ".";
            // 
            // m_txtIpPart2
            // 
            this.m_txtIpPart2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.m_txtIpPart2.AvsRegistrationName = null;
            this.m_txtIpPart2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_txtIpPart2.Location = new System.Drawing.Point(58, 50);
            this.m_txtIpPart2.Name = "m_txtIpPart2";
            this.m_txtIpPart2.Size = new System.Drawing.Size(36, 21);
            this.m_txtIpPart2.TabIndex = 2;
            this.m_txtIpPart2.Text = "0";
            this.m_txtIpPart2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_txtIpPart2.TextInputManager = null;
            // 
            // m_lblDot2
            // 
            this.m_lblDot2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.m_lblDot2.AutoSize = true;
            this.m_lblDot2.AvsRegistrationName = null;
            this.m_lblDot2.BackColor = System.Drawing.Color.Transparent;
            this.m_lblDot2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblDot2.ForeColor = System.Drawing.Color.White;
            this.m_lblDot2.Location = new System.Drawing.Point(98, 53);
            this.m_lblDot2.Name = "m_lblDot2";
            this.m_lblDot2.Size = new System.Drawing.Size(11, 13);
            this.m_lblDot2.TabIndex = 3;
            this.m_lblDot2.Text = ".";
            // 
            // m_txtIpPart3
            // 
            this.m_txtIpPart3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.m_txtIpPart3.AvsRegistrationName = null;
            this.m_txtIpPart3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_txtIpPart3.Location = new System.Drawing.Point(113, 50);
            this.m_txtIpPart3.Name = "m_txtIpPart3";
            this.m_txtIpPart3.Size = new System.Drawing.Size(36, 21);
            this.m_txtIpPart3.TabIndex = 4;
            this.m_txtIpPart3.Text = "0";
            this.m_txtIpPart3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_txtIpPart3.TextInputManager = null;
            // 
            // m_lblDot3
            // 
            this.m_lblDot3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.m_lblDot3.AutoSize = true;
            this.m_lblDot3.AvsRegistrationName = null;
            this.m_lblDot3.BackColor = System.Drawing.Color.Transparent;
            this.m_lblDot3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblDot3.ForeColor = System.Drawing.Color.White;
            this.m_lblDot3.Location = new System.Drawing.Point(153, 53);
            this.m_lblDot3.Name = "m_lblDot3";
            this.m_lblDot3.Size = new System.Drawing.Size(11, 13);
            this.m_lblDot3.TabIndex = 5;
            this.m_lblDot3.Text = ".";
            // 
            // m_txtIpPart4
            // 
            this.m_txtIpPart4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.m_txtIpPart4.AvsRegistrationName = null;
            this.m_txtIpPart4.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_txtIpPart4.Location = new System.Drawing.Point(168, 50);
            this.m_txtIpPart4.Name = "m_txtIpPart4";
            this.m_txtIpPart4.Size = new System.Drawing.Size(36, 21);
            this.m_txtIpPart4.TabIndex = 6;
            this.m_txtIpPart4.Text = "0";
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
            this.m_lblTitle.Location = new System.Drawing.Point(3, 3);
            this.m_lblTitle.Name = "m_lblTitle";
            this.m_lblTitle.Size = new System.Drawing.Size(68, 13);
            this.m_lblTitle.TabIndex = 7;
            this.m_lblTitle.Text = "IP Address";
            // 
            // m_btnPreviousIps
            // 
            this.m_btnPreviousIps.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_btnPreviousIps.AvsRegistrationName = null;
            this.m_btnPreviousIps.DropDownElementsColumnCount = 1;
            this.m_btnPreviousIps.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_btnPreviousIps.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_btnPreviousIps.Location = new System.Drawing.Point(223, 43);
            this.m_btnPreviousIps.Name = "m_btnPreviousIps";
            this.m_btnPreviousIps.RepeatKeyboardClick = false;
            this.m_btnPreviousIps.RepeatMouseClick = false;
            this.m_btnPreviousIps.Size = new System.Drawing.Size(147, 32);
            this.m_btnPreviousIps.TabIndex = 8;
            this.m_btnPreviousIps.Text = "Previous IPs";
            this.m_btnPreviousIps.UseVisualStyleBackColor = true;
            this.m_btnPreviousIps.DropDownElementClick += new Ralsanex.Kernos.Windows.Controls.ComboButtonDropDownElementClickEventHandler(this.DropDownElementClick);
            // 
            // m_btnSpinUp
            // 
            this.m_btnSpinUp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.m_btnSpinUp.AvsRegistrationName = null;
            this.m_btnSpinUp.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(64)))), ((int)(((byte)(96)))));
            this.m_btnSpinUp.Font = new System.Drawing.Font("Webdings", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this.m_btnSpinUp.ForeColor = System.Drawing.Color.LightSteelBlue;
            this.m_btnSpinUp.Location = new System.Drawing.Point(3, 28);
            this.m_btnSpinUp.Name = "m_btnSpinUp";
            this.m_btnSpinUp.RepeatKeyboardClick = true;
            this.m_btnSpinUp.RepeatMouseClick = true;
            this.m_btnSpinUp.SendKeyCode = VK.VK_UP;
            this.m_btnSpinUp.SendKeyString = "";
            this.m_btnSpinUp.Size = new System.Drawing.Size(36, 21);
            this.m_btnSpinUp.TabIndex = 9;
            this.m_btnSpinUp.Text = "5";
            this.m_btnSpinUp.UseVisualStyleBackColor = false;
            // 
            // m_btnSpinDown
            // 
            this.m_btnSpinDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.m_btnSpinDown.AvsRegistrationName = null;
            this.m_btnSpinDown.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(64)))), ((int)(((byte)(96)))));
            this.m_btnSpinDown.Font = new System.Drawing.Font("Webdings", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this.m_btnSpinDown.ForeColor = System.Drawing.Color.LightSteelBlue;
            this.m_btnSpinDown.Location = new System.Drawing.Point(3, 72);
            this.m_btnSpinDown.Name = "m_btnSpinDown";
            this.m_btnSpinDown.RepeatKeyboardClick = true;
            this.m_btnSpinDown.RepeatMouseClick = true;
            this.m_btnSpinDown.SendKeyCode = VK.VK_DOWN;
            this.m_btnSpinDown.SendKeyString = "";
            this.m_btnSpinDown.Size = new System.Drawing.Size(36, 21);
            this.m_btnSpinDown.TabIndex = 10;
            this.m_btnSpinDown.Text = "6";
            this.m_btnSpinDown.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.m_btnSpinDown.UseVisualStyleBackColor = false;
            // 
            // IpAddressEditionControl
            // 
            this.BackColor = System.Drawing.Color.Black;
            this.Controls.Add(this.m_btnSpinDown);
            this.Controls.Add(this.m_btnSpinUp);
            this.Controls.Add(this.m_btnPreviousIps);
            this.Controls.Add(this.m_lblTitle);
            this.Controls.Add(this.m_txtIpPart4);
            this.Controls.Add(this.m_lblDot3);
            this.Controls.Add(this.m_txtIpPart3);
            this.Controls.Add(this.m_lblDot2);
            this.Controls.Add(this.m_txtIpPart2);
            this.Controls.Add(this.m_lblDot1);
            this.Controls.Add(this.m_txtIpPart1);
            this.Name = "IpAddressEditionControl";
            this.Size = new System.Drawing.Size(373, 96);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Ralsanex.Kernos.Windows.Controls.XTextBox m_txtIpPart1;
        private Ralsanex.Kernos.Windows.Controls.XLabel m_lblDot1;
        private Ralsanex.Kernos.Windows.Controls.XTextBox m_txtIpPart2;
        private Ralsanex.Kernos.Windows.Controls.XLabel m_lblDot2;
        private Ralsanex.Kernos.Windows.Controls.XTextBox m_txtIpPart3;
        private Ralsanex.Kernos.Windows.Controls.XLabel m_lblDot3;
        private Ralsanex.Kernos.Windows.Controls.XTextBox m_txtIpPart4;
        private Ralsanex.Kernos.Windows.Controls.XLabel m_lblTitle;
        private Ralsanex.Selnerix.Windows.Controls.XComboButton m_btnPreviousIps;
        private Ralsanex.Selnerix.UI.Framework.TextInput.KeypadButton m_btnSpinUp;
        private Ralsanex.Selnerix.UI.Framework.TextInput.KeypadButton m_btnSpinDown;
    }
}
