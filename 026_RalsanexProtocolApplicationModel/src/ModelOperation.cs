/*
 * Adapts a caller's handler, which edits the model through a model provider, into the
 * single-argument form that IModelOperationExecutionHelper runs under an operation ID. It returns
 * whatever result that helper produces. One class passes only the model provider; the other also
 * passes a caller-supplied EventArgs. Each class packs its inputs into a private DoOperationArgs
 * and gives the helper a lambda that unpacks them, so the helper never sees the handler's own
 * signature. Handlers that return nothing are reported as successful, and handlers that return a
 * TResult have it passed through unchanged.
 */
using System;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;

namespace Ralsanex.Protocol.Application.ModelServices
{
    /// <summary>
    /// Internal implmentation of IModelOperation:
    /// An instance of this class serves as the back door for callers that wish to 
    /// modify the "current" object graph on this client and then modify the instrument 
    /// accordingly with those changes.
    /// </summary>
    /// <typeparam name="TModelProv"></typeparam>
    /// <typeparam name="TResult"></typeparam>
    internal sealed class ModelOperation<TModelProv, TResult> : IModelOperation<TModelProv, TResult>
        where TModelProv : IModelProvider
        where TResult : ActionExecutionResults, new()
    {
        /// <summary>
        /// The helper does the queuing, input blocking and confirmation; this class only shapes the
        /// call for it.
        /// </summary>
        private readonly IModelOperationExecutionHelper<TResult> m_executionHelper;

        /// <summary>
        /// The helper's generic TArg is inferred as this type, so the lambda can read ModelProvider
        /// back from its argument without a cast.
        /// </summary>
        private class DoOperationArgs<TDoOpArgsModelProv> : EventArgs
            where TDoOpArgsModelProv : IModelProvider
        {
            private readonly TDoOpArgsModelProv m_modelProvider;

            public DoOperationArgs(TDoOpArgsModelProv modelProvider)
            {
                m_modelProvider = modelProvider;
            }

            public TDoOpArgsModelProv ModelProvider
            {
                get { return m_modelProvider; }
            }
        }

        #region Constructor
        /// <summary>
        /// Guard rejects a null helper, so m_executionHelper is never null after construction.
        /// </summary>
        public ModelOperation(IModelOperationExecutionHelper<TResult> executionHelper)
        {
            Guard.ThrowIfParamNull(executionHelper, "executionHelper");
            m_executionHelper = executionHelper;
        }
        #endregion Constructor
        #region IModelOperation<TModelProv, TResult> Implementation

        /// <summary>
        /// This is an explicit interface implementation, so it can be reached only through an
        /// IModelOperation reference. The handler runs inside the helper's operation rather than
        /// here, so the helper decides its timing and thread.
        /// </summary>
        TResult IModelOperation<TModelProv, TResult>.ExecuteOperation(OpHandler<TModelProv> opHandler, TModelProv modelProvider, uint operationID)
        {
            return m_executionHelper.ExecuteOperationAction(operationID, doOpArgs =>
                {
                    opHandler(doOpArgs.ModelProvider);
                    // A void handler has no result of its own, so reaching this line only means it
                    // returned without throwing. A throw skips this line and is left to the
                    // helper; ModelOperationExecutionHelper turns it into ExecutionSuccessful =
                    // false with the exception attached.
                    var results = new TResult { ExecutionSuccessful = true };
                    return results;
                }, new DoOperationArgs<TModelProv>(modelProvider));
        }

        TResult IModelOperation<TModelProv, TResult>.ExecuteOperationWithResults(OpHandlerWithResults<TModelProv, TResult> opHandler, TModelProv modelProvider, uint operationID)
        {
            // The handler's own TResult is returned as is, so ExecutionSuccessful is whatever the
            // handler set on it.
            return m_executionHelper.ExecuteOperationAction(operationID, doOpArgs => opHandler(doOpArgs.ModelProvider), new DoOperationArgs<TModelProv>(modelProvider));
        }

        #endregion IModelOperation<TModelProv, TResult> Implementation
    }

    /// <summary>
    /// Identical to ModelOperation, but the OpHandler and OpHandlerWithResults allow for the use of the signatures 
    /// OpHandler<TModelProv,TArgs>/OpHandlerWithResults<TModelProv, TArgs, TResult>, allowing code that uses 
    /// this class to pass arguments to the handler method of this class that is used for calling out to user 
    /// defined actions.
    /// </summary>
    /// <typeparam name="TModelProv"></typeparam>
    /// <typeparam name="TArgs"></typeparam>
    /// <typeparam name="TResult"></typeparam>
    internal sealed class ModelOperation<TModelProv, TArgs, TResult> : IModelOperation<TModelProv, TArgs, TResult>
        where TModelProv : IModelProvider
        where TArgs : EventArgs
        where TResult : ActionExecutionResults, new()
    {
        private readonly IModelOperationExecutionHelper<TResult> m_executionHelper;

        /// <summary>
        /// This plays the same role as the DoOperationArgs of the two-parameter class, and it also
        /// carries the caller's args to the handler as the same reference.
        /// </summary>
        private class DoOperationArgs<TDoOpArgsModelProv, TDoOpArgsArgs> : EventArgs
            where TDoOpArgsModelProv : IModelProvider
            where TDoOpArgsArgs : EventArgs
        {
            private readonly TDoOpArgsModelProv m_modelProvider;
            private readonly TDoOpArgsArgs m_args;

            public DoOperationArgs(TDoOpArgsModelProv modelProvider,
                                   TDoOpArgsArgs args)
            {
                m_modelProvider = modelProvider;
                m_args = args;
            }

            public TDoOpArgsModelProv ModelProvider
            {
                get { return m_modelProvider; }
            }

            public TDoOpArgsArgs Args
            {
                get { return m_args; }
            }
        }


        #region Constructor
        /// <summary>
        /// As in the other class, Guard rejects a null helper before it is stored.
        /// </summary>
        public ModelOperation(IModelOperationExecutionHelper<TResult> executionHelper)
        {
            Guard.ThrowIfParamNull(executionHelper, "executionHelper");
            m_executionHelper = executionHelper;
        }
        #endregion Constructor


        #region IModelOperation<TModelProv, TArgs, TResult> Implementation

        TResult IModelOperation<TModelProv, TArgs, TResult>.ExecuteOperation(OpHandler<TModelProv, TArgs> opHandler, TModelProv modelProvider, TArgs args, uint operationID)
        {
            return m_executionHelper.ExecuteOperationAction(operationID, doOpArgs =>
                {
                    opHandler(doOpArgs.ModelProvider, doOpArgs.Args);
                    // As in the two-parameter class, success here is implied only by the handler
                    // returning normally.
                    var results = new TResult { ExecutionSuccessful = true };
                    return results;
                }, new DoOperationArgs<TModelProv, TArgs>(modelProvider, args));
        }

        TResult IModelOperation<TModelProv, TArgs, TResult>.ExecuteOperationWithResults(OpHandlerWithResults<TModelProv, TArgs, TResult> opHandler, TModelProv modelProvider, TArgs args, uint operationID)
        {
            // The handler's TResult is passed through unchanged, as ExecuteOperationWithResults
            // does in the other class.
            return m_executionHelper.ExecuteOperationAction(operationID, doOpArgs => opHandler(doOpArgs.ModelProvider, doOpArgs.Args), new DoOperationArgs<TModelProv, TArgs>(modelProvider, args));
        }

        #endregion IModelOperation<TModelProv, TArgs, TResult> Implementation
    }
}
