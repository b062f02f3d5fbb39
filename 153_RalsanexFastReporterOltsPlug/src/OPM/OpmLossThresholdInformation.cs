/*
 * Turns the threshold sets stored in OPM, OPM MF and PPM1 optical results into
 * ThresholdItemCollection rows for a threshold grid, and writes grid edits and standard choices
 * back into those sets. BuildThresholdInformation reads the result's ThresholdSet and calls the
 * builders for wavelength loss, length, dynamic link, cabling and network application thresholds;
 * their call order sets the order of rows. Every row carries the same identifier, made from the
 * measurement id and the test file name. The cabling, dynamic link and network application
 * builders, and the radio button and Modify methods, also change the measurement's ThresholdSet in
 * place, so the grid and the stored result stay in step. ApplyPolarityThreshold is separate: it
 * sets polarity and overall verdicts from the expected and actual connectors.
 */
namespace Ralsanex.FastReporter.OltsPlug.OPM
{
    using Classes;
    using Com.Dorlerex.Models.Core;
    using Com.Dorlerex.Models.Opm;
    using Ralsanex.FastReporter.Common.UI.Controls;
    using Ralsanex.FastReporter.ContractLayer;
    using Ralsanex.FastReporter.ContractLayer.Enums;
    using Ralsanex.FastReporter.ContractLayer.Interfaces;
    using Ralsanex.FastReporter.Olts.OPM;
    using Ralsanex.FastReporter.OltsPlug.PPM1;
    using Ralsanex.Kernos;
    using Ralsanex.Kernos.Optical;
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using Convert = System.Convert;
    using Verdict = Com.Dorlerex.Models.Core.Verdict;
    using FiberType = Com.Dorlerex.Models.Core.FiberType;

    /// <summary>
    /// Static class to retrieve and set loss threshold information from .olts stream reader OPM and OPM MF measurements
    /// </summary>
    internal static class OpmLossThresholdInformation
    {
        /// <summary>
        /// Lower bound of the range for the maximum and minimum loss rows, in dB.
        /// </summary>
        private const double MinInsertionLoss = 0;
        /// <summary>
        /// Upper bound of the range for the maximum and minimum loss rows, and for the network
        /// application maximum link loss row, in dB.
        /// </summary>
        private const double MaxInsertionLoss = 60;
        /// <summary>
        /// Fiber attenuation value, in dB/km, used when a threshold has no value, and the range
        /// default of the attenuation row.
        /// </summary>
        private const double MaxAttenuation = 1;
        /// <summary>
        /// Upper bound of the fiber attenuation row's range, in dB/km; the lower bound is 0.
        /// </summary>
        private const double MaxAttenuationValue = 5;
        /// <summary>
        /// Connector loss in dB used when a stored threshold has no value, and when dynamic link
        /// connector thresholds are created or reset.
        /// </summary>
        private const double ConnectorLossValue = 0.75;
        /// <summary>
        /// Splice loss in dB used when a stored threshold has no value, and when dynamic link
        /// splice thresholds are created or reset.
        /// </summary>
        private const double SpliceLossValue = 0.3;
        /// <summary>
        /// Minimum loss value and range default for rows built from measurement wavelengths when no
        /// OPM thresholds are stored.
        /// </summary>
        private const double DefaultMinValue = 0;
        /// <summary>
        /// Maximum loss value and range default for rows built from measurement wavelengths when no
        /// OPM thresholds are stored.
        /// </summary>
        private const double DefaultMaxValue = 2;
        /// <summary>
        /// Maximum link length in metres used when the stored set has no maximum, and as the range
        /// default of that row. Also the length of a new maximum switched on in the grid.
        /// </summary>
        private const double DefaultMaximumLinkLength = 2000;
        /// <summary>
        /// Minimum link length in metres used for the default minimum row and for a new minimum
        /// switched on in the grid.
        /// </summary>
        private const double DefaultMinimumLinkLength = 0;

        /// <summary>
        /// Builds the threshold information.
        /// </summary>
        /// <param name="measurement">The measurement.</param>
        /// <returns>ThresholdItemCollection.</returns>
        public static ThresholdItemCollection BuildThresholdInformation(IMeasurement measurement)
        {
            // An empty collection is returned on each early exit, so callers always get a
            // collection, never null.
            var lossThresholdItemCollection = new ThresholdItemCollection();

            var opticalMeasurement = measurement.MeasurementReaderObject as OpticalMeasurement;
            // The id's display value is joined to the file name, so rows from the same id in
            // different files get different identifiers.
            var identifier = measurement.MeasurementWindowInfo.MeasurementId.DisplayValue + measurement.TestFile.FileName;
            // Only these two measurement types get the link loss names on the min/max loss rows;
            // all others get the plain loss names.
            var isOpmMfMeasurement = measurement is OpmLossMeasurement || measurement is OpmLossBidirMeasurement;

            // A reader object that is not an OpticalMeasurement yields no rows.
            if (opticalMeasurement == null)
            {
                return lossThresholdItemCollection;
            }

            // The conditional access gives a null set when the result is not an OpmResult or holds
            // no threshold set.
            var thresholdSet = (opticalMeasurement.Measurement as OpmResult)?.OpmResultData.ThresholdSet;
            var opmResult = (OpmResult)opticalMeasurement.Measurement;
            // A PPM1 measurement without stored OPM thresholds is handed to the PPM1 builder, and
            // its rows are the only ones returned.
            if (thresholdSet == null || thresholdSet.OpmThresholds == null)
            {
                if (measurement is Ppm1Measurement)
                {
                    Ppm1LossThresholdInformation.SetThresholdValueForPpm1(opmResult, lossThresholdItemCollection, identifier);
                    return lossThresholdItemCollection;
                }
            }

            // Past this point a missing set means no rows for non-PPM1 measurements.
            if (thresholdSet == null)
            {
                return lossThresholdItemCollection;
            }

            // True when the set holds length thresholds and none of the network application,
            // dynamic link or cabling thresholds.
            var isLengthThresholdNotPresent = thresholdSet.LengthThresholds != null && thresholdSet.NetworkAppThresholds == null && thresholdSet.DynamicLinkThresholds == null &&
                                              thresholdSet.CablingThresholds == null;
            // In the length-only case OpmThresholds is null, so the last argument is true and loss
            // rows come from the measurement wavelengths with default values.
            if ((thresholdSet.OpmThresholds != null) || isLengthThresholdNotPresent)
            {
                BuildWavelengthDependentThresholds(thresholdSet, opmResult, measurement is Ppm1Measurement, lossThresholdItemCollection, identifier, isOpmMfMeasurement, thresholdSet.OpmThresholds == null);
            }

            // Length rows are skipped when a cabling standard is present. A network application
            // standard makes the maximum length row applied by default and drops the default
            // minimum row.
            if (thresholdSet.CablingThresholds == null)
            {
                BuildLengthThresholds(opticalMeasurement, lossThresholdItemCollection, identifier, thresholdSet.NetworkAppThresholds != null);
            }

            if (thresholdSet.DynamicLinkThresholds != null)
            {
                // Each dynamic link entry adds five rows and may write a value back to the set.
                BuildDynamicLinkThresholds(opticalMeasurement, identifier, lossThresholdItemCollection);
            }

            if (thresholdSet.CablingThresholds != null)
            {
                // Each cabling entry adds five rows, and test cord thresholds missing from the set
                // are created there.
                BuildCablingThresholds(opticalMeasurement, identifier, lossThresholdItemCollection);
            }

            if (thresholdSet.NetworkAppThresholds != null)
            {
                // Network application rows come last, one maximum link loss row per stored
                // wavelength.
                BuildNetworkApplicationThresholds(opticalMeasurement, identifier, lossThresholdItemCollection);
            }

            return lossThresholdItemCollection;
        }

        /// <summary>
        /// Builds the network application thresholds.
        /// </summary>
        /// <param name="opticalMeasurement">The optical measurement.</param>
        /// <param name="identifier">The identifier.</param>
        /// <param name="lossThresholdItemCollection">The Loss threshold item collection.</param>
        public static void BuildNetworkApplicationThresholds(OpticalMeasurement opticalMeasurement, string identifier, ThresholdItemCollection lossThresholdItemCollection, StandardThreshold[] standardThresholds = null, FiberType? fiberType = null, string networkApplicationStandardName = "")
        {
            // Nullable Equals is false for a null fiber type, so only a known PM or MFD fiber type
            // makes the method return without adding rows.
            if (fiberType.Equals(FiberType.PmFiber) || fiberType.Equals(FiberType.MfdFiber))
            {
                return;
            }

            // The cast needs the measurement to be an OpmResult.
            var opmResultData = (OpmResult)opticalMeasurement.Measurement;
            var networkAppThresholds = opmResultData.OpmResultData.ThresholdSet.NetworkAppThresholds;

            // The standard override runs only when a fiber type, a non-empty standard name and a
            // standards array are all given; otherwise the stored network application thresholds
            // are used.
            if (fiberType.HasValue && !networkApplicationStandardName.Equals(string.Empty) && standardThresholds != null)
            {
                // A standard matches on its name and on its fiber type text, compared with the
                // enum's ToString. If several match, the last one wins, since each replaces the
                // set's thresholds and name.
                foreach (var std in standardThresholds.Where(standard => standard.Name.Equals(networkApplicationStandardName) && standard.FiberType.Equals(fiberType.ToString())))
                {
                    networkAppThresholds = opmResultData.OpmResultData.ThresholdSet.NetworkAppThresholds = std.NetworkAppThresholds;

                    opmResultData.OpmResultData.ThresholdSet.Name = networkApplicationStandardName;
                }
            }

            // With no stored and no matching thresholds there is nothing to show.
            if (networkAppThresholds == null)
            {
                return;
            }

            foreach (var networkAppThreshold in networkAppThresholds)
            {
                // The formatted length holds text such as "1310 nm"; removing "nm" and trimming
                // leaves "1310", which is parsed with the invariant culture so the decimal point
                // does not depend on the current culture.
                var wavelength = Convert.ToDouble(networkAppThreshold.Wavelength.Formatted.Length.Replace("nm", string.Empty).Trim(), CultureInfo.InvariantCulture);

                // 2 dB is the value used when the threshold has no maximum value, and the row's
                // range default.
                CreateMinMaxThresholdItemForNetworkApplicationThresholds(lossThresholdItemCollection, wavelength, networkAppThreshold, 2, identifier);
            }
        }

        /// <summary>
        /// Creates the minimum maximum threshold item for network application thresholds.
        /// </summary>
        /// <param name="lossThresholdItemCollection">The Loss threshold item collection.</param>
        /// <param name="wavelength">The wavelength.</param>
        /// <param name="networkApplicationThreshold">network application threshold.</param>
        /// <param name="defaultValueMax">The default value maximum.</param>
        /// <param name="identifier">The identifier.</param>
        private static void CreateMinMaxThresholdItemForNetworkApplicationThresholds(ThresholdItemCollection lossThresholdItemCollection, double wavelength, NetAppStd networkApplicationThreshold, double defaultValueMax, string identifier)
        {
            // A missing maximum gives an unapplied row at the default value; the default apply
            // state is true. The range is 0 to 60 dB with two digits.
            lossThresholdItemCollection.Add(CreateThresholdItem(Properties.Resource.MaximumLinkLoss, wavelength, networkApplicationThreshold?.Max?.Applied ?? false, true, "MaximumLoss", networkApplicationThreshold?.Max?.Value ?? defaultValueMax, "dB", 2, 0, MaxInsertionLoss, defaultValueMax, identifier));
        }

        /// <summary>
        /// Builds the cabling thresholds.
        /// </summary>
        /// <param name="opticalMeasurement">The optical measurement.</param>
        /// <param name="identifier">The identifier.</param>
        /// <param name="lossThresholdItemCollection">The Loss threshold item collection.</param>
        public static void BuildCablingThresholds(OpticalMeasurement opticalMeasurement, string identifier, ThresholdItemCollection lossThresholdItemCollection, StandardThreshold[] standardThresholds = null, FiberType? fiberType = null, string cablingStandardName = "")
        {
            // The cast needs the measurement to be an OpmResult with a threshold set.
            var opmResultData = (OpmResult)opticalMeasurement.Measurement;
            var cablingThresholds = opmResultData.OpmResultData.ThresholdSet.CablingThresholds;

            // Same override as for network application thresholds: the last standard matching name
            // and fiber type replaces the stored cabling thresholds and the set name.
            if (fiberType.HasValue && !cablingStandardName.Equals(string.Empty) && standardThresholds != null)
            {
                foreach (var std in standardThresholds.Where(standard => standard.Name.Equals(cablingStandardName) && standard.FiberType.Equals(fiberType.ToString())))
                {
                    cablingThresholds = opmResultData.OpmResultData.ThresholdSet.CablingThresholds = std.CablingThreshold;

                    opmResultData.OpmResultData.ThresholdSet.Name = cablingStandardName;
                }
            }

            // Each wavelength entry gets five rows in the same order: attenuation, splice,
            // connector, test cord to FUT, test cord to test cord. Each builder's result is
            // written back into the entry.
            foreach (var cablingThreshold in cablingThresholds)
            {
                cablingThreshold.Attenuation = BuildMaximumAttenuation(lossThresholdItemCollection, cablingThreshold.Attenuation, identifier, cablingThreshold.Wavelength.Formatted.Length);
                cablingThreshold.SpliceLoss = BuildSpliceLoss(lossThresholdItemCollection, cablingThreshold.SpliceLoss, identifier);
                cablingThreshold.ConnectorLoss = BuildConnectorLoss(Properties.Resource.ConnectorLoss, lossThresholdItemCollection, cablingThreshold.ConnectorLoss, identifier);
                cablingThreshold.TestCordToDut = BuildTestCordLoss(lossThresholdItemCollection, cablingThreshold.TestCordToDut, identifier, Properties.Resource.TestCordToFut);
                cablingThreshold.TestCordToTestCord = BuildTestCordLoss(lossThresholdItemCollection, cablingThreshold.TestCordToTestCord, identifier, Properties.Resource.TestCordToTestCord);
            }
        }

        /// <summary>
        /// Builds the test cord loss.
        /// </summary>
        /// <param name="lossThresholdItemCollection">The Loss threshold item collection.</param>
        /// <param name="threshold">The threshold.</param>
        /// <param name="identifier">The identifier.</param>
        /// <param name="thresholdName">Name of the threshold.</param>
        private static Threshold BuildTestCordLoss(ThresholdItemCollection lossThresholdItemCollection, Threshold threshold, string identifier, string thresholdName)
        {
            // With no stored threshold the test cord row is applied with 0.3 dB, unlike the
            // connector and splice rows, which then default to not applied.
            var isApply = true;
            var thresholdValue = 0.3;
            if (threshold != null)
            {
                isApply = threshold.Applied;

                // An applied threshold with no value keeps the 0.3 dB default value but takes its
                // stored apply state.
                if (threshold.Value.HasValue)
                {
                    thresholdValue = threshold.Value.Value;
                }
            }

            // A missing test cord threshold is created here and returned, so the caller stores it
            // in the cabling entry. Later edits then have an object to change.
            if (threshold == null)
            {
                // The threshold is built from the 0.3 default and true by the shared OPM/PPM
                // helper.
                threshold = OpmPpm1ThresholdInformation.CreateOpmPpmLossThreshold(thresholdValue, true);
            }

            var isApplyField = new Field("IsApply", isApply, false);
            // The range is -5 to 5 dB with 0.3 dB as default, shared with the splice and connector
            // rows.
            var failRangeField = BuildRangeFieldForSpliceConnectorLoss(thresholdName, thresholdValue, 0.3);

            // The row has no wavelength, and CreateLengthThresholdItem puts the Custom_File
            // resource text in its second slot.
            lossThresholdItemCollection.Add(CreateLengthThresholdItem(thresholdName, identifier, isApplyField, failRangeField));
            return threshold;
        }

        /// <summary>
        /// Builds the dynamic link thresholds.
        /// </summary>
        /// <param name="opticalMeasurement">The optical measurement.</param>
        /// <param name="identifier">The identifier.</param>
        /// <param name="lossThresholdItemCollection">The Loss threshold item collection.</param>
        private static void BuildDynamicLinkThresholds(OpticalMeasurement opticalMeasurement, string identifier, ThresholdItemCollection lossThresholdItemCollection)
        {
            // Reads the dynamic link thresholds stored on the OpmResult; the measurement must be
            // one.
            var dynamicLinkThresholds = ((OpmResult)opticalMeasurement.Measurement).OpmResultData.ThresholdSet.DynamicLinkThresholds;
            if (dynamicLinkThresholds == null)
            {
                return;
            }

            foreach (var dynamicLinkThreshold in dynamicLinkThresholds)
            {
                // Per wavelength entry: attenuation, splice, connector, first connector and last
                // connector rows, in this order. The builders return the threshold they were
                // given, so null entries stay null here.
                dynamicLinkThreshold.Attenuation = BuildMaximumAttenuation(lossThresholdItemCollection, dynamicLinkThreshold.Attenuation, identifier, dynamicLinkThreshold.Wavelength.Formatted.Length);
                dynamicLinkThreshold.SpliceLoss = BuildSpliceLoss(lossThresholdItemCollection, dynamicLinkThreshold.SpliceLoss, identifier);
                dynamicLinkThreshold.ConnectorLoss = BuildConnectorLoss(Properties.Resource.ConnectorLoss, lossThresholdItemCollection, dynamicLinkThreshold.ConnectorLoss, identifier);
                dynamicLinkThreshold.FirstConnectorLoss = BuildConnectorLoss(Properties.Resource.Connector_First, lossThresholdItemCollection, dynamicLinkThreshold.FirstConnectorLoss, identifier);
                dynamicLinkThreshold.LastConnectorLoss = BuildConnectorLoss(Properties.Resource.Connector_Last, lossThresholdItemCollection, dynamicLinkThreshold.LastConnectorLoss, identifier);
            }
        }

        /// <summary>
        /// Sets the wavelengths count for Dynamic Thresholds on radio button change.
        /// </summary>
        /// <param name="opticalMeasurementData">The optical measurement data.</param>
        public static void SetThresholdValueForDynamicThresholdsOnRadioButtonChange(OpmResult opticalMeasurementData)
        {
            // Index of the next free slot in the new array.
            var index = 0;
            var wavelength = string.Empty;
            // NoOfWavelength counts distinct formatted wavelengths, so the array has exactly one
            // slot per wavelength the loop below keeps.
            var wavelengthCount = NoOfWavelength(opticalMeasurementData, wavelength);
            var seenWavelengths = new HashSet<string>();

            // Replaces any dynamic link thresholds already stored; earlier values and apply states
            // are lost.
            opticalMeasurementData.OpmResultData.ThresholdSet.DynamicLinkThresholds = new DynamicLinkThreshold[wavelengthCount];

            // The Where filter keeps only the first measurement at each wavelength, wherever it
            // occurs. Each kept wavelength gets one slot, filled in measurement order.
            foreach (var data in opticalMeasurementData.OpmResultData.Measurements.Where(data => seenWavelengths.Add(data.Wavelength.Formatted.Length)))
            {
                wavelength = data.Wavelength.Formatted.Length;

                // The new entry shares the measurement's Wavelength object.
                var lossThresholdData = new DynamicLinkThreshold { Wavelength = data.Wavelength };

                // Attenuation is applied at 1 dB/km.
                lossThresholdData.Attenuation = SetThresholdDefaultValueForMaxAttenuation(lossThresholdData.Attenuation, MaxAttenuation, true);
                // First and last connector loss start not applied, splice and connector loss start
                // applied. The values are 0.75 dB for connectors and 0.3 dB for splices, formatted
                // as "0.75 dB" and "0.30 dB".
                lossThresholdData.LastConnectorLoss = SetThresholdDefaultValue(lossThresholdData.LastConnectorLoss, false, ConnectorLossValue);
                lossThresholdData.SpliceLoss = SetThresholdDefaultValue(lossThresholdData.SpliceLoss, true, SpliceLossValue);
                lossThresholdData.ConnectorLoss = SetThresholdDefaultValue(lossThresholdData.ConnectorLoss, true, ConnectorLossValue);
                lossThresholdData.FirstConnectorLoss = SetThresholdDefaultValue(lossThresholdData.FirstConnectorLoss, false, ConnectorLossValue);
                lossThresholdData.LastConnectorLoss = SetThresholdDefaultValue(lossThresholdData.LastConnectorLoss, false, ConnectorLossValue);

                // Slots are filled in the order each wavelength first appears.
                opticalMeasurementData.OpmResultData.ThresholdSet.DynamicLinkThresholds[index++] = lossThresholdData;
            }
        }

        /// <summary>
        /// Counts distinct formatted wavelengths. The Where skips a measurement equal to the last
        /// one that passed, because the lambda reads the wavelength variable the loop body changes,
        /// but the set removes every other repeat. Example: 1310, 1310, 1550, 1310 lets 1310, 1550,
        /// 1310 through, and the set {1310, 1550} gives 2.
        /// </summary>
        private static int NoOfWavelength(OpmResult opticalMeasurementData, string wavelength)
        {
            // Callers pass an empty string, so the first measurement always passes the filter.
            HashSet<string> set = new HashSet<string>();

            foreach (var data in opticalMeasurementData.OpmResultData
            .Measurements.Where(data => !wavelength.Equals(data.Wavelength.Formatted.Length)))
            {
                wavelength = data.Wavelength.Formatted.Length;
                set.Add(data.Wavelength.Formatted.Length);
            }


            // Zero when there are no measurements, which gives empty threshold arrays.
            return set.Count;

        }

        /// <summary>
        /// Builds the connector loss.
        /// </summary>
        /// <param name="lossThresholdItemCollection">The Loss threshold item collection.</param>
        /// <param name="threshold">The threshold.</param>
        /// <param name="identifier">The identifier.</param>
        /// <param name="thresholdName">Name of the threshold.</param>
        private static Threshold BuildConnectorLoss(string thresholdName, ThresholdItemCollection lossThresholdItemCollection, Threshold threshold, string identifier)
        {
            // With no stored threshold the connector row is shown not applied at 0.75 dB.
            bool isApply;
            var thresholdValue = 0.75;
            if (threshold != null)
            {
                isApply = threshold.Applied;

                // An applied threshold with no value keeps the 0.75 dB default value.
                if (threshold.Value.HasValue)
                {
                    thresholdValue = threshold.Value.Value;
                }
            }
            else
            {
                isApply = false;
            }

            var isApplyField = new Field("IsApply", isApply, false);
            // thresholdName lets the same builder serve the connector, first connector and last
            // connector rows.
            var failRangeField = BuildRangeFieldForSpliceConnectorLoss(thresholdName, thresholdValue, ConnectorLossValue);

            lossThresholdItemCollection.Add(CreateLengthThresholdItem(thresholdName, identifier, isApplyField, failRangeField));
            // The threshold is returned as given, so a missing connector threshold stays missing
            // in the set.
            return threshold;
        }

        /// <summary>
        /// Builds the splice loss.
        /// </summary>
        /// <param name="lossThresholdItemCollection">The Loss threshold item collection.</param>
        /// <param name="threshold">The threshold.</param>
        /// <param name="identifier">The identifier.</param>
        private static Threshold BuildSpliceLoss(ThresholdItemCollection lossThresholdItemCollection, Threshold threshold, string identifier)
        {
            // With no stored threshold the splice row is shown not applied at 0.3 dB.
            bool isApply;
            var thresholdValue = SpliceLossValue;
            if (threshold != null)
            {
                isApply = threshold.Applied;

                if (threshold.Value.HasValue)
                {
                    thresholdValue = threshold.Value.Value;
                }
            }
            else
            {
                isApply = false;
            }
            var isApplyField = new Field("IsApply", isApply, false);
            // The range is -5 to 5 dB with 0.3 dB as default.
            var failRangeField = BuildRangeFieldForSpliceConnectorLoss(Properties.Resource.SpliceLoss, thresholdValue, 0.3);

            lossThresholdItemCollection.Add(CreateLengthThresholdItem(Properties.Resource.SpliceLoss, identifier, isApplyField, failRangeField));
            // Returned unchanged, so the caller's write-back does not alter the set.
            return threshold;
        }

        /// <summary>
        /// Builds the maximum attenuation.
        /// </summary>
        /// <param name="lossThresholdItemCollection">The Loss threshold item collection.</param>
        /// <param name="attenuation">The attenuation.</param>
        /// <param name="identifier">The identifier.</param>
        /// <param name="wavelengthFormatted">The wavelength formatted.</param>
        private static Threshold BuildMaximumAttenuation(ThresholdItemCollection lossThresholdItemCollection, Threshold attenuation, string identifier, string wavelengthFormatted, bool isRadioButtonChange = false)
        {
            // The text "1550 nm" becomes 1550; the row is tied to this wavelength so grid edits
            // can be matched to one entry.
            var wavelength = Convert.ToDouble(wavelengthFormatted.Replace("nm", string.Empty).Trim(), CultureInfo.InvariantCulture);
            bool isApply;
            // Stays at 1 dB/km unless the stored threshold has a value.
            var thresholdValue = MaxAttenuation;
            if (attenuation != null)
            {
                isApply = attenuation.Applied;

                if (attenuation.Value.HasValue)
                {
                    thresholdValue = attenuation.Value.Value;
                }
            }
            else
            {
                isApply = false;
            }
            // The apply field's default is true, so resetting the row turns attenuation on.
            var isApplyField = new Field("IsApply", isApply, true);
            // Range 0 to 5 dB/km with two digits, default 1 dB/km.
            var failRangeField = new RangeField(Properties.Resource.FiberAttenuation, thresholdValue, "dB/km", 2, 0, MaxAttenuationValue, MaxAttenuation);

            // Unlike the splice and connector rows, this row carries its wavelength, the LessThen
            // comparator and the "nm" unit.
            var attenuationThreshold = new ThresholdItem(Properties.Resource.FiberAttenuation, string.Empty, isApplyField, failRangeField, null, wavelength, ThresholdComparator.LessThen, ThresholdType.Basic, false, "nm")
            {
                Identifier = identifier,
            };

            lossThresholdItemCollection.Add(attenuationThreshold);
            return attenuation;
        }

        /// <summary>
        /// Builds the range field for splice connector loss.
        /// </summary>
        /// <param name="fieldName">Name of the field.</param>
        /// <param name="thresholdValue">The threshold value.</param>
        /// <param name="defaultValue">The default value.</param>
        private static RangeField BuildRangeFieldForSpliceConnectorLoss(string fieldName, double thresholdValue, double defaultValue)
        {
            // Every splice, connector and test cord row has a -5 to 5 dB range with two
            // significant digits.
            return new RangeField(fieldName, thresholdValue, "dB", 2, -5, 5, defaultValue);
        }

        /// <summary>
        /// Build the wavelength based thresholds.
        /// </summary>
        /// <param name="thresholdSet">The thresholds.</param>
        /// <param name="opmResult">The opm result.</param>
        /// <param name="lossThresholdItemCollection">The loss threshold item collection.</param>
        /// <param name="identifier">The identifier.</param>
        /// <param name="isDefaultThreshold">isDefaultThreshold.</param>
        private static void BuildWavelengthDependentThresholds(ThresholdSet thresholdSet, OpmResult opmResult, bool isPpm1Measurement, ThresholdItemCollection lossThresholdItemCollection, string identifier, bool isOpmMfMeasurement, bool isDefaultThreshold = false)
        {
            // Stored OPM thresholds give one max/min pair per stored entry. Otherwise the pairs
            // come from the measurement wavelengths with default values.
            if (!isDefaultThreshold)
            {
                foreach (var threshold in thresholdSet.OpmThresholds)
                {
                    var wavelength = Convert.ToDouble(threshold.Wavelength.Formatted.Length.Replace("nm", string.Empty).Trim(), CultureInfo.InvariantCulture);
                    // 0 and 2 dB are the defaults unless the PPM1 helper replaces them.
                    double defaultValueMin = 0;
                    double defaultValueMax = 2;
                    if (isPpm1Measurement)
                    {
                        // For PPM1 the defaults come from the network standards for this
                        // wavelength; the invariant format turns 1310.0 into "1310".
                        Ppm1LossThresholdInformation.GetMinMaxAsPerNetworkStandards(opmResult, wavelength.ToString(CultureInfo.InvariantCulture), out defaultValueMin, out defaultValueMax);
                    }

                    CreateMinMaxThresholdItem(lossThresholdItemCollection, wavelength, threshold, defaultValueMin, defaultValueMax, identifier, isOpmMfMeasurement);
                }

                // The default branch below runs only when no OPM thresholds are stored.
                return;
            }

            {
                var wavelength = string.Empty;
                // Only a measurement equal to the last kept one is skipped, so a wavelength that
                // comes back later adds another pair. Example: 1310, 1550, 1310 gives three pairs,
                // while 1310, 1310, 1550 gives two.
                foreach (var opmMeasurement in opmResult.OpmResultData.Measurements.Where(opmMeasurement => !opmMeasurement.Wavelength.Formatted.Length.Equals(wavelength)))
                {
                    wavelength = opmMeasurement.Wavelength.Formatted.Length;
                    // An empty OpmThresholds has no Max or Min, so both rows are unapplied at 0
                    // and 2 dB.
                    CreateMinMaxThresholdItem(lossThresholdItemCollection, Convert.ToDouble(wavelength.Replace("nm", string.Empty).Trim(), CultureInfo.InvariantCulture), new OpmThresholds(), DefaultMinValue, DefaultMaxValue, identifier, isOpmMfMeasurement);
                }
            }
        }

        /// <summary>
        /// Builds the length thresholds.
        /// </summary>
        /// <param name="opticalMeasurement">The optical measurement.</param>
        /// <param name="lossThresholdItemCollection">The Loss threshold item collection.</param>
        /// <param name="identifier">The identifier.</param>
        /// <param name="isNetworkStandard">The is network standard.</param>
        /// <param name="networkApplicationStandardName">Name of the network application standard.</param>
        /// <param name="fiberType">Type of the fiber.</param>
        public static void BuildLengthThresholds(OpticalMeasurement opticalMeasurement, ThresholdItemCollection lossThresholdItemCollection, string identifier, bool isNetworkStandard, string networkApplicationStandardName = "", FiberType? fiberType = null, StandardThreshold[] standardThresholds = null)
        {
            // Needs an OpmResult with a threshold set; LengthThresholds itself may be null.
            var opmResult = (OpmResult)opticalMeasurement.Measurement;
            var lengthThreshold = opmResult.OpmResultData.ThresholdSet.LengthThresholds;

            // The length override matches on the standard name passed in, which
            // UpdateCablingAndNetworkThresholds fills with the cabling standard name. The last
            // match replaces the stored length thresholds, and the set's Name is left unchanged.
            if (fiberType.HasValue && !networkApplicationStandardName.Equals(string.Empty) && standardThresholds != null)
            {
                foreach (var std in standardThresholds.Where(standard => standard.Name.Equals(networkApplicationStandardName) && standard.FiberType.Equals(fiberType.ToString())))
                {
                    lengthThreshold = opmResult.OpmResultData.ThresholdSet.LengthThresholds = std.LengthThresholds;
                }
            }

            if (lengthThreshold != null)
            {
                // A stored maximum always gives an applied row, with its length in metres
                // converted to the display unit.
                if (lengthThreshold.Max != null)
                {
                    var failValueInMeter = lengthThreshold.Max.Length;
                    var isApplyField = new Field("IsApply", true, false);
                    var failRangeField = BuildRangeBuildForLengthThreshold(Properties.Resource.MaximumLinkLength, DefaultMaximumLinkLength, failValueInMeter);
                    lossThresholdItemCollection.Add(CreateLengthThresholdItem(Properties.Resource.MaximumLinkLength, identifier, isApplyField, failRangeField));
                }
                else
                {
                    // Without a stored maximum, the default 2000 m row is applied only for a
                    // network application standard.
                    lossThresholdItemCollection.Add(CreateDefaultMaximumLengthThreshold(identifier, isNetworkStandard));
                }

                // A stored minimum always gives an applied row.
                if (lengthThreshold.Min != null)
                {
                    var failValueInMeter = lengthThreshold.Min.Length;
                    var isApplyField = new Field("IsApply", true, false);
                    var failRangeField = BuildRangeBuildForLengthThreshold(Properties.Resource.MinimumLinkLength, DefaultMinimumLinkLength, failValueInMeter);
                    lossThresholdItemCollection.Add(CreateLengthThresholdItem(Properties.Resource.MinimumLinkLength, identifier, isApplyField, failRangeField));
                }
                else
                {
                    // For a network application standard no minimum row appears unless a minimum
                    // is stored.
                    if (!isNetworkStandard)
                    {
                        lossThresholdItemCollection.Add(CreateDefaultMinimumLengthThreshold(identifier));
                    }
                }
            }
            else
            {
                // With no length thresholds: a network application standard gets only an applied
                // 2000 m maximum row; otherwise there are unapplied maximum (2000 m) and minimum
                // (0 m) rows.
                if (isNetworkStandard)
                {
                    lossThresholdItemCollection.Add(CreateDefaultMaximumLengthThreshold(identifier, true));
                }
                else
                {
                    lossThresholdItemCollection.Add(CreateDefaultMaximumLengthThreshold(identifier));
                    lossThresholdItemCollection.Add(CreateDefaultMinimumLengthThreshold(identifier));
                }
            }
        }

        /// <summary>
        /// Creates the default minimum length threshold.
        /// </summary>
        /// <param name="identifier">The identifier.</param>
        private static ThresholdItem CreateDefaultMinimumLengthThreshold(string identifier)
        {
            // Not applied, value and default 0.
            var isApplyField = new Field("IsApply", false, false);
            var failRangeField = BuildRangeBuildForLengthThreshold(Properties.Resource.MinimumLinkLength, DefaultMinimumLinkLength, DefaultMinimumLinkLength);
            return CreateLengthThresholdItem(Properties.Resource.MinimumLinkLength, identifier, isApplyField, failRangeField);
        }

        /// <summary>
        /// Creates the default maximum length threshold.
        /// </summary>
        /// <param name="identifier">The identifier.</param>
        private static ThresholdItem CreateDefaultMaximumLengthThreshold(string identifier, bool isNetworkStandard = false)
        {
            // Value and default are both 2000 m; the apply state is the given flag, false unless
            // passed.
            var isApplyField = new Field("IsApply", isNetworkStandard, false);
            var failRangeField = BuildRangeBuildForLengthThreshold(Properties.Resource.MaximumLinkLength, DefaultMaximumLinkLength, DefaultMaximumLinkLength);
            return CreateLengthThresholdItem(Properties.Resource.MaximumLinkLength, identifier, isApplyField, failRangeField);
        }

        /// <summary>
        /// Builds the length threshold range field.
        /// </summary>
        /// <param name="rangeFieldName">Name of the range field.</param>
        /// <param name="defaultValue">default value.</param>
        /// <param name="value">The value.</param>
        private static RangeField BuildRangeBuildForLengthThreshold(string rangeFieldName, double defaultValue, double value)
        {
            // The shared current formatter is changed here: auto formatting is switched on and the
            // distance unit set from application settings. These settings stay on the formatter
            // after the call.
            var lengthFormatter = Ralsanex.Oltsx.OltsFormatter.CurrentFormatter;
            lengthFormatter.AutoFormatDistance = true;
            lengthFormatter.DistanceUnit = ServiceRepository.ApplicationSetting.DistanceUnit;
            var convertedValue = Convert.ToDouble(lengthFormatter.FormatDistance(value, false));
            // The digit count depends on the value and on the formatter's settings made above.
            var significantDigits = OltsFileProcessing.GetSignificantDigitForLinkLength(value, lengthFormatter);
            // The range is 0 to 40000 m, each end converted the same way, and the unit label comes
            // from the setting. The default value is passed on as given.
            return new RangeField(rangeFieldName, convertedValue, ServiceRepository.ApplicationSetting.DistanceUnit.ToString(), significantDigits, Convert.ToDouble(lengthFormatter.FormatDistance(0, false)), Convert.ToDouble(lengthFormatter.FormatDistance(40000, false)), defaultValue);
        }

        /// <summary>
        /// Creates the length threshold item.
        /// </summary>
        /// <param name="thresholdString">The threshold string.</param>
        /// <param name="identifier">The identifier.</param>
        /// <param name="applyForMaximumLinkLength">The apply for maximum link length.</param>
        /// <param name="rangeForMaximumLinkLengthFail">The range for maximum link length fail.</param>
        private static ThresholdItem CreateLengthThresholdItem(string thresholdString, string identifier, Field applyForMaximumLinkLength, RangeField rangeForMaximumLinkLengthFail)
        {
            // Used for length, splice, connector and test cord rows: no wavelength, the
            // comparator's default value, and the Custom_File resource text in the second
            // argument.
            return new ThresholdItem(thresholdString, Properties.Resource.Custom_File, applyForMaximumLinkLength, rangeForMaximumLinkLengthFail, null, null, default(ThresholdComparator), ThresholdType.Basic, false)
            {
                Identifier = identifier,
            };
        }

        /// <summary>
        /// Creates the minimum maximum threshold item.
        /// </summary>
        /// <param name="lossThresholdItemCollection">The Loss threshold item collection.</param>
        /// <param name="wavelength">The wavelength.</param>
        /// <param name="opmThreshold">The opm threshold.</param>
        /// <param name="defaultMinValue">The default minimum value.</param>
        /// <param name="defaultMaxValue">The default maximum value.</param>
        /// <param name="identifier">The identifier.</param>
        internal static void CreateMinMaxThresholdItem(ThresholdItemCollection lossThresholdItemCollection, double? wavelength, OpmThresholds opmThreshold, double defaultMinValue, double defaultMaxValue, string identifier, bool isOpmMfMeasurement)
        {
            // Link loss names for OPM MF, plain loss names for other measurements.
            var maxFieldName = isOpmMfMeasurement ? Properties.Resource.MaximumLinkLoss : Properties.Resource.MaximumLoss;
            var minFieldName = isOpmMfMeasurement ? Properties.Resource.MinimumLinkLoss : Properties.Resource.MinimumLoss;
            // The maximum row comes first and its apply default is true; a missing Max gives an
            // unapplied row at defaultMaxValue.
            lossThresholdItemCollection.Add(CreateThresholdItem(maxFieldName, wavelength, opmThreshold?.Max?.Applied ?? false, true, "MaximumLoss", opmThreshold?.Max?.Value ?? defaultMaxValue, "dB", 2, MinInsertionLoss, MaxInsertionLoss, defaultMaxValue, identifier));
            // The minimum row's apply default is false; both rows share the 0 to 60 dB range with
            // two digits.
            lossThresholdItemCollection.Add(CreateThresholdItem(minFieldName, wavelength, opmThreshold?.Min?.Applied ?? false, false, "MinimumLoss", opmThreshold?.Min?.Value ?? defaultMinValue, "dB", 2, MinInsertionLoss, MaxInsertionLoss, defaultMinValue, identifier));
        }

        /// <summary>
        /// Gets the threshold values for opm.
        /// </summary>
        /// <param name="data">The data.</param>
        /// <param name="isDefaultMaxApply">if set to <c>true</c> [is default maximum apply].</param>
        private static OpmThresholds GetThresholdValuesForOpm(OpmMeasurement data, bool isDefaultMaxApply = true)
        {
            // Builds one OPM threshold entry for the measurement's wavelength.
            var lossThresholdData = new OpmThresholds();
            // A new Wavelength copies the formatted length and value, so the entry does not share
            // the measurement's Wavelength object.
            var wavelength = new Wavelength { Formatted = new FormattedWavelength { Length = data.Wavelength.Formatted.Length }, Value = data.Wavelength.Value };
            // The shared helper fills the entry with 2 dB as maximum and 0 dB as minimum;
            // isDefaultMaxApply is passed on.
            OpmPpm1ThresholdInformation.GetThresholdValuesForOpmPpm(lossThresholdData, wavelength, DefaultMaxValue, DefaultMinValue, isDefaultMaxApply);
            return lossThresholdData;
        }

        /// <summary>
        ///     Creates the thresholds based on measurement wavelengths.
        /// </summary>
        /// <param name="opticalMeasurement">The optical measurement.</param>
        /// <returns>ThresholdSet.</returns>
        private static ThresholdSet CreateThresholdSet(OpticalMeasurement opticalMeasurement)
        {
            // Only OpmThresholds is set. It is sized to the distinct wavelength count, and its
            // slots stay null until the caller fills them.
            var thresholdSet = new ThresholdSet();
            var wavelengthCount = NoOfWavelength((OpmResult)opticalMeasurement.Measurement,string.Empty);

            thresholdSet.OpmThresholds = new OpmThresholds[wavelengthCount];
            return thresholdSet;
        }

        /// <summary>
        /// Creates the threshold item.
        /// </summary>
        /// <param name="thresholdName">Name of the threshold.</param>
        /// <param name="wavelength">The wavelength.</param>
        /// <param name="isApply">The is apply.</param>
        /// <param name="defaultIsApply">The default is apply.</param>
        /// <param name="failFieldName">Name of the fail field.</param>
        /// <param name="failValue">The fail value.</param>
        /// <param name="unit">The unit.</param>
        /// <param name="significantDigits">The significant digits.</param>
        /// <param name="failMinValue">The fail minimum value.</param>
        /// <param name="failMaxValue">The fail maximum value.</param>
        /// <param name="defaultFailValue">The default fail value.</param>
        /// <param name="identifier">The identifier.</param>
        private static ThresholdItem CreateThresholdItem(string thresholdName, double? wavelength, bool isApply, bool defaultIsApply, string failFieldName, double failValue, string unit, ushort significantDigits, double failMinValue, double failMaxValue, double defaultFailValue, string identifier)
        {
            // Shared builder for wavelength-tagged rows; isApply is the current state and
            // defaultIsApply the state a reset goes back to.
            var isApplyField = new Field("IsApply", isApply, defaultIsApply);
            // The range field's name is given by the caller, so the rows built here can tell
            // maximum and minimum apart.
            var maxField = new RangeField(failFieldName, failValue, unit, significantDigits, failMinValue, failMaxValue, defaultFailValue);
            return new ThresholdItem(thresholdName, string.Empty, isApplyField, maxField, null, wavelength, ThresholdComparator.LessThen, ThresholdType.Basic, false, "nm")
            {
                Identifier = identifier,
            };
        }

        /// <summary>
        /// Applies the polarity threshold.
        /// </summary>
        /// <param name="opmResultData">The opm result data.</param>
        internal static void ApplyPolarityThreshold(OpmResultData opmResultData)
        {
            // Missing expected connectors count as an unspecified polarity.
            PolarityType expected = opmResultData.Connectors.ExpectedConnectors?.PolarityType ?? PolarityType.Unspecified;
            // Without actual connectors, polarity is not judged and the overall status is left as
            // it is.
            if (opmResultData.Connectors.ActualConnectors != null)
            {
                var actual = opmResultData.Connectors.ActualConnectors.PolarityType;
                // Unspecified expected polarity means no verdict, and the overall status is left
                // alone.
                if (expected.Equals(PolarityType.Unspecified))
                {
                    opmResultData.Connectors.PolarityStatus = Verdict.None;
                    return;
                }

                // A mismatch fails both the polarity and the whole result, whatever the status was
                // before.
                if (!expected.Equals(actual))
                {
                    opmResultData.Connectors.PolarityStatus = Verdict.Fail;
                    opmResultData.Status = Verdict.Fail;

                    return;
                }

                // A match makes the result Pass only if it had no verdict yet, so an existing Fail
                // is kept.
                opmResultData.Connectors.PolarityStatus = Verdict.Pass;
                if (opmResultData.Status == Verdict.None)
                {
                    opmResultData.Status = Verdict.Pass;
                }
            }
            else
            {
                opmResultData.Connectors.PolarityStatus = Verdict.None;
            }
        }

        /// <summary>
        /// Used to modify the length thresholds of OPM length(add, modify, delete) threshold values from the Grid.
        /// </summary>
        /// <param name="e">The e.</param>
        /// <param name="thresholdSet">The threshold set.</param>
        /// <param name="thresholdItem">The threshold item.</param>
        public static void ModifyOpmLengthThresholds(ThresholdItemChangedEventArgs e, ThresholdSet thresholdSet, ThresholdItem thresholdItem)
        {
            // A missing length threshold object is created first, so a grid edit always has
            // somewhere to be stored.
            thresholdSet.LengthThresholds ??= new LengthThresholds();
            var lengthThreshold = thresholdSet.LengthThresholds;
            // TryParse failures leave isApply false and failValue 0. The fail value is read with
            // the current culture.
            bool.TryParse(thresholdItem.IsApply.DisplayValue, out var isApply);
            double.TryParse(thresholdItem.FailValue.DisplayValue, out var failValue);
            // The grid shows lengths in the display unit; the stored thresholds are in metres.
            var failValueInMeter = Kernos.Convert.ToUnit(failValue, ServiceRepository.ApplicationSetting.DistanceUnit, Unit.m);

            if (thresholdItem.Name.Equals(Properties.Resource.MinimumLinkLength))
            {
                switch (e.FieldChanged)
                {
                    // A new minimum larger than the maximum raises the maximum too, keeping Max ≥
                    // Min. Example: Max 1000 m, new Min 1500 m, so both become 1500 m.
                    case ThresholdItemFieldChanged.FailOrFailMin:
                        UpdateOpmLengthThresholdItem(lengthThreshold.Min, failValueInMeter);
                        if (lengthThreshold.Max != null && lengthThreshold.Max.Length < failValueInMeter)
                        {
                            UpdateOpmLengthThresholdItem(lengthThreshold.Max, failValueInMeter);
                        }
                        break;
                    case ThresholdItemFieldChanged.IsApplyOrIsApplyMin:
                        // Switching the minimum on starts it at 0 m; switching it off removes it.
                        lengthThreshold.Min = isApply ? CreateOpmLengthThresholdItem(DefaultMinimumLinkLength) : null;
                        if (isApply && (lengthThreshold.Max != null && lengthThreshold.Max.Length < DefaultMinimumLinkLength))
                        {
                            UpdateOpmLengthThresholdItem(lengthThreshold.Max, DefaultMinimumLinkLength);
                        }

                        break;
                    // All clears the stored minimum.
                    case ThresholdItemFieldChanged.All:
                        lengthThreshold.Min = null;
                        break;
                }
            }

            else if (thresholdItem.Name.Equals(Properties.Resource.MaximumLinkLength))
            {
                switch (e.FieldChanged)
                {
                    // A new maximum smaller than the minimum lowers the minimum to the same value.
                    case ThresholdItemFieldChanged.FailOrFailMin:
                        UpdateOpmLengthThresholdItem(lengthThreshold.Max, failValueInMeter);
                        if (lengthThreshold.Min != null && lengthThreshold.Min.Length > failValueInMeter)
                        {
                            UpdateOpmLengthThresholdItem(lengthThreshold.Min, failValueInMeter);
                        }
                        break;
                    case ThresholdItemFieldChanged.IsApplyOrIsApplyMin:
                        // Switching the maximum on starts it at 2000 m; switching it off removes
                        // it.
                        lengthThreshold.Max = isApply ? CreateOpmLengthThresholdItem(DefaultMaximumLinkLength) : null;
                        // If the stored minimum is above 2000 m, the new maximum is raised to the
                        // minimum. Example: Min 3000 m makes the new Max 3000 m instead of 2000 m.
                        if (isApply && (lengthThreshold.Min != null && lengthThreshold.Min.Length > DefaultMaximumLinkLength))
                        {
                            UpdateOpmLengthThresholdItem(lengthThreshold.Max, lengthThreshold.Min.Length);
                        }

                        break;
                    // All clears the stored maximum.
                    case ThresholdItemFieldChanged.All:
                        lengthThreshold.Max = null;
                        break;
                }
            }
        }

        /// <summary>
        ///  Creates the length threshold item.
        /// </summary>
        /// <param name="failValueInMeter">The fail value in meter.</param>
        /// <returns>LengthThresholdItem.</returns>
        private static LengthThresholdItem CreateOpmLengthThresholdItem(double failValueInMeter)
        {
            // Stores the metre value and its text form together, so both change at the same time.
            return new Com.Dorlerex.Models.Opm.LengthThresholdItem
            {
                Length = failValueInMeter,
                FormattedLength = GetFormattedLength(failValueInMeter),
            };
        }

        /// <summary>
        /// Updates the opm length threshold item.
        /// </summary>
        /// <param name="lengthThresholdItem">The length threshold item.</param>
        /// <param name="failValueInMeter">The fail value in meter.</param>
        private static void UpdateOpmLengthThresholdItem(LengthThresholdItem lengthThresholdItem, double failValueInMeter)
        {
            // Changes the item in place, so the set that holds it sees the new length.
            lengthThresholdItem.Length = failValueInMeter;
            lengthThresholdItem.FormattedLength = GetFormattedLength(failValueInMeter);
        }

        /// <summary>
        /// Updates the cabling and network thresholds.
        /// </summary>
        /// <param name="cablingStandardName">Name of the cabling standard.</param>
        /// <param name="opticalMeasurement">The optical measurement.</param>
        /// <param name="identifier">The identifier.</param>
        /// <param name="lossThresholdItemCollection">The Loss threshold item collection.</param>
        internal static void UpdateCablingAndNetworkThresholds(string cablingStandardName, OpticalMeasurement opticalMeasurement, string identifier, ThresholdItemCollection lossThresholdItemCollection)
        {
            // Standard thresholds are loaded from the application settings on each call.
            var stdThresholds = OpmFileProcessing.GetStandardThresholds(ServiceRepository.ApplicationSetting);
            var thresholdSet = (opticalMeasurement?.Measurement as OpmResult)?.OpmResultData.ThresholdSet;
            // The fiber type picks the matching standard entry when the thresholds are replaced
            // below.
            var fiberType = GetFiberType((OpmResult)opticalMeasurement?.Measurement);

            // Length rows are always rebuilt here with the chosen standard name, unlike
            // BuildThresholdInformation, which skips them when cabling thresholds exist.
            BuildLengthThresholds(opticalMeasurement, lossThresholdItemCollection, identifier, thresholdSet?.NetworkAppThresholds != null, cablingStandardName, fiberType, stdThresholds);

            // A set with cabling thresholds gets only cabling rows; network application rows are
            // built only when no cabling thresholds are stored.
            if (thresholdSet?.CablingThresholds != null)
            {
                BuildCablingThresholds(opticalMeasurement, identifier, lossThresholdItemCollection, stdThresholds, fiberType, cablingStandardName);
            }
            else if (thresholdSet?.NetworkAppThresholds != null)
            {
                BuildNetworkApplicationThresholds(opticalMeasurement, identifier, lossThresholdItemCollection, stdThresholds, fiberType, cablingStandardName);
            }
        }

        /// <summary>
        /// Gets the type of the fiber.
        /// </summary>
        /// <param name="opticalMeasurementData">The optical measurement data.</param>
        /// <returns>Fiber Type.</returns>
        internal static FiberType? GetFiberType(OpmResult opticalMeasurementData)
        {
            FiberType? fiberType = null;

            // The first actual connector decides the fiber type.
            if (opticalMeasurementData?.OpmResultData.Connectors.ActualConnectors != null)
            {
                fiberType = opticalMeasurementData.OpmResultData.Connectors.ActualConnectors.Connectors[0]?.FiberType;
            }

            // When no connector gives a usable type, the first measurement's formatted wavelength
            // decides it through OpmFileProcessing.
            if (fiberType is null or FiberType.NotDefined)
            {
                var wavelength = opticalMeasurementData?.OpmResultData?.Measurements[0]?.Wavelength.Formatted.Length;

                fiberType = OpmFileProcessing.GetDefaultFiberTypeBasedOnWavelength(wavelength);
            }

            return fiberType;
        }

        /// <summary>
        /// Gets the formatted length.
        /// </summary>
        /// <param name="failValueInMeter">The fail value in meter.</param>
        /// <returns>Formatted string.</returns>
        private static string GetFormattedLength(double failValueInMeter)
        {
            // Kernos.Convert.ToUnit is called with metres as both source and target, and the value
            // and unit it returns are joined as "value unit".
            var convertedLength = Kernos.Convert.ToUnit(failValueInMeter, Unit.m, Unit.m, out var unit);
            return string.Format("{0} {1}", convertedLength, unit);
        }

        /// <summary>
        /// Modifies the dynamic link thresholds.
        /// </summary>
        /// <param name="e">The e.</param>
        /// <param name="thresholdSet">The threshold set.</param>
        /// <param name="thresholdItem">The threshold item.</param>
        public static void ModifyDynamicLinkThresholds(ThresholdItemChangedEventArgs e, ThresholdSet thresholdSet, ThresholdItem thresholdItem)
        {
            // Grid edits are applied to the stored dynamic link entries.
            var dynamicLinkThresholds = thresholdSet.DynamicLinkThresholds;

            // TryParse failures leave isApply false and failValue 0.
            bool.TryParse(thresholdItem.IsApply.DisplayValue, out var isApply);
            double.TryParse(thresholdItem.FailValue.DisplayValue, out var failValue);
            // Splice and connector rows have no wavelength, so their edits go to every wavelength
            // entry; attenuation edits go only to the entry with the row's wavelength.
            foreach (var dynamicLinkThreshold in dynamicLinkThresholds)
            {
                if (thresholdItem.Name.Equals(Properties.Resource.SpliceLoss))
                {
                    switch (e.FieldChanged)
                    {
                        // The shared OPM/PPM helper writes the new value into the stored splice
                        // threshold.
                        case ThresholdItemFieldChanged.FailOrFailMin:
                            OpmPpm1ThresholdInformation.UpdateOpmPpmLossThreshold(dynamicLinkThreshold.SpliceLoss, failValue);
                            break;
                        case ThresholdItemFieldChanged.IsApplyOrIsApplyMin:
                            // Toggling apply keeps the stored value, falling back to 0.3 dB when
                            // there is none.
                            dynamicLinkThreshold.SpliceLoss = SetThresholdDefaultValue(dynamicLinkThreshold.SpliceLoss, isApply, dynamicLinkThreshold.SpliceLoss?.Value ?? SpliceLossValue);
                            break;
                        case ThresholdItemFieldChanged.All:
                            // All resets splice loss to 0.3 dB, applied.
                            dynamicLinkThreshold.SpliceLoss = SetThresholdDefaultValue(dynamicLinkThreshold.SpliceLoss, true, SpliceLossValue);
                            break;
                    }
                }
                else if (thresholdItem.Name.Equals(Properties.Resource.ConnectorLoss))
                {
                    switch (e.FieldChanged)
                    {
                        case ThresholdItemFieldChanged.FailOrFailMin:
                            OpmPpm1ThresholdInformation.UpdateOpmPpmLossThreshold(dynamicLinkThreshold.ConnectorLoss, failValue);
                            break;
                        case ThresholdItemFieldChanged.IsApplyOrIsApplyMin:
                            // Toggling apply keeps the stored connector value, or 0.75 dB.
                            dynamicLinkThreshold.ConnectorLoss = SetThresholdDefaultValue(dynamicLinkThreshold.ConnectorLoss, isApply, dynamicLinkThreshold.ConnectorLoss?.Value ?? ConnectorLossValue);
                            break;
                        case ThresholdItemFieldChanged.All:
                            // All resets connector loss to 0.75 dB, applied.
                            dynamicLinkThreshold.ConnectorLoss = SetThresholdDefaultValue(dynamicLinkThreshold.ConnectorLoss, true, ConnectorLossValue);
                            break;
                    }
                }
                else if (thresholdItem.Name.Equals(Properties.Resource.Connector_First))
                {
                    switch (e.FieldChanged)
                    {
                        case ThresholdItemFieldChanged.FailOrFailMin:
                            OpmPpm1ThresholdInformation.UpdateOpmPpmLossThreshold(dynamicLinkThreshold.FirstConnectorLoss, failValue);
                            break;
                        case ThresholdItemFieldChanged.IsApplyOrIsApplyMin:
                            dynamicLinkThreshold.FirstConnectorLoss = SetThresholdDefaultValue(dynamicLinkThreshold.FirstConnectorLoss, isApply, dynamicLinkThreshold.FirstConnectorLoss?.Value ?? ConnectorLossValue);
                            break;
                        case ThresholdItemFieldChanged.All:
                            // All resets first connector loss to 0.75 dB, not applied, matching
                            // how it is first created.
                            dynamicLinkThreshold.FirstConnectorLoss = SetThresholdDefaultValue(dynamicLinkThreshold.FirstConnectorLoss, false, ConnectorLossValue);
                            break;
                    }
                }
                else if (thresholdItem.Name.Equals(Properties.Resource.Connector_Last))
                {
                    switch (e.FieldChanged)
                    {
                        case ThresholdItemFieldChanged.FailOrFailMin:
                            OpmPpm1ThresholdInformation.UpdateOpmPpmLossThreshold(dynamicLinkThreshold.LastConnectorLoss, failValue);
                            break;
                        case ThresholdItemFieldChanged.IsApplyOrIsApplyMin:
                            dynamicLinkThreshold.LastConnectorLoss = SetThresholdDefaultValue(dynamicLinkThreshold.LastConnectorLoss, isApply, dynamicLinkThreshold.LastConnectorLoss?.Value ?? ConnectorLossValue);
                            break;
                        case ThresholdItemFieldChanged.All:
                            // All resets last connector loss to 0.75 dB, not applied.
                            dynamicLinkThreshold.LastConnectorLoss = SetThresholdDefaultValue(dynamicLinkThreshold.LastConnectorLoss, false, ConnectorLossValue);
                            break;
                    }
                }
                else if (thresholdItem.Name.Equals(Properties.Resource.FiberAttenuation))
                {
                    // The entry's "1550 nm" text is parsed to 1550 and compared with the row's
                    // wavelength.
                    var wavelength = Convert.ToDouble(dynamicLinkThreshold.Wavelength.Formatted.Length.Replace("nm", string.Empty).Trim(), CultureInfo.InvariantCulture);
                    switch (e.FieldChanged)
                    {
                        case ThresholdItemFieldChanged.FailOrFailMin:
                            // continue moves to the next entry, so other wavelengths keep their
                            // attenuation.
                            if (wavelength != thresholdItem.WaveLength.Value)
                            {
                                continue;
                            }

                            // Changes the stored attenuation in place; the log text becomes, for
                            // example, "0.5 dB/km".
                            dynamicLinkThreshold.Attenuation.Value = failValue;
                            dynamicLinkThreshold.Attenuation.Formatted.Log = $"{failValue} {"dB/km"}";
                            break;
                        case ThresholdItemFieldChanged.IsApplyOrIsApplyMin:
                            if (wavelength != thresholdItem.WaveLength.Value)
                            {
                                continue;
                            }

                            // Toggling apply keeps the stored attenuation value, or 1 dB/km.
                            dynamicLinkThreshold.Attenuation = SetThresholdDefaultValueForMaxAttenuation(dynamicLinkThreshold.Attenuation, dynamicLinkThreshold.Attenuation?.Value ?? MaxAttenuation, isApply);
                            break;
                        case ThresholdItemFieldChanged.All:
                            if (wavelength == thresholdItem.WaveLength.Value)
                            {
                                // All resets this wavelength's attenuation to 1 dB/km, applied.
                                dynamicLinkThreshold.Attenuation = SetThresholdDefaultValueForMaxAttenuation(dynamicLinkThreshold.Attenuation, MaxAttenuation, true);
                            }

                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Sets the threshold default value for maximum attenuation.
        /// </summary>
        /// <param name="threshold">The threshold.</param>
        /// <param name="thresholdValue">The threshold value.</param>
        /// <param name="isApply">if set to <c>true</c> [is apply].</param>
        /// <returns>Threshold.</returns>
        private static Threshold SetThresholdDefaultValueForMaxAttenuation(Threshold threshold, double thresholdValue, bool isApply)
        {
            // A missing threshold is created with an empty formatted part, so the log text can be
            // set.
            threshold ??= new Threshold { Formatted = new FormattedIntensity() };
            threshold.Applied = isApply;
            threshold.Value = thresholdValue;
            // The value is written with the current culture's default format, for example "1
            // dB/km".
            threshold.Formatted.Log = $"{thresholdValue} {"dB/km"}";
            return threshold;
        }

        /// <summary>
        /// Sets the threshold default value.
        /// </summary>
        /// <param name="threshold">The threshold.</param>
        /// <param name="defaultApply">if set to <c>true</c> [default apply].</param>
        /// <param name="defaultValue">The default value.</param>
        /// <returns>Threshold.</returns>
        private static Threshold SetThresholdDefaultValue(Threshold threshold, bool defaultApply, double defaultValue)
        {
            // A missing threshold is created so there is always one to return and store.
            threshold ??= new Threshold { Formatted = new FormattedIntensity() };
            threshold.Applied = defaultApply;
            threshold.Value = defaultValue;
            // Always two decimals with the invariant culture: 0.3 becomes "0.30 dB".
            threshold.Formatted.Log = $"{defaultValue.ToString("0.00", CultureInfo.InvariantCulture)} {"dB"}";
            return threshold;
        }

        /// <summary>
        /// Sets the threshold value for opm on radio button change.
        /// </summary>
        /// <param name="opticalMeasurement">The optical measurement.</param>
        public static void SetThresholdValueForOpmOnRadioButtonChange(OpticalMeasurement opticalMeasurement, bool isDefaultMaxApply = true)
        {
            // Index of the next OpmThresholds slot to fill.
            var index = 0;
            var wavelength = string.Empty;
            var opmResultData = (OpmResult)opticalMeasurement.Measurement;

            // A measurement without a threshold set gets an empty one before entries are added.
            if (opmResultData.OpmResultData.ThresholdSet == null)
            {
                opmResultData.OpmResultData.ThresholdSet = new ThresholdSet();
            }

            // Stored OPM thresholds are kept as they are; entries are created only when there are
            // none.
            if (opmResultData.OpmResultData.ThresholdSet.OpmThresholds != null)
            {
                return;
            }

            // Only the sized array is taken; the other threshold lists in the existing set stay as
            // they were.
            opmResultData.OpmResultData.ThresholdSet.OpmThresholds = CreateThresholdSet(opticalMeasurement).OpmThresholds;
            var seenWavelengths = new HashSet<string>();
            // Only the first measurement at each wavelength produces an OpmThresholds entry. The
            // array was sized from the distinct wavelength count.
            foreach (var data in opmResultData.OpmResultData.Measurements.Where(data => seenWavelengths.Add(data.Wavelength.Formatted.Length)))
            {
                wavelength = data.Wavelength.Formatted.Length;
                // Each kept wavelength gets an entry built by GetThresholdValuesForOpm, which
                // copies the wavelength and fills the 2 dB maximum and 0 dB minimum.
                opmResultData.OpmResultData.ThresholdSet.OpmThresholds[index++] = GetThresholdValuesForOpm(data, isDefaultMaxApply);
            }
        }
    }
}
