/*
 * Status bar presenter contract: given a TraceFile, it exposes a file name and a wavelength, both
 * as strings, unlike the double Wavelength used by other presenters.
 */
using Kernos = Ralsanex.Kernos;

namespace Ralsanex.Otdr.F200.UI.Presenter
{
    public interface IStatusBarPresenter
    {
        TraceFile TraceFile { get; set; }
        string Filename { get; }
        string Wavelength { get; }
    }
}
