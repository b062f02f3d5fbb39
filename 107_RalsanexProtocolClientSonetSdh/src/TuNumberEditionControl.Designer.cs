namespace Ralsanex.Protocol.Client.SonetSdh
{
    internal partial class TuNumberEditionControl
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
            if(disposing && (components != null))
            {
                components.Dispose();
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
            this.m_tbTug3 = new Ralsanex.Kernos.Windows.Controls.XTextBox();
            this.m_lblTitle = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_btnSpinUp = new Ralsanex.Selnerix.UI.Framework.TextInput.KeypadButton();
            this.m_btnSpinDown = new Ralsanex.Selnerix.UI.Framework.TextInput.KeypadButton();
            this.m_lblTug3 = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lblTug2 = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_tbTug2 = new Ralsanex.Kernos.Windows.Controls.XTextBox();
            this.m_lblTu = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_tbTu = new Ralsanex.Kernos.Windows.Controls.XTextBox();
            this.SuspendLayout();
            // 
            // m_tbTug3
            // 
            this.m_tbTug3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.m_tbTug3.AvsRegistrationName = null;
            this.m_tbTug3.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_tbTug3.Location = new System.Drawing.Point(77, 75);
            this.m_tbTug3.Name = "m_tbTug3";
            this.m_tbTug3.Size = new System.Drawing.Size(36, 23);
            this.m_tbTug3.TabIndex = 0;
            this.m_tbTug3.Text = "192";
            this.m_tbTug3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_tbTug3.TextInputManager = null;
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
            this.m_lblTitle.Size = new System.Drawing.Size(69, 13);
            this.m_lblTitle.TabIndex = 7;
            this.m_lblTitle.Text = "TU Number";
            // 
            // m_btnSpinUp
            // 
            this.m_btnSpinUp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.m_btnSpinUp.AvsRegistrationName = null;
            this.m_btnSpinUp.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(64)))), ((int)(((byte)(96)))));
            this.m_btnSpinUp.Font = new System.Drawing.Font("Webdings", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this.m_btnSpinUp.ForeColor = System.Drawing.Color.LightSteelBlue;
            this.m_btnSpinUp.Location = new System.Drawing.Point(77, 53);
            this.m_btnSpinUp.Name = "m_btnSpinUp";
            this.m_btnSpinUp.RepeatKeyboardClick = true;
            this.m_btnSpinUp.RepeatMouseClick = true;
            this.m_btnSpinUp.SendKeyCode = Ralsanex.Selnerix.UI.Framework.TextInput.VK.VK_UP;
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
            this.m_btnSpinDown.Location = new System.Drawing.Point(77, 98);
            this.m_btnSpinDown.Name = "m_btnSpinDown";
            this.m_btnSpinDown.RepeatKeyboardClick = true;
            this.m_btnSpinDown.RepeatMouseClick = true;
            this.m_btnSpinDown.SendKeyCode = Ralsanex.Selnerix.UI.Framework.TextInput.VK.VK_DOWN;
            this.m_btnSpinDown.SendKeyString = "";
            this.m_btnSpinDown.Size = new System.Drawing.Size(36, 21);
            this.m_btnSpinDown.TabIndex = 10;
            this.m_btnSpinDown.Text = "6";
            this.m_btnSpinDown.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.m_btnSpinDown.UseVisualStyleBackColor = false;
            // 
            // m_lblTug3
            // 
            this.m_lblTug3.AvsRegistrationName = null;
            this.m_lblTug3.BackColor = System.Drawing.Color.Transparent;
            this.m_lblTug3.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblTug3.ForeColor = System.Drawing.Color.White;
            this.m_lblTug3.Location = new System.Drawing.Point(64, 29);
            this.m_lblTug3.Name = "m_lblTug3";
            this.m_lblTug3.Size = new System.Drawing.Size(60, 21);
            this.m_lblTug3.TabIndex = 11;
            this.m_lblTug3.Text = "TUG-3";
            this.m_lblTug3.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // m_lblTug2
            // 
            this.m_lblTug2.AvsRegistrationName = null;
            this.m_lblTug2.BackColor = System.Drawing.Color.Transparent;
            this.m_lblTug2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblTug2.ForeColor = System.Drawing.Color.White;
            this.m_lblTug2.Location = new System.Drawing.Point(144, 29);
            this.m_lblTug2.Name = "m_lblTug2";
            this.m_lblTug2.Size = new System.Drawing.Size(60, 21);
            this.m_lblTug2.TabIndex = 15;
            this.m_lblTug2.Text = "TUG-2";
            this.m_lblTug2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // m_tbTug2
            // 
            this.m_tbTug2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.m_tbTug2.AvsRegistrationName = null;
            this.m_tbTug2.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_tbTug2.Location = new System.Drawing.Point(157, 75);
            this.m_tbTug2.Name = "m_tbTug2";
            this.m_tbTug2.Size = new System.Drawing.Size(36, 23);
            this.m_tbTug2.TabIndex = 12;
            this.m_tbTug2.Text = "63";
            this.m_tbTug2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_tbTug2.TextInputManager = null;
            // 
            // m_lblTu
            // 
            this.m_lblTu.AvsRegistrationName = null;
            this.m_lblTu.BackColor = System.Drawing.Color.Transparent;
            this.m_lblTu.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblTu.ForeColor = System.Drawing.Color.White;
            this.m_lblTu.Location = new System.Drawing.Point(224, 29);
            this.m_lblTu.Name = "m_lblTu";
            this.m_lblTu.Size = new System.Drawing.Size(60, 21);
            this.m_lblTu.TabIndex = 19;
            this.m_lblTu.Text = "TU";
            this.m_lblTu.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // m_tbTu
            // 
            this.m_tbTu.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.m_tbTu.AvsRegistrationName = null;
            this.m_tbTu.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_tbTu.Location = new System.Drawing.Point(237, 75);
            this.m_tbTu.Name = "m_tbTu";
            this.m_tbTu.Size = new System.Drawing.Size(36, 23);
            this.m_tbTu.TabIndex = 16;
            this.m_tbTu.Text = "3";
            this.m_tbTu.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_tbTu.TextInputManager = null;
            // 
            // TuNumberEditionControl
            // 
            this.BackColor = System.Drawing.Color.Black;
            this.Controls.Add(this.m_lblTu);
            this.Controls.Add(this.m_tbTu);
            this.Controls.Add(this.m_lblTug2);
            this.Controls.Add(this.m_tbTug2);
            this.Controls.Add(this.m_lblTug3);
            this.Controls.Add(this.m_btnSpinDown);
            this.Controls.Add(this.m_btnSpinUp);
            this.Controls.Add(this.m_lblTitle);
            this.Controls.Add(this.m_tbTug3);
            this.Name = "TuNumberEditionControl";
            this.Size = new System.Drawing.Size(357, 128);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Kernos.Windows.Controls.XTextBox m_tbTug3;
        private Kernos.Windows.Controls.XLabel m_lblTitle;
        private Selnerix.UI.Framework.TextInput.KeypadButton m_btnSpinUp;
        private Selnerix.UI.Framework.TextInput.KeypadButton m_btnSpinDown;
        private Kernos.Windows.Controls.XLabel m_lblTug3;
        private Kernos.Windows.Controls.XLabel m_lblTug2;
        private Kernos.Windows.Controls.XTextBox m_tbTug2;
        private Kernos.Windows.Controls.XLabel m_lblTu;
        private Kernos.Windows.Controls.XTextBox m_tbTu;
    }
}
