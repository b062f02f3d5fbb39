/*
 * Internal view contract for power-meter thresholds. Wavelength and threshold lists arrive as
 * FixedDataElement<string>, min and max power as wrapped doubles, and edit state and focus are set
 * separately.
 */
using Ralsanex.Olm.Cuif.MvpBase;
using static Ralsanex.Olm.Cuif.ApplicationLayer.OLMTestParameters;

namespace Ralsanex.Olm.Cuif.ApplicationLayer.View
{
    interface IMvpViewMeasurementInfoPMThreshold : IMvpView
    {
        void SetWavelength(FixedDataElement<string> wavelengthList);
        void SetPowerMeterMinMax(FixedDataElement<string> thresholds);
        void SetEditable(bool editable);
        void SetFocusToElement(string element);

        void SetMinPower(VariableDataElement<double> minPower);

        void SetMaxPower(VariableDataElement<double> maxPower);
    }
}
