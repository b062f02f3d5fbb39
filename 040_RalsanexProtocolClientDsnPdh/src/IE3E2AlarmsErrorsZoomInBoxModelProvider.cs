/*
 * Model provider for the joint E3/E2 zoom-in box. It carries the statistics model IDs for both E3
 * and E2, the DsnPdhSetupID model ID and the layer-and-mapping processor.
 */
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    public interface IE3E2AlarmsErrorsZoomInBoxModelProvider : IModelProvider
    {
        IModelID E3StatisticRxID { get; }

        IModelID E2StatisticRxID { get; }

        IModelID DsnPdhSetupID { get; }

        IDbDsnPdhLayerAndMappingGlobalizationProcessor LayerAndMappingGlobalizationProcessor { get; }
    }
}
