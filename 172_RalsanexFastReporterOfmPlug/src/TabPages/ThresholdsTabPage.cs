/*
 * Shows the merged thresholds of all selected OFM measurements in one thresholds control and
 * writes the user's edits back to those measurements. InitTabPage rebuilds the view from the
 * measurement window's current selection. It makes a new dictionary, lets GetMeasurementThresholds
 * fill it and build the pass/fail text, then passes both to the control. When the control reports
 * a change, the change is applied to each matching measurement. UpdateOtherPages then refreshes
 * the other windows, and InitTabPage rebuilds this page from the updated data.
 */
using Ralsanex.FastReporter.Common.Properties;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.Ofm;
using Ralsanex.FastReporter.Ofm.Thresholds;
using Ralsanex.FastReporter.OfmPlug.TabPages.ElementsTable;
using Ralsanex.FastReporter.OfmPlug.UI;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Ralsanex.FastReporter.OfmPlug.TabPages
{
    internal sealed partial class ThresholdsTabPage : TabPage, ITabPage
    {
        /// <summary>
        /// InitializeComponent must run first, because SetFromResources applies resources to
        /// labelMeasurementType, which InitializeComponent creates.
        /// </summary>
        public ThresholdsTabPage()
        {
            this.InitializeComponent();
            this.Text = Resources.Thresholds;
            this.SetFromResources();
        }

        #region ITabPage

        /// <summary>
        /// Gets TabPageId Property of ITabPage implementation.
        /// </summary>
        public string TabPageId => "OFM ThresholdTabPage";

        /// <summary>
        /// Gets TabPagePosition Property of ITabPage implementation.
        /// </summary>
        public int TabPagePosition => 2;

        /// <summary>
        /// UpdateTabPage clears this flag once the page has been rebuilt.
        /// </summary>
        public bool IsUpdateRequired { get; set; }

        /// <summary>
        /// This method updates the tab page with a specific list of measurement.
        /// </summary>
        /// <param name="measurements">Reference to a list of measurements.</param>
        /// <returns>returns void</returns>
        public void UpdateTabPage(List<IMeasurement> measurements)
        {
            // The view is rebuilt from ServiceRepository's selected measurements, not from the
            // list passed in.
            this.InitTabPage();
            this.IsUpdateRequired = false;
        }

        private void OfmThresholdsControl_OnThresholdsModified(object sender, ModifyThresholdsEventArgs e)
        {
            foreach (IMeasurement measurement in ServiceRepository.MeasurementWindowServices.SelectedMeasurements)
            {
                // Only OFM measurements that already hold this threshold type get the change, so a
                // selection that mixes types leaves the others untouched.
                if (measurement is OfmMeasurement ofmMeasurement && ofmMeasurement.MeasurementThresholdsDictionary.ContainsKey(e.ThresholdType))
                {
                    measurement.UpdateMeasurements(new Field(Resources.Thresholds, e));
                }
            }

            // The other windows are refreshed before this page is rebuilt, so the control then
            // reloads values that already include the edit.
            ThresholdsTabPage.UpdateOtherPages();
            this.InitTabPage();
        }

        #endregion ITabPage

        private void SetFromResources()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ThresholdsTabPage));
            resources.ApplyResources(this.labelMeasurementType, "labelMeasurementType");
        }

        private void InitTabPage()
        {
            // A new dictionary on every call means no thresholds from an earlier selection carry
            // over.
            Dictionary<string, ThresholdItemCollection> measurementThresholdsDictionary = new Dictionary<string, ThresholdItemCollection>();
            string passFailCriteria = ThresholdsTabPage.GetMeasurementThresholds(measurementThresholdsDictionary);
            this.ofmThresholdsControl.UpdateThresholdControl(passFailCriteria, measurementThresholdsDictionary);
            // The control is told whether any selected measurement has power thresholds, together
            // with the criteria text.
            bool isOfmPowerThresholds = measurementThresholdsDictionary.ContainsKey("OfmPowerThresholds");
            this.ofmThresholdsControl.LocationChangePowerThreshold(passFailCriteria, isOfmPowerThresholds);
        }

        #region Private Methods and Resources

        /// <summary>
        /// Returns one pass/fail criteria entry for each distinct ThresholdsMode, joined by "; ".
        /// For example, three measurements in modes A, A and B give "criteriaA; criteriaB". It also
        /// fills the dictionary as a side effect. With no OFM measurement selected, it returns an
        /// empty string and leaves the dictionary empty.
        /// </summary>
        private static string GetMeasurementThresholds(Dictionary<string, ThresholdItemCollection> measurementThresholdsDictionary)
        {
            List<ThresholdsMode> thresholdsModevalues = new List<ThresholdsMode>();
            string PassFailCriteria = string.Empty;
            foreach (IMeasurement measurement in ServiceRepository.MeasurementWindowServices.SelectedMeasurements)
            {
                if (measurement is OfmMeasurement ofmMeasurement)
                {
                    if (!thresholdsModevalues.Contains(ofmMeasurement.ThresholdsMode))
                    {
                        thresholdsModevalues.Add(ofmMeasurement.ThresholdsMode);
                        if (!string.IsNullOrEmpty(PassFailCriteria))
                        {
                            PassFailCriteria += "; ";
                        }
                        PassFailCriteria += ThresholdsInformation.GetPassFailCriteria(ofmMeasurement.ThresholdsMode);
                    }
                    AddThresholdsToDictionary(measurementThresholdsDictionary, ofmMeasurement);
                }
            }
            return PassFailCriteria;
        }

        /// <summary>
        /// Merges by threshold type: the first measurement with a type creates its collection, and
        /// every measurement then appends clones of its items. Two measurements with three items
        /// each of a type therefore give six entries.
        /// </summary>
        private static void AddThresholdsToDictionary(Dictionary<string, ThresholdItemCollection> measurementThresholdsDictionary, OfmMeasurement ofmMeasurement)
        {
            foreach (string type in ofmMeasurement.MeasurementThresholdsDictionary.Keys)
            {
                if (type.Equals("OfmDemarcationThresholds"))
                {
                    if (!measurementThresholdsDictionary.ContainsKey("OfmDemarcationThresholds"))
                    {
                        DemarcationThresholdItemCollection demarcationThresholds = new DemarcationThresholdItemCollection();
                        // The new demarcation collection copies only the AllowLink flag from the
                        // first measurement; its items are added by the loop below.
                        DemarcationThresholdItemCollection defaultDemarcationThresholds = ofmMeasurement.MeasurementThresholdsDictionary[type] as DemarcationThresholdItemCollection;
                        demarcationThresholds.AllowLinkDemarcationthreshold = defaultDemarcationThresholds?.AllowLinkDemarcationthreshold;

                        measurementThresholdsDictionary.Add(type, demarcationThresholds);
                    }
                    //We should disable AllowLinkDemarcationthreshold(SW turns to Null) if another masurements has different
                    //demarcation values 
                    else
                    {
                        DemarcationThresholdItemCollection demarcationThresholdsIN = measurementThresholdsDictionary[type] as DemarcationThresholdItemCollection;
                        DemarcationThresholdItemCollection demarcationThresholdsToBeAdded = ofmMeasurement.MeasurementThresholdsDictionary[type] as DemarcationThresholdItemCollection;
                        // Once two measurements disagree, the flag becomes null. A later
                        // measurement with true or false still differs from null, so the flag
                        // stays null for the rest of the merge.
                        if (demarcationThresholdsIN != null && (demarcationThresholdsIN.AllowLinkDemarcationthreshold != demarcationThresholdsToBeAdded?.AllowLinkDemarcationthreshold))
                        {
                            demarcationThresholdsIN.AllowLinkDemarcationthreshold = null;
                        }
                    }
                }
                else if (!measurementThresholdsDictionary.ContainsKey(type))
                {
                    measurementThresholdsDictionary.Add(type, new ThresholdItemCollection());
                }

                foreach (ThresholdItem item in ofmMeasurement.MeasurementThresholdsDictionary[type])
                {
                    measurementThresholdsDictionary[type].Add(item.Clone());
                }
            }
        }

        /// <summary>
        /// Refreshes the measurement and file windows, flags the OFM result table and elements tabs
        /// as needing an update, and finally redraws the graph.
        /// </summary>
        private static void UpdateOtherPages()
        {
            ServiceRepository.MeasurementWindowServices.UpdateMeasurementWindowInfo(ServiceRepository.MeasurementWindowServices.SelectedMeasurements, null);
            ServiceRepository.FileWindowServices.UpdateFileWindowInfo(ServiceRepository.FileWindowServices.SelectedFiles);
            IResultWindowServices resultWindowServices = ServiceRepository.ResultWindowServices;
            // Casting null is allowed, so a missing tab reaches the null check. A tab of another
            // type under this id would make the cast throw.
            OfmResultTable resultTable = (OfmResultTable)resultWindowServices.GetTabPage("OfmResultTable");
            if (resultTable != null)
            {
                resultTable.IsUpdateRequired = true;
            }
            OfmElementsTabPage elementsPage = (OfmElementsTabPage)resultWindowServices.GetTabPage("OfmElementsTable");
            if (elementsPage != null)
            {
                elementsPage.IsUpdateRequired = true;
            }

            ServiceRepository.HaViewControllerService.UpdateGraph(true);
        }

        #endregion
    }
}
