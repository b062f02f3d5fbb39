using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Ralsanex.Selnerix.Windows.Forms
{
	/// <summary>
	/// This class extends the TextBox control and allows input masking of different types, just instantiate and set the MaskString, also set the MaxLength accordingly.
	/// </summary>
	public class MaskTextbox : TextBox
	{
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// All displayed text goes through maskTree. base.Text is only ever written with the tree's
		/// string, never with raw input.
		/// </summary>
		private MaskTree maskTree = null;
		private bool valid = true;
		/// <summary>
		/// Set by KeyDown while Ctrl is held and cleared by KeyUp or the next KeyPress, so Ctrl
		/// shortcuts are not inserted as characters.
		/// </summary>
		private bool ctrlKey = false;
		/// <summary>
		/// Guards the AM/PM branch of the Text setter against re-entry, because that branch assigns
		/// Text again.
		/// </summary>
		private bool settingText;

		/// <summary>
		/// Constructor
		/// </summary>
		public MaskTextbox()
		{
			InitializeComponent();
			maskTree = new MaskTree();
		}

		/// <summary>
		/// Maximum length of input
		/// </summary>
		public new int MaxLength
		{
			get
			{
				return base.MaxLength;
			}
			set 
			{
				if (value < 0)
				{
					
					throw new ArgumentOutOfRangeException();
				}
				else
				{
					// A mask limit that is negative or exactly 32767 counts as unlimited, and the
					// passed value is used. Any other mask limit replaces the passed value.
					if ((maskTree.GetMaxNumberOfChars() < 0) || (maskTree.GetMaxNumberOfChars() == 32767))
					{
						base.MaxLength = value;
					}
					else
					{
						base.MaxLength = maskTree.GetMaxNumberOfChars();
					}
				}
			}
		}

		/// <summary>
		/// Clear the Maskstree
		/// </summary>
		public virtual void DestroyMaskTree()
		{
			maskTree.DeleteAllCharGroups();
		}

		/// <summary>
		/// Output Masktree structure
		/// </summary>
		public string MaskTreeOutput
		{
			get
			{
				return (maskTree.ToString());
			}
		}

		/// <summary>
		/// Input mask
		/// </summary>
		public string MaskString
		{
			set
			{
				if (maskTree.MaskString != value)
				{
					// Changing the mask discards the current text; the box then shows the tree's
					// string for the new mask.
					DestroyMaskTree();
					maskTree.MaskString = value;

					base.Text = maskTree.GetString();

					int nMaxChars = maskTree.GetMaxNumberOfChars();
					if (nMaxChars > 0)
					{
						base.MaxLength = nMaxChars;
					}
					else
					{
						// 32767 is the standard TextBox default, used when the mask gives no
						// positive limit.
						base.MaxLength = 32767;
					}
				}
			}
			get
			{
				return (maskTree.MaskString);
			}
		}

		/// <summary>
		/// Is the input valid, as per the MaskString
		/// </summary>
		/// <returns></returns>
		public bool IsValid()
		{
			return valid;
		}

		/// <summary>
		/// Contents of TextBox
		/// </summary>
		public override string Text
		{
			set
			{
				int dotar = this.SelectionStart;

				// valid reflects the value as given, before it is cut to MaxLength below.
				valid = maskTree.SetString(value);
				string destString = GetSubstring (maskTree.GetString(), 0, base.MaxLength);
				maskTree.SetString(destString);
				base.Text = maskTree.GetString();
				if(!DesignMode)
				{
					if ((maskTree.MaskString != null) && (maskTree.MaskString.StartsWith("[s]")))
					{
						// For signed masks the caret moves one place right when the value starts
						// with a minus and one place left otherwise, following the sign's
						// insertion or removal.
						if(value.StartsWith("-"))
						{
							if(dotar >= 0)
								this.SelectionStart = dotar+1;
						}
						else
						{
							if(dotar > 0)
								this.SelectionStart = dotar-1;
						}
					}

					if((maskTree.MaskString != null ) && (maskTree.MaskString.EndsWith("A1(AM)") || maskTree.MaskString.EndsWith("A1(PM)")))
					{
						string textVal = this.Text;
						int currentPosition = this.SelectionStart;
						int currentLength = this.SelectionLength;

						// Setting Text below re-enters this setter; settingText stops the nested
						// call from repeating the AM/PM swap.
						if(!settingText)
						{
							// The mask's AM/PM suffix is switched to match the value's ending. The
							// text is then reapplied under the new mask and the selection
							// restored.
							if(value.EndsWith("PM"))
							{
								settingText = true;
								maskTree.MaskString = maskTree.MaskString.Replace("AM", "PM");
								this.Text = textVal;
								if(currentLength > -1 && currentPosition > -1)
								{
									this.SelectionStart = currentPosition;
									this.SelectionLength = currentLength;
								}
								settingText = false;
							}
							if(value.EndsWith("AM"))
							{
								settingText = true;
								maskTree.MaskString = maskTree.MaskString.Replace("PM", "AM");
								this.Text = textVal;
								if(currentLength > -1 && currentPosition > -1)
								{
									this.SelectionStart = currentPosition;
									this.SelectionLength = currentLength;
								}
								settingText = false;
							}
						}
					}
				}
			}
			get
			{
				return (base.Text);
			}
		}

		/// <summary>
		/// Is the ctrl key pressed
		/// </summary>
		/// <param name="e"></param>
		protected override void OnKeyUp(KeyEventArgs e)
		{
			ctrlKey = false;
			base.OnKeyUp (e);
		}

		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			/*
			 * 'e' contains various information, like current key, and in this case, it is very important
			 * to note that it may not be the same as the key we pressed, READ HELP ON e.KeyChar.
			 */
			if(this.ReadOnly)
			{
				// if readOnly do not allow any changes
				e.Handled = true;
				return;
			}
				// where the minus sign is set we want a very special case to be accepted						
			else if(e.KeyChar == '-' && (maskTree.MaskString != null ) && (maskTree.MaskString.StartsWith("[s]")))
			{
				// A minus toggles the leading sign from any caret position. It goes through the
				// Text setter so the caret shifts to match.
				if(this.Text.StartsWith("-"))
				{
					this.Text = this.Text.Remove(0,1);
				}
				else
				{
					this.Text = this.Text.Insert(0,"-");
				}
				e.Handled = true;
				return;
			}
				// only carry out the next caluse if we are not pressing the control key
				// and the character is a char as we dont wish to multiple insert or
				// insert any of the controls characters into the text (more than once that is)
			else if (!(ctrlKey && e.KeyChar <= 127) )
			{
				// we actually need to look out for the enter key. Because of certain windows'
				// implementations, there is a possibility (went througb debugger) that we
				// only get this event. So, we need to ignore it.

				if (e.KeyChar != '\r')
				{
					int dotar = this.SelectionStart;
					int p0 = this.SelectionStart;
					int p1 = this.SelectionStart + this.SelectionLength;
					// dotar is the caret and p0, p1 are the selection bounds. InsertKeyAt updates
					// them, and the text and selection change only when it returns true.
					bool fullLength = maskTree.InsertKeyAt(e.KeyChar, false, ref dotar, ref p0, ref p1);														
					if (fullLength)
					{
						if (base.MaxLength < maskTree.GetMaxNumberOfChars())
						{
							// A MaxLength below the mask's length cuts the tree's string to fit.
							maskTree.SetString( GetSubstring(maskTree.GetString(), 0, base.MaxLength)); 
						}
						base.Text = maskTree.GetString();
						this.SelectionStart = dotar;
						base.SelectionLength = p1-p0;
					}
				}
			}
			// it is set to false for whatever reason and we are done
			else
			{
				// Reached only for Ctrl with a character up to 127. Nothing is inserted and the
				// flag is consumed.
				ctrlKey = false;
			}

			// Added for A-a/P-p timesheet time stamp editors.
			if((maskTree.MaskString != null ) && (maskTree.MaskString.EndsWith("A1(AM)") || maskTree.MaskString.EndsWith("A1(PM)")))
			{
				string textVal = this.Text;
				int currentPosition = this.SelectionStart;
				int currentLength = this.SelectionLength;

				// Typing a or p switches the AM/PM suffix regardless of the caret position.
				if(e.KeyChar == ('a') || e.KeyChar == ('A'))
				{
					settingText = true;
					maskTree.MaskString = maskTree.MaskString.Replace("PM", "AM");
					this.Text = textVal;
					this.SelectionStart = currentPosition;
					this.SelectionLength =currentLength;
					settingText = false;
				}
				if(e.KeyChar == ('p') || e.KeyChar == ('P'))
				{
					settingText = true;
					maskTree.MaskString = maskTree.MaskString.Replace("AM", "PM");
					this.Text = textVal;
					this.SelectionStart = currentPosition;
					this.SelectionLength =currentLength;
					settingText = false;
				}
			}

			// The key press is always handled, so the base TextBox never inserts the character
			// itself. KeyPress handlers still run through base.OnKeyPress.
			e.Handled = true;
			base.OnKeyPress (e);
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			int dotar = this.SelectionStart;
			int p0 = this.SelectionStart;
			int p1 = this.SelectionStart + this.SelectionLength;
			char c = '\0';
			bool fModify = false;

			// following the keypress event handler, we need to establish if 
			// the ctrl button has been pressed, which might have a different
			// meaning to the user
			if(e.Control)
			{
				ctrlKey = true;
			}

			// make sure we override the enter KeyCode
			if(e.KeyCode == Keys.Enter)
			{
				e.Handled = true;
			}
				// if readOnly do not allow any changes
			else if(e.KeyCode == Keys.Delete && this.ReadOnly)
			{
				e.Handled = true;
			}
			else if(
				// we wish to change the delete (like backspace) key to be a missing field (we can see it only has a
				// small effect and produces the same result as if we just hit the backspace key)
				(e.KeyCode == Keys.Delete && !this.ReadOnly) 
					||(e.KeyCode == Keys.Right
					|| e.KeyCode == Keys.Left
					|| e.KeyCode == Keys.Home
					|| e.KeyCode == Keys.End)
				)
			{
				// skip over processing multiple modifiers
				if (e.Modifiers == 0)
				{
					// The key code is passed as a char with fModify true. Only this path sets
					// fModify, which is how InsertKeyAt can tell these keys from typed characters.
					c = (char)e.KeyValue;
					fModify = true;
				}
				// otherwise let base class handle this
				// note that we also want to let base class handle Shift+Arrow key event in order
				// to allow multiple selections of text (support multi-select use)
				else if (e.Shift)
				{
					// With Shift held, the key is left to the base TextBox so the selection can be
					// extended.
					e.Handled = false;
				}
			}

			if(c != 0)
			{
				bool isFullLength = maskTree.InsertKeyAt(c, fModify, ref dotar, ref p0, ref p1);
				if (base.MaxLength < maskTree.GetMaxNumberOfChars())
				{
					maskTree.SetString( GetSubstring(maskTree.GetString(), 0, base.MaxLength)); 
				}
				base.Text = maskTree.GetString();
				if (isFullLength)
				{
					base.Text = GetSubstring (maskTree.GetString(), 0, base.MaxLength);
					// this absolutley must happen otherwise the code does work as
					// it should
					this.SelectionStart = dotar;
					base.SelectionLength = p1-p0;
				}
				e.Handled = true;
			}
			base.OnKeyDown(e);
		}

		/// <summary>
		/// Returns baseString unchanged when it is shorter than desiredLength. Example: ("12345",
		/// 0, 3) gives "123", and ("12", 0, 3) gives "12".
		/// </summary>
		private static string GetSubstring (string baseString, int startPos, int desiredLength)
		{
			if (baseString.Length < desiredLength)
			{
				return (baseString);
			}
			else if (startPos > baseString.Length)
			{
				return (string.Empty);
			}
			else if (startPos + desiredLength > baseString.Length)
			{
				return (baseString.Substring(startPos));
			}
			else
			{
				return (baseString.Substring(startPos, desiredLength));
			}
		}

		/// <summary>
		/// Return the text that has been selected
		/// </summary>
		public new string SelectedText
		{
			set
			{
				string input = value;
				int dotar = this.SelectionStart;
				int p0 = this.SelectionStart;
				int p1 = this.SelectionStart + this.SelectionLength;
				int maxLength = MaxLength;

				// Characters are fed in one at a time as if typed; once the caret reaches
				// MaxLength the rest are dropped.
				for (int i = 0; i < input.Length; i ++)
				{
					if (dotar < maxLength)
					{
						maskTree.InsertKeyAt (input[i], false, ref dotar, ref p0, ref p1);
					}
				}
				int desiredTextLength = maskTree.GetString().Length;
				if (desiredTextLength > maxLength)
				{
					desiredTextLength = maxLength;
					maskTree.SetString (maskTree.GetString().Substring (0, desiredTextLength));
				}


				base.Text = maskTree.GetString();
				this.SelectionStart = dotar;
				base.SelectionLength = p1-p0;
			}
			get
			{
				return (base.SelectedText);
			}
		}

		protected override void OnResize(EventArgs e)
		{
			this.Invalidate();
			base.OnResize (e);
		}
		
		#region Dispose code
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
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
	}
}
