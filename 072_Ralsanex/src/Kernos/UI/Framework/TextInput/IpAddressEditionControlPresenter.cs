/*
 * Links a dotted IP address edit control to a MaskTree that holds its text. Key presses arrive as
 * control events. Normal characters go to the field edition helper. Up and Down spin the current
 * field between 0 and 255, Left and Right move by field or by character, Delete and Back remove
 * digits, and any other key is fed in as a numeric key. After each change the presenter reads the
 * tree's string again, gives it to the selection helper as TextValue (field lookups need this
 * fresh value), may jump to the next field once a field holds three characters, and writes the
 * text and selection back to the control.
 */
namespace Ralsanex.Kernos.UI.Framework.TextInput
{
    using System;
    using System.Windows.Forms;

    using Ralsanex.Kernos.Framework.Core;
    using Ralsanex.Kernos.Windows.Controls;

    public class IpAddressEditionControlPresenter : EditionControlPresenter
    {
        /// <summary>
        /// The view this presenter drives; its key events are handled below.
        /// </summary>
        private IpAddressEditionControl m_ipAddressEditionControl;
        /// <summary>
        /// Steps a whole dot-separated field up or down within 0 to 255.
        /// </summary>
        private FieldValueSpinnerHelper m_fieldValueSpinnerHelper;
        /// <summary>
        /// Finds field bounds in its TextValue, which must be reset from the tree after every edit
        /// before it is asked anything.
        /// </summary>
        private FieldValueSelectionHelper m_fieldValueSelectionHelper;
        /// <summary>
        /// Applies typed characters and deletions to the tree and reports auto-advance moves
        /// through an event.
        /// </summary>
        private FieldEditionHelper m_fieldEditionHelper;
        private KeypadMap m_keypadMap;

        public IpAddressEditionControlPresenter(MaskTree maskTree, IpAddressEditionControl editionControl, IMaskRangeTextInputSettings MaskRangeTextInputSettings, KeypadMap keyPadMap)
            : base(maskTree, editionControl, MaskRangeTextInputSettings)
        {
            Guard.ThrowIfParamNull(editionControl, "editionControl");
            Guard.ThrowIfParamNull(MaskRangeTextInputSettings, "MaskRangeTextInputSettings");
            Guard.ThrowIfParamNull(keyPadMap, "keyPadMap");
            m_keypadMap = keyPadMap;
            m_ipAddressEditionControl = editionControl;
            // Uses '.' as the field separator and 0 to 255 as the range of each field.
            m_fieldValueSpinnerHelper = new FieldValueSpinnerHelper(MaskTree, '.', 0, 255);
            // Seeded with the tree's current text; later code reassigns TextValue whenever the
            // tree may have changed.
            m_fieldValueSelectionHelper = new FieldValueSelectionHelper(maskTree.GetString(), '.');
            m_fieldEditionHelper = new FieldEditionHelper(MaskTree, keyPadMap, true);
            // When the helper advances the cursor by itself, the handler below moves the control's
            // caret there with no selection.
            m_fieldEditionHelper.AutoAdvanceCursor += new FieldEditionHelper.AutoAdvanceCursorEventHandler(CharacterSelectionHelperAutoAdvanceCursor);

            // Shows the initial mask text with the first field selected before any input.
            editionControl.Text = MaskTree.GetString();
            int selectionStart;
            int selectionLength;
            m_fieldValueSelectionHelper.SelectField(0, out selectionStart, out selectionLength);
            editionControl.SetSelectionState(selectionStart, selectionLength);
            // Events are hooked last, so no key press reaches a handler before the helpers exist.
            RegisterToControlEvents();
        }

        private void RegisterToControlEvents()
        {
            m_ipAddressEditionControl.SpecialKeyPress += new EditionControlSpecialKeyPress(IpAddressEditionControlSpecialKeyPressed);      
            m_ipAddressEditionControl.NormalKeyPress += new EditionControlNormalKeyPress(m_ipAddressEditionControl_NormalKeyPress);
        }

        /// <summary>
        /// The helper edits the tree and updates the selection through the refs; the control is
        /// then redrawn from the tree, so the tree is the only source of text.
        /// </summary>
        void m_ipAddressEditionControl_NormalKeyPress(char character, int selectionStart, int selectionLenght)
        {
            m_fieldEditionHelper.AddNormalCharacter(character, ref selectionStart, ref selectionLenght);
            m_ipAddressEditionControl.Text = MaskTree.GetString();
            m_ipAddressEditionControl.SetSelectionState(selectionStart, selectionLenght);
        }

        /// <summary>
        /// Handles keys that are not plain characters: it edits or moves through the helpers, then
        /// refreshes the selection helper, may jump to the next field, and redraws the control from
        /// the tree.
        /// </summary>
        private void IpAddressEditionControlSpecialKeyPressed(Keys key, int selectionStart, int selectionLenght)
        {
            switch (key)
            {
                case Keys.Up:
                    // Increments the field under the selection; the helper updates the selection
                    // through the refs.
                    m_fieldValueSpinnerHelper.Increment(ref selectionStart, ref selectionLenght);
                    break;
                case Keys.Down:
                    // Decrements the field under the selection, also through the refs.
                    m_fieldValueSpinnerHelper.Decrement(ref selectionStart, ref selectionLenght);
                    break;
                case Keys.Right:
                    // A true result means the base moved the selection by itself; the early return
                    // then skips the redraw below.
                    if (MoveRight(ref selectionStart, ref selectionLenght))
                    {
                        return; //Important to return here, otherwise fields replace the accumulated characters...
                    }
					break;
                case Keys.Left:
                    if (MoveLeft(ref selectionStart, ref selectionLenght))
                    {
                        return; //Important to return here, otherwise fields replace the accumulated characters...
                    }
					break;
                case Keys.Delete:
                case Keys.Back:
                    // A key that takes every digit of a field leaves the 0 that the mask puts back selected, so
                    // that the next digit replaces it rather than going in front of it.
                    int field = MaskTree.GetString().Substring(0, selectionStart).Split('.').Length - 1;
                    // Field bounds are read from text refreshed just before, since the previous
                    // key may have changed field lengths.
                    int fieldStart, fieldLength;
                    m_fieldValueSelectionHelper.TextValue = MaskTree.GetString();
                    m_fieldValueSelectionHelper.SelectField(field, out fieldStart, out fieldLength);
                    // With a selection, the field is emptied only if the selection covers it
                    // exactly; without one, only a one-character field is emptied, with the caret
                    // at its start for Delete or just after it for Back.
                    bool emptied = selectionLenght > 0 ? selectionStart == fieldStart && selectionLenght == fieldLength
                        : fieldLength == 1 && selectionStart == fieldStart + (key == Keys.Back ? 1 : 0);
                    // Delete removes forward and Backspace removes backward; both update the
                    // selection through the refs.
                    if (key == Keys.Delete)
                        m_fieldEditionHelper.Delete(ref selectionStart, ref selectionLenght);
                    else
                        m_fieldEditionHelper.Backspace(ref selectionStart, ref selectionLenght);
                    // The text is refreshed after the deletion so that the field can be selected
                    // again at its new bounds.
                    m_fieldValueSelectionHelper.TextValue = MaskTree.GetString();
                    if (emptied)
                        m_fieldValueSelectionHelper.SelectField(field, out selectionStart, out selectionLenght);
                    break;
                default:
                    // Any other key is treated as a digit key and translated through the keypad
                    // map.
                    m_fieldEditionHelper.AddNumericKey(key, ref selectionStart, ref selectionLenght);
                    break;
            }
            
            // Refreshes the selection helper after every branch, because each one may have changed
            // the tree.
            m_fieldValueSelectionHelper.TextValue = MaskTree.GetString();
            // Back and Left skip the auto-jump; otherwise moving back to the end of a full field
            // would push the caret forward again.
            switch (key)
            {
                case Keys.Back:
                case Keys.Left:
                    break;
                default:
                    AutoJumpToNextField(ref selectionStart, ref selectionLenght);
                    break;
            }
            // The control always shows the tree's string, never its own typed text.
            m_ipAddressEditionControl.Text = MaskTree.GetString();
            m_ipAddressEditionControl.SetSelectionState(selectionStart, selectionLenght);
        }

        /// <summary>
        /// Acts only when there is no selection, the caret's field has three characters, and the
        /// caret sits on a dot; for example, after typing "192" the caret is at 3, the character
        /// there is '.', and the next field gets selected.
        /// </summary>
        private void AutoJumpToNextField(ref int selectionStart, ref int selectionLength)
        {

            if (selectionLength == 0)
            {
                string maskString = MaskTree.GetString();
                string currentField = GetCurrentField(selectionStart);

                //If a field is full, and we have a dot right after it, we add the next field
                if (currentField.Length == 3)
                {
                    int newCurrentPosition = selectionStart;
                    if (newCurrentPosition < maskString.Length
                        && maskString[newCurrentPosition] == '.')
                    {
                        m_fieldValueSelectionHelper.SelectNextFieldOnRight(selectionStart, out selectionStart, out selectionLength);
                    }
                }
            }            
        }

        private string GetCurrentField(int selectionStart)
        {
            string maskString = MaskTree.GetString();
            string[] fields = maskString.Split('.');
            string currentField = string.Empty;
            int localOffset = 0;
            foreach (string s in fields)
            {
                localOffset += s.Length;
                if (selectionStart <= localOffset)
                {
                    currentField = s;
                    break;
                }
                else
                {
                    localOffset += 1; //Dot length
                }
            }
            return currentField;
        }

        #region Presets handling
        /// <summary>
        /// A preset that the tree rejects throws; an accepted one replaces the text and selects the
        /// first field.
        /// </summary>
        protected override void EditionControlPresetEntrySelection(string value)
        {
            if (MaskTree.SetString(value))
            {
                m_ipAddressEditionControl.Text = value;
                m_fieldValueSelectionHelper.TextValue = value;
                int selectionStart, selectionLength;
                m_fieldValueSelectionHelper.SelectField(0, out selectionStart, out selectionLength);
                m_ipAddressEditionControl.SetSelectionState(selectionStart, selectionLength);
            }
            else
            {
                throw new ApplicationException("Preset entry does not fit in specified mask.");
            }
        }
        #endregion

        /// <summary>
        /// The base gets the first chance to move; if it did not move, a fully selected field jumps
        /// to the next field, and otherwise the caret moves one character and the selection length
        /// is set to 1.
        /// </summary>
        protected override bool MoveRight(ref int selectionStart, ref int selectionLenght)
        {
            bool didMove = base.MoveRight(ref selectionStart, ref selectionLenght);

            if (!didMove)//Was not in the end of the mask
            {
                m_fieldValueSelectionHelper.TextValue = MaskTree.GetString();
                // The selection helper is refreshed first, because whether a field is fully
                // selected depends on the current field lengths.
                if (m_fieldValueSelectionHelper.IsFieldFullySelected(selectionStart, selectionLenght))
                {
                    m_fieldValueSelectionHelper.SelectNextFieldOnRight(selectionStart, out selectionStart, out selectionLenght);
                }
                else
                {
                    m_fieldEditionHelper.MoveRight(ref selectionStart, ref selectionLenght);//Resets the buffer
                    selectionLenght = 1;//Press right should always cancel the selection.
                }
            }
            return didMove;
        }

        /// <summary>
        /// Mirror of MoveRight: a fully selected field jumps to the field on the left, and
        /// otherwise the caret moves one character left.
        /// </summary>
        protected override bool MoveLeft(ref int selectionStart, ref int selectionLenght)
        {
            bool didMove = base.MoveLeft(ref selectionStart, ref selectionLenght);

            if (!didMove)//Was not in the end of the mask
            {
                m_fieldValueSelectionHelper.TextValue = MaskTree.GetString();
                if (m_fieldValueSelectionHelper.IsFieldFullySelected(selectionStart, selectionLenght))
                {
                    m_fieldValueSelectionHelper.SelectNextFieldOnLeft(selectionStart, out selectionStart, out selectionLenght);
                }
                else
                {
                    m_fieldEditionHelper.MoveLeft(ref selectionStart, ref selectionLenght);//Resets the buffer
                    selectionLenght = 1;//Press Left should always cancel the selection.
                }
            }
            return didMove;
        }

        /// <summary>
        /// Sets a zero-length selection, so the caret is placed without selecting any text.
        /// </summary>
        private void CharacterSelectionHelperAutoAdvanceCursor(int newCursorPosition)
        {
            m_ipAddressEditionControl.SetSelectionState(newCursorPosition, 0); //Select the character position after the auto advance.
        }
    }
}
