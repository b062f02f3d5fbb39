/*
 * Declares the dual-receiver alarm-and-error model provider. It combines the dual-receive and
 * single-port pattern provider contracts and exposes zoom-in box model providers for the
 * interface, DS3, DS1 and E1 layers.
 */
using Ralsanex.Protocol.Client.Pattern;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Application.Core;

namespace Ralsanex.Protocol.Client.Telecom
{
    public interface IDsnPdhDualRxAlarmErrorModelProvider : IAlarmErrorModelProvider, IPatternDualRxAlarmsErrorsModelProvider, IPatternSinglePortAlarmsErrorsModelProvider, IModelProvider
    {
        IInterfaceDualRxAlarmsErrorsZoomInBoxModelProvider InterfaceDualRxAlarmsErrorsZoomInBoxModelProvider { get; }
        IDs3DualRxAlarmsErrorsZoomInBoxModelProvider Ds3DualRxAlarmsErrorsZoomInBoxModelProvider { get; }
		IDs1DualRxAlarmsErrorsZoomInBoxModelProvider Ds1DualRxAlarmsErrorsZoomInBoxModelProvider { get; }
		IE1DualRxAlarmsErrorsZoomInBoxModelProvider E1DualRxAlarmsErrorsZoomInBoxModelProvider { get; }
    }
}
