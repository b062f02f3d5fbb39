/*
 * Edits a hexadecimal overhead byte through a text field whose content lives in the shared
 * MaskTree. Typed characters and editing keys go to a FieldEditionHelper that uses the hexadecimal
 * keypad map. Up and Down go to a single-character spinner, and Left and Right consult the base
 * presenter first. Each key handler that runs to its end copies the mask string and the updated
 * selection back into the control. This is needed because the helpers change the MaskTree, and
 * report the new selection only through their ref arguments.
 */
namespace Ralsanex.Protocol.Client.SonetSdh
{
    using System;
    using Ralsanex.Kernos.Framework.Core;
    using Ralsanex.Kernos.UI.Framework.TextInput;
    using Ralsanex.Kernos.Windows.Controls;

    internal class OhByteEditionControlPresenter : EditionControlPresenter
    {
        private readonly IOhByteTextInputSettings m_ohByteTextInputSettings;
        private readonly IEditionControl m_editionControl;
        private readonly SingleCharacterValueSpinnerHelper m_singleCharacterValueSpinnerHelper;
        private readonly FieldEditionHelper m_fieldEditionHelper;

        public OhByteEditionControlPresenter(MaskTree maskTree, IEditionControl editionControl, IOhByteTextInputSettings ohByteInputSettings) :
            base(maskTree, editionControl, ohByteInputSettings)
        {
            Guard.ThrowIfParamNull(
                editionControl,
                "editionControl");
            Guard.ThrowIfParamNull(
                ohByteInputSettings,
                "s1ByteInputSettings");

            m_editionControl = editionControl;
            // Both helpers wrap the same MaskTree instance, so a spin and a typed character edit
            // one shared value.
            m_singleCharacterValueSpinnerHelper = new SingleCharacterValueSpinnerHelper(MaskTree, '.', 0, 15, 16);
            m_fieldEditionHelper = new FieldEditionHelper(MaskTree, KeypadMap.HexaDecimal, true);
            // When the edition helper advances the caret by itself, the handler below places a
            // zero-length selection at the new position.
            m_fieldEditionHelper.AutoAdvanceCursor += CharacterSelectionHelperAutoAdvanceCursor;

            m_ohByteTextInputSettings = ohByteInputSettings;

            editionControl.TitleLabelText = ohByteInputSettings.Title;
            editionControl.Text = MaskTree.GetString();
            RegisterToControlEvents();
        }

        private void RegisterToControlEvents()
        {
            m_editionControl.SpecialKeyPress += EditionControlSpecialKeyPressed;
            m_editionControl.NormalKeyPress += EditionControlNormalKeyPressed;
        }

        private void EditionControlNormalKeyPressed(char character, int selectionStart, int selectionLenght)
        {
            // Upper-casing keeps hexadecimal letters in one case in the stored value, whatever the
            // keyboard state.
            m_fieldEditionHelper.AddNormalCharacter(Char.ToUpper(character), ref selectionStart, ref selectionLenght);

            m_editionControl.Text = MaskTree.GetString();
            m_editionControl.SetSelectionState(selectionStart, selectionLenght);       
        }

        private void EditionControlSpecialKeyPressed(System.Windows.Forms.Keys key, int selectionStart, int selectionLenght)
        {
            switch (key)
            {
                case System.Windows.Forms.Keys.Up:
                    m_singleCharacterValueSpinnerHelper.Increment(ref selectionStart, ref selectionLenght);
                    break;
                case System.Windows.Forms.Keys.Down:
                    m_singleCharacterValueSpinnerHelper.Decrement(ref selectionStart, ref selectionLenght);
                    break;
                case System.Windows.Forms.Keys.Right:
                    // A true result from MoveRight returns before the refresh below, leaving the
                    // control's text and selection as they were.
                    if (MoveRight(ref selectionStart, ref selectionLenght))
                        return;
                    break;
                case System.Windows.Forms.Keys.Left:
                    if (MoveLeft(ref selectionStart, ref selectionLenght))
                        return;
                    break;
                case System.Windows.Forms.Keys.Delete:
                    m_fieldEditionHelper.Delete(ref selectionStart, ref selectionLenght);
                    break;
                case System.Windows.Forms.Keys.Back:
                    m_fieldEditionHelper.Backspace(ref selectionStart, ref selectionLenght);
                    break;
                default:
                    // Any other key, including digit keys, is handed to the edition helper as
                    // keypad input.
                    m_fieldEditionHelper.AddNumericKey(key, ref selectionStart, ref selectionLenght);
                    break;
            }

            // The helpers changed the MaskTree and the local selection copies; this pushes both
            // back to the view.
            m_editionControl.Text = MaskTree.GetString();
            m_editionControl.SetSelectionState(selectionStart, selectionLenght);       
        }

        protected override bool MoveRight(ref int selectionStart, ref int selectionLenght)
        {
            // The base presenter decides first. Only when it returns false does the field helper
            // shift the selection inside the mask, and the base result is passed on unchanged to
            // the key handler.
            bool noMovementPossible = base.MoveRight(ref selectionStart, ref selectionLenght);
            if (!noMovementPossible)
                m_fieldEditionHelper.MoveRight(ref selectionStart, ref selectionLenght);

            return noMovementPossible; 
        }

        protected override bool MoveLeft(ref int selectionStart, ref int selectionLenght)
        {
            bool noMovementPossible = base.MoveLeft(ref selectionStart, ref selectionLenght);
            if (!noMovementPossible)
                m_fieldEditionHelper.MoveLeft(ref selectionStart, ref selectionLenght);

            return noMovementPossible;
        }

        private void CharacterSelectionHelperAutoAdvanceCursor(int newCursorPosition)
        {
            // A zero length places a bare caret rather than selecting text.
            m_editionControl.SetSelectionState(newCursorPosition, 0);
        }

        protected override void EditionControlPresetEntrySelection(string value)
        {
            // Resets the value to the settings default, refreshes the text and returns focus to
            // the field.
            MaskTree.SetString(m_ohByteTextInputSettings.DefaultValue);
            m_editionControl.Text = MaskTree.GetString();
            m_editionControl.SetFocus();
        }
    }
}
