/*
 * Connects an edition control to a MaskTree for hexadecimal entry. Key events from the control go
 * to FieldEditionHelper for typing, deleting and cursor moves, or to
 * SingleCharacterValueSpinnerHelper for Up and Down; both helpers edit the same MaskTree. After
 * each key, the handler rewrites the control's text from MaskTree.GetString() and applies the
 * selection the helper changed through its ref parameters. The constructor shows the initial text
 * with all of it selected, and only then subscribes to key events.
 */
namespace Ralsanex.Kernos.UI.Framework.TextInput
{
    using System;
    using System.Windows.Forms;
    using Ralsanex.Kernos.Framework.Core;
    using Windows.Controls;

    public class HexadecimalEditionControlPresenter : EditionControlPresenter
    {
        /// <summary>
        /// Kept so every handler can push the mask's text and the adjusted selection back to the
        /// control after an edit.
        /// </summary>
        private IEditionControl m_integerEditionControl;
        /// <summary>
        /// Used only for Up and Down; every other edit goes through m_fieldEditionHelper.
        /// </summary>
        private SingleCharacterValueSpinnerHelper m_singleCharacterValueSpinnerHelper;
        private FieldEditionHelper m_fieldEditionHelper;
        private KeypadMap m_keypadMap;

        public HexadecimalEditionControlPresenter(MaskTree maskTree, IEditionControl editionControl,
            IMaskRangeTextInputSettings maskRangeTextInputSettings, KeypadMap keyPadMap)
            : base(maskTree, editionControl, maskRangeTextInputSettings)
        {
            // The base constructor has already received these arguments before these checks run;
            // maskTree is not checked here.
            Guard.ThrowIfParamNull(editionControl, "editionControl");
            Guard.ThrowIfParamNull(maskRangeTextInputSettings, "maskRangeTextInputSettings");
            Guard.ThrowIfParamNull(keyPadMap, "keyPadMap");

            m_integerEditionControl = editionControl;
            m_keypadMap = keyPadMap;

            m_singleCharacterValueSpinnerHelper =
                new SingleCharacterValueSpinnerHelper(MaskTree, '.', 0, 15, 16);

            // Built on the same MaskTree as the spinner, so a change made by either helper appears
            // in the next GetString call.
            m_fieldEditionHelper = new FieldEditionHelper(MaskTree, keyPadMap, true);
            m_fieldEditionHelper.AutoAdvanceCursor += CharacterSelectionHelperAutoAdvanceCursor;


            // Selects the whole text, from 0 to its length, so the control opens with everything
            // highlighted.
            editionControl.Text = MaskTree.GetString();
            editionControl.SetSelectionState(0, MaskTree.GetString().Length);

            // Subscribing last means no key event reaches a handler before both helpers and the
            // initial text exist.
            RegisterToControlEvents();
        }

        private void RegisterToControlEvents()
        {
            m_integerEditionControl.SpecialKeyPress += IntegerEditionControlSpecialKeyPressed;
            m_integerEditionControl.NormalKeyPress += IntegerEditionControlNormalKeyPressed;
        }

        /// <summary>
        /// Converts the character with Char.ToUpper before adding it, so typing 'f' or 'F' enters
        /// the same 'F'.
        /// </summary>
        private void IntegerEditionControlNormalKeyPressed(char character, int selectionStart, int selectionLenght)
        {
            m_fieldEditionHelper.AddNormalCharacter(Char.ToUpper(character), ref selectionStart, ref selectionLenght);
            // The text is rewritten before the selection is set, so the selection applies to the
            // updated string.
            m_integerEditionControl.Text = MaskTree.GetString();
            m_integerEditionControl.SetSelectionState(selectionStart, selectionLenght);
        }

        private void IntegerEditionControlSpecialKeyPressed(Keys key, int selectionStart, int selectionLenght)
        {
            switch (key)
            {
                case Keys.Up:
                    m_singleCharacterValueSpinnerHelper.Increment(ref selectionStart, ref selectionLenght);
                    break;

                case Keys.Down:
                    m_singleCharacterValueSpinnerHelper.Decrement(ref selectionStart, ref selectionLenght);
                    break;

                // When the base class handles the move, the method returns early and skips the
                // text and selection refresh at the end.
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

                // Every key not listed above, digits included, goes to AddNumericKey.
                default:
                    m_fieldEditionHelper.AddNumericKey(key, ref selectionStart, ref selectionLenght);
                    break;
            }

            m_integerEditionControl.Text = MaskTree.GetString();
            m_integerEditionControl.SetSelectionState(selectionStart, selectionLenght);
        }

        /// <summary>
        /// The base class gets the first chance at the move, and the field helper moves only when
        /// the base reports it unhandled. The base result is returned unchanged, and a true result
        /// makes the key handler skip its refresh.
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
        /// Collapses the selection to a caret (length 0) at the position the helper reports when it
        /// advances on its own.
        /// </summary>
        private void CharacterSelectionHelperAutoAdvanceCursor(int newCursorPosition)
        {
            m_integerEditionControl.SetSelectionState(newCursorPosition, 0);
        }
    }
}
