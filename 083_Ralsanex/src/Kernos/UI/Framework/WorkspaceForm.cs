using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Kernos.UI.Framework
{
    /// <summary>
    /// A form holding one workspace built from its builder. Views are registered through
    /// WorkspaceRoot before the form is shown. The workspace view is built when the form loads, or
    /// earlier when WorkspaceView is first read; when the form loads, the workspace is shown and
    /// loads its first view. Closing the form destroys the view.
    /// </summary>
    public class WorkspaceForm : Form
    {
        private readonly IWorkContext m_workContext;
        private readonly WorkspaceBuilder m_formWorkspaceBuilder;
        private readonly IWorkspaceRoot m_workspaceRoot;
        private IView m_workspaceView;
        private bool m_isWorkspaceViewShown;

        public WorkspaceForm()
        {
        }

        public WorkspaceForm(IWorkContext workContext, WorkspaceBuilder formWorkspaceBuilder)
        {
            Guard.ThrowIfParamNull(workContext, "workContext");
            Guard.ThrowIfParamNull(formWorkspaceBuilder, "formWorkspaceBuilder");
            m_workContext = workContext;
            m_formWorkspaceBuilder = formWorkspaceBuilder;

            IWorkspaceRootService workspaceRootService = workContext.Services.GetService<IWorkspaceRootService>(ApplicationServices.WorkspaceRootService);
            m_workspaceRoot = workspaceRootService.GetWorkspaceRootFactory().CreateWorkspaceRoot(workContext, formWorkspaceBuilder, this);
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IWorkspaceRoot WorkspaceRoot
        {
            get { return m_workspaceRoot; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IWorkContext WorkContext
        {
            get { return m_workContext; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IView WorkspaceView
        {
            get
            {
                EnsureWorkspaceView();
                return m_workspaceView;
            }
        }

        private void EnsureWorkspaceView()
        {
            if (m_workspaceView == null && m_formWorkspaceBuilder != null && !IsDisposed)
            {
                m_workspaceView = m_formWorkspaceBuilder.CreateView<IView>();
                Control viewControl = m_workspaceView.GetControl();
                PlaceWorkspaceView(viewControl);
                Controls.Add(viewControl);
            }
        }

        /// <summary>
        /// The workspace fills the form; a derived form may place it otherwise.
        /// </summary>
        protected virtual void PlaceWorkspaceView(Control viewControl)
        {
            Rectangle bounds = InitializeWorkspaceViewBounds();
            if (bounds == ClientRectangle) viewControl.Dock = DockStyle.Fill; else viewControl.Bounds = bounds;
        }

        /// <summary>
        /// The bounds of the workspace view in the form: the whole client area unless a derived form says otherwise.
        /// </summary>
        protected virtual Rectangle InitializeWorkspaceViewBounds()
        {
            return ClientRectangle;
        }

        protected override void OnLoad(EventArgs e)
        {
            EnsureWorkspaceView();
            if (m_workspaceView != null && !m_isWorkspaceViewShown)
            {
                m_workspaceView.ShowView(null);
                m_isWorkspaceViewShown = true;
            }
            base.OnLoad(e);
        }

        /// <summary>
        /// Validates the active control only, which is what closing a form validates: Mono's Form
        /// calls this when it closes and would otherwise validate every page of the workspace again.
        /// </summary>
        public override bool ValidateChildren()
        {
            return Validate();
        }

        /// <summary>
        /// A modal form's pages are destroyed once the message that closed it is handled: Mono closes a
        /// modal form as soon as a button's DialogResult is set, before that button's Click handlers
        /// run, and those handlers still reach the form through their page.
        /// </summary>
        protected override void OnClosed(EventArgs e)
        {
            if (Modal && IsHandleCreated)
            {
                BeginInvoke(new MethodInvoker(DestroyWorkspaceView));
            }
            else
            {
                DestroyWorkspaceView();
            }
            base.OnClosed(e);
        }

        private void DestroyWorkspaceView()
        {
            if (m_workspaceView != null)
            {
                Controls.Remove(m_workspaceView.GetControl());
                m_workspaceView.DestroyView();
                m_workspaceView = null;
                m_isWorkspaceViewShown = false;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                DestroyWorkspaceView();
                if (m_workspaceRoot != null)
                {
                    m_workspaceRoot.Dispose();
                }
            }
            base.Dispose(disposing);
        }
    }
}
