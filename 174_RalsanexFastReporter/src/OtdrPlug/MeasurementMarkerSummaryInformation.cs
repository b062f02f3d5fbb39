/*
 * Turns cursor positions on an OTDR trace into two report groups. The first is a marker table that
 * lists the four cursors and their B-A difference. The second is a manual-measurement group with
 * seven values computed from the same cursors. Each measurement builder passes cursor positions to
 * a TraceMeasurements computation, logs the exceptions it catches to debug output, and formats the
 * result, showing "*****" or a bounded string when the value is out of range. All builders read
 * precision settings from one shared OtdrProperties instance, and marker distances are converted
 * with the report's DistanceUnit setting.
 */
using ScottPlot;
using System;

using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.Otdr;
using Ralsanex.Otdr.SignalProcessing;
using Ralsanex.FastReporter.Otdr.Properties;

namespace Ralsanex.FastReporter.OtdrPlug
{
    /// <summary>
    /// Stateless apart from the shared properties instance, so callers can build either group in
    /// any order.
    /// </summary>
    static class MeasurementMarkerSummaryInformation
    {
        /// <summary>
        /// Created once on first use of the class; every field below takes its display precision
        /// from this instance.
        /// </summary>
        private static readonly OtdrProperties OtdrProperties = OtdrProperties.CreateInstance();

        /// <summary>
        /// Adds five fields in the order a, A, B, b, B-A. Each cursor position is converted from
        /// meters into the report's distance unit, and its value is bounded by the trace's minimum
        /// and maximum.
        /// </summary>
        public static Group BuildMarkerMeasurementGroup(OtdrMarkerSummaryInfo otdrMarkerSummaryInfo,
            Ralsanex.Otdr.SinglePulseTrace singlePulseTrace)
        {
            FieldCollection fields = new FieldCollection();

            // The unit label comes from the same DistanceUnit setting used for every conversion
            // below, so the label and the numbers match.
            string unit = Common.Utilities.GetDistanceUnit(ServiceRepository.ReportSettings.DistanceUnit);
            // These bounds are computed once from the whole trace and shared by all four cursor
            // fields.
            double maxValue = OtdrBaseFileProcessing.GetMaxValue(singlePulseTrace);
            double minValue = OtdrMarkerSummaryInfo.GetMinValue(singlePulseTrace);
            ushort markerDigitNumber = (ushort)OtdrProperties.DistanceAndLengthPrecisionValue;
            fields.Add(
                new RangeField(
                    "a",
                    Resource.Marker_Table_Subcursor_A,
                    OtdrBaseFileProcessing.TransformValueByMeters
                        (otdrMarkerSummaryInfo.SubCursorA.Position, ServiceRepository.ReportSettings.DistanceUnit),
                    unit,
                    markerDigitNumber,
                    minValue,
                    maxValue,
                    otdrMarkerSummaryInfo.SubCursorA.Value
                )
            );
            fields.Add(
                new RangeField(
                    "A",
                    Resource.Marker_Table_Cursor_A,
                    OtdrBaseFileProcessing.TransformValueByMeters
                        (otdrMarkerSummaryInfo.CursorA.Position, ServiceRepository.ReportSettings.DistanceUnit),
                    unit,
                    markerDigitNumber,
                    minValue, maxValue,
                    otdrMarkerSummaryInfo.CursorA.Value
                )
            );
            fields.Add(
                new RangeField(
                    "B",
                    Resource.Marker_Table_Cursor_B,
                    OtdrBaseFileProcessing.TransformValueByMeters
                        (otdrMarkerSummaryInfo.CursorB.Position, ServiceRepository.ReportSettings.DistanceUnit),
                    unit,
                    markerDigitNumber,
                    minValue,
                    maxValue,
                    otdrMarkerSummaryInfo.CursorB.Value
                )
           );
            fields.Add(
                new RangeField(
                    "b",
                    Resource.Marker_Table_Subcursor_B,
                    OtdrBaseFileProcessing.TransformValueByMeters
                        (otdrMarkerSummaryInfo.SubCursorB.Position, ServiceRepository.ReportSettings.DistanceUnit),
                    unit,
                    markerDigitNumber,
                    minValue,
                    maxValue,
                    otdrMarkerSummaryInfo.SubCursorB.Value
                )
            );
            // Distance is B minus A, but the value is A minus B, so a level that falls from A to B
            // reads positive. Example: A at 1000 m with 20 dB and B at 3000 m with 18 dB gives
            // 2000 m (before unit conversion) and 2 dB. The bounds here are fixed at 0 and 50
            // rather than taken from the trace, and the field is marked read-only.
            RangeField b_min_a = new RangeField(
                "B-A",
                Resource.Marker_Table_Cursor_B_A,
                OtdrBaseFileProcessing.TransformValueByMeters(otdrMarkerSummaryInfo.CursorB.Position - otdrMarkerSummaryInfo.CursorA.Position, ServiceRepository.ReportSettings.DistanceUnit),
                unit,
                markerDigitNumber,
                0,
                50,
                otdrMarkerSummaryInfo.CursorA.Value - otdrMarkerSummaryInfo.CursorB.Value)
            {
                IsReadOnly = true
            };
            fields.Add(b_min_a);

            return new Group(Resource.MarkersTabText, fields);
        }

        /// <summary>
        /// Builds the seven manual fields in a fixed order. Several builders catch only
        /// COMException, so any other exception ends up in the catch below. The whole group then
        /// comes back empty rather than partly filled.
        /// </summary>
        public static Group BuildManualMeasurementGroup(TraceMeasurements traceMeasurement,
            OtdrMarkerSummaryInfo otdrMarkerSummaryInfo)
        {
            try
            {
                FieldCollection fields = new FieldCollection
                {
                    BuildFourPointEvLoss(traceMeasurement, otdrMarkerSummaryInfo),
                    BuildAbLsaLoss(traceMeasurement, otdrMarkerSummaryInfo),
                    BuildTwoPointSectAttenuation(otdrMarkerSummaryInfo),
                    BuildAbLsaAttenuation(traceMeasurement, otdrMarkerSummaryInfo),
                    BuildThreePointReflectance(traceMeasurement, otdrMarkerSummaryInfo),
                    BuildThreePointMaximumReflectance(traceMeasurement, otdrMarkerSummaryInfo),
                    BuildAbOrl(traceMeasurement, otdrMarkerSummaryInfo)
                };
                return new Group(Resource.Manual_Measurement, fields);
            }
            catch
            {
                // Keeps the group's title even when no measurement could be built.
                return new Group(Resource.Manual_Measurement, new FieldCollection());
            }
        }

        /// <summary>
        /// Uses subcursor a, cursor A and cursor B. Every exception from the computation is caught
        /// and logged, which leaves the value at NaN. A NaN or infinite value shows "*****". When
        /// lowerThan50Db is set, the text is "&gt;" plus the rounded value, with the unit inside
        /// the text. Otherwise the raw number goes in with "dB" as its unit.
        /// </summary>
        private static Field BuildThreePointMaximumReflectance(
            TraceMeasurements traceMeasurement, OtdrMarkerSummaryInfo otdrMarkerSummaryInfo)
        {
            double threePointMaximumReflectanceValue = double.NaN;
            bool lowerThan50Db = false;
            try
            {
                threePointMaximumReflectanceValue = traceMeasurement.ComputeReflectancePeak(
                    otdrMarkerSummaryInfo.SubCursorA.Position,
                    otdrMarkerSummaryInfo.CursorA.Position,
                    otdrMarkerSummaryInfo.CursorB.Position, out lowerThan50Db);
            }
            catch (Exception e)
            {
                System.Diagnostics.Debug.WriteLine(e.ToString());
            }
            if (double.IsNaN(threePointMaximumReflectanceValue) ||
                double.IsInfinity(threePointMaximumReflectanceValue))
            {
                Field field = new Field(
                    "3-points maximum distance",
                    Resource.Three_Point_Maximum_Reflectance,
                    "*****",
                    string.Empty,
                    (ushort)OtdrProperties.ReflectancePrecisionValue)
                {
                    IsReadOnly = true
                };
                return field;
            }
            // This rounded value is used only in the ">" text. The numeric path keeps the
            // unrounded value and passes the precision to Field. Example: precision 2 and -52.3456
            // give ">-52.35 dB", with the decimal separator of the current culture.
            double twoPointMaximumReflectanceRounded =
                Math.Round(threePointMaximumReflectanceValue, OtdrProperties.ReflectancePrecisionValue);
            if (lowerThan50Db)
            {
                string formattedThreePointMaximumReflectanceValue = ">" + twoPointMaximumReflectanceRounded + " dB";

                return new Field(
                    "3-points maximum distance",
                    Resource.Three_Point_Maximum_Reflectance,
                    formattedThreePointMaximumReflectanceValue,
                    string.Empty,
                    (ushort)OtdrProperties.ReflectancePrecisionValue)
                {
                    IsReadOnly = true
                };
            }
            return new Field(
                "3-points maximum distance",
                Resource.Three_Point_Maximum_Reflectance,
                threePointMaximumReflectanceValue,
                "dB",
                (ushort)OtdrProperties.ReflectancePrecisionValue
            )
            {
                IsReadOnly = true
            };
        }

        /// <summary>
        /// Four-point loss across a, A, B and b. If a COMException is caught, the value stays NaN,
        /// which GetFormattedValue writes with the culture's NaN symbol. Other exceptions propagate
        /// to BuildManualMeasurementGroup.
        /// </summary>
        private static Field BuildFourPointEvLoss(TraceMeasurements traceMeasurement,
            OtdrMarkerSummaryInfo otdrMarkerSummaryInfo)
        {
            double fourPointEvLossValue = double.NaN;
            try
            {
                fourPointEvLossValue = traceMeasurement.ComputeSpliceLoss(
                                        otdrMarkerSummaryInfo.SubCursorA.Position,
                                        otdrMarkerSummaryInfo.CursorA.Position,
                                        otdrMarkerSummaryInfo.CursorB.Position,
                                        otdrMarkerSummaryInfo.SubCursorB.Position);
            }
            catch (System.Runtime.InteropServices.COMException e)
            {
                System.Diagnostics.Debug.WriteLine(e.ToString());
            }

            return new Field(
                "4-points event loss",
                Resource.Four_Point_Event_Loss,
                GetFormattedValue(fourPointEvLossValue, (ushort)OtdrProperties.LossPrecisionValue),
                "dB",
                (ushort)OtdrProperties.LossPrecisionValue
            )
            {
                IsReadOnly = true
            };
        }

        /// <summary>
        /// Section loss between cursors A and B only. Failures behave the same way as in the
        /// four-point loss.
        /// </summary>
        private static Field BuildAbLsaLoss(TraceMeasurements traceMeasurement, OtdrMarkerSummaryInfo otdrMarkerSummaryInfo)
        {
            double abLsaLossValue = double.NaN;
            try
            {
                abLsaLossValue = traceMeasurement.ComputeSectionLoss(
                                            otdrMarkerSummaryInfo.CursorA.Position,
                                            otdrMarkerSummaryInfo.CursorB.Position);
            }
            catch (System.Runtime.InteropServices.COMException e)
            {
                System.Diagnostics.Debug.WriteLine(e.ToString());
            }

            return new Field(
                        "A-B LSA loss",
                        Resource.A_B_LSA_Loss,
            GetFormattedValue(abLsaLossValue, (ushort)OtdrProperties.LossPrecisionValue),
                        "dB",
                        (ushort)OtdrProperties.LossPrecisionValue
                    )
            {
                IsReadOnly = true
            };
        }

        /// <summary>
        /// Shared by both loss fields. Values above 100, including positive infinity, show "&gt;
        /// 100". Values below -100 show "&lt; -100". Any other value is written with the requested
        /// number of decimals.
        /// </summary>
        private static string GetFormattedValue(double abLsaLossValue, ushort precisionValue)
        {
            if (abLsaLossValue > 100.0)
            {
                return "> 100";
            }

            if (abLsaLossValue < -100.0)
            {
                return "< -100";
            }

            // Negative values just below zero are set to exactly 0 so they print as a plain zero.
            // Example: -0.0004 at precision 3 becomes 0.000.
            if (abLsaLossValue < 0.0 && abLsaLossValue > -0.001)
            {
                abLsaLossValue = 0.0;
            }
            return abLsaLossValue.ToString($"F{precisionValue}");
        }

        /// <summary>
        /// Slope between A and B, computed as the level drop divided by the position span and
        /// scaled by 1000. Example: A at 1000 with 20 dB and B at 3000 with 18 dB give 2 / 2000 ×
        /// 1000 = 1.0 dB/km. No TraceMeasurements call is made here.
        /// </summary>
        private static Field BuildTwoPointSectAttenuation(OtdrMarkerSummaryInfo otdrMarkerSummaryInfo)
        {
            double twoPointSectAttenuationValue = double.NaN;
            try
            {
                twoPointSectAttenuationValue = (otdrMarkerSummaryInfo.CursorA.Value - otdrMarkerSummaryInfo.CursorB.Value)
                        / (otdrMarkerSummaryInfo.CursorB.Position - otdrMarkerSummaryInfo.CursorA.Position) * 1000;
            }
            catch (System.Runtime.InteropServices.COMException e)
            {
                System.Diagnostics.Debug.WriteLine(e.ToString());
            }

            return new Field(
                        "2-points section attnuation",
                        Resource.Two_Point_Section_Attenuation,
                        GetFormattedTwoPointSectAttenuationValue(twoPointSectAttenuationValue, (ushort)OtdrProperties.AttenuationPrecisionValue, "dB/km"),
                        string.Empty,
                        (ushort)OtdrProperties.AttenuationPrecisionValue
                    )
            {
                IsReadOnly = true
            };
        }

        /// <summary>
        /// Only values strictly between -100 and 100 are printed. Exactly ±100, larger magnitudes,
        /// infinities and NaN all fail the test and become "*****".
        /// </summary>
        private static string GetFormattedTwoPointSectAttenuationValue
            (double twoPointSectAttenuationValue, ushort precisionValue, string unit)
        {
            if (twoPointSectAttenuationValue > -100.0 && twoPointSectAttenuationValue < 100.0)
            {
                return twoPointSectAttenuationValue.ToString($"F{precisionValue}") + " " + unit;
            }

            return "*****";
        }

        /// <summary>
        /// The section attenuation from TraceMeasurements is multiplied by 10^3 before display in
        /// dB/km. Every exception type is caught, which leaves the value at NaN.
        /// </summary>
        private static Field BuildAbLsaAttenuation(TraceMeasurements traceMeasurement, OtdrMarkerSummaryInfo otdrMarkerSummaryInfo)
        {
            double abLsaAttenuation = double.NaN;
            try
            {
                abLsaAttenuation = traceMeasurement.ComputeSectionAttenuation(
                                    otdrMarkerSummaryInfo.CursorA.Position,
                                    otdrMarkerSummaryInfo.CursorB.Position) * Math.Pow(10, 3);
            }
            catch (Exception e)
            {
                System.Diagnostics.Debug.WriteLine(e.ToString());
            }

            return new Field(
                        "A-B LSA attnuation",
                        Resource.A_B_LSA_Attenuation,
                        GetFormattedAbLsaAttenuation(abLsaAttenuation, (ushort)OtdrProperties.AttenuationPrecisionValue, "dB/km"),
                        string.Empty,
                        (ushort)OtdrProperties.AttenuationPrecisionValue
                    )
            {
                IsReadOnly = true
            };
        }

        /// <summary>
        /// Only infinities are replaced by "*****". A NaN left by a caught exception is printed
        /// with the culture's NaN symbol and the unit.
        /// </summary>
        private static string GetFormattedAbLsaAttenuation(double abLsaAttenuation, ushort precisionValue, string unit)
        {
            if (Double.IsInfinity(abLsaAttenuation))
            {
                return "*****";
            }

            return abLsaAttenuation.ToString($"F{precisionValue}") + " " + unit;
        }

        /// <summary>
        /// Same structure as the maximum-reflectance field, but it calls ComputeReflectance on a, A
        /// and B. COMException and every other exception are logged the same way, and each leaves
        /// the value at NaN.
        /// </summary>
        private static Field BuildThreePointReflectance(TraceMeasurements traceMeasurement, OtdrMarkerSummaryInfo otdrMarkerSummaryInfo)
        {
            double threePointReflectanceValue = double.NaN;
            bool lowerThan50Db = false;
            try
            {
                threePointReflectanceValue = traceMeasurement.ComputeReflectance(
                                                    otdrMarkerSummaryInfo.SubCursorA.Position,
                                                    otdrMarkerSummaryInfo.CursorA.Position,
                                                    otdrMarkerSummaryInfo.CursorB.Position, out lowerThan50Db);
            }
            catch (System.Runtime.InteropServices.COMException e)
            {
                System.Diagnostics.Debug.WriteLine(e.ToString());
            }
            catch (Exception e)
            {
                System.Diagnostics.Debug.WriteLine(e.ToString());
            }

            if (double.IsNaN(threePointReflectanceValue) || double.IsInfinity(threePointReflectanceValue))
            {
                return new Field(
                            "3-points reflectance",
                            Resource.Three_Point_Reflectance,
                            "*****",
                            string.Empty,
                            (ushort)OtdrProperties.ReflectancePrecisionValue
                        )
                {
                    IsReadOnly = true
                };
            }

            // As in the maximum variant, rounding affects only the ">" text. The numeric field
            // receives the unrounded value with the precision.
            double twoPointReflectanceRounded = Math.Round(threePointReflectanceValue, OtdrProperties.ReflectancePrecisionValue);
            if (lowerThan50Db)
            {
                string formattedThreePointReflectanceValue = ">" + twoPointReflectanceRounded + " dB";

                return new Field(
                            "3-points reflectance",
                            Resource.Three_Point_Reflectance,
                            formattedThreePointReflectanceValue,
                            string.Empty,
                            (ushort)OtdrProperties.ReflectancePrecisionValue
                        )
                {
                    IsReadOnly = true
                };
            }
            return new Field(
                            "3-points reflectance",
                            Resource.Three_Point_Reflectance,
                            threePointReflectanceValue,
                            "dB",
                            (ushort)OtdrProperties.ReflectancePrecisionValue
                        )
            {
                IsReadOnly = true
            };
        }

        /// <summary>
        /// Optical return loss between cursors A and B. Only a COMException is caught here, so any
        /// other exception sends the whole manual group to its empty fallback.
        /// </summary>
        private static Field BuildAbOrl(TraceMeasurements traceMeasurement, OtdrMarkerSummaryInfo otdrMarkerSummaryInfo)
        {
            double abOrl = double.NaN;
            try
            {
                abOrl = traceMeasurement.ComputeOrl(otdrMarkerSummaryInfo.CursorA.Position, otdrMarkerSummaryInfo.CursorB.Position);
            }
            catch (System.Runtime.InteropServices.COMException e)
            {
                System.Diagnostics.Debug.WriteLine(e.ToString());
            }


            return new Field(
                        "A-B ORL",
                        Resource.A_B_ORL,
                        GetFormattedAbOrlValue(abOrl, (ushort)OtdrProperties.OrlPrecisionValue, "dB"),
                        string.Empty,
                        (ushort)OtdrProperties.OrlPrecisionValue
                    )
            {
                IsReadOnly = true
            };
        }

        /// <summary>
        /// Infinity or exactly 0 shows "*****". A positive value is printed with its unit. A
        /// negative value is shown as "&lt;" followed by its magnitude. Example: -45.678 at
        /// precision 2 becomes "&lt;45.68 dB".
        /// </summary>
        private static string GetFormattedAbOrlValue
            (double abOrl, ushort precisionValue, string unit)
        {
            if (Double.IsInfinity(abOrl) || abOrl == 0)
            {
                return "*****";
            }

            if (abOrl > 0)
            {
                return abOrl.ToString($"F{precisionValue}") + " " + unit;
            }
            return "<" + Math.Abs(abOrl).ToString($"F{precisionValue}") + " " + unit;
        }

    }
}
