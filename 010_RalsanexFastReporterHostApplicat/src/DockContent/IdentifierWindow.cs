using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using FastReporter.BL.Repository;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.HostApplication.FastReporterServices;

namespace Ralsanex.FastReporter.HostApplication.DockContent
{
    /// <summary>
    /// The Identifiers window: the open measurements grouped by their identifier (the first matching value, or
    /// "Miscellaneous" when they have none) in a tree, and the measurements of the chosen identifier beside it.
    /// Selecting measurements here selects them in the whole program.
    /// </summary>
    internal sealed class IdentifierWindow : DockForm, IIdentifiersWindowServices
    {
        private readonly TreeView treeIdentifiers;
        private readonly ListView lstMeasurements;
        private readonly HashSet<string> hiddenColumns = new HashSet<string>();
        private string filter = string.Empty;
        private bool updating;

        internal IdentifierWindow() : base(FastReporterHaServices.CreateInstance().GetService<MainForm>().barRight)
        {
            Name = "IdentifierWindow";
            Text = Properties.Resources.Identifiers;
            treeIdentifiers = new TreeView { Dock = DockStyle.Left, Width = 160, HideSelection = false };
            treeIdentifiers.AfterSelect += (s, e) => ShowMeasurementsOfNode();
            lstMeasurements = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, HideSelection = false };
            lstMeasurements.Columns.Add(Properties.Resources.FileName, 160);
            lstMeasurements.Columns.Add(Properties.Resources.Type, 80);
            lstMeasurements.SelectedIndexChanged += lstMeasurements_SelectedIndexChanged;
            // Held in the container the view controller finds by name to accept dropped files.
            var splitContainerIdentifier = new SplitContainer { Name = "splitContainerIdentifier", Dock = DockStyle.Fill, SplitterDistance = 160 };
            treeIdentifiers.Dock = DockStyle.Fill;
            splitContainerIdentifier.Panel1.Controls.Add(treeIdentifiers);
            splitContainerIdentifier.Panel2.Controls.Add(lstMeasurements);
            Controls.Add(splitContainerIdentifier);
            DockWindowContextMenu = new ContextMenuStrip();
            // The plug-ins read the state of the measurement views' "Delete" entry; measurements are deleted from the
            // measurements window, so here it stays hidden and disabled.
            DockWindowContextMenu.Items.Add(new ToolStripMenuItem(Properties.Resources.DeleteMeasurement) { Name = "Delete", Enabled = false, Visible = false });
            lstMeasurements.ContextMenuStrip = DockWindowContextMenu;
        }

        public event SelectedMeasurementChangedEventHandler SelectedMeasurementChanged;

        public ContextMenuStrip DockWindowContextMenu { get; set; }

        public FieldOfApplication FieldOfApplication { get; set; }

        public List<IMeasurement> SelectedMeasurements =>
            lstMeasurements.SelectedItems.Cast<ListViewItem>().Select(item => (IMeasurement)item.Tag).ToList();

        /// <summary>The measurements under the chosen identifier.</summary>
        public int OpenedMeasurementsCount => lstMeasurements.Items.Count;

        public Point FirstSelectedRowLocation =>
            lstMeasurements.SelectedItems.Count == 0 ? Point.Empty : lstMeasurements.PointToScreen(lstMeasurements.SelectedItems[0].Position);

        public bool AddContextMenuItem(ToolStripMenuItem contextMenuItem)
        {
            if (DockWindowContextMenu.Items.ContainsKey(contextMenuItem.Name))
            {
                return false;
            }
            DockWindowContextMenu.Items.Add(contextMenuItem);
            return true;
        }

        /// <summary>The identifier of a measurement: its first matching value, or Miscellaneous.</summary>
        internal static string GetIdentifier(IMeasurement measurement)
        {
            string value = measurement.MatchingInfo.Count > 0 ? measurement.MatchingInfo[0].DisplayValue : null;
            return string.IsNullOrEmpty(value) ? Properties.Resources.Miscellaneous : value;
        }

        /// <summary>The identifier fields of a measurement (its matching information), in their order.</summary>
        internal List<Field> GetIdentifiersListMenu(IMeasurement measurement)
        {
            return measurement.MatchingInfo.Where(field => field != null).ToList();
        }

        public void RemoveFilter(string filterName)
        {
            if (filter == filterName)
            {
                RefreshIdentifierWindowFilter(string.Empty);
            }
        }

        public void UpdateMeasurementWindowInfo(List<IMeasurement> measurements, List<Field> fields)
        {
            RefreshTreeView();
            if (measurements != null)
            {
                SelectMeasurmentBasedonMeasurmentWindow(measurements);
            }
        }

        public void ShowColumn(string fttx)
        {
            hiddenColumns.Remove(fttx);
        }

        public void HideColumn(string fttx)
        {
            hiddenColumns.Add(fttx);
        }

        public void ClearMeasurementViewWindow()
        {
            ClearMeasurementsView(true);
        }

        /// <summary>Builds the tree of identifiers again from the open measurements, keeping the chosen one.</summary>
        public void RefreshTreeView()
        {
            LoadIdendifiersMeasurementView(treeIdentifiers.SelectedNode?.Text);
        }

        internal void RefreshIdentifierWindowFilter(string filterType)
        {
            filter = filterType ?? string.Empty;
            RefreshTreeView();
        }

        internal void RefreshMeasurementView()
        {
            ShowMeasurementsOfNode();
        }

        /// <summary>Builds the tree again from the open measurements, then chooses the identifier (none when null) and shows its measurements.</summary>
        internal void LoadIdendifiersMeasurementView(string identifier)
        {
            treeIdentifiers.BeginUpdate();
            treeIdentifiers.Nodes.Clear();
            foreach (var group in OpenMeasurements().GroupBy(GetIdentifier).OrderBy(group => group.Key))
            {
                treeIdentifiers.Nodes.Add(new TreeNode(group.Key) { Name = group.Key, Tag = group.ToList() });
            }
            treeIdentifiers.EndUpdate();
            if (identifier == null)
            {
                return;
            }
            TreeNode node = treeIdentifiers.Nodes[identifier] ?? (treeIdentifiers.Nodes.Count > 0 ? treeIdentifiers.Nodes[0] : null);
            treeIdentifiers.SelectedNode = node;
            ShowMeasurementsOfNode();
        }

        internal bool IsNodeSelected()
        {
            return treeIdentifiers.SelectedNode != null;
        }

        /// <summary>Shows the identifier of the first measurement selected elsewhere, with those measurements selected.</summary>
        internal void SelectMeasurmentBasedonMeasurmentWindow(List<IMeasurement> measurements)
        {
            if (measurements == null || measurements.Count == 0)
            {
                return;
            }
            updating = true;
            try
            {
                LoadIdendifiersMeasurementView(GetIdentifier(measurements[0]));
                foreach (ListViewItem item in lstMeasurements.Items)
                {
                    item.Selected = measurements.Contains((IMeasurement)item.Tag);
                }
            }
            finally
            {
                updating = false;
            }
        }

        /// <summary>Empties the measurements shown; with <paramref name="reloadTree"/> the tree is built again, no identifier chosen.</summary>
        internal void ClearMeasurementsView(bool reloadTree)
        {
            lstMeasurements.Items.Clear();
            if (reloadTree)
            {
                LoadIdendifiersMeasurementView(null);
            }
        }

        private IEnumerable<IMeasurement> OpenMeasurements()
        {
            IEnumerable<IMeasurement> measurements = DataPool.OpenedMeasurements ?? new List<IMeasurement>();
            return string.IsNullOrEmpty(filter) || filter == Properties.Resources.AllTypes
                ? measurements
                : measurements.Where(measurement => measurement.TestFile?.FileType == filter);
        }

        private void ShowMeasurementsOfNode()
        {
            lstMeasurements.BeginUpdate();
            lstMeasurements.Items.Clear();
            if (treeIdentifiers.SelectedNode?.Tag is List<IMeasurement> measurements)
            {
                foreach (IMeasurement measurement in measurements)
                {
                    lstMeasurements.Items.Add(new ListViewItem(new[] { Path.GetFileName(measurement.TestFile?.FileName), measurement.TestFile?.FileType }) { Tag = measurement });
                }
            }
            lstMeasurements.EndUpdate();
        }

        private void lstMeasurements_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (updating || lstMeasurements.SelectedItems.Count == 0)
            {
                return;
            }
            string type = SelectedMeasurements[0].TestFile?.FileType;
            SelectedMeasurementChanged?.Invoke(this, new SelectedMeasurementChangedEventArgs(SelectedMeasurements, type, false));
        }
    }
}
