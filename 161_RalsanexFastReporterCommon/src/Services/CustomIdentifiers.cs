/*
 * Converts a measure's custom identifiers into five editable form fields and writes edits from
 * those fields back into the measure. BuildCustomIdentifier reads two parallel lists on the
 * measure: CustomIDList holds each identifier's name and value, and CustomIDConfigurationList
 * holds its auto-increment settings. UpdateIdentifier takes one edited field and a slot key such
 * as "Identifiers2", and changes the matching entry in place. When that slot does not exist yet,
 * UpdateIdentifier calls AddNewCustomIdentifier, which appends to both lists with the same level
 * so they stay in step.
 */
using System;
using System.Linq;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.Kernos.Optical;
using Ralsanex.Umm;

namespace Ralsanex.FastReporter.Common.Services
{
    public static class CustomIdentifiers
    {
        /// <summary>
        /// Returns an empty group when the measure is not a concrete Measure or has no
        /// configuration list. Otherwise it always returns exactly five fields, one per slot,
        /// including slots the measure has no identifier for.
        /// </summary>
        public static Group BuildCustomIdentifier(IMeasure measure2, bool isConfig, int maximumSupportedCharacters = 40, string measurementId = null)
        {
            var arguments = new FieldCollection();
            var autoIncrement = false;
            var incrementStart = 1;
            var incrementStop = 64;
            var incrementStep = 1;

            var measure = measure2 as Measure;
            if (measure == null || measure.CustomIDConfigurationList == null)
            {
                return new Group(Ralsanex.FastReporter.Common.Properties.Resources.Identifiers, arguments);
            }
            // The caption "Identifiers" + i is the slot key that UpdateIdentifier later strips
            // back to the number i.
            for (var i = 0; i < 5; i++)
            {
                CustomIDConfiguration customIdConfiguration = null;

                var caption = "Identifiers" + i;
                string displayValue;

                string captions;
                // Slots past the end of CustomIDList show the None caption with the default range
                // of 1 to 64, step 1, and no auto-increment.
                if (measure.CustomIDList == null || measure.CustomIDList.Count <= i)
                {
                    captions = Ralsanex.FastReporter.Common.Properties.Resources.None;
                    displayValue = string.Empty;
                    autoIncrement = false;
                    incrementStart = 1;
                    incrementStop = 64;
                    incrementStep = 1;
                }
                else
                {
                    captions = measure.CustomIDList[i].Name.Trim();
                    // A blank identifier name falls back to the configuration entry at the same
                    // position, not the one with the same level.
                    if (string.IsNullOrEmpty(captions) && measure.CustomIDConfigurationList.Count > i)
                    {
                        captions = measure.CustomIDConfigurationList[i].Name;
                    }

                    // A name of "invariant_none" in any letter case is shown as None.
                    // customIdConfiguration stays null here, so the slot gets the default range
                    // below.
                    if (string.IsNullOrEmpty(captions) || captions.ToLower() == "invariant_none")
                    {
                        captions = Ralsanex.FastReporter.Common.Properties.Resources.None;
                        displayValue = string.Empty;
                    }
                    else
                    {
                        displayValue = measure.CustomIDList[i].Value;
                        CustomIDConfigurationCollection customIdConfigurationList = measure.CustomIDConfigurationList;
                        if (customIdConfigurationList != null && customIdConfigurationList.Count > 0)
                        {
                            // Settings come from the first configuration whose Level equals the
                            // identifier's Level. If none matches, the defaults in the else branch
                            // apply.
                            foreach (CustomIDConfiguration configuration in measure.CustomIDConfigurationList.Where(
                                customId => customId.Level == measure.CustomIDList[i].Level))
                            {
                                customIdConfiguration = configuration;
                                break;
                            }
                        }
                       
                    }

                    if (customIdConfiguration != null)
                    {
                        autoIncrement = customIdConfiguration.AutoIncrement;
                        incrementStart = customIdConfiguration.IncrementStart;
                        incrementStop = customIdConfiguration.IncrementStop;
                        incrementStep = customIdConfiguration.IncrementStep;
                    }
                    else
                    {
                        autoIncrement = false;
                        incrementStart = 1;
                        incrementStop = 64;
                        incrementStep = 1;
                    }
                }

                // Every field is marked required in configuration mode and optional otherwise.
                var isRequired = isConfig;
                var customIdentifierField = new CustomIdentifierField(caption, captions, displayValue, autoIncrement, incrementStart, incrementStop, incrementStep, true, isRequired) { IsReadOnly = false, MaximumSupportedCharacters = maximumSupportedCharacters, MeasurementId = measurementId };
                
                arguments.Add(customIdentifierField);
            }

            return new Group(Ralsanex.FastReporter.Common.Properties.Resources.Identifiers, arguments);
        }

        /// <summary>
        /// Returns the slot key with "Identifiers" removed, for example "3" for "Identifiers3". If
        /// the remainder is not a number, TryParse leaves the ID at 0, so slot 0 is edited.
        /// </summary>
        public static string UpdateIdentifier(Field field, string customIdentifierFieldIndex, Measure measure)
        {
            customIdentifierFieldIndex = customIdentifierFieldIndex.Replace("Identifiers", string.Empty);
            int.TryParse(customIdentifierFieldIndex, out int customIdentifierID);

            if (measure.CustomIDList != null && measure.CustomIDList.Count>customIdentifierID)
            {
                // The field caption decides which property changes. Configuration edits are
                // skipped when the configuration list has no entry at this position.
                switch (field.Caption)
                {
                    case "FieldCaption":
                        // Clearing the caption clears the name and value, and also the
                        // configuration name, because BuildCustomIdentifier falls back to that
                        // name.
                        if (field.DisplayValue == string.Empty)
                        {
                            measure.CustomIDList[customIdentifierID].Name = string.Empty;
                            measure.CustomIDList[customIdentifierID].Value = string.Empty;
                            if (measure.CustomIDConfigurationList.Count > customIdentifierID)
                            {
                                measure.CustomIDConfigurationList[customIdentifierID].Name = string.Empty;
                            }
                            break;
                        }

                        measure.CustomIDList[customIdentifierID].Name = field.DisplayValue;
                        break;
                    case "Value":
                        measure.CustomIDList[customIdentifierID].Value = field.DisplayValue;
                        break;
                    case "Auto Increment":
                        if (measure.CustomIDConfigurationList.Count <= customIdentifierID)
                        {
                            break;
                        }

                        measure.CustomIDConfigurationList[customIdentifierID].AutoIncrement = Convert.ToBoolean(field.DisplayValue);
                        break;
                    case "Start":
                        if (measure.CustomIDConfigurationList.Count <= customIdentifierID)
                        {
                            break;
                        }

                        var start = Convert.ToInt16(field.DisplayValue);
                        // A new start is rejected if it equals the stop or if the current step is
                        // larger than the span. For example, with stop 64 and step 1, start 64 is
                        // ignored and start 10 is accepted because the span is 54.
                        var startCounter = Math.Abs(start - measure.CustomIDConfigurationList[customIdentifierID].IncrementStop);
                        if (measure.CustomIDConfigurationList[customIdentifierID].IncrementStop == start || measure.CustomIDConfigurationList[customIdentifierID].IncrementStep > startCounter)
                        {
                            break;
                        }

                        measure.CustomIDConfigurationList[customIdentifierID].IncrementStart = start;
                        break;
                    case "Stop":
                        if (measure.CustomIDConfigurationList.Count <= customIdentifierID)
                        {
                            break;
                        }

                        var stop = Convert.ToInt16(field.DisplayValue);
                        // A new stop is checked the same way against the current start. With start
                        // 1 and step 5, stop 4 is ignored because the span is only 3.
                        var stopCounter = Math.Abs(stop - measure.CustomIDConfigurationList[customIdentifierID].IncrementStart);
                        if (measure.CustomIDConfigurationList[customIdentifierID].IncrementStart == stop || measure.CustomIDConfigurationList[customIdentifierID].IncrementStep > stopCounter)
                        {
                            break;
                        }

                        measure.CustomIDConfigurationList[customIdentifierID].IncrementStop = stop;
                        break;
                    case "Step":
                        if (measure.CustomIDConfigurationList.Count <= customIdentifierID)
                        {
                            break;
                        }

                        var step = Convert.ToInt16(field.DisplayValue);
                        // A new step may not exceed the distance between start and stop. With 1
                        // and 64, step 63 is accepted and step 70 is ignored.
                        var stepCounter = Math.Abs(measure.CustomIDConfigurationList[customIdentifierID].IncrementStart - measure.CustomIDConfigurationList[customIdentifierID].IncrementStop);
                        if (step > stepCounter)
                        {
                            break;
                        }

                        measure.CustomIDConfigurationList[customIdentifierID].IncrementStep = step;
                        break;
                }
            }
            else
            {
                // A slot beyond the list can only be created by setting its caption. Value and
                // range edits on such a slot change nothing.
                if (field.Caption == "FieldCaption")
                {
                    if (measure.CustomIDList == null)
                    {
                        measure.CustomIDList = new CustomIDCollection();
                    }

                    // Check if it exists already.
                    if (measure.CustomIDList.Any(customId => customId.Name.ToLower().Trim() == field.DisplayValue.ToLower().Trim()))
                    {
                        return customIdentifierFieldIndex;
                    }

                    // Convert.ToInt16 throws a FormatException if the slot key is not numeric.
                    var index = Convert.ToInt16(customIdentifierFieldIndex);
                    // Empty-named entries fill the gap, so positions line up with levels. For
                    // example, with Count 1 and index 3, levels 1 and 2 are added empty and the
                    // new name goes in at level 3.
                    for (int i = measure.CustomIDList.Count; i < index; i++)
                    {
                        AddNewCustomIdentifier( measure,  string.Empty,  i);
                    }
                    AddNewCustomIdentifier( measure, field.DisplayValue, index);

                }
            }

            return customIdentifierFieldIndex;
        }

        /// <summary>
        /// Adds one configuration entry and one identifier with the same level and name. The
        /// configuration uses the same 1, 64, 1 defaults that BuildCustomIdentifier shows for
        /// unconfigured slots. CustomIDConfigurationList must already exist.
        /// </summary>
        static void AddNewCustomIdentifier(Measure measure, string name, int level)
        {
            var customIdConfiguration = new CustomIDConfiguration()
            {
                Level = level,
                Name = name,
                Value = string.Empty,
                IncrementStart = 1,
                IncrementStop = 64,
                IncrementStep = 1,
            };
            measure.CustomIDConfigurationList.Add(customIdConfiguration);

            var customID = new CustomID()
            {
                Level = level,
                Name = name
            };
            measure.CustomIDList.Add(customID);
        }
    }
}
