using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.Common.UI.Controls.CustomIdentifierGrid;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.HostApplication.FastReporterServices;

namespace Ralsanex.FastReporter.HostApplication.DockContent
{
    /// <summary>
    /// The Results window: the identification tab (the groups of the selected measurements' identification, in
    /// 162's grids, the custom identifiers in theirs) and the result tab pages the plug-in of the selected
    /// measurement type builds.
    /// </summary>
    internal sealed class ResultWindow : DockForm, IResultWindowServices, IEditFeatures
    {
        internal readonly TableLayoutPanel tabLayoutPanel;
        internal readonly TabControl resultsTabControl;
        internal readonly IdentificationTabPage tabpageIdentification;
        private readonly Label lblMeasurementType;
        private readonly FlowLayoutPanel pnlIdentification;
        private readonly CustomIdentifierGrid grdCustomIdentifiers;
        private readonly List<BaseGrid> identificationGrids = new List<BaseGrid>();
        private bool identificationEditable;

        internal ResultWindow() : base(FastReporterHaServices.CreateInstance().GetService<MainForm>().barResult)
        {
            Name = "ResultWindow";
            Text = Properties.Resources.Results;
            lblMeasurementType = new Label { Dock = DockStyle.Fill, AutoSize = true };
            resultsTabControl = new TabControl { Name = "resultsTabControl", Dock = DockStyle.Fill };
            // The page scrolls (it keeps its place when a grid takes the focus); the grids' panel grows with them.
            tabpageIdentification = new IdentificationTabPage { Name = "Identification", Text = Properties.Resources.Identification, AutoScroll = true };
            pnlIdentification = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true };
            grdCustomIdentifiers = new CustomIdentifierGrid { Size = new Size(460, 133), IsUndoSupported = true };
            grdCustomIdentifiers.FieldEdited += IdentificationFieldEdited;
            grdCustomIdentifiers.UndoRedoOperationEvent += IdentificationUndoRedo;
            tabpageIdentification.Controls.Add(pnlIdentification);
            resultsTabControl.TabPages.Add(tabpageIdentification);
            // The tab control is a direct child: the view controller finds it by name to accept dropped files.
            tabLayoutPanel = new TableLayoutPanel { Dock = DockStyle.Top, AutoSize = true, ColumnCount = 1, RowCount = 1 };
            tabLayoutPanel.Controls.Add(lblMeasurementType, 0, 0);
            Controls.Add(resultsTabControl);
            Controls.Add(tabLayoutPanel);
            // A plug-in page left to be built when it is shown (IsUpdateRequired) is built once chosen.
            resultsTabControl.SelectedIndexChanged += (sender, e) =>
            {
                if (CurrentTabPage != null && CurrentTabPage.IsUpdateRequired)
                {
                    CurrentTabPage.UpdateTabPage(FastReporterHaServices.CreateInstance().GetService<IMeasurementWindowServices>().SelectedMeasurements);
                }
            };
        }

        public List<TabPage> TabPages => resultsTabControl.TabPages.Cast<TabPage>().ToList();

        public TabPage SelectedTabPage
        {
            get => resultsTabControl.SelectedTab;
            set => resultsTabControl.SelectedTab = value;
        }

        /// <summary>The id of the tab page chosen last, chosen again when the pages are built again.</summary>
        internal string CurrentSelectedTabPageId { get; set; }

        internal ITabPage CurrentTabPage => resultsTabControl.SelectedTab as ITabPage;

        public TabPage GetTabPage(string pageId)
        {
            return TabPages.FirstOrDefault(page => page.Name == pageId || (page as ITabPage)?.TabPageId == pageId);
        }

        public void AddTabPage(TabPage tabPage)
        {
            if (!resultsTabControl.TabPages.Contains(tabPage))
            {
                resultsTabControl.TabPages.Add(tabPage);
            }
        }

        public void RemoveTabPage(string pageId)
        {
            TabPage page = GetTabPage(pageId);
            if (page != null)
            {
                resultsTabControl.TabPages.Remove(page);
            }
        }

        /// <summary>Puts the plug-in's pages after the identification tab, in their order, and chooses the page chosen last.</summary>
        internal void AddPages(List<TabPage> tabPages)
        {
            List<TabPage> pages = (tabPages ?? new List<TabPage>()).OrderBy(page => (page as ITabPage)?.TabPagePosition ?? int.MaxValue).ToList();
            // The plug-in builds the shown page for the selection; one handed back beside it is built once chosen.
            pages.Where(page => page != SelectedTabPage).OfType<ITabPage>().ToList().ForEach(page => page.IsUpdateRequired = true);
            // A page the plug-in hands back again stays in place: taken out, it lets go of what it shows (the OTDR
            // event page empties the event grid that the graph then reads).
            foreach (TabPage page in TabPages.Where(page => page != tabpageIdentification && !pages.Contains(page)))
            {
                resultsTabControl.TabPages.Remove(page);
            }
            int index = resultsTabControl.TabPages.IndexOf(tabpageIdentification) + 1;
            foreach (TabPage page in pages)
            {
                if (!resultsTabControl.TabPages.Contains(page))
                {
                    resultsTabControl.TabPages.Insert(index, page);
                }
                index = resultsTabControl.TabPages.IndexOf(page) + 1;
            }
            TabPage current = GetTabPage(CurrentSelectedTabPageId);
            if (current != null)
            {
                SelectedTabPage = current;
            }
        }

        /// <summary>Leaves the identification tab alone.</summary>
        internal void RemovePlugPages()
        {
            foreach (TabPage page in TabPages.Where(page => page != tabpageIdentification))
            {
                resultsTabControl.TabPages.Remove(page);
            }
        }

        internal void SetLabelTextForMeasurementType(string measurementType)
        {
            lblMeasurementType.Text = measurementType;
        }

        /// <summary>Empties the identification tab.</summary>
        internal void BuildIdentificationGroups()
        {
            pnlIdentification.Controls.Clear();
        }

        /// <summary>
        /// One grid for each group of the measurements' identification (the values they share, or all of them where
        /// they differ), the custom identifiers in their own grid; editable as setEditableGrid says.
        /// </summary>
        internal void FillIdentificationGroups(List<IMeasurement> measurements, bool setEditableGrid, string group)
        {
            BuildIdentificationGroups();
            tabpageIdentification.UpdateTabPage(measurements);
            identificationEditable = setEditableGrid;
            List<Groups> identifications = (measurements ?? new List<IMeasurement>())
                .Select(measurement => measurement.MeasurementData?[Common.Properties.Resources.Identification])
                .Where(identification => identification != null).ToList();
            if (identifications.Count == 0)
            {
                return;
            }
            foreach (Group firstGroup in identifications[0].GroupsList)
            {
                var groups = new Groups(firstGroup.Name, new GroupCollection());
                identifications.ForEach(identification => groups.GroupsList.Add(identification.GroupsList[firstGroup.Name]));
                if (firstGroup.Name == Common.Properties.Resources.Identifiers)
                {
                    grdCustomIdentifiers.SetData(groups, setEditableGrid);
                    pnlIdentification.Controls.Add(grdCustomIdentifiers);
                    continue;
                }
                int index = pnlIdentification.Controls.OfType<BaseGrid>().Count();
                if (index == identificationGrids.Count)
                {
                    var grid = new BaseGrid { Size = new Size(330, 133), IsUndoSupported = true };
                    grid.FieldEdited += IdentificationFieldEdited;
                    grid.UndoRedoOperationEvent += IdentificationUndoRedo;
                    identificationGrids.Add(grid);
                }
                identificationGrids[index].SetData(groups, 0, setEditableGrid);
                identificationGrids[index].SetColumnWidth(0, 150);
                identificationGrids[index].SetColumnWidth(1, 170);
                pnlIdentification.Controls.Add(identificationGrids[index]);
            }
        }

        private static void IdentificationFieldEdited(object sender, UpdatedFieldsEventArgs e)
        {
            IMeasurementWindowServices measurementWindow = FastReporterHaServices.CreateInstance().GetService<IMeasurementWindowServices>();
            ApplyIdentificationEdit(measurementWindow.SelectedMeasurements, e.Fields[0]);
            RefreshAfterIdentificationEdit(measurementWindow);
        }

        /// <summary>The grid's undo record (a value of each measurement, in the order they are selected) applied back.</summary>
        private void IdentificationUndoRedo(object sender, UndoRedoOperationEventArgs e)
        {
            IMeasurementWindowServices measurementWindow = FastReporterHaServices.CreateInstance().GetService<IMeasurementWindowServices>();
            List<IMeasurement> measurements = measurementWindow.SelectedMeasurements;
            for (int index = 0; index < measurements.Count; index++)
            {
                FieldDetails details = e.FieldDetails[Math.Min(index, e.FieldDetails.Count - 1)];
                object value = e.Operation == UndoRedoOperation.Undo ? details.OldValue : details.NewValue;
                ApplyIdentificationEdit(new List<IMeasurement> { measurements[index] }, sender is CustomIdentifierGrid
                    ? new CustomIdentifierField(details.FieldName, details.FieldCaption, value)
                    : new Field(details.FieldName, details.FieldCaption) { Value = value });
            }
            RefreshAfterIdentificationEdit(measurementWindow);
            FillIdentificationGroups(measurements, identificationEditable, string.Empty);
        }

        /// <summary>
        /// The edit features of the chosen page: its grid (or other editable control) that holds the focus, or was
        /// focused last, else its first one. The ribbon's Cut, Copy and Paste reach the page through this window.
        /// </summary>
        private IEditFeatures CurrentEditFeatures
        {
            get
            {
                for (Control control = ActiveControl; control != null && control != this; control = control.Parent)
                {
                    if (control is IEditFeatures focused && resultsTabControl.SelectedTab != null && resultsTabControl.SelectedTab.Contains(control))
                    {
                        return focused;
                    }
                }
                return FindEditFeatures(resultsTabControl.SelectedTab);
            }
        }

        private static IEditFeatures FindEditFeatures(Control parent)
        {
            foreach (Control control in parent?.Controls.Cast<Control>().Where(child => child.Visible) ?? Enumerable.Empty<Control>())
            {
                IEditFeatures found = control as IEditFeatures ?? FindEditFeatures(control);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        public EditableFeatureType EditableType => CurrentEditFeatures?.EditableType ?? EditableFeatureType.None;

        public void Copy() => CurrentEditFeatures?.Copy();

        public void Cut() => CurrentEditFeatures?.Cut();

        public void Paste() => CurrentEditFeatures?.Paste();

        public void Delete() => CurrentEditFeatures?.Delete();

        private static void RefreshAfterIdentificationEdit(IMeasurementWindowServices measurementWindow)
        {
            IFileWindowServices fileWindow = FastReporterHaServices.CreateInstance().GetService<IFileWindowServices>();
            measurementWindow.UpdateMeasurementWindowInfo(measurementWindow.SelectedMeasurements, (List<Field>)null);
            fileWindow.UpdateFileWindowInfo(fileWindow.SelectedFiles);
        }

        /// <summary>
        /// As the identification copy applies its edits: a custom identifier (or the fiber id) to each measurement,
        /// any other field to the test file of each, once a file; each file is then modified.
        /// </summary>
        internal static void ApplyIdentificationEdit(List<IMeasurement> measurements, Field field)
        {
            foreach (IGrouping<ITestFile, IMeasurement> file in measurements.GroupBy(measurement => measurement.TestFile))
            {
                if (field is CustomIdentifierField || field.Name == "FiberID")
                {
                    file.ToList().ForEach(measurement => measurement.UpdateMeasurements(field));
                }
                else
                {
                    file.Key.UpdateTestFile(new List<Field> { field });
                }
                file.Key.IsModified = true;
            }
        }
    }
}
