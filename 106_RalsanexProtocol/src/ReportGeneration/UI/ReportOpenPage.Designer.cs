namespace Ralsanex.Protocol.ReportGeneration.UI
{
    partial class ReportOpenPage
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_btnOpen = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIButton();
            this.m_lblMedia = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_cbMediaSelector = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIComboBox();
            this.m_dgvFileList = new Ralsanex.Kernos.Windows.Controls.XSortableDetailedListView();
            this.m_scrollerControl = new Ralsanex.Kernos.Windows.Controls.ScrollerControl();
            this.SuspendLayout();
            // 
            // m_btnOpen
            // 
            this.m_btnOpen.AvsRegistrationName = null;
            this.m_btnOpen.ControlIDString = "SaveReportbutton";
            this.m_btnOpen.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_btnOpen.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_btnOpen.Label = null;
            this.m_btnOpen.Location = new System.Drawing.Point(5, 279);
            this.m_btnOpen.Name = "m_btnOpen";
            this.m_btnOpen.Size = new System.Drawing.Size(104, 32);
            this.m_btnOpen.TabIndex = 44;
            this.m_btnOpen.Text = "Open";
            this.m_btnOpen.UseVisualStyleBackColor = true;
            this.m_btnOpen.Click += new System.EventHandler(this.m_btnOpen_Click);
            // 
            // m_lblMedia
            // 
            this.m_lblMedia.AutoSize = true;
            this.m_lblMedia.AvsRegistrationName = null;
            this.m_lblMedia.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblMedia.ControlIDString = "FileNameLabel";
            this.m_lblMedia.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblMedia.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblMedia.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblMedia.Location = new System.Drawing.Point(5, 20);
            this.m_lblMedia.Name = "m_lblMedia";
            this.m_lblMedia.Size = new System.Drawing.Size(42, 14);
            this.m_lblMedia.TabIndex = 25;
            this.m_lblMedia.Text = "Media:";
            // 
            // m_cbMediaSelector
            // 
            this.m_cbMediaSelector.AvsRegistrationName = null;
            this.m_cbMediaSelector.BackColor = System.Drawing.Color.White;
            this.m_cbMediaSelector.ControlIDString = "SaveTo";
            this.m_cbMediaSelector.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_cbMediaSelector.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbMediaSelector.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_cbMediaSelector.FormattingEnabled = true;
            this.m_cbMediaSelector.Label = null;
            this.m_cbMediaSelector.Location = new System.Drawing.Point(104, 16);
            this.m_cbMediaSelector.Name = "m_cbMediaSelector";
            this.m_cbMediaSelector.Size = new System.Drawing.Size(174, 23);
            this.m_cbMediaSelector.TabIndex = 42;
            this.m_cbMediaSelector.SelectedIndexChanged += new System.EventHandler(this.m_cbMediaSelector_SelectedIndexChanged);
            // 
            // m_dgvFileList
            // 
            this.m_dgvFileList.AlignmentHeader = System.Drawing.StringAlignment.Near;
            this.m_dgvFileList.AlignmentItems = System.Drawing.StringAlignment.Near;
            this.m_dgvFileList.AutoAlternateRowsBackColor = false;
            this.m_dgvFileList.ColumnHeadersHeight = 30;
            this.m_dgvFileList.DrawEditionArrow = true;
            this.m_dgvFileList.ItemHeight = 32;
            this.m_dgvFileList.Location = new System.Drawing.Point(5, 46);
            this.m_dgvFileList.MultiSelectable = false;
            this.m_dgvFileList.Name = "m_dgvFileList";
            this.m_dgvFileList.ScrollerControl = this.m_scrollerControl;
            this.m_dgvFileList.Selectable = false;
            this.m_dgvFileList.SelectItemOnMouseMove = false;
            this.m_dgvFileList.ShowColumnHeaders = true;
            this.m_dgvFileList.Size = new System.Drawing.Size(554, 225);
            this.m_dgvFileList.TabIndex = 73;
            this.m_dgvFileList.Text = "xSortableDetailedListView1";
            this.m_dgvFileList.TimedUpdates = false;
            this.m_dgvFileList.UpdatesInterval = 1000;
            this.m_dgvFileList.AllowKeypadNavigation = true;
            this.m_dgvFileList.CursorNavigation = true;
            this.m_dgvFileList.Click += new System.EventHandler(this.m_dgvFileList_Click);
            // 
            // m_scrollerControl
            // 
            this.m_scrollerControl.AvsRegistrationName = null;
            this.m_scrollerControl.LineScrolling = true;
            this.m_scrollerControl.Location = new System.Drawing.Point(556, 46);
            this.m_scrollerControl.MaxPosition = 0;
            this.m_scrollerControl.Name = "m_scrollerControl";
            this.m_scrollerControl.Size = new System.Drawing.Size(50, 225);
            this.m_scrollerControl.TabIndex = 74;
            this.m_scrollerControl.TabStop = false;
            // 
            // ReportOpenPage
            // 
            this.Controls.Add(this.m_scrollerControl);
            this.Controls.Add(this.m_dgvFileList);
            this.Controls.Add(this.m_btnOpen);
            this.Controls.Add(this.m_cbMediaSelector);
            this.Controls.Add(this.m_lblMedia);
            this.Name = "ReportOpenPage";
            this.Size = new System.Drawing.Size(616, 348);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private Ralsanex.Protocol.Services.UI.Controls.A200CompUIButton m_btnOpen;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblMedia;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUIComboBox m_cbMediaSelector;
        private Ralsanex.Kernos.Windows.Controls.XSortableDetailedListView m_dgvFileList;
        private Ralsanex.Kernos.Windows.Controls.ScrollerControl m_scrollerControl;
    }
}
