using System;
using System.Collections;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Application.ModelViewPresenter
{
    /// <summary>
    /// Adds a presenter: it is resolved from the container when the builder is both activated and
    /// shown, and disconnected and released when either becomes false.
    /// </summary>
    internal abstract class BaseApplicationFormBuilder<TForm, TPresenter, TModelProvider, TIView>
        : BaseApplicationFormBuilder<TForm, TIView>
        where TForm: class,IApplicationForm,TIView
        where TPresenter : class,IApplicationViewPresenter
        where TModelProvider :  class, IModelProvider
        where TIView: class,IApplicationViewContent
    {
 
        #region Attributes

        /// <summary>
        /// The presenter
        /// </summary>
        private TPresenter m_presenter;

        /// <summary>
        /// The model provider
        /// </summary>
        private TModelProvider m_modelProvider;

        /// <summary>
        /// The form
        /// </summary>
        private TForm m_form;

        /// <summary>
        /// the object able to execute actions on the proper thread.
        /// </summary>
        private readonly IInvokable m_invokable;

        /// <summary>
        /// The name of the model Provider.
        /// </summary>
        private readonly string m_modelProviderName = string.Empty;
        #endregion

        #region Constructors
        
        /// <summary>
        /// With an invokable, connection updates are routed to the thread it represents.
        /// </summary>
        protected BaseApplicationFormBuilder(IWorkContext workContext, IInvokable invokable) : base(workContext)
        {
            m_invokable = invokable;
        }

        protected BaseApplicationFormBuilder(IWorkContext workContext)
            : base(workContext)
        { }

        /// <summary>
        /// A non-null name selects a named model provider registration; an empty name falls back to
        /// the default registration.
        /// </summary>
        protected BaseApplicationFormBuilder(IWorkContext workContext, string modelProviderName)
            : base(workContext)
        {
            Guard.ThrowIfParamNull(
                modelProviderName,
                "modelProviderName"
            );

            m_modelProviderName = modelProviderName;
        }
        #endregion

        #region Overrides of BaseApplicationFormBuilder

        /// <summary>
    	/// Initializes the ApplicationFormBuilder. 
    	/// </summary>
    	/// <remarks>It is important to understand that this method can be called 
    	/// before the ApplicationForm is activated</remarks>
    	/// <param name="form">The form.</param>
        protected sealed override void OnInitialize(TForm form)
        {
            m_form = form;
        }

        protected sealed override void OnApplicationFormDestroying()
        {
            m_form = null;
        }

        protected sealed override void UpdateConnection(bool isActivated, bool isFormShown)
        {
            // Re-entering through Invoke runs the same method on the invokable's thread with the
            // same arguments, then stops here so the work is not done twice.
            if(m_invokable != null && m_invokable.InvokeRequired)
            {
                // Invoke the method on the WinGui thread.
                m_invokable.Invoke(
                    new Action<bool,bool>(UpdateConnection),
                    isActivated,
                    isFormShown
                );
                return;
            }
            // Connecting needs both flags true; any other combination takes the disconnect branch.
            if (isActivated && (isFormShown != false))
            {
                // A presenter must not exist yet; a second connect without a disconnect between
                // would throw here rather than leak the first presenter.
                Guard.ThrowIfParamNotNull(
                    m_presenter,
                    "m_presenter"
                );

                m_presenter = CreatePresenter(m_form);

                // View is connected before models, and on disconnect models go first, so the two
                // steps unwind in reverse order.
                m_presenter.ConnectView();

                m_presenter.ConnectModels();
            }
            else if (m_presenter != null)
            {
                m_presenter.DisconnectModels();

                m_presenter.DisconnectView();

                // Presenter and model provider are released back to the container and cleared, so
                // the next connect resolves fresh instances.
                WorkContext.Container().Release(m_presenter);
                m_presenter = null;

                WorkContext.Container().Release(m_modelProvider);
                m_modelProvider = null;
            }
            // Runs after every call on the UI thread, whether a connection changed or not.
            OnUpdatePresenterConnections(isActivated, isFormShown);
        }

        [CoverageExcludeAttribute]
        protected virtual void OnUpdatePresenterConnections(bool isActivated, bool isFormShown)
        { }

        private TModelProvider GetModelProvider()
        {
            // Null or empty name both select the unnamed registration.
            if(!string.IsNullOrEmpty(m_modelProviderName))
            {
                return WorkContext.Container().Resolve<TModelProvider>(
                    m_modelProviderName
                );
            }
            return WorkContext.Container().Resolve<TModelProvider>();
        }


        /// <summary>
    	/// Creates a presenter for the view.
    	/// </summary>
    	/// <remarks>Additionally the method gets the model provider and passes it, 
    	/// together with the view, to the presenter.
    	/// </remarks>
        /// <param name="form">The input view.</param>
        /// <returns>The created presenter.</returns>
        private TPresenter CreatePresenter(TForm form)
        {
            //Get the model provider
            m_modelProvider = GetModelProvider();

            // Prepare the presenter arguments
            Hashtable arguments = ApplicationBuilderHelper.GetParametersForPresenter<TPresenter, TModelProvider, TIView>(
                form,
                m_modelProvider
            );

            // Arguments are keyed by the presenter's constructor parameter names so the container
            // can match them.
            return WorkContext.Container().Resolve<TPresenter>(ApplicationBuilderHelper.ToArguments(arguments));
        }

        #endregion
    }
}
