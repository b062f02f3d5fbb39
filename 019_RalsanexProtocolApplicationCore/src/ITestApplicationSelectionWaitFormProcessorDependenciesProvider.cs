/*
 * Dependencies provider for the wait form processor that exposes the active unit monitor model ID.
 */
using Ralsanex.Protocol.Client.Framework.Types;

using Ralsanex.Protocol.Application.ModelServices;

namespace Ralsanex.Protocol.Application.Core
{
    public interface ITestApplicationSelectionWaitFormProcessorDependenciesProvider
        : IModelProvider
    {
        IModelID DbActiveUnitMonitorID { get; }
    }
}
