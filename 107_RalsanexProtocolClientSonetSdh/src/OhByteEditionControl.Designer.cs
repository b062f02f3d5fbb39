namespace Ralsanex.Protocol.Client.SonetSdh
{
    internal partial class OhByteEditionControl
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
		    base.Dispose(disposing);
	    }

	    #region Component Designer generated code
	
	    /// <summary> 
	    /// Required method for Designer support - do not modify 
	    /// the contents of this method with the code editor.
	    /// </summary>
        private void InitializeComponent()
        {
            this.m_tbOhByte = new Ralsanex.Kernos.Windows.Controls.XTextBox();
            this.m_lblTitle = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_btnSpinUp = new Ralsanex.Selnerix.UI.Framework.TextInput.KeypadButton();
            this.m_btnSpinDown = new Ralsanex.Selnerix.UI.Framework.TextInput.KeypadButton();
            this.m_btnDefault = new Ralsanex.Kernos.Windows.Controls.XButton();
            this.SuspendLayout();
            // 
            // m_tbOhByte
            // 
            this.m_tbOhByte.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.m_tbOhByte.AvsRegistrationName = null;
            this.m_tbOhByte.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_tbOhByte.Location = new System.Drawing.Point(137, 54);
            this.m_tbOhByte.Name = "m_tbOhByte";
            this.m_tbOhByte.Size = new System.Drawing.Size(36, 23);
            this.m_tbOhByte.TabIndex = 0;
            this.m_tbOhByte.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_tbOhByte.TextInputManager = null;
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
            this.m_lblTitle.Size = new System.Drawing.Size(52, 13);
            this.m_lblTitle.TabIndex = 7;
            this.m_lblTitle.Text = "OH Byte";
            // 
            // m_btnSpinUp
            // 
            this.m_btnSpinUp.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.m_btnSpinUp.AvsRegistrationName = null;
            this.m_btnSpinUp.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(64)))), ((int)(((byte)(96)))));
            this.m_btnSpinUp.Font = new System.Drawing.Font("Webdings", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this.m_btnSpinUp.ForeColor = System.Drawing.Color.LightSteelBlue;
            this.m_btnSpinUp.Location = new System.Drawing.Point(137, 32);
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
            this.m_btnSpinDown.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.m_btnSpinDown.AvsRegistrationName = null;
            this.m_btnSpinDown.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(64)))), ((int)(((byte)(96)))));
            this.m_btnSpinDown.Font = new System.Drawing.Font("Webdings", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this.m_btnSpinDown.ForeColor = System.Drawing.Color.LightSteelBlue;
            this.m_btnSpinDown.Location = new System.Drawing.Point(137, 77);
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
            // m_btnDefault
            // 
            this.m_btnDefault.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.m_btnDefault.AvsRegistrationName = null;
            this.m_btnDefault.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_btnDefault.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_btnDefault.Location = new System.Drawing.Point(207, 49);
            this.m_btnDefault.Name = "m_btnDefault";
            this.m_btnDefault.RepeatKeyboardClick = false;
            this.m_btnDefault.RepeatMouseClick = false;
            this.m_btnDefault.Size = new System.Drawing.Size(95, 32);
            this.m_btnDefault.TabIndex = 11;
            this.m_btnDefault.Text = "Default";
            this.m_btnDefault.UseVisualStyleBackColor = true;
            this.m_btnDefault.Click += new System.EventHandler(this.m_btnDefault_Click);
            // 
            // OhByteEditionControl
            // 
            this.BackColor = System.Drawing.Color.Black;
            this.Controls.Add(this.m_btnDefault);
            this.Controls.Add(this.m_btnSpinDown);
            this.Controls.Add(this.m_btnSpinUp);
            this.Controls.Add(this.m_lblTitle);
            this.Controls.Add(this.m_tbOhByte);
            this.Name = "OhByteEditionControl";
            this.Size = new System.Drawing.Size(314, 101);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
	    #endregion

        private Ralsanex.Kernos.Windows.Controls.XTextBox m_tbOhByte;
        private Ralsanex.Kernos.Windows.Controls.XLabel m_lblTitle;
        private Ralsanex.Selnerix.UI.Framework.TextInput.KeypadButton m_btnSpinUp;
        private Ralsanex.Selnerix.UI.Framework.TextInput.KeypadButton m_btnSpinDown;
        private Ralsanex.Kernos.Windows.Controls.XButton m_btnDefault;
    }
}
