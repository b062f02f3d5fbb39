using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Application.ModelViewPresenter
{
    /// <summary>
    /// Builder for an Application Workspace form
    /// </summary>
    /// <remarks>
    /// The presenter used in the Model-View-Presenter scheme is an ApplicationWorkspacePresenter. This class is used
    /// to connect the UiItem to the Model
    /// </remarks>
    /// <typeparam name="TForm">The Application form that this class creates</typeparam>
    /// <typeparam name="TPresenter">The presenter that this class will create / release and connect to the view</typeparam>
    /// <typeparam name="TModelProvider">Creates a concrete model instance that the presenter can run on</typeparam>
    /// <typeparam name="TIView">
    /// Represents the View interface this form will implement, it is very important that the interface implemented
    /// by the form is passed on to the presenter, so that the form can recieve View Events
    /// </typeparam>
    internal sealed class ApplicationWorkspaceFormBuilder<TForm, TPresenter, TModelProvider, TIView>
        : BaseApplicationFormBuilder<TForm, TPresenter, TModelProvider, TIView>
        where TForm : class, IApplicationWorkspaceForm, TIView
        where TPresenter : class,IApplicationViewPresenter
        where TModelProvider : class, IModelProvider
        where TIView : class, IApplicationViewContent
    {
        #region Attributes

        /// <summary>
        /// The workspace builder.
        /// </summary>
        private readonly WorkspaceBuilder m_workspaceBuilder;

        /// <summary>
        /// The IAppWorkspaceFormCreator.
        /// </summary>
        private readonly IApplicationWorkspaceFormCreator<TForm> m_appWorkspaceFormCreator;
        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ApplicationWorkspaceFormBuilder&lt;TForm, TPresenter, TModelProvider, TIView&gt;"/> class.
        /// </summary>
        /// <param name="workContext">The work context.</param>
        /// <param name="workspaceBuilder">The Workspace builder.</param>
        /// <param name="applicationWorkspaceFormCreator">The ApplicationWorkspaceFormCreator.</param>
        public ApplicationWorkspaceFormBuilder(
            IWorkContext workContext,
            WorkspaceBuilder workspaceBuilder,
            IApplicationWorkspaceFormCreator<TForm> applicationWorkspaceFormCreator)
            : this(workContext, workspaceBuilder, applicationWorkspaceFormCreator, string.Empty)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ApplicationWorkspaceFormBuilder&lt;TForm, TPresenter, TModelProvider, TIView&gt;"/> class.
        /// </summary>
        /// <param name="workContext">The work context.</param>
        /// <param name="workspaceBuilder">The Workspace builder.</param>
        /// <param name="applicationWorkspaceFormCreator">The ApplicationWorkspaceFormCreator.</param>
        /// <param name="modelProviderName">Name of the model provider.</param>
        public ApplicationWorkspaceFormBuilder(
            IWorkContext workContext,
            WorkspaceBuilder workspaceBuilder,
            IApplicationWorkspaceFormCreator<TForm> applicationWorkspaceFormCreator,
            string modelProviderName)
            : base(workContext,modelProviderName)
        {
            // Both collaborators are required here because OnCreateForm uses them on every form
            // creation.
            Guard.ThrowIfParamNull(
                workspaceBuilder,
                "workspaceBuilder"
            );

            Guard.ThrowIfParamNull(
                applicationWorkspaceFormCreator,
                "applicationWorkspaceFormCreator"
            );

            m_workspaceBuilder = workspaceBuilder;
            m_appWorkspaceFormCreator = applicationWorkspaceFormCreator;
        }

        #endregion

        #region Overrides of BaseApplicationFormBuilder

        /// <summary>
        /// Creates a form with the ApplicationForm interface
        /// </summary>
        /// <returns>The created form</returns>
        protected override TForm OnCreateForm()
        {
            // Form creation is delegated to the creator, which receives the work context and
            // workspace builder; the presenter is still handled by the base class.
            return m_appWorkspaceFormCreator.CreateWorkspaceForm(WorkContext, m_workspaceBuilder);
        }
        #endregion
    }

    /// <summary>
    /// Builder for an Application Workspace form
    /// </summary>
    /// <remarks>
    /// This is a Presenterless builder
    /// </remarks>
    /// <typeparam name="TForm">The Application form that this class creates</typeparam>
    /// <typeparam name="TIView">
    /// Represents the View interface this form will implement, it is very important that the interface implemented
    /// by the form is passed on to the presenter, so that the form can recieve View Events
    /// </typeparam>
    internal sealed class ApplicationWorkspaceFormBuilder<TForm,TIView>
        : BaseApplicationFormBuilder<TForm,TIView>
        where TForm : class, IApplicationWorkspaceForm, TIView
        where TIView : class, IApplicationViewContent
    {
        #region Attributes

        /// <summary>
        /// The workspace builder.
        /// </summary>
        private readonly WorkspaceBuilder m_workspaceBuilder;

        /// <summary>
        /// The IAppWorkspaceFormCreator.
        /// </summary>
        private readonly IApplicationWorkspaceFormCreator<TForm> m_appWorkspaceFormCreator;
        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ApplicationWorkspaceFormBuilder&lt;TForm, TIView&gt;"/> class.
        /// </summary>
        /// <param name="workContext">The work context.</param>
        /// <param name="workspaceBuilder">The Workspace builder.</param>
        /// <param name="applicationWorkspaceFormCreator">The ApplicationWorkspaceFormCreator.</param>
        public ApplicationWorkspaceFormBuilder(
            IWorkContext workContext,
            WorkspaceBuilder workspaceBuilder,
            IApplicationWorkspaceFormCreator<TForm> applicationWorkspaceFormCreator)
            : base(workContext)
        {
            // Same required collaborators as the presenter variant; this one has no model provider
            // name because it has no presenter.
            Guard.ThrowIfParamNull(
                workspaceBuilder,
                "workspaceBuilder"
            );
            
            Guard.ThrowIfParamNull(
                applicationWorkspaceFormCreator,
                "applicationWorkspaceFormCreator"
            );

            m_workspaceBuilder = workspaceBuilder;
            m_appWorkspaceFormCreator = applicationWorkspaceFormCreator;
        }
        #endregion

        #region Overrides of BaseApplicationFormBuilder

        /// <summary>
        /// Creates a form with the ApplicationForm interface
        /// </summary>
        /// <returns>The created form</returns>
        protected override TForm OnCreateForm()
        {
            // The creator builds the form; no presenter is ever attached to it.
            return m_appWorkspaceFormCreator.CreateWorkspaceForm(WorkContext, m_workspaceBuilder);
        }
        #endregion
    }
}
