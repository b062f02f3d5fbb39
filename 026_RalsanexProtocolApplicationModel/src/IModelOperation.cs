/*
 * Internal operation contracts that run a handler against a model provider under a numeric
 * operation ID and return a result object. The second form also passes EventArgs to the handler.
 * TResult needs a parameterless constructor, and the WithResults methods take handlers typed to
 * produce TResult.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Client.Framework.Types;
using System;

namespace Ralsanex.Protocol.Application.ModelServices
{
    internal interface IModelOperation<TModelProv, TResult>
        where TModelProv : IModelProvider
        where TResult : ActionExecutionResults, new()
    {
        TResult ExecuteOperation(OpHandler<TModelProv> opHandler, TModelProv modelProvider, uint operationID);

        TResult ExecuteOperationWithResults(OpHandlerWithResults<TModelProv, TResult> opHandler,
                                            TModelProv modelProvider, uint operationID);
    }

    internal interface IModelOperation<TModelProv, TArgs, TResult>
        where TModelProv : IModelProvider
        where TArgs : EventArgs
        where TResult : ActionExecutionResults, new()
    {
        TResult ExecuteOperation(OpHandler<TModelProv, TArgs> opHandler, TModelProv modelProvider, TArgs args, uint operationID);

        TResult ExecuteOperationWithResults(OpHandlerWithResults<TModelProv, TArgs, TResult> opHandler, TModelProv modelProvider, TArgs args, uint operationID);
    }
}
