/*
 * Fills an IMeasurement's threshold information and status from the first reading of a PMMeasure.
 * The minimum and maximum power items come from the measure's saved threshold group for that
 * reading's wavelength, or from fixed display limits when there is no group. The reading is
 * wrapped in a dBm DataEntity alongside them. The status is computed separately: threshold
 * validators are run against the same group, so the fixed limits never feed into it.
 */
using System;
using System.Collections.Generic;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Threshold;
using Ralsanex.Kernos.UI.Plugin;
using Ralsanex.Kernos.Optical;

namespace Ralsanex.Otdr.PowerMeter.Cuif
{
    class PmMeasureBuilder : IPmMeasureBuilder
    {
        /// <summary>
        /// Unit label attached to every DataEntity built here, whether it holds a threshold limit
        /// or the reading; no value is converted to it.
        /// </summary>
        private const String PM_UNIT = "dBm";

        /// <summary>
        /// Leaves pmMeasurement untouched unless the measure has at least one reading with a finite
        /// wavelength; only Measures[0] is read, so any further readings are ignored.
        /// </summary>
        public void BuildThresholdInformation(PMMeasure pmMeasure, IMeasurement pmMeasurement)
        {
            if (pmMeasure.Measures.Count > 0 &&
                !Double.IsNaN(pmMeasure.Measures[0].Wavelength) &&
                !Double.IsInfinity(pmMeasure.Measures[0].Wavelength))
            {

                double wavelength = pmMeasure.Measures[0].Wavelength;

                //Minimum and Maximum Power, if section is available
                List<ThresholdItem> thresholdItemCollectiton = new List<ThresholdItem>();

                // With a saved group, the entry found for the first wavelength supplies both
                // limits; in either branch the minimum item is added before the maximum, so the
                // collection order stays the same.
                if (pmMeasure.Thresholds != null)
                {
                    BasicPMThreshold pmThreshold = pmMeasure.Thresholds.Elements.FindByWavelength(wavelength);

                    ThresholdItem minimumPower = getMinimumPowerThresholdItem(pmThreshold);
                    ThresholdItem maximumPower = getMaximumPowerThresholdItem(pmThreshold);

                    thresholdItemCollectiton.Add(minimumPower);
                    thresholdItemCollectiton.Add(maximumPower);
                }
                else
                {

                    // Without saved thresholds, display-only limits of -99.99 dBm and 30 dBm are
                    // used, both marked as supported. These limits never drive the status, which
                    // stays NotTested below.
                    DataEntity minimumPowerDataEntity = new DataEntity(-99.99, PM_UNIT, 2);

                    bool minimumPowerSupported = true;

                    ThresholdItem minimumPowerItem = new ThresholdItem("Minimum Power", minimumPowerDataEntity, minimumPowerSupported);

                    DataEntity maximumPowerDataEntity = new DataEntity(30d, PM_UNIT, 2);

                    bool maximumPowerSupported = true;

                    ThresholdItem maximumPowerItem = new ThresholdItem("Maximum Power", maximumPowerDataEntity, maximumPowerSupported);
                    thresholdItemCollectiton.Add(minimumPowerItem);
                    thresholdItemCollectiton.Add(maximumPowerItem);
                }

               // The reading is wrapped whatever its value; only the status step below treats a
               // NaN reading specially.
               DataEntity powerMeterReadings = getPowerEntity(pmMeasure.Measures[0].Power);

               MeasureThresholdObject measureThresholdObject = new MeasureThresholdObject(wavelength, thresholdItemCollectiton, powerMeterReadings);

                //Set Threshold Informaton now into IMeasurement
                pmMeasurement.MeasureThresholdInformation = measureThresholdObject;

                // Status uses the same wavelength and reading but goes back to
                // pmMeasure.Thresholds through the validators instead of the items built above.
                pmMeasurement.Status = GetPMWaveLengthStatus(pmMeasure, wavelength, pmMeasure.Measures[0].Power);

            }
        }

        /// <summary>
        /// Get the threshold status of the power measurement.
        /// </summary>
        /// <param name="pmMeasure"></param>
        /// <param name="wavelength"></param>
        /// <param name="power"></param>
        /// <returns></returns>
        private static MeasureState GetPMWaveLengthStatus(PMMeasure pmMeasure, double wavelength, PMMeasureValue power)
        {
            // NotTested is kept when the reading is NaN or there are no thresholds, and also when
            // neither validator reports Pass or Fail.
            MeasureState thresholdMeasureState = MeasureState.NotTested;
            if (!Double.IsNaN(power.Value) && pmMeasure.Thresholds != null)
            {
                // The entry is picked by wavelength and detector type, and both limit checks run
                // before their results are combined.
                PMThresholdsValidator thresholdValidator = new PMThresholdsValidator(pmMeasure.Thresholds.Elements, wavelength, pmMeasure.DetectorType);
                MeasureState maximumPowerStatus = thresholdValidator.ValidateMaximumPower(power);
                MeasureState minimumPowerStatus = thresholdValidator.ValidateMinimumPower(power);

                // A Fail on either limit wins, e.g. minimum Pass with maximum Fail gives Fail.
                // Otherwise a Pass on either one maps to Success, so minimum Pass with maximum
                // NotTested still gives Success.
                if (minimumPowerStatus == MeasureState.Fail || maximumPowerStatus == MeasureState.Fail)
                {
                    thresholdMeasureState = MeasureState.Fail;
                    return thresholdMeasureState;
                }
                else if (minimumPowerStatus == MeasureState.Pass || maximumPowerStatus == MeasureState.Pass)
                {
                    thresholdMeasureState = MeasureState.Success;
                }
            }
            return thresholdMeasureState;
        }

        /// <summary>
        /// Shows the stored minimum Fail limit, not the Warning limit, labelled dBm, and carries
        /// its Applicable flag over as the item's supported flag.
        /// </summary>
        private static ThresholdItem getMinimumPowerThresholdItem(BasicPMThreshold pmThreshold)
        {
            double minimumFailThreshold = pmThreshold.MinimumPower.Fail;

            DataEntity minimumPowerDataEntity = new DataEntity(minimumFailThreshold, PM_UNIT, 2);

            bool minimumPowerSupported = pmThreshold.MinimumPower.Applicable;

            ThresholdItem minimumPowerItem = new ThresholdItem("Minimum Power", minimumPowerDataEntity, minimumPowerSupported);

            return minimumPowerItem;
        }

        /// <summary>
        /// Mirror of the minimum helper: the maximum Fail limit plus its Applicable flag.
        /// </summary>
        private static ThresholdItem getMaximumPowerThresholdItem(BasicPMThreshold pmThreshold)
        {
            double maximumfailThreshold = pmThreshold.MaximumPower.Fail;

            DataEntity maximumPowerDataEntity = new DataEntity(maximumfailThreshold, PM_UNIT, 2);

            bool maximumPowerSupported = pmThreshold.MaximumPower.Applicable;

            ThresholdItem maximumPowerItem = new ThresholdItem("Maximum Power", maximumPowerDataEntity, maximumPowerSupported);

            return maximumPowerItem;
        }

        /// <summary>
        /// Passes the raw reading value straight to DataEntity with the dBm label and the same
        /// trailing argument 2 used for the threshold items.
        /// </summary>
        private static DataEntity getPowerEntity(PMMeasureValue powerValue)
        {
            DataEntity pmPowerEntity = new DataEntity(powerValue.Value, PM_UNIT, 2);

            return pmPowerEntity;
        }
    }
}
