using System;
using System.Collections;
using System.Text;
using System.Threading;

namespace Ralsanex.Kernos.UI.Controls.Win
{
	#region BaseChar Class

	/// <summary>
	/// Basic char list element class. Used for groups of one unique char
	/// (all list elements are the same)
	/// </summary>
	/// <remarks>
	/// Subclasses are FixedEditableChar and VariableEditableChar in
	/// EditableCharGroup and will act differently when they are part of a VariableLenghtCharGroup
	/// or when they are part of a FixedLengthCharGroup
	/// </remarks>

	internal class BaseChar
	{
		// Constants used throughout this file.

		public const int STRING_INDEX_BEGINNING = 0;
		/// <summary>
		/// Used both as an end-of-range marker for selections and as a not-found result, so callers
		/// must not tell the two apart by value; the deletion wrappers pass it as the selection end
		/// to mean "to the end".
		/// </summary>
		public const int STRING_INDEX_END = -1;
		public const int STRING_INDEX_NOT_FOUND = -1;


		/// <summary>
		/// The value of this character.  In other words, the character that this class is a proxy for.
		/// </summary>

		private char	m_cCharacterValue;

		/// <summary>
		/// The minimum value that this character could be.
		/// </summary>
		private char m_minValue = '\x0';
		/// <summary>
		/// Raising the minimum above the current value pulls the value up to it, so the value stays
		/// within MinValue..MaxValue when limits are set.
		/// </summary>
		public char MinValue
		{
			get{ return m_minValue; }
			set
			{
				m_minValue = value;
				// Only the lower bound is checked here; setting MinValue above MaxValue leaves the
				// pair inconsistent without any error.
				if (m_cCharacterValue < m_minValue)
				{
					m_cCharacterValue = m_minValue;
				}
			}
		}
		
		/// <summary>
		/// The maximum value that this character could be.
		/// </summary>
		private char m_maxValue = '\xFFFF';
		/// <summary>
		/// Lowering the maximum below the current value clamps the value down. SetCharLimits sets
		/// MaxValue before MinValue, so a starting value of '\0' ends up at MinValue, for example
		/// '0' for a digit mask.
		/// </summary>
		public char MaxValue
		{
			get{ return m_maxValue; }
			set
			{
				m_maxValue = value;
				if (m_cCharacterValue > m_maxValue)
				{
					m_cCharacterValue = m_maxValue;
				}
			}
		}


		/// <summary>
		/// Indicates if the character that this object is a proxy for can be deleted.
		/// If it's true (default), the character can not be deleted.
		/// </summary>

		private	bool	m_bFixedLength;

		/// <summary>
		/// Constructor specifying both a char and a flag determining whether or not this
		/// character is deletable by the user.
		/// </summary>
		/// <param name="character">C# character that this class is a proxy for</param>
		/// <param name="fixedLength">Indicates whether the user is allowed to delete the character this class represents</param>

		public BaseChar(char character, bool fixedLength)
		{
			m_cCharacterValue = character;
			m_bFixedLength = fixedLength;
		}


		/// <summary>
		/// A character built with this constructor is fixed length by default.
		/// </summary>
		public BaseChar(char character) : this(character, true)
		{
		}

		public BaseChar(bool fixedLength) : this('\0', fixedLength)
		{
		}

		public BaseChar() : this('\0')
		{
		}

		/// <summary>
		/// Copy constructor.
		/// </summary>
		/// <param name="original">The source for the copied character.</param>

		public BaseChar(BaseChar original) : this(original.m_cCharacterValue, original.m_bFixedLength)
		{
		}
	

		/// <summary>
		/// Checks whether two objects are equal
		/// </summary>
		/// <param name="obj">Object of type BaseChar</param>
		/// <returns>True if both objects are the same, false otherwise</returns>
		public override bool Equals(object obj)
		{
			// Compare type
			BaseChar b = obj as BaseChar;

			// Is obj a BaseChar?
			if (b == null)
				return false;

			// Compare values
			return (b.m_bFixedLength == m_bFixedLength)
				&& (b.m_cCharacterValue == m_cCharacterValue);

		}

		/// <summary>
		/// Get a hashcode for the current instance
		/// </summary>
		/// <returns>A hashcode</returns>
		public override int GetHashCode()
		{
			// The hash is the first UTF-8 byte of the character. For ASCII it is the character
			// code ('A' gives 65); other characters share a lead byte, so many of them map to the
			// same hash.
			Encoding utf8 = Encoding.UTF8;
			byte[] hashcode = utf8.GetBytes(m_cCharacterValue.ToString());
			return (int) hashcode[0];
		}

		/// <summary>
		/// Overridden method
		/// </summary>
		/// <returns>A string representation of this instance</returns>
		public override string ToString()
		{
			return m_cCharacterValue.ToString();
		}

		/// <summary>
		/// Check whether this character should be deleted
		/// </summary>
		/// <param name="beginningOfChar">Position of the character in the resulting string</param>
		/// <param name="startSelection">Selection start</param>
		/// <param name="endSelection">Selection end</param>
		/// <returns>True if this char should be deleted, false otherwise</returns>
		/// <remarks>
		/// This method has to be overriden to be of any use.  It increments
		/// beginningOfChar indiscriminately by one.
		/// </remarks>

		public virtual bool DeleteChar(ref int beginningOfChar, int startSelection, int endSelection)
		{
			// The base class never deletes anything, but it still moves the running position
			// forward one character so callers stay in step with the string.
			beginningOfChar++;
			return false;
		}

		/// <summary>
		/// Add a char at the end of the current text
		/// </summary>
		/// <param name="cChar">Char to add (assuming it is valid)</param>
		/// <param name="BeginningOfChar">Position of the char in the resulting string</param>
		/// <param name="nCursor">Position where to insert the character (the cursor position)</param>
		/// <returns>True if the char was successfully added, false otherwise</returns>
        public virtual bool AddChar(char cChar, ref int BeginningOfChar, ref int nCursor)
		{
			// The base class never adds anything, but it still advances the running position by
			// one so iteration stays aligned.
			BeginningOfChar++;
			return false;
		}

		/// <summary>
		/// Accessor for private member m_cCharacterValue
		/// </summary>
		public char CharacterValue
		{
			get{ return m_cCharacterValue;}
			set{ m_cCharacterValue = value;}
		}

		/// <summary>
		/// Accessor for private member m_bFixedLength
		/// </summary>
		/// <remarks>
		/// FixedLength characters cannot be deleted.
		/// </remarks>
		public bool IsFixedLength
		{
			get{ return m_bFixedLength;}
		}

		/// <summary>
		/// Check if this char is in a selected range
		/// </summary>
		/// <param name="beginningOfChar">Begin position of the char</param>
		/// <param name="startSel">Start position of the selection</param>
		/// <param name="EndSel">End position of the selection</param>
		/// <returns>True if within selection range, false otherwise</returns>
		protected bool IsWithinSelection(int beginningOfChar, int startSel, int EndSel)
		{
			// sanity
			bool result = false;

			// initial tests
			if (startSel <= beginningOfChar)
			{
				// A character is selected when it lies in the half-open range [startSel, EndSel).
				// An empty selection (start == end) selects only the character at that position,
				// and an end of -1 means "to the end of the string".
				if (beginningOfChar < EndSel ||
					(startSel == EndSel && EndSel == beginningOfChar) ||
					(-1 == EndSel))
				{
					result = true;
				}
			}
			return result;
		}

		/// <summary>
		/// Check if the character is present at the cursor position
		/// </summary>
		/// <param name="beginningOfChar">Position of the char in the resulting string</param>
		/// <param name="Cursor">Position where to insert the character (the cursor position)</param>
		/// <param name="cChar">Character to check</param>
		/// <returns>True if the char was found, false otherwise</returns>
		public virtual bool IsChar(ref int beginningOfChar, ref int Cursor, int cChar) 
		{
			// sanity
			bool result = false;

			// check if the cursor is within range of this char
			if (IsWithinSelection(beginningOfChar, Cursor, Cursor))
			{
				// The int parameter is compared with the char value, so the caller passes a
				// character code.
				if (this.CharacterValue == cChar)
				{
					result = true;
				}
				else
				{
					// On a mismatch at the cursor, the cursor is moved forward so the next
					// character is tested at the next position.
					Cursor++;
				}
			}
			
			beginningOfChar++;
			return result;
		}
	}

	#endregion

	#region BaseCharGroup Class

	/// <summary>
	/// Struct that describes each character's group properties
	/// </summary>
	/// <remarks>
	/// Sub classes EditableCharGroup and BlockCharGroup describes
	/// blocks of non editable chars containing a list of chars and
	/// blocks of editable chars (with hidden separators if needed)
	/// </remarks>
	internal class BaseCharGroup
	{
		// Constants
		internal const char ANY_CHARACTER					=	'\x0';

		// Parsing
		internal const char PARSE_DEFAULT_VALUE_IDENTIFIER		= 'D';
		/// <summary>
		/// Mask syntax markers. A mask is expected to start with an optional 'D' default value and
		/// then a '[' ... ']' group of the type characters below.
		/// </summary>
		internal const char PARSE_JUMPING_CHAR_IDENTIFIER		= 'J';
		internal const char PARSE_REPETITION_NB_IDENTIFIER		= 'X';
		internal const char PARSE_AUTO_JUMPING_CHAR_IDENTIFIER	= 'A';
		internal const char PARSE_VARIABLE_LENGTH_CHAR			= '*';
		internal const char PARSE_FIXED_LENGTH_CHAR				= 'F';
		internal const char PARSE_ESCAPE_CHARACTER				= '\\';
		internal const char PARSE_BEGIN_NON_EDITABLE_CHAR_GROUP	= '(';
		internal const char PARSE_END_NON_EDITABLE_CHAR_GROUP	= ')';
		internal const char PARSE_BEGIN_EDITABLE_CHAR_GROUP		= '[';
		internal const char PARSE_END_EDITABLE_CHAR_GROUP		= ']';
		internal const char PARSE_BEGIN_PATTERN					= '{';
		internal const char PARSE_END_PATTERN					= '}';
		internal const char PARSE_DECIMAL_SEPARATOR				= '.';
		/// <summary>
		/// Lower-case letters and '9' declare fixed-length characters; upper-case letters and '#'
		/// declare the variable-length counterparts of the same base.
		/// </summary>
		internal const char PARSE_NUMBER_DECIMAL_FIXED_LEN		= '9';
		internal const char PARSE_NUMBER_BINARY_FIXED_LEN		= 'b';
		internal const char PARSE_NUMBER_OCTAL_FIXED_LEN		= 'o';
		internal const char PARSE_NUMBER_HEXADECIMAL_FIXED_LEN	= 'h';
		internal const char PARSE_NUMBER_DECIMAL_VAR_LEN		= '#';
		internal const char PARSE_NUMBER_BINARY_VAR_LEN			= 'B';
		internal const char PARSE_NUMBER_OCTAL_VAR_LEN			= 'O';
		internal const char PARSE_NUMBER_HEXADECIMAL_VAR_LEN	= 'H';
		/// <summary>
		/// The sign indicator exists only in a variable-length form, and its range allows '-' only.
		/// </summary>
		internal const char PARSE_SIGN_INDICATOR_VAR_LEN		= 's';


		/// <summary>
		/// This group should be editable
		/// </summary>
		protected bool m_bIsEditable;

		/// <summary>
		/// Maximum number of characters in the group.
		/// -1 means no limit.
		/// </summary>
		protected int m_nMaxNbChar;

		/// <summary>
		/// This is a list of the characters in the group.
		/// </summary>
		protected ArrayList m_charList;

		/// <summary>
		/// Constructor
		/// </summary>
		public BaseCharGroup()
		{
			// -1 means no limit on the number of characters; IsFull and IncrementMaxNumberOfChars
			// both treat it specially.
			m_nMaxNbChar = -1;
			m_bIsEditable = false;
			m_charList = new ArrayList();
		}

		/// <summary>
		/// Used to determine the proper char limits of a character according to the mask character.
		/// </summary>
		/// <param name="theChar">The character to adjust</param>
		/// <param name="maskChar">The mask character</param>
		internal void SetCharLimits(ref BaseChar theChar, char maskChar)
		{
			// MaxValue is set before MinValue in every branch. With MaxValue 'F', the insert code
			// switches to a separate hex check that also accepts 'a'-'f'. The plain range '0'..'F'
			// alone would also let through ':' to '@'.
			if (maskChar == PARSE_NUMBER_BINARY_FIXED_LEN || maskChar == PARSE_NUMBER_BINARY_VAR_LEN)
			{
				theChar.MaxValue = '1';
				theChar.MinValue = '0';
			}
			else if (maskChar == PARSE_NUMBER_DECIMAL_FIXED_LEN || maskChar == PARSE_NUMBER_DECIMAL_VAR_LEN)
			{
				theChar.MaxValue = '9';
				theChar.MinValue = '0';
			}
			else if (maskChar == PARSE_NUMBER_HEXADECIMAL_FIXED_LEN || maskChar == PARSE_NUMBER_HEXADECIMAL_VAR_LEN)
			{
				theChar.MaxValue = 'F';
				theChar.MinValue = '0';
			}
			else if (maskChar == PARSE_NUMBER_OCTAL_FIXED_LEN || maskChar == PARSE_NUMBER_OCTAL_VAR_LEN)
			{
				theChar.MaxValue = '7';
				theChar.MinValue = '0';
			}
			else if (maskChar == PARSE_SIGN_INDICATOR_VAR_LEN)
			{
				theChar.MaxValue = '-';
				theChar.MinValue = '-';
			}
			else
			{
				// Any mask character without a numeric base allows the full char range.
				theChar.MaxValue = '\xFFFF';
				theChar.MinValue = '\x0';
			}
		}

		/// <summary>
		/// Copy Constructor
		/// </summary>
		/// <param name="original">The BaseCharGroup to copy</param>
		/// <remarks>
		/// This only makes a shallow copy of the m_charList.  Each element
		/// (a BaseChar derivative) of the list is copied by reference.
		/// </remarks>
		public BaseCharGroup(BaseCharGroup original)
		{
			m_nMaxNbChar = original.m_nMaxNbChar;
			m_bIsEditable = original.m_bIsEditable;
			// The list is copied, but the BaseChar elements are shared, so editing a character
			// through the copy also changes it in the original.
			m_charList = (original.m_charList != null) ? (ArrayList) original.m_charList.Clone() : new ArrayList();
		}


		/// <summary>
		/// Clone method
		/// </summary>
		/// <returns>A BaseCharGroup which is a copy of this class.</returns>
		/// <remarks>
		/// This method will return an instance of a BaseCharGroup.  It will not work
		/// for the type derrived from BaseCharGroup.  Calling this method on a derrived
		/// type instance will return an instance of BaseCharGroup which will have the
		/// same parameters as the called derrived type instance.
		/// </remarks>
		public BaseCharGroup Clone()
		{
			// The result is always a plain BaseCharGroup, whatever the runtime type of this
			// instance.
			BaseCharGroup result = new BaseCharGroup();

			result.m_bIsEditable = this.m_bIsEditable;
			result.m_nMaxNbChar = this.m_nMaxNbChar;

			// Shallow copy: the BaseChar elements are shared with this instance.
			result.m_charList = (ArrayList) this.m_charList.Clone();

			return result;
		}

		/// <summary>
		/// Clears the contents of this group.
		/// </summary>
		public void Clear()
		{
			m_charList.Clear();
		}

		/// <summary>
		/// Editable Group Checker
		/// </summary>
		public bool IsEditable 
		{ 
			get{return m_bIsEditable;}
		}

		/// <summary>
		/// Wrapper - Finds closest editable char position
		/// </summary>
		/// <param name="nBeginningOfCharGroup">Position of the group in the resulting string</param>
		/// <param name="nCursor">Current position where to add/delete (the cursor position)</param>
		/// <param name="nSearchForward">Specifies forward search if true</param>
		/// <returns>True if found</returns>
		/// <remarks>This method will have to be overridden in EditableCharGroup</remarks>
		public virtual bool GetClosestEditableCharPos(ref int nBeginningOfCharGroup, ref int nCursor, bool nSearchForward) 
		{
			return false;
		}

		/// <summary>
		/// Wrapper - Finds closest editable char position
		/// </summary>
		/// <param name="nBeginningOfCharGroup">Position of the group in the resulting string</param>
		/// <param name="nCursor">Current position where to add/delete (the cursor position)</param>
		/// <returns>True if found</returns>
		/// <remarks>This method will have to be overridden in EditableCharGroup</remarks>
		public virtual bool GetClosestEditableCharPos(ref int nBeginningOfCharGroup, ref int nCursor)
		{
			return false;
		}

		/// <summary>
		/// Add the char in the list
		/// </summary>
		/// <param name="cChar">Char to add</param>
        /// <param name="nBeginningOfCharPos">Position of the group in the resulting string</param>
        /// <param name="nCursor">Current position where to add/delete (the cursor position)</param>
        /// <param name="nCharCountDelta">Delta displayed chars in the resulting string</param>
        /// <returns>True if the char was successfully added, false otherwise</returns>
        /// <remarks>
        /// This method has to be overridden to be of any use.  It only returns false
        /// indiscriminately.
        /// </remarks>
        public virtual bool AddCharAt(char cChar, ref int nBeginningOfCharPos, ref int nCursor, ref int nCharCountDelta) 
		{
			return false;
		}

		/// <summary>
		/// Check if this character is a jumping char (used when inserting)
		/// </summary>
		/// <param name="bIsJumpingChar">Returns if it is a jumping char or not</param>
		/// <param name="nBeginCharGroup">Position of the current char in the resulting string</param>
		/// <param name="nCursor">Current cursor position</param>
		/// <param name="cCharCode">Char to insert</param>
		/// <returns>Specifies if function was successful or not</returns>
		/// <remarks>
		/// This method has to be overridden to be of any use.  It returns false indiscriminately.
		/// </remarks>
		public virtual bool IsJumpingChar(ref bool bIsJumpingChar, ref int nBeginCharGroup, int nCursor, char cCharCode)
		{
			return false;
		}

		/// <summary>
		/// Delete the chars in the group
		/// </summary>
		/// <param name="nBeginningOfCharGroup">Beginning of group position in the global string</param>
		/// <param name="nCharCountDelta">Keeps track of chars inserted (see)</param>
		/// <param name="nStartSelection">Beginning position of the selection</param>
		/// <param name="nEndSelection">End position of the selection</param>
		/// <param name="bSetToDefault">Specifies if the group should be set to its default value</param>
		/// <returns>Specifies whether the function is successful or not</returns>
		/// <remarks>
		/// This method must be overrided to be of any use.  It returns false and has no effect
		/// for these objects.
		/// </remarks>
		public virtual bool DeleteCharGroupCharacters(ref int nBeginningOfCharGroup, ref int nCharCountDelta, int nStartSelection, int nEndSelection, bool bSetToDefault) 
		{
			return false;
		}

		/// <summary>
		/// Wrapper - Delete the chars in the group
		/// </summary>
		/// <param name="nBeginCharGroup">Beginning of group position in the global string</param>
		/// <param name="nCharCountDelta">Keeps track of chars inserted (see)</param>
		/// <returns>Specifies whether the function is successful or not</returns>
		public virtual bool DeleteCharGroupCharacters(ref int nBeginCharGroup, ref int nCharCountDelta)
		{
			return DeleteCharGroupCharacters(ref nBeginCharGroup, ref nCharCountDelta, BaseChar.STRING_INDEX_BEGINNING, BaseChar.STRING_INDEX_END, false);
		}

		/// <summary>
		/// Wrapper - Delete the chars in the group
		/// </summary>
		/// <param name="nBeginCharGroup">Beginning of group position in the global string</param>
		/// <param name="nCharCountDelta">Keeps track of chars inserted (see)</param>
		/// <param name="nStartSelection">Beginning position of the selection</param>
		/// <returns>Specifies whether the function is successful or not</returns>
		public virtual bool DeleteCharGroupCharacters(ref int nBeginCharGroup, ref int nCharCountDelta, int nStartSelection)
		{
			return DeleteCharGroupCharacters(ref nBeginCharGroup, ref nCharCountDelta, nStartSelection, BaseChar.STRING_INDEX_END, false);
		}


		/// <summary>
		/// Wrapper - Delete the chars in the group
		/// </summary>
		/// <param name="nBeginCharGroup">Beginning of group position in the global string</param>
		/// <param name="nCharCountDelta">Keeps track of chars inserted (see)</param>
		/// <param name="nStartSelection">Beginning position of the selection</param>
		/// <param name="nEndSelection">End position of the selection</param>
		/// <returns>Specifies whether the function is successful or not</returns>
		public virtual bool DeleteCharGroupCharacters(ref int nBeginCharGroup, ref int nCharCountDelta, int nStartSelection, int nEndSelection)
		{
			return DeleteCharGroupCharacters(ref nBeginCharGroup, ref nCharCountDelta, nStartSelection, nEndSelection, false);
		}


		/// <summary>
		/// Accessor - Get number of chars inside the group
		/// </summary>
		/// <returns>int - The number of chars in the list</returns>
		public int GetNumberOfChar()
		{
			return m_charList.Count;
		}

		/// <summary>
		/// change the requested mask based on the requested region information
		/// </summary>
		/// <param name="MaskString" type="string">
		///     <para>
		/// Original mask
		///     </para>
		/// </param>
		/// <returns>
		///		New altered mask based on the current culture information
		///	</returns>
		internal string GetAdaptedMaskForRegionalOptions(string MaskString)
		{
			// A null mask gives an empty string instead of an exception.
			if (MaskString == null)
				return string.Empty;

			// Get the decimal separator according to the culture, keep track if the character is escaped, by default there are no escaped characters
			bool bIsEscapedCharacter = false;

			// Stores the current character
			char cCurrentChar = '\x0';

			// Convert the mask string to a char array
			char [] tempMaskString = ((System.String)MaskString).ToCharArray();
			
			// Create a StringBuilder to return a string
			StringBuilder strBuilder = new StringBuilder();

			// Loop through all the characters, either adding the same character or changing the decimal separator to the native seperator
			for (int i = 0; i < tempMaskString.Length; i++)
			{
				// A character that follows the escape character is copied as is, so an escaped '.'
				// stays a literal dot.
				cCurrentChar = tempMaskString[i];

				// If the character is the decimal separator and if it isn't escaped, change it to the native decimal separator
				if (tempMaskString[i] == PARSE_DECIMAL_SEPARATOR)
					if (!bIsEscapedCharacter)
						cCurrentChar = Convert.ToChar(Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator);
				
				// Determine if the character following this character is escaped
				bool bWasEscapedCharacter = bIsEscapedCharacter;
				bIsEscapedCharacter = false;
				// The escape character itself is copied into the output, so later parsing still
				// sees the escape sequence. An escaped backslash does not escape the character
				// after it.
				if ((tempMaskString[i] == PARSE_ESCAPE_CHARACTER) && !bWasEscapedCharacter)
					bIsEscapedCharacter = true;

				// Copy the mask string into the readable buffer
				strBuilder.Append(cCurrentChar);

			}

			return strBuilder.ToString();

		}
		/// <summary>
		/// Used during instantiation, commits a mask string
		/// </summary>
		/// <param name="strMaskString">String which describes the mask</param>
		/// <param name="nCharCountDelta">Keeps track of chars inserted (see)</param>
		/// <returns>True if successful</returns>
		public virtual bool ParseMaskString(string strMaskString, ref int nCharCountDelta) 
		{
			// This is an overridden method that has no effect when called in this object.
			return false;
		}

		#region iterative functions

		/// <summary>
		/// Iterative Function - Find a particular character in BaseCharGroup's BaseChar list
		/// </summary>
		/// <param name="beginningOfChar">Beginning of this char in the resulting string</param>
		/// <param name="Cursor">Cursor position in the resulting string</param>
		/// <param name="cChar">Char to find</param>
		/// <returns>True if an element of the container matched the char arguement</returns>
		/// <remarks>
		/// This method is called in an iterative search.  It is designed to inspect
		/// the BaseCharGroup objects which reside in a Character Group Container.
		/// This function inspects all BaseChar objects in it's m_charList (via a 
		/// call to the BaseChar object's IsChar() method).  This results in m_charList
		/// being inspected for a match up to the cursor position.
		/// </remarks>
		public bool FindChar(ref int beginningOfChar, ref int Cursor, char cChar)
		{
			bool bResult = false;	

			// The loop walks the list by index, while IsChar advances the caller's running
			// position beginningOfChar by one for each character inspected.
			for (int ii=0; ii<m_charList.Count; ii++)
			{
				BaseChar theChar = (BaseChar) m_charList[ii];
				if (theChar.IsChar(ref beginningOfChar, ref Cursor, cChar))
				{
					bResult = true;
					break;
				}
			}

			return bResult;
		}

		/// <summary>
		/// Iterative Function - Returns the range in the string of the curret char
		/// </summary>
		/// <param name="beginningOfCharGroup">The begin index of the current group</param>
		/// <param name="startSel">The index of the currently selected window</param>
		/// <param name="endSel">The ending index of the currently selected window</param>
		/// <returns>True if the selection breached over several groups, otherwise false
		/// it was focused on a single group</returns>
		public bool GetCharGroupSelectedRange(ref int beginningOfCharGroup, ref int startSel, ref int endSel)
		{
			// sanity
			startSel = beginningOfCharGroup;


			// start search
			if (isFixedLengthChar(beginningOfCharGroup, beginningOfCharGroup))
			{
				// Each fixed-length character is selected on its own, so the range is one
				// character wide. A variable group is selected as a whole, up to its end.
				endSel = startSel + 1;
				setCursorToNextCharGroup(ref beginningOfCharGroup);
			}
			else
			{
				setCursorToNextCharGroup(ref beginningOfCharGroup);
				endSel = beginningOfCharGroup;
			}

			return true;
		}

		/// <summary>
		/// Get the string from the instance's BaseChar list
		/// </summary>
		/// <returns>A string containing the concatenated character values from each BaseChar object</returns>
		public string GetString()
		{
			StringBuilder strBuilder = new StringBuilder();

			// We used a foreach because we don't need or care about anything beyond
			// the string value (which is held in the BaseChar objects in m_charList)

			foreach(BaseChar theChar in m_charList)
			{
				strBuilder.Append(theChar.CharacterValue);
			}
			return strBuilder.ToString();
		}


		/// <summary>
		/// Set this group to its default value
		/// </summary>
		/// <param name="nBeginningOfCharGroup">Position of the group in the resulting string</param>
		/// <param name="nCharCountDelta">Keeps track of chars inserted or deleted (see)</param>
		/// <param name="bForceDefault">Specifies clearing un-default or not</param>
		/// <remarks>
		/// This method has no effect here.  It is overridden in EditableCharGroup.
		/// </remarks>
		public virtual void SetToDefault(ref int nBeginningOfCharGroup, ref int nCharCountDelta, bool bForceDefault)
		{
		}


		/// <summary>
		/// Wrapper - Set this group to its default value (if any)
		/// </summary>
		/// <param name="nBeginningOfCharGroup">Position of the group in the resulting string</param>
		/// <param name="nCharCountDelta">Keeps track of chars inserted or deleted (see)</param>
		public virtual void SetToDefault(ref int nBeginningOfCharGroup, ref int nCharCountDelta)
		{
			SetToDefault(ref nBeginningOfCharGroup, ref nCharCountDelta, false);
		}

		#endregion iterative functions

		/// <summary>
		/// Helper function - check if the char is in the selected range
		/// </summary>
		/// <param name="nBeginningOfCharGroup">Position of the char in the resulting string</param>
		/// <param name="nStartSelection">Start position of the selection</param>
		/// <param name="nEndSelection">End position of the selection</param>
		/// <param name="bIncludeFirstUsableSpace">Specifies whether we want to take only non fixed editable chars into account, or to include the first available space position (between a fixed length char and a non fixed length char for example)</param>
		/// <param name="bSearchForward">Searches char forward when true</param>
		/// <returns>True if char is within selection or not</returns>
		protected bool isWithinSelection(int nBeginningOfCharGroup, int nStartSelection, int nEndSelection, bool bIncludeFirstUsableSpace, bool bSearchForward)
		{
			bool bResult = false;

			// Contains the position we stay (because we want only non fixed editable char which are BaseChar for this instance)
			int nDesiredStayPos = nBeginningOfCharGroup;

			// Contains the last char check position
			int nLastCharCheck = nBeginningOfCharGroup;

			// Forward?
			if (bSearchForward)
			{
				// Going forward, the reference position becomes the group's end. It is pulled back
				// one when only editable characters count, or when the group starts with a fixed
				// character, so the slot just past the group is excluded.
				setCursorToNextCharGroup(ref nDesiredStayPos, true);

				// See if we don't get any usable space if we're searching for fixed chars
				if (!bIncludeFirstUsableSpace || isFixedLengthChar(nLastCharCheck, nLastCharCheck))
					nDesiredStayPos--;
			}
			else	// Backward
				setCursorToNextCharGroup(ref nLastCharCheck, false);

			// Example: a group at 3 with 2 characters going forward gives stay position 4 (or 5
			// with the usable space). An empty selection at 5 is inside only in the second case.
			if (nStartSelection <= nDesiredStayPos)
			{
				if ((nLastCharCheck < nEndSelection) || (nStartSelection == nEndSelection && nStartSelection >= nLastCharCheck) || (-1 == nEndSelection))
				{
					bResult = true;
				}
			}

			return bResult;
		}
		
		/// <summary>
		/// Is this group full (cannot contain any more chars)
		/// </summary>
		/// <returns>Bool is group full</returns>
		/// <remarks>
		/// This is used to check is a user is able to insert another charcter
		/// into this group.  If a group is not full, it is assumed the user
		/// may insert character(s) into the group.
		/// </remarks>
		protected bool IsFull
		{
			// An unlimited group (-1) is never full.
			get{ return (GetNumberOfChar() >= MaxNumberOfChars) && (MaxNumberOfChars != -1); }
		}

		/// <summary>
		/// Private non recursive method - Is the char list composed by fixed editable chars
		/// </summary>
		/// <param name="nBeginningOfCharGroup">Begin position of the group in the global string</param>
		/// <param name="nCursor">Current cursor position</param>
		/// <returns>True if the char is fixed, false if not</returns>
		protected bool isFixedLengthChar(int nBeginningOfCharGroup, int nCursor)
		{
			// Sanity
			bool bResult = false;

			// Get the index of the char we want to test
			int nCurrentCharIndex	= nCursor - nBeginningOfCharGroup;

			// Boundary checks
			if ((nCurrentCharIndex >= 0) && (nCurrentCharIndex < GetNumberOfChar()))
			{
				// Cast to BaseChar to get to access public members
				BaseChar charTemp	= m_charList[nCurrentCharIndex] as BaseChar;

				// Null check
				if (null != charTemp)
				{
					// An index outside the group gives false, so an empty variable group reads as
					// not fixed.
					bResult	= charTemp.IsFixedLength;
				}
			}

			// return result
			return bResult;
		}

		/// <summary>
		/// Iterative Function - Is the current char a fixed editable char
		/// </summary>
		/// <param name="bIsFixedLengthChar">This parameter will assume whether or not the char is fixed</param>
		/// <param name="nBeginningOfCharGroup">Position of the beginning of char group</param>
		/// <param name="nCursor">Current cursor position</param>
		/// <returns>True if the char should stop the search, false if it does not match the search</returns>
        public bool IterativeIsFixedLengthChar(ref bool bIsFixedLengthChar, ref int nBeginningOfCharGroup, int nCursor)
		{
			// When the cursor is not inside this group, the group start is moved past it so the
			// caller can try the next group.
			bIsFixedLengthChar = false;
			bool bStopHere = false;

			// First check if the char is within selection
			if (isWithinSelection(nBeginningOfCharGroup, nCursor, nCursor, false, true))
			{
				bStopHere = true;
				bIsFixedLengthChar = isFixedLengthChar(nBeginningOfCharGroup, nCursor);
			}
			else
				setCursorToNextCharGroup(ref nBeginningOfCharGroup);

			return bStopHere;
		}


		/// <summary>
		/// Update the beginning of next char group, while keeping in mind the search direction
		/// </summary>
		/// <param name="nBeginningOfCharGroup">Beginning of the group</param>
		/// <returns>True if everything was ok</returns>
		/// <remarks>
		/// Default search direction is forward.
		/// </remarks>
		protected bool setCursorToNextCharGroup(ref int nBeginningOfCharGroup)
		{
			return setCursorToNextCharGroup(ref nBeginningOfCharGroup, true);
		}


		/// <summary>
		/// Update the beginning of next char group, while keeping in mind the search direction
		/// </summary>
		/// <param name="nBeginningOfCharGroup">Beginning of the group</param>
		/// <param name="bSearchForward">Search forward when true</param>
		/// <returns>True if everything was OK</returns>
		protected bool setCursorToNextCharGroup(ref int nBeginningOfCharGroup, bool bSearchForward)
		{
			// Groups are laid out next to each other, so the next group starts exactly
			// GetNumberOfChar() positions later. An empty variable group has width zero.
			if (bSearchForward)
				nBeginningOfCharGroup = nBeginningOfCharGroup + GetNumberOfChar();
			else
				nBeginningOfCharGroup = nBeginningOfCharGroup - GetNumberOfChar();
			
			return true;
		}
		
		/// <summary>
		/// Set the selection for this char group
		/// </summary>
		/// <param name="nBeginningOfCharGroup">Beginning position of the current group</param>
		/// <param name="nCursor">current cursor position</param>
		/// <param name="nSelectionStart">Selection start position</param>
		/// <param name="nSelectionEnd">Selection end position</param>
		/// <param name="bCursorInSameGroup">Will check if the cursor position is maintained in the same group once this method exited</param>
		/// <returns>True if char group was selected</returns>
		public virtual bool SetSelectionState(ref int nBeginningOfCharGroup, ref int nCursor, ref int nSelectionStart, ref int nSelectionEnd, ref bool bCursorInSameGroup)
		{
			// Are we in the selected range?
			if (isWithinSelection(nBeginningOfCharGroup, nCursor, nCursor, true, true))
			{
				// We know cursor is not in the same group
				bCursorInSameGroup = false;
				// This base version never keeps the cursor: a cursor inside it is pushed to the
				// start of the next group, and the method always returns false.
				setCursorToNextCharGroup(ref nBeginningOfCharGroup);
				nCursor = nBeginningOfCharGroup;
			}
			else
			{
				setCursorToNextCharGroup(ref nBeginningOfCharGroup);
				bCursorInSameGroup = true;
			}
			return false;
		}

		#region variables accessors
		/// <summary>
		/// Accessor - Member accessor for m_nMaxNbChar
		/// </summary>
		public int MaxNumberOfChars
		{
			get{ return m_nMaxNbChar;}
			set{ m_nMaxNbChar = value;}
		}

		/// <summary>
		/// Wrapper - Member accessor for MaxNumberOfChar
		/// </summary>
		/// <returns>int - Max number of chars in group</returns>
		public int GetMaxNumberOfChars()
		{
			return MaxNumberOfChars;
		}

		/// <summary>
		/// Wrapper - Modifier for MaxNumberOfChar
		/// </summary>
		/// <param name="nMaxNumChar">Max group number of char</param>
		public void SetMaxNumberOfChars(int nMaxNumChar) 
		{
			MaxNumberOfChars = nMaxNumChar;
		}


		/// <summary>
		/// Wrapper - Modifier to increment the number of resulting chars
		/// </summary>
		public void IncrementMaxNumberOfChars() 
		{
			// If the number of max chars is infinite (no limit (-1)), we set it to zero
			if(-1 == m_nMaxNbChar)
				m_nMaxNbChar = 0;

			m_nMaxNbChar++;
		}
		#endregion variables accessors

		
		/// <summary>
		/// Remove the char at specified index from the list
		/// </summary>
		protected virtual void deleteChar(int index)
		{
			// An index at or past the end is ignored without error; a negative index would still
			// throw.
			if(m_charList.Count > index)
			{
				m_charList.RemoveAt(index);
			}
		}
		/// <summary>
		/// Override the default ToString() method to show instance's contents
		/// </summary>
		/// <returns>A string describing this instance of BaseCharGroup</returns>
		public override string ToString()
		{
			StringBuilder Result = new StringBuilder();
			
			// We used a foreach because we don't need or care about anything beyond
			// the string value (which is held in the BaseChar objects in m_charList)
			foreach(BaseChar theChar in m_charList)
			{
				Result.Append(theChar.CharacterValue);
			}
			
			return Result.ToString();
		}
	}

	#endregion

	/// <summary>
	/// Used as an argument in capture logic.
	/// </summary>
	public class IndexedEventArgs : EventArgs
	{
		private int index;
		public IndexedEventArgs(int index)
		{
			this.index = index;
		}

		public int Index
		{
			get {return this.index; }
		}
	}
}
