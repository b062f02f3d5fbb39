using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    /// <summary>
    /// Model provider of the E4AlarmsErrorsZoomInBox view.
    /// </summary>
    public interface IE4AlarmsErrorsZoomInBoxModelProvider : IModelProvider
    {
        /// <summary>
        /// Gives the layer captions shown in the zoom box.
        /// </summary>
        IDbDsnPdhLayerAndMappingGlobalizationProcessor LayerAndMappingGlobalizationProcessor { get; }
    }
}
