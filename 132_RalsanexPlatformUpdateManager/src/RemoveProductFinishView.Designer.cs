namespace Ralsanex.Platform.UpdateManager
{
    partial class RemoveProductFinishView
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
            this.m_lblFin = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_tbFinishStatus = new System.Windows.Forms.RichTextBox();
            this.SuspendLayout();
            // 
            // m_lblFin
            // 
            this.m_lblFin.AutoSize = true;
            this.m_lblFin.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblFin.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblFin.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblFin.Location = new System.Drawing.Point(15, 6);
            this.m_lblFin.Name = "m_lblFin";
            this.m_lblFin.Size = new System.Drawing.Size(39, 13);
            this.m_lblFin.TabIndex = 0;
            this.m_lblFin.Text = Ralsanex.Platform.UpdateManager.Properties.Resources.FinishView_Finish;
            // 
            // m_tbFinishStatus
            // 
            this.m_tbFinishStatus.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_tbFinishStatus.Location = new System.Drawing.Point(15, 29);
            this.m_tbFinishStatus.Name = "m_tbFinishStatus";
            this.m_tbFinishStatus.ReadOnly = true;
            this.m_tbFinishStatus.Size = new System.Drawing.Size(475, 248);
            this.m_tbFinishStatus.TabIndex = 4;
            this.m_tbFinishStatus.Text = "";
            // 
            // RemoveProductFinishView
            // 
            this.Controls.Add(this.m_tbFinishStatus);
            this.Controls.Add(this.m_lblFin);
            this.Name = "RemoveProductFinishView";
            this.Size = new System.Drawing.Size(499, 299);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.RichTextBox m_tbFinishStatus;
        private Ralsanex.Kernos.Windows.Controls.XLabel m_lblFin;
    }
}
