/*
 * Writes values set by the instrument and test setup into the auto-naming fields of a
 * configuration list: the measured wavelengths, the location-A unit's model, serial number and
 * calibration date, the trace direction, and the analysis software version. The constructor
 * resolves the instrument, test-parameter and measurement services from Context once. Update then
 * runs each Apply step over the list's flat AutoNamingCustomIDConfigurations collection, and each
 * step does nothing when the list lacks its field. The direction step also decides whether the
 * user may edit the direction or sees a fixed value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ralsanex.Catalog.Optical;
using Ralsanex.Catalog.Optical.Extensions;
using Ralsanex.Catalog.Optical.Model.AutoNaming;
using Ralsanex.Catalog.Otdr.Configurations;
using Ralsanex.Kernos.Optical;
using Ralsanex.Olm.Instrument;

namespace Ralsanex.Catalog.Olm.Models.Identification
{
    public class ReadOnlyIdentificationUpdater
    {
        private readonly IOlmInstrumentService instrumentService;
        private readonly IOlmTestParametersService testParametersService;
        private readonly IOlmMeasurementService measurementService;

        private readonly TraceDirectionItems directionAB;
        private readonly TraceDirectionItems directionBA;

        /// <summary>
        /// Each service must be registered in Context before construction; a missing one throws
        /// ArgumentNullException naming the service interface. The two direction items are built
        /// once and reused both as combo-box choices and as the text a valid direction value is
        /// compared against.
        /// </summary>
        public ReadOnlyIdentificationUpdater()
        {
            instrumentService = Context.Get<IOlmInstrumentService>();
            if(instrumentService == null)
                throw new ArgumentNullException("IOlmInstrumentService");
            testParametersService = Context.Get<IOlmTestParametersService>();
            if(testParametersService == null)
                throw new ArgumentNullException("IOlmTestParametersService");
            measurementService = Context.Get<IOlmMeasurementService>();
            if(measurementService == null)
                throw new ArgumentNullException("IOlmMeasurementService");

            directionAB = new TraceDirectionItems(LocationsDirection.AToB);
            directionBA = new TraceDirectionItems(LocationsDirection.BToA);
        }

        /// <summary>
        /// Each step overwrites its field's value, except the calibration date, which is left
        /// unchanged when the instrument reports none.
        /// </summary>
        public void Update(AutoNamingCustomIDConfigurationList configList)
        {
            this.ApplyWavelenghtsValue(configList);
            this.ApplyUnitModel(configList);
            this.ApplyUnitSerialNumber(configList);
            this.ApplyUnitCalibrationDate(configList);
            this.ApplyDirection(configList);
            this.ApplyAnalysisSoftwareVersion(configList);
        }

        private void ApplyWavelenghtsValue(AutoNamingCustomIDConfigurationList configList)
        {
            this.ApplyValue(configList, 12, GetAllWavelengthsFormated());
        }
        /// <summary>
        /// Builds the wavelength text without instance state, resolving its services from Context
        /// itself, so it can be called statically. Selected instrument channels are split by
        /// IsFrenquencyMustBeShown: flagged channels go to the instrument list and the rest to the
        /// power-meter list. Only the first instrument wavelength is formatted, as an exact value;
        /// all power-meter wavelengths are formatted together, separated by "; ".
        /// </summary>
        public static string GetAllWavelengthsFormated()
        {
            IOlmTestParametersService testParametersService = Context.Get<IOlmTestParametersService>();
            IOlmMeasurementService measurementService = Context.Get<IOlmMeasurementService>();

            List<double> instrumentWL = new List<double>();
            List<double> powermeterWL = new List<double>();

            // Without a current wavelength selection, neither the channels nor the selected
            // wavelengths are read, but the power-meter additions below still apply.
            if(testParametersService.CurrentWavelengthSelection != null)
            {
                if(measurementService.InstrumentSelectedChannels != null && measurementService.InstrumentSelectedChannels.Count > 0)
                {
                    foreach(Channel ch in measurementService.InstrumentSelectedChannels)
                    {
                        if(ch.IsFrenquencyMustBeShown)
                        {
                            instrumentWL.Add(ch.Wavelength);
                        }
                        else
                        {
                            powermeterWL.Add(ch.Wavelength);
                        }
                    }
                }
                else
                {
                    // When no channels are selected, all instrument-selected wavelengths are
                    // treated as power-meter wavelengths.
                    powermeterWL.AddRange(measurementService.InstrumentSelectedWavelength.Wavelengths);
                }
            }
            // On the SMLive port without loop fiber, the power meter's selected wavelengths are
            // appended after the ones gathered above.
            if(testParametersService.TestParameters.Port == Port.SMLive && !testParametersService.IsLoopFiberChecked)
            {
                powermeterWL.AddRange(measurementService.PowerMeterSelectedWavelengths);
            }
            // A measurement from the power-meter quick save uses only the power-meter selection
            // and discards everything gathered above.
            if(measurementService.IsMeasureFromQuickSavePowerMeter)
            {
                powermeterWL.Clear();
                powermeterWL.AddRange(measurementService.PowerMeterSelectedWavelengths);
            }
            string instrumentWLValue = string.Empty;
            if(instrumentWL.Count > 0)
            {
                instrumentWLValue = Ralsanex.Otdr.OtdrFormatter.CurrentFormatter.FormatExactWavelength(instrumentWL[0], true);
            }
            string powermeterWLValue = string.Empty;
            if(powermeterWL.Count > 0)
            {
                powermeterWLValue = Ralsanex.Otdr.OtdrFormatter.CurrentFormatter.FormatWavelengths(powermeterWL.ToArray(), true, "; ");
            }
            // The separator is added only when both parts are non-empty. Example: instrument text
            // X and power-meter text Y give "X; Y"; with no instrument wavelength the result is
            // just Y; with neither, it is an empty string.
            return instrumentWLValue + (string.IsNullOrEmpty(instrumentWLValue)
                                            || string.IsNullOrEmpty(powermeterWLValue) ? "" : "; ")
                                        + powermeterWLValue;
        }

        private void ApplyUnitModel(AutoNamingCustomIDConfigurationList configList)
        {
            this.ApplyCustomValue(configList, OlmAutoNamingField.LocationAUnitModel, this.instrumentService.ModelName);
        }

        private void ApplyUnitSerialNumber(AutoNamingCustomIDConfigurationList configList)
        {
            this.ApplyCustomValue(configList, OlmAutoNamingField.LocationAUnitSerialNumber, this.instrumentService.SerialNumber);
        }
        
        /// <summary>
        /// Without a calibration date the field keeps its existing value; otherwise the date is
        /// formatted with FormatDateToUtc before being written.
        /// </summary>
        private void ApplyUnitCalibrationDate(AutoNamingCustomIDConfigurationList configList)
        {
            if(!this.instrumentService.CalibrationDate.HasValue)
            {
                return;
            }
            var calDate = Ralsanex.Otdr.OtdrFormatter.CurrentFormatter.FormatDateToUtc(this.instrumentService.CalibrationDate.Value);
            this.ApplyCustomValue(configList, OlmAutoNamingField.LocationAUnitCalibrationDate, calDate);
        }

        /// <summary>
        /// Bidirectional loop fiber is checked first and takes precedence over plain loop fiber.
        /// Both loop modes write a fixed, read-only value; any other setup lets the user choose
        /// A-to-B or B-to-A.
        /// </summary>
        private void ApplyDirection(AutoNamingCustomIDConfigurationList configList)
        {
            if(testParametersService.IsBidirLoopFiberChecked)
            {
                this.ApplyFixedDirection(configList, Ralsanex.Otdr.Globalization.Properties.Resources.BIDIRECTIONAL);
            }
            else
            {
                if(testParametersService.IsLoopFiberChecked)
                {
                    this.ApplyFixedDirection(configList, LocationsDirection.AToB.AsString());

                }
                else
                {
                    this.ApplyDefaultDirection(configList);
                }
            }
        }

        /// <summary>
        /// The version is read from a new OlmDataMeasurement after SetProductVersion; for a
        /// quick-save power-meter measurement the field is set to an empty string instead.
        /// </summary>
        private void ApplyAnalysisSoftwareVersion(AutoNamingCustomIDConfigurationList configList)
        {
            var olmData = new OlmDataMeasurement();
            olmData.SetProductVersion();
            var value = olmData.AnalysisSoftwareVersion;
            if(measurementService.IsMeasureFromQuickSavePowerMeter)
            {
               value = string.Empty;
            }
            this.ApplyCustomValue(configList, OlmAutoNamingField.AnalysisSoftwareVersion, value);
        }

        /// <summary>
        /// Writes a value the user cannot change: the combo box is switched off and the value field
        /// is made read-only.
        /// </summary>
        private void ApplyFixedDirection(AutoNamingCustomIDConfigurationList configList, string directionValue)
        {
            var fieldId = AutoNamingFieldsDictionary.GetAppSpecificFieldId((int) OlmAutoNamingField.Direction);
            AutoNamingCustomIDConfiguration config = this.FindConfig(configList, fieldId);
            if(config == null)
            {
                return;
            }
            config.CustomIDConfiguration.Value = directionValue;
            config.UseComboBoxInValueField = false;
            config.ReadOnlyValue = true;
        }

        private void ApplyCustomValue(AutoNamingCustomIDConfigurationList configList, OlmAutoNamingField olmAutoNamingField, string value)
        {
            this.ApplyValue(configList, AutoNamingFieldsDictionary.GetAppSpecificFieldId((int) olmAutoNamingField), value);
        }

        private void ApplyValue(AutoNamingCustomIDConfigurationList configList, int autoNamingField, string value)
        {
            AutoNamingCustomIDConfiguration config = FindConfig(configList, autoNamingField);
            if(config == null)
            {
                return;
            }
            config.CustomIDConfiguration.Value = value;
        }

        private AutoNamingCustomIDConfiguration FindConfig(AutoNamingCustomIDConfigurationList configList, int fieldId)
        {
            return configList.AutoNamingCustomIDConfigurations.FirstOrDefault(x => x.ID == fieldId);
        }



        /// <summary>
        /// Turns the direction field into an editable combo box offering the A-to-B and B-to-A
        /// items. If the current value matches neither item's text, it is reset to the A-to-B text.
        /// This undoes ApplyFixedDirection, so a fixed value such as the bidirectional text is
        /// replaced once neither loop option is checked.
        /// </summary>
        private void ApplyDefaultDirection(AutoNamingCustomIDConfigurationList configList)
        {
            var fieldId = AutoNamingFieldsDictionary.GetAppSpecificFieldId((int) OlmAutoNamingField.Direction);
            AutoNamingCustomIDConfiguration config = this.FindConfig(configList, fieldId);
            if(config == null)
            {
                return;
            }
            config.UseComboBoxInValueField = true;
            config.ValueFieldObjectData = new List<object>() { directionAB, directionBA };
            config.ReadOnlyValue = false;
            var directionValue = config.CustomIDConfiguration.Value;
            if(!this.IsDirectionValueEqualToABorBA(directionValue))
            {
                //Value is set to AB by default
                config.CustomIDConfiguration.Value = new TraceDirectionItems(LocationsDirection.AToB).ToString();
            }
        }

        /// <summary>
        /// The match is ordinal and case-sensitive against the two items' ToString text; null or
        /// empty counts as no match, which makes the caller apply the A-to-B default.
        /// </summary>
        private bool IsDirectionValueEqualToABorBA(string directionValue)
        {
            if(string.IsNullOrEmpty(directionValue))
            {
                return false;
            }
            var abString = directionAB.ToString();
            var baString = directionBA.ToString();

            var isAb = string.Compare(directionValue, abString, StringComparison.Ordinal) == 0;
            var isBa = string.Compare(directionValue, baString, StringComparison.Ordinal) == 0;
            return isAb || isBa;
        }
    }
}
