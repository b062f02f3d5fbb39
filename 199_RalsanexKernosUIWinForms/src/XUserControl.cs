/*
 * Serves as a base user control that turns off automatic scaling at 96 DPI and records each scale
 * factor the framework applies. ScaleWidth and ScaleHeight work from that recorded factor. It
 * caches the first form implementing IWindowView found on load or on a parent change. Subclasses
 * can add an off-screen check box that AnyTextBox_FocusVoidRequired focuses, giving text boxes
 * somewhere to send focus when they commit or cancel.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Ralsanex.Kernos.AppModel;

namespace Ralsanex.Kernos.UI.WinForms
{
    /// <summary>
    /// XUserControl
    /// Custom usercontrol
    /// </summary>
    public class XUserControl : UserControl
    {
        private IWindowView ownerView = null;
        private XCheckBox _chkBoxVoid = null;

        protected ScaleFactor ScaleFactor
        {
            get
            {
                return _scaleFactor;
            }
        }
        /// <summary>
        /// Starts at 1 x 1 until the framework scales the control.
        /// </summary>
        private ScaleFactor _scaleFactor = new ScaleFactor(new SizeF(1, 1));

        public XUserControl()
        {
            this.AutoScaleDimensions = new SizeF(96, 96);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
        }

        public virtual IWindowView OwnerView
        {

            get
            {
                return ownerView;
            }
        }

        public Control GetActiveControl()
        {
            return base.ActiveControl;
        }

        protected virtual void ScaleControl()
        {
            // Goes through Scale, which reaches the sealed ScaleControl override, so the factor
            // gets recorded.
            Scale(DpiHelper.ScaleFactor);
        }

        /// <summary>
        /// Overriden to save the value of OwnerView the first time the control
        /// is loaded.
        /// </summary>
        /// <param name="e">The event arguments</param>
        /// <remarks>
        /// This call to FindForm is deferred until we load to avoid triggering
        /// control creation and we need FindForm() to be valid.
        /// </remarks>
        protected override void OnLoad(EventArgs e)
        {
            // FindForm can still return null before the control is on a form; the lookup is
            // retried on each load or parent change until a form is found, then kept.
            if (ownerView == null)
            {
                ownerView = FindForm() as IWindowView;
            }
            base.OnLoad(e);
        }

        protected override void OnParentChanged(EventArgs e)
        {
            if (ownerView == null)
            {
                ownerView = FindForm() as IWindowView;
            }
            base.OnParentChanged(e);
        }

        protected sealed override void ScaleControl(SizeF factor, BoundsSpecified specified)
        {
            // Sealed so the factor is always recorded; subclasses override OnScaleControl instead,
            // and must call its base for the bounds to be scaled.
            this._scaleFactor = ScaleFactor.FromRelative(factor, specified);
            this.OnScaleControl(factor, specified);
        }

        protected virtual void OnScaleControl(SizeF factor, BoundsSpecified specified)
        {
            base.ScaleControl(factor, specified);
        }

        protected int ScaleWidth(int width)
        {
            return this._scaleFactor.ScaleWidth(width);
        }

        protected int ScaleHeight(int height)
        {
            return this._scaleFactor.ScaleHeight(height);
        }

        protected void AddVoidFocusCheckBox()
        {
            this._chkBoxVoid = new XCheckBox();
            this._chkBoxVoid.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            // Placed far outside the visible area and anchored bottom-right, so it can take focus
            // without being seen.
            this._chkBoxVoid.Location = new Point(4000, 4000);
            this._chkBoxVoid.Name = "ChkBoxVoid";
            this._chkBoxVoid.Size = new Size(10, 10);
            this._chkBoxVoid.TabIndex = 0;
            this.Controls.Add(this._chkBoxVoid);
        }

        protected void RemoveVoidFocusCheckBox()
        {
            if (this._chkBoxVoid != null)
            {
                this.Controls.Remove(this._chkBoxVoid);
                this._chkBoxVoid.Dispose();
                this._chkBoxVoid = null;
            }
        }

        protected void AnyTextBox_FocusVoidRequired(object sender, EventArgs e)
        {
            // Focus stays where it is when no sink box exists or it has been disposed.
            if (this._chkBoxVoid != null && !this._chkBoxVoid.IsDisposed)
            {
                this._chkBoxVoid.Focus();
            }
        }
    }
}
