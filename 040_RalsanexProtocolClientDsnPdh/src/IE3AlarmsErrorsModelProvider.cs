/*
 * Merges the E3 alarms and E3 errors providers and adds the layer-and-mapping processor. Both
 * parents declare E3StatisticRxID, so a single implementing property can satisfy both.
 */
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    public interface IE3AlarmsErrorsModelProvider : IE3AlarmsModelProvider, IE3ErrorsModelProvider, IModelProvider
    {
        IDbDsnPdhLayerAndMappingGlobalizationProcessor LayerAndMappingGlobalizationProcessor { get; }
    }
}
