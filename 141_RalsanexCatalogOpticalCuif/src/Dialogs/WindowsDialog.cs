/*
 * Hosts a view control above right-aligned OK and Cancel buttons in a fixed-border dialog, and
 * relays the dialog's life cycle to that view's presenter. The constructor styles the form and
 * buttons; Initialize must then be called with the control, which adds it, sizes the dialog around
 * it, creates the presenter and calls Attach followed by LoadModel. Each resize pins the buttons
 * to the bottom-right corner and stretches the control into the remaining area. OK closes only
 * after the presenter both validates and updates the model, and closing always detaches the
 * presenter and removes the control.
 */
namespace Ralsanex.Catalog.Optical.Cuif.Dialogs
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    using Ralsanex.Catalog.Optical.Properties;
    using Ralsanex.Catalog.Optical.Views;
    using Ralsanex.Catalog.Optical.Windows;
    using Ralsanex.Kernos.Windows.Controls;
    using Ralsanex.Kernos.UI.Framework;

    using IOpticalPresenter = Ralsanex.Catalog.IPresenter;

    internal class WindowsDialog : Form
    {
        private const int Spacing = 5;

        private IOpticalView mainView;
        private Control mainControl;
        private IOpticalPresenter presenter;
        /// <summary>
        /// Added to every vertical offset in the layout math; InitializeClientArea sets it to zero,
        /// so today it shifts nothing.
        /// </summary>
        private int titleBarHeight;

        private System.ComponentModel.IContainer components;
        private Ralsanex.Kernos.Windows.Controls.XButton btnOk;
        private Ralsanex.Kernos.Windows.Controls.XButton btnCancel;

        /// <summary>
        /// The DPI-scaled button sizes set here replace the designer's fixed 77x32, so the later
        /// layout arithmetic works in scaled pixels.
        /// </summary>
        public WindowsDialog(string title)
        {
            this.InitializeComponent();

            this.BackColor = RalsanexColors.WindowBackground;
            this.btnOk.Click += this.BtnOkOnClick;
            this.btnCancel.Click += this.BtnCancelOnClick;

            this.btnOk.Text = Resources.ButtonOk;
            this.btnCancel.Text = Resources.ButtonCancel;
            this.btnOk.Width = this.btnCancel.Width = DpiHelper.FixPixels(77);
            this.btnOk.Height = this.btnCancel.Height = DpiHelper.FixPixels(32);

            // Starting at None lets OnClosing tell apart a close that no button decided.
            this.DialogResult = DialogResult.None;

            this.InitializeClientArea(title);
        }

        private readonly int space = DpiHelper.FixPixels(WindowsDialog.Spacing);

        private static WorkspaceBuilder CreateWorkspace()
        {
            return new DeckWorkspaceBuilder(
                    new ViewID(typeof(DeckWorkspace), 1),
                    false,
                    false
                );
        }

        /// <summary>
        /// The presenter is only created here, and both the OK handler and OnClosing call it, so
        /// this must run before the dialog is shown. Attach precedes LoadModel so the presenter is
        /// wired to the view before data arrives.
        /// </summary>
        public void Initialize<T>(T mainControl)
            where T : Control, IOpticalView
        {
            this.Controls.Add(mainControl);

            this.mainControl = mainControl;
            this.mainView = mainControl;

            this.mainControl.BackColor = this.BackColor;

            var pt = this.ComputeClientSize();

            this.mainView.SetLocation(pt);

            this.CenterDialog();

            this.presenter = this.mainView.CreatePresenter(this);
            this.presenter.Attach();
            this.presenter.LoadModel();

            this.ActiveControl = mainControl;
        }

        private void CenterDialog()
        {
        }

        /// <summary>
        /// Padding is the gap below the OK button, taken from the designer layout. With ClientSize
        /// height 216 and the button at top 175, height 32, padding is 9, and the vertical extra is
        /// 32 + 18 + 5 + 0 = 55. A minimum view size of 300x200 then gives a 318x255 client area.
        /// The returned point is where the view's top-left corner goes.
        /// </summary>
        private Point ComputeClientSize()
        {
            var padding = this.ClientSize.Height - (this.btnOk.Top + this.btnOk.Height);
            var minSize = this.mainView.MinSize;

            var heightExtra = this.btnOk.Height + padding * 2 + Spacing + this.titleBarHeight;
            var height = minSize.Height + heightExtra;

            var widthExtra = padding * 2;
            var width = minSize.Width + widthExtra;

            // With an owner, the width grows to at least the owner's client width but never past
            // the view's maximum plus padding. The height is the smaller of the owner's height
            // minus the extras and the view's maximum, then raised back to the view's minimum if
            // that is larger.
            if (this.Owner != null)
            {
                var maxSize = this.mainView.MaxSize;

                var ownerClientArea = this.Owner.ClientSize;
                width = Math.Max(ownerClientArea.Width, width);
                width = Math.Min(maxSize.Width + widthExtra, width);

                ownerClientArea = this.Owner.ClientSize;
                var maxHeight = ownerClientArea.Height - heightExtra;
                height = Math.Min(maxHeight, this.mainView.MaxSize.Height + heightExtra);
                height = Math.Max(height, this.mainView.MinSize.Height + heightExtra);
            }

            this.ClientSize = new Size(width, height);
            return new Point(padding, padding + this.titleBarHeight);
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // Guards against a resize arriving before the designer code has created the buttons.
            // Cancel sits in the corner and OK to its left, sharing its top edge.
            if (this.btnCancel != null && this.btnOk != null)
            {
                this.btnCancel.Location = new Point(this.ClientSize.Width - this.btnCancel.Width - this.space,
                    this.ClientSize.Height - this.btnCancel.Height - this.space);

                this.btnOk.Location = new Point(this.btnCancel.Left - this.btnOk.Width - this.space, this.btnCancel.Top);
            }

            this.ResizeMainControl();
        }

        private void ResizeMainControl()
        {
            if (this.mainControl == null)
            {
                return;
            }

            var mainControlMarginTop = this.btnOk.Height + this.space * 2 + Spacing + this.titleBarHeight;
            var mainControlHeight = this.ClientSize.Height - mainControlMarginTop;
            var mainControlWidth = this.ClientSize.Width - this.space * 2;

            var minimumSize = this.mainView.MinSize;
            // When the dialog is too small for the view's minimum, the control keeps its previous
            // size rather than shrinking below it.
            if (mainControlHeight < minimumSize.Height || mainControlWidth < minimumSize.Width)
            {
                return;
            }

            this.mainControl.Size = new Size(mainControlWidth, mainControlHeight);
        }


        private void BtnCancelOnClick(object sender, EventArgs eventArgs)
        {
            this.CloseForm(DialogResult.Cancel);
        }

        private void BtnOkOnClick(object sender, EventArgs eventArgs)
        {
            // A failed validation or model update leaves the dialog open, with no result set, so
            // the user can correct the input.
            if (!this.presenter.Validate())
            {
                return;
            }

            if (!this.presenter.UpdateModel())
            {
                return;
            }

            this.CloseForm(DialogResult.OK);
        }

        private void CloseForm(DialogResult result)
        {
            this.DialogResult = result;
            this.Close();
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);
            this.presenter.Detach();
            this.Controls.Remove(this.mainControl);

            // A close from the title bar or Alt+F4 leaves the result at None, and this reports it
            // as Cancel.
            if (this.DialogResult == DialogResult.None)
            {
                this.DialogResult = DialogResult.Cancel;
            }
        }

        private void InitializeClientArea(string title)
        {
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.ShowInTaskbar = false;
            this.ShowIcon = false;
            this.MinimizeBox = false;
            this.MaximizeBox = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = title;
            this.titleBarHeight = 0;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-generated; the texts and sizes set here are overwritten in the constructor, but
        /// the initial client height and button position still decide the padding used by
        /// ComputeClientSize.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WindowsDialog));
            this.btnOk = new Ralsanex.Kernos.Windows.Controls.XButton();
            this.btnCancel = new Ralsanex.Kernos.Windows.Controls.XButton();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.CausesValidation = true;
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnOk.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.btnOk.Location = new System.Drawing.Point(142, 175);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(77, 32);
            this.btnOk.TabIndex = 0;
            this.btnOk.Text = "OK";
            // 
            // btnCancel
            // 
            this.btnCancel.CausesValidation = true;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnCancel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.btnCancel.Location = new System.Drawing.Point(225, 175);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(77, 32);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "Cancel";
            // 
            // WindowsDialog
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(312, 216);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Name = "WindowsDialog";
            this.Text = "WindowsDialog";
            this.ResumeLayout(false);

        }
    }
}
