/*
 * Declares the preference presenter contract: restoring defaults and toggling CWDM wavelength
 * display.
 */
using Ralsanex.Olm.Cuif.MvpBase;

namespace Ralsanex.Otdr.PowerMeter.Cuif.Presenter
{
    interface IMvpPresenterPowerMeterPreference : IMvpPresenter
    {
        void RestoreDefaults();

        bool ShowCWDMWavelengths { get; set; }
    }
}
