/*
 * Turns a start, stop and step into a semicolon-separated list of values, each prefixed with a
 * shared identifier name, for custom identifiers and file naming. GetSequenceData is the entry
 * point: it skips generation when the name already holds a semicolon list or auto increment is
 * off, and otherwise hands the work to GetSequence. GetSequence stores the name in the static
 * identifierName field, which every generator reads as the prefix. It then picks a generator by
 * whether start and stop parse as integers, and by the length of the start text, which sets the
 * zero padding or the number of letter positions. Validation failures come back as an error
 * message string in place of the list rather than as exceptions.
 */
using Ralsanex.Compliance.Common.Properties;
using System;

namespace Ralsanex.Compliance.Common
{
    /// <summary>
    /// This class contains logic to generate auto increment sequences for
    /// file naming and custom identifiers.
    /// </summary>
    internal class AutoIncrementSequence
    {
        /// <summary>
        /// This is the method which generates the auto increment 
        /// sequence for questioned widgets on Scan template.
        /// </summary>
        /// <param name="start"></param>
        /// <param name="stop"></param>
        /// <param name="step"></param>
        /// <param name="identiferName"></param>
        /// <param name="isAutoIncrement"></param>
        /// <returns></returns>
        internal static string GetSequenceData(string start, string stop, string step, string identiferName, bool isAutoIncrement)
        {
            // Stays empty when nothing is generated; CustomIdentifierCorrector.GetSequence treats
            // an empty result as a signal to use the identifier's plain value instead.
            string retuString = string.Empty;

            try
            {

                // Set when the name already lists several values separated by semicolons.
                bool hasValidValue = false;

                // A null name throws a NullReferenceException at this call, and the catch block
                // passes it on to the caller.
                if (identiferName.Contains(";"))
                {
                    hasValidValue = true;
                }

                // Both conditions must hold, auto increment switched on and no semicolon in the
                // name; in every other case the empty string is returned.
                if (isAutoIncrement && !hasValidValue)
                {
                    // The identifier name is passed on so it can become the prefix of every
                    // generated value.
                    retuString = GetSequence(start, stop, step, identiferName);
                }
            }
            catch (Exception ex)
            {

                throw ex;
            }

            return retuString;
        }

        /// <summary>
        /// Returns the auto increment sequence string for the
        /// parameters provided.
        /// </summary>
        /// <param name="strStart"></param>
        /// <param name="strStop"></param>
        /// <param name="strStep"></param>
        /// <param name="identiferName">Identifier name with sequence</param>
        /// <returns>A semicolon seperated string containing the list
        /// generated as a result of the auto increment start, stop values.
        /// </returns>
        private static string GetSequence(string strStart, string strStop, string strStep, string identiferName)
        {
            string returnString = string.Empty;
            // The generators read the prefix from this static field rather than from a parameter,
            // so it must be set before any of them runs, and each call replaces the value left by
            // the previous one.
            identifierName = identiferName;
            int start = 0, stop = 0, step = 0;
            // int.TryParse decides between the numeric and the letter path; it accepts a leading
            // sign and surrounding white space, and it leaves the out value at zero on failure.
            bool isIntStart = int.TryParse(strStart, out start);
            bool isIntStop = int.TryParse(strStop, out stop);
            bool isIntStep = int.TryParse(strStep, out step);

            // The numeric path needs all three values to be integers; if start and stop parse but
            // the step does not, the final else reports a type mismatch.
            if (isIntStart && isIntStop && isIntStep)
            {
                bool isIncrement = false;

                // A parsed start of exactly 9999 is rejected before any other check, so no list
                // can begin there.
                if (start == 9999)
                {
                    returnString = ErrorMaxStartError;
                }
                else
                {
                    // This compares the raw text, not the numbers, so "5" and "05" count as
                    // different and go on to the length checks.
                    if (strStart == strStop)
                    {
                        returnString = ErrorSameStartStop;
                    }
                    else if (step <= 0)
                    {
                        // Rejecting zero and negative steps here keeps every loop below moving
                        // toward stop, since the padded generators add or subtract the step
                        // without checking its sign.
                        returnString = ErrorStepZero;
                    }
                    else
                    {
                        // The length of the start text chooses the output width. One character
                        // gives unpadded numbers, and two, three or four give zero-padded numbers
                        // of that width, with the exceptions noted in each branch. A start of five
                        // or more characters matches no branch and leaves the result empty.
                        if (strStart.Length == 1)
                        {
                            isIncrement = true;
                            // A stop written with a leading zero cannot pair with a one-character
                            // start. For example, start "3" with stop "07" is an error, while
                            // start "3" with stop "12" and step 1 yields 3 through 12 unpadded.
                            if (strStop.Length > 0 && strStop.Substring(0, 1) == "0")
                            {
                                returnString = ErrorIncrementDigitsError;
                                isIncrement = false;
                            }
                            if (isIncrement)
                            {
                                returnString = GenerateIntSeq(start, stop, step);
                            }
                        }
                        // This is a separate if rather than an else-if, but the length tests
                        // exclude each other, so at most one branch runs.
                        if (strStart.Length == 2)
                        {
                            // A leading zero on start asks for two-digit padding, and stop must
                            // then be exactly two characters; any longer or shorter stop is
                            // reported as a digits error.
                            if (strStart.Substring(0, 1) == "0")
                            {
                                if (strStop.Length > 2 || strStart.Length > strStop.Length)
                                {
                                    returnString = ErrorIncrementDigitsError;
                                }
                                else
                                    isIncrement = true;
                            }
                            else if (strStop.Substring(0, 1) == "0")
                            {
                                // Padding is also chosen when only the stop has a leading zero.
                                // For example, start "12", stop "05" and step 3 give 12;09;06.
                                isIncrement = true;
                            }
                            else
                            {
                                // When neither side has a leading zero, as in "10" to "25", the
                                // numbers are produced without padding.
                                returnString = GenerateIntSeq(start, stop, step);
                            }
                            if (isIncrement)
                            {
                                returnString = GenerateDoubleIntSeq(start, stop, step);
                            }
                        }
                        else if (strStart.Length == 3)
                        {
                            // This follows the same leading-zero rule as the two-digit case, with
                            // stop required to be exactly three characters.
                            if (strStart.Substring(0, 1) == "0")
                            {
                                if (strStop.Length > 3 || strStart.Length > strStop.Length)
                                {
                                    returnString = ErrorIncrementDigitsError;
                                }
                                else
                                    isIncrement = true;
                            }
                            else
                            {
                                // Without a leading zero no stop length is checked. Start "100"
                                // with stop "1000" still goes to the three-digit generator, which
                                // pads only values shorter than three digits and writes 1000
                                // unchanged.
                                isIncrement = true;
                            }
                            if (isIncrement)
                            {
                                returnString = GenerateThreeIntSeq(start, stop, step);
                            }
                        }
                        else if (strStart.Length == 4)
                        {
                            // A four-character start always needs a four-character stop, whether
                            // or not either has a leading zero.
                            if (strStop.Length > 4 || strStart.Length > strStop.Length)
                            {
                                returnString = ErrorIncrementDigitsError;
                            }
                            else
                                isIncrement = true;
                            if (isIncrement)
                            {
                                returnString = GenerateFourIntSeq(start, stop, step);
                            }
                        }
                    }
                }
            }
            else if (!isIntStart && !isIntStop)
            {
                // The letter path is taken only when neither start nor stop is an integer, and the
                // step text is then ignored. Start and stop need the same length, since each
                // character is one position to be incremented.
                if (strStart.Length != strStop.Length)
                {
                    returnString = ErrorIncrementCharsError;
                }
                else
                {
                    // This comparison is case-sensitive and happens before upper-casing. So "a"
                    // and "A" get through here and then fail in the generator, because their
                    // upper-case codes are equal. Two empty texts stop here with the same-value
                    // error.
                    if (strStart == strStop)
                    {
                        returnString = ErrorSameStartStop;
                    }
                    else
                    {
                        // Upper-casing moves lower-case input into the A to Z code range that the
                        // generators test.
                        char[] start1 = strStart.ToUpper().ToCharArray();
                        char[] stop1 = strStop.ToUpper().ToCharArray();
                        // Texts of five or more characters match none of these branches and return
                        // an empty result.
                        if (strStart.Length == 1)
                        {
                            returnString = GenerateCharSeq(start1[0], stop1[0]);
                        }
                        else if (strStart.Length == 2)
                        {
                            returnString = GenerateDoubleCharSeq(start1, stop1);
                        }
                        else if (strStart.Length == 3)
                        {
                            returnString = GenerateThreeCharSeq(start1, stop1);
                        }
                        else if (strStart.Length == 4)
                        {
                            returnString = GenerateFourCharSeq(start1, stop1);
                        }
                    }
                }
            }
            else
            {
                // Reached when exactly one of start and stop parses as an integer, or when both do
                // but the step does not.
                returnString = ErrorMismatchType;
            }

            return returnString;
        }

        /// <summary>
        /// Identifier name which should be used to auto increment
        /// </summary>
        private static string identifierName = string.Empty;

        // Commmon Error message strings.
        private static readonly string ErrorMismatchType = Resources.Error + ": " + Resources.Autodoc_DataType_Error;

        /// <summary>
        /// Each message is the shared error label, a colon and a specific text. It is returned as
        /// the result string itself, so a caller must recognise the leading label to tell a message
        /// from a generated list.
        /// </summary>
        private static readonly string ErrorMaxStartError = Resources.Error + ": " + Resources.Autodoc_StartMaxLimit_Error;

        private static readonly string ErrorIncrementDigitsError = Resources.Error + ": " + Resources.Autodoc_Increment_Error;

        private static readonly string ErrorIncrementCharsError = Resources.Error + ": " + Resources.Autodoc_CharIncrement_Error;

        private static readonly string ErrorCharsOutRange = Resources.Error + ": " + Resources.Autodoc_StartStop_Error;

        private static readonly string ErrorStopCharsOutRange = Resources.Error + ": " + Resources.Autodoc_StopExceeds_Error;

        private static readonly string ErrorSameStartStop = Resources.Error + ": " + Resources.Autodoc_StartStopSame_Error;

        private static readonly string ErrorStepZero = Resources.Error + ": " + Resources.Autodoc_StepZero_Error;

        /// <summary>
        /// This separator is the same character that GetSequenceData and the corrector test for and
        /// split on.
        /// </summary>
        private static readonly string SemiColan = ";";

        /// <summary>
        /// Generates a sequence list of four digit alphanumeric characters.
        /// </summary>
        /// <param name="start"></param>
        /// <param name="stop"></param>
        /// <param name="step"></param>
        /// <returns>A semicolon seperated string based on the parameters
        /// provided</returns>
        private static string GenerateFourIntSeq(int start, int stop, int step)
        {
            string sequence = string.Empty;

            // A negative start or stop, which a signed text such as "-001" can produce, gives an
            // empty result.
            if (start >= 0 && stop >= 0)
            {
                // The direction comes from the parsed values. A start below stop counts up by
                // step, otherwise the loop counts down; for example, start 12, stop 5 and step 4
                // give 0012;0008 and end before dropping under 5.
                if (start < stop)
                {
                    // The last value equals stop only when stop minus start is a multiple of step.
                    // Otherwise the loop ends at the last value not past stop, so 0 to 10 by 4
                    // gives 0000;0004;0008.
                    for (int i = start; i <= stop; i = i + step)
                    {
                        string num = i.ToString();

                        // Values are padded on the left to four digits; values that already have
                        // four or more digits are left unchanged.
                        if (num.Length == 1)
                        {
                            num = "000" + num;
                        }
                        else if (num.Length == 2)
                        {
                            num = "00" + num;
                        }
                        else if (num.Length == 3)
                        {
                            num = "0" + num;
                        }

                        // The first entry is written without a separator and each later one is
                        // appended after a semicolon; every entry carries the identifierName
                        // prefix.
                        if (string.IsNullOrEmpty(sequence))
                        {
                            sequence = identifierName + num;
                        }
                        else
                        {
                            sequence = sequence + SemiColan + identifierName + num;
                        }
                    }
                }
                else
                {
                    for (int i = start; i >= stop; i = i - step)
                    {
                        string num = i.ToString();

                        if (num.Length == 1)
                        {
                            num = "000" + num;
                        }
                        else if (num.Length == 2)
                        {
                            num = "00" + num;
                        }
                        else if (num.Length == 3)
                        {
                            num = "0" + num;
                        }

                        if (string.IsNullOrEmpty(sequence))
                        {
                            sequence = identifierName + num;
                        }
                        else
                        {
                            sequence = sequence + SemiColan + identifierName + num;
                        }
                    }
                }
            }

            return sequence;
        }

        /// <summary>
        /// Generates a sequence list of one digit alphanumeric characters.
        /// </summary>
        /// <param name="start"></param>
        /// <param name="stop"></param>
        /// <returns>A semicolon seperated string based on the parameters
        /// provided</returns>
        private static string GenerateCharSeq(char start, char stop)
        {
            bool isValidRange = false;
            string returnList = string.Empty;
            //Converting both to ascii values,comparing should ease the next step.
            int start1 = start;
            int stop1 = stop;

            // Character codes are compared as integers. Stop must come strictly after start,
            // otherwise the stop error is returned before the range test runs.
            if (stop1 > start1)
            {
                // Start must be 65 to 88 ('A' to 'X') and stop 66 to 90 ('B' to 'Z'). Digits and
                // symbols are therefore rejected, and so is start Y with stop Z, even though Z
                // comes after Y.
                if (start1 > 64 && start1 < 89 && stop1 > 65 && stop1 < 91)
                {
                    isValidRange = true;
                }
                else
                {
                    returnList = ErrorCharsOutRange;
                }
            }
            else
            {
                returnList = ErrorStopCharsOutRange;
            }

            if (isValidRange)
            {
                // Both ends are included, so start C and stop F give C;D;E;F, each after the
                // identifier name.
                for (int i = start1; i <= stop1; i++)
                {
                    if (string.IsNullOrEmpty(returnList))
                    {
                        returnList = identifierName + (((char)i).ToString());
                    }
                    else
                    {
                        returnList = returnList + SemiColan + identifierName + (((char)i).ToString());
                    }
                }
            }
            return returnList;
        }

        /// <summary>
        /// Generates a sequence list of two digit alphanumeric characters
        /// </summary>
        /// <param name="start"></param>
        /// <param name="stop"></param>
        /// <returns>A semicolon seperated string based on the parameters
        /// provided</returns>
        private static string GenerateDoubleCharSeq(char[] start, char[] stop)
        {
            bool isValidRange = false;
            string returnList = string.Empty;
            int start1 = start[0];
            int stop1 = stop[0];
            int start2 = start[1];
            int stop2 = stop[1];

            // The test passes when either position increases, even if the other position stays
            // equal or decreases.
            if (stop1 > start1 || stop2 > start2)
            {
                bool isPredigitRange = start1 > 64 && start1 < 89 && stop1 > 65 && stop1 < 91;
                bool isDigitsRange = start2 > 64 && start2 < 89 && stop2 > 65 && stop2 < 91;
                // Only one of the two positions has to lie in the letter range, so the other may
                // hold any characters. For example, "A1" to "B3" passes on its first position and
                // produces A1;A2;A3;B1;B2;B3.
                if (isPredigitRange || isDigitsRange)
                {
                    isValidRange = true;
                }
                else
                {
                    returnList = ErrorCharsOutRange;
                }
            }
            else
            {
                returnList = ErrorStopCharsOutRange;
            }

            if (isValidRange)
            {
                // The nested loops give every combination, with the first character changing
                // slowest. If a position's stop code is below its start code, that loop runs zero
                // times; for example, "AC" to "BA" returns an empty string.
                for (int i = start1; i <= stop1; i++)
                {
                    for (int j = start2; j <= stop2; j++)
                    {
                        if (string.IsNullOrEmpty(returnList))
                        {
                            returnList = identifierName + (((char)i).ToString()) + (((char)j).ToString());
                        }
                        else
                        {
                            returnList = returnList + SemiColan + identifierName + (((char)i).ToString()) + (((char)j).ToString());
                        }
                    }
                }
            }
            return returnList;
        }

        /// <summary>
        /// Generates a sequence list of three digit alphanumeric characters
        /// </summary>
        /// <param name="start"></param>
        /// <param name="stop"></param>
        /// <returns>A semicolon seperated string based on the parameters
        /// provided</returns>
        private static string GenerateThreeCharSeq(char[] start, char[] stop)
        {
            bool isValidRange = false;
            string returnList = string.Empty;
            int start1 = start[0];
            int stop1 = stop[0];
            int start2 = start[1];
            int stop2 = stop[1];
            int start3 = start[2];
            int stop3 = stop[2];

            if (stop1 > start1 || stop3 > start3 || stop2 > start2)
            {
                // Unlike the later positions, the first position accepts a stop code of 65, so an
                // 'A' stop is in range here.
                bool isPredigitRange = start1 > 64 && start1 < 89 && stop1 >= 65 && stop1 < 91;
                bool isDigitsRange = start2 > 64 && start2 < 89 && stop2 > 65 && stop2 < 91;
                bool isStopDigitRange = start3 > 64 && start3 < 89 && stop3 > 65 && stop3 < 91;
                if (isPredigitRange || isDigitsRange || isStopDigitRange)
                {
                    isValidRange = true;
                }
                else
                {
                    returnList = ErrorCharsOutRange;
                }
            }
            else
            {
                returnList = ErrorStopCharsOutRange;
            }

            if (isValidRange)
            {
                // The result size is the product of the per-position counts. For example, "AAA" to
                // "BBC" gives 2 x 2 x 3 = 12 entries, with the last position changing fastest.
                for (int i = start1; i <= stop1; i++)
                {
                    for (int j = start2; j <= stop2; j++)
                    {
                        for (int k = start3; k <= stop3; k++)
                        {
                            if (string.IsNullOrEmpty(returnList))
                            {
                                returnList = identifierName + (((char)i).ToString()) + (((char)j).ToString()) + (((char)k).ToString());
                            }
                            else
                            {
                                returnList = returnList + SemiColan + identifierName + (((char)i).ToString()) + (((char)j).ToString()) + (((char)k).ToString());
                            }
                        }
                    }
                }
            }
            return returnList;
        }

        /// <summary>
        /// Generates a sequence list of four digit alphanumeric characters
        /// </summary>
        /// <param name="start"></param>
        /// <param name="stop"></param>
        /// <returns>A semicolon seperated string based on the parameters
        /// provided</returns>
        private static string GenerateFourCharSeq(char[] start, char[] stop)
        {
            bool isValidRange = false;
            string returnList = string.Empty;
            int start1 = start[0];
            int stop1 = stop[0];
            int start2 = start[1];
            int stop2 = stop[1];
            int start3 = start[2];
            int stop3 = stop[2];
            int start4 = start[3];
            int stop4 = stop[3];

            if (stop1 > start1 || stop2 > start2 || stop3 > start3 || stop4 > start4)
            {
                bool isPredigitRange = start1 > 64 && start1 < 89 && stop1 >= 65 && stop1 < 91;
                bool isDigitsRange = start2 > 64 && start2 < 89 && stop2 > 65 && stop2 < 91;
                bool isStopDigitRange = start3 > 64 && start3 < 89 && stop3 > 65 && stop3 < 91;
                bool isStopPreDigitRange = start4 > 64 && start4 < 89 && stop4 > 65 && stop4 < 91;

                // The same rules as the three-position generator apply, extended to a fourth
                // position. One increasing position and one in-range position are enough to build
                // the full product.
                if (isPredigitRange || isDigitsRange || isStopDigitRange || isStopPreDigitRange)
                {
                    isValidRange = true;
                }
                else
                {
                    returnList = ErrorCharsOutRange;
                }
            }
            else
            {
                returnList = ErrorStopCharsOutRange;
            }

            if (isValidRange)
            {
                // With A to Z in each of four positions the product reaches 456,976 entries, all
                // joined into one string.
                for (int i = start1; i <= stop1; i++)
                {
                    for (int j = start2; j <= stop2; j++)
                    {
                        for (int k = start3; k <= stop3; k++)
                        {
                            for (int l = start4; l <= stop4; l++)
                            {
                                if (string.IsNullOrEmpty(returnList))
                                {
                                    returnList = identifierName + (((char)i).ToString()) + (((char)j).ToString()) + (((char)k).ToString()) + (((char)l).ToString());
                                }
                                else
                                {
                                    returnList = returnList + SemiColan + identifierName + (((char)i).ToString()) + (((char)j).ToString()) + (((char)k).ToString()) + (((char)l).ToString());
                                }
                            }
                        }
                    }
                }
            }
            return returnList;
        }

        /// <summary>
        /// Generates a sequence based on parameters provided.
        /// </summary>
        /// <param name="start"></param>
        /// <param name="stop"></param>
        /// <param name="step"></param>
        /// <returns></returns>
        private static string GenerateIntSeq(int start, int stop, int step)
        {
            string sequence = string.Empty;

            // Besides the non-negative check shared with the padded generators, this one also
            // returns an empty string for a zero step, which would never advance.
            if (start >= 0 && stop >= 0 && step != 0)
            {
                if (start < stop)
                {
                    // GetSequence lets only a positive step through, so the loop reaches stop.
                    for (int i = start; i <= stop; i = i + step)
                    {
                        if (string.IsNullOrEmpty(sequence))
                        {
                            sequence = identifierName + i.ToString();
                        }
                        else
                        {
                            sequence = sequence + SemiColan + identifierName + i.ToString();
                        }
                    }
                }
                else
                {
                    // Counting down stops at the last value not below stop, and values are not
                    // padded, so 10 down to 1 by 3 gives 10;7;4;1.
                    for (int i = start; i >= stop; i = i - step)
                    {
                        if (string.IsNullOrEmpty(sequence))
                        {
                            sequence = identifierName + i.ToString();
                        }
                        else
                        {
                            sequence = sequence + SemiColan + identifierName + i.ToString();
                        }
                    }
                }
            }
            return sequence;
        }

        /// <summary>
        /// Generates a sequence based on parameters provided.
        /// </summary>
        /// <param name="start"></param>
        /// <param name="stop"></param>
        /// <param name="step"></param>
        /// <returns></returns>
        private static string GenerateDoubleIntSeq(int start, int stop, int step)
        {
            string sequence = string.Empty;
            if (start >= 0 && stop >= 0)
            {
                if (start < stop)
                {
                    for (int i = start; i <= stop; i = i + step)
                    {
                        string num = i.ToString();

                        // Only single-digit values get a zero. A three-digit value is written as
                        // is, which happens when only the stop has a leading zero; start "95",
                        // stop "0100" and step 5 give 95;100.
                        if (num.Length == 1)
                        {
                            num = "0" + num;
                        }
                        if (string.IsNullOrEmpty(sequence))
                        {
                            sequence = identifierName + num;
                        }
                        else
                        {
                            sequence = sequence + SemiColan + identifierName + num;
                        }
                    }
                }
                else
                {
                    for (int i = start; i >= stop; i = i - step)
                    {
                        string num = i.ToString();

                        if (num.Length == 1)
                        {
                            num = "0" + num;
                        }
                        if (string.IsNullOrEmpty(sequence))
                        {
                            sequence = identifierName + num;
                        }
                        else
                        {
                            sequence = sequence + SemiColan + identifierName + num;
                        }
                    }
                }
            }

            return sequence;
        }

        /// <summary>
        /// Generates a sequence based on parameters provided.
        /// </summary>
        /// <param name="start"></param>
        /// <param name="stop"></param>
        /// <param name="step"></param>
        /// <returns></returns>
        private static string GenerateThreeIntSeq(int start, int stop, int step)
        {
            string sequence = string.Empty;

            if (start >= 0 && stop >= 0)
            {
                if (start < stop)
                {
                    for (int i = start; i <= stop; i = i + step)
                    {
                        string num = i.ToString();

                        // Values below 10 get two zeros and values below 100 get one, so 7 becomes
                        // 007 and 42 becomes 042.
                        if (num.Length == 1)
                        {
                            num = "00" + num;
                        }
                        else if (num.Length == 2)
                        {
                            num = "0" + num;
                        }

                        if (string.IsNullOrEmpty(sequence))
                        {
                            sequence = identifierName + num;
                        }
                        else
                        {
                            sequence = sequence + SemiColan + identifierName + num;
                        }
                    }
                }
                else
                {
                    // Counting down mirrors the ascending loop, so 120 down to 95 by 10 gives
                    // 120;110;100.
                    for (int i = start; i >= stop; i = i - step)
                    {
                        string num = i.ToString();

                        if (num.Length == 1)
                        {
                            num = "00" + num;
                        }
                        else if (num.Length == 2)
                        {
                            num = "0" + num;
                        }

                        if (string.IsNullOrEmpty(sequence))
                        {
                            sequence = identifierName + num;
                        }
                        else
                        {
                            sequence = sequence + SemiColan + identifierName + num;
                        }
                    }
                }
            }

            return sequence;
        }
    }
}
