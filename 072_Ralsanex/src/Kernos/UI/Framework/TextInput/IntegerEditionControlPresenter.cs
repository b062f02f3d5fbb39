/*
 * Connects an edition control to a MaskTree for integer entry. Up and Down go to
 * FieldValueSpinnerHelper, which is bounded by the settings' MinValue and MaxValue. Typing,
 * deleting, sign toggling and cursor moves go to FieldEditionHelper. Both helpers change the
 * shared MaskTree, and each key handler then copies MaskTree.GetString() into the control and
 * applies the selection the helper returned through its ref parameters. Handlers are registered
 * only after the initial text and full selection are set.
 */
namespace Ralsanex.Kernos.UI.Framework.TextInput
{
    using System;
    using System.Windows.Forms;
    using Ralsanex.Kernos.Framework.Core;
    using Windows.Controls;

    public class IntegerEditionControlPresenter : EditionControlPresenter
    {
        private readonly IEditionControl m_integerEditionControl;
        private readonly FieldValueSpinnerHelper m_fieldValueSpinnerHelper;
        private readonly FieldEditionHelper m_fieldEditionHelper;

        public IntegerEditionControlPresenter(MaskTree maskTree, IEditionControl editionControl, IMaskRangeTextInputSettings maskRangeTextInputSettings, KeypadMap keyPadMap) : base(maskTree, editionControl, maskRangeTextInputSettings)
        {
            Guard.ThrowIfParamNull(editionControl, "editionControl");
            // The base constructor runs with these arguments before these checks.
            Guard.ThrowIfParamNull(maskRangeTextInputSettings, "MaskRangeTextInputSettings");
            Guard.ThrowIfParamNull(keyPadMap, "keyPadMap");

            m_integerEditionControl = editionControl;

            // When the settings hold strings, as MaskRangeTextInputSettings does, Convert.ToInt64
            // throws FormatException on a non-numeric bound and returns 0 for a null one.
            m_fieldValueSpinnerHelper =
                new FieldValueSpinnerHelper(MaskTree, '.', Convert.ToInt64(maskRangeTextInputSettings.MinValue),
                                            Convert.ToInt64(maskRangeTextInputSettings.MaxValue));

            // Shares the MaskTree with the spinner, so both helpers edit one value.
            m_fieldEditionHelper = new FieldEditionHelper(MaskTree, keyPadMap, true);
            m_fieldEditionHelper.AutoAdvanceCursor += CharacterSelectionHelperAutoAdvanceCursor;

            editionControl.Text = MaskTree.GetString();
            // Starts with the whole text selected, from 0 to its length.
            editionControl.SetSelectionState(0, MaskTree.GetString().Length);

            RegisterToControlEvents();
        }

        private void RegisterToControlEvents()
        {
            m_integerEditionControl.SpecialKeyPress += IntegerEditionControlSpecialKeyPressed;
            m_integerEditionControl.NormalKeyPress += IntegerEditionControlNormalKeyPressed;
        }

        private void IntegerEditionControlNormalKeyPressed(char character, int selectionStart, int selectionLenght)
        {
            // Unlike the hexadecimal presenter, the character is passed on without changing its
            // case.
            m_fieldEditionHelper.AddNormalCharacter(character, ref selectionStart, ref selectionLenght);
            m_integerEditionControl.Text = MaskTree.GetString();
            m_integerEditionControl.SetSelectionState(selectionStart, selectionLenght);
        }

        private void IntegerEditionControlSpecialKeyPressed(Keys key, int selectionStart, int selectionLenght)
        {
            switch (key)
            {
                case Keys.Up:
                    m_fieldValueSpinnerHelper.Increment(ref selectionStart, ref selectionLenght);
                    break;

                case Keys.Down:
                    m_fieldValueSpinnerHelper.Decrement(ref selectionStart, ref selectionLenght);
                    break;

                // The value returned by MoveRight is ignored here, so the refresh below always
                // runs, even when the base class handled the move.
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

                // The keypad Add key switches the minus sign on or off instead of inserting a
                // character.
                case Keys.Add:
                    m_fieldEditionHelper.AddRemoveMinusSign(ref selectionStart, ref selectionLenght);
                    break;

                // Any other key, digits included, is treated as a numeric key by the helper.
                default:
                    m_fieldEditionHelper.AddNumericKey(key, ref selectionStart, ref selectionLenght);
                    break;
            }

            // The text is written first so that the selection applies to the updated string.
            m_integerEditionControl.Text = MaskTree.GetString();
            m_integerEditionControl.SetSelectionState(selectionStart, selectionLenght);
        }

        /// <summary>
        /// The field helper moves only when the base class does not handle the move. The result is
        /// the base class's answer.
        /// </summary>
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

        /// <summary>
        /// Called when the helper advances the cursor by itself, and leaves a caret with no
        /// selection.
        /// </summary>
        private void CharacterSelectionHelperAutoAdvanceCursor(int newCursorPosition)
        {
            m_integerEditionControl.SetSelectionState(newCursorPosition, 0);
        }
    }
}
