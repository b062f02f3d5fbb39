/*
 * For each selected measurement whose OTDR thresholds are flagged to apply to element status,
 * gathers the threshold items that match the link elements present (splices, connectors, couplers,
 * balanced and unbalanced splitters, plus custom elements of those types) and writes one DataTable
 * row per gathered item. FillDynamicElementsThresholds creates a fresh list per measurement,
 * FillConnectorSpliceCoupler and then FillAllSplitters append to it, and FillElementThresholds
 * turns it into rows. That list is the only state the steps share, so rows come out in the order
 * items were appended. Most matching is done by comparing threshold names or predefined names
 * against resource strings, sometimes joined with a custom element name by ";".
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.iOLM.Classes;
using Ralsanex.FastReporter.iOLM.Properties;
using Ralsanex.Kernos.Optical;
using Ralsanex.Olm;
using Ralsanex.FastReporter.OLMPlug.Classes.ExcelExport;
using Ralsanex.FastReporter.OtdrOlm.ExcelReports;

namespace Ralsanex.FastReporter.OLMPlug
{

    /// <summary>
    /// Stateless helper; every method works only on its arguments and the list it is handed.
    /// </summary>
    internal sealed class DynamicElementThresholds
    {
        public void FillDynamicElementsThresholds(List<IMeasurement> selectedMeasurements, DataTable dt)
        {
            foreach (IMeasurement measurement in selectedMeasurements)
            {
                // The "as" cast yields null for readers that are not a Measure; neither type check
                // below then matches, the flag stays false and the measurement produces no rows.
                var olmMeasurement = measurement.MeasurementReaderObject as Measure;
                var applyThresholdsOnElementsStatus = false;

                // A unidirectional measurement reads its own OTDR flag, while a bidirectional one
                // takes the flag from its A-to-B direction only.
                if (olmMeasurement is OlmMeasurement)
                {
                    applyThresholdsOnElementsStatus = (measurement.MeasurementReaderObject as OlmMeasurement).Thresholds.Otdr
                        .ApplyThresholdsOnElementsStatus;
                }
                else if (olmMeasurement is OlmBidirectionalMeasurement)
                {
                    applyThresholdsOnElementsStatus = (measurement.MeasurementReaderObject as OlmBidirectionalMeasurement)
                        .MeasurementAB.Thresholds.Otdr.ApplyThresholdsOnElementsStatus;
                }

                // Splices, connectors and couplers are gathered before splitters, which fixes the
                // row order in the table.
                if (applyThresholdsOnElementsStatus)
                {
                    // A new list per measurement means duplicate suppression applies only within
                    // one measurement, never across measurements.
                    var usedThresholdItems = new List<ThresholdItem>();
                    FillConnectorSpliceCoupler(measurement, olmMeasurement, usedThresholdItems);
                    FillAllSplitters(measurement, olmMeasurement, usedThresholdItems);
                    FillElementThresholds(dt, usedThresholdItems, measurement);
                }
            }
        }
            
        /// <summary>
        /// Adds the thresholds whose trimmed DisplayName equals a custom element's name exactly;
        /// CustomElementName itself is not trimmed before the comparison.
        /// </summary>
        private void FillCustomElements(IMeasurement measurement, Measure olmMeasurement,
            List<ThresholdItem> usedThresholdItems)
        {
            var customElements = ExcelReports.GetCustomElements(olmMeasurement);
            if (customElements.Count > 0)
            {
                foreach (var element in customElements)
                {
                    var thresholds = measurement.MeasurementThresholds.ToList().FindAll(t => t.DisplayName.Trim() == element.CustomElementName);
                    AddThresholdsItemInTheList(usedThresholdItems,thresholds);
                }
            }
        }

        /// <summary>
        /// Appends only the items the list's Contains does not already find, keeping first-seen
        /// order; with used = [A] and thresholds = [A, B], used becomes [A, B].
        /// </summary>
        private void AddThresholdsItemInTheList(List<ThresholdItem> usedThresholdItems, List<ThresholdItem> thresholds)
        {
            foreach(var thresholdItem in thresholds.Where(thresholdItem => !usedThresholdItems.Contains(thresholdItem)))
            {
                usedThresholdItems.Add(thresholdItem);
            }
        }
        private void FillAllSplitters(IMeasurement measurement, Measure olmMeasurement,
            List<ThresholdItem> usedThresholdItems)
        {
            // Custom elements are read once and shared by both splitter passes.
            var customElements = ExcelReports.GetCustomElements(olmMeasurement);
            FillSplitters(measurement, olmMeasurement, usedThresholdItems, customElements);
            FillUnbalancedSplitters(measurement, olmMeasurement, usedThresholdItems, customElements);
        }

        private void FillSplitters(IMeasurement measurement, Measure olmMeasurement,
            List<ThresholdItem> usedThresholdItems, List<BaseLinkElement> customElements)
        {
            // Returns the custom elements of the given type as a list, not a count; its Count is
            // what gates the blocks below.
            var splitterCustomElements = GetCustomElementCountElementType(customElements, LinkElementType.Splitter);
            var splitterElements = OlmBaseFileProcessing.GetElementByType(olmMeasurement, LinkElementType.Splitter);

            // Sorting ascending by SplitterRatio makes the per-splitter matches below appear in
            // ratio order.
            splitterElements.Sort((a, b) => a.SplitterRatio.CompareTo(b.SplitterRatio));
            if (splitterElements.Count > 0 || splitterCustomElements.Count > 0)
            {
                foreach (var splitterElement in splitterElements)
                {
                    // The prefix depends on the splitter kind, so a 2:N splitter whose ratio
                    // renders as "16" gives the key "2:16" and a 1:N one gives "1:16".
                    string x2 = splitterElement.TwoByNSplitter?"2:":"1:";
                    string predefinedName = x2 + splitterElement.SplitterRatio;
                    // Both tests must hold: the Name contains the splitter-loss resource text, and
                    // PredefinedThresholdName equals the built key exactly.
                    var thresholds = measurement.MeasurementThresholds.ToList().FindAll(t => t.Name.Contains(Resources.MAXIMUM_SPLITTER_LOSS) && t.PredefinedThresholdName == predefinedName);
                    AddThresholdsItemInTheList(usedThresholdItems, thresholds);
                }

                // General splitter-loss thresholds come after the per-ratio ones, then the
                // custom-element loss entries, then the same pair for reflectance.
                OtdrOlmReportInformation.GetSpecifiedThresholdsFromMeasurement(measurement, usedThresholdItems, Resources.MAXIMUM_SPLITTER_LOSS);
                AddCustomElementsInList(splitterCustomElements, measurement, usedThresholdItems, Resources.MAXIMUM_SPLITTER_LOSS);

                OtdrOlmReportInformation.GetSpecifiedThresholdsFromMeasurement(measurement, usedThresholdItems, Resources.MAXIMUM_SPLITTER_REFLECTANCE);
                AddCustomElementsInList(splitterCustomElements, measurement, usedThresholdItems, Resources.MAXIMUM_SPLITTER_REFLECTANCE);
            }
        }

        private void FillUnbalancedSplitters(IMeasurement measurement, Measure olmMeasurement,
            List<ThresholdItem> usedThresholdItems, List<BaseLinkElement> customElements)
        {
            var unbalancedSplitterCustomElements =
                GetCustomElementCountElementType(customElements, LinkElementType.UnbalancedSplitter);
            var unbalancedSplitterElements =
                OlmBaseFileProcessing.GetElementByType(olmMeasurement, LinkElementType.UnbalancedSplitter);
            // The block runs when there is at least one standard or one custom unbalanced
            // splitter; with only custom ones the loop below does nothing.
            if (OlmBaseFileProcessing.GetElementByType(olmMeasurement, LinkElementType.UnbalancedSplitter).Count > 0 ||
                unbalancedSplitterCustomElements.Count > 0)
            {
                foreach (var unbalancedSplitterElement in unbalancedSplitterElements)
                {
                    // Key format is "Splitter|SplitterRatio|Ratio|Tag"; with an empty or null Tag
                    // the key still ends in "|", e.g. "Splitter|r|q|" against "Splitter|r|q|T".
                    string predefinedName = string.IsNullOrEmpty(unbalancedSplitterElement.Tag)?$"Splitter|{unbalancedSplitterElement.SplitterRatio}|{unbalancedSplitterElement.Ratio}|" :
                        $"Splitter|{unbalancedSplitterElement.SplitterRatio}|{unbalancedSplitterElement.Ratio}|{unbalancedSplitterElement.Tag}";
                    var thresholds = measurement.MeasurementThresholds.ToList().FindAll(t => t.PredefinedThresholdName == predefinedName);
                    AddThresholdsItemInTheList(usedThresholdItems, thresholds);
                    // The same key with a "Port|" prefix picks the port thresholds of that
                    // splitter.
                    predefinedName = string.IsNullOrEmpty(unbalancedSplitterElement.Tag)?$"Port|{unbalancedSplitterElement.SplitterRatio}|{unbalancedSplitterElement.Ratio}|":
                        $"Port|{unbalancedSplitterElement.SplitterRatio}|{unbalancedSplitterElement.Ratio}|{unbalancedSplitterElement.Tag}";
                    thresholds = measurement.MeasurementThresholds.ToList().FindAll(t => t.PredefinedThresholdName == predefinedName);
                    AddThresholdsItemInTheList(usedThresholdItems, thresholds);
                }
                OtdrOlmReportInformation.GetSpecifiedThresholdsFromMeasurement(measurement, usedThresholdItems, Resources.UnbalancedLossThreshold);
                AddCustomElementsInList(unbalancedSplitterCustomElements, measurement, usedThresholdItems, Resources.UnbalancedLossThreshold);
                // Matches on exact name equality and is appended with AddRange, so these items
                // bypass the duplicate check in AddThresholdsItemInTheList.
                var thresholdItems = measurement.MeasurementThresholds.ToList().FindAll(t => t.Name == Resources.UnbalancedThresholdReflectance);
                usedThresholdItems.AddRange(thresholdItems);
                OtdrOlmReportInformation.GetSpecifiedThresholdsFromMeasurement(measurement, usedThresholdItems, Resources.UnbalancedThresholdReflectance);
                AddCustomElementsInList(unbalancedSplitterCustomElements, measurement, usedThresholdItems, Resources.UnbalancedThresholdReflectance);
            }
        }

        /// <summary>
        /// Each element kind is handled only if the measurement has at least one standard or custom
        /// element of that kind.
        /// </summary>
        private void FillConnectorSpliceCoupler(IMeasurement measurement, Measure olmMeasurement,
            List<ThresholdItem> usedThresholdItems)
        {
            var customElements = ExcelReports.GetCustomElements(olmMeasurement);
            if (OlmBaseFileProcessing.GetElementByType(olmMeasurement, LinkElementType.Splice).Count > 0 ||
                GetCustomElementCountElementType(customElements,LinkElementType.Splice).Count > 0)
            {
                FillThresholdsForSplice(measurement, olmMeasurement, usedThresholdItems, customElements);
            }
            if (OlmBaseFileProcessing.GetElementByType(olmMeasurement, LinkElementType.Connector).Count > 0 ||
                GetCustomElementCountElementType(customElements, LinkElementType.Connector).Count > 0)
            {
                FillThresholdsForConnector(measurement, olmMeasurement, usedThresholdItems, customElements);
            }
            if (OlmBaseFileProcessing.GetElementByType(olmMeasurement, LinkElementType.Coupler).Count > 0 ||
                GetCustomElementCountElementType(customElements,LinkElementType.Coupler).Count > 0)
            {
                // Coupler thresholds follow the same order as the other kinds: general loss,
                // custom loss, general reflectance, custom reflectance.
                var couplerCustomElements = GetCustomElementCountElementType(customElements, LinkElementType.Coupler);
                OtdrOlmReportInformation.GetSpecifiedThresholdsFromMeasurement(measurement, usedThresholdItems, Resources.MAXIMUM_COUPLER_LOSS);
                AddCustomElementsInList(couplerCustomElements, measurement, usedThresholdItems, Resources.MAXIMUM_COUPLER_LOSS);
                OtdrOlmReportInformation.GetSpecifiedThresholdsFromMeasurement(measurement, usedThresholdItems, Resources.MAXIMUM_COUPLER_REFLECTANCE);
                AddCustomElementsInList(couplerCustomElements, measurement, usedThresholdItems, Resources.MAXIMUM_COUPLER_REFLECTANCE);
            }
        }
        /// <summary>
        /// Custom-element thresholds are named "&lt;threshold name&gt;;&lt;custom element
        /// name&gt;", e.g. "X;Custom1"; a threshold is taken only if its trimmed Name equals that
        /// string exactly.
        /// </summary>
        private void AddCustomElementsInList(List<BaseLinkElement> elementsList, IMeasurement measurement,
            List<ThresholdItem> usedThresholdItems, string thresholdsNameString)
        {
            if (elementsList.Count > 0)
            {
                foreach (var customElement in elementsList)
                {
                    string elementName = $"{thresholdsNameString};{customElement.CustomElementName}";
                    var thresholds =
                        measurement.MeasurementThresholds.ToList().FindAll(t => t.Name.Trim() == elementName);
                    AddThresholdsItemInTheList(usedThresholdItems,thresholds);
                }
            }
        }
        /// <summary>
        /// Same matching as AddCustomElementsInList with the threshold name fixed to the
        /// connector-reflectance resource.
        /// </summary>
        private void AddCustomConnectorElementsReflectanceInList(List<BaseLinkElement> elementsList, IMeasurement measurement,
    List<ThresholdItem> usedThresholdItems)
        {
            if (elementsList.Count > 0)
            {
                foreach (var customElement in elementsList)
                {
                    string elementName = $"{Resources.MAXIMUM_CONNECTOR_REFLECTANCE};{customElement.CustomElementName}";
                    var thresholds = measurement.MeasurementThresholds.ToList().FindAll(t => t.Name.Trim() == elementName);
                    AddThresholdsItemInTheList(usedThresholdItems, thresholds);
                }
            }
        }

        /// <summary>
        /// Type is compared with Equals against the requested LinkElementType; an empty input gives
        /// an empty list.
        /// </summary>
        private List<BaseLinkElement> GetCustomElementCountElementType(List<BaseLinkElement> customElements,
            LinkElementType elementType)
        {
            return customElements.Where(customElement => customElement.Type.Equals(elementType)).ToList();
        }

        /// <summary>
        /// Unidirectional connector loss is always gathered; bidirectional loss is added only for a
        /// bidirectional measurement whose bidir flag is set; reflectance is always gathered last.
        /// </summary>
        private void FillThresholdsForConnector(IMeasurement measurement, Measure olmMeasurement,
            List<ThresholdItem> usedThresholdItems, List<BaseLinkElement> customElements)
        {
            FillUnidirConnectorThreshold(measurement, usedThresholdItems, customElements);
            if (olmMeasurement is OlmBidirectionalMeasurement && IsBidirThresholdsApplied(measurement))
            {
                OtdrOlmReportInformation.GetSpecifiedThresholdsFromMeasurement(measurement, usedThresholdItems,
                    Resources.MAXIMUM_BIDIR_CONNECTOR_LOSS);
                AddFirstLastConnectorLossBidir(usedThresholdItems, measurement);
                var connectorCustomElements = GetCustomElementCountElementType(customElements, LinkElementType.Connector);
                AddCustomElementsInList(connectorCustomElements, measurement, usedThresholdItems,Resources.MAXIMUM_BIDIR_CONNECTOR_LOSS);
            }
                // Connector reflectance entries are added whatever the bidirectional checks gave:
                // general ones, then first/last connector ones, then custom ones.
                OtdrOlmReportInformation.GetSpecifiedThresholdsFromMeasurement(measurement, usedThresholdItems,
                    Resources.MAXIMUM_CONNECTOR_REFLECTANCE);
                AddFirstLastConnectorReflectance(usedThresholdItems, measurement);
                var customElementsConnector = GetCustomElementCountElementType(customElements, LinkElementType.Connector);
                AddCustomConnectorElementsReflectanceInList(customElementsConnector, measurement, usedThresholdItems);
        }

        /// <summary>
        /// Unidirectional splice loss is always gathered before any bidirectional splice loss.
        /// </summary>
        private void FillThresholdsForSplice(IMeasurement measurement, Measure olmMeasurement,
            List<ThresholdItem> usedThresholdItems, List<BaseLinkElement> customElements)
        {
            var thresholdName = Resources.MAXIMUM_SPLICE_LOSS;
            OtdrOlmReportInformation.GetSpecifiedThresholdsFromMeasurement(measurement, usedThresholdItems, thresholdName);
            var spliceCustomElements = GetCustomElementCountElementType(customElements, LinkElementType.Splice);
            AddCustomElementsInList(spliceCustomElements, measurement,usedThresholdItems, Resources.MAXIMUM_SPLICE_LOSS);
            if (olmMeasurement is OlmBidirectionalMeasurement && IsBidirThresholdsApplied(measurement))
            {
                thresholdName = Resources.MAXIMUM_BIDIR_SPLICE_LOSS;
                // Exact name match appended with AddRange, so an item already in the list can
                // appear twice.
                var thresholds = measurement.MeasurementThresholds.ToList().FindAll(t => t.Name == thresholdName);
                usedThresholdItems.AddRange(thresholds);
                var bidirSpliceCustomElements = GetCustomElementCountElementType(customElements, LinkElementType.Splice);
                AddCustomElementsInList(bidirSpliceCustomElements, measurement,usedThresholdItems, Resources.MAXIMUM_BIDIR_SPLICE_LOSS);
            }
        }

        /// <summary>
        /// Order within the connector-loss group: general thresholds, first/last connector entries,
        /// then custom connector entries.
        /// </summary>
        private void FillUnidirConnectorThreshold(IMeasurement measurement, List<ThresholdItem> usedThresholdItems, List<BaseLinkElement> customElements)
        {
            OtdrOlmReportInformation.GetSpecifiedThresholdsFromMeasurement(measurement, usedThresholdItems,Resources.MAXIMUM_CONNECTOR_LOSS);
            AddFirstLastConnectorLoss(usedThresholdItems, measurement);
            var connectorCustomElements = GetCustomElementCountElementType(customElements, LinkElementType.Connector);
            AddCustomElementsInList(connectorCustomElements, measurement,usedThresholdItems, Resources.MAXIMUM_CONNECTOR_LOSS);
        }

        /// <summary>
        /// Substring matching on Name, so any threshold whose name contains the first or last
        /// connector reflectance text is taken.
        /// </summary>
        private void AddFirstLastConnectorReflectance(List<ThresholdItem> usedThresholdItems, IMeasurement measurement)
        {
            var thresholds = measurement.MeasurementThresholds.ToList().FindAll(t => t.Name.Contains(Resources.FIRST_CONNECTOR_REFLECTANCE));
            usedThresholdItems.AddRange(thresholds.Where(thresholdItem => !double.IsNaN(Convert.ToDouble(thresholdItem.FailValue.Value))));
            thresholds = measurement.MeasurementThresholds.ToList().FindAll(t => t.Name.Contains(Resources.LAST_CONNECTOR_REFLECTANCE));
            usedThresholdItems.AddRange(thresholds.Where(thresholdItem => !double.IsNaN(Convert.ToDouble(thresholdItem.FailValue.Value))));
        }

        private void AddFirstLastConnectorLoss(List<ThresholdItem> usedThresholdItems, IMeasurement measurement)
        {
            // The searched text is the connector-loss name joined by ";" to the first-connector
            // text, matching the same "name;element" pattern used for custom elements.
            var thresholds = measurement.MeasurementThresholds.ToList().FindAll(t => t.Name.Contains(Resources.MAXIMUM_CONNECTOR_LOSS + ";" +Resources.FIRST_CONNECTOR_LOSS));
            usedThresholdItems.AddRange(thresholds.Where(thresholdItem => !double.IsNaN(Convert.ToDouble(thresholdItem.FailValue.Value))));
            thresholds = measurement.MeasurementThresholds.ToList().FindAll(t => t.Name.Contains(Resources.MAXIMUM_CONNECTOR_LOSS + ";" + Resources.LAST_CONNECTOR_LOSS));
            usedThresholdItems.AddRange(thresholds.Where(thresholdItem => !double.IsNaN(Convert.ToDouble(thresholdItem.FailValue.Value))));
        }

        private void AddFirstLastConnectorLossBidir(List<ThresholdItem> usedThresholdItems, IMeasurement measurement)
        {
            // Same as AddFirstLastConnectorLoss but under the bidirectional connector-loss name;
            // called only when bidirectional thresholds apply.
            var thresholds = measurement.MeasurementThresholds.ToList().FindAll(t => t.Name.Contains(Resources.MAXIMUM_BIDIR_CONNECTOR_LOSS + ";" + Resources.FIRST_CONNECTOR_LOSS));
            usedThresholdItems.AddRange(thresholds.Where(thresholdItem => !double.IsNaN(Convert.ToDouble(thresholdItem.FailValue.Value))));
            thresholds = measurement.MeasurementThresholds.ToList().FindAll(t => t.Name.Contains(Resources.MAXIMUM_BIDIR_CONNECTOR_LOSS + ";" + Resources.LAST_CONNECTOR_LOSS));
            usedThresholdItems.AddRange(thresholds.Where(thresholdItem => !double.IsNaN(Convert.ToDouble(thresholdItem.FailValue.Value))));
        }

        private bool IsBidirThresholdsApplied(IMeasurement measurement)
        {
            // The null-conditional turns a non-bidirectional reader into null, and comparing with
            // true makes that case false.
            if ((measurement.MeasurementReaderObject as OlmBidirectionalMeasurement)?.MeasurementAB.Thresholds.Bidir
                .ApplyThresholdsOnElementsStatus == true)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Every gathered item becomes exactly one row, in list order; an empty list adds nothing.
        /// </summary>
        private void FillElementThresholds(DataTable dt, List<ThresholdItem> usedThresholdItems, IMeasurement measurement)
        {
            foreach (var usedThresholdItem in usedThresholdItems)
            {
                var dataRow = dt.NewRow();
                OtdrOlmReportInformation.FillDynamicElementThresholds(dt, dataRow, usedThresholdItem);

                // The column is optional, so the status is set only when the caller's table
                // defines it.
                if (dt.Columns.Contains("CheckBidirUnknownStatus"))
                {
                    if (measurement.MeasurementReaderObject is OlmBidirectionalMeasurement olmBidirectionalMeasurement)
                    {
                        bool isBidirectianThresholdsApplied = olmBidirectionalMeasurement.MeasurementAB.Thresholds.Bidir.ApplyThresholdsOnElementsStatus;
                        bool applyUnidirThreshold = olmBidirectionalMeasurement.Thresholds.ApplyUnidirThreshold;
                        bool ignoreUnidirElements = olmBidirectionalMeasurement.Thresholds.IgnoreUnidirElements;
                        // Precedence reads as (bidir applied AND apply unidir) OR ignore unidir;
                        // the cell is empty when either side is true and holds the resource
                        // message otherwise, e.g. bidir applied but apply unidir false and ignore
                        // false gives the message.
                        dataRow["CheckBidirUnknownStatus"] = isBidirectianThresholdsApplied && applyUnidirThreshold || ignoreUnidirElements ? string.Empty : Resources.CheckBidirUnknownStatus;
                    }
                }

                // The row is attached to the table before the match id and unique id are filled in
                // on it.
                dt.Rows.Add(dataRow);
                ExcelReports.FillMatchId(dt, measurement, dataRow);
                ExcelReports.FillUniqueId(dt, measurement, dataRow);
            }
        }
    }
}
