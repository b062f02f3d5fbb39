/*
 * Builds and edits the "TestSettings" summary group. The group holds index of refraction and
 * backscatter at 1550 nm as range fields, plus launch and receive fiber lengths as read-only text
 * in the application's distance unit. BuildTestSettingsInfo assembles the four fields in a fixed
 * order. UpdateIor and UpdateBackScatter push an edited field value back into the measurement
 * through a link analysis, and SummaryInformation.UpdateTestSettingInfo rebuilds this group so the
 * displayed values follow the new analysis.
 */
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.Ofm.FileProcessing;
using Ralsanex.FastReporter.Ofm.Properties;
using Ralsanex.Kernos;
using Ralsanex.Olm;
using Ralsanex.Otdr;
using System;
using System.Linq;

namespace Ralsanex.FastReporter.Ofm.Summary
{
    internal class OfmSummaryTestSettings
    {
        internal static Group BuildTestSettingsInfo(OlmMeasurement olmMeasurement)
        {
            // The IOR and backscatter builders can return null, and that null is passed to the
            // collection as is.
            FieldCollection fields = new FieldCollection
                                         {
                                            GetTestSettingsIor(olmMeasurement),
                                            GetTestSettingsBackScatter(olmMeasurement),
                                            GetTestSettingsLaunchFiberLength(olmMeasurement),
                                            GetTestSettingsReceivedFiberLength(olmMeasurement)
                                         };

            return new Group("TestSettings", fields);
        }

        private static Field GetTestSettingsReceivedFiberLength(OlmMeasurement olmMeasurement)
        {
            // The unit label comes from the application's distance-unit setting and is passed
            // separately from the formatted distance.
            string unit = OfmUnitConversion.GetLinkLengthUnit(OfmServiceRepository.ApplicationSetting.DistanceUnit);
            return new Field("ReceiveFiberLength", Resources.ReceiveFiberLength, OtdrFormatter.CurrentFormatter.FormatDistance(olmMeasurement.ReceiveFiberLength, false), unit) { IsReadOnly = true };
        }

        private static Field GetTestSettingsLaunchFiberLength(OlmMeasurement olmMeasurement)
        {
            string unit = OfmUnitConversion.GetLinkLengthUnit(OfmServiceRepository.ApplicationSetting.DistanceUnit);
            return new Field("LaunchFiberLength", Resources.LaunchFiberLength, OtdrFormatter.CurrentFormatter.FormatDistance(olmMeasurement.LaunchFiberLength, false), unit) { IsReadOnly = true };
        }

        private static Field GetTestSettingsBackScatter(OlmMeasurement olmMeasurement)
        {
            RangeField backscatter = null;
            ushort significantDigit = OfmUnitConversion.GetSignificantDigit(OtdrFormatter.CurrentFormatter.Rbs);

            // Only parameter sets whose first fiber characteristic has a numeric Rbs are used.
            // Each match overwrites the previous field, so the last one wins, and with no match
            // the method returns null. The caption always names 1550 nm, converted from nm to m
            // before formatting.
            foreach (OtdrParameters otdrParam in olmMeasurement.OtdrParameters.Where(otdrParam => !double.IsNaN(otdrParam.PhysicalFiberCharacteristics[0].Rbs)))
            {
                backscatter = new RangeField("Backscatter1550",
                    Resources.Backscatter + " (" + OtdrFormatter.CurrentFormatter.FormatWavelength(Kernos.Convert.ToUnit(1550d, Unit.nm, Unit.m)) + " nm)",
                     otdrParam.PhysicalFiberCharacteristics[0].Rbs,
                     "dB",
                     significantDigit,
                    -91.87,
                    -71.87,
                    -81.87);
            }

            return backscatter;
        }

        private static Field GetTestSettingsIor(object measure)
        {
            RangeField ior = null;
            ushort significantDigit = OfmUnitConversion.GetSignificantDigit(OtdrFormatter.CurrentFormatter.Ior);

            // Any argument that is not an OlmMeasurement yields null. With no OTDR parameters at
            // all, a field with a NaN value is still created so the IOR entry appears. When
            // parameters exist but none has a numeric Ior, the result is null.
            if (measure is OlmMeasurement measurement)
            {
                if (measurement.OtdrParameters.Count > 0)
                {
                    foreach (OtdrParameters otdrParam in measurement.OtdrParameters.Where(otdrParam => !double.IsNaN(otdrParam.PhysicalFiberCharacteristics[0].Ior)))
                    {
                        ior = new RangeField("IOR1550",
                                    Resources.IOR_Caption + " (" + OtdrFormatter.CurrentFormatter.FormatWavelength(Kernos.Convert.ToUnit(1550d, Unit.nm, Unit.m)) + " nm)",
                                    otdrParam.PhysicalFiberCharacteristics[0].Ior,
                                    string.Empty,
                                    significantDigit,
                                    1, 2, 1);
                    }
                }
                else
                {
                    ior = new RangeField("IOR1550",
                           Resources.IOR_Caption + " ( " + OtdrFormatter.CurrentFormatter.FormatWavelength(Kernos.Convert.ToUnit(1550d, Unit.nm, Unit.m)) + " nm )",
                            double.NaN,
                            string.Empty,
                            significantDigit, 1, 2, 1);
                }
            }

            return ior;
        }

        public static void UpdateBackScatter(Field field, OlmMeasurement olmMeasurement)
        {
            // 1.55e-06 is 1550 nm in metres, the wavelength named in the captions. A fresh
            // parameter set with a single fiber-characteristics entry carries only the new Rbs
            // into ChangeRbs.
            OtdrParameters measureParam = new OtdrParameters { Wavelength = 1.55e-06 };

            measureParam.PhysicalFiberCharacteristics.Add(new PhysicalFiberCharacteristics());

            measureParam.PhysicalFiberCharacteristics[0].Rbs = System.Convert.ToDouble(field.Value);

            new Olm.SignalProcessing.LinkAnalysis(olmMeasurement).ChangeRbs(measureParam);
        }

        public static void UpdateIor(Field field, OlmMeasurement olmMeasurement)
        {
            OtdrParameters measureParam = new OtdrParameters { Wavelength = 1.55e-06 };

            measureParam.PhysicalFiberCharacteristics.Add(new PhysicalFiberCharacteristics());

            measureParam.PhysicalFiberCharacteristics[0].Ior = System.Convert.ToDouble(field.Value);

            // The change is applied to the measurement through a new LinkAnalysis. Rebuilding the
            // displayed group is left to SummaryInformation.UpdateTestSettingInfo.
            new Olm.SignalProcessing.LinkAnalysis(olmMeasurement).ChangeIor(measureParam);
        }
    }
}
