/*
 * Supplies the CD plug's view hooks to the host: result tab pages, the chart control, the ribbon
 * tab description and a coefficient item for the graph context menu. BuildPages and
 * UpdateResultData both clear and refill the one shared pages field, so a list returned by one
 * call changes on the next call. Tab pages are fetched by name from the result window service and
 * created only when it has none. With one or more measurements the summary and thresholds pages
 * are built, and the result page is added only for exactly one. Many interface members are empty
 * or return null, false or a default value.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;

using System.Windows.Forms;

using Ralsanex.FastReporter.CdPmd.Classes;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Classes;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.ProductManagement.Interfaces;
using Ralsanex.Kernos.Optical;
using Ralsanex.Kernos.Optical.SignalProcessing;

using Ralsanex.FastReporter.CdPlug.Properties;

namespace Ralsanex.FastReporter.CDPlug
{
    internal sealed class ViewControllerServices : IViewControllerServices
    {
        /// <summary>
        /// Reused across calls and returned by reference rather than copied, so callers holding an
        /// earlier result see it cleared and refilled.
        /// </summary>
        private readonly List<TabPage> pages = new List<TabPage>();

        public List<TabPage> BuildPages(List<IMeasurement> measurements, ITabPage currentTabPage)
        {
            // Cleared first so pages from a previous call never carry over, including on the early
            // returns below.
            pages.Clear();

            if (measurements.Count >= 1)
            {
                // make sure measurement data is built for all measurements
                foreach (
                    var measurement in measurements.Where(measurement => measurement.MeasurementData.Count == 0))
                {
                    measurement.BuildMeasurementData();
                }
            }

            var selectionService = ServiceRepository.FastReporterHaService.GetService<IMeasurementWindowServices>();

            // For a "CDPMD" selection no pages are produced, but the measurement data above has
            // already been built.
            if (selectionService.SelectedType == "CDPMD")
            {
                return pages;
            }

            // Only "CD" builds pages; a "PMD" first measurement or an empty list yields an empty list.
            if (measurements.Count == 0)
            {
                return pages;
            }

            // Only the first measurement's type is checked, so a mixed list is handled as the type
            // of its first entry.
            switch (measurements[0].MeasurementType)
            {
                case "CD":
                    BuildCdPages(measurements, currentTabPage);
                    break;
                case "PMD":

                    break;
            }

            return pages;
        }

        /// <summary>
        /// For example, three measurements give summary and thresholds pages, one measurement gives
        /// summary, thresholds and result pages, and zero gives none.
        /// </summary>
        private void BuildCdPages(List<IMeasurement> measurements, ITabPage currentTabPage)
        {
            var resultWindowService = ServiceRepository.FastReporterHaService.GetService<IResultWindowServices>();

            if (measurements.Count > 0)
            {
                // The filter skips measurements that already have data, so repeating this after
                // BuildPages does not rebuild them.
                foreach (var meas in measurements.Where(measurement => measurement.MeasurementData.Count == 0))
                {
                    meas.BuildMeasurementData();
                }

                // The direct cast throws InvalidCastException if the service returns a different
                // page type under this name; null passes through and triggers creation.
                var lTabPage = (CDSummaryTabPage)resultWindowService.GetTabPage("CD SummaryTabPage");
                if (lTabPage == null)
                    lTabPage = new CDSummaryTabPage(measurements);
                // Only the page the user is currently viewing is refreshed; the others keep their
                // earlier contents until they become current.
                if (currentTabPage is CDSummaryTabPage)
                    lTabPage.UpdateTabPage(measurements);
                pages.Add(lTabPage);

                var thresholdsTabPage = (CDThresholdsTabPage)resultWindowService.GetTabPage("CD ThresholdTabPage");
                if (thresholdsTabPage == null)
                    thresholdsTabPage = new CDThresholdsTabPage();
                if (currentTabPage is CDThresholdsTabPage)
                    thresholdsTabPage.UpdateTabPage(measurements);
                pages.Add(thresholdsTabPage);
            }

            // Zero or several measurements end here without a result page.
            if (measurements.Count != 1)
            {
                return;
            }

            var lCDResultTabPage = (CDResultTabPage)resultWindowService.GetTabPage("CD ResultTabPage");
            if (lCDResultTabPage == null)
                lCDResultTabPage = new CDResultTabPage();
            if (currentTabPage is CDResultTabPage)
            {
                // Result data is built when it is missing or empty, so UpdateTabPage always
                // receives the output of a build attempt.
                if (measurements[0].MeasurementResultData == null ||
                    measurements[0].MeasurementResultData.Count == 0)
                    measurements[0].BuildMeasurementData();
                lCDResultTabPage.UpdateTabPage(measurements[0].MeasurementResultData);
            }
            pages.Add(lCDResultTabPage);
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
        /// The selection service must report type "CD" and exactly one selected measurement, but
        /// the data is read from the measurements argument. Any exception, including an empty
        /// argument list, yields null instead of a chart.
        /// </summary>
        public Control GetImage(List<IMeasurement> measurements, bool keepZooming)
        {
            var selectionService = ServiceRepository.FastReporterHaService.GetService<IMeasurementWindowServices>();

	        if (selectionService is
	            {
		            SelectedType: "CD",
		            SelectedMeasurements.Count: 1
	            })
	        {
		        try
		        {
			        var measurementReaderCd = measurements[0].MeasurementReaderObject as CDMeasure;
			        if (measurementReaderCd != null)
			        {
				        var cdThreshold = new ThresholdItemCollection();
				        // The dispersion threshold is looked up by name only when the measurement
				        // has any thresholds; otherwise the table is built with an empty
				        // collection.
				        if (measurements[0].MeasurementThresholds.Count > 0)
					        cdThreshold.Add(
						        measurements[0].MeasurementThresholds[
							        Resource.DispersionThresholdName]);

				        var cdTableBuilder = new BuildCDResultTable(measurementReaderCd);
				        {
					        var tables = new ResultDataTableCollection();
					        tables.Add(
						        cdTableBuilder.BuildCDTable(measurementReaderCd,
							        CdPmdFileProcessing.CdPmdPlugSettings.TableWaveLength, cdThreshold, true));

					        // Replaces any existing result data with a new collection that holds
					        // this single table.
					        measurements[0].MeasurementResultData = tables;
				        }
			        }

			        // The chart is created even when the reader is not a CDMeasure, in which case
			        // the result data stays unchanged.
			        var cDChart = CDChart.CreateInstance();
			        cDChart.UpdateCDChart(measurements[0]);
			        return cDChart;
		        }
		        catch
		        {
			        return null;
		        }
	        }

	        return null;
        }

        public List<ToolStrip> GetToolStrips(bool applicationLaunchesForFirstTime)
        {
            return new List<ToolStrip>();
        }

        public void GlobalSettingChange(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Both arguments are ignored; only the CD ribbon tab's option visibility is refreshed.
        /// </summary>
        public void UpdateMainFormRibbonControls(ArrayList toolStripToUpdate, List<IMeasurement> measurements)
        {
            var lCdPlugServices = ServiceRepository.FastReporterHaService.GetService<PlugServices>();
            if (lCdPlugServices != null)
            {
                lCdPlugServices.CdRibbonTab.ShowHideOptions();
            }
        }

        /// <summary>
        /// Unlike BuildPages, this uses the host's selected measurements, ignores modifiedField,
        /// rebuilds only when data is null rather than empty, and never calls UpdateTabPage on the
        /// pages.
        /// </summary>
        public List<TabPage> UpdateResultData(Field modifiedField)
        {
            pages.Clear();
            var measurementWindowServices = ServiceRepository.FastReporterHaService.GetService<IMeasurementWindowServices>();
            var resultWindowService = ServiceRepository.FastReporterHaService.GetService<IResultWindowServices>();

            if (measurementWindowServices.SelectedMeasurements.Count > 0)
            {
                foreach ( var meas in measurementWindowServices.SelectedMeasurements.Where( measurement => measurement.MeasurementData == null || measurement.MeasurementResultData == null ) )
                {
                    meas.BuildMeasurementData();
                }

                var lTabPage = (CDSummaryTabPage)resultWindowService.GetTabPage("CD SummaryTabPage");
                if (lTabPage == null)
                    lTabPage = new CDSummaryTabPage(measurementWindowServices.SelectedMeasurements);
                pages.Add(lTabPage);

                var thresholdsTabPage = (CDThresholdsTabPage)resultWindowService.GetTabPage("CD ThresholdTabPage");
                if (thresholdsTabPage == null)
                    thresholdsTabPage = new CDThresholdsTabPage();
                pages.Add(thresholdsTabPage);
            }

            if (measurementWindowServices.SelectedMeasurements.Count != 1)
            {
                return pages;
            }

            var lCDResultTabPage = (CDResultTabPage)resultWindowService.GetTabPage("CD ResultTabPage");
            if (lCDResultTabPage == null)
                lCDResultTabPage = new CDResultTabPage();
            pages.Add(lCDResultTabPage);

            return pages;
        }

        public void AddNewConfigFileEventHandler(DevComponents.DotNetBar.ButtonItem configButton)
        {
        }

        /// <summary>
        /// Acts only for "CD", subscribing the click handler before adding the item to the host's
        /// graph context menu.
        /// </summary>
        public void UpdateGraphWindowContextMenu()
        {
            if (CdPmdFileProcessing.GetSelectedMeasurementType() != "CD")
            {
                return;
            }

            var menu = (ToolStripMenuItem)CdPmdFileProcessing.GetCoefficientMenuItem();
            menu.Click += CoefficientItem_Click;
            ServiceRepository.FastReporterHaService.GetService<IHaViewControllerServices>().GraphContextMenu.Items.Add(menu);
        }

        /// <summary>
        /// The ribbon's coefficient state is updated after the shared click handling so both show
        /// the same setting.
        /// </summary>
        private static void CoefficientItem_Click(object sender, EventArgs e)
        {
            CdPmdFileProcessing.Coefficient_Click(sender, e);
            var cdPlugServices = ServiceRepository.FastReporterHaService.GetService<PlugServices>();
            if (cdPlugServices != null)
            {
                cdPlugServices.CdRibbonTab.ChangeCoefficientState();
            }
        }

        public void SaveToolStripData()
        {
        }
        
        public void ReStoreToolStripData()
        {
        }

        /// <summary>
        /// Reading always gives an all-zero Rectangle, and assigned values are discarded.
        /// </summary>
        public Rectangle DockFormSizeAndLocation
        {
            get { return default(Rectangle); }
            set { }
        }

        public void RefreshAfterIdentifiersUpdated()
        {
        }

        public void ClearAfterSelectionChanged()
        {
        }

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

        public void ActivateMeasurementTab()
        {
            var cdPlugServices = ServiceRepository.FastReporterHaService.GetService<PlugServices>();
            if (cdPlugServices != null)
            {
                cdPlugServices.CdRibbonTab.GetRibbonTab().Checked = true;
            }
        }

        /// <summary>
        /// Getter-only and never assigned, so it always reads false.
        /// </summary>
        public bool HandleActivityBarByPlug { get; }

        /// <summary>
        /// A missing PlugServices or ribbon tab leaves the item and panel null; the index is always
        /// 8.
        /// </summary>
        public RibbonTabInfo GetRibbonTab()
        {
            var cdPlugServices = ServiceRepository.FastReporterHaService.GetService<PlugServices>();
            var ribbon = new RibbonTabInfo
            {
                RibbonIndex = 8,
                RibbonTabItem = cdPlugServices?.CdRibbonTab?.GetRibbonTab(),
                RibbonPanel = cdPlugServices?.CdRibbonTab?.ribbonPanel1
            };
            return ribbon;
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
