/*
 * Bert layout organizer for the scenario manager; it adds nothing of its own and passes the
 * organization ID and services provider straight to the compatibility-app base organizer.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Ethernet.Framework;

namespace Ralsanex.Protocol.A300.Ethernet
{
    internal sealed class BertScenarioManagerLayoutOrganizer : CompatibilityAppScenarioManagerLayoutOrganizer
    {
        public BertScenarioManagerLayoutOrganizer(OrganizationID organizationID, IApplicationCoreUILayoutOrganizerServicesProvider servicesProvider)
            : base(organizationID, servicesProvider)
        {
        }
    }
}
