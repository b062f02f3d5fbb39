/*
 * A Windows Forms form that hosts a workspace view, built by a WorkspaceBuilder, inside a
 * NavigableZone control that fills the client area. The constructor gets a workspace root factory
 * from the work context's services and creates the root, passing the form itself as host. On load
 * (outside the designer) or through ShowWorkspaceForm, the view is created once and parented to
 * the zone control. When keypad navigation is on, the view is also wired to the root's zone
 * activation manager, then shown, and its first zone is activated. Two flags record the created
 * and shown states, so repeated calls skip finished steps. Hiding either hides or destroys the
 * view depending on the builder's KeepAlive, and closing destroys any view that exists.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Kernos.UI.Framework;

namespace Ralsanex.Kernos.UI.Framework
{
    public class NavigableWorkspaceForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Created lazily by InitializeWorkspaceView and set back to null by DestroyWorkspaceView,
        /// so it is only usable while m_isWorkspaceViewCreated is true.
        /// </summary>
        IView m_workspaceView;
        // The container which houses all the controls created by this form.
        readonly WorkspaceBuilder m_formWorkspaceBuilder;
        // The root of the current workspace;
        readonly IWorkspaceRoot m_workspaceRoot;
        // Indicates that the m_workspaceView has been created (but not necessarily shown).
        bool m_isWorkspaceViewCreated;
        // Indicates that the m_workspaceView has been shown.
        bool m_isWorkspaceViewShown;

        readonly IWorkContext m_workContext;

        /// <summary>
        /// Set once at construction; decides whether the view is wired to the root's zone
        /// activation manager and whether its first zone is activated when shown.
        /// </summary>
        bool m_activateKeypadNavigation;

        #region Construction and Destruction
        
        /// <summary>
        /// Builds only the designer layout; the work context, builder and workspace root stay null.
        /// </summary>
        public NavigableWorkspaceForm()
        {
            this.InitializeComponent();
        }
        
        /// <summary>
        /// Keypad navigation defaults to on.
        /// </summary>
        public NavigableWorkspaceForm(Kernos.Framework.Core.IWorkContext workContext, WorkspaceBuilder formWorkspaceBuilder)
            : this(workContext, formWorkspaceBuilder, true)
        {
        }

        public NavigableWorkspaceForm(Kernos.Framework.Core.IWorkContext workContext, WorkspaceBuilder formWorkspaceBuilder, bool activateKeypadNavigation)
        {
            Guard.ThrowIfParamNull(workContext, "workContext");
            Guard.ThrowIfParamNull(formWorkspaceBuilder, "formWorkspaceBuilder");

            // The designer controls are built before the root is created, because the form itself
            // is handed to the root factory as its host.
            this.InitializeComponent();

            this.m_activateKeypadNavigation = activateKeypadNavigation;

            // Store relavent member variables.
            this.m_workContext = workContext;
            this.m_formWorkspaceBuilder = formWorkspaceBuilder;

            // Obtain an IWorkspaceRootFactory which will be used to create the root of this workspace.
            IWorkspaceRootService workspaceRootService = workContext.Services.GetService<IWorkspaceRootService>(ApplicationServices.WorkspaceRootService);
            IWorkspaceRootFactory workspaceRootFactory = workspaceRootService.GetWorkspaceRootFactory();

            // ** Create the workspace root. **
            // Pass the Form itself in as the myHost so an appropriate IWorkspaceHost will be grabbed from this form, and since this form has no parent. 
            this.m_workspaceRoot = workspaceRootFactory.CreateWorkspaceRoot(workContext, m_formWorkspaceBuilder, this);
        }
        #endregion

        #region Event Handling
        protected override void OnLoad(EventArgs e)
        {
            // DesignMode skips building a real view, which needs the builder and root supplied by
            // the full constructor.
            if (!this.DesignMode)
            {
                // Create before show: ShowWorkspaceView uses m_workspaceView without checking it.
                this.InitializeWorkspaceView();
                this.ShowWorkspaceView();
            }

            base.OnLoad(e);
        }

        protected override void OnClosed(EventArgs e)
        {
            // Only destroy when a view exists, since DestroyWorkspaceView dereferences
            // m_workspaceView.
            if (this.m_isWorkspaceViewCreated)
                this.DestroyWorkspaceView();

            base.OnClosed(e);
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);

            // Invalidating after the base resize handling repaints the whole form at its new size.
            this.Invalidate();
        }
        #endregion

        #region Properites

        public IWorkspaceRoot WorkspaceRoot
        {
            get
            {
                return this.m_workspaceRoot;
            }
        }

        public IWorkContext WorkContext
        {
            get
            {
                return this.m_workContext;
            }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Both helpers check their flags, so calling this after OnLoad has already built and shown
        /// the view creates no second view; base.Show then makes the form visible.
        /// </summary>
        public void ShowWorkspaceForm()
        {
            this.InitializeWorkspaceView();
            this.ShowWorkspaceView();

            base.Show();
        }

        /// <summary>
        /// After a hide, a later ShowWorkspaceForm re-shows a kept-alive view, because its created
        /// flag is still set, or builds a fresh one when the view was destroyed.
        /// </summary>
        public void HideWorkspaceForm()
        {
            this.HideOrCloseWorkspaceView();
            this.Hide();
        }

        public void ChangeWorkspaceViewBounds(System.Drawing.Rectangle bounds)
        {
            // Throws an ApplicationException until InitializeWorkspaceView has run; initial bounds
            // come from InitializeWorkspaceViewBounds instead.
            Guard.ThrowIfFalse(this.m_isWorkspaceViewCreated, new ApplicationException("The bounds of this forms workspace can only be modified after the form has been created! To configure the intial bounds of the workspace, please override the 'InitializeWorkspaceViewBounds' method."));

            this.m_workspaceView.GetControl().Bounds = bounds;
        }

        /// <summary>
        /// The default fills the client area, e.g. a 495x355 client gives (0, 0, 495, 355);
        /// subclasses can override this to place the view elsewhere.
        /// </summary>
        protected virtual System.Drawing.Rectangle InitializeWorkspaceViewBounds()
        {
            return new System.Drawing.Rectangle(0, 0, this.ClientRectangle.Width, this.ClientRectangle.Height);
        }
        #endregion

        #region Private Methods
        void InitializeWorkspaceView()
        {
            // Guarded by the flag so a second call keeps the existing view and its settings.
            if (this.m_isWorkspaceViewCreated == false)
            {
                // Create a view for the client content.
                this.m_workspaceView = this.m_formWorkspaceBuilder.CreateView<IView>();

                // Move that view control into the centre of the form.
                Control viewControl = this.m_workspaceView.GetControl();
                viewControl.Bounds = this.InitializeWorkspaceViewBounds();
                // The view becomes a child of the zone control, which docks to fill the form, not
                // a direct child of the form.
                viewControl.Parent = this.navigableControls;

                // If there are zones in the view that we want to support keypad navigation then
                // configure the X-Axis enabled control with the manager.
                if(m_activateKeypadNavigation)
                {
                    // The zone control uses the root's own activation manager, with zone priority
                    // 1.
                    this.navigableControls.ZoneActivationManager = this.m_workspaceRoot.ZoneActivationManager;
                    this.navigableControls.ZoneNavigationEnabled = true;
                    this.navigableControls.ZonePriority = 1;
                } else {
                    // Clearing the manager and disabling zone navigation overrides the designer
                    // default, which has ZoneNavigationEnabled set to true.
                    this.navigableControls.ZoneActivationManager = null;
                    this.navigableControls.ZoneNavigationEnabled = false;
                }

                // Indicate that the view holder has a child view.
                this.m_isWorkspaceViewCreated = true;
            }
        }

        /// <summary>
        /// Runs at most once until the shown flag is cleared again, and requires
        /// InitializeWorkspaceView first.
        /// </summary>
        void ShowWorkspaceView()
        {
            if (this.m_isWorkspaceViewShown == false)
            {
                // Change the system state when the form is being loaded.
                if (this.m_activateKeypadNavigation)
                    this.m_workspaceRoot.ZoneActivationManager.Enabled = true;

                // Show the view within this form.
                this.m_workspaceView.ShowView(null);

                // Indicate that the view has been shown.
                this.m_isWorkspaceViewShown = true;

                // First-zone activation comes only after ShowView has run and the shown flag is
                // set; the manager was enabled before ShowView.
                if(this.m_activateKeypadNavigation)
                    this.m_workspaceRoot.ZoneActivationManager.ActivateFirstZone();
            }
        }

        /// <summary>
        /// Resets both flags so a later InitializeWorkspaceView builds a new view.
        /// </summary>
        void DestroyWorkspaceView()
        {
            // Remove the view from the client area.
            this.Controls.Remove(this.m_workspaceView.GetControl());
            // DestroyView runs after the control is removed from the form's Controls, and the
            // reference is then dropped.
            this.m_workspaceView.DestroyView();
            this.m_workspaceView = null;

            this.m_isWorkspaceViewShown = false;
            this.m_isWorkspaceViewCreated = false;
        }

        void HideOrCloseWorkspaceView()
        {
            // With KeepAlive the view survives hiding and only its shown flag is cleared;
            // otherwise it is destroyed if one exists.
            if (this.m_formWorkspaceBuilder.KeepAlive == true)
            {
                if (this.m_isWorkspaceViewShown == true)
                {
                    this.m_workspaceView.HideView();
                    this.m_isWorkspaceViewShown = false;
                }
            }
            else if (this.m_isWorkspaceViewCreated == true)
            {
                this.DestroyWorkspaceView();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.components != null)
                    this.components.Dispose();

                // While a view still exists, the form is closed before the workspace root is
                // disposed.
                if (this.m_isWorkspaceViewCreated == true)
                    base.Close();

                // The root is disposed only when one was created.
                if (this.m_workspaceRoot != null)
                    this.m_workspaceRoot.Dispose();
            }

            base.Dispose(disposing);
        }
        #endregion

        #region Designer Code
        /// <summary>
        /// Protected, so subclasses can reach the zone control that parents the workspace view.
        /// </summary>
        protected Ralsanex.Kernos.Windows.Controls.NavigableZone navigableControls;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Designer layout: a 495x355 fixed-border form with no minimize or maximize box, filled by
        /// a NavigableZone with four-direction key navigation and zone navigation on by default.
        /// </summary>
        private void InitializeComponent()
        {
            this.navigableControls = new Ralsanex.Kernos.Windows.Controls.NavigableZone();
            this.SuspendLayout();
            // 
            // navigableControls
            // 
            this.navigableControls.DisableProcessDialogKey = false;
            this.navigableControls.Dock = System.Windows.Forms.DockStyle.Fill;
            this.navigableControls.Font = new System.Drawing.Font("Tahoma", 9F);
            this.navigableControls.HighlightColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(211)))), ((int)(((byte)(147)))));
            this.navigableControls.Location = new System.Drawing.Point(0, 0);
            this.navigableControls.Name = "navigableControls";
            this.navigableControls.Size = new System.Drawing.Size(495, 355);
            this.navigableControls.SupportDownKeyNavigation = true;
            this.navigableControls.SupportLeftKeyNavigation = true;
            this.navigableControls.SupportRightKeyNavigation = true;
            this.navigableControls.SupportUpKeyNavigation = true;
            this.navigableControls.TabIndex = 0;
            this.navigableControls.ZoneNavigationEnabled = true;
            // 
            // NavigableWorkspaceForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(495, 355);
            this.Controls.Add(this.navigableControls);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "NavigableWorkspaceForm";
            this.ShowIcon = false;
            this.Text = "NavigableForm";
            this.ResumeLayout(false);

        }
        #endregion
    }
}
