using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    /// <summary>
    /// Model provider of the E3AlarmsErrorsZoomInBox view.
    /// </summary>
    public interface IE3AlarmsErrorsZoomInBoxModelProvider : IModelProvider
    {
        /// <summary>
        /// Gives the layer captions shown in the zoom box.
        /// </summary>
        IDbDsnPdhLayerAndMappingGlobalizationProcessor LayerAndMappingGlobalizationProcessor { get; }
    }
}
