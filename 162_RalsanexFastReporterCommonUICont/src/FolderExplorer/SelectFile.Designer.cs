namespace Ralsanex.FastReporter.Common.UI.Controls.FolderExplorer
{
    partial class SelectFile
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectFile));
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.advTreeFolders = new DevComponents.AdvTree.AdvTree();
            this.nodeConnector1 = new DevComponents.AdvTree.NodeConnector();
            this.elementStyle1 = new DevComponents.DotNetBar.ElementStyle();
            this.advTreeDetails = new DevComponents.AdvTree.AdvTree();
            this.nodeConnector2 = new DevComponents.AdvTree.NodeConnector();
            this.elementStyle2 = new DevComponents.DotNetBar.ElementStyle();
            this.txtPath = new System.Windows.Forms.TextBox();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.pnlMain = new System.Windows.Forms.Panel();
            this.pnlContent = new System.Windows.Forms.Panel();
            this.scList = new System.Windows.Forms.SplitContainer();
            this.pnlTop = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.advTreeFolders)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.advTreeDetails)).BeginInit();
            this.pnlMain.SuspendLayout();
            this.pnlContent.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.scList)).BeginInit();
            this.scList.SuspendLayout();
            this.pnlTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "RPT.ico");
            this.imageList1.Images.SetKeyName(1, "folderOpen.ico");
            this.imageList1.Images.SetKeyName(2, "share.ico");
            this.imageList1.Images.SetKeyName(3, "Excel.ico");
            // 
            // advTreeFolders
            // 
            this.advTreeFolders.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
            this.advTreeFolders.AllowDrop = false;
            this.advTreeFolders.AllowExternalDrop = false;
            this.advTreeFolders.AllowUserToResizeColumns = false;
            this.advTreeFolders.BackColor = System.Drawing.SystemColors.Window;
            this.advTreeFolders.BackgroundStyle.Class = "TreeBorderKey";
            this.advTreeFolders.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.advTreeFolders.ColumnsVisible = false;
            this.advTreeFolders.Dock = System.Windows.Forms.DockStyle.Fill;
            this.advTreeFolders.DragDropEnabled = false;
            this.advTreeFolders.DragDropNodeCopyEnabled = false;
            this.advTreeFolders.GridColumnLines = false;
            this.advTreeFolders.HotTracking = true;
            this.advTreeFolders.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            this.advTreeFolders.Location = new System.Drawing.Point(3, 3);
            this.advTreeFolders.Name = "advTreeFolders";
            this.advTreeFolders.NodesConnector = this.nodeConnector1;
            this.advTreeFolders.NodeStyle = this.elementStyle1;
            this.advTreeFolders.Size = new System.Drawing.Size(152, 341);
            this.advTreeFolders.Styles.Add(this.elementStyle1);
            this.advTreeFolders.TabIndex = 0;
            this.advTreeFolders.PathSeparator = "\\";
            this.advTreeFolders.SelectionChanged += new System.EventHandler(this.advTreeFolders_SelectionChanged);
            // 
            // nodeConnector1
            // 
            this.nodeConnector1.LineColor = System.Drawing.SystemColors.ControlText;
            // 
            // elementStyle1
            // 
            this.elementStyle1.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.elementStyle1.Name = "elementStyle1";
            this.elementStyle1.TextColor = System.Drawing.SystemColors.ControlText;
            // 
            // advTreeDetails
            // 
            this.advTreeDetails.BackgroundStyle.Class = "TreeBorderKey";
            this.advTreeDetails.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.advTreeDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.advTreeDetails.DoubleClickTogglesNode = false;
            this.advTreeDetails.DragDropEnabled = false;
            this.advTreeDetails.DragDropNodeCopyEnabled = false;
            this.advTreeDetails.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            this.advTreeDetails.Location = new System.Drawing.Point(161, 3);
            this.advTreeDetails.Name = "advTreeDetails";
            this.advTreeDetails.NodesConnector = this.nodeConnector2;
            this.advTreeDetails.NodeStyle = this.elementStyle2;
            this.advTreeDetails.PathSeparator = ";";
            this.advTreeDetails.Size = new System.Drawing.Size(364, 341);
            this.advTreeDetails.Styles.Add(this.elementStyle2);
            this.advTreeDetails.TabIndex = 1;
            this.advTreeDetails.TileSize = new System.Drawing.Size(300, 30);
            this.advTreeDetails.SelectionChanged += new System.EventHandler(this.advTreeDetails_SelectionChanged);
            // 
            // nodeConnector2
            // 
            this.nodeConnector2.LineColor = System.Drawing.SystemColors.ControlText;
            // 
            // elementStyle2
            // 
            this.elementStyle2.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.elementStyle2.Name = "elementStyle2";
            this.elementStyle2.TextColor = System.Drawing.SystemColors.ControlText;
            this.elementStyle2.WordWrap = true;
            // 
            // txtPath
            // 
            this.txtPath.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtPath.Location = new System.Drawing.Point(8, 8);
            this.txtPath.Name = "txtPath";
            this.txtPath.ReadOnly = true;
            this.txtPath.Size = new System.Drawing.Size(416, 20);
            this.txtPath.TabIndex = 1;
            // 
            // btnBrowse
            // 
            this.btnBrowse.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btnBrowse.Location = new System.Drawing.Point(432, 8);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(88, 23);
            this.btnBrowse.TabIndex = 2;
            this.btnBrowse.Text = "Browse...";
            this.btnBrowse.UseVisualStyleBackColor = true;
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.pnlContent);
            this.pnlMain.Controls.Add(this.pnlTop);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(0, 0);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(528, 387);
            this.pnlMain.TabIndex = 3;
            // 
            // pnlContent
            // 
            this.pnlContent.Controls.Add(this.scList);
            this.pnlContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlContent.Location = new System.Drawing.Point(0, 40);
            this.pnlContent.Name = "pnlContent";
            this.pnlContent.Size = new System.Drawing.Size(528, 347);
            this.pnlContent.TabIndex = 1;
            // 
            // scList
            // 
            this.scList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scList.Location = new System.Drawing.Point(0, 0);
            this.scList.Name = "scList";
            this.scList.Size = new System.Drawing.Size(528, 347);
            this.scList.TabIndex = 0;
            // 
            // scList.Panel1
            // 
            this.scList.Panel1.Controls.Add(this.advTreeFolders);
            // 
            // scList.Panel2
            // 
            this.scList.Panel2.Controls.Add(this.advTreeDetails);
            this.scList.SplitterDistance = 185;
            this.scList.Panel2MinSize = 300;
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.txtPath);
            this.pnlTop.Controls.Add(this.btnBrowse);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(528, 40);
            this.pnlTop.TabIndex = 0;
            // 
            // SelectFile
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlMain);
            this.Name = "SelectFile";
            this.Size = new System.Drawing.Size(528, 387);
            this.Load += new System.EventHandler(this.SelectFile_Load);
            this.Resize += new System.EventHandler(this.SelectFile_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.advTreeFolders)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.advTreeDetails)).EndInit();
            this.pnlMain.ResumeLayout(false);
            this.pnlContent.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.scList)).EndInit();
            this.scList.ResumeLayout(false);
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.TextBox txtPath;
        private System.Windows.Forms.Button btnBrowse;
        private System.Windows.Forms.Panel pnlMain;
        private System.Windows.Forms.Panel pnlContent;
        private System.Windows.Forms.Panel pnlTop;
        private System.Windows.Forms.SplitContainer scList;
        private DevComponents.AdvTree.AdvTree advTreeFolders;
        private DevComponents.AdvTree.NodeConnector nodeConnector1;
        private DevComponents.DotNetBar.ElementStyle elementStyle1;
        private DevComponents.AdvTree.AdvTree advTreeDetails;
        private DevComponents.AdvTree.NodeConnector nodeConnector2;
        private DevComponents.DotNetBar.ElementStyle elementStyle2;
    }
}
