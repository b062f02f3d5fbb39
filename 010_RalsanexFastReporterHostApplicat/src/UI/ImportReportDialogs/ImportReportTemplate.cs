/*
 * Shows a folder tree of the report template directory so the user can pick, or create, the folder
 * a report template is imported into. The chosen folder's full path is kept in the static
 * ReportPath. The constructor seeds it, SetData uses it to preselect a node, and the
 * SelectionChanged and new-folder handlers overwrite it. Because it is static, the value outlives
 * the dialog and is shared by every instance. Each tree node's Tag holds its full directory path,
 * and all lookups compare against it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.HostApplication.FastReporterServices;
using Ralsanex.FastReporter.HostApplication.ReportingServices.UI.ImportReportDialogs;
using Ralsanex.FastReporter.Common.UI.Controls.Properties;
using Localization = Ralsanex.FastReporter.Common.Properties.Resources;

namespace Ralsanex.FastReporter.HostApplication
{
    internal sealed class ImportReportTemplate : BaseForm
    {
        #region Private Variables

        private System.ComponentModel.IContainer components;
        private DevComponents.AdvTree.AdvTree advTreeFolders;
        private DevComponents.DotNetBar.ElementStyle elementStyle1;
        private DevComponents.AdvTree.NodeConnector nodeConnector1;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button BtnNewFolderButton;
        internal System.Windows.Forms.ToolTip tooltipBtnNewFolder;
        #endregion

        #region Constructor
        /// <summary>
        /// ReportPath is set before SetData so the incoming location can be preselected; an empty
        /// string selects the template root.
        /// </summary>
        internal ImportReportTemplate(string importingTheFileAtLoc)
        {
            ReportPath = importingTheFileAtLoc;
            InitializeComponent();
            tooltipBtnNewFolder.SetToolTip(BtnNewFolderButton, Localization.New_folder);
            SetData();
        }
        #endregion

        #region Private Methods
        private void SetData()
        {
            advTreeFolders.Nodes.Clear();
            var templatePath = FastReporterHaServices.CreateInstance().GetService<IApplicationSetting>().ReportTemplatePath;
            // Without a configured, existing template folder the tree stays empty and ReportPath
            // is left unchanged.
            if (templatePath == null || !Directory.Exists(templatePath))
                return;
            var templaterootNode = GetFolderNode(templatePath);
            // The whole directory tree is read recursively before the root is added to the tree.
            AddContent(templaterootNode);
            advTreeFolders.Nodes.Add(templaterootNode);

            if (ReportPath.Equals(string.Empty))
                advTreeFolders.SelectedNode = templaterootNode;
            else
                SelectNode(ReportPath);
        }

        /// <summary>
        /// Selects the node for path
        /// </summary>
        private void SelectNode(string path)
        {
            // A file path is reduced to its folder for the tree search; any path that is not an
            // existing file is treated as a folder.
            var directoryPath = File.Exists(path) ? Path.GetDirectoryName(path) : path;
            SelectFolderNode(advTreeFolders.Nodes, directoryPath);
            advTreeFolders.Focus();
            if (directoryPath == path)
                return;
            // For a file, a top-level node named TemplateNodeText is searched for a child whose
            // Tag equals the file path; with no match, FirstOrDefault clears the selection.
            var templateNodeList = advTreeFolders.Nodes.Find(Localization.TemplateNodeText, false);
            if (templateNodeList.Length == 0)
                return;
            advTreeFolders.SelectedNode = templateNodeList[0].Nodes.Cast<DevComponents.AdvTree.Node>().FirstOrDefault(node => node.Tag.ToString() == path);
            advTreeFolders.Focus();

        }

        /// <summary>
        /// Selects the node in folder tree view
        /// </summary>
        private void SelectFolderNode(DevComponents.AdvTree.NodeCollection nodes, string path)
        {
            // Depth-first search; selecting a node here also raises SelectionChanged, which
            // updates ReportPath.
            foreach (DevComponents.AdvTree.Node node in nodes)
            {
                if (node.Tag.ToString() == path)
                {
                    advTreeFolders.SelectedNode = node;
                    return;
                }

                // A plain substring test, not a path-segment check: any node whose path occurs
                // inside the target is expanded and searched.
                if (path.Contains(node.Tag.ToString()))
                {
                    node.Expand();
                    SelectFolderNode(node.Nodes, path);
                }
            }
        }

        private void AddContent(DevComponents.AdvTree.Node node)
        {
            // Errors from Directory.GetDirectories, such as denied access, propagate to the
            // caller.
            foreach (var subDirectory in Directory.GetDirectories(node.Tag.ToString()).Select(directory => GetFolderNode(directory)))
            {
                node.Nodes.Add(subDirectory);
                AddContent(subDirectory);
            }
        }

        private DevComponents.AdvTree.Node GetFolderNode(string nodePath)
        {
            var folderName = Path.GetFileName(nodePath);
            return new DevComponents.AdvTree.Node
            {
                Name = folderName,
                Text = folderName,
                Tag = nodePath,
                Image = Resources.FolderClosed,
                ImageExpanded = Resources.FolderOpen,
                ExpandVisibility = DevComponents.AdvTree.eNodeExpandVisibility.Auto,
                Expanded = false
            };
        }
        #endregion

        #region Private Events

        /// <summary>
        /// Keeps ReportPath in step with the selected node, which is the value the caller reads
        /// after OK.
        /// </summary>
        private void advTreeFolders_SelectionChanged(object sender, EventArgs e)
        {
            if (advTreeFolders.SelectedNode != null)
                ReportPath = advTreeFolders.SelectedNode.Tag.ToString();
        }

        private void BtnNewFolderButton_Click(object sender, EventArgs e)
        {
            string folderName;
            using (var newFolderDialog = new NewFolderDialog())
            {
                // Cancel on the name dialog ends without changes.
                if (newFolderDialog.ShowDialog(this) != DialogResult.OK)
                    return;
                folderName = newFolderDialog.FolderNameValue;
            }
            // The new node goes under the selected node, which is the folder it is created in.
            var parentNode = advTreeFolders.SelectedNode;
            if (parentNode == null)
                return;
            try
            {
                // The new folder is created under the selected node's path.
                var newFolderPath = Path.Combine(parentNode.Tag.ToString(), folderName);

                // An existing folder with that name is only selected, not created again.
                if (Directory.Exists(newFolderPath))
                {
                    SelectNode(newFolderPath);
                    return;
                }
                Directory.CreateDirectory(newFolderPath);
                var newFolderNode = GetFolderNode(newFolderPath);
                // Built the same way as the nodes from SetData, so the new node expands and
                // selects like the rest.
                AddContent(newFolderNode);
                parentNode.Nodes.Add(newFolderNode);
                ReportPath = newFolderPath;

                // newFolderPath is not empty, so the SelectNode branch runs and finds the new node
                // by its path.
                if (ReportPath.Equals(string.Empty))
                    advTreeFolders.SelectedNode = newFolderNode;
                else
                    SelectNode(ReportPath);

            }
            catch (Exception ex)
            {
                // Errors such as an invalid folder name or denied access are shown to the user
                // instead of escaping the click handler.
                MessageBox.Show(this, ex.Message);
            }
        }
        #endregion


        /// <summary>
        /// Disposes the designer container, which owns the tooltip.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();

            base.Dispose(disposing);
        }


        #region Designer Code
        /// <summary>
        /// Designer layout: OK and Cancel carry DialogResult values, so clicking either closes the
        /// dialog with that result, and the tree's SelectionChanged and the new-folder Click
        /// handlers are attached here.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImportReportTemplate));
            this.advTreeFolders = new DevComponents.AdvTree.AdvTree();
            this.nodeConnector1 = new DevComponents.AdvTree.NodeConnector();
            this.elementStyle1 = new DevComponents.DotNetBar.ElementStyle();
            this.btnOk = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.BtnNewFolderButton = new System.Windows.Forms.Button();
            this.components = new System.ComponentModel.Container();
            this.tooltipBtnNewFolder = new System.Windows.Forms.ToolTip(this.components);
            this.btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.advTreeFolders)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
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
            resources.ApplyResources(this.advTreeFolders, "advTreeFolders");
            this.advTreeFolders.DragDropEnabled = false;
            this.advTreeFolders.DragDropNodeCopyEnabled = false;
            this.advTreeFolders.GridColumnLines = false;
            this.advTreeFolders.HotTracking = true;
            this.advTreeFolders.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            this.advTreeFolders.Name = "advTreeFolders";
            this.advTreeFolders.NodesConnector = this.nodeConnector1;
            this.advTreeFolders.NodeStyle = this.elementStyle1;
            this.advTreeFolders.PathSeparator = ";";
            this.advTreeFolders.Styles.Add(this.elementStyle1);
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
            // btnOk
            // 
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.Name = "btnOk";
            this.btnOk.UseVisualStyleBackColor = true;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.BtnNewFolderButton);
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Controls.Add(this.btnOk);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // BtnNewFolderButton
            // 
            this.BtnNewFolderButton.Image = global::Ralsanex.FastReporter.HostApplication.Properties.Resources.NewFolder;
            resources.ApplyResources(this.BtnNewFolderButton, "BtnNewFolderButton");
            this.BtnNewFolderButton.Name = "BtnNewFolderButton";
            this.BtnNewFolderButton.UseVisualStyleBackColor = true;
            this.BtnNewFolderButton.Click += new System.EventHandler(this.BtnNewFolderButton_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // ImportReportTemplate
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.advTreeFolders);
            this.Name = "ImportReportTemplate";
            ((System.ComponentModel.ISupportInitialize)(this.advTreeFolders)).EndInit();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion


        #region Public Propeties
        /// <summary>
        /// Gets or sets the ReportPath
        /// </summary>
        internal static string ReportPath { get; set; } = String.Empty;
        #endregion
    }
}
