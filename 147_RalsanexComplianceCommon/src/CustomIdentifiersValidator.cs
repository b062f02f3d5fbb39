/*
 * Checks the identifier fields of measurement files against a CustomIdentifiersTemplate and turns
 * each mismatch into a ValidatorResults entry. For one file, Validate sends each template
 * identifier marked ToValidate through ValidateInformation. That method picks either the custom-ID
 * list path or a fixed cable, fiber or location field path, checks the identifier's name first and
 * its value second, and merges a second measureBa reading when one is given. For a set of files,
 * ValidateMeasurement compares the product of the per-identifier sequence lengths with the file
 * count. It then looks up every template combination among strings in the "; "-joined form that
 * GetFileMeasurementList and GetOlmFileMeasurementList build. The class keeps no state between
 * calls.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Ralsanex.Kernos.Optical;
using Ralsanex.Compliance.Common.Properties;

namespace Ralsanex.Compliance.Common
{
    /// <summary>
    /// CustomIdentifiersValidator is a utility class to compare Custom Identifiers.
    /// </summary>
    public static class CustomIdentifiersValidator
	{
        /// <summary>
        /// Validate measure based on measure and template
        /// </summary>
        /// <param name="template"></param>
        /// <param name="measure"></param>
        /// <param name="fileName"></param>
        /// <param name="fileType"></param>
        /// <param name="isOlm"></param>
        /// <returns></returns>
        public static List<ValidatorResults> Validate(CustomIdentifiersTemplate template, Measure measure, string fileName, string fileType, bool isOlm, Measure measureBa = null)
        {
            // Results are collected in identifier order 1 to 5, and only for identifiers that
            // produced a mismatch. An empty list therefore means that every checked identifier
            // matched, or that none is marked ToValidate.
            List<ValidatorResults> results = new List<ValidatorResults>();

            // Each call returns null when its identifier is not marked ToValidate or when both its
            // name and its value agree with the template. The same measure, measureBa, fileName
            // and fileType go to all five calls; only the CustomIdentifiersParam and the template
            // identifier differ.
            ValidatorResults resultCableId = ValidateInformation(CustomIdentifiersParam.Identifier1, template.Identifier1, measure, fileName, fileType, isOlm, measureBa);
            ValidatorResults resultFiberId = ValidateInformation(CustomIdentifiersParam.Identifier2, template.Identifier2, measure, fileName, fileType, isOlm, measureBa);
            ValidatorResults resultLocationA = ValidateInformation(CustomIdentifiersParam.Identifier3, template.Identifier3, measure, fileName, fileType, isOlm, measureBa);
            ValidatorResults resultLocationB = ValidateInformation(CustomIdentifiersParam.Identifier4, template.Identifier4, measure, fileName, fileType, isOlm, measureBa);
            ValidatorResults resultCustomIdentifier = ValidateInformation(CustomIdentifiersParam.Identifier5, template.Identifier5, measure, fileName, fileType, isOlm, measureBa);

            // A null check precedes each Add, so the list never holds a null entry and callers can
            // read every element's fields directly.
            if (resultCableId != null)
            {
                results.Add(resultCableId);
            }
            if (resultFiberId != null)
            {
                results.Add(resultFiberId);
            }
            if (resultLocationA != null)
            {
                results.Add(resultLocationA);
            }
            if (resultLocationB != null)
            {
                results.Add(resultLocationB);
            }
            if (resultCustomIdentifier != null)
            {
                results.Add(resultCustomIdentifier);
            }

            // The returned list is new on each call and is owned by the caller.
            return results;
        }

        /// <summary>
        /// Validate no of Measure and mi
        /// </summary>
        /// <param name="template"></param>
        /// <param name="fileMeasurementCount"></param>
        /// <param name="otdrFileMeasurement"></param>
        /// <param name="fileType"></param>
        /// <returns></returns>
        public static List<ValidatorResults> ValidateMeasurement(CustomIdentifiersTemplate template, int fileMeasurementCount, List<string> otdrFileMeasurement, string fileType)
        {
            // The count check runs first, then one entry is added per missing combination. A set
            // with a wrong count and three absent combinations therefore yields four results, with
            // the count result first.
            List<ValidatorResults> results = new List<ValidatorResults>();

            // Null when the expected total equals fileMeasurementCount.
            ValidatorResults resultNoOfMeasurement = ValidateNoOfMeasurement(template, fileMeasurementCount, fileType);
            if (resultNoOfMeasurement != null)
            {
                results.Add(resultNoOfMeasurement);
            }

            // ValidateMissingMeasurement returns a list that is empty when every template
            // combination was found. Its entries are appended in the order
            // GenerateiOlmTemplateMeasurementList produced the combinations.
            List<ValidatorResults> resultMissingMeasurement = ValidateMissingMeasurement(template, fileMeasurementCount, otdrFileMeasurement, fileType);
            if (resultMissingMeasurement != null)
            {
                foreach (var resultMissing in resultMissingMeasurement)
                {
                    results.Add(resultMissing);
                }
            }

            // Both kinds of finding share FailedTopic Resources.Identifiers and a Problem built
            // from Resources.Project, and they differ in Parameter.
            return results;
        }

        #region ValidateNoOfMeasurement
        /// <summary>
        /// Validate no of Measurement
        /// </summary>
        /// <param name="template"></param>
        /// <param name="fileMeasurementCount"></param>
        /// <returns></returns>
        private static ValidatorResults ValidateNoOfMeasurement(CustomIdentifiersTemplate template, int fileMeasurementCount, string fileType)
        {
            // Returns null when the counts agree. Otherwise it returns one result whose
            // ExpectedValue is the product of the identifier counts and whose ActualValue is the
            // file count, both as text.
            ValidatorResults result = null;
            string actualValue = null;
            string expectedValue = null;
            string parameter = string.Empty;

            // Each factor starts at 1, so a null identifier leaves the product unchanged instead
            // of zeroing it.
            int validateMeasurementCount1 = 1;
            int validateMeasurementCount2 = 1;
            int validateMeasurementCount3 = 1;
            int validateMeasurementCount4 = 1;
            int validateMeasurementCount5 = 1;

            parameter = Resources.NO_OF_MEASUREMENT;

            // GetMeasurementCount is called here regardless of ToValidate, so every non-null
            // identifier whose Start and Stop parse as integers can scale the expected total.
            if (template.Identifier1 != null)
            {
                // If the sequence generated for identifier 1 splits into four entries, this factor
                // is 4. An unparseable Start or Stop keeps it at 1.
                validateMeasurementCount1 = GetMeasurementCount(template.Identifier1.Start, template.Identifier1.Stop, template.Identifier1.Step, template.Identifier1.IdentifierValue, template.Identifier1.AutoIncrement);
            }
            if (template.Identifier2 != null)
            {
                validateMeasurementCount2 = GetMeasurementCount(template.Identifier2.Start, template.Identifier2.Stop, template.Identifier2.Step, template.Identifier2.IdentifierValue, template.Identifier2.AutoIncrement);
            }
            if (template.Identifier3 != null)
            {
                validateMeasurementCount3 = GetMeasurementCount(template.Identifier3.Start, template.Identifier3.Stop, template.Identifier3.Step, template.Identifier3.IdentifierValue, template.Identifier3.AutoIncrement);
            }
            if (template.Identifier4 != null)
            {
                validateMeasurementCount4 = GetMeasurementCount(template.Identifier4.Start, template.Identifier4.Stop, template.Identifier4.Step, template.Identifier4.IdentifierValue, template.Identifier4.AutoIncrement);
            }
            if (template.Identifier5 != null)
            {
                validateMeasurementCount5 = GetMeasurementCount(template.Identifier5.Start, template.Identifier5.Stop, template.Identifier5.Step, template.Identifier5.IdentifierValue, template.Identifier5.AutoIncrement);
            }

            // Worked example: identifier counts of 3, 2, 1, 1 and 1 give an expected total of 6. A
            // file count of 5 then yields a result with ExpectedValue "6" and ActualValue "5".
            int totalMeasurement = validateMeasurementCount1 * validateMeasurementCount2 * validateMeasurementCount3 * validateMeasurementCount4 * validateMeasurementCount5;
            expectedValue = totalMeasurement.ToString();

            // actualValue is set only on a mismatch, and it stays null when the counts agree,
            // which is what keeps result null below.
            if (totalMeasurement != fileMeasurementCount)
            {
                actualValue = fileMeasurementCount.ToString();
            }

            if (actualValue != null)
            {
                result = new ValidatorResults();
                result.ActualValue = actualValue.Trim();
                result.ExpectedValue = expectedValue.Trim();
                result.FailedTopic = Resources.Identifiers;
                result.Parameter = parameter.Trim();
                // Type is upper-cased here. ValidateInformation instead maps "BDR" to "OTDR" and
                // trims the other types.
                result.Type = fileType.ToUpper();

                // Problem holds the Resources.Project text with three asterisks on each side.
                // ValidateInformation puts the file name in this field instead.
                result.Problem = string.Format("***{0}***", Resources.Project);
            }

            return (result);
        }

        #endregion

        #region ValidateMissingMeasurement
        /// <summary>
        /// Validate missing measurement between iOLM template and otdr file.
        /// </summary>
        /// <param name="template"></param>
        /// <param name="fileMeasurementCount"></param>
        /// <param name="otdrFileMeasurement"></param>
        /// <param name="fileType"></param>
        /// <returns></returns>
        private static List<ValidatorResults> ValidateMissingMeasurement(CustomIdentifiersTemplate template, int fileMeasurementCount, List<string> otdrFileMeasurement, string fileType)
        {
            // Matching is an exact, case-sensitive lookup in otdrFileMeasurement. Spacing and the
            // "; " separator must therefore agree between the template combinations and the file
            // strings, for example "C1; F1" on both sides.
            ValidatorResults result = null;
            List<ValidatorResults> results = new List<ValidatorResults>();

            string actualValue = null;
            string expectedValue = null;

            string parameter = string.Empty;
            parameter = Resources.MISSING_MEASUREMENT;

            // This is one string per expected combination. If the template list holds the same
            // combination twice and it is absent, it is reported twice.
            List<string> templateMeasurementList = GenerateiOlmTemplateMeasurementList(template);
            foreach (string templateMeasurement in templateMeasurementList)
            {
                // List.Contains compares whole strings, so a file string "C1; F1; A" does not
                // count as a match for the template combination "C1; F1".
                if (!otdrFileMeasurement.Contains(templateMeasurement))
                {
                    expectedValue = templateMeasurement;
                    // "---" is written as the actual value of an absent measurement, and
                    // ExpectedValue carries the missing combination itself.
                    actualValue = "---";
                    if (actualValue != null)
                    {
                        result = new ValidatorResults();
                        result.ActualValue = actualValue.Trim();
                        result.ExpectedValue = expectedValue.Trim();
                        result.FailedTopic = Resources.Identifiers;
                        result.Parameter = parameter.Trim();
                        result.Type = fileType.ToUpper();

                        result.Problem = string.Format("***{0}***", Resources.Project);
                    }
                    // One result per missing combination. It shares FailedTopic and Problem with
                    // the count check but has Parameter Resources.MISSING_MEASUREMENT.
                    results.Add(result);
                }
            }

            // An empty list means every template combination appeared among the file strings.
            return (results);
        }

        /// <summary>
        /// Generate the measurement list based on the custom identifiers in template.
        /// </summary>
        /// <param name="template"></param>
        /// <returns></returns>
        private static List<string> GenerateiOlmTemplateMeasurementList(CustomIdentifiersTemplate template)
        {
            // Builds the cartesian product of the per-identifier sequences in level order 1 to 5.
            // It joins the chosen entries with "; " and leaves out levels that hold no value,
            // which gives the same form that GetFileMeasurementList produces.
            List<string> templateExpectedMeasurement = new List<string>();
            // skip records whether a deeper level emitted a combination during its most recent
            // iteration. An outer level adds its own shorter prefix only when nothing deeper was
            // emitted, so each combination appears once at its full depth.
            bool skip = false;

            string identifier1Measurement = null;
            string identifier2Measurement = null;
            string identifier3Measurement = null;
            string identifier4Measurement = null;
            string identifier5Measurement = null;

            // Only identifiers that are non-null and marked ToValidate get a generated sequence.
            // The loops below treat the result of GetSequenceData as a ';'-separated list of
            // entries.
            if (template.Identifier1 != null && template.Identifier1.ToValidate)
            {
                // Start, Stop and IdentifierValue are passed as the template strings and Step as
                // its text form. GetMeasurementCount passes re-formatted integers instead.
                identifier1Measurement = AutoIncrementSequence.GetSequenceData(template.Identifier1.Start, template.Identifier1.Stop, template.Identifier1.Step.ToString(), template.Identifier1.IdentifierValue, template.Identifier1.AutoIncrement);
            }
            if (template.Identifier2 != null && template.Identifier2.ToValidate)
            {
                identifier2Measurement = AutoIncrementSequence.GetSequenceData(template.Identifier2.Start, template.Identifier2.Stop, template.Identifier2.Step.ToString(), template.Identifier2.IdentifierValue, template.Identifier2.AutoIncrement);
            }
            if (template.Identifier3 != null && template.Identifier3.ToValidate)
            {
                identifier3Measurement = AutoIncrementSequence.GetSequenceData(template.Identifier3.Start, template.Identifier3.Stop, template.Identifier3.Step.ToString(), template.Identifier3.IdentifierValue, template.Identifier3.AutoIncrement);
            }
            if (template.Identifier4 != null && template.Identifier4.ToValidate)
            {
                identifier4Measurement = AutoIncrementSequence.GetSequenceData(template.Identifier4.Start, template.Identifier4.Stop, template.Identifier4.Step.ToString(), template.Identifier4.IdentifierValue, template.Identifier4.AutoIncrement);
            }
            if (template.Identifier5 != null && template.Identifier5.ToValidate)
            {
                identifier5Measurement = AutoIncrementSequence.GetSequenceData(template.Identifier5.Start, template.Identifier5.Stop, template.Identifier5.Step.ToString(), template.Identifier5.IdentifierValue, template.Identifier5.AutoIncrement);
            }

            // This fallback applies when no sequence came back. A validated identifier with an
            // IdentifierValue becomes that value as a single entry. A null identifier, one that is
            // not validated, or one without a value becomes the placeholder ":", which the loops
            // turn into an empty level.
            if (string.IsNullOrEmpty(identifier1Measurement))
            {
                if (template.Identifier1 != null && template.Identifier1.ToValidate)
                {
                    if (string.IsNullOrEmpty(template.Identifier1.IdentifierValue))
                    {
                        identifier1Measurement = ":;";
                    }
                    else
                    {
                        // For example, an IdentifierValue of "Site" becomes "Site;", which splits
                        // into the entry "Site" followed by a blank entry that stops the loop.
                        identifier1Measurement = template.Identifier1.IdentifierValue + ";";
                    }
                }
                else
                {
                    // Even a skipped identifier gets ":;", so every level has exactly one
                    // iteration to pass through and the nesting never stops early.
                    identifier1Measurement = ":;";
                }
            }
            if (string.IsNullOrEmpty(identifier2Measurement))
            {
                if (template.Identifier2 != null && template.Identifier2.ToValidate)
                {
                    if (string.IsNullOrEmpty(template.Identifier2.IdentifierValue))
                    {
                        identifier2Measurement = ":;";
                    }
                    else
                    {
                        identifier2Measurement = template.Identifier2.IdentifierValue + ";";
                    }
                }
                else
                {
                    identifier2Measurement = ":;";
                }
            }
            if (string.IsNullOrEmpty(identifier3Measurement))
            {
                if (template.Identifier3 != null && template.Identifier3.ToValidate)
                {
                    if (string.IsNullOrEmpty(template.Identifier3.IdentifierValue))
                    {
                        identifier3Measurement = ":;";
                    }
                    else
                    {
                        identifier3Measurement = template.Identifier3.IdentifierValue + ";";
                    }
                }
                else
                {
                    identifier3Measurement = ":;";
                }
            }
            if (string.IsNullOrEmpty(identifier4Measurement))
            {
                if (template.Identifier4 != null && template.Identifier4.ToValidate)
                {
                    if (string.IsNullOrEmpty(template.Identifier4.IdentifierValue))
                    {
                        identifier4Measurement = ":;";
                    }
                    else
                    {
                        identifier4Measurement = template.Identifier4.IdentifierValue + ";";
                    }
                }
                else
                {
                    identifier4Measurement = ":;";
                }
            }
            if (string.IsNullOrEmpty(identifier5Measurement))
            {
                if (template.Identifier5 != null && template.Identifier5.ToValidate)
                {
                    if (string.IsNullOrEmpty(template.Identifier5.IdentifierValue))
                    {
                        identifier5Measurement = ":;";
                    }
                    else
                    {
                        identifier5Measurement = template.Identifier5.IdentifierValue + ";";
                    }
                }
                else
                {
                    identifier5Measurement = ":;";
                }
            }

            // After the fallbacks every identifierNMeasurement is non-null, so all five loops are
            // entered. Each string is split on ';', and a level stops at its first blank entry,
            // which is how a trailing ';' ends it.
            if (identifier1Measurement != null)
            {
                foreach (string identifierData1 in new List<string>(identifier1Measurement.Split(';')))
                {
                    if (string.IsNullOrEmpty(identifierData1.Trim()))
                    {
                        break;
                    }
                    // skip is cleared at each entry, so an emission by a previous sibling does not
                    // hold back this entry's own combination.
                    skip = false;
                    // A ":" entry contributes nothing. Any other entry keeps its untrimmed text
                    // plus "; " so that the levels can be concatenated. The same rule repeats at
                    // levels 2 to 5.
                    string expectedValue1 = identifierData1.Trim() == ":" ? string.Empty : identifierData1 + "; ";
                    if (identifier2Measurement != null)
                    {
                        foreach (string identifierData2 in new List<string>(identifier2Measurement.Split(';')))
                        {
                            if (string.IsNullOrEmpty(identifierData2.Trim()))
                            {
                                break;
                            }
                            skip = false;
                            string expectedValue2 = identifierData2.Trim() == ":" ? string.Empty : identifierData2 + "; ";
                            if (identifier3Measurement != null)
                            {
                                foreach (string identifierData3 in new List<string>(identifier3Measurement.Split(';')))
                                {
                                    if (string.IsNullOrEmpty(identifierData3.Trim()))
                                    {
                                        break;
                                    }
                                    skip = false;
                                    string expectedValue3 = identifierData3.Trim() == ":" ? string.Empty : identifierData3 + "; ";
                                    if (identifier4Measurement != null)
                                    {
                                        foreach (string identifierData4 in new List<string>(identifier4Measurement.Split(';')))
                                        {
                                            if (string.IsNullOrEmpty(identifierData4.Trim()))
                                            {
                                                break;
                                            }
                                            skip = false;
                                            string expectedValue4 = identifierData4.Trim() == ":" ? string.Empty : identifierData4 + "; ";
                                            if (identifier5Measurement != null)
                                            {
                                                foreach (string identifierData5 in new List<string>(identifier5Measurement.Split(';')))
                                                {
                                                    if (string.IsNullOrEmpty(identifierData5.Trim()))
                                                    {
                                                        break;
                                                    }

                                                    skip = false;
                                                    string expectedValue5 = identifierData5.Trim() == ":" ? string.Empty : identifierData5 + "; ";
                                                    // At the innermost level a non-empty entry completes
                                                    // a five-part combination. Replace removes every ";
                                                    // " from that last part only, which strips its
                                                    // trailing separator.
                                                    if (!string.IsNullOrEmpty(expectedValue5))
                                                    {
                                                        skip = true;
                                                        // For example, entries "C1", "F1", "A", "B" and "P3"
                                                        // give "C1; F1; A; B; P3". When the entry is a
                                                        // placeholder, nothing is added and skip stays false
                                                        // for the outer levels.
                                                        templateExpectedMeasurement.Add(expectedValue1 + expectedValue2 + expectedValue3 + expectedValue4 + expectedValue5.Replace("; ", ""));
                                                    }
                                                }
                                            }

                                            // Level 4 adds its four-part prefix only if its own
                                            // entry is non-empty and the level-5 loop emitted
                                            // nothing on its last pass.
                                            if (!string.IsNullOrEmpty(expectedValue4) && !skip)
                                            {
                                                skip = true;
                                                // For example, "C1", "F1", "A" and "B" with a
                                                // placeholder at level 5 give "C1; F1; A; B".
                                                templateExpectedMeasurement.Add(expectedValue1 + expectedValue2 + expectedValue3 + expectedValue4.Replace("; ", ""));
                                            }
                                        }
                                    }
                                    // The same rule applies one level up: a level-3 prefix is
                                    // emitted only when levels 4 and 5 were empty on their last
                                    // pass.
                                    if (!string.IsNullOrEmpty(expectedValue3) && !skip)
                                    {
                                        skip = true;
                                        templateExpectedMeasurement.Add(expectedValue1 + expectedValue2 + expectedValue3.Replace("; ", ""));
                                    }
                                }
                            }
                            // Worked example: sequences "C1;C2;" and "F1;" with identifiers 3 to 5
                            // as ":;" leave levels 3 to 5 empty. Level 2 therefore adds "C1; F1"
                            // and sets skip, level 1 adds nothing, and the pass for "C2" adds "C2;
                            // F1".
                            if (!string.IsNullOrEmpty(expectedValue2) && !skip)
                            {
                                skip = true;
                                templateExpectedMeasurement.Add(expectedValue1 + expectedValue2.Replace("; ", ""));
                            }
                        }
                    }
                    // Level 1 alone is reached with skip false only when every deeper level was
                    // empty. For example, a sequence "C1;" with the other identifiers as
                    // placeholders gives just "C1".
                    if (!string.IsNullOrEmpty(expectedValue1) && !skip)
                    {
                        skip = true;
                        templateExpectedMeasurement.Add(expectedValue1.Replace("; ", ""));
                    }
                }
            }
            // The list is empty when all five levels are placeholders.
            return (templateExpectedMeasurement);
        }
        #endregion

        #region Generate File Measurement List
        /// <summary>
        /// Counts the entries of the sequence generated for one identifier. Start and Stop must
        /// both parse as int, otherwise the count stays 1. An empty sequence also gives 1. Split
        /// keeps empty entries, so each ';' in the sequence adds one to the count; "A1;A2", for
        /// example, counts 2.
        /// </summary>
        private static int GetMeasurementCount(string strStart, string strStop, int step, string identiferName, bool isAutoIncrement)
        {
            int start = 0;
            int stop = 0;
            int count = 1;
            List<string> identifierDataList = new List<string>();
            string sequences = string.Empty;
            // If either value fails to parse, GetSequenceData is not called at all and the count
            // is 1.
            if (int.TryParse(strStart, out start) && int.TryParse(strStop, out stop))
            {
                // Start and Stop are passed as their re-formatted integer text, so "007" reaches
                // GetSequenceData as "7". GenerateiOlmTemplateMeasurementList passes the template
                // strings unchanged.
                sequences = AutoIncrementSequence.GetSequenceData(start.ToString(), stop.ToString(), step.ToString(), identiferName, isAutoIncrement);
                if (!string.IsNullOrEmpty(sequences))
                {
                    identifierDataList = new List<string>(sequences.Split(';'));
                }

                // Only a non-empty sequence replaces the default of 1.
                if (identifierDataList != null && identifierDataList.Count > 0)
                {
                    count = identifierDataList.Count();
                }
            }
            return count;
        }

        /// <summary>
        /// Builds a one-element list that describes a file through its cable ID, fiber ID,
        /// LocationA and LocationB, which serve as identifiers 1 to 4; identifier 5 has no field
        /// here. A field is read only when its template identifier is ToValidate, so unchecked
        /// levels are blank and are dropped, just as GenerateiOlmTemplateMeasurementList drops
        /// placeholder levels.
        /// </summary>
        public static List<string> GetFileMeasurementList(Measure measure, CustomIdentifiersTemplate template, Measure measureBa = null)
        {
            List<string> fileMeasurement = new List<string>();
            string identifier1Measurement = string.Empty;
            string identifier2Measurement = string.Empty;
            string identifier3Measurement = string.Empty;
            string identifier4Measurement = string.Empty;
            string measureDataIdentifier1 = string.Empty;
            string measureDataIdentifier2 = string.Empty;
            string measureDataIdentifier3 = string.Empty;
            string measureDataIdentifier4 = string.Empty;
            string measureBaDataIdentifier1 = string.Empty;
            string measureBaDataIdentifier2 = string.Empty;
            string measureBaDataIdentifier3 = string.Empty;
            string measureBaDataIdentifier4 = string.Empty;
            string combineDataIdentifier1 = string.Empty;
            string combineDataIdentifier2 = string.Empty;
            string combineDataIdentifier3 = string.Empty;
            string combineDataIdentifier4 = string.Empty;
            string fileMeasureItem = string.Empty;

            // With no measure, every measure-side value stays empty. The result then rests on
            // measureBa alone, or is an empty list if measureBa is null too.
            if (measure != null)
            {
                // A null CableInformation or an empty Id both read as an empty identifier 1.
                if (template.Identifier1.ToValidate)
                {
                    measureDataIdentifier1 = (measure.CableInformation == null ? string.Empty : string.IsNullOrEmpty(measure.CableInformation.Id) ? string.Empty : measure.CableInformation.Id);
                }
                else
                {
                    measureDataIdentifier1 = string.Empty;
                }
                // When FiberInformation is absent, identifiers 2 to 4 are all blank.
                if (measure.FiberInformation != null)
                {
                    if (template.Identifier2.ToValidate)
                    {
                        measureDataIdentifier2 = string.IsNullOrEmpty(measure.FiberInformation.Id) ? string.Empty : measure.FiberInformation.Id;
                    }
                    else
                    {
                        measureDataIdentifier2 = string.Empty;
                    }
                    if (template.Identifier3.ToValidate)
                    {
                        measureDataIdentifier3 = string.IsNullOrEmpty(measure.FiberInformation.LocationA) ? string.Empty : measure.FiberInformation.LocationA;
                    }
                    else
                    {
                        measureDataIdentifier3 = string.Empty;
                    }
                    if (template.Identifier4.ToValidate)
                    {
                        measureDataIdentifier4 = string.IsNullOrEmpty(measure.FiberInformation.LocationB) ? string.Empty : measure.FiberInformation.LocationB;
                    }
                    else
                    {
                        measureDataIdentifier4 = string.Empty;
                    }
                }
                else
                {
                    measureDataIdentifier2 = string.Empty;
                    measureDataIdentifier3 = string.Empty;
                    measureDataIdentifier4 = string.Empty;
                }
            }

            // measureBa is read field by field, with its own null checks on CableInformation and
            // FiberInformation. The fields are then merged with the measure values one identifier
            // at a time.
            if (measureBa != null)
            {
                if (template.Identifier1.ToValidate)
                {
                    measureBaDataIdentifier1 = measureBa.CableInformation == null || string.IsNullOrEmpty(measureBa.CableInformation.Id) ? string.Empty : measureBa.CableInformation.Id;
                }
                if (template.Identifier2.ToValidate)
                {
                    measureBaDataIdentifier2 = measureBa.FiberInformation == null || string.IsNullOrEmpty(measureBa.FiberInformation.Id) ? string.Empty : measureBa.FiberInformation.Id;
                }
                if (template.Identifier3.ToValidate)
                {
                    measureBaDataIdentifier3 = measureBa.FiberInformation == null || string.IsNullOrEmpty(measureBa.FiberInformation.LocationA) ? string.Empty : measureBa.FiberInformation.LocationA;
                }
                if (template.Identifier4.ToValidate)
                {
                    measureBaDataIdentifier4 = measureBa.FiberInformation == null || string.IsNullOrEmpty(measureBa.FiberInformation.LocationB) ? string.Empty : measureBa.FiberInformation.LocationB;
                }
                // This is the merge rule the Validate methods also use: equal values give one
                // copy, an empty side yields the other, and two different values join with ';'.
                // For example, "C1" and "C2" give "C1;C2", while "C1" and "" give "C1".
                if (measureDataIdentifier1.Equals(measureBaDataIdentifier1))
                {
                    combineDataIdentifier1 = measureDataIdentifier1;
                }
                else if (string.IsNullOrEmpty(measureDataIdentifier1))
                {
                    combineDataIdentifier1 = measureBaDataIdentifier1;
                }
                else if (string.IsNullOrEmpty(measureBaDataIdentifier1))
                {
                    combineDataIdentifier1 = measureDataIdentifier1;
                }
                else
                {
                    combineDataIdentifier1 = measureDataIdentifier1 + ";" + measureBaDataIdentifier1;
                }

                if (measureDataIdentifier2.Equals(measureBaDataIdentifier2))
                {
                    combineDataIdentifier2 = measureDataIdentifier2;
                }
                else if (string.IsNullOrEmpty(measureDataIdentifier2))
                {
                    combineDataIdentifier2 = measureBaDataIdentifier2;
                }
                else if (string.IsNullOrEmpty(measureBaDataIdentifier2))
                {
                    combineDataIdentifier2 = measureDataIdentifier2;
                }
                else
                {
                    combineDataIdentifier2 = measureDataIdentifier2 + ";" + measureBaDataIdentifier2;
                }

                if (measureDataIdentifier3.Equals(measureBaDataIdentifier3))
                {
                    combineDataIdentifier3 = measureDataIdentifier3;
                }
                else if (string.IsNullOrEmpty(measureDataIdentifier3))
                {
                    combineDataIdentifier3 = measureBaDataIdentifier3;
                }
                else if (string.IsNullOrEmpty(measureBaDataIdentifier3))
                {
                    combineDataIdentifier3 = measureDataIdentifier3;
                }
                else
                {
                    combineDataIdentifier3 = measureDataIdentifier3 + ";" + measureBaDataIdentifier3;
                }

                // Identifier 4 follows the same merge. A LocationB of "B" on both readings stays
                // "B", not "B;B".
                if (measureDataIdentifier4.Equals(measureBaDataIdentifier4))
                {
                    combineDataIdentifier4 = measureDataIdentifier4;
                }
                else if (string.IsNullOrEmpty(measureDataIdentifier4))
                {
                    combineDataIdentifier4 = measureBaDataIdentifier4;
                }
                else if (string.IsNullOrEmpty(measureBaDataIdentifier4))
                {
                    combineDataIdentifier4 = measureDataIdentifier4;
                }
                else
                {
                    combineDataIdentifier4 = measureDataIdentifier4 + ";" + measureBaDataIdentifier4;
                }
            }
            else
            {
                // Without measureBa the measure values pass through unchanged.
                combineDataIdentifier1 = measureDataIdentifier1;
                combineDataIdentifier2 = measureDataIdentifier2;
                combineDataIdentifier3 = measureDataIdentifier3;
                combineDataIdentifier4 = measureDataIdentifier4;
            }
            // Blank identifiers are left out entirely instead of leaving an empty slot. A file
            // with only a cable ID "C1" and LocationA "A" therefore yields "C1; A", and positions
            // are not kept.
            identifier1Measurement = string.IsNullOrEmpty(combineDataIdentifier1) ? string.Empty : combineDataIdentifier1 + "; ";
            identifier2Measurement = string.IsNullOrEmpty(combineDataIdentifier2) ? string.Empty : combineDataIdentifier2 + "; ";
            identifier3Measurement = string.IsNullOrEmpty(combineDataIdentifier3) ? string.Empty : combineDataIdentifier3 + "; ";
            identifier4Measurement = string.IsNullOrEmpty(combineDataIdentifier4) ? string.Empty : combineDataIdentifier4 + "; ";

            // The order is always identifier 1 to 4, which matches the level order of
            // GenerateiOlmTemplateMeasurementList.
            fileMeasureItem = identifier1Measurement + identifier2Measurement + identifier3Measurement + identifier4Measurement;
            if (!string.IsNullOrEmpty(fileMeasureItem))
            {
                // Worked example: "C1; F1; " has its last "; " at index 6, so Substring keeps "C1;
                // F1". A merged pair such as "C1;C2" stays inside the string without a following
                // space.
                var length = fileMeasureItem.LastIndexOf("; ");
                if (length > 0)
                {
                    fileMeasureItem = fileMeasureItem.Substring(0, length);
                }
                // At most one string is added, so the list has zero or one element.
                fileMeasurement.Add(fileMeasureItem);
            }
            return fileMeasurement;
        }

        #endregion

        #region Validate Measure Identifier Method
        /// <summary>
        /// Validate the identifier based on type.
        /// </summary>
        /// <param name="parameterenum"></param>
        /// <param name="complianceInfo"></param>
        /// <param name="measure"></param>
        /// <param name="fileName"></param>
        /// <param name="fileType"></param>
        /// <param name="isOlm"></param>
        /// <returns></returns>
        private static ValidatorResults ValidateInformation(CustomIdentifiersParam parameterenum, CustomIdentifiersComplianceInfo complianceInfo, Measure measure, string fileName, string fileType, bool isOlm, Measure measureBa = null)
        {
            // Returns null when the identifier is not ToValidate or when the chosen validator
            // leaves actualValue null. Otherwise it returns one correctable result for this file.
            ValidatorResults result = null;
            if (complianceInfo.ToValidate)
            {
                string actualValue = null;
                string expectedValue = null;

                string parameter = string.Empty;
                switch (parameterenum)
                {
                    case CustomIdentifiersParam.Identifier1:
                        parameter = Resources.Identifier1;
                        // The custom-ID path is used when isOlm is set, when measure is null, or
                        // when the file carries at least one custom ID. Otherwise the fixed
                        // cable-ID field is checked. Index 0 selects the first CustomIDList slot.
                        if (isOlm || measure == null || (measure.CustomIDList != null && measure.CustomIDList.Count > 0))
                        {
                            ValidateCustomIdentifier(complianceInfo, measure, 0, out expectedValue, out actualValue, ref parameter, measureBa);
                        }
                        else
                        {
                            ValidateCableId(complianceInfo, measure, out expectedValue, out actualValue, ref parameter, measureBa);
                        }
                        break;
                    case CustomIdentifiersParam.Identifier2:
                        parameter = Resources.Identifier2;
                        // The same choice applies to identifier 2, at slot 1, with the fiber ID as
                        // the fixed field.
                        if (isOlm || measure == null || (measure.CustomIDList != null && measure.CustomIDList.Count > 0))
                        {
                            ValidateCustomIdentifier(complianceInfo, measure, 1, out expectedValue, out actualValue, ref parameter, measureBa);
                        }
                        else
                        {
                            ValidateFiberId (complianceInfo, measure, out expectedValue, out actualValue, ref parameter, measureBa);
                        }
                        break;
                    case CustomIdentifiersParam.Identifier3:
                        parameter = Resources.Identifier3;
                        // For identifier 3 the fixed field is LocationA, and the custom slot is 2.
                        if (isOlm || measure == null || (measure.CustomIDList != null && measure.CustomIDList.Count > 0))
                        {
                            ValidateCustomIdentifier(complianceInfo, measure, 2, out expectedValue, out actualValue, ref parameter, measureBa);
                        }
                        else
                        {
                            ValidateLocationA(complianceInfo, measure, out expectedValue, out actualValue, ref parameter, measureBa);
                        }
                        break;
                    case CustomIdentifiersParam.Identifier4:
                        parameter = Resources.Identifier4;
                        // For identifier 4 the fixed field is LocationB, and the custom slot is 3.
                        if (isOlm || measure == null || (measure.CustomIDList != null && measure.CustomIDList.Count > 0))
                        {
                            ValidateCustomIdentifier(complianceInfo, measure, 3, out expectedValue, out actualValue, ref parameter, measureBa);
                        }
                        else
                        {
                            ValidateLocationB(complianceInfo, measure, out expectedValue, out actualValue, ref parameter, measureBa);
                        }
                        break;
                    case CustomIdentifiersParam.Identifier5:
                        // Identifier 5 has no fixed-field counterpart, so it always goes through
                        // the custom-ID path at slot 4.
                        parameter = Resources.Identifier5; 
                        ValidateCustomIdentifier(complianceInfo, measure, 4, out expectedValue, out actualValue, ref parameter, measureBa);
                        break;
                }
                // A non-null actualValue is the only sign of a mismatch. expectedValue is an out
                // parameter, so every validator assigns it before returning.
                if (actualValue != null)
                {
                    // Type maps "BDR" to "OTDR" and otherwise keeps the trimmed fileType. Problem
                    // is the file name without its directory, so a path ending in "f1.sor" gives
                    // "f1.sor". Parameter is either the Resources.IdentifierN label or, after a
                    // name match, the identifier's name.
                    result = new ValidatorResults
                    {
                        ActualValue = actualValue.Trim(),
                        ExpectedValue = expectedValue.Trim(),
                        FailedTopic = Resources.Identifiers,
                        AutoCorrectStatus = Resources.Correctable,
                        Parameter = parameter.Trim(),
                        Type = fileType == "BDR"?"OTDR":fileType.Trim(),
                        Problem = Path.GetFileName(fileName)
                    };
                }
            }
            return (result);
        }
        #endregion

        #region Validate iOLM and Validate Measure Identifiers
        /// <summary>
        /// Generate the measurement list based on the custom identifiers in OLM file.
        /// </summary>
        /// <param name="template"></param>
        /// <returns></returns>
        public static List<string> GetOlmFileMeasurementList(Measure measure, CustomIdentifiersTemplate template, Measure measureBa = null)
        {
            // Uses the same joined format as GetFileMeasurementList but reads CustomIDList values
            // by position 0 to 4, covering all five identifiers. Only measure is read.
            List<string> fileMeasurement = new List<string>();
            string identifier1Measurement = string.Empty;
            string identifier2Measurement = string.Empty;
            string identifier3Measurement = string.Empty;
            string identifier4Measurement = string.Empty;
            string identifier5Measurement = string.Empty;

            string measureDataIdentifier1 = string.Empty;
            string measureDataIdentifier2 = string.Empty;
            string measureDataIdentifier3 = string.Empty;
            string measureDataIdentifier4 = string.Empty;
            string measureDataIdentifier5 = string.Empty;

            string combineDataIdentifier1 = string.Empty;
            string combineDataIdentifier2 = string.Empty;
            string combineDataIdentifier3 = string.Empty;
            string combineDataIdentifier4 = string.Empty;
            string combineDataIdentifier5 = string.Empty;

            string fileMeasureItem = string.Empty;

            // A null measure leaves all five values empty, so the method returns an empty list.
            if (measure != null)
            {
                if (template.Identifier1.ToValidate)
                {
                    // Each position is read only when the list is long enough. A file with two
                    // custom IDs therefore leaves identifiers 3 to 5 blank, and they drop out of
                    // the joined string.
                    if (measure.CustomIDList != null && measure.CustomIDList.Count() > 0)
                    {
                        measureDataIdentifier1 = string.IsNullOrEmpty(measure.CustomIDList[0].Value) ? string.Empty : measure.CustomIDList[0].Value;
                    }
                    else
                    {
                        measureDataIdentifier1 = string.Empty;
                    }
                }
                else
                {
                    measureDataIdentifier1 = string.Empty;
                }
                if (template.Identifier2.ToValidate)
                {
                    if (measure.CustomIDList != null && measure.CustomIDList.Count() > 1)
                    {
                        measureDataIdentifier2 = string.IsNullOrEmpty(measure.CustomIDList[1].Value) ? string.Empty : measure.CustomIDList[1].Value;
                    }
                    else
                    {
                        measureDataIdentifier2 = string.Empty;
                    }
                }
                else
                {
                    measureDataIdentifier2 = string.Empty;
                }
                if (template.Identifier3.ToValidate)
                {
                    if (measure.CustomIDList != null && measure.CustomIDList.Count() > 2)
                    {
                        measureDataIdentifier3 = string.IsNullOrEmpty(measure.CustomIDList[2].Value) ? string.Empty : measure.CustomIDList[2].Value;
                    }
                    else
                    {
                        measureDataIdentifier3 = string.Empty;
                    }
                }
                else
                {
                    measureDataIdentifier3 = string.Empty;
                }
                if (template.Identifier4.ToValidate)
                {
                    if (measure.CustomIDList != null && measure.CustomIDList.Count() > 3)
                    {
                        measureDataIdentifier4 = string.IsNullOrEmpty(measure.CustomIDList[3].Value) ? string.Empty : measure.CustomIDList[3].Value;
                    }
                    else
                    {
                        measureDataIdentifier4 = string.Empty;
                    }
                }
                else
                {
                    measureDataIdentifier4 = string.Empty;
                }
                if (template.Identifier5.ToValidate)
                {
                    // Slot 4 is read for identifier 5, which GetFileMeasurementList has no field
                    // for.
                    if (measure.CustomIDList != null && measure.CustomIDList.Count() > 4)
                    {
                        measureDataIdentifier5 = string.IsNullOrEmpty(measure.CustomIDList[4].Value) ? string.Empty : measure.CustomIDList[4].Value;
                    }
                    else
                    {
                        measureDataIdentifier5 = string.Empty;
                    }
                }
                else
                {
                    measureDataIdentifier5 = string.Empty;
                }
            }
            combineDataIdentifier1 = measureDataIdentifier1;
            combineDataIdentifier2 = measureDataIdentifier2;
            combineDataIdentifier3 = measureDataIdentifier3;
            combineDataIdentifier4 = measureDataIdentifier4;
            combineDataIdentifier5 = measureDataIdentifier5;

            identifier1Measurement = string.IsNullOrEmpty(combineDataIdentifier1) ? string.Empty : combineDataIdentifier1 + "; ";
            identifier2Measurement = string.IsNullOrEmpty(combineDataIdentifier2) ? string.Empty : combineDataIdentifier2 + "; ";
            identifier3Measurement = string.IsNullOrEmpty(combineDataIdentifier3) ? string.Empty : combineDataIdentifier3 + "; ";
            identifier4Measurement = string.IsNullOrEmpty(combineDataIdentifier4) ? string.Empty : combineDataIdentifier4 + "; ";
            identifier5Measurement = string.IsNullOrEmpty(combineDataIdentifier5) ? string.Empty : combineDataIdentifier5 + "; ";

            // Worked example: values "A", "", "B", "" and "" give "A; B; ". Cutting at the last ";
            // ", at index 4, leaves "A; B".
            fileMeasureItem = identifier1Measurement + identifier2Measurement + identifier3Measurement + identifier4Measurement + identifier5Measurement;
            if (!string.IsNullOrEmpty(fileMeasureItem))
            {
                var length = fileMeasureItem.LastIndexOf("; ");
                if (length > 0)
                {
                    fileMeasureItem = fileMeasureItem.Substring(0, length);
                }
                fileMeasurement.Add(fileMeasureItem);
            }
            return fileMeasurement;
        }

        /// <summary>
        /// Validate custom identifier
        /// </summary>
        /// <param name="complianceInfo"></param>
        /// <param name="measure"></param>
        /// <param name="identifierIndex"></param>
        /// <param name="expectedValue"></param>
        /// <param name="actualValue"></param>
        /// <param name="parameter"></param>
        /// <param name="measureBa"></param>
        private static void ValidateCustomIdentifier(CustomIdentifiersComplianceInfo complianceInfo, Measure measure, int identifierIndex, out string expectedValue, out string actualValue, ref string parameter, Measure measureBa = null)
        {
            // Checks one CustomIDList slot in two stages. The slot's Name must first equal the
            // template IdentifierName, and only then is its Value checked against the template.
            // actualValue stays null when both agree. A name mismatch reports the merged name, a
            // value mismatch reports the merged value, and parameter switches to the identifier
            // name once the names match.
            actualValue = null;
            string abValue = string.Empty;
            if (complianceInfo != null)
            {
                // A template name of "NONE", in any letter case, counts as no name, so a file slot
                // with an empty name then matches.
                expectedValue = complianceInfo.IdentifierName == null ? string.Empty : complianceInfo.IdentifierName.Trim();
                if (expectedValue.ToUpper () == "NONE")
                {
                    expectedValue = string.Empty;
                }
            }
            else
            {
                expectedValue = string.Empty;
            }

            // An index beyond the list, a null list or a null measure all read as an empty name.
            if (measure == null || measure.CustomIDList == null || measure.CustomIDList.Count <= identifierIndex)
            {
                abValue = string.Empty;
            }
            else
            {
                // The slot's Name is used at the name stage; its Value is read only at the value
                // stage.
                abValue = measure.CustomIDList[identifierIndex].Name;
            }
            string baValue;
            string mergedValue;
            if (measureBa != null && measureBa.CustomIDList != null && measureBa.CustomIDList.Count > identifierIndex)
            {
                // The measureBa name is merged only when its list reaches identifierIndex;
                // otherwise the measure name stands alone.
                baValue = measureBa.CustomIDList[identifierIndex].Name;
                if (abValue.Equals(baValue))
                {
                    mergedValue = abValue;
                }
                else if (string.IsNullOrEmpty(abValue))
                {
                    mergedValue = baValue;
                }
                else if (string.IsNullOrEmpty(baValue))
                {
                    mergedValue = abValue;
                }
                else
                {
                    // For example, the names "Cable" and "Cable" give "Cable", while "Cable" and
                    // "Duct" give "Cable;Duct", which matches only a template name written exactly
                    // that way.
                    mergedValue = abValue + ";" + baValue;
                }
            }
            else
            {
                mergedValue = abValue;
            }

            // At the name stage the merged name is trimmed before comparing, and Equals is
            // case-sensitive. When both sides are empty, this test passes and the next one ends
            // the method with no result.
            if (!mergedValue.Trim().Equals(expectedValue))
            {
                actualValue = mergedValue;
            }
            else
            {
                // The value stage runs only for a non-empty matching name.
                if (!string.IsNullOrEmpty(expectedValue))
                {
                    // parameter is passed by ref, so this replaces the Resources.IdentifierN label
                    // that ValidateInformation set before the call, and the report names the
                    // identifier itself.
                    parameter = expectedValue;
                    if (measure == null || measure.CustomIDList == null || measure.CustomIDList.Count <= identifierIndex)
                    {
                        abValue = string.Empty;
                    }
                    else
                    {
                        // The same slot's Value is read and merged with the measureBa slot by the
                        // same rule as the names.
                        abValue = measure.CustomIDList[identifierIndex].Value;
                    }
                    if (measureBa != null && measureBa.CustomIDList != null && measureBa.CustomIDList.Count > identifierIndex)
                    {
                        baValue = measureBa.CustomIDList[identifierIndex].Value;
                        if (abValue.Equals(baValue))
                        {
                            mergedValue = abValue;
                        }
                        else if (string.IsNullOrEmpty(abValue))
                        {
                            mergedValue = baValue;
                        }
                        else if (string.IsNullOrEmpty(baValue))
                        {
                            mergedValue = abValue;
                        }
                        else
                        {
                            mergedValue = abValue + ";" + baValue;
                        }
                    }
                    else
                    {
                        mergedValue = abValue;
                    }
                    if (complianceInfo != null)
                    {
                        // With AutoIncrement, the value must equal one ';'-split entry of the
                        // generated sequence. expectedValue is rewritten only for display.
                        if (complianceInfo.AutoIncrement)
                        {
                            string sampleSequence = AutoIncrementSequence.GetSequenceData(complianceInfo.Start, complianceInfo.Stop, complianceInfo.Step.ToString(), complianceInfo.IdentifierValue, complianceInfo.AutoIncrement);
                            // A Step above 1 shows the whole sequence. A Step of 1 or less shows
                            // IdentifierValue+Start, the Resources.TO text and
                            // IdentifierValue+Stop; for example, prefix "F", Start "1" and Stop
                            // "12" show "F1", TO, "F12".
                            if (complianceInfo.Step > 1)
                            {
                                expectedValue = sampleSequence;
                            }
                            else
                            {
                                expectedValue = complianceInfo.IdentifierValue + complianceInfo.Start + " " + Resources.TO + " " + complianceInfo.IdentifierValue + complianceInfo.Stop;
                            }
                            // The lookup always uses the raw sequence, whichever text was chosen
                            // for display.
                            var sampleSequences = sampleSequence.Split(';').ToList();

                            // Split entries hold no ';', so a merged pair such as "F1;F2" from two
                            // differing readings is always reported.
                            if (!sampleSequences.Contains(mergedValue.Trim()))
                            {
                                actualValue = mergedValue.Trim();
                            }
                        }
                        else
                        {
                            // For a fixed value, the trimmed template IdentifierValue must match
                            // the trimmed merged value exactly, with case respected. A null
                            // IdentifierValue expects an empty value.
                            expectedValue = complianceInfo.IdentifierValue == null ? string.Empty : complianceInfo.IdentifierValue.Trim();
                            if (expectedValue != mergedValue.Trim())
                            {
                                actualValue = mergedValue.Trim();
                            }
                        }
                    }
                    else
                    {
                        expectedValue = string.Empty;
                        if (!string.IsNullOrEmpty(mergedValue))
                        {
                            actualValue = mergedValue.Trim();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Validate cable id
        /// </summary>
        /// <param name="complianceInfo"></param>
        /// <param name="measure"></param>
        /// <param name="expectedValue"></param>
        /// <param name="actualValue"></param>
        private static void ValidateCableId(CustomIdentifiersComplianceInfo complianceInfo, Measure measure, out string expectedValue, out string actualValue, ref string parameter, Measure measureBa = null)
        {
            // Works as the fixed-field counterpart of ValidateCustomIdentifier for the cable ID.
            // The template IdentifierName must equal Resources.CABLE_ID, and then
            // CableInformation.Id is checked with the same merge and sequence rules.
            actualValue = null;
            string abValue = string.Empty;
            if (complianceInfo != null)
            {
                // Unlike ValidateCustomIdentifier, this method has no "NONE" rule; the template
                // name is compared as it stands after trimming.
                expectedValue = complianceInfo.IdentifierName == null ? string.Empty : complianceInfo.IdentifierName.Trim();
            }
            else
            {
                expectedValue = string.Empty;
            }

            // At the name stage, a template that names anything else is reported with the
            // Resources.CABLE_ID label as the actual value and the template name as the expected
            // value.
            if (!expectedValue.Trim().Equals(Resources.CABLE_ID))
            {
                actualValue = Resources.CABLE_ID;
            }
            else
            {
                if (!string.IsNullOrEmpty(expectedValue))
                {
                    // On a name match parameter becomes the template name, which equals the
                    // Resources.CABLE_ID text.
                    parameter = expectedValue;
                    // A null measure or CableInformation, or an empty Id, reads as empty.
                    abValue = measure == null || measure.CableInformation == null || string.IsNullOrEmpty(measure.CableInformation.Id) ? string.Empty : measure.CableInformation.Id;
                    string baValue;
                    string mergedValue;
                    // Unlike the custom path, measureBa is merged whenever it is non-null; a
                    // missing CableInformation on that reading counts as an empty ID.
                    if (measureBa != null)
                    {
                        baValue = measureBa.CableInformation == null || string.IsNullOrEmpty(measureBa.CableInformation.Id) ? string.Empty : measureBa.CableInformation.Id;
                        if (abValue.Equals(baValue))
                        {
                            mergedValue = abValue;
                        }
                        else if (string.IsNullOrEmpty(abValue))
                        {
                            mergedValue = baValue;
                        }
                        else if (string.IsNullOrEmpty(baValue))
                        {
                            mergedValue = abValue;
                        }
                        else
                        {
                            // Two different IDs join with ';', and at the sequence lookup below
                            // they never match a split entry.
                            mergedValue = abValue + ";" + baValue;
                        }
                    }
                    else
                    {
                        mergedValue = abValue;
                    }
                    if (complianceInfo != null)
                    {
                        // The value stage is identical to ValidateCustomIdentifier: with
                        // AutoIncrement set, the ID must be one entry of the split sequence;
                        // otherwise it must match IdentifierValue exactly.
                        if (complianceInfo.AutoIncrement)
                        {
                            string sampleSequence = AutoIncrementSequence.GetSequenceData(complianceInfo.Start, complianceInfo.Stop, complianceInfo.Step.ToString(), complianceInfo.IdentifierValue, complianceInfo.AutoIncrement);
                            if (complianceInfo.Step > 1)
                            {
                                expectedValue = sampleSequence;
                            }
                            else
                            {
                                expectedValue = complianceInfo.IdentifierValue + complianceInfo.Start + " " + Resources.TO + " " + complianceInfo.IdentifierValue + complianceInfo.Stop;
                            }
                            var sampleSequences = sampleSequence.Split(';').ToList();

                            // The file value is trimmed before the lookup, so " C3 " matches an
                            // entry "C3".
                            if (!sampleSequences.Contains(mergedValue.Trim()))
                            {
                                actualValue = mergedValue.Trim();
                            }
                        }
                        else
                        {
                            // Without AutoIncrement, the trimmed IdentifierValue is the single
                            // expected ID.
                            expectedValue = complianceInfo.IdentifierValue == null ? string.Empty : complianceInfo.IdentifierValue.Trim();
                            if (expectedValue != mergedValue.Trim())
                            {
                                actualValue = mergedValue.Trim();
                            }
                        }
                    }
                    else
                    {
                        expectedValue = string.Empty;
                        if (!string.IsNullOrEmpty(mergedValue))
                        {
                            actualValue = mergedValue.Trim();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Validate Fiber Id
        /// </summary>
        /// <param name="complianceInfo"></param>
        /// <param name="measure"></param>
        /// <param name="expectedValue"></param>
        /// <param name="actualValue"></param>
        private static void ValidateFiberId(CustomIdentifiersComplianceInfo complianceInfo, Measure measure, out string expectedValue, out string actualValue, ref string parameter, Measure measureBa = null)
        {
            // Runs the same two stages as ValidateCableId, for FiberInformation.Id against the
            // Resources.FiberID label. It is reached for identifier 2 on files without custom IDs.
            actualValue = null;
            string abValue = string.Empty;
            if (complianceInfo != null)
            {
                expectedValue = complianceInfo.IdentifierName == null ? string.Empty : complianceInfo.IdentifierName.Trim();
            }
            else
            {
                expectedValue = string.Empty;
            }

            // A template whose identifier 2 names anything other than the Resources.FiberID text
            // fails at the name stage, with that label as the actual value.
            if (!expectedValue.Trim().Equals(Resources.FiberID))
            {
                actualValue = Resources.FiberID;
            }
            else
            {
                if (!string.IsNullOrEmpty(expectedValue))
                {
                    parameter = expectedValue;
                    // A null measure or FiberInformation, or an empty Id, reads as empty.
                    abValue = measure == null || measure.FiberInformation == null || string.IsNullOrEmpty(measure.FiberInformation.Id) ? string.Empty : measure.FiberInformation.Id;
                    string baValue;
                    string mergedValue;
                    // A null FiberInformation on the measureBa reading counts as an empty ID
                    // before merging; for example, "" and "F7" merge to "F7".
                    if (measureBa != null)
                    {
                        baValue = measureBa.FiberInformation == null || string.IsNullOrEmpty(measureBa.FiberInformation.Id) ? string.Empty : measureBa.FiberInformation.Id;
                        if (abValue.Equals(baValue))
                        {
                            mergedValue = abValue;
                        }
                        else if (string.IsNullOrEmpty(abValue))
                        {
                            mergedValue = baValue;
                        }
                        else if (string.IsNullOrEmpty(baValue))
                        {
                            mergedValue = abValue;
                        }
                        else
                        {
                            mergedValue = abValue + ";" + baValue;
                        }
                    }
                    else
                    {
                        mergedValue = abValue;
                    }

                    if (complianceInfo != null)
                    {
                        // AutoIncrement decides between a sequence membership check and an exact
                        // match.
                        if (complianceInfo.AutoIncrement)
                        {
                            string sampleSequence = AutoIncrementSequence.GetSequenceData(complianceInfo.Start, complianceInfo.Stop, complianceInfo.Step.ToString(), complianceInfo.IdentifierValue, complianceInfo.AutoIncrement);
                            if (complianceInfo.Step > 1)
                            {
                                expectedValue = sampleSequence;
                            }
                            else
                            {
                                expectedValue = complianceInfo.IdentifierValue + complianceInfo.Start + " " + Resources.TO + " " + complianceInfo.IdentifierValue + complianceInfo.Stop;
                            }
                            // The displayed expectation never affects this lookup; only the raw
                            // sequence split on ';' does.
                            var sampleSequences = sampleSequence.Split(';').ToList();

                            if (!sampleSequences.Contains(mergedValue.Trim()))
                            {
                                actualValue = mergedValue.Trim();
                            }
                        }
                        else
                        {
                            // An exact match is required, so "F7" and "f7" differ.
                            expectedValue = complianceInfo.IdentifierValue == null ? string.Empty : complianceInfo.IdentifierValue.Trim();
                            if (expectedValue != mergedValue.Trim())
                            {
                                actualValue = mergedValue.Trim();
                            }
                        }
                    }
                    else
                    {
                        expectedValue = string.Empty;
                        if (!string.IsNullOrEmpty(mergedValue))
                        {
                            actualValue = mergedValue.Trim();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Validate location A
        /// </summary>
        /// <param name="complianceInfo"></param>
        /// <param name="measure"></param>
        /// <param name="expectedValue"></param>
        /// <param name="actualValue"></param>
        private static void ValidateLocationA(CustomIdentifiersComplianceInfo complianceInfo, Measure measure, out string expectedValue, out string actualValue, ref string parameter, Measure measureBa = null)
        {
            // Runs the same two stages as ValidateCableId, for FiberInformation.LocationA against
            // the Resources.LocationA label. It is reached for identifier 3 on files without
            // custom IDs.
            actualValue = null;
            string abValue = string.Empty;
            if (complianceInfo != null)
            {
                expectedValue = complianceInfo.IdentifierName == null ? string.Empty : complianceInfo.IdentifierName.Trim();
            }
            else
            {
                expectedValue = string.Empty;
            }

            // A template name other than the Resources.LocationA text is reported with that label
            // as the actual value and the template name as the expected value.
            if (!expectedValue.Trim().Equals(Resources.LocationA))
            {
                actualValue = Resources.LocationA;
            }
            else
            {
                if (!string.IsNullOrEmpty(expectedValue))
                {
                    parameter = expectedValue;
                    // LocationA is read from FiberInformation; a null measure or FiberInformation
                    // gives an empty location.
                    abValue = measure == null || measure.FiberInformation == null || string.IsNullOrEmpty(measure.FiberInformation.LocationA) ? string.Empty : measure.FiberInformation.LocationA;
                    string baValue;
                    string mergedValue;
                    if (measureBa != null)
                    {
                        // The merge follows the same rule; for example, "Hall" and "Hall" give
                        // "Hall", while "Hall" and "Yard" give "Hall;Yard".
                        baValue = measureBa.FiberInformation == null || string.IsNullOrEmpty(measureBa.FiberInformation.LocationA) ? string.Empty : measureBa.FiberInformation.LocationA;
                        if (abValue.Equals(baValue))
                        {
                            mergedValue = abValue;
                        }
                        else if (string.IsNullOrEmpty(abValue))
                        {
                            mergedValue = baValue;
                        }
                        else if (string.IsNullOrEmpty(baValue))
                        {
                            mergedValue = abValue;
                        }
                        else
                        {
                            mergedValue = abValue + ";" + baValue;
                        }
                    }
                    else
                    {
                        mergedValue = abValue;
                    }

                    if (complianceInfo != null)
                    {
                        // The value stage matches ValidateCableId: sequence membership with
                        // AutoIncrement, otherwise an exact match against IdentifierValue.
                        if (complianceInfo.AutoIncrement)
                        {
                            string sampleSequence = AutoIncrementSequence.GetSequenceData(complianceInfo.Start, complianceInfo.Stop, complianceInfo.Step.ToString(), complianceInfo.IdentifierValue, complianceInfo.AutoIncrement);
                            if (complianceInfo.Step > 1)
                            {
                                expectedValue = sampleSequence;
                            }
                            else
                            {
                                expectedValue = complianceInfo.IdentifierValue + complianceInfo.Start + " " + Resources.TO + " " + complianceInfo.IdentifierValue + complianceInfo.Stop;
                            }
                            // The trimmed merged location must equal one split entry.
                            var sampleSequences = sampleSequence.Split(';').ToList();

                            if (!sampleSequences.Contains(mergedValue.Trim()))
                            {
                                actualValue = mergedValue.Trim();
                            }
                        }
                        else
                        {
                            // A null IdentifierValue expects an empty location, so a blank
                            // LocationA then passes.
                            expectedValue = complianceInfo.IdentifierValue == null ? string.Empty : complianceInfo.IdentifierValue.Trim();
                            if (expectedValue != mergedValue.Trim())
                            {
                                actualValue = mergedValue.Trim();
                            }
                        }
                    }
                    else
                    {
                        expectedValue = string.Empty;
                        if (!string.IsNullOrEmpty(mergedValue))
                        {
                            actualValue = mergedValue.Trim();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Validate location B
        /// </summary>
        /// <param name="complianceInfo"></param>
        /// <param name="measure"></param>
        /// <param name="expectedValue"></param>
        /// <param name="actualValue"></param>
        private static void ValidateLocationB(CustomIdentifiersComplianceInfo complianceInfo, Measure measure, out string expectedValue, out string actualValue, ref string parameter, Measure measureBa = null)
        {
            // Runs the same two stages as ValidateCableId, for FiberInformation.LocationB against
            // the Resources.LocationB label. It is reached for identifier 4 on files without
            // custom IDs.
            actualValue = null;
            string abValue = string.Empty;
            if (complianceInfo != null)
            {
                expectedValue = complianceInfo.IdentifierName == null ? string.Empty : complianceInfo.IdentifierName.Trim();
            }
            else
            {
                expectedValue = string.Empty;
            }

            // A template name other than the Resources.LocationB text fails at the name stage, and
            // the value is then not examined.
            if (!expectedValue.Trim().Equals(Resources.LocationB))
            {
                actualValue = Resources.LocationB;
            }
            else
            {
                if (!string.IsNullOrEmpty(expectedValue))
                {
                    parameter = expectedValue;
                    // LocationB is read from FiberInformation; a null measure or FiberInformation
                    // gives an empty location.
                    abValue = measure == null || measure.FiberInformation == null || string.IsNullOrEmpty(measure.FiberInformation.LocationB) ? string.Empty : measure.FiberInformation.LocationB;
                    string baValue;
                    string mergedValue;
                    if (measureBa != null)
                    {
                        // The measureBa reading is merged whenever it is non-null; a missing
                        // FiberInformation on it counts as an empty location.
                        baValue = measureBa.FiberInformation == null || string.IsNullOrEmpty(measureBa.FiberInformation.LocationB) ? string.Empty : measureBa.FiberInformation.LocationB;
                        if (abValue.Equals(baValue))
                        {
                            mergedValue = abValue;
                        }
                        else if (string.IsNullOrEmpty(abValue))
                        {
                            mergedValue = baValue;
                        }
                        else if (string.IsNullOrEmpty(baValue))
                        {
                            mergedValue = abValue;
                        }
                        else
                        {
                            mergedValue = abValue + ";" + baValue;
                        }
                    }
                    else
                    {
                        mergedValue = abValue;
                    }

                    if (complianceInfo != null)
                    {
                        // The value stage is the same as for the other fixed fields: sequence
                        // membership with AutoIncrement, otherwise an exact match.
                        if (complianceInfo.AutoIncrement)
                        {
                            string sampleSequence = AutoIncrementSequence.GetSequenceData(complianceInfo.Start, complianceInfo.Stop, complianceInfo.Step.ToString(), complianceInfo.IdentifierValue, complianceInfo.AutoIncrement);
                            if (complianceInfo.Step > 1)
                            {
                                expectedValue = sampleSequence;
                            }
                            else
                            {
                                expectedValue = complianceInfo.IdentifierValue + complianceInfo.Start + " " + Resources.TO + " " + complianceInfo.IdentifierValue + complianceInfo.Stop;
                            }
                            // The trimmed merged location must equal one split entry, so a pair
                            // joined with ';' is always reported.
                            var sampleSequences = sampleSequence.Split(';').ToList();

                            if (!sampleSequences.Contains(mergedValue.Trim()))
                            {
                                actualValue = mergedValue.Trim();
                            }
                        }
                        else
                        {
                            // Without AutoIncrement, the trimmed IdentifierValue is the only
                            // accepted LocationB, and the comparison respects case.
                            expectedValue = complianceInfo.IdentifierValue == null ? string.Empty : complianceInfo.IdentifierValue.Trim();
                            if (expectedValue != mergedValue.Trim())
                            {
                                actualValue = mergedValue.Trim();
                            }
                        }
                    }
                    else
                    {
                        expectedValue = string.Empty;
                        if (!string.IsNullOrEmpty(mergedValue))
                        {
                            actualValue = mergedValue.Trim();
                        }
                    }
                }
            }
        }
        #endregion
    }
}
