/*
 * Layout parameters for the DsnPdh dual-receive alarm/error page. There is one zoom-in box layout
 * parameter each for the interface, DS3, DS1 and E1 layers, plus the Tx-side DsnPdh mapping.
 */
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Client.Telecom
{
    public interface IIDsnPdhDualRxAlarmErrorPageLayoutParam : IAlarmErrorLayoutParam, ILayoutParameterProvider
    {
        IInterfaceDualRxAlarmsErrorsZoomInBoxLayoutParam InterfaceDualRxAlarmsErrorsZoomInBoxLayoutParam { get; }

        IDs3DualRxAlarmsErrorsZoomInBoxLayoutParam Ds3DualRxAlarmsErrorsZoomInBoxLayoutParam { get; }

        IDs1DualRxAlarmsErrorsZoomInBoxLayoutParam Ds1DualRxAlarmsErrorsZoomInBoxLayoutParam { get; }

        IE1DualRxAlarmsErrorsZoomInBoxLayoutParam E1DualRxAlarmsErrorsZoomInBoxLayoutParam { get; }

        DsnPdhMapping DsnPdhMappingTx { get; }
    }
}
