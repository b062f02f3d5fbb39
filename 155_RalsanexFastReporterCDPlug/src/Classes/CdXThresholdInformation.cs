/*
 * Converts the chromatic dispersion threshold settings stored on a SingleEndedCD reader object
 * into the measurement's threshold items, and writes edited items back into those settings.
 * BuildCdXThresholds reads CDThresholds through the Create*ItemData helpers, which scale each
 * stored value and turn a missing enable flag into false, then passes the gathered
 * CdThresholdsData to CdThresholdsInformation.BuildCdThresholds. UpdateCdXThresholds goes the
 * other way. For the None preset it blanks the settings; otherwise it pulls CdThresholdsData back
 * out of the items, and AssignCdThresholdsData applies the inverse scale factors. Wavelength
 * entries are split into the one at exactly 1.55e-06 and the first one at any other wavelength.
 */
using System;
using System.Linq;
using Ralsanex.FastReporter.CdPmd.Classes;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.Measurement;
using Ralsanex.Seda;

namespace Ralsanex.FastReporter.CdPlug.Classes
{
    static class CdXThresholdInformation
    {
        /// <summary>
        /// Wavelength entries are matched against this value with exact double equality. Only an
        /// entry whose Wavelength equals it counts as the 1550 entry, and every other entry is a
        /// candidate for the secondary wavelength.
        /// </summary>
        private const double Wavelength1550 = 1.55e-06;

        /// <summary>
        /// Fills measurement.MeasurementThresholds from the thresholds saved on the measurement's
        /// reader object, and records in the IsStandardThreshold custom property whether those
        /// thresholds are standard.
        /// </summary>
        public static void BuildCdXThresholds(CdXMeasurement measurement)
        {
            // The reader object must be a SingleEndedCD; any other type makes this cast throw
            // InvalidCastException.
            var cd = (SingleEndedCD)measurement.MeasurementReaderObject;

            var presetName = CdPmd.CdPmdXThresholdInformation.GetPredefinedThresholdName(cd.Thresholds?.Name);
            // The flag is true for the None and Custom presets whatever Standard says, and
            // otherwise unless Standard is explicitly false. A missing Thresholds object gives
            // null for Standard, which is not false, so that case also counts as standard.
            var isStandardCdThreshold = presetName == CdPmd.Properties.Resources.None ||
                                        presetName == CdPmd.Properties.Resources.Custom ||
                                        cd.Thresholds?.Standard != false;
            measurement.CustomProperties["IsStandardThreshold"] = isStandardCdThreshold;

            // When no thresholds are saved, an empty CDThresholds is converted instead of
            // dereferencing null. The project default threshold data and the preset name go to
            // BuildCdThresholds along with the converted data.
            var cdThresholds = CdThresholdsInformation.BuildCdThresholds(CreateThresholdsData(cd.Thresholds ?? new CDThresholds()),
                CDPlug.CDProjectSettings.GetDefaultThresholdData(), presetName);

            // Eight items are added, one for each CdThresholdsData field filled in
            // CreateThresholdsData.
            measurement.MeasurementThresholds.Add(cdThresholds.DispersionOverRange);
            measurement.MeasurementThresholds.Add(cdThresholds.DispersionAt1550);
            measurement.MeasurementThresholds.Add(cdThresholds.DispersionCoefficientAt1550);
            measurement.MeasurementThresholds.Add(cdThresholds.DispersionAtSecondaryWavelength);
            measurement.MeasurementThresholds.Add(cdThresholds.DispersionCoefficientAtSecondaryWavelength);
            measurement.MeasurementThresholds.Add(cdThresholds.LambdaZero);
            measurement.MeasurementThresholds.Add(cdThresholds.SlopeAtLambdaZero);
            measurement.MeasurementThresholds.Add(cdThresholds.CoefficientAtLambdaZero);
        }

        /// <summary>
        /// Gathers the eight threshold items from the stored settings. Each of the two wavelength
        /// helpers returns a dispersion item and a coefficient item taken from the same wavelength
        /// entry.
        /// </summary>
        private static CdThresholdsData CreateThresholdsData(CDThresholds sedaThresholds)
        {
            var (dispersionAt1550, dispersionCoefAt1550) = Create1550ThresholdItemsData(sedaThresholds);
            var (secondaryDispAtWavelength, secondaryDispCoefAtWavelength) = CreateSecWavelengthThresholdItemsData(sedaThresholds);

            return new CdThresholdsData
            {
                DispersionOverRange = CreateDispersionThresholdItemData(sedaThresholds),
                DispersionAt1550 = dispersionAt1550,
                DispersionCoefficientAt1550 = dispersionCoefAt1550,
                DispersionAtSecondaryWavelength = secondaryDispAtWavelength,
                DispersionCoefficientAtSecondaryWavelength = secondaryDispCoefAtWavelength,
                LambdaZero = CreateLambdaZeroThresholdItemData(sedaThresholds),
                SlopeAtLambdaZero = CreateSlopeAtLambdaZeroThresholdItemData(sedaThresholds),
                SlopeCoefficientAtLambdaZero = CreateSlopeCoefficientAtLambdaZeroThresholdItemData(sedaThresholds)
            };
        }

        /// <summary>
        /// Lambda zero limits are multiplied by 1e9, the inverse of the 1e-9 used in
        /// AssignCdThresholdsData, so a stored minimum of 1.31e-06 becomes 1310 within
        /// floating-point rounding. A null limit stays null through the multiplication, and a null
        /// enabled flag becomes false.
        /// </summary>
        private static CdThresholdItemData CreateLambdaZeroThresholdItemData(CDThresholds sedaThresholds)
        {
            var data = new CdThresholdItemData();

            data.IsApplyMin = sedaThresholds.LambdaZeroMinEnabled ?? false;
            data.FailMinValue = sedaThresholds.LambdaZeroMin * 1e9;

            data.IsApplyMax = sedaThresholds.LambdaZeroMaxEnabled ?? false;

            data.FailMaxValue = sedaThresholds.LambdaZeroMax * 1e9;
            return data;
        }

        /// <summary>
        /// Slope limits are scaled by 1e-6 here and by 1e6 when written back, so a stored 90000
        /// becomes 0.09 and returns as 90000.
        /// </summary>
        private static CdThresholdItemData CreateSlopeAtLambdaZeroThresholdItemData(CDThresholds sedaThresholds)
        {
            var data = new CdThresholdItemData();

            data.IsApplyMin = sedaThresholds.DispersionSlopeMinAtLambdaZeroEnabled ?? false;
            data.FailMinValue = sedaThresholds.DispersionSlopeMinAtLambdaZero *
                                1e-6;

            data.IsApplyMax = sedaThresholds.DispersionSlopeMaxAtLambdaZeroEnabled ?? false;
            data.FailMaxValue = sedaThresholds.DispersionSlopeMaxAtLambdaZero *
                                1e-6;
            return data;
        }

        /// <summary>
        /// Uses the same 1e-6 scaling as the slope item, applied to the slope coefficient limits.
        /// </summary>
        private static CdThresholdItemData CreateSlopeCoefficientAtLambdaZeroThresholdItemData(CDThresholds sedaThresholds)
        {
            var data = new CdThresholdItemData();

            data.IsApplyMin = sedaThresholds.DispersionSlopeMinCoefficientAtLambdaZeroEnabled ?? false;
            data.FailMinValue = sedaThresholds.DispersionSlopeMinCoefficientAtLambdaZero *
                                1e-6;

            data.IsApplyMax = sedaThresholds.DispersionSlopeMaxCoefficientAtLambdaZeroEnabled ?? false;
            data.FailMaxValue = sedaThresholds.DispersionSlopeMaxCoefficientAtLambdaZero *
                                1e-6;
            return data;
        }

        /// <summary>
        /// Dispersion over the analysis range is scaled by 1000 on read and by 0.001 on write, so a
        /// stored -0.002 becomes -2.
        /// </summary>
        private static CdThresholdItemData CreateDispersionThresholdItemData(CDThresholds sedaThresholds)
        {
            var dispersionData = new CdThresholdItemData();

            dispersionData.IsApplyMin = sedaThresholds.DispersionMinOverAnalysisRangeEnabled ?? false;

            dispersionData.FailMinValue = sedaThresholds.DispersionMinOverAnalysisRange *
                                          1000d;
            dispersionData.IsApplyMax = sedaThresholds.DispersionMaxOverAnalysisRangeEnabled ?? false;
            dispersionData.FailMaxValue = sedaThresholds.DispersionMaxOverAnalysisRange *
                                          1000d;
            return dispersionData;
        }

        /// <summary>
        /// Picks the first wavelength entry equal to Wavelength1550 and builds its dispersion item
        /// (times 1000) and its coefficient item (times 1e6). If no entry matches, threshold1550 is
        /// null, so both items get false flags and null limits.
        /// </summary>
        private static (CdThresholdItemData dispersionAt1550, CdThresholdItemData dispersionCoefAt1550) Create1550ThresholdItemsData(
            CDThresholds sedaThresholds)
        {
            var threshold1550 = sedaThresholds.WavelengthThresholds.FirstOrDefault(wt => wt.Wavelength == Wavelength1550);

            var dispersionAt1550 = new CdThresholdItemData();
            dispersionAt1550.IsApplyMin = threshold1550?.DispersionMinEnabled ?? false;
            dispersionAt1550.FailMinValue =
                threshold1550?.DispersionMin * 1000d;
            dispersionAt1550.IsApplyMax = threshold1550?.DispersionMaxEnabled ?? false;
            dispersionAt1550.FailMaxValue =
                threshold1550?.DispersionMax * 1000d;

            var dispersionCoefAt1550 = new CdThresholdItemData();
            dispersionCoefAt1550.IsApplyMin = threshold1550?.CoefficientMinEnabled ?? false;
            dispersionCoefAt1550.FailMinValue =
                threshold1550?.CoefficientMin * 1e6;
            dispersionCoefAt1550.IsApplyMax = threshold1550?.CoefficientMaxEnabled ?? false;
            dispersionCoefAt1550.FailMaxValue =
                threshold1550?.CoefficientMax * 1e6;

            return (dispersionAt1550, dispersionCoefAt1550);
        }

        private static (CdThresholdItemData secondaryDispAtWavelength, CdThresholdItemData secondaryDispCoefAtWavelength)
            CreateSecWavelengthThresholdItemsData(CDThresholds sedaThresholds)
        {
            // The secondary entry is the first whose wavelength is not exactly 1.55e-06. With
            // entries at 1.55e-06, 1.31e-06 and 1.625e-06 it is the 1.31e-06 one, and any later
            // entries are ignored.
            var thresholdSecondaryWavelength = sedaThresholds.WavelengthThresholds.FirstOrDefault(wt => !(wt.Wavelength == Wavelength1550));

            var secondaryDispAtWavelength = new CdThresholdItemData();
            secondaryDispAtWavelength.IsApplyMin = thresholdSecondaryWavelength?.DispersionMinEnabled ?? false;
            secondaryDispAtWavelength.FailMinValue =
                thresholdSecondaryWavelength?.DispersionMin *
                1000d;
            secondaryDispAtWavelength.IsApplyMax = thresholdSecondaryWavelength?.DispersionMaxEnabled ?? false;
            secondaryDispAtWavelength.FailMaxValue =
                thresholdSecondaryWavelength?.DispersionMax *
                1000d;

            // The coefficient item uses the same 1e6 factor as the 1550 coefficient item, and a
            // missing entry likewise leaves false flags and null limits.
            var secondaryDispCoefAtWavelength = new CdThresholdItemData();
            secondaryDispCoefAtWavelength.IsApplyMin = thresholdSecondaryWavelength?.CoefficientMinEnabled ?? false;
            secondaryDispCoefAtWavelength.FailMinValue =
                thresholdSecondaryWavelength?.CoefficientMin *
                1e6;
            secondaryDispCoefAtWavelength.IsApplyMax = thresholdSecondaryWavelength?.CoefficientMaxEnabled ?? false;
            secondaryDispCoefAtWavelength.FailMaxValue =
                thresholdSecondaryWavelength?.CoefficientMax *
                1e6;

            return (secondaryDispAtWavelength, secondaryDispCoefAtWavelength);
        }

        /// <summary>
        /// Writes the thresholds edited in measurementThresholds back onto
        /// singleEndedCD.Thresholds. It either clears them for the None preset or rewrites them in
        /// full for any other preset name.
        /// </summary>
        public static void UpdateCdXThresholds(SingleEndedCD singleEndedCD,
            ThresholdItemCollection measurementThresholds, string predefinedThresholdName)
        {
            // Both the literal "None" and the localized None resource select the clearing path,
            // but only when settings already exist. With no Thresholds object the code falls
            // through and creates one, so a None name then takes the normal rewrite, with
            // GetThresholdFiberFiberType mapping the name.
            if ((predefinedThresholdName == "None" || predefinedThresholdName == CdPmd.Properties.Resources.None) && singleEndedCD.Thresholds != null)
            {
                SetNoneThresholds(singleEndedCD.Thresholds);
                return;
            }


            singleEndedCD.Thresholds ??= new CDThresholds();
            // A "*" anywhere in the name marks a non-standard preset; for example "Name*" gives
            // standard = false and the lookup name "Name".
            var standard = !predefinedThresholdName.Contains("*");
            var fiberTypePresetName = predefinedThresholdName.Replace("*", "");
            singleEndedCD.Thresholds.Name = CdPmd.CdPmdXThresholdInformation.GetThresholdFiberFiberType(fiberTypePresetName);
            // For the Custom fiber type the Standard flag keeps whatever value it already had.
            if (singleEndedCD.Thresholds.Name != ThresholdFiberType.Custom)
            {
                singleEndedCD.Thresholds.Standard = standard;
            }

            var cdThresholdsData = CdThresholdsInformation.GetThresholdsData(measurementThresholds);

            // The secondary wavelength comes from the measured results, not the stored thresholds:
            // it is the first result not at exactly 1.55e-06. It is null when every result is at
            // that wavelength or there are no results, and then only the 1550 entry is rebuilt.
            var secondaryWavelength = singleEndedCD.CDResults
                .FirstOrDefault(result => result.Wavelength != Wavelength1550)?.Wavelength;

            AssignCdThresholdsData(singleEndedCD.Thresholds, cdThresholdsData, secondaryWavelength);
        }

        /// <summary>
        /// Copies each item back onto the stored thresholds using the inverse of the factor applied
        /// on read: 0.001 against 1000, 1e-9 against 1e9, 1e6 against 1e-6, and 1e-6 against 1e6.
        /// The enabled flags are copied unchanged.
        /// </summary>
        private static void AssignCdThresholdsData(CDThresholds thresholds, CdThresholdsData cdThresholdsData,
            double? secondaryWavelength)
        {
            thresholds.DispersionMinOverAnalysisRangeEnabled = cdThresholdsData.DispersionOverRange.IsApplyMin;
            thresholds.DispersionMinOverAnalysisRange = cdThresholdsData.DispersionOverRange.FailMinValue *
                                                        0.001;
            thresholds.DispersionMaxOverAnalysisRangeEnabled = cdThresholdsData.DispersionOverRange.IsApplyMax;
            thresholds.DispersionMaxOverAnalysisRange = cdThresholdsData.DispersionOverRange.FailMaxValue *
                                                        0.001;

            thresholds.LambdaZeroMinEnabled = cdThresholdsData.LambdaZero.IsApplyMin;
            thresholds.LambdaZeroMin = cdThresholdsData.LambdaZero.FailMinValue *
                                       1e-9;
            thresholds.LambdaZeroMaxEnabled = cdThresholdsData.LambdaZero.IsApplyMax;
            thresholds.LambdaZeroMax = cdThresholdsData.LambdaZero.FailMaxValue *
                                       1e-9;

            thresholds.DispersionSlopeMinAtLambdaZeroEnabled = cdThresholdsData.SlopeAtLambdaZero.IsApplyMin;
            thresholds.DispersionSlopeMinAtLambdaZero = cdThresholdsData.SlopeAtLambdaZero.FailMinValue *
                                                        1e6;
            thresholds.DispersionSlopeMaxAtLambdaZeroEnabled = cdThresholdsData.SlopeAtLambdaZero.IsApplyMax;
            thresholds.DispersionSlopeMaxAtLambdaZero = cdThresholdsData.SlopeAtLambdaZero.FailMaxValue *
                                                        1e6;

            thresholds.DispersionSlopeMinCoefficientAtLambdaZeroEnabled = cdThresholdsData.SlopeCoefficientAtLambdaZero.IsApplyMin;
            thresholds.DispersionSlopeMinCoefficientAtLambdaZero = cdThresholdsData.SlopeCoefficientAtLambdaZero.FailMinValue *
                                                                   1e6;
            thresholds.DispersionSlopeMaxCoefficientAtLambdaZeroEnabled = cdThresholdsData.SlopeCoefficientAtLambdaZero.IsApplyMax;
            thresholds.DispersionSlopeMaxCoefficientAtLambdaZero = cdThresholdsData.SlopeCoefficientAtLambdaZero.FailMaxValue *
                                                                   1e6;


            // Existing wavelength entries are discarded rather than updated, so entries at any
            // further wavelength are dropped and the list ends with one or two entries.
            thresholds.WavelengthThresholds.Clear();


            // Both local functions capture cdThresholdsData and secondaryWavelength from the
            // enclosing method.
            WavelengthThreshold Create1550WavelengthThreshold()
            {
                var wtThreshold = new WavelengthThreshold
                {
                    Wavelength = Wavelength1550,
                    DispersionMinEnabled = cdThresholdsData.DispersionAt1550.IsApplyMin,
                    DispersionMin = cdThresholdsData.DispersionAt1550.FailMinValue *
                                    0.001,

                    DispersionMaxEnabled = cdThresholdsData.DispersionAt1550.IsApplyMax,
                    DispersionMax = cdThresholdsData.DispersionAt1550.FailMaxValue *
                                    0.001,

                    CoefficientMinEnabled = cdThresholdsData.DispersionCoefficientAt1550.IsApplyMin,
                    CoefficientMin = cdThresholdsData.DispersionCoefficientAt1550.FailMinValue *
                                     1e-6,

                    CoefficientMaxEnabled = cdThresholdsData.DispersionCoefficientAt1550.IsApplyMax,
                    CoefficientMax = cdThresholdsData.DispersionCoefficientAt1550.FailMaxValue *
                                     1e-6
                };
                return wtThreshold;
            }

            // Reads secondaryWavelength.Value, which throws InvalidOperationException when it is
            // null, so this function is called only after the null check below.
            WavelengthThreshold CreateSecondaryWavelengthThreshold()
            {
                var wtThreshold = new WavelengthThreshold
                {
                    Wavelength = secondaryWavelength.Value,
                    DispersionMinEnabled = cdThresholdsData.DispersionAtSecondaryWavelength.IsApplyMin,
                    DispersionMin = cdThresholdsData.DispersionAtSecondaryWavelength.FailMinValue *
                                    0.001,

                    DispersionMaxEnabled = cdThresholdsData.DispersionAtSecondaryWavelength.IsApplyMax,

                    DispersionMax = cdThresholdsData.DispersionAtSecondaryWavelength.FailMaxValue *
                                    0.001,

                    CoefficientMinEnabled = cdThresholdsData.DispersionCoefficientAtSecondaryWavelength.IsApplyMin,
                    CoefficientMin = cdThresholdsData.DispersionCoefficientAtSecondaryWavelength.FailMinValue *
                                     1e-6,
                    CoefficientMaxEnabled = cdThresholdsData.DispersionCoefficientAtSecondaryWavelength.IsApplyMax,
                    CoefficientMax = cdThresholdsData.DispersionCoefficientAtSecondaryWavelength.FailMaxValue *
                                     1e-6
                };
                return wtThreshold;
            }

            // The 1550 entry is added every time, even when all of its limits are disabled and
            // null.
            thresholds.WavelengthThresholds.Add(Create1550WavelengthThreshold());
            if (secondaryWavelength == null)
            {
                return;
            }

            thresholds.WavelengthThresholds.Add(CreateSecondaryWavelengthThreshold());
        }

        /// <summary>
        /// Blanks every limit and disables every flag while keeping the existing wavelength entries
        /// in place, emptied. Unlike AssignCdThresholdsData it does not clear the list, and it
        /// leaves Standard unchanged.
        /// </summary>
        private static void SetNoneThresholds(CDThresholds thresholds)
        {
            thresholds.Name = ThresholdFiberType.None;
            thresholds.DispersionMinOverAnalysisRange = null;
            thresholds.DispersionMaxOverAnalysisRange = null;

            thresholds.LambdaZeroMin = null;
            thresholds.LambdaZeroMax = null;

            thresholds.DispersionSlopeMinAtLambdaZero = null;
            thresholds.DispersionSlopeMaxAtLambdaZero = null;

            thresholds.DispersionSlopeMinCoefficientAtLambdaZero = null;
            thresholds.DispersionSlopeMaxCoefficientAtLambdaZero = null;

            thresholds.DispersionMinOverAnalysisRangeEnabled = false;
            thresholds.DispersionMaxOverAnalysisRangeEnabled = false;

            thresholds.LambdaZeroMinEnabled = false;
            thresholds.LambdaZeroMaxEnabled = false;

            thresholds.DispersionSlopeMinAtLambdaZeroEnabled = false;
            thresholds.DispersionSlopeMaxAtLambdaZeroEnabled = false;

            thresholds.DispersionSlopeMinCoefficientAtLambdaZeroEnabled = false;
            thresholds.DispersionSlopeMaxCoefficientAtLambdaZeroEnabled = false;


            // Each entry keeps its Wavelength; only its four limits and four flags are reset.
            foreach (var thresholdsWavelengthThreshold in thresholds.WavelengthThresholds)
            {
                thresholdsWavelengthThreshold.DispersionMin = null;
                thresholdsWavelengthThreshold.DispersionMax = null;
                thresholdsWavelengthThreshold.CoefficientMin = null;
                thresholdsWavelengthThreshold.CoefficientMax = null;

                thresholdsWavelengthThreshold.DispersionMinEnabled = false;
                thresholdsWavelengthThreshold.DispersionMaxEnabled = false;
                thresholdsWavelengthThreshold.CoefficientMinEnabled = false;
                thresholdsWavelengthThreshold.CoefficientMaxEnabled = false;
            }
        }
    }
}
