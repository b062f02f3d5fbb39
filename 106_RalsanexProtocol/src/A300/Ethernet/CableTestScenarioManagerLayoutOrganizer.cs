/*
 * Gives the cable test scenario manager its own layout organizer type. It adds nothing and passes
 * the organization ID and services provider to the compatibility base organizer.
 */
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Ethernet.Framework;

namespace Ralsanex.Protocol.A300.Ethernet
{
    internal sealed class CableTestScenarioManagerLayoutOrganizer : CompatibilityAppScenarioManagerLayoutOrganizer
    {
        public CableTestScenarioManagerLayoutOrganizer(OrganizationID organizationID, IApplicationCoreUILayoutOrganizerServicesProvider servicesProvider)
            : base(organizationID, servicesProvider)
        {
        }
    }
}
