using Ralsanex.Protocol.Client.Framework;

namespace Ralsanex.Protocol.Client.TopologyFeature
{
    // Declared nowhere; the model side of the topology content that TopologyAdaptiveContent serves and the telecom
    // scenario manager presentation model publishers (052) connect, as 019's
    // ICandidateModelAvailabilityAdaptiveModelContentController is for its content.
    public interface ITopologyAdaptiveModelContentController : IAdaptiveContentModelController<ITopologyAdaptiveContent>
    {
    }
}
