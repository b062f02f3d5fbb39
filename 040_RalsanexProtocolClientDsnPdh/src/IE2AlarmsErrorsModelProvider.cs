/*
 * E2 has one provider for alarms and errors together, unlike the split E1 providers. It gives the
 * E2 Rx statistic model ID and the globalization processor directly on top of IModelProvider.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    public interface IE2AlarmsErrorsModelProvider : IModelProvider
    {
        #region Properties - Public

        IModelID E2StatisticRxID { get; }

        IDbDsnPdhLayerAndMappingGlobalizationProcessor LayerAndMappingGlobalizationProcessor { get; }

        #endregion
    }
}
