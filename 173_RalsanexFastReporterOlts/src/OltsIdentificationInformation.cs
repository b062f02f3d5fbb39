/*
 * Keeps the custom identifiers of OLTS and manual measurements in step with their Identification
 * fields. The edited field's name ends in a slot number such as "Identifiers2".
 * UpdateCustomIdentifiers applies a caption or value edit to the measure's CustomIDList through
 * UpdateOltsCustom and calls SynchronizeCustomIDNames. It then rebuilds the whole Identifiers
 * group with BuildCustomIdentifier and stores it back in the measurement's data. AssignFiberId
 * sends a value to whichever identifier carries the fiber id caption.
 */
using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.Common.UI.Controls.Services;
using Ralsanex.FastReporter.ContractLayer;
using System;
using System.Linq;
using System.Resources;

namespace Ralsanex.FastReporter.Olts
{
    public static class OltsIdentificationInformation
    {
        /// <summary>
        /// The OLTS configuration for slot n is read at index 6 + n, so slot 2 maps to entry 8;
        /// entries below index 6 are never touched here.
        /// </summary>
        private const int FIXED_IDENTIFIERS = 6;

        internal static void UpdateCustomIdentifiers(Oltsx.ManualMeasurement oltsMeasure, Field field, ResourceManager resourceManager, IMeasurement measurement, IHaViewControllerServices haViewControllerServices)
        {
            string levelIndex = field.Name;
            levelIndex = levelIndex.Replace("Identifiers", string.Empty);
            int customIdentifierFieldIndex;
            // "Identifiers3" becomes "3" and parses to 3. A suffix that does not parse leaves the
            // index at 0, so slot 0 is edited.
            int.TryParse(levelIndex, out customIdentifierFieldIndex);
            // The slot number as text goes to UpdateOltsCustom's string parameter, and the parsed
            // number to its int index parameter.
            UpdateOltsCustom(oltsMeasure.CustomIDList, field, resourceManager, levelIndex, customIdentifierFieldIndex);
            // Runs between the list edit and the rebuild below, so the rebuilt group is made from
            // the synchronized list.
            oltsMeasure.SynchronizeCustomIDNames();
            //Need to update identifier tags
            measurement.MeasurementData[resourceManager.GetString("Identification")].GroupsList[resourceManager.GetString("Identifiers")] = BuildCustomIdentifier(oltsMeasure, resourceManager, Utilities.GetMeasurementIdByMeasurement(measurement));
        }

        /// <summary>
        /// Returns an empty group when the measure or its list is null. Otherwise it returns
        /// exactly five fields, "Identifiers0" to "Identifiers4", each filled from the list entry
        /// at the same position.
        /// </summary>
        public static Group BuildCustomIdentifier(Oltsx.ManualMeasurement manualMeasurement, ResourceManager resourceManager, string measurementId)
        {
            FieldCollection fieldList = new FieldCollection();
            bool isIdEnable = false;
            int startIndex = 0;
            int StopIndex = 0;
            int incrementStep = 0;
            if (manualMeasurement != null && manualMeasurement.CustomIDList != null)
            {
                // Only five slots exist; list entries at index 5 or higher are not shown.
                for (int i = 0; i < 5; i++)
                {
                    Kernos.Optical.CustomIDConfiguration configuration = null;
                    string caption = null;
                    string CustomIdentifierFieldIndex = "Identifiers" + i.ToString();
                    string displayValues = null;
                    // The auto-increment settings come from the configuration in this branch; a
                    // "None" slot always gets false, 0, 0, 0.
                    if (manualMeasurement.CustomIDList.Count > i && manualMeasurement.CustomIDList[i].Name.Trim() != string.Empty)
                    {
                        // The trimmed name becomes the field's display value and the entry's Value
                        // becomes its caption argument.
                        displayValues = manualMeasurement.CustomIDList[i].Name.Trim();
                        caption = manualMeasurement.CustomIDList[i].Value;
                        if (manualMeasurement.CustomIDConfigurationList != null && manualMeasurement.CustomIDConfigurationList.Count > 0)
                        {
                            foreach (Kernos.Optical.CustomIDConfiguration c in manualMeasurement.CustomIDConfigurationList)
                            {
                                // The first configuration whose Level equals this entry's Level is
                                // used, even if later ones also match.
                                if (c.Level == manualMeasurement.CustomIDList[i].Level)
                                {
                                    configuration = c;
                                    break;
                                }
                            }
                        }
                        if (configuration != null)
                        {
                            isIdEnable = configuration.AutoIncrement;
                            startIndex = configuration.IncrementStart;
                            StopIndex = configuration.IncrementStop;
                            incrementStep = configuration.IncrementStep;
                        }
                        else
                        {
                            // With no matching configuration, the slot gets auto-increment off and
                            // a range of 1 to 64 in steps of 1.
                            isIdEnable = false;
                            startIndex = 1;
                            StopIndex = 64;
                            incrementStep = 1;
                        }
                    }
                    else
                    {
                        displayValues = resourceManager.GetString("None");
                        caption = string.Empty;
                        isIdEnable = false;
                        startIndex = 0;
                        StopIndex = 0;
                        incrementStep = 0;
                    }
                    CustomIdentifierField customIdentifier = new CustomIdentifierField(CustomIdentifierFieldIndex, displayValues, caption, isIdEnable, startIndex, StopIndex, incrementStep, true, false);

                    {
                        customIdentifier.IsReadOnly = false;
                        customIdentifier.UpdateMeasurementForUndoRedo = true;
                        // Manual identifiers allow 25 characters; the OLTS builder below allows
                        // 30.
                        customIdentifier.MaximumSupportedCharacters = 25;
                        customIdentifier.MeasurementId = measurementId;
                        customIdentifier.IsReadOnly = false;
                    };
                    fieldList.Add(customIdentifier);
                }
            }
            return new Group(resourceManager.GetString("Identifiers"), fieldList);
        }

        /// <summary>
        /// Same flow as the manual overload, with more steps. A Value edit is also copied into the
        /// slot's auto-increment configuration. After the rebuild, the Locations field and the
        /// matching identifiers are refreshed.
        /// </summary>
        public static void UpdateCustomIdentifiers(Oltsx.OltsMeasurement oltsMeasure, Field field, ResourceManager resourceManager, IMeasurement measurement, IMatchingService matchingService)
        {
            string levelIndex = field.Name;
            levelIndex = levelIndex.Replace("Identifiers", string.Empty);
            int customIdentifierFieldIndex;
            int.TryParse(levelIndex, out customIdentifierFieldIndex);
            UpdateOltsCustom(oltsMeasure.CustomIDList, field, resourceManager, levelIndex, customIdentifierFieldIndex);

            //This is to update Value field for Auto ID increments.
            if (field.Caption == "Value" && oltsMeasure.CustomIDConfigurationList.Count > FIXED_IDENTIFIERS + customIdentifierFieldIndex)
            {
                // For slot 1 this reads entry 7; the count check above skips the update when the
                // list is shorter. The as-cast leaves other configuration types unchanged. Value
                // and DuplexValue receive the same text, and the increment counter starts again
                // from 0.
                Oltsx.OltsCustomIDConfiguration customIdConfiguration = oltsMeasure.CustomIDConfigurationList[FIXED_IDENTIFIERS + customIdentifierFieldIndex] as Oltsx.OltsCustomIDConfiguration;
                if (customIdConfiguration != null)
                {
                    customIdConfiguration.Value = field.DisplayValue;
                    customIdConfiguration.DuplexValue = field.DisplayValue;
                    customIdConfiguration.CurrentIncrementValue = 0;
                }
            }
            oltsMeasure.SynchronizeCustomIDNames();
            //Need to update identifier tags
            measurement.MeasurementData[resourceManager.GetString("Identification")].GroupsList[resourceManager.GetString("Identifiers")] = BuildCustomIdentifier(oltsMeasure, resourceManager, Utilities.GetMeasurementIdByMeasurement(measurement));
            // These run after the group is replaced, so they get the measurement with the new
            // identifiers already in place.
            measurement.MeasurementWindowInfo.PlugSpecificFields["Locations"].Value = CommonIdentification.GetLocations(measurement);
            CommonIdentification.UpdateMatchingIdentifiers(measurement, matchingService, true, false);
        }

        /// <summary>
        /// Searches the Identifiers group for the first field whose caption is the fiber id
        /// resource or "fiber id", ignoring case. It sends one "Value" edit with that field's name
        /// and the given value, then stops. It does nothing when there is no data or no match.
        /// </summary>
        internal static void AssignFiberId(Field field, IMeasurement currentMeasurement, ResourceManager resourceManager)
        {
            Field editoedField;

            if (currentMeasurement.MeasurementData != null && currentMeasurement.MeasurementData.Count > 0)
            {
                foreach (Field c in currentMeasurement.MeasurementData[resourceManager.GetString("Identification")].GroupsList[resourceManager.GetString("Identifiers")].Fields)
                {
                    if (Ralsanex.FastReporter.Common.Properties.Resources.FiberId.ToLower() == c.Caption.ToLower() || c.Caption.ToLower() == "fiber id")
                    {
                        editoedField = new Field(c.Name, "Value", field.Value);
                        currentMeasurement.UpdateMeasurements(editoedField);
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Builds the group the same way as the manual overload. The differences are a 30-character
        /// limit and UpdateMeasurementForCaption set to false.
        /// </summary>
        public static Group BuildCustomIdentifier(Oltsx.OltsMeasurement oltsMeasurement, ResourceManager resourceManager, string measurementId)
        {
            FieldCollection fieldList = new FieldCollection();
            bool isIdEnable = false;
            int startIndex = 0;
            int StopIndex = 0;
            int incrementStep = 0;
            if (oltsMeasurement == null || oltsMeasurement.CustomIDList == null)
            {
                return new Group(resourceManager.GetString("Identifiers"), fieldList);
            }
            for (int i = 0; i < 5; i++)
            {
                Kernos.Optical.CustomIDConfiguration configuration = null;
                string caption = null;
                string CustomIdentifierFieldIndex = "Identifiers" + i.ToString();
                string displayValues = null;
                if (oltsMeasurement.CustomIDList.Count > i && oltsMeasurement.CustomIDList[i].Name.Trim() != string.Empty)
                {
                    displayValues = oltsMeasurement.CustomIDList[i].Name.Trim();
                    caption = oltsMeasurement.CustomIDList[i].Value;
                    if (oltsMeasurement.CustomIDConfigurationList != null && oltsMeasurement.CustomIDConfigurationList.Count > 0)
                    {
                        // Where plus break takes the first configuration at the entry's Level. The
                        // lambda reads i, but only while this iteration is running.
                        foreach (Kernos.Optical.CustomIDConfiguration c in oltsMeasurement.CustomIDConfigurationList.Where((Kernos.Optical.CustomIDConfiguration idConfiguration) => idConfiguration.Level == oltsMeasurement.CustomIDList[i].Level))
                        {
                            configuration = c;
                            break;
                        }
                    }
                    if (configuration != null)
                    {
                        isIdEnable = configuration.AutoIncrement;
                        startIndex = configuration.IncrementStart;
                        StopIndex = configuration.IncrementStop;
                        incrementStep = configuration.IncrementStep;
                    }
                    else
                    {
                        isIdEnable = false;
                        startIndex = 1;
                        StopIndex = 64;
                        incrementStep = 1;
                    }
                }
                else
                {
                    displayValues = resourceManager.GetString("None");
                    caption = string.Empty;
                    isIdEnable = false;
                    startIndex = 0;
                    StopIndex = 0;
                    incrementStep = 0;
                }
                CustomIdentifierField customIdentifier = new CustomIdentifierField(CustomIdentifierFieldIndex, displayValues, caption, isIdEnable, startIndex, StopIndex, incrementStep, true, false)
                {
                    IsReadOnly = false,
                    UpdateMeasurementForUndoRedo = true,
                    MaximumSupportedCharacters = 30,
                    UpdateMeasurementForCaption = false,
                    MeasurementId = measurementId
                };
                fieldList.Add(customIdentifier);
            }
            return new Group(resourceManager.GetString("Identifiers"), fieldList);
        }

        /// <summary>
        /// Applies one edit to the identifier list. When the index is inside the list, a
        /// FieldCaption edit renames the entry and a Value edit sets its value; other captions are
        /// ignored. When the index is past the end, only FieldCaption edits act: they append a new
        /// entry unless the name already exists, ignoring case and spaces.
        /// </summary>
        public static void UpdateOltsCustom(Kernos.Optical.CustomIDCollection oltsCustomidList, Field field, ResourceManager resourceManager, string customIdentifierFieldIndex, int levelIndex)
        {
            if (oltsCustomidList != null && oltsCustomidList.Count > levelIndex)
            {
                switch (field.Caption)
                {
                    case "FieldCaption":
                        {
                            // An empty caption clears both name and value. On the next rebuild
                            // that slot shows the "None" label, because the builder skips entries
                            // whose trimmed name is blank.
                            if (field.DisplayValue == string.Empty)
                            {
                                oltsCustomidList[levelIndex].Name = string.Empty;
                                oltsCustomidList[levelIndex].Value = string.Empty;
                            }
                            else
                            {
                                oltsCustomidList[levelIndex].Name = field.DisplayValue;
                            }
                            break;
                        }
                    // Value edits take effect only for an existing entry; past the end of the list
                    // they are dropped.
                    case "Value":
                        {
                            oltsCustomidList[levelIndex].Value = field.DisplayValue;
                            break;
                        }
                    default:
                        {
                            return;
                        }
                }
            }
            else
            {
                // Added this code to take care of identifiers not present in the Olts File for Add As New Fied Caption feature.
                if (field.Caption == "FieldCaption")
                {
                    bool isIdentifierFieldCaptionFound = false;
                    if (oltsCustomidList != null)
                    {
                        for (int i = 0; i < oltsCustomidList.Count; i++)
                        {
                            if (oltsCustomidList[i].Name.ToLower().Trim() == field.DisplayValue.ToLower().Trim())
                            {
                                isIdentifierFieldCaptionFound = true;
                                break;
                            }
                        }
                    }
                    if (!isIdentifierFieldCaptionFound)
                    {
                        Oltsx.OltsCustomID oltsCustomID = new Oltsx.OltsCustomID();
                        // The slot text must be numeric here or Convert.ToInt32 throws. Example:
                        // with 2 entries, renaming "Identifiers3" to "Rack" appends an entry with
                        // Level 3 at position 2. The builder places entries by position, so it
                        // then appears as Identifiers2.
                        int customFieldIdentifierIndex = Convert.ToInt32(customIdentifierFieldIndex);
                        oltsCustomID.Level = customFieldIdentifierIndex;
                        oltsCustomID.Name = field.DisplayValue;
                        if (oltsCustomidList != null)
                        {
                            oltsCustomidList.Add(oltsCustomID);
                        }
                    }
                }
            }
        }
    }
}
