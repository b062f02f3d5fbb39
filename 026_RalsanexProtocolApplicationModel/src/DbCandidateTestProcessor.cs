namespace Ralsanex.Protocol.Application.ModelServices
{
    using System;
    using Ralsanex.Kernos.Framework.Core;
    using Ralsanex.Protocol.Application.FrameworkTypes;
    using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;

    /// <summary>
    /// Represents a DbExplorer that handles candidate test setup.
    /// </summary>
    /// <typeparam name="TDependenciesProvider">
    /// Type of the dependencies-provider expected by the explorer that inherits this type.
    /// </typeparam>
    /// <typeparam name="TTemplate">
    /// Type of the ICtrlTestTemplateSetup expected by the implementing class.
    /// </typeparam>
    /// <remarks>
    /// This is the base class for the DbExplorer provided by explorer of Test setup additionnal module such as Tfpon.
    /// </remarks>
    public class DbCandidateTestProcessor<TDependenciesProvider, TTemplate> : DbModelObjectProcessor<TDependenciesProvider>,
                                                                              IDbCandidateTestProcessor<TDependenciesProvider>
        where TDependenciesProvider : IDbCandidateTestProcessorDependenciesProvider
        where TTemplate : ICtrlTestTemplateSetup
    {
        /// <summary>
        /// Reference to the current ITestTemplateSetup.
        /// </summary>
        private ICtrlTestTemplateSetup m_currentTestTemplate;

        /// <summary>
        /// Reference to the candidate ITestTemplateSetup.
        /// </summary>
        private ICtrlTestTemplateSetup m_candidateTestTemplate;

        /// <summary>
        /// Flag to indicate if a candidate is published.
        /// </summary>
        private bool m_isCandidatePublished;

        /// <summary>
        /// Reference to the invoker use by the application.
        /// </summary>
        private IInvokable m_invoker;

        /// <summary>
        /// Initializes a new instance of the DbCandidateTestProcessor class.
        /// </summary>
        /// <param name="modelDistributionManager">Reference to the ModelDistributionManagerFactory.</param>
        /// <param name="invoker">Reference to the invoker use by the application.</param>
        public DbCandidateTestProcessor(
            IModelDistributionManagerFactory modelDistributionManager,
            IInvokable invoker) :
            base(modelDistributionManager)
        {
            Guard.ThrowIfParamNull(invoker, "invoker");
            m_invoker = invoker;
        }
        #region IDbCandidateTestProcessor<TDependenciesProvider> Members

        /// <summary>
        /// Get the candidate models from the template setup and
        /// publish the candidate test models.
        /// </summary>
        public void PublishCandidateModels()
        {
            // Requires connected models, because m_currentTestTemplate is set in
            // OnApplicationConnectModels; the result is expected to be a TTemplate.
            m_candidateTestTemplate = (ICtrlTestTemplateSetup)this.m_currentTestTemplate.GetCandidateTestTyped<TTemplate>();
            m_isCandidatePublished = true;
            OnPublishCandidateModels();
        }
        
        /// <summary>
        /// Unpublished the candidate test models and
        /// replace the current test template with the candidate test template.
        /// </summary>
        public void ApplyCandidateTest()
        {
            if (m_isCandidatePublished)
            {
                // The swap runs later on the invoker, so OnBeginApplyCandidateTest always fires
                // before it and OnEndApplyCandidateTest fires after it.
                System.EventHandler onStart = (a, c) =>
                {
                    UnpublishCandidateModels();
                    m_currentTestTemplate.ApplyCandidateTest(m_candidateTestTemplate);

                    OnEndApplyCandidateTest();
                };
                // BeginInvoke returns straight away, so the flag below is cleared before the
                // queued swap runs.
                m_invoker.BeginInvoke(onStart); 
                OnBeginApplyCandidateTest();
               
            }
            else
            {
                throw new ApplicationException("No candidate is published.");
            }

            // Cleared at once, so a second ApplyCandidateTest before the queued swap throws.
            m_isCandidatePublished = false;
        }

        /// <summary>
        /// Unpublished the candidate test models and
        /// request the current test to undo its candidate setup.
        /// </summary>
        public void CancelCandidateTest()
        {
            // Does not check whether a candidate is published; it cancels with whatever candidate
            // was stored last, which may be null.
            UnpublishCandidateModels();

            m_currentTestTemplate.CancelCandidateTest(m_candidateTestTemplate);
        }

        /// <summary>
        /// Unpublished the candidate test models.
        /// </summary>
        public void UnpublishCandidateModels()
        {
            // The stored candidate is kept, so GetCandidateTestTemplate still returns it after
            // unpublishing.
            m_isCandidatePublished = false;
            OnUnpublishCandidateModels();
        }

        #endregion

        #region alles after IDbCandidateTestProcessor<TDependenciesProvider>

        /// <summary>
        /// Called when candidate test must be publish.
        /// </summary>
        /// <remarks>
        /// Should be implemented by the value added task explorer.
        /// </remarks>
        protected virtual void OnPublishCandidateModels()
        {
        }

        /// <summary>
        /// Called when candidate test must be unpublished.
        /// </summary>
        /// <remarks>
        /// Should be implemented by the value added task explorer.
        /// </remarks>
        protected virtual void OnUnpublishCandidateModels()
        {
        }

        #endregion

        #region Base implementation

        /// <summary>
        /// Begins the task explorer to deliver the test setup model and wait until delivered once.
        /// </summary>
        /// <param name="modelProvider">The model provider.</param>
        protected override void OnApplicationConnectModels(TDependenciesProvider modelProvider)
        {
            // Captured before the derived hook runs so the publish and apply calls can use it.
            m_currentTestTemplate = modelProvider.CurrentTestTemplateSetup;

            OnConnectModels(modelProvider);
        }

        /// <summary>
        /// Ends the task explorer to deliver declared interest models.
        /// </summary>
        protected override void OnApplicationDisconnectModels()
        {
            OnDisconnectModels();
            // Clearing the flag on disconnect means a candidate cannot be applied after
            // reconnecting; it must be published again.
            m_isCandidatePublished = false;
        }

        #endregion

        #region base members

        /// <summary>
        /// Called to begin connecting to models this instance requires.
        /// </summary>
        /// <param name="modelProvider">Reference to the model provider providing model candidate's references.</param>
        protected virtual void OnConnectModels(TDependenciesProvider modelProvider)
        {
        }

        /// <summary>
        /// Called to disconnect connected models.
        /// </summary>
        protected virtual void OnDisconnectModels()
        {
        }

        /// <summary>
        /// Called to be notified that candidate test application has begun.
        /// </summary>
        protected virtual void OnBeginApplyCandidateTest()
        {
        }

        /// <summary>
        /// Called to be notified that candidate test application has ended.
        /// </summary>
        protected virtual void OnEndApplyCandidateTest()
        {
        }
        #endregion

        #region hidden members

        ICtrlTestTemplateSetup ICandidateTestProvider.GetCandidateTestTemplate()
        {
            // Fails until PublishCandidateModels has stored a candidate.
            Guard.ThrowIfParamNull(m_candidateTestTemplate, "m_candidateTestTemplate");
            return m_candidateTestTemplate;
        }
        #endregion
    }
}
