#region

using System;
using System.Windows.Forms;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.Framework.Core;

#endregion

namespace Ralsanex.Protocol.Application.Core
{
    /// <summary>
    ///   Define the ModifyStructureFormPresenter class.
    /// </summary>
    public sealed class ModifyStructureFormPresenter : ApplicationViewPresenter
    {
        /// <summary> The modify structure help identifier. </summary>
        private const int ModifyStructureHelpID = 1000001;

        /// <summary> The ok cancel view. </summary>
        private readonly IOKCancelView m_okCancelView;

        /// <summary> The candidate test setup processor dependencies provider. </summary>
        private readonly IDbCandidateTestSetupProcessorDependenciesProvider
            m_dbCandidateTestSetupProcessorDependenciesProvider;

        /// <summary> The help resolver. </summary>
        private readonly IHelpResolverProviderService m_helpResolver;

        /// <summary> The main form service. </summary>
        private readonly IMainFormService m_mainFormService;

        /// <summary> The invoker. </summary>
        private IInvokable m_invoker;

        /// <summary>
        ///   Initializes a new instance of the ModifyStructureFormPresenter class.
        ///   Initialize this instance.
        /// </summary>
        /// <param name="view"> 
        ///   The view that manages a presenter.
        /// </param>
        /// <param name="dbCandidateTestSetupProcessorDependenciesProvider"> 
        ///   The processor core that provides Db Candidate Test Template Processor.
        /// </param>
        /// <param name="invoker"> 
        ///   The invoker provided by the framework.
        /// </param>
        /// <param name="helpResolver"> 
        ///   The help resolver.
        /// </param>
        /// <param name="mainFormService"> 
        ///   The main form service provider.
        /// </param>
        public ModifyStructureFormPresenter(
            IOKCancelView view,
            IDbCandidateTestSetupProcessorDependenciesProvider
                dbCandidateTestSetupProcessorDependenciesProvider,
            IInvokable invoker,
            IHelpResolverProviderService helpResolver,
            IMainFormService mainFormService)
            : base(view)
        {
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(
                dbCandidateTestSetupProcessorDependenciesProvider,
                "candidateTestProcessorDependenciesProvider");
            Guard.ThrowIfParamNull(invoker, "invoker");
            Guard.ThrowIfParamNull(helpResolver, "helpResolver");
            Guard.ThrowIfParamNull(mainFormService, "mainFormService");

            m_helpResolver = helpResolver;
            m_mainFormService = mainFormService;
            m_okCancelView = view;

            m_dbCandidateTestSetupProcessorDependenciesProvider =
                dbCandidateTestSetupProcessorDependenciesProvider;
            m_invoker = invoker;
        }

        /// <summary>
        ///   Called when the view is connected.
        /// </summary>
        protected override void OnConnectView()
        {
            // The handlers are attached on connect and removed one for one on disconnect. Keep
            // both lists in step so no handler is left attached twice.
            m_okCancelView.CancelClicked += OnCancelButtonClicked;
            m_okCancelView.OkClicked += OnOkButtonClicked;
            m_okCancelView.HelpClicked += OnHelpButtonClicked;
        }

        /// <summary>
        ///   Called when the view is disconnected.
        /// </summary>
        protected override void OnDisconnectView()
        {
            m_okCancelView.CancelClicked -= OnCancelButtonClicked;
            m_okCancelView.OkClicked -= OnOkButtonClicked;
            m_okCancelView.HelpClicked -= OnHelpButtonClicked;
        }

        /// <summary>
        ///   Called when the models are connected.
        /// </summary>
        protected override void OnConnectModels()
        {
            // Publishing the candidate models on connect makes them available to the view before
            // any OK or Cancel click can apply or cancel them.
            m_dbCandidateTestSetupProcessorDependenciesProvider.DbCandidateTestTemplateProcessor.
                PublishCandidateModels();
        }

        /// <summary>
        ///   Called when the models are disconnected.
        /// </summary>
        protected override void OnDisconnectModels()
        {
            // we don't keep any references to models.
        }

        /// <summary>
        ///   Called when the ok button is clicked.
        /// </summary>
        /// <param name="sender"> The object that raised the event. </param>
        /// <param name="e"> 
        ///   Contains event data.
        /// </param>
        private void OnOkButtonClicked(object sender, EventArgs e)
        {
            // Apply is queued through the invoker instead of run inline, so the button's click
            // handler returns before the candidate test is applied.
            EventHandler apply = delegate
            {
                m_dbCandidateTestSetupProcessorDependenciesProvider.DbCandidateTestTemplateProcessor
                    .ApplyCandidateTest();
            };
            m_invoker.BeginInvoke(apply);
        }

        /// <summary>
        ///   Called when the cancel button is clicked.
        /// </summary>
        /// <param name="sender"> The object that raised the event. </param>
        /// <param name="e"> 
        ///   Contains event data.
        /// </param>
        private void OnCancelButtonClicked(object sender, EventArgs e)
        {
            // Cancel is queued the same way as apply, so the two operations run through the same
            // invoker.
            EventHandler cancel = delegate
            {
                m_dbCandidateTestSetupProcessorDependenciesProvider.DbCandidateTestTemplateProcessor
                    .CancelCandidateTest();
            };
            m_invoker.BeginInvoke(cancel);
        }

        /// <summary>
        ///   Called when the Help button is clicked.
        /// </summary>
        /// <param name="sender"> The object that raised the event. </param>
        /// <param name="e"> 
        ///   Contains event data.
        /// </param>
        private void OnHelpButtonClicked(object sender, EventArgs e)
        {
            // Help opens with the main form as owner, at the help identifier fixed for this
            // dialog.
            m_helpResolver.HelpResolver.ShowHelp(
                m_mainFormService.GetMainForm(),
                ModifyStructureHelpID);
        }
    }
}
