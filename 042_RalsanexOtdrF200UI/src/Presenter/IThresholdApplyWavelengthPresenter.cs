/*
 * Presenter contract pairing a settable wavelength with a settable Threshold configuration, plus
 * ApplyConfiguration; it declares no dirty tracking.
 */
using Ralsanex.Otdr.F200.UI.Configuration;
using Ralsanex.Otdr.F200.UI.View;

namespace Ralsanex.Otdr.F200.UI.Presenter
{
    public interface IThresholdApplyWavelengthPresenter 
    {
        double Wavelength { get; set; }
        Configuration.Threshold ThresholdConfiguration { get; set; }
        void ApplyConfiguration();
    }
}
