/*
 * Shows one element as a fixed-height row: a title, a description, an optional radio button on the
 * left and an optional expand button on the right. Clicks are turned into Selected, Checked and
 * Expanded events that carry the element. The constructor styles and wires the designer-created
 * children, ChangeElement fills in text and visibility, and ResizeForElement lays the children out
 * on each resize or when SuspendResize is cleared. The suspend flag keeps layout from running
 * during construction and while OnResize forces the height.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Ralsanex.Catalog.Optical.Cuif.Adapters;
using Ralsanex.Catalog.Optical.Cuif.Controls;
using Ralsanex.Catalog.Optical.Cuif.Extensions;
using Ralsanex.Catalog.Optical.Model.Elements;
using TextAlign = Ralsanex.Catalog.Optical.Cuif.Adapters.TextAlign;
using Ralsanex.Catalog.Optical.Views.Elements;

namespace Ralsanex.Catalog.Optical.Cuif.Views.Elements
{
    public partial class ElementControl : UserControl
    {
        /// <summary>
        /// Row height scaled for DPI; OnResize sets Height back to this after every resize, so
        /// callers can change only the width.
        /// </summary>
        public static readonly int ControlHeight = DpiHelper.FixPixels(38);
        private const int LabelStartOffset = 0;

        /// <summary>
        /// Backing delegates for the explicit event accessors; each click handler below checks its
        /// delegate for null before raising.
        /// </summary>
        private EventHandler<ElementEventArgs> _expanded;
        public event EventHandler<ElementEventArgs> Expanded {add { _expanded += value; } remove { _expanded -= value; }}

        private EventHandler<ElementEventArgs> _checked;
        public event EventHandler<ElementEventArgs> Checked {add { _checked += value; } remove { _checked -= value; }}

        private EventHandler<ElementEventArgs> _selected;
        public event EventHandler<ElementEventArgs> Selected {add { _selected += value; } remove { _selected -= value; }}

        /// <summary>
        /// Caller's permission to check; the radio is shown only when this and the element's
        /// IsCheckable are both true.
        /// </summary>
        private bool _checkable;
        private bool _suspendResize;
        public  IElement CurrentElement { get; private set; }
        public Control Control { get { return this; } }

        public ElementControl()
        {
            // Set before InitializeComponent so that size changes during designer setup return
            // from ResizeForElement before any element is assigned.
            _suspendResize = true;

            InitializeComponent();

            lblTitle.Font                = new Font("Tahoma", 12, FontStyle.Bold);
            lblTitle.TextAlign           = TextAlign.MiddleLeft.Convert();
            lblTitle.ForeColor           = Color.Black;

            lblDescription.Font                = new Font("Tahoma", 10, FontStyle.Regular);
            lblDescription.TextAlign           = TextAlign.MiddleLeft.Convert();
            lblDescription.ForeColor           = Color.DarkBlue;

            btnExpand.Click               += ExpandOnClick;
            btnRadio.CheckedChangedCommitted += RadioOnClick;

            lblTitle.Click += ControlOnClick;
            lblDescription.Click += ControlOnClick;

            // Starts unselected, which gives every part the disabled background.
            SetSelected(false);

            _suspendResize = false;
        }

        /// <summary>
        /// The element must not be null, because ChangeElement reads its members directly.
        /// </summary>
        public ElementControl(IElement element, bool checkable) : this()
        {
            ChangeElement(element, checkable);
        }

        private void ControlOnClick(object sender, EventArgs eventArgs)
        {
            // Raised from clicks on either label, with this control as sender.
            if (_selected != null)
            {
                _selected.Invoke(this, new ElementEventArgs {Element = CurrentElement});
            }
        }

        /// <summary>
        /// Clearing the flag runs layout at once, so a caller can set it, make several changes, and
        /// then clear it for a single layout pass.
        /// </summary>
        public bool SuspendResize
        {
            get { return _suspendResize; }
            set
            {
                _suspendResize = value;
                if (!_suspendResize)
                {
                    ResizeForElement();
                }
            }
        }
        
        public bool Check
        {
            get { return btnRadio.Checked; }
            set { btnRadio.Checked = value; }
        }

        /// <summary>
        /// The description's colour is copied to the title, the radio and the control itself so
        /// that the whole row shows one background.
        /// </summary>
        public void SetSelected(bool selected)
        {
            if (selected)
            {
                lblDescription.BackColor = Color.LightSteelBlue;
                lblTitle.BackColor       = lblDescription.BackColor;
                btnRadio.BackColor       = lblDescription.BackColor;
                BackColor               = lblDescription.BackColor;
            }
            else
            {
                lblDescription.BackColor = ControlColors.DisabledColor;
                lblTitle.BackColor       = lblDescription.BackColor;
                btnRadio.BackColor       = lblDescription.BackColor;
                BackColor               = lblDescription.BackColor;
            }
        }

        private void ChangeElement(IElement element, bool checkable)
        {
            CurrentElement = element;
            _checkable     = checkable;

            // The title is shortened to fit the label's current width; ResizeForElement fits it
            // again when that width changes.
            lblTitle.Text    = lblTitle.FixStringIfToLongToFit(CurrentElement.Title);
            lblDescription.Text = element.Description;

            btnExpand.Visible = element.IsExpandable;
            btnRadio.Visible  = element.IsCheckable && _checkable;
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);

            // Setting Height inside OnResize raises OnResize again; the flag makes that inner pass
            // skip layout. If the saved value is false, restoring it already runs ResizeForElement
            // through the setter.
            bool suspendResize = SuspendResize;
            SuspendResize = true;
            Height = ControlHeight;
            SuspendResize = suspendResize;

            ResizeForElement();
        }

        private void ResizeForElement()
        {
            if (SuspendResize)
            {
                return;
            }

            // Guards the case where a resize arrives before InitializeComponent has created the
            // children.
            if (lblTitle == null)
            {
                return;
            }

            bool checkable  = CurrentElement.IsCheckable && _checkable;
            bool expandable = CurrentElement.IsExpandable;

            int newWidth  = Width;
            int startLoc;

            // Example: Width 400 and radio width 22 give startLoc 32 and newWidth 368; if
            // FixPixels(32) returns 32 and the element is expandable, newWidth becomes 336.
            if (checkable)
            {
                startLoc = btnRadio.Width + 10;
                newWidth -= startLoc;

                btnRadio.Location = new Point(5, 0);
                btnRadio.Height = Height;
            }
            else
            {
                startLoc = 0;
            }

            lblTitle.Location = new Point(startLoc, 2);
            lblTitle.Height = DpiHelper.FixPixels(20);

            lblDescription.Location = new Point(startLoc, lblTitle.Bottom);
            if (expandable)
            {
                btnExpand.Width = DpiHelper.FixPixels(32); 
                newWidth -= btnExpand.Width;

                // With Width 400 and button width 32, x is 369, so the button reaches one pixel
                // past the right edge; together with y -1 and Height + 2 it also overhangs the top
                // and bottom by one pixel.
                btnExpand.Location = new Point(Width - (btnExpand.Width -1), -1);
                btnExpand.Height = Height + 2;
            }

            // The title is fitted again only when the width actually changes.
            if (lblTitle.Width != newWidth)
            {
                lblTitle.Width = newWidth;
                lblTitle.Text  = lblTitle.FixStringIfToLongToFit(CurrentElement.Title);
            }

            // The description fills the space from below the title to the bottom of the row.
            lblDescription.Size = new Size(newWidth, Height - lblDescription.Location.Y);
        }

        private void RadioOnClick(object sender, EventArgs eventArgs)
        {
            // Only a change to checked raises Checked; unchecking returns here without raising
            // anything.
            if (!btnRadio.Checked)
            {
                return;
            }

            if (_checked != null)
            {
                _checked.Invoke(this, new ElementEventArgs { Element = CurrentElement });
            }
        }

        private void ExpandOnClick(object sender, EventArgs eventArgs)
        {
            if (_expanded != null)
            {
                // The sender is the element itself, not this control as in Selected and Checked.
                _expanded.Invoke(CurrentElement, new ElementEventArgs { Element = CurrentElement });
            }
        }

    }
}
