/*
 * Gives the RFC 2544 scenario manager its own layout organizer type. It adds no behaviour and
 * passes the organization id and service provider straight to the base.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Ethernet.Framework;
using System.Diagnostics.CodeAnalysis;

namespace Ralsanex.Protocol.A300.Ethernet
{
	internal sealed class Rfc2544ScenarioManagerLayoutOrganizer : CompatibilityAppScenarioManagerLayoutOrganizer
	{
		public Rfc2544ScenarioManagerLayoutOrganizer(OrganizationID organizationID, IApplicationCoreUILayoutOrganizerServicesProvider serviceProvider)
			: base(organizationID, serviceProvider) { }
	}
}
