/*
 * Takes input the way a phone keypad does: key presses, numeric keys, Backspace, arrow keys and
 * pasted text all go to a FieldEditionHelper built over a MaskTree, and the control's Text and
 * selection are then overwritten from the helper. The cursor and selection length go into the
 * helper by ref and come back as its new caret state. The helper's AutoAdvanceCursor event can
 * also move the caret through m_fieldEditionHelper_AutoAdvanceCursor.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Ralsanex.Selnerix.Windows.Controls
{
    [ToolboxItem(true)]
    [ToolboxBitmap(typeof(XCellPhoneInputTextBox), "Resources.XTextBox.png")]
    public class XCellPhoneInputTextBox : XTextBox
    {
        #region Private members

        /// <summary>
        /// Holds the value being edited; Text is only a copy refreshed after each edit.
        /// </summary>
        private FieldEditionHelper m_fieldEditionHelper;

        #endregion

        #region Constructor / Destructor
        /// <summary>
        /// Starts with an empty mask and a fixed KeypadMap value.
        /// </summary>
        public XCellPhoneInputTextBox():
            this("", KeypadMap.AlphaNumericCobraPlatform)
        {



        }

        public XCellPhoneInputTextBox(string maskString, KeypadMap keypadMap)
        {
            MaskTree maskTree = new MaskTree();
            maskTree.MaskString = maskString;
            m_fieldEditionHelper = new FieldEditionHelper(maskTree, keypadMap, true);
            m_fieldEditionHelper.AutoAdvanceCursor += new FieldEditionHelper.AutoAdvanceCursorEventHandler(m_fieldEditionHelper_AutoAdvanceCursor);
        }
        #endregion

        #region Protected method

        protected override void OnKeyUp(KeyEventArgs e)
        {
            // Disable regular handling of KeyUp event for the parent Control
            e.Handled = true;

            base.OnKeyUp(e);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            #region Special keys

            // Ctrl+V is caught before the special-key test, so pasted text goes through the helper
            // one character at a time instead of the native paste.
            if (e.Control && e.KeyCode == Keys.V)
            {
                e.Handled = true;
                e.SuppressKeyPress = true;
                SendClipboardText();
                return;
            }

            // Only unmodified special keys that are not keyboard digit keys are taken over;
            // everything else goes to base handling unchanged.
            if (SpecialKeysFilterer.IsSpecialKey(e.KeyCode) && !e.Shift && !e.Alt && !e.Control && !SpecialKeysFilterer.IsKeyboardNumericKey(e.KeyCode))
            {
                // Disable the regular handling of KeyDown events
                e.Handled = true;
                e.SuppressKeyPress = true;

                int cursor = SelectionStart;
                int selectionLength = SelectionLength;

                switch (e.KeyCode)
                {
                    case Keys.Back:
                        m_fieldEditionHelper.Backspace(ref cursor, ref selectionLength);
                        break;
                    case Keys.Left:
                        m_fieldEditionHelper.MoveLeft(ref cursor, ref selectionLength);
                        break;
                    case Keys.Right:
                        m_fieldEditionHelper.MoveRight(ref cursor, ref selectionLength);
                        break;
                    case Keys.Up:
                    // Up and every other special key arrive here; only numpad digit keys make an
                    // edit, but Text and the selection are still rewritten from the helper.
                    default:
                        if (SpecialKeysFilterer.IsNumpadNumericKey(e.KeyCode))
                        {
                            m_fieldEditionHelper.AddNumericKey(e.KeyCode, ref cursor, ref selectionLength);
                        }
                        break;
                }
                // Text is assigned first and the selection afterwards, because assigning Text
                // resets the caret.
                Text = m_fieldEditionHelper.GetString();
                SelectionStart = cursor;
                SelectionLength = selectionLength;
            }
            #endregion
            
            
            base.OnKeyDown(e);
        }
        
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            // Character code 3 is left alone: no edit is made and base.OnKeyPress is not called.
            if (e.KeyChar == 3)
                return;

            // Every other character is marked handled and goes to AddNormalCharacter before the
            // base call.
            e.Handled = true;
            int cursor = SelectionStart;
            int selectionLength = SelectionLength;
            m_fieldEditionHelper.AddNormalCharacter(e.KeyChar, ref cursor, ref selectionLength);
            Text = m_fieldEditionHelper.GetString();
            SelectionStart = cursor;
            SelectionLength = selectionLength;
            base.OnKeyPress(e);
        }

        #endregion

        #region Private methods

        private void SendClipboardText()
        {
            char keyChar;
            int numericKey;
            int cursor;
            int selectionLength;

            // Each character is applied as if it were typed, and the caret is read back after
            // every step so the next character continues where the last one left it.
            string textToSend = ClipboardHelper.GetClipboardText();

            for(int i = 0; i < textToSend.Length; i++)
            {
                keyChar = textToSend[i];
                cursor = SelectionStart;
                selectionLength = SelectionLength;
                  // On keypad, character 0 - 9 also act as VKey and have same final Integer value
                if (Int32.TryParse(keyChar.ToString(), out numericKey))
                {
                    // A digit's char code equals its Keys value ('5' is 53, which is Keys.D5), so
                    // digits go in as numeric keys and everything else as normal characters.
                    Keys currentKey = (Keys)keyChar;
                    m_fieldEditionHelper.AddNumericKey(currentKey, ref cursor, ref selectionLength);
                }
                else
                {
                    m_fieldEditionHelper.AddNormalCharacter(keyChar, ref cursor, ref selectionLength);
                }


                // Update the Text and Selection.
                Text = m_fieldEditionHelper.GetString();
                SelectionStart = cursor;
                SelectionLength = selectionLength;
            }

        }

        private void m_fieldEditionHelper_AutoAdvanceCursor(int newCursorPosition)
        {
            // Collapses the selection at the position the helper reports.
            SelectionStart = newCursorPosition;
            SelectionLength = 0;
        }

        #endregion
    }
}
