/*
 * Builds report images for OLM measurements: a link view, a cable view, a fiber view and an OTDR
 * trace chart. The cable and fiber views both get their data from GetTargetMultiMeasure. It wraps
 * each iOLM or iOLM BDR measurement in a MeasurementPair, tags it with its identifier string, and
 * hands the list to a combined data builder. That builder is configured from plug-in settings, OLM
 * properties and the report configuration. GetOtdrGraph loads raw trace data on demand for
 * partially loaded files and releases it again before the chart image is taken.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.LinkViewData.LinearViewData;
using Ralsanex.FastReporter.OtdrOlm;
using Ralsanex.FastReporter.OtdrOlm.UI.User_Control;
using Ralsanex.FastReporter.iOLM.Interface;
using Ralsanex.Olm;
using Ralsanex.Olm.UI.LinkView;
using Ralsanex.Olm.UI.LinkView.LinkViewData;
using Ralsanex.Otdr;
using Ralsanex.Otdr.File;

namespace Ralsanex.FastReporter.OLMPlug.Classes
{
    /// <summary>
    /// Holds no fields, so each call builds and configures its own view, control or builder from
    /// the shared settings and services.
    /// </summary>
    internal sealed class OlmPlugGraph : IReportingGraph
    {
        /// <summary>
        ///     Gets the OLM link image for the specified OLM link measurement data.
        /// </summary>
        /// <param name="multi">OLM link measurement data.</param>
        /// <returns>OLM link image.</returns>
        public Image GetOlmLinkView(ITargtetMultiMeasurement multi)
        {
	        multi.ShowElementsAfterB = OlmPlug.Properties.Settings.Default.ShowElementsAfterB;
	        multi.ShowElementsBeforeA = OlmPlug.Properties.Settings.Default.ShowElementsBeforeA;
			// Overwrites the unit on the shared current formatter, so it stays set after this
			// call; the same value is then passed on to the image call.
			OtdrFormatter.CurrentFormatter.DistanceUnit = ServiceRepository.ReportSettings.DistanceUnit;
            return LinkView.GetReportImage(multi, 870, OtdrFormatter.CurrentFormatter.DistanceUnit);
        }

        /// <summary>
        ///     Gets the OLM cable view image for the specified OLM file measurement data.
        /// </summary>
        /// <param name="measurements">OLM measurementdata.</param>
        /// <returns>OLM cable image.</returns>
        public Image GetOlmCableView(List<IMeasurement> measurements)
        {
            LinkView linkView = new LinkView
            {
                SameDistanceBetweenElements = false,
                ScrollingSupported = true,
                ShowElementNumber = true,
                ShowElementOccurence = true,
                LinkDetailsViewVisible = false,
                FiberSectionEnabled = true,
                ElementSelectionPixelRangeOverView = 3,
                DisplayLinkElementSectionLength = false,
                DisplayScrollBar = false,
                ShowLinkElementTooltip = false,
                FocusColorRequired = false,
                DistanceUnit = ServiceRepository.ReportSettings.DistanceUnit,
                LeftNavigationPanelWidth = 70,
                RightNavigationPanelWidth = 50,
                ShowNavigationButtons = false,
                FocusBoarderThickness = 1
            };
            // Uses the same combined builder as the fiber view, so both views match and order
            // elements the same way.
            linkView.SetElements(GetTargetMultiMeasure(measurements));
            Image image = linkView.GetReportImage(false);
            // The control is disposed only after the image has been taken; the returned image
            // belongs to the caller.
            linkView.Dispose();

            return image;
        }

        /// <summary>
        ///     Gets the target multi measurement data of the OLM link.
        /// </summary>
        /// <param name="measurements">OLM measurementdata.</param>
        /// <returns>Target multi measurement data of the OLM link.</returns>
        public ITargtetMultiMeasurement GetTargetMultiMeasure(List<IMeasurement> measurements)
        {
            List<MeasurementPair> measurementPairList = new List<MeasurementPair>();
            foreach (IMeasurement measurement in measurements)
            {
                // Stays null for any type other than "iOLM" or "iOLM BDR", and the check below
                // then drops that measurement from the list.
                MeasurementPair measurementPair = null;
                if (measurement.MeasurementType == "iOLM")
                {
                    measurementPair = new MeasurementPair(measurement.MeasurementReaderObject as OlmMeasurement);
                }
                else if (measurement.MeasurementType == "iOLM BDR")
                {
                    measurementPair = new MeasurementPair(measurement.MeasurementReaderObject as OlmBidirectionalMeasurement);
                }

                // Get the Final Identifier Per Measurement
                System.Text.StringBuilder idString = OtdrOlmMeasurementIdentificationInformation.GetFinalIdentifierPerMeasurement(measurement);
                if (measurementPair != null)
                {
                    // The identifier is set only on the primary details of the pair.
                    measurementPair.PrimaryMeasureDetails.Identifiers = idString.ToString();
                    measurementPairList.Add(measurementPair);
                }
            }
            OlmUniAndBidirCombinedDataBuilder olmOlmUniAndBidirCombinedDataBuilder = new OlmUniAndBidirCombinedDataBuilder(measurementPairList);
            // With exactly one pair, matching is forced to id or distance difference; with two or
            // more, the configured method is used. An empty list also takes the configured method.
            olmOlmUniAndBidirCombinedDataBuilder.MatchBy = measurementPairList.Count == 1 ? Ralsanex.FastReporter.LinkViewData.LinkViewData.MatchingType.IdOrDistanceDifference : OlmProperties.CreateInstance().ElementMatchingMethod;
            olmOlmUniAndBidirCombinedDataBuilder.ShowElementsAfterB = OlmPlug.Properties.Settings.Default.ShowElementsAfterB;
            olmOlmUniAndBidirCombinedDataBuilder.ShowElementsBeforeA = OlmPlug.Properties.Settings.Default.ShowElementsBeforeA;
            
            olmOlmUniAndBidirCombinedDataBuilder.MatchingTolerance = OlmProperties.CreateInstance().ElementTolerance;
            // All link elements are reverted when the report is an FTTx report.
            olmOlmUniAndBidirCombinedDataBuilder.AllLinkElementReverted = ServiceRepository.ReportConfigurations.IsFttxReport;
            // The builder itself serves as the multi-measurement data, so its settings above must
            // be in place before it is returned.
            return olmOlmUniAndBidirCombinedDataBuilder;
        }

        /// <summary>
        ///     Gets the OLM fiber view image for the specified OLM file measuement data.
        /// </summary>
        /// <param name="measurements">OLM measurement data.</param>
        /// <returns>OLM fiber view image.</returns>
        public Image GetOlmFibersView(List<IMeasurement> measurements)
        {
            return LinkFiberView.GetReportImage(GetTargetMultiMeasure(measurements), ServiceRepository.ReportSettings.DistanceUnit);
        }

        /// <summary>
        ///     Gets the OTDR graph image for the specified OLM file measurement data.
        /// </summary>
        /// <param name="measurement">OLM file measurement data.</param>
        /// <param name="singlePulseTrace">Single Pulse Trace</param>
        /// <returns>OTDR graph image.</returns>
        public Image GetOtdrGraph(IMeasurement measurement, SinglePulseTrace singlePulseTrace = null)
        {
            // Raw data is loaded only for a full trace; a supplied single pulse trace needs
            // nothing from the file.
            if (singlePulseTrace == null && measurement.TestFile is IPartialLoad testFile)
            {
                testFile.LoadRawData(false);
            }

            if (singlePulseTrace == null)
            {
                if (measurement.MeasurementReaderObject is OlmMeasurement olmMeasurement)
                {
                    var olmMeasurementTraces = olmMeasurement.ReportingTraces;
                    // Only an empty list ends the call; a null list goes on to drawing.
                    if (olmMeasurementTraces != null && olmMeasurementTraces.Count == 0)
                    {
                        if (measurement.TestFile is IPartialLoad loadedTestFile)
                        {
                            // Frees the raw data loaded above, so that a null result does not
                            // leave it in memory.
                            loadedTestFile.RemoveRawData();
                        }
                        return null;
                    }
                }
            }

            var otdrGraphControl = new OtdrGraphForReport(ServiceRepository.ApplicationSetting, 
                ServiceRepository.MeasurementWindowServices, 
                ServiceRepository.OlmSettings,
                OlmProperties.CreateInstance(), 
                ServiceRepository.FilesWindowServices, 
                ServiceRepository.ReportSettings);

            otdrGraphControl.DrawTrace(measurement, singlePulseTrace);
            otdrGraphControl.Width = 721;
            otdrGraphControl.Height = 271;

            // The single pulse path loaded no raw data, so it skips the release and the collection
            // below.
            if (singlePulseTrace != null)
            {
                Image singlePulseImage = otdrGraphControl.GetChartImage();
                otdrGraphControl.Dispose();
                return singlePulseImage;
            }

            if (measurement.TestFile is IPartialLoad partialTestFile)
            {
                // Runs after DrawTrace, so the trace is already drawn when its raw data is
                // released.
                partialTestFile.RemoveRawData();
            }

            // CompactOnce makes the next blocking full collection also compact the large object
            // heap, after which the mode returns to default. The Collect call right after it
            // triggers that.
            System.Runtime.GCSettings.LargeObjectHeapCompactionMode =
                    System.Runtime.GCLargeObjectHeapCompactionMode.CompactOnce;
            System.GC.Collect();
            // The image is taken after the size above has been set, and the control is disposed
            // only afterwards.
            Image chartImage = otdrGraphControl.GetChartImage();
            otdrGraphControl.Dispose();
            return chartImage;
        }
    }
}
