/*
 * Turns one BasicThreshold into three editable threshold items (maximum splice loss, maximum
 * connector loss and maximum connector reflectance) and writes edited values back into a threshold
 * collection. BuildElementThresholds stores the items in the measurement's
 * MeasurementThresholdsDictionary under "OfmElementThresholds". Each item carries an identifier
 * made of the measurement id's display value followed by the test file name.
 * UpdateElementThresholds rebuilds that identifier and applies only the modified items that carry
 * it, matching them by the same resource names that the build step gives them.
 */
namespace Ralsanex.FastReporter.Ofm.Thresholds
{
    using System.Linq;
    using Ralsanex.FastReporter.ContractLayer;
    using Ralsanex.FastReporter.ContractLayer.Classes;
    using Ralsanex.FastReporter.Ofm.FileProcessing;
    using Ralsanex.Olm;
    using Ralsanex.Otdr;
    using Ralsanex.Otdr.Threshold;

    using Ralsanex.FastReporter.Common.Properties;

    /// <summary>
    /// ElementThreshold Information
    /// </summary>
    internal static class ElementThresholdInformation
    {
        /// <summary>
        /// Method to Build ElementThresholds
        /// </summary>
        /// <param name="ofmMeasurement">Ofm Measurement</param>
        /// <param name="measurementThreshold">MeasurementThreshold</param>
        public static void BuildElementThresholds(OfmMeasurement ofmMeasurement, BasicThreshold measurementThreshold)
        {
            // Removing any existing entry first lets a rebuild replace the stored items, so Add
            // never meets a key that is already there.
            if (ofmMeasurement.MeasurementThresholdsDictionary.ContainsKey("OfmElementThresholds"))
            {
                ofmMeasurement.MeasurementThresholdsDictionary.Remove("OfmElementThresholds");
            }

            // Plain concatenation with no separator, for example display value "3" and file
            // "C:\a.olx" give "3C:\a.olx"; the update step must build the same string or its
            // filter drops the items.
            string identifier = ofmMeasurement.MeasurementWindowInfo.MeasurementId.DisplayValue + ofmMeasurement.TestFile.FileName;
            // The order here sets the order of the items in the collection: splice loss, connector
            // loss, then reflectance.
            var otdrMeasurementSettingsThresholds = new ContractLayer.ThresholdItemCollection
            {
                BuildMaxSpliceLoss(measurementThreshold, identifier),
                BuildMaximumConnectorLoss(measurementThreshold, identifier),
                BuildMaximumConnectorReflectance(measurementThreshold, identifier),
            };

            //Add to dictionary
            ofmMeasurement.MeasurementThresholdsDictionary.Add("OfmElementThresholds", otdrMeasurementSettingsThresholds);
        }

        /// <summary>
        /// Method to build MaximumConnectorReflectance Threshold
        /// </summary>
        /// <param name="measurementThreshold">Measurement Threshold</param>
        /// <param name="identifier">identifier</param>
        /// <returns>MaximumConnectorReflectance</returns>
        private static ThresholdItem BuildMaximumConnectorReflectance(BasicThreshold measurementThreshold, string identifier)
        {
            // The reflectance precision follows the current OTDR formatter instead of a fixed
            // digit count like the two loss items.
            var otdrFormatter = Ralsanex.Otdr.OtdrFormatter.CurrentFormatter;
            var digit = OfmUnitConversion.GetSignificantDigit(otdrFormatter.Reflectance);
            // The apply flag is always true, so element thresholds are always applied, unlike the
            // demarcation items, whose flag comes from the stored threshold.
            var field = new Field(string.Empty, true);
            // Reflectance is shown in dB within -70 to -25, with a default of -40, and the current
            // fail value comes from the stored threshold.
            var fieldValue = new RangeField(string.Empty, string.Empty, measurementThreshold.Reflectance.Fail, "dB", digit, -70, -25, -40);
            return ThresholdsInformation.CreateThresholdItem(Resources.MaximumConnectorReflectance, field, fieldValue, null, null, identifier);
        }

        /// <summary>
        /// Method to build MaximumConnectorLoss Threshold
        /// </summary>
        /// <param name="measurementThreshold">Measurement Threshold</param>
        /// <param name="identifier">identifier</param>
        /// <returns>MaximumConnectorLoss</returns>
        private static ThresholdItem BuildMaximumConnectorLoss(BasicThreshold measurementThreshold, string identifier)
        {
            ushort digit = 2;
            var field = new Field(string.Empty, true);
            // Connector loss is shown in dB with 2 decimals within 0.3 to 3, with a default of
            // 0.75.
            var fieldValue = new RangeField(string.Empty, string.Empty, measurementThreshold.ConnectorLoss.Fail, "dB", digit, 0.3, 3, 0.75);
            return ThresholdsInformation.CreateThresholdItem(Resources.MaximumConnectorLoss, field, fieldValue, null, null, identifier);
        }

        /// <summary>
        /// Method to update ElementThresholds
        /// </summary>
        /// <param name="measurement">Measurement</param>
        /// <param name="basicThresholds">BasicThreshold</param>
        /// <param name="modifiedThresholdItems">Modified ThresholdItem Collection </param>
        public static void UpdateElementThresholds
            (IMeasurement measurement, BasicThresholdCollection basicThresholds, ContractLayer.ThresholdItemCollection modifiedThresholdItems)
        {
            ThresholdsInformation.AddBasicThresholds(measurement, basicThresholds);
            // The identifier does not depend on the threshold, so every threshold in the
            // collection gets the same edited values.
            foreach (BasicThreshold threshold in basicThresholds)
            {
                string identifier = measurement.MeasurementWindowInfo.MeasurementId.DisplayValue + measurement.TestFile.FileName;

                foreach (
                    ThresholdItem outerItem in modifiedThresholdItems.Where(
                        item => item.Identifier != null && ((string)item.Identifier).Equals(identifier)))
                {
                    // Item names are compared with the same resource strings used at build time,
                    // and items with any other name are skipped.
                    if (outerItem.Name.Equals(Resources.MaximumSpliceLoss))
                    {
                        ThresholdsInformation.CreateIfThresholdValueIsNull(threshold.SpliceLoss);
                        // The fail value is unboxed straight to double, so a Field holding any
                        // other type throws InvalidCastException.
                        threshold.SpliceLoss.Fail = (double)((Field)outerItem.FailValue).Value;
                    }
                    else if (outerItem.Name.Equals(Resources.MaximumConnectorReflectance))
                    {
                        ThresholdsInformation.CreateIfThresholdValueIsNull(threshold.Reflectance);
                        threshold.Reflectance.Fail = (double)((Field)outerItem.FailValue).Value;
                    }
                    else if (outerItem.Name.Equals(Resources.MaximumConnectorLoss))
                    {
                        ThresholdsInformation.CreateIfThresholdValueIsNull(threshold.ConnectorLoss);
                        threshold.ConnectorLoss.Fail = (double)((Field)outerItem.FailValue).Value;
                    }
                }
            }
        }

        /// <summary>
        /// Method to build Max Splice Loss Threshold
        /// </summary>
        /// <param name="measurementThreshold">Measurement Threshold</param>
        /// <param name="identifier">identifier</param>
        /// <returns>Maximum Splice Loss </returns>
        private static ThresholdItem BuildMaxSpliceLoss(BasicThreshold measurementThreshold, string identifier)
        {
            ushort digit = 2;
            var field = new Field(string.Empty, true);
            // Splice loss is shown in dB with 2 decimals within 0.2 to 3, with a default of 0.3.
            var fieldValue = new RangeField(string.Empty, string.Empty, measurementThreshold.SpliceLoss.Fail, "dB", digit, 0.2, 3, 0.3);
            return ThresholdsInformation.CreateThresholdItem(Resources.MaximumSpliceLoss, field, fieldValue, null, null, identifier);
        }
    }
}
