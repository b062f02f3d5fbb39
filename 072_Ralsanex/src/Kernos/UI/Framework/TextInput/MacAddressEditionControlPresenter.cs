namespace Ralsanex.Kernos.UI.Framework.TextInput
{
    using System;
    using System.Windows.Forms;
    using Ralsanex.Kernos.Framework.Core;
    using Ralsanex.Kernos.Windows.Controls;

    /// <summary>
    /// Presenter for the six colon-separated hex bytes of a MAC address: digits come from the keypad map
    /// (typed letters upper-cased), Up and Down spin the selected hex digit, and typing moves past the colons.
    /// </summary>
    public class MacAddressEditionControlPresenter : EditionControlPresenter
    {
        private readonly IEditionControl m_macAddressEditionControl;
        private readonly SingleCharacterValueSpinnerHelper m_singleCharacterValueSpinnerHelper;
        private readonly FieldEditionHelper m_fieldEditionHelper;

        public MacAddressEditionControlPresenter(MaskTree maskTree, IEditionControl editionControl, IMaskRangeTextInputSettings maskRangeTextInputSettings, KeypadMap keyPadMap)
            : base(maskTree, editionControl, maskRangeTextInputSettings)
        {
            Guard.ThrowIfParamNull(maskRangeTextInputSettings, "maskRangeTextInputSettings");
            Guard.ThrowIfParamNull(keyPadMap, "keyPadMap");
            m_macAddressEditionControl = editionControl;
            m_singleCharacterValueSpinnerHelper = new SingleCharacterValueSpinnerHelper(MaskTree, ':', 0, 15, 16);
            m_fieldEditionHelper = new FieldEditionHelper(MaskTree, keyPadMap, true);
            m_fieldEditionHelper.AutoAdvanceCursor += CharacterSelectionHelperAutoAdvanceCursor;

            editionControl.Text = MaskTree.GetString();
            editionControl.SetSelectionState(0, 1);

            m_macAddressEditionControl.SpecialKeyPress += MacAddressEditionControlSpecialKeyPressed;
            m_macAddressEditionControl.NormalKeyPress += MacAddressEditionControlNormalKeyPressed;
        }

        private void MacAddressEditionControlNormalKeyPressed(char character, int selectionStart, int selectionLenght)
        {
            m_fieldEditionHelper.AddNormalCharacter(Char.ToUpper(character), ref selectionStart, ref selectionLenght);
            m_macAddressEditionControl.Text = MaskTree.GetString();
            m_macAddressEditionControl.SetSelectionState(selectionStart, selectionLenght);
        }

        private void MacAddressEditionControlSpecialKeyPressed(Keys key, int selectionStart, int selectionLenght)
        {
            switch (key)
            {
                case Keys.Up:
                    m_singleCharacterValueSpinnerHelper.Increment(ref selectionStart, ref selectionLenght);
                    break;
                case Keys.Down:
                    m_singleCharacterValueSpinnerHelper.Decrement(ref selectionStart, ref selectionLenght);
                    break;
                case Keys.Right:
                    if (MoveRight(ref selectionStart, ref selectionLenght))
                    {
                        return;
                    }
                    break;
                case Keys.Left:
                    if (MoveLeft(ref selectionStart, ref selectionLenght))
                    {
                        return;
                    }
                    break;
                case Keys.Delete:
                    m_fieldEditionHelper.Delete(ref selectionStart, ref selectionLenght);
                    break;
                case Keys.Back:
                    m_fieldEditionHelper.Backspace(ref selectionStart, ref selectionLenght);
                    break;
                default:
                    m_fieldEditionHelper.AddNumericKey(key, ref selectionStart, ref selectionLenght);
                    break;
            }

            m_macAddressEditionControl.Text = MaskTree.GetString();
            m_macAddressEditionControl.SetSelectionState(selectionStart, selectionLenght);
        }

        /// <summary>
        /// A preset must fit the MAC mask; one that does not is refused with an exception.
        /// </summary>
        protected override void EditionControlPresetEntrySelection(string value)
        {
            if (!MaskTree.SetString(value))
            {
                throw new ApplicationException("Preset entry does not fit in specified mask.");
            }
            m_macAddressEditionControl.Text = MaskTree.GetString();
            m_macAddressEditionControl.SetSelectionState(0, 1);
        }

        protected override bool MoveRight(ref int selectionStart, ref int selectionLenght)
        {
            bool handled = base.MoveRight(ref selectionStart, ref selectionLenght);
            if (!handled)
            {
                m_fieldEditionHelper.MoveRight(ref selectionStart, ref selectionLenght);
            }
            return handled;
        }

        protected override bool MoveLeft(ref int selectionStart, ref int selectionLenght)
        {
            bool handled = base.MoveLeft(ref selectionStart, ref selectionLenght);
            if (!handled)
            {
                m_fieldEditionHelper.MoveLeft(ref selectionStart, ref selectionLenght);
            }
            return handled;
        }

        private void CharacterSelectionHelperAutoAdvanceCursor(int newCursorPosition)
        {
            m_macAddressEditionControl.SetSelectionState(newCursorPosition, 0);
        }
    }
}
