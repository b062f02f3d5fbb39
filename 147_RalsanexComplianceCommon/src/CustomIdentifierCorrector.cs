using Ralsanex.Kernos.Optical;
using System.Collections.Generic;
using System.Linq;

namespace Ralsanex.Compliance.Common
{
    /// <summary>
    /// This class is responsible for auto correcting the All the custom identifiers.
    /// </summary>
    internal static class CustomIdentifierCorrector
    {
        /// <summary>
        /// List of identifier sequences.
        /// </summary>
        private static List<string[]> sequences;

        /// <summary>
        /// This method is responsible for  saving the expected value of all the 
        /// custom Identifiers into the measure.
        /// </summary>
        /// <param name="results">List of ValidatorResults obtained from the 
        /// validation methods.
        /// </param>
        /// <param name="measure"> Measure type object.
        /// </param>
        /// <param name="template">Compliance template to get the data.</param>
        internal static void AutoCorrect(List<ValidatorResults> results, CustomIdentifiersTemplate template, int fileIndex, Measure measure)
        {
            // Get identifier Sequences.
            sequences = new List<string[]>
            {
                GetSequence(template.Identifier1),
                GetSequence(template.Identifier2),
                GetSequence(template.Identifier3),
                GetSequence(template.Identifier4),
                GetSequence(template.Identifier5)
            };

            foreach (ValidatorResults result in results)
            {
                // Results whose parameter is one of the identifier labels fix the name. Any other
                // parameter is treated as the name of an identifier whose value needs fixing.
                if (result.Parameter == Common.Properties.Resources.Identifier1)
                {
                    AutoCorrectIdentifierName(measure, result, 0, fileIndex);
                }
                else if (result.Parameter == Common.Properties.Resources.Identifier2)
                {
                    AutoCorrectIdentifierName(measure, result, 1, fileIndex);
                }
                else if (result.Parameter == Common.Properties.Resources.Identifier3)
                {
                    AutoCorrectIdentifierName(measure, result, 2, fileIndex);
                }
                else if (result.Parameter == Common.Properties.Resources.Identifier4)
                {
                    AutoCorrectIdentifierName(measure, result, 3, fileIndex);
                }
                else if (result.Parameter == Common.Properties.Resources.Identifier5)
                {
                    AutoCorrectIdentifierName(measure, result, 4, fileIndex);
                }
                else
                {
                    // An unknown name maps to index 0, so it receives the first identifier's
                    // value.
                    string value = GetIdentifierValue(GetIdentifierIndex(template, result.Parameter), fileIndex);

                    AutoCorrectIdentifierValue(measure, result, result.Parameter, value);
                }
            }
        }

        /// <summary>
        /// This method is responsible for  saving the expected value of Identifier Name
        /// of a custom Identifiers into the measure.
        /// </summary>
        /// <param name="results">List of ValidatorResults obtained from the 
        /// validation methods.
        /// </param>
        /// <param name="measure"> Measure type object.
        /// </param>
        /// <param name="identifierIndex">Index of the Identifier whose value needs to be corrected</param>
        private static void AutoCorrectIdentifierName(Measure measure, ValidatorResults result, int identifierIndex, int fileIndex)
        {
            // Prepare a new measure so that the correct names for the identifiers are saved. 
            if (measure != null)
            {
                // The list is padded so the index used below is always valid.
                if (measure.CustomIDList == null)
                {
                    measure.CustomIDList = new CustomIDCollection();
                }

                while (measure.CustomIDList.Count <= identifierIndex)
                {
                    // Add custom IDs until we have the correct number.
                    measure.CustomIDList.Add(new CustomID() { Name = string.Empty, Value = string.Empty });
                }
                // The name is written first because AutoCorrectIdentifierValue finds the entry by
                // name.
                measure.CustomIDList[identifierIndex].Name = result.ExpectedValue;
            }
            // Get the correct identifier value to save.
            string identifierValue = GetIdentifierValue(identifierIndex,fileIndex);

            // Now that we have the correct data in the measure, we can
            // write all the custom Identifiers to the template.
            AutoCorrectIdentifierValue(measure, result, result.ExpectedValue, identifierValue);
        }

        /// <summary>
        /// This method is responsible for  saving the expected value of Identifier Value
        /// of a custom Identifiers into the measure.
        /// </summary>
        /// <param name="results">List of ValidatorResults obtained from the 
        /// validation methods.
        /// </param>
        /// <param name="measure"> Measure type object.
        /// </param>
        private static void AutoCorrectIdentifierValue(Measure measure, ValidatorResults result, string identifierName, string identifierValue)
        {
            bool hasAutoCorrected = false;
            // Update measure
            if (measure != null)
            {
                // The first entry with a matching name wins. CustomIDList must not be null here
                // when measure is non-null.
                CustomID index = measure.CustomIDList.FirstOrDefault(id => id.Name == identifierName);

                if (index != null)
                {
                    index.Value = identifierValue;
                    hasAutoCorrected = true;
                }
            }

            if(hasAutoCorrected)
                result.AutoCorrectStatus = Common.Properties.Resources.Correctable + " - " + Common.Properties.Resources.Fixed;
            else
                result.AutoCorrectStatus = Common.Properties.Resources.Correctable + " - " + Common.Properties.Resources.NotFixed;
        }

        /// <summary>
        /// This method is responsible to get the correct auto increment
        /// sequence for the identifier.
        /// </summary>
        /// <param name="complianceInfo">Compliance info for the Identifier</param>
        /// <returns>A <see cref="string"/> array containing the possibilities
        /// of an Identifier name.</returns>
        private static string[] GetSequence(CustomIdentifiersComplianceInfo complianceInfo)
        {
            string[] sequence;

            // Semicolon lists are kept as a single element here; they are not split into parts.
            if (complianceInfo.IdentifierValue.Contains(";"))
            {
                sequence = new string[] { complianceInfo.IdentifierValue };
            }
            else
            {
                string seq = AutoIncrementSequence.GetSequenceData(complianceInfo.Start, complianceInfo.Stop, complianceInfo.Step.ToString(),
                    complianceInfo.IdentifierValue, complianceInfo.AutoIncrement);

                // An empty result comes from auto increment being off or from a format not
                // handled. Errors come back as text, not empty, and become the value.
                if (string.IsNullOrEmpty(seq))
                {
                    seq = complianceInfo.IdentifierValue;
                }

                sequence = seq.Split(new char[] { ';' });
            }

            // Return the sequence.
            return sequence;
        }

        /// <summary>
        /// Get the correct identifier value based on the file sequence.
        /// </summary>
        /// <param name="identifierIndex">Index of the sequence for the identifier.</param>
        /// <param name="fileSequence">File sequence number.</param>
        /// <returns>A <see cref="string"/> value for the identifier based on the 
        /// sequence.</returns>
        private static string GetIdentifierValue(int identifierIndex, int fileSequence)
        {
            // Works like a mixed radix counter; the last identifier changes fastest. Example:
            // lengths [2,3,1,1,1], file 4 gives identifier 0 index (4/3)%2 = 1 and identifier 1
            // index 4%3 = 1.
            int multiplier = 1;

            // Get the correct multiplier.
            for (int i = identifierIndex + 1; i < sequences.Count; i++)
            {
                multiplier = multiplier * sequences[i].Length;
            }

            // Get the correct sequence index based on the file number.
            int sequenceIndex = (fileSequence / multiplier) % sequences[identifierIndex].Length;

            // Return the identifier value.
            return sequences[identifierIndex][sequenceIndex];
        }

        /// <summary>
        /// Gets the Identifier index based on teh identifier name.
        /// </summary>
        /// <param name="template">Identifier template.</param>
        /// <param name="identifierName">Identifier name</param>
        /// <returns>The index of the identifier.</returns>
        private static int GetIdentifierIndex(CustomIdentifiersTemplate template, string identifierName)
        {
            // Comparisons are case-sensitive. If a name is not found, index 0 is returned, not an
            // error.
            if (template.Identifier1.IdentifierName == identifierName)
            {
                return 0;
            }
            else if (template.Identifier2.IdentifierName == identifierName)
            {
                return 1;
            }
            else if (template.Identifier3.IdentifierName == identifierName)
            {
                return 2;
            }
            else if (template.Identifier4.IdentifierName == identifierName)
            {
                return 3;
            }
            else if (template.Identifier5.IdentifierName == identifierName)
            {
                return 4;
            }

            return 0;
        }
    }
}
