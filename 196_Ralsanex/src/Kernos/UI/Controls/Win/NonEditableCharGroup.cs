/*
 * Models a run of fixed literal characters in a masked edit field. The group takes no input, so
 * deletion, default reset and most typing only move the group-start position past it through
 * setCursorToNextCharGroup. ParseMaskString builds the group from a mask fragment: it reads an
 * optional auto-jump flag, an optional set of jumping characters and the parenthesised literal
 * text, and each literal adds one NonEditableChar and raises the char count. The jumping
 * characters and the auto-jump flag then decide, in AddCharAt, GetClosestEditableCharPos and
 * SetSelectionState, whether a cursor inside the group is pushed past it or a typed key is taken
 * as a jump.
 */
using System;
using System.Threading;

namespace Ralsanex.Kernos.UI.Controls.Win
{
	internal class NonEditableCharGroup : BaseCharGroup
	{
		/// <summary>
		/// Set by the 'A' prefix in the mask. When true, a cursor landing inside the group is moved
		/// past it; when false, the cursor may rest there.
		/// </summary>
		private bool m_AutoJumpEnabled;
		/// <summary>
		/// Characters that, when typed inside the group, move the cursor past it. ParseMaskString
		/// fills this, and it falls back to the first literal when the mask gives no 'J' section.
		/// </summary>
		private string m_strJumpingChars = string.Empty;
		public NonEditableCharGroup()
		{
			m_bIsEditable = false;
			this.JumpingChars = string.Empty;
			m_AutoJumpEnabled = false;
		}
		/// <summary>
		/// The new group holds the same char objects as the original's list, and MaxNumberOfChars
		/// is raised once per char copied.
		/// </summary>
		public NonEditableCharGroup(NonEditableCharGroup original)
		{
			m_bIsEditable = false;
			this.JumpingChars = original.JumpingChars;
			m_AutoJumpEnabled = original.m_AutoJumpEnabled;
			foreach (BaseChar charInList in original.m_charList)
			{
				m_charList.Add(charInList);
				IncrementMaxNumberOfChars();
			}
		}

		#region CharGroup Methods
		/// <summary>
		/// Nothing here can be removed, so the call only advances nBeginningOfCharGroup past the
		/// group and returns false; nCharCountDelta is left untouched.
		/// </summary>
		public override bool DeleteCharGroupCharacters(ref int nBeginningOfCharGroup, ref int nCharCountDelta, int nStartSelection, int nEndSelection, bool bSetToDefault)
		{
			setCursorToNextCharGroup(ref nBeginningOfCharGroup, true);
			return false;
		}
		/// <summary>
		/// This overload and the two below default the selection to start 0, end -1 and
		/// bSetToDefault false, and all of them end in the five-argument form.
		/// </summary>
		public override bool DeleteCharGroupCharacters(ref int nBeginCharGroup, ref int nCharCountDelta)
		{
			return DeleteCharGroupCharacters(ref nBeginCharGroup, ref nCharCountDelta, 0, -1, false);
		}
		public override bool DeleteCharGroupCharacters(ref int nBeginCharGroup, ref int nCharCountDelta, int nStartSelection)
		{
			return DeleteCharGroupCharacters(ref nBeginCharGroup, ref nCharCountDelta, nStartSelection, -1, false);
		}
		public override bool DeleteCharGroupCharacters(ref int nBeginCharGroup, ref int nCharCountDelta, int nStartSelection, int nEndSelection)
		{
			return DeleteCharGroupCharacters(ref nBeginCharGroup, ref nCharCountDelta, nStartSelection, nEndSelection, false);
		}

		/// <summary>
		/// Has no body, so a fixed group keeps its literals and no position is moved.
		/// </summary>
		public override void SetToDefault(ref int nBeginCharGroup, ref int nCharCountDelta, bool bForceDefault)
		{
		}
		public override void SetToDefault(ref int nBeginCharGroup, ref int nCharCountDelta)
		{
			SetToDefault(ref nBeginCharGroup, ref nCharCountDelta, false);
		}
		/// <summary>
		/// Returns true only when the cursor is inside the group and cChar is a jumping char; then
		/// both nBeginningOfCharPos and nCursor move to the next group's start. A cursor inside
		/// with any other char returns false with nothing moved. A cursor outside only advances the
		/// group start, so the caller can try the next group.
		/// </summary>
		public override bool AddCharAt(char cChar,
			ref int nBeginningOfCharPos, ref int nCursor, ref int nCharCountDelta)
		{
			bool bReturnVal = false;
			if(isWithinSelection(nBeginningOfCharPos, nCursor, nCursor, false, false) == true)
			{
				if(this.JumpingChars.IndexOf(cChar) != -1)
				{
					setCursorToNextCharGroup(ref nBeginningOfCharPos, true);
					nCursor = nBeginningOfCharPos;
					bReturnVal = true;
				}
				else
				{
					bReturnVal = false;
				}
			}
			else
			{
				setCursorToNextCharGroup(ref nBeginningOfCharPos, true);
			}
			return bReturnVal;
		}
		#endregion

		/// <summary>
		/// A char not in the jump set advances nBeginCharGroup past this group and returns false. A
		/// char in the set returns true and sets bIsJumpingChar, leaving the positions as they are;
		/// bIsJumpingChar is never cleared here.
		/// </summary>
		public override bool IsJumpingChar(ref Boolean bIsJumpingChar, ref int nBeginCharGroup, int nCursor, Char cCharCode)
		{
			bool bResult = false;
			if(m_strJumpingChars.IndexOf(cCharCode) < 0)
			{
				setCursorToNextCharGroup(ref nBeginCharGroup, true);
			}
			else
			{
				bResult = true;
				bIsJumpingChar = true;
			}
			return bResult;
		}

		/// <summary>
		/// Handles an optional 'A' followed by an optional '0' or '1', then an optional 'J' with
		/// jump chars up to '(' or 'A', then '(' literals ')'. Example: "A1J-(/)" gives auto-jump
		/// on, jumping chars "-" and one literal '/'. Without a '(' the result is false.
		/// </summary>
		public override bool ParseMaskString(string strMaskString, ref int nCharCountDelta)
		{
			int iMaskPos = 0;
			bool bSucceeded = true;
			string strAdaptedMask = GetAdaptedMaskForRegionalOptions(strMaskString);
			char[] strMask = strAdaptedMask.ToCharArray();

			if ((strMaskString == null) || (strMaskString.Length == 0))
				return false;

			// The jump set is rebuilt on each parse, while literals are appended to m_charList
			// rather than replacing it.
			m_strJumpingChars = System.String.Empty;

			char charTemp = strMask[iMaskPos];

			if ('A' == charTemp)
			{
				iMaskPos++;
				charTemp = (iMaskPos < strMask.Length) ? strMask[iMaskPos] : '\0';
				// Any char after 'A' other than '0' turns auto-jump on, including the '\0' used
				// when the mask ends there. Only a '0' or '1' is consumed.
				m_AutoJumpEnabled = ( charTemp != '0' );
				if ((charTemp == '0') || (charTemp == '1'))
					iMaskPos++;
			}

			charTemp = (iMaskPos < strMask.Length) ? strMask[iMaskPos] : '\0';
			if ('J' == charTemp)
			{
				iMaskPos++;
				while ((iMaskPos < strMask.Length) && (strMask[iMaskPos] != '(' && strMask[iMaskPos] != 'A'))
				{
					charTemp = strMask[iMaskPos];
					// A '.' stands for the UI culture's decimal separator, for example ',' under
					// many European cultures.
					if (charTemp == '.')
						charTemp = System.Convert.ToChar(Thread.CurrentThread.CurrentUICulture.NumberFormat.NumberDecimalSeparator);
					// A backslash takes the next char literally, so '(' or 'A' can be a jumping
					// char. A trailing backslash ends the list.
					if ('\\' == charTemp)
					{
						iMaskPos++;
						if (iMaskPos >= strMask.Length)
							break;
						charTemp = strMask[iMaskPos];
					}
					m_strJumpingChars += charTemp.ToString();

					iMaskPos++;
				}
			}

			charTemp = (iMaskPos < strMask.Length) ? strMask[iMaskPos] : '\0';
			if ('(' == charTemp)
			{
				iMaskPos++;
				while ((iMaskPos < strMask.Length) && (strMask[iMaskPos] != ')'))
				{
					charTemp = strMask[iMaskPos];
					if ('\\' == charTemp)
					{
						iMaskPos++;
						if (iMaskPos >= strMaskString.Length)
						{
							bSucceeded = false;
							break;
						}
						charTemp = strMask[iMaskPos];
					}

					// With no 'J' section, the first literal becomes the only jumping char, so
					// typing that separator itself skips the group.
					if (m_strJumpingChars.Length == 0)
						m_strJumpingChars += charTemp.ToString();

					// Each literal adds one char, one to nCharCountDelta and one to the maximum
					// count. A missing ')' is accepted, and the literals are read to the end of
					// the mask.
					m_charList.Add(new NonEditableChar(charTemp));
					nCharCountDelta++;
					IncrementMaxNumberOfChars();

					iMaskPos++;
				}
			}
			else
				bSucceeded = false;
			return (bSucceeded);
		}
		/// <summary>
		/// Returns false in every case, since this group has no editable position and only moves
		/// positions. With auto-jump on and the cursor inside, a backward search also sets nCursor
		/// to one less than the updated nBeginningOfCharPos.
		/// </summary>
		public override Boolean GetClosestEditableCharPos(ref int nBeginningOfCharPos, ref int nCursor, Boolean searchForward)
		{
			bool bReturnVal = false;

			bool bPositionInAGroup = isWithinSelection(nBeginningOfCharPos, nCursor, nCursor, false, searchForward);
			if (bPositionInAGroup == true && m_AutoJumpEnabled)
			{
				setCursorToNextCharGroup(ref nBeginningOfCharPos, searchForward);
				if(searchForward == false)
					nCursor = nBeginningOfCharPos-1;
			}
			else
			{
				setCursorToNextCharGroup(ref nBeginningOfCharPos, searchForward);
			}

			return bReturnVal;
		}
		public override Boolean GetClosestEditableCharPos(ref int nBeginningOfCharPos, ref int nCursor)
		{
			return (GetClosestEditableCharPos(ref nBeginningOfCharPos, ref nCursor, true));
		}
		/// <summary>
		/// Returns true only when the cursor is inside and auto-jump is off, collapsing the
		/// selection onto the cursor. With auto-jump on, the cursor and an empty selection move to
		/// the next group's start. Outside the group, only the group start advances.
		/// </summary>
		public override Boolean SetSelectionState(ref int nBeginningOfCharGroup,
			ref int nCursor, ref int nSelectionStart, ref int nSelectionEnd, ref bool bCursorInSameGroup)
		{
			bool bReturnValue = false;

			bool bPositionInAGroup = isWithinSelection(nBeginningOfCharGroup, nCursor, nCursor, true, true);
			if((bPositionInAGroup == true) && (m_AutoJumpEnabled == false) )
			{
				nSelectionStart = nCursor;
				nSelectionEnd = nCursor;
				bReturnValue = true;
			}
			else
			{
				if( bPositionInAGroup == true && m_AutoJumpEnabled == true )
				{
					setCursorToNextCharGroup(ref nBeginningOfCharGroup, true);
					nSelectionStart = nBeginningOfCharGroup;
					nSelectionEnd = nBeginningOfCharGroup;
					nCursor = nBeginningOfCharGroup;
				}
				else
				{
					setCursorToNextCharGroup(ref nBeginningOfCharGroup, true);
				}
			}
			return bReturnValue;
		}

		public string JumpingChars
		{
			get
			{
				return m_strJumpingChars;
			}
			set
			{
				m_strJumpingChars = value;
			}
		}

		/// <summary>
		/// Builds a multi-line trace of the char count, the maximum, the editable flag and the
		/// jumping chars, then adds one indented line per char.
		/// </summary>
		public override string ToString()
		{

			string[] strTraceMessageItems = 
				{	
					GetNumberOfChar().ToString(), 
					MaxNumberOfChars.ToString(),
					m_bIsEditable.ToString(),
                    m_strJumpingChars
				};
			string strTrace = String.Format(
				"***NonEditCharGroup***: \r\n\tNb of Char: {0}|{1}\r\n\tIsEditable: {2}\r\n\tJumpingChars: {3}\r\n\tCharList: ",
				strTraceMessageItems);

			foreach (BaseChar charInList in m_charList )
			{
				strTrace += "\r\n\t\t" + charInList.ToString();
			}

			return strTrace;
		}
	}
}
