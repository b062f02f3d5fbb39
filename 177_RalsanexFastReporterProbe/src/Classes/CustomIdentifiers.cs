/*
 * Turns the up to five custom identifier slots of a Kernos optical Measure into a FastReporter
 * Group of editable CustomIdentifierField entries, and writes edits made to those fields back into
 * the measure. Each slot's name and value come from CustomIDList, and its auto-increment settings
 * come from the first CustomIDConfigurationList entry paired with it. The pairing uses Level, or,
 * for FIP models, OriginalField. Each UpdateCustomIdentifiers overload takes the slot index from
 * the field name and picks the property to change from the field caption. It then changes the
 * configuration (by list position) and the matching CustomID (by Level), rebuilds the Identifiers
 * group from the changed measure, refreshes the Locations field and reruns identifier matching.
 * SetDirection separately records the A/B direction in the measure's fiber metadata.
 */
namespace Ralsanex.FastReporter.Probe.Classes
{
    #region Using Directives
    using System;
    using System.Linq;
    using System.Resources;
    using System.Windows.Forms;

    using Ralsanex.FastReporter.Common;
    using Ralsanex.FastReporter.Common.Instrument.Design;
    using Ralsanex.FastReporter.Common.Jdsu;
    using Ralsanex.FastReporter.Common.Methods;
    using Ralsanex.FastReporter.Common.Properties;
    using Ralsanex.FastReporter.Common.UI.Controls.Services;
    using Ralsanex.FastReporter.ContractLayer;
    using Ralsanex.FastReporter.ContractLayer.Classes;
    using Ralsanex.FastReporter.ContractLayer.Enums;
    using Ralsanex.FastReporter.Probe;
    using Ralsanex.Kernos.Optical;

    using FipModels = Ralsanex.Fip.Models;
    #endregion //  Using Directives

    /// <summary>
    /// Custom Identifiers from CMAx2
    /// </summary>
    public static class CustomIdentifiers
    {
        #region Methods

        /// <summary>
        /// Build Custom Identifier
        /// </summary>
        /// <param name="measurement">IMeasurement measurement</param>
        /// <param name="resourceManager">Resource Manager object</param>
        /// <param name="measurementId">Measurement Id</param>
        /// <returns>FastReporter.ContractLayer.Group</returns>
        private static Group BuildCustomIdentifier(IMeasurement measurement, ResourceManager resourceManager, String measurementId)
        {
            FieldCollection customIdentifyFields = new FieldCollection();
            String customIdentifier;
            String customIdentifierValue;
            String customIdentifierFieldName;
            // These increment settings are declared outside the slot loop and are reassigned only
            // in the named-slot branch.
            Boolean autoIncrement = false;
            Int32 incrementStart = 0;
            Int32 incrementStop = 0;
            Int32 incrementStep = 0;            

            // The measurement's reader object must be a Measure with a CustomIDList. Otherwise no
            // fields are built, and an empty group titled Identifiers is returned.
            if (measurement.MeasurementReaderObject is Measure && (measurement.MeasurementReaderObject as Measure).CustomIDList != null)
            {
                Measure cmax2Measure = measurement.MeasurementReaderObject as Measure;

                // Exactly five fields are always produced, one per slot, so the group's layout
                // does not depend on how many identifiers the measure holds.
                for (Int32 indexI = 0; indexI < 5; indexI++)
                {                    
                    CustomIDConfiguration customIdentifierConfiguration = null;
                    // The field name encodes the slot position, for example "Identifiers3" for
                    // indexI 3. The update methods strip the prefix to recover this index.
                    customIdentifierFieldName = "Identifiers" + indexI.ToString();
                    // A slot counts as unset when the list is shorter than the index or the
                    // trimmed name is empty. It also counts as unset when the lower-cased trimmed
                    // name equals the resource manager's "None" string or the literal "none".
                    if (cmax2Measure.CustomIDList.Count <= indexI || cmax2Measure.CustomIDList[indexI].Name.Trim() == String.Empty ||
                        cmax2Measure.CustomIDList[indexI].Name.Trim().ToLower().Equals(resourceManager.GetString("None")) ||
                        cmax2Measure.CustomIDList[indexI].Name.Trim().ToLower().Equals("none"))
                    {
                        // Unset slots show the localized None caption with an empty value.
                        customIdentifier = Ralsanex.FastReporter.Common.Properties.Resources.None;
                        customIdentifierValue = String.Empty;
                    }
                    else
                    {
                        // The name is trimmed but the value is passed through unchanged.
                        customIdentifier = cmax2Measure.CustomIDList[indexI].Name.Trim();
                        customIdentifierValue = cmax2Measure.CustomIDList[indexI].Value;

                        if (cmax2Measure.CustomIDConfigurationList != null && cmax2Measure.CustomIDConfigurationList.Count > 0)
                        {
                            // Only the first configuration whose Level equals this identifier's
                            // Level is taken. Later duplicates with the same level are ignored.
                            foreach (CustomIDConfiguration customIdConfiguration in cmax2Measure.CustomIDConfigurationList.Where(customIdConfiguration => customIdConfiguration.Level == cmax2Measure.CustomIDList[indexI].Level))
                            {
                                customIdentifierConfiguration = customIdConfiguration;
                                break;
                            }
                        }

                        if (customIdentifierConfiguration != null)
                        {                            
                            autoIncrement = customIdentifierConfiguration.AutoIncrement;
                            incrementStart = customIdentifierConfiguration.IncrementStart;
                            incrementStop = customIdentifierConfiguration.IncrementStop;
                            incrementStep = customIdentifierConfiguration.IncrementStep;
                        }
                        else
                        {
                            // With no paired configuration the field gets a fixed default range:
                            // no auto-increment, counting 1 to 64 in steps of 1.
                            // CreateNewCustomIdConfiguration uses the same defaults.
                            autoIncrement = false;
                            incrementStart = 1;
                            incrementStop = 64;
                            incrementStep = 1;
                        }
                    }
                    //FastReporter Field Kind= CustomIdentifier
                    CustomIdentifierField field = new CustomIdentifierField(customIdentifierFieldName, customIdentifier, customIdentifierValue, autoIncrement,
                                                        incrementStart, incrementStop, incrementStep, true, false)
                                                        {
                                                            MaximumSupportedCharacters = 25, 
                                                            IsReadOnly = false,
                                                            MeasurementId = measurementId
                                                        };

                    // The trailing true and false constructor arguments and the 25-character limit
                    // are the same for all five fields built here.
                    customIdentifyFields.Add(field);
                }
            }

            // The group title comes from the shared Resources class, not from the resource manager
            // passed in.
            return new Group(Ralsanex.FastReporter.Common.Properties.Resources.Identifiers, customIdentifyFields);

        }

        /// <summary>
        /// Build Custom Identifier
        /// </summary>
        /// <param name="measure">Measure measurement</param>
        /// <param name="measurementId">Measurement Id</param>
        /// <returns>FastReporter.ContractLayer.Group</returns>
        public static Group BuildCustomIdentifier(Measure measure, String measurementId)
        {
            // Public counterpart used when the caller already holds the Measure. It differs from
            // the private builder in the unset-slot test, in how it pairs configurations, and in
            // the properties it sets on each field.
            FieldCollection customIdentifyFields = new FieldCollection();
            String customIdentifier;
            String customIdentifierValue;
            String customIdentifierFieldName;
            Boolean autoIncrement = false;
            Int32 incrementStart = 0;
            Int32 incrementStop = 0;
            Int32 incrementStep = 0;

            // A null measure or a null CustomIDList yields an empty Identifiers group rather than
            // an exception.
            if (measure != null && measure.CustomIDList != null)
            {
                for (Int32 indexI = 0; indexI < 5; indexI++)
                {
                    CustomIDConfiguration customIdentifierConfiguration = null;
                    customIdentifierFieldName = "Identifiers" + indexI.ToString();
                    // Unlike the private builder, only a missing or blank name marks a slot unset
                    // here; a name spelled "None" is shown as a real identifier.
                    if (measure.CustomIDList.Count <= indexI || measure.CustomIDList[indexI].Name.Trim() == String.Empty)
                    {
                        customIdentifier = Ralsanex.FastReporter.Common.Properties.Resources.None;
                        customIdentifierValue = String.Empty;
                    }
                    else
                    {
                        customIdentifier = measure.CustomIDList[indexI].Name.Trim();
                        customIdentifierValue = measure.CustomIDList[indexI].Value;

                        if (measure.CustomIDConfigurationList != null && measure.CustomIDConfigurationList.Count > 0)
                        {
                            foreach (CustomIDConfiguration customIdConfiguration in measure.CustomIDConfigurationList)
                            {
                                FipModels.FipCustomIDConfiguration fipCustomIdConfiguration = customIdConfiguration as FipModels.FipCustomIDConfiguration;
                                FipModels.FipCustomID fipCustomId = measure.CustomIDList[indexI] as FipModels.FipCustomID;

                                // A configuration pairs with the identifier when both share a
                                // Level greater than zero, or when both are FIP models with the
                                // same OriginalField. Level 0 can therefore only pair through
                                // OriginalField. The first pairing found wins.
                                if ((customIdConfiguration.Level > 0 && customIdConfiguration.Level == measure.CustomIDList[indexI].Level) ||
                                    (fipCustomIdConfiguration != null && fipCustomId != null && fipCustomIdConfiguration.OriginalField == fipCustomId.OriginalField))
                                {
                                    customIdentifierConfiguration = customIdConfiguration;
                                    break;
                                }
                            }
                        }

                        if (customIdentifierConfiguration != null)
                        {
                            autoIncrement = customIdentifierConfiguration.AutoIncrement;
                            incrementStart = customIdentifierConfiguration.IncrementStart;
                            incrementStop = customIdentifierConfiguration.IncrementStop;
                            incrementStep = customIdentifierConfiguration.IncrementStep;
                        }
                        else
                        {
                            autoIncrement = false;
                            incrementStart = 1;
                            incrementStop = 64;
                            incrementStep = 1;
                        }
                    }

                    // UpdateMeasurementForUndoRedo and UpdateMeasurementForCaption follow the
                    // auto-increment flag, so only auto-incrementing fields get them set. The
                    // character limit here is 30 rather than 25.
                    CustomIdentifierField field = new CustomIdentifierField(customIdentifierFieldName, customIdentifier, customIdentifierValue, autoIncrement,
                                                        incrementStart, incrementStop, incrementStep, true, false)
                                                        {
                                                            IsReadOnly = false,
                                                            UpdateMeasurementForUndoRedo = autoIncrement,
                                                            MaximumSupportedCharacters = 30,
                                                            UpdateMeasurementForCaption = autoIncrement,
                                                            MeasurementId = measurementId
                                                        };

                    customIdentifyFields.Add(field);
                }
            }

            return new Group(Ralsanex.FastReporter.Common.Properties.Resources.Identifiers, customIdentifyFields);
        }

        /// <summary>
        /// Update Measurement Custom Identifier
        /// </summary>
        /// <param name="measure">Ralsanex.Kernos.Optical.Measure measure object</param>
        /// <param name="field">Ralsanex.FastReporter.ContractLayer.Field field object</param>
        /// <param name="measurement">Ralsanex.FastReporter.ContractLayer.IMeasurement measurement object</param>
        /// <param name="matchingService">Ralsanex.FastReporter.ContractLayer.IMatchingService measurement object</param>
        public static void UpdateCustomIdentifiers(Measure measure, Field field, IMeasurement measurement, IMatchingService matchingService)
        {
            Int32 levelIndex;
            String fieldName = field.Name;
            fieldName = fieldName.Replace("Identifiers", String.Empty);
            // The slot index is the numeric suffix of the field name, for example "Identifiers2"
            // gives 2. If the suffix does not parse, TryParse leaves levelIndex at 0, so the edit
            // is applied to the first configuration.
            Int32.TryParse(fieldName, out levelIndex);

            // The slot index is used as a position in CustomIDConfigurationList. Identifiers in
            // CustomIDList are located by the Level of that configuration, not by position.
            if (measure != null && measure.CustomIDConfigurationList != null && measure.CustomIDConfigurationList.Count > levelIndex)
            {
                // The caption tells which part of the slot was edited. Unrecognised captions
                // change nothing, but the group is still rebuilt below.
                switch (field.Caption)
                {
                    case "FieldCaption":
                        // Clearing the caption blanks the configuration's name, and also the name
                        // and value of the first identifier sharing its level.
                        if (field.DisplayValue == String.Empty)
                        {
                            // The level is read before the name is cleared and is used to locate
                            // the identifier to blank.
                            Int32 level = measure.CustomIDConfigurationList[levelIndex].Level;
                            measure.CustomIDConfigurationList[levelIndex].Name = String.Empty;

                            if (measure.CustomIDList != null && measure.CustomIDList.Count > 0)
                            {
                                foreach (CustomID customId in measure.CustomIDList)
                                {
                                    if (customId.Level == level)
                                    {
                                        customId.Name = String.Empty;
                                        customId.Value = String.Empty;
                                        break;
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Choosing None only renames the configuration; the paired identifier
                            // keeps its name and value.
                            if (field.DisplayValue == Ralsanex.FastReporter.Common.Properties.Resources.None)
                            {
                                measure.CustomIDConfigurationList[levelIndex].Name = field.DisplayValue;
                            }
                            else
                            {
                                Boolean customIdNameUpdated = false;
                                measure.CustomIDConfigurationList[levelIndex].Name = field.DisplayValue;

                                CustomIDCollection customIds = measure.CustomIDList;

                                if (customIds != null && customIds.Count > 0)
                                {
                                    // Only the first identifier with the configuration's Level is
                                    // renamed.
                                    foreach (CustomID customId in measure.CustomIDList.Where(customId => customId.Level == measure.CustomIDConfigurationList[levelIndex].Level))
                                    {
                                        customId.Name = field.DisplayValue;
                                        customIdNameUpdated = true;

                                        break;
                                    }
                                }

                                // When no identifier shares the level, a new one is added. It
                                // takes the slot position as its Level and the configuration's
                                // current Value.
                                if (!customIdNameUpdated)
                                {
                                    CustomID customIdentifier = new CustomID()
                                                                {
                                                                    Level = levelIndex, 
                                                                    Value = measure.CustomIDConfigurationList[levelIndex].Value,
                                                                    Name = field.DisplayValue
                                                                };
                                    measure.CustomIDList.Add(customIdentifier);
                                }
                            }
                        }
                        
                        break;
                    case "Value":
                        Boolean isMatchingCustomIdFound = false;
                        // A value edit goes to the first identifier whose Level equals the
                        // configuration's Level.
                        if (measure.CustomIDList != null && measure.CustomIDList.Count > 0)
                        {
                            foreach (CustomID customId in measure.CustomIDList)
                            {
                                if (customId.Level == measure.CustomIDConfigurationList[levelIndex].Level)
                                {
                                    customId.Value = field.DisplayValue;
                                    isMatchingCustomIdFound = true;
                                    break;
                                }
                            }
                        }
                        
                        // With no matching identifier, a new one is added carrying only the value,
                        // with no name.
                        if (!isMatchingCustomIdFound)
                        {
                            CustomID customIdentifier = new CustomID();
                            // The new identifier's Level is the field-name suffix, so
                            // "Identifiers4" gives Level 4. Convert.ToInt32 throws FormatException
                            // if the suffix is not numeric.
                            Int32 customIdentifierFieldIndex = Convert.ToInt32(fieldName);
                            customIdentifier.Level = customIdentifierFieldIndex;
                            customIdentifier.Value = field.DisplayValue;
                            measure.CustomIDList.Add(customIdentifier);
                        }
                        
                        break;
                    case "Auto Increment":
                        // Convert.ToBoolean accepts "True" or "False" in any letter case and
                        // throws FormatException for other text.
                        measure.CustomIDConfigurationList[levelIndex].AutoIncrement = Convert.ToBoolean(field.DisplayValue);
                        break;
                    case "Start":
                        // Convert.ToInt16 throws FormatException for non-numeric text and
                        // OverflowException outside -32768 to 32767.
                        Int16 startValue = Convert.ToInt16(field.DisplayValue);
                        // Distance between the proposed start and the current stop, checked
                        // against the step below.
                        Int32 tempValueStart = Math.Abs(startValue - measure.CustomIDConfigurationList[levelIndex].IncrementStop);

                        // A new start is kept only if it differs from the stop and leaves room for
                        // at least one step. With stop 64 and step 1, start 10 is accepted
                        // (distance 54). Start 64 is rejected. Otherwise the edit is dropped
                        // without notice and the old start stays.
                        if (measure.CustomIDConfigurationList[levelIndex].IncrementStop != startValue && measure.CustomIDConfigurationList[levelIndex].IncrementStep <= tempValueStart)
                        {
                            measure.CustomIDConfigurationList[levelIndex].IncrementStart = startValue;
                        }

                        break;
                    case "Stop":
                        // Same Int16 parsing rules as Start, with the same exceptions.
                        Int16 stopValue = Convert.ToInt16(field.DisplayValue);
                        Int32 tempValueStop = Math.Abs(stopValue - measure.CustomIDConfigurationList[levelIndex].IncrementStart);

                        // A new stop is kept only if it differs from the start and the distance is
                        // at least the step. With start 1 and step 5, stop 4 is rejected (distance
                        // 3) while stop 6 is accepted.
                        if (measure.CustomIDConfigurationList[levelIndex].IncrementStart != stopValue && measure.CustomIDConfigurationList[levelIndex].IncrementStep <= tempValueStop)
                        {
                            measure.CustomIDConfigurationList[levelIndex].IncrementStop = stopValue;
                        }

                        break;
                    case "Step":
                        Int16 stepValue = Convert.ToInt16(field.DisplayValue);
                        Int32 incrementStart = measure.CustomIDConfigurationList[levelIndex].IncrementStart;
                        Int32 incrementStop = measure.CustomIDConfigurationList[levelIndex].IncrementStop;
                        // The permitted maximum step is the width of the current range, regardless
                        // of which end is larger.
                        Int32 tempValueStep = Math.Abs(incrementStart - incrementStop);

                        // With start 1 and stop 64 the width is 63, so step 10 is stored and step
                        // 70 is dropped.
                        if (stepValue <= tempValueStep)
                        {
                            measure.CustomIDConfigurationList[levelIndex].IncrementStep = stepValue;
                        }

                        break;
                    default:
                        break;
                }
            }
            else if (field.Caption == "FieldCaption")
            {
                // Reached when the slot index lies beyond the configuration list. A new
                // configuration is created unless one with the same name already exists.
                Boolean caseMatch = false;

                for (Int32 indexI = 0; measure.CustomIDConfigurationList != null && indexI < measure.CustomIDConfigurationList.Count; indexI++)
                {
                    // Names are compared lower-cased and trimmed, so " Fiber ID" and "fiber id"
                    // count as duplicates and nothing is created.
                    if (measure.CustomIDConfigurationList[indexI].Name.ToLower().Trim() == field.DisplayValue.ToLower().Trim())
                    {
                        caseMatch = true;
                        break;
                    }
                }

                if (!caseMatch && measure.CustomIDConfigurationList != null)
                {
                    CreateNewCustomIdConfiguration(measure, field, fieldName);
                }
            }

            // The Identifiers group is replaced by a fresh build from the changed measure, so the
            // displayed fields reflect the new names, values and increment settings.
            measurement.MeasurementData[Ralsanex.FastReporter.Common.Properties.Resources.Identification].GroupsList[Ralsanex.FastReporter.Common.Properties.Resources.Identifiers] = BuildCustomIdentifier(measure, Utilities.GetMeasurementIdByMeasurement(measurement));
            // Locations is recomputed after the measure changes, because it is derived from the
            // measurement's data.
            measurement.MeasurementWindowInfo.PlugSpecificFields["Locations"].Value = CommonIdentification.GetLocations(measurement);
            // Identifier matching is rerun last, after the group and Locations have been updated.
            CommonIdentification.UpdateMatchingIdentifiers(measurement, matchingService, true, false);
        }

        /// <summary>
        /// Creates and adds a new CustomIdConfiguration based on the specified Custom Identifier
        /// </summary>
        /// <param name="cmax2Measure">The Measure</param>
        /// <param name="field">The Custom Identifier field as a Field from FastReporter</param>
        /// <param name="customIdentifierFieldIndex">The Custom Identifier field index (the field name)</param>
        private static void CreateNewCustomIdConfiguration(Measure cmax2Measure, Field field, String customIdentifierFieldIndex)
        {
            // Adds a configuration and a paired identifier for a slot that had none, both using
            // the field-name suffix as Level.
            CustomIDConfiguration cmax2CustomIdentifierConfiguration = new CustomIDConfiguration();
            // Convert.ToInt16 throws if the suffix is not numeric or is outside the Int16 range.
            cmax2CustomIdentifierConfiguration.Level = Convert.ToInt16(customIdentifierFieldIndex);
            cmax2CustomIdentifierConfiguration.Name = field.DisplayValue;
            cmax2CustomIdentifierConfiguration.Value = String.Empty;
            // New configurations start with the same 1 to 64, step 1 defaults the builders use for
            // unpaired identifiers.
            cmax2CustomIdentifierConfiguration.IncrementStart = 1;
            cmax2CustomIdentifierConfiguration.IncrementStop = 64;
            cmax2CustomIdentifierConfiguration.IncrementStep = 1;
            cmax2Measure.CustomIDConfigurationList.Add(cmax2CustomIdentifierConfiguration);

            // The paired identifier gets the same Level and name so that later value edits locate
            // it by level. Its Value is left unset.
            CustomID cmax2CustomIdentifier = new CustomID();
            Int32 customIdentifierFieldIndexNum = Convert.ToInt32(customIdentifierFieldIndex);
            cmax2CustomIdentifier.Level = customIdentifierFieldIndexNum;
            cmax2CustomIdentifier.Name = field.DisplayValue;
            cmax2Measure.CustomIDList.Add(cmax2CustomIdentifier);
        }

        /// <summary>
        /// Update Measurement Custom Identifier
        /// </summary>
        /// <param name="field">Ralsanex.FastReporter.ContractLayer.Field field object</param>
        /// <param name="resourceManager">ResourceManager object</param>
        /// <param name="measurement">Ralsanex.FastReporter.ContractLayer.IMeasurement measurement object</param>
        /// <param name="matchingService">Ralsanex.FastReporter.ContractLayer.IMatchingService measurement object</param>
        public static void UpdateCustomIdentifiers(Field field, ResourceManager resourceManager, IMeasurement measurement, IMatchingService matchingService)
        {
            // Overload that reads the Measure from the measurement's reader object and uses the
            // resource manager for the None text and group keys. Name and value edits also copy
            // well-known identifiers into the measure's fiber and cable data.
            Int32 levelIndex;
            String fieldName = field.Name;
            fieldName = fieldName.Replace("Identifiers", String.Empty);
            // As in the other overload, a non-numeric suffix leaves the slot index at 0.
            Int32.TryParse(fieldName, out levelIndex);
            Measure cmax2Measure = measurement.MeasurementReaderObject as Measure;

            // Requires a Measure with a CustomIDList and a configuration at the slot index;
            // otherwise only the FieldCaption fallback below can act.
            if (measurement.MeasurementReaderObject != null && cmax2Measure != null 
                && cmax2Measure.CustomIDList != null && cmax2Measure.CustomIDConfigurationList.Count > levelIndex)
            {
                switch (field.Caption)
                {
                    case "FieldCaption":
                        if (field.DisplayValue == String.Empty)
                        {
                            // The level is captured before the name is blanked and is used to find
                            // the identifier to clear.
                            Int32 level = cmax2Measure.CustomIDConfigurationList[levelIndex].Level;
                            cmax2Measure.CustomIDConfigurationList[levelIndex].Name = String.Empty;

                            if (cmax2Measure.CustomIDList != null && cmax2Measure.CustomIDList.Count > 0)
                            {
                                foreach (CustomID customId in cmax2Measure.CustomIDList)
                                {
                                    FipModels.FipCustomID fipCustomId = customId as FipModels.FipCustomID;
                                    FipModels.FipCustomIDConfiguration fipCustomIdConfiguration = cmax2Measure.CustomIDConfigurationList[levelIndex] as FipModels.FipCustomIDConfiguration;

                                    // The identifier is cleared when its Level is above zero and
                                    // equals the configuration's Level, or when both are FIP
                                    // models with the same OriginalField. Only the first match is
                                    // cleared.
                                    if ((customId.Level > 0 && customId.Level == level) || 
                                        (fipCustomId != null && fipCustomIdConfiguration != null && fipCustomId.OriginalField == fipCustomIdConfiguration.OriginalField))
                                    {
                                        customId.Name = String.Empty;
                                        customId.Value = String.Empty;
                                        break;
                                    }
                                }
                            }
                        }
                        else
                        {                            
                            // None is recognised either as the exact localized resource string or
                            // as "none" in any letter case.
                            if (field.DisplayValue == resourceManager.GetString("None") || field.DisplayValue.ToLower().Equals("None".ToLower()))
                            {
                                cmax2Measure.CustomIDConfigurationList[levelIndex].Name = field.DisplayValue;
                                // Besides the configuration, the identifier at the same list
                                // position is renamed too, provided the list is long enough.
                                if (cmax2Measure.CustomIDList.Count > levelIndex)
                                {
                                    cmax2Measure.CustomIDList[levelIndex].Name = field.DisplayValue;
                                }
                            }
                            else
                            {
                                cmax2Measure.CustomIDConfigurationList[levelIndex].Name = field.DisplayValue;
                                Boolean customIdNameUpdated = false;

                                if (cmax2Measure.CustomIDList != null && cmax2Measure.CustomIDList.Count > 0)
                                {
                                    foreach (CustomID customIdentifier in cmax2Measure.CustomIDList)
                                    {
                                        FipModels.FipCustomID fipCustomId = customIdentifier as FipModels.FipCustomID;
                                        FipModels.FipCustomIDConfiguration fipCustomIdConfiguration = cmax2Measure.CustomIDConfigurationList[levelIndex] as FipModels.FipCustomIDConfiguration;

                                        // The same pairing rule as in the clearing branch picks
                                        // the identifier to rename.
                                        if ((customIdentifier.Level > 0 && customIdentifier.Level == cmax2Measure.CustomIDConfigurationList[levelIndex].Level) ||
                                            (fipCustomId != null && fipCustomIdConfiguration != null && fipCustomId.OriginalField == fipCustomIdConfiguration.OriginalField))
                                        {
                                            customIdentifier.Name = field.DisplayValue;
                                            customIdNameUpdated = true;

                                            // The renamed identifier's existing value is pushed
                                            // into the measure's fiber or cable data when the new
                                            // name is a recognised one. Renaming an identifier to
                                            // "Fiber ID" thus copies its value into
                                            // FiberInformation.Id.
                                            updateMeasureDataOnCustomIdentifierChanged(measurement.MeasurementReaderObject as Measure, resourceManager, customIdentifier);
                                            break;
                                        }
                                    }

                                    if (!customIdNameUpdated)
                                    {
                                        // The fallback identifier takes the slot position as Level
                                        // and the configuration's Value, as in the other overload.
                                        CustomID customIdentifier = new CustomID();
                                        customIdentifier.Level = levelIndex;
                                        customIdentifier.Value = cmax2Measure.CustomIDConfigurationList[levelIndex].Value;
                                        customIdentifier.Name = field.DisplayValue;
                                        cmax2Measure.CustomIDList.Add(customIdentifier);
                                    }
                                }
                            }
                        }

                        break;
                    case "Value":
                        Boolean isMatchingCustomIdFound = false;
                        if (cmax2Measure.CustomIDList != null && cmax2Measure.CustomIDList.Count > 0)
                        {
                            foreach (CustomID customIdentifier in cmax2Measure.CustomIDList)
                            {
                                FipModels.FipCustomID fipCustomId = customIdentifier as FipModels.FipCustomID;
                                FipModels.FipCustomIDConfiguration fipCustomIdConfiguration = cmax2Measure.CustomIDConfigurationList[levelIndex] as FipModels.FipCustomIDConfiguration;

                                // A value edit uses the same Level-or-OriginalField pairing, and
                                // only the first match is updated.
                                if ((customIdentifier.Level > 0 && customIdentifier.Level == cmax2Measure.CustomIDConfigurationList[levelIndex].Level) ||
                                    (fipCustomId != null && fipCustomIdConfiguration != null && fipCustomId.OriginalField == fipCustomIdConfiguration.OriginalField))
                                {
                                    customIdentifier.Value = field.DisplayValue;
                                    isMatchingCustomIdFound = true;

                                    // After storing the value, it is mirrored into the matching
                                    // measure property when the identifier's name is recognised.
                                    updateMeasureDataOnCustomIdentifierChanged(measurement.MeasurementReaderObject as Measure, resourceManager, customIdentifier);
                                    break;
                                }
                            }
                        }
                        
                        // A value with no paired identifier becomes a new nameless identifier
                        // whose Level is the numeric field-name suffix. No mirroring happens for
                        // it.
                        if (!isMatchingCustomIdFound)
                        {
                            CustomID customIdentifier = new CustomID();
                            Int32 customIdentifierFieldIndex = Convert.ToInt32(fieldName);
                            customIdentifier.Level = customIdentifierFieldIndex;
                            customIdentifier.Value = field.DisplayValue;
                            (measurement.MeasurementReaderObject as Measure).CustomIDList.Add(customIdentifier);
                        }

                        break;
                    case "Auto Increment":
                        cmax2Measure.CustomIDConfigurationList[levelIndex].AutoIncrement = Convert.ToBoolean(field.DisplayValue);
                        break;
                    case "Start":
                        Int16 startValue = Convert.ToInt16(field.DisplayValue);
                        // Start must differ from the stop and lie at least one step away from it,
                        // or the edit is dropped and the old start stays.
                        Int32 tempValueStart = Math.Abs(startValue - cmax2Measure.CustomIDConfigurationList[levelIndex].IncrementStop);

                        if (cmax2Measure.CustomIDConfigurationList[levelIndex].IncrementStop != startValue && cmax2Measure.CustomIDConfigurationList[levelIndex].IncrementStep <= tempValueStart)
                        {
                            cmax2Measure.CustomIDConfigurationList[levelIndex].IncrementStart = startValue;
                        }

                        break;
                    case "Stop":
                        Int16 stopValue = Convert.ToInt16(field.DisplayValue);
                        // Stop must differ from the start and lie at least one step away from it,
                        // or the edit is dropped and the old stop stays.
                        Int32 tempValueStop = Math.Abs(stopValue - cmax2Measure.CustomIDConfigurationList[levelIndex].IncrementStart);

                        if (cmax2Measure.CustomIDConfigurationList[levelIndex].IncrementStart != stopValue && cmax2Measure.CustomIDConfigurationList[levelIndex].IncrementStep <= tempValueStop)
                        {
                            cmax2Measure.CustomIDConfigurationList[levelIndex].IncrementStop = stopValue;
                        }

                        break;
                    case "Step":
                        Int16 stepValue = Convert.ToInt16(field.DisplayValue);
                        // The step may not exceed the range width; with start 5 and stop 20, steps
                        // up to 15 are kept.
                        Int32 tempValueStep = Math.Abs(cmax2Measure.CustomIDConfigurationList[levelIndex].IncrementStart - cmax2Measure.CustomIDConfigurationList[levelIndex].IncrementStop);

                        if (stepValue <= tempValueStep)
                        {
                            cmax2Measure.CustomIDConfigurationList[levelIndex].IncrementStep = (Int16)stepValue;
                        }

                        break;
                    default:
                        break;
                }
            }
            else if (field.Caption == "FieldCaption")
            {
                Boolean caseMatch = false;

                // Looks for an existing configuration with the same name, compared lower-cased and
                // trimmed, before creating one for the out-of-range slot.
                for (Int32 indexI = 0; indexI < cmax2Measure.CustomIDConfigurationList.Count; indexI++)
                {
                    if (cmax2Measure.CustomIDConfigurationList[indexI].Name.ToLower().Trim() == field.DisplayValue.ToLower().Trim())
                    {
                        caseMatch = true;
                        break;
                    }
                }

                if (!caseMatch)
                {
                    CreateNewCustomIdConfiguration(cmax2Measure, field, fieldName);
                }
            }

            // The group is rebuilt through the private builder and stored under keys looked up
            // from the resource manager, then Locations and matching are refreshed as in the other
            // overload.
            measurement.MeasurementData[resourceManager.GetString("Identification")].GroupsList[resourceManager.GetString("Identifiers")] = BuildCustomIdentifier(measurement, resourceManager, Utilities.GetMeasurementIdByMeasurement(measurement));
            measurement.MeasurementWindowInfo.PlugSpecificFields["Locations"].Value = CommonIdentification.GetLocations(measurement);
            CommonIdentification.UpdateMatchingIdentifiers(measurement, matchingService, true, false);
        }

        /// <summary>
        /// Updates the equivalent field in Measurement Data based on the specified CustomId changed
        /// </summary>
        /// <param name="cmax2Measure">The Measure</param>
        /// <param name="resourceManager">The ResourceManager for localization</param>
        /// <param name="customid">The CustomId</param>
        private static void updateMeasureDataOnCustomIdentifierChanged(Measure cmax2Measure, ResourceManager resourceManager, CustomID customid)
        {
            // Names are compared lower-cased against both the localized resource text and an
            // English literal. Branches are tested in order and only the first match applies;
            // unrecognised names change nothing.
            if (customid.Name.ToLower() == Ralsanex.FastReporter.Common.Properties.Resources.FiberId.ToLower()
                || customid.Name.ToLower() == "fiber id")
            {
                cmax2Measure.FiberInformation.Id = customid.Value;
            }
            else if (customid.Name.ToLower() == Ralsanex.FastReporter.Common.Properties.Resources.CABLE_ID.ToLower()
                || customid.Name.ToLower() == "cable id")
            {
                cmax2Measure.CableInformation.Id = customid.Value;
            }
            else if (customid.Name.ToLower() == Ralsanex.FastReporter.Common.Properties.Resources.Location.ToLower()
                || customid.Name.ToLower() == Ralsanex.FastReporter.Common.Properties.Resources.LocationA.ToLower()
                || customid.Name.ToLower() == "location"
                || customid.Name.ToLower() == "location a")
            {
                // "Location" and "Location A" both map to LocationA, so either name updates the
                // same fiber property.
                cmax2Measure.FiberInformation.LocationA = customid.Value;
            }
            else if (customid.Name.ToLower() == Ralsanex.FastReporter.Common.Properties.Resources.LocationB.ToLower()
                || customid.Name.ToLower() == "location b")
            {
                cmax2Measure.FiberInformation.LocationB = customid.Value;
            }
            else if (customid.Name.ToLower() == Ralsanex.FastReporter.Common.Properties.Resources.ConnectorID.ToLower()
                || customid.Name.ToLower() == "connector id")
            {
                (cmax2Measure as FipModels.ICmaxMeasureInformation).ConnectorId = customid.Value;
            }
        }

        /// <summary>
        /// Set Direction for Measurement Data
        /// </summary>
        /// <param name="measure">measure</param>
        /// <param name="measurementDirection">MeasurementDirection</param>
        public static void SetDirection(Measure measure, MeasurementDirection measurementDirection)
        {
            // A null measure is ignored.
            if (measure != null)
            {
                // Missing metadata objects are created first, so the direction can always be
                // stored.
                if (measure.TestMetadata == null)
                {
                    measure.TestMetadata = new TestMetadata();
                }

                if (measure.TestMetadata.FiberInformation == null)
                {
                    measure.TestMetadata.FiberInformation = new FiberInformation();
                }

                // Only AB and BA change LocationsDirection. Any other direction leaves the stored
                // value as it was, although the metadata objects may still have been created
                // above.
                if (measurementDirection == MeasurementDirection.AB)
                {
                    measure.TestMetadata.FiberInformation.LocationsDirection = LocationsDirection.AToB;
                }
                else if (measurementDirection == MeasurementDirection.BA)
                {
                    measure.TestMetadata.FiberInformation.LocationsDirection = LocationsDirection.BToA;
                }
            }
        }
        #endregion // Methods
    }
}
