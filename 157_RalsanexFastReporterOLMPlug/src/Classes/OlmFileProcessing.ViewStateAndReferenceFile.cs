/*
 * Handles user actions for OLM measurements in the reporter UI. It copies the graph image to the
 * clipboard, keeps the cable and fiber view options mutually exclusive, and reacts to changes in
 * the matching-identifier settings. It keeps the reference measurement in step with the reference
 * file and decides whether delete and edit menu items are enabled. It also walks the link-view
 * linked lists to find selected elements and inserts new link elements into single-direction or
 * bidirectional iOLM measurements. Settings, context-menu items, the shared
 * ElementSectionManagementModel instance and ServiceRepository services are the state that ties
 * these methods together, and most paths end by asking the graph controller to redraw.
 */
using ActiveSession = Ralsanex.FastReporter.OtdrOlm.Element_And_Section_Table.ActiveSession;
using MainSettings = Ralsanex.FastReporter.OlmPlug.Properties.Settings;
using Resources = Ralsanex.FastReporter.iOLM.Properties.Resources;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Classes;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.InformationView.Resources;
using Ralsanex.FastReporter.iOLM;
using Ralsanex.FastReporter.iOLM.Classes;
using Ralsanex.FastReporter.iOLM.Properties;
using Ralsanex.FastReporter.iOLM.Winforms;
using Ralsanex.FastReporter.LinkViewData.Interfaces;
using Ralsanex.FastReporter.OLMPlug.Classes.UI;
using Ralsanex.FastReporter.OlmPlug.Properties;
using Ralsanex.FastReporter.OlmPlug.UI;
using Ralsanex.FastReporter.Otdr;
using Ralsanex.FastReporter.OtdrOlm;
using Ralsanex.FastReporter.OtdrOlm.Element_And_Section_Table;
using Ralsanex.FastReporter.OtdrOlm.UI;
using Ralsanex.FastReporter.OtdrOlm.UI.Interfaces;
using Ralsanex.FastReporter.UI;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Optical;
using Ralsanex.Log;
using Ralsanex.Mxp.Module.Common;
using Ralsanex.Mxp.Module.Iolm;
using Ralsanex.Olm;
using Ralsanex.Olm.SignalProcessing;
using Ralsanex.Olm.UI.LinkView.LinkViewData;
using Ralsanex.Report.Module.Common;
using Ralsanex.Report.Module.Iolm;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using LinkResult = Ralsanex.Olm.LinkResult;

namespace Ralsanex.FastReporter.OLMPlug.Classes
{
    static partial class OlmFileProcessing
    {
        #region Copy
        /// <summary>
        ///  Saves The Image to the Clipboard
        /// </summary>
        internal static void Copy()
        {
            // The graph factory may return no graph, and the graph may return no image; in either
            // case the clipboard is left untouched.
            Image image = OlmGraphFactory.GetInstance().GetGraph()?.GetImage();

            if (image != null)
            {
                Clipboard.SetImage(image);
            }
        }
        #endregion

        #region View

        internal static void ViewEnableState(Object sender)
        {
            // The clicked menu item is identified by its display text, so sender.ToString() must
            // equal the localized resource text exactly. A sender that matches neither text
            // changes nothing but still saves the settings.
            if (sender.ToString() == Resources.CableView)
            {
                // The checked state of the clicked item decides which view wins, and the other
                // item is always set to the opposite, so exactly one of CableView and FiberView
                // ends up true in both the settings and the menu.
                if (ContextMenu.CableView.Checked == true)
                {
                    MainSettings.Default.FiberView = false;
                    ContextMenu.FiberView.Checked = false;
                    MainSettings.Default.CableView = true;
                    ContextMenu.CableView.Checked = true;
                }
                else
                {
                    MainSettings.Default.FiberView = true;
                    ContextMenu.FiberView.Checked = true;
                    MainSettings.Default.CableView = false;
                    ContextMenu.CableView.Checked = false;
                }
            }
            else if (sender.ToString() == Resources.FiberView)
            {
                if (ContextMenu.FiberView.Checked == true)
                {
                    MainSettings.Default.FiberView = true;
                    ContextMenu.FiberView.Checked = true;
                    MainSettings.Default.CableView = false;
                    ContextMenu.CableView.Checked = false;
                }
                else
                {
                    MainSettings.Default.FiberView = false;
                    ContextMenu.FiberView.Checked = false;
                    MainSettings.Default.CableView = true;
                    ContextMenu.CableView.Checked = true;
                }
            }
            // Persists the settings on every call so that the chosen view survives a restart.
            MainSettings.Default.Save();
        }
        #endregion

        public static void ApplicationSetting_FileMatchingIdentifiersChanged(object sender, ContractLayer.ApplicationSettingEventArgs.MatchingEventArgs e)
        {
            // The two flags are independent: one event can both refresh identifiers on open
            // measurements and update reverse-direction matching on open files.
            if (e.MatchingIdentifiersChanged)
            {
                foreach (IMeasurement measurement in MeasurementWindowService.OpenedMeasurements)
                {
                    // Only single-direction and bidirectional iOLM measurements hold matching
                    // identifiers here; the type names are compared as exact strings.
                    if ((measurement.MeasurementType == "iOLM") || (measurement.MeasurementType == "iOLM BDR"))
                    {
                        measurement.UpdateMatchingIdentifiers();
                    }
                }
            }

            if (e.InvertedMatchingSupportChanged)
            {
                foreach (ITestFile file in ServiceRepository.FilesWindowServices.OpenedFileList)
                {
                    if (file.FileType == "iOLM")
                    {
                        // Copies the current global inverted-matching setting onto every open iOLM
                        // file, not only onto files whose setting differs.
                        file.IsReverseDirectionMatchingSupported = ServiceRepository.MatchingService.InvertedMatchingSupport;
                    }
                }
            }

            // The graph is redrawn only when at least one OLM measurement is selected; with none
            // selected there is nothing on screen to refresh.
            if (OlmBaseFileProcessing.SelectedOlmMeasurements.Count > 0)
                RefreshGraphWhenIdentfiersUpdated();
        }

        internal static void RefreshGraphWhenIdentfiersUpdated()
        {
            // When a virtual bidirectional view can be built (the option is on and both AB and BA
            // measurements are selected), the measurement order is rebuilt and the whole graph is
            // updated. The early return skips the lighter identifier-only refresh and the tab
            // refresh below.
            if (OlmProperties.CreateInstance().DisplayVirtualBdr && BothDirectionMeasurementsExist())
            {
                OlmBaseFileProcessing.GetOrderedMeasurements(); //Updating the selected measures list for updating virtual pair 
                ServiceRepository.HaViewControllerService.UpdateGraph(true);
                return;
            }

            // The cast yields null if the current graph is not an OLM graph, in which case only
            // the element and section tab is refreshed.
            IOlmGraph updatedGraph = OlmGraphFactory.GetInstance().GetGraph() as IOlmGraph;

            if (updatedGraph != null)
                updatedGraph.UpdateIdentifiers();

            UI.ElementAndSectionTable.ElementAndSectionTabManager.GetInstance().RefreshTabPage();
        }

        /// <summary>
        /// Returns true as soon as the selected measurements include at least one AB and one BA
        /// measurement, in any order; the loop stops at that point. An empty selection returns
        /// false.
        /// </summary>
        private static bool BothDirectionMeasurementsExist()
        {
            bool measurementAbExists = false, measurementBaExists = false, bothMeasurementsExists = false;
            foreach (IMeasurement measurement in ServiceRepository.MeasurementWindowServices.SelectedMeasurements)
            {
                if (measurement.Direction == MeasurementDirection.AB)
                    measurementAbExists = true;

                if (measurement.Direction == MeasurementDirection.BA)
                    measurementBaExists = true;

                if (measurementAbExists & measurementBaExists)
                {
                    bothMeasurementsExists = true;
                    break;
                }
            }

            return bothMeasurementsExists;
        }

        /// <summary>
        /// Returns only the wavelengths present in both directions. For example, AB results at 1310
        /// and 1550 and BA results at 1550 and 1625 give {1550}. If either direction has no link
        /// results, its set stays empty and the intersection is empty.
        /// </summary>
        internal static HashSet<double> GetBdrWavelengths(OlmBidirectionalMeasurement bdrMeasurement)
        {
            // HashSet removes duplicates, so several link results at the same wavelength count
            // once.
            HashSet<double> wavelengthsA = new HashSet<double>();
            HashSet<double> wavelengthsB = new HashSet<double>();

            OlmMeasurement olmMeasureAb = bdrMeasurement.MeasurementAB;
            OlmMeasurement olmMeasureBa = bdrMeasurement.MeasurementBA;

            if (olmMeasureAb.LinkResults != null && olmMeasureAb.LinkResults.Count > 0)
            {
                AddWavelengths(olmMeasureAb.LinkResults, wavelengthsA);
            }

            if (olmMeasureBa.LinkResults != null && olmMeasureBa.LinkResults.Count > 0)
            {
                AddWavelengths(olmMeasureBa.LinkResults, wavelengthsB);
            }

            wavelengthsA.IntersectWith(wavelengthsB); //Intersecting the common wavelengths.
            return wavelengthsA;
        }

        private static void AddWavelengths(LinkResultCollection linkResults, HashSet<double> wavelengths)
        {
            foreach (LinkResult result in linkResults)
            {
                wavelengths.Add(result.Wavelength);
            }
        }

        #region Reference File

        /// <summary>
        /// In trial mode the activation dialog is shown and nothing changes. Otherwise the
        /// reference file and the reference measurement are set, and the measurement order and
        /// graph are refreshed.
        /// </summary>
        internal static void ChangeReferenceFile(IMeasurement measurement)
        {
            if (ServiceRepository.FeatureController.Mode == Ralsanex.FastReporter.ProductManagement.FeatureController.ProductEditionMode.TrialState)
            {
                Common.UI.Controls.TrialStateMessageBox.ActivateFeaturesMessageDialog dlg = new Common.UI.Controls.TrialStateMessageBox.ActivateFeaturesMessageDialog(ServiceRepository.FeatureController.IstrialExpired);
                dlg.ShowMessage();
                return;
            }
            // The handler is detached while the reference file is assigned, so that
            // ElementGrid_ReferenceFileChanged does not also run for this change. Removing and
            // then adding it keeps a single subscription, because delegates to the same static
            // method compare equal.
            ServiceRepository.HaViewControllerService.ReferenceFileChanged -= new EventHandler(ElementGrid_ReferenceFileChanged);

            // Files are compared by file name, so selecting another measurement from the current
            // reference file keeps the same file object.
            if ((ServiceRepository.FilesWindowServices.RefrenceFile == null)
               || (ServiceRepository.FilesWindowServices.RefrenceFile.FileName !=
                   measurement.TestFile.FileName))
            {
                ServiceRepository.FilesWindowServices.RefrenceFile = measurement.TestFile;
            }

            // Only iOLM and iOLM BDR files set the reference measurement; for other file types the
            // previous reference measurement is kept while the reference file changes.
            if (measurement.TestFile.FileType == "iOLM" || measurement.TestFile.FileType == "iOLM BDR")
            {
                ElementSectionManagementModel.CreateInstance().ReferenceMeasurement = measurement;
            }

            ServiceRepository.HaViewControllerService.ReferenceFileChanged += new EventHandler(ElementGrid_ReferenceFileChanged);
            // Must run before UpdateGraph so that the virtual pair is built from the current
            // selection.
            OlmBaseFileProcessing.GetOrderedMeasurements(); //Updating the selected measures list for updating virtual pair 
            ServiceRepository.HaViewControllerService.UpdateGraph(false);
        }

        /// <summary>
        /// Clears both the reference measurement and the reference file with the change handler
        /// detached, so the handler does not clear them a second time. It then reattaches the
        /// handler and redraws the graph.
        /// </summary>
        internal static void ClearReferenceFile()
        {
            ServiceRepository.HaViewControllerService.ReferenceFileChanged -= 
            new EventHandler(ElementGrid_ReferenceFileChanged);
            ElementSectionManagementModel.CreateInstance().ReferenceMeasurement = null;
            ServiceRepository.FilesWindowServices.RefrenceFile = null;
            ServiceRepository.HaViewControllerService.ReferenceFileChanged += 
            new EventHandler(ElementGrid_ReferenceFileChanged);
            ServiceRepository.HaViewControllerService.UpdateGraph(false);
        }

        /// <summary>
        /// Runs when the reference file is changed elsewhere and keeps the shared reference
        /// measurement in step. The graph is redrawn only when the reference measurement was
        /// actually set or cleared here.
        /// </summary>
        private static void ElementGrid_ReferenceFileChanged(object sender, EventArgs e)
        {
            bool updateGraph = false;

            if (ServiceRepository.FilesWindowServices.RefrenceFile != null)
            {
                if ((ServiceRepository.FilesWindowServices.RefrenceFile.FileType ==
                     "iOLM") ||
                    (ServiceRepository.FilesWindowServices.RefrenceFile.FileType == "iOLM BDR"))
                {
                    // Takes the first iOLM or iOLM BDR measurement in the file; Find returns null
                    // when there is none, which leaves no reference measurement.
                    ElementSectionManagementModel.CreateInstance().ReferenceMeasurement =
                        ServiceRepository.FilesWindowServices.RefrenceFile.Measurements.Find(m => m.MeasurementType == "iOLM" || m.MeasurementType == "iOLM BDR");
                   
                    updateGraph = true;
                }
            }
            else if (ElementSectionManagementModel.CreateInstance().ReferenceMeasurement != null)
            {
                updateGraph = true;
                ElementSectionManagementModel.CreateInstance().ReferenceMeasurement = null;
            }

            if (updateGraph)
            {
                ServiceRepository.HaViewControllerService.UpdateGraph(false);
            }
        }


        #endregion Reference File

        #region Delete/Edit/IsRawDataPresentInFile Operation
        /// <summary>
        /// Decides whether the delete menu items are enabled and which editable features to return.
        /// Deletion is allowed only when every selected element can be deleted or hidden. The loop
        /// stops at the first element that cannot, and a null or empty selection leaves canDelete
        /// false.
        /// </summary>
        internal static EditableFeatureType EditDeleteMenuEnabled()
        {
            EditableFeatureType editablefeatures = EditableFeatureType.ChangeColors;
            ElementSectionManagementModel objElementSectionManagementModel = 
            ElementSectionManagementModel.CreateInstance();
            bool canDelete = false;
            if (objElementSectionManagementModel.SelectionDetails.SelectedElementList != null) 
            {
                foreach (IElement element in objElementSectionManagementModel.SelectionDetails.SelectedElementList)
                {
                    canDelete = DeleteMenuItemStatus(false, element);
                    if (!canDelete)
                        break;
                }
            }

            if (canDelete)
            {                
                // Deletion is offered only in the full edition, or in other editions when exactly
                // one measurement is selected.
                if (ServiceRepository.FeatureController.Mode == Ralsanex.FastReporter.ProductManagement.FeatureController.ProductEditionMode.Full || 
                ServiceRepository.MeasurementWindowServices.SelectedMeasurements.Count == 1)
                {
                ContextMenu.DeleteElementsMenuItem.Enabled = true;

                ContextMenu.DeleteElementMenuItem.Enabled = true;
                // editablefeatures already equals ChangeColors here, so this OR leaves it
                // unchanged.
                editablefeatures |= EditableFeatureType.ChangeColors;
                } 
                else 
                {                    
                    editablefeatures = EditableFeatureType.Nothing;
                }
            }
            else
            {
                ContextMenu.DeleteElementMenuItem.Enabled = false;
                ContextMenu.DeleteElementsMenuItem.Enabled = false;
                
                // When nothing can be deleted, Full mode or a single selected measurement gives
                // Nothing. In the remaining case, other editions with several measurements
                // selected, the initial ChangeColors value is returned.
                if (ServiceRepository.FeatureController.Mode == Ralsanex.FastReporter.ProductManagement.FeatureController.ProductEditionMode.Full || ServiceRepository.MeasurementWindowServices.SelectedMeasurements.Count == 1)
                {
                    editablefeatures = EditableFeatureType.Nothing;
                }
            }
            return editablefeatures;
        }

        /// <summary>
        /// Returns the canDelete value passed in unless every selected measurement is an OLM
        /// measurement. In that case the element is checked against a link analysis for its primary
        /// measurement. The caller passes false, so the result is true only when the analysis can
        /// delete or hide the element.
        /// </summary>
        private static bool DeleteMenuItemStatus(bool canDelete, IElement element)
        {
            if (OlmBaseFileProcessing.SelectedOlmMeasurements.Count == ServiceRepository.MeasurementWindowServices.SelectedMeasurements.Count)
            {
                LinkElement originalElement = element.OriginalLinkElement;

                // A sub-element is resolved to the actual sub-element in its group; any other
                // element uses its original link element.
                BaseLinkElement linkElement = element.IsSubElement ? OtdrOlmElementsOperations.GetActualSubElementInGroup(element) : (BaseLinkElement)originalElement;

                OlmMeasurement olmMeasure = element.MeasurementPair.PrimaryMeasurement as OlmMeasurement;

                if (olmMeasure != null)
                {
                    LinkAnalysis linkAnalysis = new LinkAnalysis(olmMeasure);

                    if (linkAnalysis.CanDeleteLinkElement(linkElement) || linkAnalysis.CanHideLinkElement(linkElement))
                    {
                        canDelete = true;
                    }
                }
                else if (element.MeasurementPair.PrimaryMeasurement is OlmBidirectionalMeasurement)
                {
                    // A bidirectional primary measurement is checked with the bidirectional
                    // analysis, because it is not an OlmMeasurement and the cast above yields
                    // null.
                    BidirectionalLinkAnalysis bdrLinkaAnalysis = new BidirectionalLinkAnalysis(element.MeasurementPair.PrimaryMeasurement as OlmBidirectionalMeasurement);

                    if (bdrLinkaAnalysis.CanDeleteLinkElement(linkElement) || bdrLinkaAnalysis.CanHideLinkElement(linkElement))
                    {
                        canDelete = true;
                    }
                }
            }
            return canDelete;
        }

        #region  Get Selected FiberList
        ///<summary>
        /// This method returns Element Node List
        /// and Element object but no Node.
        ///</summary>
        internal static IElement GetSelectedElement(ITargtetMultiMeasurement targtetMultiMeasurement,
                                                    int measureIndex, int elementIndexToBeSelected)
        {
            // Walks the link-view linked list from its head, which must not be null because the
            // do-while reads the first node before any check.
            LinkViewData.LinkViewData.ElementNode elementNode = TargetMeasurementUtility.TargetMeasurements.LinkViewSpecific.ElementsLinkedList.Head;
            IElement element = null;
            int index = -1;
            do
            {
                index++;
                // Only the first item in each node that belongs to the measurement pair at
                // measureIndex is examined. If its fiber index does not match, the break moves on
                // to the next node.
                foreach (IBaseElement measureItem in elementNode.Value.Where(item => ((ITargetMeasurement) TargetMeasurementUtility.TargetMeasurements).MeasurementPairs.IndexOf(item.MeasurementPair)==measureIndex))
                {
                    if (measureItem.FiberElementDetails.Index == elementIndexToBeSelected)
                    {
                        element = measureItem as IElement;
                        return element;
                    }
                    else
                    {
                        break;
                    }
                }
                elementNode = elementNode.Next;
            } while (elementNode != null);
            // Returns null when no node holds a matching element for that measurement.
            return element;
        }


        /// <summary>
        /// Finds the element list whose Index equals elementIndexToBeSelected. If none matches and
        /// the list is not empty, it falls back to the head list, so a null result comes only from
        /// an empty list.
        /// </summary>
        internal static LinkViewData.LinkViewData.ElementList GetSelectedElementList(ITargtetMultiMeasurement targetMultiMeasurement,
                                                    int measureIndex, int elementIndexToBeSelected)
        {
            LinkViewData.LinkViewData.ElementLinkedList lstfiberList = targetMultiMeasurement.LinkViewSpecific.ElementsLinkedList;
            LinkViewData.LinkViewData.ElementNode elementNode = lstfiberList.Head;
            LinkViewData.LinkViewData.ElementList elementList = null;
            int index = -1;

            // Measure 0 with element 0 goes straight to the head without searching; this path
            // reads Head.Value and so needs a non-empty list.
            if ((measureIndex == 0) && (elementIndexToBeSelected == 0))
            {
                elementList = lstfiberList.Head.Value;
            }
            else
            {
                while (elementNode != null)
                {
                    index++;
                    if (elementNode.Value.Index == elementIndexToBeSelected)
                    {
                        elementList = elementNode.Value;
                        return elementList;
                    }
                    elementNode = elementNode.Next;
                }
            }

            if (elementList == null && !lstfiberList.IsEmpty)
            {
                elementList = lstfiberList.Head.Value;
            }

            return elementList;
        }


        /// <summary>
        /// Returns the element list whose Index equals cableIndex, or null when the list is empty
        /// or no node matches; unlike GetSelectedElementList, it has no fallback to the head.
        /// </summary>
        internal static LinkViewData.LinkViewData.ElementList GetSelectedElement(ITargtetMultiMeasurement targetMultiMeasurement,
                                                                    int cableIndex)
        {
            LinkViewData.LinkViewData.ElementNode lstElementNode = targetMultiMeasurement.LinkViewSpecific.ElementsLinkedList.Head;
            LinkViewData.LinkViewData.ElementList elementList = null;

            if (lstElementNode != null)
            {
                do
                {
                    if (lstElementNode.Value.Index == cableIndex)
                    {
                        elementList = lstElementNode.Value;
                        return elementList;
                    }
                    lstElementNode = lstElementNode.Next;
                } while (lstElementNode != null);
            }

            return elementList;
        }
        #endregion
        #endregion

        #region Edit/Detele
        internal static void DisableMenuItemsForVirtualBidir()
        {
            if (OlmProperties.CreateInstance().DisplayVirtualBdr)
            {
                var measurementCount = OlmBaseFileProcessing.SelectedOlmMeasurements.Count;
                var meaCount = ServiceRepository.MeasurementWindowServices.SelectedMeasurements.Count;
            }
        }
        #endregion

        #region PrimaryToReferenceLinkElementMapping

        /// <summary>
        /// Returns the position of a sub-element within its group as shown on screen. It mirrors
        /// the stored index when the display is reverted. For example, with 5 visible sub-elements
        /// and a stored index of 1, the reverted index is 5 - 1 - 1 = 3.
        /// </summary>
        internal static int GetSubElementIndexInGroup(IElement element)    
        {
           
            int subElementCountInGroup = element.SubElementIndexInGroup;

            IGraph olmGraph = OlmGraphFactory.GetInstance().GetGraph();

            if (element.IsSubElement)
            {
               
                // By operator precedence, the mirror applies when a graph exists, target
                // measurements exist, the primary direction is BA and BA elements are reverted; it
                // also applies whenever all link elements are reverted, even without a graph.
                if (olmGraph != null && TargetMeasurementUtility.TargetMeasurements != null && ((element.MeasurementPair.PrimaryMeasureDetails.Direction == LinkViewData.LinkViewData.MeasureDirection.BA)
                        && TargetMeasurementUtility.TargetMeasurements.BALinkElementReverted)
                        || TargetMeasurementUtility.TargetMeasurements?.AllLinkElementReverted == true
                    )
                {
                    // Hidden sub-elements are excluded from the count, so the mirrored index
                    // refers to visible positions only.
                    subElementCountInGroup = element.GroupElement.SubLinkElements.Count(subLinkElement => !subLinkElement.Hidden) -
 element.SubElementIndexInGroup - 1;
                }
            }
            return subElementCountInGroup;
        }
        #endregion
        /// <summary>
        /// Adds the element to the iOLM measurement when it lies between link start and link end.
        /// </summary>
        internal static bool addOniOLMMeasurement(ref LinkAnalysis linkAnalysis, ref string result,
            ref double linkStartPosition, ref double linkEndPosition, OlmMeasurement olmMeasure,
            LinkElement realElement, string strIdentifiers, ref string strErrorMessage)
        {
            // Returns true only when the element was inserted. Out-of-range positions and
            // exceptions return false after reporting through DialogResult, which also updates the
            // shared result value.
            bool sucessfulInsertion = false;

            try
            {
                // linkStartPosition and linkEndPosition keep their incoming values when the
                // measurement has no LinkStart or LinkEnd element.
                GetPositionOlmMeasure(ref linkStartPosition, ref linkEndPosition, olmMeasure);

                // The bounds are strict, so an element lying exactly at the link start or link end
                // is rejected.
                if ((linkStartPosition < realElement.Position) && (linkEndPosition > realElement.Position))
                {
                    // For measurements whose locations run B to A, the position is recomputed by
                    // AddElementDecider. The position is first converted from metres to the
                    // application distance unit.
                    if ((olmMeasure.TestMetadata.FiberInformation != null) &&
                        olmMeasure.TestMetadata.FiberInformation.LocationsDirection ==
                        LocationsDirection.BToA)
                    {
                        realElement = realElement.CloneWithoutMeasure() as LinkElement;
                        if (realElement != null)
                        {
                            realElement.Position = AddElementDecider.GetElementPositionToAdd(olmMeasure, Kernos.Convert.ToUnit(realElement.Position, Unit.m, ServiceRepository.ApplicationSetting.DistanceUnit), TargetMeasurementUtility.TargetMeasurements);
                        }
                    }
                    else
                    {
                        realElement = realElement.CloneWithoutMeasure() as LinkElement;
                    }
                    // A fresh analysis is created for this measurement and returned through the
                    // ref parameter so the caller can keep using it.
                    linkAnalysis = new LinkAnalysis(olmMeasure);

                    InsertLinkElement(linkAnalysis, realElement);
                    sucessfulInsertion = true;

                }
                else
                {
                    result = DialogResult(result, string.Format(Resources.Message_InsertElementError, strIdentifiers));
                }
            }
            catch (Exception ex)
            {
                // Trailing periods are trimmed from the exception text before the context message
                // is appended, so the joined sentence does not end up with a doubled full stop.
                strErrorMessage = ex.Message.TrimEnd(new char[] { '.' }) + " " +
                                  string.Format(Resources.Message_InsertAddToOtherElementError, strIdentifiers);
                result = DialogResult(result, strErrorMessage);
            }
            return sucessfulInsertion;
        }

        /// <summary>
        /// Loads raw data for the measurement's source before inserting and removes it in finally,
        /// so the raw data is released even if the insert throws. The source is either a job file
        /// or an OLM file.
        /// </summary>
        internal static void InsertLinkElement(LinkAnalysis linkAnalysis, LinkElement linkElement, int elementPosition = -1)
        {
            // The UI measurement is matched by reference to the analysis' reader object. If none
            // matches, no raw data is loaded, and the raw-data check then decides the insert
            // variant on its own.
            IMeasurement actualMeasurement = OlmBaseFileProcessing.SelectedOlmMeasurements.
                FirstOrDefault(o => o.MeasurementReaderObject == linkAnalysis.Measurement);

            IPartialLoad olmFile = null;
            JobFileData jobFileData = null;
            if (actualMeasurement != null)
            {
                if (actualMeasurement.TestFile is BaseJobFile)
                {
                        jobFileData = actualMeasurement.JobFileDetails;
                    PartialLoad.LoadRawData(jobFileData);
                }
                else
                {
                    olmFile = actualMeasurement.TestFile as OlmFile;
                    if (olmFile != null)
                        olmFile.LoadRawData(false);
                }
            }

            try
            {
                bool rawDataPresent = IsRawDataPresentInFile(linkAnalysis.Measurement);

                // With raw data, the insert variant that also measures the element is used;
                // without it, the element is inserted as given.
                if (rawDataPresent)
                {
                    // Only positive positions use the positional overload, so both the default -1
                    // and 0 insert without an explicit position.
                    if (elementPosition > 0)
                        linkAnalysis.InsertWithMeasureLinkElement(linkElement, elementPosition);
                    else
                        linkAnalysis.InsertWithMeasureLinkElement(linkElement);
                }
                else
                {
                    if (elementPosition > 0)
                        linkAnalysis.InsertLinkElement(linkElement, elementPosition);
                    else
                        linkAnalysis.InsertLinkElement(linkElement);
                }
            }
            finally
            {

                if (jobFileData != null)
                {
                    PartialLoad.RemoveRawData(jobFileData);
                }

                if (olmFile != null)
                {
                    olmFile.RemoveRawData();
                }
            }
        }

        /// <summary>
        /// Maps a measure state to a report verdict: Pass and Ok give Pass, Fail and Invalid give
        /// Fail, Warning gives Warning, and NotComputed or any other state gives Unknown.
        /// </summary>
        private static Verdict GetVerdictFromStatus(MeasureState state)
        {
            Verdict verdict = Verdict.Unknown;
            switch (state)
            {
                case MeasureState.Pass:
                case MeasureState.Ok:
                    verdict = Verdict.Pass;
                    break;
                case MeasureState.Fail:
                case MeasureState.Invalid:
                    verdict = Verdict.Fail;
                    break;
                case MeasureState.NotComputed:
                    verdict = Verdict.Unknown;
                    break;
                case MeasureState.Warning:
                    verdict = Verdict.Warning;
                    break;
            }
            return verdict;
        }

        /// <summary>
        /// Shows an error dialog offering Ok and OkToAll, unless the incoming result is already
        /// OkToAll. The caller feeds the returned button text into the next call, so choosing
        /// OkToAll once silences the rest of a batch of insertions.
        /// </summary>
        internal static string DialogResult(string result, string strErrorMessage)
        {
            if (result != Resources.OkToAll)
            {
                using (MessageDialog dlgMessage = new MessageDialog(SystemIcons.Error, Application.ProductName, strErrorMessage,
                                                             Resources.Ok, new string[] { Resources.Ok, Resources.OkToAll }))
                {
                    dlgMessage.ShowDialog(ServiceRepository.HaViewControllerService.MainForm);
                    result = dlgMessage.SelectedButtonText;
                }
            }
            return result;
        }

        /// <summary>
        /// Returns Olm link Start and Link End Position
        /// </summary>
        private static void GetPositionOlmMeasure(ref double linkStartPosition, ref double linkEndPosition, OlmMeasurement olmMeasure)
        {
            // Positions come from elements whose status text contains LinkStart or LinkEnd. If
            // several match, the last one wins.
            foreach (LinkElement linkElement in olmMeasure.LinkElements)
            {
                if (linkElement.Status.ToString().Contains(@"LinkStart"))
                {
                    linkStartPosition = linkElement.Position;
                }
                else if (linkElement.Status.ToString().Contains(@"LinkEnd"))
                {
                    linkEndPosition = linkElement.Position;
                }
            }
        }



        /// <summary>
        /// Adds the element to the bidirectional iOLM measurement when it lies between link start and link end.
        /// </summary>
        internal static bool addOniOLMBDRMeasurement(ref BidirectionalLinkAnalysis bdrLinkAanalysis, ref string result,
            ref double linkStartPosition, ref double linkEndPosition, OlmBidirectionalMeasurement olmBdrMeasure,
            LinkElement realElement, string strIdentifiers, ref string strErrorMessage)
        {
            // Same flow as addOniOLMMeasurement, but for bidirectional measurements: realElement
            // is inserted as passed, with no cloning, no B-to-A position adjustment and no
            // raw-data loading.
            bool sucessfulInsertion = false;

            try
            {
                // The incoming link positions are kept if the bidirectional measurement has no
                // LinkStart or LinkEnd element.
                GetPositionBdrMeasure(ref linkStartPosition, ref linkEndPosition, olmBdrMeasure);

                if ((linkStartPosition < realElement.Position) && (linkEndPosition > realElement.Position))
                {
                    bdrLinkAanalysis = new BidirectionalLinkAnalysis(olmBdrMeasure);
                    bdrLinkAanalysis.InsertLinkElement(realElement);

                    sucessfulInsertion = true;

                }
                else
                {
                    // Reports an element outside the open interval between link start and link
                    // end, and leaves sucessfulInsertion false.
                    result = DialogResult(result, string.Format(Resources.Message_InsertElementError, strIdentifiers));
                }
            }
            catch (Exception ex)
            {
                // As in the single-direction case, the trimmed exception text and the context
                // message are combined into one dialog message.
                strErrorMessage = ex.Message.TrimEnd(new char[] { '.' }) + " " +
                                  string.Format(Resources.Message_InsertAddToOtherElementError, strIdentifiers);
                result = DialogResult(result, strErrorMessage);
            }
            return sucessfulInsertion;
        }


        /// <summary>
        /// Returns Bdr link Start and Link End Position
        /// </summary>
        private static void GetPositionBdrMeasure(ref double linkStartPosition, ref double linkEndPosition, OlmBidirectionalMeasurement olmbdrMeasure)
        {
            // Scans the bidirectional measurement's link elements by status text. A later
            // LinkStart or LinkEnd overwrites an earlier one.
            foreach (LinkElement linkElement in olmbdrMeasure.LinkElements)
            {
                if (linkElement.Status.ToString().Contains(@"LinkStart"))
                {
                    linkStartPosition = linkElement.Position;
                }
                else if (linkElement.Status.ToString().Contains(@"LinkEnd"))
                {
                    linkEndPosition = linkElement.Position;
                }
            }
        }
    }
}
