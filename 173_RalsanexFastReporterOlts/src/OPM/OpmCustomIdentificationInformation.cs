/*
 * Maps between a measurement's stored Identifier array and editable custom identifier fields.
 * BuildCustomIdentifiers always produces exactly five fields, Identifiers0 to Identifiers4,
 * whatever the array length. UpdateCustomIdentifier writes an edited field back by taking the slot
 * index from the digits after "Identifiers". An edit can change a slot's name (Caption
 * "FieldCaption") or its value (Caption "Value"), growing the array when the index lies past its
 * end.
 */
using System;
using System.Linq;
using Com.Dorlerex.Models.Core;
using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.ContractLayer;

namespace Ralsanex.FastReporter.Olts.OPM
{
    /// <summary>
    /// Static class used for custom identification
    /// </summary>
    internal static class OpmCustomIdentificationInformation
    {
        /// <summary>
        /// Build PX1 custom identifiers for current test measurement
        /// </summary>
        /// <param name="opticalMeasurement">The opm optical measurement</param>
        /// <param name="measurementId">Measurement Id</param>
        internal static Group BuildCustomIdentifiers(OpticalMeasurement opticalMeasurement,  string measurementId)
        {
            FieldCollection customIdentifierFields = new FieldCollection();
            // Exactly five slots are built. Stored identifiers past index 4 are not shown.
            for (int i = 0; i < 5; i++)
            {
                string captionValue;
                string valueField;

                // The field name carries the slot index. UpdateCustomIdentifier parses it back,
                // e.g. "Identifiers3" gives 3.
                string idCount = $"Identifiers{i}";
                // Slots beyond the stored array, or every slot when there is no array, are shown as
                // None without growing the array.
                if (opticalMeasurement.Identifiers == null || i >= opticalMeasurement.Identifiers.Length)
                {
                    captionValue = FastReporter.Common.Properties.Resources.None;
                    valueField = string.Empty;
                }
                else if (opticalMeasurement.Identifiers[i] == null)
                {
                    // A null entry inside the array is replaced in place by a None identifier.
                    // Building the fields therefore changes the measurement.
                    captionValue = FastReporter.Common.Properties.Resources.None;
                    valueField = string.Empty;
                    opticalMeasurement.Identifiers[i] = new Identifier
                    {
                        Name = captionValue,
                        Value = valueField
                    };
                }
                else
                {
                    Identifier identifier =  opticalMeasurement.Identifiers[i];
                    if (string.IsNullOrEmpty(identifier.Name))
                    {
                        captionValue = FastReporter.Common.Properties.Resources.None;
                        valueField = string.Empty;
                    }
                    else
                    {
                        // Names are trimmed for display while values pass through unchanged. A
                        // blank or empty name shows None with an empty value.
                        captionValue = identifier.Name.Trim();
                        valueField = identifier.Value;
                    }
                }

                // Each field is editable, limited to 30 characters and tagged with the measurement
                // id.
                CustomIdentifierField customIdentifierFieldCce = new CustomIdentifierField(idCount, captionValue,
                    valueField )
                {
                    IsReadOnly = false, MaximumSupportedCharacters = 30, MeasurementId = measurementId
                };

                customIdentifierFields.Add(customIdentifierFieldCce);
            }

            return new Group(FastReporter.Common.Properties.Resources.Identifiers, customIdentifierFields);
        }

        /// <summary>
        /// Update new custom identifiers.
        /// </summary>
        /// <param name="field">Field object</param>
        /// <param name="opticalMeasurement">opm optical measurement</param>
        public static void UpdateCustomIdentifier(Field field, OpticalMeasurement opticalMeasurement)
        {
            // If the digits do not parse, TryParse leaves ind at 0, so the edit goes to the first
            // slot.
            int.TryParse(field.Name.Replace("Identifiers", string.Empty), out int ind);

            if (opticalMeasurement.Identifiers != null)
            {
                // Growing example: with 2 stored identifiers and ind 4, a 5-slot array keeps slots
                // 0 and 1 and fills slots 2 to 4 with new empty identifiers.
                if (ind >= opticalMeasurement.Identifiers.Length)
                {
                    var newCustomIdentifiers = new Identifier[ind + 1];
                    for (int j = 0; j < opticalMeasurement.Identifiers.Length; j++)
                    {
                        newCustomIdentifiers[j] = opticalMeasurement.Identifiers[j];
                    }

                    for (int j = opticalMeasurement.Identifiers.Length; j <= ind; j++)
                    {
                        newCustomIdentifiers[j] = new Identifier();
                    }

                    opticalMeasurement.Identifiers = newCustomIdentifiers;
                }

                switch (field.Caption)
                {
                    case "FieldCaption":

                        // Clearing the caption also clears the value, and returns at once.
                        if (field.DisplayValue == String.Empty)
                        {
                            opticalMeasurement.Identifiers[ind].Name = string.Empty;
                            opticalMeasurement.Identifiers[ind].Value = string.Empty;
                            return;
                        }

                        // Any form of None is stored as given, and the value is wiped so a None
                        // slot holds no value.
                        if (field.DisplayValue == "None" ||
                            field.DisplayValue == FastReporter.Common.Properties.Resources.None ||
                            field.DisplayValue.ToLower() == "invariant_none")
                        {
                            opticalMeasurement.Identifiers[ind].Name = field.DisplayValue;
                            opticalMeasurement.Identifiers[ind].Value = string.Empty;
                            break;
                        }

                        // Renaming a slot keeps its current value.
                        string captionValue = field.DisplayValue;
                        opticalMeasurement.Identifiers[ind].Name = captionValue;

                        break;

                    case "Value":
                        opticalMeasurement.Identifiers[ind].Value = field.DisplayValue;
                        break;
                }
            }
            else
            {
                // With no stored array, only name edits are kept. Value edits return without any
                // change.
                if (field.Caption != "FieldCaption") return;

                if (opticalMeasurement.Identifiers?.Any(customField => customField.Name?.ToLower().Trim() == field.DisplayValue.ToLower().Trim()) ??
                    false)
                {
                    return;
                }

                Identifier identifier = new Identifier() {Name = field.DisplayValue, Value = string.Empty};
                // A missing array is created with five slots, matching the five fields
                // BuildCustomIdentifiers shows. Only the edited slot is filled.
                opticalMeasurement.Identifiers ??= new Identifier[5];
                opticalMeasurement.Identifiers[ind] = identifier;
            }
        }
    }
}
