/*
 * Declares the dual-receiver alarm-and-error view, which holds zoom-in box views for the
 * interface, DS3, DS1 and E1 layers plus a dual-receive pattern view, each matching a view
 * parameter of the dual-receiver presenter factory.
 */
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Client.Telecom
{
    public interface IDsnPdhDualRxAlarmErrorView : IAlarmErrorView, IApplicationViewContent
    {
        IInterfaceDualRxAlarmsErrorsZoomInBoxView InterfaceDualRxAlarmsErrorsZoomInBoxView { get; }
        IDs3DualRxAlarmsErrorsZoomInBoxView Ds3DualRxAlarmsErrorsZoomInBoxView { get; }
        IDs1DualRxAlarmsErrorsZoomInBoxView Ds1DualRxAlarmsErrorsZoomInBoxView { get; }
        IE1DualRxAlarmsErrorsZoomInBoxView E1DualRxAlarmsErrorsZoomInBoxView { get; }
        IPatternDualRxAlarmsErrorsView PatternDualRxAlarmsErrorsView { get; }

		void UpdateLayout( Instrument.TFDsnTypes.DsnPdhMapping dsnPdhMapping );
    }
}
