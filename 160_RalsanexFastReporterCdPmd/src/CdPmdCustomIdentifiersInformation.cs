/*
 * Builds and edits the five custom identifier fields stored in a SedaData object.
 * BuildCustomIdentifiers first makes sure CustomIDList exists, seeding it from cable and fiber
 * info when absent, and that it holds location A and B entries. It then produces five editable
 * fields, showing a None caption for missing or unnamed slots. The SedaData overload of
 * UpdateCustomIdentifiers writes an edited caption or value into the slot named by the field, pads
 * the list as needed, and mirrors location slots into FiberInformation. The IMeasurement overload
 * updates the measurement data and refreshes its Identifiers summary.
 */
using System.Linq;
using Utilities = Ralsanex.FastReporter.Common.Utilities;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.CdPmd.Properties;
using Ralsanex.Seda;
using BaseResources = Ralsanex.FastReporter.Common.Properties.Resources;

namespace Ralsanex.FastReporter.CdPmd
{
    internal static class CdPmdCustomIdentifiersInformation
    {
        public static Group BuildCustomIdentifiers(SedaData sedaData, string fileName, object measurementId)
        {
            var fieldCollection = new FieldCollection();
            // The derived id is attached to every field built below, tying each field back to its
            // measurement.
            var iMeasurementBaseId = Utilities.GetMeasurementIdByFileName(fileName, measurementId);
            // The legacy seeding must run first, because the location check that follows reads
            // CustomIDList without a null check.
            UpdateLegacyIdentifiers(sedaData);
            UpdateCustomIdentifiersWithLocationValues(sedaData);

            // Exactly five fields are produced whatever the list length. With three entries,
            // indexes 3 and 4 get None captions and empty values, but the list itself is not
            // extended. With six entries, the sixth is not shown.
            for (int index = 0; index < 5; index++)
            {
                string fieldName = "Identifiers" + index;
                string captionFieldValue;
                string valueFieldValue;

                if (index >= sedaData.CustomIDList.Count)
                {
                    captionFieldValue = BaseResources.None;
                    valueFieldValue = string.Empty;
                }
                else
                {
                    var customId = sedaData.CustomIDList[index];
                    if (customId == null)
                    {
                        captionFieldValue = BaseResources.None;
                        valueFieldValue = string.Empty;
                        // A null slot is replaced in the data object with a None-named entry,
                        // unlike out-of-range indexes, which leave the list unchanged.
                        sedaData.CustomIDList[index] = new CustomID { Name = captionFieldValue, Value = valueFieldValue };
                    }
                    else
                    {
                        var tmpCaptionField = customId.Name;
                        // An empty name hides any stored Value from the field; the list entry
                        // itself is not altered.
                        if (string.IsNullOrEmpty(tmpCaptionField))
                        {
                            captionFieldValue = BaseResources.None;
                            valueFieldValue = string.Empty;
                        }
                        else
                        {
                            // Only the caption is trimmed; the value is shown as stored.
                            captionFieldValue = tmpCaptionField.Trim();
                            valueFieldValue = customId.Value;
                        }
                    }
                }

                CustomIdentifierField identifierField = new CustomIdentifierField(fieldName, captionFieldValue, valueFieldValue, false,
                    1, 64, 1,
                    true, false) { IsReadOnly = false, MaximumSupportedCharacters = 25, MeasurementId = iMeasurementBaseId};
                fieldCollection.Add(identifierField);
            }
            return new Group(BaseResources.Identifiers, fieldCollection);
        }

        /// <summary>
        /// Seeds the list only when it is null; an existing list, even an empty one, is kept.
        /// Missing cable or fiber info yields entries with null values.
        /// </summary>
        private static void UpdateLegacyIdentifiers(SedaData sedaData)
        {
            if (sedaData.CustomIDList != null)
                return;
            
            sedaData.CustomIDList = new CustomIDCollection
            {
                new CustomID(BaseResources.CABLE_ID, sedaData.CableInformation?.Id),
                new CustomID(BaseResources.FiberId, sedaData.FiberInformation?.Id),
                new CustomID(BaseResources.LocationA, sedaData.FiberInformation?.LocationA),
                new CustomID(BaseResources.LocationB, sedaData.FiberInformation?.LocationB)
            };
        }

        /// <summary>
        /// Appends missing location entries, matched by the English name in any case or by the
        /// localized resource. Null entries and entries with a null Name do not match.
        /// </summary>
        private static void UpdateCustomIdentifiersWithLocationValues(SedaData sedaData)
        {
            // Additions go at the end, so if the list already holds five or more entries, an
            // appended location sits at index 5 or later and is not among the five fields shown.
            if (!sedaData.CustomIDList.Any((customId => customId?.Name?.ToLower() == "location a" || customId?.Name == BaseResources.LocationA)))
            {
                sedaData.CustomIDList.Add(new CustomID(BaseResources.LocationA, sedaData.FiberInformation?.LocationA));
            }

            if (!sedaData.CustomIDList.Any((customId => customId?.Name?.ToLower() == "location b" || customId?.Name == BaseResources.LocationB)))
            {
                sedaData.CustomIDList.Add(new CustomID(BaseResources.LocationB, sedaData.FiberInformation?.LocationB));
            }
        }

        /// <summary>
        /// Updates the measurement's field in the Identifiers group first, so that the recomputed
        /// summary string reflects the edit.
        /// </summary>
        public static void UpdateCustomIdentifiers(IMeasurement measurement, Field field)
        {
            CdPmdIdentificationInformation.UpdateMeasurementDataField(measurement, field, BaseResources.Identifiers);
            measurement.MeasurementWindowInfo.MeasurementsIdFields["Identifiers"].Value = Utilities.GetIdentifiers(measurement);
        }

        public static void UpdateCustomIdentifiers(SedaData sedaData, Field field)
        {
            // The slot index comes from the field name, so "Identifiers3" gives 3. If the
            // remainder does not parse, TryParse leaves levelIndex at 0.
            int.TryParse(field.Name.Replace("Identifiers", string.Empty), out var levelIndex);
            sedaData.CustomIDList ??= new CustomIDCollection();

            // Captions other than FieldCaption and Value change nothing in the list, but the
            // location mirroring below still runs.
            switch (field.Caption)
            {
                case "FieldCaption":
                    {
                        // Pads with empty entries up to the target slot. With 2 entries and
                        // levelIndex 4, three new entries fill indexes 2, 3 and 4.
                        for (var i = sedaData.CustomIDList.Count; i <= levelIndex; i++)
                        {
                            sedaData.CustomIDList.Add(new CustomID());
                        }
                        if (string.IsNullOrEmpty(field.DisplayValue))
                        {
                            // An empty caption clears both the name and the value of the slot.
                            sedaData.CustomIDList[levelIndex].Name = string.Empty;
                            sedaData.CustomIDList[levelIndex].Value = string.Empty;
                        }
                        else if (field.DisplayValue == "None" || field.DisplayValue == BaseResources.None || field.DisplayValue.ToLower() == "invariant_none")
                        {
                            // A None caption, in any of the three accepted spellings, is stored as
                            // typed and clears the slot's value.
                            sedaData.CustomIDList[levelIndex].Name = field.DisplayValue;
                            sedaData.CustomIDList[levelIndex].Value = string.Empty;
                        }
                        else
                        {
                            // Any other caption renames the slot and keeps its existing value.
                            sedaData.CustomIDList[levelIndex].Name = field.DisplayValue;
                        }
                    }
                    break;
                case "Value":
                    // Value edits pad the list the same way so the slot exists.
                    for (var i = sedaData.CustomIDList.Count; i <= levelIndex; i++)
                    {
                        sedaData.CustomIDList.Add(new CustomID());
                    }
                    // Only the value changes; the slot keeps its current name.
                    sedaData.CustomIDList[levelIndex].Value = field.DisplayValue;
                    break;
            }
            // After either edit, the slot's current name decides whether its value is copied into
            // FiberInformation.
            UpdateLocationValues(sedaData, levelIndex);
        }

        /// <summary>
        /// Matches the slot name case-insensitively against both the English and the localized
        /// location names, creating FiberInformation if needed. For example, a slot named "LOCATION
        /// A" with value "X" sets LocationA to "X". Renaming a slot away from a location name
        /// leaves the old FiberInformation value in place.
        /// </summary>
        private static void UpdateLocationValues(SedaData sedaData, int levelIndex)
        {
            if (sedaData.CustomIDList[levelIndex].Name?.ToLower() == "location a" || sedaData.CustomIDList[levelIndex].Name?.ToLower() == BaseResources.LocationA.ToLower())
            {
                sedaData.FiberInformation ??= new FiberInformation();
                sedaData.FiberInformation.LocationA = sedaData.CustomIDList[levelIndex].Value;
            }

            if (sedaData.CustomIDList[levelIndex].Name?.ToLower() == "location b" || sedaData.CustomIDList[levelIndex].Name?.ToLower() == BaseResources.LocationB.ToLower())
            {
                sedaData.FiberInformation ??= new FiberInformation();
                sedaData.FiberInformation.LocationB = sedaData.CustomIDList[levelIndex].Value;
            }
        }
    }
}
