using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Ralsanex.FastReporter.Common.UI.Controls;
using Resources = Ralsanex.FastReporter.iOLM.Properties.Resources;

namespace Ralsanex.FastReporter.OLMPlug.Classes.UI
{
    partial class BidirElementDetailsDialog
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BidirElementDetailsDialog));
            this.grdBidirElementDetails = new Ralsanex.FastReporter.Common.UI.Controls.ExtendedGrid();
            this.btnOK = new System.Windows.Forms.Button();
            this.lblType = new System.Windows.Forms.Label();
            this.lblTypeValue = new System.Windows.Forms.Label();
            this.lblPosition = new System.Windows.Forms.Label();
            this.lblPositionValue = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.grdBidirElementDetails)).BeginInit();
            this.SuspendLayout();
            // 
            // grdBidirElementDetails
            // 
            this.grdBidirElementDetails.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
            this.grdBidirElementDetails.AllowEditing = false;
            this.grdBidirElementDetails.AllowMerging = C1.Win.C1FlexGrid.AllowMergingEnum.Spill;
            this.grdBidirElementDetails.AllowResizing = C1.Win.C1FlexGrid.AllowResizingEnum.None;
            this.grdBidirElementDetails.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.None;
            this.grdBidirElementDetails.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grdBidirElementDetails.AutoResize = false;
            this.grdBidirElementDetails.BackColor = System.Drawing.Color.Gainsboro;
            this.grdBidirElementDetails.BorderStyle = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.FixedSingle;
            this.grdBidirElementDetails.ColumnInfo = "4,0,0,0,0,90,Columns:";
            this.grdBidirElementDetails.ExtendLastCol = true;
            this.grdBidirElementDetails.FocusRect = C1.Win.C1FlexGrid.FocusRectEnum.None;
            this.grdBidirElementDetails.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.grdBidirElementDetails.HighLight = C1.Win.C1FlexGrid.HighLightEnum.WithFocus;
            this.grdBidirElementDetails.Location = new System.Drawing.Point(15, 77);
            this.grdBidirElementDetails.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.grdBidirElementDetails.Name = "grdBidirElementDetails";
            this.grdBidirElementDetails.Padding = new System.Windows.Forms.Padding(15, 15, 15, 15);
            this.grdBidirElementDetails.Rows.Count = 5;
            this.grdBidirElementDetails.Rows.DefaultSize = 18;
            this.grdBidirElementDetails.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.grdBidirElementDetails.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.Cell;
            this.grdBidirElementDetails.ShowCellLabels = true;
            this.grdBidirElementDetails.Size = new System.Drawing.Size(700, 168);
            this.grdBidirElementDetails.StyleInfo = resources.GetString("grdBidirElementDetails.StyleInfo");
            this.grdBidirElementDetails.TabIndex = 1;
            this.grdBidirElementDetails.OwnerDrawCell += GrdBidirElementDetailsOnOwnerDrawCell;
            this.grdBidirElementDetails.DrawMode = C1.Win.C1FlexGrid.DrawModeEnum.OwnerDraw;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnOK.Location = new System.Drawing.Point(605, 262);
            this.btnOK.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(112, 35);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // lblType
            // 
            this.lblType.AutoSize = true;
            this.lblType.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold);
            this.lblType.ImeMode = ImeMode.NoControl;
            this.lblType.Location = new Point(15, 12);
            this.lblType.Margin = new Padding(4, 0, 4, 0);
            this.lblType.Name = "lblType";
            this.lblType.Size = new Size(59, 20);
            this.lblType.TabIndex = 3;
            this.lblType.Text = "label1";
            // 
            // lblTypeValue
            // 
            this.lblTypeValue.AutoSize = true;
            this.lblTypeValue.ImeMode = ImeMode.NoControl;
            this.lblTypeValue.Location = new Point(110, 12);
            this.lblTypeValue.Margin = new Padding(4, 0, 4, 0);
            this.lblTypeValue.Name = "lblTypeValue";
            this.lblTypeValue.Size = new Size(51, 20);
            this.lblTypeValue.TabIndex = 4;
            this.lblTypeValue.Text = "label2";
            // 
            // lblPosition
            // 
            this.lblPosition.AutoSize = true;
            this.lblPosition.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold);
            this.lblPosition.ImeMode = ImeMode.NoControl;
            this.lblPosition.Location = new Point(15, 42);
            this.lblPosition.Margin = new Padding(4, 0, 4, 0);
            this.lblPosition.Name = "lblPosition";
            this.lblPosition.Size = new Size(59, 20);
            this.lblPosition.TabIndex = 3;
            this.lblPosition.Text = "label3";
            // 
            // lblPositionValue
            // 
            this.lblPositionValue.AutoSize = true;
            this.lblPositionValue.Font = new Font("Tahoma", 8.25F);
            this.lblPositionValue.ImeMode = ImeMode.NoControl;
            this.lblPositionValue.Location = new Point(110, 42);
            this.lblPositionValue.Margin = new Padding(4, 0, 4, 0);
            this.lblPositionValue.Name = "lblPositionValue";
            this.lblPositionValue.Size = new Size(51, 20);
            this.lblPositionValue.TabIndex = 4;
            this.lblPositionValue.Text = "label4";
            // 
            // BidirElementDetailsDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnOK;
            this.ClientSize = new System.Drawing.Size(730, 308);
            this.Controls.Add(this.lblType);
            this.Controls.Add(this.lblTypeValue);
            this.Controls.Add(this.lblPosition);
            this.Controls.Add(this.lblPositionValue);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.grdBidirElementDetails);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BidirElementDetailsDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Bidir Element Details";
            ((System.ComponentModel.ISupportInitialize)(this.grdBidirElementDetails)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnOK;
        private Label lblType;
        private Label lblTypeValue;
        private Label lblPosition;
        private Label lblPositionValue;
        internal ExtendedGrid grdBidirElementDetails;
    }
}
