namespace Ralsanex.Protocol.Application.Framework {
    using System.Windows.Forms;

    partial class ReportOpenPage {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.m_btnOpen = new Ralsanex.Kernos.Windows.Controls.XButton();
            this.m_cbMediaSelector = new Ralsanex.Kernos.Windows.Controls.XTouchComboBox();
            this.m_lblMediaSelector = new Ralsanex.Protocol.Application.UI.XTransparentLabel();
            this.m_lstFiles = new Ralsanex.Kernos.Windows.Controls.XSortableDetailedListView();
            this.m_scrollerControl = new Ralsanex.Kernos.Windows.Controls.ScrollerControl();
            this.m_dgcFileNames = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SuspendLayout();
            // 
            // m_btnOpen
            // 
            this.m_btnOpen.AnimationColor = System.Drawing.Color.FromArgb(((int)(((byte)(166)))), ((int)(((byte)(224)))), ((int)(((byte)(166)))));
            this.m_btnOpen.AnimationFrameDuration = 100;
            this.m_btnOpen.AnimationOnClick = false;
            this.m_btnOpen.AvsRegistrationName = "m_btnCopy";
            this.m_btnOpen.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_btnOpen.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_btnOpen.Location = new System.Drawing.Point(8, 279);
            this.m_btnOpen.Name = "m_btnOpen";
            this.m_btnOpen.NumberOfAnimationFrames = 10;
            this.m_btnOpen.RepeatKeyboardClick = false;
            this.m_btnOpen.RepeatMouseClick = false;
            this.m_btnOpen.Size = new System.Drawing.Size(107, 32);
            this.m_btnOpen.TabIndex = 36;
            this.m_btnOpen.Text = "[Open]";
            this.m_btnOpen.UseVisualStyleBackColor = true;
            // 
            // m_cbMediaSelector
            // 
            this.m_cbMediaSelector.AvsRegistrationName = "m_cbMediaSelector";
            this.m_cbMediaSelector.DropDownHeight = 243;
            this.m_cbMediaSelector.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbMediaSelector.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_cbMediaSelector.FormattingEnabled = true;
            this.m_cbMediaSelector.Location = new System.Drawing.Point(67, 14);
            this.m_cbMediaSelector.Name = "m_cbMediaSelector";
            this.m_cbMediaSelector.NavigationStopCriteria = Ralsanex.Kernos.Windows.Controls.NavigationStopCriteria.UseTabStop;
            this.m_cbMediaSelector.ReadOnly = false;
            this.m_cbMediaSelector.Size = new System.Drawing.Size(171, 23);
            this.m_cbMediaSelector.TabIndex = 29;
            // 
            // m_lblMediaSelector
            // 
            this.m_lblMediaSelector.AutoSize = true;
            this.m_lblMediaSelector.AvsRegistrationName = "XTransparentLabel";
            this.m_lblMediaSelector.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblMediaSelector.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_lblMediaSelector.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblMediaSelector.Location = new System.Drawing.Point(8, 17);
            this.m_lblMediaSelector.Name = "m_lblMediaSelector";
            this.m_lblMediaSelector.Size = new System.Drawing.Size(38, 14);
            this.m_lblMediaSelector.TabIndex = 26;
            this.m_lblMediaSelector.Text = "Media";
            // 
            // m_lstFiles
            // 
            this.m_lstFiles.AlignmentHeader = System.Drawing.StringAlignment.Near;
            this.m_lstFiles.AlignmentItems = System.Drawing.StringAlignment.Near;
            this.m_lstFiles.AutoAlternateRowsBackColor = false;
            this.m_lstFiles.ColumnHeadersHeight = 30;
            this.m_lstFiles.DrawEditionArrow = true;
            this.m_lstFiles.ItemHeight = 32;
            this.m_lstFiles.Location = new System.Drawing.Point(5, 46);
            this.m_lstFiles.MultiSelectable = false;
            this.m_lstFiles.Name = "m_lstFiles";
            this.m_lstFiles.ScrollerControl = this.m_scrollerControl;
            this.m_lstFiles.Selectable = false;
            this.m_lstFiles.SelectItemOnMouseMove = false;
            this.m_lstFiles.ShowColumnHeaders = true;
            this.m_lstFiles.Size = new System.Drawing.Size(554, 225);
            this.m_lstFiles.TabIndex = 71;
            this.m_lstFiles.Text = "xSortableDetailedListView1";
            this.m_lstFiles.TimedUpdates = false;
            this.m_lstFiles.UpdatesInterval = 1000;
            this.m_lstFiles.AllowKeypadNavigation = true;
            this.m_lstFiles.CursorNavigation = true;
            this.m_lstFiles.AutoScroll = true;
            // 
            // m_scrollerControl
            // 
            this.m_scrollerControl.AvsRegistrationName = null;
            this.m_scrollerControl.LineScrolling = true;
            this.m_scrollerControl.Location = new System.Drawing.Point(556, 46);
            this.m_scrollerControl.MaxPosition = 0;
            this.m_scrollerControl.Name = "m_scrollerControl";
            this.m_scrollerControl.Size = new System.Drawing.Size(50, 225);
            this.m_scrollerControl.TabIndex = 72;
            this.m_scrollerControl.TabStop = false;
            // 
            // m_dgcFileNames
            // 
            this.m_dgcFileNames.HeaderText = "File Column";
            this.m_dgcFileNames.Name = "m_dgcFileNames";
            this.m_dgcFileNames.ReadOnly = true;
            this.m_dgcFileNames.Width = 550;
            // 
            // ReportOpenPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.Controls.Add(this.m_scrollerControl);
            this.Controls.Add(this.m_lstFiles);
            this.Controls.Add(this.m_btnOpen);
            this.Controls.Add(this.m_cbMediaSelector);
            this.Controls.Add(this.m_lblMediaSelector);
            this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "ReportOpenPage";
            this.Size = new System.Drawing.Size(616, 360);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Ralsanex.Kernos.Windows.Controls.XTouchComboBox m_cbMediaSelector;
        private Ralsanex.Protocol.Application.UI.XTransparentLabel m_lblMediaSelector;
        private Ralsanex.Kernos.Windows.Controls.XButton m_btnOpen;
        private Ralsanex.Kernos.Windows.Controls.XSortableDetailedListView m_lstFiles;
        private Ralsanex.Kernos.Windows.Controls.ScrollerControl m_scrollerControl;
        private System.Windows.Forms.DataGridViewTextBoxColumn m_dgcFileNames;
    }
}
