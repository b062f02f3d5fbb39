/*
 * Restores settings to defaults, either for everything or only for the client unit identified by
 * an OrganizationID.
 */
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Application.ModelServices
{
    public interface IClientRestoreDefaultProcessor : IDbObjectProcessor
    {
        void RestoreAllSettings();
        void RestoreClientUnitSettings(OrganizationID organizationID);
    }
}
