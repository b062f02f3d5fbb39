using System;
using Ralsanex.FastReporter.Common.Properties;

namespace Ralsanex.FastReporter.Common.UI.Controls.CustomAutoDocIdentifierGrid
{
	/// <summary>
	/// Turns a start, stop and step typed for the automatic identifier grid into one
	/// semicolon-separated list. Every failure comes back as a localized message starting with
	/// Resources.Error and ": ", in place of the list.
	/// </summary>
	internal sealed class AutoDocSequenceCreator
	{
		#region class methods

		/// <summary>
		/// Returns the list, an error message, or an empty string. It is empty when a start longer
		/// than four characters gets past the checks, or when a generator gets a negative bound.
		/// </summary>
		internal string GetSequence(string strStart, string strStop, string strStep, string identifierName, int maximumCharacterSupport)
		{
			string sequence 			= string.Empty;
			// This must be set before any generator runs, because they all read the field rather
			// than take the name as a parameter.
			this.identifierName = identifierName;

			// Leading zeros still parse ("007" gives 7), so the typed string lengths, not the
			// values, decide the padding width below.
			bool isStartInteger 	= Int32.TryParse(strStart, out var startInt);
			bool isStopInteger 		= Int32.TryParse(strStop, out var stopInt);
			bool isStepInteger 		= Int32.TryParse(strStep, out var stepInt);

			// The numeric path needs all three values to be integers. If start and stop are
			// integers but the step is not, the result is errorMismatchType.
			if (isStartInteger && isStopInteger && isStepInteger)
			{
				bool isValid = false;

				// A start of exactly 9999 is rejected before any other check.
				if (startInt == 9999)
				{
					sequence = errorMaxStartError;
				}
				else if (strStart == strStop)
				{
					// Start and stop are compared as text, so "1" and "01" do not count as the
					// same here.
					sequence = errorSameStartStop;
				}
				else if (stepInt <= 0)
				{
					sequence = errorStepZero;
				}
				else
				{
					// A one-digit start gives unpadded numbers and is the only path that checks
					// maximumCharacterSupport. Any stop, however long, is accepted unless it
					// begins with "0".
					if (strStart.Length == 1)
					{
						isValid = true;

						// A stop such as "05" asks for padding that a one-digit start cannot give,
						// so it is rejected.
						if (strStop.Length > 0 && (strStop.Substring(0, 1) == "0"))
						{
							sequence = errorIncrementDigitsError;
							isValid = false;
						}

						if (isValid)
							sequence = GenerateIntSeq(startInt, stopInt, stepInt, maximumCharacterSupport);
					}
					// This is a separate if, not an else-if, so the length chain restarts here. A
					// start longer than four digits matches no branch and leaves the result empty.
					if (strStart.Length == 2)
					{
						// A zero-padded start such as "01" needs a stop of exactly two characters,
						// so "01" to "9" and "01" to "100" are both rejected.
						if ((strStart.Substring(0, 1)) == ("0"))
						{
							if (strStop.Length > 2 || strStart.Length > strStop.Length)
							{
								sequence = errorIncrementDigitsError;
							}
							else
							{
								isValid = true;
							}
						}
						else
						{
							// For a start without a leading zero, only a zero-led stop turns on
							// padding. For example, "10" to "05" gives 10;09;...;05, while "10" to
							// "20" goes unpadded through GenerateIntSeq.
							if ((strStop.Substring(0, 1)) == ("0"))
							{
								isValid = true;
							}
							else
							{
								sequence = GenerateIntSeq(startInt, stopInt, stepInt, maximumCharacterSupport);
							}
						}
						if (isValid)
							sequence = GenerateDoubleIntSeq(startInt, stopInt, stepInt);
					}
					else if (strStart.Length == 3)
					{
						if ((strStart.Substring(0, 1)) == ("0"))
						{
							if (strStop.Length > 3 || strStart.Length > strStop.Length)
								sequence = errorIncrementDigitsError;
							else
								isValid = true;
						}
						else
						{
							// A three-digit start without a leading zero is always padded to three
							// places, and the stop length is not checked.
							isValid = true;
						}
						if (isValid)
							sequence = GenerateThreeIntSeq(startInt, stopInt, stepInt);
					}
					else if (strStart.Length == 4)
					{
						// Four-digit starts always pad to four places. The stop may be shorter but
						// not longer.
						if (strStop.Length > 4 || strStart.Length > strStop.Length)
						{
							sequence = errorIncrementDigitsError;
						}
						else
						{
							isValid = true;
						}
						if (isValid)
							sequence = GenerateFourIntSeq(startInt, stopInt, stepInt);
					}
				}
			}
			//to handle character masks
			else if (!isStartInteger && !isStopInteger)
			{				
				//mask validation checks
				if (strStart.Length != strStop.Length)
				{
					// Each position of a mask steps on its own, so start and stop must have the
					// same number of characters.
					sequence = errorIncrementCharsError;
				}
				else if (strStart == strStop)
				{
					sequence = errorSameStartStop;
				}
				else
				{
					// Upper-casing lets "a" to "c" behave like "A" to "C". Character masks always
					// step by one, so strStep is ignored here.
					char [] charStart = strStart.ToUpper().ToCharArray();
					char [] charStop = strStop.ToUpper().ToCharArray();

					switch (strStart.Length)
					{
						case 1:	sequence = GenerateCharSeq(charStart[0], charStop[0], maximumCharacterSupport);
							break;
						case 2: sequence = GenerateDoubleCharSeq(charStart, charStop, maximumCharacterSupport);
							break;
						case 3: sequence = GenerateThreeCharSeq(charStart, charStop, maximumCharacterSupport);
							break;
						case 4: sequence = GenerateFourCharSeq(charStart, charStop, maximumCharacterSupport);
							break;
						// Masks longer than four characters give an empty result.
						default: break;
					}
				}
			}
			else
			{
				// Reached when exactly one of start and stop is an integer, or both are integers
				// but the step is not.
				sequence = errorMismatchType;
			}
			return sequence;
		}

		/// <summary>Generates an integer sequence when start and end values are within 1 digit</summary>
		/// <param name="startInt">Starting poinr of sequence</param>
		/// <param name="stopInt">End point of sequence</param>
		/// <param name="stepInt">Incremental into</param>
		/// <returns>Generated string sequence</returns>
		private string GenerateIntSeq(int startInt, int stopInt, int stepInt, int maximumCharacterSupport)
		{
			string sequence = string.Empty;
			if (startInt >= 0 && stopInt >= 0 && stepInt != 0)
			{	
				// The direction comes from start versus stop, not from the sign of stepInt, which
				// is added going up and subtracted going down.
				if (startInt < stopInt)
				{
					// Stop is included only when a step lands on it. For example, 1 to 9 with step
					// 3 gives 1;4;7.
					for (int i = startInt; i <= stopInt; i = i + stepInt)
					{ 
						//if the sequence is empty, we need to begin by adding the first identifierind
						if (String.IsNullOrEmpty(sequence))
						{
							// The limit applies to each identifier, not to the whole list. Once
							// one is too long, the whole result becomes the error message. With
							// name "DOC" and limit 4, "DOC9" fits but "DOC10" does not.
							sequence = ((identifierName + i.ToString()).Length <= maximumCharacterSupport) ? identifierName + i.ToString() : errorMaxCharactersExceed;
							if (sequence.Equals(errorMaxCharactersExceed))
							{
								break;
							}
						}
						else
						{
							sequence = ((identifierName + i.ToString()).Length <= maximumCharacterSupport) ? sequence + SEMI_COLON + identifierName + i.ToString() : errorMaxCharactersExceed;
							if (sequence.Equals(errorMaxCharactersExceed))
							{
								break;
							}
						}
					}
				}
				else
				{
					for (int i = startInt; i >= stopInt; i = i - stepInt)
					{
						if (String.IsNullOrEmpty(sequence))
						{//if the sequence is empty, we need to begin by adding the first identifierind
							sequence = (identifierName + i.ToString()).Length <= maximumCharacterSupport ? identifierName + i.ToString() : errorMaxCharactersExceed;
						}
						else
						{
							sequence = (identifierName + i.ToString()).Length <= maximumCharacterSupport ? sequence + SEMI_COLON + identifierName + i.ToString() : errorMaxCharactersExceed;
						}
						if (sequence.Equals(errorMaxCharactersExceed))
						{
							break;
						}
					}
				}
			}			
			return sequence;
		}

		/// <summary>Generates an integer sequence when start and end values are within 2 digits</summary>
		/// <param name="startInt">Starting point of sequence</param>
		/// <param name="stopInt">End point of sequence</param>
		/// <param name="stepInt">Incremental into</param>
		/// <returns>Generated string sequence</returns>
		private string GenerateDoubleIntSeq(int startInt, int stopInt, int stepInt)
		{
			// Negative bounds return an empty string, not an error message.
			if (startInt < 0 || stopInt < 0)
			{
				return string.Empty;
			}
			string sequence = string.Empty;
			if (startInt < stopInt)
			{
				for (int i = startInt; i <= stopInt; i = i + stepInt)
				{
					string index = i.ToString();
					// Only one-digit values get a zero. Wider values are kept as they are, so 100
					// stays "100".
					if (index.Length == 1)
					{
						index = "0" + index;
					}
					if (String.IsNullOrEmpty(sequence))
					{//if the sequence is empty, we need to begin by adding the first identifierind
						sequence = identifierName + index;
					}
					else
					{
						sequence = sequence + SEMI_COLON + identifierName + index;
					}
				}
			}
			else
			{
				for (int i = startInt; i >= stopInt; i = i - stepInt)
				{
					string index = i.ToString();
					if (index.Length == 1)
					{
						index = "0" + index;
					}
					if (String.IsNullOrEmpty(sequence))
					{//if the sequence is empty, we need to begin by adding the first identifierind
						sequence = identifierName + index;
					}
					else
					{
						sequence = sequence + SEMI_COLON + identifierName + index;
					}
				}
			}
			return sequence;
		}

		/// <summary>Generates an integer sequence when start and end values are within 3 digits</summary>
		/// <param name="startInt">Starting point of sequence</param>
		/// <param name="stopInt">End point of sequence</param>
		/// <param name="stepInt">Incremental into</param>
		/// <returns>Generated string sequence</returns>
		private string GenerateThreeIntSeq(int startInt, int stopInt, int stepInt)
		{
			if (startInt < 0 || stopInt < 0)
			{
				return string.Empty;
			}
			string sequence = string.Empty;
			if (startInt < stopInt)
			{
				for (int i = startInt; i <= stopInt; i = i + stepInt)
				{
					string index = i.ToString();

					switch (index.Length)
					{
						case 1:  index = "00" + index;
							break;
						case 2: index = "0" + index;
							break;
					}
					//if the sequence is empty, we need to begin by adding the first identifierind
					if (string.IsNullOrEmpty(sequence))
					{
						sequence = identifierName + index;
					}
					else
					{
						sequence = sequence + SEMI_COLON + identifierName + index;
					}
				}
			}
			else
			{
				for (int i = startInt; i >= stopInt; i = i - stepInt)
				{
					string index = i.ToString();
					
					switch (index.Length)
					{
						case 1: index = "00" + index;
							break;
						case 2: index = "0" + index;
							break;
					}
					//if the sequence is empty, we need to begin by adding the first identifier
					if (string.IsNullOrEmpty(sequence))
					{
						sequence = identifierName + index;
					}
					else
					{
						sequence = sequence + SEMI_COLON + identifierName + index;
					}
				}
			}
			return sequence;
		}

		/// <summary>Generates an integer sequence when start and end values are within 4 digits</summary>
		/// <param name="startInt">Starting point of sequence</param>
		/// <param name="stopInt">End point of sequence</param>
		/// <param name="stepInt">Incremental into</param>
		/// <returns>Generated string sequence</returns>
		private string GenerateFourIntSeq(int startInt, int stopInt, int stepInt)
		{
			string sequence = string.Empty;
			if (startInt < 0 || stopInt < 0)
			{
				return sequence;
			}
			if (startInt < stopInt)
			{
				for (int i = startInt; i <= stopInt; i = i + stepInt)
				{
					string index = i.ToString();
					
					switch (index.Length)
					{
						case 1: index = "000" + index; break;
						case 2: index = "00" + index; break;
						case 3: index = "0" + index; break;
					}
					//if the sequence is empty, we need to begin by adding the first identifierind
					if (String.IsNullOrEmpty(sequence))
					{
						sequence = identifierName + index;
					}
					else
					{
						//if the sequence is not empty, we can use semicolon to seperate out the string identifiers
						sequence = sequence + SEMI_COLON + identifierName + index;
					}
				}
			}
			else
			{
				for (int i = startInt; i >= stopInt; i = i - stepInt)
				{
					string index = i.ToString();
					
					switch (index.Length)
					{
						case 1: index = "000" + index;
							break;
						case 2: index = "00" + index;
							break;
						case 3: index = "0" + index;
							break;
					}
					//if the sequence is empty, we need to begin by adding the first identifierind
					if (String.IsNullOrEmpty(sequence))
					{
						sequence = identifierName + index;
					}
					else
					{	//if the sequence is not empty, we can use semicolon to seperate out the string identifiers
						sequence = sequence + SEMI_COLON + identifierName + index;
					}
				}
			}
			return sequence;
		}

		/// <summary>Generates a character sequence when start and end values are within 1 character</summary>
		/// <param name="startChar">Starting point of sequence</param>
		/// <param name="stopChar">End point of sequence</param>
		/// <returns>Generated string sequence</returns>
		private string GenerateCharSeq(char startChar, char stopChar, int maximumCharacterSupport)
		{
			string sequence = string.Empty;
			int    stop     = (int)stopChar;

            // The order check comes first, so "B" to "A" reports the stop error, not the range
            // error.
            if (!IsStopGreaterThanStart(stop, startChar))
            {
                return errorStopCharsOutRange;
            }

            // Start must be 'A' to 'X' and stop 'B' to 'Z', after the upper-casing done by the
            // caller.
            if(!IsStartStopCharsValid(startChar, stop))
            {
                return errorCharsOutRange;
            }

			for (int i = startChar; i <= stop; i++)
			{
				//if the sequence is empty, we need to begin by adding the first identifierind
				if (String.IsNullOrEmpty(sequence))
				{
					sequence = (identifierName + ((char)i).ToString()).Length <= maximumCharacterSupport ? (identifierName + ((char)i).ToString()) : errorMaxCharactersExceed;
					if (sequence.Equals(errorMaxCharactersExceed))
					{
						break;
					}
				}
				else
				{//if the sequence is not empty, we can use semicolon to seperate out the string identifiers
					sequence = (identifierName + ((char)i).ToString()).Length <= maximumCharacterSupport ? sequence + SEMI_COLON + identifierName + ((char)i).ToString() : errorMaxCharactersExceed;
					if (sequence.Equals(errorMaxCharactersExceed))
					{
						break;
					}
				}
			}
			return sequence;
		}

		/// <summary>Generates a character sequence when start and end values are within 2 character</summary>
		/// <param name="startChar">Starting point of sequence</param>
		/// <param name="stopChar">End point of sequence</param>
		/// <returns>Generated string sequence</returns>
		private string GenerateDoubleCharSeq(char[] startChar, char[] stopChar, int maximumCharacterSupport)
		{
			bool isValid 		= false;
			string sequence 	= string.Empty;

			int firstStart  = (int)startChar[0];
			int firstStop   = (int)stopChar[0];
			int secondStart = (int)startChar[1];
			int secondStop  = (int)stopChar[1];
			
			// This passes when either position rises and either position is in range, even if
			// those are not the same position.
			if (firstStop > firstStart || secondStop > secondStart)
			{
				if ((firstStart > 64 && firstStart < 89 && firstStop > 65 && firstStop < 91) || (secondStart > 64 && secondStart < 89 && secondStop > 65 && secondStop < 91))
				{
					isValid = true;
				}
				else
				{
					sequence = errorCharsOutRange;
				}
			}
			else
            {
                sequence = errorStopCharsOutRange;
            }

			if (!isValid)
            {
                return sequence;
            }

			// The first character is the outer loop. "AA" to "BC" gives AA;AB;AC;BA;BB;BC. A
			// position whose stop is below its start runs zero times, so the list can come out
			// empty.
			for (int i = firstStart; i <= firstStop; i++)
			{
				for (int j= secondStart; j <= secondStop; j++)
				{
					//if the sequence is empty, we need to begin by adding the first identifierind
					if (String.IsNullOrEmpty(sequence))
					{
						sequence = (identifierName + ((char)i).ToString() + ((char)j).ToString()).Length <= maximumCharacterSupport ? (identifierName + ((char)i).ToString() + ((char)j).ToString()) : errorMaxCharactersExceed;
						if (sequence.Equals(errorMaxCharactersExceed))
						{
							break;
						}
					}
					else
					{//if the sequence is not empty, we can use semicolon to seperate out the string identifiers
						sequence = (identifierName + ((char)i).ToString() + ((char)j).ToString()).Length <= maximumCharacterSupport ? sequence + SEMI_COLON + identifierName + ((char)i).ToString() + ((char)j).ToString() : errorMaxCharactersExceed;
						if (sequence.Equals(errorMaxCharactersExceed))
						{
							break;
						}
					}
				}
			}
			return sequence;
		}

		/// <summary>Generates a character sequence when start and end values are within 3 character</summary>
		/// <param name="startChar">Starting point of sequence</param>
		/// <param name="stopChar">End point of sequence</param>
		/// <returns>Generated string sequence</returns>
		private string GenerateThreeCharSeq(char[] startChar, char[] stopChar, int maximumCharacterSupport)
		{
			string sequence = string.Empty;
			int    firstStart   = (int)startChar[0];
			int    firstStop    = (int)stopChar[0];
			int    secondStart  = (int)startChar[1];
			int    secondStop   = (int)stopChar[1];
			int    thirdStart   = (int)startChar[2];
			int    thirdStop    = (int)stopChar[2];

            // This fails only when no position rises at all. A position that falls simply produces
            // no iterations.
            if (!IsStopGreaterThanStart(firstStop, firstStart) && !IsStopGreaterThanStart(secondStop, secondStart) && !IsStopGreaterThanStart(thirdStop, thirdStart))
            {
                return errorStopCharsOutRange;
            }

            if(!IsStartStopCharsValid(firstStart, firstStop) && !IsStartStopCharsValid(secondStart, secondStop) && !IsStartStopCharsValid(thirdStart, thirdStop))
            {
                return errorCharsOutRange;
            }

			// Every identifier here has the same length, the name plus three characters. The limit
			// check therefore gives the same answer each time, and the result is either the full
			// list or the error message.
			for (int i = firstStart; i <= firstStop; i++)
			{
				for (int j = secondStart; j <= secondStop; j++)
				{
					for (int k = thirdStart; k <= thirdStop; k++)
					{
						//if the sequence is empty, we need to begin by adding the first identifierind
						if (string.IsNullOrEmpty(sequence))
						{
							sequence = (identifierName + ((char)i).ToString() + ((char)j).ToString() + ((char)k).ToString()).Length <= maximumCharacterSupport ? (identifierName + ((char)i).ToString() + ((char)j).ToString() + ((char)k).ToString()) : errorMaxCharactersExceed;
						}
						else
						{//if the sequence is not empty, we can use semicolon to seperate out the string identifiers
							sequence = (identifierName + ((char)i).ToString() + ((char)j).ToString() + ((char)k).ToString()).Length <= maximumCharacterSupport ? sequence + SEMI_COLON + identifierName + ((char)i).ToString() + ((char)j).ToString() + ((char)k).ToString() : errorMaxCharactersExceed;
						}
					}
				}
			}
			return sequence;
		}

        private static bool IsStopGreaterThanStart(int stop, int start)
        {
            return stop > start;
        }

        private static bool IsStartStopCharsValid(int start, int stop)
        {
            // These are ASCII codes: 65 is 'A', 89 is 'Y' and 91 follows 'Z', so the checks are
            // start in 'A'..'X' and stop in 'B'..'Z'.
            return start > 64 && start < 89 && stop > 65 && stop < 91;
        }

		/// <summary>Generates a character sequence when start and end values are within 4 character</summary>
		/// <param name="startChar">Starting point of sequence</param>
		/// <param name="stopChar">End point of sequence</param>
		/// <returns>Generated string sequence</returns>
		private string GenerateFourCharSeq(char[] startChar, char[] stopChar, int maximumCharacterSupport)
		{
			string sequence  = string.Empty;
			char firstStart  = startChar[0];
			int  firstStop   = (int)stopChar[0];
			int  secondStart = (int)startChar[1];
			int  secondStop  = (int)stopChar[1];
			int  thirdStart  = (int)startChar[2];
			int  thirdStop   = (int)stopChar[2];
			int  fourthStart = (int)startChar[3];
			int  fourthStop  = (int)stopChar[3];

            if(!IsStopGreaterThanStart(firstStop, firstStart) && !IsStopGreaterThanStart(secondStop, secondStart) && !IsStopGreaterThanStart(thirdStop, thirdStart) && !IsStopGreaterThanStart(fourthStop, fourthStart))
            {
                return errorStopCharsOutRange;
            }

			if(!IsStartStopCharsValid(firstStart, firstStop) && !IsStartStopCharsValid(secondStart, secondStop) && !IsStartStopCharsValid(thirdStart, thirdStop) && !IsStartStopCharsValid(fourthStart, fourthStop))
            {
                return errorCharsOutRange;
            }

			for (int i = firstStart; i <= firstStop; i++)
			{
				for (int j = secondStart; j <= secondStop; j++)
				{
					for (int k = thirdStart; k <= thirdStop; k++)
					{
						for (int l = fourthStart; l <= fourthStop; l++)
						{
							//if the sequence is empty, we need to begin by adding the first identifierind
							if (String.IsNullOrEmpty(sequence))
							{
								sequence = (identifierName + ((char)i).ToString() + ((char)j).ToString() + ((char)k).ToString() + ((char)l).
									ToString()).Length <= maximumCharacterSupport ? (identifierName + ((char)i).ToString() + ((char)j).ToString() + ((char)k).ToString() + ((char)l).
									ToString()) : errorMaxCharactersExceed;
							}
							else
							{//if the sequence is not empty, we can use semicolon to seperate out the string identifiers
								sequence = (identifierName + ((char)i).ToString() + ((char)j).ToString() + ((char)k).ToString() + ((char)l).
									ToString()).Length <= maximumCharacterSupport ? sequence + SEMI_COLON + identifierName + ((char)i).ToString() + ((char)j).ToString() + ((char)k).ToString() + ((char)l).ToString() : errorMaxCharactersExceed;
							}
						}
					}
				}
			}
			return sequence;
		}

		#endregion

		#region Error messages

		/// <summary>
		/// The messages are read from Resources once per instance, so they use the UI culture in
		/// effect when the creator is constructed.
		/// </summary>
		private readonly string errorMismatchType           = Resources.Error + ": " + Resources.Autodoc_DataType_Error;
		private readonly string errorMaxStartError  		= Resources.Error + ": " + Resources.Autodoc_StartMaxLimit_Error;
		private readonly string errorIncrementDigitsError	= Resources.Error + ": " + Resources.Autodoc_Increment_Error;
		private readonly string errorIncrementCharsError 	= Resources.Error + ": " + Resources.Autodoc_CharIncrement_Error;
		private readonly string errorCharsOutRange          = Resources.Error + ": " + Resources.Autodoc_StartStop_Error;
		private readonly string errorStopCharsOutRange      = Resources.Error + ": " + Resources.Autodoc_StopExceeds_Error;
		private readonly string errorSameStartStop 			= Resources.Error + ": " + Resources.Autodoc_StartStopSame_Error;
		private readonly string errorStepZero 				= Resources.Error + ": " + Resources.Autodoc_StepZero_Error;
		private readonly string errorMaxCharactersExceed    = Resources.Error + ": " + Resources.Autodoc_MaxChar_Exceed;

		#endregion

		#region Private variables

		private string identifierName  = string.Empty;
		/// <summary>
		/// This separator joins identifiers in the returned list.
		/// </summary>
		private const string SEMI_COLON = ";";

		#endregion
	}
}
