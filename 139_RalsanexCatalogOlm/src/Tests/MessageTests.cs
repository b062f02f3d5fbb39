/*
 * Builds a lookup from string keys to fully composed OlmMessage objects, one for each localized
 * text taken from the Resources class, so that any message can be fetched by key and shown. The
 * only entry point is the Messages getter. Each time it is read, it creates a new dictionary,
 * fills it with one long run of Add calls and returns it. Most entries use the resource text as it
 * is. Others pass it through string.Format with fixed file, folder, identifier, range and unit
 * values, or join two resource sentences with a space. Any exception during the build is shown in
 * a Windows Forms message box, and the getter then returns null.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Ralsanex.Kernos;
using Ralsanex.Olm;
using Ralsanex.Olm.Instrument;
using Ralsanex.Otdr.Globalization.Properties;

namespace Ralsanex.Catalog.Olm.Tests
{
    /// <summary>
    /// Holds only constants and one static property, so there is no instance state. Every read of
    /// Messages works from the Resources values and the preferences service as they stand at that
    /// moment. An error during the build is reported through a modal System.Windows.Forms dialog
    /// instead of being thrown. A caller therefore receives either a dictionary with every entry or
    /// null, never a partly filled one.
    /// </summary>
    static public class MessageTests
    {
        /// <summary>
        /// Fills the first format argument of the MSG_VALUE_OUT_OF_RANGE_NO_UNIT text, ahead of the
        /// bounds "0" and "100". No other entry uses it. Changing the value changes that one
        /// rendered message and nothing else.
        /// </summary>
        private const string IDENTIFIER = "myIdentifierName";
        /// <summary>
        /// Supplies the file name to every entry whose resource text takes a file argument, such as
        /// MSG_TEST_CONFIGURATION_NOT_APPLIED, MSG_FILE_NOT_EXISTS, MSG_FILE_NOT_RECOGNIZED,
        /// MSG_IMPORT_FILE_SELECT and the splitter-ratio import texts. In each of these calls it is
        /// passed as argument {0}. In MSG_PERMANENTLY_DELETE it is followed by a second argument.
        /// If one of these resource texts refers to a slot beyond the arguments given,
        /// string.Format throws FormatException, and the whole getter returns null.
        /// </summary>
        private const string CONFIGFILENAME = "myconfigfile.iolmcfg";
        /// <summary>
        /// Passed as both arguments of MSG_FOLDER_ACCESS_DENIED, so slots {0} and {1} of that text
        /// show the same folder name. No other entry uses it, so changing it affects only that
        /// message.
        /// </summary>
        private const string FOLDER = "myFolder";

        /// <summary>
        /// Gets the messages
        /// </summary>
        public static Dictionary<string, OlmMessage> Messages
        {
            // Builds the dictionary from scratch on every read: there is no backing field and no
            // cache. Two reads therefore return two separate dictionaries holding separate
            // OlmMessage objects, and a change a caller makes to one never shows in the other.
            // Every Resources property and the preferences service are read again on each access.
            // A caller that needs several messages can read the property once and keep the result
            // instead of reading it once per key.
            get
            {
                // Wraps every Add, so a single failing entry stops the whole build. Exceptions
                // caught here include the ArgumentException that Dictionary.Add throws for a key
                // added twice. They also include a FormatException from a string.Format call whose
                // resource text uses more slots than it receives; MSG_FOLDER_ACCESS_DENIED, for
                // example, gets two arguments, so a text with {2} would fail. An
                // ArgumentNullException from a null format string is caught too, as is anything
                // raised by Context.Get or the Preferences chain behind
                // MSG_MPO_INVALID_TEST_FIBERS.
                try
                {
                    // Keys use the default string comparer, which is ordinal and case-sensitive.
                    // Most keys match the name of the resource they hold, but some do not.
                    // "LINK_LENGTH" and "LINK_LOSS" both hold
                    // MSG_THRESHOLD_MAXIMUM_VALUE_LESS_MINIMUM_VALUE filled with the matching
                    // label. "MSG_ACCESS_DENIED" holds MSG_NOT_POSSIBLE_SAVE_REPORT, a space, then
                    // MSG_ACCESS_DENIED, built with "{0} {1}". Four-argument OlmMessage calls put
                    // a subtitle before INVARIANT_IOLM. MSG_INCREMENT_BACK_TO_START passes its
                    // subtitle in place of INVARIANT_IOLM. Each new key must be unique, or the
                    // getter returns null.
                    var temp = new Dictionary<string, OlmMessage>();

                    // MSG_UNABLE_LOAD_TEST_PARAMETERS
                    temp.Add("MSG_UNABLE_LOAD_TEST_PARAMETERS", new OlmMessage(Resources.MSG_UNABLE_LOAD_TEST_PARAMETERS, Resources.TEST_PARAMETERS_SUBTITLE, Resources.INVARIANT_IOLM, OlmMessage.MessageType.Error));
                    // MSG_IOLM_INSTRUMENT_BUSY_APPLICATION
                    temp.Add("MSG_IOLM_INSTRUMENT_BUSY_APPLICATION", new OlmMessage(Resources.MSG_IOLM_INSTRUMENT_BUSY_APPLICATION, Resources.MSG_IOLM_BUSY_SUBTITLE, Resources.INVARIANT_IOLM, OlmMessage.MessageType.Error));
                    // MSG_IOLM_MODULE_ACTIVATED_OPTION_NOT_ALLOW_MEASUREMENT
                    temp.Add("MSG_IOLM_MODULE_ACTIVATED_OPTION_NOT_ALLOW_MEASUREMENT", new OlmMessage(Resources.MSG_IOLM_MODULE_ACTIVATED_OPTION_NOT_ALLOW_MEASUREMENT, Resources.MSG_INCOMPATIBLE_CONFIGURATIONS_SUBTITLE, Resources.INVARIANT_IOLM, OlmMessage.MessageType.Error));
                    // MSG_IMPOSSIBLE_START_MEASUREMENT_SVC_PREFERENCE
                    temp.Add("MSG_IMPOSSIBLE_START_MEASUREMENT_SVC_PREFERENCE", new OlmMessage(Resources.MSG_IMPOSSIBLE_START_MEASUREMENT_SVC_PREFERENCE, Resources.SETTINGS, Resources.INVARIANT_IOLM, OlmMessage.MessageType.Error));
                    // MSG_IMPOSSIBLE_START_MEASUREMENT_SVC_IDENTIFICATION
                    temp.Add("MSG_IMPOSSIBLE_START_MEASUREMENT_SVC_IDENTIFICATION", new OlmMessage(Resources.MSG_IMPOSSIBLE_START_MEASUREMENT_SVC_IDENTIFICATION, Resources.SETTINGS, Resources.INVARIANT_IOLM, OlmMessage.MessageType.Error));
                    // MSG_ACCESS_FILE_DENIED_OR_READONLY
                    temp.Add("MSG_ACCESS_FILE_DENIED_OR_READONLY", new OlmMessage(Resources.MSG_ACCESS_FILE_DENIED_OR_READONLY, Resources.MSG_FILE_NOT_SAVED_SUBTITLE, Resources.INVARIANT_IOLM, OlmMessage.MessageType.Error));
                    // MSG_UNABLE_OPEN_FILE_DENIED_ACCESS
                    temp.Add("MSG_UNABLE_OPEN_FILE_DENIED_ACCESS", new OlmMessage(Resources.MSG_UNABLE_OPEN_FILE_DENIED_ACCESS, Resources.MSG_FILE_ACCESS_DENIED_SUBTITLE, Resources.INVARIANT_IOLM, OlmMessage.MessageType.Error));
                    // MS_MODULE_CANNOT_INITIALIZED
                    temp.Add("MS_MODULE_CANNOT_INITIALIZED", new OlmMessage(Resources.MS_MODULE_CANNOT_INITIALIZED, Resources.MSG_MODULE_NOT_INITIALIZED_SUBTITLE, Resources.INVARIANT_IOLM, OlmMessage.MessageType.Error));
                    // MSG_IMPORT_TEST_CONFIG_SPLITTER_RATIOS_NOT_COMPATIBLE
                    temp.Add("MSG_IMPORT_TEST_CONFIG_SPLITTER_RATIOS_NOT_COMPATIBLE", new OlmMessage(Resources.MSG_IMPORT_TEST_CONFIG_SPLITTER_RATIOS_NOT_COMPATIBLE, Resources.MSG_SPLITTERS_RATIOS_SUBTITLE, Resources.INVARIANT_IOLM, OlmMessage.MessageType.Error));
                    // MSG_TEST_CONFIG_SPLITTER_RATIOS_NOT_COMPATIBLE_OPTIMODE
                    temp.Add("MSG_TEST_CONFIG_SPLITTER_RATIOS_NOT_COMPATIBLE_OPTIMODE", new OlmMessage(Resources.MSG_TEST_CONFIG_SPLITTER_RATIOS_NOT_COMPATIBLE_OPTIMODE, Resources.MSG_SPLITTERS_RATIOS_SUBTITLE, Resources.INVARIANT_IOLM, OlmMessage.MessageType.Error));
                    // MSG_TEST_CONFIG_NOT_COMPATIBLE_TEST_PARAMETERS
                    temp.Add("MSG_TEST_CONFIG_NOT_COMPATIBLE_TEST_PARAMETERS", new OlmMessage(Resources.MSG_TEST_CONFIG_NOT_COMPATIBLE_TEST_PARAMETERS, Resources.MSG_TEST_CONFIGURATION_SUBTITLE, Resources.INVARIANT_IOLM, OlmMessage.MessageType.Error));
                    // MSG_IMPORT_TEST_CONFIGURATION_MISSING_OPTION_CONTACT_DORLEREX
                    temp.Add("MSG_IMPORT_TEST_CONFIGURATION_MISSING_OPTION_CONTACT_DORLEREX", new OlmMessage(Resources.MSG_IMPORT_TEST_CONFIGURATION_MISSING_OPTION_CONTACT_DORLEREX, Resources.MSG_OPTION_SUBTITLE, Resources.INVARIANT_IOLM, OlmMessage.MessageType.Error));
                    // MSG_TEST_CONFIGURATION_NOT_APPLIED
                    temp.Add("MSG_TEST_CONFIGURATION_NOT_APPLIED", new OlmMessage(string.Format(Resources.MSG_TEST_CONFIGURATION_NOT_APPLIED, CONFIGFILENAME), Resources.MSG_TEST_CONFIGURATION_SUBTITLE, Resources.INVARIANT_IOLM, OlmMessage.MessageType.Error));
                    // MSG_SELECTED_PORT_NOT_COMPATIBLE
                    temp.Add("MSG_SELECTED_PORT_NOT_COMPATIBLE", new OlmMessage(Resources.MSG_SELECTED_PORT_NOT_COMPATIBLE, Resources.TEST_PARAMETERS_SUBTITLE, Resources.INVARIANT_IOLM, OlmMessage.MessageType.Error));
                    // MSG_TEST_CONFIG_NOT_APPLIED_IDENTIFIER_EMPTY
                    temp.Add("MSG_TEST_CONFIG_NOT_APPLIED_IDENTIFIER_EMPTY", new OlmMessage(Resources.MSG_TEST_CONFIG_NOT_APPLIED_IDENTIFIER_EMPTY, Resources.MSG_TEST_CONFIGURATION_SUBTITLE, Resources.INVARIANT_IOLM, OlmMessage.MessageType.Error));
                    // MSG_TEST_CONFIG_NOT_APPLIED_EMPTY
                    temp.Add("MSG_TEST_CONFIG_NOT_APPLIED_EMPTY", new OlmMessage(Resources.MSG_TEST_CONFIG_NOT_APPLIED_EMPTY, Resources.MSG_TEST_CONFIGURATION_SUBTITLE, Resources.INVARIANT_IOLM, OlmMessage.MessageType.Error));
                    // MSG_WAVELENGTHS_SELECTED_TEST_CONFIG_NOT_COMPATIBLE
                    temp.Add("MSG_WAVELENGTHS_SELECTED_TEST_CONFIG_NOT_COMPATIBLE", new OlmMessage(Resources.MSG_WAVELENGTHS_SELECTED_TEST_CONFIG_NOT_COMPATIBLE, Resources.MSG_INCOMPATIBLE_WAVELENGTHS_SUBTITLE, Resources.INVARIANT_IOLM, OlmMessage.MessageType.Error));
                    // MSG_WAVELENGTHS_SELECTED_NOT_COMPATIBLE
                    temp.Add("MSG_WAVELENGTHS_SELECTED_NOT_COMPATIBLE", new OlmMessage(Resources.MSG_WAVELENGTHS_SELECTED_NOT_COMPATIBLE, Resources.TEST_PARAMETERS_SUBTITLE, Resources.INVARIANT_IOLM, OlmMessage.MessageType.Error));
                    // MSG_PROBLEM_TEST_CONFIG_OR_MODULE_CHOSEN
                    temp.Add("MSG_PROBLEM_TEST_CONFIG_OR_MODULE_CHOSEN", new OlmMessage(Resources.MSG_PROBLEM_TEST_CONFIG_OR_MODULE_CHOSEN, Resources.MSG_CANNOT_START_IOLM_MEASUREMENT_SERVICE_SUBTITLE, Resources.INVARIANT_IOLM, OlmMessage.MessageType.Error));
                    // MSG_RESET_CONFIGURATION_FILES
                    temp.Add("MSG_RESET_CONFIGURATION_FILES", new OlmMessage(Resources.MSG_RESET_CONFIGURATION_FILES, Resources.INVARIANT_IOLM, OlmMessage.MessageType.Information));
                    // MSG_PROBLEM_ON_LOADING_CONFIGURATION_FILE
                    temp.Add("MSG_PROBLEM_ON_LOADING_CONFIGURATION_FILE", new OlmMessage(Resources.MSG_PROBLEM_ON_LOADING_CONFIGURATION_FILE, Resources.INVARIANT_IOLM, OlmMessage.MessageType.Information));
                    // MSG_IOLM_INSTRUMENT_BUSY_SERVICE
                    temp.Add("MSG_IOLM_INSTRUMENT_BUSY_SERVICE", new OlmMessage(Resources.MSG_IOLM_INSTRUMENT_BUSY_SERVICE, Resources.INVARIANT_IOLM, OlmMessage.MessageType.Information));
                    // MSG_MODULE_CHANGED
                    temp.Add("MSG_MODULE_CHANGED", new OlmMessage(Resources.MSG_MODULE_CHANGED, Resources.INVARIANT_IOLM, OlmMessage.MessageType.Information));
                    // MSG_MODULE_NOT_PRESENT
                    temp.Add("MSG_MODULE_NOT_PRESENT", new OlmMessage(Resources.MSG_MODULE_NOT_PRESENT, Resources.INVARIANT_IOLM, OlmMessage.MessageType.Information));
                    // MSG_ACQUISITION_IN_PROGRESS
                    temp.Add("MSG_ACQUISITION_IN_PROGRESS", new OlmMessage(Resources.MSG_ACQUISITION_IN_PROGRESS, Resources.INVARIANT_IOLM, OlmMessage.MessageType.Warning));
                    // MSG_MEASUREMENT_CONSIDERED_STANDARD
                    temp.Add("MSG_MEASUREMENT_CONSIDERED_STANDARD", new OlmMessage(Resources.MSG_MEASUREMENT_CONSIDERED_STANDARD, Resources.MSG_AUTOMATIC_LOOP_IDENTIFICATION_FAILED_SUBTITLE, Resources.INVARIANT_IOLM, OlmMessage.MessageType.Error));
                    // MSG_CUSTOM_ELEMENT_REPEATED
                    temp.Add("MSG_CUSTOM_ELEMENT_REPEATED", new OlmMessage(Resources.MSG_CUSTOM_ELEMENT_REPEATED, Resources.INVARIANT_IOLM, OlmMessage.MessageType.Error));
                    // MSG_IOLM_MEASUREMENT_INCOMPLETE_REPORT_NOT_GENERATED
                    temp.Add("MSG_IOLM_MEASUREMENT_INCOMPLETE_REPORT_NOT_GENERATED", new OlmMessage(Resources.MSG_IOLM_MEASUREMENT_INCOMPLETE_REPORT_NOT_GENERATED, Resources.INVARIANT_IOLM, OlmMessage.MessageType.Error));
                    // MSG_UNABLE_SAVE_REPORT_DENIED_ACCESS
                    temp.Add("MSG_UNABLE_SAVE_REPORT_DENIED_ACCESS", new OlmMessage(Resources.MSG_UNABLE_SAVE_REPORT_DENIED_ACCESS, Resources.INVARIANT_IOLM, OlmMessage.MessageType.Error));
                    // MSG_SOR_GENERATION_FAILED_ACQUISITION_STOPPED_LIVE_FIBER
                    temp.Add("MSG_SOR_GENERATION_FAILED_ACQUISITION_STOPPED_LIVE_FIBER", new OlmMessage(Resources.MSG_SOR_GENERATION_FAILED_ACQUISITION_STOPPED_LIVE_FIBER, Resources.INVARIANT_IOLM, OlmMessage.MessageType.Error));
                    // MSG_SOR_GENERATION_FAILED_ESSENTIAL_DATA_NOT_PRESENT
                    temp.Add("MSG_SOR_GENERATION_FAILED_ESSENTIAL_DATA_NOT_PRESENT", new OlmMessage(Resources.MSG_SOR_GENERATION_FAILED_ESSENTIAL_DATA_NOT_PRESENT, Resources.INVARIANT_IOLM, OlmMessage.MessageType.Error));
                    // MSG_SOR_GENERATION_FAILED_ACQUISITION_STOPPED
                    temp.Add("MSG_SOR_GENERATION_FAILED_ACQUISITION_STOPPED", new OlmMessage(Resources.MSG_SOR_GENERATION_FAILED_ACQUISITION_STOPPED, Resources.INVARIANT_IOLM, OlmMessage.MessageType.Error));
                    // MSG_NOT_POSSIBLE_SAVE_REPORT
                    temp.Add("MSG_NOT_POSSIBLE_SAVE_REPORT", new OlmMessage(string.Format("{0} {1}", Resources.MSG_NOT_POSSIBLE_SAVE_REPORT, Resources.MSG_NETWORK_LOCATION_NOT_REACHED), Resources.INVARIANT_IOLM, OlmMessage.MessageType.Warning));
                    // MSG_ACCESS_DENIED
                    temp.Add("MSG_ACCESS_DENIED", new OlmMessage(string.Format("{0} {1}", Resources.MSG_NOT_POSSIBLE_SAVE_REPORT, Resources.MSG_ACCESS_DENIED), Resources.INVARIANT_IOLM, OlmMessage.MessageType.Warning));
                    // MSG_NOT_ENOUGH_SPACE
                    temp.Add("MSG_NOT_ENOUGH_SPACE", new OlmMessage(string.Format("{0} {1}", Resources.MSG_NOT_POSSIBLE_SAVE_IOM_ACQUISITION, Resources.MSG_NOT_ENOUGH_SPACE), Resources.INVARIANT_IOLM, OlmMessage.MessageType.Warning));
                    // MSG_NETWORK_LOCATION_NOT_REACHED
                    temp.Add("MSG_NETWORK_LOCATION_NOT_REACHED", new OlmMessage(string.Format("{0} {1}", Resources.MSG_NOT_POSSIBLE_SAVE_IOM_ACQUISITION, Resources.MSG_NETWORK_LOCATION_NOT_REACHED), Resources.INVARIANT_IOLM, OlmMessage.MessageType.Warning));
                    // MSG_PATH_COULD_NOT_BE_FOUND
                    temp.Add("MSG_PATH_COULD_NOT_BE_FOUND", new OlmMessage(string.Format("{0} {1}", Resources.MSG_NOT_POSSIBLE_SAVE_IOM_ACQUISITION, Resources.MSG_PATH_COULD_NOT_BE_FOUND), Resources.INVARIANT_IOLM, OlmMessage.MessageType.Warning));
                    // MSG_FILENAME_EXTENSION_TOO_LONG
                    temp.Add("MSG_FILENAME_EXTENSION_TOO_LONG", new OlmMessage(string.Format("{0} {1}", Resources.MSG_NOT_POSSIBLE_SAVE_IOM_ACQUISITION, Resources.MSG_FILENAME_EXTENSION_TOO_LONG), Resources.INVARIANT_IOLM, OlmMessage.MessageType.Warning));
                    // MSG_FILE_CANNOT_BE_SAVED_ABB
                    temp.Add("MSG_FILE_CANNOT_BE_SAVED_ABB", new OlmMessage(string.Format("{0} {1}", Resources.MSG_NOT_POSSIBLE_SAVE_IOM_ACQUISITION, Resources.MSG_FILE_CANNOT_BE_SAVED_ABB), Resources.INVARIANT_IOLM, OlmMessage.MessageType.Warning));
                    // MSG_FILE_CANNOT_BE_SAVED_ABB_SHORT
                    temp.Add("MSG_FILE_CANNOT_BE_SAVED_ABB_SHORT", new OlmMessage(string.Format("{0} {1}", Resources.MSG_NOT_POSSIBLE_SAVE_SOR, Resources.MSG_FILE_CANNOT_BE_SAVED_ABB_SHORT), Resources.INVARIANT_IOLM, OlmMessage.MessageType.Warning));
                    // MSG_FILES_CORRUPTED_WILL_BE_DELETED
                    temp.Add("MSG_FILES_CORRUPTED_WILL_BE_DELETED", new OlmMessage(string.Format("{0} {1}", Resources.MSG_NOT_POSSIBLE_SAVE_SOR, Resources.MSG_FILES_CORRUPTED_WILL_BE_DELETED), Resources.INVARIANT_IOLM, OlmMessage.MessageType.Warning));
                    // MSG_FILES_ALREADY_EXIST_REPLACE
                    temp.Add("MSG_FILES_ALREADY_EXIST_REPLACE", new OlmMessage(Resources.MSG_FILES_ALREADY_EXIST_REPLACE, Resources.INVARIANT_IOLM, OlmMessage.MessageType.Warning));
                    // MSG_CURRENT_MEASUREMENT_NOT_SAVED
                    temp.Add("MSG_CURRENT_MEASUREMENT_NOT_SAVED", new OlmMessage(Resources.MSG_CURRENT_MEASUREMENT_NOT_SAVED, Resources.INVARIANT_IOLM, OlmMessage.MessageType.Warning));
                    // MSG_GRAPH_GENERATION_FAILED_ESSENTIAL_DATA_NOT_PRESENT
                    temp.Add("MSG_GRAPH_GENERATION_FAILED_ESSENTIAL_DATA_NOT_PRESENT", new OlmMessage(Resources.MSG_GRAPH_GENERATION_FAILED_ESSENTIAL_DATA_NOT_PRESENT, Resources.INVARIANT_IOLM, OlmMessage.MessageType.Error));
                    // MSG_GRAPH_GENERATION_FAILED_ACQUISITION_STOPPED
                    temp.Add("MSG_GRAPH_GENERATION_FAILED_ACQUISITION_STOPPED", new OlmMessage(Resources.MSG_GRAPH_GENERATION_FAILED_ACQUISITION_STOPPED, Resources.INVARIANT_IOLM, OlmMessage.MessageType.Error));
                    // MSG_GRAPH_GENERATION_FAILED_ACQUISITION_STOPPED_LIVE_FIBER
                    temp.Add("MSG_GRAPH_GENERATION_FAILED_ACQUISITION_STOPPED_LIVE_FIBER", new OlmMessage(Resources.MSG_GRAPH_GENERATION_FAILED_ACQUISITION_STOPPED_LIVE_FIBER, Resources.INVARIANT_IOLM, OlmMessage.MessageType.Error));
                    // MSG_FILE_ALREADY_EXISTS
                    temp.Add("MSG_FILE_ALREADY_EXISTS", new OlmMessage(Resources.MSG_FILE_ALREADY_EXISTS, Resources.INVARIANT_IOLM, OlmMessage.MessageType.Error));
                    // MSG_FILENAME_CANNOT_CONTAIN_SPLECIAL_CHARACTERS
                    temp.Add("MSG_FILENAME_CANNOT_CONTAIN_SPLECIAL_CHARACTERS", new OlmMessage(Resources.MSG_FILENAME_CANNOT_CONTAIN_SPLECIAL_CHARACTERS, Resources.INVARIANT_IOLM, OlmMessage.MessageType.Error));
                    // MSG_FOLDER_ACCESS_DENIED
                    temp.Add("MSG_FOLDER_ACCESS_DENIED", new OlmMessage(string.Format(Resources.MSG_FOLDER_ACCESS_DENIED, FOLDER, FOLDER), Resources.INVARIANT_IOLM, OlmMessage.MessageType.Error));
                    // MSG_VALUE_OUT_OF_RANGE_WITH_UNIT
                    temp.Add("MSG_VALUE_OUT_OF_RANGE_WITH_UNIT", new OlmMessage(string.Format(Resources.MSG_VALUE_OUT_OF_RANGE_WITH_UNIT, Resources.LAUNCH_FIBER_LENGTH, "100", "1000", Unit.m), Resources.INVARIANT_IOLM, OlmMessage.MessageType.Error));
                    // MSG_CONNECT_IOLM_TEST_FIBER
                    temp.Add("MSG_CONNECT_IOLM_TEST_FIBER", new OlmMessage(string.Format(Resources.MSG_CONNECT_IOLM_TEST_FIBER, Resources.RECEIVE_FIBER_LC, Resources.CONTINUE), Resources.MSG_ACQUISITION_COMPLETED_SUBTITLE, Resources.INVARIANT_IOLM, OlmMessage.MessageType.Error));
                    // MSG_LIVE_FIBER_DETECTED_ACQUISITION_LAUNCH_WITH_SM_LIVE_PORT
                    temp.Add("MSG_LIVE_FIBER_DETECTED_ACQUISITION_LAUNCH_WITH_SM_LIVE_PORT", new OlmMessage(Resources.MSG_LIVE_FIBER_DETECTED_ACQUISITION_LAUNCH_WITH_SM_LIVE_PORT, Resources.INVARIANT_IOLM, OlmMessage.MessageType.Error));
                    // MSG_LIVE_FIBER_DETECTED_ACQUISITION_LAUNCH
                    temp.Add("MSG_LIVE_FIBER_DETECTED_ACQUISITION_LAUNCH", new OlmMessage(Resources.MSG_LIVE_FIBER_DETECTED_ACQUISITION_LAUNCH, Resources.INVARIANT_IOLM, OlmMessage.MessageType.Error));
                    // MSG_SELECTED_TEST_CONFIG_WAVELENGTHS_NOT_COMPATIBLE_WITH_PORT
                    temp.Add("MSG_SELECTED_TEST_CONFIG_WAVELENGTHS_NOT_COMPATIBLE_WITH_PORT", new OlmMessage(Resources.MSG_SELECTED_TEST_CONFIG_WAVELENGTHS_NOT_COMPATIBLE_WITH_PORT, Resources.INVARIANT_IOLM, OlmMessage.MessageType.Error));
                    // MSG_ERROR_IN_CONFIGURATION_WAVELENGTH_SUBTITLE
                    temp.Add("MSG_ERROR_IN_CONFIGURATION_WAVELENGTH_SUBTITLE", new OlmMessage(Resources.MSG_ERROR_IN_CONFIGURATION_WAVELENGTH_SUBTITLE, Resources.INVARIANT_IOLM, OlmMessage.MessageType.Error));
                    // MSG_SELECTED_TEST_CONFIG_SPLITTERS_NOT_COMPATIBLE_WITH_LOOPBACK
                    temp.Add("MSG_SELECTED_TEST_CONFIG_SPLITTERS_NOT_COMPATIBLE_WITH_LOOPBACK", new OlmMessage(Resources.MSG_SELECTED_TEST_CONFIG_SPLITTERS_NOT_COMPATIBLE_WITH_LOOPBACK, Resources.MSG_INCOMPATIBLE_WITH_LOOPBACK_SUBTITLE, Resources.INVARIANT_IOLM, OlmMessage.MessageType.Error));
                    // MSG_SELECTED_TEST_CONFIG_FOR_SLCE_OPTIMODE
                    temp.Add("MSG_SELECTED_TEST_CONFIG_FOR_SLCE_OPTIMODE", new OlmMessage(Resources.MSG_SELECTED_TEST_CONFIG_FOR_SLCE_OPTIMODE, Resources.MSG_OPTIMODE_NOT_COMPATIBLE_WITH_PORT_SUBTITLE, Resources.INVARIANT_IOLM, OlmMessage.MessageType.Error));
                    // MSG_CANNOT_PERFORM_OPERATION_MODULE_BUSY
                    temp.Add("MSG_CANNOT_PERFORM_OPERATION_MODULE_BUSY", new OlmMessage(Resources.MSG_CANNOT_PERFORM_OPERATION_MODULE_BUSY, Resources.INVARIANT_IOLM, OlmMessage.MessageType.Error));
                    // MSG_LAUNCH_LOOP_RECEIVE_SELECTED_WITHIN_RANGE
                    temp.Add("MSG_LAUNCH_LOOP_RECEIVE_SELECTED_WITHIN_RANGE", new OlmMessage(Resources.MSG_LAUNCH_LOOP_RECEIVE_SELECTED_WITHIN_RANGE, Resources.MSG_LAUNCH_LOOP_RECEIVE_VALUES_REQUIRED_SUBTITLE, Resources.INVARIANT_IOLM, OlmMessage.MessageType.Error));
                    // MSG_LAUNCH_RECEIVE_SELECTED_WITHIN_RANGE
                    temp.Add("MSG_LAUNCH_RECEIVE_SELECTED_WITHIN_RANGE", new OlmMessage(Resources.MSG_LAUNCH_RECEIVE_SELECTED_WITHIN_RANGE, Resources.MSG_LAUNCH_RECEIVE_VALUES_REQUIRED_SUBTITLE, Resources.INVARIANT_IOLM, OlmMessage.MessageType.Error));
                    // MSG_LOOP_RECEIVE_SELECTED_WITHIN_RANGE
                    temp.Add("MSG_LOOP_RECEIVE_SELECTED_WITHIN_RANGE", new OlmMessage(Resources.MSG_LOOP_RECEIVE_SELECTED_WITHIN_RANGE, Resources.MSG_LOOP_RECEIVE_VALUES_REQUIRED_SUBTITLE, Resources.INVARIANT_IOLM, OlmMessage.MessageType.Error));
                    // MSG_LAUNCH_LOOP_SELECTED_WITHIN_RANGE
                    temp.Add("MSG_LAUNCH_LOOP_SELECTED_WITHIN_RANGE", new OlmMessage(Resources.MSG_LAUNCH_LOOP_SELECTED_WITHIN_RANGE, Resources.MSG_LAUNCH_LOOP_VALUES_REQUIRED_SUBTITLE, Resources.INVARIANT_IOLM, OlmMessage.MessageType.Error));
                    // MSG_LAUNCH_SELECTED_WITHIN_RANGE
                    temp.Add("MSG_LAUNCH_SELECTED_WITHIN_RANGE", new OlmMessage(Resources.MSG_LAUNCH_SELECTED_WITHIN_RANGE, Resources.MSG_LAUNCH_VALUE_REQUIRED_SUBTITLE, Resources.INVARIANT_IOLM, OlmMessage.MessageType.Error));
                    // MSG_LOOP_SELECTED_WITHIN_RANGE
                    temp.Add("MSG_LOOP_SELECTED_WITHIN_RANGE", new OlmMessage(Resources.MSG_LOOP_SELECTED_WITHIN_RANGE, Resources.MSG_LOOP_VALUE_REQUIRED_SUBTITLE, Resources.INVARIANT_IOLM, OlmMessage.MessageType.Error));
                    // MSG_RECEIVE_SELECTED_WITHIN_RANGE
                    temp.Add("MSG_RECEIVE_SELECTED_WITHIN_RANGE", new OlmMessage(Resources.MSG_RECEIVE_SELECTED_WITHIN_RANGE, Resources.MSG_RECEIVE_VALUE_REQUIRED_SUBTITLE, Resources.INVARIANT_IOLM, OlmMessage.MessageType.Error));
                    // MSG_MULTIFIBER_SWITCH_DISCONNECTED
                    temp.Add("MSG_MULTIFIBER_SWITCH_DISCONNECTED", new OlmMessage(Resources.MSG_MULTIFIBER_SWITCH_DISCONNECTED, Resources.MSG_MULTIFIBER_SWITCH_DISCONNECTED_SUBTITLE, Resources.INVARIANT_IOLM, OlmMessage.MessageType.Error));
                    // MSG_MULTIFIBER_SWITCH_UISED_NOT_SUPPORTED
                    temp.Add("MSG_MULTIFIBER_SWITCH_UISED_NOT_SUPPORTED", new OlmMessage(Resources.MSG_MULTIFIBER_SWITCH_UISED_NOT_SUPPORTED, Resources.MSG_INCOMPATIBLE_MULTIFIBER_SWITCH_SUBTITLE, Resources.INVARIANT_IOLM, OlmMessage.MessageType.Error));
                    // MSG_MULTIFIBER_SWITCH_NOT_DETECTED
                    temp.Add("MSG_MULTIFIBER_SWITCH_NOT_DETECTED", new OlmMessage(Resources.MSG_MULTIFIBER_SWITCH_NOT_DETECTED, Resources.MSG_MULTIFIBER_SWITCH_NOT_DETECTED_SUBTITLE, Resources.INVARIANT_IOLM, OlmMessage.MessageType.Error));
                    // MSG_STOP_MPO_ACQUISITION_SEQUENCE_IN_PROGESS
                    temp.Add("MSG_STOP_MPO_ACQUISITION_SEQUENCE_IN_PROGESS", new OlmMessage(Resources.MSG_STOP_MPO_ACQUISITION_SEQUENCE_IN_PROGESS, Resources.MSG_ACQUISITION_SEQUENCE_SUBTITLE, Resources.INVARIANT_IOLM, OlmMessage.MessageType.Error));
                    // MSG_FIBER_TOO_LONG_SUBTITLE
                    temp.Add("MSG_FIBER_TOO_LONG_SUBTITLE", new OlmMessage(Resources.MSG_FIBER_TOO_LONG_SUBTITLE, Resources.MSG_FIBER_TOO_LONG_SUBTITLE, Resources.INVARIANT_IOLM, OlmMessage.MessageType.Error));
                    // MSG_MPO_INVALID_TEST_FIBERS
                    temp.Add("MSG_MPO_INVALID_TEST_FIBERS", new OlmMessage(string.Format(Resources.MSG_MPO_INVALID_TEST_FIBERS, Context.Get<IOlmPreferencesService>().Preferences.DistanceUnit), Resources.MSG_INVALID_TEST_FIBERS_SUBTITLE, Resources.INVARIANT_IOLM, OlmMessage.MessageType.Error));
                    // MSG_MPO_INVALID_SPLITTERS
                    temp.Add("MSG_MPO_INVALID_SPLITTERS", new OlmMessage(Resources.MSG_MPO_INVALID_SPLITTERS, Resources.MSG_ERROR_IN_LINK_DEFINITION_SUBTITLE, Resources.INVARIANT_IOLM, OlmMessage.MessageType.Error));

                    // MSG_INVALID_PATH
                    temp.Add("MSG_INVALID_PATH", new OlmMessage(Resources.MSG_INVALID_PATH, Resources.INVARIANT_IOLM, OlmMessage.MessageType.Error));
                    // MSG_ERROR_WHILE_SAVING
                    temp.Add("MSG_ERROR_WHILE_SAVING", new OlmMessage(Resources.MSG_ERROR_WHILE_SAVING, Resources.INVARIANT_IOLM, OlmMessage.MessageType.Error));
                    // LINK_LENGTH
                    temp.Add("LINK_LENGTH", new OlmMessage(string.Format(Resources.MSG_THRESHOLD_MAXIMUM_VALUE_LESS_MINIMUM_VALUE, Resources.LINK_LENGTH), Resources.INVARIANT_IOLM, OlmMessage.MessageType.Error));
                    // LINK_LOSS
                    temp.Add("LINK_LOSS", new OlmMessage(string.Format(Resources.MSG_THRESHOLD_MAXIMUM_VALUE_LESS_MINIMUM_VALUE, Resources.LINK_LOSS), Resources.INVARIANT_IOLM, OlmMessage.MessageType.Error));
                    // MSG_TEST_CONFIG_SPLITTER_RATIOS_NOT_COMPATIBLE_REMOVE
                    temp.Add("MSG_TEST_CONFIG_SPLITTER_RATIOS_NOT_COMPATIBLE_REMOVE", new OlmMessage(string.Format(Resources.MSG_TEST_CONFIG_SPLITTER_RATIOS_NOT_COMPATIBLE_REMOVE, CONFIGFILENAME), Resources.MSG_INCOMPATIBLE_SPLITTERS_RATIOS_CONVERSION_SUBTITLE, Resources.INVARIANT_IOLM, OlmMessage.MessageType.Error));
                    //MSG_ACCESS_ORIGINAL_CERTIFIED_CONFIG_DENIED
                    temp.Add("MSG_ACCESS_ORIGINAL_CERTIFIED_CONFIG_DENIED", new OlmMessage(string.Format(Resources.MSG_ACCESS_ORIGINAL_CERTIFIED_CONFIG_DENIED, CONFIGFILENAME), Resources.INVARIANT_IOLM, OlmMessage.MessageType.Error));
                    //MSG_FILE_NOT_EXISTS
                    temp.Add("MSG_FILE_NOT_EXISTS", new OlmMessage(string.Format(Resources.MSG_FILE_NOT_EXISTS, CONFIGFILENAME), Resources.INVARIANT_IOLM, OlmMessage.MessageType.Error));
                    //MSG_TEST_CONFIG_SPLITTER_RATIOS_NOT_COMPATIBLE_NOT_IMPORTED
                    temp.Add("MSG_TEST_CONFIG_SPLITTER_RATIOS_NOT_COMPATIBLE_NOT_IMPORTED", new OlmMessage(string.Format(Resources.MSG_TEST_CONFIG_SPLITTER_RATIOS_NOT_COMPATIBLE_NOT_IMPORTED, CONFIGFILENAME), Resources.MSG_INCOMPATIBLE_SPLITTERS_RATIOS_SUBTITLE, Resources.INVARIANT_IOLM, OlmMessage.MessageType.Error));
                    //MSG_TEST_CONFIG_NOT_COMPATIBLE_NS_NOT_IMPORTED
                    temp.Add("MSG_TEST_CONFIG_NOT_COMPATIBLE_NS_NOT_IMPORTED", new OlmMessage(string.Format(Resources.MSG_TEST_CONFIG_NOT_COMPATIBLE_NS_NOT_IMPORTED, CONFIGFILENAME), Resources.MSG_INCOMPATIBLE_CONFIGURATION_SUBTITLE, Resources.INVARIANT_IOLM, OlmMessage.MessageType.Error));
                    //MSG_IMPORT_OPTIMODE_TEST_CONFIG_NOT_COMPATIBLE
                    temp.Add("MSG_IMPORT_OPTIMODE_TEST_CONFIG_NOT_COMPATIBLE", new OlmMessage(string.Format(Resources.MSG_IMPORT_OPTIMODE_TEST_CONFIG_NOT_COMPATIBLE, CONFIGFILENAME), Resources.MSG_INCOMPATIBLE_OPTIMODE_SUBTITLE, Resources.INVARIANT_IOLM, OlmMessage.MessageType.Error));
                    // MSG_INSUFFICIENT_ACCESS_RIGHTS
                    temp.Add("MSG_INSUFFICIENT_ACCESS_RIGHTS", new OlmMessage(Resources.MSG_INSUFFICIENT_ACCESS_RIGHTS, Resources.INVARIANT_IOLM, OlmMessage.MessageType.Error));
                    //MSG_TEST_CONFIG_FILES_CORRUPTED
                    temp.Add("MSG_TEST_CONFIG_FILES_CORRUPTED", new OlmMessage(Resources.MSG_TEST_CONFIG_FILES_CORRUPTED, Resources.INVARIANT_IOLM, OlmMessage.MessageType.Error));
                    //MSG_INVALID_DATA
                    temp.Add("MSG_INVALID_DATA", new OlmMessage(Resources.MSG_INVALID_DATA, Resources.INVARIANT_IOLM, OlmMessage.MessageType.Error));
                    //MSG_INVALID_DATA_RANGE_NO_UNIT
                    temp.Add("MSG_INVALID_DATA_RANGE_NO_UNIT", new OlmMessage(string.Format(Resources.MSG_INVALID_DATA_RANGE_NO_UNIT, "0", "20"), Resources.INVARIANT_IOLM, OlmMessage.MessageType.Error));
                    //MSG_INVALID_DATA_RANGE_WITH_UNIT
                    temp.Add("MSG_INVALID_DATA_RANGE_WITH_UNIT", new OlmMessage(string.Format(Resources.MSG_INVALID_DATA_RANGE_WITH_UNIT, "0", "20", Unit.dB), Resources.INVARIANT_IOLM, OlmMessage.MessageType.Error));
                    //MSG_INVALID_FILENAME
                    temp.Add("MSG_INVALID_FILENAME", new OlmMessage(Resources.MSG_INVALID_FILENAME, Resources.INVARIANT_IOLM, OlmMessage.MessageType.Error));
                    //MSG_SETUP_FILE_ALREADY_EXISTS
                    temp.Add("MSG_SETUP_FILE_ALREADY_EXISTS", new OlmMessage(Resources.MSG_SETUP_FILE_ALREADY_EXISTS, Resources.INVARIANT_IOLM, OlmMessage.MessageType.Error));
                    //MSG_RECEIVE_FIBER_MEASUREMENT_SUCCESSFUL
                    temp.Add("MSG_RECEIVE_FIBER_MEASUREMENT_SUCCESSFUL", new OlmMessage(string.Format(Resources.MSG_RECEIVE_FIBER_MEASUREMENT_SUCCESSFUL, "100 km"), Resources.INVARIANT_IOLM, OlmMessage.MessageType.Error));
                    //MSG_LAUNCH_FIBER_MEASUREMENT_SUCCESSFUL
                    temp.Add("MSG_LAUNCH_FIBER_MEASUREMENT_SUCCESSFUL", new OlmMessage(string.Format(Resources.MSG_LAUNCH_FIBER_MEASUREMENT_SUCCESSFUL, "0 km"), Resources.INVARIANT_IOLM, OlmMessage.MessageType.Error));
                    //MSG_LIVE_FIBER_DETECTED_ACQUISITION_STOP
                    temp.Add("MSG_LIVE_FIBER_DETECTED_ACQUISITION_STOP", new OlmMessage(Resources.MSG_LIVE_FIBER_DETECTED_ACQUISITION_STOP, Resources.INVARIANT_IOLM, OlmMessage.MessageType.Error));
                    //MSG_SUB_ELEMENT_ADDITION_NOT_ALLOWED
                    temp.Add("MSG_SUB_ELEMENT_ADDITION_NOT_ALLOWED", new OlmMessage(Resources.MSG_SUB_ELEMENT_ADDITION_NOT_ALLOWED, Resources.INVARIANT_IOLM, OlmMessage.MessageType.Error));
                    //MSG_DELETE_SELECTED_ELEMENT
                    temp.Add("MSG_DELETE_SELECTED_ELEMENT", new OlmMessage(Resources.MSG_DELETE_SELECTED_ELEMENT, Resources.INVARIANT_IOLM, OlmMessage.MessageType.Error));
                    //MSG_ELEMENTS_ACQUIRED_REGENERATED
                    temp.Add("MSG_ELEMENTS_ACQUIRED_REGENERATED", new OlmMessage(Resources.MSG_ELEMENTS_ACQUIRED_REGENERATED, Resources.INVARIANT_IOLM, OlmMessage.MessageType.Error));
                    //MSG_CERTIFIED_THRESHOLDS_LOST
                    temp.Add("MSG_CERTIFIED_THRESHOLDS_LOST", new OlmMessage(Resources.MSG_CERTIFIED_THRESHOLDS_LOST, Resources.INVARIANT_IOLM, OlmMessage.MessageType.Error));
                    //MSG_VALUE_OUT_OF_RANGE_NO_UNIT
                    temp.Add("MSG_VALUE_OUT_OF_RANGE_NO_UNIT", new OlmMessage(string.Format(Resources.MSG_VALUE_OUT_OF_RANGE_NO_UNIT, IDENTIFIER, "0", "100"), Resources.INVARIANT_IOLM, OlmMessage.MessageType.Error));
                    //MSG_PERMANENTLY_DELETE
                    temp.Add("MSG_PERMANENTLY_DELETE", new OlmMessage(string.Format(Resources.MSG_PERMANENTLY_DELETE, CONFIGFILENAME, string.Format(" [{0}]", Resources.READ_ONLY_UC)), Resources.INVARIANT_IOLM, OlmMessage.MessageType.Error));
                    // MSG_ACCESS_DEFAULT_SETUP_DENIED
                    temp.Add("MSG_ACCESS_DEFAULT_SETUP_DENIED", new OlmMessage(string.Format(Resources.MSG_ACCESS_DEFAULT_SETUP_DENIED, "DefaultSetup"), Resources.INVARIANT_IOLM, OlmMessage.MessageType.Error));
                    // MSG_FILE_NOT_RECOGNIZED
                    temp.Add("MSG_FILE_NOT_RECOGNIZED", new OlmMessage(string.Format(Resources.MSG_FILE_NOT_RECOGNIZED, CONFIGFILENAME), Resources.INVARIANT_IOLM, OlmMessage.MessageType.Error));
                    // MSG_IMPORT_FILE_SELECT
                    temp.Add("MSG_IMPORT_FILE_SELECT", new OlmMessage(string.Format(Resources.MSG_IMPORT_FILE_SELECT, CONFIGFILENAME), Resources.INVARIANT_IOLM, OlmMessage.MessageType.Error));
                    // MSG_SELECTED_TEST_CONFIG_SPLITTERS_NOT_COMPATIBLE_WITH_PON
                    temp.Add("MSG_SELECTED_TEST_CONFIG_SPLITTERS_NOT_COMPATIBLE_WITH_PON", new OlmMessage(Resources.MSG_SELECTED_TEST_CONFIG_SPLITTERS_NOT_COMPATIBLE_WITH_PON, Resources.MSG_ERROR_IN_LINK_DEFINITION_SUBTITLE, Resources.INVARIANT_IOLM, OlmMessage.MessageType.Error));
                    // MSG_PLEASE_CHECK_IDENTIFIER_BLANK
                    temp.Add("MSG_PLEASE_CHECK_IDENTIFIER_BLANK", new OlmMessage(Resources.MSG_PLEASE_CHECK_IDENTIFIER_BLANK, Resources.INVARIANT_IOLM, OlmMessage.MessageType.Error));
                    // MSG_PLEASE_CHECK_VALUE_BLANK
                    temp.Add("MSG_PLEASE_CHECK_VALUE_BLANK", new OlmMessage(Resources.MSG_PLEASE_CHECK_VALUE_BLANK, Resources.INVARIANT_IOLM, OlmMessage.MessageType.Error));
                    // MSG_PLEASE_CHECK_VALUE_RANGE_1_9999
                    temp.Add("MSG_PLEASE_CHECK_VALUE_RANGE_1_9999", new OlmMessage(Resources.MSG_PLEASE_CHECK_VALUE_RANGE_1_9999, Resources.INVARIANT_IOLM, OlmMessage.MessageType.Error));
                    // MSG_REACH_STOP_BEFORE_DECREMENTED
                    temp.Add("MSG_REACH_STOP_BEFORE_DECREMENTED", new OlmMessage(string.Format(Resources.MSG_REACH_STOP_BEFORE_DECREMENTED, "Identifier1", "Identifier2"), Resources.INVARIANT_IOLM, OlmMessage.MessageType.Error));
                    // MSG_REACH_STOP_BEFORE_INCREMENTED
                    temp.Add("MSG_REACH_STOP_BEFORE_INCREMENTED", new OlmMessage(string.Format(Resources.MSG_REACH_STOP_BEFORE_INCREMENTED, "Identifier1", "Identifier2"), Resources.INVARIANT_IOLM, OlmMessage.MessageType.Error));
                    // MSG_PLEASE_CHECK_IDENTIFIER_SPECIAL_CHARACTERS
                    temp.Add("MSG_PLEASE_CHECK_IDENTIFIER_SPECIAL_CHARACTERS", new OlmMessage(Resources.MSG_PLEASE_CHECK_IDENTIFIER_SPECIAL_CHARACTERS, Resources.INVARIANT_IOLM, OlmMessage.MessageType.Error));
                    // MSG_PLEASE_CHECK_START_STOP_VALUE
                    temp.Add("MSG_PLEASE_CHECK_START_STOP_VALUE", new OlmMessage(Resources.MSG_PLEASE_CHECK_START_STOP_VALUE, Resources.INVARIANT_IOLM, OlmMessage.MessageType.Error));
                    // MSG_STEP_VALUE_NOT_EXCEEDIFFERENCE_START_STOP
                    temp.Add("MSG_STEP_VALUE_NOT_EXCEEDIFFERENCE_START_STOP", new OlmMessage(Resources.MSG_STEP_VALUE_NOT_EXCEEDIFFERENCE_START_STOP, Resources.INVARIANT_IOLM, OlmMessage.MessageType.Error));
                    // MSG_PLEASE_CHECK_IDENTIFIER_NOT_REPEATED
                    temp.Add("MSG_PLEASE_CHECK_IDENTIFIER_NOT_REPEATED", new OlmMessage(Resources.MSG_PLEASE_CHECK_IDENTIFIER_NOT_REPEATED, Resources.INVARIANT_IOLM, OlmMessage.MessageType.Error));
                    // MSG_ONE_SPLITTER_DEFINED_CONFIG
                    temp.Add("MSG_ONE_SPLITTER_DEFINED_CONFIG", new OlmMessage(Resources.MSG_ONE_SPLITTER_DEFINED_CONFIG, Resources.ONE_SPLITTER_REQUIRED_SUBTITLE, Resources.INVARIANT_IOLM, OlmMessage.MessageType.Error));
                    // MSG_TEST_CONFIG_CONTAINS_AT_LEAST_ONE_SPLITTER
                    temp.Add("MSG_TEST_CONFIG_CONTAINS_AT_LEAST_ONE_SPLITTER", new OlmMessage(string.Format(Resources.MSG_TEST_CONFIG_CONTAINS_AT_LEAST_ONE_SPLITTER, CONFIGFILENAME), Resources.ONE_SPLITTER_REQUIRED_SUBTITLE, Resources.INVARIANT_IOLM, OlmMessage.MessageType.Error));

                    // MSG_UNKNOWN_SPLITTERS_NOT_ALLOWED_PON_LAST_MILE
                    temp.Add("MSG_UNKNOWN_SPLITTERS_NOT_ALLOWED_PON_LAST_MILE", new OlmMessage(Resources.MSG_UNKNOWN_SPLITTERS_NOT_ALLOWED_PON_LAST_MILE, Resources.MSG_UNKNOWN_SPLITTERS_NOT_ALLOWED_SUBTITLE, Resources.INVARIANT_IOLM, OlmMessage.MessageType.Error));

                    // MSG_PLM_OPTIMODE_TEST_CONFIG_WITH_NO_UNKNOWN_SPLITTER_NOT_IMPORTED
                    temp.Add("MSG_PLM_OPTIMODE_TEST_CONFIG_WITH_NO_UNKNOWN_SPLITTER_NOT_IMPORTED", new OlmMessage(Resources.MSG_PLM_OPTIMODE_TEST_CONFIG_WITH_NO_UNKNOWN_SPLITTER_NOT_IMPORTED, Resources.MSG_UNKNOWN_SPLITTERS_NOT_ALLOWED_SUBTITLE, Resources.INVARIANT_IOLM, OlmMessage.MessageType.Error));
                    // MSG_SELECTED_TEST_CONFIG_NOT_COMPATIBLE_WITH_RECEIVE_FIBER
                    temp.Add("MSG_SELECTED_TEST_CONFIG_NOT_COMPATIBLE_WITH_RECEIVE_FIBER", new OlmMessage(Resources.MSG_SELECTED_TEST_CONFIG_NOT_COMPATIBLE_WITH_RECEIVE_FIBER, Resources.MSG_INCOMPATIBLE_WITH_RECEIVE_FIBER_SUBTITLE, Resources.INVARIANT_IOLM, OlmMessage.MessageType.Error));
                    // MSG_FIBER_ACQUIRED_PORT_NUMBER_FAIL_STATUS
                    temp.Add("MSG_FIBER_ACQUIRED_PORT_NUMBER_FAIL_STATUS", new OlmMessage(string.Format(Resources.MSG_FIBER_ACQUIRED_PORT_NUMBER_FAIL_STATUS, "1"), string.Format(Resources.MSG_FAIL_STATUS_PORT_NUMBER_FIBER_SUBTITLE, "1"), Resources.INVARIANT_IOLM, OlmMessage.MessageType.Error));

                    // MSG_OTDR_INSTRUMENT_NOT_INITIALIZED
                    temp.Add("MSG_OTDR_INSTRUMENT_NOT_INITIALIZED", new OlmMessage(Resources.MSG_OTDR_INSTRUMENT_NOT_INITIALIZED, Resources.INVARIANT_IOLM, OlmMessage.MessageType.Error));
                    // MSG_OTDR_INSTRUMENT_STATE_BUSY
                    temp.Add("MSG_OTDR_INSTRUMENT_STATE_BUSY", new OlmMessage(Resources.MSG_OTDR_INSTRUMENT_STATE_BUSY, Resources.INVARIANT_IOLM, OlmMessage.MessageType.Error));
                    // MSG_TEST_CONFIGURATION_CANNOT_APPLIED_NOT_FOUND
                    temp.Add("MSG_TEST_CONFIGURATION_CANNOT_APPLIED_NOT_FOUND", new OlmMessage(string.Format(Resources.MSG_TEST_CONFIGURATION_CANNOT_APPLIED_NOT_FOUND, "DefaultSetup"), Resources.MSG_TEST_CONFIGURATION_NOT_FOUND_SUBTITLE, Resources.INVARIANT_IOLM, OlmMessage.MessageType.Error));

                    // MSG_ERROR_OCCURED_CONTACT_DORLEREX
                    temp.Add("MSG_ERROR_OCCURED_CONTACT_DORLEREX", new OlmMessage(Resources.MSG_ERROR_OCCURED_CONTACT_DORLEREX, Resources.INVARIANT_IOLM, OlmMessage.MessageType.Error));

                    // MSG_CALIBRATION_IN_PROGRESS
                    temp.Add("MSG_CALIBRATION_IN_PROGRESS", new OlmMessage(Resources.MSG_CALIBRATION_IN_PROGRESS, Resources.MSG_CALIBRATION_NOT_COMPLETED_SUBTITLE, Resources.INVARIANT_IOLM, OlmMessage.MessageType.Error));
                    // MSG_CALIBRATION_NOT_COMPLETED
                    temp.Add("MSG_CALIBRATION_NOT_COMPLETED", new OlmMessage(Resources.MSG_CALIBRATION_NOT_COMPLETED, Resources.MSG_CALIBRATION_NOT_COMPLETED_SUBTITLE, Resources.INVARIANT_IOLM, OlmMessage.MessageType.Error));

                    // MSG_CONFIGURATION_COMPATIBILITY_CHANGED
                    temp.Add("MSG_CONFIGURATION_COMPATIBILITY_CHANGED", new OlmMessage(Resources.MSG_CONFIGURATION_COMPATIBILITY_CHANGED, Resources.INVARIANT_IOLM, OlmMessage.MessageType.Error));

                    // MSG_IMPORT_TEST_CONFIGURATION_64_128_SPLITTERS_CONTACT_DORLEREX
                    temp.Add("MSG_IMPORT_TEST_CONFIGURATION_64_128_SPLITTERS_CONTACT_DORLEREX", new OlmMessage(Resources.MSG_IMPORT_TEST_CONFIGURATION_64_128_SPLITTERS_CONTACT_DORLEREX, Resources.MSG_UNABLE_IMPORT_CONFIGURATION_FILE_SUBTITLE, Resources.INVARIANT_IOLM, OlmMessage.MessageType.Error));
                    // MSG_IMPORT_TEST_CONFIGURATION_BAD_FIBER_TYPES
                    temp.Add("MSG_IMPORT_TEST_CONFIGURATION_BAD_FIBER_TYPES", new OlmMessage(Resources.MSG_IMPORT_TEST_CONFIGURATION_BAD_FIBER_TYPES, Resources.MSG_UNABLE_IMPORT_CONFIGURATION_FILE_SUBTITLE, Resources.INVARIANT_IOLM, OlmMessage.MessageType.Error));
                    // MSG_IMPORT_TEST_CONFIGURATION_BAD_STANDARDS
                    temp.Add("MSG_IMPORT_TEST_CONFIGURATION_BAD_STANDARDS", new OlmMessage(Resources.MSG_IMPORT_TEST_CONFIGURATION_BAD_STANDARDS, Resources.MSG_UNABLE_START_ACQUISITION_CONFIGURATION_FILE_SUBTITLE, Resources.INVARIANT_IOLM, OlmMessage.MessageType.Error));
                    // MSG_START_MPO_SWITCH_WITH_NO_CALIBRATED_TEST_FIBER
                    temp.Add("MSG_START_MPO_SWITCH_WITH_NO_CALIBRATED_TEST_FIBER", new OlmMessage(Resources.MSG_START_MPO_SWITCH_WITH_NO_CALIBRATED_TEST_FIBER, Resources.MSG_UNABLE_START_ACQUISITION_CONFIGURATION_FILE_SUBTITLE, Resources.INVARIANT_IOLM, OlmMessage.MessageType.Error));
                    // MSG_START_OPTIMODE_TEST_CONFIG_NOT_COMPATIBLE
                    temp.Add("MSG_START_OPTIMODE_TEST_CONFIG_NOT_COMPATIBLE", new OlmMessage(Resources.MSG_START_OPTIMODE_TEST_CONFIG_NOT_COMPATIBLE, Resources.MSG_UNABLE_START_ACQUISITION_CONFIGURATION_FILE_SUBTITLE, Resources.INVARIANT_IOLM, OlmMessage.MessageType.Error));
                    // MSG_START_OPTIMODE_TEST_WAVELENGTH_SELECTED_NOT_SUPPORTED
                    temp.Add("MSG_START_OPTIMODE_TEST_WAVELENGTH_SELECTED_NOT_SUPPORTED", new OlmMessage(Resources.MSG_START_OPTIMODE_TEST_WAVELENGTH_SELECTED_NOT_SUPPORTED, Resources.MSG_UNABLE_START_ACQUISITION_CONFIGURATION_FILE_SUBTITLE, Resources.INVARIANT_IOLM, OlmMessage.MessageType.Error));
                    // MSG_START_TEST_CONFIG_SPLITTER_RATIOS_NOT_COMPATIBLE
                    temp.Add("MSG_START_TEST_CONFIG_SPLITTER_RATIOS_NOT_COMPATIBLE", new OlmMessage(Resources.MSG_START_TEST_CONFIG_SPLITTER_RATIOS_NOT_COMPATIBLE, Resources.MSG_UNABLE_START_ACQUISITION_CONFIGURATION_FILE_SUBTITLE, Resources.INVARIANT_IOLM, OlmMessage.MessageType.Error));
                    // MSG_START_TEST_CONFIG_SPLITTER_RATIOS_NOT_COMPATIBLE_WITH_SELECTED_PORT
                    temp.Add("MSG_START_TEST_CONFIG_SPLITTER_RATIOS_NOT_COMPATIBLE_WITH_SELECTED_PORT", new OlmMessage(Resources.MSG_START_TEST_CONFIG_SPLITTER_RATIOS_NOT_COMPATIBLE_WITH_SELECTED_PORT, Resources.MSG_UNABLE_START_ACQUISITION_CONFIGURATION_FILE_SUBTITLE, Resources.INVARIANT_IOLM, OlmMessage.MessageType.Error));
                    // MSG_START_TEST_CONFIGURATION_64_128_SPLITTERS_CONTACT_DORLEREX
                    temp.Add("MSG_START_TEST_CONFIGURATION_64_128_SPLITTERS_CONTACT_DORLEREX", new OlmMessage(Resources.MSG_START_TEST_CONFIGURATION_64_128_SPLITTERS_CONTACT_DORLEREX, Resources.MSG_UNABLE_START_ACQUISITION_CONFIGURATION_FILE_SUBTITLE, Resources.INVARIANT_IOLM, OlmMessage.MessageType.Error));
                    // MSG_START_TEST_CONFIGURATION_BAD_FIBER_TYPES
                    temp.Add("MSG_START_TEST_CONFIGURATION_BAD_FIBER_TYPES", new OlmMessage(Resources.MSG_START_TEST_CONFIGURATION_BAD_FIBER_TYPES, Resources.MSG_UNABLE_START_ACQUISITION_CONFIGURATION_FILE_SUBTITLE, Resources.INVARIANT_IOLM, OlmMessage.MessageType.Error));
                    // MSG_START_TEST_CONFIGURATION_FIBER_TYPE_NOT_COMPATIBLE_WITH_CURRENT_PORT
                    temp.Add("MSG_START_TEST_CONFIGURATION_FIBER_TYPE_NOT_COMPATIBLE_WITH_CURRENT_PORT", new OlmMessage(Resources.MSG_START_TEST_CONFIGURATION_FIBER_TYPE_NOT_COMPATIBLE_WITH_CURRENT_PORT, Resources.MSG_UNABLE_START_ACQUISITION_CONFIGURATION_FILE_SUBTITLE, Resources.INVARIANT_IOLM, OlmMessage.MessageType.Error));
                    // MSG_START_TEST_CONFIGURATION_LOOPBACK_WITH_SPLITTERS
                    temp.Add("MSG_START_TEST_CONFIGURATION_LOOPBACK_WITH_SPLITTERS", new OlmMessage(Resources.MSG_START_TEST_CONFIGURATION_LOOPBACK_WITH_SPLITTERS, Resources.MSG_UNABLE_START_ACQUISITION_CONFIGURATION_FILE_SUBTITLE, Resources.INVARIANT_IOLM, OlmMessage.MessageType.Error));
                    // MSG_START_TEST_CONFIGURATION_MISSING_OPTION_CONTACT_DORLEREX
                    temp.Add("MSG_START_TEST_CONFIGURATION_MISSING_OPTION_CONTACT_DORLEREX", new OlmMessage(Resources.MSG_START_TEST_CONFIGURATION_MISSING_OPTION_CONTACT_DORLEREX, Resources.MSG_UNABLE_START_ACQUISITION_CONFIGURATION_FILE_SUBTITLE, Resources.INVARIANT_IOLM, OlmMessage.MessageType.Error));
                    // MSG_START_TEST_CONFIGURATION_MPO_WITH_SPLITTERS
                    temp.Add("MSG_START_TEST_CONFIGURATION_MPO_WITH_SPLITTERS", new OlmMessage(Resources.MSG_START_TEST_CONFIGURATION_MPO_WITH_SPLITTERS, Resources.MSG_UNABLE_START_ACQUISITION_CONFIGURATION_FILE_SUBTITLE, Resources.INVARIANT_IOLM, OlmMessage.MessageType.Error));
                    // MSG_START_TEST_CONFIGURATION_NEED_ICERT_OPTION
                    temp.Add("MSG_START_TEST_CONFIGURATION_NEED_ICERT_OPTION", new OlmMessage(Resources.MSG_START_TEST_CONFIGURATION_NEED_ICERT_OPTION, Resources.MSG_UNABLE_START_ACQUISITION_CONFIGURATION_FILE_SUBTITLE, Resources.INVARIANT_IOLM, OlmMessage.MessageType.Error));
                    // MSG_START_TEST_CONFIGURATION_NEED_VALIDE_LAUNCH_FIBER
                    temp.Add("MSG_START_TEST_CONFIGURATION_NEED_VALIDE_LAUNCH_FIBER", new OlmMessage(Resources.MSG_START_TEST_CONFIGURATION_NEED_VALIDE_LAUNCH_FIBER, Resources.MSG_UNABLE_START_ACQUISITION_CONFIGURATION_FILE_SUBTITLE, Resources.INVARIANT_IOLM, OlmMessage.MessageType.Error));
                    // MSG_START_TEST_CONFIGURATION_NEED_VALIDE_LOOP_FIBER
                    temp.Add("MSG_START_TEST_CONFIGURATION_NEED_VALIDE_LOOP_FIBER", new OlmMessage(Resources.MSG_START_TEST_CONFIGURATION_NEED_VALIDE_LOOP_FIBER, Resources.MSG_UNABLE_START_ACQUISITION_CONFIGURATION_FILE_SUBTITLE, Resources.INVARIANT_IOLM, OlmMessage.MessageType.Error));
                    // MSG_START_TEST_CONFIGURATION_NEED_VALIDE_RECEIVE_FIBER
                    temp.Add("MSG_START_TEST_CONFIGURATION_NEED_VALIDE_RECEIVE_FIBER", new OlmMessage(Resources.MSG_START_TEST_CONFIGURATION_NEED_VALIDE_RECEIVE_FIBER, Resources.MSG_UNABLE_START_ACQUISITION_CONFIGURATION_FILE_SUBTITLE, Resources.INVARIANT_IOLM, OlmMessage.MessageType.Error));
                    // MSG_START_TEST_CONFIGURATION_NOT_NEED_RECEIVE_FIBER
                    temp.Add("MSG_START_TEST_CONFIGURATION_NOT_NEED_RECEIVE_FIBER", new OlmMessage(Resources.MSG_START_TEST_CONFIGURATION_NOT_NEED_RECEIVE_FIBER, Resources.MSG_UNABLE_START_ACQUISITION_CONFIGURATION_FILE_SUBTITLE, Resources.INVARIANT_IOLM, OlmMessage.MessageType.Error));
                    // MSG_START_TEST_CONFIGURATION_OPTIMODE_NEED_SPLITTER
                    temp.Add("MSG_START_TEST_CONFIGURATION_OPTIMODE_NEED_SPLITTER", new OlmMessage(Resources.MSG_START_TEST_CONFIGURATION_OPTIMODE_NEED_SPLITTER, Resources.MSG_UNABLE_START_ACQUISITION_CONFIGURATION_FILE_SUBTITLE, Resources.INVARIANT_IOLM, OlmMessage.MessageType.Error));
                    // MSG_START_TEST_CONFIGURATION_OPTIMODE_WITH_SPLITTERS
                    temp.Add("MSG_START_TEST_CONFIGURATION_OPTIMODE_WITH_SPLITTERS", new OlmMessage(Resources.MSG_START_TEST_CONFIGURATION_OPTIMODE_WITH_SPLITTERS, Resources.MSG_UNABLE_START_ACQUISITION_CONFIGURATION_FILE_SUBTITLE, Resources.INVARIANT_IOLM, OlmMessage.MessageType.Error));
                    // MSG_START_TEST_CONFIGURATION_TWO_BY_N_SPLITTER_IADV_OPTION_CONTACT_DORLEREX
                    temp.Add("MSG_START_TEST_CONFIGURATION_TWO_BY_N_SPLITTER_IADV_OPTION_CONTACT_DORLEREX", new OlmMessage(Resources.MSG_START_TEST_CONFIGURATION_TWO_BY_N_SPLITTER_IADV_OPTION_CONTACT_DORLEREX, Resources.MSG_UNABLE_START_ACQUISITION_CONFIGURATION_FILE_SUBTITLE, Resources.INVARIANT_IOLM, OlmMessage.MessageType.Error));
                    // MSG_IMPORT_TEST_CONFIGURATION_NEED_ICERT_OPTION
                    temp.Add("MSG_IMPORT_TEST_CONFIGURATION_NEED_ICERT_OPTION", new OlmMessage(Resources.MSG_IMPORT_TEST_CONFIGURATION_NEED_ICERT_OPTION, Resources.MSG_UNABLE_IMPORT_CONFIGURATION_FILE_SUBTITLE, Resources.INVARIANT_IOLM, OlmMessage.MessageType.Error));

                    // MSG_INCREMENT_BACK_TO_START
                    temp.Add("MSG_INCREMENT_BACK_TO_START", new OlmMessage(Resources.MSG_INCREMENT_BACK_TO_START, Resources.MSG_INCREMENT_BACK_TO_START_SUBTITLE, OlmMessage.MessageType.Information));
                    // MSG_IOLM_INSTRUMENT_BUSY
                    temp.Add("MSG_IOLM_INSTRUMENT_BUSY", new OlmMessage(Resources.MSG_IOLM_INSTRUMENT_BUSY, Resources.INVARIANT_IOLM, OlmMessage.MessageType.Error));
                    // MSG_MEASUREMENT_CANNOT_LOAD_BAD_STANDARDS
                    temp.Add("MSG_MEASUREMENT_CANNOT_LOAD_BAD_STANDARDS", new OlmMessage(Resources.MSG_MEASUREMENT_CANNOT_LOAD_BAD_STANDARDS, Resources.INVARIANT_IOLM, OlmMessage.MessageType.Error));
                    // MSG_MULTIFIBER_SWITCH_NOT_DETECTED_CALIBRATION
                    temp.Add("MSG_MULTIFIBER_SWITCH_NOT_DETECTED_CALIBRATION", new OlmMessage(Resources.MSG_MULTIFIBER_SWITCH_NOT_DETECTED_CALIBRATION, Resources.MSG_MULTIFIBER_SWITCH_NOT_DETECTED_SUBTITLE, Resources.INVARIANT_IOLM, OlmMessage.MessageType.Error));
                    //MSG_OLD_CONFIGURATION_MOVE
                    temp.Add("MSG_OLD_CONFIGURATION_MOVE", new OlmMessage(Resources.MSG_OLD_CONFIGURATION_MOVE, Resources.INVARIANT_IOLM, OlmMessage.MessageType.Error));
                    // MSG_TEST_CONFIG_APPLY_IDENTIFIERS
                    temp.Add("MSG_TEST_CONFIG_APPLY_IDENTIFIERS", new OlmMessage(Resources.MSG_TEST_CONFIG_APPLY_IDENTIFIERS, Resources.INVARIANT_IOLM, OlmMessage.MessageType.Help));
                    // MSG_TEST_CONFIG_REMOVAL_CONFIRMATION
                    temp.Add("MSG_TEST_CONFIG_REMOVAL_CONFIRMATION", new OlmMessage(Resources.MSG_TEST_CONFIG_REMOVAL_CONFIRMATION, Resources.MSG_TEST_CONFIG_WARNING_SUBTITLE, Resources.INVARIANT_IOLM, OlmMessage.MessageType.Warning));
                    // MSG_TEST_CONFIGURATION_FIBER_TYPE_UNMATCH_STANDARDS
                    temp.Add("MSG_TEST_CONFIGURATION_FIBER_TYPE_UNMATCH_STANDARDS", new OlmMessage(Resources.MSG_TEST_CONFIGURATION_FIBER_TYPE_UNMATCH_STANDARDS, Resources.INVARIANT_IOLM, OlmMessage.MessageType.Warning));
                    // MSG_TEST_CONFIGURATION_MULTIPLE_ELEMENT_THRESHOLD_VALUES
                    temp.Add("MSG_TEST_CONFIGURATION_MULTIPLE_ELEMENT_THRESHOLD_VALUES", new OlmMessage(Resources.MSG_TEST_CONFIGURATION_MULTIPLE_ELEMENT_THRESHOLD_VALUES, Resources.INVARIANT_IOLM, OlmMessage.MessageType.Information));
                    // MSG_CALIBRATION_INFORMATION_LOST
                    temp.Add("MSG_CALIBRATION_INFORMATION_LOST", new OlmMessage(Resources.MSG_CALIBRATION_INFORMATION_LOST, Resources.MSG_WARNING_SUBTITLE, Resources.INVARIANT_IOLM, OlmMessage.MessageType.Warning));

                    // Reached only when every Add has succeeded, so the returned dictionary always
                    // holds every entry listed above. No other reference to it is kept, so the
                    // caller can change it freely. The text of MSG_MPO_INVALID_TEST_FIBERS is
                    // fixed to the DistanceUnit preference in effect during this read. If that
                    // preference changes later, Messages must be read again for the message to
                    // show the new unit. The same applies to any Resources value that differs
                    // between reads.
                    return temp;
                }
                catch (Exception excep)
                {
                    // Shows the exception's full ToString text in a modal dialog with the fixed
                    // literal as its caption. That text includes the exception type, message,
                    // stack trace and any inner exceptions. MessageBox.Show blocks the calling
                    // thread until the dialog is closed. Because this runs inside the property
                    // getter, simply reading Messages can stop the caller at this point until
                    // someone dismisses the box.
                    MessageBox.Show(excep.ToString(), @"MessageBox test has stop due to an exception.");

                    // Reports failure by returning null instead of rethrowing, so the original
                    // exception goes no further than the dialog. A caller that indexes the result
                    // without a null check gets a NullReferenceException instead of the first
                    // error. Entries added before the failure are discarded with the local
                    // dictionary, even when only the last Add failed.
                    return null;
                }
            }
        }
    }
}
