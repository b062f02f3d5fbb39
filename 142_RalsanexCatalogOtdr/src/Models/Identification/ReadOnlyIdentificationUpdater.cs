/*
 * Fills fields of an auto-naming custom ID configuration list with values taken from the running
 * instrument and its current configuration, and turns the direction field into an editable
 * two-choice combo box. UpdateNext is the single entry point and runs the field writers in a fixed
 * order. Each writer finds its entry by field ID, and a missing entry is skipped without error.
 * The static wavelength formatters read shared services from Context on every call, so other
 * callers can use them without an instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ralsanex.Catalog.Optical.Model.AutoNaming;
using Ralsanex.Catalog.Otdr.Configurations;
using Ralsanex.Catalog.Otdr.Models.Instrument;
using Ralsanex.Catalog.Otdr.Optical;
using Ralsanex.Catalog.Otdr.Services;

using Ralsanex.Kernos;
using Ralsanex.Kernos.Optical;
using Ralsanex.Otdr;

namespace Ralsanex.Catalog.Otdr.Models.Identification
{
    /// <summary>
    /// Updates only the read-only fields so that relevant data is displayed.
    /// </summary>
    [CLSCompliant(false)]
    public class ReadOnlyIdentificationUpdater
    {
        /// <summary>
        /// Field IDs matched against entry IDs in the list. Only DirectionFieldId is first passed
        /// through AutoNamingFieldsDictionary.GetAppSpecificFieldId; the others are compared as
        /// they stand.
        /// </summary>
        private const int DirectionFieldId = 10;
        private const int WavelengthsFieldId = 12;
        private const int PulsesFieldId = 13;
        private const int DurationsFieldId = 14;
        private const int UnitSerialNumberFieldId = 15;
        private const int UnitCalibrationDateFieldId = 16;
        private const int UnitModelFieldId = 17;

        /// <summary>
        /// Resolved once in the constructor and read by the unit model, serial number and
        /// calibration date writers.
        /// </summary>
        private readonly InstrumentService instrumentService;

        /// <summary>
        /// Built once per instance and used both as the combo box items and as the reference texts
        /// when checking the stored direction.
        /// </summary>
        private readonly Ralsanex.Catalog.Optical.TraceDirectionItems directionAB;
        private readonly Ralsanex.Catalog.Optical.TraceDirectionItems directionBA;

        #region Constructor.
        /// <summary>
        /// Initializes a new instance of the class.
        /// </summary>
        public ReadOnlyIdentificationUpdater()
        {
            // Throws at construction when Context holds no InstrumentService, so later writers can
            // dereference the field without checks.
            instrumentService = Context.Get<InstrumentService>();
            if (instrumentService == null) throw new ArgumentNullException("InstrumentService");

            directionAB = new Ralsanex.Catalog.Optical.TraceDirectionItems(LocationsDirection.AToB);
            directionBA = new Ralsanex.Catalog.Optical.TraceDirectionItems(LocationsDirection.BToA);
        }
        #endregion

        #region Update methods.
        /// <summary>
        /// Updates confguration for OTDR FTB-300 (OTDR Later).
        /// </summary>
        /// <param name="configList"></param>
        public void UpdateNext(AutoNamingCustomIDConfigurationList configList)
        {
            // Wavelengths, pulses and durations come from one pass, so the three fields stay
            // aligned item by item.
            this.ApplyWavelenghtsValueNext(configList);
            this.ApplyUnitModel(configList);
            this.ApplyUnitSerialNumber(configList);
            this.ApplyUnitCalibrationDate(configList);
            // Need to do this one for the time being.
            this.ApplyDirection(configList);
            // Writes to the field mapped from OtdrAutoNamingFields.AnalysisSoftwareVersion rather
            // than to one of the numeric constants.
            this.ApplyAnalysisSoftwareVersion(configList);
        }

        private void ApplyWavelenghtsValueNext(AutoNamingCustomIDConfigurationList configList)
        {
            string allWavelengthsFormatted;
            string allPulsesFormatted;
            string allDurationsFormatted;
            // Passing true asks the helper to also build the pulse and duration texts.
            allWavelengthsFormatted = GetAllWavelengthsFormattedNext(true, out allPulsesFormatted, out allDurationsFormatted);
            this.ApplyValue(configList, WavelengthsFieldId, allWavelengthsFormatted);
            this.ApplyValue(configList, PulsesFieldId, allPulsesFormatted);
            this.ApplyValue(configList, DurationsFieldId, allDurationsFormatted);
        }

        /// <summary>
        /// Get All Wavelength Formatted for "Current Model" (OTDR 5 or before)
        /// Called by the Configuration Editor to show Wavelenght(s) value.
        /// </summary>
        public static string GetAllWavelengthsFormattedCurrent()
        {
            // Stays empty when no traces file is active, and the method then returns an empty
            // string.
            string wavelength = string.Empty;
            TraceManagerService traceManager = Context.Get<TraceManagerService>();
            if (traceManager.ActiveTracesFile != null)
            {
                foreach (SinglePulseTrace trace in traceManager.ActiveTracesFile.OtdrData.SinglePulseTraces)
                {
                    // The separator goes in only before the second and later items. For example,
                    // two traces give "W1; W2" with no leading "; ".
                    if (!string.IsNullOrEmpty(wavelength))
                    {
                        wavelength += "; ";
                    }
                   wavelength += OtdrFormatter.CurrentFormatter.FormatWavelengthExactOrNot(trace, true);
                }
            }
            return wavelength;
        }

        /// <summary>
        /// Get All Wavelength Formatted for "Next Model" (OTDR Later).
        /// </summary>
        public static string GetAllWavelengthsFormattedNext() {
            string dummyPulses;
            string dummyDurations;
            // Passing false leaves the pulse and duration outputs empty. Only the wavelength text
            // is used.
            return GetAllWavelengthsFormattedNext(false, out dummyPulses, out dummyDurations);
        }

        /// <summary>
        /// Return All Wavlength for OTDR Later version.
        /// </summary>
        /// <param name="fillOthers">true; fill the pulses/durations</param>
        /// <param name="pulses">Output pulses</param>
        /// <param name="durations">Output durations</param>
        private static string GetAllWavelengthsFormattedNext(bool fillOthers, out string pulses, out string durations)
        {
            // All three outputs start empty and stay empty when CurrentModuleConfiguration is
            // null.
            string wavelengthTxt = string.Empty;
            pulses = string.Empty;
            durations = string.Empty;

            ConfigurationStorageService configService = Context.Get<ConfigurationStorageService>();
            InstrumentService instService = Context.Get<InstrumentService>();

            if (configService.MainConfiguration.CurrentModuleConfiguration != null)
            {
                bool hasFavoriteChannelAndUsed = true;
                // The automated channel list is used only when the selected wavelength uses
                // channels, has at least one favorite channel, and the filter type is
                // Favorites.
                hasFavoriteChannelAndUsed &= configService.MainConfiguration.CurrentModuleConfiguration.SelectedPort.SelectedWavelengthInfo.IsChannelUsed;
                hasFavoriteChannelAndUsed &= configService.MainConfiguration.CurrentModuleConfiguration.SelectedPort.SelectedWavelengthInfo.Channels.
                    Where(x => x.IsFavorite).ToList().Count > 0;
                hasFavoriteChannelAndUsed &= configService.MainConfiguration.CurrentModuleConfiguration.ChannelsFilterType == ChannelsFilterType.Favorites;

                // Branches on the instrument's channel flag, not on the per-wavelength flag folded
                // into hasFavoriteChannelAndUsed above.
                if (instService.IsChannelUsed)
                {
                    // First Port = tunable laser; only one tunable laser is supported.
                    WavelengthInfo wavelengthInfo = configService.MainConfiguration.CurrentModuleConfiguration.SelectedPort.Wavelengths[0];
                    // The channel list is expanded only when the favorites condition holds and the
                    // general AutomateChannels setting is on. Otherwise a single value or the
                    // fixed pair below is produced.
                    if (hasFavoriteChannelAndUsed && configService.MainConfiguration.General.AutomateChannels)
                    {
                        // Loop for all channels.
                        bool isTunable = wavelengthInfo.IsTunable;
                        foreach (Channel channel in wavelengthInfo.Channels)
                        {
                            if (channel.IsFavorite) // check that the channel is favorite!
                            {
                                if (!string.IsNullOrEmpty(wavelengthTxt))
                                {
                                    wavelengthTxt += "; ";
                                }
                                wavelengthTxt += OtdrFormatter.CurrentFormatter.FormatWavelength(string.Empty, string.Empty, 0, channel.Wavelength, isTunable ? OtdrFormatter.WavelengthFormat.nm : OtdrFormatter.WavelengthFormat.nm, FiberCode.Unknown, true);
                                // Each favorite channel repeats the same Pulse and Time of
                                // wavelengthInfo. For example, two favorite channels give "C1;
                                // C2", "P; P" and "T; T", keeping the counts equal.
                                if (fillOthers)
                                {
                                    if (!string.IsNullOrEmpty(pulses)) pulses += "; ";
                                    pulses += OtdrFormatter.CurrentFormatter.FormatPulse(wavelengthInfo.Pulse, true);
                                    if (!string.IsNullOrEmpty(durations)) durations += "; ";
                                    durations += OtdrFormatter.CurrentFormatter.FormatPulse(wavelengthInfo.Time, true);
                                }
                            }
                        }
                    }
                    else
                    {
                        // We need to check to have automatic 1Q for FTB-400 monofiber.
                        if (configService.MainConfiguration.CurrentModuleConfiguration.ChannelsFilterType == ChannelsFilterType.Macrobend_1310_1550)
                        {
                            // This filter type always yields two fixed wavelength values joined by
                            // "; ", whatever wavelength is selected. Only in this branch does the
                            // separator come without an emptiness check.
                            wavelengthTxt += OtdrFormatter.CurrentFormatter.FormatWavelength(string.Empty, string.Empty, 0, 1.31E-006, wavelengthInfo.IsTunable ? OtdrFormatter.WavelengthFormat.nm : OtdrFormatter.WavelengthFormat.nm, FiberCode.Unknown, true);
                            wavelengthTxt += "; ";
                            wavelengthTxt += OtdrFormatter.CurrentFormatter.FormatWavelength(string.Empty, string.Empty, 0, 1.55E-006, wavelengthInfo.IsTunable ? OtdrFormatter.WavelengthFormat.nm : OtdrFormatter.WavelengthFormat.nm, FiberCode.Unknown, true);
                        }
                        else
                        {
                            // SelectedWavelengthOrChannel gives the selected channel's wavelength
                            // when the selected WavelengthInfo has one, and otherwise the port's
                            // selected wavelength.
                            double selectedValue = configService.MainConfiguration.CurrentModuleConfiguration.SelectedPort.SelectedWavelengthOrChannel;
                            wavelengthTxt = OtdrFormatter.CurrentFormatter.FormatWavelength(string.Empty, string.Empty, 0, selectedValue, wavelengthInfo.IsTunable ? OtdrFormatter.WavelengthFormat.nm : OtdrFormatter.WavelengthFormat.nm, FiberCode.Unknown, true);
                        }

                        // Pulses and durations
                        if (fillOthers)
                        {
                            // A single value each, since this branch yields one entry apart from
                            // the fixed pair. With that pair, the two lists therefore hold one
                            // item against two.
                            pulses = OtdrFormatter.CurrentFormatter.FormatPulse(wavelengthInfo.Pulse, true);
                            durations = OtdrFormatter.CurrentFormatter.FormatPulse(wavelengthInfo.Time, true);
                        }
                    }
                }
                else
                {
                    // Without channels, every activated wavelength of the selected port
                    // contributes one entry to each list. Deactivated ones are skipped, and if
                    // none is activated, all three texts stay empty.
                    foreach (WavelengthInfo wavelengthInfo in configService.MainConfiguration.CurrentModuleConfiguration.SelectedPort.Wavelengths)
                    {
                        if (wavelengthInfo.IsActivated)
                        {
                            double wavelengthValue = wavelengthInfo.Wavelength;
                            if (!string.IsNullOrEmpty(wavelengthTxt)) wavelengthTxt += "; ";
                            wavelengthTxt += OtdrFormatter.CurrentFormatter.FormatWavelength(string.Empty, string.Empty, 0, wavelengthValue,
                                                                               wavelengthInfo.IsTunable ?
                                    OtdrFormatter.WavelengthFormat.nm : OtdrFormatter.WavelengthFormat.nm, FiberCode.Unknown, true);

                            // pulses and durations
                            if (fillOthers)
                            {
                                if (!string.IsNullOrEmpty(pulses)) pulses += "; ";
                                pulses += OtdrFormatter.CurrentFormatter.FormatPulse(wavelengthInfo.Pulse, true);
                                if (!string.IsNullOrEmpty(durations)) durations += "; ";
                                durations += OtdrFormatter.CurrentFormatter.FormatPulse(wavelengthInfo.Time, true);
                            }
                        }
                    }
                }
            }
            return wavelengthTxt;
        }

        private void ApplyUnitModel(AutoNamingCustomIDConfigurationList configList)
        {
            this.ApplyValue(configList, UnitModelFieldId, this.instrumentService.ModelType);
        }


        private void ApplyUnitSerialNumber(AutoNamingCustomIDConfigurationList configList)
        {
            this.ApplyValue(configList, UnitSerialNumberFieldId, this.instrumentService.SerialNumber);
        }


        private void ApplyUnitCalibrationDate(AutoNamingCustomIDConfigurationList configList)
        {
            // The calibration date is turned into text by the current formatter's UTC date format
            // before it is stored.
            string calibrationDate = OtdrFormatter.CurrentFormatter.FormatDateToUtc(this.instrumentService.CalibrationDate);
            this.ApplyValue(configList, UnitCalibrationDateFieldId, calibrationDate);
        }

        /// <summary>
        /// Setup the Direction.
        /// </summary>
        /// <param name="configList"></param>
        private void ApplyDirection(AutoNamingCustomIDConfigurationList configList)
        {
            this.ApplyDefaultDirection(configList);
        }


        private void ApplyAnalysisSoftwareVersion(AutoNamingCustomIDConfigurationList configList)
        {
            // Only the first product returned by the software product service is used, and its
            // version is then passed through GetAnalysisVersion with a null first argument.
            string analysisSoftwareVersionValue = Context.Get<ISoftwareProductService>().GetFirstProduct().FullVersionNoBaseline; 
            analysisSoftwareVersionValue = IdentificationSynchronizer.GetAnalysisVersion(null, analysisSoftwareVersionValue);
            this.ApplyCustomValue(configList, OtdrAutoNamingFields.AnalysisSoftwareVersion, analysisSoftwareVersionValue);
        }

        private void ApplyCustomValue(AutoNamingCustomIDConfigurationList configList, OtdrAutoNamingFields otdrAutoNamingField, string value)
        {
            // The enum value is cast to int and mapped to the field ID under which this
            // application stores its specific fields.
            this.ApplyValue(configList, AutoNamingFieldsDictionary.GetAppSpecificFieldId((int)otdrAutoNamingField), value);
        }

        private void ApplyValue(AutoNamingCustomIDConfigurationList configList, int autoNamingField, string value)
        {
            // If several entries share the ID, only the first is written. With no match, the value
            // is left unchanged.
            AutoNamingCustomIDConfiguration config = this.FindConfig(configList, autoNamingField);
            if (config == null) return;
            config.CustomIDConfiguration.Value = value;
        }

        private AutoNamingCustomIDConfiguration FindConfig(AutoNamingCustomIDConfigurationList configList, int fieldId)
        {
            // Linear search by ID over the list's entries.
            return configList.AutoNamingCustomIDConfigurations.FirstOrDefault(x => x.ID == fieldId);
        }

        private void ApplyDefaultDirection(AutoNamingCustomIDConfigurationList configList)
        {
            // The direction constant is mapped first, so the entry looked up is the app-specific
            // ID, not 10 itself.
            int autoNamingField = AutoNamingFieldsDictionary.GetAppSpecificFieldId(DirectionFieldId);
            AutoNamingCustomIDConfiguration config = this.FindConfig(configList, autoNamingField);
            if (config == null) return;

            // Turns the entry into an editable combo box offering exactly the two directions held
            // by this instance.
            config.UseComboBoxInValueField = true;
            config.ValueFieldObjectData = new List<object> { directionAB, directionBA };
            config.ReadOnlyValue = false;

            // Test to select the default value.
            string txt = config.CustomIDConfiguration.Value;
            // Any stored text other than one of the two direction texts, including null or empty,
            // is replaced. A valid earlier choice is kept.
            if (IsDirectionValueEqualToABorBA(txt) == false)
            {
                // The replacement is the text of a newly built A-to-B item, so A to B is the
                // default direction.
                config.CustomIDConfiguration.Value = new Ralsanex.Catalog.Optical.TraceDirectionItems(LocationsDirection.AToB).ToString();
            }
        }

        private bool IsDirectionValueEqualToABorBA(string directionValue)
        {
            // Null or empty never matches, which forces the default in ApplyDefaultDirection.
            if (string.IsNullOrEmpty(directionValue)) return false;
            string ab = directionAB.ToString();
            string ba = directionBA.ToString();
            // Ordinal comparison is exact and case-sensitive. A value that differs from the item
            // text only in letter case counts as no match and is reset to A to B.
            bool isAB = string.CompareOrdinal(directionValue, ab) == 0;
            bool isBA = string.CompareOrdinal(directionValue, ba) == 0;
            return isAB || isBA;
        }
        #endregion
    }
}
