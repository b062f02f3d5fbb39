/*
 * Adds an element to an OLM link measurement in one of two modes, chosen by which selection list
 * on the shared ElementSectionManagementModel is non-null. When elements are selected, it applies
 * one of the link analysis's allowed changes that carries the chosen sub-element type before or
 * after the selected element. When a section is selected, it either inserts a new link element at
 * a user-chosen position between the bounding elements or unhides a hidden element found there.
 * Form1_Load builds the grid's location, type and position fields, NewElementGrid_FieldEdited
 * copies each edit into fields, and btnOK_Click applies the change, refreshes the measurements,
 * graph and OLM pages, and closes. Single-direction OlmMeasurement and OlmBidirectionalMeasurement
 * are each handled through their own analysis class, and elementId, set while adding, is handed to
 * the graph update.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.iOLM.Classes;
using Ralsanex.FastReporter.OLMPlug.Classes.UI;
using Ralsanex.FastReporter.OtdrOlm;
using Ralsanex.FastReporter.OtdrOlm.Element_And_Section_Table;
using Ralsanex.Olm;
using Ralsanex.Olm.SignalProcessing;
using Ralsanex.FastReporter.OlmPlug.Properties;
using Ralsanex.FastReporter.OtdrOlm.UI.Interfaces;
using Ralsanex.Olm.UI.LinkView.LinkViewData;
using Ralsanex.FastReporter.LinkViewData.Interfaces;
using Ralsanex.Kernos.Optical;
using Ralsanex.Umm;
using Ralsanex.Common;
using Ralsanex.FastReporter.LinkViewData.LinearViewData;
using Ralsanex.Otdr;
using Ralsanex.FastReporter.Common;
using Trace = System.Diagnostics.Trace;
using SpanInfo = Ralsanex.FastReporter.LinkViewData.LinkViewData.SpanInfo;

namespace Ralsanex.FastReporter.OLMPlug.Classes
{
    /// <summary>
    /// Every branch point in the dialog (load, field edit and OK) tests SelectedElementList before
    /// SelectedSectionList, so when both lists are set the element (sub-element) path is the one
    /// taken.
    /// </summary>
    internal sealed class AddElement : BaseForm
    {
        /// <summary>
        /// Holds the chosen side for a sub-element. It is set on load from the first location
        /// option and again on each edit of the "alignment" field. AddElementAfter and
        /// AddElementBefore pass it to AddElementDecider to decide whether their side is allowed.
        /// </summary>
        private AddSubElementBeforAfter addSubElemntBeforeAfter;
        /// <summary>
        /// Shared selection state read throughout: SelectionDetails gives the selected elements or
        /// sections, ElementPair gives the neighbours around a section, and IsCableViewOperation
        /// extends an addition to every target measurement.
        /// </summary>
        private readonly ElementSectionManagementModel elementSectionManagementModel;
        /// <summary>
        /// Display text of the chosen sub-element type in element mode. It starts as the first
        /// combo entry and is resolved to a LinkElementType (built-in or custom) only when the
        /// change is applied.
        /// </summary>
        private string subElementType = string.Empty;
        /// <summary>
        /// Section-mode insert position in the application's distance unit. It starts at the
        /// midpoint of the neighbours and is converted for each measurement by
        /// AddElementDecider.GetElementPositionToAdd before insertion.
        /// </summary>
        private double positionForNewElement;
        /// <summary>
        /// Display text of the chosen element type in section mode. It starts as the first combo
        /// entry and is resolved per measurement through GetSelectedEventType.
        /// </summary>
        private string elementType = string.Empty;
        /// <summary>
        /// Index handed to graph.UpdateLinkView after an addition. It is set by
        /// AssignElementIdForElements, AssignElementIdForSection or
        /// addNewElementOnSectionForCabelView, and stays 0 when none of them ran.
        /// </summary>
        private int elementId;
        private IContainer components;
        private Button btnOK;
        private Button btnCancel;
        private BaseGrid NewElementGrid;
        /// <summary>
        /// Subscribes to grid edits, fetches the shared model and applies DPI scaling. The grid is
        /// filled later in Form1_Load, so no field exists yet at this point.
        /// </summary>
        public AddElement()
        {
            InitializeComponent();
            NewElementGrid.FieldEdited += new UpdatedFieldsEventHandler(NewElementGrid_FieldEdited);
            elementSectionManagementModel = ElementSectionManagementModel.CreateInstance();
            SetDpi(this);
        }

        /// <summary>
        /// Reads only the first edited field. In element mode, an "alignment" field sets the side
        /// and any other field name is taken as the sub-element type. In section mode, only
        /// "position" and "Type" are recognised and other names are ignored.
        /// </summary>
        private void NewElementGrid_FieldEdited(object sender, UpdatedFieldsEventArgs e)
        {
            if (this.elementSectionManagementModel.SelectionDetails.SelectedElementList != null)
            {
                if (e.Fields[0].Name == "alignment")
                {
                    // Compares the shown text with the resource strings. Text matching neither
                    // leaves the previous side unchanged.
                    if (e.Fields[0].DisplayValue == Ralsanex.FastReporter.iOLM.Properties.Resources.AfterSelectedElement)
                        this.addSubElemntBeforeAfter = AddSubElementBeforAfter.After;
                    else if (e.Fields[0].DisplayValue == Ralsanex.FastReporter.iOLM.Properties.Resources.BeforeSelectedElement)
                        this.addSubElemntBeforeAfter = AddSubElementBeforAfter.Before;
                }
                else
                    subElementType = e.Fields[0].DisplayValue;
            }
            else if (this.elementSectionManagementModel.SelectionDetails.SelectedSectionList != null)
            {
                // An unboxing cast, so the field's value must be a boxed double. Any other boxed
                // type throws InvalidCastException.
                if (e.Fields[0].Name == "position")
                    positionForNewElement = (double)e.Fields[0].Value;
                else if (e.Fields[0].Name == "Type")
                {
                    elementType = e.Fields[0].DisplayValue;
                }
            }
        }

        /// <summary>
        /// Applies the addition for the active mode, then finds the affected measurement pair's
        /// index in the target set so the graph can redraw that link. Measurement and graph updates
        /// are wrapped so that a failure there still lets the OLM pages refresh and the form close
        /// with OK.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            //Get the graph 
            IOlmGraph graph = OlmGraphFactory.GetInstance().GetGraph() as IOlmGraph;
            // Stays null if neither selection list is set. IndexOf then returns -1, so the graph
            // is updated with index -1.
            MeasurementPair targetMeasurementPair = null;
            // Element mode adds sub-elements through Addsubelement. The first selected element's
            // pair then identifies the measurement to redraw.
            if (this.elementSectionManagementModel.SelectionDetails.SelectedElementList != null)
            {
                //Add new extra element on Section
                Addsubelement();
                //Get Element for updating sections
                if (this.elementSectionManagementModel.SelectionDetails.SelectedElementList != null)
                    targetMeasurementPair = (this.elementSectionManagementModel.SelectionDetails.SelectedElementList[0]).MeasurementPair;
            }
            else if (this.elementSectionManagementModel.SelectionDetails.SelectedSectionList != null)
            {
                //Add new element on Section
                if (this.elementSectionManagementModel.IsCableViewOperation)
                {
                    addNewElementOnSectionForCabelView();
                }
                else
                {
                    addNewElementOnSection();
                }

                //Get Element for updating sections
                if (this.elementSectionManagementModel.SelectionDetails.SelectedSectionList != null)
                    targetMeasurementPair = (this.elementSectionManagementModel.SelectionDetails.SelectedSectionList[0].MeasurementPair);
            }
            // List.IndexOf uses the pair's equality, so a pair that is not among the target
            // measurements yields -1. TargetMeasurements must be non-null here, or this line
            // throws.
            int measureIndex = TargetMeasurementUtility.TargetMeasurements.MeasurementPairs.IndexOf(targetMeasurementPair);
            //Update Cable view to show new paper clips
            try
            {
                //Update Measurements in FastReporter
                Field field = new Field("NewElement", string.Empty);
                // Each selected measurement receives a "NewElement" field with an empty value, so
                // every open measurement refreshes, not only the edited one.
                foreach (Ralsanex.FastReporter.ContractLayer.IMeasurement m in ServiceRepository.MeasurementWindowServices.SelectedMeasurements)
                {
                    // Any exception from this call or from the graph update is swallowed by the
                    // empty catch below, so the page refresh and close still happen.
                    m.UpdateMeasurements(field);
                }
                //Update the Graph
                if (graph != null)
                    graph.UpdateLinkView(OlmBaseFileProcessing.SelectedOlmMeasurements, measureIndex, elementId);
            }
            catch (Exception)
            { }
            //Refresh the Olm Screen
            OlmFileProcessing.UpdatePages(true);
            //Close this form
            this.DialogResult = DialogResult.OK;
            // DialogResult is set to OK before closing, so a ShowDialog caller sees OK even when
            // an update above failed.
            this.Close();
        }

        /// <summary>
        /// For each selected section, computes the measurement-specific position and locates the
        /// neighbouring link elements by index. It then unhides a hidden element covering the
        /// position, inserts by position, or inserts at the slot next to the previous element. A
        /// failure on one section shows an error box, and the loop goes on to the next section.
        /// </summary>
        private void addNewElementOnSection()
        {
            if (this.elementSectionManagementModel.SelectionDetails.SelectedSectionList != null)
            {
                foreach (Ralsanex.FastReporter.LinkViewData.Interfaces.IElement element in this.elementSectionManagementModel.SelectionDetails.SelectedSectionList)
                {
                    LinkElement insertElement = new LinkElement();
                    // Converts the shared display-unit position into this measurement's own
                    // position, which can differ per measurement, for instance when a B-to-A trace
                    // is reverted.
                    insertElement.Position = (AddElementDecider.GetElementPositionToAdd(element.MeasurementPair.PrimaryMeasurement, positionForNewElement, TargetMeasurementUtility.TargetMeasurements));

                    IElement prevElement = null;
                    //set Prevelement for perfoming analysis
                    int index = this.elementSectionManagementModel.SelectionDetails.SelectedSectionList.IndexOf(element);
                    if (this.elementSectionManagementModel.ElementPair.PreviousElements != null &&
                        this.elementSectionManagementModel.ElementPair.PreviousElements.Count > index)
                    {
                        prevElement = this.elementSectionManagementModel.ElementPair.PreviousElements[index];
                    }

                    IElement CurrElement = null;
                    //set Currentelement for perfoming analysis
                    if (this.elementSectionManagementModel.ElementPair.CurrentElements != null &&
                        this.elementSectionManagementModel.ElementPair.CurrentElements.Count > index)
                    {
                        CurrElement = this.elementSectionManagementModel.ElementPair.CurrentElements[index];
                    }

                    // Both indexes default to 0 when the neighbour is missing. IndexOf gives -1
                    // when the element is not in LinkElements, and the scan in
                    // findHiddenElementOnSection starts from these values.
                    int previousElementIndx = 0;

                    // Example: if the previous element is at index 3 and the current one at index
                    // 5, the hidden-element scan checks indexes 3, 4 and 5, and a plain insert
                    // goes to slot 4.
                    int nextElementIndx = 0;
                    try
                    {
                        //check if element is olmMeasurement 
                        if (element.MeasurementPair.PrimaryMeasurement is OlmMeasurement)
                        {
                            OlmMeasurement olmMeasurement1 = element.MeasurementPair.PrimaryMeasurement as OlmMeasurement;

                            // Both the custom-type lookup and the insert go through this analysis
                            // object, which wraps the measurement being edited.
                            var linkAnalysis = new LinkAnalysis(olmMeasurement1);

                            // Resolves elementType against this measurement's custom names first,
                            // then the built-in names, and stamps the type, splitter ratio and
                            // custom name onto insertElement.
                            GetSelectedEventType(insertElement, linkAnalysis.Measurement, this.elementType);

                            if (prevElement != null)
                            {
                                if (prevElement.IsSubElement)
                                {
                                    //get index of last element in the subelement group to which insert position element is previous
                                    previousElementIndx = olmMeasurement1.LinkElements.IndexOf(prevElement.GroupElement);
                                }
                                else
                                {
                                    // A plain element is located by its OriginalLinkElement, the
                                    // object actually stored in LinkElements.
                                    previousElementIndx = olmMeasurement1.LinkElements.IndexOf(prevElement.OriginalLinkElement);
                                }
                            }

                            if (CurrElement != null)
                            {
                                if (CurrElement.IsSubElement)
                                {
                                    // A sub-element is not itself an entry of LinkElements, so its
                                    // group element gives the list index instead.
                                    nextElementIndx = olmMeasurement1.LinkElements.IndexOf(CurrElement.GroupElement);
                                }
                                else
                                {
                                    nextElementIndx = olmMeasurement1.LinkElements.IndexOf(CurrElement.OriginalLinkElement);
                                }
                            }

                            bool performUnhideOperation;
                            BaseLinkElement unHideElement;
                            bool insertElementByPosition;
                            // When B-to-A elements are shown reverted, the previous neighbour sits
                            // at a higher list index than the current one. The scan then runs
                            // downward, for example from 6 to 4.
                            if (AddElementDecider.IsBAReverted(olmMeasurement1, TargetMeasurementUtility.TargetMeasurements))
                            {
                                this.findHiddenElementOnSectionForInvertBA(olmMeasurement1.LinkElements, insertElement.Position, previousElementIndx, nextElementIndx, out performUnhideOperation, out unHideElement, out insertElementByPosition);
                            }
                            else
                                this.findHiddenElementOnSection(olmMeasurement1.LinkElements, insertElement.Position, previousElementIndx, nextElementIndx, out performUnhideOperation, out unHideElement, out insertElementByPosition);
                            // There are three outcomes: reuse a hidden element that covers the
                            // position, insert by position when a hidden element lies in the range
                            // but none matched, or insert right next to the previous element.
                            if (performUnhideOperation && unHideElement != null)
                                linkAnalysis.UnhideLinkElement(unHideElement);
                            else if (insertElementByPosition)
                            {
                                // The by-position case passes index -1 instead of a computed slot.
                                OlmFileProcessing.InsertLinkElement(linkAnalysis, insertElement, -1);
                            }
                            else
                            {
                                // Normally the new element goes right after the previous one. With
                                // a previous index of 4, the insert index is 5.
                                int insertIndex = previousElementIndx + 1;
                                if (AddElementDecider.IsBAReverted(olmMeasurement1, TargetMeasurementUtility.TargetMeasurements))
                                {
                                    // In reverted order the "previous" element is later in the
                                    // list. Inserting at its own index (4 in the example) places
                                    // the new element before it in list order, which is after it
                                    // on screen.
                                    insertIndex = previousElementIndx;
                                }
                                OlmFileProcessing.InsertLinkElement(linkAnalysis, insertElement, insertIndex);
                            }

                            // elementId is assigned only when a previous neighbour exists.
                            // Otherwise it keeps its last value, which is 0 at the start.
                            if (prevElement != null)
                                AssignElementIdForSection(prevElement);
                        }
                        else if (element.MeasurementPair.PrimaryMeasurement is OlmBidirectionalMeasurement)
                        {
                            OlmBidirectionalMeasurement bidirectionalMeasurement1 = element.MeasurementPair.PrimaryMeasurement as OlmBidirectionalMeasurement;

                            // The bidirectional path has no reverted check, so it always scans
                            // upward and inserts at previous index + 1.
                            var linkAnalysis = new BidirectionalLinkAnalysis(bidirectionalMeasurement1);

                            GetSelectedEventType(insertElement, linkAnalysis.Measurement, this.elementType);

                            if (prevElement != null)
                            {
                                if (prevElement.IsSubElement)
                                {
                                    //get index of last element in the subelement group to which insert position element is previous
                                    previousElementIndx = bidirectionalMeasurement1.LinkElements.IndexOf(prevElement.GroupElement);
                                }
                                else
                                {
                                    previousElementIndx = bidirectionalMeasurement1.LinkElements.IndexOf(prevElement.OriginalLinkElement);
                                }
                            }

                            if (CurrElement != null)
                            {
                                if (CurrElement.IsSubElement)
                                {
                                    nextElementIndx = bidirectionalMeasurement1.LinkElements.IndexOf(CurrElement.GroupElement);
                                }
                                else
                                {
                                    nextElementIndx = bidirectionalMeasurement1.LinkElements.IndexOf(CurrElement.OriginalLinkElement);
                                }
                            }

                            bool performUnhideOperation;
                            BaseLinkElement unHideElement;
                            bool insertElementByPosition;
                            // The same scan as the single-direction case, run over the
                            // bidirectional measurement's link elements.
                            this.findHiddenElementOnSection(bidirectionalMeasurement1.LinkElements,
                                                            insertElement.Position, previousElementIndx, nextElementIndx,
                                                            out performUnhideOperation, out unHideElement, out insertElementByPosition);

                            // The bidirectional analysis inserts directly, without going through
                            // OlmFileProcessing. The overload without an index is the by-position
                            // insert.
                            if (performUnhideOperation && unHideElement != null)
                                linkAnalysis.UnhideLinkElement(unHideElement);
                            else if (insertElementByPosition)
                                linkAnalysis.InsertLinkElement(insertElement);
                            else
                                linkAnalysis.InsertLinkElement(insertElement, previousElementIndx + 1);

                            if (prevElement != null)
                                AssignElementIdForSection(prevElement);
                        }
                    }
                    catch (Exception ex)
                    {
                        // The failure is traced and reported to the user, and the outer loop
                        // continues with the next section.
                        Trace.WriteLine("Error in OLM Plug " + ex.Message);
                        MessageBox.Show(ServiceRepository.HaViewControllerService.MainForm,
                            Ralsanex.FastReporter.iOLM.Properties.Resources.Element_Add_Fail,
                            Application.ProductName,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Error);
                    }

                }
            }
        }

        /// <summary>
        /// Checks every element from previousElementIndx up to nextElementIndx inclusive and stops
        /// at the first one holding a hidden sub-element that covers insertPosition. If
        /// previousElementIndx is greater than nextElementIndx, nothing is checked and all three
        /// outputs stay false or null.
        /// </summary>
        private void findHiddenElementOnSection(LinkElementCollection elementList, double insertPosition, int previousElementIndx, int nextElementIndx, out bool performUnhideOperation, out BaseLinkElement unHideElement, out bool insertElementByPosition)
        {
            // All outputs are reset first, because CheckHiddenElementsForSection only ever sets
            // them to true and never clears them.
            performUnhideOperation = false;
            unHideElement = null;
            insertElementByPosition = false;
            for (int index = previousElementIndx; index <= nextElementIndx; index++)
            {
                if (CheckHiddenElementsForSection(elementList, insertPosition, ref performUnhideOperation, ref unHideElement, ref insertElementByPosition, index))
                {
                    break;
                }
            }

        }

        /// <summary>
        /// Inspects the element at index. If it has sub-elements, each hidden one gets a tolerance
        /// window around its position, and the first window containing insertPosition is chosen for
        /// unhiding. Any hidden element, sub or plain, sets insertElementByPosition even without a
        /// match. The method returns true only when a sub-element was chosen, which stops the
        /// caller's scan.
        /// </summary>
        private static bool CheckHiddenElementsForSection(LinkElementCollection elementList, double insertPosition,
            ref bool performUnhideOperation, ref BaseLinkElement unHideElement, ref bool insertElementByPosition,
            int index)
        {
            bool result = false;
            if (elementList[index].SubLinkElements.Count > 0)
            {
                bool elementFound = false;
                // The span from the first to the last sub-element. It is 0 for a single
                // sub-element, and it is 0 or negative when positions are not in ascending order.
                double avgValue =
                    elementList[index].SubLinkElements[elementList[index].SubLinkElements.Count - 1].Position -
                    elementList[index].SubLinkElements[0].Position;
                double avgSubelementDistance = 0.0;
                if (avgValue > 0)
                {
                    // The span is divided by the count, not by the number of gaps. Example: subs
                    // at 100, 110 and 130 give a span of 30 and 30 / 3 = 10.0.
                    avgSubelementDistance = Math.Round(avgValue / (elementList[index].SubLinkElements.Count), 1);
                }
                double beforeValue = 0.0;
                double afterValue = 0.0;
                // Windows for the example (avg 10): first sub [100, 110] (nothing before it),
                // middle sub [100, 120], last sub [120, 130] (nothing after it). An insert at 105
                // with the first sub hidden selects the first sub.
                for (int subIndex = 0; subIndex < elementList[index].SubLinkElements.Count; subIndex++)
                {
                    //Work around calculation for past end of fiber
                    if (subIndex == 0)
                        afterValue = avgSubelementDistance;
                    else if (subIndex == (elementList[index].SubLinkElements.Count - 1))
                    {
                        // The last sub-element only reaches backward. afterValue is reset here
                        // because it may still hold the previous iteration's value.
                        beforeValue = avgSubelementDistance;
                        afterValue = 0.0;
                    }
                    else
                    {
                        beforeValue = avgSubelementDistance;
                        afterValue = avgSubelementDistance;
                    }

                    // Visible sub-elements are skipped entirely. Only hidden ones can be reused or
                    // trigger by-position insertion.
                    if (elementList[index].SubLinkElements[subIndex].Hidden)
                    {
                        insertElementByPosition = true;
                        // Both window bounds are rounded to one decimal, but insertPosition is
                        // not. An insert at 110.04 therefore falls outside a window whose upper
                        // bound rounds to 110.0.
                        if (Math.
                                Round(
                                    (elementList[index].SubLinkElements[subIndex].Position - (beforeValue)), 1)
                            <= insertPosition
                            &&
                            insertPosition
                            <= Math.
                                Round(
                                    (elementList[index].SubLinkElements[subIndex].Position +
                                     (afterValue)),
                                    1))
                        {
                            unHideElement = elementList[index].SubLinkElements[subIndex];
                            performUnhideOperation = true;
                            elementFound = true;
                            break;
                        }
                    }
                }
                // No match returns false, even though insertElementByPosition may have been set,
                // so the caller goes on to the next index.
                if (elementFound)
                {
                    result = true;
                    return result;
                }
            }
            else
            {
                // An element without sub-elements cannot be unhidden here. Its being hidden only
                // switches the insert to by-position mode.
                if (elementList[index].Hidden)
                {
                    insertElementByPosition = true; //if element is hiden insert element by position
                }
            }
            return result;
        }

        /// <summary>
        /// Mirror of findHiddenElementOnSection for reverted B-to-A order: it scans downward from
        /// previousElementIndx to nextElementIndx inclusive. If previousElementIndx is less than
        /// nextElementIndx, nothing is checked.
        /// </summary>
        private void findHiddenElementOnSectionForInvertBA(LinkElementCollection elementList, double insertPosition, int previousElementIndx, int nextElementIndx, out bool performUnhideOperation, out BaseLinkElement unHideElement, out bool insertElementByPosition)
        {
            performUnhideOperation = false;
            unHideElement = null;
            insertElementByPosition = false;

            for (int index = previousElementIndx; index >= nextElementIndx; index--)
            {
                if (CheckHiddenElementsForSection(elementList, insertPosition, ref performUnhideOperation, ref unHideElement, ref insertElementByPosition, index))
                {
                    break;
                }
            }

        }
        /// <summary>
        /// Reads the bidirectional measurement's custom names for the five customisable types and
        /// resolves the chosen text against them. The logic is the same as the OlmMeasurement
        /// overload.
        /// </summary>
        private void GetSelectedEventType(LinkElement insertElement, OlmBidirectionalMeasurement bdrmeasurement, string strNewElementType)
        {
            string[] customConnectors = bdrmeasurement.CustomElements.GetNames(LinkElementType.Connector);
            string[] customSplice = bdrmeasurement.CustomElements.GetNames(LinkElementType.Splice);
            string[] customCoupler = bdrmeasurement.CustomElements.GetNames(LinkElementType.Coupler);
            string[] customSplitter = bdrmeasurement.CustomElements.GetNames(LinkElementType.Splitter);
            string[] customUnbalancedSplitter = bdrmeasurement.CustomElements.GetNames(LinkElementType.UnbalancedSplitter);
            GetInsertLinkElementType(insertElement, strNewElementType, customConnectors, customSplice, customCoupler, customSplitter, customUnbalancedSplitter);
        }

        /// <summary>
        /// Single-direction counterpart of the overload above, reading this measurement's own
        /// custom element names.
        /// </summary>
        private void GetSelectedEventType(LinkElement insertElement, OlmMeasurement olmmeasurement, string strNewElementType)
        {
            string[] customConnectors = olmmeasurement.CustomElements.GetNames(LinkElementType.Connector);
            string[] customSplice = olmmeasurement.CustomElements.GetNames(LinkElementType.Splice);
            string[] customCoupler = olmmeasurement.CustomElements.GetNames(LinkElementType.Coupler);
            string[] customSplitter = olmmeasurement.CustomElements.GetNames(LinkElementType.Splitter);
            string[] customUnbalancedSplitter = olmmeasurement.CustomElements.GetNames(LinkElementType.UnbalancedSplitter);
            GetInsertLinkElementType(insertElement, strNewElementType, customConnectors, customSplice, customCoupler, customSplitter, customUnbalancedSplitter);
        }

        /// <summary>
        /// Custom names take priority. Only when the text matches none of them is it parsed as a
        /// built-in type by UpdateElementType.
        /// </summary>
        private void GetInsertLinkElementType(LinkElement insertElement, string strNewElementType, string[] customConnectors, string[] customSplice, string[] customCoupler, string[] customSplitter, string[] customUnbalancedSplitter)
        {
            if (!CheckCustomElementType(insertElement, strNewElementType, customConnectors,
                customSplice, customCoupler, customSplitter, customUnbalancedSplitter))
            {
                UpdateElementType(insertElement, strNewElementType);
            }
        }

        /// <summary>
        /// Checks connectors, splices, couplers, splitters and unbalanced splitters in that order,
        /// and the first exact match wins. A name defined both as a connector and as a splice
        /// therefore resolves to Connector. When nothing matches it returns false with Connector
        /// and an empty name as placeholders.
        /// </summary>
        private bool CheckCustomElementType(string strNewElementType, string[] customConnectors,
            string[] customSplice, string[] customCoupler, string[] customSplitter, string[] customUnbalancedSplitter, out LinkElementType customElementType, out string customElementName)
        {
            customElementType = LinkElementType.Connector;
            customElementName = string.Empty;
            if (customConnectors.Length != 0)
            {
                foreach (string item in customConnectors)
                {
                    if (item == strNewElementType)
                    {
                        customElementType = LinkElementType.Connector;
                        customElementName = strNewElementType;
                        return true;
                    }
                }
            }
            if (customSplice.Length != 0)
            {
                foreach (string item in customSplice)
                {
                    if (item == strNewElementType)
                    {
                        customElementType = LinkElementType.Splice;
                        customElementName = strNewElementType;
                        return true;
                    }
                }
            }
            if (customCoupler.Length != 0)
            {
                foreach (string item in customCoupler)
                {
                    if (item == strNewElementType)
                    {
                        customElementType = LinkElementType.Coupler;
                        customElementName = strNewElementType;
                        return true;
                    }
                }
            }
            if (customSplitter.Length != 0)
            {
                foreach (string item in customSplitter)
                {
                    if (item == strNewElementType)
                    {
                        customElementType = LinkElementType.Splitter;
                        customElementName = strNewElementType;
                        return true;
                    }
                }
            }
            if (customUnbalancedSplitter.Length != 0)
            {
                foreach (string item in customUnbalancedSplitter)
                {
                    if (item == strNewElementType)
                    {
                        customElementType = LinkElementType.UnbalancedSplitter;
                        customElementName = strNewElementType;
                        return true;
                    }
                }
            }

            return false;
        }
        /// <summary>
        /// Applies a custom match to linkElement. A custom splitter always gets ratio 2, and
        /// TwoByNSplitter is left as it was. Without a match, the element is not touched.
        /// </summary>
        private bool CheckCustomElementType(LinkElement linkElement, string strNewElementType,
            string[] customConnectors, string[] customSplice, string[] customCoupler, string[] customSplitter, string[] customUnbalancedSplitter)
        {
            LinkElementType elementType;
            string elementName;
            bool result = CheckCustomElementType(strNewElementType, customConnectors,
                customSplice, customCoupler, customSplitter, customUnbalancedSplitter, out elementType, out elementName);
            if (result)
            {
                linkElement.Type = elementType;
                linkElement.CustomElementName = elementName;
                if (elementType == LinkElementType.Splitter)
                {
                    linkElement.SplitterRatio = 2;
                }
            }
            return result;
        }
        /// <summary>
        /// Maps display text to a built-in type. Most types need an exact match with their resource
        /// string, while the splitter is found by containment and its ratio is parsed from the
        /// text. Text matching nothing falls back to Connector with ratio 0.
        /// </summary>
        private LinkElementType GetElementType(string strNewElementType, out int splitterRatio, out bool twoByNSplitter)
        {
            splitterRatio = 0;
            twoByNSplitter = false;

            if (strNewElementType == Ralsanex.FastReporter.iOLM.Properties.Resources.ElementType_Connector)
            {
                return LinkElementType.Connector;
            }
            else if (strNewElementType == Ralsanex.FastReporter.iOLM.Properties.Resources.ELEMENTTYPE_MICROBEND)
            {
                return LinkElementType.MicroBend;
            }
            else if (strNewElementType == Ralsanex.FastReporter.iOLM.Properties.Resources.ElementType_Splice)
            {
                return LinkElementType.Splice;
            }
            else if (strNewElementType == Ralsanex.FastReporter.iOLM.Properties.Resources.ElementType_OutOfRange)
            {
                return LinkElementType.OutOfRange;
            }
            else if (strNewElementType == Ralsanex.FastReporter.iOLM.Properties.Resources.Unknown)
            {
                return LinkElementType.Unknown;
            }
            else if (strNewElementType == Ralsanex.FastReporter.iOLM.Properties.Resources.UnbalancedSplitter)
            {
                return LinkElementType.UnbalancedSplitter;
            }
            else if (strNewElementType == Ralsanex.FastReporter.iOLM.Properties.Resources.Coupler)
            {
                return LinkElementType.Coupler;
            }
            else if (strNewElementType.Contains(Ralsanex.FastReporter.iOLM.Properties.Resources.ElementType_Splitter))
            {
                // With S as the splitter resource text, "S 2:16" leaves "16" after the prefix is
                // removed, giving ratio 16 and a 2xN splitter, while "S 1:8" gives ratio 8.
                // int.Parse throws FormatException if the remaining text is not a plain integer.
                if (strNewElementType.Contains("2:"))
                {
                    splitterRatio = int.Parse(strNewElementType.Replace(Ralsanex.FastReporter.iOLM.Properties.Resources.ElementType_Splitter + " 2:", string.Empty));
                    twoByNSplitter = true;
                }
                else
                {
                    splitterRatio = int.Parse(strNewElementType.Replace(Ralsanex.FastReporter.iOLM.Properties.Resources.ElementType_Splitter + " 1:", string.Empty));
                    twoByNSplitter = false;
                }
                return LinkElementType.Splitter;
            }
            else
            {
                return LinkElementType.Connector;
            }


        }


        /// <summary>
        /// Writes the type, ratio and 2xN flag together. Any non-splitter type therefore has ratio
        /// 0 and TwoByNSplitter false.
        /// </summary>
        private void UpdateElementType(LinkElement insertElement, string strNewElementType)
        {
            int splitterRatio = 0;
            bool twoByNSplitter = false;

            insertElement.Type = GetElementType(strNewElementType, out splitterRatio, out twoByNSplitter);

            insertElement.SplitterRatio = splitterRatio;
            insertElement.TwoByNSplitter = twoByNSplitter;
        }

        /// <summary>
        /// Element mode. Each selected element on a first, last or first-last span is changed
        /// through AddSubElement, and its measurement is remembered. Elements on other spans only
        /// add an error line to informationMessage. In cable view, every other target measurement
        /// then gets a plain insert at the reference position.
        /// </summary>
        private void Addsubelement()
        {
            string customElementName = string.Empty;
            bool is2NSplitter = false;
            LinkAnalysis linkAnalysis = null;
            BidirectionalLinkAnalysis bdrLinkAnalysis = null;
            LinkElementCollection allowedChanges = null;
            string informationMessage = String.Empty;
            List<OlmMeasurement> olmMeasurementList = new List<OlmMeasurement>();
            List<OlmBidirectionalMeasurement> olmBdrMeasurementList = new List<OlmBidirectionalMeasurement>();
            double elementRefPosition = 0.0;

            if (this.elementSectionManagementModel.SelectionDetails.SelectedElementList != null)
            {
                //apply flowchart constraints for single link view
                foreach (Ralsanex.FastReporter.LinkViewData.Interfaces.IElement element in this.elementSectionManagementModel.SelectionDetails.SelectedElementList)
                {
                    // Tests the span flags bitwise, so an element carrying any of the three flags
                    // qualifies even when other flags are also set.
                    if ((element.SpanInfo & SpanInfo.FirstLastSpan) == SpanInfo.FirstLastSpan || (element.SpanInfo & SpanInfo.FirstSpan) == SpanInfo.FirstSpan || (element.SpanInfo & SpanInfo.LastSpan) == SpanInfo.LastSpan)
                    {
                        // Overwritten by each qualifying element, so the last one's position is
                        // used for the cable-view inserts. If none qualifies, it stays 0.0, and
                        // those inserts need a start position below 0.
                        elementRefPosition = element.Position.Value;
                        AddSubElement(ref customElementName, ref is2NSplitter, ref linkAnalysis, ref bdrLinkAnalysis, ref allowedChanges, element);
                        if (element.MeasurementPair.PrimaryMeasurement is OlmMeasurement)
                        {
                            // The lists prevent a measurement from being changed twice: once here,
                            // and again by the cable-view pass below.
                            if (!olmMeasurementList.Contains(element.MeasurementPair.PrimaryMeasurement as OlmMeasurement))
                            {
                                olmMeasurementList.Add(element.MeasurementPair.PrimaryMeasurement as OlmMeasurement);
                            }
                        }
                        else if (element.MeasurementPair.PrimaryMeasurement is OlmBidirectionalMeasurement)
                        {
                            if (!olmBdrMeasurementList.Contains(element.MeasurementPair.PrimaryMeasurement as OlmBidirectionalMeasurement))
                            {
                                olmBdrMeasurementList.Add(element.MeasurementPair.PrimaryMeasurement as OlmBidirectionalMeasurement);
                            }
                        }
                    }
                    else
                    {
                        if (this.elementSectionManagementModel.SelectionDetails.SelectedElementList.Count > 0)
                        {

                            string iOLM = element.MeasurementPair.PrimaryMeasureDetails.Identifiers;
                            // Adds this element's measurement identifiers, formatted into the
                            // resource message, to the accumulated text.
                            informationMessage = OlmFileProcessing.DialogResult(informationMessage,
                                string.Format(Ralsanex.FastReporter.iOLM.Properties.Resources.Message_InsertElementError,
                                              iOLM));
                        }
                    }
                }

                // In cable view, the addition is repeated on all target measurements that were not
                // already changed through a selected element.
                if (this.elementSectionManagementModel.IsCableViewOperation)
                {
                    if (TargetMeasurementUtility.TargetMeasurements != null)
                    {
                        List<MeasurementPair> measurements = TargetMeasurementUtility.TargetMeasurements.MeasurementPairs;
                        if (measurements != null)
                        {
                            //apply flowchart constraints for link view
                            foreach (MeasurementPair measurementPair in measurements)
                            {
                                // Each measurement is isolated, so one that throws does not stop
                                // the rest. Its error line is recorded only when more than one
                                // measurement is involved.
                                try
                                {
                                    if (measurementPair.PrimaryMeasurement is OlmMeasurement)
                                    {
                                        if (!olmMeasurementList.Contains(measurementPair.PrimaryMeasurement as OlmMeasurement))
                                        {
                                            OlmMeasurement olmMeasurement = measurementPair.PrimaryMeasurement as OlmMeasurement;
                                            //retreiving all the elements from selected olmmeasurement inside LinkView
                                            AddiOlmSubElementForCabelView(elementRefPosition,
                                                                          olmMeasurement);
                                        }
                                    }

                                    else if (measurementPair.PrimaryMeasurement is OlmBidirectionalMeasurement)
                                    {
                                        if (!olmBdrMeasurementList.Contains(measurementPair.PrimaryMeasurement as OlmBidirectionalMeasurement))
                                        {
                                            OlmBidirectionalMeasurement olmBdrMeasurement =
                                                measurementPair.PrimaryMeasurement as OlmBidirectionalMeasurement;
                                            //retreiving all the elements from selected olmbdrmeasurement inside LinkView
                                            AddBdrSubElementForCabelView(elementRefPosition,
                                                                         olmBdrMeasurement);
                                        }
                                    }
                                }
                                catch (Exception)
                                {
                                    //try catch added to add element if any attribute of element is missing in any measurement
                                    if (measurements.Count > 1)
                                    {
                                        string iOLM = measurementPair.PrimaryMeasureDetails.Identifiers;
                                        informationMessage = OlmFileProcessing.DialogResult(informationMessage,
                                                                                            string.Format(
                                                                                                Ralsanex.FastReporter.iOLM.Properties.Resources.Message_InsertElementError,
                                                                                                              iOLM));
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Inserts the chosen sub-element type into a bidirectional measurement at elementPosition,
        /// but only strictly between the link start and the link end. Example: with start 0 and end
        /// 1500, a position of 1500 inserts nothing.
        /// </summary>
        private void AddBdrSubElementForCabelView(double elementPosition, OlmBidirectionalMeasurement olmBdrMeas)
        {
            double startElementPosition = 0.0;
            double endElementPosition = 0.0;

            //find out start and end element position
            foreach (var linkElement in olmBdrMeas.LinkElements)
            {
                // Matches on the status text. Every element whose text contains the start name
                // overwrites the value, so the last such element sets the start.
                if (linkElement.Status.ToString().Contains(LinkElementStatus.LinkStart.ToString()))
                {
                    startElementPosition = linkElement.Position;
                }
                if (linkElement.Status.ToString().Contains(LinkElementStatus.LinkEnd.ToString()) || linkElement.Status.ToString().Contains(LinkElementStatus.NotOnLink.ToString()))
                {
                    // The first end or not-on-link element found sets the end. An element sitting
                    // exactly at 0.0 does not lock it, so a later match can still replace it.
                    if (endElementPosition == 0.0)
                    {
                        endElementPosition = linkElement.Position;
                    }
                }
            }
            //if no end or pastend marker element found
            if (endElementPosition == 0.0 && olmBdrMeas.LinkElements.Count > 0)
            {
                // Falls back to the last element's position when no end marker gave a nonzero
                // value. With an empty list the end stays 0.0, and no position passes the check.
                endElementPosition = olmBdrMeas.LinkElements[olmBdrMeas.LinkElements.Count - 1].Position;
            }

            if ((startElementPosition < (elementPosition) && (elementPosition) < endElementPosition))
            {
                BidirectionalLinkAnalysis linkAnalysis = null;
                LinkElement insertElement=new LinkElement() ;
                insertElement.Position = elementPosition;

                linkAnalysis = new BidirectionalLinkAnalysis(olmBdrMeas);
                GetSelectedEventType(insertElement, linkAnalysis.Measurement, this.subElementType);
                // The overload without an index places the element by its position.
                linkAnalysis.InsertLinkElement(insertElement);
            }
        }

        /// <summary>
        /// Single-direction counterpart of AddBdrSubElementForCabelView. The start and end bounds
        /// are checked against the unconverted position, and only B-to-A measurements then have the
        /// position converted before the insert.
        /// </summary>
        private void AddiOlmSubElementForCabelView(double elementPosition, OlmMeasurement olmMeas)
        {
            double startElementPosition = 0.0;
            double endElementPosition = 0.0;

            //find out start and end element position
            foreach (var linkElement in olmMeas.LinkElements)
            {
                if (linkElement.Status.ToString().Contains(LinkElementStatus.LinkStart.ToString()))
                {
                    startElementPosition = linkElement.Position;
                }
                if (linkElement.Status.ToString().Contains(LinkElementStatus.LinkEnd.ToString()) || linkElement.Status.ToString().Contains(LinkElementStatus.NotOnLink.ToString()))
                {
                    if (endElementPosition == 0.0)
                    {
                        endElementPosition = linkElement.Position;
                    }
                }
            }
            //if no end or pastend marker element found
            if (endElementPosition == 0.0 && olmMeas.LinkElements.Count > 0)
            {
                endElementPosition = olmMeas.LinkElements[olmMeas.LinkElements.Count - 1].Position;

            }
            if ((startElementPosition < (elementPosition) && (elementPosition) < endElementPosition))
            {
                LinkAnalysis linkAnalysis = null;
                LinkElement insertElement = new LinkElement();

                // Only B-to-A measurements are mapped. The position is first converted from meters
                // into the application's distance unit, because GetElementPositionToAdd
                // takes a display-unit value here.
                if (olmMeas.TestMetadata.FiberInformation != null && olmMeas.TestMetadata.FiberInformation.LocationsDirection == LocationsDirection.BToA)
                {
                    elementPosition = AddElementDecider.GetElementPositionToAdd((IMeasure)olmMeas, Ralsanex.Kernos.Convert.ToUnit(elementPosition, Ralsanex.Kernos.Unit.m, ServiceRepository.ApplicationSetting.DistanceUnit), TargetMeasurementUtility.TargetMeasurements);
                }

                insertElement.Position = elementPosition;

                linkAnalysis = new LinkAnalysis(olmMeas);
                GetSelectedEventType(insertElement, linkAnalysis.Measurement, this.subElementType);

                // Passes index -1 so the element is placed by position, as in the section-mode
                // by-position case.
                OlmFileProcessing.InsertLinkElement(linkAnalysis, insertElement, -1);
            }
        }

        /// <summary>
        /// Resolves the chosen type, builds the analysis for the measurement's kind, and asks it
        /// for the allowed changes of the element's original link element. Each change with at
        /// least two sub-elements is routed by its first sub-element: before the change position
        /// goes to the before path, otherwise to the after path. The ref parameters hand the
        /// analyses back to the caller.
        /// </summary>
        private int AddSubElement(ref string customElementName, ref bool is2NSplitter, ref LinkAnalysis linkAnalysis, ref BidirectionalLinkAnalysis bdrLinkAnalysis, ref LinkElementCollection allowedChanges, Ralsanex.FastReporter.LinkViewData.Interfaces.IElement element)
        {
            int splitterRatio;
            var changeElement = element.OriginalLinkElement;
            LinkElementType newElementType = GetAddElementType(this.subElementType, out splitterRatio, out customElementName, out is2NSplitter, element);
            // Stays at its default for bidirectional measurements. Only the single-direction
            // branch reads a direction, and that branch requires FiberInformation to be non-null.
            LocationsDirection measurementDirection = default(LocationsDirection);
            if (element.MeasurementPair.PrimaryMeasurement is OlmMeasurement)
            {
                OlmMeasurement olmGenericMeasurement = element.MeasurementPair.PrimaryMeasurement as OlmMeasurement;
                measurementDirection = olmGenericMeasurement.TestMetadata.FiberInformation.LocationsDirection;
                linkAnalysis = new LinkAnalysis(olmGenericMeasurement);
                allowedChanges = linkAnalysis.GetAllowedLinkElementChanges(changeElement);
            }
            else if (element.MeasurementPair.PrimaryMeasurement is OlmBidirectionalMeasurement)
            {
                OlmBidirectionalMeasurement olmBdrGenericMeasurement = element.MeasurementPair.PrimaryMeasurement as OlmBidirectionalMeasurement;
                bdrLinkAnalysis = new BidirectionalLinkAnalysis(olmBdrGenericMeasurement);
                // Cleared explicitly so the helpers further down take the bidirectional branch.
                // The ref value could still hold the analysis from a previous single-direction
                // element.
                linkAnalysis = null;
                allowedChanges = bdrLinkAnalysis.GetAllowedLinkElementChanges(changeElement);
            }

            foreach (LinkElement change in allowedChanges)
            {
                // Changes with fewer than two sub-elements are ignored. This guarantees that
                // SubLinkElements[1] exists in AddElementAfter.
                if (change.SubLinkElements.Count >= 2)
                {
                    if (change.SubLinkElements[0].Position < change.Position)
                    {
                        AddElementBefore(splitterRatio, customElementName, is2NSplitter, linkAnalysis, bdrLinkAnalysis, element, newElementType, change, measurementDirection);
                    }
                    else
                    {
                        AddElementAfter(splitterRatio, customElementName, is2NSplitter, linkAnalysis, bdrLinkAnalysis, element, newElementType, change, measurementDirection);
                    }
                }
            }
            return splitterRatio;
        }

        /// <summary>
        /// Applies change only if the decider allows an after-insert for this side, direction and
        /// reversal, the group starts at or after the change position, and the second sub-element
        /// has the wanted type and custom name. Splitters also need a matching ratio and 2xN flag,
        /// or a matching custom name.
        /// </summary>
        private void AddElementAfter(int splitterRatio, string customElementName, bool is2NSplitter, LinkAnalysis linkAnalysis, BidirectionalLinkAnalysis bdrLinkAnalysis, Ralsanex.FastReporter.LinkViewData.Interfaces.IElement element, LinkElementType subLinkElementType, LinkElement change, LocationsDirection measurementDirection)
        {
            OlmMeasurement generic = null;
            if (linkAnalysis != null)
            {
                generic = linkAnalysis.Measurement;
            }
            // generic is null for bidirectional measurements, and IsBAReverted receives that null.
            if (AddElementDecider.CheckIfAddAfterIsAllowed(addSubElemntBeforeAfter, measurementDirection, AddElementDecider.IsBAReverted(generic, TargetMeasurementUtility.TargetMeasurements))
                && change.SubLinkElements[0].Position >= change.Position
                && change.SubLinkElements[1].Type == subLinkElementType
                && change.SubLinkElements[1].CustomElementName == customElementName)
            {
                if (change.SubLinkElements[1].Type != LinkElementType.Splitter)
                {
                    if (this.elementSectionManagementModel.SelectionDetails.SelectedElementList != null)
                    {
                        // For non-splitters the id is assigned before the change, while the
                        // splitter branch below assigns it after. Both read only the selection,
                        // not the changed measurement.
                        AssignElementIdForElements(AddSubElementBeforAfter.After, measurementDirection, AddElementDecider.IsBAReverted(generic, TargetMeasurementUtility.TargetMeasurements));

                        if (element.IsSubElement)
                        {
                            PerformAnalysisForSubElement(linkAnalysis, bdrLinkAnalysis, element, change);
                        }
                        else
                        {
                            PerformAnalysisForPlainElement(linkAnalysis, bdrLinkAnalysis, element, change);
                        }
                    }
                }
                else if (change.SubLinkElements[change.SubLinkElements.Count - 1].SplitterRatio == splitterRatio
                && (change.SubLinkElements[change.SubLinkElements.Count - 1].TwoByNSplitter == is2NSplitter)
                || (!string.IsNullOrEmpty(customElementName) && change.SubLinkElements[change.SubLinkElements.Count - 1].CustomElementName == customElementName))
                {
                    if (this.elementSectionManagementModel.SelectionDetails.SelectedElementList != null)
                    {
                        if (element.IsSubElement)
                        {
                            PerformAnalysisForSubElement(linkAnalysis, bdrLinkAnalysis, element, change);
                        }
                        else
                        {
                            PerformAnalysisForPlainElement(linkAnalysis, bdrLinkAnalysis, element, change);
                        }

                        AssignElementIdForElements(AddSubElementBeforAfter.After, measurementDirection, AddElementDecider.IsBAReverted(generic, TargetMeasurementUtility.TargetMeasurements));
                    }
                }
            }
        }

        /// <summary>
        /// Before-side counterpart of AddElementAfter. It checks the first sub-element's type and
        /// custom name, and for splitters compares the first sub-element's ratio and 2xN flag. The
        /// custom-name alternative, however, checks the last sub-element.
        /// </summary>
        private void AddElementBefore(int splitterRatio, string customElementName, bool is2NSplitter, LinkAnalysis linkAnalysis, BidirectionalLinkAnalysis bdrLinkAnalysis, Ralsanex.FastReporter.LinkViewData.Interfaces.IElement element, LinkElementType subLinkElementType, LinkElement change, LocationsDirection measurementDirection)
        {
            OlmMeasurement generic = null;
            if (linkAnalysis != null)
            {
                generic = linkAnalysis.Measurement;
            }
            if (AddElementDecider.CheckIfAddBeforeIsAllowed(addSubElemntBeforeAfter, measurementDirection, AddElementDecider.IsBAReverted(generic, TargetMeasurementUtility.TargetMeasurements))
                && change.SubLinkElements[0].Type == subLinkElementType
                && change.SubLinkElements[0].CustomElementName == customElementName)
            {
                if (change.SubLinkElements[0].Type != LinkElementType.Splitter)
                {
                    if (element.IsSubElement)
                    {
                        PerformAnalysisForSubElement(linkAnalysis, bdrLinkAnalysis, element, change);
                    }
                    else
                    {
                        PerformAnalysisForPlainElement(linkAnalysis, bdrLinkAnalysis, element, change);
                    }

                    if (this.elementSectionManagementModel.SelectionDetails.SelectedElementList != null)
                        AssignElementIdForElements(AddSubElementBeforAfter.Before, measurementDirection, AddElementDecider.IsBAReverted(generic, TargetMeasurementUtility.TargetMeasurements));
                }
                else if (change.SubLinkElements[0].SplitterRatio == splitterRatio
                    && (change.SubLinkElements[0].TwoByNSplitter == is2NSplitter)
                    || (!string.IsNullOrEmpty(customElementName) && change.SubLinkElements[change.SubLinkElements.Count - 1].CustomElementName == customElementName))
                {

                    if (element.IsSubElement)
                    {
                        PerformAnalysisForSubElement(linkAnalysis, bdrLinkAnalysis, element, change);
                    }
                    else
                    {
                        PerformAnalysisForPlainElement(linkAnalysis, bdrLinkAnalysis, element, change);
                    }

                    if (this.elementSectionManagementModel.SelectionDetails.SelectedElementList != null)
                        AssignElementIdForElements(AddSubElementBeforAfter.Before, measurementDirection, AddElementDecider.IsBAReverted(generic, TargetMeasurementUtility.TargetMeasurements));

                }
            }
        }

        /// <summary>
        /// A plain element is replaced through its OriginalLinkElement, using the single-direction
        /// analysis when it is present and the bidirectional one otherwise.
        /// </summary>
        private void PerformAnalysisForPlainElement(LinkAnalysis linkAnalysis, BidirectionalLinkAnalysis bdrLinkAnalysis, Ralsanex.FastReporter.LinkViewData.Interfaces.IElement element, LinkElement change)
        {
            if (linkAnalysis != null)
                linkAnalysis.ChangeLinkElement(element.OriginalLinkElement, change);
            else
                bdrLinkAnalysis.ChangeLinkElement(element.OriginalLinkElement, change);
        }

        /// <summary>
        /// A sub-element is first resolved to the actual sub-element inside its group, and the
        /// change is applied to that object.
        /// </summary>
        private void PerformAnalysisForSubElement(LinkAnalysis linkAnalysis, BidirectionalLinkAnalysis bdrLinkAnalysis, Ralsanex.FastReporter.LinkViewData.Interfaces.IElement element, LinkElement change)
        {
            if (linkAnalysis != null)
                linkAnalysis.ChangeLinkElement(OtdrOlmElementsOperations.GetActualSubElementInGroup(element), change);
            else
                bdrLinkAnalysis.ChangeLinkElement(OtdrOlmElementsOperations.GetActualSubElementInGroup(element), change);
        }
        /// <summary>
        /// Builds the grid for whichever mode the selection implies. With neither list set, no
        /// field is created and the grid stays empty.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {


            List<string> comboListElements = new List<string>();
            if (this.elementSectionManagementModel.SelectionDetails.SelectedElementList != null)
            {
                LoadAddSubElementForm(comboListElements);
            }
            else if (this.elementSectionManagementModel.SelectionDetails.SelectedSectionList != null)
            {
                comboListElements = loadAddNewElementOnSection(comboListElements);

            }
        }

        /// <summary>
        /// Section mode. It builds a position field bounded by the previous and current neighbours,
        /// both converted to the display unit, with the midpoint as default. It then builds a type
        /// list chosen by the kinds of measurements involved and extends it with their custom
        /// names. A direction temporarily changed for reverted measurements is restored at the end.
        /// </summary>
        private List<string> loadAddNewElementOnSection(List<string> comboListElements)
        {
            FieldCollection newElementDetails = new FieldCollection();
            double elementPrevPosition = 0.0;
            double elementCurPosition = 0.0;

            LocationsDirection direction;
            bool isReverted;
            // Requires at least one previous element. The direction and reversal flag it returns
            // are used at the end to restore the measurement's direction.
            OlmFileProcessing.VerifyDirectionForRevertedMeasurements(this.elementSectionManagementModel.ElementPair.PreviousElements[0], out direction, out isReverted);

            IElement prevElement = this.elementSectionManagementModel.ElementPair.PreviousElements[0];
            IElement currentElement = this.elementSectionManagementModel.ElementPair.CurrentElements[0];
            if (prevElement != null)
            {

                // A NaN or infinite position means the element has no usable distance. A
                // sub-element then uses the preceding sub-element in its group instead, and
                // anything else leaves the lower bound at 0.
                if (!(double.IsNaN(prevElement.OriginalLinkElement.Position) || double.IsInfinity(prevElement.OriginalLinkElement.Position)))
                {
                    BidirectionalLinkAnalysis.GetRevertedLinkElementPosition(prevElement.OriginalLinkElement, prevElement.MeasurementPair.PrimaryMeasureDetails.LinkLength.Value);
                    elementPrevPosition = Ralsanex.Kernos.Convert.ToUnit(AddElementDecider.GetElementPositionToAdd(prevElement.MeasurementPair.PrimaryMeasurement, prevElement.OriginalLinkElement, TargetMeasurementUtility.TargetMeasurements), Ralsanex.Kernos.Unit.m, ServiceRepository.ApplicationSetting.DistanceUnit);
                }
                else if (prevElement.IsSubElement)
                {
                    elementPrevPosition = Ralsanex.Kernos.Convert.ToUnit(AddElementDecider.GetElementPositionToAdd(prevElement.MeasurementPair.PrimaryMeasurement, prevElement.GroupElement.SubLinkElements[OlmFileProcessing.GetSubElementIndexInGroup(prevElement) - 1], TargetMeasurementUtility.TargetMeasurements), Ralsanex.Kernos.Unit.m, ServiceRepository.ApplicationSetting.DistanceUnit);
                }

                // Computed only when a previous element exists. Otherwise both bounds stay 0.0 and
                // the default position is 0.
                if (!(double.IsNaN(currentElement.OriginalLinkElement.Position)))
                {
                    elementCurPosition = Ralsanex.Kernos.Convert.ToUnit(AddElementDecider.GetElementPositionToAdd(currentElement.MeasurementPair.PrimaryMeasurement, currentElement.OriginalLinkElement, TargetMeasurementUtility.TargetMeasurements), Ralsanex.Kernos.Unit.m, ServiceRepository.ApplicationSetting.DistanceUnit);
                }
            }

            // Counts the digits after the last decimal separator of the formatted distance.
            // "1234.567" has length 8 and its separator at 4, giving 8 - (4 + 1) = 3 decimals.
            // Without a separator the count is 0.
            ushort decimalPlaces = 0;
            string formatterValue = string.Empty;
            if (this.elementSectionManagementModel.ElementPair.CurrentElements != null)
            {
                formatterValue = OtdrFormatter.CurrentFormatter.FormatDistance(AddElementDecider.GetElementPositionToAdd(currentElement.MeasurementPair.PrimaryMeasurement, currentElement.OriginalLinkElement, TargetMeasurementUtility.TargetMeasurements), false);
            }
            else
            {
                formatterValue = OtdrFormatter.CurrentFormatter.FormatDistance(AddElementDecider.GetElementPositionToAdd(prevElement.MeasurementPair.PrimaryMeasurement, prevElement.OriginalLinkElement, TargetMeasurementUtility.TargetMeasurements), false);
            }
            if (formatterValue.Contains(Application.CurrentCulture.NumberFormat.NumberDecimalSeparator))
            {
                decimalPlaces = (ushort)((formatterValue.Length - (formatterValue.LastIndexOf(Application.CurrentCulture.NumberFormat.NumberDecimalSeparator) + 1)));
            }

            // Midpoint of the neighbours. With 100 and 300 the default is (300 - 100) / 2 + 100 =
            // 200.
            double defaultValue = ((elementCurPosition - elementPrevPosition) / 2) + elementPrevPosition;
            this.positionForNewElement = defaultValue;
            // The unit name and the decimal count from the formatter control how the value is
            // shown. Both neighbour positions and the midpoint are passed to the field.
            RangeField positionField = new RangeField("position", Ralsanex.FastReporter.iOLM.Properties.Resources.Position, defaultValue, ServiceRepository.ApplicationSetting.DistanceUnit.ToString(), (ushort)(decimalPlaces), elementPrevPosition, elementCurPosition, defaultValue);
            newElementDetails.Add(positionField);
            bool cableContainsbdrMeasurements = false;
            bool cableContainsMultimode = false;
            // Starts true, and any single-direction measurement that is not two-by-N clears it.
            // Bidirectional measurements never clear it.
            bool cableContianOnly2nSplitters = true;
            List<CustomElementCollection> elementTypes = new List<CustomElementCollection>();
            // Cable view collects from every target measurement. Otherwise only the selected
            // sections' measurements count toward the flags and custom names.
            if (this.elementSectionManagementModel.IsCableViewOperation)
            {
                if (TargetMeasurementUtility.TargetMeasurements != null)
                {
                    List<MeasurementPair> measurements = TargetMeasurementUtility.TargetMeasurements.MeasurementPairs;
                    if (measurements != null)
                    {
                        foreach (MeasurementPair measurementPair in measurements)
                        {
                            OlmMeasurement olmmeasurement = (measurementPair.PrimaryMeasurement as OlmMeasurement);
                            if (olmmeasurement != null)
                            {
                                if (olmmeasurement != null)
                                {
                                    if (!(olmmeasurement.IsTwoByNSplitter))
                                    {
                                        cableContianOnly2nSplitters = false;
                                    }
                                    if (OtdrOlmConversionHelper.IsMultiModeMeasurement(olmmeasurement as IMeasure))
                                    {
                                        cableContainsMultimode = true;
                                    }
                                    elementTypes.Add(olmmeasurement.CustomElements);

                                }
                            }
                            else if (measurementPair.PrimaryMeasurement is OlmBidirectionalMeasurement)
                            {
                                cableContainsbdrMeasurements = true;

                                OlmBidirectionalMeasurement olmbdrmeasurement = (measurementPair.PrimaryMeasurement as OlmBidirectionalMeasurement);
                                if (olmbdrmeasurement != null)
                                {
                                    elementTypes.Add(olmbdrmeasurement.CustomElements);
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                foreach (var element in this.elementSectionManagementModel.SelectionDetails.SelectedSectionList)
                {
                    if (element.MeasurementPair.PrimaryMeasurement is OlmMeasurement)
                    {
                        OlmMeasurement olmGenericMeasurement = element.MeasurementPair.PrimaryMeasurement as OlmMeasurement;
                        if (olmGenericMeasurement != null)
                        {
                            if (!(olmGenericMeasurement.IsTwoByNSplitter))
                            {
                                cableContianOnly2nSplitters = false;
                            }

                            if (OtdrOlmConversionHelper.IsMultiModeMeasurement(olmGenericMeasurement as IMeasure))
                            {
                                cableContainsMultimode = true;
                            }

                            elementTypes.Add(olmGenericMeasurement.CustomElements);

                        }
                    }
                    else if (element.MeasurementPair.PrimaryMeasurement is OlmBidirectionalMeasurement)
                    {
                        cableContainsbdrMeasurements = true;

                        OlmBidirectionalMeasurement olmBdrGenericMeasurement = element.MeasurementPair.PrimaryMeasurement as OlmBidirectionalMeasurement;
                        if (olmBdrGenericMeasurement != null)
                        {
                            elementTypes.Add(olmBdrGenericMeasurement.CustomElements);
                        }

                    }
                }
            }

            // A bidirectional or multimode measurement switches to the reduced list for
            // bidirectional use. Otherwise the standard list is used, plus the 2xN-only entries
            // when every single-direction measurement is two-by-N.
            if (cableContainsbdrMeasurements || cableContainsMultimode)
            {
                comboListElements = new List<string>(Ralsanex.FastReporter.iOLM.Classes.OlmConstants.ElementTypeForSectionforbidir);
            }
            else
            {
                comboListElements = new List<string>(Ralsanex.FastReporter.iOLM.Classes.OlmConstants.ElementTypeForSection);
                if (cableContianOnly2nSplitters)
                {
                    comboListElements.AddRange(Ralsanex.FastReporter.iOLM.Classes.OlmConstants.TwobynSplittersOnly);
                }
            }

            // A single measurement contributes all its distinct custom names. Several contribute
            // only the names common to all of them. Unbalanced splitter names are added in the
            // multi-measurement case only when custom unbalanced splitters are supported.
            if (elementTypes.Count == 1)
            {
                FillComboListForSingleCustomElementsList(elementTypes, comboListElements, LinkElementType.Connector,
                                                         Ralsanex.FastReporter.iOLM.Properties.Resources.ElementType_Connector);

                FillComboListForSingleCustomElementsList(elementTypes, comboListElements, LinkElementType.Splice,
                                                         Ralsanex.FastReporter.iOLM.Properties.Resources.ElementType_Splice);
                FillComboListForSingleCustomElementsList(elementTypes, comboListElements, LinkElementType.Coupler,
                                                         Ralsanex.FastReporter.iOLM.Properties.Resources.Coupler);

                FillComboListForSingleCustomElementsList(elementTypes, comboListElements, LinkElementType.Splitter,
                                                         Ralsanex.FastReporter.iOLM.Properties.Resources.ElementType_Splitter);

                FillComboListForSingleCustomElementsList(elementTypes, comboListElements, LinkElementType.UnbalancedSplitter,
                                                         Ralsanex.FastReporter.iOLM.Properties.Resources.UnbalancedSplitter);

            }
            else if (elementTypes.Count > 0)
            {
                FillComboListForMultipleCustomElementsList(elementTypes, comboListElements, LinkElementType.Connector,
                                                         Ralsanex.FastReporter.iOLM.Properties.Resources.ElementType_Connector);

                FillComboListForMultipleCustomElementsList(elementTypes, comboListElements, LinkElementType.Splice,
                                                         Ralsanex.FastReporter.iOLM.Properties.Resources.ElementType_Splice);

                FillComboListForMultipleCustomElementsList(elementTypes, comboListElements, LinkElementType.Coupler,
                                                         Ralsanex.FastReporter.iOLM.Properties.Resources.Coupler);

                FillComboListForMultipleCustomElementsList(elementTypes, comboListElements, LinkElementType.Splitter,
                                                         Ralsanex.FastReporter.iOLM.Properties.Resources.ElementType_Splitter);
                bool canUnbalancedSplitterSupported = Ralsanex.FastReporter.OtdrPlug.UI.AddCustomElementForm.SupportCustomUnbalancedSplitter();
                if (canUnbalancedSplitterSupported)
                {
                    FillComboListForMultipleCustomElementsList(elementTypes, comboListElements, LinkElementType.UnbalancedSplitter,
                                                         Ralsanex.FastReporter.iOLM.Properties.Resources.UnbalancedSplitter);
                }
            }

            OptionField elementTypeField = new OptionField(comboListElements, "Type", Ralsanex.FastReporter.iOLM.Properties.Resources.Type);
            // The first entry becomes both the displayed value and elementType, so pressing OK
            // without editing uses it.
            elementTypeField.Value = comboListElements[0];
            elementType = comboListElements[0];
            newElementDetails.Add(elementTypeField);

            Group newElementGroup = new Group(Ralsanex.FastReporter.iOLM.Properties.Resources.Element_Details, newElementDetails);

            GroupCollection elementGroups = new GroupCollection();
            elementGroups.Add(newElementGroup);
            Groups newElementGroups = new Groups(Ralsanex.FastReporter.iOLM.Properties.Resources.Element_Details, elementGroups);

            // Loads the single "Element Details" group into the grid as editable fields.
            NewElementGrid.SetData(newElementGroups, (byte)GroupView.ToBeEditedFields, true, false);

            // Puts back the direction reported earlier by VerifyDirectionForRevertedMeasurements
            // on the previous element's measurement.
            if (isReverted)
            {
                (((Ralsanex.Olm.UI.LinkView.LinkViewData.IBaseElement)this.elementSectionManagementModel.ElementPair.PreviousElements[0]).MeasurementPair.PrimaryMeasurement as Ralsanex.Kernos.Optical.Measure).TestMetadata.FiberInformation.LocationsDirection = direction;
            }
            return comboListElements;
        }

        /// <summary>
        /// Adds the first collection's distinct names of one type right after the last list entry
        /// containing the base type text, which keeps them grouped. Example: [Connector, Splice]
        /// with custom connectors A and B becomes [Connector, A, B, Splice]. If no entry contains
        /// the base text, the names are appended at the end.
        /// </summary>
        private void FillComboListForSingleCustomElementsList(List<CustomElementCollection> customElementList, List<String> comboListElements, LinkElementType linkElementType, string customElementType)
        {
            string[] elementList = customElementList[0].GetNames(linkElementType).Distinct().ToArray();

            if (elementList.Length != 0)
            {
                if (comboListElements.Contains(customElementType))
                {
                    string LastString = comboListElements.Last(e => e.Contains(customElementType));
                    int index = comboListElements.IndexOf(LastString);

                    for (int i = 0; i < elementList.Length; i++)
                    {
                        comboListElements.Insert(index + i + 1, elementList[i]);
                    }
                }
                else
                {
                    for (int i = 0; i < elementList.Length; i++)
                    {
                        comboListElements.Add(elementList[i]);
                    }
                }

            }
        }

        /// <summary>
        /// Keeps only the names defined in every collection, in the first collection's order.
        /// Example: {A, B} and {B, C} leave [B]. The result is placed like the single-list case,
        /// after the last entry containing the type text or at the end.
        /// </summary>
        private void FillComboListForMultipleCustomElementsList(List<CustomElementCollection> customElementList, List<String> comboListElements, LinkElementType linkElementType, string customElementType)
        {
            List<string> tempList = new List<string>();

            string[] elementList = customElementList[0].GetNames(linkElementType);
            for (int i = 0; i < elementList.Length; i++)
            {
                if (!tempList.Contains(elementList[i]))
                {
                    tempList.Add(elementList[i]);
                }
            }

            // Each later collection removes from tempList any name it does not define. This is a
            // running intersection that can only shrink.
            for (int i = 1; i < customElementList.Count; i++)
            {
                List<string> tempElementList = new List<string>();
                List<string> notFoundList = new List<string>();
                string[] elementList1 = customElementList[i].GetNames(linkElementType);
                for (int j = 0; j < elementList1.Length; j++)
                {
                    if (!tempElementList.Contains(elementList1[j]))
                    {
                        tempElementList.Add(elementList1[j]);
                    }
                }
                foreach (string item in tempList)
                {
                    if (!tempElementList.Contains(item))
                    {
                        notFoundList.Add(item);
                    }
                }

                foreach (string item in notFoundList)
                {
                    tempList.Remove(item);
                }
            }
            string lastString = comboListElements.LastOrDefault(e => e.Contains(customElementType));
            if (!string.IsNullOrEmpty(lastString))
            {
                int index = comboListElements.IndexOf(lastString);

                for (int i = 0; i < tempList.Count; i++)
                {
                    comboListElements.Insert(index + i + 1, tempList[i]);
                }
            }
            else
            {
                for (int i = 0; i < tempList.Count; i++)
                {
                    comboListElements.Add(tempList[i]);
                }
            }
        }

        /// <summary>
        /// Predicate for RemoveAll. It matches every splitter entry, both 1:N and 2:N.
        /// </summary>
        private static bool StartsWithSplitter(string s)
        {
            return s.StartsWith(Ralsanex.FastReporter.iOLM.Properties.Resources.ElementType_Splitter);
        }

        /// <summary>
        /// Predicate for RemoveAll. It matches only 2:N splitter entries.
        /// </summary>
        private static bool StartsWithTwoByNSplitter(string s)
        {
            return s.StartsWith(Ralsanex.FastReporter.iOLM.Properties.Resources.ElementType_Splitter + " 2:");
        }

        /// <summary>
        /// Element mode. Each selected element's allowed changes give its before and after
        /// sub-element options, swapped when its order is shown reversed, and narrow the shared
        /// type list to types offered for every element. Mixed multi-measurement selections are
        /// then filtered against all target measurements. Finally the allowed sides are computed,
        /// and the form closes with a message if no side or no type remains.
        /// </summary>
        private void LoadAddSubElementForm(List<string> comboListElements)
        {
            BaseLinkElement linkElement = null;

            Dictionary<BaseLinkElement, List<SubLinkElementCollection>> linkElementWithDetails = new Dictionary<BaseLinkElement, List<SubLinkElementCollection>>();
            SubLinkElementCollection allowedElementTypeBeforeCollection = new SubLinkElementCollection();
            SubLinkElementCollection allowedElementTypeAfterCollection = new SubLinkElementCollection();
            if (this.elementSectionManagementModel.SelectionDetails.SelectedElementList != null)
            {
                foreach (var element in this.elementSectionManagementModel.SelectionDetails.SelectedElementList)
                {
                    // The two collections are reused across elements, so they are emptied before
                    // each element fills them.
                    allowedElementTypeBeforeCollection.Clear();
                    allowedElementTypeAfterCollection.Clear();
                    AddElementAsSubElemnt(ref comboListElements, ref linkElement, allowedElementTypeBeforeCollection, allowedElementTypeAfterCollection, element);
                    SubLinkElementCollection tempBeforeList = new SubLinkElementCollection();
                    SubLinkElementCollection tempAfterList = new SubLinkElementCollection();
                    List<SubLinkElementCollection> tempIndividualCollection = new List<SubLinkElementCollection>();
                    // The before and after lists are swapped for an A-to-B element while B-to-A
                    // elements are shown reverted, or for any element when all elements are
                    // reverted. Before and after then follow the on-screen order.
                    if (TargetMeasurementUtility.TargetMeasurements != null && element.MeasurementPair.PrimaryMeasureDetails.Direction == LinkViewData.LinkViewData.MeasureDirection.AB && TargetMeasurementUtility.TargetMeasurements.BALinkElementReverted)
                    {
                        var tempList = allowedElementTypeBeforeCollection.Clone() as SubLinkElementCollection;
                        allowedElementTypeBeforeCollection = (allowedElementTypeAfterCollection.Clone() as SubLinkElementCollection).Clone() as SubLinkElementCollection;
                        allowedElementTypeAfterCollection = tempList.Clone() as SubLinkElementCollection;
                    }
                    else if (TargetMeasurementUtility.TargetMeasurements != null && TargetMeasurementUtility.TargetMeasurements.AllLinkElementReverted)
                    {
                        var tempList = allowedElementTypeBeforeCollection.Clone() as SubLinkElementCollection;
                        allowedElementTypeBeforeCollection = (allowedElementTypeAfterCollection.Clone() as SubLinkElementCollection).Clone() as SubLinkElementCollection;
                        allowedElementTypeAfterCollection = tempList.Clone() as SubLinkElementCollection;
                    }
                    foreach (SubLinkElement eachElementBefore in allowedElementTypeBeforeCollection)
                    {
                        tempBeforeList.Add(eachElementBefore);
                    }
                    foreach (SubLinkElement eachElementAfter in allowedElementTypeAfterCollection)
                    {
                        tempAfterList.Add(eachElementAfter);
                    }
                    tempIndividualCollection.Add(tempBeforeList);
                    tempIndividualCollection.Add(tempAfterList);
                    // Dictionary.Add throws ArgumentException if two selected elements resolve to
                    // the same link element.
                    linkElementWithDetails.Add(linkElement, tempIndividualCollection);
                }
            }
            //apply flowchart constraint for link view for the case of mixed measurements,for all multiselected measurements
            if (ServiceRepository.MeasurementWindowServices.SelectedMeasurements.Count > 1 && TargetMeasurementUtility.TargetMeasurements != null && elementSectionManagementModel.SelectionDetails.SelectedElementList.Count != TargetMeasurementUtility.TargetMeasurements.MeasurementPairs.Count)
            {
                // This runs when more than one measurement is selected but the selection does not
                // cover every target pair. Measurements that were not selected still limit which
                // types can be offered.
                List<CustomElementCollection> elementTypes = new List<CustomElementCollection>();
                bool biderectionalFactorsPresent = false;
                bool cableContianOnly2nSplitters = true;
                foreach (MeasurementPair measurementPair in TargetMeasurementUtility.TargetMeasurements.MeasurementPairs)
                {
                    if (measurementPair.PrimaryMeasurement is OlmBidirectionalMeasurement)
                    {
                        biderectionalFactorsPresent = true;
                        elementTypes.Add((measurementPair.PrimaryMeasurement as OlmBidirectionalMeasurement).CustomElements);
                    }
                    else if (measurementPair.PrimaryMeasurement is OlmMeasurement)
                    {
                        OlmMeasurement olmmeasurement = (measurementPair.PrimaryMeasurement as OlmMeasurement);
                        if (olmmeasurement != null)
                        {
                            if (!(olmmeasurement.IsTwoByNSplitter))
                            {
                                cableContianOnly2nSplitters = false;
                            }
                            elementTypes.Add(olmmeasurement.CustomElements);
                        }
                    }
                }
                // Any bidirectional measurement removes all splitter entries. Any single-direction
                // measurement that is not two-by-N removes the 2:N entries.
                if (biderectionalFactorsPresent)
                {
                    comboListElements.RemoveAll(StartsWithSplitter);
                }
                if (!cableContianOnly2nSplitters)
                {
                    comboListElements.RemoveAll(StartsWithTwoByNSplitter);
                }

                if (elementTypes.Count > 0)
                {
                    //filter connectorlist
                    List<string> tempList = new List<string>();

                    // Connector names from the first collection that are missing in a later
                    // collection are removed from the combo list. Example: {A, B} then {A} removes
                    // B.
                    string[] elementList = elementTypes[0].GetNames(LinkElementType.Connector);
                    for (int i = 0; i < elementList.Length; i++)
                    {
                        if (!tempList.Contains(elementList[i]))
                        {
                            tempList.Add(elementList[i]);
                        }
                    }
                    for (int i = 1; i < elementTypes.Count; i++)
                    {
                        List<string> tempElementList = new List<string>();
                        List<string> notFoundList = new List<string>();
                        string[] elementList1 = elementTypes[i].GetNames(LinkElementType.Connector);
                        for (int j = 0; j < elementList1.Length; j++)
                        {
                            if (!tempElementList.Contains(elementList1[j]))
                            {
                                tempElementList.Add(elementList1[j]);
                            }
                        }
                        foreach (string item in tempList)
                        {
                            if (!tempElementList.Contains(item))
                            {
                                notFoundList.Add(item);
                            }
                        }

                        foreach (string item in notFoundList)
                        {
                            comboListElements.Remove(item);
                        }
                    }

                    //filter splicelist
                    List<string> tempList1 = new List<string>();

                    // Same filter applied to splice names. Only connectors and splices are
                    // filtered in this block.
                    string[] elementList2 = elementTypes[0].GetNames(LinkElementType.Splice);
                    for (int i = 0; i < elementList2.Length; i++)
                    {
                        if (!tempList1.Contains(elementList2[i]))
                        {
                            tempList1.Add(elementList2[i]);
                        }
                    }
                    for (int i = 1; i < elementTypes.Count; i++)
                    {
                        List<string> tempElementList = new List<string>();
                        List<string> notFoundList = new List<string>();
                        string[] elementList1 = elementTypes[i].GetNames(LinkElementType.Splice);
                        for (int j = 0; j < elementList1.Length; j++)
                        {
                            if (!tempElementList.Contains(elementList1[j]))
                            {
                                tempElementList.Add(elementList1[j]);
                            }
                        }
                        foreach (string item in tempList1)
                        {
                            if (!tempElementList.Contains(item))
                            {
                                notFoundList.Add(item);
                            }
                        }

                        foreach (string item in notFoundList)
                        {
                            comboListElements.Remove(item);
                        }
                    }
                }
            }


            FieldCollection changesDetails = new FieldCollection();
            List<string> eventAddOptions = new List<string>();
            // Both sides start allowed, and any element failing a check clears its side. A side
            // stays allowed only when every selected element permits it.
            bool allowAddElementBefore = true;
            bool allowAddElementAfter = true;

            foreach (var changes in linkElementWithDetails)
            {
                BaseLinkElement changeElement = changes.Key;
                SubLinkElementCollection beforeElementList = changes.Value[0];
                SubLinkElementCollection afterElementList = changes.Value[1];

                IElement Element = null;

                // The reverted cases check the past-end restriction on the before side rather than
                // the after side. No reversal at all falls to the else branch. That else-if also
                // checks TargetMeasurements for null.
                if (TargetMeasurementUtility.TargetMeasurements != null && TargetMeasurementUtility.TargetMeasurements.AllLinkElementReverted)
                {
                    // A non-null Element marks a reversed view. With all elements reverted, the
                    // first selection is used. With only B-to-A reverted, the first A-to-B
                    // selection is used, and the normal rules below apply if there is none.
                    Element = this.elementSectionManagementModel.SelectionDetails.SelectedElementList[0];
                }
                else if (TargetMeasurementUtility.TargetMeasurements != null && TargetMeasurementUtility.TargetMeasurements.BALinkElementReverted)
                {
                    Element = this.elementSectionManagementModel.SelectionDetails.SelectedElementList.Find(m => m.MeasurementPair.PrimaryMeasureDetails.Direction == LinkViewData.LinkViewData.MeasureDirection.AB);
                }

                if (Element != null)
                {
                    // In reversed order, a not-on-link element cannot take anything before it. An
                    // out-of-range element, or an empty side list, blocks that side.
                    if (((changeElement.Status & LinkElementStatus.NotOnLink) == LinkElementStatus.NotOnLink || changeElement.Type == LinkElementType.OutOfRange)
                    || beforeElementList.Count <= 0)
                    {
                        allowAddElementBefore = false;
                    }
                    if (changeElement.Type == LinkElementType.OutOfRange || afterElementList.Count <= 0)
                    {
                        allowAddElementAfter = false;
                    }
                }
                else
                {
                    // Normal order: a not-on-link or out-of-range element, or an empty after list,
                    // blocks adding after. An out-of-range element or an empty before list blocks
                    // adding before.
                    if (((changeElement.Status & LinkElementStatus.NotOnLink) == LinkElementStatus.NotOnLink || changeElement.Type == LinkElementType.OutOfRange)
                    || afterElementList.Count <= 0)
                    {
                        allowAddElementAfter = false;
                    }

                    if (changeElement.Type == LinkElementType.OutOfRange || beforeElementList.Count <= 0)
                    {
                        allowAddElementBefore = false;
                    }
                }
            }
            // After is listed before Before, so when both sides are allowed After becomes the
            // default.
            if (allowAddElementBefore || allowAddElementAfter)
            {
                if (allowAddElementAfter)
                {
                    eventAddOptions.Add(Ralsanex.FastReporter.iOLM.Properties.Resources.AfterSelectedElement);
                }
                if (allowAddElementBefore)
                {
                    eventAddOptions.Add(Ralsanex.FastReporter.iOLM.Properties.Resources.BeforeSelectedElement);
                }
            }
            else
            {


                if (!((linkElement.Status & LinkElementStatus.NotOnLink) == LinkElementStatus.NotOnLink
                    || linkElement.Type == LinkElementType.OutOfRange)
                    && allowedElementTypeAfterCollection.Count > 0 && allowAddElementAfter)
                {
                    eventAddOptions.Add(Ralsanex.FastReporter.iOLM.Properties.Resources.AfterSelectedElement);
                }

                if (linkElement.Type != LinkElementType.OutOfRange
                    && allowedElementTypeBeforeCollection.Count > 0 && allowAddElementBefore)
                {
                    eventAddOptions.Add(Ralsanex.FastReporter.iOLM.Properties.Resources.BeforeSelectedElement);
                }
            }

            string[] eventAddOptionsValue = eventAddOptions.ToArray();

            // No side or no type is allowed, so the user is told and the form closes before any
            // field is built.
            if (eventAddOptionsValue.Length == 0 || comboListElements.Count == 0)
            {
                MessageBox.Show(ServiceRepository.HaViewControllerService.MainForm,
                    Ralsanex.FastReporter.iOLM.Properties.Resources.Message_AdditionNotAllowed,
                    Application.ProductName,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Asterisk);
                this.Close();
                return;
            }

            OptionField addAlignmentField = new OptionField(new List<string>(eventAddOptionsValue),
                              "alignment",
                              ServiceRepository.CommonResourceManager.GetString("Location"));
            // The first option is the default, and the side enum is synced to it, because no edit
            // event fires for a default value.
            addAlignmentField.Value = eventAddOptionsValue[0];
            if (addAlignmentField.Value.ToString() == Ralsanex.FastReporter.iOLM.Properties.Resources.AfterSelectedElement)
            {
                this.addSubElemntBeforeAfter = AddSubElementBeforAfter.After;
            }
            else if (addAlignmentField.Value.ToString() == Ralsanex.FastReporter.iOLM.Properties.Resources.BeforeSelectedElement)
            {
                this.addSubElemntBeforeAfter = AddSubElementBeforAfter.Before;
            }
            changesDetails.Add(addAlignmentField);
            /*
             * SPANCLEAVE
             * Allow user to select element type from a drop down
             * Element type drop down list options will be of the specified type and its two by n slitter
             */
            OptionField changesField = new OptionField(comboListElements, "Type", Ralsanex.FastReporter.iOLM.Properties.Resources.Type);
            // At least one type survives here, as an empty list closes the form above.
            changesField.Value = comboListElements[0];
            // Initial type for OK without edits. The list is non-empty here, since the check above
            // closed the form otherwise.
            subElementType = comboListElements[0];
            changesDetails.Add(changesField);

            Group changesgroup = new Group(Ralsanex.FastReporter.iOLM.Properties.Resources.Element_Details, changesDetails);

            GroupCollection groupCollection1 = new GroupCollection();
            groupCollection1.Add(changesgroup);
            Groups changingGroup = new Groups(Ralsanex.FastReporter.iOLM.Properties.Resources.Element_Details, groupCollection1);

            // Loads the location and type fields into the grid as editable fields.
            NewElementGrid.SetData(changingGroup, (byte)GroupView.ToBeEditedFields, true, false);
        }



        /// <summary>
        /// Picks the actual link element (the sub-element inside its group, or the original
        /// element), asks the matching analysis for its allowed changes, and splits them into
        /// before and after options. The first call initialises the type list, and each later call
        /// removes names this element does not offer. Example: [Splice, Connector] and an offer of
        /// [Connector] leave [Connector].
        /// </summary>
        private void AddElementAsSubElemnt(ref List<string> comboListElements, ref BaseLinkElement linkElement, SubLinkElementCollection beforeAllowedElementcollection, SubLinkElementCollection afterAllowedElementcollection, Ralsanex.FastReporter.LinkViewData.Interfaces.IElement element)
        {

            LinkElementCollection allowedElementType = null;

            if (element.IsSubElement)
            {
                linkElement = OtdrOlmElementsOperations.GetActualSubElementInGroup(element);
            }
            else
            {
                linkElement = element.OriginalLinkElement;
            }
            if (element.MeasurementPair.PrimaryMeasurement is OlmMeasurement)
            {
                allowedElementType = new LinkAnalysis(element.MeasurementPair.PrimaryMeasurement as OlmMeasurement).GetAllowedLinkElementChanges(linkElement);
            }
            else if (element.MeasurementPair.PrimaryMeasurement is OlmBidirectionalMeasurement)
            {
                allowedElementType = new BidirectionalLinkAnalysis(element.MeasurementPair.PrimaryMeasurement as OlmBidirectionalMeasurement).GetAllowedLinkElementChanges(linkElement);
            }

            FillBeforeAfterElementcollection(allowedElementType, beforeAllowedElementcollection, afterAllowedElementcollection);
            if (comboListElements.Count == 0)
            {
                comboListElements = GetComboListElements(allowedElementType);
            }
            else
            {
                List<string> tempcomboListElements = GetComboListElements(allowedElementType);
                List<string> notPresentElements = new List<string>();
                foreach (string item in comboListElements)
                {
                    if (!tempcomboListElements.Contains(item))
                    {
                        notPresentElements.Add(item);
                    }
                }
                foreach (string item in notPresentElements)
                {
                    comboListElements.Remove(item);
                }
            }
        }

        /// <summary>
        /// For each change with at least two sub-elements, the first sub-element that is not at the
        /// change's position decides the side. A smaller position adds it to the before list, a
        /// larger one to the after list, and only that one is taken.
        /// </summary>
        private void FillBeforeAfterElementcollection(LinkElementCollection allowedElementType, SubLinkElementCollection beforeAllowedElementcollection, SubLinkElementCollection afterAllowedElementcollection)
        {
            foreach (LinkElement comboElement in allowedElementType)
            {
                if (comboElement.SubLinkElements.Count >= 2)
                {
                    foreach (SubLinkElement subElement in comboElement.SubLinkElements)
                    {
                        if (subElement.Position < comboElement.Position)
                        {
                            beforeAllowedElementcollection.Add(subElement);
                            break;
                        }
                        else if (subElement.Position > comboElement.Position)
                        {
                            afterAllowedElementcollection.Add(subElement);
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds a list with the given sub-element's name first, followed by each distinct allowed
        /// sub-element name. Splitters carry their ratio, so a splitter with ratio 8 appears as
        /// "Splitter 1:8".
        /// </summary>
        private List<string> GetComboListSubElements(SubLinkElementCollection allowedSubElementType, SubLinkElement subElement)
        {
            List<string> comboListElements = new List<string>();
            string currentElementName = string.Empty;
            if (subElement.Type == LinkElementType.Splitter)
            {
                currentElementName = GetSubelementSplitterWithRatio(subElement);
            }
            else
            {
                currentElementName = subElement.Type.ToString();
            }

            comboListElements.Add(currentElementName);
            string elementName = string.Empty;
            foreach (SubLinkElement comboSubElement in allowedSubElementType)
            {
                if (comboSubElement.Type == LinkElementType.Splitter)
                {
                    elementName = GetSubelementSplitterWithRatio(comboSubElement);
                }
                else
                {
                    elementName = comboSubElement.Type.ToString();
                }
                if (!comboListElements.Contains(elementName))
                {
                    comboListElements.Add(elementName);
                }
            }
            return comboListElements;
        }

        private string GetSubelementSplitterWithRatio(SubLinkElement subElement)
        {
            // Always uses the 1:N form, whatever the TwoByNSplitter flag says.
            return subElement.Type.ToString() + " 1:" + subElement.SplitterRatio.ToString();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            //Close This Form
            this.Close();
        }

        /// <summary>
        /// Collects the distinct display names of the sub-elements that each allowed change adds,
        /// meaning those not at the change's own position, in first-seen order. Unbalanced-splitter
        /// changes are skipped when custom unbalanced splitters are not supported.
        /// </summary>
        private List<string> GetComboListElements(LinkElementCollection allowedElementType)
        {
            List<string> comboListElements = new List<string>();

            string currentElementName = string.Empty;
            //now comboListElements contains allowed type of sub element
            foreach (LinkElement comboElement in allowedElementType)
            {
                // Compares the enum's text with a resource string, so this check depends on that
                // resource matching the enum name.
                if (comboElement.Type.ToString().Equals(Ralsanex.FastReporter.iOLM.Properties.Resources.Element_Type_UnbalancedSplitter) && !Ralsanex.FastReporter.OtdrPlug.UI.AddCustomElementForm.SupportCustomUnbalancedSplitter())
                    continue;

                //Add the link element types available in link element list
                if (comboElement.SubLinkElements.Count != 0)
                {
                    IEnumerable<SubLinkElement> subElements = comboElement.SubLinkElements.Where(
                        subElement => subElement.Position != comboElement.Position
                    );

                    foreach (var subElement in subElements)
                    {
                        currentElementName = OtdrOlmElementsOperations.GetElementName(subElement);
                        if (!comboListElements.Contains(currentElementName))
                        {
                            comboListElements.Add(currentElementName);
                        }
                    }
                }
            }
            return comboListElements;
        }

        /// <summary>
        /// Resolves the chosen text to a type, like GetSelectedEventType, but returns the values
        /// instead of stamping them on an element. A custom match gives ratio 2 for splitters and 0
        /// otherwise, with 2xN false. A non-custom name leaves customeElementName empty and gets
        /// its ratio and 2xN flag from GetElementType.
        /// </summary>
        private LinkElementType GetAddElementType(string elementType, out int splitterRatio, out string customeElementName, out bool is2NSplitter, Ralsanex.FastReporter.LinkViewData.Interfaces.IElement meas)
        {
            string[] customConnectors;
            string[] customSplice;
            string[] customCoupler;
            string[] customSplitter;
            string[] customUnbalancedSplitter;
            if (meas.MeasurementPair.PrimaryMeasurement is OlmBidirectionalMeasurement)
            {
                OlmBidirectionalMeasurement olmBdrMeasurement = meas.MeasurementPair.PrimaryMeasurement as OlmBidirectionalMeasurement;
                customConnectors = olmBdrMeasurement.CustomElements.GetNames(LinkElementType.Connector);
                customSplice = olmBdrMeasurement.CustomElements.GetNames(LinkElementType.Splice);
                customCoupler = olmBdrMeasurement.CustomElements.GetNames(LinkElementType.Coupler);
                customSplitter = olmBdrMeasurement.CustomElements.GetNames(LinkElementType.Splitter);
                customUnbalancedSplitter = olmBdrMeasurement.CustomElements.GetNames(LinkElementType.UnbalancedSplitter);
            }
            else
            {
                OlmMeasurement olmMeasurement = meas.MeasurementPair.PrimaryMeasurement as OlmMeasurement;
                customConnectors = olmMeasurement.CustomElements.GetNames(LinkElementType.Connector);
                customSplice = olmMeasurement.CustomElements.GetNames(LinkElementType.Splice);
                customCoupler = olmMeasurement.CustomElements.GetNames(LinkElementType.Coupler);
                customSplitter = olmMeasurement.CustomElements.GetNames(LinkElementType.Splitter);
                customUnbalancedSplitter = olmMeasurement.CustomElements.GetNames(LinkElementType.UnbalancedSplitter);
            }

            is2NSplitter = false;
            splitterRatio = 0;
            LinkElementType elementSelectionType;
            if (!CheckCustomElementType(elementType, customConnectors,
                customSplice, customCoupler, customSplitter, customUnbalancedSplitter, out elementSelectionType, out customeElementName))
            {
                elementSelectionType = GetElementType(elementType, out splitterRatio, out is2NSplitter);
            }
            else if (elementSelectionType == LinkElementType.Splitter)
            {
                splitterRatio = 2;
            }
            return elementSelectionType;
        }
        /// <summary>
        /// KeyPreview lets the form see keys first. Backspace and Delete are forwarded to the
        /// grid's own handlers when the grid is focused, and the key press is suppressed so the
        /// grid does not handle it a second time.
        /// </summary>
        private void Form1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Back && (this.ActiveControl is BaseGrid))
            {
                this.NewElementGrid.Back();
                e.SuppressKeyPress = true;
                return;
            }
            if (e.KeyCode == Keys.Delete && (this.ActiveControl is BaseGrid))
            {
                this.NewElementGrid.Delete();
                e.SuppressKeyPress = true;
                return;
            }
        }

        /// <summary>
        /// Chooses the first selected element's fiber index or cable node index for the graph to
        /// focus. One is added when the new element lands after it: adding after in normal
        /// orientation, or adding before on a reverted B-to-A measurement. Example: node index 4
        /// with an after-add gives 5.
        /// </summary>
        private void AssignElementIdForElements(AddSubElementBeforAfter addElementFlag, LocationsDirection measurementDirection, bool revertBaElements)
        {
            IGraph graph = OlmGraphFactory.GetInstance().GetGraph();
            if ((addElementFlag == AddSubElementBeforAfter.After && (measurementDirection == Ralsanex.Kernos.Optical.LocationsDirection.AToB || revertBaElements == false))
                ||
                (addElementFlag == AddSubElementBeforAfter.Before && measurementDirection == Ralsanex.Kernos.Optical.LocationsDirection.BToA && revertBaElements == true))
            {
                //loop through all selected elements to assign the id from first element in the list
                if (Ralsanex.FastReporter.OlmPlug.Properties.Settings.Default.FiberView)
                {
                    OlmFiberView fiberView = graph as OlmFiberView;
                    // The fiber index is used only in fiber view with a primary-view element
                    // selection. Any other fiber-view state falls through to the cable node index.
                    if (fiberView != null && fiberView.FibersViewSelectionZone == Ralsanex.FastReporter.LinkViewData.LinkViewData.SelectionZone.PrimaryViewElementSelection)
                    {
                        this.elementId = this.elementSectionManagementModel.SelectionDetails.SelectedElementList[0].FiberElementDetails.Index + 1;
                        return;
                    }
                }
                this.elementId = this.elementSectionManagementModel.SelectionDetails.SelectedElementList[0].CableElementDetails.Node.Value.Index + 1;
            }
            else
            {
                if (Ralsanex.FastReporter.OlmPlug.Properties.Settings.Default.FiberView && graph is OlmFiberView && ((OlmFiberView)graph).FibersViewSelectionZone == Ralsanex.FastReporter.LinkViewData.LinkViewData.SelectionZone.PrimaryViewElementSelection)
                {
                    this.elementId = this.elementSectionManagementModel.SelectionDetails.SelectedElementList[0].FiberElementDetails.Index;
                }
                else
                {
                    this.elementId = this.elementSectionManagementModel.SelectionDetails.SelectedElementList[0].CableElementDetails.Node.Value.Index;
                }
            }
        }

        /// <summary>
        /// Uses the first selected section's fiber index in fiber view and its cable node index
        /// otherwise, without adding one.
        /// </summary>
        private void AssignElementIdForSection(Ralsanex.FastReporter.LinkViewData.Interfaces.IElement previousElement)
        {
            //loop through all selected section to assign the id from first element in the list
            if (Ralsanex.FastReporter.OlmPlug.Properties.Settings.Default.FiberView)
            {
                this.elementId = this.elementSectionManagementModel.SelectionDetails.SelectedSectionList[0].FiberElementDetails.Index;
            }
            else
            {
                this.elementId = this.elementSectionManagementModel.SelectionDetails.SelectedSectionList[0].CableElementDetails.Node.Value.Index;
            }
        }

        /// <summary>
        /// Cable-view section mode. Every target measurement gets a new element at its own
        /// converted position, placed by position, without any search for hidden elements. Failures
        /// are recorded per measurement, and elementId then comes from the first current element's
        /// cable node index.
        /// </summary>
        private void addNewElementOnSectionForCabelView()
        {
            // TargetMeasurements must be non-null here, since its pairs are read without a check.
            List<MeasurementPair> measurements = TargetMeasurementUtility.TargetMeasurements.MeasurementPairs;
            string informationMessage = string.Empty;
            foreach (var measurementPair in measurements)
            {
                LinkElement insertElement = new LinkElement();
                insertElement.Position = (AddElementDecider.GetElementPositionToAdd(measurementPair.PrimaryMeasurement, positionForNewElement, TargetMeasurementUtility.TargetMeasurements));
                try
                {
                    if (measurementPair.PrimaryMeasurement is OlmMeasurement)
                    {
                        var linkAnalysis = new LinkAnalysis(measurementPair.PrimaryMeasurement as OlmMeasurement);

                        GetSelectedEventType(insertElement, linkAnalysis.Measurement, this.elementType);

                        OlmFileProcessing.InsertLinkElement(linkAnalysis, insertElement, -1);
                    }
                    else if (measurementPair.PrimaryMeasurement is OlmBidirectionalMeasurement)
                    {
                        var linkAnalysis = new BidirectionalLinkAnalysis(measurementPair.PrimaryMeasurement as OlmBidirectionalMeasurement);

                        GetSelectedEventType(insertElement, linkAnalysis.Measurement, this.elementType);
                        linkAnalysis.InsertLinkElement(insertElement);
                    }
                }
                catch (Exception)
                {
                    // As in Addsubelement, a failed measurement produces an error line only when
                    // more than one measurement is involved.
                    if (measurements.Count > 1)
                    {
                        string iOLM = measurementPair.PrimaryMeasureDetails.Identifiers;
                        informationMessage = OlmFileProcessing.DialogResult(informationMessage,
                                                                            string.Format(
                                                                                Ralsanex.FastReporter.iOLM.Properties.Resources.Message_InsertElementError,
                                                                                              iOLM));
                    }
                }
            }

            // Set after the loop, so it is assigned even when every insert failed. It requires at
            // least one current element.
            this.elementId = (this.elementSectionManagementModel.ElementPair.CurrentElements[0].CableElementDetails.Node.Value.Index);
        }

        /// <summary>
        /// Disposes the designer components container when disposing, then lets the base form
        /// release its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The Cancel button returns DialogResult.Cancel and is the form's
        /// CancelButton, so Escape closes the dialog. KeyPreview routes keys to Form1_KeyDown, and
        /// Load runs Form1_Load to fill the grid.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddElement));
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.NewElementGrid = new Ralsanex.FastReporter.Common.UI.Controls.BaseGrid();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // NewElementGrid
            // 
            resources.ApplyResources(this.NewElementGrid, "NewElementGrid");
            this.NewElementGrid.AllowedMeasurementEdit = 1;
            this.NewElementGrid.EditNotAllowedMessage = "Edit operation is not Allowed";
            this.NewElementGrid.GroupNumberFieldsTogether = false;
            this.NewElementGrid.Name = "NewElementGrid";
            this.NewElementGrid.OutOfRangeMessage = "";
            this.NewElementGrid.PassColorStyle = default(Ralsanex.FastReporter.Common.UI.Controls.ColorStyle);
            this.NewElementGrid.PrefixForValidationMessage = "";
            this.NewElementGrid.ShowNotAllowedMessage = true;
            // 
            // AddElement
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.NewElementGrid);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.KeyPreview = true;
            this.Name = "AddElement";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Form1_KeyDown);
            this.ResumeLayout(false);
        }

    }

}
