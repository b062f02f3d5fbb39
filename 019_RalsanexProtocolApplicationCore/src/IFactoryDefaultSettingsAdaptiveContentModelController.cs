using Ralsanex.Protocol.Client.Framework;

namespace Ralsanex.Protocol.Application.Core
{
    // Declared nowhere; written from its implementer in this part and its callers in 095 (the shell's model publisher).
    public interface IFactoryDefaultSettingsAdaptiveContentModelController : IAdaptiveContentModelController<IFactoryDefaultSettingsAdaptiveContent>
    {
    }
}
