/*
 * Shows an element list as a ControlList inside a bordered panel, building a new list on each
 * DisplayList call and handing the old and new lists to a transition. When the transition
 * completes, the old list is removed. Checked and selected events from the list are re-raised to
 * this view's subscribers, and expanded events become the base view's expanded signal. The view
 * tracks the currently checked and selected element controls so callers can move the check or
 * selection. SetDisplaySize sizes the panel and fits the list inside it, inset by ListOffset.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Ralsanex.Catalog.Optical.Cuif.Controls;
using Ralsanex.Catalog.Optical.Model.Elements;
using Ralsanex.Catalog.Optical.Presenters.Elements;
using Ralsanex.Catalog.Optical.Views;
using Ralsanex.Catalog.Optical.Views.Elements;
using Ralsanex.Kernos.Windows.Controls;

namespace Ralsanex.Catalog.Optical.Cuif.Views.Elements
{
    public class ElementListView : ElementView, IElementListView
    {
        public event EventHandler<ElementEventArgs> ElementChecked;
        public event EventHandler<ElementEventArgs> ElementSelected;
        /// <summary>
        /// Gap between the list and the view's top-left corner. GetListSize subtracts it twice from
        /// each panel dimension.
        /// </summary>
        private const int ListOffset = 4;
        private ControlList _controlList;
        private ElementControl _currentCheckedControl;
        private ElementControl _currentSelectedControl;

        public ElementListView()
        {
            InitializeComponent();

            panelMain.BorderStyle = BorderStyle.FixedSingle;
            panelMain.BackColor = ControlColors.InactiveColor;
            // The panel starts one pixel up and left of the view's origin. SetDisplaySize makes it
            // 2 wider and 1 taller than the requested size.
            panelMain.Location = new Point(-1, -1);
        }

        public override IElementPresenter GetCurrentElementPresenter()
        {
            return new ElementListPresenter(this, OpticalViewProvider, CurrentElement as ElementList);
        }

        public object Owner
        {
            get { return Parent; }
        }

        public void DisplayList(ElementList elementList, Transition transition)
        {
            // The old list is captured before CreateControlsList replaces _controlList, so the
            // transition receives both lists. The old one is null on the first call.
            var oldControl = _controlList;
            // Drawing stays suspended while the list is rebuilt and the transition is set up, and
            // resumes below.
            this.SuspendDrawing();

            CreateControlsList(elementList);
            ControlTransitionController.CreateTransition(oldControl, _controlList, transition, OnTransitionComplete, this);

            this.ResumeDrawing();
        }

        private void OnTransitionComplete(ControlTransition transition)
        {
            // The old list stays in Controls until this callback. On the first display there is no
            // old list to remove.
            if (transition.OldControl != null)
            {
                Controls.Remove(transition.OldControl);
            }
            // The new list was sent to the back when it was created, so it is brought forward only
            // now.
            _controlList.BringToFront();
        }

        private void CreateControlsList(ElementList elementList)
        {
            // The old list's handlers are detached before its controls are disposed, so it no
            // longer raises events into this view.
            if (_controlList != null)
            {
                _controlList.Checked -= OnElementChecked;
                _controlList.Expanded -= OnElementExpanded;
                _controlList.Selected -= OnElementSelected;
                _controlList.DisposeControls();
            }

            _controlList = new ControlList(elementList, elementList.HasLargeScroll);
            Controls.Add(_controlList);
            _controlList.Location = new Point(ListOffset, ListOffset);
            _controlList.BackColor = ControlColors.DisabledColor;

            _controlList.Visible = true;
            // The new list starts behind the existing controls. OnTransitionComplete brings it to
            // the front.
            _controlList.SendToBack();

            _controlList.Checked += OnElementChecked;
            _controlList.Expanded += OnElementExpanded;
            _controlList.Selected += OnElementSelected;

            // Operation visibility follows the list's capabilities. Revertable means the list
            // implements IElementRevertable. Values go in the order export, import, revert,
            // duplicate, delete.
            var revertable = (elementList) is IElementRevertable;
            var subIDs = elementList.CanExport;
            var query = elementList.CanImport;
            var duplicate = elementList.CanDuplicate;
            var delete = elementList.CanDelete;
            SetOperationsVisibility(subIDs, query, revertable, duplicate, delete);
        }

        private void OnElementExpanded(object sender, ElementEventArgs eventArgs)
        {
            // CurrentElement is assigned even when the expanded element is null, but the signal is
            // raised only for a non-null element.
            CurrentElement = eventArgs.Element;
            if (CurrentElement == null) { return; }

            SignalElementExpanded();
        }

        public void TriggerElementExpanded()
        {
            SignalElementExpanded();
        }

        public void Remove(IElement toRemove)
        {
            if (_controlList != null)
            {
                _controlList.Remove(toRemove);
            }
        }

        private void OnElementChecked(object sender, ElementEventArgs eventArgs) 
        { 
            if (ElementChecked != null)
            {
                ElementChecked(sender, eventArgs);
            }
        }
        
        private void OnElementSelected(object sender, ElementEventArgs eventArgs) 
        {
            if (ElementSelected != null)
            {
                ElementSelected(sender, eventArgs);
            }
        }

        public void CheckElement(IElement element, bool uncheckCurrent)
        {
            // Does nothing if the element has no control in the current list. A previous control
            // is unchecked only when asked and not yet disposed (for example, after a list
            // rebuild). Without uncheckCurrent, the previous control stays checked but is no
            // longer tracked.
            var newCheckedControl = _controlList.GetElementControl(element);
            if (newCheckedControl == null) {return;}

            if (uncheckCurrent && _currentCheckedControl != null && !_currentCheckedControl.IsDisposed)
            {
                _currentCheckedControl.Check = false;
            }

            _currentCheckedControl = newCheckedControl;
            _currentCheckedControl.Check = true;
        }
        
        public void SelectElement(IElement element, bool unSelectCurrent)
        {
            // Same pattern as CheckElement, but the control is found through SelectElementControl
            // and marked with SetSelected.
            var newSelectedControl = _controlList.SelectElementControl(element);
            if (newSelectedControl == null) {return;}

            if (unSelectCurrent && _currentSelectedControl != null && !_currentSelectedControl.IsDisposed)
            {
                _currentSelectedControl.SetSelected(false);
            }

            _currentSelectedControl = newSelectedControl;
            _currentSelectedControl.SetSelected(true);
        }

        public override void SetDisplaySize(Size displaySize)
        {
            if (panelMain == null) { return; }

            // Example: a display size of 300×200 gives a 302×201 panel. GetListSize then gives
            // 302−8−3 = 291 by 201−8−2 = 191. The list is resized only once it exists.
            panelMain.Size = new Size(displaySize.Width + 2, displaySize.Height + 1);
            if (_controlList == null) { return; }
            _controlList.Size = GetListSize();
        }

        private Size GetListSize()
        {
            Size panelSize = panelMain.Size;

            return new Size(
                panelSize.Width - 2 * ListOffset - 3,
                panelMain.Size.Height - 2 * ListOffset - 2);
        }

        protected override void Dispose(bool disposing)
        {
            // The designer's components container is disposed before base cleanup.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private System.ComponentModel.IContainer components;
        private XPanel panelMain;

        private void InitializeComponent()
        {
            this.panelMain = new Ralsanex.Kernos.Windows.Controls.XPanel();
            this.SuspendLayout();
            // 
            // ElementListView
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.panelMain);
            this.Name = "ElementListView";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
