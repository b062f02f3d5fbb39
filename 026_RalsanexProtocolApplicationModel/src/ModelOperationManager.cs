namespace Ralsanex.Protocol.Application.ModelServices
{
    using System;
    using System.Collections.Generic;
    using Ralsanex.Kernos.Framework.Core;
    using Ralsanex.Protocol.Application.FrameworkTypes;
    using Ralsanex.Protocol.Client.Framework.Types;
    using Ralsanex.Protocol.Instrument.DatabaseTypes;
    using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;

    /// <summary>
    /// An Class that is able to create IModelOperationEngine instances.
    /// </summary>
    internal abstract class ModelOperationManager :  IModelOperationManager
    {
        /// <summary>
        /// Reference to the action execution engine.
        /// </summary>
        private readonly IActionExecutionEngine m_actionExecutionEngine;

        /// <summary>
        /// Reference to the user input blocker.
        /// </summary>
        private readonly IUserInputBlocker m_userInputBlocker;

        /// <summary>
        /// Reference to the invoker use by the application.
        /// </summary>
        private readonly IInvokable m_invoker;

        /// <summary>
        /// Map Token Id to IModelOperationTokenReceiver
        /// </summary>
        private readonly Dictionary<uint, ICompletionTokenReceiver> m_completionTokenReceiverMap = new Dictionary<uint, ICompletionTokenReceiver>();

        /// <summary>
        /// Map operation Id to completionwaitid
        /// </summary>
        private readonly Dictionary<uint, int> m_operationCompletionWaitingMap = new Dictionary<uint, int>();

        /// <summary>
        /// The currently reserved operationId.
        /// </summary>
        private OperationID m_currentOperationID;

        /// <summary>
        /// Initializes a new instance of the ModelOperationManager class.
        /// </summary>
        /// <param name="actionExecutionEngine">
        /// Reference to the action execution engine.
        /// </param>
        /// <param name="userInputBlocker">
        /// Reference to the userInputBlocker.
        /// </param>
        /// <param name="invoker">Reference to the invoker use by the application.</param>
        protected ModelOperationManager(
            IActionExecutionEngine actionExecutionEngine,
            IUserInputBlocker userInputBlocker,
            IInvokable invoker)
        {
            // The derived class and the operation methods use these collaborators without null
            // checks, so a missing one fails here instead of at the first operation.
            Guard.ThrowIfParamNull(actionExecutionEngine, "actionExecutionEngine");
            Guard.ThrowIfParamNull(userInputBlocker, "userInputBlocker");
            Guard.ThrowIfParamNull(invoker, "invoker");

            m_actionExecutionEngine = actionExecutionEngine;
            m_userInputBlocker = userInputBlocker;
            m_invoker = invoker;
        }

        #region IDisposable Members

        /// <summary>
        /// Implements the IDisposable pattern.
        /// </summary>
        public void Dispose()
        {
            //Implements the IDisposable pattern.
        }
        #endregion

        /// <summary>
        /// Called when we are activated.
        /// </summary>
        protected virtual void OnActivate()
        {
           // No implementation by default. Can be overrided by subclasses.
        }

        /// <summary>
        /// Called when we are deactivated.
        /// </summary>
        protected virtual void OnDeactivate()
        {
            // No implementation by default. Can be overrided by subclasses.
        }
     
        /// <summary> 
        /// Activate the operation manager. 
        /// </summary>
        void IActivable.Activate()
        {
            // The engine is started before the hook runs and before IsActivated is set, so a
            // derived OnActivate may already rely on a running engine.
            m_actionExecutionEngine.Start();

            OnActivate();

            // Set last, so the operation methods keep refusing calls until the engine and the hook
            // have both finished starting.
            this.IsActivated = true;
        }

        /// <summary>
        /// Deactivate the model distribution manager.
        /// </summary>
        void IActivable.Deactivate()
        {
            // The hook runs first so a derived class can disconnect its models while the engine is
            // still running; the engine is stopped only afterwards.
            OnDeactivate();

            m_actionExecutionEngine.Stop(true);
            // Cleared after the engine stops, so the operation methods refuse new work from then
            // on.
            this.IsActivated = false;
        }

        /// <summary>
        /// Gets a value indicating whether the distribution manager is activated.
        /// </summary>
        /// <value>True if active; otherwise, False.</value>
        public bool IsActivated { get; private set; }

        /// <summary>
        /// Gets Reference to the invoker for our derived class.
        /// </summary>
        protected IInvokable Invoker
        {
            get
            {
                return m_invoker;
            }
        }
     
         /// <summary>
        /// Reserves a new operation id.
        /// </summary>
        /// <returns>The reserved operation id.</returns>
       IModelOperationID IModelOperationEngine.GetOperationId()
        {
            // Only one id is reserved at a time; asking again replaces the earlier reservation,
            // and an ExecuteOperation call that passes the older id then fails the Equals check.
            m_currentOperationID = new OperationID();
            return m_currentOperationID;
        }

        TResult IModelOperationEngine.ExecuteOperation<TModelProv, TArgs, TResult>(IModelOperationID operationID, OpHandler<TModelProv, TArgs> opHandler, TModelProv modelProvider, TArgs args)
        {
            // Each id from GetOperationId allows exactly one ExecuteOperation call; the order of
            // the checks below decides which exception a caller sees.
            Guard.ThrowIfFalse(this.IsActivated, new ApplicationException("We are not active yet !!!!!!!!!!"));
            Guard.ThrowIfParamNull(opHandler, "opHandler");
            Guard.ThrowIfTrue(
                this.Invoker.InvokeRequired,
                new ApplicationException("This call must only be done from within the MAIN UI THREAD !!!"));
            Guard.ThrowIfTrue(
                m_currentOperationID == null,
                new ApplicationException("Must obtain a new OperationID before calling this method !!!"));
            // The id passed must be the one most recently reserved, as decided by
            // OperationID.Equals.
            Guard.ThrowIfFalse(
               m_currentOperationID.Equals(operationID),
                new ApplicationException("Must obtain a new OperationID before calling this method !!!"));

            // The reservation is used up here, before any work starts, so a second call with the
            // same id fails the null check even if this operation throws later.
            m_currentOperationID = null;

            IModelOperationExecutionHelper<TResult> operationExecutionHelper = CreateOperationExecutionHelper<TResult>(
                     m_actionExecutionEngine,
                     m_userInputBlocker,
                     this.Invoker);

            IModelOperation<TModelProv, TArgs, TResult> modelOperation = new ModelOperation<TModelProv, TArgs, TResult>(operationExecutionHelper);

            // The receiver is registered before the operation starts so a confirmation token can
            // find it. Dictionary.Add throws if this OpID is already waiting for its token.
            m_completionTokenReceiverMap.Add(((OperationID)(IModelOperationID)operationID).OpID, (ICompletionTokenReceiver)operationExecutionHelper);

            // The OpID is handed on with the operation and is expected to come back as the TokenID
            // of the confirmation model handled in TokenModelReceivedHandler.
            return modelOperation.ExecuteOperation(
                opHandler,
                modelProvider,
                args,
                ((OperationID)(IModelOperationID)operationID).OpID);
        }

        /// <summary>
        /// Same sequence as the overload with arguments: check activation, thread and reserved id,
        /// consume the id, register the receiver, then run.
        /// </summary>
        TResult IModelOperationEngine.ExecuteOperation<TModelProv, TResult>(IModelOperationID operationID, OpHandler<TModelProv> opHandler, TModelProv modelProvider)
        {
            Guard.ThrowIfFalse(this.IsActivated, new ApplicationException("We are not active yet !!!!!!!!!!"));
            Guard.ThrowIfParamNull(opHandler, "opHandler");
            Guard.ThrowIfTrue(
                this.Invoker.InvokeRequired,
                new ApplicationException("This call must only be done from within the MAIN UI THREAD !!!"));
            Guard.ThrowIfTrue(
                m_currentOperationID == null,
                new ApplicationException("Must obtain a new OperationID before calling this method !!!"));
            Guard.ThrowIfFalse(
              m_currentOperationID.Equals(operationID),
               new ApplicationException("Must obtain a new OperationID before calling this method !!!"));

            // The reservation is consumed before execution, so a failure below still requires a
            // new GetOperationId.
            m_currentOperationID = null;
            IModelOperationExecutionHelper<TResult> operationExecutionHelper = CreateOperationExecutionHelper<TResult>(
                m_actionExecutionEngine,
                m_userInputBlocker,
                this.Invoker);

            IModelOperation<TModelProv, TResult> modelOperation = new ModelOperation<TModelProv, TResult>(operationExecutionHelper);

            // Registered ahead of execution; a duplicate OpID throws from Dictionary.Add.
            m_completionTokenReceiverMap.Add(((OperationID)(IModelOperationID)operationID).OpID, (ICompletionTokenReceiver)operationExecutionHelper);

            return modelOperation.ExecuteOperation(
                opHandler,
                modelProvider,
                ((OperationID)(IModelOperationID)operationID).OpID);
        }

        /// <summary>
        /// Same as ExecuteOperation, except that the handler produces the TResult itself through
        /// ExecuteOperationWithResults.
        /// </summary>
        TResult IModelOperationEngine.ExecuteOperationWithResults<TModelProv, TArgs, TResult>(IModelOperationID operationID, OpHandlerWithResults<TModelProv, TArgs, TResult> opHandler, TModelProv modelProvider, TArgs args)
        {
            Guard.ThrowIfFalse(this.IsActivated, new ApplicationException("We are not active yet !!!!!!!!!!"));
            Guard.ThrowIfParamNull(opHandler, "opHandler");
            Guard.ThrowIfTrue(
                this.Invoker.InvokeRequired,
                new ApplicationException("This call must only be done from within the MAIN UI THREAD !!!"));
            Guard.ThrowIfTrue(
                m_currentOperationID == null,
                new ApplicationException("Must obtain a new OperationID before calling this method !!!"));
            Guard.ThrowIfFalse(
              m_currentOperationID.Equals(operationID),
               new ApplicationException("Must obtain a new OperationID before calling this method !!!"));

            // The reservation is consumed before execution, so a failure below still requires a
            // new GetOperationId.
            m_currentOperationID = null;
            IModelOperationExecutionHelper<TResult> operationExecutionHelper = CreateOperationExecutionHelper<TResult>(
                    m_actionExecutionEngine,
                    m_userInputBlocker,
                    this.Invoker);

            IModelOperation<TModelProv, TArgs, TResult> modelOperation = new ModelOperation<TModelProv, TArgs, TResult>(operationExecutionHelper);

            // Registered ahead of execution; a duplicate OpID throws from Dictionary.Add.
            m_completionTokenReceiverMap.Add(((OperationID)(IModelOperationID)operationID).OpID, (ICompletionTokenReceiver)operationExecutionHelper);

            return modelOperation.ExecuteOperationWithResults(
                opHandler,
                modelProvider,
                args,
                ((OperationID)(IModelOperationID)operationID).OpID);
        }

        /// <summary>
        /// Same as the overload with arguments, without the TArgs parameter.
        /// </summary>
        TResult IModelOperationEngine.ExecuteOperationWithResults<TModelProv, TResult>(IModelOperationID operationID, OpHandlerWithResults<TModelProv, TResult> opHandler, TModelProv modelProvider)
        {
            Guard.ThrowIfFalse(this.IsActivated, new ApplicationException("We are not active yet !!!!!!!!!!"));
            Guard.ThrowIfParamNull(opHandler, "opHandler");
            Guard.ThrowIfTrue(
                this.Invoker.InvokeRequired,
                new ApplicationException("This call must only be done from within the MAIN UI THREAD !!!"));
            Guard.ThrowIfTrue(
                m_currentOperationID == null,
                new ApplicationException("Must obtain a new OperationID before calling this method !!!"));
            Guard.ThrowIfFalse(
              m_currentOperationID.Equals(operationID),
               new ApplicationException("Must obtain a new OperationID before calling this method !!!"));

            // The reservation is consumed before execution, so a failure below still requires a
            // new GetOperationId.
            m_currentOperationID = null;
            IModelOperationExecutionHelper<TResult> operationExecutionHelper = CreateOperationExecutionHelper<TResult>(
                m_actionExecutionEngine,
                m_userInputBlocker,
                this.Invoker);

            IModelOperation<TModelProv, TResult> modelOperation = new ModelOperation<TModelProv, TResult>(operationExecutionHelper);

            // Registered ahead of execution; a duplicate OpID throws from Dictionary.Add.
            m_completionTokenReceiverMap.Add(((OperationID)(IModelOperationID)operationID).OpID, (ICompletionTokenReceiver)operationExecutionHelper);

           return modelOperation.ExecuteOperationWithResults(
                opHandler,
                modelProvider,
                ((OperationID)(IModelOperationID)operationID).OpID);
        }

        void IModelOperationEngine.WaitForOperationCompletion(IModelOperationID operationID)
        {
            Guard.ThrowIfFalse(this.IsActivated, new ApplicationException("We are not active yet !!!!!!!!!!"));
            // Only an operation that has been started and whose token has not arrived yet can be
            // waited on; once the token arrives, its entry is removed.
            Guard.ThrowIfFalse(
                m_completionTokenReceiverMap.ContainsKey(((OperationID)(IModelOperationID)operationID).OpID),
                new ApplicationException("The given operation is NOT currently in progress !"));
            Guard.ThrowIfTrue(
                this.Invoker.InvokeRequired,
                new ApplicationException("This call must only be done from within the MAIN UI THREAD !!!"));

            // Each wait gets its own blocker id, so TokenModelReceivedHandler releases exactly
            // this wait.
            int blockerId = m_userInputBlocker.GetNewId();

            // The blocker id is recorded before blocking so the token handler can find it. A
            // second wait on the same operation throws from Add.
            m_operationCompletionWaitingMap.Add(((OperationID)(IModelOperationID)operationID).OpID, blockerId);
            // Blocks the UI thread here until Unblock is called with this blocker id by
            // TokenModelReceivedHandler.
            m_userInputBlocker.BlockAndWait(blockerId);
            // Cleared once the wait returns so the operation id can be used again later.
            m_operationCompletionWaitingMap.Remove(((OperationID)(IModelOperationID)operationID).OpID);
        }
       
        protected void TokenModelReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            Guard.ThrowIfTrue(this.Invoker.InvokeRequired, new ApplicationException("We should be called from the MainUIThread !!!"));

            // The confirmation model carries the operation id as its TokenID; the cast throws if a
            // model of another type is delivered here.
            uint operationId = ((IConfirmationToken)dataModel).TokenID.Value;

            ICompletionTokenReceiver receiver;
            // A token with no matching receiver is ignored, for example a second token for the
            // same id or one that arrives when nothing is waiting.
            if (m_completionTokenReceiverMap.TryGetValue(operationId, out receiver))
            {
                // Removed before the callback so that one token completes one operation only, even
                // if the callback runs code that re-enters this class.
                m_completionTokenReceiverMap.Remove(operationId);
                receiver.OnCompletionTokenReceived();
                // The blocker is released only if WaitForOperationCompletion is waiting; without a
                // waiter the token completes the operation with no unblock.
                if (m_operationCompletionWaitingMap.ContainsKey(operationId))
                {
                    m_userInputBlocker.Unblock(m_operationCompletionWaitingMap[operationId]);
                }
            }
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
        protected abstract IModelOperationExecutionHelper<TResult> CreateOperationExecutionHelper<TResult>(
            IActionExecutionEngineQueue actionExecutionEngineQueue,
            IUserInputBlocker userInputBlocker,
            IInvokable invokable)
            where TResult : ActionExecutionResults, new();

    }
}
