/*
 * Edits free text held in a MaskTree through one FieldEditionHelper, capped at the MaxChar of the
 * settings. The two constructors differ only in the settings type they take. Both create the
 * helper before calling Initialize, which subscribes to the helper's event and then to the
 * control's key events. After every key, the control text is rewritten from the MaskTree and the
 * selection the helper returned is reapplied. There are no fields or spinner here, so Up and Down
 * change nothing but still refresh the display.
 */
using System.Windows.Forms;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.Windows.Controls;

namespace Ralsanex.Kernos.UI.Framework.TextInput
{
    public class StringEditionControlPresenter : EditionControlPresenter
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public StringEditionControlPresenter(MaskTree maskTree, IEditionControl editionControl, 
                 IMaskStringTextInputSettings maskTextInputSettings, KeypadMap keyPadMap)
            : base(maskTree, editionControl, maskTextInputSettings)
        {
            Guard.ThrowIfParamNull(maskTextInputSettings, "maskTextInputSettings");

            // The helper has to exist before Initialize runs, because Initialize guards it against
            // null and subscribes to its event.
            m_fieldEditionHelper = new FieldEditionHelper(this.MaskTree, keyPadMap, true, maskTextInputSettings.MaxChar);
            Initialize(maskTree, editionControl, keyPadMap);
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public StringEditionControlPresenter(MaskTree maskTree, IEditionControl editionControl,
            IPasswordStringTextInputSettings passwordStringTextInputSettings, KeypadMap keyPadMap)
            : base(maskTree, editionControl, passwordStringTextInputSettings)
        {
            Guard.ThrowIfParamNull(passwordStringTextInputSettings, "passwordStringTextInputSettings");

            m_fieldEditionHelper = new FieldEditionHelper(this.MaskTree, keyPadMap, true, passwordStringTextInputSettings.MaxChar);
            Initialize(maskTree, editionControl, keyPadMap);
        }

        private void Initialize(MaskTree maskTree, IEditionControl editionControl, KeypadMap keyPadMap)
        {
            Guard.ThrowIfParamNull(editionControl, "editionControl");
            Guard.ThrowIfParamNull(keyPadMap, "keyPadMap");

            m_stringEditionControl = editionControl;
            m_keypadMap = keyPadMap;

            // Fails if a constructor did not create the helper before calling this method.
            Guard.ThrowIfParamNull(m_fieldEditionHelper, "m_fieldEditionHelper");
            m_fieldEditionHelper.AutoAdvanceCursor += new FieldEditionHelper.AutoAdvanceCursorEventHandler(CharacterSelectionHelperAutoAdvanceCursor);

            editionControl.Text = this.MaskTree.GetString();
            // The whole mask text starts out selected, from index 0 to its full length.
            editionControl.SetSelectionState(0, this.MaskTree.GetString().Length);

            // Key events are wired last, once the control reference and helper are both set.
            RegisterToControlEvents();
        }

        private void RegisterToControlEvents()
        {
            m_stringEditionControl.SpecialKeyPress += new EditionControlSpecialKeyPress(StringEditionControlSpecialKeyPressed);
            m_stringEditionControl.NormalKeyPress += new EditionControlNormalKeyPress(StringEditionControlNormalKeyPressed);
        }

        /// <summary>
        /// Unlike the duration presenter, no path returns early here, so the text and selection are
        /// rewritten even when the base class handled a move.
        /// </summary>
        private void StringEditionControlSpecialKeyPressed(Keys key, int selectionStart, int selectionLenght)
        {
            switch (key)
            {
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
                // Up and Down are ignored but still fall through to the display refresh below.
                case Keys.Up:
                    break;
                case Keys.Down:
                    break;
                // Any other key goes to AddNumericKey.
                default:
                    m_fieldEditionHelper.AddNumericKey(key, ref selectionStart, ref selectionLenght);
                    break;
            }

            m_stringEditionControl.Text = this.MaskTree.GetString();
            m_stringEditionControl.SetSelectionState(selectionStart, selectionLenght);
        }


        private void StringEditionControlNormalKeyPressed(char keyChar, int selectionStart, int selectionLenght)
        {
            m_fieldEditionHelper.AddNormalCharacter(keyChar, ref selectionStart, ref selectionLenght);
            m_stringEditionControl.Text = this.MaskTree.GetString();
            m_stringEditionControl.SetSelectionState(selectionStart, selectionLenght);
        }

        protected override bool MoveRight(ref int selectionStart, ref int selectionLenght)
        {
            // The edition helper moves the caret only when the base class reports that it did not
            // handle the move.
            bool returnFlag = base.MoveRight(ref selectionStart, ref selectionLenght);
            if (!returnFlag)
            {
                m_fieldEditionHelper.MoveRight(ref selectionStart, ref selectionLenght);
            }
            return returnFlag;
        }

        protected override bool MoveLeft(ref int selectionStart, ref int selectionLenght)
        {
            bool returnFlag = base.MoveLeft(ref selectionStart, ref selectionLenght);
            if (!returnFlag)
            {
                m_fieldEditionHelper.MoveLeft(ref selectionStart, ref selectionLenght);
            }
            return returnFlag;
        }

        private void CharacterSelectionHelperAutoAdvanceCursor(int newCursorPosition)
        {
            // The cursor advance requested by the helper is shown as a zero-length selection at
            // the new position.
            m_stringEditionControl.SetSelectionState(newCursorPosition, 0);
        }

        // Data members
        private IEditionControl m_stringEditionControl;

        private FieldEditionHelper m_fieldEditionHelper;
        private KeypadMap m_keypadMap;
    }
}
