/*
 * Selection view exposing the layer buttons as an array. Each of the factory's methods binds one
 * IEpmsLayerButtonView to a presenter.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Client.PerformanceMonitoring;

namespace Ralsanex.Protocol.Client.Telecom
{
    public interface IPerformanceMonitoringLayerSelectionView : IApplicationViewContent
    {
        //
        // view items
        //

        IEpmsLayerButtonView[] AvailableButtons { get; }
    }
}
