namespace Ralsanex.FastReporter.Loopback.UI
{
    partial class UnidirectionalArrangeFileGrid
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

        #region Windows Form Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.flexGrid = new Common.UI.Controls.ExtendedGrid();
            this.grpBoxPairing = new System.Windows.Forms.GroupBox();
            ((System.ComponentModel.ISupportInitialize)(this.flexGrid)).BeginInit();
            this.grpBoxPairing.SuspendLayout();
            this.SuspendLayout();
            // 
            // flexGrid
            // 
            this.flexGrid.AllowResizing = C1.Win.C1FlexGrid.AllowResizingEnum.None;
            this.flexGrid.ColumnInfo = "10,1,0,0,0,85,Columns:";
            this.flexGrid.Cursor = System.Windows.Forms.Cursors.Default;
            this.flexGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flexGrid.DropMode = C1.Win.C1FlexGrid.DropModeEnum.Manual;
            this.flexGrid.ExtendLastCol = true;
            this.flexGrid.Location = new System.Drawing.Point(5, 18);
            this.flexGrid.Name = "flexGrid";
            this.flexGrid.Padding = new System.Windows.Forms.Padding(5);
            this.flexGrid.Rows.Count = 2;
            this.flexGrid.Rows.DefaultSize = 17;
            this.flexGrid.Rows.Fixed = 2;
            this.flexGrid.ShowCellLabels = true;
            this.flexGrid.ShowThemedHeaders = C1.Win.C1FlexGrid.ShowThemedHeadersEnum.Always;
            this.flexGrid.Size = new System.Drawing.Size(476, 252);
            this.flexGrid.TabIndex = 6;
            this.flexGrid.AfterSort += new C1.Win.C1FlexGrid.SortColEventHandler(this.flexGrid_AfterSort);
            // 
            // grpBoxPairing
            // 
            this.grpBoxPairing.Controls.Add(this.flexGrid);
            this.grpBoxPairing.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpBoxPairing.Location = new System.Drawing.Point(0, 0);
            this.grpBoxPairing.Name = "grpBoxPairing";
            this.grpBoxPairing.Padding = new System.Windows.Forms.Padding(5);
            this.grpBoxPairing.Size = new System.Drawing.Size(486, 275);
            this.grpBoxPairing.TabIndex = 7;
            this.grpBoxPairing.TabStop = false;
            this.grpBoxPairing.Text = "groupBox1";
            // 
            // UnidirectionalArrangeFileGrid
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grpBoxPairing);
            this.Name = "BidirectionalPairingGrid";
            this.Size = new System.Drawing.Size(486, 275);
            ((System.ComponentModel.ISupportInitialize)(this.flexGrid)).EndInit();
            this.grpBoxPairing.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private C1.Win.C1FlexGrid.C1FlexGrid flexGrid;
        private System.Windows.Forms.GroupBox grpBoxPairing;
    }
}
