using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Ralsanex.Kernos.UI.Controls.Win
{
	#region XFixedFormatTextbox
	/// <summary>
	/// Represent a textbox containing data with a fixed format 
	/// (hex, bin, octal, decimal, etc is allowed).
	/// </summary>
	[DefaultProperty("TextUnformatted")]
	public class XFixedFormatTextbox : TextBox
	{
		#region Members
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components;

		/// <summary>
		/// The defaults give 6 blocks of 2 hex digits joined by ':', shown as "00:00:00:00:00:00"
		/// (17 characters).
		/// </summary>
		private int m_blockSize;
		private int m_blockCount;
		private string m_blockSeparator;

		//
		// Unformatted content (since it is channel value), but could use padding
		//
		private string m_unformatedValue;
		/// <summary>
		/// Holds the formatted text; the new Text property returns this value instead of the base
		/// text.
		/// </summary>
		private string m_text;
		private int m_selStart;
		private NumberTypes m_numType;
		#endregion Members

		#region Constructors
		public XFixedFormatTextbox() : base()
		{
			components = null;

			m_blockSize = 2;
			m_blockCount = 6;
			m_blockSeparator = ":";

			m_unformatedValue = "000000000000";
			m_text = "000000000000";
			m_selStart = 0;

			m_numType = NumberTypes.Hexadecimal;


			// This call is required by the designer.
			InitializeComponent();

			// Reformat the output
			reformatOutputValue();

			// Shows the formatted default.
			base.Text = m_text;

			// default max length should be assigned
			this.MaxLength = GetMaxLength();
			// Formatted length is blockCount*blockSize digits plus blockCount-1 separators. Typing
			// overwrites characters and never extends the text.
			base.MaxLength = GetMaxLength();

			// Place the cursor at the beginning of the text
			SelectionStart  = 0;
			SelectionLength = 1;


		}
		#endregion Constructors

		#region Properties
		/// <summary>
		/// Gets or sets the type of numbers that can be entered in the field.
		/// </summary>
		[
		Description("Gets or sets the type of numbers that can be entered in the field.")
		]
		public NumberTypes NumberType
		{
			get
			{
				return(m_numType);
			}
			set
			{
				if(m_numType != value)
				{
					m_numType = value;
				}
			}
		}

		/// <summary>
		/// Gets or sets the size of a block of data.
		/// The block size must be greater than 0, otherwise, an error
		/// is raised.
		/// </summary>
		[
		Description("Gets or sets the size of a block of data. The block size must be greater than 0, otherwise, an error is raised."),
		DefaultValue(2)
		]
		public int BlockSize
		{
			get
			{
				return(m_blockSize);
			}
			set
			{
				if(value < 1)
				{
					// This is an illegal value, we must raise an exception!
					string e = ResourceHelper.GetString("Exception.ValueMustBeMoreThanZero");
					throw new ArgumentException(e, "BlockSize");
				}
				else if(m_blockSize != value)
				{
					// BlockSize, BlockCount and BlockSeparator reformat immediately, so the digits
					// are padded or truncated to the new size.
					string text = this.TextUnformatted;

					m_blockSize = value;
					reformatOutputValue();
				}
			}
		}

		/// <summary>
		/// Gets or sets the number of data blocks.
		/// The number of blocks must be greater than 0.
		/// </summary>
		[
		Description("Gets or sets the number of data blocks. The number of blocks must be greater than 0."),
		DefaultValue(6)
		]
		public int BlockCount
		{
			get
			{
				return(m_blockCount);
			}
			set
			{
				if(value < 1)
				{
					// This is an illegal value, we must raise an exception!
					string e = ResourceHelper.GetString("Exception.ValueMustBeMoreThanZero");
					throw new ArgumentException(e, "BlockCount");
				}
				else if(m_blockCount != value)
				{
					string text = this.TextUnformatted;

					m_blockCount = value;
					reformatOutputValue();
				}
			}
		}

		/// <summary>
		/// Gets or sets the character used as a block separator.
		/// The entered value must be 1 char wide.
		/// </summary>
		[
		Description("Gets or sets the character used as a block separator. The entered value must be 1 char wide."),
		DefaultValue(":")
		]
		public string BlockSeparator
		{
			get
			{
				return(m_blockSeparator);
			}
			set
			{
				string newSep = value;
				// Only one character is kept, because OnKeyPress converts the separator with
				// Convert.ToChar. An empty value becomes a space.
				if(value.Length > 1)
				{
					newSep = value.Substring(0, 1);
				}
				else if(value.Length == 0)
				{
					newSep = " ";
				}

				if(m_blockSeparator != newSep)
				{
					string text = this.TextUnformatted;

					m_blockSeparator = newSep;
					reformatOutputValue();
				}
			}
		}

		/// <summary>
		/// Set the value in the textbox. Formatting is taken in account.
		/// </summary>
		public string TextUnformatted
		{
			set
			{
				if(m_unformatedValue != value)
				{
					m_unformatedValue = value;
					reformatOutputValue();
				}
			}
			get
			{
				return(m_unformatedValue);
			}
		}
		#endregion Properties
	
		#region Methods
		/// <summary>
		/// From a "visual" position (i.e. a cursor position taking in account separator chars)
		/// return the real position to use to manipulate data
		/// </summary>
		/// <param name="visualCursorPos">0-based position in the textbox</param>
		/// <returns>Casted position</returns>
		private int FindRealCursorPos(int visualCursorPos)
		{
			// Consider that you are on the first character (0-based)
			// so there will be NO separator chars behind it
			int i = visualCursorPos;

			// Counts the separators to the left of the visual position. In "AB:CD:EF", visual
			// position 4 ('D') has one separator before it, which gives digit index 3.
			char[] chars = this.Text.ToCharArray();
			for(int j=0; j < visualCursorPos; j++)
			{
				if(chars[j].ToString() == m_blockSeparator)
				{
					i--;
				}
			}
			return(i);
		}

		/// <summary>
		/// Find the "visual" position (i.e. taking in account separator chars)
		/// </summary>
		/// <returns>Casted position</returns>
		private int FindRealCursorPos()
		{
			return(FindRealCursorPos(this.SelectionStart));
		}

		/// <summary>
		/// Set the internal cursor position (no visual).
		/// </summary>
		/// <param name="cursorPos">0-based position in the textbox</param>
		private void SetInnerCursorPos(int cursorPos)
		{
			m_selStart = FindRealCursorPos(cursorPos);
		}

		/// <summary>
		/// Reoutput the field and position cursor.
		/// </summary>
		private void reformatOutputValue()
		{
			// Set the maximum length of the control (until we decide that
			// we want to redraw the field)
			MaxLength = GetMaxLength();

			// An empty digit string is padded with zeroes like any short one.
			if(m_unformatedValue != null)
			{
				// Now check the "usual" size (padding by zeroes)
				if(m_unformatedValue.Length < m_blockCount * m_blockSize)
				{
					// Pad right the string
					m_unformatedValue = m_unformatedValue.PadRight(m_blockCount * m_blockSize, '0');
				}
				else if(m_unformatedValue.Length > (m_blockCount * m_blockSize))
				{
					// Truncate
					m_unformatedValue = m_unformatedValue.Remove(m_blockCount * m_blockSize, m_unformatedValue.Length - (m_blockCount * m_blockSize));
				}

				System.Text.StringBuilder str = new System.Text.StringBuilder();
				for(int i=0; i<m_blockCount; i++)
				{
					string block = m_unformatedValue.Substring(i*m_blockSize, m_blockSize);
					str.Append(block);

					if(i != m_blockCount-1)
					{
						str.Append(m_blockSeparator);
					}
				}

				// Set the text format
				m_text = str.ToString();
				base.Text = m_text;
			}
		}

		/// <summary>
		/// Get the text format (formatted content)
		/// </summary>
		public new string Text
		{
			get
			{
				return(m_text);
			}
		}


		/// <summary>
		/// Get the maximum length of the formatted string
		/// </summary>
		/// <returns>Number 0-based that represent the position of the last char of formatted text</returns>
		private int GetMaxLength()
		{
			//
			// (block count*block size) + (block count-1)
			//
			return((m_blockCount * m_blockSize) + (m_blockCount-1));
		}

		/// <summary>
		/// Replace a character in the string
		/// </summary>
		/// <param name="theChar">character to replace with (1 character string)</param>
		/// <param name="cursorPos">0-based position on the unformated version of the string in the textbox</param>
		private void replaceChar(char theChar, int cursorPos)
		{
			// Can't go further
			int prevPos = SelectionStart;

			if(SelectionLength > 1)
			{
				DeleteSelectedChars();
			}

			// GetMaxLength minus (blockCount-1) equals the digit count, so a position past the
			// last digit is ignored.
			if(cursorPos >= GetMaxLength()-(m_blockCount-1))
			{
				return;
			}

			string unfor = m_unformatedValue;
		
			//
			// This is the magical line of code!
			//
			m_unformatedValue = unfor.Substring(0, cursorPos) + theChar.ToString() + unfor.Substring(cursorPos+1);

			reformatOutputValue();

			SelectionStart = prevPos + 1;
			SelectionLength = 1;

			// If the character after the new one is a separator, the selection jumps to the first
			// digit of the next block.
			if(this.SelectedText == m_blockSeparator)
			{
				SelectionStart = prevPos;
				SelectionLength = 0;

				// If we can move...
				MoveToTheNextField();
			}
		}

		/// <summary>
		/// Replace a character in the string at the current position
		/// </summary>
		/// <param name="theChar">character to replace with (1 character string)</param>
		private void replaceChar(char theChar)
		{
			int realPos = FindRealCursorPos();
			replaceChar(theChar, realPos);
		}
		
		/// <summary>
		/// Backspace behavior
		/// </summary>
		private void backspaceChar()
		{
			int prevPos = SelectionStart;
			int realPos = FindRealCursorPos();

			// Deleting at the first position does not
			// make sense.
			if(realPos <= 0)	{return;}

			string unfor = m_unformatedValue;
		
			//
			// This is the magical line of code!
			//
			m_unformatedValue = unfor.Substring(0, realPos-1) + unfor.Substring(realPos);

			reformatOutputValue();

			SelectionStart = prevPos - 1;//shift to the left.
			SelectionLength = 1;

			// We shouldn't match a delete...
			// If we should, delete a second time
			if(this.SelectedText == m_blockSeparator)
			{
				SelectionStart--;
				SelectionLength = 1;
			}
		}

		/// <summary>
		/// Delete the character at the "visual" cursor position
		/// </summary>
		private void DeleteChar()
		{
			// We can't match a delete if we are at the end of the separator.
			if(SelectionStart == this.MaxLength)
			{
				return;
			}

			int prevPos = SelectionStart;
			int realPos = FindRealCursorPos();

			string unfor = m_unformatedValue;
		
			//
			// This is the magical line of code!
			//
			m_unformatedValue = unfor.Substring(0, realPos) + unfor.Substring(realPos+1);

			reformatOutputValue();

			// Prev position should be maintained...
			SelectionStart = prevPos;
			SelectionLength = 1;
		}

		/// <summary>
		/// Delete a selection. But donno exactly what to do on a deletion.
		/// </summary>
		private void DeleteSelectedChars()
		{
			// Save previous position
			int prevPos = SelectionStart;

			// Do some magic in the UI...
			int selBegin = FindRealCursorPos(SelectionStart);
			// The end position is converted separately because the selection may span separators.
			int selEnd   = FindRealCursorPos(SelectionStart+SelectionLength);

			int deleteLength = selEnd-selBegin;

			System.Text.StringBuilder newStr = new System.Text.StringBuilder();
			if(selBegin > 0)
			{
				newStr.Append(m_unformatedValue.Substring(0, selBegin));
			}

			// Unlike Delete on one character, a selection is replaced by zeros in place, so the
			// digits after it do not shift.
			newStr.Append(new string('0', deleteLength));

			// This is the real magic
			if(selEnd < m_unformatedValue.Length)
			{
				newStr.Append(m_unformatedValue.Substring(selEnd));
			}
			m_unformatedValue = newStr.ToString();

			reformatOutputValue();

			SelectionStart = prevPos;
			SelectionLength = 0;
		}

		/// <summary>
		/// Move to the next writable field
		/// </summary>
		private void MoveToTheNextField()
		{
			int cursorPos = SelectionStart + SelectionLength;
			int countSep = 0;

			char[] chars = this.Text.ToCharArray();
			for(int i = 0; i<Text.Length; i++)
			{
				if(chars[i].ToString() == m_blockSeparator)
				{
					countSep++;

					// Selects the first digit after the first separator at or to the right of the
					// cursor. On the last block, the selection does not move.
					if(cursorPos <= i && countSep < m_blockCount)
					{
						SelectionStart = i+1;
						SelectionLength = 1;
						break;
					}
				}
			}
		}
		#endregion Methods
	
		#region Events
		#region Overrides
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if(disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Receive the key press event
		/// </summary>
		/// <param name="e">Contains the key press that has been received</param>
		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			// A read-only box passes keys straight to the base class.
			if(ReadOnly == true)
			{
				base.OnKeyPress (e);
				return;
			}

			char sepchar = System.Convert.ToChar(m_blockSeparator);
			// The separator key jumps to the next block. It then falls to the default case, which
			// also marks it handled.
			if(e.KeyChar == sepchar)
			{
				// Treat separator chars as a "move 1 char".
				MoveToTheNextField();

				// Do it...
				e.Handled = true;
			}

			// Every key is marked handled. Digits outside the current NumberType, and all other
			// characters, are therefore dropped, and only accepted digits reach replaceChar.
			switch(e.KeyChar)
			{
				case '0':
				case '1':
					// Make sur that the new char really replaces the old one.
					replaceChar(e.KeyChar);
					e.Handled = true;
				break;

				case '2':
				case '3':
				case '4':
				case '5':
				case '6':
				case '7':
					// Octal enabled?
					if(m_numType != NumberTypes.Binary)
					{
						replaceChar(e.KeyChar);
					}

					e.Handled = true;
				break;

				case '8':
				case '9':
					if(m_numType == NumberTypes.Decimal || m_numType == NumberTypes.Hexadecimal)
					{
						replaceChar(e.KeyChar);
					}

					e.Handled = true;
				break;

				case 'A':
				case 'B':
				case 'C':
				case 'D':
				case 'E':
				case 'F':
				case 'a':
				case 'b':
				case 'c':
				case 'd':
				case 'e':
				case 'f':
					if(m_numType == NumberTypes.Hexadecimal)
					{
						// Conversion to Uppercase
						char value = System.Convert.ToChar(e.KeyChar.ToString().ToUpper());
						replaceChar(value);
					}
					

					e.Handled = true;
				break;

				case '\b':
					backspaceChar();

					// No key event on backspace.
					e.Handled = true;
				break;

				default:
					e.Handled = true;
				break;
			}
			
			base.OnKeyPress (e);
		}

		/// <summary>
		/// Receive the key 'special' key
		/// </summary>
		/// <param name="e">Contains the key press that has been received</param>
		protected override void OnKeyDown(KeyEventArgs e)
		{
			//
			// Keyboard consideration.
			// Delete behing the position
			//
			if(e.KeyCode == Keys.Delete && !ReadOnly)
			{
				// Treat the delete
				if(SelectionLength > 1)
				{
					DeleteSelectedChars();
				}
				else
				{
					DeleteChar();
				}

				// And cancel the event...
				e.Handled = true;
			}

			//
			// Keyboard consideration.
			// Don't deal with left key on this control, but with cursor position (such as you
			// are on a funny textbox).
			// 
			else if(e.KeyCode == Keys.Left)
			{
				if(SelectionStart > 0)
				{
					SelectionStart -- ; // Shifts the slection left...
				}

				// help not to overtrap the ":" char...
				SelectionLength = 1;

				//
				// Prevents from selecting the separator
				// Silly trick here
				//
				if(SelectedText == m_blockSeparator)
				{
					// Just shift one more time
					SelectionStart--;
					SelectionLength = 1;
				}

				// Don't want to do the funny thing
				e.Handled = true;
			}

			//
			// Keyboard consideration.
			// Deal with cursor position (such as you are on a funny textbox).
			// 
			else if(e.KeyCode == Keys.Right)
			{
				// In order to select 1 char by 1char, shift the selection by
				// 1 char on the right...
				if(e.Shift == true)
				{
					// With Shift held, the selection grows one character at a time.
					SelectionLength++;
				}
				else
				{
					if(SelectionLength > 1)
					{
						SelectionStart += SelectionLength;
					}
					else if(SelectionStart < this.MaxLength-1)
					{
						SelectionStart ++ ; // Shifts the slection right...
					}
					
					// help not to overtrap the ":" char...
					SelectionLength = 1;

					//
					// Prevents from selecting the : char
					// Silly trick here
					//
					if(SelectedText == m_blockSeparator)
					{
						SelectionStart ++;
						SelectionLength = 1;
					}
				}
				// Don't want to do the funny thing
				e.Handled = true;
			}

			//
			// Keyboard consideration.
			// Don't deal with home key on this control, but with cursor position (such as you
			// are on a funny textbox).
			// 
			else if(e.KeyCode == Keys.Home)
			{
				SelectionStart = 0;
				SelectionLength = 1;

				// Don't want to do the funny thing
				e.Handled = true;
			}

			//
			// Keyboard consideration.
			// Don't deal with end key on this control, but with cursor position (such as you
			// are on a funny textbox).
			// 
			else if(e.KeyCode == Keys.End)
			{
				// MaxLength equals the formatted length, so this selects the last digit.
				SelectionStart = this.MaxLength;
				SelectionStart --;
				SelectionLength = 1;

				// Don't want to do the funny thing
				e.Handled = true;
			}

			//
			// Keyboard consideration.
			// Don't deal with page up and down key on this control.
			// 
			else if(e.KeyCode == Keys.PageUp || e.KeyCode == Keys.PageDown)
			{
				e.Handled = true;
			}

			base.OnKeyDown (e);
		}
		
		/// <summary>
		/// Receive a mouse event when one of the mouse button is pressed down
		/// </summary>
		/// <param name="e">Contains the mouse data</param>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			// Clicking selects one character, except at the very end of the text.
			if(SelectionStart != this.MaxLength)
			{	// Give a reasonnable behavior.
				SelectionLength = 1;
			}
			base.OnMouseDown (e);
		}
		#endregion Overrides

		#region Other
		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion
		#endregion Other
		#endregion Events
	}
	#endregion XFixedFormatTextbox
}
