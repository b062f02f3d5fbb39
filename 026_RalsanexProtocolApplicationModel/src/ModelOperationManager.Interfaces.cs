/*
 * Factory for model operation managers bound to an action execution engine. Instrument managers
 * also receive a model provider that exposes a control confirmation token and its model ID. Client
 * managers receive only the engine, and Release hands a created manager back to the factory.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Application.ModelServices
{
    public interface IModelOperationManagerFactory : ITypedFactory
    {
        IModelOperationManager CreateInstrumentModelOperationManager(IActionExecutionEngine actionExecutionEngine,
                                                                    IModelOperationManagerModelProvider modelProvider);
        IModelOperationManager CreateClientModelOperationManager(IActionExecutionEngine actionExecutionEngine);
                                                                  
        void Release(IModelOperationManager modelOperationManager);
    }

    public interface IModelOperationManagerModelProvider : IModelProvider
    {
        ICtrlConfirmationToken CtrlConfirmationToken { get; }
        IModelID ConfirmationTokenID { get; }
    }
}
