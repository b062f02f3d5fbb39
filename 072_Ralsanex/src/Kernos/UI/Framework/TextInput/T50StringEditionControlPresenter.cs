/*
 * Connects a T50StringValueEditionControl to a MaskTree for free-text entry, with the settings'
 * MaxChar passed to FieldEditionHelper. Special and normal key events go to that helper, except Up
 * and Down, which move focus to the control's character button. Each handler then rewrites the
 * control's text from MaskTree.GetString() and applies the adjusted selection. Preset selection
 * replaces the whole mask string, or throws when the preset does not fit the mask.
 */
namespace Ralsanex.Kernos.UI.Framework.TextInput
{
    using System;
    using System.Windows.Forms;
    using Ralsanex.Kernos.Framework.Core;
    using Windows.Controls;

    /// <summary>
    /// Control for key presses in relation to the string user control
    /// </summary>
    public class T50StringEditionControlPresenter : EditionControlPresenter
    {
        /// <summary>
        /// Typed as the concrete control, so the presenter can call its focus methods as well as
        /// the IEditionControl members.
        /// </summary>
        private T50StringValueEditionControl m_stringEditionControl;
        private FieldEditionHelper m_fieldEditionHelper;
        private KeypadMap m_keypadMap;
        private IMaskStringTextInputSettings m_maskStringTextInputSettings;

        public T50StringEditionControlPresenter(MaskTree maskTree, T50StringValueEditionControl editionControl,
                                        IMaskStringTextInputSettings maskTextInputSettings, KeypadMap keyPadMap)
            : base(maskTree, editionControl, maskTextInputSettings)
        {
            Guard.ThrowIfParamNull(editionControl, "editionControl");
            Guard.ThrowIfParamNull(maskTextInputSettings, "maskTextInputSettings");
            Guard.ThrowIfParamNull(keyPadMap, "keyPadMap");

            m_stringEditionControl = editionControl;
            m_maskStringTextInputSettings = maskTextInputSettings;
            m_keypadMap = keyPadMap;

            // The fourth argument passes the settings' MaxChar to the helper that handles typing,
            // deleting and cursor moves.
            m_fieldEditionHelper = new FieldEditionHelper(MaskTree, keyPadMap, true, maskTextInputSettings.MaxChar);
            m_fieldEditionHelper.AutoAdvanceCursor += CharacterSelectionHelperAutoAdvanceCursor;

            editionControl.Text = MaskTree.GetString();
            // The whole initial text is selected, from 0 to its length.
            editionControl.SetSelectionState(0, MaskTree.GetString().Length);

            RegisterToControlEvents();
        }

        private void RegisterToControlEvents()
        {
            // Registered after the helper and the initial text are in place, so no handler runs on
            // a half-built presenter.
            m_stringEditionControl.SpecialKeyPress += StringEditionControlSpecialKeyPressed;
            m_stringEditionControl.NormalKeyPress += StringEditionControlNormalKeyPressed;
        }

        /// <summary>
        /// Special key handler for the string user control. Handles arrow keys, Delete, Backspace
        /// and other key presses.
        /// </summary>
        /// <param name="key">The key pressed.</param>
        /// <param name="selectionStart"></param>
        /// <param name="selectionLenght"></param>
        private void StringEditionControlSpecialKeyPressed(Keys key, int selectionStart, int selectionLenght)
        {
            switch (key)
            {
                case Keys.Up:
                    // Up and Down do not change the text. Only focus moves, although the refresh
                    // below still rewrites the text and selection.
                    MoveUp(ref selectionStart, ref selectionLenght);
                    break;

                case Keys.Down:
                    MoveDown(ref selectionStart, ref selectionLenght);
                    break;

                case Keys.Right:
                    MoveRight(ref selectionStart, ref selectionLenght);
                    break;

                case Keys.Left:
                    MoveLeft(ref selectionStart, ref selectionLenght);
                    break;

                case Keys.Delete:
                    m_fieldEditionHelper.Delete(ref selectionStart, ref selectionLenght);
                    break;

                case Keys.Back:
                    m_fieldEditionHelper.Backspace(ref selectionStart, ref selectionLenght);
                    break;

                // Every key not listed above goes to AddNumericKey.
                default:
                    m_fieldEditionHelper.AddNumericKey(key, ref selectionStart, ref selectionLenght);
                    break;
            }

            m_stringEditionControl.Text = MaskTree.GetString();
            m_stringEditionControl.SetSelectionState(selectionStart, selectionLenght);
        }

        /// <summary>
        /// The ref parameters are not changed, so the refresh after the switch restores the same
        /// selection.
        /// </summary>
        private void MoveUp(ref int selectionStart, ref int selectionLenght)
        {
            m_stringEditionControl.SetFocusOnCtrlCharButton();
        }

        private void MoveDown(ref int selectionStart, ref int selectionLenght)
        {
            m_stringEditionControl.SetFocusOnCtrlCharButton();
        }

        private void StringEditionControlNormalKeyPressed(char keyChar, int selectionStart, int selectionLenght)
        {
            // The character is passed on as typed, with no case change.
            m_fieldEditionHelper.AddNormalCharacter(keyChar, ref selectionStart, ref selectionLenght);
            m_stringEditionControl.Text = MaskTree.GetString();
            m_stringEditionControl.SetSelectionState(selectionStart, selectionLenght);
        }

        /// <summary>
        /// MaskTree.SetString reports whether the value fits the mask. On success the control shows
        /// the value itself, all of it is selected, and focus goes back to the text box. On failure
        /// the tree result decides, and an ApplicationException is thrown.
        /// </summary>
        protected override void EditionControlPresetEntrySelection(string value)
        {
            if (MaskTree.SetString(value))
            {
                m_stringEditionControl.Text = value;
                m_stringEditionControl.SetSelectionState(0, value.Length);
                m_stringEditionControl.SetFocusOnTextBox();
            }
            else
            {
                throw new ApplicationException("Preset entry does not fit in specified mask.");
            }
        }

        /// <summary>
        /// The base class is not consulted; the helper always moves the cursor, and false is
        /// returned.
        /// </summary>
        protected override bool MoveRight(ref int selectionStart, ref int selectionLenght)
        {
            m_fieldEditionHelper.MoveRight(ref selectionStart, ref selectionLenght);
            return false;
        }

        protected override bool MoveLeft(ref int selectionStart, ref int selectionLenght)
        {
            m_fieldEditionHelper.MoveLeft(ref selectionStart, ref selectionLenght);
            return false;
        }

        /// <summary>
        /// Sets a caret (length 0) where the helper says it advanced to.
        /// </summary>
        private void CharacterSelectionHelperAutoAdvanceCursor(int newCursorPosition)
        {
            m_stringEditionControl.SetSelectionState(newCursorPosition, 0);
        }
    }
}
