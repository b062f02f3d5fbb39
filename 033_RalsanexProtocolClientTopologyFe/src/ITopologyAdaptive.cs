/*
 * Declares the contracts through which the topology feature exposes its current Topology as
 * adaptive content, and the model ID that delivers it.
 */
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Application.ModelServices;
namespace Ralsanex.Protocol.Client.TopologyFeature
{
    public interface ITopologyAdaptiveContent : IAdaptiveContent
    {
        Topology Topology { get; }
    }

    public interface ITopologyAdaptiveContentModelProvider : IModelProvider
    {
        IModelID TopologyId { get; }
    }
}
