using System;
using System.Data;
using System.Windows.Forms;
using FastReporter.BL.Repository;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.HostApplication.FastReporterServices;
using Ralsanex.FastReporter.HostApplication.MeasurementMatching;

namespace Ralsanex.FastReporter.HostApplication.DockContent
{
    /// <summary>
    /// The Matched files window: the table of matched measurements the matching builds
    /// (DataPool.MatchedWindowDataTable), one row for each identifier with the files matched to it. Its context
    /// menu shows or hides the other windows.
    /// </summary>
    internal sealed class MatchedFilesWindow : DockForm, IMatchedWindow
    {
        private readonly DataGridView grdMatched;
        private bool refreshRegistered = true;

        internal MatchedFilesWindow() : base(FastReporterHaServices.CreateInstance().GetService<MainForm>().barRight)
        {
            Name = "MatchedFilesWindow";
            Text = Properties.Resources.MatchedFiles;
            grdMatched = new DataGridView
            {
                Dock = DockStyle.Fill,
                ReadOnly = true,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                RowHeadersVisible = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells
            };
            // Held in the panel the view controller finds by name to accept dropped files.
            var tableLayoutPanel = new TableLayoutPanel { Name = "tableLayoutPanel", Dock = DockStyle.Fill, ColumnCount = 1, RowCount = 1 };
            tableLayoutPanel.Controls.Add(grdMatched, 0, 0);
            Controls.Add(tableLayoutPanel);
            TsmFile = NewWindowItem("tsmFile", Properties.Resources.Files, () => ViewController().ShowFilesWindow(TsmFile.CheckState));
            TsmMeasure = NewWindowItem("tsmMeasure", Properties.Resources.Measurements, () => ViewController().ShowMeasurementsWindow(TsmMeasure.CheckState));
            TsmIdentifiers = NewWindowItem("tsmIdentifiers", Properties.Resources.Identifiers, () => ViewController().ShowIdentifiersViewWindow(TsmIdentifiers.CheckState));
            TsmMatchedFile = NewWindowItem("tsmMatchedFile", Properties.Resources.MatchedFiles, () => ViewController().ShowMatchedFilesWindow(TsmMatchedFile.CheckState, true));
            DockWindowContextMenu = new ContextMenuStrip();
            DockWindowContextMenu.Items.AddRange(new ToolStripItem[] { TsmFile, TsmMeasure, TsmIdentifiers, TsmMatchedFile });
            grdMatched.ContextMenuStrip = DockWindowContextMenu;
        }

        internal ToolStripMenuItem TsmFile { get; }

        internal ToolStripMenuItem TsmMeasure { get; }

        internal ToolStripMenuItem TsmIdentifiers { get; }

        internal ToolStripMenuItem TsmMatchedFile { get; }

        /// <summary>When true (the default), a refresh orders the rows by identifier.</summary>
        internal bool SortByIdentifierDuringUpdate { get; set; } = true;

        public ContextMenuStrip DockWindowContextMenu { get; set; }

        public FieldOfApplication FieldOfApplication { get; set; }

        public DataTable MatchedMeasurements
        {
            get => DataPool.MatchedWindowDataTable;
            set
            {
                DataPool.MatchedWindowDataTable = value;
                UpdateMatchingWindow();
            }
        }

        public bool AddContextMenuItem(ToolStripMenuItem contextMenuItem)
        {
            if (DockWindowContextMenu.Items.ContainsKey(contextMenuItem.Name))
            {
                return false;
            }
            DockWindowContextMenu.Items.Add(contextMenuItem);
            return true;
        }

        public bool UpdateMatching()
        {
            return FastReporterHaServices.CreateInstance().GetService<MatchingHandler>().UpdateMatching(true);
        }

        /// <summary>While false, the table may change without the window showing it; true shows it again.</summary>
        internal void RegisterAfterDataRefresh(bool register)
        {
            refreshRegistered = register;
            if (register)
            {
                UpdateMatchingWindow();
            }
        }

        internal void UpdateMatchingWindow()
        {
            DataTable table = DataPool.MatchedWindowDataTable;
            if (!refreshRegistered || table == null)
            {
                return;
            }
            string identifiers = Properties.Resources.Identifiers;
            if (SortByIdentifierDuringUpdate && table.Columns.Contains(identifiers))
            {
                table.DefaultView.Sort = "[" + identifiers + "] ASC";
            }
            grdMatched.DataSource = null;
            grdMatched.DataSource = table.DefaultView;
        }

        /// <summary>Sets the value of a column of a row of the matched table, when the table has that column.</summary>
        internal void UpdateRow(DataRow row, string column, string value)
        {
            if (row.Table.Columns.Contains(column))
            {
                row[column] = value;
            }
        }

        private static UIConroller.ViewController ViewController()
        {
            return FastReporterHaServices.CreateInstance().GetService<UIConroller.ViewController>();
        }

        private static ToolStripMenuItem NewWindowItem(string name, string text, Action toggled)
        {
            var item = new ToolStripMenuItem(text) { Name = name, CheckOnClick = true, Checked = true };
            item.CheckedChanged += (s, e) => toggled();
            return item;
        }
    }
}
