using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Client.Framework.Types;
using System;

namespace Ralsanex.Protocol.Application.ModelServices
{
    /// <summary>
    /// Queues model operations on an action queue. The Execute methods return without waiting, and
    /// only WaitForOperationCompletion blocks.
    /// </summary>
    public interface IModelOperationEngine
    {
        /// <summary>
        /// Identifier used to wait on an operation later through WaitForOperationCompletion.
        /// </summary>
        IModelOperationID GetOperationId();

        /// <summary>
        /// For the case of a request that is to obtain a result. This method is an entry point only to set the execution request, it then returns 
        /// without waiting for completion (Consequently the results, as well, won't be available).The result will only be available at a subsequent frame.
        /// The moment at which this request executes is determined by when it is ordered and the moment when it comes
        /// at front within the action queue. 
        /// </summary>
        /// <typeparam name="TModelProv"></typeparam>
        /// <typeparam name="TArgs"></typeparam>
        /// <typeparam name="TResult"></typeparam>
        /// <param name="operationID">identifier of the operation to be executed.</param>
        /// <param name="opHandler">The operation handler being of a specific signature.</param>
        /// <param name="modelProvider">The model provider which contains the model that are to be used during execution.</param>
        /// <param name="args">Argument to use during execution.</param>
        /// <returns>item predicted to be of type TResult.</returns>
        TResult ExecuteOperation<TModelProv, TArgs, TResult>(IModelOperationID operationID,
                                                             OpHandler<TModelProv, TArgs> opHandler,
                                                             TModelProv modelProvider,
                                                             TArgs args) where TModelProv : IModelProvider
                                                                         where TArgs : EventArgs
                                                                         where TResult : ActionExecutionResults, new();

        /// <summary>
        /// For the case of a request that is to obtain a result. This method is an entry point only to set the execution request, it then returns 
        /// without waiting for completion (Consequently the results, as well, won't be available).The result will only be available at a subsequent frame.
        /// The moment at which this request executes is determined by when it is ordered and the moment when it comes
        /// at front within the action queue. 
        /// </summary>
        /// <typeparam name="TModelProv"></typeparam>
        /// <typeparam name="TResult"></typeparam>
        /// <param name="operationID">identifier of the operation to be executed.</param>
        /// <param name="opHandler">The operation handler being of a specific signature.</param>
        /// <param name="modelProvider">The model provider which contains the model that are to be used during execution.</param>
        /// <returns>item predicted to be of type TResult.</returns>
        TResult ExecuteOperation<TModelProv, TResult>(IModelOperationID operationID,
                                                      OpHandler<TModelProv> opHandler,
                                                      TModelProv modelProvider) where TModelProv : IModelProvider
                                                                                 where TResult : ActionExecutionResults, new();
        /// <summary>
        /// For the case of a request that doesn't require to obtain a result. This method is an entry point only to set the execution request, it then returns 
        /// without waiting for completion. The moment at which this request executes is determined by when it is ordered and the moment when it comes 
        /// at front within the action queue. This operation when completed, will usually trigger a notification
        /// to advise consumer that data is now available.
        /// </summary>
        /// <typeparam name="TModelProv"></typeparam>
        /// <typeparam name="TArgs"></typeparam>
        /// <typeparam name="TResult"></typeparam>
        /// <param name="operationID">identifier of the operation to be executed.</param>
        /// <param name="opHandler">The operation handler being of a specific signature.</param>
        /// <param name="modelProvider">The model provider which contains the model that are to be used during execution.</param>
        /// <param name="args">Argument to use during execution.</param>
        /// <returns>item of type TResult with execution result (available).</returns>
        TResult ExecuteOperationWithResults<TModelProv, TArgs, TResult>(IModelOperationID operationID,
                                                             OpHandlerWithResults<TModelProv, TArgs, TResult> opHandler,
                                                             TModelProv modelProvider,
                                                             TArgs args) where TModelProv : IModelProvider
                                                                         where TArgs : EventArgs
                                                                         where TResult : ActionExecutionResults, new();

        /// <summary>
        /// For the case of a request that doesn't require to obtain a result. This method is an entry point only to set the execution request, it then returns 
        /// without waiting for completion. The moment at which this request executes is determined by when it is ordered and the moment when it comes 
        /// at front within the action queue. This operation when completed, will usually trigger a notification
        /// to advise consumer that data is now available.
        /// </summary>
        /// <typeparam name="TModelProv"></typeparam>
        /// <typeparam name="TResult"></typeparam>
        /// <param name="operationID">identifier of the operation to be executed.</param>
        /// <param name="opHandler">The operation handler being of a specific signature.</param>
        /// <param name="modelProvider">The model provider which contains the model that are to be used during execution.</param>
        /// <returns>item of type TResult with execution result (available).</returns>
        TResult ExecuteOperationWithResults<TModelProv, TResult>(IModelOperationID operationID,
                                                                 OpHandlerWithResults<TModelProv, TResult> opHandler,
                                                                 TModelProv modelProvider) where TModelProv : IModelProvider
                                                                                            where TResult : ActionExecutionResults, new();

        /// <summary>
        /// This call will actively wait for the completition of the acion triggered by the provided operation ID.
        /// </summary>
        /// <param name="operationID">Operation ID.</param>
        void WaitForOperationCompletion(IModelOperationID operationID);
    }

    /// <summary>
    /// Unlike the engine methods, ExecuteOperationAction blocks until the queued action has
    /// completed. Completion is reported through OnCompletionTokenReceived.
    /// </summary>
    internal interface IModelOperationExecutionHelper<TResult> : ICompletionTokenReceiver
      where TResult : ActionExecutionResults, new()
    {
        /// <summary>
        /// Entry point for synchronous operations using a delegate, the delegate is wrapped in an action and queued.
        /// NOTE: This call will actively wait for the completion of the sync action triggered by the provided operation invocation.	 
        /// </summary>
        /// <param name="operationID"></param>
        /// <param name="operationHandler"></param>
        /// <param name="args"></param>
        /// <returns></returns>
        TResult ExecuteOperationAction<TArg>(uint operationID,
                                             ModelOperationHandler<TArg, TResult> operationHandler,
                                             TArg args);
    }
}
