/*
 * Single-port E1 performance-monitoring provider. It supplies a single-port EPMS app-control
 * provider for G826 ISM and one for M2100 ISM, plus the globalization processor. The dual-port
 * provider mirrors it with dual-port types.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Client.PerformanceMonitoring;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    public interface IE1PerformanceMonitoringModelProvider : IModelProvider
    {
        #region Name and Model ID Properties - Public

        ISinglePortEpmsAppControlModelProvider E1EpmsG826IsmModelProvider { get; }

        ISinglePortEpmsAppControlModelProvider E1EpmsM2100IsmModelProvider { get; }

        IDbDsnPdhLayerAndMappingGlobalizationProcessor LayerAndMappingGlobalizationProcessor { get; }
        #endregion
    }
}
