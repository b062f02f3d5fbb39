/*
 * Adds a Smart Loopback scenario manager layout organizer type that passes its arguments straight
 * to the compatibility base and adds no behaviour of its own.
 */
namespace Ralsanex.Protocol.A300.Ethernet
{
    using Ralsanex.Protocol.Application.Core;
    using Ralsanex.Protocol.Client.Framework.Types;
    using Ralsanex.Protocol.Ethernet.Framework;
    using System.Diagnostics.CodeAnalysis;

    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Existing design complies to layering scheme.")]
    internal sealed class SmartLoopbackScenarioManagerLayoutOrganizer : CompatibilityAppScenarioManagerLayoutOrganizer
    {
        public SmartLoopbackScenarioManagerLayoutOrganizer(OrganizationID organizationID, IApplicationCoreUILayoutOrganizerServicesProvider serviceProvider)
            : base(organizationID, serviceProvider)
        { 
        }
    }
}
