using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.HostApplication.FastReporterServices;

namespace Ralsanex.FastReporter.HostApplication.DockContent
{
    /// <summary>
    /// The Results window: the identification tab (the identifier fields of the selected measurements, with the
    /// value they share or blank where they differ) and the result tab pages the plug-in of the selected
    /// measurement type builds.
    /// </summary>
    internal sealed class ResultWindow : DockForm, IResultWindowServices
    {
        internal readonly TableLayoutPanel tabLayoutPanel;
        internal readonly TabControl resultsTabControl;
        internal readonly IdentificationTabPage tabpageIdentification;
        private readonly Label lblMeasurementType;
        private readonly DataGridView grdIdentification;

        internal ResultWindow() : base(FastReporterHaServices.CreateInstance().GetService<MainForm>().barResult)
        {
            Name = "ResultWindow";
            Text = Properties.Resources.Results;
            lblMeasurementType = new Label { Dock = DockStyle.Fill, AutoSize = true };
            resultsTabControl = new TabControl { Name = "resultsTabControl", Dock = DockStyle.Fill };
            tabpageIdentification = new IdentificationTabPage { Name = "Identification", Text = Properties.Resources.Identification };
            grdIdentification = new DataGridView
            {
                Dock = DockStyle.Fill,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                RowHeadersVisible = false,
                ReadOnly = true,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill
            };
            grdIdentification.Columns.Add("colField", Properties.Resources.Identifiers);
            grdIdentification.Columns.Add("colValue", Properties.Resources.Value);
            tabpageIdentification.Controls.Add(grdIdentification);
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
            grdIdentification.Rows.Clear();
        }

        /// <summary>
        /// One row for each identifier field of the measurements: the value they all share, or blank where they
        /// differ; the values are shown, not edited here.
        /// </summary>
        internal void FillIdentificationGroups(List<IMeasurement> measurements, bool setEditableGrid, string group)
        {
            BuildIdentificationGroups();
            tabpageIdentification.UpdateTabPage(measurements);
            if (measurements == null || measurements.Count == 0)
            {
                return;
            }
            foreach (Field field in measurements[0].MeasurementWindowInfo.MeasurementsIdFields)
            {
                var values = measurements
                    .Select(measurement => measurement.MeasurementWindowInfo.MeasurementsIdFields.Contains(field.Name)
                        ? measurement.MeasurementWindowInfo.MeasurementsIdFields[field.Name].DisplayValue
                        : null)
                    .Distinct()
                    .ToList();
                grdIdentification.Rows.Add(string.IsNullOrEmpty(field.Caption) ? field.Name : field.Caption, values.Count == 1 ? values[0] : string.Empty);
            }
        }
    }
}
