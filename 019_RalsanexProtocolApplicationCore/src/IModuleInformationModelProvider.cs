/*
 * Model provider that hands out an IModuleInformation instance.
 */
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Application.Core
{
    public interface IModuleInformationModelProvider
        : IModelProvider
    {
        IModuleInformation ModuleInformation { get; }
    }
}
