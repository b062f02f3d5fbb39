/*
 * Provides the PMD plug's tab pages, its graph control and its ribbon tab through
 * IViewControllerServices. BuildPages and UpdateResultData both fill one shared page list. Each
 * makes sure the measurements have their data built, fetches the summary, thresholds and
 * statistics pages from the result window service by name, creates any page that is missing, and
 * adds the pages in that order. The statistics page is added only when more than one measurement
 * is involved. Several other interface members return null or empty values, or do nothing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Classes;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using IMeasurement = Ralsanex.FastReporter.ContractLayer.IMeasurement;
using IMeasurementWindowServices = Ralsanex.FastReporter.ContractLayer.IMeasurementWindowServices;
using Ralsanex.FastReporter.PMDPlug.UI;
using System.Drawing;
using Ralsanex.FastReporter.Common.UI.Dialogs;
using Ralsanex.FastReporter.Common.Classes;
using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.Common.UI;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.Common.UI.Enums;
using Ralsanex.FastReporter.Common.UI.Forms;
using Ralsanex.FastReporter.Common.Utils;
using Ralsanex.FastReporter.PMDPlug.Properties;

using Ralsanex.FastReporter.CdPmd;
namespace Ralsanex.FastReporter.PMDPlug.Classes
{
    internal sealed class ViewControllerServices : IViewControllerServices
    {
        /// <summary>
        /// This list is shared by BuildPages and UpdateResultData and returned to the caller
        /// directly. BuildPages, BuildPmdPages and UpdateResultData each clear it before filling it.
        /// </summary>
        private readonly List<TabPage> pages = new List<TabPage>();
        /// <summary>
        /// One ribbon tab object serves GetImage, UpdateMainFormRibbonControls,
        /// ActivateMeasurementTab and GetRibbonTab, so changes made through one of them are seen by
        /// the others.
        /// </summary>
        private readonly RibbonTabPmd pmdRibbonTab = new RibbonTabPmd();

        /// <summary>
        /// Returns the shared pages list after building data for any measurement whose
        /// MeasurementData is empty. The list comes back empty when the measurement window's
        /// selected type is CDPMD, or when the first measurement's type is anything but PMD. An
        /// empty measurements list gives a null type and so also an empty list.
        /// </summary>
        public List<TabPage> BuildPages(List<IMeasurement> measurements,
            ITabPage currentTabPage)
        {
            pages.Clear();

            if (measurements.Count>=1)
            {
                foreach (var measurement in measurements.Where(measurement=> measurement.MeasurementData.Count == 0))
                {
                    measurement.BuildMeasurementData();
                }
            }

            string selectedType = ServiceRepository.FastReporterHaService.GetService<IMeasurementWindowServices>().SelectedType;
            if(selectedType=="CDPMD")return pages; //nothing to be built at this level

            // A mixed list is routed by its first entry alone.
            string type= measurements.Count > 0 ? measurements[0].MeasurementType : null;
            switch (type)
            {
                case "CD":
                    {
                        break;
                    }
                case "PMD":
                    {
                       BuildPmdPages(measurements, currentTabPage);
                        break;
                    }
            }
            return pages;
        }

        /// <summary>
        /// Adds the summary and thresholds pages when there is at least one measurement, and the
        /// statistics page only when there are two or more. Each page is first looked up in the
        /// result window service by name and is created only if that lookup returns null. An
        /// existing page is refreshed with UpdateTabPage only when currentTabPage is of the same
        /// type; other pages are not refreshed here.
        /// </summary>
        private void BuildPmdPages(List<IMeasurement> measurements, ITabPage currentTabPage)
        {
            IResultWindowServices services = ServiceRepository.FastReporterHaService.GetService<IResultWindowServices>();
            pages.Clear();

            if (measurements.Count > 0)
            {
                foreach (IMeasurement measurement in measurements)
                {
                    // Unlike the check in BuildPages, this one tests for a null MeasurementData
                    // rather than an empty one.
                    if (measurement.MeasurementData == null)
                    {
                        measurement.BuildMeasurementData();
                    }
                }

                // These lookup names must match the ones in UpdateResultData, because both methods
                // reuse whatever page the service returns under them.
                PmdSummaryTabPage pmdTabPage = (PmdSummaryTabPage)services.GetTabPage("PMD SummaryTabPage");

                if (pmdTabPage == null)
                {
                    pmdTabPage = new PmdSummaryTabPage(measurements);
                }

                if(currentTabPage is PmdSummaryTabPage)
                {
                    pmdTabPage.UpdateTabPage(measurements);
                }

                pages.Add(pmdTabPage);
                PmdThresholdsTabPage pmdThresholdsTabPage = (PmdThresholdsTabPage)services.GetTabPage("PMD ThresholdTabPage");
                if (pmdThresholdsTabPage == null)
                {
                    pmdThresholdsTabPage = new PmdThresholdsTabPage();
                }

                if (currentTabPage is PmdThresholdsTabPage)
                {
                    pmdThresholdsTabPage.UpdateTabPage(measurements);
                }
                pages.Add(pmdThresholdsTabPage);
            }
            // With one measurement the method stops here without a statistics page; with none, it
            // adds no page at all.
            if (measurements.Count <= 1)
            {
                return;
            }
            PmdStatisticsTabPage pmdStatisticTabPage = (PmdStatisticsTabPage)services.GetTabPage("PMD StatasticTabPage");
            if (pmdStatisticTabPage == null)
            {
                pmdStatisticTabPage = new PmdStatisticsTabPage(measurements);
            }

                    if (currentTabPage is PmdStatisticsTabPage)
                    {
                        pmdStatisticTabPage.UpdateTabPage(measurements);
                    }
            pages.Add(pmdStatisticTabPage);
        }

        public List<ContextMenuStrip> GetMeasurementWindowContextMenu(List<IMeasurement> measurements)
        {
            
            return null;
        }

        public List<ToolStripMenuItem> GetFileWindowContextMenu(List<IMeasurement> measurements)
        {
            return null;
        }

        /// <summary>
        /// Returns a PMD chart only when the selected type is PMD and exactly one measurement is
        /// selected. The chart is built from measurements[0] of the argument, not from the window's
        /// selection. Any exception while creating or updating the chart yields null. The ribbon
        /// options are refreshed on every call.
        /// </summary>
        public Control GetImage(List<IMeasurement> measurements, bool keepZoomed)
        {
            Control image = null;
            IMeasurementWindowServices services = ServiceRepository.FastReporterHaService.GetService<IMeasurementWindowServices>();
            if (services.SelectedType == "PMD")
            {
                if (services.SelectedMeasurements.Count == 1)
                {
                    try
                    {
                        PmdChart pmdChart = PmdChart.CreateInstance(measurements[0]);
                        image = pmdChart;
                        pmdChart.UpdateGraph(measurements[0]);
                    }
                    catch
                    {
                        image = null;
                    }
                }
            }
            pmdRibbonTab.ShowHideOptions();
            return image;
        }

        /// <summary>
        /// The tab returned by GetRibbonTab must be a ButtonItem, or this cast throws.
        /// </summary>
        public void ActivateMeasurementTab()
        {
            ((ButtonItem)pmdRibbonTab.GetRibbonTab()).Checked = true;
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
            pmdRibbonTab.ShowHideOptions();
        }

        public void AddNewConfigFileEventHandler(ButtonItem configButton)
        {
        }

        /// <summary>
        /// Rebuilds the page list from the measurement window's current selection, not from
        /// arguments. A measurement is rebuilt if either its MeasurementData or its
        /// MeasurementResultData is null. With nothing selected, the list comes back empty.
        /// </summary>
        public List<TabPage> UpdateResultData(Field modifiedField)
        {
            IMeasurementWindowServices measurementWindow=ServiceRepository.FastReporterHaService.GetService<IMeasurementWindowServices>();
            IResultWindowServices services = ServiceRepository.FastReporterHaService.GetService<IResultWindowServices>();
            pages.Clear();
            
            if (measurementWindow.SelectedMeasurements.Count > 0)
            {
                foreach (IMeasurement measurement in measurementWindow.SelectedMeasurements)
                {
                    if (measurement.MeasurementData == null||measurement.MeasurementResultData==null)
                    {
                        measurement.BuildMeasurementData();
                    }
                }

                PmdSummaryTabPage pmdSummaryTabPage = (PmdSummaryTabPage)services.GetTabPage("PMD SummaryTabPage");

                if (pmdSummaryTabPage== null)
                {
                    pmdSummaryTabPage = new PmdSummaryTabPage(measurementWindow.SelectedMeasurements);
                }

                pages.Add(pmdSummaryTabPage);
                               
                // The thresholds page is left out whenever any selected measurement is a
                // PmdXMeasurement.
                if (!measurementWindow.SelectedMeasurements.Any(measurement => measurement is PmdXMeasurement))
                {

                    PmdThresholdsTabPage pmdThresholdsTabPage = (PmdThresholdsTabPage)services.GetTabPage("PMD ThresholdTabPage");
                    if (pmdThresholdsTabPage == null)
                    {
                        pmdThresholdsTabPage = new PmdThresholdsTabPage();
                    }

                    pages.Add(pmdThresholdsTabPage);
                }


                if (measurementWindow.SelectedMeasurements.Count <= 1)
                {
                    
                    return pages;
                }

                  // A newly created statistics page is not updated. An existing one is refreshed
                  // only when the modified field is named "Fiber ID", so modifiedField is read
                  // only in that branch. In every case IsUpdateRequired is set before the page is
                  // added.
                  PmdStatisticsTabPage   pmdStatisticTabPage = (PmdStatisticsTabPage)services.GetTabPage("PMD StatasticTabPage");
                if (pmdStatisticTabPage == null)
                {
                    pmdStatisticTabPage = new PmdStatisticsTabPage(measurementWindow.SelectedMeasurements);
                }
                      else if(modifiedField.Name == "Fiber ID")
                    {
                        pmdStatisticTabPage.UpdateTabPage(measurementWindow.SelectedMeasurements);

                    }

                  pmdStatisticTabPage.IsUpdateRequired = true;
                pages.Add(pmdStatisticTabPage);

                
            }
            return pages;
        }

        
        /// <summary>
        /// Adds the coefficient menu item to the host's graph context menu only when the selected
        /// measurement type is CD.
        /// </summary>
        public void UpdateGraphWindowContextMenu()
        {
            if (CdPmdFileProcessing.GetSelectedMeasurementType() == "CD")
            {
                ServiceRepository.FastReporterHaService.GetService<IHaViewControllerServices>().GraphContextMenu.Items.Add((ToolStripMenuItem)CdPmdFileProcessing.GetCoefficientMenuItem());
            }
        }

        public void SaveToolStripData()
        {
            //no implementation required
        }

        public void ReStoreToolStripData()
        {
            //no implementation required
        }

        /// <summary>
        /// The getter always returns an empty rectangle, and assigned values are discarded.
        /// </summary>
        public Rectangle DockFormSizeAndLocation
        {
            get
            {
                return new Rectangle();
            }
            set
            {
                
            }
        }

        public void RefreshAfterIdentifiersUpdated()
        {
           // no implementation required
        }

        public void ClearAfterSelectionChanged()
        {
          //  no implementation required
        }

        /// <summary>
        /// This flag and the next both report false, and the matching dialog methods below do
        /// nothing.
        /// </summary>
        public bool IsMainMeasurementSupported
        {
            get { return false; }
        }

        public bool IsReferenceMeasurementSupported
        {
            get { return false; }
        }

        public void ShowMainMeasurementDialog()
        {
        }

        public void ShowReferenceMeasurementDialog()
        {
        }

        public bool HandleActivityBarByPlug
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Bundles the panel and tab item of the shared ribbon tab object, so the caller gets the
        /// same instances that ShowHideOptions updates.
        /// </summary>
        public RibbonTabInfo GetRibbonTab()
        {
            return new RibbonTabInfo
                       {
                           RibbonIndex = 9,
                           RibbonPanel = pmdRibbonTab.ribbonPanel1,
                           RibbonTabItem = pmdRibbonTab.GetRibbonTab(),
                       };

        }

        public SuperTabInfo GetSuperTab()
        {
            return null;
        }

        public void ShowFileInternalStructure()
        {
            
        }
    }
}
