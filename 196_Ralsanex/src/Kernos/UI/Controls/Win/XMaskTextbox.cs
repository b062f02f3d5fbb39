/*
 * Extends the Windows Forms TextBox so that the shown text always comes from a MaskTree. Typed
 * keys, cuts, assigned text and assigned selections are fed to the tree, and the control then
 * copies the tree's string back into base.Text and restores the caret from positions the tree
 * hands back by ref. The paste message is dropped, and the context menu only offers Copy and
 * Select All. Masks whose string starts with "[s]" or ends with an AM/PM group also get caret and
 * mask-string adjustments after each Text assignment and key press.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Ralsanex.Kernos.UI.Controls.Win
{
	/// <summary>
	/// Description of MaskTextBox.
	/// </summary>
	public class XMaskTextbox : TextBox
	{
		
		// Select, cut, copy, paste, delete, undo
		const int WM_CUT=		0x300;
		const int WM_COPY=		0x301;
		const int WM_PASTE=		0x302;
		const int WM_CLEAR=		0x303;
		const int WM_UNDO=		0x304;

		private ContextMenu	contextMenuTextBox;
		private MenuItem contextSelectAll;
		private MenuItem contextCopy;

		public XMaskTextbox() : base()
		{
		    m_maskTree = new MaskTree();
		    m_valid = true;
            initializeContextMenu();
		}
		
		/// <summary>
		/// Paste messages are discarded before the native edit control sees them, so no text can
		/// enter without passing through the mask tree.
		/// </summary>
		protected override void WndProc(ref Message m)
		{
			if(m.Msg == WM_PASTE)
				return;
			
			base.WndProc (ref m);

		}

        /// <summary>
        /// Builds a two-item menu, Copy and Select All, and assigns it as the control's
        /// ContextMenu, which replaces the native menu that offers Paste.
        /// </summary>
        void initializeContextMenu()
        {
            contextMenuTextBox = new ContextMenu();
            contextSelectAll = new MenuItem();
            contextCopy = new MenuItem();

            contextCopy.Text = ResourceHelper.GetString("Design.Copy");
            contextCopy.Click += new EventHandler(contextCopy_Click);

            contextSelectAll.Text = ResourceHelper.GetString("Design.SelectAll");
            contextSelectAll.Click += new System.EventHandler(this.contextSelectAll_Click);

            this.contextMenuTextBox.MenuItems.AddRange(new MenuItem[] { contextCopy, contextSelectAll });
            this.ContextMenu = contextMenuTextBox;
            contextMenuTextBox.Popup += new System.EventHandler(this.contextMenuTextBox_Popup);
        }

        void contextCopy_Click(object sender, EventArgs e)
        {
            // Copies only the current selection; the second argument keeps the data on the
            // clipboard after the application exits.
            Clipboard.SetDataObject(base.SelectedText, true);
        }

        void contextSelectAll_Click(object sender, System.EventArgs e)
        {
            this.SelectionStart = 0;
            this.SelectionLength = this.Text.Length;
        }
        void contextMenuTextBox_Popup(object sender, System.EventArgs e)
        {
            // Copy is enabled only while something is selected, re-checked each time the menu
            // opens.
            contextCopy.Enabled = this.SelectionLength > 0;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            // A right click shows the custom menu at the click point and skips base handling, so
            // the caret and selection are not moved by that click.
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                this.contextMenuTextBox.Show(this , new Point(e.X , e.Y));
            }
            else
                base.OnMouseDown(e);
        }

        /// <summary>
        /// Hides the base property with new, so only calls made through this type's reference apply
        /// the mask limit.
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
                    string message = ResourceHelper.GetString("Exception.MinCharCount");
                    throw new System.ArgumentException(message , "MaxLength");
                }

                // When the mask gives no limit (zero or negative, or 32767, the fallback MaskString
                // sets for an unbounded mask), the caller's value is used. Otherwise the mask length
                // wins and the value passed in is ignored.
                if (m_maskTree.GetMaxNumberOfChars() <= 0 || m_maskTree.GetMaxNumberOfChars() == 32767)
                {
                    base.MaxLength = value;
                }
                else
                {
                    base.MaxLength = m_maskTree.GetMaxNumberOfChars();
                }
            }
        }

		/// <summary>
		/// Clears the tree's character groups; MaskString calls this before loading a new mask.
		/// </summary>
		public virtual void DestroyMaskTree()
		{
			m_maskTree.DeleteAllCharGroups();
		}

		[Description("Returns the mask tree description. This should only be used for debugging.")]
		public string MaskTreeOutput
		{
			get{return m_maskTree.ToString();}
		}
			
		[Description("Gets or sets the mask string.")]
		public string MaskString
		{
			get {return m_maskTree.MaskString;}
			set 
			{
				// Reassigning the same mask is a no-op, so the current content is kept.
				if(m_maskTree.MaskString != value)
				{
					DestroyMaskTree();
					m_maskTree.MaskString = value; 
					base.Text = m_maskTree.GetString();
					int maxChars = m_maskTree.GetMaxNumberOfChars();
					// A mask that reports no positive count gets 32767, the value the MaxLength
					// setter treats as unlimited.
					if(maxChars > 0)
					{
						base.MaxLength = maxChars;
						
					}
					else
					{
						base.MaxLength = 32767;
					}
				}
			}
		}
		
		/// <summary>
		/// Reports the result of the first SetString in the last Text assignment; key presses do
		/// not update it.
		/// </summary>
		public bool IsValid()
		{
			return m_valid;
		}
		
		public override string Text
		{
			get{return base.Text;}
			set{
				
				int selectionStart = base.SelectionStart;
				
				// The validity is taken from the untrimmed value; the second SetString below only
				// cuts the tree's string to MaxLength, e.g. a tree string "12345678" with
				// MaxLength 5 becomes "12345".
				m_valid = m_maskTree.SetString(value);
				string subStringValue = GetSubstring(m_maskTree.GetString(),
				                                     0,
				                                     base.MaxLength);
				
				m_maskTree.SetString(subStringValue);	
				
				base.Text =  m_maskTree.GetString();
				
				#region Special mask handling
				
				//Special mask check.  

				#region Negative Integer Mask
				//Special handling when setting up a negative integer mask.
				//This allows use of the plus and minus key on a numeric
				//keypad to toggle the value between positive and negative.
				//this prevents the selection start from occuring in the 
				//wrong place.
				if (m_maskTree.MaskString != null)
				{
					// For a signed mask the caret is moved to follow the sign: caret 3 with a
					// value starting "-" becomes 4, otherwise caret 3 becomes 2, and a caret at 0
					// is left as it is.
					if (m_maskTree.MaskString.StartsWith("[s]"))
					{
						if (value.StartsWith("-"))
						{
							if (selectionStart >= 0)
							{
								base.SelectionStart = selectionStart + 1;
							}
						}
						else
						{
							if(selectionStart > 0)
							{
								base.SelectionStart = selectionStart - 1;
							}
						}
					}
				#endregion
					#region Time Mask
					if (m_maskTree.MaskString.EndsWith("A1(AM)") || m_maskTree.MaskString.EndsWith("A1(PM)"))
					{
						string displayText = this.Text;
						int tempStart = this.SelectionStart;
						int tempLength = this.SelectionLength;
						
						// settingText blocks re-entry, because the this.Text assignments below
						// call this same setter again.
						if (settingText == false)
						{
							if (value.EndsWith("PM"))
							{
								settingText = true;
								// The mask string is changed on the tree itself, bypassing the
								// control's MaskString setter, so the tree is not cleared and
								// MaxLength is not recomputed; reassigning the saved display text
								// then rebuilds the content under the swapped mask.
								m_maskTree.MaskString = m_maskTree.MaskString.Replace("AM", "PM");
								this.Text = displayText;

								// The saved selection is put back only when both values are
								// non-negative.
								if (tempLength > -1 && tempStart > -1)
								{
									this.SelectionStart = tempStart;
									this.SelectionLength = tempLength;
								}

								settingText = false;
							}
							
							if (value.EndsWith("AM"))
							{
								settingText = true;
								m_maskTree.MaskString = m_maskTree.MaskString.Replace("PM", "AM");
								this.Text = displayText;

								if (tempLength > -1 && tempStart > -1)
								{
									this.SelectionStart = tempStart;
									this.SelectionLength = tempLength;
								}
								
								settingText = false;
							}
						}
					}
					#endregion
				}
				#endregion
			}
		} // end Text set
		
		protected override void OnKeyUp(KeyEventArgs e) 
		{
			// Releasing any key clears the Ctrl flag set in OnKeyDown.
			m_ctrlKey = false; 
			base.OnKeyUp (e);
		}
		
		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			// In read-only mode the key is swallowed and the base handler is not called.
			if(this.ReadOnly)
			{
				e.Handled = true;
				return;	
			}
			
			// While Ctrl is held, the control character produced by the combination is skipped and
			// the flag is cleared; characters above 127 are still inserted.
			if (!m_ctrlKey || e.KeyChar > 127)
			{
				//no carriage returns please
				if(e.KeyChar != '\r')
				{
					int selectionStart = this.SelectionStart;
					int selectionStart2 = this.SelectionStart;
					int selectionEnd = this.SelectionStart + this.SelectionLength;

					// The tree moves the three positions by ref; the new selection is the first
					// start, with a length equal to the end minus the second copy of the start.
					bool wasValid = m_maskTree.InsertKeyAt(e.KeyChar, false, ref selectionStart, ref selectionStart2, ref selectionEnd);

					if(wasValid)
					{
						// When MaxLength is below the mask's own limit, the tree string is cut to
						// MaxLength before it is shown.
						if(base.MaxLength < m_maskTree.GetMaxNumberOfChars())
						{
							m_maskTree.SetString(GetSubstring(m_maskTree.GetString(), 
							                                  0,
							                                  base.MaxLength));
						}


						base.Text = m_maskTree.GetString();
						
						this.SelectionStart = selectionStart;
						this.SelectionLength = selectionEnd - selectionStart2;
					}
				}
			}
			else
			{
				m_ctrlKey = false; 
			}
				

			#region Time Mask

			if (m_maskTree.MaskString != null)
			{
				if (m_maskTree.MaskString.EndsWith("A1(AM)") || m_maskTree.MaskString.EndsWith("A1(PM)"))
				{	
					string displayText = this.Text;
					int tempStart = this.SelectionStart;
					int tempLength = this.SelectionLength;

					// Typing a or A switches the mask to AM, and p or P to PM, whatever the caret
					// position, and the display is then rebuilt with the selection kept.
					if(e.KeyChar == 'a' || e.KeyChar == 'A')
					{
						settingText = true;
						m_maskTree.MaskString = m_maskTree.MaskString.Replace("PM", "AM");
						this.Text = displayText;
						this.SelectionStart = tempStart;
						this.SelectionLength = tempLength;

						settingText = false;
					}

					if(e.KeyChar == 'p' || e.KeyChar == 'P')
					{
						settingText = true;
						m_maskTree.MaskString = m_maskTree.MaskString.Replace("AM", "PM");
						this.Text = displayText;
						this.SelectionStart = tempStart;
						this.SelectionLength = tempLength;

						settingText = false;
					}
				}
			}
			
			#endregion

			// Always marked handled, so the native control never inserts the character itself;
			// text changes only through the tree.
			e.Handled = true;	

			base.OnKeyPress(e);

		}
		
		protected override void OnKeyDown(KeyEventArgs e)
		{
			int selectStart = this.SelectionStart;
			int selectStart2 = this.SelectionStart;
			int selectEnd = this.SelectionStart + this.SelectionLength;

			char charVal = '\0';
			bool needsInsert = false;

			// Remembers Ctrl so the character OnKeyPress receives for the same combination is
			// ignored.
			if(e.Control)
			{
				m_ctrlKey = true;
			}

			if(e.Shift)
			{
				// Shift+Insert, the other paste shortcut, is marked handled.
				if(e.KeyCode == System.Windows.Forms.Keys.Insert)
				{
					e.Handled = true;
				}
			}

			if (e.Control)
			{
				// Only plain Ctrl (no Shift or Alt) runs the copy and cut handling below; any
				// other Ctrl combination is passed on unhandled.
				if(Control.ModifierKeys == Keys.Control)
				{
					//my copy and paste
					string s = string.Empty;

					switch(e.KeyCode)
					{

						case Keys.C: 
							s = this.SelectedText;
							Clipboard.SetDataObject(s, true);
							e.Handled = true;
							break;

						case Keys.X:
							if (this.ReadOnly == true)
							{
								break;
							}
							s = this.SelectedText;
							Clipboard.SetDataObject(s, true);
							// The cut range is deleted from the tree first, and the trimmed result
							// goes through the Text override so that the sign and time mask
							// handling runs.
							m_maskTree.DeleteCharsBetween(selectStart2, selectEnd, true);

							this.Text = GetSubstring(m_maskTree.GetString(), 
							                         0,
							                         base.MaxLength); ;
							this.SelectionStart = selectStart2;
							this.SelectionLength = 0;
							e.Handled = true;
							break;
					}
				}
				else
				{
					e.Handled = false;
				}

				base.OnKeyDown(e);
				return;
			}
			else if (e.KeyCode == Keys.Enter)
			{
				//don't allow carriage returns
				e.Handled = true;
			}
			else if (e.KeyCode == Keys.Delete && this.ReadOnly)
			{
				//cannot delete from masked box if read only is true
				e.Handled = true;
			}
			else if (e.KeyCode == Keys.Delete && this.ReadOnly == false 
			         || (e.KeyCode==Keys.Enter || e.KeyCode==Keys.Delete 
                         || e.KeyCode==Keys.Right || e.KeyCode==Keys.Left 
                         || e.KeyCode==Keys.Home || e.KeyCode==Keys.End)
			         )
			{
				// Unmodified keys are passed to the tree as their key code with the insert flag
				// set; with Shift held they are left to the base TextBox for selection.
				if(e.Modifiers == Keys.None)
				{
					charVal = (char)e.KeyValue;
					needsInsert = true;
				}

				//Shift right should be its own thing
				else if (e.Shift) 
				{
					e.Handled = false;
				}
			}
			
			//insert character
			if (charVal != '\0')
			{
				bool wasValid = m_maskTree.InsertKeyAt(charVal, 
				                                       needsInsert, 
				                                       ref selectStart, 
				                                       ref selectStart2, 
				                                       ref selectEnd);

				// The tree string is trimmed and shown even when the key was rejected; the caret
				// is restored only for an accepted key.
				if(base.MaxLength < m_maskTree.GetMaxNumberOfChars())
					{
						m_maskTree.SetString(GetSubstring(m_maskTree.GetString(), 
						                                  0,
						                                  base.MaxLength));
					}

				base.Text = m_maskTree.GetString();
				
				
				if (wasValid)
				{
					this.Text = GetSubstring(m_maskTree.GetString(), 
						                     0,
						                     base.MaxLength);
					this.SelectionStart = selectStart;
					this.SelectionLength = selectEnd - selectStart2;
				}
				
				e.Handled = true;
			}
			
			base.OnKeyDown(e);
		}
		
		/// <summary>
		/// Returns the base string unchanged when it is shorter than the requested length, and
		/// otherwise clamps to its end, e.g. ("abc", 0, 5) gives "abc" and ("abcdef", 0, 4) gives
		/// "abcd".
		/// </summary>
		private string GetSubstring(string baseString, int startPos, int desiredLength)
		{
			if(baseString.Length < desiredLength)
			{
				return baseString;
			}

			if (startPos > baseString.Length)
			{
				return string.Empty;
			}

			if (startPos + desiredLength > baseString.Length)
			{
				return baseString.Substring(startPos);
			}

			return baseString.Substring(startPos, desiredLength);
		}

		public override string SelectedText
		{
			get{return base.SelectedText;}
			set{
				
				string textToAdd = value;

				int selectionStart1 = this.SelectionStart;
				int selectionStart2 = this.SelectionStart;
				int selectionEnd = this.SelectionStart + this.SelectionLength;
				int maskedMax = this.MaxLength;

				// Inserts the new text one character at a time, stopping once the caret reaches
				// MaxLength, so any overflowing characters are dropped.
				for (int i=0; i<textToAdd.Length; i++)
				{
					if (selectionStart1 < maskedMax)
					{
						m_maskTree.InsertKeyAt(textToAdd[i], false, 
							ref selectionStart1, 
							ref selectionStart2, 
							ref selectionEnd);
					}
					else
					{
						//exceeded the max chars;
						break;
					}
				}
				
				int stringLen = m_maskTree.GetString().Length;

				if (stringLen > maskedMax)
					stringLen = maskedMax;
				
				// The tree string is cut to MaxLength before it is shown through the Text
				// override, which runs the mask handling.
				m_maskTree.SetString(m_maskTree.GetString().Substring(0, stringLen));

				this.Text = m_maskTree.GetString();
				this.SelectionStart = selectionStart1;
				this.SelectionLength = selectionEnd - selectionStart2;

			}
		}

		#region Private Variables
		/// <summary>
		/// Created in the constructor; every member assumes it is non-null.
		/// </summary>
		private MaskTree m_maskTree = null;
		private bool m_valid = false;
		/// <summary>
		/// Set to true while the time mask handling reassigns Text, so that the nested setter call
		/// skips the AM/PM swap.
		/// </summary>
		private bool settingText = false;
		private bool m_ctrlKey = false;
		#endregion
	}
}
