namespace Ralsanex.Protocol.Client.SonetSdh
{
    internal partial class H1ByteValueEditionControl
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
            this.m_lblTitle = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lblBit5to6 = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_cbBit5to6 = new Ralsanex.Kernos.Windows.Controls.XTouchComboBox();
            this.SuspendLayout();
            // 
            // m_lblTitle
            // 
            this.m_lblTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lblTitle.AvsRegistrationName = null;
            this.m_lblTitle.BackColor = System.Drawing.Color.Transparent;            
            this.m_lblTitle.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblTitle.ForeColor = System.Drawing.Color.White;
            this.m_lblTitle.Location = new System.Drawing.Point(0, 0);
            this.m_lblTitle.Name = "m_lblTitle";
            this.m_lblTitle.Size = new System.Drawing.Size(115, 21);
            this.m_lblTitle.TabIndex = 1;
            this.m_lblTitle.Text = "H1 Byte";
            // 
            // m_lblBit5to6
            // 
            this.m_lblBit5to6.AvsRegistrationName = null;
            this.m_lblBit5to6.BackColor = System.Drawing.Color.Transparent;
            this.m_lblBit5to6.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblBit5to6.ForeColor = System.Drawing.Color.White;
            this.m_lblBit5to6.Location = new System.Drawing.Point(12, 21);
            this.m_lblBit5to6.Name = "m_lblBit5to6";
            this.m_lblBit5to6.Size = new System.Drawing.Size(103, 21);
            this.m_lblBit5to6.TabIndex = 3;
            this.m_lblBit5to6.Text = "SS Bits (5-6)";
            // 
            // m_cbBit5to6
            // 
            this.m_cbBit5to6.AvsRegistrationName = null;
            this.m_cbBit5to6.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbBit5to6.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_cbBit5to6.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_cbBit5to6.Items.AddRange(new object[] {
            "0000"});
            this.m_cbBit5to6.Location = new System.Drawing.Point(15, 45);
            this.m_cbBit5to6.Name = "m_cbBit5to6";
            this.m_cbBit5to6.Size = new System.Drawing.Size(60, 23);
            this.m_cbBit5to6.TabIndex = 4;
            // 
            // G1ByteValueEditionControl
            // 
            this.BackColor = System.Drawing.Color.Black;
            this.Controls.Add(this.m_cbBit5to6);
            this.Controls.Add(this.m_lblBit5to6);
            this.Controls.Add(this.m_lblTitle);
            this.Name = "G1ByteValueEditionControl";
            this.Size = new System.Drawing.Size(235, 78);
            this.ResumeLayout(false);
        }
	    #endregion

        private Ralsanex.Kernos.Windows.Controls.XLabel m_lblTitle;
        private Ralsanex.Kernos.Windows.Controls.XLabel m_lblBit5to6;
        private Ralsanex.Kernos.Windows.Controls.XTouchComboBox m_cbBit5to6;
    }
}
