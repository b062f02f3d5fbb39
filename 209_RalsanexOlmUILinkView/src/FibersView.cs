/*
 * Wraps a FiberViewManager created in the constructor, keeping display settings and forwarding
 * most changes straight to it. SetElements is the entry point: it resets the manager, stores the
 * measurement and visible range, re-subscribes to eleven manager events and hands every setting
 * over; those events are then re-raised here through the private handlers and On methods.
 * Selection state lives in the manager's SelectionData, where SelectedY is a 1-based fiber number
 * while FiberRepresentationCollection is indexed from 0. Clear drops the stored measurement and
 * range, so selection calls need a new SetElements first.
 */
using Ralsanex.FastReporter.LinkViewData.LinkViewData;
using Ralsanex.Kernos;
using Ralsanex.Olm.UI.LinkView.LinkViewData;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Ralsanex.Olm.UI.LinkView
{
    class FibersView
    {
        /// <summary>
        /// Only read when SetElements passes it to the manager, so a change shows after the next
        /// SetElements call.
        /// </summary>
        public bool ShowFiberElementPosition { get; set; } = true;
        /// <summary>
        /// Loss, reflectance, attenuation and position precisions are likewise only passed on by
        /// SetElements; the nullable position precision is passed through unchanged.
        /// </summary>
        public int LossPrecision { get; set; } = 2;
        public int ReflectancePrecision { get; set; } = 2;
        public int AttenuationPrecision { get; set; } = 2;
        public int? PositionOrDistancePrecision { get; set; } = 2;
        /// <summary>
        /// InitializeElementsView runs before the manager exists, which is why it writes the
        /// distanceUnit field rather than the DistanceUnit setter. The manager then receives the
        /// current drag-drop flag, false unless it was already set.
        /// </summary>
        public FibersView()
        {
            InitializeElementsView();
            FiberViewManager = new FiberViewManager();
            FiberViewManager.DragDropElements = DragDropElements;
        }

        private void fiberViewManager_FiberSelected(FiberSelectedEventArgs eventArgs)
        {
            OnFiberSelected(eventArgs);
        }
        private void fiberViewManager_LinkElementControlBeforeMouseDown(object sender, MouseEventArgs e)
        {
            OnLinkElementControlBeforeMouseDown(sender, e);
        }
        private void fiberViewManager_LinkElementControlMouseDown(object sender, MouseEventArgs e)
        {
            // Goes through OnLinkELementControlMouseDown, which raises the same
            // LinkElementControlMouseDown event as OnLinkElementControlMouseDown.
            OnLinkELementControlMouseDown(sender, e);
        }
        /// <summary>
        /// Backing fields; none of these defaults is pushed to the manager at construction, only
        /// when the matching property setter runs.
        /// </summary>
        private bool fiberSectionEnabled = true;
        private bool showLinkElementTooltip = false;
        private Ralsanex.FastReporter.LinkViewData.LinkViewData.ElementSize elementDisplaySize = ElementSize.Style2;
        private bool showElementsBeforeA = true;
        private bool showElementsAfterB = true;
        /// <summary>
        /// Assigned by SetElements and nulled by Clear; the selection methods attach it to event
        /// args and write the selected fiber number into it.
        /// </summary>
        private VisibleRange visibleRange;

        /// <summary>
        /// Written by PreserveSelectLinkElement only when the current selection is a link element
        /// control.
        /// </summary>
        private int lastLinkElementSelected;

        private bool dragDropElements;
        /// <summary>
        /// Forwards every change to the manager. The null check covers a set before the constructor
        /// has assigned FiberViewManager.
        /// </summary>
        internal bool DragDropElements
        {
            get
            {
                return dragDropElements;
            }
            set
            {
                dragDropElements = value;

                if (this.FiberViewManager != null)
                {
                    this.FiberViewManager.DragDropElements = dragDropElements;
                }
            }
        }
        private Unit distanceUnit;
        /// <summary>
        /// Write-only: stores the unit and pushes it to the manager immediately. The field starts
        /// as km from InitializeElementsView.
        /// </summary>
        public Unit DistanceUnit
        {
            set
            {
                distanceUnit = value;
                this.FiberViewManager.UpdateDistanceUnit(value);
            }
        }

        #region Events
        public event EventHandler<LinkElementEventArgs> LinkedElementSelected;
        public event EventHandler<FiberSectionSelectedEventArgs> FiberSectionSelected;
        public event EventHandler<DragEventArgs> FiberEventDropped;
        /// <summary>
        /// Several events use custom delegate types; the On methods below invoke some of them with
        /// no arguments or with only the event args and no sender.
        /// </summary>
        public event LinkViewEnterHandler LinkCompositeViewEnter;
        public event LinkViewDeleteKeyPressHandler LinkViewDeleteKeyPress;
        public event EventHandler LinkViewEscapeKeyPress;
        public event EventHandler<MouseEventArgs> LinkElementControlMouseDown;
        public event EventHandler<MouseEventArgs> LinkElementControlMouseUp;
        public event EventHandler<MouseEventArgs> SelectedLinkElementMouseMove;
        public event EventHandler<MouseEventArgs> LinkElementSectionMouseDown;
        public event EventHandler<MouseEventArgs> LinkElementSectionMouseUp;
        public event EventHandler<MouseEventArgs> SelectedLinkElementSectionMouseMove;
        public event LinkViewScrollStartedEventHandler LinkViewScrollStarted;
        public event LinkViewKeyPressedHandler LinkViewKeyPressed;
        public event LinkViewBeforeKeyPressedHandler LinkViewBeforeKeyPressed;
        internal event LinkViewSelectionRemovedHandler LinkViewSelectionRemoved;
        internal event EventHandler<LinkElementEventArgs> LinkElementSelectionStarted;
        internal event EventHandler<FiberSectionSelectedEventArgs> FiberSectionSelectionStarted;
        public virtual event EventHandler<MouseEventArgs> LinkElementControlBeforeMouseDown;
        internal event FiberSelectedHandler FiberSelected;

        /// <summary>
        /// Each On method raises its event only when it has subscribers. Non-mouse events pass this
        /// view as sender, while the mouse raisers pass through the sender they received from the
        /// manager.
        /// </summary>
        protected virtual void OnFiberSecionSelectionStarted(FiberSectionSelectedEventArgs e)
        {
            if (FiberSectionSelectionStarted != null)
            {
                FiberSectionSelectionStarted(this, e);
            }
        }
        protected virtual void OnLinkElementSelectionStarted(LinkElementEventArgs e)
        {
            if (LinkElementSelectionStarted != null)
            {
                LinkElementSelectionStarted(this, e);
            }
        }
        /// <summary>
        /// The delegate takes no arguments, so subscribers learn only that the selection was
        /// removed.
        /// </summary>
        protected virtual void OnLinkViewSelectionRemoved()
        {
            if (LinkViewSelectionRemoved != null)
            {
                LinkViewSelectionRemoved();
            }
        }
        protected virtual void OnFiberSectionSelected(FiberSectionSelectedEventArgs fiberSectionSelectedEventArgs)
        {
            if (FiberSectionSelected != null)
            {
                FiberSectionSelected(this, fiberSectionSelectedEventArgs);
            }
        }
        protected virtual void OnFiberElementDropped(DragEventArgs fiberSectionSelectedEventArgs)
        {
            if (FiberEventDropped != null)
            {
                FiberEventDropped(this, fiberSectionSelectedEventArgs);
            }
        }
        protected virtual void OnLinkedElementSelected(LinkElementEventArgs linkElementEventArgs)
        {
            if (LinkedElementSelected != null)
            {
                LinkedElementSelected(this, linkElementEventArgs);
            }
        }
        protected virtual void OnLinkCompositeViewEnter()
        {
            if (LinkCompositeViewEnter != null)
            {
                LinkCompositeViewEnter();
            }
        }
        protected virtual void OnLinkViewDeleteKeyPress()
        {
            if (LinkViewDeleteKeyPress != null)
            {
                LinkViewDeleteKeyPress();
            }
        }
        protected virtual void OnLinkViewEscapeKeyPress()
        {
            if (LinkViewEscapeKeyPress != null)
            {
                LinkViewEscapeKeyPress(this, EventArgs.Empty);
            }
        }
        /// <summary>
        /// Raises the same event as OnLinkELementControlMouseDown below; only that variant is
        /// reached from the manager handler shown.
        /// </summary>
        protected virtual void OnLinkElementControlMouseDown(object sender, MouseEventArgs e)
        {
            if (LinkElementControlMouseDown != null)
            {
                LinkElementControlMouseDown(sender, e);
            }
        }
        protected virtual void OnLinkElementControlMouseUp(object sender, MouseEventArgs e)
        {
            if (LinkElementControlMouseUp != null)
            {
                LinkElementControlMouseUp(sender, e);
            }
        }
        protected virtual void OnSelectedLinkElementMouseMove(object sender, MouseEventArgs e)
        {
            if (SelectedLinkElementMouseMove != null)
            {
                SelectedLinkElementMouseMove(sender, e);
            }
        }
        protected virtual void OnLinkElementSectionMouseDown(object sender, MouseEventArgs e)
        {
            if (LinkElementSectionMouseDown != null)
            {
                LinkElementSectionMouseDown(sender, e);
            }
        }
        protected virtual void OnLinkElementSectionMouseUp(object sender, MouseEventArgs e)
        {
            if (LinkElementSectionMouseUp != null)
            {
                LinkElementSectionMouseUp(sender, e);
            }
        }
        protected virtual void OnSelectedLinkElementSectionMouseMove(object sender, MouseEventArgs e)
        {
            if (SelectedLinkElementSectionMouseMove != null)
            {
                SelectedLinkElementSectionMouseMove(sender, e);
            }
        }
        protected virtual void OnLinkViewScrollingStarted()
        {
            if (LinkViewScrollStarted != null)
            {
                LinkViewScrollStarted();
            }
        }
        /// <summary>
        /// Both key-press raisers call the delegate with the event args alone, without a sender.
        /// </summary>
        protected virtual void OnLinkViewKeyPressed(LinkViewKeyPressedEventArgs e)
        {
            if (LinkViewKeyPressed != null)
            {
                LinkViewKeyPressed(e);
            }
        }
        protected virtual void OnLinkViewBeforeKeyPressed(LinkViewBeforeKeyPressedEventArgs e)
        {
            if (LinkViewBeforeKeyPressed != null)
            {
                LinkViewBeforeKeyPressed(e);
            }
        }
        protected virtual void OnLinkELementControlMouseDown(object sender, MouseEventArgs e)
        {
            if (LinkElementControlMouseDown != null)
            {
                LinkElementControlMouseDown(sender, e);
            }
        }
        protected virtual void OnLinkElementControlBeforeMouseDown(object sender, MouseEventArgs e)
        {
            if (LinkElementControlBeforeMouseDown != null)
            {
                LinkElementControlBeforeMouseDown(sender, e);
            }
        }

        /// <summary>
        /// Raised with the args alone; the args carry the selected fiber's measurement pair.
        /// </summary>
        protected virtual void OnFiberSelected(FiberSelectedEventArgs eventArgs)
        {
            if (FiberSelected != null)
            {
                FiberSelected(eventArgs);
            }
        }
        #endregion
        #region EventHandlers
        /// <summary>
        /// These handlers are attached to the manager by RegisterEvents and only re-raise through
        /// the matching On method.
        /// </summary>
        private void fiberViewManager_LinkedElementSelected(object sender, LinkElementEventArgs e)
        {
            OnLinkedElementSelected(e);
        }
        private void fiberViewManager_LinkElementSelectionStarted(object sender, Olm.UI.LinkView.LinkElementEventArgs e)
        {
            OnLinkElementSelectionStarted(e);
        }
        private void fiberViewManager_LinkViewSelectionRemoved()
        {
            OnLinkViewSelectionRemoved();
        }
        private void fiberViewManager_LinkViewKeyPressed(LinkViewKeyPressedEventArgs e)
        {
            OnLinkViewKeyPressed(e);
        }
        private void fiberViewManager_FiberSectionSelected(object sender, Olm.UI.LinkView.FiberSectionSelectedEventArgs e)
        {
            OnFiberSectionSelected(e);
        }
        private void fiberViewManager_FiberElementDropped(object sender, DragEventArgs e)
        {
            OnFiberElementDropped(e);
        }
        #endregion
        #region Clear
        /// <summary>
        /// SelectedY is 1-based (AfterElementSelected stores fiberIndex + 1), so 1 is subtracted;
        /// for example SelectedY 3 focuses the composite view at index 2.
        /// </summary>
        internal void SetFocus()
        {
            FiberViewManager.FiberRepresentationCollection[SelectionDetails.SelectedY - 1].CompositeView.SetFocus();
        }
        internal void UnRegisterVisibleChangedEvent()
        {
            this.FiberViewManager.UnRegisterVisibleChangedEvent();
        }
        /// <summary>
        /// Handlers are removed first, so nothing the manager raises while clearing reaches this
        /// view's subscribers. Any exception is swallowed; if UnRegisterEvents itself throws, the
        /// manager is not cleared and the measurement stays set. The finally block still
        /// unregisters the visible-changed event and nulls the adoptee and visible range in every
        /// case.
        /// </summary>
        internal void Clear()
        {
            try
            {
                UnRegisterEvents();
                this.FiberViewManager.Clear();
                targetMultiMeasurement = null;
            }
            catch { }
            finally 
            {
                UnRegisterVisibleChangedEvent();
                linkViewSpecificAdoptee = null;
                visibleRange = null;
            }
        }
        internal void ResetFibersView()
        {
            this.FiberViewManager.ResetFibersView();
        }
        #endregion

        /// <summary>
        /// Leaves the previous index in place when there is no visible range or the current
        /// selection is not a link element control.
        /// </summary>
        internal void PreserveSelectLinkElement()
        {
            if (visibleRange != null && visibleRange.CurrentlySelectionType == typeof(LinkElementControl))
            {
                this.lastLinkElementSelected = visibleRange.SelectedIndex;
            }
        }

        #region FibersView
        /// <summary>
        /// Refreshes the FibersView
        /// </summary>
        internal void RefreshFibersView()
        {
            this.FiberViewManager.RefreshFibersView();
        }
        internal void RefreshLinkElement(FastReporter.LinkViewData.Interfaces.IElement element)
        {
            
        }
        /// <summary>
        /// Stored locally and forwarded to the manager at once, unlike the precisions, which wait
        /// for SetElements.
        /// </summary>
        public ElementSize ElementDisplaySize
        {
            get
            {
                return elementDisplaySize;
            }
            set
            {
                elementDisplaySize = value;
                this.FiberViewManager.ElementDisplaySize = value;
            }
        }
        private LinkViewDataModel linkViewSpecificAdoptee;
        /// <summary>
        /// Set by SetElements and nulled by Clear; SelectElement and SelectSection use it to map a
        /// measurement pair to its fiber index.
        /// </summary>
        ITargtetMultiMeasurement targetMultiMeasurement;
        /// <summary>
        /// Order matters: the manager is reset before new data arrives, and Width is set before
        /// SetElementsView runs. Unregistering before registering keeps a single subscription per
        /// handler when SetElements is called repeatedly. The current precisions, position flag and
        /// DisplayFormattingType are read at this moment, so later changes to them need another
        /// call.
        /// </summary>
        internal void SetElements(ITargtetMultiMeasurement targetMeasurement, VisibleRange visiblerange, 
            Dictionary<int, int> elementXPositions, List<LinkElementControl> cableLinkElementControls,
            int maxwidth, int width)
        {
            ResetFibersView();
            this.targetMultiMeasurement = targetMeasurement;
            this.FiberViewManager.Width = width;
            this.visibleRange = visiblerange;
            UnRegisterEvents();
            RegisterEvents();
            this.FiberViewManager.SetElementsView(targetMultiMeasurement, visiblerange, elementXPositions,
                ShowFiberElementPosition, cableLinkElementControls, 
                maxwidth, this.DisplayFormattingType, 
                PositionOrDistancePrecision,
                LossPrecision, ReflectancePrecision, AttenuationPrecision); 
        }
        /// <summary>
        /// Subscribes to eleven manager events; every one is mirrored in UnRegisterEvents.
        /// </summary>
        private void RegisterEvents()
        {
            this.FiberViewManager.LinkViewSelectionRemoved += new LinkViewSelectionRemovedHandler(fiberViewManager_LinkViewSelectionRemoved);
            this.FiberViewManager.LinkElementSelectionStarted += new EventHandler<LinkElementEventArgs>(fiberViewManager_LinkElementSelectionStarted);
            this.FiberViewManager.LinkedElementSelected += new EventHandler<LinkElementEventArgs>(fiberViewManager_LinkedElementSelected);
            this.FiberViewManager.LinkViewKeyPressed += new LinkViewKeyPressedHandler(fiberViewManager_LinkViewKeyPressed);
            this.FiberViewManager.LinkViewBeforeKeyPressed += new LinkViewBeforeKeyPressedHandler(fiberViewManager_LinkViewBeforeKeyPressed);
            this.FiberViewManager.FiberSectionSelected += new EventHandler<FiberSectionSelectedEventArgs>(fiberViewManager_FiberSectionSelected);
            this.FiberViewManager.FiberElementDropped += new EventHandler<DragEventArgs>(fiberViewManager_FiberElementDropped);
            this.FiberViewManager.LinkViewDeleteKeyPressed += new LinkViewDeleteKeyPressHandler(fiberViewManager_LinkViewDeleteKeyPressed);
            this.FiberViewManager.LinkElementControlMouseDown += new EventHandler<MouseEventArgs>(fiberViewManager_LinkElementControlMouseDown);
            this.FiberViewManager.LinkElementControlBeforeMouseDown += new EventHandler<MouseEventArgs>(fiberViewManager_LinkElementControlBeforeMouseDown);
            this.FiberViewManager.FiberSelected += new FiberSelectedHandler(fiberViewManager_FiberSelected);
        }
        private void fiberViewManager_LinkViewBeforeKeyPressed(LinkViewBeforeKeyPressedEventArgs e)
        {
            OnLinkViewBeforeKeyPressed(e);
        }
        /// <summary>
        /// Removal works with freshly built delegates because .NET delegates compare equal when
        /// target and method match. Removing a handler that was never added is a no-op, so calling
        /// this before any RegisterEvents, as SetElements and Clear may do, is harmless.
        /// </summary>
        private void UnRegisterEvents()
        {
            this.FiberViewManager.LinkViewSelectionRemoved -= new LinkViewSelectionRemovedHandler(fiberViewManager_LinkViewSelectionRemoved);
            this.FiberViewManager.LinkElementSelectionStarted -= new EventHandler<LinkElementEventArgs>(fiberViewManager_LinkElementSelectionStarted);
            this.FiberViewManager.LinkedElementSelected -= new EventHandler<LinkElementEventArgs>(fiberViewManager_LinkedElementSelected);
            this.FiberViewManager.LinkViewKeyPressed -= new LinkViewKeyPressedHandler(fiberViewManager_LinkViewKeyPressed);
            this.FiberViewManager.LinkViewBeforeKeyPressed -= new LinkViewBeforeKeyPressedHandler(fiberViewManager_LinkViewBeforeKeyPressed);
            this.FiberViewManager.FiberSectionSelected -= new EventHandler<FiberSectionSelectedEventArgs>(fiberViewManager_FiberSectionSelected);
            this.FiberViewManager.FiberElementDropped -= new EventHandler<DragEventArgs>(fiberViewManager_FiberElementDropped);
            this.FiberViewManager.LinkViewDeleteKeyPressed -= new LinkViewDeleteKeyPressHandler(fiberViewManager_LinkViewDeleteKeyPressed);
            this.FiberViewManager.LinkElementControlMouseDown -= new EventHandler<MouseEventArgs>(fiberViewManager_LinkElementControlMouseDown);
            this.FiberViewManager.LinkElementControlBeforeMouseDown -= new EventHandler<MouseEventArgs>(fiberViewManager_LinkElementControlBeforeMouseDown);
            this.FiberViewManager.FiberSelected -= new FiberSelectedHandler(fiberViewManager_FiberSelected);
        }

        /// <summary>
        /// Get-only and assigned once in the constructor, so it stays the same manager for the
        /// whole life of this view.
        /// </summary>
        internal FiberViewManager FiberViewManager { get; }


        /// <summary>
        /// Holds no copy; reads and writes go straight to the manager's selection data.
        /// </summary>
        internal SelectionData SelectionDetails
        {
            get
            {
                return FiberViewManager.SelectionDetails;
            }
            set
            {
                FiberViewManager.SelectionDetails = value;
            }
        }


        /// <summary>
        /// Pure pass-through to the manager with no local state.
        /// </summary>
        internal bool ShowSectionLength
        {
            get
            {
                return this.FiberViewManager.ShowSectionLength;
            }
            set
            {
                this.FiberViewManager.ShowSectionLength = value;
            }
        }
        private void fiberViewManager_LinkViewDeleteKeyPressed()
        {
            OnLinkViewDeleteKeyPress();
        }
        #endregion

        internal void SetHorizontalScroll(int value)
        {
            FiberViewManager.SetHorizontalScroll(value);
        }

        internal void DeSelectFiber()
        {
            FiberViewManager.DeSelectFiber();
        }

        /// <summary>
        /// Uses SelectionDetails.SelectedX as the element index within fiber 0. It sets that index,
        /// focuses the view and then raises LinkedElementSelected with that control's element and
        /// the current visible range. At least one fiber must exist and SelectedX must fall inside
        /// its LinkElementControls.
        /// </summary>
        internal void SelectElementInFirstFiber()
        {
            this.FiberViewManager.FiberRepresentationCollection[0].CompositeView.
                SetSelectedElementIndex(SelectionDetails.SelectedX);
            this.FiberViewManager.FiberRepresentationCollection[0].CompositeView.SetFocus();
            LinkElementEventArgs args = new LinkElementEventArgs(this.FiberViewManager.FiberRepresentationCollection[0].CompositeView.LinkElementControls[SelectionDetails.SelectedX].Element);
            args.VisibleRange = visibleRange;
            OnLinkedElementSelected(args);
        }

        /// <summary>
        /// Same flow as SelectElementInFirstFiber but for sections. SelectedX indexes
        /// LinkElementSections, and the raised args carry that section's current and previous
        /// element.
        /// </summary>
        internal void SelectSectionInFirstFiber()
        {
            LinkCompositeView view = this.FiberViewManager.FiberRepresentationCollection[0].CompositeView;
            view.SetSelectedSectionIndex(SelectionDetails.SelectedX);
            view.SetFocus();
            FiberSectionSelectedEventArgs args = new FiberSectionSelectedEventArgs(view.LinkElementSections[SelectionDetails.SelectedX].CurrentElement,
                view.LinkElementSections[SelectionDetails.SelectedX].PreviousElement);
            args.VisibleRange = this.visibleRange;
            OnFiberSectionSelected(args);
        }

        /// <summary>
        /// Only read by SetElements, so changing it affects the next SetElements call.
        /// </summary>
        public FormattingType DisplayFormattingType { get; set; }

        /// <summary>
        /// The fiber index is the position of the element's measurement pair in the target's
        /// MeasurementPairs. This relies on FiberRepresentationCollection being in the same order
        /// as those pairs.
        /// </summary>
        internal void SelectElement(Olm.UI.LinkView.LinkViewData.IBaseElement element)
        {
            int fiberIndex = ((ITargetMeasurement)this.targetMultiMeasurement).MeasurementPairs.IndexOf(element.MeasurementPair);
            this.FiberViewManager.FiberRepresentationCollection[fiberIndex].CompositeView.SelectElement(element);
            AfterElementSelected(fiberIndex);
        }

        /// <summary>
        /// fiberIndex here is 0-based. The composite view picks the element from the position, and
        /// that element is returned after the selection state has been updated.
        /// </summary>
        internal Olm.UI.LinkView.LinkViewData.IBaseElement SelectElement(int fiberIndex, double position)
        {
            Olm.UI.LinkView.LinkViewData.IBaseElement member = this.FiberViewManager.FiberRepresentationCollection[fiberIndex].CompositeView.SelectElement(position);
            AfterElementSelected(fiberIndex);
            return member;
        }
        /// <summary>
        /// Registers the manager's events on the chosen composite view. The chained assignment
        /// stores the same 1-based fiber number in the visible range and the selection data; for
        /// example fiberIndex 0 gives SelectedY 1. SelectedX is read from
        /// visibleRange.SelectedIndex only after the composite view has selected, so it reflects
        /// whatever index that selection left.
        /// </summary>
        void AfterElementSelected(int fiberIndex)
        {
            this.FiberViewManager.RegisterEvents(this.FiberViewManager.FiberRepresentationCollection[fiberIndex].CompositeView);
            this.visibleRange.SelectedYIndex = SelectionDetails.SelectedY = fiberIndex + 1;
            this.SelectionDetails.SelectedX = this.visibleRange.SelectedIndex;
            SelectionDetails.SelectionType = Selection.LinkElement;
        }
        /// <summary>
        /// Maps the element to a fiber like SelectElement and sets the same 1-based Y and X values.
        /// Unlike AfterElementSelected, it does not call RegisterEvents on the composite view, and
        /// it records a section selection.
        /// </summary>
        internal void SelectSection(Olm.UI.LinkView.LinkViewData.IBaseElement element)
        {
            int fiberIndex = ((ITargetMeasurement)this.targetMultiMeasurement).MeasurementPairs.IndexOf(element.MeasurementPair);
            this.FiberViewManager.FiberRepresentationCollection[fiberIndex].CompositeView.SelectSection(element);
            this.visibleRange.SelectedYIndex = SelectionDetails.SelectedY = fiberIndex + 1;
            this.SelectionDetails.SelectedX = this.visibleRange.SelectedIndex;
            SelectionDetails.SelectionType = Selection.LinkSection;
        }

        /// <summary>
        /// Applies to every fiber's details view in collection order.
        /// </summary>
        internal void UpdateDirection()
        {
            this.FiberViewManager.FiberRepresentationCollection.ForEach(representation => representation.PrimaryMeasurementDetails.UpdateDirection());
        }
        internal void UpdateIdentifiers()
        {
            this.FiberViewManager.FiberRepresentationCollection.ForEach(representation => representation.PrimaryMeasurementDetails.UpdateIdentifiers());
        }
        /// <summary>
        /// fiberIndex is 1-based here, like SelectedY, unlike SelectElement(int, double). It only
        /// moves the selected index and raises no event.
        /// </summary>
        internal void SelectElementInFiber(int fiberIndex, int elementIndex)
        {
            this.FiberViewManager.FiberRepresentationCollection[fiberIndex - 1].CompositeView.SetSelectedElementIndex(elementIndex);
        }

        internal void SendBack()
        {
            FiberViewManager.SendBack();
        }

        internal void BringFront()
        {
            FiberViewManager.BringFront();
        }

        #region Elements View
        /// <summary>
        /// Sets the field directly, because the DistanceUnit setter would use FiberViewManager,
        /// which is not yet created when the constructor calls this.
        /// </summary>
        private void InitializeElementsView()
        {
            distanceUnit = Unit.km;
        }

        /// <summary>
        /// Stored and forwarded at once. The default true is not sent to the manager until this
        /// setter runs.
        /// </summary>
        public bool FiberSectionEnabled
        {
            get
            {
                return fiberSectionEnabled;
            }
            set
            {
                fiberSectionEnabled = value;

                FiberViewManager.UpdateFiberSectionEnabled(value);
            }
        }

        /// <summary>
        /// Stored and forwarded at once. The default false is not sent to the manager until this
        /// setter runs.
        /// </summary>
        public bool ShowLinkElementTooltip
        {
            get
            {
                return showLinkElementTooltip;
            }
            set
            {
                showLinkElementTooltip = value;

                FiberViewManager.ShowLinkElementTooltip(value);
            }
        }
        #endregion
    }
}
