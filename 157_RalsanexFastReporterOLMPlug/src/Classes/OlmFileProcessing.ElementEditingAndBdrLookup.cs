/*
 * Handles editing of link elements in loaded optical link measurements, along with lookups over
 * bidirectional (BDR) files and the current selection. Deleting or hiding an element first picks a
 * single-direction or bidirectional analysis from the element's primary measurement. It then asks
 * for confirmation through answer strings that callers pass back in, and after a change it
 * notifies the owning selected measurement with a "Delete" field. Adding an element is gated on
 * trial mode and a match-method check, and it forces fiber directions to any-to-any while the add
 * dialog runs, then restores them. Other members find AB, BA or averaged measurements by
 * direction, decide whether the link view can show and which measurement it uses, merge pass/fail
 * states across measurements, and read a version string from the registry.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using Ralsanex.Catalog.Optical.Cuif.Controls;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.Common.UI.Controls.TrialStateMessageBox;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.iOLM.Classes;
using Ralsanex.FastReporter.iOLM.Properties;
using Ralsanex.FastReporter.LinkViewData.Interfaces;
using Ralsanex.FastReporter.OtdrOlm;
using Ralsanex.FastReporter.OtdrOlm.Element_And_Section_Table;
using Ralsanex.FastReporter.ProductManagement.Classes;
using Ralsanex.FastReporter.OLMPlug.Classes.UI.ElementAndSectionTable;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Optical;
using Ralsanex.Olm;
using Ralsanex.Olm.SignalProcessing;
using BubbleMarginMeter = Ralsanex.Oltsx.UI.WinForms.BubbleMarginMeter;


namespace Ralsanex.FastReporter.OLMPlug.Classes
{
	internal static partial class OlmFileProcessing
	{
        #region LinkVeiw Delete Operation

        /// <summary>
        /// Method for updating the element
        /// </summary>
        /// <param name="element"></param>
        /// <param name="result"></param>
        /// <param name="deleteErrorMessage"></param>
        /// <param name="showErrMsgDialog"></param>
        /// <param name="deleteOkError"></param>
        /// <returns></returns>
        internal static bool DeleteElementForSingleMeasure(IElement element, ref string result, ref string deleteErrorMessage, bool showErrMsgDialog, ref string deleteOkError)
        {
            // The result, deleteErrorMessage and deleteOkError strings are ref parameters so a
            // batch caller can carry the user's earlier answers from one element to the next.
            // operationDone becomes true only when an analysis actually deleted or hid the element
            // after a Yes or Yes-to-all answer.
            bool operationDone = false;
            BaseLinkElement originalElement = null;
            LinkAnalysis linkAnalysis = null;
            BidirectionalLinkAnalysis bidirectionalLinkAnalysis = null;

            // This is required for showing element name in msg dialog box which is unable to delete or hide
            string identifier = GetIdentifersForPrimaryMeas(element.MeasurementPair.PrimaryMeasureDetails.Identifiers);

            // For getting subelement from group of elements
            if (element.IsSubElement)
            {
                // A sub-element is resolved to the actual element inside its group, so the
                // Can.../Delete.../Hide... calls below act on that element rather than on the
                // group.
                originalElement = OtdrOlmElementsOperations.GetActualSubElementInGroup(element);
            }
            else
            {
                originalElement = element.OriginalLinkElement;
            }

            #region LinkAnalysis

            // At most one of linkAnalysis and bidirectionalLinkAnalysis is created, chosen by the
            // runtime type of the primary measurement. If the measurement is neither type, both
            // stay null and control falls to the final else branch.
            if (element.MeasurementPair.PrimaryMeasurement is OlmMeasurement)
            {
                linkAnalysis = new LinkAnalysis(element.MeasurementPair.PrimaryMeasurement as OlmMeasurement);
            }
            #endregion

            #region BidirectionalLinkAnalysis

            else if (element.MeasurementPair.PrimaryMeasurement is OlmBidirectionalMeasurement)
            {
                bidirectionalLinkAnalysis = new BidirectionalLinkAnalysis(element.MeasurementPair.PrimaryMeasurement as OlmBidirectionalMeasurement);
            }
            #endregion

            #region Delete

            // Delete is tried before hide, and single-direction before bidirectional. Only the
            // first branch whose Can... check passes is taken, and this holds even if the user
            // then answers No.
            if (linkAnalysis != null && linkAnalysis.CanDeleteLinkElement(originalElement))
            {
                result = DeleteElementDisplayDialog(result, showErrMsgDialog);
                #region If clicked yes/Yes to all

                if (result == Resources.Yes || result == Resources.YesToAll)
                {
                    // The shared UpdateSmartTemplateMenu flag is raised before the change is made.
                    // PerformActionAfterDelete then pushes the change to the selected measurement
                    // that owns the element.
                    UpdateSmartTemplateMenu = true;
                    linkAnalysis.DeleteLinkElement(originalElement);
                    operationDone = true;
                    PerformActionAfterDelete(element);
                }
                #endregion
            }
            #endregion

            #region Hide

            else if (linkAnalysis != null && linkAnalysis.CanHideLinkElement(originalElement))
            {
                // Hiding uses the same confirm-then-act sequence as deleting. It is reached only
                // when the element cannot be deleted.
                result = DeleteElementDisplayDialog(result, showErrMsgDialog);
                #region If clicked yes/Yes to all

                if (result == Resources.Yes || result == Resources.YesToAll)
                {
                    UpdateSmartTemplateMenu = true;
                    linkAnalysis.HideLinkElement(originalElement);
                    operationDone = true;
                    PerformActionAfterDelete(element);
                }
                #endregion
            }
            #endregion

            #region Delete for BDR

            else if (bidirectionalLinkAnalysis != null && bidirectionalLinkAnalysis.CanDeleteLinkElement(originalElement))
            {
                // Same sequence for a bidirectional measurement, acting through the bidirectional
                // analysis on the same resolved element.
                result = DeleteElementDisplayDialog(result, showErrMsgDialog);
                #region If clicked yes/Yes to all

                if (result == Resources.Yes || result == Resources.YesToAll)
                {
                    UpdateSmartTemplateMenu = true;
                    bidirectionalLinkAnalysis.DeleteLinkElement(originalElement);
                    operationDone = true;
                    PerformActionAfterDelete(element);
                }
                #endregion
            }
            #endregion

            #region Hide for BDR

            else if (bidirectionalLinkAnalysis != null && bidirectionalLinkAnalysis.CanHideLinkElement(originalElement))
            {
                result = DeleteElementDisplayDialog(result, showErrMsgDialog);
                #region If clicked yes/Yes to all

                if (result == Resources.Yes || result == Resources.YesToAll)
                {
                    UpdateSmartTemplateMenu = true;
                    bidirectionalLinkAnalysis.HideLinkElement(originalElement);
                    operationDone = true;
                    PerformActionAfterDelete(element);
                }
                #endregion
            }
            #endregion

            #region If the element cannot be removed

            else
            {
                // When the element can be neither deleted nor hidden, the confirmation is still
                // asked first. Only a result equal to Yes leads on to the error message; No skips
                // it.
                result = DeleteElementDisplayDialog(result, showErrMsgDialog);

                if (result == Resources.Yes)
                {
                    // The returned message and the updated deleteOkError go back to the caller
                    // through the ref parameters.
                    deleteErrorMessage = DeleteElementErrorMessage(ref deleteOkError, deleteErrorMessage, identifier, showErrMsgDialog);
                }

            }
            #endregion

            return operationDone;
        }

        /// <summary>
        /// Delete event dialog box for asking confirmation
        /// </summary>
        /// <param name="result"></param>
        /// <param name="showDialog">Dialog render to user or not based on this flag</param>
        /// <returns></returns>
        private static string DeleteElementDisplayDialog(string result, bool showDialog)
        {
            // A result already equal to Yes or No is returned unchanged without building a dialog.
            // Passing the earlier answer back in therefore avoids asking again for each element of
            // a multi-element delete.
            if (result != Resources.Yes && result != Resources.No)
            {
                MessageDialog msgDialog = new MessageDialog(SystemIcons.Warning, Application.ProductName,
                        Resources.Message_DeleteEventsWarning, Resources.No, new[] { Resources.Yes, Resources.No });
                // With showDialog false the dialog is built but never shown. The method then
                // returns whatever SelectedButtonText holds without user input.
                if (showDialog)
                {
                    msgDialog.ShowDialog(ServiceRepository.HaViewControllerService.MainForm);
                }
                result = msgDialog.SelectedButtonText;
            }
            return result;
        }

        /// <summary>
        /// Delete msg dialog box while any error occurs(Ok,Ok to all)
        /// </summary>
        /// <param name="deleteOkError"></param>
        /// <param name="deleteErrorMessage"></param>
        /// <param name="identifiers"></param>
        /// <param name="showDialog"></param>
        /// <returns></returns>
        private static string DeleteElementErrorMessage(ref string deleteOkError, string deleteErrorMessage, string identifiers, bool showDialog)
        {
            // Once the user picks Ok-to-all, deleteOkError keeps that value through the ref
            // parameter. Every later call then returns deleteErrorMessage unchanged and shows no
            // new dialog.
            if (deleteOkError != Resources.OkToAll)
            {
                deleteErrorMessage = string.Format(Resources.Message_DeleteElementError, identifiers);
                MessageDialog msgDialog = new MessageDialog(SystemIcons.Information, Application.ProductName,
                        deleteErrorMessage, Resources.Ok, new[] { Resources.Ok, Resources.OkToAll });
                if (showDialog)
                {
                    msgDialog.ShowDialog(ServiceRepository.HaViewControllerService.MainForm);
                }
                deleteOkError = msgDialog.SelectedButtonText;
            }
            return deleteErrorMessage;
        }

        /// <summary>
        /// Delete msg dialog box while any error occurs(Ok)
        /// </summary>
        /// <param name="result"></param>
        /// <param name="identifiers"></param>
        /// <returns></returns>
        private static string DeleteSingleElementErrorMessage(string result, string identifiers)
        {
            // Unlike DeleteElementErrorMessage, this always shows the dialog and offers only Ok.
            // It ignores the incoming result value and returns the pressed button's text instead.
            string deleteErrorMessage = string.Format(Resources.Message_DeleteElementError, identifiers);
            MessageDialog msgDialog = new MessageDialog(SystemIcons.Information, Application.ProductName,
                    deleteErrorMessage, Resources.Ok, new[] { Resources.Ok });
            msgDialog.ShowDialog(ServiceRepository.HaViewControllerService.MainForm);
            result = msgDialog.SelectedButtonText;
            return result;
        }

        #region DeleteEleMsgBoxForSingleMeas - To delete single element for single measure

        /// <summary>
        /// To delete single element for single measure
        /// </summary>
        /// <returns></returns>
        private static string DeleteEleMsgBoxForSingleMeas()
        {
            // Always shows the dialog with Yes and No, and returns the pressed button's text for
            // the caller to compare with Resources.Yes.
            MessageDialog msgDialog = new MessageDialog(SystemIcons.Warning, Application.ProductName,
                    Resources.Message_DeleteEventWarning, Resources.No, new[] { Resources.Yes, Resources.No });
            msgDialog.ShowDialog(ServiceRepository.HaViewControllerService.MainForm);
            return msgDialog.SelectedButtonText;
        }
        #endregion

        /// <summary>
        /// Updates the measurement that holds the deleted element
        /// </summary>
        /// <param name="element"></param>
        internal static void PerformActionAfterDelete(IElement element)
        {
            IMeasurement measurement = null;
            // The "Delete" field is the tag handed to UpdateMeasurements so the measurement knows
            // what kind of change happened.
            Field field = new Field("Delete", String.Empty);

            // Only one of these as-casts can yield an object for a given primary measurement. The
            // other is null.
            OlmBidirectionalMeasurement bidirectionalMeasure = element.MeasurementPair.PrimaryMeasurement as OlmBidirectionalMeasurement;
            OlmMeasurement olmMeasure = element.MeasurementPair.PrimaryMeasurement as OlmMeasurement;

            // The loop has no break, so if several selected measurements share the same reader
            // object, the last match is the one updated.
            foreach (IMeasurement selectedMeasurement in ServiceRepository.MeasurementWindowServices.SelectedMeasurements)
            {
                // Entries whose type string marks them as bidirectional are compared with the
                // bidirectional reader object, and all others with the single-direction one. Both
                // comparisons use ==.
                if (selectedMeasurement.MeasurementType == "iOLM BDR")
                {
                    OlmBidirectionalMeasurement olmBidirectionalMeasurement = selectedMeasurement.MeasurementReaderObject as OlmBidirectionalMeasurement;
                    if (bidirectionalMeasure == olmBidirectionalMeasurement)
                    {
                        measurement = selectedMeasurement; //getting Bidirectional Measurement
                    }
                }
                else
                {
                    OlmMeasurement olmMeasurement = selectedMeasurement.MeasurementReaderObject as OlmMeasurement;
                    if (olmMeasure == olmMeasurement)
                    {
                        measurement = selectedMeasurement; //getting Olm Measurement
                    }
                }
            }

            measurement.UpdateMeasurements(field);
        }

        #endregion

        #region AddElement

        /// <summary>
        /// Checks whether the operation is allowed for the selected measurements
        /// </summary>
        /// <returns></returns>
        internal static bool OperationAllowed()
        {
            // isAllowed starts false, so both rejection paths return false after showing their
            // message.
            bool isAllowed = false;
            // In trial mode, a selection of more than one measurement is refused with the
            // activation prompt before the match-method check runs at all.
            if (ServiceRepository.FeatureController.Mode == Ralsanex.FastReporter.ProductManagement.FeatureController.ProductEditionMode.TrialState && ServiceRepository.MeasurementWindowServices.SelectedMeasurements.Count > 1)
            {
                ActivateFeaturesMessageDialog activateFeaturesMessageDialog = new ActivateFeaturesMessageDialog(ServiceRepository.FeatureController.IstrialExpired);
                activateFeaturesMessageDialog.ShowMessage();
            }
            else if (OtdrOlmElementsOperations.CheckConditionForMatchByMethod(OlmBaseFileProcessing.SelectedOlmMeasurements, OlmProperties.CreateInstance()))
            {
                // The operation is allowed only when CheckConditionForMatchByMethod accepts the
                // selected measurements with the current properties. Otherwise the user is told it
                // is not allowed.
                isAllowed = true;
            }
            else
            {
                MessageBox.Show(ServiceRepository.HaViewControllerService.MainForm, Resources.Meesage_OperationNotAllowedforMatchByNumber,
                    Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            return isAllowed;
        }

        /// <summary>
        /// Add link Element
        /// </summary>
        internal static void AddElement()
        {
            if (OperationAllowed())
            {
                // canAdd becomes false once any selected element is of type FtTx. The loop keeps
                // scanning, but the value can't turn back to true.
                bool canAdd = true;

                ElementSectionManagementModel selectedUIModel = ElementSectionManagementModel.CreateInstance();

                if (selectedUIModel.SelectionDetails.SelectedElementList != null)
                {
                    foreach (IElement element in selectedUIModel.SelectionDetails.SelectedElementList)
                    {
                        if (element.OriginalLinkElement.Type == LinkElementType.FtTx)
                        {
                            canAdd = false;
                        }
                    }
                }
                if (canAdd)
                {
                    // Directions are switched before the dialog opens and restored afterwards
                    // whether or not the dialog returns OK. The any-to-any setting therefore lasts
                    // only while the dialog is open.
                    Dictionary<Measure, LocationsDirection> measureList = GetRevertedMeasuresForFtTx();
                    AddElement addEle = new AddElement();
                    if (addEle.ShowDialog(ServiceRepository.HaViewControllerService.MainForm) == System.Windows.Forms.DialogResult.OK)
                    {
                        // Focus goes back to the graph only when the user confirmed the dialog
                        // with OK.
                        SetFocusToGraph();
                    }
                    RevertMeasureDirectionForFtTx(measureList);
                    // Every selected measurement, not only the one holding the chosen element, is
                    // told about the "NewElement" change. This happens even when the dialog was
                    // cancelled.
                    Field field = new Field("NewElement", string.Empty);
                    foreach (IMeasurement measurement in ServiceRepository.MeasurementWindowServices.SelectedMeasurements)
                    {
                        measurement.UpdateMeasurements(field);
                    }
                }
                else
                {
                    MessageBox.Show(ServiceRepository.HaViewControllerService.MainForm, Resources.Message_AdditionNotAllowed,
                        Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
        }

        /// <summary>
        /// Gets reverted measures.
        /// </summary>
        /// <returns></returns>
        private static Dictionary<Measure, LocationsDirection> GetRevertedMeasuresForFtTx()
        {
            // Returns an empty dictionary, and changes nothing, unless all link elements are
            // reverted in the target measurements.
            Dictionary<Measure, LocationsDirection> measureList = new Dictionary<Measure, LocationsDirection>();
            ElementSectionManagementModel selectedUIModel = ElementSectionManagementModel.CreateInstance();
            if (TargetMeasurementUtility.TargetMeasurements.AllLinkElementReverted)
            {
                // The section list is used only when the element list is null. An empty but
                // non-null element list yields no changes.
                if (selectedUIModel.SelectionDetails.SelectedElementList != null)
                {
                    foreach (IElement element in selectedUIModel.SelectionDetails.SelectedElementList)
                    {
                        Measure measure = element.MeasurementPair.PrimaryMeasurement as Measure;
                        // The original direction is stored so RevertMeasureDirectionForFtTx can
                        // undo the switch. Two selected elements from the same measure don't cause
                        // a duplicate-key Add: the first sets that measure to ANYTOANY, so the
                        // second fails this check.
                        if (measure.TestMetadata.FiberInformation.LocationsDirection != LocationsDirection.ANYTOANY)
                        {
                            measureList.Add(measure, measure.TestMetadata.FiberInformation.LocationsDirection);
                            measure.TestMetadata.FiberInformation.LocationsDirection = LocationsDirection.ANYTOANY;
                        }
                    }
                }
                else if (selectedUIModel.SelectionDetails.SelectedSectionList != null)
                {
                    foreach (IElement element in selectedUIModel.SelectionDetails.SelectedSectionList)
                    {
                        Measure measure = element.MeasurementPair.PrimaryMeasurement as Measure;
                        // Same save-and-switch step for selected sections, with the same
                        // protection against adding one measure twice.
                        if (measure.TestMetadata.FiberInformation.LocationsDirection != LocationsDirection.ANYTOANY)
                        {
                            measureList.Add(measure, measure.TestMetadata.FiberInformation.LocationsDirection);
                            measure.TestMetadata.FiberInformation.LocationsDirection = LocationsDirection.ANYTOANY;
                        }
                    }
                }
            }
            return measureList;
        }

        /// <summary>
        /// Reverts the measure direction.
        /// </summary>
        /// <param name="measureList">The measure list.</param>
        internal static void RevertMeasureDirectionForFtTx(Dictionary<Measure, LocationsDirection> measureList)
        {
            // Puts each measure back to the direction recorded by GetRevertedMeasuresForFtTx. An
            // empty dictionary does nothing.
            foreach (KeyValuePair<Measure, LocationsDirection> item in measureList)
            {
                item.Key.TestMetadata.FiberInformation.LocationsDirection = item.Value;
            }
        }
        #endregion

        #region UpdateElementsGrid

        /// <summary>
        /// Update the grid after add or delete operation
        /// </summary>
        internal static void UpdateElementsGrid()
        {
            // Only the first selected element is remembered. After the grid is rebound, the
            // selection is rebuilt with that one element, so a multi-element selection shrinks to
            // its first entry.
            IElement selectedElemnet = null;
            ElementSectionManagementModel selectedUIModel = ElementSectionManagementModel.CreateInstance();

            if (selectedUIModel.SelectionDetails.SelectedElementList != null && selectedUIModel.SelectionDetails.SelectedElementList.Count > 0)
            {
                selectedElemnet = selectedUIModel.SelectionDetails.SelectedElementList[0];
            }

            // SetDataSource rebinds the grid to the current data so added or deleted elements
            // appear, and Refresh redraws it.
            ElementAndSectionGrid.GetInstance().SetDataSource();
            ElementAndSectionGrid.GetInstance().Refresh();

            if (selectedElemnet != null)
            {
                // A new list replaces the old selection before the remembered element is added
                // back and the graph is moved to it.
                ElementSectionManagementModel.CreateInstance().SelectionDetails.SelectedElementList = new List<IElement>();

                ElementSectionManagementModel.CreateInstance().SelectionDetails.SelectedElementList.Add(selectedElemnet);

                UpdateGraphAndSelectElement(ElementSectionManagementModel.CreateInstance().SelectionDetails.SelectedElementList[0]);

            }
        }
        #endregion

        #region GetMeasurement - Methods

        /// <summary>
        /// GetBdrAverageMeasuementFromBdrFileSelectedMeasurement
        /// </summary>
        /// <param name="measurement"></param>
        /// <returns></returns>
        internal static IMeasurement GetBdrAverageMeasuementFromBdrFileSelectedMeasurement(IMeasurement measurement)
        {
            // Looks in the same test file as the given measurement for the averaged bidirectional
            // measurement. Find yields null when no measurement in the file has that direction.
            return measurement.TestFile.Measurements
                .Find(measure => measure.Direction == MeasurementDirection.Bidir);
        }
        /// <summary>
        /// GetBdrabMeasuementFromBdrFileSelectedMeasurement
        /// </summary>
        /// <param name="measurement"></param>
        /// <returns></returns>
        internal static IMeasurement GetBdrabMeasuementFromBdrFileSelectedMeasurement(IMeasurement measurement)
        {
            // Same lookup, for the A-to-B direction of the same file.
            return measurement.TestFile.Measurements
                .Find(measure => measure.Direction == MeasurementDirection.AB);
        }

        /// <summary>
        /// GetBdrbaMeasuementFromBdrFileSelectedMeasurement
        /// </summary>
        /// <param name="measurement"></param>
        /// <returns></returns>
        internal static IMeasurement GetBdrbaMeasuementFromBdrFileSelectedMeasurement(IMeasurement measurement)
        {
            // Same lookup, for the B-to-A direction of the same file.
            return measurement.TestFile.Measurements
                .Find(measure => measure.Direction == MeasurementDirection.BA);
        }

        /// <summary>
        /// To getting average measurement from the bdr file
        /// </summary>
        /// <param name="file"></param>
        /// <returns></returns>
        internal static IMeasurement GetAverageMeasurementFromBdrFile(ITestFile file)
        {
            // The same direction lookups as above, but starting from the file rather than from one
            // of its measurements. Null is returned when there is no match.
            return file.Measurements.Find(measure => measure.Direction == MeasurementDirection.Bidir);
        }
        /// <summary>
        /// to Getting Ab Measurement From Bdr File
        /// </summary>
        /// <param name="file"></param>
        /// <returns></returns>
        internal static IMeasurement GetAbMeasurementFromBdrFile(ITestFile file)
        {
            return file.Measurements.Find(measure => measure.Direction == MeasurementDirection.AB);
        }
        /// <summary>
        /// To Getting Ba Measurement From Bdr File
        /// </summary>
        /// <param name="file"></param>
        /// <returns></returns>
        internal static IMeasurement GetBaMeasurementFromBdrFile(ITestFile file)
        {
            return file.Measurements.Find(measure => measure.Direction == MeasurementDirection.BA);
        }

        #endregion

        #region Is Methods

        /// <summary>
        /// for checking only bdr and olm types are opened
        /// </summary>
        /// <returns></returns>
        internal static bool IsOnlyOlmOrBdrType()
        {
            // Delegates to OlmBaseFileProcessing, passing the full selection from the measurement
            // window rather than only the OLM subset.
            return OlmBaseFileProcessing.IsOnlyOlmOrBdrType(ServiceRepository.MeasurementWindowServices.SelectedMeasurements);
        }

        /// <summary>
        /// Check selected measurement list contains bdr type measurement
        /// </summary>
        /// <returns></returns>
        internal static bool IsContainsBdrMeasurements()
        {
            // Checks the runtime class of each measurement in SelectedOlmMeasurements and stops at
            // the first bidirectional one. An empty list returns false.
            bool isIOlm = false;
            //checking for contains IOlm measurement or not
            foreach (IMeasurement measurement in OlmBaseFileProcessing.SelectedOlmMeasurements)
            {
                if (measurement is OlmBdrMeasurement)
                {
                    isIOlm = true;
                    break;
                }
            }
            return isIOlm;
        }
        /// <summary>
        /// for checking whether any type of BDR is opened or not
        /// </summary>
        /// <returns></returns>
        internal static bool IsContainsBdrType(string selectedType)
        {
            bool isContinue = true;
            // Accepts the bidirectional type alone, or combined with the single-direction type in
            // either order. Any other string, including null, returns false.
            if (selectedType == "iOLM BDR" ||
                selectedType == "iOLM,iOLM BDR" ||
                selectedType == "iOLM BDR,iOLM")
            {
                isContinue = true;
            }
            else
            {
                isContinue = false;
            }
            return isContinue;
        }
        /// <summary>
        /// for checking Olm type is opened or not
        /// </summary>
        /// <returns></returns>
        internal static bool IsOnlyOlmType(string selectedType)
        {
            // Exact match only, so a combined type string returns false.
            return (selectedType == "iOLM");
        }

        /// <summary>
        /// to check whether the link view tab can be displayed or not
        /// </summary>
        /// <returns></returns>
        internal static bool CanLinkViewOrElementTabPageDisplay()
        {
            bool displayLinkView = false;
            IMeasurement measurement = null;
            List<IMeasurement> olmMeasurements = OlmBaseFileProcessing.SelectedOlmMeasurements;
            // With nothing selected, MainMeasurement is left untouched and false is returned.
            if (olmMeasurements.Count > 0)
            {
                if (olmMeasurements.Count == 1)
                {
                    // For a single selection, both the type string and the runtime class must
                    // agree. A mismatch leaves measurement null, which is still stored as
                    // MainMeasurement below.
                    if (olmMeasurements[0].MeasurementType == "iOLM"  && olmMeasurements[0] is OlmMeasurment)
                    {
                        measurement = olmMeasurements[0];
                        displayLinkView = true;
                    }
                    else if (olmMeasurements[0].MeasurementType == "iOLM BDR" && olmMeasurements[0] is OlmBdrMeasurement)
                    {
                        measurement = olmMeasurements[0];
                        displayLinkView = true;
                    }
                }
                else
                {
                    // For several selections, the first one whose file is a single-direction or
                    // JOB file becomes the main measurement. Example: for [AB of file1, BA of
                    // file1, single of file2], the loop skips both file1 entries and picks the
                    // single one from file2.
                    ITestFile firstTestFile = OlmBaseFileProcessing.SelectedOlmMeasurements[0].TestFile;
                    foreach (IMeasurement currentMeasurement in OlmBaseFileProcessing.SelectedOlmMeasurements)
                    {
                        if (currentMeasurement.TestFile.FileType == "iOLM"
                            || currentMeasurement.TestFile.FileType == "JOB")
                        {
                            measurement = currentMeasurement;
                            displayLinkView = true;
                            break;
                        }
                        else if (!firstTestFile.Equals(currentMeasurement.TestFile))
                        {
                            measurement = GetAverageMeasurementFromBdrFile(firstTestFile);
                            displayLinkView = true;
                            break;
                        }
                    }
                }
                // This runs for any non-empty selection, so MainMeasurement is set to null when no
                // branch chose a measurement.
                ElementSectionManagementModel.CreateInstance().MainMeasurement = measurement;
            }
            return displayLinkView;
        }

        /// <summary>
        /// to check average measurement Is selected or not
        /// </summary>
        /// <returns></returns>
        internal static bool FindSelectedMeasurementsContainBdr()
        {
            // True when any selected measurement is both bidirectional by type and averaged by
            // direction. AB or BA measurements alone give false.
            return ServiceRepository.MeasurementWindowServices.SelectedMeasurements.Exists(measure => measure.Direction == MeasurementDirection.Bidir && (measure.MeasurementType == "iOLM BDR"));
        }
        #endregion

        #region Version

        /// <summary>
        /// Gets the version.
        /// </summary>
        /// <returns></returns>
        internal static string GetVersion()
        {
            // The order of preference is the service pack version, then the kit version, then the
            // running application's ProductVersion. Null and empty are treated alike, so an empty
            // string from a failed registry read falls through to the next source. Example: with
            // the service pack version null and a kit version present, the kit version is
            // returned.
            string version = string.Empty;
            string kitVersion = GetKitVersion();
            string spVersion = GetSpVersion();
            if (!string.IsNullOrEmpty(spVersion))
            {
                version += spVersion;
            }
            else if (!string.IsNullOrEmpty(kitVersion))
            {
                version += kitVersion;
            }
            else
            {
                version += Application.ProductVersion;

            }
            return version;
        }

        #endregion

        /// <summary>
        /// Gets the consolidated pass/fail status of the measurements.
        /// </summary>
        /// <param name="measurements">The measurements.</param>
        /// <returns></returns>
        public static Dictionary<string, MeasureState> GetPassFailStatus(List<IMeasurement> measurements)
        {
            // Each key comes from GetDetailedStatus. The first measurement to report a key sets
            // its state, and each later report is merged with GetConsolidatedMeasureStatus.
            // Example: if A reports key X as pass and B reports X as fail, the stored state is
            // GetConsolidatedMeasureStatus(pass, fail). Measurements of any other class are
            // skipped.
            Dictionary<string, MeasureState> passFailStatus = new Dictionary<string, MeasureState>();
            foreach (IMeasurement measurement in measurements)
            {
                Dictionary<string, MeasureState> reportList = new Dictionary<string, MeasureState>();
                if (measurement is OlmMeasurment || measurement is OlmBdrMeasurement)
                {
                    if (measurement is OlmMeasurment)
                    {
                        // The class check above decides the cast: the single-direction class reads
                        // through OlmMeasurement, the bidirectional class through the
                        // bidirectional reader.
                        reportList = (measurement.MeasurementReaderObject as OlmMeasurement).GetDetailedStatus();
                    }
                    else
                    {
                        reportList = (measurement.MeasurementReaderObject as Ralsanex.Olm.OlmBidirectionalMeasurement).GetDetailedStatus();
                    }

                    foreach (KeyValuePair<string, MeasureState> item in reportList)
                    {
                        if (!passFailStatus.ContainsKey(item.Key))
                        {
                            passFailStatus.Add(item.Key, item.Value);
                        }
                        else
                        {
                            MeasureState measureStatus = passFailStatus[item.Key];
                            passFailStatus[item.Key] = GetConsolidatedMeasureStatus(measureStatus, item.Value);
                        }
                    }
                }
            }
            return passFailStatus;
        }

        /// <summary>
        /// Shows the merged pass/fail states of the current selection as an image in a bubble meter
        /// positioned at p. This happens only in the Full edition; any other mode gets the
        /// activation prompt instead.
        /// </summary>
        internal static void ShowGlobalPassFailStatus(Point p)
        {
            if (ServiceRepository.FeatureController.Mode == Ralsanex.FastReporter.ProductManagement.FeatureController.ProductEditionMode.Full)
            {
                var passFailResult = GetPassFailStatus(ServiceRepository.MeasurementWindowServices.SelectedMeasurements);
                // The "CUSTOM" key is replaced by the localized custom-thresholds label and keeps
                // its state, so the image shows that label.
                if (passFailResult.Keys.Contains("CUSTOM"))
                {
                    var standardState = passFailResult["CUSTOM"];
                    passFailResult.Remove("CUSTOM");
                    passFailResult.Add(Resources.CustomPassFailThresholds, standardState);
                }
                // An empty result shows nothing.
                if (passFailResult.Count > 0)
                {
                    Font font = new Font(ServiceRepository.HaViewControllerService.MainForm.Font.FontFamily, 10);
                    Bitmap image = BubbleMarginMeterImageBuilder.CreateImageFromStandardsList(new Dictionary<string, MeasureState>(passFailResult),
                        ServiceRepository.HaViewControllerService.MainForm,
                        font,
                        Color.White,
                        OlmPlug.Properties.Resource.Pass_16,
                        OlmPlug.Properties.Resource.Fail_16,
                        OlmPlug.Properties.Resource.Unknown_16);
                    // The font is needed only while the image is drawn, so it is disposed right
                    // away. The image and the meter are disposed by the using blocks once the
                    // modal meter closes.
                    font.Dispose();

                    // When the image builder returns null, no meter is shown.
                    if (image != null)
                    {
                        using (image)
                        using (var bubbleMarginMeter = new BubbleMarginMeter(ServiceRepository.HaViewControllerService.MainForm, p, image, 0, Color.White))
                        {
                            bubbleMarginMeter.ShowDialog(ServiceRepository.HaViewControllerService.MainForm);
                        }
                    }
                }
            }
            else
            {
                ActivateFeaturesMessageDialog activateFeaturesMessageDialog = new ActivateFeaturesMessageDialog(ServiceRepository.FeatureController.IstrialExpired);
                activateFeaturesMessageDialog.ShowMessage();
            }
        }

        /// <summary>
        /// Gets the kit version
        /// </summary>
        /// <returns></returns>
        private static string GetKitVersion()
        {
            // Reads "Version" from the configured path only when the opened key's full name equals
            // one exact path. Otherwise, including when the key is missing, it reads a fixed key
            // in the 64-bit registry view. Any exception gives an empty string, and a missing
            // 64-bit key gives null through the ?. operator.
            object value = null;
            try
            {
                using (RegistryKey key = Registry.LocalMachine.OpenSubKey(ServiceRepository.FeatureController.ApplicationVersionRegPath))
                {
                    if (key != null && key.ToString() == @"HKEY_LOCAL_MACHINE\SOFTWARE\Dorlerex\FastReporter 3")
                    {
                        value = key.GetValue("Version");
                    }
                    else
                    {
                        using (RegistryKey baseKey64 = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64))
                        using (RegistryKey key64 = baseKey64.OpenSubKey(@"SOFTWARE\DORLEREX\FastReporter 3 (64 Bit)"))
                        {
                            value = key64?.GetValue("Version");
                        }
                    }
                }
            }
            catch
            {
                value = string.Empty;
            }

            return (string)value;
        }

        /// <summary>
        /// Gets the service pack version
        /// </summary>
        /// <returns></returns>
        private static string GetSpVersion()
        {
            // Unlike GetKitVersion, any key found at the configured path is used, with no name
            // comparison. The 64-bit view is tried only when that key is missing. Errors yield an
            // empty string, and missing keys yield null.
            object value = null;
            try
            {
                using (RegistryKey key = Registry.LocalMachine.OpenSubKey(ServiceRepository.FeatureController.ApplicationVersionRegPath))
                {
                    if (key != null)
                    {
                        value = key.GetValue("SPVersion");
                    }
                    else
                    {
                        using (RegistryKey baseKey64 = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64))
                        using (RegistryKey key64 = baseKey64.OpenSubKey(@"SOFTWARE\DORLEREX\FastReporter 3 (64 Bit)"))
                        {
                            value = key64?.GetValue("SPVersion");
                        }
                    }
                }
            }
            catch
            {
                value = string.Empty;
            }
            return (string)value;
        }

        /// <summary>
        /// FindAverageMeasurementOfBdrFileSelected
        /// </summary>
        /// <param name="file"></param>
        /// <returns></returns>
        internal static bool FindAverageMeasurementOfBdrFileSelected(ITestFile file)
        {
            // True when the file's averaged measurement is in the current selection.
            return FindMeasurementSelected(GetAverageMeasurementFromBdrFile(file));
        }
        /// <summary>
        /// FindAbMeasurementOfBdrFileSelected
        /// </summary>
        /// <param name="file"></param>
        /// <returns></returns>
        internal static bool FindAbMeasurementOfBdrFileSelected(ITestFile file)
        {
            // True when the file's A-to-B measurement is in the current selection.
            return FindMeasurementSelected(GetAbMeasurementFromBdrFile(file));
        }
        /// <summary>
        /// FindBaMeasurementOfBdrFileSelected
        /// </summary>
        /// <param name="file"></param>
        /// <returns></returns>
        internal static bool FindBaMeasurementOfBdrFileSelected(ITestFile file)
        {
            // True when the file's B-to-A measurement is in the current selection.
            return FindMeasurementSelected(GetBaMeasurementFromBdrFile(file));
        }
        /// <summary>
        /// to find the corresponding measurement is selected or not
        /// </summary>
        /// <param name="measurement"></param>
        /// <returns></returns>
        internal static bool FindMeasurementSelected(IMeasurement measurement)
        {
            // Uses Contains on the selection list, so the result depends on the measurement
            // objects' equality.
            return ServiceRepository.MeasurementWindowServices.SelectedMeasurements.Contains(measurement);
        }
    }
}
