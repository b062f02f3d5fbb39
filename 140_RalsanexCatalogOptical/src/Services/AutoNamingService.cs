using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Ralsanex.Catalog.Optical.Model.AutoNaming;
using Ralsanex.Catalog.Optical.Extensions;
using Ralsanex.Catalog.Optical.Properties;
using Ralsanex.Kernos.Optical;

namespace Ralsanex.Catalog.Optical.Services
{
    /// <summary>
    /// Provides helper methods for AutoNaming Configuration.
    /// </summary>
    public class AutoNamingService
    {
        #region Constants 

        /// <summary>
        /// Accepted range for the start and stop bounds of a counter, enforced by
        /// ValidateIncrementBoundary.
        /// </summary>
        private const int MinStartStopIncrement = 0;
        private const int MaxStartStopIncrement = 9999;
        /// <summary>
        /// Accepted range for the counter step, enforced by ValidateStepIncrement, which also caps
        /// the step at the distance between start and stop.
        /// </summary>
        private const int MinStepIncrement = 1;
        private const int MaxStepIncrement = 9999;

        /// <summary>
        /// Characters that are invalid in File names.
        /// </summary>
        /// <remarks>NOTE: These chars are included here to prevent buffer
        /// overflow vulnerability (resharper reported).
        /// For more information on this issue, the following link can be
        /// referenced 
        /// http://www.microsoft.com/technet/security/bulletin/
        /// MS06-035.mspx</remarks>
        private const string InvalidChars =
            "[?:\\\\/*\"<>|\\t|\\n|\\r\\0]";

        /// <summary>
        /// Human-readable list of the printable characters rejected by InvalidChars, shown in error
        /// messages. The rejected control characters are not listed here.
        /// </summary>
        private const string InvalidCharsMessageChar =
            "? : \\ / * \" < > |";
        #endregion

        #region Properties
        /// <summary>
        /// Filled lazily by IncrementFormats on first access and reused afterwards.
        /// </summary>
        private string[] incrementFormats;
        /// <summary>
        /// Gets list of allowed format strings.
        /// </summary>
        public string[] IncrementFormats
        {
            get
            {
                // Entry k is the resource symbol followed by k extra copies of its first
                // character, giving four formats of increasing length. Entry 0 is the shortest and
                // is the default used by RevertToDefault.
                if (incrementFormats == null)
                {
                    var temp = new StringBuilder(Resources.InvariantSymbolDieze);
                    incrementFormats = new string[4];
                    for (int index = 0; index < 4; index++)
                    {
                        incrementFormats[index] = temp.ToString();
                        temp.Append(temp[0]);
                    }
                }

                return incrementFormats;
            }
        }
        #endregion

        #region !!!!!! WARNING !!!!!!
        /// <summary>
        /// */!!!\* WARNING: USE CAREFULLY * READ BELOW *  */!!!\*
        /// </summary>
        /// <param name="configurationFilePath"></param>
        /// <returns></returns>
        /// <remarks>
        /// THIS METHOD WILL NEVER PROVIDE THE CURRENT CONFIGURATION of the
        /// spectrometer!!! EVEN IF IT WAS ALREADY LOADED FROM THE XML FILE !!!</remarks>
        public AutoNamingCustomIDConfigurationList LoadDefaultConfiguration(string configurationFilePath)
        {
            // A new storage object reads straight from the file, so any configuration already held
            // in memory is never consulted.
            var reader = new AutoNamingConfigurationStorage();

            var optionsConfig = reader.LoadConfiguration(configurationFilePath);

            // A null from storage is passed on as null, so callers must handle a missing or
            // unreadable configuration.
            if (optionsConfig == null)
                return null;

            // Only the first list is returned, which matches SaveConfiguration writing exactly one
            // list per file.
            return optionsConfig.CustomIDConfigurationList[0];
        }
        #endregion

        #region GUI / V7 methods to save the current config (called in proxy method --> via IAutoNaming And AutoNamingProxy classes )
        /// <summary>
        /// Saves the current Configuration into an XML file.
        /// </summary>
        /// <param name="list">The current CustomIDConfiguration.</param>
        /// <param name="configurationFilePath">The File to save.</param>
        public void SaveConfiguration(AutoNamingCustomIDConfigurationList list, string configurationFilePath)
        {
            // Wraps the single list in a fresh container, replacing whatever the file held before.
            var writer = new AutoNamingConfigurationStorage();
            var optionsConfig = new AutoNamingConfiguration();
            optionsConfig.CustomIDConfigurationList.Add(list);
            writer.SaveConfiguration(optionsConfig, configurationFilePath);
        }
        #endregion

        /// <summary>
        /// Updates values that need to be updated when another value changes.
        /// </summary>
        /// <param name="list">The List of CustomIDs to update.</param>
        public void UpdateNameAwareValues(AutoNamingCustomIDConfigurationList list)
        {
            // Visits every field in every group.
            foreach (var autoNamingCustomIDConfigurations in list.AutoNamingCustomIDConfigurationsLists)
            {
                foreach (var autoNamingCustomIDConfiguration in autoNamingCustomIDConfigurations)
                {
                    // A field whose name is empty or the invariant "none" name is reset so it
                    // holds no value and no running counter. GetNextFileName skips such fields
                    // anyway.
                    if (IsNoneName(autoNamingCustomIDConfiguration.CustomIDConfiguration.Name))
                    {
                        autoNamingCustomIDConfiguration.CustomIDConfiguration.Value = String.Empty;
                        autoNamingCustomIDConfiguration.CustomIDConfiguration.AutoIncrement = false;
                        autoNamingCustomIDConfiguration.CurrentIncrement =
                            autoNamingCustomIDConfiguration.CustomIDConfiguration.IncrementStart;
                    }
                }
            }
        }

        /// <summary>
        /// Sets all values to empty string.
        /// </summary>
        /// <param name="list">The List of CustomIDs to update.</param>
        /// <remarks>Used for initial configurations.</remarks>
        public void RevertValues(AutoNamingCustomIDConfigurationList list)
        {
            // Used for initial configurations: combo-box fields get their first choice, and other
            // editable fields are cleared.
            foreach (var autoNamingCustomIDConfigurations in list.AutoNamingCustomIDConfigurationsLists)
            {
                foreach (var autoNamingCustomIDConfiguration in autoNamingCustomIDConfigurations)
                {
                    // The combo rule applies only when the list supports increments. Otherwise a
                    // combo field falls through to the next branch and is cleared unless it is
                    // read-only.
                    if (autoNamingCustomIDConfiguration.UseComboBoxInValueField && list.SupportIncrement)
                    {
                        autoNamingCustomIDConfiguration.CustomIDConfiguration.Value =
                            autoNamingCustomIDConfiguration.ValueFieldObjectData[0].ToString();
                    }
                    else if (!autoNamingCustomIDConfiguration.ReadOnlyValue)
                    {
                        // Read-only fields reach neither branch and keep their current value.
                        autoNamingCustomIDConfiguration.CustomIDConfiguration.Value = string.Empty;
                    }
                }
            }
        }

        /// <summary>
        /// Reverts all items to Default configuration. 
        /// </summary>
        /// <param name="list">The list.</param>
        /// <remarks>Used for "Revert to Defaults" Button</remarks>
        public void RevertToDefault(AutoNamingCustomIDConfigurationList list)
        {
            // Each group is processed on its own. Fields without a default are removed from their
            // group.
            foreach (var autoNamingCustomIDConfigurations in list.AutoNamingCustomIDConfigurationsLists)
            {
                // Fields to drop are collected first, so the group is not modified while it is
                // being enumerated.
                var revertItemsList = new List<AutoNamingCustomIDConfiguration>();

                foreach (var autoNamingCustomIDConfiguration in autoNamingCustomIDConfigurations)
                {
                    if (autoNamingCustomIDConfiguration.DefaultCustomIDConfiguration != null)
                    {
                        // Kept so a read-only value can survive the reset below.
                        var oldValue = autoNamingCustomIDConfiguration.CustomIDConfiguration.Value;
                        // The field now works on a clone of its default rather than on the default
                        // object itself.
                        autoNamingCustomIDConfiguration.CustomIDConfiguration =
                            autoNamingCustomIDConfiguration.DefaultCustomIDConfiguration.Clone()
                            as CustomIDConfiguration;

                        // Combo fields start from their first choice, matching RevertValues.
                        if (autoNamingCustomIDConfiguration.UseComboBoxInValueField && list.SupportIncrement)
                        {
                            autoNamingCustomIDConfiguration.CustomIDConfiguration.Value =
                                autoNamingCustomIDConfiguration.ValueFieldObjectData[0].ToString();
                        }

                        // This runs after the combo assignment, so read-only fields always end
                        // with their pre-revert value.
                        if (autoNamingCustomIDConfiguration.ReadOnlyValue)
                        {
                            autoNamingCustomIDConfiguration.CustomIDConfiguration.Value = oldValue;
                        }

                        // Restores the include flag, restarts the counter at its start, and resets
                        // the format to the shortest entry of IncrementFormats.
                        autoNamingCustomIDConfiguration.IncludeInFileNameGeneration =
                            autoNamingCustomIDConfiguration.DefaultIncludeInFileNameGeneration;

                        autoNamingCustomIDConfiguration.CurrentIncrement =
                            autoNamingCustomIDConfiguration.CustomIDConfiguration.IncrementStart;
                        autoNamingCustomIDConfiguration.IncrementFormat = IncrementFormats[0];
                    }
                    else
                        revertItemsList.Add(autoNamingCustomIDConfiguration);
                }

                // A field with no default configuration is treated as not belonging to the default
                // set and is deleted.
                foreach (var autoNamingCustomIDConfiguration in revertItemsList)
                {
                    autoNamingCustomIDConfigurations.Remove(autoNamingCustomIDConfiguration);
                }
            }
        }

        /// <summary>
        /// Increments the Value if auto increment IDs are set in the 
        /// two Auto Fields.
        /// </summary>
        /// <param name="list">The list of CustomIDs.</param>
        public void IncrementValues(AutoNamingCustomIDConfigurationList list)
        {
            // Lists without increment support are left untouched.
            if (!list.SupportIncrement)
                return;

            // Each auto-increment field advances independently. The overflow result of
            // ApplyConfigIncrement is ignored, so every counter wraps on its own.
            foreach (var autoNamingCustomIDConfigurations in list.AutoNamingCustomIDConfigurationsLists)
            {
                foreach (var item in autoNamingCustomIDConfigurations)
                {
                    //Increment Values
                    if (item.CustomIDConfiguration.AutoIncrement)
                    {
                        // Advances one step, wrapping to the start when the stop bound is passed.
                        ApplyConfigIncrement(item);
                    }
                }
            }
        }

        /// <summary>
        /// Increments the Value if auto increment IDs are set in the 
        /// two Auto Fields when indent logic is used
        /// </summary>
        /// <param name="list">The list of CustomID groups.</param>
        public bool IncrementValuesUsingIndentLogic(AutoNamingCustomIDConfigurationList list)
        {
            // Counters work like an odometer within each group: the last auto-increment field
            // steps first, and each wrap carries into the field before it.
            bool incrementedOverflow = false;
            if (!list.SupportIncrement)
                return incrementedOverflow;

            foreach (var autoNamingCustomIDConfigurations in list.AutoNamingCustomIDConfigurationsLists)
            {
                // Group order is kept, not Level order, so the last auto-increment field in the
                // group is the fastest-changing digit.
                var autoNamingConfigItems = autoNamingCustomIDConfigurations.Where(c => c.CustomIDConfiguration.AutoIncrement).ToList();

                // Walks from the last auto-increment field back to the first.
                for (int i = autoNamingConfigItems.Count() - 1; i >= 0; i--)
                {
                    var item = autoNamingConfigItems.ElementAt(i);
                    // No wrap means no carry, so the earlier fields stay as they are. Example: two
                    // counters, each running 1..2 at step 1, at (1,2). The last wraps to 1 and
                    // carries, the first becomes 2, giving (2,1) with no overflow.
                    if (!ApplyConfigIncrement(item))
                        break;

                    // Reached only when this field also wrapped. If it is the first auto-increment
                    // field, the whole group has rolled over.
                    if (ReferenceEquals(item, autoNamingConfigItems.ElementAt(0)))
                        incrementedOverflow = true;
                }
            }
            // True if any group rolled over completely. Stays false when there is nothing to
            // increment.
            return incrementedOverflow;
        }

        /// <summary>
        /// Returns true when the counter wrapped back to its start.
        /// </summary>
        private static bool ApplyConfigIncrement(AutoNamingCustomIDConfiguration item)
        {
            bool overFlow = false;
            // Start below stop counts upward. Any other case, including start equal to stop,
            // counts downward.
            if (item.CustomIDConfiguration.IncrementStart < item.CustomIDConfiguration.IncrementStop)
            {
                // Example: start 1, stop 3, step 1, current 3. The counter becomes 4, which
                // exceeds 3, so it resets to 1 and reports overflow.
                item.CurrentIncrement += item.CustomIDConfiguration.IncrementStep;
                if (item.CurrentIncrement > item.CustomIDConfiguration.IncrementStop)
                {
                    item.CurrentIncrement = item.CustomIDConfiguration.IncrementStart;
                    overFlow = true;
                }
            }
            else
            {
                // Example: start 10, stop 0, step 5, current 0. The counter becomes -5, which is
                // below 0, so it resets to 10 and reports overflow.
                item.CurrentIncrement -= item.CustomIDConfiguration.IncrementStep;
                if (item.CurrentIncrement < item.CustomIDConfiguration.IncrementStop)
                {
                    item.CurrentIncrement = item.CustomIDConfiguration.IncrementStart;
                    overFlow = true;
                }
            }
            // False whenever the new value stays within the bounds.
            return overFlow;
        }

        /// <summary>
        /// Gets the next file name.
        /// </summary>
        /// <param name="list">The list of CustomIDs.</param>
        /// <param name="fileNameCtx">The context (strings) used to generate file name.</param>
        /// <returns>A file name.</returns>
        public string GetNextFileName(AutoNamingCustomIDConfigurationList list,
                                      FileNameContext fileNameCtx)
        {
            // Uses the list's own AutoNamingCustomIDConfigurations through the overload below.
            return GetNextFileName(list, null, fileNameCtx);
        }

        /// <summary>
        /// Gets the next file name.
        /// </summary>
        /// <param name="list">The list of CustomIDs.</param>
        /// <param name="autoNamingCustomIDConfigurations">The Autonaming configurations.</param>
        /// <param name="fileNameCtx">The context (strings) used to generate file name.</param>
        /// <returns>A file name.</returns>
        public string GetNextFileName(AutoNamingCustomIDConfigurationList list,
            List<AutoNamingCustomIDConfiguration>
            autoNamingCustomIDConfigurations, FileNameContext fileNameCtx)
        {
            // An empty string means no name is generated. The context can force generation even
            // when the list lacks increment support.
            if (!list.SupportIncrement && !fileNameCtx.IgnoreSupportIncrement)
                return string.Empty;

            // When no group is given, the list's default group is used.
            if (autoNamingCustomIDConfigurations == null)
                autoNamingCustomIDConfigurations = list.AutoNamingCustomIDConfigurations;

            //Determine if we have to append a separator
            bool appendSeparator = false;

            // Maps the separator setting to the text placed between name parts. Any value not
            // listed leaves the parts joined with nothing between them.
            string separator3 = string.Empty;
            switch (list.Separator)
            {
                case AutonamingSeparator.UnderScore:
                    separator3 = "_";
                    break;
                case AutonamingSeparator.Space:
                    separator3 = " ";
                    break;
                case AutonamingSeparator.Dot:
                    separator3 = ".";
                    break;
                case AutonamingSeparator.Hyphen:
                    separator3 = "-";
                    break;
            }
            var sb = new StringBuilder();

            //Prepare IncrementRange if needed
            if (list.IncrementRangeInFileName && fileNameCtx.IncrementRangeField == -1)
            {
                // When increment-range naming is on and the context has no range field yet (-1),
                // the auto-increment field with the highest Level is picked.
                var autonamingConfigs = autoNamingCustomIDConfigurations
                    .Where(c => c.CustomIDConfiguration.AutoIncrement).OrderBy(c => c.CustomIDConfiguration.Level);
                AutoNamingCustomIDConfiguration indentRangeConfig = autonamingConfigs.LastOrDefault();
                if(indentRangeConfig != null)
                {
                    // The chosen ID is written back into the context, so later calls with the same
                    // context reuse it.
                    fileNameCtx.IncrementRangeField = indentRangeConfig.ID;
                }
            }

            // Looks up the first-wavelength field, which is forced into the name when the list
            // asks for it.
            var firstwavelengthConfig = autoNamingCustomIDConfigurations
                .FirstOrDefault(c => c.ID == (int)AutoNamingUIAdapter.FieldID.FirstWavelengthCustomID);
            AutoNamingCustomIDConfiguration firstWavelengthConfig = null;

            if (firstwavelengthConfig != null && list.AddFirstWavelengthInFileName)
            {
                // The clone is taken before the flag is forced on, so it remembers the original
                // include flag. That flag is copied back after the loop.
                firstWavelengthConfig = (AutoNamingCustomIDConfiguration)firstwavelengthConfig.Clone();
                // Note the two variables differ only in case. This one is the live field in the
                // group, not the clone.
                firstwavelengthConfig.IncludeInFileNameGeneration = true;
            }

            //Iterate through config list
            foreach (AutoNamingCustomIDConfiguration autoNamingCustomIDConfiguration in
                autoNamingCustomIDConfigurations
                    .Where(c => c.IncludeInFileNameGeneration).OrderBy(c => c.CustomIDConfiguration.Level))
            {
                // Fields named empty or "none" never contribute to the name.
                if (IsNoneName(autoNamingCustomIDConfiguration.CustomIDConfiguration.Name))
                    continue;

                string currentIncrement = string.Empty;

                // The range field contributes its value without an appended counter, because the
                // range itself stands for the counter.
                if (list.IncrementRangeInFileName && autoNamingCustomIDConfiguration.CustomIDConfiguration.AutoIncrement
                    && autoNamingCustomIDConfiguration.ID == fileNameCtx.IncrementRangeField)
                {
                    // When the context carries both range bounds, the context's GenericValue
                    // stands in for this field's value.
                    if (!string.IsNullOrEmpty(fileNameCtx.IncrementRangeStartValue) &&
                        !string.IsNullOrEmpty(fileNameCtx.IncrementRangeStopValue))
                    {
                        // Takes the context's generic value.
                        currentIncrement = CleanValue(autoNamingCustomIDConfiguration.ID, fileNameCtx.GenericValue, list.AddFirstWavelengthInFileName);
                    }
                    else
                    {
                        // Without both bounds, the field's own cleaned value is used.
                        string cleanedValue = CleanValue(autoNamingCustomIDConfiguration.ID,
                                                         autoNamingCustomIDConfiguration.CustomIDConfiguration.Value, list.AddFirstWavelengthInFileName);

                        currentIncrement = cleanedValue;
                    }
                }
                else //or simply assign cleaned value
                {
                    // Ordinary fields contribute their cleaned value, possibly followed by their
                    // counter.
                    currentIncrement = CleanValue(autoNamingCustomIDConfiguration.ID,
                                              autoNamingCustomIDConfiguration.CustomIDConfiguration.Value, list.AddFirstWavelengthInFileName);

                    //Append Increment
                    if (fileNameCtx.AppendIncrementToValue &&
                        autoNamingCustomIDConfiguration.CustomIDConfiguration.AutoIncrement)
                    {
                        // Each format symbol becomes a "0" digit placeholder. A format of three
                        // symbols becomes "000", so a counter of 7 yields "007".
                        string incrementFormat =
                            autoNamingCustomIDConfiguration.IncrementFormat.Replace(Resources.
                                                                                        InvariantSymbolDieze, "0");
                        // The field's format string is wrapped as a composite format item.
                        string formatString = "{0:" + incrementFormat + "}";

                        // The counter is appended even when the cleaned value is empty, so a
                        // counter-only field still yields text such as "007".
                        currentIncrement = currentIncrement + (string.Format(CultureInfo.InvariantCulture, formatString,
                        autoNamingCustomIDConfiguration.CurrentIncrement));
                    }
                }

                // Empty parts are dropped, and the separator goes only between non-empty parts.
                // Example: "Sample", "" and "Run007" with the UnderScore separator give
                // "Sample_Run007".
                if (!string.IsNullOrEmpty(currentIncrement))
                {
                    // No separator goes before the first part.
                    if (appendSeparator)
                        sb.Append(separator3);

                    sb.Append(currentIncrement);
                    appendSeparator = true;
                }
            }

            //Reset First wavelength to not include the config into the CustomID list.
            if (firstWavelengthConfig != null)
                firstwavelengthConfig.IncludeInFileNameGeneration = firstWavelengthConfig.IncludeInFileNameGeneration;

            //Add extension
            if (sb.Length > 0)
                sb.Append(list.FileExtension);

            //Format result 
            return sb.ToString();
        }

        /// <summary>
        /// Returns the last value of an indent range based on the increment type.
        /// </summary>
        /// <param name="config">The configuration.</param>
        /// <returns>The last value of the range.</returns>
        public static int GetIncrementRangeLastValue(AutoNamingCustomIDConfiguration config)
        {
            // Reports the last counter value actually used in a range. When the counter sits at
            // its start, the range is taken to have run to the stop bound.
            var lastValue = config.CustomIDConfiguration.IncrementStop;
            // Start below stop means an upward counter.
            if (lastValue > config.CustomIDConfiguration.IncrementStart)
            {
                if (config.CurrentIncrement > config.CustomIDConfiguration.IncrementStart)
                {
                    // Example: start 1, stop 10, current 5 gives 4. This subtracts 1, not the
                    // step.
                    lastValue = config.CurrentIncrement - 1;
                }
            }
            else
            {
                // Downward counter. Example: start 10, stop 1, current 7 gives 8.
                if (config.CurrentIncrement < config.CustomIDConfiguration.IncrementStart)
                {
                    lastValue = config.CurrentIncrement + 1;
                }
            }
            return lastValue;
        }

        /// <summary>
        /// Counts how many values a counter passes through from start to stop inclusive, in either
        /// direction.
        /// </summary>
        public static int GetIncrementRangeMaximumCount(AutoNamingCustomIDConfiguration config)
        {
            // These are start and stop as stored, whichever is larger.
            int maxIndetValue = config.CustomIDConfiguration.IncrementStop;
            int minIndetValue = config.CustomIDConfiguration.IncrementStart;

            // Distance between the bounds, always non-negative.
            var difference = maxIndetValue > minIndetValue ? maxIndetValue - minIndetValue : minIndetValue - maxIndetValue;
            // Example: start 0, stop 10, step 3 gives 10/3 + 1 = 4 (0, 3, 6, 9). A step of zero
            // throws DivideByZeroException. ValidateStepIncrement rejects steps below 1.
            int incrementCount = difference / config.CustomIDConfiguration.IncrementStep + 1;
            return incrementCount;
        }

        #region Incrementation Validations

        /// <summary>
        /// Validates the increment.
        /// </summary>
        /// <param name="config">The config.</param>
        /// <param name="increment">The increment.</param>
        /// <returns>Validation state.</returns>
        public ValidationState ValidateIncrement(AutoNamingCustomIDConfiguration config, string increment)
        {
            // A read-only counter is reported invalid with no message, and ParsedValue keeps its
            // default of 0.
            if (config.ReadOnlyIncrement)
                return new ValidationState(false, String.Empty);

            int parsedIncrement;

            // Min and max are named for the upward case. For a downward counter min holds the
            // larger bound.
            int min = config.CustomIDConfiguration.IncrementStart;
            int max = config.CustomIDConfiguration.IncrementStop;

            // Parsing is done by the TryParseInt32 extension, and only its success flag and output
            // are used here.
            var tryParseResult = increment.TryParseInt32(out parsedIncrement);

            // Upward counter: the value must lie within start..stop inclusive.
            if (min < max)
            {
                // The suggested value is the current counter if parsing failed. Otherwise it is
                // the nearest bound. Example: range 1..10 and input 15 suggest 10.
                if (!tryParseResult || parsedIncrement < min || parsedIncrement > max)
                {
                    // The error message names the field and shows the accepted bounds.
                    var v = new ValidationState(false, FormatInvalidIncrement(config.CustomIDConfiguration.Name, min, max));

                    if (!tryParseResult)
                        v.ParsedValue = config.CurrentIncrement;
                    else if (parsedIncrement < min)
                        v.ParsedValue = min;
                    else
                        v.ParsedValue = max;
                    return v;
                }
            }
            else if (!tryParseResult || parsedIncrement > min || parsedIncrement < max)
            {
                // Downward or equal bounds: the value must lie within stop..start, and the message
                // shows the lower bound first. Example: start 10, stop 2 and input 12 suggest 10.
                var v = new ValidationState(false, FormatInvalidIncrement(config.CustomIDConfiguration.Name, max, min));
                if (!tryParseResult)
                    v.ParsedValue = config.CurrentIncrement;
                else if (parsedIncrement > min)
                    v.ParsedValue = min;
                else
                    v.ParsedValue = max;
                return v;
            }

            // Success carries the parsed counter in ParsedValue.
            return new ValidationState(parsedIncrement);
        }

        /// <summary>
        /// Validates and returns the step increment related to Configuration.
        /// </summary>
        /// <param name="config">The Configuration.</param>
        /// <param name="stepIncrement">The step increment to validate.</param>
        /// <returns>Error message if Validation did not succeed.</returns>
        public ValidationState ValidateStepIncrement(AutoNamingCustomIDConfiguration config, string stepIncrement)
        {
            // The step must be at least 1 and no larger than either the distance between start and
            // stop or MaxStepIncrement.
            int parsedIncrement;
            var tryParseResult = stepIncrement.TryParseInt32(out parsedIncrement);

            // Distance between the bounds. When start equals stop it is 0, so every step fails and
            // 0 is suggested.
            var absIncrement = Math.Abs(config.CustomIDConfiguration.IncrementStart - config.CustomIDConfiguration.IncrementStop);
            // Example: start 0, stop 10 and input 15 fail because 10 < 15, and the suggestion is
            // 10.
            if (!tryParseResult || absIncrement < parsedIncrement || parsedIncrement < MinStepIncrement || parsedIncrement > MaxStepIncrement)
            {
                // The message shows 1 as the lower bound and the bound distance as the upper
                // bound.
                var v = new ValidationState(false,
                    string.Format(Resources.MessageValueOutOfRange,
                                  Environment.NewLine,
                                  string.Format(
                                      Resources.FieldAutonamingIncrementStep,
                                      config.CustomIDConfiguration.Name), 1.ToString(CultureInfo.InvariantCulture),
                                  absIncrement.ToString(CultureInfo.InvariantCulture)));

                // The checks run in order: unparsable input keeps the stored step, then the
                // distance cap, the minimum and the maximum.
                if (!tryParseResult)
                    v.ParsedValue = config.CustomIDConfiguration.IncrementStep;
                else if (absIncrement < parsedIncrement)
                    v.ParsedValue = absIncrement;
                else if (parsedIncrement < MinStepIncrement)
                    v.ParsedValue = MinStepIncrement;
                else
                    v.ParsedValue = MaxStepIncrement;
                return v;
            }

            // Success carries the new step.
            return new ValidationState(parsedIncrement);
        }

        /// <summary>
        /// Validates the start increment.
        /// </summary>
        /// <param name="config">The config.</param>
        /// <param name="startIncrement">The start increment.</param>
        /// <returns>Validation state.</returns>
        public ValidationState ValidateStartIncrement(AutoNamingCustomIDConfiguration config, string startIncrement)
        {
            // A new start is checked against the current stop, and the current start is the
            // fallback suggestion.
            return ValidateIncrementBoundary(config, config.CustomIDConfiguration.IncrementStop,
                                             config.CustomIDConfiguration.IncrementStart, startIncrement,
                                             Resources.FieldAutonamingIncrementStart);
        }

        /// <summary>
        /// Validates the stop increment.
        /// </summary>
        /// <param name="config">The config.</param>
        /// <param name="stopIncrement">The stop increment.</param>
        /// <returns>Validation state.</returns>
        public ValidationState ValidateStopIncrement(AutoNamingCustomIDConfiguration config, string stopIncrement)
        {
            // A new stop is checked against the current start, and the current stop is the
            // fallback suggestion.
            return ValidateIncrementBoundary(config, config.CustomIDConfiguration.IncrementStart,
                                             config.CustomIDConfiguration.IncrementStop, stopIncrement,
                                             Resources.FieldAutonamingIncrementStop);
        }

        /// <summary>
        /// Validates the increment format.
        /// </summary>
        /// <param name="incrementFormat">The increment format.</param>
        /// <returns>Validation state.</returns>
        public ValidationState ValidateIncrementFormat(string incrementFormat)
        {
            // Only an exact ordinal match with one of the four IncrementFormats is accepted.
            foreach (string format in IncrementFormats)
            {
                // An accepted format is returned in Value, not ParsedValue.
                if (string.CompareOrdinal(incrementFormat, format) == 0)
                {
                    return new ValidationState(incrementFormat);
                }
            }

            // The error lists the shortest and longest formats as the allowed range.
            return new ValidationState(false,
                                       string.Format(Resources.MessageValueOutOfRange, Environment.NewLine,
                                                     Resources.Format, IncrementFormats[0],
                                                     IncrementFormats[IncrementFormats.Length - 1]));
        }

        /// <summary>
        /// Shared check for start and stop. The value must fit 0..9999 and lie at least one step
        /// away from the other bound.
        /// </summary>
        private ValidationState ValidateIncrementBoundary(AutoNamingCustomIDConfiguration config, int otherBoundary, int oldIncrement, string newIncrement, string fieldName)
        {
            int parsedIncrement;
            var tryParseResult = newIncrement.TryParseInt32(out parsedIncrement);
            // Out-of-range input is clamped to the nearest limit, and unparsable input falls back
            // to the old value.
            if (!tryParseResult || parsedIncrement < MinStartStopIncrement || parsedIncrement > MaxStartStopIncrement)
            {
                // FieldName is a format template filled with the field's name.
                var v = new ValidationState(false, FormatInvalidBoundaryIncrement(fieldName, config.CustomIDConfiguration.Name));
                if (!tryParseResult)
                    v.ParsedValue = oldIncrement;
                else if (parsedIncrement < MinStartStopIncrement)
                    v.ParsedValue = MinStartStopIncrement;
                else
                    v.ParsedValue = MaxStartStopIncrement;
                return v;
            }

            // Bounds closer than one step are rejected. Example: stop 10, step 5 and new start 7
            // give a distance of 3, which is below 5, so the old start is suggested.
            if (Math.Abs(parsedIncrement - otherBoundary) < config.CustomIDConfiguration.IncrementStep)
            {
                // The step is passed to the message in invariant culture.
                var v = new ValidationState(false, string.Format(Resources.InvalidStartStopRangeValue, config.CustomIDConfiguration.IncrementStep.ToString(CultureInfo.InvariantCulture))) { ParsedValue = oldIncrement };
                return v;
            }
            // Success carries the new bound.
            return new ValidationState(parsedIncrement);
        }

        /// <summary>
        /// The increment parameter receives the field name and fills the fieldName template.
        /// </summary>
        private string FormatInvalidBoundaryIncrement(string fieldName, string increment)
        {
            // Bounds are formatted in invariant culture.
            return string.Format(Resources.MessageValueOutOfRange,
                                 Environment.NewLine,
                                 string.Format(fieldName, increment),
                                 MinStartStopIncrement.ToString(CultureInfo.InvariantCulture),
                                 MaxStartStopIncrement.ToString(CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Used by ValidateIncrement. Min and max arrive already ordered low to high.
        /// </summary>
        private string FormatInvalidIncrement(string invalidValue, int min, int max)
        {
            // The field name fills the FieldAutonamingIncrement template.
            return string.Format(Resources.MessageValueOutOfRange,
                                 Environment.NewLine,
                                 string.Format(Resources.FieldAutonamingIncrement, invalidValue),
                                 min.ToString(CultureInfo.InvariantCulture),
                                 max.ToString(CultureInfo.InvariantCulture));
        }
        #endregion


        /// <summary>
        /// Validates a Value.
        /// </summary>
        /// <param name="config">The Configuration.</param>
        /// <param name="value">The Value.</param>
        /// <returns>Validation state.</returns>
        public ValidationState ValidateValue(AutoNamingCustomIDConfiguration config, string value)
        {
            //Do not validate ComboBox value
            if (config.UseComboBoxInValueField || string.IsNullOrEmpty(value))
            {
                // Combo values and empty text are accepted without checks. ParsedValue is -1 from
                // the default constructor.
                return new ValidationState();

            }

            //We cannot have whitespaces at the beginning
            value = value.TrimStart(' ');

            // Rejects any value containing a character from InvalidChars, such as a path
            // separator, quote or control character.
            var reg = new Regex(InvalidChars);

            // Any single match is enough to reject.
            if (reg.IsMatch(value))
            {
                return new ValidationState(false,
                                           string.Format(Resources.InvalidCharacters,
                                                         InvalidCharsMessageChar));
            }

            // Only the verdict is returned. The caller keeps its own text.
            return new ValidationState();

        }

        #region Private Methods
        /// <summary>
        /// Turns a field value into text fit for a file name. The rules depend on which field the
        /// value came from.
        /// </summary>
        private string CleanValue(int fieldID, string originalValue, bool addFirstWavelengthToFileName)
        {
            // Null or empty values contribute nothing.
            if (string.IsNullOrEmpty(originalValue))
                return string.Empty;

            // First-wavelength values keep only digits, dots and commas.
            if (fieldID == (int)AutoNamingUIAdapter.FieldID.FirstWavelengthCustomID)
            {
                if (addFirstWavelengthToFileName)
                {
                    // With the flag set, only the text before the first ';' is kept. Example:
                    // "1550.12;1310" becomes "1550.12".
                    originalValue = originalValue.Split(';')[0];
                }
                // The regex strips every other character.
                return //Clean value from user input. ( Keep only digits, commas and floating point)
                   Regex.Replace(originalValue, "[^0-9.,]", "");
            }
            // Analysis and sub-circuit values drop whitespace and ';'. With the flag set, they are
            // first cut at the first ';'.
            if (fieldID == (int)AutoNamingUIAdapter.FieldID.AnalysisCustomID ||
                fieldID == (int)AutoNamingUIAdapter.FieldID.SubCircuitCustomID)
            {
                if (addFirstWavelengthToFileName)
                {
                    // Only the first ';'-separated entry is kept.
                    originalValue = originalValue.Split(';')[0];
                }
                // Whitespace and semicolons are removed. Example: "A 1" becomes "A1".
                return Regex.Replace(originalValue, "[\\s;]", "");
            }

            // Any other field just loses the characters matched by InvalidChars. Example: "a/b:c"
            // becomes "abc".
            return //Clean value from user input.
                Regex.Replace(originalValue, InvalidChars, "");

        }
        #endregion

        #region Name Validation
        /// <summary>
        /// Validates the name.
        /// </summary>
        /// <param name="config">The config.</param>
        /// <param name="name">The name.</param>
        /// <param name="allConfigs">All configs.</param>
        /// <returns>Validation state.</returns>
        public ValidationState ValidateName(AutoNamingCustomIDConfiguration config, string name, List<AutoNamingCustomIDConfiguration> allConfigs)
        {
            // A UI "none" name, or an empty one, skips every check and is accepted.
            if (!IsNoneNameUI(name))
            {
                if (string.IsNullOrEmpty(name))
                    return new ValidationState(false, Resources.NameCannotBeEmpty);

                // A MaxNameLength of 0 or less means no length limit.
                if (config.MaxNameLength > 0 && name.Length > config.MaxNameLength)
                    return new ValidationState(false, string.Format(Resources.NameTooLong, config.MaxNameLength));

                // Names may not contain the characters rejected in values.
                var reg = new Regex(InvalidChars);
                if (reg.IsMatch(name))
                {
                    return new ValidationState(false,
                                               string.Format(Resources.InvalidCharacters,
                                                             InvalidCharsMessageChar));
                }

                // Names must be unique, ignoring case, among fields with a different ID. The field
                // being renamed is excluded by its ID.
                if (allConfigs.Exists(
                    c => c.ID != config.ID && string.Compare(c.CustomIDConfiguration.Name, name, StringComparison.OrdinalIgnoreCase) == 0))
                    return new ValidationState(false, Resources.NameAlreadyExists);
            }
            // Accepted names return a default state with ParsedValue -1.
            return new ValidationState();
        }

        #endregion
        #region Helper Methods
        /// <summary>
        /// Determines whether the specified name is [None].
        /// </summary>
        /// <param name="name">The name.</param>
        /// <returns>
        /// 	<c>true</c> if the specified name is [None]; otherwise, <c>false</c>.
        /// </returns>
        public static bool IsNoneName(string name)
        {
            // Compares against the invariant "none" name, the form stored in configurations. Null
            // and empty also count as none.
            return string.IsNullOrEmpty(name) ||
                   string.Compare(name, Resources.InvariantAutoNamingNone,
                                  StringComparison.OrdinalIgnoreCase) == 0;
        }

        /// <summary>
        /// Determines whether the specified name is [None] (UI String).
        /// </summary>
        /// <param name="name">The name.</param>
        /// <returns>
        /// 	<c>true</c> if the specified name is [None]; otherwise, <c>false</c>.
        /// </returns>
        public static bool IsNoneNameUI(string name)
        {
            // Same test against the localized "none" name shown in the UI.
            return string.IsNullOrEmpty(name) ||
                   string.Compare(name, Resources.AutoNamingNone,
                                  StringComparison.OrdinalIgnoreCase) == 0;
        }

        /// <summary>
        /// Converts the none name to its Invariant Format.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <returns></returns>
        public static string ConvertNoneName(string name)
        {
            // Lets a name chosen in the UI be stored in invariant form. Null or empty also maps to
            // the invariant "none".
            if (IsNoneNameUI(name))
                return Resources.InvariantAutoNamingNone;
            return name;
        }

        #endregion

        #region Subclasses
        /// <summary>
        /// Class representing a validation result and useful data
        /// </summary>
        public class ValidationState
        {
            /// <summary>
            /// Is the validation passed
            /// </summary>
            public bool Valid
            {
                // Fixed at construction. Only the (bool, string) constructor sets it directly.
                get;
                private set;
            }

            /// <summary>
            /// Parsed value not null if the validation result passed
            /// </summary>
            public int ParsedValue
            {
                // Settable so failing validators can attach a suggested corrected value. The
                // (bool, string) constructor leaves it at 0.
                get;
                set;
            }

            /// <summary>
            /// Constant value used to set the combo drop down list value instead of the current combo text value
            /// </summary>
            public string Value
            {
                // Set only by the string constructor, as used by ValidateIncrementFormat.
                get;
                set;
            }

            /// <summary>
            /// Error message
            /// </summary>
            public string ErrorMessage
            {
                // Empty for successful states.
                get;
                private set;

            }

            /// <summary>
            /// Default constructor
            /// </summary>
            public ValidationState() : this(true, string.Empty)
            {
                // -1 marks a success that carries no number.
                ParsedValue = -1;
            }

            /// <summary>
            /// Constructor with int value
            /// </summary>
            /// <param name="parsedValue"></param>
            public ValidationState(int parsedValue)
                : this(true, string.Empty)
            {
                // Success that carries a number.
                ParsedValue = parsedValue;
            }

            /// <summary>
            /// constructor with string value
            /// </summary>
            /// <param name="value"></param>
            public ValidationState(string value)
                : this(true, string.Empty)
            {
                // Success that carries text rather than a number.
                Value = value;
            }

            /// <summary>
            /// Constructor giving a state and an error
            /// </summary>
            /// <param name="valid"></param>
            /// <param name="error"></param>
            public ValidationState(bool valid, string error)
            {
                // Every other constructor chains here.
                Valid = valid;
                ErrorMessage = error;
            }
        }

        #endregion

    }
}
