namespace Ralsanex.Platform.UpdateManager
{
    partial class RemoveProductConfirmationView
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

        private void InitializeComponent()
        {
            this.m_lblViewHeader = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_tbAction = new System.Windows.Forms.RichTextBox();
            this.SuspendLayout();
            // 
            // m_lblViewHeader
            // 
            this.m_lblViewHeader.AutoSize = true;
            this.m_lblViewHeader.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblViewHeader.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblViewHeader.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblViewHeader.Location = new System.Drawing.Point(8, 9);
            this.m_lblViewHeader.Name = "m_lblViewHeader";
            this.m_lblViewHeader.Size = new System.Drawing.Size(80, 13);
            this.m_lblViewHeader.TabIndex = 9;
            // 
            // m_tbAction
            // 
            this.m_tbAction.Location = new System.Drawing.Point(9, 36);
            this.m_tbAction.AcceptsTab = true;
            this.m_tbAction.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_tbAction.Name = "m_tbAction";
            this.m_tbAction.ReadOnly = true;
            this.m_tbAction.Size = new System.Drawing.Size(487, 247);
            this.m_tbAction.TabIndex = 0;
            this.m_tbAction.Text = "";
            // 
            // RemoveProductConfirmationView
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.Controls.Add(this.m_tbAction);
            this.Controls.Add(this.m_lblViewHeader);
            this.Name = "RemoveProductConfirmationView";
            this.Size = new System.Drawing.Size(500, 301);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.RichTextBox m_tbAction;
        private Ralsanex.Kernos.Windows.Controls.XLabel m_lblViewHeader;
    }
}
