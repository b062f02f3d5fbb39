/*
 * Contract for a processor that saves to and loads from a file path, reporting success as a bool.
 * Its dependencies provider supplies the test operation control and the client save-and-load
 * processor that performs the object-level writes and reads.
 */
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Application.ModelServices
{
    public interface IDbSaveAndLoadProcessorDependenciesProvider : IModelProvider
    {
        Instrument.FrameworkTypes.BaseApplication.ITestOperationCtrl TestOperation { get; }
        IClientSaveAndLoadProcessor ClientSaveAndLoadOperation { get; }
    }

    public interface IDbSaveAndLoadProcessor :
                      IDbModelObjectProcessor<IDbSaveAndLoadProcessorDependenciesProvider>,
                      IDbModelProcessorDependenciesController<IDbSaveAndLoadProcessorDependenciesProvider>
    {
        bool Load(string filePath);
        bool Save(string filePath);
    }
}
