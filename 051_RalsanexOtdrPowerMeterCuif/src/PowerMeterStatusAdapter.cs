/*
 * Builds and refreshes the one or two power-meter status bars for the measurements in
 * PlugOperations.ProcessingMeasurements. Each measurement becomes a PowerMeterValues holding its
 * formatted power, lower and upper fail limits, their apply flags and its state. These values go
 * to the PowerMeterStatusAdaptee, which owns the bar instances. GetPowerMeterStatusControls builds
 * new bars for every measurement; the two per-measure update methods refresh an existing bar in
 * place unless the measurement count has changed since the last call, and then they rebuild all
 * bars first. The recorded count and the last built list are the state these calls share.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ralsanex.Kernos.UI.Plugin;
using Ralsanex.Kernos.Threshold;
using Ralsanex.Kernos.Optical;
using Ralsanex.Kernos;

namespace Ralsanex.Otdr.PowerMeter.Cuif
{
    /// <summary>
    /// This class will hold the adapter of power meter and exposes an interface to IPowerMeterStatusBar for getting and updating 
    /// the power meter powerMeterValues
    /// </summary>
    public class PowerMeterStatusAdapter : IPowerMeterStatus
    {
        #region MEMBER VARIABLES

        /// <summary>
        /// Power meter statusBar adaptee
        /// </summary>
        private PowerMeterStatusAdaptee powerMeterStatusAdaptee = null;

        /// <summary>
        /// Entity holding the list of powermeter status bar
        /// </summary>
        private List<PowerMeterStatusBar> powermeterStausBarList = null;

        /// <summary>
        /// Measurement count seen at the last build or update; the update methods compare against
        /// it to decide whether every bar must be rebuilt.
        /// </summary>
        private int previousMeasuremenstCount = 0;

        #endregion///End of member variable

        #region CONSTRUCTOR

        /// <summary>
        /// Public Constructor
        /// </summary>
        public PowerMeterStatusAdapter()
        {
            powerMeterStatusAdaptee = new PowerMeterStatusAdaptee();
        }

        #endregion////End of constructor


        #region PROPERTIES

        /// <summary>
        /// This property gets the power meter status bridge
        /// </summary>
        public PowerMeterStatusAdaptee PowerMeterStatusAdaptee
        {
            get
            {
                return powerMeterStatusAdaptee;
            }
        }
        #endregion //////End of properties

        #region PUBLIC METHODS
        /// <summary>
        /// This method used to get the power meter status bar
        /// </summary>
        /// <returns></returns>
        public List<PowerMeterStatusBar> GetPowerMeterStatusControls()
        {
            // A fresh list on every call; with a count other than one or two nothing is added, so
            // the returned list is empty.
            powermeterStausBarList = new List<PowerMeterStatusBar>();
            if (PlugOperations.ProcessingMeasurements.Count == 1)
            {
                updateFirstMeasureStatusControl();
            }
            else if (PlugOperations.ProcessingMeasurements.Count == 2)
            {
                updateFirstMeasureStatusControl();
                updateSecondMeasureStatusControl();
            }
            // Recording the count here lets the next per-measure update tell whether the set of
            // measurements has changed since this build.
            previousMeasuremenstCount = PlugOperations.ProcessingMeasurements.Count;
            return powermeterStausBarList;
        }
        /// <summary>
        /// This method used to update the first measure status bar
        /// </summary>
        /// <param name="powermeterStausBar"></param>
        public void UpdateFirstMeasurePowerMeterStatusControl(ref PowerMeterStatusBar powermeterStausBar)
        {
            // A changed count means the bars no longer match the measurements, so all bars are
            // rebuilt and the first new one is handed back through the ref parameter.
            if (previousMeasuremenstCount != PlugOperations.ProcessingMeasurements.Count)
            {
                if (powermeterStausBarList != null && powermeterStausBarList.Count > 0)
                {
                    powermeterStausBarList.Clear();
                }
                powermeterStausBarList = GetPowerMeterStatusControls();
                // Index 0 exists only when the rebuild added a bar, that is when the count is one
                // or two.
                powermeterStausBar = powermeterStausBarList[0];
            }
            else
            {
                PowerMeterValues powerMeterValues = getFirstMeasurePowerMeterValues();
                // Same count: the existing first bar is refreshed in place with newly read values
                // instead of creating a new control.
                powerMeterStatusAdaptee.UpdatePowerMeterStatusBarControl(powerMeterValues, true);
                powermeterStausBar = powerMeterStatusAdaptee.FirstMeasureStatusBar;
            }
            // Needed for the unchanged branch; after a rebuild it repeats the value
            // GetPowerMeterStatusControls already stored.
            previousMeasuremenstCount = PlugOperations.ProcessingMeasurements.Count;
        }
        /// <summary>
        /// This emthod used to update the second measure statu bar
        /// </summary>
        /// <param name="powerMeterStatusbar"></param>
        public void UpdateSecondMeasurePowerMeterStatusControl(ref PowerMeterStatusBar powerMeterStatusbar)
        {
            // Same rebuild test as the first-measure update; the early return skips the in-place
            // refresh, and the count is already stored by GetPowerMeterStatusControls.
            if (previousMeasuremenstCount != PlugOperations.ProcessingMeasurements.Count)
            {
                if (powermeterStausBarList != null && powermeterStausBarList.Count > 0)
                {
                    powermeterStausBarList.Clear();
                }
                powermeterStausBarList = GetPowerMeterStatusControls();
                // Index 1 exists only when the rebuild saw exactly two measurements.
                powerMeterStatusbar = powermeterStausBarList[1];
                return;

            }
            PowerMeterValues powerMeterValues = getSecondMeasurePowerMeterValues();
            powerMeterStatusAdaptee.UpdatePowerMeterStatusBarControl(powerMeterValues, false);
            // Hands back the adaptee's second bar, which UpdatePowerMeterStatusBarControl creates
            // if it did not yet exist.
            powerMeterStatusbar = powerMeterStatusAdaptee.SecondMeasureStatusBar;
        }

        #endregion

        #region PRIVATE METHODS

        private void updateSecondMeasureStatusControl()
        {
            PowerMeterValues powerMeterValues = getSecondMeasurePowerMeterValues();
            powerMeterStatusAdaptee.GetPowerMeterStatusBarControl(powerMeterValues, false);
            powermeterStausBarList.Add(powerMeterStatusAdaptee.SecondMeasureStatusBar);
        }

        /// <summary>
        /// Reads the second entry of ProcessingMeasurements, so at least two measurements must be
        /// present.
        /// </summary>
        private static PowerMeterValues getSecondMeasurePowerMeterValues()
        {
            IMeasurement secondMeasure = PlugOperations.ProcessingMeasurements[1];
            PowerMeterValues powerMeterValues = new PowerMeterValues();
            MeasureThresholdObject measureThreshold = new MeasureThresholdObject();
            measureThreshold = secondMeasure.MeasureThresholdInformation;
            if (measureThreshold != null && measureThreshold.ThresholdItems != null)
            {
                // Power comes from the first data point of the underlying PMMeasure, formatted for
                // its detector type, so the reader object has to be a PMMeasure here.
                powerMeterValues.PowerValue = ServiceRepository.PMFormatter.FormatPower((secondMeasure.MeasurementReaderObject as PMMeasure).Measures[0].Power, (secondMeasure.MeasurementReaderObject as PMMeasure).DetectorType);
                // Threshold item 1 supplies the upper fail limit and item 0 the lower one, each
                // with its own apply flag, so both items must exist.
                powerMeterValues.ThresholdMaxValue = measureThreshold.ThresholdItems[1].FailValue.Value;
                powerMeterValues.ThresholdMinValue = measureThreshold.ThresholdItems[0].FailValue.Value;
                powerMeterValues.IsMaximumThresholdApplicable = measureThreshold.ThresholdItems[1].IsApply;
                powerMeterValues.IsMinimumThresholdApplicable = measureThreshold.ThresholdItems[0].IsApply;
            }
            // Status is copied even when thresholds are missing; then the power text stays null,
            // both limits stay 0 and neither is flagged applicable.
            powerMeterValues.PowerResultStatus = secondMeasure.Status;
            return powerMeterValues;
        }

        /// <summary>
        /// This method used to update the firstc measure status
        /// </summary>
        private void updateFirstMeasureStatusControl()
        {
            PowerMeterValues powerMeterValues = getFirstMeasurePowerMeterValues();
            powerMeterStatusAdaptee.GetPowerMeterStatusBarControl(powerMeterValues, true);
            powermeterStausBarList.Add(powerMeterStatusAdaptee.FirstMeasureStatusBar);
        }
        /// <summary>
        /// This method used to get the first power meter values
        /// </summary>
        /// <returns></returns>
        private static PowerMeterValues getFirstMeasurePowerMeterValues()
        {
            // Mirror of getSecondMeasurePowerMeterValues for entry 0, with the same threshold
            // layout and defaults.
            IMeasurement firstMeasure = PlugOperations.ProcessingMeasurements[0];
            PowerMeterValues powerMeterValues = new PowerMeterValues();
            MeasureThresholdObject measureThreshold = new MeasureThresholdObject();
            measureThreshold = firstMeasure.MeasureThresholdInformation;
            if (measureThreshold != null && measureThreshold.ThresholdItems != null)
            {
                powerMeterValues.PowerValue = ServiceRepository.PMFormatter.FormatPower((firstMeasure.MeasurementReaderObject as PMMeasure).Measures[0].Power, (firstMeasure.MeasurementReaderObject as PMMeasure).DetectorType);
                powerMeterValues.ThresholdMaxValue = measureThreshold.ThresholdItems[1].FailValue.Value;
                powerMeterValues.ThresholdMinValue = measureThreshold.ThresholdItems[0].FailValue.Value;
                powerMeterValues.IsMaximumThresholdApplicable = measureThreshold.ThresholdItems[1].IsApply;
                powerMeterValues.IsMinimumThresholdApplicable = measureThreshold.ThresholdItems[0].IsApply;

            }
            powerMeterValues.PowerResultStatus = firstMeasure.Status;
            return powerMeterValues;
        }
        #endregion ///End of private methods
    }
}
