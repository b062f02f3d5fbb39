namespace Ralsanex.Protocol.Application.ModelServices
{
    using Ralsanex.Kernos.Framework.Core;
    using Ralsanex.Protocol.Application.FrameworkTypes;
    using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;

    /// <summary>
    /// An Class that is able to create IModelOperationEngine instances.
    /// </summary>
    internal sealed class InstrumentModelOperationManager :ModelOperationManager
    {
        /// <summary>
        /// Reference to the factory that creates IModelDistributionManager instances. 
        /// </summary>
        private readonly IModelDistributionManagerFactory m_modelDistributionManagerFactory;

        /// <summary>
        /// Reference to the IModelDistributionManager.
        /// </summary>
        private IModelDistributionManager m_modelDistributionManager;

        /// <summary>
        /// Reference to the model providers to be used by the distribution manager.
        /// </summary>
        private readonly IModelOperationManagerModelProvider m_modelProvider;

        /// <summary>
        /// Initializes a new instance of the InstrumentModelOperationManager class.
        /// </summary>
        /// <param name="actionExecutionEngine">
        /// Reference to the action execution engine.
        /// </param>
        /// <param name="modelDistributionManagerFactory">
        /// Reference to the factory to create model distribution manager.
        /// </param>
        /// <param name="userInputBlocker">
        /// Reference to the userInputBlocker.
        /// </param>
        /// <param name="modelProvider">Reference to the model providers to be used by the distribution manager.</param>
        /// <param name="invoker">Reference to the invoker use by the application.</param>
        public InstrumentModelOperationManager(
            IActionExecutionEngine actionExecutionEngine, 
            IModelDistributionManagerFactory modelDistributionManagerFactory,
            IUserInputBlocker userInputBlocker,
            IModelOperationManagerModelProvider modelProvider,
            IInvokable invoker)
            : base(actionExecutionEngine, userInputBlocker, invoker)
        {
            // The base constructor has already checked the shared dependencies; these two are
            // needed by OnActivate and CreateOperationExecutionHelper.
            Guard.ThrowIfParamNull(modelDistributionManagerFactory, "modelDistributionManagerFactory");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");

            m_modelDistributionManagerFactory = modelDistributionManagerFactory;
            m_modelProvider = modelProvider;
        }

        /// <summary>
        /// Called when ModelOperationManager is activated.
        /// </summary>
        protected override void OnActivate()
        {
            // A new distribution manager is created on each activation and dropped on
            // deactivation, so activating twice without deactivating leaves the first one
            // connected.
            m_modelDistributionManager = m_modelDistributionManagerFactory.CreateModelDistributionManager();
            m_modelDistributionManager.BeginConnectModels(GetType());
            // Confirmation tokens are delivered at once to TokenModelReceivedHandler, which
            // releases operations that wait for completion.
            m_modelDistributionManager.Add(
                    Distribution.Of(m_modelProvider.ConfirmationTokenID).At(DeliveryRate.Instant).To(
                    new ModelReceivedHandler(TokenModelReceivedHandler)));
            // Registration happens between Begin and EndConnectModels; EndConnectModels closes the
            // connection set.
            m_modelDistributionManager.EndConnectModels();
        }

        /// <summary>
        /// Called when ModelOperationManager is deactivated.
        /// </summary>
        protected override void OnDeactivate()
        {
            // Throws NullReferenceException if called without a previous OnActivate.
            m_modelDistributionManager.DisconnectModels();
            m_modelDistributionManager = null;
        }

        /// <summary>
        /// When implemented by a class, creates a operationExecutionHelper
        /// </summary>
        /// <remarks>
        /// This method should be implemented within the class deriving from this one and
        /// should create and return an appropriate operation execution helper.
        /// </remarks>
        /// <typeparam name="TResult">Type of the result value expected when the operation executed by this helper will complete.</typeparam>
        /// <param name="actionExecutionEngineQueue">The engine on which the scan operation will be run.</param>
        /// <param name="userInputBlocker">The userInput manager to block User from interact with the instrument during operation.</param>
        /// <param name="invokable">The invokable that is current context for the application.</param>
        /// <returns>An appropriate operation execution helper.</returns>
        protected override IModelOperationExecutionHelper<TResult> CreateOperationExecutionHelper<TResult>(
            IActionExecutionEngineQueue actionExecutionEngineQueue,
            IUserInputBlocker userInputBlocker,
            IInvokable invokable)           
        {
            // Every helper uses the same control confirmation token from the model provider.
            return new ModelOperationExecutionHelper<TResult>(
                           actionExecutionEngineQueue,
                           m_modelProvider.CtrlConfirmationToken,
                           userInputBlocker,
                           invokable);
        }
    }
}
