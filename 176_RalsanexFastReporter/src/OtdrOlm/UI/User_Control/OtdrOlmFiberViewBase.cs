/*
 * Hosts a LinkFiberView inside mainPanel, which is framed by four thin border panels, and keeps
 * the view's selection zone in step with an ElementSectionManagementModel. The constructor builds
 * the view and wires its events. Derived classes call the protected UpdateLinkView overload, which
 * builds target measurements through TargetMeasurementUtility and hands them to Reset to load the
 * elements and pick the main element. Selections made on a graph enter through
 * SelectElementFromGraph and SelectSectionFromGraph, which walk the element linked list to find
 * the matching node. A left click inside the control arrives as WM_PARENTNOTIFY, which focuses the
 * view and colours the borders; Leave events turn them white again.
 */
using Ralsanex.FastReporter.ContractLayer;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Ralsanex.FastReporter.LinkViewData;
using Ralsanex.FastReporter.LinkViewData.Interfaces;
using Ralsanex.FastReporter.OtdrOlm.Element_And_Section_Table;
using Ralsanex.FastReporter.OtdrOlm.Enums;
using Ralsanex.FastReporter.OtdrOlm.Interfaces;
using Ralsanex.Otdr;
using Ralsanex.FastReporter.OtdrOlm.Reports;
using Ralsanex.Olm.UI.LinkView;

namespace Ralsanex.FastReporter.OtdrOlm.UI.User_Control
{
    public abstract partial class OtdrOlmFiberViewBase : UserControl, Interfaces.IOtdrOlmGraphBase
    {
        /// <summary>
        /// Set false at the start of each protected UpdateLinkView call and true only after Reset
        /// has loaded the elements without throwing.
        /// </summary>
        public bool IsGraphAvailable { get; protected set; }
        const int WM_PARENTNOTIFY = 528;
        /// <summary>
        /// Compared against the whole WParam of a WM_PARENTNOTIFY message, whose low word carries
        /// the child's event code; 513 is WM_LBUTTONDOWN.
        /// </summary>
        private readonly IntPtr wmLbuttondown = new IntPtr(513);
        /// <summary>
        /// May be null; RegisterEvents and UnRegisterEvents skip the DistanceUnitChanged
        /// subscription in that case.
        /// </summary>
        private readonly IApplicationSetting applicationSettings;
        protected LinkFiberView LinkFiberView;
        protected bool ShowSectionLength;
        /// <summary>
        /// Replaced by reference on each protected UpdateLinkView call; UpdateIdentifiers works on
        /// whatever list was stored last.
        /// </summary>
        protected List<IMeasurement> SourceMeasurements = new List<IMeasurement>();
        protected ElementSectionManagementModel ElementSectionManagementModel;
        /// <summary>
        /// True after a left click inside the control and false after the view or its parent loses
        /// focus; Reset reads it to decide whether to focus the view, and the protected
        /// UpdateLinkView reads it to keep the border colour.
        /// </summary>
        protected bool IsLinkViewSelected;

        /// <summary>
        /// InitializeComponent must run before Width is set and before the view is added, because
        /// it creates mainPanel. ShowSectionLength and applicationSettings are assigned first
        /// because InitLinkFiberView reads both. A null width gives 700.
        /// </summary>
        protected OtdrOlmFiberViewBase(bool showSectionLength, IApplicationSetting applicationSettings, int? width)
        {
            ShowSectionLength = showSectionLength;
            this.applicationSettings = applicationSettings;
            InitializeComponent();
            Width = width ?? 700;
            InitLinkFiberView();
            mainPanel.Controls.Add(LinkFiberView);
        }

        public abstract void UpdateLinkView(List<IMeasurement> measurements, int selectedMeasurementIndex, int elementTobeSelected);

        protected abstract void UnregisterPlugSpecificEvents();

        protected abstract void LinkFiberView_LinkViewKeyPressed(LinkViewKeyPressedEventArgs e);

        /// <summary>
        /// The base returns no image; a derived class can override this and use the protected
        /// GetImage(multi) overload.
        /// </summary>
        public virtual Image GetImage()
        {
            return null;
        }

        /// <summary>
        /// Clears the view, detaches its handlers and disposes it, swallowing any exception. The
        /// DistanceUnitChanged and ParentChanged handlers stay attached. A later protected
        /// UpdateLinkView call finds the view missing from mainPanel and builds a new one.
        /// </summary>
        public virtual void Clear()
        {
            try
            {
                LinkFiberView.Clear();
                LinkFiberView.LinkedElementSelected -= LinkFiberView_LinkedElementSelected;
                LinkFiberView.FiberSectionSelected -= LinkFiberView_FiberSectionSelected;
                LinkFiberView.FiberSelected -= LinkFiberView_FiberSelected;
                LinkFiberView.CableSummarySelected -= LinkFiberView_CableSummarySelected;
                LinkFiberView.LinkViewKeyPressed -= LinkFiberView_LinkViewKeyPressed;
                LinkFiberView.Leave -= LinkFiberView_Leave;
                UnregisterPlugSpecificEvents();
                LinkFiberView.Dispose();
            }
            catch { }
        }

        /// <summary>
        /// Selects the first measurement and element index 0.
        /// </summary>
        public void UpdateLinkView(List<IMeasurement> measurements)
        {
            UpdateLinkView(measurements, 0, 0);
        }

        /// <summary>
        /// The measurement identifiers are updated first so the view's refresh reads the new
        /// values.
        /// </summary>
        public void UpdateIdentifiers()
        {
            TargetMeasurementUtility.UpdateIdentifiers(SourceMeasurements);
            LinkFiberView.UpdateIdentifiers();
        }

        /// <summary>
        /// An empty list does nothing. In Section zone the view is forced into Section and only the
        /// first element is selected. Otherwise the model switches to Element zone and the whole
        /// node holding any of the elements is selected.
        /// </summary>
        public void SelectElementFromGraph(List<Ralsanex.FastReporter.LinkViewData.Interfaces.IElement> elements)
        {
            if (elements.Count > 0)
            {
                if (ElementSectionManagementModel.SelectionZone == LinkViewData.LinkViewData.SelectionZone.Section)
                {
                    if (LinkFiberView.SelectionZone != LinkViewData.LinkViewData.SelectionZone.Section)
                    {
                        LinkFiberView.SelectionZone = LinkViewData.LinkViewData.SelectionZone.Section;
                    }
                    LinkFiberView.SelectElement(elements[0]);
                    return;
                }
                ElementSectionManagementModel.SelectionZone = LinkViewData.LinkViewData.SelectionZone.Element;
                SelectElementsOrSections(elements, true);
            }
        }

        /// <summary>
        /// This function selectes the section from Graph
        /// </summary>
        /// <param name="elements"> Selected Element/Section from Graph. In case of Element more than one item can be there inside the list</param>
        public void SelectSectionFromGraph(List<Ralsanex.FastReporter.LinkViewData.Interfaces.IElement> elements)
        {
            if (elements.Count <= 0)
            {
                // Ideally this should never happened
                return;
            }

            // In Section zone the first element is passed straight to the view. Otherwise
            // SelectElementsOrSections matches nodes by their size and content.
            if (ElementSectionManagementModel.SelectionZone == LinkViewData.LinkViewData.SelectionZone.Section)
            {
                LinkFiberView.SelectionZone = LinkViewData.LinkViewData.SelectionZone.Section;
                LinkFiberView.SelectSection(elements[0]);
            }
            else
            {
                SelectElementsOrSections(elements, false);
            }
        }

        /// <summary>
        /// For a newly built view, the removals matter only for DistanceUnitChanged and
        /// ParentChanged, whose sources outlive the view. Without them, each rebuild would add
        /// another handler to those sources.
        /// </summary>
        private void InitLinkFiberView()
        {
            LinkFiberView = new LinkFiberView
            {
                ShowSectionLength = ShowSectionLength,
                FiberSectionEnabled = true,
                ShowLinkElementTooltip = true,
                Dock = DockStyle.Fill,
                FocusColorRequired = false,
                DistanceUnit = applicationSettings.DistanceUnit
            };

            UnRegisterEvents();
            RegisterEvents();
        }

        /// <summary>
        /// Virtual so derived classes can detach their own handlers too; an override should call
        /// the base to keep these removals.
        /// </summary>
        protected virtual void UnRegisterEvents()
        {
            LinkFiberView.LinkedElementSelected -= LinkFiberView_LinkedElementSelected;
            LinkFiberView.FiberSectionSelected -= LinkFiberView_FiberSectionSelected;
            LinkFiberView.FiberSelected -= LinkFiberView_FiberSelected;
            LinkFiberView.CableSummarySelected -= LinkFiberView_CableSummarySelected;
            LinkFiberView.Leave -= LinkFiberView_Leave;
            LinkFiberView.LinkViewKeyPressed -= LinkFiberView_LinkViewKeyPressed;

            if (applicationSettings != null)
            {
                applicationSettings.DistanceUnitChanged -= ApplicationSetting_DistanceUnitChanged;
            }
            ParentChanged -= OLMGraphMultipleMeasurements_ParentChanged;
        }

        protected virtual void RegisterEvents()
        {
            LinkFiberView.LinkedElementSelected += LinkFiberView_LinkedElementSelected;
            LinkFiberView.Leave += LinkFiberView_Leave;
            LinkFiberView.FiberSectionSelected += LinkFiberView_FiberSectionSelected;
            LinkFiberView.CableSummarySelected += LinkFiberView_CableSummarySelected;
            LinkFiberView.FiberSelected += LinkFiberView_FiberSelected;
            LinkFiberView.LinkViewKeyPressed += LinkFiberView_LinkViewKeyPressed;
            if (applicationSettings != null)
            {
                applicationSettings.DistanceUnitChanged += ApplicationSetting_DistanceUnitChanged;
            }
            ParentChanged += OLMGraphMultipleMeasurements_ParentChanged;
        }

        /// <summary>
        /// Used when the view is no longer among mainPanel's controls, for example after Clear has
        /// disposed it.
        /// </summary>
        protected virtual void AddFibersView()
        {
            InitLinkFiberView();
            mainPanel.Controls.Add(LinkFiberView);
        }

        /// <summary>
        /// Steps run in this order: make sure the view is present, reset its formatting, mark the
        /// graph unavailable, store the measurements, create a fresh selection model, then build
        /// the target measurements from selectedOtdrOlmMeasurements, not from measurements, and
        /// load them through Reset. Returns the main element, or null when nothing was built.
        /// </summary>
        protected IElement UpdateLinkView(List<IMeasurement> measurements, int selectedMeasurementIndex, int elementIndex, ISettings olmSettings, ContractLayer.Interfaces.IMeasurementSelectionService measurementSelectionService, IOtdrOlmProperties properties, List<IMeasurement> selectedOtdrOlmMeasurements)
        {
            if (!mainPanel.Controls.Contains(LinkFiberView))
            {
                AddFibersView();
            }
            LinkFiberView.DisplayFormattingType = LinkViewData.LinkViewData.FormattingType.TwoDecimal;
            if (IsLinkViewSelected)
            {
                // Keeps the selected colour on the left border when the view was selected before
                // the rebuild.
                panel1.BackColor = panel1.BackColor = Color.FromArgb(16, 55, 124);
            }

            IsGraphAvailable = false;

            SourceMeasurements = measurements;

            ElementSectionManagementModel = ElementSectionManagementModel.CreateInstance();

            Refresh();

            TargetMeasurementUtility.TargetMeasurements = TargetMeasurementUtility.GetLinkViewTargetMultiMeasurement(selectedOtdrOlmMeasurements, false, olmSettings, measurementSelectionService, properties);

            return Reset(TargetMeasurementUtility.TargetMeasurements, selectedMeasurementIndex, elementIndex);
        }

        /// <summary>
        /// A null tm returns null and leaves IsGraphAvailable false. A measureIndex of -1 loads the
        /// elements without selecting any. On any exception the shared TargetMeasurements is
        /// cleared and the exception is rethrown, so no half-built state stays shared.
        /// </summary>
        private IElement Reset(Ralsanex.Olm.UI.LinkView.LinkViewData.ITargtetMultiMeasurement tm,
            int measureIndex, int elementIndex)
        {
            if (tm == null) return null;
            IElement element = null;
            LinkFiberView.Clear();
            try
            {
                LinkFiberView.SetElements(tm, measureIndex, elementIndex, IsLinkViewSelected);

                if (measureIndex != -1)
                {
                    if (LinkFiberView.MainElement is IElement elementLinkViewElement)
                    {
                        element = elementLinkViewElement;
                        if (IsLinkViewSelected)
                        {
                            LinkFiberView.SetFocus();
                        }
                        // The zone is copied before UpdateSelectedElementDetails because that
                        // method branches on the view's zone.
                        LinkFiberView.SelectionZone = ElementSectionManagementModel.SelectionZone;
                        UpdateSelectedElementDetails(element);
                    }

                    ResetContextMenu(tm, element);
                }

                IsGraphAvailable = true;
            }
            catch
            {
                // Failed, so reset the target measurements
                TargetMeasurementUtility.TargetMeasurements = null;
                throw;
            }

            return element;
        }

        /// <summary>
        /// In Element zone it collects every element in the node of the given element's cable
        /// position, one per measurement. In Section zone it keeps only the given element. Either
        /// way the model's SelectionDetails is replaced.
        /// </summary>
        protected void UpdateSelectedElementDetails(IElement elementToSelect)
        {
            List<IElement> selectedElements = new List<IElement>();
            if (LinkFiberView.SelectionZone == LinkViewData.LinkViewData.SelectionZone.Element)
            {
                foreach (var item in elementToSelect.CableElementDetails.Node.Value)
                {
                    selectedElements.Add((IElement)item);
                }
            }
            else
            {
                selectedElements.Add(elementToSelect);
            }

            ElementSectionManagementModel.SelectionDetails = new SelectionDetails(ElementTableSelectionType.Element, selectedElements, null);
        }

        /// <summary>
        /// Hook for derived classes; the base does nothing.
        /// </summary>
        protected virtual void ResetContextMenu(Olm.UI.LinkView.LinkViewData.ITargtetMultiMeasurement tm, IElement elementToSelect)
        {
        }

        #region Event Handlers

        /// <summary>
        /// Used to reset label color for control if control is not selected
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LinkFiberView_Leave(object sender, EventArgs e)
        {
            // Clears the selection look by setting the four borders and the control background to
            // white.
            this.panel4.BackColor = panel3.BackColor = panel2.BackColor = panel1.BackColor = this.BackColor = Color.FromArgb(255, 255, 255);
            IsLinkViewSelected = false;
        }

        /// <summary>
        /// The handler is removed before it is added so that setting the same parent again does not
        /// attach it twice. A previous parent keeps its handler.
        /// </summary>
        private void OLMGraphMultipleMeasurements_ParentChanged(object sender, EventArgs e)
        {
            if (Parent == null)
            {
                return;
            }
            this.Parent.Leave -= Parent_Leave;
            this.Parent.Leave += Parent_Leave;
        }

        private void Parent_Leave(object sender, EventArgs e)
        {
            // Same reset as LinkFiberView_Leave, triggered when the containing control loses
            // focus.
            this.panel4.BackColor = panel3.BackColor = panel2.BackColor = panel3.BackColor = panel1.BackColor = this.BackColor = Color.FromArgb(255, 255, 255);
            IsLinkViewSelected = false;
        }

        /// <summary>
        /// Mirrors the view's current zone into the model.
        /// </summary>
        protected virtual void LinkFiberView_LinkedElementSelected(object sender, LinkElementEventArgs e)
        {
            ElementSectionManagementModel.SelectionZone = LinkFiberView.SelectionZone;
        }

        /// <summary>
        /// Element zone survives only if the number of elements is unchanged, that number equals
        /// the number of measurement pairs, and each position keeps the same measurement pair;
        /// otherwise the model moves to Section. Example: 3 pairs, 3 previous elements and 2
        /// current ones gives Section.
        /// </summary>
        protected virtual void LinkFiberView_FiberSectionSelected(object sender, FiberSectionSelectedEventArgs e)
        {
            if (LinkFiberView.SelectionZone == LinkViewData.LinkViewData.SelectionZone.Element)
            {
                if (e.CurrentElements.Count != e.PreviousElements.Count || (e.CurrentElements.Count != LinkFiberView.TargetMultiMeasurement.MeasurementPairs.Count))
                {
                    ElementSectionManagementModel.SelectionZone = LinkViewData.LinkViewData.SelectionZone.Section;
                }
                else
                {
                    ElementSectionManagementModel.SelectionZone = LinkFiberView.SelectionZone;
                    for (int i = 0; i < e.CurrentElements.Count; i++)
                    {
                        if (!e.CurrentElements[i].MeasurementPair.Equals(e.PreviousElements[i].MeasurementPair))
                        {
                            ElementSectionManagementModel.SelectionZone = LinkViewData.LinkViewData.SelectionZone.Section;
                            break;
                        }
                    }
                }
            }
            else
            {
                ElementSectionManagementModel.SelectionZone = LinkFiberView.SelectionZone;
            }
        }

        /// <summary>
        /// Finds the pair whose primary measurement is the clicked fiber's and returns when there
        /// is none. Its index picks element 0 of that measurement, which is selected in Section
        /// zone and recorded in the selection details.
        /// </summary>
        protected virtual void LinkFiberView_FiberSelected(FiberSelectedEventArgs eventArgs)
        {
            LinkViewData.LinearViewData.MeasurementPair measurementPairResult =
                 TargetMeasurementUtility.TargetMeasurements.MeasurementPairs.Find(
                     result => result.PrimaryMeasurement == eventArgs.Fiber.PrimaryMeasurement);
            if (measurementPairResult == null) return;
            int measurementIndex = TargetMeasurementUtility.TargetMeasurements.MeasurementPairs.IndexOf(measurementPairResult);
            LinkFiberView.SelectionZone = LinkViewData.LinkViewData.SelectionZone.Section;
            var elementToSelect = OtdrOlmElementsOperations.GetSelectedElement(measurementIndex, 0);
            UpdateSelectedElementDetails(elementToSelect);
            LinkFiberView.SelectElement(elementToSelect);
            UpdateSelectedElementDetails(elementToSelect);
        }

        /// <summary>
        /// The zone is set to Element first so that SelectElementFromGraph takes its element path
        /// and selects the head node, the first position of the link. The selection details are
        /// then overwritten to list those elements, with no sections.
        /// </summary>
        protected virtual void LinkFiberView_CableSummarySelected(EventArgs eventArgs)
        {
            ElementSectionManagementModel.SelectionZone = LinkViewData.LinkViewData.SelectionZone.Element;

            List<IElement> selectedElements =
                LinkFiberView.TargetMultiMeasurement.LinkViewSpecific.ElementsLinkedList.Head.Value.Select(
                    x => x as IElement).ToList();
            SelectElementFromGraph(selectedElements);
            ElementSectionManagementModel.SelectionDetails.SelectionType = ElementTableSelectionType.Element;
            ElementSectionManagementModel.SelectionDetails.SelectedElementList = selectedElements;
            ElementSectionManagementModel.SelectionDetails.SelectedSectionList = null;
        }

        #region Select Element Or Sections

        /// <summary>
        /// With selectEvent true, it walks from the head to the first node that holds any of the
        /// elements and selects that whole list; with no match it selects nothing. With selectEvent
        /// false, a node of the same size that matches is selected as a whole section when the
        /// previous node has the same size and that size equals the pair count. Otherwise only its
        /// first element is selected as a section, and the method returns.
        /// </summary>
        private void SelectElementsOrSections(List<IElement> elements, bool selectEvent)
        {
            LinkViewData.LinkViewData.ElementNode linkElementNode = TargetMeasurementUtility.TargetMeasurements.LinkViewSpecific.ElementsLinkedList.Head;
            LinkViewData.LinkViewData.ElementList selectedList = null;
            if (selectEvent)
            {
                do
                {
                    if (IsMatchedNode(elements, linkElementNode))
                    {
                        selectedList = linkElementNode.Value;
                    }
                    if (selectedList != null)
                    {
                        break;
                    }
                    linkElementNode = linkElementNode.Next;
                } while (linkElementNode != null);
                if (selectedList != null)
                {
                    LinkFiberView.SelectElementList(selectedList);
                }
            }
            else
            {
                do
                {
                    if (linkElementNode != null)
                    {
                        var elementList = linkElementNode.Value;
                        if (elementList.Count == elements.Count)
                        {
                            if (IsMatchedNode(elements, linkElementNode))
                            {
                                // Provide Previous node in case of section
                                var previousNode = linkElementNode.Previous;
                                var currentNode = linkElementNode;
                                if (previousNode != null && previousNode.Value.Count == currentNode.Value.Count && currentNode.Value.Count
                                    == TargetMeasurementUtility.TargetMeasurements.MeasurementPairs.Count)
                                {
                                    LinkFiberView.SelectSection(elementList);
                                    return;
                                }
                                LinkFiberView.SelectSection(elementList[0], LinkViewData.LinkViewData.SelectionZone.Section);
                                return;
                            }
                        }
                        else
                        {
                            // When node sizes differ, the element whose OriginalLinkElement equals
                            // the first requested element is selected as a section, and the walk
                            // goes on to later nodes.
                            foreach (var linkViewElement in elementList)
                            {
                                if (((IElement)linkViewElement).OriginalLinkElement.Equals(elements[0]))
                                {
                                    LinkFiberView.SelectSection(linkViewElement, LinkViewData.LinkViewData.SelectionZone.Section);
                                    break;
                                }
                            }
                        }
                    }
                    if (selectedList != null)
                    {
                        break;
                    }
                    linkElementNode = linkElementNode.Next;
                } while (linkElementNode != null);
            }
        }

        /// <summary>
        /// The loop body returns on its first pass, so only the node's first element is compared
        /// with the list. A null node or an empty node gives false.
        /// </summary>
        private static bool IsMatchedNode(List<IElement> events,
            LinkViewData.LinkViewData.ElementNode linkElementNode)
        {
            if (linkElementNode == null) return false;
            foreach (var baseElement in linkElementNode.Value)
            {
                return events.Any(element => baseElement.Equals(element));
            }
            return false;
        }
        #endregion
        #endregion

        /// <summary>
        /// Takes a snapshot at the control's current size and the view's scroll positions, using
        /// the settings' distance unit.
        /// </summary>
        protected Image GetImage(Olm.UI.LinkView.LinkViewData.ITargtetMultiMeasurement multi)
        {
            return LinkFiberView.GetSnapShotImage(multi,
                applicationSettings.DistanceUnit,
                new Size(Width, Height), LinkFiberView.SelectionDetails,
                LinkFiberView.HorizintalScrollPosition, LinkFiberView.VerticalScrollPosition, true);
        }

        /// <summary>
        /// Keeps the view's distance unit in step with the application setting.
        /// </summary>
        private void ApplicationSetting_DistanceUnitChanged(object sender, ContractLayer.ApplicationSettingEventArgs.SelectedDistanceUnitChangedEventArgs e)
        {
            LinkFiberView.DistanceUnit = applicationSettings.DistanceUnit;
        }


        /// <summary>
        /// A left button press in any child focuses the view, marks it selected and colours all
        /// four borders. Any other parent-notify event, while the view is not selected, moves focus
        /// to the previous child inside the view, wrapping around. Every message still reaches the
        /// base handler.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            if (m.Msg == WM_PARENTNOTIFY)
            {
                if (m.WParam == wmLbuttondown)
                {
                    if (LinkFiberView != null)
                    {
                        LinkFiberView.SetFocus();
                        IsLinkViewSelected = true;
                        panel1.BackColor = panel2.BackColor = panel3.BackColor = panel4.BackColor = Color.FromArgb(16, 55, 124);
                    }
                }
                else
                {
                    if (!IsLinkViewSelected)
                    {
                        LinkFiberView.SelectNextControl(LinkFiberView, false, false, true, true);
                    }
                }
            }
            base.WndProc(ref m);
        }
    }
}
