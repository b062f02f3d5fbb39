namespace Ralsanex.Kernos.Windows.Controls
{
	using System;
	using System.Windows.Forms;

	/// <summary>
	/// Wraps the key mapping code used by keypad navigationg in one place.
	/// </summary>
	public class FieldEditionHelper
	{
		/*---Constants_ members --------*/

		private const	int		AutoAdvanceCursorInterval	= 2000; // milliseconds

		/*----Private_ members -------*/

		private MaskTree		m_maskTree					= null;

		private KeypadMap		m_keypadMap					= null;

		private	bool			m_autoAdvanceCursor			= false;

		Keys					m_lastKey					= Keys.None;

		/// <summary>
		/// True while repeated presses of one keypad key cycle the character at one position. It is
		/// ended by the timer, by a different key, or by any other edit or move.
		/// </summary>
		bool					m_insideSameKeyRoundTripSequence	= false;

		private System.Windows.Forms.Timer m_autoAdvanceCursorTimer	= null;

		int						m_sameKeySequenceCursorPosition	= 0;

		private int				m_maxStringLenght			= 0;

		/*---Constructors/Destructor -------*/

		public FieldEditionHelper ( MaskTree maskTree, KeypadMap keypadMap, bool autoAdvanceCursor ):this(maskTree,keypadMap,autoAdvanceCursor,0)
		{

		}

		/// <summary>
		/// A maxStringLenght of 0 or less means no length limit. The three-argument constructor
		/// passes 0.
		/// </summary>
		public FieldEditionHelper ( MaskTree maskTree, KeypadMap keypadMap, bool autoAdvanceCursor, int maxStringLenght)
		{
			m_maskTree				= maskTree;
			m_keypadMap					= keypadMap;
			m_autoAdvanceCursor			= autoAdvanceCursor;
			m_maxStringLenght			= maxStringLenght;

			InitializeAutoAdvanceTimer();
		}

		/*---Public_methods_and_properties---------*/

		public delegate void AutoAdvanceCursorEventHandler(int newCursorPosition);

		public event AutoAdvanceCursorEventHandler AutoAdvanceCursor;

		/*---Helper_methods------------------------*/

		private void InitializeAutoAdvanceTimer()
		{
			m_autoAdvanceCursorTimer		= new Timer();
			m_autoAdvanceCursorTimer.Enabled= false;
			m_autoAdvanceCursorTimer.Interval=AutoAdvanceCursorInterval;
			m_autoAdvanceCursorTimer.Tick	+= new EventHandler(m_autoAdvanceCursorTimer_Tick);
		}

		private void OnAutoAdvanceCursor	(int newCursorPosition)
										{
										  if(AutoAdvanceCursor!=null)
                        AutoAdvanceCursor(newCursorPosition);
										}

		private void BeginSameKeyRoundTripSequence(int cursorPosition)
		{
			m_insideSameKeyRoundTripSequence=true;
			m_sameKeySequenceCursorPosition = cursorPosition;

			// Turning the timer off before on restarts the 2000 ms countdown. Setting Enabled to
			// true on a running Forms timer would not reset it.
			m_autoAdvanceCursorTimer.Enabled=false;
			m_autoAdvanceCursorTimer.Enabled=m_autoAdvanceCursor;
		}

		private void EndSameKeyRoundTripSequence()
		{
			m_insideSameKeyRoundTripSequence=false;
			m_autoAdvanceCursorTimer.Enabled=false;
			// Resets the map's per-key scrolling state for the next sequence.
			m_keypadMap.ResetKeyScrolling();
		}

		private Keys ConvertNumpadKeyToNormalKey(Keys numericNumpadKey)
		{
			Keys result = Keys.D0;
			switch(numericNumpadKey)
			{					
				case Keys.NumPad0:
					result = Keys.D0;
					break;
				case Keys.NumPad1:
					result = Keys.D1;
					break;
				case Keys.NumPad2:
					result = Keys.D2;
					break;
				case Keys.NumPad3:
					result = Keys.D3;
					break;
				case Keys.NumPad4:
					result = Keys.D4;
					break;
				case Keys.NumPad5:
					result = Keys.D5;
					break;
				case Keys.NumPad6:
					result = Keys.D6;
					break;
				case Keys.NumPad7:
					result = Keys.D7;
					break;
				case Keys.NumPad8:
					result = Keys.D8;
					break;
				case Keys.NumPad9:
					result = Keys.D9;
					break;
				// Keys other than NumPad0-9 come back unchanged, for example OemPeriod, Decimal
				// and Add.
				default :
					result = numericNumpadKey;
					break;
			}
			return result;
		}

		/// <summary>
		/// Blocks only an insert with no selection once the limit is reached. A non-empty selection
		/// may always be replaced. Example: limit 5, text of 5 chars, selection 0 gives false.
		/// </summary>
		private bool IsCharInsertionPossible(int selectionLenght)
		{
			//
			// If the user is trying to replace a selection, allow it
			//
			if(selectionLenght<=0)
				if(m_maxStringLenght <= 0 || m_maskTree.GetStringLength() < m_maxStringLenght)
				{
					
				}
				else
				{
          return false;
				}
			return true;
		}

		/*---Public_methods------------------------*/

		public void AddNumericKey(Keys key, ref int selectionStart, ref int selectionLenght)
		{
			if(IsCharInsertionPossible(selectionLenght)==false)
				return;

			// Map Key Code to Key Character
			int retSelStart		= selectionStart;
			int retCurPos		= selectionStart;
			int retSelEnd		= selectionStart+selectionLenght;

			bool isNumpadKey	= 
				((key>=Keys.NumPad0 && key<=Keys.NumPad9) ||
				key == Keys.OemPeriod ||
				key == Keys.OemQuestion ||
				key == Keys.Decimal   ||
				key == Keys.Subtract  ||
				key == Keys.Add
				);

			bool isNormalKey =(key>=Keys.D0 && key<=Keys.D9);

			// Only D0-D9 and the numpad-style keys above are accepted. Anything else throws
			// ApplicationException.
			if(isNormalKey == false && isNumpadKey == false)
				throw new ApplicationException("Using the AddNumericKey method with a non-numeric key");  
					
			//
			// Yes, in this case we need to first move right
			//
			if(m_insideSameKeyRoundTripSequence==true && key!=m_lastKey)
			{
				EndSameKeyRoundTripSequence();
				if(isNumpadKey==true)
				{
					int moveDirection = 1;
					// MoveRight treats moveDirection as a one-character selection and ends the
					// sequence again.
					MoveRight(ref retCurPos, ref moveDirection);
					retSelStart = retCurPos;
					retSelEnd = retCurPos;
					selectionStart = retCurPos;
					selectionLenght = (retSelEnd - retCurPos);
				}
			}			

			Keys convertedKey = key;
			if(isNumpadKey == true)
			{
				convertedKey	= ConvertNumpadKeyToNormalKey(key);
			}

			KeysCode keyCode	= (KeysCode) convertedKey;
			char keyChar;

			if(isNumpadKey == true)
			{
				keyChar			= m_keypadMap.GetNextKeypadCharacter(keyCode);
			}
			else
			{
				// Keys.D0-D9 have the same codes as the characters '0'-'9', so the cast gives the
				// digit.
				keyChar			= (char) keyCode;
			}

			bool keyValid		= m_maskTree.InsertKeyAt(keyChar,false,ref retCurPos, ref retSelStart, ref retSelEnd);

			//
			// When keyValid == false, this means that inserting the key code
			// right at the cursor position violated the mask code and resulted
			// in no changes to the string. In some cases, when violating the mask,
			// superfluous input code are still valid input to try again, forcing
			// an explicit right cursor movement. This "roundtrip" indication
			// communicates the need to leave selection length as 0
			//
			if(keyValid == true && m_keypadMap.KeypadKeys.ContainsKey(keyCode) == true)
			{
				// Keys with more than one character start a sequence and select one character, so
				// the next press of the same key replaces it.
				if(m_keypadMap.KeypadKeys[keyCode].CharacterList.Count > 1 && isNumpadKey!=false)
				{
					BeginSameKeyRoundTripSequence(retSelStart);
					selectionLenght = 1;
				}
				else
				{
					selectionStart = retSelStart;
					selectionLenght = ( retSelEnd - retSelStart);
				}
			}
			
			// Recorded even when the mask rejected the key.
			m_lastKey			 = key;
		}

		public void AddNormalCharacter ( Char keyChar, ref int selectionStart, ref int selectionLenght )
		{
			if(IsCharInsertionPossible(selectionLenght)==false)
				return;

			// A typed character always ends any pending sequence.
			EndSameKeyRoundTripSequence();			

			int retCurPos		= selectionStart;			
			int retSelEnd	= (selectionStart+selectionLenght);

			m_maskTree.InsertKeyAt(keyChar, false, ref retCurPos, ref selectionStart, ref retSelEnd);

			selectionLenght		= retSelEnd - selectionStart;

		}

		public void MoveRight(ref int selectionStart, ref int selectionLenght)
		{
			int retCurPos		= selectionStart;
			int retSelEnd		= selectionStart+selectionLenght;

			EndSameKeyRoundTripSequence();

			m_maskTree.InsertKeyAt(Keys.Right,true,ref retCurPos, ref selectionStart, ref retSelEnd);

			selectionLenght		= retSelEnd - selectionStart;
		}

		public void MoveLeft(ref int selectionStart, ref int selectionLenght)
		{
			int retCurPos		= selectionStart;
			int retSelEnd		= selectionStart+selectionLenght;

			EndSameKeyRoundTripSequence();

			m_maskTree.InsertKeyAt(Keys.Left,true,ref retCurPos, ref selectionStart, ref retSelEnd);

			selectionLenght		= retSelEnd - selectionStart;
		}

		public void Delete(ref int selectionStart, ref int selectionLenght)
		{
			int retCurPos		= selectionStart;
			int retSelEnd		= selectionStart+selectionLenght;
			bool emptied		= TakesValue(selectionStart, selectionLenght > 0 ? selectionLenght : selectionStart < m_maskTree.GetStringLength() ? 1 : 0);

			EndSameKeyRoundTripSequence();

			m_maskTree.InsertKeyAt(Keys.Delete,true,ref retCurPos, ref selectionStart, ref retSelEnd);

			selectionLenght		= retSelEnd - selectionStart;
			SelectDefault(emptied, ref selectionStart, ref selectionLenght);
		}

		public void Backspace(ref int selectionStart, ref int selectionLenght)
		{
			int retCurPos		= selectionStart;
			int retSelEnd		= selectionStart+selectionLenght;
			bool emptied		= TakesValue(selectionLenght > 0 ? selectionStart : selectionStart - 1, selectionLenght > 0 ? selectionLenght : selectionStart > 0 ? 1 : 0);

			EndSameKeyRoundTripSequence();

			m_maskTree.InsertKeyAt(Keys.Back,true,ref retCurPos, ref selectionStart, ref retSelEnd);

			selectionLenght		= retSelEnd - selectionStart;
			SelectDefault(emptied, ref selectionStart, ref selectionLenght);
		}

		/// <summary>
		/// Whether the count characters from start take the whole value: every character, or a decimal field's
		/// integer digits (the decimals that stay are the mask's defaults).
		/// </summary>
		private bool TakesValue(int start, int count)
		{
			string text	= m_maskTree.GetString();
			int point	= m_keypadMap is FloatingKeypadMap || m_keypadMap == KeypadMap.SignedFloating ? text.IndexOf('.') : -1;
			return start <= 0 && count >= (point < 0 ? text.Length : point);
		}

		/// <summary>
		/// A key that has taken the whole value leaves the default that the mask puts back (the "0" of an integer,
		/// the "0.0" of a decimal) selected, so that the next key replaces it rather than going in front of it.
		/// </summary>
		private void SelectDefault(bool emptied, ref int selectionStart, ref int selectionLenght)
		{
			if (emptied)
			{
				selectionStart	= 0;
				selectionLenght	= m_maskTree.GetStringLength();
			}
		}
		
		public void AddRemoveMinusSign(ref int selectionStart,ref int selectionLength)
		{
			string result = m_maskTree.GetString();
			if(result.StartsWith("-"))
			{
				// Removing the sign moves the cursor left by one, but never below 0. Example:
				// "-12" with cursor 3 gives "12" with cursor 2.
				selectionStart = Math.Max(0,selectionStart-1);
				result		= result.Remove(0,1);
			}
			else
			{
				// Adding the sign shifts the cursor right by one: "12" with cursor 0 gives "-12"
				// with cursor 1.
				selectionStart = selectionStart+1;
				result		= result.Insert(0,"-");
			}
			m_maskTree.SetString(result);
			selectionLength = 0;
		}

		public string GetString()
		{
			return m_maskTree.GetString();
		}

		/// <summary>
		/// Fires 2000 ms after the last press of a repeated key. It ends the sequence and reports
		/// the position saved when the sequence began.
		/// </summary>
		private void m_autoAdvanceCursorTimer_Tick(object sender, EventArgs e)
		{
			//
			// Need to end the same key round trip
			//
			EndSameKeyRoundTripSequence();
			OnAutoAdvanceCursor(m_sameKeySequenceCursorPosition);
		}
	}
}
