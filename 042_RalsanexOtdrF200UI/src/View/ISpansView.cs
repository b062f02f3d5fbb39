/*
 * Spans view contract. It holds its ISpansPresenter, refreshes, configures, and receives marker
 * A's position with its OpticPower-tagged power, as the presenter does.
 */
using Ralsanex.Otdr.SignalProcessing;
using Ralsanex.Otdr.Windows.Forms.Graph;
using Ralsanex.Otdr.F200.UI.Presenter;

namespace Ralsanex.Otdr.F200.UI.View
{
    public interface ISpansView
    {
        ISpansPresenter Presenter { get; set; }
        void RefreshPage();
        void SetConfiguration();
        void UpdateMarkerAPosition(double position, [Kernos.Unit(Kernos.Unit.OpticPower)] double power);
    }
}
