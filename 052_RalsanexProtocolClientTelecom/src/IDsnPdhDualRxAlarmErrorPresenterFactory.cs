/*
 * Declares a typed factory for the dual-receiver alarm and error presenters. Each zoom-in box
 * presenter, for the interface, DS3, DS1 and E1 layers, is built from a view, a model provider and
 * a layout parameter of matching types. The pattern presenter takes only its view.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Client.Telecom
{
    public interface IDsnPdhDualRxAlarmErrorPresenterFactory: ITypedFactory
    {
        /// <summary>
        /// The view and model provider types here match the interface zoom-in members of the
        /// dual-receiver view and the dual-receiver model provider.
        /// </summary>
        InterfaceDualRxAlarmsErrorsZoomInBoxPresenter CreateInterfaceAlarmsErrorsZoomInBoxPresenter( IInterfaceDualRxAlarmsErrorsZoomInBoxView view, IInterfaceDualRxAlarmsErrorsZoomInBoxModelProvider modelProvider, IInterfaceDualRxAlarmsErrorsZoomInBoxLayoutParam layoutParam );
        Ds3DualRxAlarmsErrorsZoomInBoxPresenter CreateDs3AlarmsErrorsZoomInBoxPresenter( IDs3DualRxAlarmsErrorsZoomInBoxView view, IDs3DualRxAlarmsErrorsZoomInBoxModelProvider modelProvider, IDs3DualRxAlarmsErrorsZoomInBoxLayoutParam layoutParam );
		Ds1DualRxAlarmsErrorsZoomInBoxPresenter CreateDs1AlarmsErrorsZoomInBoxPresenter( IDs1DualRxAlarmsErrorsZoomInBoxView view, IDs1DualRxAlarmsErrorsZoomInBoxModelProvider modelProvider, IDs1DualRxAlarmsErrorsZoomInBoxLayoutParam layoutParam );
		E1DualRxAlarmsErrorsZoomInBoxPresenter CreateE1AlarmsErrorsZoomInBoxPresenter( IE1DualRxAlarmsErrorsZoomInBoxView view, IE1DualRxAlarmsErrorsZoomInBoxModelProvider modelProvider, IE1DualRxAlarmsErrorsZoomInBoxLayoutParam layoutParam );
		PatternDualRxAlarmsErrorsPresenter CreatePatternDualRxAlarmsErrorsPresenter( IPatternDualRxAlarmsErrorsView view );
    }
}
