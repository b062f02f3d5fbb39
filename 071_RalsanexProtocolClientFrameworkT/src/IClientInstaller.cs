/*
 * Extends the contextual Windsor installer so an organization identifier can also be supplied.
 */
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Client.Framework.Types
{
    public interface IClientInstaller : IContextualInstaller
    {
        void SetOrganizationId(OrganizationID id);
    }
}
