using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;

namespace Ralsanex.Protocol.Client.TopologyFeature
{
    /// <summary>
    /// Follows the test's topology: each delivery of the topology model that changes the selected topology reports a
    /// content change, so the telecom scenario manager publishes the structure candidates of the new topology.
    /// </summary>
    // Declared nowhere; written from ITopologyAdaptiveContent and its model provider, the scenario manager installers
    // (052) that register it as adaptive content, and 019's CandidateModelAvailabilityAdaptiveContent, whose form it
    // follows.
    public class TopologyAdaptiveContent : ModelDistributionAdaptiveContent<ITopologyAdaptiveContent, ITopologyAdaptiveContentModelProvider>, ITopologyAdaptiveContent, ITopologyAdaptiveModelContentController
    {
        public TopologyAdaptiveContent(IUserInputBlocker userInputBlocker, IModelDistributionManagerFactory modelDistributionManager)
            : base(userInputBlocker, modelDistributionManager)
        {
        }

        public Topology Topology { get; private set; }

        protected override void DoConnectModels(ITopologyAdaptiveContentModelProvider modelProvider)
        {
            AddModelForNotification(Delivery.Of(modelProvider.TopologyId).At(DeliveryRate.Instant), OnTopologyChanged);
        }

        private bool OnTopologyChanged(IDbObject dataModel)
        {
            var topology = ((IDbTopology)dataModel).Topology.Value;
            if (Topology != topology)
            {
                Topology = topology;
                return true;
            }

            return false;
        }
    }
}
