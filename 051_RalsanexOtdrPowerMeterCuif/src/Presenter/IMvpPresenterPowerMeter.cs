/*
 * Declares the power meter presenter contract: how many measurements to save, whether each of four
 * power thresholds applies, and calls to set wavelengths, react to a wavelength selection and
 * quick-save.
 */
using Ralsanex.Olm.Cuif.MvpBase;

namespace Ralsanex.Otdr.PowerMeter.Cuif.Presenter
{
    interface IMvpPresenterPowerMeter : IMvpPresenter
    {
        /// <summary>
        /// The number of measurement to save
        /// </summary>
        int MeasureCount { get; }

        bool MinimumPowerThresholdForFirstMeasureApplicable { get; }
        bool MaximumPowerThresholdForFirstMeasureApplicable { get; }
        bool MinimumPowerThresholdForSecondMeasureApplicable { get; }
        bool MaximumPowerThresholdForSecondMeasureApplicable { get; }

        void SetPowerMeterWavelengths(FixedDataElement<string> wavelengthList);

        void UpdateInstrumentAfterWavelengthSelection(string wavelength);

        void GetQuickSaveMeasurements(string wavelength);
    }
}
