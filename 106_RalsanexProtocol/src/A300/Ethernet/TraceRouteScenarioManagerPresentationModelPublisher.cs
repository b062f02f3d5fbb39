using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.Framework;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Ethernet.Framework;

namespace Ralsanex.Protocol.A300.Ethernet
{
    /// <summary>
    /// Like TraceRouteScenarioManagerLayoutOrganizer, this class adds nothing to its base and exists so the
    /// trace route scenario manager installer can register a publisher of its own.
    /// </summary>
    internal sealed class TraceRouteScenarioManagerPresentationModelPublisher : CompatibilityAppScenarioManagerPresentationModelPublisher
    {
        public TraceRouteScenarioManagerPresentationModelPublisher(OrganizationID organizationID, ApplicationCoreUnitPresentationFamily presentationFamily,
            IBaseApplicationCoreDirectorResources directorPresentationResources)
            : base(organizationID, presentationFamily, directorPresentationResources)
        {
        }
    }
}
