/*
 * Turns probe measurement data and template values into display strings for compliance reports,
 * and picks out a measurement's analysis setup and connector type. Size ranges are shown as "min ≤
 * Size < max" after converting from Unit.MAm to Unit.m, with infinite bounds shown as "∞". Most
 * enum-to-text helpers fall back to the None resource text for a null setup or an unlisted value,
 * while the others fall back to an empty string. All members are static and keep no state.
 */
using System;

using Ralsanex.Fip.Models;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Optical;

using Convert = Ralsanex.Kernos.Convert;
using FiberType = Ralsanex.Fip.Models.FiberType;

namespace Ralsanex.Compliance.Probe
{
    public class ProbeFileProcessing
    {
        #region File Processing
        /// <summary>
        /// A null criteria gives an empty string. An infinite MaximumSize shows as "min ≤ Size &lt;
        /// ∞", where Size is the resource label.
        /// </summary>
        internal static string GetRangeValueByBaseCriteria(BaseCriteria? baseCriteria)
        {
            if (baseCriteria != null)
            {
                return string.Format("{0} ≤ {1} < {2}", GetFipZoneDisplayData(baseCriteria.MinimumSize), Ralsanex.Compliance.Probe.Properties.Resources.Size, GetFipZoneDisplayData(baseCriteria.MaximumSize));
            }

            return string.Empty;
        }

        internal static string GetCladdingDiameterValueFromTemplate(int expectedValue)
        {
            // Zero means no cladding size and yields an empty string. E.g. 125 gives "125 µm",
            // with no unit conversion.
            if (expectedValue == 0)
            {
                return string.Empty;
            }

            return expectedValue + " µm";
        }

        internal static string GetAnalysisModeValueFromMeasurement(AnalysisSetup? analysisSetup)
        {
            // Any mode other than the two listed, as well as a null setup, leaves the None
            // resource text.
            string cladadingFiberLocation = Ralsanex.Compliance.Probe.Properties.Resources.None;
            if (analysisSetup != null)
            {
                switch (analysisSetup.AnalysisSensitivityMode)
                {
                    case AnalysisSensitivityMode.OutsidePlant:
                    cladadingFiberLocation = "Outside Plant";
                    break;

                    case AnalysisSensitivityMode.Manufacturing:
                    cladadingFiberLocation = "Manufacturing";
                    break;
                }
            }

            return cladadingFiberLocation;
        }

        /// <summary>
        /// Maps a 0-based zone position to its lettered label; a negative position or one above 3
        /// gives an empty string.
        /// </summary>
        internal static string GetZoneName(int i)
        {
            return i switch
            {
                0 => "A: Core",
                1 => "B: Cladding",
                2 => "C: Adhesive",
                3 => "D: Contact",
                _ => string.Empty,
            };
        }

        internal static string GetCladdingDiameterValueFromMeasurement(AnalysisSetup? analysisSetup)
        {
            if (analysisSetup != null)
            {
                // Reuses the template formatter, so a CladdingSize of 0 in the measurement also
                // yields an empty string.
                return GetCladdingDiameterValueFromTemplate(analysisSetup.CladdingSize);
            }

            return string.Empty;
        }

        internal static string GetPolishingTypeValueFromMeasurement(AnalysisSetup? analysisSetup)
        {
            // Polishing types other than APC, PC and UPC, or a null setup, keep the None resource
            // text.
            string polishingType = Ralsanex.Compliance.Probe.Properties.Resources.None;
            if (analysisSetup != null)
            {
                switch (analysisSetup.PolishingType)
                {
                    case PolishingType.AnglePhysicalContact:
                    // Angle-polished contact is shown with the APC label.
                    polishingType = "(APC) Angle-polished physical contact";
                    break;

                    case PolishingType.PhysicalContact:
                    polishingType = "(PC) Physical contact";
                    break;

                    case PolishingType.UltraPhysicalContact:
                    polishingType = "(UPC) Ultra-Polished physical contact";
                    break;
                }
            }

            return polishingType;
        }

        internal static string GetFiberTypeValueFromMeasurement(AnalysisSetup? analysisSetup)
        {
            // Fiber types other than single-mode and multiple-mode, or a null setup, keep the None
            // resource text.
            string fiberType = Ralsanex.Compliance.Probe.Properties.Resources.None;
            if (analysisSetup != null)
            {
                switch (analysisSetup.FiberType)
                {
                    case FiberType.SingleMode:
                    fiberType = "(SM) Single-Mode fiber";
                    break;

                    case FiberType.MultipleMode:
                    fiberType = "(MM) Multiple-Mode fiber";
                    break;
                }
            }

            return fiberType;
        }

        internal static string GetConnectorTypeValueFromMeasurement(ConnectorType connectorType)
        {
            // NotDefined, which the other overload returns for image-type fibers, maps to the None
            // resource text.
            string connectorTypeString = Ralsanex.Compliance.Probe.Properties.Resources.None;
            switch (connectorType)
            {
                case ConnectorType.MultipleFiber:
                connectorTypeString = "(MF) Multiple-Fiber connector";
                break;

                case ConnectorType.SingleFiber:
                connectorTypeString = "(SF) Single-Fiber connector";
                break;
            }
            return connectorTypeString;
        }

        /// <summary>
        /// Takes an object so callers can pass either criterion type. Anything else, including
        /// null, gives an empty string because both type tests fail.
        /// </summary>
        internal static string GetCriteriaName(object? criterion)
        {
            if (criterion is Criterion<Scratch>)
            {
                return string.Format("{0} ≤ {1} < {2}", GetFipZoneDisplayData((criterion as Criterion<Scratch>).MinimumSize), Ralsanex.Compliance.Probe.Properties.Resources.Size, GetFipZoneDisplayData((criterion as Criterion<Scratch>).MaximumSize));
            }
            else if (criterion is Criterion<Defect>)
            {
                return string.Format("{0} ≤ {1} < {2}", GetFipZoneDisplayData((criterion as Criterion<Defect>).MinimumSize), Ralsanex.Compliance.Probe.Properties.Resources.Size, GetFipZoneDisplayData((criterion as Criterion<Defect>).MaximumSize));
            }

            return string.Empty;
        }

        /// <summary>
        /// Unlike GetRangeValueByBaseCriteria, this has no null check, so criterion must not be
        /// null.
        /// </summary>
        internal static string GetBaseCrieteriaName(BaseCriteria criterion)
        {
            return string.Format("{0} ≤ {1} < {2}", GetFipZoneDisplayData(criterion.MinimumSize), Ralsanex.Compliance.Probe.Properties.Resources.Size, GetFipZoneDisplayData(criterion.MaximumSize));
        }

        internal static string GetConfigurationValueFromMeasurement(AnalysisSetup? analysisSetup)
        {
            // A null setup gives an empty string rather than the None text used by the other
            // helpers.
            string configuration = string.Empty;
            if (analysisSetup != null)
            {
                configuration = analysisSetup.Name;
            }

            return configuration;
        }

        /// <summary>
        /// The three-image type is tested first, and any other measure, including null, gives null.
        /// </summary>
        internal static AnalysisSetup? GetAnalysisSetup(Measure? measure)
        {
            if (measure is CmaxV2MultiMeasures3Images)
            {
                return (measure as CmaxV2MultiMeasures3Images).AnalysisSetup;
            }
            else if (measure is CmaxV2Measure)
            {
                return (measure as CmaxV2Measure).AnalysisSetup;
            }

            return null;
        }

        internal static ConnectorType GetConnectorTypeValueFromMeasurement(OpticalData opticalData, Measure measure)
        {
            ConnectorType connectorType = ConnectorType.NotDefined;
            // For a FiberInformation.Type of "Image" the result stays NotDefined, and
            // measure.FiberInformation is read without a null check.
            if (measure.FiberInformation.Type != "Image")
            {
                // Either a multi-measure container or a three-image measure counts as
                // multiple-fiber, and everything else counts as single-fiber.
                if (opticalData is CmaxV2MultiMeasures || measure is CmaxV2MultiMeasures3Images)
                {
                    connectorType = ConnectorType.MultipleFiber;
                }
                else
                {
                    connectorType = ConnectorType.SingleFiber;
                }
            }
            
            return connectorType;
        }

        /// <summary>
        /// Shared by every range formatter here: a value that converts to infinity prints as "∞",
        /// and any other value prints as the converted number followed by " µm".
        /// </summary>
        private static string GetFipZoneDisplayData(double data)
        {
            data = Convert.ToUnit(data, Unit.MAm, Unit.m);
            if (double.IsInfinity(data))
            {
                return "∞";
            }

            return data + " µm";
        }

        internal static string GetDiameterString(double internalDiameter, double externalDiameter)
        {
            // Both diameters are converted like range bounds but without the infinity check,
            // giving "x µm -> y µm".
            string internalDiameterString = string.Format("{0} {1}", Convert.ToUnit(internalDiameter, Unit.MAm, Unit.m), "µm");
            string externalDiameterString = string.Format("{0} {1}", Convert.ToUnit(externalDiameter, Unit.MAm, Unit.m), "µm");
            return string.Format("{0} -> {1}", internalDiameterString, externalDiameterString);
        }
        #endregion
    }
}
