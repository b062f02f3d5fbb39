using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Ralsanex.Kernos.UI.Controls.Win
{
	/// <summary>
	/// Summary description for XIpAddressTextbox.
	/// </summary>
	public class XIpAddressTextbox : System.Windows.Forms.TextBox
	{
		#region consts
		private const char FIELD_SEPARATOR	= '.';
		private const int FIELD_SEP_COUNT	= 3;
		private const int BLOCK_SIZE		= 3;

		#endregion

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		
		/// <summary>
		/// XIpAddressTextbox constructor. Sets up the empty address and the maximum length.
		/// </summary>
		public XIpAddressTextbox()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			this.Text = "...";
			base.Text = "...";

			this.MaxLength = 15;
		}

		#region dispose

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#endregion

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

		#region key handling...
		/// <summary>
		/// Handles pressing one of the keys. ( NOT the Del key )
		/// </summary>
		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			if( this.ReadOnly ) //doing nothing since you're not allowed to type in anything
			{
				base.OnKeyPress(e);
				// Read-only boxes skip all filtering, so keys reach the base TextBox untouched.
				return;
			}

			switch( e.KeyChar )
			{
				case '0':
				case '1':
				case '2':
				case '3':
				case '4':
				case '5':
				case '6':
				case '7':
				case '8':
				case '9':
				{
					this.InsertChar( e.KeyChar );
					e.Handled = true;
					break;
				}
				case '\b':
				{
					bool bCanBackspace = this.CanBackspace();

					// A plain backspace goes to the base TextBox only when the character before
					// the caret is a digit; a selection or separator is handled inside
					// CanBackspace.
					e.Handled = !bCanBackspace;
					break;
				}
				
				case '.':
				{
					this.MoveToTheNextField();
					e.Handled = true;
					break;
				}

				default:
				{
					e.Handled = true;
					break;
				}
				
			}
			base.OnKeyPress (e);
		}

		/// <summary>
		/// Handles the Del key
		/// </summary>
		protected override void OnKeyDown(KeyEventArgs e)
		{
			// Delete arrives as KeyDown, not KeyPress, so separator protection for it has to live
			// here.
			if( e.KeyCode == Keys.Delete && !this.ReadOnly )
			{
				if( this.SelectionLength > 0 )
				{
					DeleteSelectedChars();
				}
				else
				{
					if( CanDelete() )
					{
						this.DeleteChar();
					}
				}

				// Always marked handled, so the base TextBox never deletes, even when nothing was
				// removed.
				e.Handled = true;
			}

			base.OnKeyDown (e);
		}


		#endregion


		#region private functions...

		private void InsertChar( char theChar )
		{
			int nPos = this.SelectionStart;
			
			if( this.SelectionLength > 0 )
			{
				// Separators inside the selection survive, so the field lengths below are measured
				// on the text after deletion.
				DeleteSelectedChars();
			}

			// don't let insert if max length has been reached
			if( base.Text.Length >= this.MaxLength )
				return;

			// don't allow more than 3 digits in one field
			string strCurr			= base.Text;
			
			int prevSeparatorPos	= -1;
			if( nPos > 0 )
				prevSeparatorPos	= strCurr.LastIndexOf( FIELD_SEPARATOR, nPos-1 );

			int nextSeparatorPos	= strCurr.IndexOf( FIELD_SEPARATOR, nPos );

			string strCurrField = "";
			if( prevSeparatorPos < 0 ) //we are in the first field
			{
				if( nextSeparatorPos >= 0 )
				{
					strCurrField		= strCurr.Substring( 0, nextSeparatorPos );
				}
				else
				{
					// Without any separator the text is not in dotted form, so nothing is
					// inserted.
					return;//just one field??? Strange...
				}
			}
			else
			{
				if( nextSeparatorPos < 0 ) //we are in the last field
				{
					strCurrField		= strCurr.Substring( prevSeparatorPos+1 );
				}
				else
				{
					strCurrField		= strCurr.Substring( prevSeparatorPos+1, (nextSeparatorPos)-(prevSeparatorPos+1) );
				}				
			}

			// A field already holding three digits refuses further digits instead of spilling into
			// the next field.
			if( strCurrField.Length >= BLOCK_SIZE )
				return;

			string newText			= strCurr.Insert( nPos, theChar.ToString() );
			// Setting Text moves the caret to the start, so it is put back one past the inserted
			// digit.
			this.Text				= newText;
			this.SelectionStart		= nPos + 1;
		}

		private void DeleteChar()
		{
			int nPos			= this.SelectionStart;
			string strCurr		= this.Text;
			// Callers check CanDelete first, so nPos is below the length and the removed character
			// is a digit.
			string strNew = strCurr.Substring(0, nPos) + strCurr.Substring( nPos+1 );
			this.Text			= strNew;
			this.SelectionStart	= nPos;
		}
		
		private void DeleteSelectedChars()
		{
			int nSelectLen	= this.SelectionLength;
			int nSelStart	= this.SelectionStart;
			for( int i = 0; i < nSelectLen; i++ )
			{
				// After a digit is deleted the next candidate slides into nSelStart; a kept
				// separator moves the start past it instead.
				this.SelectionStart = nSelStart;
				this.SelectionLength = 0;
				if( CanDelete() )
				{
					this.DeleteChar();
				}
				else
				{
					++nSelStart;
				}
			}
		}

		private void MoveToTheNextField()
		{
			// Searching from the selection end means a dot typed with a selection jumps past the
			// selection, not its start.
			int selEnd		= this.SelectionStart + this.SelectionLength;
			int nSepCount	= 0;
			char[] chars	= this.Text.ToCharArray();
			for( int i = 0; i < this.Text.Length; i++ )
			{
				if( chars[i] == FIELD_SEPARATOR )
				{
					++nSepCount;
					if( selEnd <= i && nSepCount <= FIELD_SEP_COUNT )
					{
						this.SelectionStart = i + 1;
						return;
					}
				}
			}
		}

		private bool CanBackspace()
		{
			bool bRetVal = false;
			{
				string selectedText = this.SelectedText;
				if( selectedText.Length > 0 ) //if there's a selection
				{
					int selStart = this.SelectionStart;
					DeleteSelectedChars();
					this.SelectionStart = selStart;
					// The selection is cleared by hand and the key is swallowed, so the base
					// TextBox does not remove one more character.
					bRetVal = false; //after the selection removed you can't backspace (since you were next the selection end)
				}
				else if( this.SelectionStart <= 0 )
				{
					bRetVal = false;
				}
				else if( this.Text.ToCharArray()[this.SelectionStart - 1 ] == FIELD_SEPARATOR )
				{
					bRetVal = false;

					if( this.SelectionStart > 0 ) 
					{
						// Backspace before a separator only steps the caret over it, leaving the
						// dot in place.
						this.SelectionStart -= 1;
					}
				}
				else
				{
					bRetVal = true;
				}
			}
			return bRetVal;
		}

		private bool CanDelete()
		{
			bool bRetVal = true;
			if( this.SelectionStart >= this.Text.Length )
			{
				bRetVal = false;
			}
			else if( this.Text.ToCharArray()[ this.SelectionStart ] == FIELD_SEPARATOR ) 
			{
				bRetVal = false;
			}

			return bRetVal;
		}
		
		#endregion
		#region public functions...

		public bool IsValidIP()
		{
			bool bRetVal = true;

			// Unfilled parts stay at -1, so fewer than four numbers fail the range check.
			int[] nParts = new int[4];
			int nCurr = 0;

			char[] chars = this.Text.ToCharArray();
			string currNum = "";

			for( int i = 0; i <=3; i++ )
				nParts[i] = -1;

			for( int i = 0; i < this.Text.Length; i++ )
			{
				if( chars[i] == FIELD_SEPARATOR )
				{
					// An empty field, such as "1..2.3", makes the address invalid.
					if( currNum.Length == 0 ) //no number, but separator??
					{
						bRetVal = false;
						break;
					}
					else
					{
						int nCurrNum;
						if( nCurr > 3 || !int.TryParse( currNum, out nCurrNum ) )
						{
							bRetVal = false;
							break;
						}
						nParts[nCurr++] = nCurrNum;
						currNum = "";
					}
				}
				else
				{
					if ( i == this.Text.Length - 1 ) //if it's the end
					{
						currNum += chars[i].ToString();
						int nCurrNum;
						if( nCurr > 3 || !int.TryParse( currNum, out nCurrNum ) )
						{
							bRetVal = false;
							break;
						}
						nParts[nCurr++] = nCurrNum;
					}
					else
					{
						currNum += chars[i].ToString();
					}
				}
			}

			for( int i = 0; i <= 3; i++ )
			{
				if( nParts[i] > 255 || nParts[i] < 0 )
				{
					bRetVal = false;
					break;
				}
			}

			return bRetVal;
		}
		#endregion
		
	}
}
