/*
 * Builds a workspace form by handing the stored work context and workspace builder to the supplied
 * form creator. It then wraps the form's controls in view items through the IApplicationUIFactory
 * service from that context, and subscribes to the form's showing and closing events. Those events
 * keep a private flag recording whether the form is shown. The activation members do nothing, and
 * IsActivated is never assigned in this class, so it stays false.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.UI.Framework.Controls;
using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Ethernet.Framework
{
    internal sealed class ApplicationWorkspaceFormBuilder<TForm> : IApplicationFormBuilder<TForm> where TForm : class, IApplicationWorkspaceForm
    {
        private readonly WorkspaceBuilder m_workspaceBuilder;
        private readonly IApplicationWorkspaceFormCreator<TForm> m_appWorkspaceFormCreator;

        public ApplicationWorkspaceFormBuilder(IWorkContext workContext, WorkspaceBuilder workspaceBuilder, IApplicationWorkspaceFormCreator<TForm> applicationWorkspaceFormCreator)
        {
            Guard.ThrowIfParamNull(workContext, "workContext");
            Guard.ThrowIfParamNull(workspaceBuilder, "workspaceBuilder");
            Guard.ThrowIfParamNull(applicationWorkspaceFormCreator, "applicationWorkspaceFormCreator");

            WorkContext = workContext;
            m_workspaceBuilder = workspaceBuilder;
            m_appWorkspaceFormCreator = applicationWorkspaceFormCreator;
        }

        private void OnFormShowing(object sender, EventArgs e)
        {
            FormIsShowing = true;
        }

        private void OnFormClosing(object sender, EventArgs e)
        {
            FormIsShowing = false;
        }

        #region IApplicationFormBuilder implementation

        // Declared nowhere in this builder; written as 020's form builders create theirs, with the showing and closing
        // handlers above following the form.
        public TForm CreateForm()
        {
            // Each call creates a new form through OnCreateForm and makes it the stored
            // ApplicationForm.
            TForm form = OnCreateForm();
            ApplicationForm = form;

            // The UI factory is looked up from the work context's services on every call, and the
            // controls are wrapped before the showing and closing handlers are attached.
            form.WrapControlsInViewItems(WorkContext.Services.GetService<IApplicationUIFactory>());
            form.AppFormShowing += OnFormShowing;
            form.AppFormClosing += OnFormClosing;
            return form;
        }

        #endregion

        #region IApplicationBuilder implementation

        void IActivable.Activate()
        {
        }

        void IActivable.Deactivate()
        {
        }

        public bool IsActivated { get; private set; }

        #endregion

        #region Private properties 

        /// <summary>
        /// Common work context for application framework (not containing application).
        /// </summary>
        private IWorkContext WorkContext { get; set; }

        private TForm ApplicationForm { get; set; }

        /// <summary>
        /// Set true by AppFormShowing and false by AppFormClosing; it starts false.
        /// </summary>
        private bool FormIsShowing { get; set; }

        #endregion
        #region Private methods

        private TForm OnCreateForm()
        {
            return m_appWorkspaceFormCreator.CreateWorkspaceForm(WorkContext, m_workspaceBuilder);
        }

        #endregion
    }
}
