/*
 * Through-mode scenario manager layout organizer that adds nothing of its own and passes the
 * organization ID and services provider straight to its base.
 */
using Ralsanex.Protocol.Ethernet.Framework;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Application.Core;

namespace Ralsanex.Protocol.A300.Ethernet
{
	internal sealed class ThroughModeScenarioManagerLayoutOrganizer : CompatibilityAppScenarioManagerLayoutOrganizer
	{
        public ThroughModeScenarioManagerLayoutOrganizer(OrganizationID organizationID, IApplicationCoreUILayoutOrganizerServicesProvider serviceProvider) : base(organizationID, serviceProvider)
		{
		}
	}
}
