/*
 * Merges the E4 alarms and E4 errors providers and adds the layer-and-mapping processor. Both
 * parents declare E4StatisticRxID, so a single implementing property can satisfy both.
 */
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    public interface IE4AlarmsErrorsModelProvider : IE4AlarmsModelProvider, IE4ErrorsModelProvider, IModelProvider
    {
        IDbDsnPdhLayerAndMappingGlobalizationProcessor LayerAndMappingGlobalizationProcessor { get; }
    }
}
