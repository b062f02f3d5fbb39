namespace Ralsanex.FastReporter.ElvoNix
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using Ralsanex.FastReporter.Common.UI.Controls;
    using Ralsanex.FastReporter.ElvoNix.UI;

    /// <summary>
    /// Elvonix browser control: its layout (the generated designer part is not in the tree). It creates the control
    /// fields ElvoNixBrowser.cs declares and subscribes the handlers the other parts hold: the period and filter bar
    /// (collapsible, top), the selection bar and the grid, and the paging bar (bottom).
    /// </summary>
    public partial class ElvoNixBrowser
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.mainTableLayout = new TableLayoutPanel();
            this.topTableLayout = new TableLayoutPanel();
            this.splitContainer1 = new SplitContainer();
            this.grpDisplayFilter = new GroupBox();
            this.flpDisplayInformation = new Panel();
            this.panel3 = new Panel();
            this.label2 = new Label();
            this.cmbReportOn = new ComboBox();
            this.pnlDateRange = new Panel();
            this.dtFrom = new DateTimePicker();
            this.label4 = new Label();
            this.dtTo = new DateTimePicker();
            this.panel4 = new Panel();
            this.label6 = new Label();
            this.cmbDisplayView = new ComboBox();
            this.label3 = new Label();
            this.cmbGetMeasurementFilter = new PresentationControls.CheckBoxComboBox();
            this.label7 = new Label();
            this.cmbBusinessUnit = new PresentationControls.CheckBoxComboBox();
            this.pnlApplyButton = new Panel();
            this.btnApply = new Button();
            this.btnShowHide = new Button();
            this.pnlControlPanel = new Panel();
            this.pnlMeasurementTypeFilter = new Panel();
            this.chkSelectAll = new CheckBox();
            this.label5 = new Label();
            this.cmbSelectMeasurementFilter = new ComboBox();
            this.btnFilter = new Button();
            this.btnSelect = new Button();
            this.btnSelectMatching = new Button();
            this.lblNumberoftestSelected = new Label();
            this.lblhiddenMeasurements = new Label();
            this.pnlButtons = new Panel();
            this.btnRefresh = new Button();
            this.lblAutoRefresh = new Label();
            this.linkAutoRefresh = new LinkLabel();
            this.button2 = new Button();
            this.button3 = new Button();
            this.pnlDorlerexBrowserGrid = new Panel();
            this.grdElvoNixTable = new ExtendedGrid();
            this.filterOnColumnCtr = new FilterOnColumn();
            this.pnlNavigationPanel = new Panel();
            this.btnStart = new Button();
            this.btnPrevious = new Button();
            this.lblPage = new Label();
            this.cmbCurrentPage = new ComboBox();
            this.lblLastPage = new Label();
            this.btnNext = new Button();
            this.btnEnd = new Button();
            this.label1 = new Label();
            this.cmbDispayRows = new ComboBox();
            this.lblRecords = new Label();
            this.pictureBox1 = new PictureBox();
            this.groupBox1 = new GroupBox();
            this.panel1 = new Panel();
            this.panel2 = new Panel();
            this.flowLayoutPanel1 = new Panel();
            this.objGridMeniStrip = new ContextMenuStrip(this.components);
            this.SuspendLayout();

            // Period and filter bar: fixed positions, as btnApply's panel is moved next to the date range at run time.
            this.label2.Text = "Report on";
            this.label2.AutoSize = true;
            this.label2.Location = new Point(0, 6);
            this.cmbReportOn.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbReportOn.Location = new Point(70, 2);
            this.cmbReportOn.Width = 120;
            this.cmbReportOn.SelectedIndexChanged += new EventHandler(this.cmbReportOn_SelectedIndexChanged);
            this.panel3.Controls.AddRange(new Control[] { this.label2, this.cmbReportOn });
            this.panel3.SetBounds(4, 18, 195, 28);
            this.dtFrom.Format = DateTimePickerFormat.Short;
            this.dtFrom.SetBounds(0, 2, 100, 22);
            this.dtFrom.Validating += new System.ComponentModel.CancelEventHandler(this.dt_Validating);
            this.label4.Text = "-";
            this.label4.AutoSize = true;
            this.label4.Location = new Point(104, 6);
            this.dtTo.Format = DateTimePickerFormat.Short;
            this.dtTo.SetBounds(116, 2, 100, 22);
            this.dtTo.Validating += new System.ComponentModel.CancelEventHandler(this.dtTo_Validating);
            this.pnlDateRange.Controls.AddRange(new Control[] { this.dtFrom, this.label4, this.dtTo });
            this.pnlDateRange.SetBounds(200, 18, 220, 28);
            this.btnApply.Text = "Apply";
            this.btnApply.SetBounds(0, 1, 75, 24);
            this.btnApply.Click += new EventHandler(this.btnApply_Click);
            this.pnlApplyButton.Controls.Add(this.btnApply);
            this.pnlApplyButton.SetBounds(200, 18, 80, 28);
            this.label3.Text = "Measurement";
            this.label3.AutoSize = true;
            this.label3.Location = new Point(0, 6);
            this.cmbGetMeasurementFilter.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbGetMeasurementFilter.SetBounds(85, 2, 150, 22);
            this.cmbGetMeasurementFilter.CheckBoxCheckedChanged += new EventHandler(this.cmbGetMeasurementFilter_CheckBoxCheckedChanged);
            this.label7.Text = "Business unit";
            this.label7.AutoSize = true;
            this.label7.Location = new Point(245, 6);
            this.cmbBusinessUnit.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbBusinessUnit.SetBounds(330, 2, 150, 22);
            this.label6.Text = "Display";
            this.label6.AutoSize = true;
            this.label6.Location = new Point(490, 6);
            this.cmbDisplayView.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbDisplayView.SetBounds(545, 2, 120, 22);
            this.panel4.Controls.AddRange(new Control[] { this.label3, this.cmbGetMeasurementFilter, this.label7, this.cmbBusinessUnit, this.label6, this.cmbDisplayView });
            this.panel4.SetBounds(4, 50, 680, 28);
            this.flpDisplayInformation.Controls.AddRange(new Control[] { this.panel3, this.pnlDateRange, this.pnlApplyButton, this.panel4 });
            this.flpDisplayInformation.Dock = DockStyle.Fill;
            this.flpDisplayInformation.Resize += new EventHandler(this.flpDisplayInformation_Resize);
            this.grpDisplayFilter.Text = "Filter";
            this.grpDisplayFilter.Dock = DockStyle.Fill;
            this.grpDisplayFilter.Controls.Add(this.flpDisplayInformation);
            this.topTableLayout.ColumnCount = 1;
            this.topTableLayout.RowCount = 1;
            this.topTableLayout.Dock = DockStyle.Fill;
            this.topTableLayout.Controls.Add(this.grpDisplayFilter, 0, 0);

            // Selection bar above the grid.
            this.chkSelectAll.AutoSize = true;
            this.chkSelectAll.Location = new Point(6, 8);
            this.chkSelectAll.CheckedChanged += new EventHandler(this.chkSelectAll_CheckedChanged);
            this.label5.Text = "Select";
            this.label5.AutoSize = true;
            this.label5.Location = new Point(28, 8);
            this.cmbSelectMeasurementFilter.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbSelectMeasurementFilter.SetBounds(75, 4, 110, 22);
            this.cmbSelectMeasurementFilter.SelectedIndexChanged += new EventHandler(this.cmbSelectMeasurementFilter_SelectedIndexChanged);
            this.pnlMeasurementTypeFilter.SetBounds(190, 0, 10, 30);
            this.btnFilter.Text = "Filter";
            this.btnFilter.SetBounds(5, 3, 60, 24);
            this.btnFilter.Click += new EventHandler(this.btnFilter_Click);
            this.btnSelect.Text = "Select";
            this.btnSelect.SetBounds(70, 3, 60, 24);
            this.btnSelect.Click += new EventHandler(this.btnSelect_Click);
            this.btnSelectMatching.Text = "Select matching";
            this.btnSelectMatching.SetBounds(135, 3, 105, 24);
            this.btnSelectMatching.Enabled = false;
            this.btnSelectMatching.Click += new EventHandler(this.btnSelectMatching_Click);
            this.lblNumberoftestSelected.AutoSize = true;
            this.lblNumberoftestSelected.Location = new Point(250, 8);
            this.lblhiddenMeasurements.AutoSize = true;
            this.lblhiddenMeasurements.Location = new Point(400, 8);
            this.btnRefresh.Text = "Refresh";
            this.btnRefresh.SetBounds(520, 3, 70, 24);
            this.btnRefresh.Click += new EventHandler(this.btnRefresh_Click);
            this.lblAutoRefresh.AutoSize = true;
            this.lblAutoRefresh.Location = new Point(650, 8);
            this.linkAutoRefresh.AutoSize = true;
            this.linkAutoRefresh.Location = new Point(755, 8);
            this.linkAutoRefresh.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            this.button3.Text = "Hide";
            this.button3.SetBounds(595, 3, 50, 24);
            this.button3.Click += new EventHandler(this.btnHideBrowser_Click);
            this.button2.Visible = false;
            // The bar's buttons follow the type filter (the code moves pnlButtons to its right edge); the bar scrolls
            // sideways when a wide filter leaves them past the browser's width.
            this.pnlButtons.Controls.AddRange(new Control[] { this.btnFilter, this.btnSelect, this.btnSelectMatching, this.lblNumberoftestSelected, this.lblhiddenMeasurements, this.btnRefresh, this.button3, this.lblAutoRefresh, this.linkAutoRefresh, this.button2 });
            this.pnlButtons.SetBounds(190, 0, 920, 30);
            this.pnlControlPanel.Controls.AddRange(new Control[] { this.chkSelectAll, this.label5, this.cmbSelectMeasurementFilter, this.pnlMeasurementTypeFilter, this.pnlButtons });
            this.pnlControlPanel.AutoScroll = true;
            this.pnlControlPanel.Dock = DockStyle.Top;
            this.pnlControlPanel.Height = 48;

            // The grid, and the column filter drop-down shown over it.
            this.grdElvoNixTable.Dock = DockStyle.Fill;
            this.grdElvoNixTable.ContextMenuStrip = this.objGridMeniStrip;
            // Two header rows: each identifier's caption over its Name and Value sub-headers (row 1).
            this.grdElvoNixTable.Rows.Fixed = 2;
            // No fixed column: every column is a named data column (the select column first).
            this.grdElvoNixTable.Cols.Fixed = 0;
            this.grdElvoNixTable.AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.grdElvoNixTable_AfterEdit);
            this.grdElvoNixTable.AfterResizeColumn += new C1.Win.C1FlexGrid.RowColEventHandler(this.grdElvoNixTable_AfterResizeColumn);
            this.grdElvoNixTable.AfterDragColumn += new C1.Win.C1FlexGrid.DragRowColEventHandler(this.grdElvoNixTable_AfterDragColumn);
            this.grdElvoNixTable.BeforeScroll += new C1.Win.C1FlexGrid.RangeEventHandler(this.grdElvoNixTable_BeforeScroll);
            this.grdElvoNixTable.MouseClick += new MouseEventHandler(this.grdElvoNixTable_MouseClick);
            this.grdElvoNixTable.MouseDown += new MouseEventHandler(this.grdElvoNixTable_MouseDown);
            this.grdElvoNixTable.KeyUp += new KeyEventHandler(this.grdElvoNixTable_KeyUp);
            this.grdElvoNixTable.Leave += new EventHandler(this.grdElvoNixTable_Leave);
            this.filterOnColumnCtr.Visible = false;
            this.filterOnColumnCtr.VisibleChanged += new EventHandler(this.filterOnColumnCtr_VisibleChanged);
            this.pnlDorlerexBrowserGrid.Controls.Add(this.filterOnColumnCtr);
            this.pnlDorlerexBrowserGrid.Controls.Add(this.grdElvoNixTable);
            this.pnlDorlerexBrowserGrid.Controls.Add(this.pnlControlPanel);
            this.pnlDorlerexBrowserGrid.Dock = DockStyle.Fill;

            // The filter bar collapses into Panel1 (btnShowHide); the grid fills Panel2.
            this.splitContainer1.Orientation = Orientation.Horizontal;
            this.splitContainer1.Dock = DockStyle.Fill;
            this.splitContainer1.FixedPanel = FixedPanel.Panel1;
            this.splitContainer1.Panel1.Controls.Add(this.topTableLayout);
            this.splitContainer1.Panel2.Controls.Add(this.pnlDorlerexBrowserGrid);
            this.btnShowHide.Image = Properties.Resources.UPARROW;
            this.btnShowHide.Dock = DockStyle.Top;
            this.btnShowHide.Height = 12;
            this.btnShowHide.Click += new EventHandler(this.button1_Click_1);

            // Paging bar.
            this.btnStart.Image = Properties.Resources.Start;
            this.btnStart.SetBounds(4, 3, 28, 24);
            this.btnStart.Click += new EventHandler(this.btnStart_Click);
            this.btnPrevious.Image = Properties.Resources.Previous;
            this.btnPrevious.SetBounds(34, 3, 28, 24);
            this.btnPrevious.Click += new EventHandler(this.btnPrevious_Click);
            this.lblPage.Text = "Page";
            this.lblPage.AutoSize = true;
            this.lblPage.Location = new Point(68, 8);
            this.cmbCurrentPage.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbCurrentPage.SetBounds(105, 4, 60, 22);
            this.cmbCurrentPage.SelectedIndexChanged += new EventHandler(this.cmbCurrentPage_SelectedIndexChanged);
            this.lblLastPage.AutoSize = true;
            this.lblLastPage.Location = new Point(170, 8);
            this.btnNext.Image = Properties.Resources.Next;
            this.btnNext.SetBounds(230, 3, 28, 24);
            this.btnNext.Click += new EventHandler(this.btnNext_Click);
            this.btnEnd.Image = Properties.Resources.End;
            this.btnEnd.SetBounds(260, 3, 28, 24);
            this.btnEnd.Click += new EventHandler(this.btnEnd_Click);
            this.label1.Text = "Rows per page";
            this.label1.AutoSize = true;
            this.label1.Location = new Point(300, 8);
            this.cmbDispayRows.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbDispayRows.Items.AddRange(new object[] { "25", "50", "100", "200" });
            this.cmbDispayRows.SetBounds(390, 4, 60, 22);
            this.cmbDispayRows.SelectedIndexChanged += new EventHandler(this.cmbDispayRows_SelectedIndexChanged);
            this.lblRecords.AutoSize = true;
            this.lblRecords.Location = new Point(460, 8);
            this.pictureBox1.Visible = false;
            this.pnlNavigationPanel.Controls.AddRange(new Control[] { this.btnStart, this.btnPrevious, this.lblPage, this.cmbCurrentPage, this.lblLastPage, this.btnNext, this.btnEnd, this.label1, this.cmbDispayRows, this.lblRecords, this.pictureBox1 });
            this.pnlNavigationPanel.Dock = DockStyle.Fill;
            this.pnlNavigationPanel.Height = 30;

            this.mainTableLayout.ColumnCount = 1;
            this.mainTableLayout.RowCount = 3;
            this.mainTableLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 12F));
            this.mainTableLayout.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.mainTableLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 32F));
            this.mainTableLayout.Dock = DockStyle.Fill;
            this.mainTableLayout.Controls.Add(this.btnShowHide, 0, 0);
            this.mainTableLayout.Controls.Add(this.splitContainer1, 0, 1);
            this.mainTableLayout.Controls.Add(this.pnlNavigationPanel, 0, 2);

            // Containers the layout above does not need stay empty and hidden.
            this.groupBox1.Visible = this.panel1.Visible = this.panel2.Visible = this.flowLayoutPanel1.Visible = false;
            this.Controls.Add(this.mainTableLayout);
            this.Name = "ElvoNixBrowser";
            this.Size = new Size(900, 500);
            this.Leave += new EventHandler(this.ElvoNixBrowser_Leave);
            this.ResumeLayout(false);
            this.splitContainer1.SplitterDistance = 90;
        }
    }
}
