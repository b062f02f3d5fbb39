using Ralsanex.Protocol.Client.Framework;

namespace Ralsanex.Protocol.Client.Connectors
{
    // Declared nowhere; written from InterfaceAdaptiveContent.
    public interface IInterfaceAdaptiveModelContentController : IAdaptiveContentModelController<IInterfaceAdaptiveContent>
    {

    }
}
