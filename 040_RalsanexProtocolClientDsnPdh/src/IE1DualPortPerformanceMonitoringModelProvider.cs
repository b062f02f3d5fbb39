/*
 * Performance-monitoring provider for two ports. It supplies a dual-port EPMS app-control provider
 * for G826 ISM and one for M2100 ISM, plus the globalization processor. The single-port E1
 * provider has the same shape with single-port types.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Client.PerformanceMonitoring;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    public interface IE1DualPortPerformanceMonitoringModelProvider : IModelProvider
    {
        #region Properties - Public

        IDualPortEpmsAppControlModelProvider E1DualPortEpmsG826IsmModelProvider { get; }

        IDualPortEpmsAppControlModelProvider E1DualPortEpmsM2100IsmModelProvider { get; }

        IDbDsnPdhLayerAndMappingGlobalizationProcessor LayerAndMappingGlobalizationProcessor { get; }

        #endregion
    }
}
