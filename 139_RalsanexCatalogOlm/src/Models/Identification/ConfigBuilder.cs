/*
 * Builds the auto-naming field lists that identify acquisitions. A "next" list (Id 1) describes
 * how the coming acquisition will be named, and a "current" list (Id 2) holds one field list per
 * measurement object. Field sets come from AutoNamingFieldsDictionary instances made by
 * CreateDictionary; the four next-acquisition variants are built once in the constructor and
 * chosen by GetNextDictionary from the loopback, bidir and MPO flags. SetDefaultConfiguration and
 * ValidateNextConfigWithTestParameters bring an existing list in line with the requested test
 * type, rebuilding it and carrying user settings over by field ID when it no longer fits, so
 * callers must use the list they return.
 */
using System.Collections.Generic;
using System.Linq;
using Ralsanex.Catalog.Optical;
using Ralsanex.Catalog.Optical.Model.AutoNaming;
using Ralsanex.Kernos.Optical;
using Ralsanex.Otdr.Globalization.Properties;
using OpticalResources = Ralsanex.Catalog.Optical.Properties.Resources;

namespace Ralsanex.Catalog.Olm.Models.Identification
{
    /// <summary>
    /// Id 1 marks a next-acquisition list and Id 2 a current-acquisition list;
    /// SetDefaultConfiguration and TranslateConfigList branch on these two values.
    /// </summary>
    public class ConfigBuilder
    {
        /// <summary>
        /// Next-acquisition field set used when none of loopback, bidir or MPO is set.
        /// </summary>
        private readonly AutoNamingFieldsDictionary nextDictionary;
        /// <summary>
        /// Next-acquisition field set for loopback tests; GetNextDictionary picks it whenever
        /// loopback is true, whatever the other flags are.
        /// </summary>
        private readonly AutoNamingFieldsDictionary nextDictionaryForLoopback;
        /// <summary>
        /// Next-acquisition field set for bidirectional tests that are not loopback.
        /// </summary>
        private readonly AutoNamingFieldsDictionary nextDictionaryForBidir;
        /// <summary>
        /// Next-acquisition field set for MPO tests that are neither loopback nor bidirectional.
        /// </summary>
        private readonly AutoNamingFieldsDictionary nextDictionaryForMpo;
        /// <summary>
        /// Choices offered for the names of the five custom ID slots; CreateDictionary passes this
        /// same list to every slot of every dictionary.
        /// </summary>
        private readonly List<object> customNameList;

        public ConfigBuilder()
        {
            // Built before the dictionaries because CreateDictionary reads customNameList; with
            // these lines reversed every custom slot would receive null.
            customNameList = CreateCustomNameList();
            // No custom ID list is given here, so the slots of the next dictionaries take the
            // cable and fiber defaults; current dictionaries are built per object in
            // CreateCurrentConfig instead.
            nextDictionary = CreateDictionary(next: true, loopback: false, bidir: false, mpo: false);
            nextDictionaryForLoopback = CreateDictionary(next: true, loopback: true, bidir: false, mpo: false);
            nextDictionaryForBidir = CreateDictionary(next: true, loopback: false, bidir: true, mpo: false);
            nextDictionaryForMpo = CreateDictionary(next: true, loopback: false, bidir: false, mpo: true);
        }

        /// <summary>
        /// SaveNext in IdentificationRepository calls this to restore Id 1 and the localized name
        /// on any list before it is written.
        /// </summary>
        public void IdentifyAsNextConfig(AutoNamingCustomIDConfigurationList configurationList)
        {
            configurationList.Id = 1;
            configurationList.DisplayedName = Resources.NEXT_ACQUISITION;
        }

        /// <summary>
        /// Builds a fresh next list for the test type, with increment support and the matching file
        /// extension. It resets every field to its default through SetDefaultConfiguration, with no
        /// translation and with setDefaultOnlyOnDefaultFiled false.
        /// </summary>
        public AutoNamingCustomIDConfigurationList CreateNextConfig(bool loopback, bool bidir, bool isMpo, bool copyDirection)
        {
            var nextConfigList = new AutoNamingCustomIDConfigurationList
            {
                SupportIncrement = true,
                SupportIncrementFormatting = true,
                FileExtension = GetFileExtensionPreview(bidir, isMpo)
            };

            IdentifyAsNextConfig(nextConfigList);
            // The dictionary follows GetNextDictionary's priority of loopback, then bidir, then
            // MPO.
            ApplyDictionary(nextConfigList.AutoNamingCustomIDConfigurations, GetNextDictionary(loopback, bidir, isMpo));
            SetDefaultConfiguration(nextConfigList, false, loopback, bidir, isMpo, copyDirection, false);
            // Returns the Clone() result rather than nextConfigList itself; the as cast gives null
            // if Clone returns another type.
            return nextConfigList.Clone() as AutoNamingCustomIDConfigurationList;
        }

        /// <summary>
        /// bidir and isMpo only choose the file extension here, while each object's own loopback,
        /// bidir and MPO flags and its CustomIDList shape that object's fields. Field lists follow
        /// the order of identifiableObjects, and an empty array gives no field lists and an empty
        /// IndependantValueFields.
        /// </summary>
        public AutoNamingCustomIDConfigurationList CreateCurrentConfig(IIdentificationFacade[] identifiableObjects, bool bidir, bool isMpo, bool isSaved)
        {
            var currentConfigList = new AutoNamingCustomIDConfigurationList
            {
                Id = 2,
                DisplayedName = Resources.CURRENT_ACQUISITION,
                SupportIncrement = !isSaved,
                ReadOnlyIncrement = true,
                FileExtension = GetFileExtensionPreview(bidir, isMpo)
            };

            var indDynValues = new List<int>();

            // Cleared so that the field lists match identifiableObjects one-to-one, by index.
            currentConfigList.AutoNamingCustomIDConfigurationsLists.Clear();

            foreach (var identifiableObject in identifiableObjects)
            {
                var currentList = new List<AutoNamingCustomIDConfiguration>();
                currentConfigList.AutoNamingCustomIDConfigurationsLists.Add(currentList);

                // next: false lets the object's CustomIDList name the five custom slots and, for a
                // bidirectional object, adds the location B fields.
                var currentDictionary = CreateDictionary(next: false, identifiableObject.IsLoopbackMeasurement, identifiableObject.IsBidirectionnalMeasurement, identifiableObject.IsMpoMeasurement, identifiableObject.CustomIDList);

                ApplyDictionary(currentList, currentDictionary);

                foreach (var fieldId in currentDictionary.Fields.Keys)
                {
                    // Keeps IDs above GetAppSpecificFieldId(10000), which is where the custom
                    // slots registered as 10000 + 1 to 10000 + 5 fall. Every object yields the
                    // same slot IDs, so with three objects each ID still appears once, not three
                    // times.
                    if (fieldId > AutoNamingFieldsDictionary.GetAppSpecificFieldId(10000) && !indDynValues.Contains(fieldId))
                    {
                        indDynValues.Add(fieldId);
                    }
                }
            }

            currentConfigList.IndependantValueFields = indDynValues;

            return currentConfigList;
        }

        /// <summary>
        /// Resets a list to the defaults of the field set for the given test type and returns the
        /// list to use, which for a non-current list may be a new instance.
        /// setDefaultOnlyOnDefaultFiled picks SetDefaultFieldsConfiguration over
        /// SetDefaultConfiguration. translate acts only outside the current branch, and
        /// copyDirection matters only when a next list must be rebuilt.
        /// </summary>
        public AutoNamingCustomIDConfigurationList SetDefaultConfiguration(AutoNamingCustomIDConfigurationList configurationList, bool translate, bool loopback, bool bidir, bool isMpo, bool copyDirection,
            bool setDefaultOnlyOnDefaultFiled)
        {
            // Shadows the nextDictionary field with the dictionary chosen by the flags; both
            // branches take their defaults from it.
            var nextDictionary = GetNextDictionary(loopback, bidir, isMpo);
            if (configurationList.Id == 2)
            {
                // Direction's ReadOnlyValue and UseComboBoxInValueField are saved before defaults
                // are applied and restored after. This lets a current list keep the Direction
                // behaviour CreateDictionary gave each acquisition (read-only text for loopback or
                // bidir, a combo otherwise) instead of the one in the next dictionary.
                bool? currentReadOnly = null;
                bool? currentUseCombo = null;
                var currentDirectionItem = configurationList.AutoNamingCustomIDConfigurations.FirstOrDefault(c => c.ID == AutoNamingFieldsDictionary.GetAppSpecificFieldId((int)OlmAutoNamingField.Direction));
                if (currentDirectionItem != null)
                {
                    currentReadOnly = currentDirectionItem.ReadOnlyValue;
                    currentUseCombo = currentDirectionItem.UseComboBoxInValueField;
                }

                if (setDefaultOnlyOnDefaultFiled)
                {
                    configurationList.SetDefaultFieldsConfiguration(nextDictionary.Fields.Values.ToList());
                }
                else
                {
                    configurationList.SetDefaultConfiguration(nextDictionary.Fields.Values.ToList());
                }

                // Looked up again rather than reusing the earlier reference, since applying
                // defaults may leave a different item under the Direction ID.
                currentDirectionItem = configurationList.AutoNamingCustomIDConfigurations.FirstOrDefault(c => c.ID == AutoNamingFieldsDictionary.GetAppSpecificFieldId((int)OlmAutoNamingField.Direction));
                if (currentDirectionItem != null)
                {
                    // A null value means no Direction field existed before defaults were applied,
                    // so that setting is left as the defaults made it.
                    if (currentReadOnly.HasValue)
                    {
                        currentDirectionItem.ReadOnlyValue = currentReadOnly.Value;
                    }

                    if (currentUseCombo.HasValue)
                    {
                        currentDirectionItem.UseComboBoxInValueField = currentUseCombo.Value;
                    }
                }

                // The stored defaults of a current list never auto-increment, whatever the next
                // dictionary's defaults hold.
                foreach (var currentConfig in configurationList.AutoNamingCustomIDConfigurations)
                {
                    if (currentConfig.DefaultCustomIDConfiguration != null)
                    {
                        currentConfig.DefaultCustomIDConfiguration.AutoIncrement = false;
                    }
                }
            }
            else
            {
                // A field count that differs from the dictionary's is not repaired. A fresh next
                // list (Id 1) is returned instead, the old field settings are dropped, and
                // translate is not applied to it.
                if (configurationList.AutoNamingCustomIDConfigurations.Count != nextDictionary.Fields.Count)
                {
                    return CreateNextConfig(loopback, bidir, isMpo, copyDirection);
                }

                // The result can be a new list with the user's settings copied over; it is
                // reassigned so that the defaults, the translation and the return act on that
                // list.
                configurationList = ValidateNextConfigWithTestParameters(configurationList, loopback, bidir, isMpo, copyDirection);

                if (setDefaultOnlyOnDefaultFiled)
                {
                    configurationList.SetDefaultFieldsConfiguration(nextDictionary.Fields.Values.ToList());
                }
                else
                {
                    configurationList.SetDefaultConfiguration(nextDictionary.Fields.Values.ToList());
                }

                // Current lists never reach this step, so they are not translated here.
                if (translate)
                {
                    TranslateConfigList(configurationList);
                }
            }

            return configurationList;
        }

        /// <summary>
        /// Checks each field of the list against the next dictionary for the test type. A field ID
        /// the dictionary lacks, or a ReadOnlyValue that differs from the dictionary's, triggers a
        /// rebuild. Only the list's own fields are checked, so a list lacking some dictionary
        /// fields passes. When nothing triggers, the same instance is returned with its file
        /// extension refreshed.
        /// </summary>
        public AutoNamingCustomIDConfigurationList ValidateNextConfigWithTestParameters(AutoNamingCustomIDConfigurationList configurationList, bool loopback, bool bidir, bool isMpo, bool copyDirection)
        {
            var nextDictionary = GetNextDictionary(loopback, bidir, isMpo);
            foreach (var config in configurationList.AutoNamingCustomIDConfigurations)
            {
                // For example, a Direction field built with CreateReadOnly for a loopback test,
                // checked against the standard dictionary whose Direction is constructed with
                // false, forces a rebuild when their ReadOnlyValue differ.
                if (!nextDictionary.Fields.ContainsKey(config.ID) || nextDictionary.Fields[config.ID].ReadOnlyValue != config.ReadOnlyValue)
                {
                    // CreateNextConfig already returns a clone; this clones it once more before
                    // defaults and copied settings are applied.
                    var copiedList = CreateNextConfig(loopback, bidir, isMpo, copyDirection).Clone() as AutoNamingCustomIDConfigurationList;
                    copiedList.SetDefaultFieldsConfiguration(nextDictionary.Fields.Values.ToList());

                    // The first mismatch ends the loop, because the new list replaces the old one
                    // as a whole.
                    CopyConfig(configurationList, copiedList, copyDirection);

                    return copiedList;
                }
            }

            configurationList.FileExtension = GetFileExtensionPreview(bidir, isMpo);

            return configurationList;
        }

        /// <summary>
        /// For each field of the new list that has a field with the same ID in the old list, this
        /// copies the increment state and settings, the inclusion in file name generation, the
        /// name, the level and the increment format. Fields only in the new list keep their
        /// defaults, and fields only in the old list are dropped.
        /// </summary>
        private void CopyConfig(AutoNamingCustomIDConfigurationList configurationList, AutoNamingCustomIDConfigurationList newConfigurationList, bool copyDirection)
        {
            foreach (var newConfig in newConfigurationList.AutoNamingCustomIDConfigurations)
            {
                var existingConfig = configurationList.AutoNamingCustomIDConfigurations.FirstOrDefault(c => c.ID == newConfig.ID);
                if (existingConfig != null)
                {
                    newConfig.CurrentIncrement = existingConfig.CurrentIncrement;
                    newConfig.IncludeInFileNameGeneration = existingConfig.IncludeInFileNameGeneration;
                    newConfig.CustomIDConfiguration.AutoIncrement = existingConfig.CustomIDConfiguration.AutoIncrement;
                    newConfig.CustomIDConfiguration.IncrementStart = existingConfig.CustomIDConfiguration.IncrementStart;
                    newConfig.CustomIDConfiguration.IncrementStep = existingConfig.CustomIDConfiguration.IncrementStep;
                    newConfig.CustomIDConfiguration.IncrementStop = existingConfig.CustomIDConfiguration.IncrementStop;
                    newConfig.CustomIDConfiguration.Name = existingConfig.CustomIDConfiguration.Name;
                    newConfig.CustomIDConfiguration.Level = existingConfig.CustomIDConfiguration.Level;
                    newConfig.IncrementFormat = existingConfig.IncrementFormat;
                    // The value is copied in every case except the Direction field when
                    // copyDirection is false, which leaves the value already in the new list.
                    if (copyDirection || existingConfig.ID != AutoNamingFieldsDictionary.GetAppSpecificFieldId((int)OlmAutoNamingField.Direction))
                    {
                        newConfig.CustomIDConfiguration.Value = existingConfig.CustomIDConfiguration.Value;
                    }
                }
            }

            // The separator is copied once for the whole list, independent of any field match.
            newConfigurationList.Separator = configurationList.Separator;
        }

        /// <summary>
        /// Loopback wins over bidir, and bidir over MPO. Loopback = true with bidir = true gives
        /// the loopback dictionary; bidir = true with isMpo = true gives the bidir one.
        /// </summary>
        private AutoNamingFieldsDictionary GetNextDictionary(bool loopback, bool bidir, bool isMpo)
        {
            if (loopback)
            {
                return nextDictionaryForLoopback;
            }

            return bidir ? nextDictionaryForBidir : (isMpo ? nextDictionaryForMpo : nextDictionary);
        }

        /// <summary>
        /// Adds fields in a fixed order: the common fields, five custom slots, Direction, the
        /// custom and wavelength fields, then the read-only unit and software fields. next only
        /// controls the location B fields, and customIDList chooses between slot names from a
        /// measurement and the next-acquisition defaults.
        /// </summary>
        private AutoNamingFieldsDictionary CreateDictionary(bool next, bool loopback, bool bidir, bool mpo, CustomIDCollection customIDList = null)
        {
            var none = Resources.INVARIANT_NONE;

            var configFields = new AutoNamingFieldsDictionary(40);
            configFields.AddJobId();
            configFields.AddCompany();
            configFields.AddCustomer();
            configFields.AddOperatorA();
            configFields.AddOperatorB();
            configFields.AddComment(false);

            // With a list, slot i + 1 takes the name of the i-th CustomID. A missing entry, a null
            // entry or an empty name gives none, and entries past the fifth are ignored. A
            // two-item list, for example, names slots 10001 and 10002 and leaves 10003 to 10005 as
            // none.
            if (customIDList != null)
            {
                for (int i = 0; i < 5; i++)
                {
                    CustomID customId = null;
                    if (i < customIDList.Count)
                    {
                        customId = customIDList[i];
                    }

                    var newCustomId = AutoNamingCustomIDConfiguration.CreateDefault(customId == null || string.IsNullOrEmpty(customId.Name) ? none : customId.Name, 40);
                    configFields.AddAppSpecificConfig(10000 + i + 1, newCustomId, true, customNameList, 15);
                }
            }
            else
            {
                AutoNamingCustomIDConfiguration newCustomId1;
                AutoNamingCustomIDConfiguration newCustomId2;
                // MPO and other tests differ in which slot gets the true flag and a default value:
                // cable for MPO, fiber otherwise. The MPO fiber slot is the only slot in this
                // branch built without IncrementStop = 999.
                if (mpo)
                {
                    newCustomId1 = AutoNamingCustomIDConfiguration.CreateWithDefaultIncrement(Resources.INVARIANT_CABLE_ID, 40, true);
                    newCustomId1.CustomIDConfiguration.IncrementStop = 999;
                    newCustomId1.CustomIDConfiguration.Value = Resources.INVARIANT_CABLE;
                    newCustomId2 = AutoNamingCustomIDConfiguration.CreateWithDefaultIncrement(Resources.INVARIANT_FIBER_ID, 40, false);
                }
                else
                {
                    newCustomId1 = AutoNamingCustomIDConfiguration.CreateWithDefaultIncrement(Resources.INVARIANT_CABLE_ID, 40, false);
                    newCustomId1.CustomIDConfiguration.IncrementStop = 999;
                    newCustomId2 = AutoNamingCustomIDConfiguration.CreateWithDefaultIncrement(Resources.INVARIANT_FIBER_ID, 40, true);
                    newCustomId2.CustomIDConfiguration.IncrementStop = 999;
                    newCustomId2.CustomIDConfiguration.Value = Resources.INVARIANT_FIBER;
                }

                configFields.AddAppSpecificConfig(10000 + 1, newCustomId1, true, customNameList, 15);
                configFields.AddAppSpecificConfig(10000 + 2, newCustomId2, true, customNameList, 15);

                // Slots 3 to 5 are unnamed (none), with the same increment stop of 999.
                for (int i = 3; i <= 5; i++)
                {
                    var newCustomId = AutoNamingCustomIDConfiguration.CreateWithDefaultIncrement(none, 40, false);
                    newCustomId.CustomIDConfiguration.IncrementStop = 999;
                    configFields.AddAppSpecificConfig(10000 + i, newCustomId, true, customNameList, 15);
                }
            }

            // Loopback and bidir measurements get a read-only Direction with no combo. Other tests
            // get an editable combo offering A to B and B to A, with A to B as the default.
            AutoNamingCustomIDConfiguration directionValue;
            // Handle combo management only by acquisition
            if (loopback || bidir)
            {
                directionValue = AutoNamingCustomIDConfiguration.CreateReadOnly(OpticalResources.AutoNamingDirection);
                directionValue.UseComboBoxInValueField = false;
            }
            else
            {
                directionValue = new AutoNamingCustomIDConfiguration(new CustomIDConfiguration { Name = OpticalResources.AutoNamingDirection }, false);
                directionValue.UseComboBoxInValueField = true;
                //Init of data combobox
                directionValue.ValueFieldObjectData = new List<object>
                {
                    new TraceDirectionItems(LocationsDirection.AToB),
                    new TraceDirectionItems(LocationsDirection.BToA)
                };
                // Value holds the item's ToString() text, not the item itself.
                directionValue.CustomIDConfiguration.Value = new TraceDirectionItems(LocationsDirection.AToB).ToString();
            }

            // Direction never takes part in incrementing, whichever branch built it.
            directionValue.ReadOnlyIncrement = true;
            directionValue.SupportIncrement = false;

            configFields.AddAppSpecificConfig((int)OlmAutoNamingField.Direction, directionValue);
            configFields.AddCustom();
            configFields.AddWavelenght();

            //Add readonly custom fields
            var locationA_Model = AutoNamingCustomIDConfiguration.CreateReadOnly(Resources.LOCATION_A + " " + Resources.MODEL);
            configFields.AddAppSpecificConfig((int)OlmAutoNamingField.LocationAUnitModel, locationA_Model);
            var locationA_SerialNumber = AutoNamingCustomIDConfiguration.CreateReadOnly(Resources.LOCATION_A + " " + Resources.SERIAL_NUMBER_ABB_10);
            configFields.AddAppSpecificConfig((int)OlmAutoNamingField.LocationAUnitSerialNumber, locationA_SerialNumber);
            var locationA_CalDate = AutoNamingCustomIDConfiguration.CreateReadOnly(Resources.LOCATION_A + " " + Resources.CALIBRATION_DATE);
            configFields.AddAppSpecificConfig((int)OlmAutoNamingField.LocationAUnitCalibrationDate, locationA_CalDate);
            // Only current dictionaries of bidirectional objects contain location B fields. A
            // current bidir field list therefore has three more fields than the next bidir list.
            if (bidir && !next)
            {
                var locationB_Model = AutoNamingCustomIDConfiguration.CreateReadOnly(Resources.LOCATION_B + " " + Resources.MODEL);
                configFields.AddAppSpecificConfig((int)OlmAutoNamingField.LocationBUnitModel, locationB_Model);
                var locationB_SerialNumber = AutoNamingCustomIDConfiguration.CreateReadOnly(Resources.LOCATION_B + " " + Resources.SERIAL_NUMBER_ABB_10);
                configFields.AddAppSpecificConfig((int)OlmAutoNamingField.LocationBUnitSerialNumber, locationB_SerialNumber);
                var locationB_CalDate = AutoNamingCustomIDConfiguration.CreateReadOnly(Resources.LOCATION_B + " " + Resources.CALIBRATION_DATE);
                configFields.AddAppSpecificConfig((int)OlmAutoNamingField.LocationBUnitCalibrationDate, locationB_CalDate);
            }

            var analysisVersion = AutoNamingCustomIDConfiguration.CreateReadOnly(Resources.ANALYSIS_VERSION);
            configFields.AddAppSpecificConfig((int)OlmAutoNamingField.AnalysisSoftwareVersion, analysisVersion);

            return configFields;
        }

        /// <summary>
        /// Appends each entry in the dictionary's enumeration order without clearing the target, so
        /// a second call on the same list adds every field again.
        /// </summary>
        private void ApplyDictionary(List<AutoNamingCustomIDConfiguration> configurationList, AutoNamingFieldsDictionary dictionary)
        {
            foreach (var currentDictionnaryElement in dictionary.Fields)
            {
                configurationList.Add(currentDictionnaryElement.Value);
            }
        }

        /// <summary>
        /// Re-reads the list's display name from resources by Id, so lists with an Id other than 1
        /// or 2 keep their name. It then resets the names of selected fields to their defaults.
        /// </summary>
        private void TranslateConfigList(AutoNamingCustomIDConfigurationList configList)
        {
            // Translate list name
            switch (configList.Id)
            {
                case 1:
                    configList.DisplayedName = Resources.NEXT_ACQUISITION;
                    break;
                case 2:
                    configList.DisplayedName = Resources.CURRENT_ACQUISITION;
                    break;
            }

            // Translate from Resources items which are not already translated (ie customs items)
            foreach (var acqConfig in configList.AutoNamingCustomIDConfigurations)
            {
                // IDs from 100 up are handled apart: subtracting 100 gives the OlmAutoNamingField
                // value, and only the unit, software-version and Direction fields get their
                // default name back. Any other ID in this range keeps its name and skips the check
                // below.
                if (acqConfig.ID >= 100)
                {
                    var olmAutoNamingField = (OlmAutoNamingField)(acqConfig.ID - 100);
                    if (olmAutoNamingField is OlmAutoNamingField.LocationAUnitModel or OlmAutoNamingField.LocationAUnitSerialNumber or OlmAutoNamingField.LocationAUnitCalibrationDate or
                        OlmAutoNamingField.LocationBUnitModel or OlmAutoNamingField.LocationBUnitSerialNumber or OlmAutoNamingField.LocationBUnitCalibrationDate
                        or OlmAutoNamingField.AnalysisSoftwareVersion or OlmAutoNamingField.Direction)
                    {
                        acqConfig.CustomIDConfiguration.Name = acqConfig.DefaultCustomIDConfiguration.Name;
                    }
                    continue;
                }

                // and binds tighter than or, so this matches 0 to 5 or 11 to 12; every other field
                // below 100 keeps its current name.
                if (acqConfig.ID is >= 0 and <= 5 or >= 11 and <= 12)
                {
                    acqConfig.CustomIDConfiguration.Name = acqConfig.DefaultCustomIDConfiguration.Name;
                }
            }
        }

        /// <summary>
        /// Eleven choices, built once in the constructor and shared by all dictionaries.
        /// </summary>
        private List<object> CreateCustomNameList()
        {
            return new List<object>
            {
                Resources.INVARIANT_OLT,
                Resources.INVARIANT_ONT,
                Resources.INVARIANT_FDH,
                Resources.INVARIANT_DROP_TERMINAL,
                Resources.INVARIANT_SPLITTER,
                Resources.INVARIANT_CABLE_ID,
                Resources.INVARIANT_FIBER_ID,
                Resources.INVARIANT_LOCATION,
                Resources.INVARIANT_LOCATION_A,
                Resources.INVARIANT_LOCATION_B,
                Resources.NONE
            };
        }

        /// <summary>
        /// Bidir takes precedence over MPO, and loopback has no extension of its own, so a loopback
        /// test gets the standard extension unless bidir or MPO is also set. The standard case
        /// reads FileExtensionWithPoint from a new OlmStandardMeasurementTest.
        /// </summary>
        private string GetFileExtensionPreview(bool bidir, bool mpo)
        {
            if (bidir)
            {
                return Resources.INVARIANT_IOLM_BIDIR_EXTENSION_WITH_POINT;
            }
            if (mpo)
            {
                return Resources.INVARIANT_IOLM_MPO_EXTENSION_WITH_POINT;
            }
            return new OlmStandardMeasurementTest().FileExtensionWithPoint;
        }
    }
}
