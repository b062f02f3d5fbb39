using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Application.ModelServices
{
    /// <summary>
    /// This delegate defines a model operation that receives an argument and returns a result.
    /// </summary>
    /// <typeparam name="TArg">The argument type of the operation.</typeparam>
    /// <typeparam name="TResult">The result type of the operation.</typeparam>
    /// <param name="args">The argument passed to the operation.</param>
    internal delegate TResult ModelOperationHandler<TArg, TResult>(TArg args);

    /// <summary>
    /// This delegate is called when a data model is received for a given model identifier.
    /// </summary>
    public delegate void ModelReceivedHandler(IModelID modelID, IDbObject dataModel);

    /// <summary>
    /// This delegate definition defines an operation with results handler that receives a model proxy provider in order to be able to interact
    /// with the model when the handler gets called.
    /// </summary>
    /// <typeparam name="TModelProv">The template parameter defines the type of the model provider that we expect to receive and interact with.</typeparam>
    /// <typeparam name="TResult">The template parameter defines the type of the results returned by the operation handler when called.</typeparam>
    /// <param name="modelProv">Any model provider that derives off of IModelProvider that gives access to the given model.</param>
    /// <returns>Returns an object of type ActionExecutionResults that must be derived off of to create a user specific structure.</returns>
    public delegate TResult OpHandlerWithResults<TModelProv, TResult>(TModelProv modelProv)
        where TModelProv : IModelProvider
        where TResult : ActionExecutionResults;

    /// <summary>
    /// This delegate definition defines an operation with results handler that receives a model proxy provider in order to be able to interact
    /// with the model when the handler gets called.
    /// </summary>
    /// <typeparam name="TModelProv">The template parameter defines the type of the model provider that we expect to receive and interact with.</typeparam>
    /// <typeparam name="TResult">The template parameter defines the type of the results returned by the operation handler when called.</typeparam>
    /// <typeparam name="TArgs">The handler argument type assigned to the given part of the model.</typeparam>
    /// <param name="modelProv">Any model provider that derives off of IModelProvider that gives access to the given model.</param>
    /// <param name="args">The argument structure associated with this operation.</param>
    /// <returns>Returns an object of type ActionExecutionResults that must be derived off of to create a user specific structure.</returns>
    public delegate TResult OpHandlerWithResults<TModelProv, TArgs, TResult>(TModelProv modelProv, TArgs args)
        where TModelProv : IModelProvider
        where TArgs : System.EventArgs
        where TResult : ActionExecutionResults;
        
    /// <summary>
    /// This delegate defines the handler signature without results. The argument that must be derivated off is of type IModelProvider. This IModelProvider object
    /// can then be used to modify the model by calling provider methods to configure or to subscribe/unsubscribe to servicing notification sources. 
    /// Therefore when this operation handler receives the call, you can be sure that the given provider passed as argument is valid and can be used for the duration
    /// of your handler method. So if asynchronous operation are required, it means that you will require to do childsetting subscription in this operation handler,
    /// to get notified when the service is completed and does other operation in the callback handler.
    /// </summary>
    /// <typeparam name="TModelProv">The template parameter defines the type of the model provider that we expect to receive and interact with.</typeparam>
    /// <param name="modelProv">Any model provider that derives off of IModelProvider that gives access to the given model.</param>
    public delegate void OpHandler<TModelProv>(TModelProv modelProv)
        where TModelProv : IModelProvider;

    /// <summary>
    /// This delegate defines the handler signature with an argument of type System.EventArgs but no results. The argument that must be derivated off is of type IModelProvider. This IModelProvider object
    /// can then be used to modify the model by calling provider methods to configure or to subscribe/unsubscribe to servicing notification sources. 
    /// Therefore when this operation handler receives the call, you can be sure that the given provider passed as argument is valid and can be used for the duration
    /// of your handler method. So if asynchronous operation are required, it means that you will require to do childsetting subscription in this operation handler,
    /// to get notified when the service is completed and does other operation in the callback handler.
    /// </summary>
    /// <typeparam name="TModelProv">The template parameter defines the type of the model provider that we expect to receive and interact with.</typeparam>
    /// <typeparam name="TArgs">The template parameter defines the type of the event args structure associated with this operation handler. TArgs must derive off System.EventArgs.</typeparam>
    /// <param name="modelProv">Any model provider that derives off of IModelProvider that gives access to the given model.</param>
    /// <param name="args">The argument structure associated with this operation.</param>
    public delegate void OpHandler<TModelProv, TArgs>(TModelProv modelProv, TArgs args)
        where TModelProv : IModelProvider
        where TArgs : System.EventArgs;

    /// <summary>
    /// This delegate defines the handler signature without results and without argument.
    /// </summary>
    public delegate void PresenterOpHandler();

    /// <summary>
    /// This delegate defines the handler signature with an argument.
    /// </summary>
    /// <typeparam name="TArgs">The argument type associated with this operation handler.</typeparam>
    /// <param name="args">The argument structure associated with this operation.</param>
    public delegate void PresenterOpHandler<TArgs>(TArgs args);

    /// <summary>
    /// This definition tells whether a processor is created while the model is initialized or while it is activated.
    /// </summary>
    public enum ProcessorCreationUsage { None = 0, WhileInitialized = 1, WhileActivated };
}
