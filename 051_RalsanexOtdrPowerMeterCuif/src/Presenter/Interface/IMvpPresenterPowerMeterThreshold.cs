/*
 * Declares the threshold presenter contract; range validation returns a bool and reports a
 * wavelength and a message through out parameters.
 */
using Ralsanex.Olm.Cuif.MvpBase;

namespace Ralsanex.Otdr.PowerMeter.Cuif.Presenter.Interface
{
    interface IMvpPresenterPowerMeterThreshold : IMvpPresenter
    {
        void RestoreDefaults();

        void SetPowerMeterWavelengths(FixedDataElement<string> wavelengthList);

        bool ValidatePowerMeterRange(out string outWavelength, out string message);
    }
}
