using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Ethernet.Framework;

namespace Ralsanex.Protocol.A300.Ethernet
{
    /// <summary>
    /// Layout organizer for scenario manager in Main window of EtherSam.
    /// </summary>
    internal sealed class EtherSAMScenarioManagerLayoutOrganizer : CompatibilityAppScenarioManagerLayoutOrganizer
    {
        /// <summary>
        /// Adds no behaviour; the base organizer is reused as it is.
        /// </summary>
        public EtherSAMScenarioManagerLayoutOrganizer(OrganizationID organizationID, IApplicationCoreUILayoutOrganizerServicesProvider serviceProvider)
            : base(organizationID, serviceProvider)
        {}
    }
}
