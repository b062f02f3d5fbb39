/*
 * Makes several TextBox controls act as one delimited string. Each key in any box is turned into a
 * position in the joined text, where every earlier box counts its text length plus one delimiter,
 * and is raised as a SpecialKeyPress or NormalKeyPress event; the boxes do not edit their own text
 * from keys. Subscribers push results back with SetText, which splits a string across the boxes,
 * and SetSelection, which maps a joined position back to a box and caret. Optional up and down
 * keypad buttons are shown around the box that has focus.
 */
using System;
using System.Windows.Forms;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.Windows.Controls;

namespace Ralsanex.Kernos.UI.Framework.TextInput
{
	public class MultiTextBoxStringSplitterHelper
	{
		#region Member Variables

		private readonly TextBox[]							m_textBoxControls;
		private readonly KeypadButton						m_keypadButtonUp;
		private readonly KeypadButton						m_keypadButtonDown;

		private string										m_fullText;
		private char										m_delimiter;

		/// <summary>
		/// Maps each box to its place in the array, so handlers can find the index from the event
		/// sender.
		/// </summary>
		private readonly System.Collections.Generic.Dictionary<object, int>		m_textBoxToIndexMap;

		#endregion

		public MultiTextBoxStringSplitterHelper(TextBox[] textBoxControls)
			: this(textBoxControls, null, null)
		{
		}

		public MultiTextBoxStringSplitterHelper(TextBox[] textBoxControls, KeypadButton keypadButtonUp, KeypadButton keypadButtonDown)
		{
			Guard.ThrowIfParamNull(textBoxControls, "textBoxControls");

			m_textBoxControls = textBoxControls;

			m_keypadButtonUp = keypadButtonUp;
			m_keypadButtonDown = keypadButtonDown;

			m_textBoxToIndexMap = new System.Collections.Generic.Dictionary<object, int>();

			for (var index = 0; index < textBoxControls.Length; index++)
			{
				// Add throws if the same TextBox appears twice in the array.
				m_textBoxToIndexMap.Add(textBoxControls[index], index);

				textBoxControls[index].KeyPress += MultiTextBoxStringSplitterHelperKeyPress;
				textBoxControls[index].KeyDown += MultiTextBoxStringSplitterHelperKeyDown;
				textBoxControls[index].KeyUp += MultiTextBoxStringSplitterHelperKeyUp;
				textBoxControls[index].GotFocus += MultiTextBoxStringSplitterHelperGotFocus;
				textBoxControls[index].LostFocus += MultiTextBoxStringSplitterHelperLostFocus;
			}
		}

		private void MultiTextBoxStringSplitterHelperKeyUp(object sender, KeyEventArgs e)
		{
			e.Handled = true;
		}

		private void MultiTextBoxStringSplitterHelperKeyDown(object sender, KeyEventArgs e)
		{
			// Ctrl+V is intercepted so pasted text goes through the same events one character at a
			// time, instead of into the box directly.
			if (e.Control && (e.KeyCode == Keys.V))
			{
				e.Handled = true;
				e.SuppressKeyPress = true;
				
				SendClipboardText();
			}
			else if (SpecialKeysFilterer.IsSpecialKey(e.KeyCode))
			{
				// Keys that SpecialKeysFilterer accepts are converted to a joined-text position
				// and raised as SpecialKeyPress. SuppressKeyPress keeps the box from also getting
				// a KeyPress for them.
				var textBoxIndex = m_textBoxToIndexMap[sender];
				e.Handled = true;
				
				int selectionStart;
				int selectionLenght;

				GetCurrentSelectionState(sender as TextBox, textBoxIndex, out selectionStart, out selectionLenght);

				OnSpecialKeyPress(e.KeyCode, selectionStart, selectionLenght);

				e.SuppressKeyPress = true;
			}
		}

		private void MultiTextBoxStringSplitterHelperKeyPress(object sender, KeyPressEventArgs e)
		{
			if (e.KeyChar == 3) //Ctrl+c
			{
				return; //Do not handle this key here.  Treat this event as unhandled and let Windows handle it.
			}
			// Every other character is marked handled so the box does not insert it. Only
			// NormalKeyPress subscribers change the text.
			e.Handled = true;

			var textBoxIndex = m_textBoxToIndexMap[sender];
			int selectionStart;
			int selectionLenght;

			GetCurrentSelectionState(sender as TextBox, textBoxIndex, out selectionStart, out selectionLenght);

			OnNormalKeyPress(e.KeyChar, selectionStart, selectionLenght);
		}

		private void SendClipboardText()
		{
			var clipboardContent = ClipboardHelper.GetClipboardText();

			// Each pasted character is mapped from the box focused at that moment. If a subscriber
			// moves focus between characters, the later characters go to the new box.
			for (var index = 0; index < clipboardContent.Length; index++)
			{
				var character = clipboardContent[index];

				int textBoxIndex;
				var textBox = GetCurrentlySelectedTextBox(out textBoxIndex);

				int selectionStart;
				int selectionLenght;

				GetCurrentSelectionState(textBox, textBoxIndex, out selectionStart, out selectionLenght);

				int value;
				// ASCII digits '0' to '9' parse here and are cast to Keys, whose D0 to D9 values
				// share those character codes, so digits go out as SpecialKeyPress. All other
				// characters go out as NormalKeyPress.
				if (Int32.TryParse(character.ToString(), out value))
				{
					var specialKey = (Keys)character;

					OnSpecialKeyPress(specialKey, selectionStart, selectionLenght);
				}
				else
				{
					OnNormalKeyPress(character, selectionStart, selectionLenght);
				}
			}
		}

		private void MultiTextBoxStringSplitterHelperGotFocus(object sender, EventArgs e)
		{
			SetValueSpinnerControlsPosition(sender as Control);
		}

		private void MultiTextBoxStringSplitterHelperLostFocus(object sender, EventArgs e)
		{
			if(m_keypadButtonUp != null
				&& m_keypadButtonDown != null)
			{
				m_keypadButtonUp.Visible = false;
				m_keypadButtonDown.Visible = false;
			}
		}

		/// <summary>
		/// Returns the focused box and its index, or the first box with index 0 when no box has
		/// focus.
		/// </summary>
		private TextBoxBase GetCurrentlySelectedTextBox(out int index)
		{
			index = 0;
			while(index < m_textBoxControls.Length)
			{
				if(m_textBoxControls[index].Focused)
				{
					return m_textBoxControls[index];
				}

				index++;
			}

			index = 0;
			return m_textBoxControls[0];
		}

		/// <summary>
		/// The joined position adds the lengths of all earlier boxes, one delimiter per earlier box
		/// (the index), and the caret in this box. For boxes "12", "34" and "5" with the caret at 1
		/// in the third box: 2 + 2 + 2 + 1 = 7, which is the end of "12.34.5". The selection length
		/// is taken from the box unchanged.
		/// </summary>
		private void GetCurrentSelectionState(TextBoxBase sender, int index, out int selectionStart, out int selectionLenght)
		{
			var previousSize = 0;

			for (var indexForLength = 0; indexForLength < index; indexForLength++)
			{
				previousSize += m_textBoxControls[indexForLength].Text.Length;
			}
			selectionStart =  previousSize + index + sender.SelectionStart;

			selectionLenght = sender.SelectionLength;
		}

		private void SetValueSpinnerControlsPosition(Control currentFieldControl)
		{
			// Both buttons must be set; if either is missing, the spinner is neither shown nor
			// moved.
			if(m_keypadButtonUp != null
				&& m_keypadButtonDown != null)
			{
				m_keypadButtonUp.Visible = true;
				m_keypadButtonDown.Visible = true;

				// Each button takes the box's width and sits 2 pixels above or below it.
				m_keypadButtonUp.Width = currentFieldControl.Width;
				m_keypadButtonUp.Location = new System.Drawing.Point(currentFieldControl.Left, currentFieldControl.Top - m_keypadButtonUp.Height - 2);

				m_keypadButtonDown.Width = currentFieldControl.Width;
				m_keypadButtonDown.Location = new System.Drawing.Point(currentFieldControl.Left, currentFieldControl.Bottom + 2);
			}
		}

		protected void OnSpecialKeyPress(Keys keyCode, int selectionStart, int selectionLenght)
		{
			if (SpecialKeyPress != null)
			{
				SpecialKeyPress(keyCode, selectionStart, selectionLenght);
			}
		}

		protected void OnNormalKeyPress(char character, int selectionStart, int selectionLenght)
		{
			if (NormalKeyPress != null)
			{
				NormalKeyPress(character, selectionStart, selectionLenght);
			}
		}

		/// <summary>
		/// Stores the joined text and the delimiter for SetSelection, then fills one box per part.
		/// </summary>
		public void SetText(string text, char delimiter)
		{
			m_fullText = text;
			m_delimiter = delimiter;

			var splitValues = text.Split(new[] { delimiter });
			Guard.ThrowIfFalse(splitValues.Length == m_textBoxControls.Length, new ApplicationException("The provided text does not contain the same number of parts as the number of provided textbox controls"));

			for (var index = 0; index < splitValues.Length; index++)
			{
				m_textBoxControls[index].Text = splitValues[index];
			}
		}

		/// <summary>
		/// Reverses GetCurrentSelectionState using the text stored by the last SetText. SetText
		/// must therefore have been called first, and selectionStart must not exceed that text's
		/// length.
		/// </summary>
		public void SetSelection(int selectionStart, int selectionLenght)
		{
			var partialValue = m_fullText.Substring(0, selectionStart);
			// The number of delimiters before the position is the index of the target box.
			var dotCount = partialValue.Split(new[] { m_delimiter }).Length - 1;

			//Get the start caracter relative to matchd textbox
			var textLengthBefore = 0;

			for (var indexForTextLenght = 0; indexForTextLenght < dotCount; indexForTextLenght++)
			{
				textLengthBefore += m_textBoxControls[indexForTextLenght].Text.Length;
			}
			// Example with "12.34.5" and selectionStart 4: the prefix "12.3" has one delimiter,
			// and the first box holds 2 characters, so the caret goes to 4 - 1 - 2 = 1 in the
			// second box. Math.Max keeps the result from going negative.
			var newSelectionStart = Math.Max(0, partialValue.Length - dotCount - textLengthBefore);

			var textBoxControlSelected = m_textBoxControls[dotCount];

			textBoxControlSelected.Focus();
			textBoxControlSelected.SelectionStart = newSelectionStart;
			textBoxControlSelected.SelectionLength = selectionLenght;


			//Force value spinner to be visible above and under the selected segment
			SetValueSpinnerControlsPosition(textBoxControlSelected);
		}

		#region Events

		/// <summary>
		/// Both events carry positions in the joined text, not in the individual box.
		/// </summary>
		public event EditionControlSpecialKeyPress SpecialKeyPress;
		public event EditionControlNormalKeyPress NormalKeyPress;

		#endregion
	}
}
