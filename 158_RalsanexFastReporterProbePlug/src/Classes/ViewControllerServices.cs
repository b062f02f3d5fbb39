/*
 * Implements the host's view-controller contract for the FIP plug-in. BuildPages is the main path:
 * it builds missing measurement data, hands the selection to MainMeasurementManagement, refills
 * the static main-measurement table, then returns a summary page, one result page chosen by
 * measurement type and a threshold page, each updated with the selection. Pages are created lazily
 * and reused on later calls. UpdateResultData runs the same path again on the host's current
 * selection. The two dialogs store the user's pick either in the main-measurement singleton or on
 * the host's reference measurement service, and several interface members are left empty.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Classes;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.ProbePlug.Pages;
using Ralsanex.FastReporter.ProbePlug.UI;
using Ralsanex.FastReporter.ProbePlug.Classes.FIP500;
using Ralsanex.FastReporter.ProbePlug.UI.FIP500;
using Ralsanex.FastReporter.ProbePlug.UI.Pages;
using ProbeThresholdPage = Ralsanex.FastReporter.ProbePlug.ProbeThresholdPage;

namespace Ralsanex.FastReporter.ProbePlug.Classes
{
    /// <summary>
    /// The FIP plug-in's view for the host: its pages (summary, results or FIP-500 results, thresholds) built for the
    /// selected probe measurements, the multi-fiber overview as the measurement image, the result grid's context menu,
    /// the FIP ribbon tab, the job validator tab, and the main and reference measurement dialogs.
    /// </summary>
    internal sealed class ViewControllerServices : IViewControllerServices
    {
        /// <summary>
        /// Each page is created on its first use in BuildPages and then reused; nothing here resets
        /// them, so a page keeps its state from one selection to the next.
        /// </summary>
        private ProbeSummaryPage summaryPage;
        private ProbeResultPage resultPage;
        private FipResultPage fipResultPage;
        private ProbeThresholdPage thresholdPage;

        /// <summary>
        /// The measurements offered as main measurement: identifiers, file name, measurement id (the columns the main
        /// measurement combo box of the plug services matches by).
        /// </summary>
        internal static DataTable MainMeasurementTempDataTable { get; } = NewMainMeasurementTable();

        internal RibbonTabFip FipRibbonTab { get; } = new RibbonTabFip();

        internal JobValidatorFipTab JobValidatorSuperTab { get; private set; } = new JobValidatorFipTab();

        /// <summary>The image item of the result grid's context menu (checked while the overlay shows).</summary>
        internal ToolStripItem ContextMenuImage { get; private set; }

        public Rectangle DockFormSizeAndLocation { get; set; }

        public bool IsMainMeasurementSupported => true;

        public bool IsReferenceMeasurementSupported => true;

        public bool HandleActivityBarByPlug => false;

        public List<TabPage> BuildPages(List<IMeasurement> measurements, ITabPage page)
        {
            // Only measurements whose data collection exists but is empty get built; null
            // collections are skipped and filled ones are not rebuilt. With counts 0, 5 and null,
            // only the first measurement is built.
            foreach (IMeasurement measurement in measurements.Where(m => m.MeasurementData != null && m.MeasurementData.Count == 0))
            {
                measurement.BuildMeasurementData();
            }

            // The selection is published before the pages are updated below, so anything that
            // reads the singleton during UpdateTabPage sees this selection.
            MainMeasurementManagement.GetInstance().SelectedMeasurements = measurements;
            FillMainMeasurementTable(measurements);

            var pages = new List<TabPage> { (summaryPage ??= new ProbeSummaryPage()) };
            // A single FIP-500 measurement switches the whole selection to the FIP result page.
            // One FIP-500 measurement plus two others still yields summary, FIP result and
            // threshold pages, never both result pages.
            if (measurements.Any(m => m is Fip500Measurement))
            {
                pages.Add(fipResultPage ??= new FipResultPage());
            }
            else
            {
                pages.Add(resultPage ??= new ProbeResultPage());
            }

            pages.Add(thresholdPage ??= new ProbeThresholdPage());
            // Only pages that implement ITabPage are refreshed; the page parameter is not used.
            foreach (ITabPage tabPage in pages.OfType<ITabPage>())
            {
                tabPage.UpdateTabPage(measurements);
            }

            return pages;
        }

        public List<TabPage> UpdateResultData(Field modifiedField)
        {
            // The modified field is ignored, so every page is rebuilt, and BuildPages' side
            // effects (data build, table refill) repeat.
            return BuildPages(ServiceRepository.MeasurementWindowServices.SelectedMeasurements, null);
        }

        public List<ContextMenuStrip> GetMeasurementWindowContextMenu(List<IMeasurement> measurements)
        {
            // The menu comes from a shared static source, and its first item is taken as the image
            // item. An empty menu yields null, and MangeCopyMenuItem then changes nothing.
            ContextMenuStrip menu = ManageContextMenuAndColumns.ContextMenu;
            ContextMenuImage = menu.Items.Count > 0 ? menu.Items[0] : null;
            MangeCopyMenuItem();
            return new List<ContextMenuStrip> { menu };
        }

        public List<ToolStripMenuItem> GetFileWindowContextMenu(List<IMeasurement> measurements)
        {
            return new List<ToolStripMenuItem>();
        }

        /// <summary>
        /// The image of a FIP-500 measurement in the view the settings choose (cable/connector overview or MPO);
        /// a single-fiber inspection shows its image in the cable/connector view.
        /// </summary>
        public Control GetImage(List<IMeasurement> measurements, bool keepZoomed)
        {
            // Only the first measurement counts. An empty list gives null, which is not a
            // Fip500Measurement, so null goes to the cable/connector view.
            IMeasurement measurement = measurements.FirstOrDefault();
            return measurement is Fip500Measurement ? FipImageManagement.GetFip500Image(measurement) : UI.CableConnectorView.Show(measurement);
        }

        /// <summary>
        /// Checks the graph context menu's view item (cable/connector or MPO) that the settings choose.
        /// </summary>
        internal static void SetContextMenuViewState(ContextMenuStrip graphContextMenu)
        {
            if (graphContextMenu == null)
            {
                return;
            }

            // The setting is compared with the item Name, so it must hold one of the two menu
            // names exactly; any other value unchecks both items.
            string displayType = Properties.ProbePlugSetting.Default.DisplayType;
            foreach (ToolStripMenuItem item in graphContextMenu.Items.OfType<ToolStripMenuItem>()
                         .Where(i => i.Name == "CABLECONNECTOR_MENU" || i.Name == "MPOCONNECTOR_MENU"))
            {
                item.Checked = item.Name == displayType;
            }
        }

        /// <summary>The ribbon and the image follow a change of the view the settings choose.</summary>
        internal void ChangeFipView()
        {
            FipRibbonTab.ChangeView();
        }

        /// <summary>The copy item follows the overlay: the image copied is the one shown.</summary>
        internal void MangeCopyMenuItem()
        {
            // A null image item or one that is not a menu item, such as a separator, is left
            // untouched.
            if (ContextMenuImage is ToolStripMenuItem imageItem)
            {
                imageItem.Checked = ProbeFileProcessing.ProbePlugSetting.ShowOverlay;
            }
        }

        public void ActivateMeasurementTab()
        {
            // In DotNetBar, checking a ribbon tab item makes it the selected tab.
            FipRibbonTab.GetRibbonTab().Checked = true;
        }

        public List<ToolStrip> GetToolStrips(bool applicationLaunchesForFirstTime)
        {
            return new List<ToolStrip>();
        }

        public void GlobalSettingChange(object sender, EventArgs e)
        {
        }

        public void UpdateMainFormRibbonControls(ArrayList toolStripControls, List<IMeasurement> measurements)
        {
            // The arguments are not used; only the FIP tab's options are shown or hidden.
            FipRibbonTab.ShowHideOptions();
        }

        public void AddNewConfigFileEventHandler(ButtonItem configButton)
        {
        }

        public void UpdateGraphWindowContextMenu()
        {
        }

        public void SaveToolStripData()
        {
        }

        public void ReStoreToolStripData()
        {
        }

        public void RefreshAfterIdentifiersUpdated()
        {
            ProbeFileProcessing.UpdateMatchingInfo();
        }

        public void ClearAfterSelectionChanged()
        {
            FipImageManagement.ClearImages();
        }

        public void ShowMainMeasurementDialog()
        {
            using (var form = new SelectedMeasurementsForm(EnumSelectedMeasurementType.Main))
            {
                // Cancelling, or confirming with no main measurement chosen, leaves the current
                // main measurement unchanged.
                if (form.ShowDialog(ServiceRepository.MainFormService) == DialogResult.OK && form.MainMeasurement != null)
                {
                    MainMeasurementManagement.GetInstance().MainMeasurement = form.MainMeasurement;
                }
            }
        }

        public void ShowReferenceMeasurementDialog()
        {
            using (var form = new SelectedMeasurementsForm(EnumSelectedMeasurementType.Reference))
            {
                // The reference goes to the host's view-controller service rather than to the
                // main-measurement singleton; cancelling or choosing none keeps the old one.
                if (form.ShowDialog(ServiceRepository.MainFormService) == DialogResult.OK && form.ReferenceMeasurement != null)
                {
                    ServiceRepository.HaViewControllerService.ReferenceMeasurement = form.ReferenceMeasurement;
                }
            }
        }

        public RibbonTabInfo GetRibbonTab()
        {
            // Every call wraps the same ribbon tab object in a new info object.
            return new RibbonTabInfo { RibbonIndex = 5, RibbonTabItem = FipRibbonTab.GetRibbonTab(), RibbonPanel = FipRibbonTab.ribbonPanel1 };
        }

        public SuperTabInfo GetSuperTab()
        {
            // Each call replaces the tab instance, so the instance created at construction, or by
            // an earlier call, is no longer the one exposed by the property.
            JobValidatorSuperTab = new JobValidatorFipTab();
            var superTabInfo = new SuperTabInfo();
            // Field changes from this tab are forwarded through the info object that this call
            // returns.
            JobValidatorSuperTab.FieldModified += (_, e) => superTabInfo.OnFieldModified(e);
            superTabInfo.TabIndex = 5;
            superTabInfo.SuperTabControlPanel = JobValidatorSuperTab.superTabControlPanelFIP;
            superTabInfo.SuperTabItem = JobValidatorSuperTab.GetSuperTab();
            return superTabInfo;
        }

        public void ShowFileInternalStructure()
        {
        }

        private static DataTable NewMainMeasurementTable()
        {
            // Column order matters, because FillMainMeasurementTable adds values by position:
            // identifiers, file name, measurement id.
            var table = new DataTable("MainMeasurements");
            table.Columns.Add("Identifiers", typeof(string));
            table.Columns.Add("FileName", typeof(string));
            table.Columns.Add("MeasurementId", typeof(string));
            return table;
        }

        private static void FillMainMeasurementTable(List<IMeasurement> measurements)
        {
            // Clearing first keeps exactly one row per selected measurement, and an empty
            // selection leaves the table empty.
            MainMeasurementTempDataTable.Rows.Clear();
            foreach (IMeasurement measurement in measurements)
            {
                // A missing test file or measurement id gives null, which the DataTable stores as
                // DBNull.
                MainMeasurementTempDataTable.Rows.Add(ProbeFileProcessing.GetIdentifierWithMpoIndexInfo(measurement), measurement.TestFile?.FileName, measurement.MeasurementWindowInfo?.MeasurementId?.Value?.ToString());
            }
        }
    }
}
