/*
 * Base statistic provider whose only member is the layer-and-mapping globalization processor.
 * Several alarm, error, auto-detect and performance-monitoring providers declare the same
 * property, so one implementation on a class serves them all.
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
    public interface IDsnPdhStatisticModelProvider : IModelProvider
    {
        #region Properties - Public
        
        IDbDsnPdhLayerAndMappingGlobalizationProcessor LayerAndMappingGlobalizationProcessor { get; }
        #endregion
    }
}
