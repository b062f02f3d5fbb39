/*
 * Model provider for the joint E4/E3/E2 zoom-in box. It carries the statistics model IDs for E4,
 * E3 and E2, the DsnPdhSetupID model ID and the layer-and-mapping processor.
 */
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    public interface IE4E3E2AlarmsErrorsZoomInBoxModelProvider : IModelProvider
    {
        IModelID E4StatisticRxID { get; }

        IModelID E3StatisticRxID { get; }

        IModelID E2StatisticRxID { get; }

        IModelID DsnPdhSetupID { get; }

        IDbDsnPdhLayerAndMappingGlobalizationProcessor LayerAndMappingGlobalizationProcessor { get; }
    }
}
