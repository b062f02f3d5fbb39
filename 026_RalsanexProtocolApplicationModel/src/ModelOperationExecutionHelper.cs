/*
 * Runs a model operation as an action on the action execution queue and holds the calling thread
 * until that action has finished. ExecuteOperationAction wraps the handler and its argument in a
 * CallbackObservableAction, has the invoker enqueue it, then blocks user input and waits. When the
 * action calls DoOperation, DoOperation runs the handler, sends the operation ID through the
 * confirmation token and waits on an AutoResetEvent until OnCompletionTokenReceived sets it.
 * OnExecutionCompleted stores the result and has the invoker unblock input; once BlockAndWait
 * returns, ExecuteOperationAction returns that stored result. The operation ID, blocker ID and
 * result live in instance fields, so they hold the state of one operation at a time.
 */
using System;
using System.Threading;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Action = Ralsanex.Kernos.Framework.Core.Action;

namespace Ralsanex.Protocol.Application.ModelServices
{
    /// <summary>
    /// Primary internal implmentation of IModelOperationExecutionHelper:
    /// A helper class that can execute an "Operation Action" - a type of asynchronous action 
    /// defined for execution on an IActionExecutionEngineQueue that takes as its only argument 
    /// a single System.EventArgs. 
    /// The operation action will perform a callback to a provided operationHandler, 
    /// then it will have the ctrl confirm token send the operation ID to the current instrument
    /// while the provided userInputBlocker blocks user input until the action has completed.
    /// </summary>
    internal sealed class ModelOperationExecutionHelper<TResult> : IModelOperationExecutionHelper<TResult>, ICompletionTokenReceiver, IObservableActionListener<TResult>
        where TResult : ActionExecutionResults, new()
    {
        /// <summary>
        /// Bundles the handler with its argument, so DoOperation can be the single-argument
        /// callback that CallbackObservableAction takes.
        /// </summary>
        private class ModelOperationArgs<TArg> : EventArgs
        {
            public ModelOperationHandler<TArg, TResult> OperationHandler { get; set; }
            public TArg Arguments { get; set; }
        }

        private readonly IActionExecutionEngineQueue m_actionExecutionEngineQueue;
        private readonly ICtrlConfirmationToken m_ctrlConfirmationToken;
        private readonly IUserInputBlocker m_userInputBlocker;
        private readonly IInvokable m_invoker;

        /// <summary>
        /// The event starts unsignaled. OnCompletionTokenReceived sets it and the WaitOne in
        /// DoOperation consumes it. An AutoResetEvent stays signaled until a waiter takes the
        /// signal, so a token that arrives before WaitOne is not lost, and each Set releases one
        /// wait.
        /// </summary>
        private readonly AutoResetEvent m_tokenReceivedEvent;

        /// <summary>
        /// The unblock lambda in OnExecutionCompleted reads this field when the lambda runs, not
        /// when it is created.
        /// </summary>
        private int m_currentUserInputBlockerID;
        /// <summary>
        /// ExecuteOperationAction writes this before the action is queued, and DoOperation reads it
        /// later for SendToken.
        /// </summary>
        private uint m_operationID;
        /// <summary>
        /// OnExecutionCompleted writes this, and ExecuteOperationAction returns it after
        /// BlockAndWait returns.
        /// </summary>
        private TResult m_results;

        #region Constructor

        public ModelOperationExecutionHelper(IActionExecutionEngineQueue actionExecutionEngineQueue,
                                             ICtrlConfirmationToken ctrlConfirmationToken,
                                             IUserInputBlocker userInputBlocker,
                                             IInvokable invoker)
        {
            Guard.ThrowIfParamNull(actionExecutionEngineQueue, "actionExecutionEngineQueue");
            Guard.ThrowIfParamNull(ctrlConfirmationToken, "ctrlConfirmationToken");
            Guard.ThrowIfParamNull(userInputBlocker, "userInputBlocker");
            Guard.ThrowIfParamNull(invoker, "invoker");

            m_actionExecutionEngineQueue = actionExecutionEngineQueue;
            m_ctrlConfirmationToken = ctrlConfirmationToken;
            m_userInputBlocker = userInputBlocker;
            m_invoker = invoker;

            m_tokenReceivedEvent = new AutoResetEvent(false);
        }

        #endregion Constructor

        #region ICompletionTokenReceiver Implementation

        void ICompletionTokenReceiver.OnCompletionTokenReceived()
        {
            m_tokenReceivedEvent.Set();
        }

        #endregion ICompletionTokenReceiver Implementation

        #region IObservableActionListener<TResult> Implementation

        void IObservableActionListener<TResult>.OnExecutionStarted(ObservableAction<TResult> action)
        {
        }

        void IObservableActionListener<TResult>.OnExecutionCompleted(ObservableAction<TResult> action, TResult results)
        {
            // The result must be stored before unblocking, because the waiting caller returns
            // m_results as soon as it is released.
            m_results = results;
            // Unblock is handed to the invoker rather than called directly on the thread that
            // reports completion.
            m_invoker.BeginInvoke(new UnblockUserHandler(() => m_userInputBlocker.Unblock(m_currentUserInputBlockerID)));
        }

        #endregion IObservableActionListener<TResult> Implementation

        #region IModelOperationExecutionHelper Implementation

        TResult IModelOperationExecutionHelper<TResult>.ExecuteOperationAction<TArg>(uint operationID, ModelOperationHandler<TArg, TResult> operationHandler, TArg args)
        {
            m_operationID = operationID;

            Action queueActionToQueue = new CallbackObservableAction<ModelOperationArgs<TArg>, TResult>(this, DoOperation, new ModelOperationArgs<TArg> { OperationHandler = operationHandler, Arguments = args });
            // Enqueueing also goes through the invoker; the action is built above and passed as
            // the delegate's argument.
            m_invoker.BeginInvoke(new QueueActionHandler(a => m_actionExecutionEngineQueue.Enqueue(a)), queueActionToQueue);

            // BlockAndWait holds this thread until Unblock is called with the same ID, which
            // OnExecutionCompleted does.
            m_currentUserInputBlockerID = m_userInputBlocker.GetNewId();
            m_userInputBlocker.BlockAndWait(m_currentUserInputBlockerID);
            return m_results;
        }
        #endregion

        #region Private Methods

        private TResult DoOperation<TArg>(ModelOperationArgs<TArg> doOperationArgs)
        {
            TResult results;
            try
            {
                results = doOperationArgs.OperationHandler(doOperationArgs.Arguments);
                // This line is reached only if the handler returned normally; it sends the ID that
                // ExecuteOperationAction stored.
                m_ctrlConfirmationToken.SendToken(m_operationID);
                // WaitOne has no timeout, so the action stays here until OnCompletionTokenReceived
                // signals the event.
                m_tokenReceivedEvent.WaitOne();
            }
            catch (Exception e)
            {
                // Any exception from the handler, SendToken or the wait becomes a failed result
                // that carries the exception, so the caller receives it as data rather than as a
                // throw.
                var defaultConstructedType = new TResult { ExecutionSuccessful = false, Exception = e };
                results = defaultConstructedType;
            }
            return results;
        }

        #endregion

        #region Event Handler Callback Definitions

        /// <summary>
        /// Lambdas have no delegate type of their own, so these delegates give the lambdas passed
        /// to BeginInvoke a concrete type.
        /// </summary>
        private delegate void QueueActionHandler(Action actionToQueue);
        private delegate void UnblockUserHandler();

        #endregion Event Handler Callback Definitions
    }
}
