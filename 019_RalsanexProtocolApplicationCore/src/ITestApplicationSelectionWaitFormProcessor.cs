/*
 * Processor that shows the selection wait form, with or without a message, and closes it. It is
 * also a model object processor and a dependencies controller over its own dependencies provider.
 */
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
namespace Ralsanex.Protocol.Application.Core
{
    public interface ITestApplicationSelectionWaitFormProcessor
        : IDbModelObjectProcessor<ITestApplicationSelectionWaitFormProcessorDependenciesProvider>
        , IDbObjectProcessor
        , IDbModelProcessorDependenciesController<ITestApplicationSelectionWaitFormProcessorDependenciesProvider>
    {
        void ShowWait(string msg);
        void ShowWait();

        void CloseWait();
    }
}
