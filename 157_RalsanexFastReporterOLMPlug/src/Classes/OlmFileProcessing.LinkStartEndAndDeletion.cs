/*
 * Sets a selected OLM link element as the link start or link end, deletes selected elements, and
 * refreshes the graph and windows afterwards. The start and end entry points check
 * OperationAllowed and pass each selected element to a per-element helper. That helper temporarily
 * forces the measurement direction to BToA when every link element is reverted. It then loads the
 * measurement's raw data, runs LinkAnalysis, and in a finally block removes the raw data and
 * restores the direction. All of these methods read shared singletons: the element selection
 * model, OlmBaseFileProcessing.SelectedOlmMeasurements and
 * TargetMeasurementUtility.TargetMeasurements. After a change, each selected measurement is sent a
 * "SpanChange" field, the views are refreshed, and the graph selects the new start (PositionA) or
 * end (PositionB).
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Classes;
using Ralsanex.FastReporter.iOLM.Classes;
using Ralsanex.FastReporter.OtdrOlm;
using Ralsanex.FastReporter.ProductManagement;
using Ralsanex.Olm;
using Ralsanex.Olm.SignalProcessing;

using LinkView_LinkViewData = Ralsanex.Olm.UI.LinkView.LinkViewData;
using Element_And_Section_Table = Ralsanex.FastReporter.OtdrOlm.Element_And_Section_Table;
using UI = Ralsanex.FastReporter.OLMPlug.Classes.UI;
using ServiceRepository = Ralsanex.FastReporter.OLMPlug.ServiceRepository;

namespace Ralsanex.FastReporter.OLMPlug.Classes
{
    internal static partial class OlmFileProcessing
    {
        /// <summary>
        /// Applies "link end" to every element in the current selection. isSet ends up true if at
        /// least one element had raw data and was analysed. Only then are the measurements
        /// notified, the views refreshed and the PositionB marker selected on the graph.
        /// </summary>
        internal static void SetElementAsLinkEnd()
        {
            if (OperationAllowed())
            {
                // Passed by ref to every per-element call. The helper only ever sets it to true,
                // so one successful element is enough to trigger the refresh below.
                bool isSet = false;
                Element_And_Section_Table.ElementSectionManagementModel elementSectionManagementModel = Element_And_Section_Table.ElementSectionManagementModel.CreateInstance();
                UI.OlmGraphFactory olmGraphFactory = UI.OlmGraphFactory.GetInstance();
                UI.IOlmGraph olmGraph = olmGraphFactory.GetGraph() as UI.IOlmGraph;

                // The first selected element's measurement pair index is captured before any
                // analysis runs. The non-Page branch at the end uses it to tell the graph which
                // measurement to select the link end on.
                int indxSelectedIlluminatorElement = OtdrOlm.TargetMeasurementUtility.TargetMeasurements.MeasurementPairs.IndexOf(elementSectionManagementModel.SelectionDetails.SelectedElementList[0].MeasurementPair);
                // When the factory returns no IOlmGraph, nothing is analysed at all.
                if (olmGraph != null)
                {
                    try
                    {
                        // Shared across the loop by ref. Once the user answers "OkToAll" in the
                        // missing-raw-data dialog, later elements without raw data are skipped
                        // without another prompt.
                        bool handleRawDataNotFound = false;
                        if (elementSectionManagementModel.SelectionDetails.SelectedElementList != null)
                        {
                            foreach (var element in elementSectionManagementModel.SelectionDetails.SelectedElementList)
                            {
                                SetlinkEndForElement(element, ref handleRawDataNotFound, ref isSet);
                            }
                        }
                        else
                        {
                            SetlinkEndForElement(elementSectionManagementModel.SelectionDetails.SelectedElementList[0], ref handleRawDataNotFound, ref isSet);
                        }

                        if (isSet)
                        {
                            // A "SpanChange" field with an empty value goes to every selected OLM
                            // measurement, not only the ones whose element was changed.
                            Field managementField = new Field("SpanChange", string.Empty);
                            List<IMeasurement> updatedMeasurement = new List<IMeasurement>();
                            foreach (var measurement in OlmBaseFileProcessing.SelectedOlmMeasurements)
                            {
                                measurement.UpdateMeasurements(managementField);
                            }

                            // The first selected element is the one the graph is asked to show
                            // after the update.
                            Ralsanex.FastReporter.LinkViewData.Interfaces.IElement elementToSelect = null;
                            if (elementSectionManagementModel.SelectionDetails.SelectedElementList != null && elementSectionManagementModel.SelectionDetails.SelectedElementList[0] != null)
                            {
                                elementToSelect = elementSectionManagementModel.SelectionDetails.SelectedElementList[0]; 
                            }
                            else if (elementSectionManagementModel.SelectionDetails.SelectedElementList[0] != null)
                            {
                                elementToSelect = elementSectionManagementModel.SelectionDetails.SelectedElementList[0];
                            }

                            // With the virtual BDR display on, the HA view is refreshed instead of
                            // the graph. RetainActiveTab is true only for the duration of the
                            // Refresh call, so the current tab stays active and the flag is
                            // cleared again right after.
                            if (OlmProperties.CreateInstance().DisplayVirtualBdr)
                            {
                                ServiceRepository.HaViewControllerService.RetainActiveTab = true;
                                ServiceRepository.HaViewControllerService.Refresh(ServiceRepository.MeasurementWindowServices.SelectedMeasurements);
                                ServiceRepository.HaViewControllerService.RetainActiveTab = false;
                            }
                            else
                            {
                                UpdateGraphAndSelectElement(elementToSelect);
                            }
                        }
                    }
                    catch (Exception exp)
                    {
                        // Any exception from the loop or the refresh ends up here. If isSet was
                        // already true when it was thrown, the graph selection below still runs.
                        MessageBox.Show(ServiceRepository.MainformService, exp.Message, Application.ProductName, MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
                    }

                    if (isSet)
                    {
                        // The graph is fetched again rather than reusing the earlier reference, so
                        // the selection goes to whatever instance the factory returns after the
                        // refresh.
                        olmGraph = olmGraphFactory.GetGraph() as UI.IOlmGraph;
                        // In the Page zone the link end is selected by position alone. Otherwise
                        // the measurement index captured at the start identifies which
                        // measurement's end to select.
                        if (elementSectionManagementModel.SelectionZone == Ralsanex.FastReporter.LinkViewData.LinkViewData.SelectionZone.Page)
                        {
                            if (olmGraph != null) olmGraph.SelectLinkStartOrEndElementFromGraph(Ralsanex.FastReporter.LinkViewData.LinkViewData.SpanInfo.PositionB);
                        }
                        else
                        {
                            if (olmGraph != null) olmGraph.SelectLinkStartOrEndElementFromGraph(indxSelectedIlluminatorElement, Ralsanex.FastReporter.LinkViewData.LinkViewData.SpanInfo.PositionB);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sets one element as link end. A null element does nothing, and only a primary
        /// measurement that is an OlmMeasurement is handled. isSet becomes true only when raw data
        /// is present. When raw data is missing, a smart template operation throws; otherwise the
        /// user is prompted unless handleWithotRawData is already true.
        /// </summary>
        public static void SetlinkEndForElement(Ralsanex.FastReporter.LinkViewData.Interfaces.IElement element, ref bool handleWithotRawData, ref bool isSet, bool isSmartTemplateOperation = false)
        {
            if (element != null)
            {
                Ralsanex.Kernos.Optical.LocationsDirection originalDirection;
                bool isDirectionChanged;
                // This may force the direction to BToA while the analysis runs. The saved
                // direction is put back in the finally block, so the two steps must stay
                // paired.
                VerifyDirectionForRevertedMeasurements(element, out originalDirection, out isDirectionChanged);
                Element_And_Section_Table.ElementSectionManagementModel elementSectionManagementModel = Element_And_Section_Table.ElementSectionManagementModel.CreateInstance();
                BaseLinkElement selectedElementWithMeasurement = null;
                // A sub element is resolved to the actual element inside its group, so the
                // analysis works on the real link element and not the displayed entry.
                if (element.IsSubElement)
                {
                    selectedElementWithMeasurement = OtdrOlmElementsOperations.GetActualSubElementInGroup(element);
                }
                else
                {
                    selectedElementWithMeasurement = element.OriginalLinkElement;
                }
                if (element.MeasurementPair.PrimaryMeasurement is OlmMeasurement)
                {
                    OlmMeasurement originalMeasurement = element.MeasurementPair.PrimaryMeasurement as OlmMeasurement;
                    OlmFile olmTestFile = null;
                    JobFileData partialMeasurement = null;

                    try
                    {
                        // The selected measurement is matched by reference on its reader object,
                        // which lets the code reach the file the raw data is loaded from.
                        IMeasurement selectedMeas = OlmBaseFileProcessing.SelectedOlmMeasurements.FirstOrDefault(o => o.MeasurementReaderObject == originalMeasurement);
                        if (selectedMeas != null)
                        {
                            // Job files load raw data through PartialLoad, and other files load it
                            // from the OLM file itself. Whichever variable is assigned tells the
                            // finally block what to unload.
                            if (selectedMeas.TestFile is BaseJobFile)
                            {
                                partialMeasurement = selectedMeas.JobFileDetails;
                                PartialLoad.LoadRawData(partialMeasurement);
                            }
                            else
                            {
                                olmTestFile = selectedMeas.TestFile as OlmFile;
                                olmTestFile.LoadRawData(true);
                            }
                        }

                        // The analysis needs the raw trace data, so the element is changed only
                        // when the loaded measure actually carries it.
                        if (IsRawDataPresentInFile(selectedMeas.MeasurementReaderObject as Ralsanex.Kernos.Optical.Measure))
                        {
                            isSet = true;
                            LinkAnalysis la = new LinkAnalysis(originalMeasurement);
                            // For a BA-reverted measurement the roles swap. A request for the link
                            // end calls SetElementAsLinkStart on the analysis, because the
                            // measurement's A and B are the other way round.
                            if (UI.AddElementDecider.IsBAReverted(originalMeasurement, OtdrOlm.TargetMeasurementUtility.TargetMeasurements))
                                la.SetElementAsLinkStart(selectedElementWithMeasurement);
                            else
                                la.SetElementAsLinkEnd(selectedElementWithMeasurement);
                        }
                        else
                        {
                            // A smart template cannot prompt, so the missing data is reported as
                            // an exception. The finally block still unloads raw data and restores
                            // the direction before the exception leaves.
                            if (isSmartTemplateOperation)
                                throw new Exception(iOLM.Properties.Resources.Message_RawDataNotPresent);
                            else if (!handleWithotRawData)
                            {
                                // With several elements selected, the dialog offers "Ok" and
                                // "OkToAll"; choosing OkToAll silences the prompts for the rest of
                                // the loop. A single selection gets a plain message box. The file
                                // name appears in the text only when an OLM file was loaded, and
                                // job files get the generic message.
                                if (elementSectionManagementModel.SelectionDetails.SelectedElementList.Count > 1)
                                {
                                    string fileName = olmTestFile != null ? string.Format(iOLM.Properties.Resources.Message_RawDataNotPresent_FileName, System.IO.Path.GetFileName(olmTestFile.FileName)) : iOLM.Properties.Resources.Message_RawDataNotPresent;
                                    Common.UI.Controls.MessageDialog messageDialog = new Common.UI.Controls.MessageDialog(System.Drawing.SystemIcons.Information, Application.ProductName, fileName, iOLM.Properties.Resources.Ok, new String[] { iOLM.Properties.Resources.Ok, iOLM.Properties.Resources.OkToAll });
                                    messageDialog.ShowDialog(ServiceRepository.HaViewControllerService.MainForm);
                                    if (messageDialog.SelectedButtonText.Equals(iOLM.Properties.Resources.OkToAll))
                                        handleWithotRawData = true;
                                }
                                else
                                    MessageBox.Show(ServiceRepository.MainformService, iOLM.Properties.Resources.Message_RawDataNotPresent, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            }

                        }
                    }
                    finally
                    {
                        // Runs whether or not the analysis succeeded or threw, so raw data never
                        // stays loaded and the direction is always restored.
                        if (olmTestFile != null)
                        {
                            olmTestFile.RemoveRawData();
                        }
                        if (partialMeasurement != null)
                        {
                            PartialLoad.RemoveRawData(partialMeasurement);
                        }

                        if (isDirectionChanged)
                        {
                            originalMeasurement.TestMetadata.FiberInformation.LocationsDirection = originalDirection;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Forces the primary measurement's direction to BToA when TargetMeasurements reports that
        /// all link elements are reverted and the direction is not BToA already. Example: an AToB
        /// measurement under AllLinkElementReverted returns originalDirection = AToB and
        /// isDirectionChanged = true, and the caller writes AToB back afterwards. In every other
        /// case the outputs stay AToB and false, so the caller restores nothing.
        /// </summary>
        internal static void VerifyDirectionForRevertedMeasurements(Ralsanex.FastReporter.LinkViewData.Interfaces.IElement element, out Ralsanex.Kernos.Optical.LocationsDirection originalDirection, out bool isDirectionChanged)
        {
            originalDirection = Ralsanex.Kernos.Optical.LocationsDirection.AToB;
            isDirectionChanged = false;
            if (OtdrOlm.TargetMeasurementUtility.TargetMeasurements.AllLinkElementReverted)
            {
                var originalMeasurement = element.MeasurementPair.PrimaryMeasurement as OlmMeasurement;
                if (originalMeasurement.TestMetadata.FiberInformation.LocationsDirection != Ralsanex.Kernos.Optical.LocationsDirection.BToA)
                {
                    originalDirection = originalMeasurement.TestMetadata.FiberInformation.LocationsDirection;
                    originalMeasurement.TestMetadata.FiberInformation.LocationsDirection = Ralsanex.Kernos.Optical.LocationsDirection.BToA;
                    isDirectionChanged = true;
                }
            }
        }

        /// <summary>
        /// Mirror of SetElementAsLinkEnd. It applies "link start" to each selected element and
        /// selects the PositionA marker on the graph afterwards.
        /// </summary>
        internal static void SetElementAsLinkStart()
        {
            if (OperationAllowed())
            {
                bool isSet = false;
                Element_And_Section_Table.ElementSectionManagementModel elementSectionManagementModel = Element_And_Section_Table.ElementSectionManagementModel.CreateInstance();
                UI.OlmGraphFactory olmGraphFactory = UI.OlmGraphFactory.GetInstance();
                UI.IOlmGraph olmGraph = olmGraphFactory.GetGraph() as UI.IOlmGraph;

                // Captured before any change so the final graph selection can name the measurement
                // when the selection zone is not Page.
                int indxSelectedIlluminatorElement = OtdrOlm.TargetMeasurementUtility.TargetMeasurements.MeasurementPairs.IndexOf(elementSectionManagementModel.SelectionDetails.SelectedElementList[0].MeasurementPair);
                if (olmGraph != null)
                {
                    try
                    {
                        bool handleRawDataNotFound = false;
                        if (elementSectionManagementModel.SelectionDetails.SelectedElementList != null)
                        {
                            foreach (var element in elementSectionManagementModel.SelectionDetails.SelectedElementList)
                            {
                                SetlinkStartForElement(element, ref handleRawDataNotFound, ref isSet);
                            }
                        }
                        else
                        {
                            if (elementSectionManagementModel.SelectionDetails.SelectedElementList[0] != null)
                            {
                                SetlinkStartForElement(elementSectionManagementModel.SelectionDetails.SelectedElementList[0], ref handleRawDataNotFound, ref isSet);
                            }
                        }

                        // Same follow-up as for the link end: every selected measurement is sent
                        // the "SpanChange" field, then the HA view or the graph is refreshed.
                        if (isSet)
                        {
                            Field managementField = new Field("SpanChange", string.Empty);
                            List<IMeasurement> updatedMeasurement = new List<IMeasurement>();
                            foreach (var measurement in OlmBaseFileProcessing.SelectedOlmMeasurements)
                            {
                                measurement.UpdateMeasurements(managementField);
                            }

                            Ralsanex.FastReporter.LinkViewData.Interfaces.IElement elementToSelect = null;
                            if (elementSectionManagementModel.SelectionDetails.SelectedElementList != null && elementSectionManagementModel.SelectionDetails.SelectedElementList[0] != null)
                            {
                                elementToSelect = elementSectionManagementModel.SelectionDetails.SelectedElementList[0];
                            }
                            else if (elementSectionManagementModel.SelectionDetails.SelectedElementList[0] != null)
                            {
                                elementToSelect = elementSectionManagementModel.SelectionDetails.SelectedElementList[0];
                            }

                            // RetainActiveTab is raised only around Refresh so the refresh keeps
                            // the user's current tab.
                            if (OlmProperties.CreateInstance().DisplayVirtualBdr)
                            {
                                ServiceRepository.HaViewControllerService.RetainActiveTab = true;
                                ServiceRepository.HaViewControllerService.Refresh(ServiceRepository.MeasurementWindowServices.SelectedMeasurements);
                                ServiceRepository.HaViewControllerService.RetainActiveTab = false;
                            }
                            else
                            {
                                UpdateGraphAndSelectElement(elementToSelect);
                            }
                        }
                    }
                    catch (Exception exp)
                    {
                        MessageBox.Show(ServiceRepository.MainformService, exp.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }

                    // The graph selection runs outside the try, so it still happens when the
                    // refresh threw after a successful analysis.
                    if (isSet)
                    {
                        olmGraph = olmGraphFactory.GetGraph() as UI.IOlmGraph;
                        if (elementSectionManagementModel.SelectionZone == Ralsanex.FastReporter.LinkViewData.LinkViewData.SelectionZone.Page)
                        {
                            if (olmGraph != null) olmGraph.SelectLinkStartOrEndElementFromGraph(Ralsanex.FastReporter.LinkViewData.LinkViewData.SpanInfo.PositionA);
                        }
                        else
                        {
                            if (olmGraph != null) olmGraph.SelectLinkStartOrEndElementFromGraph(indxSelectedIlluminatorElement, Ralsanex.FastReporter.LinkViewData.LinkViewData.SpanInfo.PositionA);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sets one element as link start. Unlike the end variant, it has no smart template flag
        /// and never throws for missing raw data; it only prompts, or stays silent once OkToAll was
        /// chosen. It returns early when the primary measurement is not an OlmMeasurement.
        /// </summary>
        public static void SetlinkStartForElement(Ralsanex.FastReporter.LinkViewData.Interfaces.IElement element, ref bool handleWithoutRawData, ref bool isSet)
        {
            if (element != null)
            {
                Element_And_Section_Table.ElementSectionManagementModel elementSectionManagementModel = Element_And_Section_Table.ElementSectionManagementModel.CreateInstance();
                Ralsanex.Kernos.Optical.LocationsDirection originalDirection;
                bool isDirectionChanged;
                VerifyDirectionForRevertedMeasurements(element, out originalDirection, out isDirectionChanged);

                // Sub elements resolve to the real element in their group, and other elements use
                // their original link element.
                BaseLinkElement selectedElementWithMeasurement = element.IsSubElement ? OtdrOlmElementsOperations.GetActualSubElementInGroup(element) : element.OriginalLinkElement;
                Ralsanex.Umm.IMeasure PrimaryMeasurement = element.MeasurementPair.PrimaryMeasurement;
                OlmMeasurement originalMeasurement = PrimaryMeasurement as OlmMeasurement;
                if (originalMeasurement == null)
                    return;

                OlmFile olmTestFile = null;
                JobFileData partialMeasurement = null;
                try
                {
                    IMeasurement selectedMeas = OlmBaseFileProcessing.SelectedOlmMeasurements.FirstOrDefault(o => o.MeasurementReaderObject == originalMeasurement);
                    if (selectedMeas != null)
                    {
                        // Here the OLM file is checked before the job file type. When neither
                        // matches, nothing is loaded and the finally block has nothing to remove.
                        if (selectedMeas.TestFile is OlmFile)
                        {
                            olmTestFile = selectedMeas.TestFile as OlmFile;
                            olmTestFile.LoadRawData(true);
                        }
                        else if (selectedMeas.TestFile is BaseJobFile)
                        {
                            partialMeasurement = selectedMeas.JobFileDetails;
                            PartialLoad.LoadRawData(partialMeasurement);
                        }
                    }

                    if (IsRawDataPresentInFile(selectedMeas.MeasurementReaderObject as Ralsanex.Kernos.Optical.Measure))
                    {
                        isSet = true;
                        LinkAnalysis la = new LinkAnalysis(originalMeasurement);
                        // For a BA-reverted measurement the start request maps to
                        // SetElementAsLinkEnd on the analysis, the reverse of the end variant.
                        if (UI.AddElementDecider.IsBAReverted(originalMeasurement, OtdrOlm.TargetMeasurementUtility.TargetMeasurements))
                            la.SetElementAsLinkEnd(selectedElementWithMeasurement);
                        else
                            la.SetElementAsLinkStart(selectedElementWithMeasurement);
                    }
                    else if (!handleWithoutRawData)
                    {
                        if (elementSectionManagementModel.SelectionDetails.SelectedElementList.Count > 1)
                        {
                            // The file name is added to the message only when an OLM file was
                            // loaded; otherwise the generic text is used.
                            string fileName = olmTestFile != null ? string.Format(iOLM.Properties.Resources.Message_RawDataNotPresent_FileName, System.IO.Path.GetFileName(olmTestFile.FileName)) : iOLM.Properties.Resources.Message_RawDataNotPresent;
                            Common.UI.Controls.MessageDialog messageDialog = new Common.UI.Controls.MessageDialog(System.Drawing.SystemIcons.Information, Application.ProductName, fileName, iOLM.Properties.Resources.Ok, new String[] { iOLM.Properties.Resources.Ok, iOLM.Properties.Resources.OkToAll });
                            messageDialog.ShowDialog(ServiceRepository.HaViewControllerService.MainForm);
                            if (messageDialog.SelectedButtonText.Equals(iOLM.Properties.Resources.OkToAll))
                                handleWithoutRawData = true;
                        }
                        else
                            MessageBox.Show(ServiceRepository.MainformService, iOLM.Properties.Resources.Message_RawDataNotPresent, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
                finally
                {
                    // Raw data is unloaded and the saved direction is written back whatever the
                    // outcome above.
                    if (olmTestFile != null)
                    {
                        olmTestFile.RemoveRawData();
                    }
                    if (partialMeasurement != null)
                    {
                        PartialLoad.RemoveRawData(partialMeasurement);
                    }

                    if (isDirectionChanged)
                    {
                        originalMeasurement.TestMetadata.FiberInformation.LocationsDirection = originalDirection;
                    }
                }
            }
        }

        /// <summary>
        /// Deletes the selected elements only when every one of them passes the context menu's
        /// delete check. An empty or null selection leaves deletionStatus false and returns at
        /// once. The views are refreshed only when at least one deletion reports success.
        /// </summary>
        internal static void DeleteElement()
        {
            if (!OperationAllowed())
                return;
            Element_And_Section_Table.ElementSectionManagementModel elementSectionManagementModel = Element_And_Section_Table.ElementSectionManagementModel.CreateInstance();
            bool deletionStatus = false;
            if (elementSectionManagementModel.SelectionDetails.SelectedElementList != null)
            {
                foreach (var element in elementSectionManagementModel.SelectionDetails.SelectedElementList)
                {
                    // Each element is checked on its own. The loop stops at the first element that
                    // cannot be deleted, and in that case nothing in the selection is deleted.
                    deletionStatus = UI.OlmCommonViewContextMenu.GetOlmGraphInstance().DeleteMenuItemStatus(false, element);
                    if (!deletionStatus)
                        break;
                }
            }
            if (!deletionStatus)
                return;
            if (elementSectionManagementModel.SelectionDetails.SelectedElementList != null && elementSectionManagementModel.SelectionDetails.SelectedElementList.Count > 0)
            {
                try
                {
                    // These three values are passed by ref into every
                    // DeleteElementForSingleMeasure call, so whatever one deletion writes is seen
                    // by the next.
                    string reversedMeasurementId = string.Empty;
                    string retainedLoss = string.Empty;
                    string combinedMeasurementId = string.Empty;

                    int selectionCount = 0;
                    List<Ralsanex.FastReporter.LinkViewData.Interfaces.IElement> selectedElementList = elementSectionManagementModel.SelectionDetails.SelectedElementList;
                    // Delete the sub elements in reverse order of their index in the group.
                    selectedElementList.Sort(delegate(Ralsanex.FastReporter.LinkViewData.Interfaces.IElement e1, Ralsanex.FastReporter.LinkViewData.Interfaces.IElement e2) { return e1.ActualSubElementIndexInGroup.CompareTo(e2.ActualSubElementIndexInGroup); });
                    // The list is sorted ascending and then reversed to get descending order.
                    // Example: indices 0, 2, 1 become 0, 1, 2 and then 2, 1, 0, so the highest
                    // index goes first and the lower indices still refer to the same sub elements.
                    selectedElementList.Reverse();

                    foreach (var element in elementSectionManagementModel.SelectionDetails.SelectedElementList)
                    {
                        // Only deletions that report success are counted.
                        if (DeleteElementForSingleMeasure(element, ref reversedMeasurementId, ref retainedLoss, true, ref combinedMeasurementId))
                        {
                            selectionCount++;
                        }
                      
                    }

                    // With nothing deleted, the graph, the measurement window and the files window
                    // are left as they were.
                    if (selectionCount > 0)
                    {
                        ServiceRepository.HaViewControllerService.UpdateGraph(true);
                        ServiceRepository.MeasurementWindowServices.UpdateMeasurementWindowInfo(ServiceRepository.MeasurementWindowServices.SelectedMeasurements,null);

                        ServiceRepository.FilesWindowServices.UpdateFileWindowInfo(ServiceRepository.FilesWindowServices.SelectedFiles);
                    }
                }
                catch (Exception exp)
                {
                    // A failure on one element stops the rest of the loop, and the refresh above
                    // does not run.
                    MessageBox.Show(ServiceRepository.MainformService, exp.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
        }

        /// <summary>
        /// Refreshes the link view and selects the given element. The measurement index is the
        /// position of the element's pair in TargetMeasurements, and it stays 0 when there is no
        /// graph or no target measurements. The element is picked by its fiber index in a
        /// multi-measurement fiber view focused on a fiber section, and by its cable node index
        /// otherwise. The pages are always updated with thresholds at the end.
        /// </summary>
        internal static void UpdateGraphAndSelectElement(Ralsanex.FastReporter.LinkViewData.Interfaces.IElement elementToSelect)
        {
            UI.IOlmGraph olmGraph = UI.OlmGraphFactory.GetInstance().GetGraph() as UI.IOlmGraph;
            Ralsanex.FastReporter.LinkViewData.LinearViewData.MeasurementPair measurementPair = null;
            if (Element_And_Section_Table.ElementSectionManagementModel.CreateInstance().SelectionDetails.SelectedElementList != null)
                measurementPair = elementToSelect.MeasurementPair;
            else if (Element_And_Section_Table.ElementSectionManagementModel.CreateInstance().SelectionDetails.SelectedElementList[0] != null)
                measurementPair = elementToSelect.MeasurementPair;

            // The default of 0 points at the first measurement pair when the index cannot be
            // looked up.
            int measurementIndex = 0;
            if (olmGraph != null && OtdrOlm.TargetMeasurementUtility.TargetMeasurements != null)
            {
                measurementIndex = OtdrOlm.TargetMeasurementUtility.TargetMeasurements.MeasurementPairs.IndexOf(measurementPair);
            }

            // The fiber index is used only when all three hold: the FiberView setting is on, more
            // than one OLM measurement is selected, and the fiber view's selection zone is
            // FiberSection.
            if (Ralsanex.FastReporter.OlmPlug.Properties.Settings.Default.FiberView && OlmBaseFileProcessing.SelectedOlmMeasurements.Count > 1 && ((UI.OlmFiberView)olmGraph).FibersViewSelectionZone == Ralsanex.FastReporter.LinkViewData.LinkViewData.SelectionZone.FiberSection)
            {
                try
                {
                    // On success the focus moves to the graph so the selected element is ready for
                    // further commands.
                    if (olmGraph != null) olmGraph.UpdateLinkView(OlmBaseFileProcessing.SelectedOlmMeasurements, measurementIndex, elementToSelect.FiberElementDetails.Index);
                    SetFocusToGraph();
                }
                catch (ArgumentException)
                {
                    //-- Clear the graph so that the graph is repopulated with all measurements
                    if (olmGraph != null) olmGraph.Clear();
                    ServiceRepository.HaViewControllerService.UpdateGraph(true);
                }
                catch (Exception exception)
                {
                    // Other errors are shown to the user, and the graph is left as it was.
                    MessageBox.Show(exception.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else
            {
                try
                {
                    // Cable view: the element is selected by the index of its cable node.
                    if (olmGraph != null) olmGraph.UpdateLinkView(OlmBaseFileProcessing.SelectedOlmMeasurements, measurementIndex, elementToSelect.CableElementDetails.Node.Value.Index);
                    SetFocusToGraph();
                }
                catch (ArgumentException)
                {
                    //-- Clear the graph so that the graph is repopulated with all measurements
                    if (olmGraph != null) olmGraph.Clear();
                    ServiceRepository.HaViewControllerService.UpdateGraph(true);
                }
                catch (Exception exception)
                {
                    MessageBox.Show(exception.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            // Runs whatever the outcome above, including after a cleared and redrawn graph or an
            // error message.
            UpdatePages(true);
        }

        /// <summary>
        /// Overload for callers that already know the measurement index; no lookup in
        /// TargetMeasurements happens here. It does not set focus to the graph, and the caller
        /// decides whether the thresholds page is updated.
        /// </summary>
        internal static void UpdateGraphAndSelectElement(Ralsanex.FastReporter.LinkViewData.Interfaces.IElement elementToSelect, int measureIndex,bool updateThresholdsPage)
        {
            UI.IOlmGraph olmGraph = UI.OlmGraphFactory.GetInstance().GetGraph() as UI.IOlmGraph;

            // Same test as the other overload: FiberView setting on, more than one measurement,
            // and the fiber view in the FiberSection zone.
            if (Ralsanex.FastReporter.OlmPlug.Properties.Settings.Default.FiberView && OlmBaseFileProcessing.SelectedOlmMeasurements.Count > 1 && ((UI.OlmFiberView)olmGraph).FibersViewSelectionZone == Ralsanex.FastReporter.LinkViewData.LinkViewData.SelectionZone.FiberSection)
            {
                try
                {
                    if (olmGraph != null) olmGraph.UpdateLinkView(OlmBaseFileProcessing.SelectedOlmMeasurements, measureIndex, elementToSelect.FiberElementDetails.Index);
                }
                catch (ArgumentException)
                {
                    //-- Clear the graph so that the graph is repopulated with all measurements
                    if (olmGraph != null) olmGraph.Clear();
                    ServiceRepository.HaViewControllerService.UpdateGraph(true);
                }
                catch (Exception exception)
                {
                    MessageBox.Show(exception.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else
            {
                try
                {
                    // The cable node index picks the element in the measurement given by
                    // measureIndex.
                    if (olmGraph != null)
                        olmGraph.UpdateLinkView(OlmBaseFileProcessing.SelectedOlmMeasurements, measureIndex, elementToSelect.CableElementDetails.Node.Value.Index);
                }
                catch (ArgumentException)
                {
                    //-- Clear the graph so that the graph is repopulated with all measurements
                    if (olmGraph != null) olmGraph.Clear(); 
                    ServiceRepository.HaViewControllerService.UpdateGraph(true);
                }
                catch (Exception exception)
                {
                    MessageBox.Show(exception.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            // Passing updateThresholdsPage lets callers skip the thresholds page refresh.
            UpdatePages(updateThresholdsPage);
        }

        /// <summary>
        /// A single OLM measurement counts as DWDM when its own trace type is Dwdm. A bidirectional
        /// measurement counts only when both its AB and BA traces are Dwdm. Any other type,
        /// including null, returns false because the type tests fail.
        /// </summary>
        internal static bool IsDwdmMeasure(Ralsanex.Umm.IMeasure measure)
        {
            bool isDwdm = false;
            {
                if (measure is Ralsanex.Olm.OlmMeasurement) 
                {
                    var m = measure as Ralsanex.Olm.OlmMeasurement;
                    isDwdm = m.OtdrTraceType == Ralsanex.Otdr.OtdrTraceType.Dwdm;
                }
                else if (measure is Ralsanex.Olm.OlmBidirectionalMeasurement)
                {
                    var bi = measure as Ralsanex.Olm.OlmBidirectionalMeasurement;
                    isDwdm = bi.MeasurementAB.OtdrTraceType == Ralsanex.Otdr.OtdrTraceType.Dwdm && bi.MeasurementBA.OtdrTraceType == Ralsanex.Otdr.OtdrTraceType.Dwdm;
                }
                
            }
            return isDwdm;
        }

        /// <summary>
        /// Joins a multi-line identifier into one line by turning each "\r\n" into "; " and then
        /// trimming the ends. Example: "A\r\nB\r\n" becomes "A; B; " and then "A; B;". A lone "\n"
        /// is left as it is.
        /// </summary>
        internal static string GetIdentifersForPrimaryMeas(string strIdentifer)
        {
            return strIdentifer.Replace("\r\n", "; ").Trim();
        }
    }
}
