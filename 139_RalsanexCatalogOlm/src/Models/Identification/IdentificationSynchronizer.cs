/*
 * Moves identification values between per-record lists of auto-naming field configurations and
 * identification objects, and aligns those field settings with a reference configuration list.
 * GetCurrent copies each object's properties and custom IDs into the field list at the same index,
 * and Save reads the edited fields back and rebuilds the object's custom-ID collections.
 * Synchronize and SynchronizeBidirFields copy filename-generation settings from the reference list
 * through CopyConfig, matching fields by ID. Fields are found by ID, either a raw number or an
 * application-specific ID from AutoNamingFieldsDictionary, and a field missing from a list is
 * skipped rather than treated as an error.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ralsanex.Catalog.Optical.Model.AutoNaming;
using Ralsanex.Kernos.Optical;

namespace Ralsanex.Catalog.Olm.Models.Identification
{
    public class IdentificationSynchronizer
    {
        /// <summary>
        /// For every per-record field list, the entry with ID 5 (the field GetCurrent fills from
        /// Comment) is kept out of filename generation: its include flag becomes read-only and is
        /// switched off. Lists without that entry are left as they are.
        /// </summary>
        public void UpdateSupportProperties(AutoNamingCustomIDConfigurationList configList)
        {
            foreach(List<AutoNamingCustomIDConfiguration> autoNamingCustomIdConfiguration in configList.AutoNamingCustomIDConfigurationsLists)
            {
                AutoNamingCustomIDConfiguration autoNamingCustomIdCfg = autoNamingCustomIdConfiguration.FirstOrDefault(c => c.ID == 5);
                if(autoNamingCustomIdCfg != null)
                {
                    autoNamingCustomIdCfg.ReadOnlyIncludeInFilename = true;
                    autoNamingCustomIdCfg.IncludeInFileNameGeneration = false;
                }
            }
        }

        /// <summary>
        /// Overwrites the separator and the filename-generation settings of every field in every
        /// per-record list with those of the same-ID field in the reference list's flat collection.
        /// If either list is null, nothing changes. A field with no counterpart in the reference
        /// keeps its settings, because CopyConfig returns when the reference entry is null.
        /// </summary>
        public void Synchronize(AutoNamingCustomIDConfigurationList configList, AutoNamingCustomIDConfigurationList refConfigList)
        {
            if(configList == null || refConfigList == null)
                return;
            configList.Separator = refConfigList.Separator;
            // Auto-increment is copied only when the target list's Id is 2; for any other list
            // CopyConfig leaves each field's AutoIncrement as it was.
            var copyAutoIncrement = configList.Id == 2;
            foreach(List<AutoNamingCustomIDConfiguration> autoNamingCustomIdConfiguration in configList.AutoNamingCustomIDConfigurationsLists)
            {
                foreach(AutoNamingCustomIDConfiguration config in autoNamingCustomIdConfiguration)
                {
                    CopyConfig(config, refConfigList.AutoNamingCustomIDConfigurations.FirstOrDefault(c => c.ID == config.ID), copyAutoIncrement);
                }
            }
        }

        /// <summary>
        /// Handles the three location-B unit fields (model, serial number, calibration date) in
        /// each per-record list. Each one found is passed to SetDefaultConfiguration with itself as
        /// the argument; then, if a reference list is given, it takes its settings from the same-ID
        /// reference field. Afterwards every other field whose Level collides with another field's
        /// Level is moved past the current maximum. A null configList does nothing, and a null
        /// refConfigList only skips the copy step.
        /// </summary>
        public void SynchronizeBidirFields(AutoNamingCustomIDConfigurationList configList, AutoNamingCustomIDConfigurationList refConfigList)
        {
            if(configList == null)
                return;
            var copyAutoIncrement = configList.Id == 2;
            foreach(List<AutoNamingCustomIDConfiguration> autoNamingCustomIdConfiguration in configList.AutoNamingCustomIDConfigurationsLists)
            {
                AutoNamingCustomIDConfiguration locationBUnitModel = 
                    autoNamingCustomIdConfiguration.FirstOrDefault(c =>
                        c.ID == AutoNamingFieldsDictionary.GetAppSpecificFieldId((int)OlmAutoNamingField.LocationBUnitModel));
                if(locationBUnitModel != null)
                {
                    locationBUnitModel.SetDefaultConfiguration(locationBUnitModel);
                }
                AutoNamingCustomIDConfiguration locationBUnitSerialNumber = 
                    autoNamingCustomIdConfiguration.FirstOrDefault(c =>
                        c.ID == AutoNamingFieldsDictionary.GetAppSpecificFieldId((int)OlmAutoNamingField.LocationBUnitSerialNumber));
                if(locationBUnitSerialNumber != null)
                {
                    locationBUnitSerialNumber.SetDefaultConfiguration(locationBUnitSerialNumber);
                }
                AutoNamingCustomIDConfiguration locationBUnitCalibrationDate = 
                    autoNamingCustomIdConfiguration.FirstOrDefault(c =>
                        c.ID == AutoNamingFieldsDictionary.GetAppSpecificFieldId((int)OlmAutoNamingField.LocationBUnitCalibrationDate));
                if(locationBUnitCalibrationDate != null)
                {
                    locationBUnitCalibrationDate.SetDefaultConfiguration(locationBUnitCalibrationDate);
                }
                // The defaults are applied before the copy, so when the reference has a matching
                // field its settings win over the defaults.
                if(refConfigList != null)
                {
                    if(locationBUnitModel != null)
                    {
                        this.CopyConfig(locationBUnitModel,
                            refConfigList.AutoNamingCustomIDConfigurations.FirstOrDefault(c => c.ID == locationBUnitModel.ID),
                            copyAutoIncrement);
                    }
                    if(locationBUnitSerialNumber != null)
                    {
                        this.CopyConfig(locationBUnitSerialNumber,
                            refConfigList.AutoNamingCustomIDConfigurations.FirstOrDefault(c => c.ID == locationBUnitSerialNumber.ID),
                            copyAutoIncrement);
                    }
                    if(locationBUnitCalibrationDate != null)
                    {
                        this.CopyConfig(locationBUnitCalibrationDate,
                            refConfigList.AutoNamingCustomIDConfigurations.FirstOrDefault(c => c.ID == locationBUnitCalibrationDate.ID),
                            copyAutoIncrement);
                    }
                }
                // Max is recomputed for each field, so moved fields stack upward. Example: fields
                // X, Y, Z with levels 1, 1, 2 give X level 3 (max 2 + 1); Y then collides with
                // nothing and stays at 1, and Z stays at 2.
                foreach(AutoNamingCustomIDConfiguration config in autoNamingCustomIdConfiguration)
                {
                    // The location-B fields are never moved but still count in the collision
                    // check, so another field that shares a B field's level is the one that gets
                    // shifted.
                    if(config != locationBUnitModel && config != locationBUnitSerialNumber 
                        && config != locationBUnitCalibrationDate
                        && autoNamingCustomIdConfiguration.Any(c => c.ID != config.ID && (c.CustomIDConfiguration).Level == (config.CustomIDConfiguration).Level))
                    {
                        (config.CustomIDConfiguration).Level = autoNamingCustomIdConfiguration.Max(c => (c.CustomIDConfiguration).Level) + 1;
                    }
                }
            }
        }

        /// <summary>
        /// Copies the include-in-filename flag, the increment start, stop and step, and the level
        /// from refConfig onto config, and AutoIncrement only when copyAutoIncrement is set. It
        /// returns without change when either argument is null, which is how callers handle a field
        /// missing from the reference list.
        /// </summary>
        private void CopyConfig(AutoNamingCustomIDConfiguration config, AutoNamingCustomIDConfiguration refConfig, bool copyAutoIncrement)
        {
            if(config == null || refConfig == null)
                return;
            config.IncludeInFileNameGeneration = refConfig.IncludeInFileNameGeneration;
            config.CustomIDConfiguration.IncrementStart = refConfig.CustomIDConfiguration.IncrementStart;
            config.CustomIDConfiguration.IncrementStop = refConfig.CustomIDConfiguration.IncrementStop;
            config.CustomIDConfiguration.IncrementStep = refConfig.CustomIDConfiguration.IncrementStep;
            (config.CustomIDConfiguration).Level = (refConfig.CustomIDConfiguration).Level;
            if(copyAutoIncrement)
            {
                config.CustomIDConfiguration.AutoIncrement = refConfig.CustomIDConfiguration.AutoIncrement;
            }
        }

        /// <summary>
        /// Fills each per-record field list with the current values of the identification object at
        /// the same index, and returns the same list instance it was given. Objects and lists are
        /// paired by position, and the loop stops at the shorter of the two, so extra objects or
        /// extra lists are not touched. Fields 0 to 5, 11 and 12 are looked up by raw ID, while the
        /// direction, unit and software-version fields go through ApplyCustomValue to get their
        /// application-specific IDs.
        /// </summary>
        public AutoNamingCustomIDConfigurationList GetCurrent(IIdentificationFacade[] identifiableObjects, 
            AutoNamingCustomIDConfigurationList configList)
        {
            if(identifiableObjects == null)
                throw new ArgumentNullException("identifiableObject");
            for(int i = 0; i < identifiableObjects.Length && i < configList.AutoNamingCustomIDConfigurationsLists.Count; i++)
            {
                List<AutoNamingCustomIDConfiguration> itemConfigList = configList.AutoNamingCustomIDConfigurationsLists[i];
                IIdentificationFacade identifiableObject = identifiableObjects[i];
                this.ApplyValue(itemConfigList, 0, identifiableObject.JobId);
                this.ApplyValue(itemConfigList, 1, identifiableObject.Company);
                this.ApplyValue(itemConfigList, 2, identifiableObject.Customer);
                this.ApplyCustomValue(itemConfigList, OlmAutoNamingField.Direction, identifiableObject.Direction);
                this.ApplyValue(itemConfigList, 3, identifiableObject.OperatorA);
                this.ApplyValue(itemConfigList, 4, identifiableObject.OperatorB);
                this.ApplyValue(itemConfigList, 5, identifiableObject.Comment);
                if(identifiableObject.CustomIDList != null)
                {
                    // Custom IDs are numbered from 1 up to the object's custom-ID count. For each
                    // number, the matching custom-ID field takes the value of the object's custom
                    // ID with the field's name, or an empty string if the object has none by that
                    // name.
                    for(int j = 1; j <= identifiableObject.CustomIDList.Count; j++)
                    {
                        ApplyCustomIDValue(itemConfigList, j, identifiableObject);
                    }
                }
                // The filename is kept among the object's custom IDs under the invariant filename
                // name rather than as a property; if that entry is absent, field 11 gets an empty
                // string.
                CustomID filenameCustomId = identifiableObject.GetCustomID(Ralsanex.Otdr.Globalization.Properties.Resources.INVARIANT_CUSTOM_FILENAME);
                this.ApplyValue(itemConfigList, 11,
                    filenameCustomId==null? string.Empty : filenameCustomId.Value);
                this.ApplyValue(itemConfigList, 12, identifiableObject.Wavelengths);
                this.ApplyCustomValue(itemConfigList, OlmAutoNamingField.LocationAUnitCalibrationDate, identifiableObject.LocationAUnitCalibrationDate);
                this.ApplyCustomValue(itemConfigList, OlmAutoNamingField.LocationAUnitModel, identifiableObject.LocationAUnitModel);
                this.ApplyCustomValue(itemConfigList, OlmAutoNamingField.LocationAUnitSerialNumber, identifiableObject.LocationAUnitSerialNumber);
                this.ApplyCustomValue(itemConfigList, OlmAutoNamingField.LocationBUnitCalibrationDate, identifiableObject.LocationBUnitCalibrationDate);
                this.ApplyCustomValue(itemConfigList, OlmAutoNamingField.LocationBUnitModel, identifiableObject.LocationBUnitModel);
                this.ApplyCustomValue(itemConfigList, OlmAutoNamingField.LocationBUnitSerialNumber, identifiableObject.LocationBUnitSerialNumber);
                this.ApplyCustomValue(itemConfigList, OlmAutoNamingField.AnalysisSoftwareVersion, identifiableObject.AnalysisSoftwareVersion);
            }
            return configList;
        }

        /// <summary>
        /// Works in the opposite direction to GetCurrent: for each pair of field list and
        /// identification object at the same index, it writes the field values back into the
        /// object's properties and replaces its custom-ID list with one rebuilt from the fields.
        /// Each object is also given a reference to the whole configList. When isSaved is true the
        /// object's CustomIDConfigurationList is kept; otherwise it is replaced with clones of the
        /// field configurations read here.
        /// </summary>
        public void Save(AutoNamingCustomIDConfigurationList configList, IIdentificationFacade[] identifiableObjects, bool isSaved)
        {
            for(int i = 0; i < configList.AutoNamingCustomIDConfigurationsLists.Count && i < identifiableObjects.Length; i++)
            {
                List<AutoNamingCustomIDConfiguration> itemConfigList = configList.AutoNamingCustomIDConfigurationsLists[i];
                IIdentificationFacade identifiableObject = null;
                // When there are more field lists than records, the extra lists are left
                // untouched.
                if(i < identifiableObjects.Length)
                {
                    identifiableObject = identifiableObjects[i];
                    identifiableObject.AutonamingCustomIDConfigurationList = configList;
                }
                // A field missing from the list yields null through GetValue, so the matching
                // property is set to null rather than kept.
                identifiableObject.JobId = GetValue(itemConfigList, 0);
                identifiableObject.Company = GetValue(itemConfigList, 1);
                identifiableObject.Customer = GetValue(itemConfigList, 2);
                identifiableObject.OperatorA = GetValue(itemConfigList, 3);
                identifiableObject.OperatorB = GetValue(itemConfigList, 4);
                identifiableObject.Comment = GetValue(itemConfigList, 5);
                identifiableObject.Direction = GetCustomValue(itemConfigList, OlmAutoNamingField.Direction);
                CustomIDCollection identificationCustomIDCollection = new CustomIDCollection();
                CustomIDConfigurationCollection identificationCustomIDConfigurationCollection = new CustomIDConfigurationCollection();
                // Unlike GetCurrent, which follows the object's own custom-ID count, this reads
                // exactly custom-ID fields 1 to 5 and skips any that are not in the list.
                for(int j = 1; j <= 5; j++)
                {
                    AutoNamingCustomIDConfiguration autoNamingCustomIDConfiguration = this.FindCustomIDConfig(itemConfigList, j);
                    if(autoNamingCustomIDConfiguration != null)
                    {
                        var value = GetValue(autoNamingCustomIDConfiguration);
                        identificationCustomIDCollection.Add(new CustomID
                                                             {
                                                                 Name = autoNamingCustomIDConfiguration.CustomIDConfiguration.Name,
                                                                 Value = value,
                                                                 Level = autoNamingCustomIDConfiguration.CustomIDConfiguration.Level
                                                             });
                        // Clones of each found field's configuration are collected for
                        // CustomIDConfigurationList, which is assigned only when isSaved is false.
                        var configCopy = autoNamingCustomIDConfiguration.CustomIDConfiguration.Clone() as CustomIDConfiguration;
                        identificationCustomIDConfigurationCollection.Add(configCopy);
                    }
                }
                // Field 11 holds the filename. Its CustomIDConfiguration.Value is stored directly,
                // not through GetValue, as a custom ID under the invariant filename name, which is
                // the name GetCurrent reads it back from.
                AutoNamingCustomIDConfiguration autoNamingFilenameCustomIDConfiguration = FindConfig(itemConfigList, 11);
                if(autoNamingFilenameCustomIDConfiguration != null)
                {
                    identificationCustomIDCollection.Add(new CustomID
                    {
                        Name = Ralsanex.Otdr.Globalization.Properties.Resources.INVARIANT_CUSTOM_FILENAME,
                        Value = autoNamingFilenameCustomIDConfiguration.CustomIDConfiguration.Value,
                        Level = autoNamingFilenameCustomIDConfiguration.CustomIDConfiguration.Level
                    });
                    identificationCustomIDConfigurationCollection.Add(autoNamingFilenameCustomIDConfiguration.CustomIDConfiguration.Clone() as CustomIDConfiguration);
                }
                // The object's custom-ID list is replaced as a whole, so any custom ID the object
                // had that is not among fields 1 to 5 or the filename is dropped.
                identifiableObject.CustomIDList = (identificationCustomIDCollection);
                if(!isSaved)
                    identifiableObject.CustomIDConfigurationList = identificationCustomIDConfigurationCollection;
                
            }
        }

        /// <summary>
        /// Turns an OLM field enum value into its application-specific ID and sets that field's
        /// value; it does nothing when the list lacks the field.
        /// </summary>
        private void ApplyCustomValue(List<AutoNamingCustomIDConfiguration> configList, OlmAutoNamingField olmField, string value)
        {
            var id = AutoNamingFieldsDictionary.GetAppSpecificFieldId((int) olmField);
            ApplyValue(configList, id, value);
        }

        /// <summary>
        /// Sets the configuration Value of the first field with the given ID. A missing field is
        /// ignored, so callers can apply every value without checking which fields a list contains.
        /// </summary>
        private void ApplyValue(List<AutoNamingCustomIDConfiguration> configList, int fieldId, string value)
        {
            AutoNamingCustomIDConfiguration config = this.FindConfig(configList, fieldId);
            if(config == null)
            {
                return;
            }
            config.CustomIDConfiguration.Value = value;
        }

        /// <summary>
        /// Fills custom-ID field number customIDNumber from the object's custom ID whose name
        /// equals the field's configured name, using an empty string when the object has no such
        /// custom ID.
        /// </summary>
        private void ApplyCustomIDValue(List<AutoNamingCustomIDConfiguration> configList, int customIDNumber, IIdentificationFacade identifiableObject)
        {
            AutoNamingCustomIDConfiguration config = this.FindCustomIDConfig(configList, customIDNumber);
            if(config == null)
            {
                return;
            }
            CustomID inspectionCustomId = identifiableObject.GetCustomID(config.CustomIDConfiguration.Name);
            config.CustomIDConfiguration.Value = inspectionCustomId==null? string.Empty : inspectionCustomId.Value;
  
        }

        private string GetCustomValue(List<AutoNamingCustomIDConfiguration> configList, OlmAutoNamingField olmField)
        {
            var id = AutoNamingFieldsDictionary.GetAppSpecificFieldId((int) olmField);
            return GetValue(configList, id);
        }

        private string GetValue(List<AutoNamingCustomIDConfiguration> configList, int fieldId)
        {
            return GetValue(this.FindConfig(configList, fieldId));
        }

        /// <summary>
        /// Returns null for a missing field; otherwise the value comes from the field's own
        /// GetValue(true, false).
        /// </summary>
        private string GetValue(AutoNamingCustomIDConfiguration config)
        {
            if(config == null)
            {
                return null;
            }
            return config.GetValue(true, false);
        }

        /// <summary>
        /// Custom-ID fields are numbered relative to OlmAutoNamingField.CustomID: number n maps to
        /// the application-specific ID of (int)CustomID + n, so custom ID 1 is the enum position
        /// right after CustomID.
        /// </summary>
        private AutoNamingCustomIDConfiguration FindCustomIDConfig(List<AutoNamingCustomIDConfiguration> configList, int customIDNumber)
        {
            var id = AutoNamingFieldsDictionary.GetAppSpecificFieldId((int) OlmAutoNamingField.CustomID + customIDNumber);
            return this.FindConfig(configList, id);
        }

        /// <summary>
        /// Returns the first field with the ID, or null when the list has none; any later duplicate
        /// is never returned.
        /// </summary>
        private AutoNamingCustomIDConfiguration FindConfig(List<AutoNamingCustomIDConfiguration> configList, int fieldId)
        {
            return configList.FirstOrDefault(x => x.ID == fieldId);
        }
    }
}
