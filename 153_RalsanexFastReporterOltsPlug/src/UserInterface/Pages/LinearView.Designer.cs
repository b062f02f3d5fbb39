namespace Ralsanex.FastReporter.OltsPlug.UserInterface.Pages
{
    partial class LinearView
    {
        private System.ComponentModel.IContainer components = null;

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
            this.pnlInner = new System.Windows.Forms.Panel();
            this.tableLayoutPanel1 = new Ralsanex.Common.UI.Controls.NestedControls.NestedTableLayoutPanel();
            this.pnlInner.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlInner
            // 
            this.pnlInner.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlInner.Controls.Add(this.tableLayoutPanel1);
            this.pnlInner.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlInner.Location = new System.Drawing.Point(0, 0);
            this.pnlInner.Name = "pnlInner";
            this.pnlInner.Padding = new System.Windows.Forms.Padding(3);
            this.pnlInner.Size = new System.Drawing.Size(543, 398);
            this.pnlInner.TabIndex = 1;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 4;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50.5447F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 420F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 49.4553F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(535, 390);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // LinearView
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.pnlInner);
            this.Name = "LinearView";
            this.Size = new System.Drawing.Size(543, 398);
            this.pnlInner.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private Ralsanex.Common.UI.Controls.NestedControls.NestedTableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Panel pnlInner;
    }
}
