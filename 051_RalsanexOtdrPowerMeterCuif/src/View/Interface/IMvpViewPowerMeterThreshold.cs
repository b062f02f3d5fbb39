/*
 * Declares the threshold view contract: restore-default visibility, the wavelength list and
 * min/max list, editability, focus by element name, and the minimum and maximum power values.
 */
using Ralsanex.Olm.Cuif.MvpBase;

namespace Ralsanex.Otdr.PowerMeter.Cuif.View.Interface
{
    interface IMvpViewPowerMeterThreshold : IMvpView
    {
        void SetRestoreDefaultVisibilty(bool visible);

        void SetWavelength(FixedDataElement<string> wavelengthList);

        void SetPowerMeterMinMax(FixedDataElement<string> thresholds);

        void SetEditable(bool editable);

        void SetFocusToElement(string element);

        void SetMinPower(VariableDataElement<double> minPower);

        void SetMaxPower(VariableDataElement<double> maxPower);
    }
}
