/*
 * A ping-named scenario manager layout organizer that adds no behavior; it passes the organization
 * ID and services provider to the compatibility base class.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Ethernet.Framework;

namespace Ralsanex.Protocol.A300.Ethernet
{
    internal sealed class PingScenarioManagerLayoutOrganizer : CompatibilityAppScenarioManagerLayoutOrganizer
    {
        #region PingScenarioManagerLayoutOrganizer

        public PingScenarioManagerLayoutOrganizer(OrganizationID organizationID, IApplicationCoreUILayoutOrganizerServicesProvider serviceProvider)
            : base(organizationID, serviceProvider)
        {
        }
        #endregion

    }
}
