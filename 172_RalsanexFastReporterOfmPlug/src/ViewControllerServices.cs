/*
 * Supplies the host's views for OFM measurements: result-window tab pages, the link-view image and
 * the plug's ribbon tab. Tab building runs through GetTabPages, which first builds missing
 * measurement data and then returns summary, thresholds and results pages. It adds an elements
 * page only for a single non-Fiber Ranger OLM measurement. Each page is looked up by name in the
 * result window and reused when found, so repeated selections update the existing controls rather
 * than adding new ones. One ribbon tab object, made with this instance, backs the activate,
 * ribbon-info and ribbon-update calls.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Classes;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.OfmPlug.TabPages;
using Ralsanex.FastReporter.OfmPlug.TabPages.ElementsTable;
using Ralsanex.FastReporter.OfmPlug.UI;

namespace Ralsanex.FastReporter.OfmPlug
{
    internal sealed class ViewControllerServices : IViewControllerServices
    {
        public Rectangle DockFormSizeAndLocation { get; set; }
        public bool IsMainMeasurementSupported => false;
        public bool IsReferenceMeasurementSupported => false;
        public bool HandleActivityBarByPlug => false;

        /// <summary>
        /// Created once per instance. GetRibbonTab hands out its tab item and panel, and
        /// ActivateMeasurementTab checks that same tab item.
        /// </summary>
        private readonly UI.RibbonTabOfm ofmRibbonTab = new RibbonTabOfm();

        public void ActivateMeasurementTab()
        {
            ofmRibbonTab.GetRibbonTab().Checked = true;
        }

        public List<TabPage> BuildPages(List<IMeasurement> measurements, ITabPage page)
        {
            // The page argument is the tab the host is showing; only the summary and threshold
            // tabs use it to decide whether to update now.
            return GetTabPages(measurements, page);
        }

        public void ClearAfterSelectionChanged()
        {
        }

        public Control GetImage(List<IMeasurement> measurements, bool keepZoomed)
        {
            // Shows the link view only where the elements table applies, so for any other
            // selection the host gets null. The first measurement is cast to OfmMeasurement before
            // the view is updated with it.
            if (!DisplayElementsTable(measurements))
            {
                return null;
            }

            LinkView linkView = LinkView.GetInstance();
            linkView.UpdateLinkView((Ofm.OfmMeasurement)measurements[0]);
            return linkView;
        }

        public List<ContextMenuStrip> GetMeasurementWindowContextMenu(List<IMeasurement> measurements)
        {
            return new List<ContextMenuStrip>();
        }

        public List<ToolStripMenuItem> GetFileWindowContextMenu(List<IMeasurement> measurements)
        {
            return new List<ToolStripMenuItem>();
        }

        public RibbonTabInfo GetRibbonTab()
        {
            // Hands the host the tab item and panel of the single ofmRibbonTab.
            RibbonTabInfo ribbonTabInfo = new RibbonTabInfo
            {
                RibbonIndex = 4,
                RibbonTabItem = ofmRibbonTab.GetRibbonTab(),
                RibbonPanel = ofmRibbonTab.ribbonPanel1,
            };
            return ribbonTabInfo;
        }

        public SuperTabInfo GetSuperTab()
        {
            SuperTabInfo superTabInfo = new SuperTabInfo();
            return superTabInfo;
        }

        public void AddNewConfigFileEventHandler(ButtonItem configButton)
        {
        }

        public List<ToolStrip> GetToolStrips(bool applicationLaunchesForFirstTime)
        {
            return new List<ToolStrip>();
        }

        public void GlobalSettingChange(object sender, EventArgs e)
        {
        }

        public void UpdateMainFormRibbonControls(System.Collections.ArrayList toolStripControls, List<IMeasurement> measurements)
        {
            // Ignores both arguments; which ribbon options show is left to
            // ofmRibbonTab.ShowHideOptions.
            ofmRibbonTab.ShowHideOptions();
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
        }

        public void ShowMainMeasurementDialog()
        {
        }

        public void ShowReferenceMeasurementDialog()
        {
        }

        public List<TabPage> UpdateResultData(Field modifiedField)
        {
            // Rebuilds every page for the current selection with a null page. Null matches neither
            // SummaryTabPage nor ThresholdsTabPage, so those two are only flagged
            // IsUpdateRequired, while the results and elements pages update at once. modifiedField
            // is not read.
            return GetTabPages(ServiceRepository.MeasurementWindowServices.SelectedMeasurements, null);
        }

        private static List<TabPage> GetTabPages(List<IMeasurement> measurements, ITabPage page)
        {
            // Runs first so that the pages built below see measurement data.
            BuildMeasurementData(measurements);

            List<TabPage> pages = new List<TabPage>
            {
                BuildSummaryTabPage(measurements, page),
                BuildThresholdTabPage(measurements, page),
                BuildResultTabPage(measurements),

            };

            // The elements page goes last and only in the single-measurement case, so the list
            // holds three or four pages.
            if (DisplayElementsTable(measurements))
            {
                pages.Add(BuildElementsTabPage(measurements));
            }

            return pages;
        }

        private static void BuildMeasurementData(List<IMeasurement> measurements)
        {
            // Builds data only where MeasurementData exists but is empty. A list with zero entries
            // is built, a null one is skipped, and one with entries is kept as it is.
            foreach (IMeasurement measurement in measurements.Where(measurement => measurement.MeasurementData != null && measurement.MeasurementData.Count <= 0))
            {
                measurement.BuildMeasurementData();
            }
        }

        private static TabPage BuildSummaryTabPage(List<IMeasurement> measurements, ITabPage page)
        {
            // Existing tabs are reused by name; summary and threshold tabs are refreshed when they
            // are the requested page, else when they are next chosen.
            SummaryTabPage summaryTabPage = (SummaryTabPage)ServiceRepository.ResultWindowServices.GetTabPage("OFM SummaryTabPage");

            if (summaryTabPage == null)
            {
                summaryTabPage = new SummaryTabPage();
            }
            if (page is SummaryTabPage)
            {
                summaryTabPage.UpdateTabPage(measurements);
            }
            else
            {
                // Another page is shown: this one is built once chosen (the result window's IsUpdateRequired).
                summaryTabPage.IsUpdateRequired = true;
            }
            return summaryTabPage;
        }

        private static ThresholdsTabPage BuildThresholdTabPage(List<IMeasurement> measurements, ITabPage page)
        {
            ThresholdsTabPage thresholdsTabPage = (ThresholdsTabPage)ServiceRepository.ResultWindowServices.GetTabPage("OFM ThresholdTabPage");

            if (thresholdsTabPage == null)
            {
                thresholdsTabPage = new ThresholdsTabPage();
            }
            if (page is ThresholdsTabPage)
            {
                thresholdsTabPage.UpdateTabPage(measurements);
            }
            else
            {
                // Another page is shown: this one is built once chosen (the result window's IsUpdateRequired).
                thresholdsTabPage.IsUpdateRequired = true;
            }
            return thresholdsTabPage;
        }

        private static TabPage BuildResultTabPage(List<IMeasurement> measurements)
        {
            OfmResultTable resultTabPage = (OfmResultTable)ServiceRepository.ResultWindowServices.GetTabPage("OfmResultTable");
            // A new result table is constructed from the measurements, so only a reused one needs
            // UpdateTabPage.
            if (resultTabPage == null)
            {
                return new OfmResultTable(measurements);
            }
            resultTabPage.UpdateTabPage(measurements);
            return resultTabPage;
        }

        private static bool DisplayElementsTable(List<IMeasurement> measurements)
        {
            if (measurements.Count != 1)
            {
                return false;
            }

            // The as cast yields null for any other reader object, which falls through to false;
            // the rule matches PlugService.DisplayElementsTable.
            Olm.OlmMeasurement olmMeasurement = measurements[0].MeasurementReaderObject as Olm.OlmMeasurement;

            if (olmMeasurement != null && !olmMeasurement.IsMeasurementType("Fiber Ranger"))
            {
                return true;
            }

            return false;
        }

        private static TabPage BuildElementsTabPage(List<IMeasurement> measurements)
        {
            // Reused under the name OfmElementsTable when one is registered, otherwise constructed
            // from the measurements.
            OfmElementsTabPage elementsTabPage = (OfmElementsTabPage)ServiceRepository.ResultWindowServices.GetTabPage("OfmElementsTable");
            if (elementsTabPage == null)
            {
                elementsTabPage = new OfmElementsTabPage(measurements);
            }
            else
            {
                elementsTabPage.UpdateTabPage(measurements);
            }
            return elementsTabPage;
        }
        public void ShowFileInternalStructure()
        {
        }
    }
}
