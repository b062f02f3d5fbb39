using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.LinkViewData.LinearViewData;
using Ralsanex.Olm;
using Ralsanex.Olm.UI.LinkView.LinkViewData;
using Ralsanex.Otdr;
using System;
using System.Collections.Generic;
using System.Linq;
using Ralsanex.FastReporter.OtdrOlm.Enums;
using Ralsanex.FastReporter.OtdrOlm.Interfaces;
using Ralsanex.Umm;
using Ralsanex.FastReporter.ContractLayer.Interfaces;

namespace Ralsanex.FastReporter.OtdrOlm
{
    /// <summary>
    /// Class for OtdrOlm Element Information
    /// </summary>
    public sealed class MeasurementSpliceStatistics
    {
        /// <summary>
        /// Gets or sets the minimum column number.
        /// </summary>
        /// <value>
        /// The minimum column number.
        /// </value>
        public int MinColumnNumber { get; set; }

        /// <summary>
        /// Gets or sets the maximum column number.
        /// </summary>
        /// <value>
        /// The maximum column number.
        /// </value>
        public int MaxColumnNumber { get; set; }
        
        /// <summary>
        /// Gets or sets the elements information.
        /// </summary>
        public Dictionary<string, ElementSectionDetails> Details = new Dictionary<string, ElementSectionDetails>();
    }
    /// <summary>
    /// Class for OtdrOlm MeasurementConnectorStarisitics
    /// </summary>
    public sealed class MeasurementConnectorStatistics
    {
        /// <summary>
        /// Gets or sets the minimum column number.
        /// </summary>
        /// <value>
        /// The minimum column number.
        /// </value>
        public int MinColumnNumber { get; set; }

        /// <summary>
        /// Gets or sets the maximum column number.
        /// </summary>
        /// <value>
        /// The maximum column number.
        /// </value>
        public int MaxColumnNumber { get; set; }

        /// <summary>
        /// this is object for collecting section information
        /// </summary>
        public Dictionary<string, ElementSectionDetails> Details = new Dictionary<string, ElementSectionDetails>();
    }
    /// <summary>
    /// Class for OtdrOlm MeasurementSectionStatistics
    /// </summary>
    public sealed class MeasurementSectionStatistics
    {
        /// <summary>
        /// Gets or sets the length list.
        /// </summary>
        /// <value>
        /// The length list.
        /// </value>
        public List<double> LengthList { get; set; } = new List<double>();

        /// <summary>
        /// Gets or sets the minimum length of the section.
        /// </summary>
        /// <value>
        /// The minimum length of the section.
        /// </value>
        public double MinSectionLength { get; set; } = double.NaN;

        public string FormattedMinSectionLength { get; set; }

        /// <summary>
        /// Gets or sets the maximum length of the section.
        /// </summary>
        /// <value>
        /// The maximum length of the section.
        /// </value>
        public double MaxSectionLength { get; set; } = double.NaN;

        public string FormattedMaxSectionLength { get; set; }

        public string FormattedAvgSectionLength { get; set; }

        public double AvgSectionLength { get; set; }

        /// <summary>
        /// Gets or sets the minimum column number.
        /// </summary>
        /// <value>
        /// The minimum column number.
        /// </value>
        public int MinColumnNumber { get; set; }

        /// <summary>
        /// Gets or sets the maximum column number.
        /// </summary>
        /// <value>
        /// The maximum column number.
        /// </value>
        public int MaxColumnNumber { get; set; }

        /// <summary>
        /// this is object for collecting section information
        /// </summary>
        public Dictionary<string, ElementSectionDetails> Details = new Dictionary<string, ElementSectionDetails>();
    }

    /// <summary>
    /// Class for OtdrOlm ElementSection Details.
    /// </summary>
    public sealed class ElementSectionDetails
    {
        /// <summary>
        /// Gets or sets the loss list.
        /// </summary>
        /// <value>
        /// The loss list.
        /// </value>
        public List<double> LossList { get; set; } = new List<double>();

        /// <summary>
        /// Gets or sets the minimum loss.
        /// </summary>
        /// <value>
        /// The minimum loss.
        /// </value>
        public double MinLoss { get; set; } = double.NaN;

        /// <summary>
        /// Gets or sets the formatted minimum loss.
        /// </summary>
        /// <value>
        /// The formatted minimum loss.
        /// </value>
        public string FormattedMinLoss { get; set; }

        /// <summary>
        /// Gets or sets the maximum loss.
        /// </summary>
        /// <value>
        /// The maximum loss.
        /// </value>
        public double MaxLoss { get; set; } = double.NaN;

        /// <summary>
        /// Gets or sets the formatted maximum loss.
        /// </summary>
        /// <value>
        /// The formatted maximum loss.
        /// </value>
        public string FormattedMaxLoss { get; set; }

        /// <summary>
        /// Gets or sets the formatted average loss.
        /// </summary>
        /// <value>
        /// The formatted average loss.
        /// </value>
        public string FormattedAvgLoss { get; set; }

        /// <summary>
        /// Gets or sets the refl or att list.
        /// </summary>
        /// <value>
        /// The refl or att list.
        /// </value>
        public List<double> ReflOrAttList { get; set; } = new List<double>();

        /// <summary>
        /// Gets or sets the minimum refl or att.
        /// </summary>
        /// <value>
        /// The minimum refl or att.
        /// </value>
        public double MinRefOrAtt { get; set; } = double.NaN;

        /// <summary>
        /// Gets or sets the formatted minimum refl or att.
        /// </summary>
        /// <value>
        /// The formatted minimum refl or att.
        /// </value>
        public string FormattedMinReflOrAtt { get; set; }

        /// <summary>
        /// Gets or sets the maximum refl or att.
        /// </summary>
        /// <value>
        /// The maximum refl or att.
        /// </value>
        public double MaxRefOrAtt { get; set; } = double.NaN;

        /// <summary>
        /// Gets or sets the formatted maximum refl or att.
        /// </summary>
        /// <value>
        /// The formatted maximum refl or att.
        /// </value>
        public string FormattedMaxRefOrAtt { get; set; }

        /// <summary>
        /// Gets or sets the formatted average refl or att.
        /// </summary>
        /// <value>
        /// The formatted average refl or att.
        /// </value>
        public string FormattedAvgRefOrAtt { get; set; }

        /// <summary>
        /// Gets or sets the average loss.
        /// </summary>
        /// <value>
        /// The average loss.
        /// </value>
        public double AvgLoss { get; set; }

        /// <summary>
        /// Gets or sets the average refOrAtt.
        /// </summary>
        /// <value>
        /// The avgRefOrAtt.
        /// </value>
        public double AvgRefOrAtt { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [minimum refl or att saturated].
        /// </summary>
        /// <value>
        /// <c>true</c> if [minimum refl or att saturated]; otherwise, <c>false</c>.
        /// </value>
        public bool IsMinReflectanceSaturated { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [maximum refl or att saturated].
        /// </summary>
        /// <value>
        /// <c>true</c> if [maximum refl or att saturated]; otherwise, <c>false</c>.
        /// </value>
        public bool IsMaxReflectanceSaturated { get; set; }

        /// <summary>
        /// Gets or sets the minimum loss row number.
        /// </summary>
        /// <value>
        /// The minimum loss row number.
        /// </value>
        public int MinLossRowNumber { get; set; }

        /// <summary>
        /// Gets or sets the maximum loss row number.
        /// </summary>
        /// <value>
        /// The maximum loss row number.
        /// </value>
        public int MaxLossRowNumber { get; set; }

        /// <summary>
        /// Gets or sets the minimum element status.
        /// </summary>
        /// <value>
        /// The minimum element status.
        /// </value>
        public EventStatus MinElementStatus { get; set; }

        /// <summary>
        /// Gets or sets the maximum element status.
        /// </summary>
        /// <value>
        /// The maximum element status.
        /// </value>
        public EventStatus MaxElementStatus { get; set; }

        /// <summary>
        /// Gets or sets the minimum refl or att row number.
        /// </summary>
        /// <value>
        /// The minimum refl or att row number.
        /// </value>
        public int MinReflOrAttRowNumber { get; set; }

        /// <summary>
        /// Gets or sets the maximum refl or att row number.
        /// </summary>
        /// <value>
        /// The maximum refl or att row number.
        /// </value>
        public int MaxReflOrAttRowNumber { get; set; }
    }

    /// <summary>
    /// Class for ElementOrSectionPositionDetails
    /// </summary>
    public class ElementOrSectionPositionDetails
    {
        /// <summary>
        /// Gets or sets the position or length list.
        /// </summary>
        /// <value>
        /// The position or length list.
        /// </value>
        public List<double> PositionOrLengthList { get; set; } = new List<double>();

        /// <summary>
        /// Gets or sets the minimum length of the position or.
        /// </summary>
        /// <value>
        /// The minimum length of the position or.
        /// </value>
        public double MinPositionOrLength { get; set; } = double.NaN;

        /// <summary>
        /// Gets or sets the maximum length of the position or.
        /// </summary>
        /// <value>
        /// The maximum length of the position or.
        /// </value>
        public double MaxPositionOrLength { get; set; } = double.NaN;

        /// <summary>
        /// Gets or sets the formatted minimum length of the position or.
        /// </summary>
        /// <value>
        /// The formatted minimum length of the position or.
        /// </value>
        public string FormattedMinPositionOrLength { get; set; }

        /// <summary>
        /// Gets or sets the formatted maximum length of the position or.
        /// </summary>
        /// <value>
        /// The formatted maximum length of the position or.
        /// </value>
        public string FormattedMaxPositionOrLength { get; set; }

        /// <summary>
        /// Gets or sets the formatted average length of the position or.
        /// </summary>
        /// <value>
        /// The formatted average length of the position or.
        /// </value>
        public string FormattedAvgPositionOrLength { get; set; }

        /// <summary>
        /// Gets or sets the average position or length.
        /// </summary>
        /// <value>
        /// The average position or length.
        /// </value>
        public double AvgPositionOrLength { get; set; }

        /// <summary>
        /// Gets or sets the minimum row number.
        /// </summary>
        /// <value>
        /// The minimum row number.
        /// </value>
        public int MinRowNumber { get; set; }

        /// <summary>
        /// Gets or sets the maximum row number.
        /// </summary>
        /// <value>
        /// The maximum row number.
        /// </value>
        public int MaxRowNumber { get; set; }
    }

    /// <summary>
    /// Setup Target Measurement Information
    /// </summary>
    public static class TargetMeasurementUtility
    {
        /// <summary>
        /// Gets or sets the target measurement.
        /// </summary>
        /// <value>
        /// The target measurement.
        /// </value>
        public static ITargtetMultiMeasurement TargetMeasurements { get; set; }

        /// <summary>
        /// Fill Target Measurement to get LinkView Target Multi Measurement.
        /// </summary>
        /// <param name="measurements">List of measurement</param>
        /// <param name="isForReports">True if for report otherwise false</param>
        /// <param name="olmSettings">Setting</param>
        /// <param name="measurementSelectionService">The select olm measurement service</param>
        /// <param name="properties">Property</param>
        /// <returns>
        /// LinkView Target Multi Measurement
        /// </returns>
        public static ITargtetMultiMeasurement GetLinkViewTargetMultiMeasurement(List<IMeasurement> measurements, bool isForReports, ISettings olmSettings, IMeasurementSelectionService measurementSelectionService, IOtdrOlmProperties properties)
        {
            // Stays null when there are no pairs or when combining is turned off.
            ITargtetMultiMeasurement targetMeasurements = null;
            List<MeasurementPair> measurementPair = new List<MeasurementPair>();

            foreach (var measurement in measurements)
            {
                MeasurementPair measurementPair1 = null;
                // iOLM and iOLM BDR are matched by exact type string, and any other type is
                // accepted if its reader object is an OlmMeasurement. If the cast with as fails, a
                // null is passed to MeasurementPair.
                if (measurement.MeasurementType == "iOLM")
                {
                    measurementPair1 = new MeasurementPair(measurement.MeasurementReaderObject as OlmMeasurement);
                }
                else if (measurement.MeasurementType == "iOLM BDR")
                {
                    measurementPair1 = new MeasurementPair(measurement.MeasurementReaderObject as OlmBidirectionalMeasurement);
                    // Bidirectional measurements that are not in the current selection are marked
                    // Virtual. When no selection service is given, none are marked.
                    if ((object)measurementSelectionService != null && !measurementSelectionService.SelectedMeasurements.Contains(measurement))
                    {
                        measurementPair1.PrimaryMeasureDetails.Virtual = true;
                    }
                }
                else if (measurement.MeasurementReaderObject is OlmMeasurement)
                {
                    measurementPair1 = new MeasurementPair(measurement.MeasurementReaderObject as OlmMeasurement);
                }

                // Identifiers are computed for every measurement, including ones that produce no
                // pair.
                var identifiers = OtdrOlmMeasurementIdentificationInformation.GetFinalIdentifierPerMeasurement(measurement);

                if ((object)measurementPair1 != null)
                {
                    measurementPair1.PrimaryMeasureDetails.Identifiers = identifiers.ToString();
                    measurementPair.Add(measurementPair1);
                }
            }

            // Measurements are combined by default. Only a mix of FTTx and non-FTTx measurements
            // shown outside reports turns this off and leaves the result null.
            bool combinedTargetMeasurement = true;
            bool isAllElementReverted = false;
            if (CanCreateFtTx(olmSettings, properties))
            {
                var selectedMeasurementType = IsFtTxCreationAllowed(measurements);
                if (selectedMeasurementType == SelectedMeasurementsType.Both)
                {
                    if ((isForReports == false))
                    {
                        combinedTargetMeasurement = false;
                    }
                }
                else if (selectedMeasurementType == SelectedMeasurementsType.FtTx)
                {
                    // When every measurement is FTTx, all link elements are built reverted.
                    isAllElementReverted = true;
                }
            }

            if (combinedTargetMeasurement && measurementPair.Count > 0)
            {
                // A single pair is always matched by position. Two or more pairs use the matching
                // method configured in properties.
                targetMeasurements = new OlmUniAndBidirCombinedDataBuilder(measurementPair) { ShowElementsAfterB = olmSettings.ShowElementsAfterB, ShowElementsBeforeA = olmSettings.ShowElementsBeforeA, MatchingTolerance = properties.ElementTolerance, AllLinkElementReverted = isAllElementReverted, MatchBy = measurementPair.Count == 1 ? Ralsanex.FastReporter.LinkViewData.LinkViewData.MatchingType.ByPosition : properties.ElementMatchingMethod };

                //Condition for HasReference for target measurement
                if ((object)Element_And_Section_Table.ElementSectionManagementModel.CreateInstance().ReferenceMeasurement != null && measurements.Contains(Element_And_Section_Table.ElementSectionManagementModel.CreateInstance().ReferenceMeasurement))
                {
                    // HasReference is true only when the shared reference measurement is one of
                    // the measurements passed in.
                    targetMeasurements.HasReference = true;
                }
                else
                {
                    targetMeasurements.HasReference = false;
                }
            }

            return targetMeasurements;
        }

        /// <summary>
        /// Fill Target Measurement to get LinkView Target Multi Measurement without reference details
        /// </summary>
        /// <param name="measurements">List of measurement</param>
        /// <param name="properties">Property</param>
        /// <returns>
        /// LinkView Target Multi Measurement
        /// </returns>
        public static ITargtetMultiMeasurement GetLinkViewTargetMultiMeasurement(List<IMeasurement> measurements, IOtdrOlmProperties properties)
        {
            ITargtetMultiMeasurement targetMeasurements = null;
            List<MeasurementPair> measurementPair = new List<MeasurementPair>();

            // This overload handles only the exact types iOLM and iOLM BDR, sets no Virtual flags,
            // and leaves reference and FTTx handling to their defaults.
            foreach (var measurement in measurements)
            {
                MeasurementPair measurementPair1 = null;
                switch (measurement.MeasurementType)
                {
                    case "iOLM":
                        measurementPair1 = new MeasurementPair(measurement.MeasurementReaderObject as OlmMeasurement);
                        break;

                    case "iOLM BDR":
                        measurementPair1 = new MeasurementPair(measurement.MeasurementReaderObject as OlmBidirectionalMeasurement);
                        break;
                }
                string identifiers = Ralsanex.FastReporter.Common.Utilities.GetIdentifiers(measurement);

                if ((object)measurementPair1 != null)
                {
                    measurementPair1.PrimaryMeasureDetails.Identifiers = identifiers;
                    measurementPair.Add(measurementPair1);
                }
            }

            if (measurementPair.Count > 0)
            {
                // Elements before A and after B are always shown, and matching uses only the
                // element tolerance.
                targetMeasurements = new OlmUniAndBidirCombinedDataBuilder(measurementPair) { ShowElementsAfterB = true, ShowElementsBeforeA = true, MatchingTolerance = properties.ElementTolerance };
            }

            return targetMeasurements;
        }

        /// <summary>
        /// Check the type of selected measurement
        /// </summary>
        /// <param name="measurements">selected measurements</param>
        /// <returns>selected measurements type (FttxView, NonFttxView or Both)</returns>
        public static SelectedMeasurementsType IsFtTxCreationAllowed(List<IMeasurement> measurements)
        {
            // Classifies the set: Both when FTTx and other measurements are mixed, FtTx when all
            // are FTTx, and otherwise NonFtTx. An empty list gives NonFtTx.
            SelectedMeasurementsType selectedMeasurementsType;
            bool isFtTxIncluded = false;
            bool isNonFtTxIncluded = false;
            foreach (var measurement in measurements)
            {
                if (measurement.MeasurementType == "iOLM")
                {
                    // Reads the FTTx plug field of each iOLM measurement. If the measurement is
                    // not an OtdrOlmBaseMeasurement, the null-conditional gives null,
                    // Convert.ToBoolean(null) returns false, and the measurement counts as
                    // non-FTTx. A missing FTTx key throws.
                    if (Convert.ToBoolean((measurement as OtdrOlmBaseMeasurement)?.MeasurementWindowInfo.PlugSpecificFields["FTTx"].DisplayValue))
                    {
                        isFtTxIncluded = true;
                    }
                    else
                    {
                        isNonFtTxIncluded = true;
                    }
                }
                else if (measurement.MeasurementType == "iOLM BDR")
                {
                    isNonFtTxIncluded = true;
                }
                else
                {
                    isNonFtTxIncluded = true;
                }
            }

            if ((isFtTxIncluded) && (isNonFtTxIncluded))
            {
                selectedMeasurementsType = SelectedMeasurementsType.Both;
            }
            else if (isFtTxIncluded)
            {
                selectedMeasurementsType = SelectedMeasurementsType.FtTx;
            }
            else
            {
                selectedMeasurementsType = SelectedMeasurementsType.NonFtTx;
            }
            return selectedMeasurementsType;
        }

        /// <summary>
        /// function to check whether ftTx view creation allowed.
        /// </summary>
        /// <returns><c>true</c> if FtTx View Creation is allowed else false.</returns>
        public static bool CanCreateFtTx(ISettings olmSettings, IOtdrOlmProperties properties)
        {
            // FTTx views require both the property switch and the view setting.
            return properties.EnableFtTxMode && olmSettings.IsFttxView;
        }

        /// <summary>
        /// Update Identifiers that are forwarded to LinkViewReport
        /// incase if selected measurement is changed
        /// </summary>
        /// <param name="sourceMeasurements">measurements from which identifiers are extracted</param>
        public static void UpdateIdentifiers(List<IMeasurement> sourceMeasurements)
        {
            // Does nothing until TargetMeasurements has been assigned, and does nothing for an
            // empty or null source list.
            if ((object)TargetMeasurements == null)
            {
                return;
            }
            if (sourceMeasurements == null || sourceMeasurements.Count <= 0)
            {
                return;
            }

            // Pairs are matched to measurements by index. This requires MeasurementPairs to hold
            // at least as many entries as sourceMeasurements, in the same order; with fewer pairs,
            // the indexer throws.
            for (int i = 0; i < sourceMeasurements.Count; i++)
            {
                var finalIdentifiers = OtdrOlmMeasurementIdentificationInformation.GetFinalIdentifierPerMeasurement(sourceMeasurements[i]);
                TargetMeasurements.MeasurementPairs[i].PrimaryMeasureDetails.Identifiers = finalIdentifiers.ToString();
            }
        }
    }
}
