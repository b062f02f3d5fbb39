/*
 * Gives the trace route scenario manager its own layout organizer type, which only forwards the
 * organization ID and services provider to the compatibility base class.
 */
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Ethernet.Framework;

namespace Ralsanex.Protocol.A300.Ethernet
{
    internal sealed class TraceRouteScenarioManagerLayoutOrganizer : CompatibilityAppScenarioManagerLayoutOrganizer
    {
        #region Constructors
        public TraceRouteScenarioManagerLayoutOrganizer(OrganizationID organizationID, IApplicationCoreUILayoutOrganizerServicesProvider servicesProvider)
            : base(organizationID, servicesProvider)
        {
        }
        #endregion
    }
}
