/*
 * Runs the automatic template pass that aligns events across the selected measurements. The user
 * confirms the add and delete thresholds in a dialog, and then each element column of the
 * element-and-section grid is treated as one event group across measurements. Depending on its
 * size and position, each group is added to the measurements that lack it, deleted, or set as link
 * end. The static counter of changed measurements and the summary list are shared by all the
 * helpers here. Both must be reset before the pass and are read at its end to refresh the graph
 * and pick the closing dialog.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.Contracts;
using Ralsanex.FastReporter.Contracts.Data;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Attributes;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.ContractLayer.Interfaces.EPWrappers;
using Ralsanex.FastReporter.ContractLayer.ServicesContract;
using Ralsanex.FastReporter.LinkViewData.LinkViewData;
using Ralsanex.FastReporter.OLMPlug.Classes.UI;
using Ralsanex.FastReporter.OLMPlug.Classes.UI.ElementAndSectionTable;
using Ralsanex.FastReporter.iOLM.Properties;
using Ralsanex.FastReporter.OtdrOlm;
using Ralsanex.FastReporter.OtdrOlm.Element_And_Section_Table;
using Ralsanex.FastReporter.ProductManagement.LicenceServices;
using Ralsanex.Kernos.Optical;
using Ralsanex.Olm;
using Ralsanex.Olm.SignalProcessing;
using Ralsanex.FastReporter.iOLM;
using ElementType = Ralsanex.FastReporter.LinkViewData.LinkViewData.ElementType;
using IApplicationSettingsService = Ralsanex.FastReporter.ContractLayer.Interfaces.IApplicationSettingsService;

namespace Ralsanex.FastReporter.OLMPlug.Classes
{
    internal static partial class OlmFileProcessing
    {
        #region Olm Option Methods

        #region SmartTemplateOperation
        internal partial class OlmSmartTemplateOperation
        {

            /// <summary>
            /// Number of measurements changed during the current pass; it is reset before the
            /// groups are processed, raised by the link-end, delete and add helpers, and a value
            /// above zero triggers the graph refresh.
            /// </summary>
            private static int mesToRefreshCount;
            #region Methods

            /// <summary>
            /// Entry point: builds the default thresholds, shows the settings dialog, and only if
            /// the user confirms runs the template pass and sends telemetry for the selected files.
            /// </summary>
            public static void ApplySmartTemplateOperation(List<IMeasurement> selectedMeasurement)
            {
                // Starts an empty summary for this run; every helper appends its per-measurement
                // results here, and the count decides between the summary dialog and the plain
                // success message.
                summaryList= new List<SmartTemplateSummaryDetails>();
                // Turns the stored percentages into measurement counts for this selection, e.g. an
                // add percentage of 50 with 10 selected measurements gives an add threshold of 5.
                SmartTemplateSetting smartTemplateSetting = new SmartTemplateSetting()
                {
                    DefaultAddEventCount = Convert.ToInt32((IolmProperties.DefaultAddEventPercentage * selectedMeasurement.Count) / 100),
                    DefaultAddEventPercentage = IolmProperties.DefaultAddEventPercentage,
                    DefaultDeleteEventCount = Convert.ToInt32((IolmProperties.DefaultDeleteEventPercenatge * selectedMeasurement.Count) / 100),
                    DefaultDeleteEventPercentage = IolmProperties.DefaultDeleteEventPercenatge,
                    IsEnableDeleteEvent = IolmProperties.IsEnableDeleteEvent,
                    IsEnableAddEvent = IolmProperties.IsEnableAddEvent,
                    IsEnableSmartTemplate = IolmProperties.IsEnableSmartTemplate
                };


                //Check the  Display setting for Templare operation 
                using (Ralsanex.FastReporter.Common.UI.Controls.SmartTemplateControl.SmartTemplateForm smartTemplateForm = new Ralsanex.FastReporter.Common.UI.Controls.SmartTemplateControl.SmartTemplateForm(smartTemplateSetting, selectedMeasurement.Count, false))
                {
                    // Nothing is changed when the dialog is cancelled.
                    if (smartTemplateForm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        // Flag set only after the user confirms the dialog.
                        UpdateSmartTemplateMenu = true;
                        // Thresholds and switches are read from the settings object after the
                        // dialog closes, so whatever the form wrote back into it is what the pass
                        // uses.
                        SmartTemplateOperation(selectedMeasurement, smartTemplateSetting.DefaultAddEventCount, smartTemplateSetting.DefaultDeleteEventCount, smartTemplateSetting.IsEnableDeleteEvent, smartTemplateSetting.IsEnableAddEvent);

                        //Template Telemetry
                        AutoTemplateTelemetryOperation(ServiceRepository.FilesWindowServices.SelectedFiles);

                    }
                }
            }

            /// <summary>
            /// Reports one "Auto Template" usage event, with counts derived from the given test
            /// files.
            /// </summary>
            private static void AutoTemplateTelemetryOperation(List<ITestFile> listTestFiles )
            {
                Dictionary<string, double> dctTestFileCount;
                Dictionary<string, double> dctNoOfMes;
                // Fills two count dictionaries from the file list; both are passed on unchanged to
                // the tracking call.
                Utilities.GetFileAndMeasurementCounts(listTestFiles, out dctTestFileCount, out dctNoOfMes);

                // The two trailing arguments are passed as null.
                ServiceRepository.GetService<ITelemetryClient>().TrackEventByFileAndMeasurement("Auto Template", dctTestFileCount, dctNoOfMes, null, null);
            }

            /// <summary>
            /// Aligns the events of the selected measurements with the help of below process
            /// 1. Group the elements of the element and section grid by element column
            /// 2. If an element group lies before the nearest link end and is found in enough measurements, add it to the other measurements; if it is found in few measurements, delete it
            /// 3. If an element group lies at the nearest link end, set it as link end when all measurements have it, otherwise add it to the other measurements
            /// </summary>
            /// <param name="measurements">List of Selected Measurement</param>
            private static void SmartTemplateOperation(List<IMeasurement> measurements, int addCount, int deleteCount, bool isEnableDeleteEvent, bool isEnableAddEvent)
            {

               // The grid is a shared instance, so its data source is rebuilt and refreshed first
               // so that the groups reflect the current measurements.
               ElementAndSectionGrid elementAndSectionGrid = ElementAndSectionGrid.GetInstance();
                elementAndSectionGrid.SetDataSource();
               
                elementAndSectionGrid.Refresh();

                // With no data source the pass does nothing and shows no message.
                if (elementAndSectionGrid.DataSource != null)
                {
                    string currentElement = string.Empty;
                    // Each row holds one measurement, and each column whose name contains
                    // "Element" holds that measurement's element for one element group.
                    DataTable dtElements = elementAndSectionGrid.DataSource as DataTable;

                    // Maps a grid column name to the elements found in that column, i.e. one entry
                    // per event group with at most one element per row.
                    Dictionary<string, List<Ralsanex.FastReporter.LinkViewData.Interfaces.IElement>> dctElements = new Dictionary<string, List<Ralsanex.FastReporter.LinkViewData.Interfaces.IElement>>();

                    // Smallest non-negative position of any link-end element; it stays at
                    // double.MaxValue when no link end is found, and then every group falls into
                    // the "before link end" branch.
                    double minLinkEndPosition = double.MaxValue;
                    // Set when a group at the link end was missing from some measurements, so the
                    // link end is set again by position after the add.
                    bool isMinimumEndFromOtherElement = false;
                    // First link-start element met in the grid; used to restore a selection in the
                    // graph when nothing is selected.
                    Ralsanex.FastReporter.LinkViewData.Interfaces.IElement elementToSelect = null;
                    // Only element columns are scanned; other columns of the table are ignored.
                    for (int columnIndex = 0; columnIndex < dtElements.Columns.Count; columnIndex++)
                    {
                        if (dtElements.Columns[columnIndex].ColumnName.Contains("Element"))
                        {
                            foreach (DataRow row in dtElements.Rows)
                            {
                                // Rows without a measurement object and empty cells are skipped.
                                if (row["Measurement_Object"] != DBNull.Value && row[columnIndex] != DBNull.Value)
                                {
                                    ElementDetails currentElementDetails = (row[dtElements.Columns[columnIndex].ColumnName]) as ElementDetails;
                           
                                    if (currentElementDetails != null)
                                    {
                                        // Only the first link-start element found is kept.
                                        if (currentElementDetails.IsLinkStartElement && ReferenceEquals(elementToSelect, null))
                                        {
                                            elementToSelect = currentElementDetails.Element;

                                        }

                                        // Group elements and elements at negative positions
                                        // neither count toward the link-end minimum nor join a
                                        // group.
                                        if (!currentElementDetails.IsGroupElement && currentElementDetails.Element.Position.Value >= 0)
                                        {
                                            // Keeps the minimum, e.g. link ends at 12.4 and 12.1
                                            // give 12.1.
                                            if (currentElementDetails.IsLinkEndElement && currentElementDetails.IsLinkEndElement)
                                                minLinkEndPosition = minLinkEndPosition < currentElementDetails.Element.Position.Value ? minLinkEndPosition : currentElementDetails.Element.Position.Value;

                                            // Adds the element to its column's group, creating the
                                            // group on first use.
                                            if (dctElements.ContainsKey(dtElements.Columns[columnIndex].ColumnName))
                                            {
                                                dctElements[dtElements.Columns[columnIndex].ColumnName].Add(currentElementDetails.Element);
                                            }
                                            else
                                                dctElements.Add(dtElements.Columns[columnIndex].ColumnName, new List<Ralsanex.FastReporter.LinkViewData.Interfaces.IElement> { currentElementDetails.Element });
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // Reset here because the add, delete and link-end steps below all raise it.
                    mesToRefreshCount = 0;

                    // Each group is handled by at most one of: add, delete, set as link end, or
                    // add at the link end.
                    foreach (KeyValuePair<string, List<Ralsanex.FastReporter.LinkViewData.Interfaces.IElement>> element in dctElements)
                    {
                      
                        List<Ralsanex.FastReporter.LinkViewData.Interfaces.IElement> lstElement = element.Value;

                        // Groups lying wholly before the nearest link end are candidates for add
                        // or delete.
                        if (lstElement.All(a => a.Position.Value < minLinkEndPosition))
                        {
                            // A group present in every selected measurement already matches, so it
                            // is left alone.
                            if (lstElement.Count < ServiceRepository.MeasurementWindowServices.SelectedMeasurements.Count)
                            {
                                // Add takes precedence over delete. With 10 measurements, add
                                // threshold 5 and delete threshold 2, a group of 6 is added to the
                                // other 4, a group of 2 is deleted, and a group of 3 is left
                                // unchanged.
                                if (isEnableAddEvent && lstElement.Count >= addCount)
                                {
                                    AddtoOtherMeasurement(lstElement, element.Key);
                                }

                                else if (isEnableDeleteEvent && lstElement.Count <= deleteCount)
                                    DeleteElement(lstElement);
                            }
                        }
                        else if (lstElement.Any(a => a.Position.Value == minLinkEndPosition))
                        {
                            // If every measurement has an element at this group's link-end
                            // position, those elements are set as link end. Otherwise the group is
                            // first added to the measurements that lack it.
                            if (lstElement.Count == ServiceRepository.MeasurementWindowServices.SelectedMeasurements.Count)
                            {
                                SetElementAsLinkEnd(lstElement);
                                mesToRefreshCount++;

                            }
                            else
                            {
                                // Only the last such group's key is kept for the later link-end
                                // step.
                                currentElement =  element.Key;
                                AddtoOtherMeasurement(lstElement, element.Key);
                                isMinimumEndFromOtherElement = true;
                            }
                        }
                            
                    }

                    // Graph refresh and the extra link-end step happen only if at least one
                    // measurement changed.
                    if (mesToRefreshCount > 0)
                    {
                       
                        // Refreshes before setting the link end by position, so that step sees the
                        // elements just added.
                        UpdateGraph(elementToSelect);
                        //Link End Add operation

                        if (isMinimumEndFromOtherElement)
                        {
                            // Any exception from setting the link end by position is discarded, so
                            // the final refresh and the summary still run.
                            try
                            {
                                SetElementAsLinkEnd(minLinkEndPosition, currentElement);
                            }
                            catch (Exception)
                            {
                            }
                        }

                        // Second refresh shows the link end set just above.
                        UpdateGraph(elementToSelect);
                    }

                    // Any recorded result, including errors, opens the summary dialog; otherwise
                    // the plain success message is shown.
                    if (summaryList.Count>0)
                    {
                        // Positions in the summary are shown in the application's current distance
                        // unit.
                        Ralsanex.FastReporter.Common.UI.Controls.SmartTemplateControl.SmartTemplateSummary frmSummary = new Ralsanex.FastReporter.Common.UI.Controls.SmartTemplateControl.SmartTemplateSummary(summaryList, false,ServiceRepository.ApplicationSetting.DistanceUnit.ToString());
                        frmSummary.ShowDialog(ServiceRepository.HaViewControllerService.MainForm);
                    }
                    else
                    MessageBox.Show(Ralsanex.FastReporter.iOLM.Properties.Resources.Message_Smart_Template_Success, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }

            /// <summary>
            /// Re-selects an element after the graph changes: the first currently selected element
            /// if there is one, otherwise the given start element. It does nothing when neither
            /// exists.
            /// </summary>
            private static void UpdateGraph(Ralsanex.FastReporter.LinkViewData.Interfaces.IElement elementToSelect)
            {
                // The model is reached through CreateInstance on every access.
                if (ElementSectionManagementModel.CreateInstance().SelectionDetails.SelectedElementList!=null&& ElementSectionManagementModel.CreateInstance().SelectionDetails.SelectedElementList.Count > 0)
                {
                    UpdateGraphAndSelectElement(ElementSectionManagementModel.CreateInstance().SelectionDetails.SelectedElementList[0]);
                }
                else if (elementToSelect != null)
                {
                    // A new selection list holding only the fallback element replaces the missing
                    // or empty one.
                    ElementSectionManagementModel.CreateInstance().SelectionDetails.SelectedElementList = new List<Ralsanex.FastReporter.LinkViewData.Interfaces.IElement>();
                    ElementSectionManagementModel.CreateInstance().SelectionDetails.SelectedElementList.Add(elementToSelect);
                    UpdateGraphAndSelectElement(ElementSectionManagementModel.CreateInstance().SelectionDetails.SelectedElementList[0]);
                }
            }

            /// <summary>
            /// Delete the event from the factory masurment with the help of below process
            /// 1. Check that none of the events belongs to a virtual measurement or is an added or removed element.
            /// 2. Delete the events in the reverse order of their index in the group and record the results in the summary.
            /// </summary>
            /// <param name="elements">List of event whchi need to be deleted from other movement this logic specified at Smart template operation</param>
            private static void DeleteElement(List<Ralsanex.FastReporter.LinkViewData.Interfaces.IElement> elements)
            {
                // The whole delete is skipped when the general operation check fails.
                if (OlmFileProcessing.OperationAllowed())
                {
                    bool deleteAllowed = true;

                    // A single element from a virtual measurement, or of the ElementRemove or
                    // ElementAdd type, blocks the delete for the whole group.
                    foreach (var item in elements)
                    {
                        if (item.MeasurementPair.PrimaryMeasureDetails.Virtual || item.Type == ElementType.ElementRemove || item.Type == ElementType.ElementAdd)
                        {
                            deleteAllowed = false;
                            break;
                        }
                    }

                    if (deleteAllowed)
                    {
                        if (elements.Count > 0)
                        {
                            try
                            {
                                // Starts at Yes and is passed by reference, so an answer given
                                // while deleting one element carries over to the following ones.
                                string userValue = Resources.Yes;
                                string elementResult;
                                string idenList = string.Empty;
                                // Sorting then reversing orders the group by
                                // ActualSubElementIndexInGroup from highest to lowest, e.g.
                                // indices 0, 2, 1 are processed as 2, 1, 0. This reorders the
                                // caller's list in place.
                                elements.Sort((e1, e2) => (e1.ActualSubElementIndexInGroup.CompareTo(e2.ActualSubElementIndexInGroup)));
                              
                                elements.Reverse();

                                foreach (var element in elements)
                                {
                                    elementResult = string.Empty;

                                    // A true return marks the measurement as changed; a non-empty
                                    // result text becomes a summary row.
                                    bool isUpdated = DeleteElementForSingleMeasure(element, ref userValue, ref elementResult, false, ref idenList);

                                    if (elementResult != string.Empty)
                                    {

                                        var identifierValue = GetIdentifersForPrimaryMeas(element.MeasurementPair.PrimaryMeasureDetails.Identifiers);
                                        // The summary row uses the element position rounded to 4
                                        // decimals and the identifiers of its primary measurement.
                                        summaryList.Add(GetSummaryDetails(Math.Round(element.Position.Value, 4), identifierValue, Resources.DeleteAction, elementResult));
                                    }

                                    if (isUpdated)
                                    {
                                        mesToRefreshCount++;
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                // An exception stops the remaining deletions of this group and is
                                // shown to the user.
                                MessageBox.Show(ServiceRepository.MainformService, ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                        }
                    }
                }
            }

            /// <summary>
            /// this function is responsible for the add the measurement to the other events
            /// 1. Get the Element details & measurement pair details from the link view
            /// 2. Get the selected measurements which do not already hold the event
            /// 3. Add the event to each of these measurements and record the results in the summary
            /// </summary>
            /// <param name="elements">List of event to added to other measurement</param>
            private static void AddtoOtherMeasurement(List<Ralsanex.FastReporter.LinkViewData.Interfaces.IElement> elements, string elementNo)
            {
                // Adding is only done when elements are matched by position; otherwise the user is
                // told and nothing is added.
                if (OlmProperties.CreateInstance().ElementMatchingMethod == MatchingType.ByPosition)
                {
                    // Records each measurement whose location direction was switched to
                    // ByLocation, with its former value, so the value can be restored at the end.
                    Dictionary<Measure, LocationsDirection> keyValuePairs = new Dictionary<Measure, LocationsDirection>();
                    LinkAnalysis linkAnalysis = null;
                    // Actually only one event added alweys to the multiple events
                    BidirectionalLinkAnalysis bidirectionlinkAnalysis = null;
                    // Starts at OkToAll and, like the analysis objects and minimum distances, is
                    // passed by reference so its value carries over from one measurement to the
                    // next.
                    string userValue = Resources.OkToAll;
                    double minDistWavelength = 0.0;
                    double minDistEl = 0.0;
                    List<IMeasurement> selectedMeasurement = new List<IMeasurement>();

                    //Get the element details
                    LinkElement linkElement = null;
                    OlmMeasurement olmMeasurement = null;
                    Ralsanex.FastReporter.LinkViewData.Interfaces.IElement element = null;

                    //Get the measurement pair
                    bool fiberInfo = ((Ralsanex.Olm.UI.LinkView.LinkViewData.ITargetMeasurement)TargetMeasurementUtility.TargetMeasurements).AllLinkElementReverted;
                    // Elements sharing the cable node of the first group element; their
                    // measurements already hold the event.
                    ElementList list;
                    if (elements != null)
                    {
                        // The first element of the group is the template for the element to
                        // insert.
                        element = elements[0];
                        linkElement = GetElementDetails(element.OriginalLinkElement);
                        if (element.MeasurementPair.PrimaryMeasurement is OlmMeasurement)
                        {
                            olmMeasurement = element.MeasurementPair.PrimaryMeasurement as OlmMeasurement;
                            if (fiberInfo)
                            {
                                //Change the measurement location for FT-TX
                                //If its FT-RX then automatically the event will get shift to the corect without modifying the FT-TX measurement
                                Measure keyMeasure = element.MeasurementPair.PrimaryMeasurement as Measure;
                                if (keyMeasure.TestMetadata.FiberInformation.LocationsDirection != LocationsDirection.ByLocation)
                                {
                                    keyValuePairs.Add(keyMeasure, keyMeasure.TestMetadata.FiberInformation.LocationsDirection);
                                    keyMeasure.TestMetadata.FiberInformation.LocationsDirection = LocationsDirection.ByLocation;
                                }
                            }
                            // When the first element's measurement locates by location, the insert
                            // position is recomputed from that measurement and the target
                            // measurements instead of using the stored one.
                            if (olmMeasurement.TestMetadata.FiberInformation != null)
                            {
                                //Change the distance of the link element ie; when its start and end location has changed, then the position is shifted to the current end - position
                                if (olmMeasurement.TestMetadata.FiberInformation.LocationsDirection == LocationsDirection.ByLocation)
                                {
                                    // Overwrites the template position, which is also used in the
                                    // summary rows below.
                                    linkElement.Position = AddElementDecider.GetElementPositionToAdd(olmMeasurement, linkElement, TargetMeasurementUtility.TargetMeasurements);
                                }
                            }
                        }
                    }
                    // Reads the cable node of the group's first element.
                    list = element.CableElementDetails.Node.Value;
                    //Get the Applicable measurement from the Master Grid
                    foreach (IMeasurement item in ServiceRepository.MeasurementWindowServices.SelectedMeasurements)
                    {
                        //If the measurement is equal to the current measurement ignore that measurement for the furtthre execution
                        bool isRejectMeasurement = false;

                        // Measurements that already hold the element are skipped. Bidirectional
                        // ones are compared as OlmBidirectionalMeasurement and the others as
                        // OlmMeasurement, matching the reader-object type each one carries.
                        if (item.MeasurementType == "iOLM BDR")
                        {
                            OlmBidirectionalMeasurement olmBidirectionalMeasurement = (item.MeasurementReaderObject) as OlmBidirectionalMeasurement;

                            if (olmBidirectionalMeasurement != null)
                            {
                                // Any element on the node whose primary measurement is this
                                // bidirectional measurement rejects it.
                                foreach (var itemSuppElement in list)
                                {
                                    if (olmBidirectionalMeasurement.Equals(itemSuppElement.MeasurementPair.PrimaryMeasurement))
                                    {
                                        isRejectMeasurement = true;
                                        break;
                                    }
                                }
                                if (isRejectMeasurement)
                                {
                                    continue;
                                }
                            }
                        }
                        else
                        {
                            OlmMeasurement olmMeasurSelected = (item.MeasurementReaderObject) as OlmMeasurement;

                            if (olmMeasurSelected != null)
                            {
                                foreach (var itemSuppElement in list)
                                {
                                    if (olmMeasurSelected.Equals(itemSuppElement.MeasurementPair.PrimaryMeasurement))
                                    {
                                        // A multimode measurement that holds the element is still
                                        // kept when the template is a splitter, so it reaches the
                                        // multimode splitter check below.
                                        if (linkElement.Type != LinkElementType.Splitter || !OtdrOlmConversionHelper.IsMultiModeMeasurement(olmMeasurSelected))
                                        {
                                            isRejectMeasurement = true;
                                            break;
                                        }
                                    }
                                }
                                if (isRejectMeasurement)
                                {
                                    continue;
                                }
                            }
                        }

                        // For reverted links, each remaining iOLM measurement is switched to
                        // ByLocation before adding, and its old direction is saved for restoring.
                        if (fiberInfo && item.MeasurementType == "iOLM")
                        {
                            OlmMeasurement keyMeasure = item.MeasurementReaderObject as OlmMeasurement;
                            if (keyMeasure.TestMetadata.FiberInformation.LocationsDirection != LocationsDirection.ByLocation)
                            {
                                keyValuePairs.Add(keyMeasure, keyMeasure.TestMetadata.FiberInformation.LocationsDirection);
                                keyMeasure.TestMetadata.FiberInformation.LocationsDirection = LocationsDirection.ByLocation;
                            }
                        }
                        // Measurements whose reader object is neither type are not checked above
                        // and are kept.
                        selectedMeasurement.Add(item);
                    }
                    // Second pass: inserts the element into each measurement kept above.
                    foreach (IMeasurement item in selectedMeasurement)
                    {
                        // The type to insert is taken from the reference measurement's element
                        // when it is in the group, otherwise from the most common type in the
                        // group; it is recomputed for each measurement.
                        linkElement.Type = GetEventTypeToAddFromSelectedEvent(elements, elementNo);

                        string elementResult = string.Empty;
                        string identifier = Utilities.GetIdentifiers(item);

                        // Splitters and unbalanced splitters are not inserted into multimode
                        // measurements; an error row is written instead.
                        if (linkElement.Type.Equals(LinkElementType.Splitter))
                        {
                            Ralsanex.Umm.IMeasure measurement = item.MeasurementReaderObject as Ralsanex.Umm.IMeasure;
                            if (measurement != null && OtdrOlmConversionHelper.IsMultiModeMeasurement(measurement))
                                elementResult = Resources.Message_ErrorSplitterElementMultimode;

                        }
                        if (linkElement.Type.Equals(LinkElementType.UnbalancedSplitter))
                        {
                            Ralsanex.Umm.IMeasure measurement = item.MeasurementReaderObject as Ralsanex.Umm.IMeasure;
                            if (measurement != null && OtdrOlmConversionHelper.IsMultiModeMeasurement(measurement))
                                elementResult = Resources.Message_ErrorUnbalancedSplitterElementMultimode;

                        }

                        // A measurement rejected by the multimode check gets a summary row and is
                        // not modified.
                        if (!string.IsNullOrEmpty(elementResult))
                        {
                            summaryList.Add(GetSummaryDetails(Math.Round(linkElement.Position, 4), identifier, Resources.InsertAction, elementResult));
                            continue;
                        }

                        bool updatedMeasure = false;
                        if (item.MeasurementType == "iOLM BDR")
                        {
                            OlmBidirectionalMeasurement iolmBidirectionMeasurement = item.MeasurementReaderObject as OlmBidirectionalMeasurement;
                            // The BDR and single-direction paths keep separate analysis objects,
                            // each reused across the measurements of its kind.
                            updatedMeasure = addOniOLMBDRMeasurement(ref bidirectionlinkAnalysis, ref userValue, ref minDistWavelength, ref minDistEl, iolmBidirectionMeasurement, linkElement, identifier, ref elementResult);
                        }
                        else
                        {
                            OlmMeasurement iolmMeasurenment = item.MeasurementReaderObject as OlmMeasurement;
                            updatedMeasure = addOniOLMMeasurement(ref linkAnalysis, ref userValue, ref minDistWavelength, ref minDistEl, iolmMeasurenment, linkElement, identifier, ref elementResult);
                        }

                        // A successful insert counts toward the graph refresh in the caller.
                        if (updatedMeasure) mesToRefreshCount++;

                        if (!string.IsNullOrEmpty(elementResult))
                        {
                            summaryList.Add(GetSummaryDetails(Math.Round(linkElement.Position, 4), identifier, Resources.InsertAction, elementResult));
                        }
                    }

                    // Restores every location direction changed above, using the saved values.
                    RevertMeasureDirectionForFtTx(keyValuePairs);
                }
                else
                {
                    // Shown when matching is not by position.
                    MessageBox.Show(ServiceRepository.HaViewControllerService.MainForm,Resources.Meesage_OperationNotAllowedforMatchByNumber, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }

            /// <summary>
            /// Chooses the type of the element to insert: the type found in the reference
            /// measurement when it has an element in the group, otherwise the majority type of the
            /// group.
            /// </summary>
            private static LinkElementType GetEventTypeToAddFromSelectedEvent(List<Ralsanex.FastReporter.LinkViewData.Interfaces.IElement> eventsToBeDeleted, string elementNo)
            {
                try
                {
                    // The reference measurement comes from the shared model, but it is used only
                    // when a reference file is set.
                    IMeasurement referenceMeasurement = ElementSectionManagementModel.CreateInstance().ReferenceMeasurement;

                    // With no reference file the majority type is used.
                    if(ServiceRepository.FilesWindowServices.RefrenceFile != null)
                    {
                    if (referenceMeasurement is OlmMeasurment || referenceMeasurement is OlmBdrMeasurement)
                    {
                        LinkElement selectedLinkElement = null;
                        foreach (Ralsanex.FastReporter.LinkViewData.Interfaces.IElement element in eventsToBeDeleted)
                        {
                            if (referenceMeasurement is OlmBdrMeasurement)
                            {

                                OlmBidirectionalMeasurement osaMeasurement = referenceMeasurement.MeasurementReaderObject as OlmBidirectionalMeasurement;
                                if (osaMeasurement != null && element.MeasurementPair.PrimaryMeasurement.Equals(osaMeasurement))
                                {
                                    selectedLinkElement = element.OriginalLinkElement;
                                    break;
                                }

                            }
                            else
                            {
                                OlmMeasurement olmMeasurement = referenceMeasurement.MeasurementReaderObject as OlmMeasurement;
                                if (olmMeasurement != null &&
                                    element.MeasurementPair.PrimaryMeasurement.Equals(olmMeasurement))
                                {
                                    selectedLinkElement = element.OriginalLinkElement;
                                    break;
                                }
                            }
                        }

                        // When the reference measurement has no element in the group, the majority
                        // type is used.
                        return selectedLinkElement == null ? getEventTypeBasedOnOccurence(eventsToBeDeleted) : selectedLinkElement.Type;
                    }
                    }
                    // Reached when there is no reference file or the reference measurement is of
                    // neither type.
                    return getEventTypeBasedOnOccurence(eventsToBeDeleted);
                }
                catch (Exception ex)
                {
                    // Any exception is shown as an error, and the type falls back to Reference.
                    MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                   
                }
                return LinkElementType.Reference;
            }
            /// <summary>
            /// Returns the most frequent original link-element type in the list, e.g. Connector,
            /// Splice, Connector gives Connector. On a tie, the first type with the maximum count
            /// in the dictionary's enumeration order wins. An empty list yields the enum's default
            /// value.
            /// </summary>
            private static LinkElementType getEventTypeBasedOnOccurence(List<Ralsanex.FastReporter.LinkViewData.Interfaces.IElement> eventsToBeDeleted)
            {
                Dictionary<LinkElementType, int> dctElementType = new Dictionary<LinkElementType, int>();

                foreach (Ralsanex.FastReporter.LinkViewData.Interfaces.IElement item in eventsToBeDeleted)
                {
                    if (dctElementType.ContainsKey(item.OriginalLinkElement.Type))
                    {
                        dctElementType[item.OriginalLinkElement.Type] += 1;
                    }
                    else
                    {
                        dctElementType.Add(item.OriginalLinkElement.Type, 1);
                    }
                }

                // The filter only runs when the dictionary has entries, so the maximum is never
                // taken over an empty set.
                return (dctElementType.Where(x => x.Value == dctElementType.Max(z => z.Value))).Select(y => y.Key).FirstOrDefault();
            }

            /// <summary>
            /// Maps a link-element type to the grid's element type; any type without a case maps to
            /// Reference.
            /// </summary>
            private static Ralsanex.FastReporter.LinkViewData.LinkViewData.ElementType GetElementType(LinkElementType linkElementType)
            {
                ElementType elementTypeToAdd = ElementType.Reference;

                switch (linkElementType)
                {
                    case LinkElementType.AdditionalLoss:
                        elementTypeToAdd = ElementType.AdditionalLoss;
                        break;
                    case LinkElementType.Connector:
                        elementTypeToAdd = ElementType.Connector;
                        break;
                    case LinkElementType.MechanicalSplice:
                        elementTypeToAdd = ElementType.Mecanical;
                        break;
                    case LinkElementType.Splice:
                        elementTypeToAdd = ElementType.Splice;
                        break;
                    case LinkElementType.Splitter:
                        elementTypeToAdd = ElementType.Splitter;
                        break;
                    case LinkElementType.Reference:
                        elementTypeToAdd = ElementType.Reference;
                        break;
                    case LinkElementType.ReferenceOverride:
                        // The override types map to the add and remove element types rather than
                        // to Reference.
                        elementTypeToAdd = ElementType.ElementRemove;
                        break;
                    case LinkElementType.ReferenceWarningOverride:
                        elementTypeToAdd = ElementType.ElementAdd;
                        break;
                    case LinkElementType.UnbalancedSplitter:
                        elementTypeToAdd = ElementType.UnbalancedSplitter;
                        break;
                }
                return elementTypeToAdd;
            }
            /// <summary>
            /// This Function is responsible for set the link end as the elemt in the mesruments
            /// 1. Iterate through the list of avilable element , if the current element is having type as Link end then ignore the lements
            /// 2. For the each iteration try to add the event as link end
            /// </summary>
            /// <param name="elements">Elements to set as link end</param>
            private static void SetElementAsLinkEnd(List<Ralsanex.FastReporter.LinkViewData.Interfaces.IElement> elements)
            {


                // Elements whose original link element is already a link end are skipped.
                foreach (var item in elements)
                {
                    if (!OtdrOlmElementsOperations.IsLinkEndElement(item.OriginalLinkElement))
                    {
                        try
                        {
                            bool notAllowedScreen = false;
                            bool notAllowedRevert = false;
                            // Both flags start false for each element; the final argument is
                            // passed as true.
                            SetlinkEndForElement(item, ref notAllowedScreen, ref notAllowedRevert,true);
                        }
                        catch (Exception ex)
                        {
                            var identifierValue = GetIdentifersForPrimaryMeas(item.MeasurementPair.PrimaryMeasureDetails.Identifiers);
                            // A failure for one element is written to the summary, using the
                            // unrounded position of the group's first element, and the loop
                            // continues with the next element.
                            summaryList.Add(GetSummaryDetails(elements[0].Position.Value, identifierValue, Resources.SetLinkEndAction, ex.Message));
                        }
                    }
                }
            }
            #endregion
        }
        #endregion

        #endregion
    }
}
