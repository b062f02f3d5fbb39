/*
 * Builds the PMD summary for a single-ended PMD measurement as one named set of three groups:
 * results, test parameters and an empty test-settings group. Every field is read-only and is
 * filled from the SingleEndedPmd by rescaling its stored values into display units (ps, ps/km^1/2,
 * ps/nm, nm and the application's distance unit). Missing nullable values become NaN or zero,
 * depending on the field. The PMD value and PMD coefficient fields also get a verdict computed
 * from the matching state flag. The static methods share no state, so they may be called in any
 * order.
 */
using System;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.ContractLayer.Verdict;
using Ralsanex.FastReporter.CdPmd;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Optical;
using Ralsanex.Seda;

namespace Ralsanex.FastReporter.PMDPlug.Classes
{
    internal static class PmdXSummaryInformation
    {
        /// <summary>
        /// The groups are added in the order Results, Test parameter, Test settings, which is also
        /// the order in which they are built.
        /// </summary>
        public static Groups BuildSummaryGroups(SingleEndedPmd singleEndedPmd)
        {
            GroupCollection pmdSummaryGroupCollection = new GroupCollection
                                                            {
                                                                BuildResultGroup(singleEndedPmd),
                                                                BuildTestParameterGroup(singleEndedPmd),
                                                                BuildTestSettings()
                                                            };

            return new Groups(Properties.Resource.Summary, pmdSummaryGroupCollection);
        }

        private static Group BuildResultGroup(SingleEndedPmd singleEndedPmd)
        {
            FieldCollection pmdResultCollection = new FieldCollection
                                                      {
                                                          BuildPmdValueField(singleEndedPmd),
                                                          BuildPmdCoefficientField(singleEndedPmd),
                                                          BuildPmdSecondOrderValueField(singleEndedPmd),
                                                          BuildPmdMeasuredFiberLengthField(singleEndedPmd)
                                                      };

            return new Group(Properties.Resource.Results, pmdResultCollection);
        }

        private static Group BuildTestSettings()
        {
            return new Group (Properties.Resource.TestSettings, new FieldCollection());
        }

        private static Group BuildTestParameterGroup(SingleEndedPmd singleEndedPmd)
        {
            FieldCollection testParameterCollection = new FieldCollection();

            double wavelengthEnd;
            double wavelengthStart;
            // Both wavelength bounds come from one call before any field is built; a missing
            // frequency leaves its wavelength at 0.0.
            GetWavelengthStartAndEndValue(singleEndedPmd, out wavelengthStart, out wavelengthEnd);

            // The From field gets the wavelength derived from FrequencyStop, and To gets the one
            // from FrequencyStart, so the pairing is crossed relative to the frequency names.
            testParameterCollection.Add(BuildTestParameterFrequencyStart(wavelengthEnd));
            testParameterCollection.Add(BuildTestParameterFrequencyStop(wavelengthStart));
            testParameterCollection.Add(BuildTestParameterFiberType(singleEndedPmd));
            testParameterCollection.Add(BuildTestParameterNoOfScans());

            return new Group(Properties.Resource.TestParameter, testParameterCollection);
        }

        private static void GetWavelengthStartAndEndValue(SingleEndedPmd singleEndedPmd, out double wavelengthStart, out double wavelengthEnd)
        {
            wavelengthEnd = 0.0;
            wavelengthStart = 0.0;
            if (singleEndedPmd.FrequencyStart.HasValue)
            {
                wavelengthStart = Kernos.Convert.ToUnit(
                    singleEndedPmd.FrequencyStart.Value,
                    Unit.Hz,
                    Unit.m);

                // Scales metres to nanometres, e.g. 1.55e-6 m becomes 1550 nm; a negative result
                // is replaced by 1550 nm.
                wavelengthStart = wavelengthStart*Math.Pow(10.0, 9.0); /*nm*/
                if (wavelengthStart < 0.0)
                {
                    wavelengthStart = 1550;
                }
            }

            if (singleEndedPmd.FrequencyStop.HasValue)
            {
                wavelengthEnd = Kernos.Convert.ToUnit(
                    singleEndedPmd.FrequencyStop.Value,
                    Unit.Hz,
                    Unit.m);

                wavelengthEnd = wavelengthEnd*Math.Pow(10.0, 9.0); /*nm*/
                if (wavelengthEnd < 0.0)
                {
                    wavelengthEnd = 1550;
                }
            }
        }
        
        private static Field BuildTestParameterFrequencyStart(double wavelengthEnd)
        {
            return new Field(@"From", Properties.Resource.From, wavelengthEnd, @"nm") { IsReadOnly = true };
        }
        
        private static Field BuildTestParameterFrequencyStop(double wavelengthStart)
        {
            return new Field(@"To", Properties.Resource.To, wavelengthStart, @"nm") { IsReadOnly = true };
        }

        private static Field BuildTestParameterFiberType(SingleEndedPmd singleEndedPmd)
        {
            // Any coupling type other than polarization maintaining is labelled as
            // telecommunication fiber.
            string fiberType = singleEndedPmd.FiberCouplingType == FiberCouplingType.PolarizationMaintaining ? Properties.Resource.Summary_Polarization_Maintaining : Properties.Resource.Summary_Telecommunication;
            return new Field("Fiber type", Properties.Resource.Fibertype, fiberType) { IsReadOnly = true };
        }
        
        private static Field BuildTestParameterNoOfScans()
        {
            // The number of scans is fixed at 1 and has no unit.
            return new Field(@"No of Scans", Properties.Resource.noofScans, 1, string.Empty) { IsReadOnly = true };
        }

        public static Field BuildPmdValueField(SingleEndedPmd singleEndedPmd)
        {
            // Nullable arithmetic keeps a missing Pmd as null, which then becomes NaN; otherwise
            // the value is scaled by 10^12, e.g. 2.5e-12 gives "2.500" ps after F3 formatting.
            double pmdValue = (singleEndedPmd.Pmd * Math.Pow(10.0, 12.0)) ?? Double.NaN; /*ps*/

            Field pmdField = new Field(@"PMD value", Properties.Resource.pmdvalue, pmdValue.ToString("F3"), @"ps", 3) {IsReadOnly = true};
            pmdField.SetVerdict(CdPmdStatusCalculation.GetVerdict(singleEndedPmd.PmdState));

            return pmdField;
        }

        public static Field BuildPmdCoefficientField(SingleEndedPmd singleEndedPmd)
        {
            double pmdCoefficient = 0;
            // Scaled by 10^12 and then by sqrt(1000) ≈ 31.6228, so 1e-14 becomes 0.01 × 31.6228 =
            // 0.3162 ps/km^1/2; a null Coefficient stays null through both multiplications and
            // ends as NaN.
            double? pmdCoeff = singleEndedPmd.Coefficient * Math.Pow(10.0, 12.0);
            double sqrt = Math.Sqrt(1000.0);
            double? pmdCoefficientValue = pmdCoeff * sqrt;
            pmdCoefficient = pmdCoefficientValue ?? Double.NaN;/*?ps/km^1/2*/

            Field pmdCoefficientField = new Field(@"PMD coefficient", Properties.Resource.pmdCoefficient, pmdCoefficient.ToString("F4"), @"ps/km^1/2", 4) { IsReadOnly = true };
            pmdCoefficientField.SetVerdict(CdPmdStatusCalculation.GetVerdict(singleEndedPmd.CoefficientState));
            return pmdCoefficientField;
        }

        private static Field BuildPmdSecondOrderValueField(SingleEndedPmd singleEndedPmd)
        {
            double? secondOrderValue = null;
            if (singleEndedPmd.PmdSecondOrder != null)
            {
                secondOrderValue = singleEndedPmd.PmdSecondOrder.Value * Math.Pow(10.0, 3.0);
            }
            // Unlike the PMD and coefficient fields, a missing second-order value shows as 0.0
            // rather than NaN; a present value is multiplied by 1000, e.g. 0.002 becomes 2.0
            // ps/nm.
            double pmdOrder2 = secondOrderValue ?? 0.0; //ps/nm

            Field field = new Field(@"PMD value, 2nd order", Properties.Resource.pmdValue2ndOrder, pmdOrder2, @"ps/nm", 4);
            // For polarization-maintaining fibers the computed value is replaced by NaN, whatever
            // was measured.
            if (singleEndedPmd.FiberCouplingType == FiberCouplingType.PolarizationMaintaining)
            {
                field.Value = Double.NaN;
            }
            field.IsReadOnly = true; 
            return field;
        }

        private static Field BuildPmdMeasuredFiberLengthField(SingleEndedPmd singleEndedPmd)
        {
            // The distance unit comes from the application settings service, so the length, its
            // unit label and its decimal count all follow the current setting.
            var setting = ServiceRepository.FastReporterHaService.GetService<IApplicationSetting>();
            double fiberLength = 0;
            
            // A missing fiber length is shown as 0, converted into that unit.
            if (singleEndedPmd.FiberLength.HasValue)
            {
                fiberLength = singleEndedPmd.FiberLength.Value;
            }

            double lengthInUnit = CdPmdFileProcessing.TransformValueByMeters(fiberLength, setting.DistanceUnit);
            string fiberLengthUnit = CdPmdFileProcessing.GetFiberLengthUnit(setting.DistanceUnit);
            int fiberLengthSignificantNumber = CdPmdUnitConversion.GetLengthSignificantNumber(setting.DistanceUnit);

            return new Field(@"Measured Fiber Length", Properties.Resource.MeasuredFiberLength, lengthInUnit, fiberLengthUnit, (ushort)fiberLengthSignificantNumber) { IsReadOnly = true };
        }
    }
}
