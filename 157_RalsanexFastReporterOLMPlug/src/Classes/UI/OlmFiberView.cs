/*
 * Hosts the OLM link fiber view as one shared user control and connects selections in that view to
 * the shared context menu, the ribbon tab and the element-and-section grid. A static field holds
 * the instance: GetOlmGraphInstance reuses it until it is disposed, while CreateGraphInstance
 * replaces it. Each new instance registers itself in the service repository in place of any
 * earlier one. UpdateLinkView rebuilds the view from measurements and then either refreshes the
 * details tab or, when no target measurements exist, removes that tab and clears the view.
 * Keyboard copy and delete, and menu-driven selection of link start or end elements, are passed on
 * to file processing and the grid. Close and Dispose take back the event subscriptions.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.iOLM.Classes;
using Ralsanex.FastReporter.LinkViewData;
using Ralsanex.FastReporter.LinkViewData.Interfaces;
using Ralsanex.FastReporter.OLMPlug.Classes.UI.ElementAndSectionTable;
using Ralsanex.FastReporter.OLMPlug.Classes.UI.Feature;
using static Ralsanex.FastReporter.OLMPlug.Enums;
using Ralsanex.FastReporter.OlmPlug.Properties;
using Ralsanex.FastReporter.OlmPlug;
using Ralsanex.FastReporter.OtdrOlm;
using Ralsanex.FastReporter.OtdrOlm.Interfaces;
using Ralsanex.FastReporter.OtdrOlm.UI.User_Control;
using Ralsanex.Olm.UI.LinkView;
using Ralsanex.Olm.UI.LinkView.LinkViewData;
using LinearViewData = Ralsanex.FastReporter.LinkViewData.LinearViewData;
using SelectionZone = Ralsanex.FastReporter.LinkViewData.LinkViewData.SelectionZone;
using SpanInfo = Ralsanex.FastReporter.LinkViewData.LinkViewData.SpanInfo;
namespace Ralsanex.FastReporter.OLMPlug.Classes.UI
{
    internal sealed class OlmFiberView : OtdrOlmFiberViewBase, IOlmGraph
    {
        internal readonly ToolStripSeparator ToolStripSeparator = new ToolStripSeparator();
        /// <summary>
        /// Instance handed out by GetOlmGraphInstance. The constructor also reads it, before any
        /// assignment, to decide whether to subscribe to the global graph context menu.
        /// </summary>
        private static OlmFiberView olmGraphObj;
        /// <summary>
        /// Fetched once per instance from the shared menu accessor.
        /// LinkFiberView_FiberSectionSelected and the start/end selectors call that accessor again
        /// instead of using this field.
        /// </summary>
        private readonly OlmCommonViewContextMenu contextMenu = OlmCommonViewContextMenu.GetOlmGraphInstance();
        private IContainer components;

        internal SelectionZone FibersViewSelectionZone => LinkFiberView.SelectionZone;

        /// <summary>
        /// Starts as None and changes only through SetEditableTypeValue.
        /// </summary>
        public EditableFeatureType EditableType { get; private set; } = EditableFeatureType.None;

        internal void SetEditableTypeValue(EditableFeatureType editable)
        {
            EditableType = editable;
        }
        /// <summary>
        /// Creates an instance only when none exists or the stored one is disposed, so repeated
        /// calls return the same live control.
        /// </summary>
        internal static OlmFiberView GetOlmGraphInstance()
        {
            if (olmGraphObj == null || olmGraphObj.IsDisposed)
            {
                olmGraphObj = new OlmFiberView();
            }

            return olmGraphObj;
        }

        /// <summary>
        /// Replaces the stored instance unconditionally, without checking or disposing the previous
        /// one. If a live instance existed, the new one's constructor sees it and does not
        /// subscribe to the context menu events.
        /// </summary>
        internal static void CreateGraphInstance()
        {
            olmGraphObj = new OlmFiberView();
        }

        /// <summary>
        /// Clears the view and then detaches LinkFiberView from mainPanel; the control itself is
        /// not disposed here.
        /// </summary>
        internal void RemoveFibersView()
        {
            Clear();
            mainPanel.Controls.Remove(LinkFiberView);
        }
        /// <summary>
        /// Reads the setting before the base builds the view, so a newly added link view uses the
        /// current section-length icon preference.
        /// </summary>
        protected override void AddFibersView()
        {
            ShowSectionLength = Settings.Default.DisplayViewSectionLengthIcon;
            base.AddFibersView();
        }
        /// <summary>
        /// The width argument is null when HaViewControllerService is not available.
        /// </summary>
        private OlmFiberView() : base(Settings.Default.DisplayViewSectionLengthIcon, ServiceRepository.ApplicationSetting, ServiceRepository.HaViewControllerService?.Width)
        {
            // Required by Windows Form Designer
            InitializeComponent();

            // Overrides the "OlmFiberView" name set by InitializeComponent, because it runs after
            // that call.
            Name = "OLMGraphCableFiberView";

            // The context menu handlers are attached only when no live instance exists.
            // Later instances share the same global menu, so subscribing again would make each
            // open or close run more than once.
            if ((olmGraphObj == null || olmGraphObj.IsDisposed) && ServiceRepository.HaViewControllerService != null)
            {
                ServiceRepository.HaViewControllerService.GraphContextMenu.Opened += GraphContextMenu_Opened;
                ServiceRepository.HaViewControllerService.GraphContextMenu.Closed += GraphContextMenu_Closed;
            }

            //Register this instance as a service..
            if (ServiceRepository.FastReporterHaService.GetService<OlmFiberView>() != null)
            {
                // At most one OlmFiberView stays registered. The previous one is removed first, so
                // GetService returns the newest instance.
                ServiceRepository.FastReporterHaService.RemoveService<OlmFiberView>();
            }
            ServiceRepository.FastReporterHaService.AddService(this, typeof(OlmFiberView));
        }

        protected override void RegisterEvents()
        {
            base.RegisterEvents();
            // Adds the delete-key handler on top of the base events. UnRegisterEvents and
            // UnregisterPlugSpecificEvents both remove it again.
            LinkFiberView.LinkViewDeleteKeyPressed += linkFiberView_LinkViewDeleteKeyPressed;
        }

        protected override void LinkFiberView_CableSummarySelected(EventArgs eventArgs)
        {
            base.LinkFiberView_CableSummarySelected(eventArgs);
            // The tab page may be absent, hence the null-conditional. The ribbon options are then
            // refreshed for the new selection.
            ElementAndSectionTabManager.GetInstance().GetTabPage()?.SelectTypeFromOlmGraph();
            (ServiceRepository.GetService<PlugServices>().ViewControllerServices as ViewControllerServices)?.OlmRibbonTab.ShowHideOptions();
            // Hide Reference File menu item
            contextMenu.HideReferenceFileMenu();
        }

        protected override void UnRegisterEvents()
        {
            base.UnRegisterEvents();

            // Remove the key press event
            LinkFiberView.LinkViewDeleteKeyPressed -= linkFiberView_LinkViewDeleteKeyPressed;
        }
        
        protected override void LinkFiberView_FiberSelected(FiberSelectedEventArgs eventArgs)
        {
            // The context menu records the fiber selection before the base handler processes it.
            contextMenu.FiberSelected(eventArgs);
            base.LinkFiberView_FiberSelected(eventArgs);


			// Select fixed row in Grid
            LinearViewData.MeasurementPair pair = TargetMeasurementUtility.TargetMeasurements.MeasurementPairs.Find((LinearViewData.MeasurementPair result) => result.PrimaryMeasurement == eventArgs.Fiber.PrimaryMeasurement);

            // No pair means the fiber's primary measurement is not among the current target
            // measurement pairs, so the grid is left unchanged.
            if(pair ==null)
            {
                return;
            }

            // The grid row is synced only while the element-and-section tab page is the one
            // selected in the result window.
            if (ServiceRepository.ResultWindowServices?.SelectedTabPage is OlmElementAndSectionTabPage)
            {
                // Select the first fixed row for this measurement in Grid
                ElementAndSectionGrid.GetInstance()
                    .SelectFixedRowFromOlmGraph(pair);
            }
        }

        /// <summary>
        /// KeyData carries every modifier, so only plain Ctrl+C copies. For example, Ctrl+Shift+C
        /// does not match. Any edition other than Full returns before the key is checked.
        /// </summary>
        protected override void LinkFiberView_LinkViewKeyPressed(LinkViewKeyPressedEventArgs e)
        {
            // no keyboard copy in single measurement mode. 
            if (ServiceRepository.FeatureController.Mode != Ralsanex.FastReporter.ProductManagement.FeatureController.ProductEditionMode.Full)
            {
                return;
            }

            if (e.KeyData == (Keys.Control | Keys.C))
            {
                OlmFileProcessing.Copy();
            }
        }

        /// <summary>
        /// Deletion runs in the Full edition, or otherwise only when exactly one measurement is
        /// selected. If the service or its list is null, the count comparison is false and nothing
        /// is deleted.
        /// </summary>
        private void linkFiberView_LinkViewDeleteKeyPressed()
        {
            // single measurement mode can delete with keyboard press, meausurement mode only can deleted with icon.
            if (ServiceRepository.FeatureController.Mode == Ralsanex.FastReporter.ProductManagement.FeatureController.ProductEditionMode.Full || ServiceRepository.MeasurementWindowServices?.SelectedMeasurements?.Count == 1)
            {
                OlmFileProcessing.DeleteElement();
            }
        }

        protected override void LinkFiberView_FiberSectionSelected(object sender, FiberSectionSelectedEventArgs e)
        {
            base.LinkFiberView_FiberSectionSelected(sender, e);
            OlmCommonViewContextMenu.GetOlmGraphInstance().FiberSectionSelected(e);
        }

        protected override void LinkFiberView_LinkedElementSelected(object sender, LinkElementEventArgs e)
        {
            base.LinkFiberView_LinkedElementSelected(sender, e);
            
            contextMenu.LinkElementSelected(e);

           (ServiceRepository.GetService<PlugServices>().ViewControllerServices as ViewControllerServices)?.OlmRibbonTab.ShowHideOptions();
        }
		
        /// <summary>
        /// Returns keyboard focus to the link view after the menu closes, but only when the link
        /// view was the selected area.
        /// </summary>
        private void GraphContextMenu_Closed(object sender, ToolStripDropDownClosedEventArgs e)
        {
            if(IsLinkViewSelected)
            {
                LinkFiberView.SetFocus();
            }
        }

        /// <summary>
        /// Lets the shared menu adapt to the sender, then moves focus back into the fiber view's
        /// control chain (wrapping, nested, including non-tab-stop controls) before enabling the
        /// smart template option.
        /// </summary>
        private void GraphContextMenu_Opened(object sender, EventArgs e)
        {
            // Sets focus on this instance of user control..
            // subscribing to this event helps when the context menu is enabled
            // to open globally from PlugViewController..
            // for this plug is registered to open startup.
            contextMenu.OpenFiberViewContextMenu(sender);
            // navigate to Fiber View
            LinkFiberView.SelectNextControl(LinkFiberView, forward: false, tabStopOnly: false, nested: true, wrap: true);

            contextMenu.EnableSmartTemplateOption();
        }

        /// <summary>
        /// Refreshes only when a main measurement exists and the link view is present; otherwise
        /// the call does nothing.
        /// </summary>
        public void RefreshLinkView()
        {
            if (ElementSectionManagementModel.MainMeasurement != null && LinkFiberView != null)
            {
                LinkFiberView.RefreshLinkFiberView();
            }
        }
        
        /// <summary>
        /// Sets the smart-template flag before the base rebuilds the view. The base returns the
        /// element to select, or null. Context menu selections are then cleared according to
        /// IsGraphAvailable.
        /// </summary>
        public override void UpdateLinkView(List<IMeasurement> measurements, int selectedMeasurementIndex, int elementIndex)
        {
            // when creating a new file ensure that we update the menu 
            OlmFileProcessing.UpdateSmartTemplateMenu = true;

            var elementToSelect = base.UpdateLinkView(measurements, selectedMeasurementIndex, elementIndex, ServiceRepository.OlmSettings,
                                            ServiceRepository.MeasurementWindowServices, OlmProperties.CreateInstance()
                                            , OlmBaseFileProcessing.SelectedOlmMeasurements);

            contextMenu.ClearSelectedItems(IsGraphAvailable);

            if (TargetMeasurementUtility.TargetMeasurements != null)
            {
                //Show View 
                UpdateElementAndSectionDetailsTabPage();
            }
            else
            {
                // With no target measurements left, the details tab is removed by its key, the
                // view is cleared, and menu and toolbar states are recomputed for the empty state.
                ServiceRepository.ResultWindowServices.RemoveTabPage("New OLM ElemetAndSectionTabPage");
                Clear();
                contextMenu.EnableDisableMenuItems();
                contextMenu.EnableDisableToolbarButtonsiOlm();
            }

            // The grid is synced only when the base chose an element to select.
            if (elementToSelect != null)
            {
                ElementAndSectionGrid.GetInstance().SelectElementCellInGrid(elementToSelect, SelectionType.Element);
            }
        }

        /// <summary>
        /// Sets the focus for this instance.
        /// OLM and OTDR doesn't have separate view..
        /// once multiple files are open..
        /// this is used to set the focus on right view
        /// </summary>
        public void SetFocus()
        {
            LinkFiberView.SetFocus();
        }

        private static void UpdateElementAndSectionDetailsTabPage()
        {
            ElementAndSectionTabManager.GetInstance().UpdateTabPage();
        }

        /// <summary>
        /// The context menu always receives the new target measurement. Menu and toolbar enabled
        /// states are recomputed only when an element will be selected.
        /// </summary>
        protected override void ResetContextMenu(ITargtetMultiMeasurement tm, IElement elementToSelect)
        {
            contextMenu.TargetMeasurementUpdate(tm);

            if (elementToSelect == null)
            {
                return;
            }

            contextMenu.EnableDisableMenuItems();
            contextMenu.EnableDisableToolbarButtonsiOlm();
        }

        /// <summary>
        /// Builds a fresh target multi-measurement from the currently selected OLM measurements,
        /// passing false for the flag, and renders it. The view's current data is not reused.
        /// </summary>
        public override Image GetImage()
        {
            var targetMultiMeasurement = TargetMeasurementUtility.GetLinkViewTargetMultiMeasurement(OlmBaseFileProcessing.SelectedOlmMeasurements, false, ServiceRepository.OlmSettings,
               ServiceRepository.MeasurementWindowServices, OlmProperties.CreateInstance());
            return GetImage(targetMultiMeasurement);
        }

        /// <summary>
        /// Pushes the current setting into the live view without rebuilding it. AddFibersView
        /// covers views created later.
        /// </summary>
        internal void UpdateShowSectionLength()
        {
            LinkFiberView.ShowSectionLength = Settings.Default.DisplayViewSectionLengthIcon;
        }

        public void Copy()
        {
            OlmFileProcessing.Copy();
        }

        public void Cut()
        {
        }

        /// <summary>
        /// Uses the same rule as the delete key: the Full edition, or exactly one selected
        /// measurement.
        /// </summary>
        public void Delete()
        {// single measurement mode can delete with keyboard press, meausurement mode only can deleted with icon.
            if (ServiceRepository.FeatureController.Mode == Ralsanex.FastReporter.ProductManagement.FeatureController.ProductEditionMode.Full || ServiceRepository.MeasurementWindowServices.SelectedMeasurements.Count == 1)
            {
                OlmFileProcessing.DeleteElement();
            }
        }

        public void Paste()
        {
        }

        /// <summary>
        /// In the section zone, the element is located by fiber index and position. In any other
        /// zone, the element zone is forced on both the view and the model, and -1 is passed, so
        /// fiberIndex is ignored. The view's zone is assigned only when it differs.
        /// </summary>
        public void SelectElementFromGraphByPosition(int fiberIndex, double position, SelectionZone selectionZone)
        {
            if (selectionZone == SelectionZone.Section)
            {
                if (LinkFiberView.SelectionZone != SelectionZone.Section)
                {
                    LinkFiberView.SelectionZone = SelectionZone.Section;
                }

                LinkFiberView.SelectElement(fiberIndex, position);
            }
            else
            {
                if (LinkFiberView.SelectionZone != SelectionZone.Element)
                {
                    LinkFiberView.SelectionZone = SelectionZone.Element;
                }

                ElementSectionManagementModel.SelectionZone = SelectionZone.Element;
                LinkFiberView.SelectElement(-1, position);
            }
        }

        public void SetSelectionZone(SelectionZone zone)
        {
            LinkFiberView.SelectionZone = zone;
        }

        public void ScrollFiberIntoView(LinearViewData.MeasurementPair pair)
        {
            LinkFiberView.ScrolFiberIntoView(pair);
        }

        /// <summary>
        /// Drops the target measurements and source measurements, then unsubscribes and clears the
        /// view. The control stays alive; OlmGraphFactory.ClearGraph disposes it right after.
        /// </summary>
        public void Close()
        {
            if (TargetMeasurementUtility.TargetMeasurements != null)
            {
                TargetMeasurementUtility.TargetMeasurements.Clear();
                TargetMeasurementUtility.TargetMeasurements = null;
            }
            SourceMeasurements.Clear();

            UnRegisterEvents();
            LinkFiberView.Clear();
        }

        /// <summary>
        /// Same teardown as Close, but the target and source measurements are kept.
        /// </summary>
        public void UnregisterEvents()
        {
            UnRegisterEvents();
            LinkFiberView.Clear();
        }

        /// <summary>
        /// Removes only the delete-key handler added in RegisterEvents.
        /// </summary>
        protected override void UnregisterPlugSpecificEvents()
        {
            LinkFiberView.LinkViewDeleteKeyPressed -= linkFiberView_LinkViewDeleteKeyPressed;
        }

        /// <summary>
        /// Walks the element list from its head and tests only the first element of each node. A
        /// node matches when that element carries every flag in spanInfo; for example, a combined
        /// flag value needs both flags set. The whole matching node is selected, and the details,
        /// grid and menus are updated. With no match, nothing changes.
        /// </summary>
        public void SelectLinkStartOrEndElementFromGraph(SpanInfo spanInfo)
        {
            if (LinkFiberView.TargetMultiMeasurement != null)
            {
                var elementNode = LinkFiberView.TargetMultiMeasurement.LinkViewSpecific.ElementsLinkedList.Head;
                do
                {
                    var element = (elementNode.Value)[0];
                    if ((element.SpanInfo & spanInfo) == spanInfo)
                    {
                        break;
                    }

                    elementNode = elementNode.Next;
                }
                while (elementNode != null);

                if (elementNode == null)
                {
                    return;
                }
                LinkFiberView.SelectElementList(elementNode.Value);
                var e = elementNode.Value[0] as IElement;
                UpdateSelectedElementDetails(e);
                ElementAndSectionGrid.GetInstance().SelectElementCellInGrid(e, SelectionType.Element);

                OlmCommonViewContextMenu.GetOlmGraphInstance().EnableDisableMenuItems();
                OlmCommonViewContextMenu.GetOlmGraphInstance().EnableDisableToolbarButtonsiOlm();
            }
        }

        /// <summary>
        /// Picks the measurement pair by index. An index at or past the pair count leaves the pair
        /// null, so for example index 5 with 3 pairs matches only elements whose MeasurementPair is
        /// null. Every element of each node is scanned, and the first one carrying all spanInfo
        /// flags for that pair wins.
        /// </summary>
        public void SelectLinkStartOrEndElementFromGraph(int measureIndex, SpanInfo spanInfo)
        {
            LinearViewData.MeasurementPair measurementPair = null;

            if (TargetMeasurementUtility.TargetMeasurements != null)
            {
                if (measureIndex < TargetMeasurementUtility.TargetMeasurements.MeasurementPairs.Count)
                {
                    measurementPair = TargetMeasurementUtility.TargetMeasurements.MeasurementPairs[measureIndex];
                }

                var elementsLinkedList = TargetMeasurementUtility.TargetMeasurements.LinkViewSpecific.ElementsLinkedList;

                var elementNode = elementsLinkedList.Head;

                IBaseElement baseElementToSelect = null;
                do
                {
                    foreach (var e in elementNode.Value)
                    {
                        if ((e.SpanInfo & spanInfo) == spanInfo && e.MeasurementPair == measurementPair)
                        {
                            baseElementToSelect = e;
                            break;
                        }
                    }

                    if (baseElementToSelect != null)
                    {
                        break;
                    }

                    elementNode = elementNode.Next;
                }
                while (elementNode != null);

                // With no match, the first element of the head node is selected instead, so this
                // overload always selects something.
                if (baseElementToSelect == null)
                {
                    baseElementToSelect = elementsLinkedList.Head.Value[0];
                }

                var elementToSelect = baseElementToSelect as IElement;

                LinkFiberView.SelectElement(baseElementToSelect);
                UpdateSelectedElementDetails(elementToSelect);
                ElementAndSectionGrid.GetInstance().SelectElementCellInGrid(elementToSelect, SelectionType.Element);

                OlmCommonViewContextMenu.GetOlmGraphInstance().EnableDisableMenuItems();
                OlmCommonViewContextMenu.GetOlmGraphInstance().EnableDisableToolbarButtonsiOlm();
            }
        }

        /// <summary>
        /// Unsubscribing from the menu is also run for instances that never subscribed. Removing a
        /// handler that was never added is a no-op for C# events.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            if (disposing && ServiceRepository.HaViewControllerService != null)
            {
                ServiceRepository.HaViewControllerService.GraphContextMenu.Opened -= GraphContextMenu_Opened;
                ServiceRepository.HaViewControllerService.GraphContextMenu.Closed -= GraphContextMenu_Closed;
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: no auto-scaling and a 453 by 220 default size. The name set here is
        /// overwritten by the constructor.
        /// </summary>
        private void InitializeComponent()
        {
			this.SuspendLayout();
            // 
            // OlmFiberView
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.Name = "OlmFiberView";
            this.Size = new System.Drawing.Size(453, 220);
            this.ResumeLayout(false);
        }
    }
}
