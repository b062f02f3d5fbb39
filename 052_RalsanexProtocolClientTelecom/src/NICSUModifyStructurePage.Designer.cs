namespace Ralsanex.Protocol.Client.Telecom
{
    partial class NICSUModifyStructurePage
    {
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
            this.m_lblConnector = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lblInterface = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_cbxConnector = new Ralsanex.Kernos.Windows.Controls.XTouchComboBox();
            this.m_cbxInterface = new Ralsanex.Kernos.Windows.Controls.XTouchComboBox();
            this.SuspendLayout();
            // 
            // m_lblConnector
            // 
            this.m_lblConnector.AutoSize = true;
            this.m_lblConnector.AvsRegistrationName = "m_lblConnector";
            this.m_lblConnector.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblConnector.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_lblConnector.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblConnector.Location = new System.Drawing.Point(3, 38);
            this.m_lblConnector.Name = "m_lblConnector";
            this.m_lblConnector.Size = new System.Drawing.Size(64, 14);
            this.m_lblConnector.TabIndex = 0;
            this.m_lblConnector.Text = "Connector";
            // 
            // m_lblInterface
            // 
            this.m_lblInterface.AutoSize = true;
            this.m_lblInterface.AvsRegistrationName = "m_lblInterface";
            this.m_lblInterface.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblInterface.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_lblInterface.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblInterface.Location = new System.Drawing.Point(3, 6);
            this.m_lblInterface.Name = "m_lblInterface";
            this.m_lblInterface.Size = new System.Drawing.Size(57, 14);
            this.m_lblInterface.TabIndex = 1;
            this.m_lblInterface.Text = "Interface";
            // 
            // m_cbxConnector
            // 
            this.m_cbxConnector.AvsRegistrationName = "m_cbxConnector";
            this.m_cbxConnector.DropDownHeight = 243;
            this.m_cbxConnector.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbxConnector.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_cbxConnector.FormattingEnabled = true;
            this.m_cbxConnector.Location = new System.Drawing.Point(76, 35);
            this.m_cbxConnector.Name = "m_cbxConnector";
            this.m_cbxConnector.NavigationStopCriteria = Ralsanex.Kernos.Windows.Controls.NavigationStopCriteria.Always;
            this.m_cbxConnector.ReadOnly = false;
            this.m_cbxConnector.Size = new System.Drawing.Size(121, 23);
            this.m_cbxConnector.TabIndex = 2;
            // 
            // m_cbxInterface
            // 
            this.m_cbxInterface.AvsRegistrationName = "m_cbxInterface";
            this.m_cbxInterface.DropDownHeight = 243;
            this.m_cbxInterface.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbxInterface.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_cbxInterface.FormattingEnabled = true;
            this.m_cbxInterface.Location = new System.Drawing.Point(76, 3);
            this.m_cbxInterface.Name = "m_cbxInterface";
            this.m_cbxInterface.NavigationStopCriteria = Ralsanex.Kernos.Windows.Controls.NavigationStopCriteria.Always;
            this.m_cbxInterface.ReadOnly = false;
            this.m_cbxInterface.Size = new System.Drawing.Size(121, 23);
            this.m_cbxInterface.TabIndex = 3;
            // 
            // NICSUModifyStructurePage
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.Controls.Add(this.m_lblConnector);
            this.Controls.Add(this.m_lblInterface);
            this.Controls.Add(this.m_cbxConnector);
            this.Controls.Add(this.m_cbxInterface);
            this.Name = "NICSUModifyStructurePage";
            this.Size = new System.Drawing.Size(204, 64);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Kernos.Windows.Controls.XLabel m_lblConnector;
        private Kernos.Windows.Controls.XLabel m_lblInterface;
        private Kernos.Windows.Controls.XTouchComboBox m_cbxConnector;
        private Kernos.Windows.Controls.XTouchComboBox m_cbxInterface;
    }
}
