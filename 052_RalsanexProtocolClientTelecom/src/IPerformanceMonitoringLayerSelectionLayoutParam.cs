/*
 * Layout parameters for choosing a performance monitoring layer. The Rx HoType, LoType, DsnPdh
 * mapping and dual-Rx flag are read-only; the selected Epms layer index is the only settable
 * value.
 */
using Ralsanex.Protocol.Instrument.TFDsnTypes;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;
using Ralsanex.Protocol.Application.ModelViewPresenter;

namespace Ralsanex.Protocol.Client.Telecom
{
    public interface IPerformanceMonitoringLayerSelectionLayoutParam : ILayoutParameterProvider
    {
        HoType HoTypeRx { get; }

        LoType LoTypeRx { get; }

        DsnPdhMapping DsnPdhMappingRx { get; }

        int SelectedEpmsLayer { get; set; }

        bool IsDualRx { get; }       
    }
}
