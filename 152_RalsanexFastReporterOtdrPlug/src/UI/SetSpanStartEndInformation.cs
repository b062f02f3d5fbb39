/*
 * Decides whether selected link elements may become span start or span end, and applies that
 * choice. CanSetSpanStartEnd is queried by the grid menu and the ribbon to show the span commands.
 * When one is clicked, SetSpanStartSpanEndForOtdrTrcx sends the request to the current graph if it
 * implements IOtdrGraph. Otherwise, for the AXS fiber view, it sets the link start or end on every
 * selected element through LinkAnalysis and marks the measurements and their files as changed. It
 * then refreshes the measurement, file and result windows, redraws the link view and reselects the
 * span element.
 */
using Ralsanex.FastReporter.Common.Properties;
using Ralsanex.FastReporter.Common.UI.Controls.TrialStateMessageBox;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.LinkViewData.Interfaces;
using Ralsanex.FastReporter.OtdrOlm;
using Ralsanex.FastReporter.OtdrOlm.Element_And_Section_Table;
using Ralsanex.FastReporter.OtdrOlm.UI.Classes;
using Ralsanex.FastReporter.OtdrOlm.UI.Interfaces;
using Ralsanex.FastReporter.OtdrPlug.Classes;
using Ralsanex.FastReporter.OtdrPlug.UI.ElementTable;
using Ralsanex.Olm;
using Ralsanex.Olm.SignalProcessing;
using Ralsanex.Olm.UI.LinkView.LinkViewData;
using System;
using System.Collections.Generic;

namespace Ralsanex.FastReporter.OtdrPlug.UI
{
    /// <summary>
    /// This class is static class to set the information that whether span start / end can be set from UI
    /// </summary>
    internal static class SetSpanStartEndInformation
    {
        /// <summary>
        /// To check the element can be set as span start and span end 
        /// </summary>
        /// <param name="elements"></param>
        /// <param name="canSetSpanStart"></param>
        /// <param name="canSetSpanEnd"></param>
        public static void CanSetSpanStartEnd(List<IElement> elements, out bool canSetSpanStart, out bool canSetSpanEnd)
        {
            // Both flags start true and can only be cleared, so an empty list, or one whose
            // elements have no OLM primary measurement, reports that both roles are allowed.
            canSetSpanStart = true;
            canSetSpanEnd = true;
            try
            {
                foreach (IElement element in elements)
                {
                    if (element.MeasurementPair.PrimaryMeasurement is OlmMeasurement measurement)
                    {
                        // A sub-element is checked through the actual element inside its group;
                        // other elements use their original link element.
                        BaseLinkElement originalElement = element.IsSubElement == true ? OtdrOlmElementsOperations.GetActualSubElementInGroup(element) : element.OriginalLinkElement;
                        // A new LinkAnalysis is built from each element's own measurement, so
                        // elements from different measurements are each checked against their own
                        // trace.
                        LinkAnalysis linkAnalysis = new LinkAnalysis(measurement);
                        if (!(linkAnalysis.CanSetElementAsLinkStart(originalElement)))
                        {
                            canSetSpanStart = false;
                        }
                        if (!(linkAnalysis.CanSetElementAsLinkEnd(originalElement)))
                        {
                            canSetSpanEnd = false;
                        }
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// This function either set the span start or span end for ole / Axs trace and update the graph / table Accordingly
        /// </summary>
        /// <param name="isSpanStart"></param>
        public static void SetSpanStartSpanEndForOtdrTrcx(bool isSpanStart)
        {
            IGraph graph = OtdrGraphFactory.GetInstance().GetGraph(false);
            IOtdrGraph otdrOldGraph = graph as IOtdrGraph;
            // Graphs implementing IOtdrGraph set the span themselves; only the AXS fiber view goes
            // through the element-based path below, and any other graph ignores the request.
            if (otdrOldGraph == null)
            {
                OtdrAxsFiberView otdrAxsFiberView = graph as OtdrAxsFiberView;
                if (otdrAxsFiberView == null)
                {
                    return;
                }
                else
                {
                    // Spans are written and measurements refreshed before the link view is
                    // redrawn, and the span element is reselected only after the redraw.
                    SetSpanStartSpanEndForAxs(isSpanStart);
                    otdrAxsFiberView.UpdateLinkView(ServiceRepository.MeasurementWindowServices.SelectedMeasurements);
                    SelectSpanElement(isSpanStart, otdrAxsFiberView);
                }
            }
            else
            {
                if (isSpanStart)
                {
                    otdrOldGraph.SetSpanStart();
                }
                else
                {
                    otdrOldGraph.SetSpanEnd();
                }
            }
        }

        /// <summary>
        /// This function used to Select the saved span start and end element in Graph or grid for Axs trace .
        /// </summary>
        /// <param name="isSpanStart"></param>
        private static void SelectSpanElement(bool isSpanStart, OtdrAxsFiberView otdrAxsFiberView)
        {
            ElementSectionManagementModel elementSectionManagementModel = ElementSectionManagementModel.CreateInstance();
            // In the graph zone the view picks the element by span position alone; otherwise the
            // table selection's measurement pair gives the index of the trace to use.
            if (elementSectionManagementModel.SelectionZone == LinkViewData.LinkViewData.SelectionZone.GraphZone)
            {
                // PositionA stands for span start and PositionB for span end.
                otdrAxsFiberView?.SelectLinkStartOrEndElementFromGraph(isSpanStart == true ? LinkViewData.LinkViewData.SpanInfo.PositionA : LinkViewData.LinkViewData.SpanInfo.PositionB);
            }
            else
            {
                // Requires at least one selected element; IndexOf returns -1 if its measurement
                // pair is not among the target measurements.
                int index = TargetMeasurementUtility.TargetMeasurements.MeasurementPairs.IndexOf(elementSectionManagementModel.SelectionDetails.SelectedElementList[0].MeasurementPair);
                otdrAxsFiberView?.SelectLinkStartOrEndElementFromGraph(index, isSpanStart == true ? LinkViewData.LinkViewData.SpanInfo.PositionA : LinkViewData.LinkViewData.SpanInfo.PositionB);
            }
        }

        /// <summary>
        /// This function used to set the span start or span end for Axs trace file 
        /// </summary>
        /// <param name="isSpanStart"></param>
        public static void SetSpanStartSpanEndForAxs(bool isSpanStart)
        {
            // Spans are set on the elements first, so the refresh below reads the updated links.
            SetSpanStartEnd(isSpanStart);
            UpdateOnSpanChange(ServiceRepository.MeasurementWindowServices.SelectedMeasurements);
        }

        /// <summary>
        /// This function Set the span start / span end for the selected element 
        /// </summary>
        /// <param name="isSpanStart"></param>
        private static void SetSpanStartEnd(bool isSpanStart)
        {
            ElementSectionManagementModel elementSectionManagementModel = ElementSectionManagementModel.CreateInstance();
            if (elementSectionManagementModel.SelectionDetails.SelectedElementList != null)
            {
                // Every selected element gets the role; elements that refuse it are skipped inside
                // SetLinkStartEndForElement, so with two elements where only one can be span
                // start, only that one changes.
                foreach (IElement element in elementSectionManagementModel.SelectionDetails.SelectedElementList)
                {
                    SetLinkStartEndForElement(element, isSpanStart);
                }
            }
            else if ((elementSectionManagementModel.SelectionDetails.SelectedElementList?[0] != null))
            {
                SetLinkStartEndForElement(elementSectionManagementModel.SelectionDetails.SelectedElementList[0], isSpanStart);
            }
        }

        /// <summary>
        /// This function updates the graph and table after the span start and span end are changed so as to reflect the result
        /// </summary>
        /// <param name="selectedMeasurements"></param>
        public static void UpdateOnSpanChange(List<IMeasurement> selectedMeasurements)
        {
            List<Field> commonFieldList = new List<Field>();
            List<ITestFile> testFiles = new List<ITestFile>();
            // Only the Status field is passed to the measurement window as the common field to
            // refresh.
            Field commonStatusField = new Field("Status", Common.Properties.Resources.Status, null);
            Field spanChangeStatusField = new Field("SpanChange", string.Empty);
            commonFieldList.Add(commonStatusField);

            foreach (IMeasurement measurement in selectedMeasurements)
            {
                // Each measurement receives the SpanChange field, and its test file is flagged as
                // modified and collected for the files window.
                measurement.UpdateMeasurements(spanChangeStatusField);
                testFiles.Add(measurement.TestFile);
                measurement.TestFile.IsModified = true;
            }

            ServiceRepository.MeasurementWindowServices.UpdateMeasurementWindowInfo(selectedMeasurements, commonFieldList);
            ServiceRepository.FilesWindowServices.UpdateFileWindowInfo(testFiles);
            // The result tabs are refreshed after the measurement and file windows, from the same
            // measurement list.
            OtdrFileProcessing.UpdateOtdrSummaryTabPage(selectedMeasurements, ServiceRepository.ResultWindowServices);
            OtdrFileProcessing.UpdateOtdrTableTabPage(selectedMeasurements, ServiceRepository.ResultWindowServices);
            TabPagesHelper.UpdateOtdrOlmThresholdTabPage(selectedMeasurements, ServiceRepository.ResultWindowServices);
        }

        /// <summary>
        ///This function set LinkStart / LinkEnd for the element
        /// </summary>
        /// <param name="element"></param>
        /// <param name="isSpanStart"></param>
        public static void SetLinkStartEndForElement(IElement element, bool isSpanStart = false)
        {
            BaseLinkElement originalElement = element.IsSubElement == true ? OtdrOlmElementsOperations.GetActualSubElementInGroup(element) : element.OriginalLinkElement;
            // Elements whose primary measurement is not an OLM measurement are left unchanged.
            OlmMeasurement measurement = element.MeasurementPair.PrimaryMeasurement as OlmMeasurement;
            if (measurement == null)
            {
                return;
            }
            try
            {
                    LinkAnalysis linkAnalysis = new LinkAnalysis(measurement);
                    if (isSpanStart)
                    {
                        // The Can check runs before each Set, so an element that cannot take the
                        // role is left as it is without error; exceptions from the analysis are
                        // swallowed as well.
                        if (linkAnalysis.CanSetElementAsLinkStart(originalElement))
                        {
                            linkAnalysis.SetElementAsLinkStart(originalElement);
                        }
                    }
                    else
                    {
                        if (linkAnalysis.CanSetElementAsLinkEnd(originalElement))
                        {
                            linkAnalysis.SetElementAsLinkEnd(originalElement);
                        }
                    }
            }
            catch (Exception)
            {
                return;
            }
        }
    }
}
