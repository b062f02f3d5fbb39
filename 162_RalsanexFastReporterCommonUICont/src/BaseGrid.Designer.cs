namespace Ralsanex.FastReporter.Common.UI.Controls
{
    partial class BaseGrid
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Grid showing the fields
        /// </summary>
        internal ExtendedGrid grdBase;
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BaseGrid));
            this.grdBase = new Ralsanex.FastReporter.Common.UI.Controls.ExtendedGrid();
            ((System.ComponentModel.ISupportInitialize)(this.grdBase)).BeginInit();
            this.SuspendLayout();
            // 
            // grdBase
            // 
            this.grdBase.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
            this.grdBase.AllowMerging = C1.Win.C1FlexGrid.AllowMergingEnum.Spill;
            this.grdBase.AllowResizing = C1.Win.C1FlexGrid.AllowResizingEnum.None;
            this.grdBase.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.None;
            this.grdBase.AutoResize = false;
            this.grdBase.BorderStyle = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.FixedSingle;
            this.grdBase.ColumnInfo = "10,1,0,0,0,90,Columns:";
            this.grdBase.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdBase.ExtendLastCol = true;
            this.grdBase.FocusRect = C1.Win.C1FlexGrid.FocusRectEnum.None;
            this.grdBase.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grdBase.HighLight = C1.Win.C1FlexGrid.HighLightEnum.WithFocus;
            this.grdBase.Location = new System.Drawing.Point(0, 0);
            this.grdBase.Margin = new System.Windows.Forms.Padding(4);
            this.grdBase.Name = "grdBase";
            this.grdBase.Rows.DefaultSize = 18;
            this.grdBase.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.grdBase.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.Cell;
            this.grdBase.ShowCellLabels = true;
            this.grdBase.Size = new System.Drawing.Size(248, 188);
            this.grdBase.StyleInfo = resources.GetString("grdBase.StyleInfo");
            this.grdBase.TabIndex = 0;
            this.grdBase.AfterSelChange += new C1.Win.C1FlexGrid.RangeEventHandler(this.grdBase_AfterSelChange);
            this.grdBase.StartEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.grdBase_StartEdit);
            this.grdBase.AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.grdBase_AfterEdit);
            this.grdBase.LeaveEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.grdBase_LeaveEdit);
            this.grdBase.SetupEditor += new C1.Win.C1FlexGrid.RowColEventHandler(this.grdBase_SetupEditor);
            this.grdBase.ValidateEdit += new C1.Win.C1FlexGrid.ValidateEditEventHandler(this.grdBase_ValidateEdit);
            this.grdBase.ChangeEdit += new System.EventHandler(this.grdBase_ChangeEdit);
            this.grdBase.KeyDownEdit += new C1.Win.C1FlexGrid.KeyEditEventHandler(this.grdBase_KeyDownEdit);
            this.grdBase.KeyPressEdit += new C1.Win.C1FlexGrid.KeyPressEditEventHandler(this.grdBase_KeyPressEdit);
            this.grdBase.Enter += new System.EventHandler(this.grdBase_Enter);
            this.grdBase.KeyDown += new System.Windows.Forms.KeyEventHandler(this.grdBase_KeyDown);
            this.grdBase.Leave += new System.EventHandler(this.grdBase_Leave);
            this.grdBase.MouseDown += new System.Windows.Forms.MouseEventHandler(this.grdBase_MouseDown);
            this.grdBase.MouseMove += new System.Windows.Forms.MouseEventHandler(this.grdBase_MouseMove);
            this.grdBase.Click += new System.EventHandler(this.GrdBase_Click);
            this.grdBase.DoubleClick += new System.EventHandler(this.GrdBase_DoubleClick);
            this.grdBase.Enter += new System.EventHandler(this.GrdBase_Enter);
            // 
            // BaseGrid
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.grdBase);
            this.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "BaseGrid";
            this.Size = new System.Drawing.Size(248, 188);
            this.Enter += new System.EventHandler(this.BaseGrid_Enter);
            ((System.ComponentModel.ISupportInitialize)(this.grdBase)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
