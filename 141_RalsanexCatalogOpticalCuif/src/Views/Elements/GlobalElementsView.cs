/*
 * A WinForms base control that hosts one element view at a time below a header row with a mode
 * combo box, an "apply to" label, a title label and a back button. Initialize stores the provider,
 * repository and modes that CreatePresenter passes to a GlobalElementsPresenter. Attach and Detach
 * wire and unwire the button and combo, whose events are re-raised as ElementBack and ModeChanged.
 * DisplayElementView swaps the hosted control through ControlTransitionController and subscribes
 * to the new view's ElementExpanded only once the transition completes, relaying it as
 * ElementExpand. Once a view is hosted, layout is recomputed on resize and on back-button changes,
 * stacking the combo row, the title and the view from top to bottom.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Ralsanex.Catalog.Optical.Model.Elements;
using Ralsanex.Catalog.Optical.Model.TestConfiguration;
using Ralsanex.Catalog.Optical.Views;
using Ralsanex.Catalog.Optical.Cuif.Adapters;
using Ralsanex.Catalog.Optical.Cuif.Controls;
using Ralsanex.Catalog.Optical.Cuif.Extensions;
using Ralsanex.Catalog.Optical.Properties;
using Ralsanex.Catalog.Optical.Views.Elements;
using Ralsanex.Catalog.Optical.Presenters.Elements;

namespace Ralsanex.Catalog.Optical.Cuif.Views.Elements
{
    public abstract class GlobalElementsView : UserControl, IGlobalElementsView
    {
        /// <summary>
        /// Spacing unit in unscaled pixels: tripled between the label and the combo, doubled above
        /// the title.
        /// </summary>
        private const int ControlSpace = 5;

        private IOpticalViewProvider _opticalViewProvider;
        private IElementsViewsRepository _elementsViewsRepository;

        /// <summary>
        /// Refers to the same object as _currentView when that view is a Control; it stays null
        /// otherwise.
        /// </summary>
        private Control _currentControl;
        private IElementView _currentView;

        /// <summary>
        /// Only forwarded to the presenter; DisplayModes fills the combo from its own argument.
        /// </summary>
        private Dictionary<ApplyMode, string> _modes;

        private System.ComponentModel.IContainer components;
        private Ralsanex.Kernos.Windows.Controls.XButton btnBack;
        private Ralsanex.Kernos.Windows.Controls.XLabel lblTitle;
        private Ralsanex.Kernos.Windows.Controls.XComboBox cboModes;
        private Ralsanex.Kernos.Windows.Controls.XLabel lblApplyTo;

        public event EventHandler<EventArgs> ElementExpand;
        public event EventHandler<EventArgs> ElementBack;
        public event EventHandler<EventArgs> ModeChanged;

        public Size MinSize { get; protected set; }
        public Size MaxSize { get; protected set; }

        protected GlobalElementsView()
        {
            this.InitializeComponent();
            // These run after InitializeComponent, so they replace its designer values, for
            // example the title's grey background becomes LightSteelBlue.
            this.lblTitle.TextAlign = TextAlign.MiddleCenter.Convert();
            this.lblTitle.Font = new Font("Tahoma", 12F, FontStyle.Bold);
            this.lblTitle.BackColor = Color.LightSteelBlue;
            this.lblTitle.ForeColor = Color.Black;
            this.lblTitle.BorderStyle = BorderStyle.FixedSingle;
            this.btnBack.TextAlign = TextAlign.MiddleCenter.Convert();
            this.btnBack.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            this.btnBack.BackColor = Color.SteelBlue;
            this.btnBack.ForeColor = Color.White;
            this.lblApplyTo.Text = Resources.LabelApplyTo;
            this.lblApplyTo.TextAlign = TextAlign.MiddleRight.Convert();

            _currentControl = null;
        }

        public IElement SelectedElement
        {
            get { return _currentView != null ? _currentView.CurrentElement : null; }
        }

        public ApplyMode SelectedMode
        {
            get { return ComboItem<ApplyMode>.GetValue(this.cboModes); }
            set { ComboItem<ApplyMode>.SetValue(this.cboModes, value); }
        }

        /// <summary>
        /// Must run before CreatePresenter, or the presenter receives null dependencies.
        /// </summary>
        public void Initialize(
            IOpticalViewProvider opticalViewProvider, 
            IElementsViewsRepository elementsViewsRepository,
            Dictionary<ApplyMode, string> modes)
        {
            _opticalViewProvider = opticalViewProvider;
            _elementsViewsRepository = elementsViewsRepository;
            _modes = modes;
        }

        public virtual IPresenter CreatePresenter(object content)
        {
            // The content argument is not used.
            return new GlobalElementsPresenter(this, _opticalViewProvider, _elementsViewsRepository, _modes);
        }

        public virtual void Attach()
        {
            // Each Attach adds another handler, so a second call without Detach raises ElementBack
            // twice per click.
            this.btnBack.Click += this.BtnBackOnClick;
            this.cboModes.SelectionChangeCommitted += this.OnModeChanged;
        }

        public virtual void Detach()
        {
            this.cboModes.SelectionChangeCommitted -= this.OnModeChanged;
            this.btnBack.Click -= this.BtnBackOnClick;
        }

        public virtual void SetLocation(Point location)
        {
            this.Location = location;
        }

        public void DisplayElementView(IElementView elementView, Transition transition)
        {
            // before doing any work check if we're already display this elementView
            if ((object)_currentView == (object)elementView)
            {
                return;
            }

            this.SuspendDrawing();

            // unwire previous view
            if (_currentView != null)
            {
                // Unsubscribed at once, so the outgoing view cannot raise expansions while it
                // animates out.
                _currentView.ElementExpanded -= this.OnElementExpanded;
            }

            Control oldControl = _currentControl;

            // hookup current view
            _currentView = elementView;
            // A view that is not a Control leaves _currentControl null: nothing is added, and
            // ResizeControl returns early.
            _currentControl = elementView as Control;

            // set control properties
            if (_currentControl != null)
            {
                // Passing true refreshes the header first, so the Y matches the current width.
                _currentControl.Location = new Point(0, this.GetControlYLocation(true));
                this.Controls.Add(_currentControl);
            }
            // The old control stays in Controls, alongside the new one, until OnTransitionComplete
            // removes it.
            ControlTransitionController.CreateTransition(oldControl, _currentControl, transition, this.OnTransitionComplete, this);

            this.ResizeControl();
            this.ResumeDrawing();
        }

        private void OnTransitionComplete(ControlTransition transition)
        {
            if (transition.OldControl != null)
            {
                this.Controls.Remove(transition.OldControl);
            }

            // hookup view only when transition is complete
            if ((object)_currentView != null)
            {
                _currentView.ElementExpanded += this.OnElementExpanded;
            }
        }

        public void DisplayModes(Dictionary<ApplyMode, string> modes)
        {
            foreach (var mode in modes)
            {
                this.cboModes.Items.Add(new ComboItem<ApplyMode>(mode.Key, mode.Value));
            }

            // Items are appended, not cleared, so a second call duplicates entries; the combo is
            // enabled only with two or more modes.
            this.cboModes.Enabled = modes.Count > 1;
        }

        private void OnElementExpanded(object sender, EventArgs e)
        {
            if (this.ElementExpand != null)
            {
                this.ElementExpand(sender, e);
            }
        }

        private void BtnBackOnClick(object sender, EventArgs eventArgs)
        {
            if (this.ElementBack != null)
            {
                this.ElementBack(sender, eventArgs);
            }
        }

        public bool CanRequestBack
        {
            get { return this.btnBack.Enabled; }
            set
            {
                this.btnBack.Enabled = value;
                // Hiding also disables, so the getter's Enabled value tracks visibility.
                this.btnBack.Visible = value;
                this.ResizeControl();
            }
        }
        public string Title
        {
            get { return this.lblTitle.Text; }
            set { this.lblTitle.Text = value; }
        }
        public string BackText
        {
            get { return this.btnBack.Text; }
            set
            {
                // A value of "Lens" shows "< Lens"; the resize re-measures the button width for
                // the new text.
                this.btnBack.Text = String.Format("< {0}", value);
                this.ResizeControl();
            }
        }

        private void OnModeChanged(object sender, EventArgs eventArgs)
        {
            if (this.ModeChanged != null)
            {
                this.ModeChanged(sender, eventArgs);
            }
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            this.ResizeControl();
        }

        private void ResizeControl()
        {
            // Guards against resizes before InitializeComponent has created the button and before
            // any view is hosted.
            if (this.btnBack == null || _currentControl == null)
            {
                return;
            }

            this.RefreshTitleLabel();

            // resize back button
            int buttonHeight = DpiHelper.FixPixels(28);
            using (Graphics graphics = this.btnBack.CreateGraphics())
            {
                // The width is the measured text plus 10, for example 60.4 becomes 70; the height
                // is 28 pixels scaled for DPI.
                SizeF stringSize = graphics.MeasureString(this.btnBack.Text, this.btnBack.Font);
                this.btnBack.Size = new Size((int)stringSize.Width + 10, buttonHeight);
            }
            // Inset 3 pixels inside the title's top-left corner, so the button sits over the title
            // label.
            this.btnBack.Location = new Point(this.lblTitle.Location.X + 3, this.lblTitle.Location.Y + 3);

            // move and resize current control
            int controlYLocation = this.GetControlYLocation(refreshTitleLabel: false);
            // avoid moving the current view while a transition is still running
            if (!ControlTransitionController.IsInTransition(this))
            {
                _currentControl.Location = new Point(0, controlYLocation);
            }
            // The view gets the full width and the remaining height, for example 260 - 60 = 200.
            Size viewSize = new Size(this.Width, this.Height - controlYLocation);
            _currentView.ResizeView(viewSize);
        }

        private void RefreshTitleLabel()
        {
            // Fixed at 235 scaled pixels and aligned to the top-right corner.
            this.cboModes.Width = DpiHelper.FixPixels(235);
            this.cboModes.Location = new Point(this.Width - this.cboModes.Width, 0);
            // Width is what remains after the button and combo, for example 405 - 76 - 235 = 94,
            // with the combo's height.
            this.lblApplyTo.Size = new Size(this.Width - (this.btnBack.Width + this.cboModes.Width), this.cboModes.Height);
            // Placed left of the combo with a 15-pixel gap; its right-aligned text ends at that
            // gap.
            this.lblApplyTo.Location = new Point(this.cboModes.Location.X - this.lblApplyTo.Width - ControlSpace * 3, this.cboModes.Location.Y);

            // The title spans the full width, 34 scaled pixels tall, 10 pixels below the combo
            // row.
            this.lblTitle.Location = new Point(0, this.lblApplyTo.Location.Y + this.lblApplyTo.Height + ControlSpace * 2);
            this.lblTitle.Size = new Size(this.Width, DpiHelper.FixPixels(34));
            this.lblTitle.Location = new Point(0, this.lblApplyTo.Location.Y + this.lblApplyTo.Height + ControlSpace * 2);
        }

        private int GetControlYLocation(bool refreshTitleLabel)
        {
            if (refreshTitleLabel)
            {
                RefreshTitleLabel();
            }

            // Subtracting 1 overlaps the view with the title's bottom border: a title at Y 33 with
            // height 34 puts the view at 66.
            return this.lblTitle.Location.Y + this.lblTitle.Height - 1;
        }

        /// <summary>
        /// Only the components container is disposed here; the base call disposes the child
        /// controls.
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
        /// The constructor and RefreshTitleLabel later override these designer sizes, positions and
        /// colours.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.btnBack = new Ralsanex.Kernos.Windows.Controls.XButton();
            this.lblTitle = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.cboModes = new Ralsanex.Kernos.Windows.Controls.XComboBox();
            this.lblApplyTo = new Ralsanex.Kernos.Windows.Controls.XLabel();
            ((System.ComponentModel.ISupportInitialize)(this.btnBack)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblTitle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblApplyTo)).BeginInit();
            this.SuspendLayout();
            // 
            // btnBack
            // 
            this.btnBack.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBack.AnimationColor = System.Drawing.Color.FromArgb(((int)(((byte)(166)))), ((int)(((byte)(224)))), ((int)(((byte)(166)))));
            this.btnBack.AnimationFrameDuration = 100;
            this.btnBack.AnimationOnClick = false;
            this.btnBack.AvsRegistrationName = null;
            this.btnBack.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.btnBack.Location = new System.Drawing.Point(3, 28);
            this.btnBack.Name = "btnBack";
            this.btnBack.NumberOfAnimationFrames = 10;
            this.btnBack.RepeatKeyboardClick = false;
            this.btnBack.RepeatMouseClick = false;
            this.btnBack.Size = new System.Drawing.Size(76, 32);
            this.btnBack.TabIndex = 18;
            this.btnBack.Text = "< Back";
            this.btnBack.UseVisualStyleBackColor = true;
            // 
            // lblTitle
            // 
            this.lblTitle.AvsRegistrationName = null;
            this.lblTitle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.lblTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.lblTitle.Location = new System.Drawing.Point(69, 33);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(297, 37);
            this.lblTitle.TabIndex = 19;
            this.lblTitle.Text = "label1";
            // 
            // cboModes
            // 
            this.cboModes.AvsRegistrationName = null;
            this.cboModes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboModes.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.cboModes.FormattingEnabled = true;
            this.cboModes.ListItemHeight = 30;
            this.cboModes.Location = new System.Drawing.Point(246, 3);
            this.cboModes.Name = "cboModes";
            this.cboModes.Size = new System.Drawing.Size(154, 23);
            this.cboModes.TabIndex = 20;
            // 
            // lblApplyTo
            // 
            this.lblApplyTo.AutoSize = true;
            this.lblApplyTo.AvsRegistrationName = null;
            this.lblApplyTo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.lblApplyTo.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.lblApplyTo.Location = new System.Drawing.Point(195, 11);
            this.lblApplyTo.Name = "lblApplyTo";
            this.lblApplyTo.Size = new System.Drawing.Size(38, 14);
            this.lblApplyTo.TabIndex = 21;
            this.lblApplyTo.Text = "label1";
            // 
            // GlobalElementsView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnBack);
            this.Controls.Add(this.lblApplyTo);
            this.Controls.Add(this.cboModes);
            this.Controls.Add(this.lblTitle);
            this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "GlobalElementsView";
            this.Size = new System.Drawing.Size(405, 260);
            ((System.ComponentModel.ISupportInitialize)(this.btnBack)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblTitle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblApplyTo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
