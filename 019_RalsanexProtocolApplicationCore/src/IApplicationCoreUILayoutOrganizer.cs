using Ralsanex.Protocol.Client.Framework;

namespace Ralsanex.Protocol.Application.Core
{
    // Declared nowhere; written from its implementers and callers in this part.
    public interface IApplicationCoreUILayoutOrganizer : ILayoutOrganizer
    {
    }
}
