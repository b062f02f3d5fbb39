using System.Linq;
using Ralsanex.FastReporter.Common.Properties;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.Ofm.FileProcessing;
using Ralsanex.Kernos;
using Ralsanex.Olm;
using Ralsanex.Otdr;
using Ralsanex.Otdr.Threshold;

namespace Ralsanex.FastReporter.Ofm.Thresholds
{
    using Ralsanex.FastReporter.ContractLayer.Classes;
    using Convert = Ralsanex.Kernos.Convert;

    /// <summary>
    /// DemarcationSection Information for Thresholds
    /// </summary>
    internal class DemarcationSectionInformation
    {
        /// <summary>
        /// Method to Build DemarcationThresholds
        /// </summary>
        /// <param name="ofmMeasurement">Ofm Measurement</param>
        /// <param name="measurementThreshold">MeasurementThreshold</param>
        public static void BuildDemarcationThresholds(OfmMeasurement ofmMeasurement, BasicThreshold measurementThreshold)
        {
            // Removing the old entry first lets Add below succeed on a rebuild; Add throws on a
            // duplicate key.
            if (ofmMeasurement.MeasurementThresholdsDictionary.ContainsKey("OfmDemarcationThresholds"))
            {
                ofmMeasurement.MeasurementThresholdsDictionary.Remove("OfmDemarcationThresholds");
            }

            var measurement = ofmMeasurement.MeasurementReaderObject as OlmMeasurement;
            // The identifier is the measurement id followed by the file name; the update methods
            // use the same concatenation to find this measurement's items.
            string identifier = ofmMeasurement.MeasurementWindowInfo.MeasurementId.DisplayValue +
                                ofmMeasurement.TestFile.FileName;

            // Length comes before loss so both items are in place before the allow-shorter-link
            // flag is copied in.
            var demarcationThresholdItems = new DemarcationThresholdItemCollection
            {
                BuildDemarcationLength(measurementThreshold, measurement, identifier),
                BuildDemarcationLoss(measurementThreshold, identifier)
            };

            BuildAllowLinkDemarcationThreshold(measurement, demarcationThresholdItems);

            //Add to dictionary
            ofmMeasurement.MeasurementThresholdsDictionary.Add("OfmDemarcationThresholds", demarcationThresholdItems);
        }

        /// <summary>
        /// Method to Build AllowLinkDemarcation Threshold
        /// </summary>
        /// <param name="olmMeasurement">Olm Measurement</param>
        /// <param name="demarcationThreshold"> DemarcationThreshold</param>
        private static void BuildAllowLinkDemarcationThreshold(OlmMeasurement olmMeasurement, DemarcationThresholdItemCollection demarcationThreshold)
        {
            // Requires a non-null OlmMeasurement; the "as" cast above gives null for any other
            // reader object, and this would then throw.
            demarcationThreshold.AllowLinkDemarcationthreshold = olmMeasurement.CumulatedLossAllowShorterLink;
        }

        /// <summary>
        /// Method to Build Demarcation Loss 
        /// </summary>
        /// <param name="measurementThreshold">MeasurementThreshold</param>
        /// <param name="identifier"> identifier</param>
        /// <returns>Demarcation Loss </returns>
        private static ThresholdItem BuildDemarcationLoss(BasicThreshold measurementThreshold, string identifier)
        {
            // The apply flag is false when CumulatedLoss is null; the loss then shows its default.
            var loss = new Field(string.Empty, measurementThreshold.CumulatedLoss?.Applicable ?? false, false);
            var fieldLoss = GetLossDemarcationField(measurementThreshold);
            return ThresholdsInformation.CreateThresholdItem(Resources.DemarcationLoss, loss, fieldLoss, null, null, identifier);
        }

        /// <summary>
        /// Method to Get LossDemarcation Field
        /// </summary>
        /// <param name="measurementThreshold">Measurement Threshold</param>
        /// <returns>RangeField</returns>
        private static RangeField GetLossDemarcationField(BasicThreshold measurementThreshold)
        {
            // Loss is shown with 1 decimal in dB, in a range of 0 to 5 dB, with a default of 5 (also shown when no
            // demarcation loss is stored).
            return new RangeField(string.Empty, string.Empty, measurementThreshold.CumulatedLoss?.Fail ?? 5, "dB", 1, 0.0, 5, 5);
        }

        /// <summary>
        /// Method to Build Demarcation Length
        /// </summary>
        /// <param name="measurementThreshold">MeasurementThreshold</param>
        /// <param name="olmMeasurement">Olm Measurement</param>
        /// <param name="identifier"> identifier</param>
        /// <returns>Demarcation Length </returns>
        private static ThresholdItem BuildDemarcationLength(BasicThreshold measurementThreshold, Olm.OlmMeasurement olmMeasurement, string identifier)
        {
            var length = new Field(string.Empty, measurementThreshold.CumulatedLoss?.Applicable ?? false, false);
            // Length limits are in metres, 20 to 1000 with a default of 20, and 20 m is also used
            // when there is no measurement.
            var fieldLength = GetLengthDemarcationField(20, 1000, 20, olmMeasurement?.CumulatedLossDistance ?? 20);
            return ThresholdsInformation.CreateThresholdItem(Resources.Length, length, fieldLength, null, null, identifier);
        }

        /// <summary>
        /// Method to get LengthDemarcation Field
        /// </summary>
        /// <param name="demarcationLossMinFailValue">default minFail value for length as 20m</param>
        /// <param name="demarcationLossMaxFailValue">default maxFail value for length as 1000m</param>
        /// <param name="demarcationLossDefaultValue">default value for length as 20m</param>
        /// <param name="distance">  Distance</param>
        /// <returns>RangeField</returns>
        private static RangeField GetLengthDemarcationField(double demarcationLossMinFailValue, double demarcationLossMaxFailValue, double demarcationLossDefaultValue, double distance)
        {
            // All values are converted from metres to the report's distance unit, so the range and
            // the value are shown in that unit.
            var reportSettingsDistUnit = OfmServiceRepository.ApplicationSetting.DistanceUnit;
            var distancePrecision = OfmUnitConversion.GetNoOfSignificantDigitsForLinkLength(distance.ToUnit(Unit.m, reportSettingsDistUnit));
            var minFailPrecision = OfmUnitConversion.GetNoOfSignificantDigitsForLinkLength(demarcationLossMinFailValue.ToUnit(Unit.m, reportSettingsDistUnit));
            var maxFailPrecision = OfmUnitConversion.GetNoOfSignificantDigitsForLinkLength(demarcationLossMaxFailValue.ToUnit(Unit.m, reportSettingsDistUnit));

            return new RangeField(
                string.Empty,
                string.Empty,
                distance.ToUnit(Unit.m, reportSettingsDistUnit),
                reportSettingsDistUnit.ToString(),
            distancePrecision,
            demarcationLossMinFailValue.ToUnit(Unit.m, reportSettingsDistUnit),
            demarcationLossMaxFailValue.ToUnit(Unit.m, reportSettingsDistUnit),
            demarcationLossDefaultValue.ToUnit(Unit.m, reportSettingsDistUnit),
                maxFailPrecision,
                minFailPrecision);
        }

        /// <summary>
        /// Method to update DemarcationThresholds
        /// </summary>
        /// <param name="measurement">Measurement</param>
        /// <param name="olmMeasurement">Olm measurement</param>
        /// <param name="modifiedThresholdItems">Modified ThresholdItem Collection </param>
        public static void UpdateDemarcationThresholds
            (IMeasurement measurement, OlmMeasurement olmMeasurement, ThresholdItemCollection modifiedThresholdItems)
        {
            // Either null-conditional may yield null; the code below then sets no thresholds, but
            // the allow-shorter-link flag is still applied.
            var basicThresholds = olmMeasurement?.Thresholds?.Otdr;
            ThresholdsInformation.AddBasicThresholds(measurement, basicThresholds);
            var demarcationThreshold = modifiedThresholdItems as DemarcationThresholdItemCollection;

            if (olmMeasurement != null)
            {
                if (demarcationThreshold != null)
                {
                    if (demarcationThreshold.AllowLinkDemarcationthreshold != null)
                    {
                        // A null flag means it was not edited, and the measurement's stored value
                        // is kept.
                        olmMeasurement.CumulatedLossAllowShorterLink = (bool)demarcationThreshold.AllowLinkDemarcationthreshold;
                    }
                }

                // This return skips only the threshold loop; the allow-shorter-link flag was
                // already written above.
                if (basicThresholds == null) return;
                {
                    foreach (BasicThreshold threshold in basicThresholds)
                    {
                        // Only items tagged with this measurement's identifier are applied; items
                        // from other measurements in the same collection are skipped.
                        string identifier = measurement.MeasurementWindowInfo.MeasurementId.DisplayValue + measurement.TestFile.FileName;

                        foreach (
                            ThresholdItem outerItem in modifiedThresholdItems.Where(
                                item => item.Identifier != null && ((string)item.Identifier).Equals(identifier)))
                        {

                            if (outerItem.Name.Equals(Resources.Length))
                            {
                                // Converts the edited length from the report unit back to metres,
                                // the unit in which CumulatedLossDistance is stored.
                                olmMeasurement.CumulatedLossDistance = ((double)((Field)outerItem.FailValue).Value).ToUnit(
                                        OfmServiceRepository.ApplicationSetting.DistanceUnit, Unit.m);
                            }
                            else if (outerItem.Name.Equals(Resources.DemarcationLoss))
                            {
                                // The result is assigned back, so a missing CumulatedLoss is
                                // replaced before it is updated.
                                threshold.CumulatedLoss = ThresholdsInformation.CreateIfThresholdValueIsNull(threshold.CumulatedLoss);
                                ThresholdsInformation.UpdateThresholdItem(threshold.CumulatedLoss, (bool)((Field)outerItem.IsApply).Value, (double)((Field)outerItem.FailValue).Value);
                            }
                        }
                    }
                }
            }
        }
    }
}
