/*
 * A user control for choosing a file or folder under a root folder. The left tree shows the whole
 * folder hierarchy and the right tree shows tiles for the selected folder's subfolders and for
 * files matching a semicolon-separated filter. SetData builds the left tree recursively and
 * selects the root or a default path. Selecting a folder refills the right tree through
 * advTreeFolders_SelectionChanged, and selecting a tile raises SelectedNodeChanged. Every node's
 * Tag holds its full path, and the lookups compare against it. On Load, folder paths recorded in a
 * ReportTemplate are expanded again, and only then are the expand and collapse handlers that
 * update that record attached.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using Ralsanex.FastReporter.Common.UI.Controls.Properties;
using CommonResources = Ralsanex.FastReporter.Common.Properties.Resources;

namespace Ralsanex.FastReporter.Common.UI.Controls.FolderExplorer
{
    /// <summary>
    /// Use for selecting any type of file from the specific folder
    /// </summary>
    public partial class SelectFile : UserControl
    {
        #region Fields

        /// <summary>
        /// Semicolon-separated search patterns, for example "*.xls;*.csv". They are kept so that
        /// btnBrowse_Click can reload a new folder with the same filter.
        /// </summary>
        private string fileFilter;
        private string internalPath;
        private string defaultSelectedTemplatePath;
        /// <summary>
        /// Created in OrganizeReportTemplates. The expand and collapse handlers dereference it, so
        /// it must exist before RegisterTreeEvents attaches them.
        /// </summary>
        private ReportTemplate reportTemplate;
        /// <summary>
        /// Set only through the write-only properties below. The menu is shown on a right mouse-up
        /// over a folder node when ShowMenuStrip is true, and nothing is shown while it is null.
        /// </summary>
        private ContextMenuStrip folderNodeContextMenuStrip;
        private ContextMenuStrip fileNodeContextMenuStrip;

        #endregion

        #region Properties

        /// <summary>
        /// Selected node path
        /// </summary>
        public string SelectedPath
        {
            // A selection in the details tree takes priority over the folder tree, so a selected
            // file or subfolder tile wins over the highlighted folder.
            get
            {
                if (advTreeDetails.SelectedNode != null)
                    return advTreeDetails.SelectedNode.Tag.ToString();
                if (advTreeFolders.SelectedNode != null)
                    return advTreeFolders.SelectedNode.Tag.ToString();

                // Null only when neither tree has a selected node.
                return null;
            }
        }

        /// <summary>
        /// List of extension which are not to be displayed in treeview
        /// </summary>
        public List<string> ExclusionList { get; }

        /// <summary>
        /// Read only when file nodes are built in GetTemplateNode, so changing it affects only
        /// nodes created afterwards.
        /// </summary>
        public bool ShowFileExtension { get; set; }

        /// <summary>
        /// The node most recently selected in either tree. It falls back to the folder node when
        /// the details selection is cleared.
        /// </summary>
        public Node CurrentNode { get; private set; }

        /// <summary>
        /// Should display menu strip for node on mouse over
        /// </summary>
        public bool ShowMenuStrip { get; set; }

        /// <summary>
        /// Folder context menu strip
        /// </summary>
        public ContextMenuStrip FolderNodeContextMenuStrip { set => folderNodeContextMenuStrip = value; }

        /// <summary>
        /// File context menu strip
        /// </summary>
        public ContextMenuStrip FileNodeContextMenuStrip { set => fileNodeContextMenuStrip = value; }
        #endregion

        #region Constructor

        public SelectFile()
        {
            // ExclusionList and the group style are set up only after the designer controls exist.
            InitializeComponent();

            this.ExclusionList = new List<string>();

            // Must run before any group node is built, because GetGroupNode looks up the
            // "groupStyle" style this adds.
            SetDetailsTreeViewStyle();
        }

        #endregion

        #region Events

        /// <summary>
        /// Event occured on path changed
        /// </summary>
        public event SelectedNodeChangedEventHandler SelectedNodeChanged;

        /// <summary>
        /// Event occured on node double click
        /// </summary>
        public event EventHandler DoubleClickedNode;

        #endregion

        #region Methods

        /// <summary>
        /// Sets data to show
        /// </summary>
        /// <param name="path">required path to show content</param>
        /// <param name="fileFilter">filter in case of selecting file</param>
        /// <param name="showFolderSelection">should show folder selection option</param>
        /// <param name="defaultPath"> Default Path to Select</param>
        public void SetData(string path, string fileFilter, bool showFolderSelection, string defaultPath)
        {
            this.pnlTop.Visible = showFolderSelection;
            txtPath.Text = path;
            // Both trees are cleared before the path is checked, so an invalid path or a null
            // filter leaves the control empty.
            this.advTreeFolders.Nodes.Clear();
            this.advTreeDetails.Nodes.Clear();

            this.internalPath = path;
            this.fileFilter = fileFilter;

            // A null filter loads nothing even if the folder exists. An empty path fails
            // Directory.Exists.
            if (this.internalPath != null && this.fileFilter != null && Directory.Exists(this.internalPath))
            {
                var mainFolderNode = GetFolderNode(this.internalPath);

                defaultSelectedTemplatePath = defaultPath;

                // The whole subtree is read from disk here, before the root is added to the tree.
                this.AddContent(mainFolderNode);

                this.advTreeFolders.Nodes.Add(mainFolderNode);

                // A default path may name either a folder or a file. SelectNode handles both.
                if (string.IsNullOrEmpty(defaultSelectedTemplatePath))
                    this.advTreeFolders.SelectedNode = mainFolderNode;
                else
                    SelectNode(defaultSelectedTemplatePath);
            }           
        }

        /// <summary>
        /// add any folder content from specific path
        /// </summary>
        /// <param name="node">add content for this node</param>
        private void AddContent(Node node)
        {
            // Depth-first recursion over every subfolder. Exclusion compares the lower-cased
            // folder name, so ExclusionList entries must be lower-case to match.
            foreach (string dir in Directory.GetDirectories(node.Tag.ToString()))
            {
                if (!this.ExclusionList.Contains(Path.GetFileName(dir).ToLower()))
                {
                    var folderNode = GetFolderNode(dir);

                    node.Nodes.Add(folderNode);

                    this.AddContent(folderNode);
                }
            }
        }

        /// <summary>
        /// select node 
        /// </summary>
        /// <param name="path">required node selection</param>
        private void SelectNode(string path)
        {
            // An existing file is reduced to its folder, for example "C:\R\a.xls" becomes "C:\R".
            // Any other path is treated as a folder path.
            var selectedFolderPath = File.Exists(path) ? Path.GetDirectoryName(path) : path;

            // The template lookup below searches advTreeDetails. Only
            // advTreeFolders_SelectionChanged fills that tree, from the folder node selected here.
            SelectFolderNode(this.advTreeFolders.Nodes, selectedFolderPath);

            this.advTreeFolders.Focus();

            // For a folder path there is no file tile to select.
            if (selectedFolderPath == path)
                return;

            // The group node's Name equals its text, and false restricts the search to top-level
            // nodes of the details tree.
            var templateNodes = this.advTreeDetails.Nodes.Find(CommonResources.TemplateNodeText, false);
            if (templateNodes.Length == 0)
                return;

            // Matches by exact full path. If no file matches, FirstOrDefault yields null and the
            // details selection is cleared.
            this.advTreeDetails.SelectedNode = templateNodes[0].Nodes.Cast<Node>().FirstOrDefault(node => node.Tag.ToString() == path);

            this.advTreeDetails.Focus();
        }

        /// <summary>
        /// select folder node if found
        /// </summary>
        /// <param name="nodes">required nodes</param>
        /// <param name="path">required path</param>
        private void SelectFolderNode(NodeCollection nodes, string path)
        {
            foreach (Node node in nodes)
            {
                // The comparison is an exact, case-sensitive string match against the stored full
                // path.
                if (node.Tag.ToString() == path)
                {
                    this.advTreeFolders.SelectedNode = node;
                    return;
                }

                // Every node whose path is an ancestor of the target is expanded and searched. An
                // exact match stops the scan at its own level only.
                if (path.StartsWith(node.Tag.ToString().TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar))
                {
                    // For the target "C:\R\A\B", the node "C:\R" matches the prefix "C:\R\", but
                    // "C:\RX" does not, because a separator is appended. TrimEnd keeps a root such
                    // as "C:\" from getting a doubled separator.
                    node.Expand();

                    this.SelectFolderNode(node.Nodes, path);
                }
            }
        }

        /// <summary>
        /// Get template files matching the filter
        /// </summary>
        /// <param name="path">required path to get file</param>
        /// <param name="filter">filter in case of selecting file</param>
        /// <returns>selected files</returns>
        private string[] GetTemplateFiles(string path, string filter)
        {
            // Each semicolon-separated pattern is searched separately, so "*.xls;*.csv" performs
            // two directory scans.
            var extensions = filter.Split(";".ToCharArray());

            var files = new List<string>();

            foreach (var extension in extensions)
            {
                files.AddRange(this.GetFiles(path, extension));
            }
            
            // Patterns can overlap and return the same file twice, so duplicates are removed.
            return files.Distinct().ToArray();
        }

        /// <summary>
        /// Return list of files
        /// </summary>
        /// <param name="path">required folder path</param>
        /// <param name="extension">filter</param>
        /// <returns>Files comming from path with passed extension</returns>
        private List<string> GetFiles(string path, string extension)
        {
            string[] files;

            // Only the exact pattern "*.xls" takes this branch. It keeps .xls, .xlsx and .xlsm
            // files, with the extension compared case-insensitively.
            if (extension == "*.xls")
            {
                // In some cases the the filter will return an empty array.
                // To overcome this error, the check for all excel extensions will be implemented programatically (with .Where() method)
                try
                {
                    files = Directory.GetFiles(path, "*.*")
                                     .Where(s => new[] { ".xls", ".xlsx", ".xlsm" }.Contains(Path.GetExtension(s).ToLower()))
                                     .ToArray();
                }
                catch
                {
                    // Falls back to the plain pattern search. If that also throws, the exception
                    // propagates to the caller.
                    files = Directory.GetFiles(path, extension);
                }
            }
            else
            {
                files = Directory.GetFiles(path, extension);
            }
            var filesList = new List<string>();

            foreach (var file in files)
            {
                // Compared by the lower-cased file name including its extension, for example
                // "report.xls".
                if (!ExclusionList.Contains(Path.GetFileName(file).ToLower()))
                    filesList.Add(file);
            } 

            return filesList;
        }

        /// <summary>
        /// return folder node against passed full path
        /// </summary>
        /// <param name="nodePath">folder full path</param>
        /// <returns>folder node</returns>
        private Node GetFolderNode(string nodePath)
        {
            // Name and Text hold only the last path segment, while Tag keeps the full path used by
            // every lookup. For a drive root such as "C:\", Path.GetFileName returns an empty
            // name.
            var node = new Node
            {
                Name = Path.GetFileName(nodePath),
                Text = Path.GetFileName(nodePath),
                Tag = nodePath,
                Image = Resources.FolderClosed,
                ImageExpanded = Resources.FolderOpen,
                ExpandVisibility = eNodeExpandVisibility.Auto,
                Expanded = false
            };

            // Only folder nodes get the folder context menu handler. File nodes use
            // TemplateNode_NodeMouseUp.
            node.NodeMouseUp += this.FolderNode_NodeMouseUp;

            return node;
        }

        /// <summary>
        /// return template node against passed full path
        /// </summary>
        /// <param name="nodePath">template full path</param>
        /// <returns>node of template</returns>
        private Node GetTemplateNode(string nodePath)
        {
            // For "C:\R\Sales.xls", the text is "Sales.xls" when extensions are shown and "Sales"
            // otherwise.
            var nodeText = ShowFileExtension ? Path.GetFileName(nodePath) : Path.GetFileNameWithoutExtension(nodePath);

            var node = new Node
            {
                Name = nodeText,
                Text = nodeText,
                Tag = nodePath,
                Image = Resources.Excel
            };

            // Double-clicking a file tile is forwarded to subscribers through DoubleClickedNode.
            node.NodeDoubleClick += TemplateNode_NodeDoubleClick;

            node.NodeMouseUp += TemplateNode_NodeMouseUp;

            return node;
        }

        /// <summary>
        /// Finds node in hierarchy
        /// </summary>
        /// <param name="nodes">Collection of nodes</param>
        /// <param name="text">The string to seek</param>
        /// <returns>node if found</returns>
        private Node FindNodeInHierarchy(NodeCollection nodes, string text)
        {
            // Searches only the given level, not descendants, and returns the first node whose
            // Text matches exactly, or null.
            Node foundNode = null;

            foreach (Node node in nodes)
            {
                if (node.Text == text)
                {
                    foundNode = node;
                    break;
                }
            }

            return foundNode;
        }

        /// <summary>
        /// Organizes the report templates (restores the expanded node).
        /// </summary>
        protected void OrganizeReportTemplates()
        {
            // A new ReportTemplate is created on each call, and a missing collection is replaced
            // by an empty one so the handlers can add to it.
            this.reportTemplate = new ReportTemplate();

            if (this.reportTemplate.ExpandedReportTemplateNode == null)
            {
                var expandedReportTemplateNode = new StringCollection();
                this.reportTemplate.ExpandedReportTemplateNode = expandedReportTemplateNode;
            }

            // The separator "\" set in the designer, which is also what node FullPath values are
            // joined with.
            var pathSeparator = new[] { advTreeFolders.PathSeparator };

            // The paths are copied first, so the collection cannot change during the loop if the
            // expand handler, which adds to it, is already attached.
            var expandedReportTemplateNodePaths = new List<string>();
            foreach (var expandedReportTemplateNodePath in this.reportTemplate.ExpandedReportTemplateNode)
            {
                expandedReportTemplateNodePaths.Add(expandedReportTemplateNodePath);
            }

            foreach (var expandedReportTemplateNodePath in expandedReportTemplateNodePaths)
            {
                // "Root\Sub\Leaf" splits into the names "Root", "Sub" and "Leaf", which are
                // matched level by level from the top of the folder tree.
                var expandedReportTemplateName = expandedReportTemplateNodePath.Split(pathSeparator, StringSplitOptions.None);

                Node foundNode = null;

                NodeCollection subNodes = null;

                if (this.advTreeFolders.Nodes.Count > 0)
                    subNodes = this.advTreeFolders.Nodes;

                // When a name is not found, foundNode and subNodes become null and the remaining
                // names are skipped, so nothing is expanded for that path.
                foreach (string node in expandedReportTemplateName)
                {
                    // Finding the node level by level based on the name given
                    if (subNodes != null)
                    {
                        foundNode = this.FindNodeInHierarchy(subNodes, node);
                        subNodes = foundNode?.Nodes;
                    }
                }

                if (foundNode != null)
                {
                    // Only the last matched node is expanded.
                    foundNode.Expand();
                }
            }

        }


        /// <summary>
        /// Restoring the expansion must come before the handlers are attached, because they depend
        /// on the reportTemplate that OrganizeReportTemplates creates.
        /// </summary>
        private void ManageReportTemplate()
        {
            this.OrganizeReportTemplates();

            this.RegisterTreeEvents();
        }

        /// <summary>
        /// Provides the container for Advanced tree's events.
        /// </summary>
        protected void RegisterTreeEvents()
        {
            // Each call adds another subscription. DeRegisterTreeEvents removes one of them.
            this.advTreeFolders.AfterExpand += this.AdvTreeFolders_AfterExpand;
            this.advTreeFolders.AfterCollapse += this.AdvTreeFolders_AfterCollapse;
        }

        /// <summary>
        /// De-Registers the Tree events.
        /// </summary>
        protected void DeRegisterTreeEvents()
        {
            this.advTreeFolders.AfterExpand -= this.AdvTreeFolders_AfterExpand;
            this.advTreeFolders.AfterCollapse -= this.AdvTreeFolders_AfterCollapse;
        }

        /// <summary>
        /// Group headers are expanded and not selectable, so they never become SelectedNode or
        /// raise SelectedNodeChanged.
        /// </summary>
        private Node GetGroupNode(string text)
        {
            return new Node { Name = text, Text = text, Style = this.advTreeDetails.Styles["groupStyle"], Expanded = true, Selectable = false };
        }

        /// <summary>
        /// Sets the tree view style
        /// </summary>
        private void SetDetailsTreeViewStyle()
        {
            // Tiles are used for the details view. groupStyle uses the details tree's font family
            // at 9.5 points for the group headers.
            advTreeDetails.View = eView.Tile;

            var groupStyle = new ElementStyle { TextColor = Color.Navy, Font = new Font(this.advTreeDetails.Font.FontFamily, 9.5F), Name = "groupStyle" };

            this.advTreeDetails.Styles.Add(groupStyle);
        }
        #endregion

        #region Control Events

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            // The dialog opens at the currently shown root folder.
            var dialog = new FolderBrowserDialog()
            {
                SelectedPath = this.txtPath.Text,
            };

            if (dialog.ShowDialog(this) == DialogResult.OK)
            {
                // Reloads with the kept filter, keeps the top panel visible, and passes no
                // default, so the new root folder is selected.
                this.SetData(dialog.SelectedPath, this.fileFilter, true, string.Empty);
            }
        }

        private void SelectFile_Load(object sender, EventArgs e)
        {
            this.ManageReportTemplate();

            // The splitter is set to one fifth of the width, for example 105 for a width of 528.
            this.scList.SplitterDistance = this.Width / 5;
        }

        private void advTreeFolders_SelectionChanged(object sender, EventArgs e)
        {
            // When the folder selection is cleared, the details tree keeps its previous content.
            if (advTreeFolders.SelectedNode != null)
            {
                this.CurrentNode = this.advTreeFolders.SelectedNode;

                advTreeDetails.Nodes.Clear();

                var node = advTreeFolders.SelectedNode;

                // Only string Tags are full paths that can be listed.
                if (node.Tag != null && node.Tag is string)
                {
                    // The listing reads every subfolder of the selected folder.
                    var folder = new DirectoryInfo(node.Tag.ToString());

                    var directoriesNode = this.GetGroupNode(CommonResources.DirectoriesNodeText);

                    foreach (var subFolder in folder.GetDirectories())
                    {
                        var directoryNode = new Node()
                        {
                            Name = subFolder.Name,
                            Text = subFolder.Name,
                            Tag = subFolder.FullName,
                            Image = Resources.FolderIcon
                        };

                        // Double-clicking a subfolder tile moves the folder tree's selection to
                        // that subfolder.
                        directoryNode.NodeDoubleClick += FolderDetailNode_NodeDoubleClick;

                        directoryNode.NodeMouseUp += FolderNode_NodeMouseUp;

                        directoriesNode.Nodes.Add(directoryNode);
                    }

                    // Empty groups are not added, so a folder without subfolders shows only the
                    // file group.
                    if (directoriesNode.Nodes.Count > 0)
                    {
                        advTreeDetails.Nodes.Add(directoriesNode);
                    }

                    var templateNode = this.GetGroupNode(CommonResources.TemplateNodeText);

                    foreach (var templateFile in GetTemplateFiles(node.Tag.ToString(), fileFilter))
                    {
                        var templateFileNode = this.GetTemplateNode(templateFile);

                        templateNode.Nodes.Add(templateFileNode);
                    }

                    if (templateNode.Nodes.Count > 0)
                    {
                        advTreeDetails.Nodes.Add(templateNode);
                    }

                    // The placeholder has no Tag and cannot be selected, so it never reaches
                    // SelectedNodeChanged.
                    if (advTreeDetails.Nodes.Count == 0)
                    {
                        advTreeDetails.Nodes.Add(new Node { Text = CommonResources.EmptyFolderString, Selectable = false });
                    }
                }
            }
        }

        private void FolderDetailNode_NodeDoubleClick(object sender, EventArgs e)
        {
            var currentNode = (Node)sender;
            // The tiles belong to the folder currently selected in the left tree, so the subfolder
            // is looked up among that node's direct children by name.
            var parentFolderNode = advTreeFolders.SelectedNode;

            // Expanding makes the child visible before it is selected.
            parentFolderNode.Expand();
            var foundNode = FindNodeInHierarchy(parentFolderNode.Nodes, currentNode.Text);

            // If the left tree has no child with that name, for example an excluded folder,
            // nothing happens.
            if (foundNode != null)
                advTreeFolders.SelectedNode = foundNode;
        }

        private void advTreeDetails_SelectionChanged(object sender, EventArgs e)
        {
            if (advTreeDetails.SelectedNode != null)
            {
                this.CurrentNode = this.advTreeDetails.SelectedNode;

                // A node without a Tag gives a null path, and no event is raised.
                var path = advTreeDetails.SelectedNode.Tag?.ToString();

                if (!String.IsNullOrEmpty(path))
                {
                    // The second argument is true when the path is not an existing directory,
                    // which for these tiles means a file.
                    SelectedNodeChanged?.Invoke(this, new SelectedNodeChangedEventArgs(path, !Directory.Exists(path)));
                }
            }
            else
            {
                // A cleared details selection reports an empty path and makes the folder node
                // current again.
                this.CurrentNode = this.advTreeFolders.SelectedNode;

                SelectedNodeChanged?.Invoke(this, new SelectedNodeChangedEventArgs(string.Empty, false));
            }
        }

        private void FolderNode_NodeMouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right && this.ShowMenuStrip)
            {
                var treeControl = ((Node)sender).TreeControl;

                if (treeControl == this.advTreeFolders)
                {
                    // Clearing the details selection makes SelectedPath return this folder node's
                    // path while its menu is open.
                    this.advTreeDetails.SelectedNode = null;
                }

                this.folderNodeContextMenuStrip?.Show(treeControl, e.Location);
            }
        }

        private void TemplateNode_NodeMouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right && this.ShowMenuStrip)
                this.fileNodeContextMenuStrip?.Show(this.advTreeDetails, e.Location);
        }

        private void TemplateNode_NodeDoubleClick(object sender, EventArgs e)
        {
            // The sender passed on is the file node, whose Tag holds the file's full path.
            DoubleClickedNode?.Invoke(sender, e);
        }

        private void AdvTreeFolders_AfterExpand(object sender, AdvTreeNodeEventArgs e)
        {
            // FullPath is built from node texts joined by "\", which OrganizeReportTemplates later
            // splits. Duplicates are not added, and Save runs after every expand.
            if (!this.reportTemplate.ExpandedReportTemplateNode.Contains(e.Node.FullPath))
                this.reportTemplate.ExpandedReportTemplateNode.Add(e.Node.FullPath);
            this.reportTemplate.Save();
        }

        private void AdvTreeFolders_AfterCollapse(object sender, AdvTreeNodeEventArgs e)
        {
            // Save runs only when a recorded path was actually removed.
            if (this.reportTemplate.ExpandedReportTemplateNode.Contains(e.Node.FullPath))
            {
                this.reportTemplate.ExpandedReportTemplateNode.Remove(e.Node.FullPath);
                this.reportTemplate.Save();
            }
        }

        private void SelectFile_Resize(object sender, EventArgs e)
        {
            // Keeps the folder pane at least one fifth of the control's width as it is resized.
            this.scList.Panel1MinSize = this.Width / 5;
        }

        #endregion
    }
}
