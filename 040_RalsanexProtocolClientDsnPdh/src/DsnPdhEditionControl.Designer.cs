namespace Ralsanex.Protocol.Client.DsnPdh
{
    partial class DsnPdhEditionControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_tbField2 = new Ralsanex.Kernos.Windows.Controls.XTextBox();
            this.m_lblTitle = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_btnSpinUp = new Ralsanex.Selnerix.UI.Framework.TextInput.KeypadButton();
            this.m_btnSpinDown = new Ralsanex.Selnerix.UI.Framework.TextInput.KeypadButton();
            this.m_lblField2 = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lblField3 = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_tbField3 = new Ralsanex.Kernos.Windows.Controls.XTextBox();
            this.m_lblField4 = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_tbField4 = new Ralsanex.Kernos.Windows.Controls.XTextBox();
            this.m_lblField5 = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_tbField5 = new Ralsanex.Kernos.Windows.Controls.XTextBox();
            this.m_lblField1 = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_tbField1 = new Ralsanex.Kernos.Windows.Controls.XTextBox();
            this.SuspendLayout();
            // 
            // m_tbField2
            // 
            this.m_tbField2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.m_tbField2.AvsRegistrationName = null;
            this.m_tbField2.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_tbField2.Location = new System.Drawing.Point(122, 74);
            this.m_tbField2.Name = "m_tbField2";
            this.m_tbField2.Size = new System.Drawing.Size(36, 23);
            this.m_tbField2.TabIndex = 1;
            this.m_tbField2.Text = "4";
            this.m_tbField2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_tbField2.TextInputManager = null;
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
            this.m_lblTitle.Size = new System.Drawing.Size(70, 13);
            this.m_lblTitle.TabIndex = 7;
            this.m_lblTitle.Text = "AU Number";
            // 
            // m_btnSpinUp
            // 
            this.m_btnSpinUp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.m_btnSpinUp.AvsRegistrationName = null;
            this.m_btnSpinUp.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(64)))), ((int)(((byte)(96)))));
            this.m_btnSpinUp.Font = new System.Drawing.Font("Webdings", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this.m_btnSpinUp.ForeColor = System.Drawing.Color.LightSteelBlue;
            this.m_btnSpinUp.Location = new System.Drawing.Point(41, 52);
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
            this.m_btnSpinDown.Location = new System.Drawing.Point(41, 97);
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
            // m_lblField2
            // 
            this.m_lblField2.AvsRegistrationName = null;
            this.m_lblField2.BackColor = System.Drawing.Color.Transparent;
            this.m_lblField2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblField2.ForeColor = System.Drawing.Color.White;
            this.m_lblField2.Location = new System.Drawing.Point(109, 28);
            this.m_lblField2.Name = "m_lblField2";
            this.m_lblField2.Size = new System.Drawing.Size(60, 21);
            this.m_lblField2.TabIndex = 11;
            this.m_lblField2.Text = "AUG-16";
            this.m_lblField2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // m_lblField3
            // 
            this.m_lblField3.AvsRegistrationName = null;
            this.m_lblField3.BackColor = System.Drawing.Color.Transparent;
            this.m_lblField3.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblField3.ForeColor = System.Drawing.Color.White;
            this.m_lblField3.Location = new System.Drawing.Point(189, 28);
            this.m_lblField3.Name = "m_lblField3";
            this.m_lblField3.Size = new System.Drawing.Size(60, 21);
            this.m_lblField3.TabIndex = 15;
            this.m_lblField3.Text = "AUG-4";
            this.m_lblField3.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // m_tbField3
            // 
            this.m_tbField3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.m_tbField3.AvsRegistrationName = null;
            this.m_tbField3.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_tbField3.Location = new System.Drawing.Point(202, 74);
            this.m_tbField3.Name = "m_tbField3";
            this.m_tbField3.Size = new System.Drawing.Size(36, 23);
            this.m_tbField3.TabIndex = 2;
            this.m_tbField3.Text = "2";
            this.m_tbField3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_tbField3.TextInputManager = null;
            // 
            // m_lblField4
            // 
            this.m_lblField4.AvsRegistrationName = null;
            this.m_lblField4.BackColor = System.Drawing.Color.Transparent;
            this.m_lblField4.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblField4.ForeColor = System.Drawing.Color.White;
            this.m_lblField4.Location = new System.Drawing.Point(270, 28);
            this.m_lblField4.Name = "m_lblField4";
            this.m_lblField4.Size = new System.Drawing.Size(60, 21);
            this.m_lblField4.TabIndex = 17;
            this.m_lblField4.Text = "AUG-1";
            this.m_lblField4.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // m_tbField4
            // 
            this.m_tbField4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.m_tbField4.AvsRegistrationName = null;
            this.m_tbField4.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_tbField4.Location = new System.Drawing.Point(283, 74);
            this.m_tbField4.Name = "m_tbField4";
            this.m_tbField4.Size = new System.Drawing.Size(36, 23);
            this.m_tbField4.TabIndex = 3;
            this.m_tbField4.Text = "1";
            this.m_tbField4.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_tbField4.TextInputManager = null;
            // 
            // m_lblField5
            // 
            this.m_lblField5.AvsRegistrationName = null;
            this.m_lblField5.BackColor = System.Drawing.Color.Transparent;
            this.m_lblField5.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblField5.ForeColor = System.Drawing.Color.White;
            this.m_lblField5.Location = new System.Drawing.Point(350, 28);
            this.m_lblField5.Name = "m_lblField5";
            this.m_lblField5.Size = new System.Drawing.Size(60, 21);
            this.m_lblField5.TabIndex = 19;
            this.m_lblField5.Text = "AU-3";
            this.m_lblField5.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // m_tbField5
            // 
            this.m_tbField5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.m_tbField5.AvsRegistrationName = null;
            this.m_tbField5.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_tbField5.Location = new System.Drawing.Point(363, 74);
            this.m_tbField5.Name = "m_tbField5";
            this.m_tbField5.Size = new System.Drawing.Size(36, 23);
            this.m_tbField5.TabIndex = 4;
            this.m_tbField5.Text = "1";
            this.m_tbField5.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_tbField5.TextInputManager = null;
            // 
            // m_lblField1
            // 
            this.m_lblField1.AvsRegistrationName = null;
            this.m_lblField1.BackColor = System.Drawing.Color.Transparent;
            this.m_lblField1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblField1.ForeColor = System.Drawing.Color.White;
            this.m_lblField1.Location = new System.Drawing.Point(28, 28);
            this.m_lblField1.Name = "m_lblField1";
            this.m_lblField1.Size = new System.Drawing.Size(60, 21);
            this.m_lblField1.TabIndex = 21;
            this.m_lblField1.Text = "AUG-64";
            this.m_lblField1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // m_tbField1
            // 
            this.m_tbField1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.m_tbField1.AvsRegistrationName = null;
            this.m_tbField1.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_tbField1.Location = new System.Drawing.Point(41, 74);
            this.m_tbField1.Name = "m_tbField1";
            this.m_tbField1.Size = new System.Drawing.Size(36, 23);
            this.m_tbField1.TabIndex = 0;
            this.m_tbField1.Text = "4";
            this.m_tbField1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_tbField1.TextInputManager = null;
            // 
            // DsnPdhEditionControl
            // 
            this.BackColor = System.Drawing.Color.Black;
            this.Controls.Add(this.m_lblField1);
            this.Controls.Add(this.m_tbField1);
            this.Controls.Add(this.m_lblField5);
            this.Controls.Add(this.m_tbField5);
            this.Controls.Add(this.m_lblField4);
            this.Controls.Add(this.m_tbField4);
            this.Controls.Add(this.m_lblField3);
            this.Controls.Add(this.m_tbField3);
            this.Controls.Add(this.m_lblField2);
            this.Controls.Add(this.m_btnSpinDown);
            this.Controls.Add(this.m_btnSpinUp);
            this.Controls.Add(this.m_lblTitle);
            this.Controls.Add(this.m_tbField2);
            this.Name = "DsnPdhEditionControl";
            this.Size = new System.Drawing.Size(440, 128);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private Ralsanex.Kernos.Windows.Controls.XTextBox m_tbField2;
        private Ralsanex.Kernos.Windows.Controls.XLabel m_lblTitle;
        private Ralsanex.Selnerix.UI.Framework.TextInput.KeypadButton m_btnSpinUp;
        private Ralsanex.Selnerix.UI.Framework.TextInput.KeypadButton m_btnSpinDown;
        private Ralsanex.Kernos.Windows.Controls.XLabel m_lblField2;
        private Ralsanex.Kernos.Windows.Controls.XLabel m_lblField3;
        private Ralsanex.Kernos.Windows.Controls.XTextBox m_tbField3;
        private Ralsanex.Kernos.Windows.Controls.XLabel m_lblField4;
        private Ralsanex.Kernos.Windows.Controls.XTextBox m_tbField4;
        private Ralsanex.Kernos.Windows.Controls.XLabel m_lblField5;
        private Ralsanex.Kernos.Windows.Controls.XTextBox m_tbField5;
        private Ralsanex.Kernos.Windows.Controls.XLabel m_lblField1;
        private Ralsanex.Kernos.Windows.Controls.XTextBox m_tbField1;
    }
}
