/*
 * Builds the "Test Parameters" group of fields shown for an iOLM measurement summary or for an
 * iOLM configuration file. BuildTestParameterInfo is the entry point and chooses one of two
 * branches. For results, it gathers wavelengths, measurement type and configuration name. For
 * configuration files, it builds port, wavelength, OptiMode and reduced-data fields, and the
 * wavelength field depends on the port field built just before it. Both branches then add iCert,
 * the DWDM frequency and ITU channel fields when the measure is DWDM, and a SOR trace flag for
 * results; the helpers keep no shared state.
 */
using System;
using System.Collections.Generic;
using MP = Ralsanex.FastReporter.iOLM.Properties;
using System.Linq;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.OtdrOlm;
using Ralsanex.Kernos;
using Ralsanex.Otdr;
using Ralsanex.Otdr.AcquisitionDriver;
using Ralsanex.Umm;
using OlmMeasurement = Ralsanex.Olm.OlmMeasurement;
using OlmBidirectionalMeasurement = Ralsanex.Olm.OlmBidirectionalMeasurement;
using LinkResult = Ralsanex.Olm.LinkResult;
using LinkResultCollection = Ralsanex.Olm.LinkResultCollection;
using OlmFile = Ralsanex.Olm.OlmFile;
using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.Common.BusinessLayer;
using Ralsanex.FastReporter.ContractLayer.Items;
using Ralsanex.Olm.SignalProcessing;

namespace Ralsanex.FastReporter.iOLM.Classes
{
    static class MeasurementSummaryTestParameterInformation
    {
        /// <summary>
        /// The text is the wavelength followed by the wavelength unit constant; for multimode
        /// measures the fiber size from the summary helper is appended in parentheses; the field is
        /// always read-only.
        /// </summary>
        private static Field GetTestParameterTableWavelength(string wavelength, IMeasure measure)
        {
            Field returnValue;
            var wavelengthText = wavelength + " " + OtdrOlmConstants.WavelengthUnit;

            if (OtdrOlmConversionHelper.IsMultiModeMeasurement(measure))
            {
                var fiberSize = OtdrOlmSummaryInformation.GetFiberSizeValue(measure);
                var wavelengthWithFiberSize = wavelengthText + " (" + fiberSize + ")";
                returnValue = new Field("Wavelength", MP.Resources.Wavelengths, wavelengthWithFiberSize);
            }
            else
            {
                returnValue = new Field("Wavelength", MP.Resources.Wavelengths, wavelengthText);
            }

            returnValue.IsReadOnly = true;

            return returnValue;
        }

        /// <summary>
        /// In the configuration-file branch the measure is cast to OlmMeasurement and dereferenced,
        /// including a hard cast for ReducedData, so callers must pass an OlmMeasurement there.
        /// </summary>
        public static Group BuildTestParameterInfo(IMeasurement measurement, IMeasure measure, bool isConfigFile, bool isICert)
        {
            var fields = new FieldCollection();

            if (isConfigFile == false)
            {
                // Empty defaults keep the extension check below working when the measure is
                // neither OLM type; the two fields then carry empty values.
                var measurementType = string.Empty;
                var configFileName = string.Empty;

                if (measure is OlmBidirectionalMeasurement olmBidirectionalMeasurement)
                {
                    var wavelengths = new HashSet<string>();
                    var oppositeWavelength = new HashSet<string>();
                    var measurementAB = olmBidirectionalMeasurement.MeasurementAB;
                    var measurementBA = olmBidirectionalMeasurement.MeasurementBA;
                    var linkResults = measurementAB.LinkResults;

                    // The property pattern rejects both a null collection and an empty one before
                    // collecting wavelengths.
                    if (linkResults is { Count: > 0 })
                    {
                        AddWavelengths(measurementAB.LinkResults, wavelengths, olmBidirectionalMeasurement);
                    }
                    linkResults = measurementBA.LinkResults;
                    if (linkResults is { Count: > 0 })
                    {
                        AddWavelengths(measurementBA.LinkResults, oppositeWavelength, olmBidirectionalMeasurement);

                    }

                    // Only wavelengths measured in both directions survive, e.g. A→B {1310, 1550}
                    // and B→A {1550} yield a single 1550 field; if either direction had no
                    // results, the set is empty and one generic wavelength field is added instead.
                    wavelengths.IntersectWith(oppositeWavelength);

                    if (wavelengths.Count > 0)
                    {
                        foreach (var wavelength in wavelengths)
                        {
                            fields.Add(GetTestParameterTableWavelength(wavelength, olmBidirectionalMeasurement));
                        }
                    }
                    else
                    {
                        fields.Add(OtdrOlmSummaryInformation.GetTestParameterTableWavelength(null, olmBidirectionalMeasurement));
                    }

                    // An empty configuration name falls back to the test name, taken from the A→B
                    // direction.
                    configFileName = !string.IsNullOrEmpty(olmBidirectionalMeasurement.MeasurementAB.ConfigurationName) ? olmBidirectionalMeasurement.MeasurementAB.ConfigurationName : olmBidirectionalMeasurement.TestName;
                    measurementType = olmBidirectionalMeasurement.MeasurementAB.MeasurementType;
                }
                else if (measure is OlmMeasurement olmMeas)
                {
                    OtdrOlmSummaryInformation.SetWavelengthForTestParameters(measure, ref fields);

                    configFileName = !string.IsNullOrEmpty(olmMeas.ConfigurationName) ? olmMeas.ConfigurationName : olmMeas.TestName;
                    measurementType = olmMeas.MeasurementType;
                }

                // Removal starts at the last ".iolmcfg" and drops everything after it, so
                // "site.iolmcfg" becomes "site" and "a.iolmcfg.bak" becomes "a".
                if (configFileName.Contains(".iolmcfg"))
                {
                    configFileName = configFileName.Remove(configFileName.LastIndexOf(".iolmcfg", StringComparison.Ordinal));
                }

                var measurementTypeField = GetMeasurementTypeField(measurementType);
                var configurationNameField = GetConfigurationNameField(configFileName);

                fields.Add(measurementTypeField);
                fields.Add(configurationNameField);

            }
            else
            {
                // The port field must be built first because the wavelength field reads its value
                // to decide whether to show an add button.
                var portField = GetPortField(measure as OlmMeasurement);
                fields.Add(portField);
                var wavelengthField = GetWavelengthField(measure as OlmMeasurement, portField);
                fields.Add(wavelengthField);
                var optiModeField = GetOptiModeField(measure as OlmMeasurement, true);
                fields.Add(optiModeField);
                var saveReducedOlmDataField = GetSaveReducedOlmDataField(((OlmMeasurement)measure).ReducedData);
                fields.Add(saveReducedOlmDataField);
            }

            var iCertField = GetICertField(isConfigFile,isICert);
            fields.Add(iCertField);

            // For bidirectional measures the A→B direction supplies the frequency, channel and SOR
            // data; for other non-OLM measures the as-cast leaves this null.
            OlmMeasurement olmMeasure;

            if (measure is OlmBidirectionalMeasurement measurement2)
            {
                olmMeasure = measurement2.MeasurementAB;
            }
            else
            {
                olmMeasure = measure as OlmMeasurement;
            }

            // Frequency and ITU channel carry display indexes 1 and 2 so they sort in that order.
            if (OtdrOlmSummaryInformation.IsDwdmMeasure(measure))
            {
                fields.Add(BuildFrequencyParameters(olmMeasure));
                fields.Add(BuildItuChannelNameParameters(olmMeasure));
            }

            // The SOR flag is skipped for configuration files and whenever no OLM measurement
            // could be resolved.
            if (!isConfigFile && olmMeasure != null)
                fields.Add(BuildSorTraceParameters(measurement, olmMeasure));

            return new Group("Test Parameters", fields);
        }

        /// <summary>
        /// Empty strings returned for null results are filtered out, and the set removes duplicate
        /// wavelengths across link results.
        /// </summary>
        private static void AddWavelengths(LinkResultCollection linkResults, HashSet<string> wavelengths, IMeasure measure = null)
        {
            foreach (var value in linkResults.Select(result => GetWavelength(result, measure)).Where(value => string.IsNullOrEmpty(value) == false))
            {
                wavelengths.Add(value);
            }
        }

        /// <summary>
        /// Wavelengths are in metres. For DWDM the value is scaled to nanometres with three
        /// decimals, e.g. 1.5501e-6 gives "1550.100"; otherwise the current OTDR formatter formats
        /// it.
        /// </summary>
        private static string GetWavelength(LinkResult linkResult, IMeasure measure = null)
        {
            if (linkResult == null)
            {
                return string.Empty;
            }

            if (measure != null && OtdrOlmSummaryInformation.IsDwdmMeasure(measure))
            {
                return (linkResult.Wavelength * Math.Pow(10, 9)).ToString("F3");
            }

            return OtdrFormatter.CurrentFormatter.FormatWavelength(linkResult.Wavelength);
        }

        private static Field GetMeasurementTypeField(string measureType) => new Field("Measurementtype", MP.Resources.MEASUREMENT_TYPE, measureType)
        {
            IsReadOnly = true
        };

        private static Field GetConfigurationNameField(string configName)
        {
            return new Field(
                "Configurationname",
                MP.Resources.ConfigurationName, configName)
            {
                IsReadOnly = true
            };
        }

        /// <summary>
        /// Known measurement type strings map directly to an option, and both PON Last Mile
        /// variants map to the same option. Any other non-empty type is checked by analysis in
        /// order: fast short link, then PON last mile, then short link close events. The first
        /// match wins, and an unmatched type is shown as its raw string. The field is editable only
        /// when isConfigFile is true.
        /// </summary>
        private static OptionField GetOptiModeField(OlmMeasurement olmMeasurement, bool isConfigFile)
        {
            var optiModeField = new OptionField(new List<string>
            {
                MP.Resources.None,MP.Resources.ShortLinkCloseEvent,
                MP.Resources.PONLastMile,
                MP.Resources.FastShortLink, MP.Resources.SFP_Safe_Troubleshooting
                ,MP.Resources.FastMediumRange
            },
                "OptiMode", MP.Resources.OptiMode);

            switch (olmMeasurement.MeasurementType)
            {
                case "Short Link Close Events":
                    optiModeField.Value = MP.Resources.ShortLinkCloseEvent;
                    break;
                case "Fast Short Link":
                    optiModeField.Value = MP.Resources.FastShortLink;
                    break;
                case "PON Last Mile":
                case "PON Last Mile Certification":
                    optiModeField.Value = MP.Resources.PONLastMile;
                    break;
                case "SFP-Safe Troubleshooting":
                    optiModeField.Value = MP.Resources.SFP_Safe_Troubleshooting;
                    break;
                case "Fast Medium Range":
                    optiModeField.Value = MP.Resources.FastMediumRange;
                    break;
                default:
                    // A null or empty type means no OptiMode was used.
                    if (string.IsNullOrEmpty(olmMeasurement.MeasurementType))
                    {
                        optiModeField.Value = MP.Resources.None;
                    }
                    else if (OlmAnalysis.IsFastShortLinkMeasurement(olmMeasurement))
                    {
                        optiModeField.Value = MP.Resources.FastShortLink;
                    }
                    else if (OlmAnalysis.IsPonLastMileMeasurement(olmMeasurement))
                    {
                        optiModeField.Value = MP.Resources.PONLastMile;
                    }
                    else if (OlmAnalysis.IsShortLinkCloseEventsMeasurement(olmMeasurement))
                    {
                        optiModeField.Value = MP.Resources.ShortLinkCloseEvent;
                    }
                    else
                    {
                        optiModeField.Value = olmMeasurement.MeasurementType;
                    }
                    break;
            }

            optiModeField.IsReadOnly = !isConfigFile;
            return optiModeField;
        }

        /// <summary>
        /// No read-only flag is set, so this Yes/No choice stays editable.
        /// </summary>
        private static OptionField GetSaveReducedOlmDataField(bool isReducedData)
        {
            var userMode = new List<string> { MP.Resources.Yes, MP.Resources.No };
            return new OptionField(userMode, "Save reduced iOLM data", MP.Resources.SaveReducedOLMData)
            {
                Value = isReducedData ? MP.Resources.Yes : MP.Resources.No
            };
        }

        /// <summary>
        /// iCert is editable only for configuration files and read-only on result summaries.
        /// </summary>
        private static OptionField GetICertField(bool isConfigFile, bool isIcert)
        {
            var userMode = new List<string> { MP.Resources.Yes, MP.Resources.No };
            return new OptionField(userMode, "iCert", "iCert")
            {
                Value = isIcert ? MP.Resources.Yes : MP.Resources.No,
                IsReadOnly = !isConfigFile
            };
        }

        private static OptionField GetPortField(OlmMeasurement olmMeasurement)
        {
            // These strings are the values GetPredefinedPort returns, so the selected value always
            // matches one of the options.
            var portMode = new List<string>
            {
                "Unspecified", "Singlemode", "Multimode","SM Live","Singlemode + SM Live"
            };
            var portField = new OptionField(portMode, "Port", MP.Resources.PORT);
            var predefinedPort = GetPredefinedPort(olmMeasurement);
            portField.Value = predefinedPort;

            return portField;
        }

        /// <summary>
        /// Null or empty wavelengths give "Unspecified", and only the first wavelength decides
        /// single mode versus multimode. With live fiber testing, any wavelength from 1.31e-6 to
        /// 1.61e-6 m inclusive adds the plain singlemode port. For example, {1.625e-6} gives "SM
        /// Live", while {1.31e-6, 1.625e-6} gives "Singlemode + SM Live".
        /// </summary>
        private static string GetPredefinedPort(OlmMeasurement olmMeasurement)
        {
            var wavelength = olmMeasurement.WavelengthsUsed;

            if (wavelength == null || wavelength.Length <= 0)
            {
                return "Unspecified";
            }

            if (!Ralsanex.Otdr.Helper.Wavelength.IsSingleMode(wavelength[0]))
            {
                return "Multimode";
            }

            if (olmMeasurement.LiveFiberTesting)
            {
                return olmMeasurement.WavelengthsUsed.Any(w => w >= 1.31e-06 && w <= 1.61e-06) == false ? "SM Live" : "Singlemode + SM Live";
            }

            return "Singlemode";
        }

        private static Field BuildItuChannelNameParameters(OlmMeasurement olmMeasure)
        {
            // The channel name is shown as stored; no formatting is applied.
            var value = olmMeasure.ChannelName;
            var returnValue = new Field(MP.Resources.ITUChannel_Text, MP.Resources.ITUChannel_Value, value)
            {
                IsReadOnly = true,
                DisplayIndex = 2
            };
            return returnValue;

        }
        private static Field BuildFrequencyParameters(OlmMeasurement olmMeasure)
        {
            // Only the first used frequency is shown and the collection must be non-empty; it is
            // converted from Hz to THz with three decimals, e.g. 193.1e12 Hz gives "193.100".
            var value = olmMeasure.FrequenciesUsed[0].Value.ToUnit(Unit.Hz, Unit.THz).ToString("F3");

            return new Field(MP.Resources.Frequency_Text, MP.Resources.Frequency_Value, value)
            {
                Unit = Unit.THz.ToString(),
                IsReadOnly = true,
                DisplayIndex = 1
            };
        }

        /// <summary>
        /// ReportingTraces is read between loading and removing raw data. If the test file does not
        /// implement IPartialLoad, both calls are skipped and the traces are read as already
        /// loaded. Yes and No come from the common resources, not the iOLM ones.
        /// </summary>
        private static Field BuildSorTraceParameters(IMeasurement measurement, OlmMeasurement olmMeasure)
        {
            (measurement.TestFile as IPartialLoad)?.LoadRawData(true);

            // Any reporting trace, even one, gives Yes.
            var value = (olmMeasure.ReportingTraces.Count > 0) ? Ralsanex.FastReporter.Common.Properties.Resources.Yes : Ralsanex.FastReporter.Common.Properties.Resources.No;

            var returnValue = new Field("SorTrace", MP.Resources.SOR_Trace, value) { IsReadOnly = true };

            (measurement.TestFile as IPartialLoad)?.RemoveRawData();

            return returnValue;
        }

        private static Field GetWavelengthField(OlmMeasurement olmMeasurement, Field portField)
        {
            Field field;
            if ((olmMeasurement.WavelengthsUsed != null) && olmMeasurement.WavelengthsUsed.Any())
            {
                var wavelength = string.Empty;
                // Each wavelength is scaled from metres to nanometres and followed by the unit and
                // "; ". The trim then strips the trailing separator so entries are joined by "; ".
                foreach (var wave in olmMeasurement.WavelengthsUsed.ToList())
                {
                    wavelength += (wave * Math.Pow(10, 9) + " " + OtdrOlmConstants.WavelengthUnit + "; ");
                }

                field = new Field("Wavelength", MP.Resources.Wavelengths, wavelength.Trim(' ', ';'));
            }
            else
            {
                // Without wavelengths the field stays empty but still gets the button flags below.
                field = new Field("Wavelength", MP.Resources.Wavelengths, string.Empty);
            }
            // The add button is shown whenever a port is known, while the enable flag is set in
            // every case.
            if (portField.Value.ToString() !="Unspecified")
            {
                field.IsAddButton = true;
            }
            field.IsReadOnly = true;
            field.IsAddButtonEnable = true;
            return field;
        }
    }
}
