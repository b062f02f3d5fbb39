namespace Ralsanex.FastReporter.CdPlug.Classes
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using CDPlug;
    using CdPlug.Properties;
    using CdPmd;
    using ContractLayer;
    using Kernos;
    using MathNet.Numerics.Statistics;
    using Seda;
    using Seda.SignalProcessing;
    using ValueRange = CDPlug.ValueRange;
    using CdPmdFileProcessing = CDPlug.CdPmdFileProcessing;

    /// <summary>
    /// Provides information for displaying results of CD files.
    /// </summary>
    internal static class CdXSummaryInformation
    {
        /// <summary>
        /// Builds group information for the GUI for displaying informations.
        /// </summary>
        /// <param name="measurement">The current measurement.</param>
        /// <param name="singleEndedCD">The cd Data.</param>
        /// <returns>Group information for the GUI.</returns>
        public static Groups BuildSummaryGroups(IMeasurement measurement, SingleEndedCD singleEndedCD)
        {
            // The start and stop wavelengths are in metres and are converted to nm by the field
            // builders.
            var (startWavelength, stopWavelength) = CdXUtilities.GetAnalysisRange(measurement, singleEndedCD);
            var fieldGroups = new GroupCollection
            {
                BuildResultGroup(measurement, singleEndedCD),
                BuildTestParameterGroup(singleEndedCD),
                BuildAnalysisSettings(singleEndedCD, startWavelength, stopWavelength),
                BuildLambdaZero(measurement, singleEndedCD)
            };

            return new Groups(Resource.Summary, fieldGroups);
        }

        /// <summary>
        /// Builds the lambda zero group.
        /// </summary>
        /// <param name="measurement">The current measurement.</param>
        /// <param name="singleEndedCD">The cd Data.</param>
        /// <returns>Group information for lambda field.</returns>
        private static Group BuildLambdaZero(IMeasurement measurement, SingleEndedCD singleEndedCD)
        {
            var fieldCollection = new FieldCollection();

            // Lambda Zero
            var lambdaZeroArrayList = new ArrayList { BuildLambdaZeroValue(singleEndedCD) };
            // The verdict comes from the slope state at lambda zero, not from a separate lambda
            // zero state.
            var lambdaZeroArrayField = new ArrayField("Lambda Zero", Resource.Lambda0, lambdaZeroArrayList, "nm", 1);  // i want here the 1 digits, becasue  1,73956E-006 m = 1739,56 nm --> rounded to 1739,6 nm only to not confused the customer!

            lambdaZeroArrayField.SetVerdict(CdPmdStatusCalculation.GetVerdict(singleEndedCD.SlopeLambdaZeroState));
            fieldCollection.Add(lambdaZeroArrayField);

            string dispersionSlopeUnit;
            double slopeZero;

            // The unit and value must agree: coefficient mode divides by fibre length and adds km
            // to the unit.
            if (CdPmdFileProcessing.CdPmdPlugSettings.Coefficient)
            {
                dispersionSlopeUnit = "ps/(nm^2*km)";
                slopeZero = BuildCoefficientZeroValue(singleEndedCD);
            }
            else
            {
                dispersionSlopeUnit = "ps/(nm^2)";
                slopeZero = BuildSlopeZeroValue(singleEndedCD);
            }

            fieldCollection.Add(BuildDispersionSlopeAtLambdaZeroField(new ArrayList { slopeZero }, dispersionSlopeUnit, singleEndedCD));

            // Validity is checked against the same rounded nm value that is displayed.
            fieldCollection.Add(BuildIsValidLambdaZeroField(new ArrayList { GetValidLambdaZeroArrayField(BuildLambdaZeroValue(singleEndedCD), measurement, singleEndedCD) }));

            return new Group(Resource.Lambda0, fieldCollection);
        }

        /// <summary>
        /// Gets the valid lambda zero array field.
        /// </summary>
        /// <param name="lambdaZero">The lambda zero value.</param>
        /// <param name="measurement">The current measurement.</param>
        /// <param name="singleEndedCD">The cd Data.</param>
        /// <returns>Array field value for lambda zero field.</returns>
        private static bool GetValidLambdaZeroArrayField(double lambdaZero, IMeasurement measurement, SingleEndedCD singleEndedCD)
        {
            return IsLambda0Valid(lambdaZero, measurement, singleEndedCD);
        }

        /// <summary>
        /// Determines whether [is lambda0 valid].
        /// </summary>
        /// <param name="lambda0">The lambda0 value.</param>
        /// <param name="measurement">The current measurement.</param>
        /// <param name="singleEndedCD">The cd Data.</param>
        /// <returns><c>true</c> if [is lambda0 valid]; otherwise, <c>false</c>.</returns>
        private static bool IsLambda0Valid(double lambda0, IMeasurement measurement, SingleEndedCD singleEndedCD)
        {
            // The low and high RGD wavelengths in metres are cached on the measurement and
            // computed only when missing. UpdateAnalysisRange removes both keys, so the next
            // summary recomputes them for the new range.
            if (!measurement.CustomProperties.TryGet("LowWavelength", out double low) ||
                !measurement.CustomProperties.TryGet("HighWavelength", out double high))
            {
                SetLowerAndHigherWaveLength(measurement, singleEndedCD, out low, out high);
            }

            // Both bounds are NaN only when no RGD wavelength lies in the analysis range. In that
            // case lambda zero counts as valid rather than being compared with NaN, which would
            // always fail.
            if (double.IsNaN(low) && double.IsNaN(high))
            {
                return true;
            }

            // LambdaZero arrives in nm rounded to 0.1 and the bounds are in metres, so it is
            // scaled back by 1e-9. The 1e-7 m margin widens the window by 100 nm on each side. For
            // example, with low = 1.5e-6 m, 1450 nm becomes 1.45e-6 m, which passes because it is
            // at least 1.4e-6 m.
            var lambda0Convert = lambda0 * Math.Pow(10, -9);
            if (lambda0Convert >= low - 0.0000001 && lambda0Convert <= high + 0.0000001)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Builds the valid lambda zero field.
        /// </summary>
        /// <param name="validLambdaZeroArrayList">Array list with valid lambda zero flag.</param>
        /// <returns>Valid lambda zero field.</returns>
        private static Field BuildIsValidLambdaZeroField(ArrayList validLambdaZeroArrayList)
        {
            return new ArrayField("IsValidLambdaZero", "IsValidLambdaZero", validLambdaZeroArrayList);
        }

        /// <summary>
        /// Builds the dispersion slope at lambda zero field.
        /// </summary>
        /// <param name="dispersionSlopeAtLambdaZero">Valid dispersion slope at lamddaZeor array list.</param>
        /// <param name="dispersionSlopeUnit">Dispersion slope unit.</param>
        /// <param name="singleEndedCd">The cd Data.</param>
        /// <returns>Dispersion slope at lambda zero field.</returns>
        private static Field BuildDispersionSlopeAtLambdaZeroField(ArrayList dispersionSlopeAtLambdaZero, string dispersionSlopeUnit, SingleEndedCD singleEndedCd)
        {
            Field dispersionSlopeAtLambdaZeroField = new ArrayField("Slope", Resource.Slope, dispersionSlopeAtLambdaZero, dispersionSlopeUnit, 4);
            // The coefficient verdict is used only when coefficient mode is on and a fibre length
            // exists. Otherwise the slope verdict applies, matching whether a coefficient could be
            // computed at all.
            var state = CdPmdFileProcessing.CdPmdPlugSettings.Coefficient && singleEndedCd.FiberLength != null
                            ? singleEndedCd.DispersionSlopeCoefficientAtLambdaZeroState
                            : singleEndedCd.DispersionSlopeAtLambdaZeroState;
            dispersionSlopeAtLambdaZeroField.SetVerdict(CdPmdStatusCalculation.GetVerdict(state));
            return dispersionSlopeAtLambdaZeroField;
        }

        /// <summary>
        /// Builds the analysis settings group with all fields.
        /// </summary>
        /// <param name="singleEndedCD">The cd Data.</param>
        /// <param name="startWavelength">The wavelength for analysis start range.</param>
        /// <param name="stopWavelength">The wavelength for analysis stop range.</param>
        /// <returns>Group information for analysis settings.</returns>
        private static Group BuildAnalysisSettings(SingleEndedCD singleEndedCD, double startWavelength, double stopWavelength)
        {
            var fieldCollection = new FieldCollection
            {
                BuildResultsFrom(startWavelength),
                BuildResultsTo(stopWavelength),
                BuildFiberType(singleEndedCD),
                BuildRgdDataFit(singleEndedCD),
                BuildSecondaryWavelengthField(singleEndedCD)
            };

            return new Group(Resource.AnalysisSettings, fieldCollection);
        }

        /// <summary>
        /// Builds the secondary wavelength field.
        /// </summary>
        /// <param name="singleEndedCD">The cd Data.</param>
        /// <returns>Secondary wavelenght field.</returns>
        private static Field BuildSecondaryWavelengthField(SingleEndedCD singleEndedCD)
        {
            var secondaryWavelenght = GetSecondaryWavelength(singleEndedCD);
            // The secondary wavelength is bounded by the same limits as the analysis range start.
            var showSecondaryField = new RangeField(
                "Secondary Wavelength",
                Resource.SecondaryWavelength,
                secondaryWavelenght * 1E+09,
                "nm",
                ValueRange.ResultFromSignificantDigit,
                ValueRange.AnalysisRangeFirstWavelength.MinAllowedValue,
                ValueRange.AnalysisRangeFirstWavelength.MaxAllowedValue,
                0);

            return showSecondaryField;
        }

        /// <summary>
        /// Gets the secondary wavelength.
        /// </summary>
        /// <param name="singleEndedCD">The cd Data.</param>
        /// <returns>secondary wavelenght.</returns>
        private static double GetSecondaryWavelength(SingleEndedCD singleEndedCD)
        {
            var first = singleEndedCD.CDResults
                .Where(result => result.Wavelength != null && Math.Round(result.Wavelength.Value * 1E+09) != 1550)
                    .Select(s => s).FirstOrDefault();

            // This is NaN when every result is at 1550 nm or there are no results, and the
            // secondary field then shows NaN. The wavelength is returned in metres.
            return first?.Wavelength ?? double.NaN;
        }

        /// <summary>
        /// Builds the results from field.
        /// </summary>
        /// <param name="startWavelength">The wavelength for analysis start range.</param>
        /// <returns>Results from field.</returns>
        private static Field BuildResultsFrom(double startWavelength)
        {
            // The field is editable, and edits come back through UpdateSummaryInformation under
            // the name "Results from". Its value is in nm.
            var resultsFromField = new RangeField(
                "Results from",
                Resource.Resultsfrom,
                startWavelength * 1E+09,
                "nm",
                ValueRange.ResultFromSignificantDigit,
                ValueRange.AnalysisRangeFirstWavelength.MinAllowedValue,
                ValueRange.AnalysisRangeFirstWavelength.MaxAllowedValue,
                0)
                {
                    IsReadOnly = false
                };

            return resultsFromField;
        }

        /// <summary>
        /// Builds the results to field.
        /// </summary>
        /// <param name="stopWavelength">The wavelength for analysis stop range.</param>
        /// <returns>Results to field.</returns>
        private static Field BuildResultsTo(double stopWavelength)
        {
            // This field is editable, and edits return under the name "Results to".
            var resultsToField = new RangeField(
                "Results to",
                Resource.Resultsto,
                stopWavelength * 1E+09,
                "nm",
                ValueRange.ResultToSignificantDigit,
                ValueRange.AnalysisRangeFirstWavelength.MinAllowedValue,
                ValueRange.AnalysisRangeFirstWavelength.MaxAllowedValue,
                0)
                {
                    IsReadOnly = false
                };

            return resultsToField;
        }

        /// <summary>
        /// Builds the test parameter group with all fields.
        /// </summary>
        /// <param name="singleEndedCD">The cd Data.</param>
        /// <returns>Group information for test parameter.</returns>
        private static Group BuildTestParameterGroup(SingleEndedCD singleEndedCD)
        {
            var fieldCollection = new FieldCollection
            {
                BuildAcquisitionFrom(singleEndedCD),
                BuildAcquisitionTo(singleEndedCD)
            };

            return new Group(Resource.TestParameter, fieldCollection);
        }

        /// <summary>
        /// Builds the rgd data fit field.
        /// </summary>
        /// <param name="singleEndedCD">The cd Data.</param>
        /// <returns>Rgd data fit field.</returns>
        private static Field BuildRgdDataFit(SingleEndedCD singleEndedCD)
        {
            var rgdDataFitList = new List<string>();
            CDSummaryInformation.FillRgdDataFit(rgdDataFitList);
            // Edits to this field return under the name "RGD data fit" with the displayed text as
            // the value.
            var rgdDataFitField = new OptionField(rgdDataFitList, "RGD data fit", Resource.RGDdatafit)
            {
                Value = SetRgdDataFit(singleEndedCD, rgdDataFitList),
                IsReadOnly = false
            };

            return rgdDataFitField;
        }

        /// <summary>
        /// Sets the RGD data fit.
        /// </summary>
        /// <param name="singleEndedCD">The cd Data.</param>
        /// <param name="rgdDataFitList">Rgd data fit list.</param>
        /// <returns>Rgd data fit string.</returns>
        private static string SetRgdDataFit(SingleEndedCD singleEndedCD, List<string> rgdDataFitList)
        {
            string rgdKind;
            // The index order must match the order of the list built by
            // CDSummaryInformation.FillRgdDataFit and mirror GetRgdDataFit. An unknown or null fit
            // type shows an empty string.
            switch (singleEndedCD.Fit.Type)
            {
                case CDEquationFit.PiecewiseLinear:
                    rgdKind = rgdDataFitList[0];
                    break;
                case CDEquationFit.Linear:
                    rgdKind = rgdDataFitList[1];
                    break;
                case CDEquationFit.Quadratic:
                    rgdKind = rgdDataFitList[2];
                    break;
                case CDEquationFit.Cubic:
                    rgdKind = rgdDataFitList[3];
                    break;
                case CDEquationFit.FourthOrderPolynomial:
                    rgdKind = rgdDataFitList[4];
                    break;
                case CDEquationFit.QuarticThroughZero:
                    rgdKind = rgdDataFitList[5];
                    break;
                default:
                    rgdKind = string.Empty;
                    break;
            }

            return rgdKind;
        }

        /// <summary>
        /// Gets the RGD data fit.
        /// </summary>
        /// <param name="rgdDataFit">Rgd kind.</param>
        /// <param name="rgdDataFitList">List with all Rgd datas.</param>
        /// <returns>Rgd data fit information.</returns>
        private static CDEquationFit GetRgdDataFit(string rgdDataFit, List<string> rgdDataFitList)
        {
            CDEquationFit rgdDataKind;

            // This is the reverse of SetRgdDataFit. A displayed text that is not in the list gives
            // index -1 and maps to CDEquationFit.None.
            switch (rgdDataFitList.IndexOf(rgdDataFit))
            {
                case 0:
                    rgdDataKind = CDEquationFit.PiecewiseLinear;
                    break;
                case 1:
                    rgdDataKind = CDEquationFit.Linear;
                    break;
                case 2:
                    rgdDataKind = CDEquationFit.Quadratic;
                    break;
                case 3:
                    rgdDataKind = CDEquationFit.Cubic;
                    break;
                case 4:
                    rgdDataKind = CDEquationFit.FourthOrderPolynomial;
                    break;
                case 5:
                    rgdDataKind = CDEquationFit.QuarticThroughZero;
                    break;
                default:
                    rgdDataKind = CDEquationFit.None;
                    break;
            }

            return rgdDataKind;
        }

        /// <summary>
        /// Builds the fiber type field.
        /// </summary>
        /// <param name="singleEndedCD">The cd Data.</param>
        /// <returns>Fiber type field.</returns>
        private static Field BuildFiberType(SingleEndedCD singleEndedCD)
        {
            // With an application threshold active, its identifier is shown with the asterisks
            // removed. Otherwise the name of the threshold stored in the file is mapped, and a
            // null threshold passes a null name.
            var identifier =
                CDProjectSettings.IsApplicationThresholdApplied
                    ? CDProjectSettings.ThresholdIdentifier.Replace("*", string.Empty)
                    : CdPmdXThresholdInformation.GetPredefinedThresholdName(
                        singleEndedCD.Thresholds?.Name);

            return new Field("Fiber type", Resource.Fibertype, identifier)
            {
                IsReadOnly = true
            };
        }

        /// <summary>
        /// Builds the acquisition from field.
        /// </summary>
        /// <param name="singleEndedCD">The cd Data.</param>
        /// <returns>Acquisition from field.</returns>
        private static Field BuildAcquisitionFrom(SingleEndedCD singleEndedCD)
        {
            if (singleEndedCD.AcquisitionRangeFirstWavelength != null)
            {
                // The stored wavelength is in metres and is shown in nm with no decimals. A
                // missing value shows NaN.
                return new Field(
                    "Acqisition from",
                    Resource.Accqfrom,
                    singleEndedCD.AcquisitionRangeFirstWavelength * Math.Pow(10, 9),
                    "nm",
                    0)
                    {
                        IsReadOnly = true
                    };
            }

            return new Field(
                "Acqisition from",
                Resource.Accqfrom,
                double.NaN,
                "nm",
                0)
                {
                    IsReadOnly = true
                };
        }

        /// <summary>
        /// Builds the acquisition to field.
        /// </summary>
        /// <param name="singleEndedCD">The cd Data.</param>
        /// <returns>Acquisition to field.</returns>
        private static Field BuildAcquisitionTo(SingleEndedCD singleEndedCD)
        {
            if (singleEndedCD.AcquisitionRangeLastWavelength != null)
            {
                return new Field(
                    "Acqisition to",
                    Resource.Accqto,
                    singleEndedCD.AcquisitionRangeLastWavelength * Math.Pow(10, 9),
                    "nm",
                    0)
                    {
                        IsReadOnly = true
                    };
            }

            return new Field("Acqisition to", Resource.Accqto, double.NaN, "nm", 0) { IsReadOnly = true };
        }

        /// <summary>
        /// Builds the result group with all fields.
        /// </summary>
        /// <param name="measurement">The current measurement.</param>
        /// <param name="singleEndedCD">The cd Data.</param>
        /// <returns>Group information for result values.</returns>
        private static Group BuildResultGroup(IMeasurement measurement, SingleEndedCD singleEndedCD)
        {
            var fieldCollection = new FieldCollection();
            Add1550WavelengthResultFields(singleEndedCD, fieldCollection);
            AddOtherWavelengthResultFields(singleEndedCD, fieldCollection);

            // Every row of ResultDataTable must hold a double in the dispersion column, because a
            // direct cast of DBNull would throw. Minimum and maximum are taken over all rows of
            // that table.
            var resultList = measurement.MeasurementResultData["ResultDataTable"].Rows
                             .Cast<DataRow>().Select(dr => (double)dr[Resource.DispersionName]).ToList();

            fieldCollection.Add(BuildMinimumDispersion(singleEndedCD, Statistics.Minimum(resultList)));
            fieldCollection.Add(BuildMaximumDispersion(singleEndedCD, Statistics.Maximum(resultList)));
            fieldCollection.Add(BuildMeasuredFiberLength(singleEndedCD));

            return new Group(Resource.Results, fieldCollection);
        }

        /// <summary>
        /// Builds the measured fiber length field.
        /// </summary>
        /// <param name="singleEndedCD">The cd Data.</param>
        /// <returns>Measured Fiber length field</returns>
        private static Field BuildMeasuredFiberLength(SingleEndedCD singleEndedCD)
        {
            // The length is converted from metres into the user's chosen distance unit, with
            // precision depending on that unit.
            var option = ServiceRepository.FastReporterHaService.GetService<IApplicationSetting>();
            var unit = CdPmdFileProcessing.GetFiberLengthUnit(option.DistanceUnit);
            var significant = CdPmdUnitConversion.GetLengthSignificantNumber(option.DistanceUnit);

            if (singleEndedCD.FiberLength.HasValue)
            {
                var transValue = CdPmdFileProcessing.TransformValueByMeters(singleEndedCD.FiberLength.Value, option.DistanceUnit);
                // Negative display indexes order these fields relative to the per-wavelength
                // fields, and -2 for min and max places them before the fibre length at -1.
                return new Field("Measured Fiber Length", Resource.MeasuredFiberLength, transValue, unit, (ushort)significant)
                    {
                        IsReadOnly = true,
                        DisplayIndex = -1
                    };
            }

            return new Field("Measured Fiber Length", Resource.MeasuredFiberLength, double.NaN, unit, (ushort)significant)
                {
                    IsReadOnly = true,
                    DisplayIndex = -1
                };
        }

        /// <summary>
        /// Builds the maximum dispersion field.
        /// </summary>
        /// <param name="singleEndedCD">The cd Data.</param>
        /// <param name="dispersionMaxOverRange">Maximal dispersion over range.</param>
        /// <returns>Maximum dispersion field.</returns>
        private static Field BuildMaximumDispersion(SingleEndedCD singleEndedCD, double dispersionMaxOverRange)
        {
            var maxDispersion = new Field(
                "Maximum dispersion",
                Resource.MaxDispersionOverAnalysisRange,
                dispersionMaxOverRange,
                "ps/nm",
                2)
                {
                    IsReadOnly = true,
                    DisplayIndex = -2
                };

            maxDispersion.SetVerdict(
                CdPmdStatusCalculation.GetVerdict(singleEndedCD.DispersionMaxOverAnalysisRangeState));

            return maxDispersion;
        }

        /// <summary>
        /// Builds the minimum dispersion field.
        /// </summary>
        /// <param name="singleEndedCD">The cd Data.</param>
        /// <param name="dispersionMaxOverRange">Minimal dispersion over range.</param>
        /// <returns>Minimum dispersion field.</returns>
        private static Field BuildMinimumDispersion(SingleEndedCD singleEndedCD, double dispersionMaxOverRange)
        {
            var maxDispersion = new Field(
                "Minimum dispersion",
                Resource.MinDispersionOverAnalysisRange,
                dispersionMaxOverRange,
                "ps/nm",
                2)
                {
                    IsReadOnly = true,
                    DisplayIndex = -2
                };

            maxDispersion.SetVerdict(
                CdPmdStatusCalculation.GetVerdict(singleEndedCD.DispersionMinOverAnalysisRangeState));

            return maxDispersion;
        }

        /// <summary>
        /// Adds the other wavelength result fields.
        /// </summary>
        /// <param name="singleEndedCD">The cd Data.</param>
        /// <param name="resultCollection">The collection to add.</param>
        private static void AddOtherWavelengthResultFields(
            SingleEndedCD singleEndedCD,
            FieldCollection resultCollection)
        {
            // Results with no wavelength are skipped, and those that round to 1550 nm are excluded
            // because Add1550WavelengthResultFields already shows them. A missing fibre length is
            // passed as NaN, which makes the coefficient-mode slope NaN.
            foreach (var result in singleEndedCD.CDResults
                .Where(result => result.Wavelength != null)
                .Where(result => !(Math.Round(result.Wavelength.Value * 1E+09) == 1550))
                .Select(s => s).ToList())
            {
                resultCollection.Add(BuildDispersionAt1550Nm(result));
                resultCollection.Add(BuildSlopeAt1550(singleEndedCD.FiberLength ?? double.NaN, result));
                resultCollection.Add(BuildCoefficientAt15550(result));
            }
        }

        /// <summary>
        /// Adds the 1550 wavelength result fields.
        /// </summary>
        /// <param name="singleEndedCD">The cd Data.</param>
        /// <param name="resultCollection">The collection to add.</param>
        private static void Add1550WavelengthResultFields(
            SingleEndedCD singleEndedCD,
            FieldCollection resultCollection)
        {
            // Only the first result rounding to 1550 nm is used. If none exists, placeholder
            // fields labelled 1550 nm with NaN values keep the 1550 entries always present at the
            // top of the group.
            var result =
                singleEndedCD.CDResults.FirstOrDefault(cdResult => cdResult.Wavelength != null && Math.Round(cdResult.Wavelength.Value * 1E+09) == 1550);

            if (result != null)
            {
                resultCollection.Add(BuildDispersionAt1550Nm(result));
                resultCollection.Add(BuildSlopeAt1550(singleEndedCD.FiberLength, result));
                resultCollection.Add(BuildCoefficientAt15550(result));
            }
            else
            {
                resultCollection.Add(BuildDispersionAt1550Nm());
                resultCollection.Add(BuildSlopeAt1550(singleEndedCD.FiberLength, null));
                resultCollection.Add(BuildCoefficientAt15550(null));
            }
        }

        /// <summary>
        /// Builds the dispersion at 1550nm field.
        /// </summary>
        /// <param name="cdResult">The cd data for building result field.</param>
        /// <returns>Dispersion at 1550 nm field.</returns>
        internal static Field BuildDispersionAt1550Nm(CDResult cdResult = null)
        {
            // The label falls back to 1550 nm when there is no result or no wavelength. The
            // dispersion is scaled by 1e3 for display in ps/nm.
            var wavelength = Math.Round((cdResult?.Wavelength * 1E+09) ?? 1550, 0);

            if (cdResult?.Dispersion == null)
            {
                return new Field(
                    $"Dispersion @ {wavelength} nm",
                    string.Format(Resource.DispersionAtWavelength, wavelength),
                    double.NaN,
                    "ps/nm",
                    2)
                {
                    IsReadOnly = true
                };
            }

            var dispersionField =
                new Field(
                    $"Dispersion @ {wavelength} nm",
                    string.Format(Resource.DispersionAtWavelength, wavelength),
                    cdResult.Dispersion.Value * Math.Pow(10, 3),
                    "ps/nm",
                    2)
                {
                    IsReadOnly = true
                };

            // A verdict is set only when a dispersion value exists, so the NaN placeholder carries
            // none.
            dispersionField.SetVerdict(CdPmdStatusCalculation.GetVerdict(cdResult.DispersionState));

            return dispersionField;
        }

        /// <summary>
        /// Builds the slope at 1550nm field.
        /// </summary>
        /// <param name="fiberLength">Fiber lenght.</param>
        /// <param name="cdResult">The cd data for building result field.</param>
        /// <returns>Slope at 1550 nm field.</returns>
        private static Field BuildSlopeAt1550(double? fiberLength, CDResult cdResult = null)
        {
            double? slope;
            if (CdPmdFileProcessing.CdPmdPlugSettings.Coefficient)
            {
                double? dispersionSlope = cdResult?.DispersionSlope ?? null;
                // Nullable arithmetic makes the result null when either the slope or the fibre
                // length is null, and the field then shows NaN. For example, a slope of 2e5
                // divided by a length of 2e4 m gives 10, which times 1e-3 is 0.01 ps/(nm^2*km).
                double? slopeAfterCalculation = dispersionSlope / fiberLength;
                var temp = Math.Pow(10, -3);
                slopeAfterCalculation *= temp;
                slope = dispersionSlope == null ? null : slopeAfterCalculation;
            }
            else
            {
                var dispersionSlope = cdResult?.DispersionSlope ?? null;
                // Without coefficient mode the raw slope is scaled by 1e-6 only, and the fibre
                // length is ignored.
                double? slopeAfterCalculation = dispersionSlope * Math.Pow(10, -6);
                slope = dispersionSlope == null ? null : slopeAfterCalculation;
            }

            var timeResult = cdResult?.DispersionSlope ?? null;
            // A raw slope at double.MaxValue is shown as positive infinity instead of a scaled
            // huge number.
            if (timeResult != null && timeResult >= double.MaxValue)
            {
                slope = double.PositiveInfinity;
            }

            var unit = CdPmdFileProcessing.CdPmdPlugSettings.Coefficient ? "ps/(nm^2*km)" : "ps/(nm^2)";
            var analysisWavelength = Math.Round((cdResult?.Wavelength * 1E+09) ?? 1550, 0);

            return slope != null
                       ? new Field(
                           $"Slope @{analysisWavelength} nm",
                           string.Format(Resource.SlopeAtWavelength, analysisWavelength),
                           slope,
                           unit,
                           4)
                           {
                               IsReadOnly = true
                           }
                       : new Field(
                           $"Slope @{analysisWavelength} nm",
                           string.Format(Resource.SlopeAtWavelength, analysisWavelength),
                           double.NaN,
                           unit,
                           4)
                           {
                               IsReadOnly = true
                           };
        }

        /// <summary>
        /// Builds the coefficient at 1550 nm.
        /// </summary>
        /// <param name="cdResult">The cd data for building result field.</param>
        /// <returns>Coefficient at 1550 nm field.</returns>
        internal static Field BuildCoefficientAt15550(CDResult cdResult = null)
        {
            var analysisWavelength = Math.Round((cdResult?.Wavelength * 1E+09) ?? 1550, 0);

            if (cdResult?.Coefficient == null)
            {
                return new Field(
                    $"Coefficient @{analysisWavelength} nm",
                    string.Format(Resource.CoefficientAtWavelength, analysisWavelength),
                    double.NaN,
                    "ps/(nm*km)",
                    2)
                           {
                               IsReadOnly = true
                           };
            }

            var coefficientField =
                new Field(
                    $"Coefficient @{analysisWavelength} nm",
                    string.Format(Resource.CoefficientAtWavelength, analysisWavelength),
                    cdResult.Coefficient.Value * Math.Pow(10, 6),
                    "ps/(nm*km)",
                    2)
                {
                    IsReadOnly = true
                };

            coefficientField.SetVerdict(CdPmdStatusCalculation.GetVerdict(cdResult.CoefficientState));

            return coefficientField;
        }

        /// <summary>
        /// Builds the lambda zero value.
        /// </summary>
        /// <param name="singleEndedCD">The cd Data.</param>
        /// <returns>Formatted lambda Zero value.</returns>
        internal static double BuildLambdaZeroValue(SingleEndedCD singleEndedCD)
        {
            var lambdaZero = singleEndedCD.LambdaZero ?? double.NaN;
            // The value is converted from metres to nm with one decimal, midpoints rounded away
            // from zero. For example, 1.31255e-6 m gives 1312.6 nm. A missing lambda zero stays
            // NaN through the rounding.
            return Math.Round(lambdaZero * 1E+09, 1, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// Sets the lower and higher wave length.
        /// </summary>
        /// <param name="measurement">The current measurement.</param>
        /// <param name="singleEndedCD">The cd Data.</param>
        /// <param name="lowWavelength">The low wavelength.</param>
        /// <param name="highWavelength">The high wavelength.</param>
        private static void SetLowerAndHigherWaveLength(
            IMeasurement measurement,
            SingleEndedCD singleEndedCD,
            out double lowWavelength,
            out double highWavelength)
        {
            var rgdDatas = singleEndedCD.RgdDatas;

            lowWavelength = double.NaN;
            highWavelength = double.NaN;

            // Only RGD wavelengths inside the current analysis range count, so the validity window
            // follows the user-edited "Results from" and "Results to" values.
            var wave = rgdDatas.Where(rgdData => CdXUtilities.IsWavelengthInAnalysisRange(measurement, singleEndedCD, rgdData.Wavelength)).Select(rgdData => rgdData.Wavelength).ToList();

            if (wave.Count > 0)
            {
                lowWavelength = wave.Min();
                highWavelength = wave.Max();
            }

            // These entries are the cache read by IsLambda0Valid. They are stored even when both
            // bounds are NaN, so an empty range is not rescanned on every call.
            measurement.CustomProperties.Add("LowWavelength", lowWavelength);
            measurement.CustomProperties.Add("HighWavelength", highWavelength);
        }

        /// <summary>
        /// Builds the slope zero value.
        /// </summary>
        /// <param name="singleEndedCD">The cd Data.</param>
        /// <returns>Slope zero value.</returns>
        internal static double BuildSlopeZeroValue(SingleEndedCD singleEndedCD)
        {
            var lambdaZero = singleEndedCD.LambdaZero ?? double.NaN;
            // Without a lambda zero the slope at lambda zero is reported as NaN, even if a slope
            // value exists.
            if (double.IsNaN(lambdaZero))
            {
                return double.NaN;
            }

            var dispersionSlopeLambdaZero = singleEndedCD.DispersionSlopeAtLambdaZero ?? double.NaN;
            // Math.Round here uses the default midpoint rule (to even) at 4 digits, unlike the
            // away-from-zero rounding used for lambda zero.
            return Math.Round(dispersionSlopeLambdaZero * 1E-06, 4);
        }

        /// <summary>
        /// Builds the coefficient zero value.
        /// </summary>
        /// <param name="singleEndedCD">The cd Data.</param>
        /// <returns>Coefficient zero value.</returns>
        internal static double BuildCoefficientZeroValue(SingleEndedCD singleEndedCD)
        {
            var lambdaZero = singleEndedCD.LambdaZero ?? double.NaN;
            if (double.IsNaN(lambdaZero))
            {
                return double.NaN;
            }

            var dispersionSlopeZero = singleEndedCD.DispersionSlopeAtLambdaZero ?? double.NaN;
            var fiberLength = singleEndedCD.FiberLength ?? double.NaN;
            // A missing fibre length becomes NaN, so the coefficient is NaN. A length of zero
            // gives infinity under IEEE division.
            var coefficientLambdaZero = dispersionSlopeZero / fiberLength;

            return Math.Round(coefficientLambdaZero * 0.001, 4);
        }

        /// <summary>
        /// Updates the summary information.
        /// </summary>
        /// <param name="field">The field.</param>
        /// <param name="measurement">The measurement.</param>
        internal static void UpdateSummaryInformation(Field field, IMeasurement measurement)
        {
            // These case strings must equal the internal field names given to the RangeField and
            // OptionField objects above. A renamed field would fall into the default branch and
            // its edit would be ignored.
            switch (field.Name)
            {
                case "Results from":
                case "Results to":
                    UpdateAnalysisRange(field, measurement);
                    return;
                case "RGD data fit":
                case "Secondary Wavelength":
                    UpdateSummaryFieldsAndReanalyse(field, measurement);
                    return;
                default:
                    return;
            }
        }

        /// <summary>
        /// Updates the summary fields and reanalyse.
        /// </summary>
        /// <param name="field">The field.</param>
        /// <param name="measurement">The measurement.</param>
        private static void UpdateSummaryFieldsAndReanalyse(Field field, IMeasurement measurement)
        {
            // The current fit and secondary wavelength are read first, so the one the user did not
            // edit is passed unchanged into the reanalysis.
            var singleEndedCD = (SingleEndedCD)(measurement.MeasurementReaderObject);
            var rgdDataFit = singleEndedCD.Fit.Type.GetValueOrDefault();
            var secondaryWavelength = GetSecondaryWavelength(singleEndedCD);

            switch (field.Name)
            {
                case "RGD data fit":
                    var rgdDataFitList = new List<string>();
                    CDSummaryInformation.FillRgdDataFit(rgdDataFitList);
                    // The displayed text is mapped back to a fit type by its position in the same
                    // freshly built list.
                    rgdDataFit = GetRgdDataFit(field.Value.ToString(), rgdDataFitList);
                    break;
                case "Secondary Wavelength":
                    // The field value is in nm; ReAnalyseCD takes the secondary wavelength in
                    // metres.
                    secondaryWavelength = (double)field.Value * 1E-09;
                    break;
            }

            // RE analysis starts again -->
            var sedaData = (SedaData)(measurement.TestFile.DataReaderObject);
            // The primary wavelength is always 1550 nm, expressed in metres.
            var primary = 1.55E-06;
            var secondary = secondaryWavelength;
            var fit = rgdDataFit;
            CDAnalysis.ReAnalyseCD(sedaData, primary, secondary, true, fit);

            // ReAnalyseCD produces a new SingleEndedCD inside sedaData. Storing it back makes
            // later summaries show the reanalysed results, and IsModified marks the file as
            // needing a save.
            measurement.MeasurementReaderObject = sedaData.SingleEndedCD;

            measurement.TestFile.IsModified = true;
        }

        /// <summary>
        /// Updates the analysis range.
        /// </summary>
        /// <param name="field">The field.</param>
        /// <param name="measurement">The measurement.</param>
        private static void UpdateAnalysisRange(Field field, IMeasurement measurement)
        {
            // The cached low and high wavelengths depend on the analysis range, so they are
            // dropped before the range changes.
            measurement.CustomProperties.Remove("LowWavelength");
            measurement.CustomProperties.Remove("HighWavelength");
            // Fields show nm, while the stored analysis range is kept in metres.
            var range = (double)field.Value * 1E-09;

            switch (field.Name)
            {
                case "Results from":
                    measurement.CustomProperties["AnalysisRangeStart"] = range;
                    if (measurement.CustomProperties.TryGet("AnalysisRangeStop", out double oldRange))
                    {
                        // Raising the start above the stored stop moves the stop along with it, so
                        // start never exceeds stop. If no stop is stored yet, only the start is
                        // written.
                        if (range > oldRange)
                        {
                            measurement.CustomProperties["AnalysisRangeStop"] = range;
                        }
                    }

                    break;
                case "Results to":
                    measurement.CustomProperties["AnalysisRangeStop"] = range;
                    if (measurement.CustomProperties.TryGet("AnalysisRangeStart", out double oldrange))
                    {
                        // Lowering the stop below the stored start moves the start with it, which
                        // keeps the range ordered.
                        if (range < oldrange)
                        {
                            measurement.CustomProperties["AnalysisRangeStart"] = range;
                        }
                    }

                    break;
            }
        }
    }
}
