/*
 * Declares the view contract the power meter presenter drives. It receives identifiers, the
 * wavelength list, two result wavelengths and powers, and the minimum and maximum thresholds of
 * each of the two measures. It is then asked to refresh the page, its status and its display
 * flags, and to stop the meter or start and stop its timer.
 */
using Ralsanex.Olm.Cuif.MvpBase;

namespace Ralsanex.Otdr.PowerMeter.Cuif.View
{
    interface IMvpViewPowerMeter : IMvpView
    {
        void SetIdentifier(VariableDataElement<string> identifiers);

        void SetWavelengthList(FixedDataElement<string> wavelengthList);

        void SetFirstResultWavelength(VariableDataElement<double> firstWavelength);

        void SetSecondResultWavelength(VariableDataElement<double> secondWavelength);

        /// <summary>
        /// Result wavelengths arrive as doubles but powers as strings, so the view gets power
        /// values as text, not numbers.
        /// </summary>
        void SetFirstResultPower(VariableDataElement<string> firstPower);

        void SetSecondResultPower(VariableDataElement<string> secondPower);

        void SetMaximumPowerThresholdForFirstMeasure(VariableDataElement<double> maximumPowerThreshold);

        void SetMinimumPowerThresholdForFirstMeasure(VariableDataElement<double> minimumPowerThreshold);

        void SetMaximumPowerThresholdForSecondMeasure(VariableDataElement<double> maximumPowerThreshold);

        void SetMinimumPowerThresholdForSecondMeasure(VariableDataElement<double> minimumPowerThreshold);

        void UpdatePowerMeterPageUI();

        void InvalidataData();

        void UpdatePowerMeterStatus();

        void UpdateQuickPowerSaveButtonDisplay(VariableDataElement<bool> quickPowerSaveButtonDisplay);

        void UpdateIdentifierDisplay(VariableDataElement<bool> identifierDisplay);

        void StopPowerMeter();

        void StopPowerMeterTimer();

        void StartPowerMeterTimer();

        /// <summary>
        /// Read-only to callers, so only the implementing view sets the value it reports.
        /// </summary>
        bool IsThresholdsUpdated { get; }
    }
}
