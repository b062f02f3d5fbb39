/*
 * Maps a measurement's custom identifier array to and from five editable UI fields named
 * "Identifiers0" to "Identifiers4". BuildCustomIdentifiers reads each slot through
 * CustomIdentifierValue, which also fills null slots with a placeholder entry, so building the
 * group changes the measurement. UpdateCustomIdentifier takes one edited field back, recovers the
 * slot index from its name and writes either the identifier's name or its value, growing the array
 * when the index lies past its end. New names are kept unique within a measurement by a
 * case-insensitive comparison that ignores surrounding spaces.
 */
using Com.Dorlerex.Models.Core;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.Common.Properties;
using System;

namespace Ralsanex.FastReporter.Common.Classes
{
    public static class CustomIdentificationInformation
    {
        public static Group BuildCustomIdentifiers(OpticalMeasurement opticalMeasurement)
        {
            FieldCollection fieldCollection = new FieldCollection();
            // A null array is replaced by five empty slots so CustomIdentifierValue can index it;
            // the slots start null and are filled there.
            if (opticalMeasurement.Identifiers == null)
            {
                opticalMeasurement.Identifiers = new Identifier[5];
            }
            // Exactly five fields are built whether the array holds more or fewer entries; indexes
            // past a shorter array show the None caption.
            for (int indexI = 0; indexI < 5; indexI++)
            {
                // UpdateCustomIdentifier strips "Identifiers" from this name to recover the slot
                // index, so the two must stay in step.
                string fieldName = "Identifiers" + indexI.ToString();
                (string completeCaption, string displayValue) result = CustomIdentifierValue(opticalMeasurement, indexI);
                string completeCaption = result.completeCaption;
                string displayValue = result.displayValue;
                fieldCollection.Add(new CustomIdentifierField(fieldName, completeCaption, displayValue)
                {
                    IsReadOnly = false,
                    MaximumSupportedCharacters = 30
                });
            }
            return new Group(Resources.Identifiers, fieldCollection);
        }

        /// <summary>
        /// Returns the caption and display value for one slot; a missing, null or unnamed slot
        /// yields Resources.None and an empty value.
        /// </summary>
        private static (string completeCaption, string displayValue) CustomIdentifierValue(OpticalMeasurement opticalMeasurement, int indexI)
        {
            if (indexI >= opticalMeasurement.Identifiers.Length)
            {
                return (Resources.None, string.Empty);
            }
            // The null slot is replaced in the measurement itself by a None-named entry, so later
            // updates can set Name and Value on it directly.
            if (opticalMeasurement.Identifiers[indexI] == null)
            {
                opticalMeasurement.Identifiers[indexI] = new Identifier()
                {
                    Name = Resources.None,
                    Value = string.Empty
                };
                return (Resources.None, string.Empty);
            }
            Identifier identifier = opticalMeasurement.Identifiers[indexI];
            // An entry with an empty name shows as None even when it has a Value, and that value
            // is not displayed.
            if (string.IsNullOrEmpty(identifier.Name))
            {
                return (Resources.None, string.Empty);
            }
            // Only the name is trimmed; the value is returned as stored.
            return (identifier.Name.Trim(), identifier.Value);
        }

        /// <summary>
        /// The field's Caption selects the target: "FieldCaption" edits the identifier's name and
        /// "Value" its value; any other caption changes nothing beyond growing the array.
        /// </summary>
        public static void UpdateCustomIdentifier(Field field, OpticalMeasurement opticalMeasurement)
        {
            int indexI = 0;
            // "Identifiers3" yields 3; a name that does not parse leaves indexI at 0, because
            // TryParse sets its out value to 0 on failure, so the edit lands in slot 0.
            Int32.TryParse(field.Name.Replace("Identifiers", string.Empty), out indexI);
            if (opticalMeasurement.Identifiers != null)
            {
                // Example: a 5-slot array and index 7 resize to 8 slots, and slots 5, 6 and 7 get
                // None-named entries; Array.Resize makes a new array, which is why it is assigned
                // back.
                if (indexI >= opticalMeasurement.Identifiers.Length)
                {
                    Identifier[] grownIdentifiers = opticalMeasurement.Identifiers;
                    int oldLength = grownIdentifiers.Length;
                    Array.Resize(ref grownIdentifiers, indexI + 1);
                    for (int slot = oldLength; slot <= indexI; slot++)
                    {
                        grownIdentifiers[slot] = new Identifier()
                        {
                            Name = Resources.None,
                            Value = string.Empty
                        };
                    }
                    opticalMeasurement.Identifiers = grownIdentifiers;
                }
                switch (field.Caption)
                {
                    case "FieldCaption":
                        // Clearing the caption clears both the name and the value of the slot.
                        if (field.DisplayValue == string.Empty)
                        {
                            opticalMeasurement.Identifiers[indexI].Name = string.Empty;
                            opticalMeasurement.Identifiers[indexI].Value = string.Empty;
                        }
                        else if (field.DisplayValue == Resources.None ||
                                 field.DisplayValue == "None" ||
                                 field.DisplayValue.ToLower() == "invariant_none")
                        {
                            // The None placeholder, in the localized or invariant spelling, is
                            // stored as typed and the value is cleared.
                            opticalMeasurement.Identifiers[indexI].Name = field.DisplayValue;
                            opticalMeasurement.Identifiers[indexI].Value = string.Empty;
                        }
                        else
                        {
                            // A name is rejected when any slot, this one included, already holds
                            // it ignoring case and surrounding spaces; the edit is then dropped
                            // without notice.
                            bool isNameExisted = false;
                            foreach (Identifier identifierItem in opticalMeasurement.Identifiers)
                            {
                                if (identifierItem.Name.ToLower().Trim() != field.DisplayValue.ToLower().Trim())
                                {
                                    continue;
                                }
                                isNameExisted = true;
                                break;
                            }
                            if (isNameExisted)
                            {
                                break;
                            }
                            string strFieldName = field.DisplayValue;
                            // The input is stored untrimmed; trimming happens only when comparing
                            // and displaying.
                            opticalMeasurement.Identifiers[indexI].Name = strFieldName;
                            break;
                        }
                        break;
                    case "Value":
                        // Value edits are stored without any check on the slot's name.
                        opticalMeasurement.Identifiers[indexI].Value = field.DisplayValue;
                        break;
                }
                return;
            }

            // Reached only when the measurement has no identifier array; here only caption edits
            // create an entry, and value edits are ignored.
            if (field.Caption != "FieldCaption")
            {
                return;
            }
            bool hasSameName = false;
            if (opticalMeasurement.Identifiers != null)
            {
                foreach (Identifier identifierItem in opticalMeasurement.Identifiers)
                {
                    if (identifierItem.Name.ToLower().Trim() != field.DisplayValue.ToLower().Trim())
                    {
                        continue;
                    }
                    hasSameName = true;
                    break;
                }
            }
            if (hasSameName)
            {
                return;
            }
            Identifier identifier = new Identifier
            {
                Name = field.DisplayValue,
                Value = string.Empty
            };
            if (opticalMeasurement.Identifiers == null)
            {
                // Of the five new slots only the edited one is filled; the rest stay null until
                // BuildCustomIdentifiers fills them.
                opticalMeasurement.Identifiers = new Identifier[5];
            }
            opticalMeasurement.Identifiers[indexI] = identifier;
        }
    }
}
