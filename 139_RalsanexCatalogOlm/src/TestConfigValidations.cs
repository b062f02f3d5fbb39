namespace Ralsanex.Catalog.Olm
{
    using Ralsanex.Kernos.Optical;
    using System.Text.RegularExpressions;
    using Ralsanex.Otdr.Globalization.Properties;

    /// <summary>
    /// Description for TestConfigValidations.
    /// </summary>
    internal static class TestConfigValidations
    {
        /// <summary>
        /// Validate the identifier name
        /// </summary>
        /// <param name="customIDConfigurationList">
        /// customId configuration list.
        /// </param>
        /// <param name="name">
        /// Name of the identifier.
        /// </param>
        /// <returns>
        /// Check the identifier name.
        /// </returns>
        private static bool ValidateIdentifierName(CustomIDConfigurationCollection customIDConfigurationList, string name)
        {
            // The "none" abbreviation is accepted before the length, character and duplicate
            // checks. That lets several "none" entries coexist in one list.
            if (name == Resources.NONE_ABB_10)
            {
                return true;
            }

            Regex r = new Regex("^(a-z|A-Z|0-9)*[^|*?://\"<>]*$");
            bool returnValue = true;

            // identifier size cannot be greater than 15
            if (name.Length <= 15)
            {
                // invalid characters
                if (!r.IsMatch(name))
                {
                    returnValue = false;
                }
                else if (name.Contains(@"\"))
                {
                    returnValue = false;
                }

                // The duplicate check runs even after a character failure. It can only keep the
                // result false.
                foreach (CustomIDConfiguration customId in customIDConfigurationList)
                {
                    if (customId.Name == name)
                    {
                        returnValue = false;
                        break;
                    }
                }
            }
            else
            {
                // Names longer than 15 characters are rejected without further checks.
                returnValue = false;
            }

            return returnValue;
        }

        /// <summary>
        /// Validate auto increment value.
        /// </summary>
        /// <param name="value">
        /// Auto increment value.
        /// </param>
        /// <returns>
        /// Check the auto increment value.
        /// </returns>
        private static bool ValidateAutoIncrementValue(int value)
        {
            // Accepted range is 0 to 9999 inclusive. Negative values, including the -1 used by
            // filler entries, fail.
            if ((value < 0) || (value > 9999))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Set none identifiers.
        /// </summary>
        /// <param name="customIDConfigurationList">
        /// CustomId configuration list.
        /// </param>
        /// <param name="count">
        /// No of identifiers.
        /// </param>
        /// <param name="levelCounter">
        /// Level counter.
        /// </param>
        private static void SetNoneIdentifiers(CustomIDConfigurationCollection customIDConfigurationList, int count, int levelCounter)
        {
            // Each filler takes the next consecutive level, starting at levelCounter. A count of
            // zero or less adds nothing.
            for (int i = 0; i < count; i++)
            {
                // Fillers use -1 for start, stop and step and have auto increment off, so they
                // carry no counter.
                CustomIDConfiguration customID = new CustomIDConfiguration()
                                                     {
                                                         Name = Constants.PrefIdentifierDefault,
                                                         IncrementStart = -1,
                                                         IncrementStop = -1,
                                                         IncrementStep = -1,
                                                         AutoIncrement = false,
                                                         Level = levelCounter,
                                                         Value = string.Empty
                                                     };

                customIDConfigurationList.Add(customID);
                levelCounter++;
            }
        }

        /// <summary>
        /// Validate the levels from 0 to 4
        /// </summary>
        /// <param name="customIDConfigurationList">
        /// customID configurations list. 
        /// </param>
        /// <param name="level">
        /// Value of the level
        /// </param>
        /// <returns>
        /// Check the duplication of level and also validate the levels from 0 to 4.
        /// </returns>
        private static bool ValidateLevelDuplication(CustomIDConfigurationCollection customIDConfigurationList, int level)
        {
            bool returnValue = true;

            // The levels from 0 to 4 only
            if ((level >= 0) && (level <= 4))
            {
                // Check duplication
                foreach (CustomIDConfiguration customID in customIDConfigurationList)
                {
                    // Fillers count as taken levels too, so a later input entry cannot reuse a
                    // level that was padded.
                    if (customID.Level == level)
                    {
                        returnValue = false;
                        break;
                    }
                }
            }
            else
            {
                returnValue = false;
            }

            return returnValue;
        }

        /// <summary>
        /// Validates the custom identifiers.
        /// </summary>
        /// <param name="customIDConfigurationList">
        /// customId configuration list.
        /// </param>
        public static CustomIDConfigurationCollection ValidateCustomIdentifiers(CustomIDConfigurationCollection customIDConfigurationList)
        {
            // The input collection is never modified. Accepted entries are copied into this new
            // collection.
            CustomIDConfigurationCollection validCustomIdentifiers = new CustomIDConfigurationCollection();

            // limit the level duplication
            int prevLevel = 0;
            int levels;
            int lastLevel = 0;
            int storedLevels = 0;

            // Entries are processed in input order, and the first one claiming a level wins it.
            foreach (CustomIDConfiguration customIDConfiguration in customIDConfigurationList)
            {
                // non existing levels.
                levels = 0;

                // check the duplication
                if (ValidateLevelDuplication(validCustomIdentifiers, customIDConfiguration.Level))
                {
                    // Gaps are filled only when this level lies ahead of the next expected one.
                    // For example, with levels 0 then 3, prevLevel is 1 on reaching 3, so levels 1
                    // and 2 get "none" entries first.
                    if ((customIDConfiguration.Level - prevLevel) > 0)
                    {
                        // non existing levels.
                        levels = customIDConfiguration.Level - prevLevel;

                        // The counts of required levels validation.
                        SetNoneIdentifiers(validCustomIdentifiers, levels, prevLevel);
                    }

                    // storedLevels counts the gap fillers plus one for each entry already handled.
                    // With ascending input it equals the level of the current entry, which is
                    // where a rejected name's "none" entry goes.
                    storedLevels += levels;

                    // Check the identifier name validation.
                    if (!ValidateIdentifierName(validCustomIdentifiers, customIDConfiguration.Name))
                    {
                        // Currently this level is skipped so setting it as none.
                        SetNoneIdentifiers(validCustomIdentifiers, 1, storedLevels);
                    }
                    else
                    {
                        // The copy starts with only the name, value and level. The increment
                        // fields are set below only when they pass validation.
                        CustomIDConfiguration customID = new CustomIDConfiguration()
                                                             {
                                                                 Name = customIDConfiguration.Name,
                                                                 Value = customIDConfiguration.Value,
                                                                 Level = customIDConfiguration.Level
                                                             };

                        // start value validation
                        if (ValidateAutoIncrementValue(customIDConfiguration.IncrementStart))
                        {
                            customID.IncrementStart = customIDConfiguration.IncrementStart;
                        }
                        else if ((customID.IncrementStart == 0) && (!customID.AutoIncrement))
                        {
                            customID.IncrementStart = customIDConfiguration.IncrementStart;
                        }

                        // Stop value validation
                        if (ValidateAutoIncrementValue(customIDConfiguration.IncrementStop))
                        {
                            customID.IncrementStop = customIDConfiguration.IncrementStop;
                        }
                        else if ((customID.IncrementStop == 0) && (!customID.AutoIncrement))
                        {
                            customID.IncrementStop = customIDConfiguration.IncrementStop;
                        }

                        // Step value validation.
                        if (ValidateAutoIncrementValue(customIDConfiguration.IncrementStep))
                        {
                            customID.IncrementStep = customIDConfiguration.IncrementStep;
                        }
                        else if ((customID.IncrementStep == 0) && (!customID.AutoIncrement))
                        {
                            customID.IncrementStep = customIDConfiguration.IncrementStep;
                        }

                        // AutoIncrement
                        customID.AutoIncrement = customIDConfiguration.AutoIncrement;
                        // AutoIncrement is copied after the three range checks above have used the
                        // copy's own field.
                        validCustomIdentifiers.Add(customID);
                    }

                    // The next expected level is one past this one. Level 4 gives 5, so nothing
                    // follows it.
                    prevLevel = customIDConfiguration.Level + 1;
                    lastLevel = customIDConfiguration.Level;
                    storedLevels++;
                }
            }

            // Five levels, 0 to 4, are expected in the result. If the last accepted entry is
            // already level 4, no filling is needed.
            if (lastLevel != 4)
            {
                // Total 5 levels are required. Fill the Custom Identifiers
                if (customIDConfigurationList.Count == 0)
                {
                    // An empty input yields five "none" entries, for levels 0 to 4.
                    levels = 5;
                }
                else
                {
                    // For example, a last level of 2 gives 2 fillers, at levels 3 and 4, starting
                    // from prevLevel.
                    levels = 5 - prevLevel;
                }

                // Fill the remaining levels with NONE
                SetNoneIdentifiers(validCustomIdentifiers, levels, prevLevel);
            }

            return validCustomIdentifiers;
        }
    }
}
