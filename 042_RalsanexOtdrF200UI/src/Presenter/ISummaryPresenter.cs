/*
 * Summary page presenter contract. It exposes the application view, trace file and wavelength, and
 * offers RefreshPage and UpdateSelection, which ISummaryView mirrors.
 */
using Ralsanex.Otdr.Windows.Forms.Graph;
using Ralsanex.Otdr.SignalProcessing;

namespace Ralsanex.Otdr.F200.UI.Presenter
{
    public interface ISummaryPresenter
    {
        ApplicationView ApplicationView { get; }
        TraceFile TraceFile { get; }
        double Wavelength { get; }
        void RefreshPage();
        void UpdateSelection();
    }
}
