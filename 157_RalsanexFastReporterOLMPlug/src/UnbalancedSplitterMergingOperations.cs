/*
 * Groups selected OLM link elements with an unbalanced splitter on their left or right, ungroups
 * them again, and reports which of these three operations the current selection allows. Each
 * operation first passes the basic-mode check, then runs a fresh LinkAnalysis on each selected
 * element's primary OlmMeasurement. It then tells that measurement's window entry about the
 * change. Finally it refreshes the view and reselects the first selected element. The availability
 * check needs no measurement window and leaves the data unchanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ralsanex.Catalog.Connector.Common;
using Calc5 = Ralsanex.Olm.Calculations;
using Logs5 = Ralsanex.Olm.Logs;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.Common.UI.Measurement;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.LinkViewData.Interfaces;
using Ralsanex.FastReporter.OtdrOlm;
using Ralsanex.FastReporter.OtdrOlm.Element_And_Section_Table;
using Ralsanex.FastReporter.OLMPlug.Classes.UI;
using Ralsanex.Olm;
using Ralsanex.Olm.SignalProcessing;
using Ralsanex.Otdr;
using Ralsanex.Olm.UI.LinkView.LinkViewData;
using Ralsanex.FastReporter.LinkViewData.LinkViewData;

namespace Ralsanex.FastReporter.OLMPlug
{
    internal static class UnbalancedSplitterMergingOperations
    {
        #region Functions

        #region Operation Availability

        /// <summary>
        /// Each availability helper builds a new LinkAnalysis for the given measurement on every
        /// call, so no analysis state is kept between checks.
        /// </summary>
        private static bool CanUnGroupFromUnbalancedSplitter(OlmMeasurement olmMeasurement, BaseLinkElement linkElement)
        {
            LinkAnalysis pLinkAnalysis = new LinkAnalysis(olmMeasurement);
            return pLinkAnalysis.CanUngroupFromUnbalancedSplitter(linkElement);
        }

        private static bool CanGroupWithUnbalancedSplitterLeft(OlmMeasurement olmMeasurement, BaseLinkElement linkElement)
        {
            LinkAnalysis pLinkAnalysis = new LinkAnalysis(olmMeasurement);
            return pLinkAnalysis.CanGroupWithUSplitterLeft(linkElement);
        }

        private static bool CanGroupWithUnbalancedSplitterRight(OlmMeasurement olmMeasurement, BaseLinkElement linkElement)
        {
            LinkAnalysis pLinkAnalysis = new LinkAnalysis(olmMeasurement);
            return pLinkAnalysis.CanGroupWithUSplitterRight(linkElement);
        }

        #endregion //Operation Availability
        #region Operations

        /// <summary>
        /// Only sub-elements take part. A selected element outside a group, or whose measurement is
        /// not an OlmMeasurement, is skipped without notice.
        /// </summary>
        internal static void UnGroupFromUnbalancedSplitter()
        {
            if (!IsMergingOperationAllowed())
            {
                return;
            }

            List<IElement> selectedElementList = ElementSectionManagementModel.CreateInstance().SelectionDetails.SelectedElementList;

            foreach (IElement element in selectedElementList)
            {
                if (element.IsSubElement)
                {
                    OlmMeasurement olmMeasurement = element.MeasurementPair.PrimaryMeasurement as OlmMeasurement;
                    // The grouped sub-element stored in the link data is resolved from the
                    // selection entry, because the ungroup call needs the real link element rather
                    // than the UI element.
                    BaseLinkElement actualBaseLinkElement = OtdrOlmElementsOperations.GetActualSubElementInGroup(element);
                    if (actualBaseLinkElement != null && olmMeasurement != null)
                    {
                        LinkAnalysis pLinkAnalysis = new LinkAnalysis(olmMeasurement);
                        pLinkAnalysis.UngroupFromUnbalancedSplitter(actualBaseLinkElement as SubLinkElement);
                        // The notification is sent once for each processed element, so a
                        // measurement shared by several selected elements is notified several
                        // times.
                        UpdateMeasurement(olmMeasurement);
                    }
                }
            }
            // The view is refreshed and the selection restored even when no element was changed.
            RefreshAndSelectElement(selectedElementList);
        }

        internal static void GroupWithUnbalancedSplitterLeft()
        {
            if (!IsMergingOperationAllowed())
            {
                return;
            }

            List<IElement> selectedElementList = ElementSectionManagementModel.CreateInstance().SelectionDetails.SelectedElementList;

            foreach (IElement element in selectedElementList)
            {
                OlmMeasurement olmMeasurement = element.MeasurementPair.PrimaryMeasurement as OlmMeasurement;
                if (olmMeasurement != null)
                {
                    LinkAnalysis pLinkAnalysis = new LinkAnalysis(olmMeasurement);
                    // For a sub-element, its whole group is passed, so grouping extends the
                    // existing group rather than the single member; a top-level element passes its
                    // own link element.
                    pLinkAnalysis.GroupWithUnbalancedSplitterLeft(element.IsSubElement ? element.GroupElement : element.OriginalLinkElement);
                    UpdateMeasurement(olmMeasurement);
                }
            }
            RefreshAndSelectElement(selectedElementList);
        }

        /// <summary>
        /// Restores the selection for the first selected element only. It uses that element's
        /// measurement index in the target measurement pairs and its position. The selection zone
        /// is read before the refresh and reused afterwards.
        /// </summary>
        private static void RefreshAndSelectElement(List<IElement> selectedElementList)
        {
            SelectionZone selectionZone = ElementSectionManagementModel.CreateInstance().SelectionZone;
            ServiceRepository.HaViewControllerService.Refresh(ServiceRepository.MeasurementWindowServices.SelectedMeasurements);
            if (selectedElementList.Count > 0)
            {
                int measurementIndex = TargetMeasurementUtility.TargetMeasurements.MeasurementPairs.IndexOf(selectedElementList[0].MeasurementPair);
                (OlmGraphFactory.GetInstance().GetGraph() as IOlmGraph)?.SelectElementFromGraphByPosition(measurementIndex, selectedElementList[0].Position.Value, selectionZone);
            }
        }

        internal static void GroupWithUnbalancedSplitterRight()
        {
            if (!IsMergingOperationAllowed())
            {
                return;
            }

            List<IElement> selectedElementList = ElementSectionManagementModel.CreateInstance().SelectionDetails.SelectedElementList;

            foreach (IElement element in selectedElementList)
            {
                OlmMeasurement olmMeasurement = element.MeasurementPair.PrimaryMeasurement as OlmMeasurement;
                if (olmMeasurement != null)
                {
                    LinkAnalysis pLinkAnalysis = new LinkAnalysis(olmMeasurement);
                    // Mirrors the left-hand grouping and passes the same element choice.
                    pLinkAnalysis.GroupWithUnbalancedSplitterRight(element.IsSubElement ? element.GroupElement : element.OriginalLinkElement);
                    UpdateMeasurement(olmMeasurement);
                }
            }
            RefreshAndSelectElement(selectedElementList);
        }

        /// <summary>
        /// The second argument is true when more than one measurement is selected, so basic mode
        /// may refuse the operation for multi-measurement selections.
        /// </summary>
        private static bool IsMergingOperationAllowed()
        {
            if (!BasicModeSettings.OperationAllowedInBasicMode(ServiceRepository.FeatureController,
                ServiceRepository.MeasurementWindowServices.SelectedMeasurements.Count > 1))
                return false;

            return true;
        }

        private static void UpdateMeasurement(OlmMeasurement olmMeasurement)
        {
            // Finds the selected measurement whose reader object equals the changed one and sends
            // it a GroupUngroupOperation field with an empty value; if no match exists, nothing is
            // sent.
            ServiceRepository.MeasurementWindowServices.SelectedMeasurements
                .FirstOrDefault(m => m.MeasurementReaderObject.Equals(olmMeasurement))
                ?.UpdateMeasurements(new Field("GroupUngroupOperation", string.Empty));
        }

        /// <summary>
        /// Each flag starts true and is ANDed over every selected element, so it stays true only
        /// when the operation is possible for all of them. For example, with a sub-element allowing
        /// left grouping followed by a top-level element, canUnGroup ends false because of the
        /// second element. An empty or null selection gives all false.
        /// </summary>
        internal static void CheckIfUnbalancedSplitterMergingPossible(out bool canGroupLeft, out bool canGroupRight,out bool canUnGroup)
        {
            List<IElement> selectedElementList = ElementSectionManagementModel.CreateInstance().SelectionDetails.SelectedElementList;
            if (selectedElementList == null || selectedElementList.Count == 0)
            {
                canGroupLeft = false;
                canGroupRight = false;
                canUnGroup = false;
                return;
            }
            canGroupLeft = true;
            canGroupRight = true;
            canUnGroup = true;
            foreach (IElement element in selectedElementList)
            {
                OlmMeasurement olmMeasurement = element.MeasurementPair.PrimaryMeasurement as OlmMeasurement;
                // All flags become false at once when the measurement has no link elements, or
                // when its topology has no link elements and the link elements are not marked as
                // an unbalanced splitter.
                if ((olmMeasurement?.LinkElements == null) || ((olmMeasurement?.Topology?.LinkElements == null || olmMeasurement?.Topology?.LinkElements.Count <= 0) && !olmMeasurement.LinkElements.IsUnbalancedSplitter))
                {
                    canGroupRight = false;
                    canGroupLeft = false;
                    canUnGroup = false;
                    return;
                }
                if (element.IsSubElement)
                {
                    BaseLinkElement actualBaseLinkElement = OtdrOlmElementsOperations.GetActualSubElementInGroup(element);
                    // The ungroup check uses the resolved sub-element, while both grouping checks
                    // use the enclosing group.
                    canUnGroup = canUnGroup && CanUnGroupFromUnbalancedSplitter(olmMeasurement, actualBaseLinkElement);
                    canGroupLeft = canGroupLeft && CanGroupWithUnbalancedSplitterLeft(olmMeasurement, element.GroupElement);
                    canGroupRight = canGroupRight && CanGroupWithUnbalancedSplitterRight(olmMeasurement, element.GroupElement);
                }
                else
                {
                    // A top-level element cannot be ungrouped, so a single such element disables
                    // ungrouping for the whole selection.
                    canUnGroup = false;
                    canGroupLeft = canGroupLeft && CanGroupWithUnbalancedSplitterLeft(olmMeasurement, element.OriginalLinkElement);
                    canGroupRight = canGroupRight && CanGroupWithUnbalancedSplitterRight(olmMeasurement, element.OriginalLinkElement);
                }

                // Once all three flags are false no later element can restore them, so the loop
                // stops early.
                if (!canGroupLeft && !canGroupRight && !canUnGroup)
                {
                    return;
                }
            }
        }
        #endregion //Operations
        #endregion //Functions
    }
}
