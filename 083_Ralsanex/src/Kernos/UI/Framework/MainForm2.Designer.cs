namespace Ralsanex.Kernos.UI.Framework
{
    partial class MainForm2
    {
        private XStatusStrip m_statusStrip;
        private Ralsanex.Kernos.Windows.Controls.XTableLayoutPanel m_sidePanelTableLayout;
        private Ralsanex.Kernos.UI.Framework.Controls.TitleBar m_titleBar;
        private Ralsanex.Kernos.UI.Framework.Controls.NavigableSidePanel m_navigableSidePanel;
        private System.Windows.Forms.Panel m_applicationWorkspaceAreaPanel;
        private Ralsanex.Kernos.UI.Framework.Controls.SidePanel m_sidePanel;
        private System.Windows.Forms.TableLayoutPanel m_sidePanelNavigableAreaTableLayout;
        private Ralsanex.Kernos.UI.Framework.Controls.ToolBarPanel m_toolBarPanel;

        private void InitializeComponent()
        {
            Ralsanex.Kernos.UI.Framework.Controls.StaticLocationToolbarLayoutManager staticLocationToolbarLayoutManager1 = new Ralsanex.Kernos.UI.Framework.Controls.StaticLocationToolbarLayoutManager();
            this.m_statusStrip = new XStatusStrip();
            this.m_sidePanelTableLayout = new Ralsanex.Kernos.Windows.Controls.XTableLayoutPanel();
            this.m_titleBar = new Ralsanex.Kernos.UI.Framework.Controls.TitleBar();
            this.m_navigableSidePanel = new Ralsanex.Kernos.UI.Framework.Controls.NavigableSidePanel();
            this.m_sidePanelNavigableAreaTableLayout = new System.Windows.Forms.TableLayoutPanel();
            this.m_toolBarPanel = new Ralsanex.Kernos.UI.Framework.Controls.ToolBarPanel();
            this.m_sidePanel = new Ralsanex.Kernos.UI.Framework.Controls.SidePanel();
            this.m_applicationWorkspaceAreaPanel = new System.Windows.Forms.Panel();
            this.m_sidePanelTableLayout.SuspendLayout();
            this.m_navigableSidePanel.SuspendLayout();
            this.m_sidePanelNavigableAreaTableLayout.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_statusStrip
            // 
            this.m_statusStrip.AutoSize = false;
            this.m_statusStrip.Location = new System.Drawing.Point(0, 574);
            this.m_statusStrip.Name = "m_statusStrip";
            this.m_statusStrip.Size = new System.Drawing.Size(847, 22);
            this.m_statusStrip.TabIndex = 1;
            this.m_statusStrip.Text = "statusStrip1";
            // 
            // m_sidePanelTableLayout
            // 
            this.m_sidePanelTableLayout.ColumnCount = 1;
            this.m_sidePanelTableLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_sidePanelTableLayout.Controls.Add(this.m_titleBar, 0, 0);
            this.m_sidePanelTableLayout.Controls.Add(this.m_navigableSidePanel, 0, 1);
            this.m_sidePanelTableLayout.Dock = System.Windows.Forms.DockStyle.Right;
            this.m_sidePanelTableLayout.Location = new System.Drawing.Point(719, 0);
            this.m_sidePanelTableLayout.Name = "m_sidePanelTableLayout";
            this.m_sidePanelTableLayout.RowCount = 2;
            this.m_sidePanelTableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_sidePanelTableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_sidePanelTableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_sidePanelTableLayout.Size = new System.Drawing.Size(128, 574);
            this.m_sidePanelTableLayout.TabIndex = 3;
            // 
            // m_titleBar
            // 
            this.m_titleBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_titleBar.BackColor = System.Drawing.Color.FromArgb(16, 55, 124);
            this.m_titleBar.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.m_titleBar.Location = new System.Drawing.Point(0, 0);
            this.m_titleBar.Margin = new System.Windows.Forms.Padding(0);
            this.m_titleBar.Name = "m_titleBar";
            this.m_titleBar.Size = new System.Drawing.Size(128, 38);
            this.m_titleBar.TabIndex = 0;
            // 
            // m_navigableSidePanel
            // 
            this.m_navigableSidePanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_navigableSidePanel.BackColor = System.Drawing.Color.FromArgb(16, 55, 124);
            this.m_navigableSidePanel.Controls.Add(this.m_sidePanelNavigableAreaTableLayout);
            this.m_navigableSidePanel.DisableProcessDialogKey = false;
            this.m_navigableSidePanel.HighlightColor = System.Drawing.Color.FromArgb(255, 211, 147);
            this.m_navigableSidePanel.Location = new System.Drawing.Point(0, 38);
            this.m_navigableSidePanel.Margin = new System.Windows.Forms.Padding(0);
            this.m_navigableSidePanel.Name = "m_navigableSidePanel";
            this.m_navigableSidePanel.Padding = new System.Windows.Forms.Padding(4);
            this.m_navigableSidePanel.Size = new System.Drawing.Size(128, 536);
            this.m_navigableSidePanel.SupportDownKeyNavigation = true;
            this.m_navigableSidePanel.SupportLeftKeyNavigation = true;
            this.m_navigableSidePanel.SupportRightKeyNavigation = true;
            this.m_navigableSidePanel.SupportUpKeyNavigation = true;
            this.m_navigableSidePanel.TabIndex = 2;
            this.m_navigableSidePanel.ZoneNavigationEnabled = true;
            // 
            // m_sidePanelNavigableAreaTableLayout
            // 
            this.m_sidePanelNavigableAreaTableLayout.BackColor = System.Drawing.Color.Transparent;
            this.m_sidePanelNavigableAreaTableLayout.ColumnCount = 1;
            this.m_sidePanelNavigableAreaTableLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_sidePanelNavigableAreaTableLayout.Controls.Add(this.m_toolBarPanel, 0, 1);
            this.m_sidePanelNavigableAreaTableLayout.Controls.Add(this.m_sidePanel, 0, 0);
            this.m_sidePanelNavigableAreaTableLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_sidePanelNavigableAreaTableLayout.Location = new System.Drawing.Point(4, 4);
            this.m_sidePanelNavigableAreaTableLayout.Name = "m_sidePanelNavigableAreaTableLayout";
            this.m_sidePanelNavigableAreaTableLayout.RowCount = 2;
            this.m_sidePanelNavigableAreaTableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_sidePanelNavigableAreaTableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_sidePanelNavigableAreaTableLayout.Size = new System.Drawing.Size(120, 528);
            this.m_sidePanelNavigableAreaTableLayout.TabIndex = 0;
            // 
            // m_toolBarPanel
            // 
            this.m_toolBarPanel.BackColor = System.Drawing.Color.Transparent;
            this.m_toolBarPanel.Collapsed = false;
            this.m_toolBarPanel.Font = new System.Drawing.Font("Tahoma", 8F);
            this.m_toolBarPanel.GridCellSize = new System.Drawing.Size(40, 40);
            this.m_toolBarPanel.KeypadNavigationEnabled = false;
            this.m_toolBarPanel.Location = new System.Drawing.Point(0, 486);
            this.m_toolBarPanel.Margin = new System.Windows.Forms.Padding(0);
            this.m_toolBarPanel.Margins = new System.Drawing.Printing.Margins(2, 2, 0, 2);
            this.m_toolBarPanel.Name = "m_toolBarPanel";
            this.m_toolBarPanel.Size = new System.Drawing.Size(120, 42);
            this.m_toolBarPanel.TabIndex = 5;
            this.m_toolBarPanel.ToolbarButtonDisabledStyle = Ralsanex.Kernos.UI.Framework.Controls.ToolbarButtonDisabledStyle.Default;
            this.m_toolBarPanel.ToolbarLayoutManager = staticLocationToolbarLayoutManager1;
            // 
            // m_sidePanel
            // 
            this.m_sidePanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_sidePanel.BackColor = System.Drawing.Color.Transparent;
            this.m_sidePanel.Location = new System.Drawing.Point(0, 0);
            this.m_sidePanel.Margin = new System.Windows.Forms.Padding(0);
            this.m_sidePanel.Name = "m_sidePanel";
            this.m_sidePanel.Size = new System.Drawing.Size(120, 486);
            this.m_sidePanel.TabIndex = 0;
            // 
            // m_applicationWorkspaceAreaPanel
            // 
            this.m_applicationWorkspaceAreaPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_applicationWorkspaceAreaPanel.Location = new System.Drawing.Point(0, 0);
            this.m_applicationWorkspaceAreaPanel.Margin = new System.Windows.Forms.Padding(0);
            this.m_applicationWorkspaceAreaPanel.Name = "m_applicationWorkspaceAreaPanel";
            this.m_applicationWorkspaceAreaPanel.Size = new System.Drawing.Size(719, 574);
            this.m_applicationWorkspaceAreaPanel.TabIndex = 4;
            // 
            // MainForm2
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.ClientSize = new System.Drawing.Size(847, 596);
            this.Controls.Add(this.m_applicationWorkspaceAreaPanel);
            this.Controls.Add(this.m_sidePanelTableLayout);
            this.Controls.Add(this.m_statusStrip);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "MainForm2";
            this.Text = "Title";
            this.m_sidePanelTableLayout.ResumeLayout(false);
            this.m_navigableSidePanel.ResumeLayout(false);
            this.m_sidePanelNavigableAreaTableLayout.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
