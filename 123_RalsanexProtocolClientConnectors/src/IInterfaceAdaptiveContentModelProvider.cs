/*
 * Model provider exposing one identifier, InterfaceSetupID, on top of what IModelProvider
 * declares.
 */
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Client.Connectors
{
    public interface IInterfaceAdaptiveContentModelProvider : IModelProvider
    {
        IModelID InterfaceSetupID { get; }
    }
}
