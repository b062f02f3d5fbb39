/*
 * Declares the preference view contract for showing or hiding CWDM wavelengths.
 */
using Ralsanex.Olm.Cuif.MvpBase;

namespace Ralsanex.Otdr.PowerMeter.Cuif.View
{
    interface IPowerMeterPreferenceView : IMvpView
    {
        void ShowCWDMWavelengths(bool showCWDMWavelengths);
    }
}
