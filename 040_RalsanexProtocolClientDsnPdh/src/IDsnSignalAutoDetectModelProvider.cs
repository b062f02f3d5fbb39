/*
 * Supplies the DS1 and DS3 signal auto-detect Rx statistic model IDs and the layer-and-mapping
 * globalization processor. The Rx publisher inherits it, so one publisher object also answers
 * auto-detect lookups.
 */
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Instrument.FrameworkTypes;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    public interface IDsnSignalAutoDetectModelProvider : IModelProvider
    {
        #region Properties - Public

        // DS1
        IModelID Ds1SignalAutoDetectStatisticRxID { get; }

        // DS3
        IModelID Ds3SignalAutoDetectStatisticRxID { get; }

        IDbDsnPdhLayerAndMappingGlobalizationProcessor LayerAndMappingGlobalizationProcessor { get; }

        #endregion
    }
}
