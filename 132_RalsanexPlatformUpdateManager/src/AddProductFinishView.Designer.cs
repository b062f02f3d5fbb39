namespace Ralsanex.Platform.UpdateManager
{
    partial class AddProductFinishView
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
            this.m_lblProdFinish = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_tbFinishStatus = new System.Windows.Forms.RichTextBox();
            this.SuspendLayout();
            // 
            // m_lblProdFinish
            // 
            this.m_lblProdFinish.AutoSize = true;
            this.m_lblProdFinish.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblProdFinish.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblProdFinish.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblProdFinish.Location = new System.Drawing.Point(14, 4);
            this.m_lblProdFinish.Name = "m_lblProdFinish";
            this.m_lblProdFinish.Size = new System.Drawing.Size(39, 13);
            this.m_lblProdFinish.TabIndex = 2;
            this.m_lblProdFinish.Text = Ralsanex.Platform.UpdateManager.Properties.Resources.FinishView_Finish;
            // 
            // m_tbFinishStatus
            // 
            this.m_tbFinishStatus.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_tbFinishStatus.Location = new System.Drawing.Point(15, 29);
            this.m_tbFinishStatus.Name = "m_tbFinishStatus";
            this.m_tbFinishStatus.ReadOnly = true;
            this.m_tbFinishStatus.Size = new System.Drawing.Size(475, 248);
            this.m_tbFinishStatus.TabIndex = 3;
            this.m_tbFinishStatus.Text = "";
            // 
            // AddProductFinishView
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.Controls.Add(this.m_tbFinishStatus);
            this.Controls.Add(this.m_lblProdFinish);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "AddProductFinishView";
            this.Size = new System.Drawing.Size(500, 295);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.RichTextBox m_tbFinishStatus;
        private Ralsanex.Kernos.Windows.Controls.XLabel m_lblProdFinish;



    }
}
