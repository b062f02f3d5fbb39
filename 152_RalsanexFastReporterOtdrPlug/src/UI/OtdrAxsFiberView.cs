/*
 * Link (fiber) view for OTDR measurements, kept as a single shared instance that registers itself
 * with FastReporterHaService. The graph context menu is rebuilt from shared items each time it
 * opens. The element and section selection handlers decide which element items are visible.
 * Selecting an element or a section writes ElementSectionManagementModel.SelectionDetails, which
 * the span start/end logic and the element tab page then read. UpdateLinkView and GetImage build
 * their targets from the AXS fibers view settings, the measurement window services and the OTDR
 * properties held in ServiceRepository.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.LinkViewData;
using Ralsanex.FastReporter.LinkViewData.Interfaces;
using Ralsanex.FastReporter.LinkViewData.LinearViewData;
using Ralsanex.FastReporter.LinkViewData.LinkViewData;
using Ralsanex.FastReporter.Otdr.Properties;
using Ralsanex.FastReporter.OtdrOlm;
using Ralsanex.FastReporter.OtdrOlm.Element_And_Section_Table;
using Ralsanex.FastReporter.OtdrOlm.Enums;
using Ralsanex.FastReporter.OtdrOlm.UI.User_Control;
using Ralsanex.FastReporter.OtdrPlug.Classes;
using Ralsanex.FastReporter.OtdrPlug.UI.ElementTable;
using Ralsanex.Olm.UI.Common;
using Ralsanex.Olm.UI.LinkView;
using Ralsanex.Olm.UI.LinkView.LinkViewData;
using Ralsanex.Umm;

#endregion

namespace Ralsanex.FastReporter.OtdrPlug.UI
{
    /// <summary>
    ///     OtdrAxsFiberView class
    /// </summary>
    internal sealed class OtdrAxsFiberView : OtdrOlmFiberViewBase
    {
        #region Private Variables

        /// <summary>
        /// Shared instance returned by GetOtdrGraphInstance. A disposed instance is replaced on the
        /// next call rather than reused.
        /// </summary>
        private static OtdrAxsFiberView otdrGraphObj;

        private IContainer components;

        #endregion

        #region Constructors

        /// <summary>
        ///     OtdrAxsFiberView Constructor.
        /// </summary>
        private OtdrAxsFiberView() : base(OtdrFileProcessing.OtdrPlugSettings.ViewSectionLength,
                                          ServiceRepository.ApplicationSetting,
                                          ServiceRepository.HaViewControllerService?.Width)
        {
            // InitializeContextMenu wires the menu item handlers once per instance. Later openings
            // of the menu reuse the same items without stacking more Click handlers.
            InitializeComponent();
            InitializeContextMenu();

            // Removing any earlier registration first keeps only the newest instance in the
            // service container. This matters when GetOtdrGraphInstance recreates the view after
            // the old one was disposed.
            if (ServiceRepository.FastReporterHaService.GetService<OtdrAxsFiberView>() != null)
            {
                ServiceRepository.FastReporterHaService.RemoveService<OtdrAxsFiberView>();
            }

            ServiceRepository.FastReporterHaService.AddService(this, typeof(OtdrAxsFiberView));
        }

        #endregion

        #region Public Methods

        /// <summary>
        ///     This Method is for Getting Instance of class. (To Maintain Singleton)
        /// </summary>
        /// <returns></returns>
        internal static OtdrAxsFiberView GetOtdrGraphInstance()
        {
            // A null or a disposed instance both lead to construction. The constructor replaces
            // the service registration, so GetService returns the same object this method returns.
            if (null == otdrGraphObj || otdrGraphObj.IsDisposed)
            {
                otdrGraphObj = new OtdrAxsFiberView();
            }
            return otdrGraphObj;
        }

        #endregion

        #region overrides


        /// <summary>
        /// The four element menu items are created once per instance. OnGraphContextMenuOpened adds
        /// them to the shared graph context menu, and the selection handlers switch their Visible
        /// flags.
        /// </summary>
        private readonly ToolStripMenuItem changeEventItem =
                                new ToolStripMenuItem(Resource.ChangeElementtype);

        private readonly ToolStripMenuItem propertiesItem = new ToolStripMenuItem(Resource.Menu_Text_Properties);


        private readonly ToolStripMenuItem setSpanStart =
                    new ToolStripMenuItem(Resource.Menu_Text_SetAsSpanStart);

        private readonly ToolStripMenuItem setSpanEnd =
                    new ToolStripMenuItem(Resource.Menu_Text_SetAsSpanEnd);


        private void InitializeContextMenu()
        {
            changeEventItem.Name = "Change Event Type";
            changeEventItem.Click += ChangeEventItem_Click;

            propertiesItem.Name = "Properties";
            // Properties uses the same handler as Change Event Type, so both run ChangeElementType
            // on OtdrAxsElementGridMenuItems.
            propertiesItem.Click += ChangeEventItem_Click;

            setSpanStart.Name = "SpanStart";
            setSpanStart.Click += SetSpanStartOnClick;

            setSpanEnd.Name = "SpanEnd";
            setSpanEnd.Click += SetSpanEndOnClick;
        }

        private void SetSpanEndOnClick(object sender, EventArgs e)
        {
            // SetSpanEndOnClick passes false and SetSpanStartOnClick passes true to the same
            // routine.
            SetSpanStartEndInformation.SetSpanStartSpanEndForOtdrTrcx(false);
        }


        private void SetSpanStartOnClick(object sender, EventArgs e)
        {
            SetSpanStartEndInformation.SetSpanStartSpanEndForOtdrTrcx(true);
        }

        /// <summary>
        ///     ChangeEventItem_Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private static void ChangeEventItem_Click(object sender, EventArgs e)
        {
            OtdrAxsElementGridMenuItems.GetInstance().ChangeElementType();
        }

        /// <summary>
        ///     This method is to Implement the context menu by Adding values in the context menu.
        /// </summary>
        internal void OnGraphContextMenuOpened()
        {
            OtdrCommonViewContextMenu otdrCommonMenu = OtdrCommonViewContextMenu.GetInstance();

            // CheckedChanged is detached before Checked is assigned from the plug settings, so
            // these assignments do not run the view-switch handler. Both handlers are reattached
            // at the end.
            otdrCommonMenu.FiberView.CheckedChanged -= otdrCommonMenu.CableViewAndFiberView_CheckedChanged;
            otdrCommonMenu.GraphView.CheckedChanged -= otdrCommonMenu.CableViewAndFiberView_CheckedChanged;

            //Add the Menu Items to the ToolStrip, based on some condition these values will be displayed
            ServiceRepository.HaViewControllerService.GraphContextMenu.Items.Clear();
            // The menu is cleared just above and rebuilt on every opening, so items and separators
            // are not duplicated and the check marks follow the current settings.
            ServiceRepository.HaViewControllerService.GraphContextMenu.Items.Add(otdrCommonMenu.CopyMenuItem);
            ServiceRepository.HaViewControllerService.GraphContextMenu.Items.Add(otdrCommonMenu.ReferenceFileMenuItem);

            // Graph View
            otdrCommonMenu.GraphView.Checked = OtdrFileProcessing.OtdrPlugSettings.GraphView;

            ServiceRepository.HaViewControllerService.GraphContextMenu.Items.Add(new ToolStripSeparator());
            ServiceRepository.HaViewControllerService.GraphContextMenu.Items.Add(otdrCommonMenu.GraphView);

            // Fibers View
            otdrCommonMenu.FiberView.Checked = OtdrFileProcessing.OtdrPlugSettings.FiberView;
            ServiceRepository.HaViewControllerService.GraphContextMenu.Items.Add(otdrCommonMenu.FiberView);

            // View SectionLength 
            otdrCommonMenu.ViewSectionLength.Checked = OtdrFileProcessing.OtdrPlugSettings.ViewSectionLength;
            ServiceRepository.HaViewControllerService.GraphContextMenu.Items.Add(otdrCommonMenu.ViewSectionLength);

            // Element Items

            ServiceRepository.HaViewControllerService.GraphContextMenu.Items.Add(new ToolStripSeparator());

            // The Visible state of these four items is set earlier by
            // LinkFiberView_LinkedElementSelected or LinkFiberView_FiberSectionSelected. Here they
            // are only added.
            ServiceRepository.HaViewControllerService.GraphContextMenu.Items.Add(changeEventItem);
            ServiceRepository.HaViewControllerService.GraphContextMenu.Items.Add(propertiesItem);
            ServiceRepository.HaViewControllerService.GraphContextMenu.Items.Add(setSpanStart);
            ServiceRepository.HaViewControllerService.GraphContextMenu.Items.Add(setSpanEnd);


            // This pairs with the removal at the start. Without it, checking Graph or Fiber view
            // in this menu would no longer run CableViewAndFiberView_CheckedChanged.
            otdrCommonMenu.FiberView.CheckedChanged += otdrCommonMenu.CableViewAndFiberView_CheckedChanged;
            otdrCommonMenu.GraphView.CheckedChanged += otdrCommonMenu.CableViewAndFiberView_CheckedChanged;
        }


        /// <summary>
        ///     This method is to set the focus when the view is reselected
        /// </summary>
        internal void OnGraphContextMenuClosed()
        { 
            // Focus goes back to the link view only when it is the selected view.
            if (IsLinkViewSelected)
            {
                LinkFiberView.SetFocus();
            }
        }

        internal void UpdateShowSectionLength()
        {
            // Copies the current setting into the live view. AddFibersView applies the same
            // setting when the view is built.
            LinkFiberView.ShowSectionLength = OtdrFileProcessing.OtdrPlugSettings.ViewSectionLength;
        }

        public void SelectLinkStartOrEndElementFromGraph(SpanInfo spanInfo)
        {
            // With no multi-measurement loaded there is nothing to select, and the ribbon and tab
            // page are left unchanged.
            if (LinkFiberView.TargetMultiMeasurement == null)
            {
                return;
            }

            ElementNode startOrEndElementNode =
                LinkFiberView.TargetMultiMeasurement.LinkViewSpecific.ElementsLinkedList.Head;

            do
            {
                // Only the first element of each node is tested. A match needs every flag of
                // spanInfo to be present in the element's SpanInfo, so an element that carries
                // extra flags still matches.
                if ((startOrEndElementNode.Value[0].SpanInfo & spanInfo) == spanInfo)
                {
                    break;
                }

                startOrEndElementNode = startOrEndElementNode.Next;
            } while (startOrEndElementNode != null);

            // A null node means the walk reached the end without a match. The selection then stays
            // as it was, but the ribbon and the tab page are still refreshed.
            if (startOrEndElementNode != null)
            {
                var startOrEndElement = startOrEndElementNode.Value[0] as IElement;
                UpdateSelectedElementDetails(startOrEndElement);
                LinkFiberView.SelectElement(startOrEndElement);
            }
            OtdrAxsElementGridMenuItems.GetInstance().EnableDisableRibbonItems();
            OtdrAxsElementTabPage.GetInstance.SelectElementFromGraph();
        }

        public void SelectLinkStartOrEndElementFromGraph(int measureIndex, SpanInfo spanInfo)
        {
            MeasurementPair selectedMeasurementPair = null;

            if (null == TargetMeasurementUtility.TargetMeasurements)
            {
                return;
            }

            // An index at or beyond MeasurementPairs.Count leaves the pair null. For example,
            // index 2 with two pairs matches only elements whose MeasurementPair is null.
            if (measureIndex < TargetMeasurementUtility.TargetMeasurements.MeasurementPairs.Count)
            {
                selectedMeasurementPair = TargetMeasurementUtility.TargetMeasurements.MeasurementPairs[measureIndex];
            }

            ElementLinkedList elementsLinkedList = TargetMeasurementUtility.TargetMeasurements.LinkViewSpecific.ElementsLinkedList;
            ElementNode baseElementNodeNode = elementsLinkedList.Head;
            IBaseElement startOrEndElement = null;

            do
            {
                // Unlike the other overload, every element in a node is checked. An element must
                // belong to the selected measurement pair and also carry all flags of spanInfo.
                foreach (IBaseElement element in baseElementNodeNode.Value.Where(item =>
                                       ((item.SpanInfo & spanInfo) == spanInfo) &&
                                                        (item.MeasurementPair == selectedMeasurementPair)))
                {
                    startOrEndElement = element;
                    break;
                }
                if (startOrEndElement != null)
                {
                    break;
                }

                baseElementNodeNode = baseElementNodeNode.Next;
            } while (baseElementNodeNode != null);

            // With no match, the first element of the head node is selected, so a selection is
            // still made.
            if (startOrEndElement == null)
            {
                startOrEndElement = elementsLinkedList.Head.Value[0];
            }

            var selectedElement = startOrEndElement as IElement;

            LinkFiberView.SelectElement(startOrEndElement);

            UpdateSelectedElementDetails(selectedElement);
            OtdrAxsElementGridMenuItems.GetInstance().EnableDisableRibbonItems();
            OtdrAxsElementTabPage.GetInstance.SelectElementFromGraph();
        }

        /// <summary>
        ///     This method is to update the link view threshold as well iterate the list of measurements along with index of the measurement in selection list
        /// </summary>
        /// <param name="measurements"></param>
        /// <param name="selectedMeasurementIndex"></param>
        public override void UpdateLinkView(List<IMeasurement> measurements, int selectedMeasurementIndex, int elementTobeSelected)
        {
            // The measurements list goes to the base overload twice: once as the list to show and
            // once as the final argument. The AXS fibers view settings, the measurement window
            // services and the OTDR properties are passed with it.
            base.UpdateLinkView(measurements, selectedMeasurementIndex, elementTobeSelected, ServiceRepository.AxsFibersViewSettings, ServiceRepository.MeasurementWindowServices, OtdrProperties.CreateInstance(), measurements);

            //In AxsFiberView destroying element tab page just causes for a flicker in element tab page, instead update the tab page 
            if (TargetMeasurementUtility.TargetMeasurements != null)
            {
                OtdrAxsElementTabPage.GetInstance.UpdateTabPage(measurements);
            }

            // This runs whether or not a target exists, so the ribbon states are refreshed after
            // every link view update.
            OtdrAxsElementGridMenuItems.GetInstance().EnableDisableRibbonItems();
        }

        #endregion

        #region OTDR Link Viw Plug Specific methods

        /// <summary>
        ///     This method is to get the image of the link view for the selected measurements
        /// </summary>
        /// <returns>Image : the link view image</returns>
        public override Image GetImage()
        {
            IMeasurementWindowServices measurementWindowService = ServiceRepository.MeasurementWindowServices;
            // The target is rebuilt from the measurement window's current selection, so the image
            // reflects the measurements selected when this is called.
            ITargtetMultiMeasurement target = TargetMeasurementUtility.GetLinkViewTargetMultiMeasurement(
                measurementWindowService.SelectedMeasurements,
                false,
                ServiceRepository.AxsFibersViewSettings,
                measurementWindowService,
                OtdrProperties.CreateInstance()
            );
            
          return base.GetImage(target);
        }

        /// <summary>
        ///     No plug specific events to unregister for this view.
        /// </summary>
        protected override void UnregisterPlugSpecificEvents()
        {
        }

        #endregion

        #region Event Handlers

        /// <summary>
        ///     LinkFiberView_LinkViewKeyPressed
        /// </summary>
        /// <param name="e"></param>
        protected override void LinkFiberView_LinkViewKeyPressed(LinkViewKeyPressedEventArgs e)
        {
            // Only Ctrl+C in the FullState feature mode is handled. Other keys and other modes
            // return without action.
            if (ServiceRepository.FeatureController.Mode != (short)Ralsanex.FastReporter.ProductManagement.FeatureController.FeatureMode.FullState || 
            e.KeyData != (Keys.Control | Keys.C))
            {
                return;
            }

            // The copied image comes from the graph supplied by OtdrGraphFactory, not from this
            // view's GetImage.
            Ralsanex.FastReporter.OtdrOlm.UI.Interfaces.IGraph otdrGraph = OtdrGraphFactory.GetInstance().GetGraph(false);

            if (otdrGraph == null)
            {
                return;
            }

            Image image = otdrGraph.GetImage();

            if (null != image)
            {
                // A null image leaves the clipboard unchanged.
                Clipboard.SetImage(image);
            }
        }

        protected override void AddFibersView()
        {
            // ShowSectionLength is set before base.AddFibersView, so the fibers view is built with
            // the current setting.
            ShowSectionLength = OtdrFileProcessing.OtdrPlugSettings.ViewSectionLength;
            base.AddFibersView();
        }

        protected override void LinkFiberView_FiberSelected(FiberSelectedEventArgs eventArgs)
        {
            base.LinkFiberView_FiberSelected(eventArgs);

            var fiber = eventArgs.Fiber;
            // When the fiber or its primary measurement is null, the reference file menu keeps its
            // previous state.
            var otdrMeasurement = (fiber?.PrimaryMeasurement);

            if (otdrMeasurement != null)
            {
                OtdrCommonViewContextMenu.GetInstance().ShowReferenceFileMenu(otdrMeasurement);
            }
        }

        protected override void LinkFiberView_LinkedElementSelected(object sender, LinkElementEventArgs e)
        {
            base.LinkFiberView_LinkedElementSelected(sender, e);

            // Selecting an element shows Change Event Type and hides Properties.
            // LinkFiberView_FiberSectionSelected sets the opposite pair.
            changeEventItem.Visible = true;
            propertiesItem.Visible = false;

            IMeasure otdrMeasurement = ((IBaseElement)e.Element)?.MeasurementPair?.PrimaryMeasurement;
            if (otdrMeasurement != null)
            {
                OtdrCommonViewContextMenu.GetInstance().ShowReferenceFileMenu(otdrMeasurement);
            }
            else
            {
                OtdrCommonViewContextMenu.GetInstance().HideReferenceFileMenu();
            }

            // UpdateElementSelection must run before CanSetSpanStartEnd. CanSetSpanStartEnd reads
            // the selected element list from ElementSectionManagementModel.SelectionDetails to
            // decide whether the span items are shown.
            UpdateElementSelection(e);
            bool canSetSpanStart, canSetSpanEnd;
            SetSpanStartEndInformation.CanSetSpanStartEnd(ElementSectionManagementModel.SelectionDetails.SelectedElementList, out canSetSpanStart, out canSetSpanEnd);
            setSpanStart.Visible = canSetSpanStart;
            setSpanEnd.Visible = canSetSpanEnd;
            OtdrAxsElementTabPage.GetInstance.SelectElementFromGraph();
        }

        private void UpdateElementSelection(LinkElementEventArgs e)
        {
            // A multi-element list takes precedence over a single Element. IsCableViewOperation is
            // set true for the list case and false for the single case. If both are null, the
            // model keeps its previous selection.
            if (e.Elements != null)
            {
                var elements = new List<IElement>(e.Elements);
                ElementSectionManagementModel.IsCableViewOperation = true;
                if (!ReferenceEquals(ElementSectionManagementModel.SelectionDetails.SelectedElementList, elements))
                {
                    ElementSectionManagementModel.SelectionDetails = new SelectionDetails(ElementTableSelectionType.MultiElementSlection, elements, null);
                }
            }
            else if (e.Element != null)
            {
                ElementSectionManagementModel.IsCableViewOperation = false;
                ElementSectionManagementModel.SelectionDetails = new SelectionDetails(
                    ElementTableSelectionType.MultiElementSlection, new List<IElement> { e.Element }, null);
            }
        }

        protected override void LinkFiberView_FiberSectionSelected(object sender, FiberSectionSelectedEventArgs e)
        {
            base.LinkFiberView_FiberSectionSelected(sender, e);

            // For a section selection, both span menu items are hidden here, and the span ribbon
            // buttons are disabled at the end of this method.
            changeEventItem.Visible = false;
            propertiesItem.Visible = true;
            setSpanStart.Visible = false;
            setSpanEnd.Visible = false;

            IMeasure otdrMeasurement = ((IBaseElement)e.CurrentElement)?.MeasurementPair?.PrimaryMeasurement;
            if (otdrMeasurement != null)
            {
                OtdrCommonViewContextMenu.GetInstance().ShowReferenceFileMenu(otdrMeasurement);
            }
            else
            {
                OtdrCommonViewContextMenu.GetInstance().HideReferenceFileMenu();
            }

            UpdateSectionSelection(e);

            // The tab page is updated only when it is the selected tab in the result window.
            var updateOtdrAxsElementTabPage = ServiceRepository.ResultWindowServices?.SelectedTabPage as OtdrAxsElementTabPage;
            if (updateOtdrAxsElementTabPage != null)
            {
                updateOtdrAxsElementTabPage.SelectElementFromGraph();
            }

            PlugServices.OtdrRibbon.ribBtnOTDRSetSpanStart.Enabled = false;
            PlugServices.OtdrRibbon.ribBtnOTDRSetSpanEnd.Enabled = false;
        }

        private void UpdateSectionSelection(FiberSectionSelectedEventArgs e)
        {
            // A list of current elements takes precedence over the single CurrentElement. In the
            // list case PreviousElements must be non-null, because the List constructor throws
            // ArgumentNullException on null.
            if (e.CurrentElements != null)
            {
                var elements = new List<IElement>(e.CurrentElements);
                if (ReferenceEquals(ElementSectionManagementModel.SelectionDetails.SelectedSectionList, elements))
                {
                    return;
                }
                var currElements = new List<IElement>(e.CurrentElements);
                var prevElements = new List<IElement>(e.PreviousElements);

                ElementSectionManagementModel.ElementPair = new SelectedSectionDetails(currElements, prevElements);
                ElementSectionManagementModel.SelectionDetails = new SelectionDetails(ElementTableSelectionType.Section, null, elements);
            }
            else if (e.CurrentElement != null)
            {
                // For a single section, the selection and the current/previous pair each hold one
                // element. A null PreviousElement is stored as a null entry.
                ElementSectionManagementModel.SelectionDetails = new SelectionDetails(
                    ElementTableSelectionType.Section, null, new List<IElement> { e.CurrentElement });
                var currElements = new List<IElement>() { e.CurrentElement };
                var prevElements = new List<IElement>() { e.PreviousElement };

                ElementSectionManagementModel.ElementPair = new SelectedSectionDetails(currElements, prevElements);
            }
        }

        /// <summary>
        ///     This method is called when the fiber view is clicked.
        ///     Update the Fiber selection table
        /// </summary>
        /// <param name="eventArgs"></param>
        protected override void LinkFiberView_CableSummarySelected(EventArgs eventArgs)
        {
            base.LinkFiberView_CableSummarySelected(eventArgs);
            // Selecting the cable summary hides the reference file menu whatever measurement was
            // shown before.
            OtdrCommonViewContextMenu.GetInstance().HideReferenceFileMenu();

            var updateOtdrAxsElementTabPage = ServiceRepository.ResultWindowServices?.SelectedTabPage as OtdrAxsElementTabPage;
            if (updateOtdrAxsElementTabPage != null)
            {
                updateOtdrAxsElementTabPage.SelectElementFromGraph();
            }
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        ///     Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only when disposing is true. base.Dispose runs in both cases.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Applies this control's resource settings between SuspendLayout and ResumeLayout, so no
        /// layout pass runs while the properties change.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(OtdrAxsFiberView));
            SuspendLayout();
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Name = "OtdrAxsFiberView";
            ResumeLayout(false);
        }

        #endregion
    }
}
