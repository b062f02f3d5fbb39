/*
 * Static helpers that turn Kernos and Oltsx measurement objects into new CIDM objects:
 * identification, custom identifiers, sources with their modulations, unit information, verdicts
 * and fiber types. Each method builds a fresh output object and copies fields into it, and the
 * methods share no state. ToUnitInformation uses CreateSourceCollection for its Sources, and
 * ToFiberTypeFromPMMeasure relies on the private ToFiberType mapping, so a change to either
 * affects both callers.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Optical;
using Ralsanex.Oltsx;
using System.Globalization;
using Ralsanex.Olts.Cidm.Olts;

namespace Ralsanex.Olts.Cidm
{
    /// <summary>
    /// Provides conversion common operations for olts results.
    /// </summary>
    internal class ConverterCommon
    {
        #region " Methods "
        /// <summary>
        /// Creates OLTS Identification.
        /// </summary>
        public static Identification CreateIdentification(Measure measurement, CultureInfo cultureInfo)
        {
            var outIdentification = new Identification();

            // Power-meter measures take the comment from their fiber information; a PMMeasure
            // whose FiberInformation is null falls back to the measure's own comment.
            if (measurement is PMMeasure && measurement.FiberInformation != null)
            {
                outIdentification.Comment = measurement.FiberInformation.Comment;
            }
            else
            {
                outIdentification.Comment = measurement.Comment;
            }

            // Company, customer, geolocation and job id come only from this block, so all four
            // stay unset when JobInformation is null, even if GeoPosition is present.
            var outi = measurement.TestMetadata.JobInformation;
            if (outi != null)
            {
                outIdentification.CompanyName = outi.CompanyName;
                outIdentification.CustomerName = outi.CustomerName;
                if (measurement.GeoPosition != null)
                {
                    // Latitude comes first, then longitude, formatted with the caller's culture.
                    // With a culture that uses a comma as the decimal separator, 45.5 and -73.6
                    // become "45,5, -73,6".
                    outIdentification.Geolocation = string.Format(
                                                                  cultureInfo, "{0}, {1}", measurement.GeoPosition.Latitude, measurement.GeoPosition.Longitude);
                }

                outIdentification.JobId = outi.Id;
            }

            // Operators are copied whether or not job information exists.
            outIdentification.OperatorA = measurement.TestMetadata.Operator;
            outIdentification.OperatorB = measurement.TestMetadata.OperatorB;

            return outIdentification;
        }

        /// <summary>
        /// Convert kernos CustomID to IdentifierCollection.
        /// </summary>
        /// <param name="measurement">A measurement contain the list of CustomID.</param>
        /// <returns>The IdentifierCollection.</returns>
        public static IdentifierCollection FillCustomIdendifer(Measure measurement)
        {
            IdentifierCollection outIdentifierCollection = new IdentifierCollection();
            // Produces one Identifier per CustomID, in list order. An empty list gives an empty
            // collection.
            foreach (CustomID item in measurement.CustomIDList)
            {
                Identifier outCustomIdentifier = new Identifier();
                outCustomIdentifier.Level = item.Level;
                outCustomIdentifier.Name = item.Name;
                outCustomIdentifier.Value = item.Value;
                outIdentifierCollection.Add(outCustomIdentifier);
            }

            return outIdentifierCollection;
        }

        /// <summary>
        /// Maps each Oltsx source to a new CIDM Source. Enum Type values become their ToString
        /// names, not numbers, for both the source and each modulation.
        /// </summary>
        public static SourceCollection CreateSourceCollection(Ralsanex.Oltsx.SourceCollection srcColl)
        {
            SourceCollection srcCol = new SourceCollection();
            foreach (Ralsanex.Oltsx.Source src in srcColl)
            {
                Source out_src = new Source()
                    {
                        ExactWavelength = src.ExactWavelength,
                        ExternalReflectance = src.ExternalReflectance,
                        InternalReflectance = src.InternalReflectance,
                        ReflectanceCorrectionFactor = src.ReflectanceCorrectionFactor,
                        Type = src.Type.ToString(),
                        Wavelength = src.Wavelength
                    };
                // A new modulation collection is always assigned, so a source with no modulations
                // still carries an empty collection rather than null.
                out_src.Modulations = new SourceModulationCollection();
                foreach (Ralsanex.Oltsx.SourceModulation mod in src.Modulations)
                {
                    out_src.Modulations.Add(new SourceModulation()
                    {
                        Duration = mod.Duration,
                        Frequency = mod.Frequency,
                        MaxDac = mod.MaxDac,
                        MinDac = mod.MinDac,
                        StartTime = mod.StartTime,
                        Type = mod.Type.ToString()
                    });
                }
                srcCol.Add(out_src);
            }
            return srcCol;
        }

        /// <summary>
        /// Converts a MeasureState to CIDM Verdict.
        /// </summary>
        public static Verdict ToVerdict(MeasureState measureState)
        {
            switch (measureState)
            {
                // A Warning still counts as a pass. Only Critical and Failed map to Fail.
                case MeasureState.Good:
                case MeasureState.Warning:
                    return Verdict.Pass;

                case MeasureState.Critical:
                case MeasureState.Failed:
                    return Verdict.Fail;

                // Any other state, including ones added to MeasureState later, maps to Unknown.
                default:
                    return Verdict.Unknown;
            }
        }

        /// <summary>
        /// Converts a kernos FiberCode to CIDM FiberType.
        /// </summary>
        private static string ToFiberType(FiberCode code)
        {
            // G652, G655, FG652 and FG662 all map to "OS1", MultiMode50 and FG851 to "OM2", and
            // F1000 to "OM1".
            switch (code)
            {
                case FiberCode.G652:
                case FiberCode.G655:
                case FiberCode.FG652:
                case FiberCode.FG662:
                    return "OS1";

                case FiberCode.MultiMode50:
                case FiberCode.FG851:
                    return "OM2";

                case FiberCode.F1000:
                    return "OM1";
                // Unlisted codes, including FiberCode.Unknown, give "Unknown".
                default:
                    return "Unknown";
            }
        }

        /// <summary>
        /// Converts OltsUnitInformation to CIDM UnitInformation.
        /// </summary>
        public static UnitInformation ToUnitInformation(OltsUnitInformation unitInfo)
        {
            var unit = new UnitInformation()
            {
                DetectorRegionTemperature = unitInfo.DetectorRegionTemperature,
                LastCalibrationDate = unitInfo.CalibrationDate,
                ModelName = unitInfo.ModelName,
                SerialNumber = unitInfo.SerialNumber,
                Features = unitInfo.Features,
                FirmwareVersions = unitInfo.FirmwareVersions,
                SoftwareProductVersion = unitInfo.SoftwareProductVersion.ToString(),
                SourceRegionTemperature = unitInfo.SourceRegionTemperature,
                Sources = ConverterCommon.CreateSourceCollection(unitInfo.Sources)
            };
            return unit;
        }

        /// <summary>
        /// Converts OltsUnitInformation to CIDM UnitInformationBrief.
        /// </summary>
        public static UnitInformationBrief ToUnitInformationBrief(OltsUnitInformation unitInfo)
        {
            // The brief form keeps only the model, serial number and calibration date.
            var unit = new UnitInformationBrief()
            {
                LastCalibrationDate = unitInfo.CalibrationDate,
                ModelName = unitInfo.ModelName,
                SerialNumber = unitInfo.SerialNumber
            };
            return unit;
        }

        /// <summary>
        /// Converts a PMMeasure to CIDM FiberType.
        /// </summary>
        public static string ToFiberTypeFromPMMeasure(PMMeasure measurement)
        {
            // A null measure gives "Unknown" instead of throwing.
            if (measurement == null)
            {
                return "Unknown";
            }

            // A known fiber code from the fiber information takes priority over the wavelength
            // guess below.
            if (measurement.FiberInformation != null && measurement.FiberInformation.Code != Kernos.Optical.FiberCode.Unknown)
            {
                return ToFiberType(measurement.FiberInformation.Code);
            }

            if (measurement.Measures.Count > 0)
            {
                // Only the first measure's wavelength is checked. For example, 1310e-9 is above
                // 1301e-9 and gives "OS1" through G652, while 850e-9 gives "OM2" through
                // MultiMode50.
                if (measurement.Measures[0].Wavelength > 1301e-9)
                {
                    return ToFiberType(FiberCode.G652);
                }
                else
                {
                    return ToFiberType(FiberCode.MultiMode50);
                }
            }

            // A measure with no fiber code and no measures gives "Unknown".
            return "Unknown";
        }
        #endregion
    }
}
