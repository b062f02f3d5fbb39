/*
 * Builds one FiberRepresentation row for each measurement pair of a multi-measurement target, and
 * passes selection, key, drag and mouse events from each row's composite view on to this manager's
 * own events. SetElementsView must run first: it stores the measurement and the shared
 * VisibleRange, then creates, configures and wires the rows, and Clear later unhooks and disposes
 * them. Selection is held in SelectionDetails, which the owner sets, and mirrored in the
 * VisibleRange. There the row is a 1-based Y, where 0 means nothing selected, and X is an element
 * or section index within that row. Up, Down, Page Up and Page Down move the selection between
 * rows along the Z order of the selected element's cable node, and the delete-key subscription
 * moves to whichever row is selected.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Ralsanex.FastReporter.LinkViewData.LinearViewData;
using Ralsanex.FastReporter.LinkViewData.LinkViewData;
using Ralsanex.Kernos;
using Ralsanex.Olm.UI.LinkView.LinkViewData;

namespace Ralsanex.Olm.UI.LinkView
{
    internal class FiberViewManager
    {
        #region Data Members

        /// <summary>
        /// Starts true, so rows built before anyone sets ShowSectionLength show section lengths.
        /// </summary>
        private bool showSectionLength = true;
        /// <summary>
        /// Holds the measurement whose MeasurementPairs order fixes the row order: pair index i is
        /// FiberRepresentationCollection[i] and selection row i + 1. The parameterless constructor
        /// leaves it null until SetElementsView runs.
        /// </summary>
        private ITargtetMultiMeasurement targetMultiMeasurement;
        /// <summary>
        /// The VisibleRange shared with every row, assigned in SetElementsView and set to null by
        /// Clear. SelectElement writes the selected X and Y into it, so it must be set before
        /// keyboard navigation runs.
        /// </summary>
        private VisibleRange visibleRange;

        #endregion

        #region Constructors

        internal FiberViewManager()
        {
        }

        internal FiberViewManager(ITargtetMultiMeasurement targetMeasurement)
        {
            targetMultiMeasurement = targetMeasurement;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// One entry per measurement pair, in the same order as MeasurementPairs. Rows are appended
        /// by SetElementsView and removed only by Clear.
        /// </summary>
        internal List<FiberRepresentation> FiberRepresentationCollection { get; set; } = new List<FiberRepresentation>();
        /// <summary>
        /// When true, a left-button press on a link element starts a move drag before the
        /// mouse-down event is raised.
        /// </summary>
        internal bool DragDropElements { get; set; }

        public ElementSize ElementDisplaySize { get; set; } = ElementSize.Lite;

        /// <summary>
        /// Read when SetElementsView first sizes each row, which is Width minus 100 pixels for the
        /// navigation panel. It must be set before that call.
        /// </summary>
        internal int Width { get; set; }

        internal bool ShowSectionLength
        {
            get => showSectionLength;
            // Stores the flag for rows created later and pushes it to every existing row, so
            // toggling it updates views that are already built.
            set
            {
                showSectionLength = value;

                if (FiberRepresentationCollection.Count > 0)
                    FiberRepresentationCollection.ForEach(fiberRepresentation =>
                    {
                        fiberRepresentation.CompositeView.ShowLinkElementSectionLength = value;
                    });
            }
        }

        /// <summary>
        /// Shared selection record: SelectedY is the 1-based row and SelectedX is the element or
        /// section index. The key handler and DeSelectFiber read it without a null check, so the
        /// owner must assign it before those run.
        /// </summary>
        internal SelectionData SelectionDetails { get; set; }

        #endregion

        #region Event Handlers

        public event LinkViewSelectionRemovedHandler LinkViewSelectionRemoved;
        public event EventHandler<LinkElementEventArgs> LinkElementSelectionStarted;
        public event EventHandler<LinkElementEventArgs> LinkedElementSelected;
        public event LinkViewKeyPressedHandler LinkViewKeyPressed;
        public event LinkViewBeforeKeyPressedHandler LinkViewBeforeKeyPressed;
        public event EventHandler<FiberSectionSelectedEventArgs> FiberSectionSelected;
        public event EventHandler<DragEventArgs> FiberElementDropped;
        public event LinkViewDeleteKeyPressHandler LinkViewDeleteKeyPressed;
        public event EventHandler<MouseEventArgs> LinkElementControlMouseDown;
        public virtual event EventHandler<MouseEventArgs> LinkElementControlBeforeMouseDown;

        /// <summary>
        /// Raised when a row's PrimaryMeasurementDetails reports a fiber selection; SetElementsView
        /// subscribes to each row's details.
        /// </summary>
        internal event FiberSelectedHandler FiberSelected;

        protected virtual void OnLinkViewSelectionRemoved()
        {
            if (LinkViewSelectionRemoved != null) LinkViewSelectionRemoved();
        }

        protected virtual void OnLinkElementSelectionStarted(LinkElementEventArgs e)
        {
            if (LinkElementSelectionStarted != null) LinkElementSelectionStarted(this, e);
        }

        protected virtual void OnLinkedElementSelected(LinkElementEventArgs linkElementEventArgs)
        {
            if (LinkedElementSelected != null) LinkedElementSelected(this, linkElementEventArgs);
        }

        protected virtual void OnLinkViewKeyPressed(LinkViewKeyPressedEventArgs e)
        {
            if (LinkViewKeyPressed != null) LinkViewKeyPressed(e);
        }

        protected virtual void OnLinkViewBeforeKeyPressed(LinkViewBeforeKeyPressedEventArgs e)
        {
            if (LinkViewBeforeKeyPressed != null) LinkViewBeforeKeyPressed(e);
        }

        protected virtual void OnFiberSectionSelected(FiberSectionSelectedEventArgs fiberSectionSelectedEventArgs)
        {
            if (FiberSectionSelected != null) FiberSectionSelected(this, fiberSectionSelectedEventArgs);
        }

        protected virtual void OnFiberElementDropped(DragEventArgs dragSelectedEventArgs)
        {
            if (FiberElementDropped != null) FiberElementDropped(this, dragSelectedEventArgs);
        }

        protected virtual void OnLinkViewDeleteKeyPressed()
        {
            if (LinkViewDeleteKeyPressed != null) LinkViewDeleteKeyPressed();
        }

        /// <summary>
        /// Only acts when someone listens to LinkElementControlMouseDown. Without a listener, no
        /// drag is started either.
        /// </summary>
        protected virtual void OnLinkELementControlMouseDown(object sender, MouseEventArgs e)
        {
            if (LinkElementControlMouseDown != null)
            {
                // Control.DoDragDrop runs until the drag ends, so listeners get the mouse-down
                // only after the move finishes. The dragged data is the control itself.
                if (DragDropElements && e.Button == MouseButtons.Left)
                {
                    var linkElementControl = sender as LinkElementControl;
                    linkElementControl.DoDragDrop(sender, DragDropEffects.Move);
                }

                LinkElementControlMouseDown(sender, e);
            }
        }

        protected virtual void OnLinkElementControlBeforeMouseDown(object sender, MouseEventArgs e)
        {
            if (LinkElementControlBeforeMouseDown != null) LinkElementControlBeforeMouseDown(sender, e);
        }

        /// <summary>
        /// Handles navigation keys from any row. It acts only when a link element, not a section,
        /// is selected. KeyData is compared whole, so a modified key such as Shift+Down does not
        /// match. Next and Prior are Page Down and Page Up. Example: a node with 4 elements and
        /// current Z 1 gives Down to Z 2, Up to Z 0, Page Down to Z 3 and Page Up to Z 0. For each
        /// move it clears the old selection, raises LinkViewBeforeKeyPressed with the target's
        /// 0-based row, then calls SelectElement.
        /// </summary>
        private void FiberCompositeViewLinkViewKeyPressed(LinkViewKeyPressedEventArgs e)
        {
            if (SelectionDetails.SelectionType == Selection.LinkElement)
            {
                if (e.KeyData == Keys.Down || e.KeyData == Keys.Up || e.KeyData == Keys.Next || e.KeyData == Keys.Prior)
                {
                    // SelectedY is 1-based, so row 3 is entry 2. The row is refreshed before its
                    // controls are read by SelectedX.
                    var dataRepresentation = FiberRepresentationCollection[SelectionDetails.SelectedY - 1];
                    dataRepresentation.Refresh();

                    var selectedElement = dataRepresentation.CompositeView.LinkElementControls[SelectionDetails.SelectedX].Element;
                    var currentElementOrder = selectedElement.Order;

                    if (e.KeyData == Keys.Down)
                    {
                        // Down needs a selection, a row that is not the last one (with 3 rows,
                        // SelectedY 3 stops here) and an element below the last Z of the cable
                        // node.
                        if (SelectionDetails.SelectedY != 0 &&
                            SelectionDetails.SelectedY < FiberRepresentationCollection.Count && currentElementOrder.Z < selectedElement.CableElementDetails.Node.Value.Count - 1)
                        {
                            dataRepresentation.CompositeView.DoUnSelectPreviousSelection();
                            // The candidate is the node element whose Z is one higher. It may
                            // belong to a different measurement pair and therefore a different
                            // row.
                            var candidateForSelection = selectedElement.CableElementDetails.Node.Value.Find(element => element.Order.Z == currentElementOrder.Z + 1);

                            if (candidateForSelection != null)
                            {
                                // rowIndex is 0-based, unlike SelectionDetails.SelectedY.
                                // Listeners of the before-key event get this 0-based value.
                                var rowIndex = targetMultiMeasurement.MeasurementPairs.IndexOf(candidateForSelection.MeasurementPair);
                                OnLinkViewBeforeKeyPressed(new LinkViewBeforeKeyPressedEventArgs(rowIndex, e.KeyData));

                                // Only the Down branch selects and refreshes the target row here,
                                // before SelectElement selects it again and reads its controls.
                                var previousDataRepresentation = FiberRepresentationCollection[rowIndex];
                                previousDataRepresentation.CompositeView.SelectElement(candidateForSelection);
                                previousDataRepresentation.Refresh();

                                SelectElement(candidateForSelection);
                            }
                        }
                    }
                    else if (e.KeyData == Keys.Up)
                    {
                        // Up needs SelectedY above 1, so it never moves from the first row, and a
                        // Z above 0.
                        if (SelectionDetails.SelectedY > 1 && currentElementOrder.Z > 0)
                        {
                            dataRepresentation.CompositeView.DoUnSelectPreviousSelection();
                            var candidateForSelection = selectedElement.CableElementDetails.Node.Value.Find(element => element.Order.Z == currentElementOrder.Z - 1);

                            if (candidateForSelection != null)
                            {
                                var rowIndex = targetMultiMeasurement.MeasurementPairs.IndexOf(candidateForSelection.MeasurementPair);
                                OnLinkViewBeforeKeyPressed(new LinkViewBeforeKeyPressedEventArgs(rowIndex, e.KeyData));

                                SelectElement(candidateForSelection);
                            }
                        }
                    }
                    else if (e.KeyData == Keys.Next)
                    {
                        // Page Down jumps to the element with the highest Z, count - 1, and only
                        // when the current one is not already there.
                        var toatlElementsCount = selectedElement.CableElementDetails.Node.Value.Count;

                        if (currentElementOrder.Z < toatlElementsCount - 1)
                        {
                            dataRepresentation.CompositeView.DoUnSelectPreviousSelection();
                            var candidateForSelection = selectedElement.CableElementDetails.Node.Value.Find(element => element.Order.Z == toatlElementsCount - 1);

                            if (candidateForSelection != null)
                            {
                                var rowIndex = targetMultiMeasurement.MeasurementPairs.IndexOf(candidateForSelection.MeasurementPair);
                                OnLinkViewBeforeKeyPressed(new LinkViewBeforeKeyPressedEventArgs(rowIndex, e.KeyData));

                                SelectElement(candidateForSelection);
                            }
                        }
                    }
                    else if (e.KeyData == Keys.Prior && currentElementOrder.Z > 0)
                    {
                        // Page Up jumps to the element with Z 0 whenever the current Z is above 0.
                        // Unlike Up, it has no row check.
                        dataRepresentation.CompositeView.DoUnSelectPreviousSelection();
                        var candidateForSelection = selectedElement.CableElementDetails.Node.Value.Find(element => element.Order.Z == 0);

                        if (candidateForSelection != null)
                        {
                            var rowIndex = targetMultiMeasurement.MeasurementPairs.IndexOf(candidateForSelection.MeasurementPair);
                            OnLinkViewBeforeKeyPressed(new LinkViewBeforeKeyPressedEventArgs(rowIndex, e.KeyData));

                            SelectElement(candidateForSelection);
                        }
                    }
                }
            }

            // Raised for every key, whether or not a navigation step happened, and after any
            // selection change.
            OnLinkViewKeyPressed(e);
        }

        /// <summary>
        /// Selects an element in the row of its measurement pair and syncs the shared state.
        /// SelectedX and VisibleRange.SelectedIndex become the element's fiber index, and SelectedY
        /// and SelectedYIndex become row + 1. The element's on-screen location and size are read
        /// and sent with LinkedElementSelected. Focus then moves to that row, and only that row
        /// keeps the delete-key subscription.
        /// </summary>
        private void SelectElement(IBaseElement nextOrderElement)
        {
            var rowIndex = targetMultiMeasurement.MeasurementPairs.IndexOf(nextOrderElement.MeasurementPair);

            var fiberRepresentation = FiberRepresentationCollection[rowIndex];
            fiberRepresentation.CompositeView.SelectElement(nextOrderElement);
            // Both values are set to the element's index within the fiber, not its Z order.
            visibleRange.SelectedIndex = SelectionDetails.SelectedX = nextOrderElement.FiberElementDetails.Index;

            // The row may not have built a control at that index yet. For example, index 5 with 5
            // controls triggers a Refresh before Location is read below.
            if (fiberRepresentation.CompositeView.LinkElementControls.Count <= visibleRange.SelectedIndex)
                fiberRepresentation.Refresh();

            var location = fiberRepresentation.CompositeView.LinkElementControls[visibleRange.SelectedIndex].Location;
            var size = fiberRepresentation.CompositeView.LinkElementControls[visibleRange.SelectedIndex].Size;

            SelectionDetails.SelectedY = visibleRange.SelectedYIndex = rowIndex + 1;
            RaiseLinkElementSelectedEvent(nextOrderElement, location, size);
            fiberRepresentation.CompositeView.SetFocus();
            // Detaching from every row and then attaching to the selected one leaves a single
            // delete-key subscription, so Delete is acted on only in the selected row.
            foreach (FiberRepresentation representation in FiberRepresentationCollection)
                UnRegisterEvents(representation.CompositeView);
            RegisterEvents(fiberRepresentation.CompositeView);
        }

        /// <summary>
        /// Runs when a row starts selecting a link element. It raises the event outward first, then
        /// clears the old selection, records the new row and moves the delete-key subscription to
        /// it.
        /// </summary>
        private void FiberCompositeViewLinkElementSelectionStarted(object sender, LinkElementEventArgs e)
        {
            OnLinkElementSelectionStarted(e);

            var index = targetMultiMeasurement.MeasurementPairs.IndexOf(e.CurrentElement.MeasurementPair);
            var selectedYIndex = index + 1;
            // SelectedYIndex still holds the previous row here. 0 means nothing was selected,
            // which raises LinkViewSelectionRemoved; otherwise that row's selection is cleared.
            // This must happen before the overwrite below.
            if (e.VisibleRange.SelectedYIndex == 0)
                OnLinkViewSelectionRemoved();
            else FiberRepresentationCollection[e.VisibleRange.SelectedYIndex - 1].CompositeView.DoUnSelectPreviousSelection();

            // The new row is the pair index + 1, e.g. pair 2 gives row 3.
            e.VisibleRange.SelectedYIndex = selectedYIndex;

            // The type is recorded as LinkSection here. FiberCompositeViewLinkedElementSelected
            // sets it to LinkElement when that event arrives.
            SelectionDetails.Assign(e.VisibleRange.SelectedIndex, e.VisibleRange.SelectedYIndex, Selection.LinkSection);

            // Same rule as in SelectElement: the delete key is handled only by the row that now
            // holds the selection.
            foreach (FiberRepresentation fiberRepresentation in FiberRepresentationCollection)
                fiberRepresentation.CompositeView.LinkViewDeleteKeyPress -= CompositeViewLinkViewDeleteKeyPress;

            var linkCompositeView = FiberRepresentationCollection[selectedYIndex - 1];
            linkCompositeView.CompositeView.SetSelectedElementIndex(e.VisibleRange.SelectedIndex);
            linkCompositeView.CompositeView.LinkViewDeleteKeyPress += CompositeViewLinkViewDeleteKeyPress;
        }


        /// <summary>
        /// Completes a link element selection: it records type LinkElement, X from the visible
        /// range and the 1-based row from the element's measurement pair, then raises
        /// LinkedElementSelected.
        /// </summary>
        private void FiberCompositeViewLinkedElementSelected(object sender, LinkElementEventArgs e)
        {
            SelectionDetails.SelectionType = Selection.LinkElement;
            e.VisibleRange.CurrentlySelectionType = typeof(LinkElementControl);

            SelectionDetails.SelectedX = e.VisibleRange.SelectedIndex;
            var index = targetMultiMeasurement.MeasurementPairs.IndexOf(e.CurrentElement.MeasurementPair);
            var selectedYIndex = index + 1;
            SelectionDetails.SelectedY = e.VisibleRange.SelectedYIndex = selectedYIndex;

            OnLinkedElementSelected(e);
        }

        /// <summary>
        /// Same flow as FiberCompositeViewLinkElementSelectionStarted, but for a section. It tells
        /// the row its selected section index and does not move the delete-key subscription.
        /// </summary>
        private void FiberCompositeViewFiberSectionSelectionStarted(object sender, FiberSectionSelectedEventArgs e)
        {
            var index = targetMultiMeasurement.MeasurementPairs.IndexOf(e.CommonCurrentElement.MeasurementPair);
            var selectedYIndex = index + 1;

            // The previous row is read before it is overwritten; 0 means there was no earlier
            // selection.
            if (e.VisibleRange.SelectedYIndex == 0)
                OnLinkViewSelectionRemoved();
            else FiberRepresentationCollection[e.VisibleRange.SelectedYIndex - 1].CompositeView.DoUnSelectPreviousSelection();

            e.VisibleRange.SelectedYIndex = selectedYIndex;
            SelectionDetails.Assign(e.VisibleRange.SelectedIndex, e.VisibleRange.SelectedYIndex, Selection.LinkSection);

            var linkCompositeView = FiberRepresentationCollection[selectedYIndex - 1];
            linkCompositeView.CompositeView.SetSelectedSectionIndex(e.VisibleRange.SelectedIndex);
        }

        /// <summary>
        /// Completes a section selection: it sets type LinkSection and the X and 1-based Y, then
        /// raises FiberSectionSelected with the same arguments.
        /// </summary>
        private void FiberCompositeViewFiberSectionSelected(object sender, FiberSectionSelectedEventArgs e)
        {
            SelectionDetails.SelectionType = Selection.LinkSection;
            e.VisibleRange.CurrentlySelectionType = typeof(LinkElementSection);

            SelectionDetails.SelectedX = e.VisibleRange.SelectedIndex;
            var index = targetMultiMeasurement.MeasurementPairs.IndexOf(e.CommonCurrentElement.MeasurementPair);
            var selectedYIndex = index + 1;
            SelectionDetails.SelectedY = e.VisibleRange.SelectedYIndex = selectedYIndex;

            OnFiberSectionSelected(e);
        }

        private void FiberCompositeViewFiberElementDropped(object sender, DragEventArgs e)
        {
            OnFiberElementDropped(e);
        }

        internal void UnRegisterVisibleChangedEvent()
        {
            foreach (FiberRepresentation fiberRepresentation in FiberRepresentationCollection)
                fiberRepresentation.CompositeView.UnRegisterVisibleChangedEvent();
        }

        internal void RegisterVisibleChangedEvent()
        {
            foreach (FiberRepresentation fiberRepresentation in FiberRepresentationCollection)
                fiberRepresentation.CompositeView.RegisterVisibleChangedEvent();
        }

        /// <summary>
        /// Builds one row per measurement pair, in MeasurementPairs order, and appends it to
        /// FiberRepresentationCollection. Rows from an earlier call stay unless Clear ran first.
        /// Each composite view gets fixed display settings plus the given formatting and
        /// precisions, the manager's handlers, a first size of Width - 100, its elements and
        /// finally its display size.
        /// </summary>
        internal void SetElementsView(ITargtetMultiMeasurement targetMeasurement, VisibleRange range,
            Dictionary<int, int> elementXPositions, bool displayFiberElementPosition, List<LinkElementControl> cableLinkElementControls, 
            int maxwidth, FormattingType formattingType, int? positionOrLengthPrecision, int lossPrecision,
            int reflectancePrecision, int attenualtionPrecision)
        {
            visibleRange = range;
            targetMultiMeasurement = targetMeasurement;
            // The width grows by 150 in total; a maxwidth of 800 gives rows 950 pixels wide.
            maxwidth += 50;
            maxwidth += 100;

            // Rows are 60 pixels tall when element positions are shown and 45 otherwise, matching
            // the first ResetSize below.
            var fiberRepresentationHeight = displayFiberElementPosition == false ? 45 : 60;
            foreach (var measurementPair in targetMultiMeasurement.MeasurementPairs)
            {
                var fiberRepresentation = new FiberRepresentation(targetMultiMeasurement, measurementPair);

                var compositeView = fiberRepresentation.CompositeView;
                compositeView.LeftNavigationPanelWidth = 0;
                compositeView.RightNavigationPanelWidth = 100;
                compositeView.ShowNavigationButtons = false;
                compositeView.ShowLinkElementSectionLength = ShowSectionLength;
                compositeView.ScrollingSupported = false;
                compositeView.VisibleRangeUpdateByItself = false;
                compositeView.ShowLinkElementTooltip = true;
                compositeView.DisplayElementPosition = displayFiberElementPosition;
                compositeView.FiberSectionEnabled = true;
                compositeView.ElementDisplaySize = ElementDisplaySize;
                compositeView.RequiredlastLinkElementSelected = false;
                compositeView.DisplayLinkLength = true;
                compositeView.DisplayFormattingType = formattingType;
                compositeView.PositionOrDistancePrecision = positionOrLengthPrecision;
                compositeView.ReflectancePrecision = reflectancePrecision;
                compositeView.LossPrecision = lossPrecision;
                compositeView.AttenuationPrecision = attenualtionPrecision;

                // LinkedElementSelected is detached here and attached only after SetElements and
                // the Add below. A selection event raised while the view is being filled would
                // therefore not reach this manager.
                compositeView.LinkedElementSelected -= FiberCompositeViewLinkedElementSelected;
                compositeView.LinkElementSelectionStarted += FiberCompositeViewLinkElementSelectionStarted;
                compositeView.FiberSectionSelectionStarted += FiberCompositeViewFiberSectionSelectionStarted;
                compositeView.LinkViewKeyPressed += FiberCompositeViewLinkViewKeyPressed;
                compositeView.FiberSectionSelected += FiberCompositeViewFiberSectionSelected;
                compositeView.FiberElementDropped += FiberCompositeViewFiberElementDropped;
                compositeView.LinkElementControlMouseDown += fiberCompositeView_LinkElementControlMouseDown;
                compositeView.LinkElementControlBeforeMouseDown += fiberCompositeView_LinkElementControlBeforeMouseDown;

                // The first size uses Width minus the 100-pixel navigation panel; it is in place
                // when SetElements lays out the elements.
                if (displayFiberElementPosition) compositeView.ResetSize(new Size(Width - 100 /*Navigation Panel*/, 60));
                else compositeView.ResetSize(new Size(Width - 100 /*Navigation Panel*/, 45));

                compositeView.SetElements(targetMultiMeasurement, visibleRange, measurementPair, elementXPositions, cableLinkElementControls);

                var primaryDetails = fiberRepresentation.PrimaryMeasurementDetails;
                primaryDetails.FiberSelected += primaryDetails_FiberSelected;

                // Flags the row as the reference only when the target has a reference and this
                // pair is its OriginalLinkMeasurement.
                if (targetMultiMeasurement.HasReference && measurementPair == targetMultiMeasurement.OriginalLinkMeasurement) primaryDetails.IsReferenceMeasurement = true;

                // After the elements are set, the row is resized to the shared widened width, so
                // all rows have the same width.
                fiberRepresentation.CompositeView.ResetSize(new Size(maxwidth, fiberRepresentationHeight));
                FiberRepresentationCollection.Add(fiberRepresentation);

                compositeView.LinkedElementSelected += FiberCompositeViewLinkedElementSelected;
            }
        }

        private void OnFiberSelected(FiberSelectedEventArgs eventArgs)
        {
            if (FiberSelected != null) FiberSelected(eventArgs);
        }

        private void primaryDetails_FiberSelected(FiberSelectedEventArgs eventArgs)
        {
            OnFiberSelected(eventArgs);
        }

        private void fiberCompositeView_LinkElementControlBeforeMouseDown(object sender, MouseEventArgs e)
        {
            OnLinkElementControlBeforeMouseDown(sender, e);
        }

        private void fiberCompositeView_LinkElementControlMouseDown(object sender, MouseEventArgs e)
        {
            OnLinkELementControlMouseDown(sender, e);
        }

        private void CompositeViewLinkViewDeleteKeyPress()
        {
            OnLinkViewDeleteKeyPressed();
        }

        /// <summary>
        /// Clears the selection in the selected row and drops its delete-key subscription.
        /// SelectionDetails.SelectedY must be at least 1.
        /// </summary>
        internal void DeSelectFiber()
        {
            var visibleFiberRepresentation = FiberRepresentationCollection[SelectionDetails.SelectedY - 1];
            visibleFiberRepresentation.CompositeView.DoUnSelectPreviousSelection();

            UnRegisterEvents(visibleFiberRepresentation.CompositeView);
        }

        internal void UpdateDistanceUnit(Unit unit)
        {
            FiberRepresentationCollection.ForEach(fiberRepresentation => { fiberRepresentation.CompositeView.DistanceUnit = unit; });
        }

        internal void UpdateFiberSectionEnabled(bool enabled)
        {
            FiberRepresentationCollection.ForEach(fiberRepresentation => { fiberRepresentation.CompositeView.FiberSectionEnabled = enabled; });
        }

        internal void ShowLinkElementTooltip(bool displayTooltip)
        {
            FiberRepresentationCollection.ForEach(fiberRepresentation => { fiberRepresentation.CompositeView.ShowLinkElementTooltip = displayTooltip; });
        }

        /// <summary>
        /// Tears down every row: it unhooks the manager's handlers, clears and disposes the
        /// composite view and details control, then empties the collection. It also nulls the
        /// measurement and the visible range, so SetElementsView must run again before navigation
        /// or selection.
        /// </summary>
        internal void Clear()
        {
            FiberRepresentationCollection.ForEach(fiberRepresentation =>
            {
                UnRegisterCompositeEvents(fiberRepresentation);
                fiberRepresentation.PrimaryMeasurementDetails.FiberSelected -= primaryDetails_FiberSelected;

                fiberRepresentation.CompositeView.Clear();
                fiberRepresentation.PrimaryMeasurementDetails.Clear();
                fiberRepresentation.PrimaryMeasurementDetails.Controls.Clear();
                fiberRepresentation.PrimaryMeasurementDetails.Dispose();
                fiberRepresentation.CompositeView.Dispose();
            });

            FiberRepresentationCollection.Clear();
            targetMultiMeasurement = null;
            visibleRange = null;
        }

        /// <summary>
        /// Unhooks all handlers that SetElementsView attached. The delete-key handler is not
        /// included; Clear disposes the view anyway.
        /// </summary>
        private void UnRegisterCompositeEvents(FiberRepresentation fiberRepresentation)
        {
            fiberRepresentation.CompositeView.LinkElementSelectionStarted -= FiberCompositeViewLinkElementSelectionStarted;
            fiberRepresentation.CompositeView.FiberSectionSelectionStarted -= FiberCompositeViewFiberSectionSelectionStarted;
            fiberRepresentation.CompositeView.LinkViewKeyPressed -= FiberCompositeViewLinkViewKeyPressed;
            fiberRepresentation.CompositeView.FiberSectionSelected -= FiberCompositeViewFiberSectionSelected;
            fiberRepresentation.CompositeView.FiberElementDropped -= FiberCompositeViewFiberElementDropped;
            fiberRepresentation.CompositeView.LinkElementControlMouseDown -= fiberCompositeView_LinkElementControlMouseDown;
            fiberRepresentation.CompositeView.LinkElementControlBeforeMouseDown -= fiberCompositeView_LinkElementControlBeforeMouseDown;
            fiberRepresentation.CompositeView.LinkedElementSelected -= FiberCompositeViewLinkedElementSelected;
        }

        /// <summary>
        /// Rows are gone after this, and the manager shows no fibers until SetElementsView runs
        /// again.
        /// </summary>
        internal void ResetFibersView()
        {
            Clear();
            FiberRepresentationCollection.Clear();
        }

        internal void EnableScrolling(bool enableScrolling)
        {
            FiberRepresentationCollection.ForEach(fiberRepresentation => { fiberRepresentation.CompositeView.ScrollingSupported = enableScrolling; });
        }

        internal void SetHorizontalScroll(int value)
        {
            FiberRepresentationCollection.ForEach(fiberRepresentation => { fiberRepresentation.CompositeView.SetHorizontalScroll(value); });
        }

        internal void SendBack()
        {
            FiberRepresentationCollection.ForEach(fiberRepresentation => { fiberRepresentation.CompositeView.SendBack(); });
        }

        internal void BringFront()
        {
            FiberRepresentationCollection.ForEach(fiberRepresentation => { fiberRepresentation.CompositeView.BringFront(); });
        }

        internal void RefreshFibersView()
        {
            FiberRepresentationCollection.ForEach(fiberRepresentation =>
            {
                fiberRepresentation.CompositeView.RefreshLinkElements();
                fiberRepresentation.PrimaryMeasurementDetails.RefreshMeasurementDetails();
            });
        }

        /// <summary>
        /// Adding twice would run the delete handler twice, so callers detach everywhere first, as
        /// SelectElement does.
        /// </summary>
        internal void RegisterEvents(LinkCompositeView compositeView)
        {
            compositeView.LinkViewDeleteKeyPress += CompositeViewLinkViewDeleteKeyPress;
        }

        internal void UnRegisterEvents(LinkCompositeView compositeView)
        {
            compositeView.LinkViewDeleteKeyPress -= CompositeViewLinkViewDeleteKeyPress;
        }

        /// <summary>
        /// Builds LinkElementEventArgs with the shared visible range and the control's screen
        /// position and size, then raises LinkedElementSelected.
        /// </summary>
        private void RaiseLinkElementSelectedEvent(IBaseElement element, Point location, Size size)
        {
            var linkElementEventArgs = new LinkElementEventArgs(element)
            {VisibleRange = visibleRange, ElementLocation = location, ElementSize = size};
            OnLinkedElementSelected(linkElementEventArgs);
        }

        /// <summary>
        /// Reads the section at SelectionDetails.SelectedX in the given row and raises
        /// FiberSectionSelected with its current and previous elements and the shared visible
        /// range.
        /// </summary>
        private void RaiseFiberSectionSelectedEvent(LinkCompositeView latest)
        {
            var currentElement = latest.LinkElementSections[SelectionDetails.SelectedX].CurrentElement;
            var previousElement = latest.LinkElementSections[SelectionDetails.SelectedX].PreviousElement;
            var fiberSectionSelectedEventArgs = new FiberSectionSelectedEventArgs(currentElement, previousElement) {VisibleRange = visibleRange};
            OnFiberSectionSelected(fiberSectionSelectedEventArgs);
        }

        #endregion
    }
}
