using System.Windows.Forms;
using Ralsanex.Selnerix.Framework.Core;
using Ralsanex.Selnerix.Windows.Controls;

namespace Ralsanex.Selnerix.UI.Framework.TextInput
{
    /// <summary>
    /// This is the presenter for the ipv6 address edition control.
    /// </summary>
    public class Ipv6AddressEditionControlPresenter : EditionControlPresenter
    {
        private IIpv6EditionControl m_ipv6AddressEditionControl;
        private SingleCharacterValueSpinnerHelper m_singleCharacterValueSpinnerHelper;
        private FieldEditionHelper m_fieldEditionHelper;
        private KeypadMap m_keypadMap;
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="maskTree"></param>
        /// <param name="editionControl"></param>
        /// <param name="MaskRangeTextInputSettings"></param>
        /// <param name="keyPadMap"></param>
        public Ipv6AddressEditionControlPresenter(MaskTree maskTree, IIpv6EditionControl editionControl, ITextInputSettings MaskRangeTextInputSettings,
            KeypadMap keyPadMap)
            : base(maskTree, editionControl, MaskRangeTextInputSettings)
        {
            Guard.ThrowIfParamNull(editionControl, "editionControl");
            Guard.ThrowIfParamNull(MaskRangeTextInputSettings, "maskRangeTextInputSettings");
            Guard.ThrowIfParamNull(keyPadMap, "keyPadMap");

            m_keypadMap = keyPadMap;

            m_ipv6AddressEditionControl = editionControl;
            m_singleCharacterValueSpinnerHelper = new SingleCharacterValueSpinnerHelper(MaskTree, ':', 0, 15, 16);
            m_fieldEditionHelper = new FieldEditionHelper(MaskTree, keyPadMap, true);
            // The helper raises this event to move the caret after an entry; the handler places it
            // with no selection.
            m_fieldEditionHelper.AutoAdvanceCursor += new FieldEditionHelper.AutoAdvanceCursorEventHandler(CharacterSelectionHelperAutoAdvanceCursor);

            // Initialize the control displayed value
            editionControl.Text = MaskTree.GetString();
            editionControl.SetSelectionState(0, 1);
            RegisterToControlEvents();
        }

        #region Methods

        private void RegisterToControlEvents()
        {
            m_ipv6AddressEditionControl.SpecialKeyPress += new EditionControlSpecialKeyPress(Ipv6EditionControlSpecialKeyPressed);
           m_ipv6AddressEditionControl.NormalKeyPress += new EditionControlNormalKeyPress(Ipv6EditionControlNormalKeyPressed);
            
        }

        #endregion Methods

        #region Event Handlers

        private void Ipv6EditionControlSpecialKeyPressed(Keys key, int selectionStart, int selectionLenght)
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
                    // When the base class moved the selection, the handler returns without
                    // rewriting the text. Otherwise the field helper's move falls through to the
                    // refresh below.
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
                // Any other special key, including digits pasted as Keys.D0 to Keys.D9, is treated
                // as a numeric entry.
                default:
                    m_fieldEditionHelper.AddNumericKey(key, ref selectionStart, ref selectionLenght);
                    break;
            }

            // The text is rebuilt from the mask tree after every edit, then the selection is
            // restored, since assigning Text resets a text box's selection.
            m_ipv6AddressEditionControl.Text = MaskTree.GetString();
            m_ipv6AddressEditionControl.SetSelectionState(selectionStart, selectionLenght);
        }

        private void Ipv6EditionControlNormalKeyPressed(char keyChar, int selectionStart, int selectionLenght)
        {
            // Characters are upper-cased, so letters are stored in upper case whatever case was
            // typed.
            m_fieldEditionHelper.AddNormalCharacter(char.ToUpper(keyChar), ref selectionStart, ref selectionLenght);

            m_ipv6AddressEditionControl.Text = MaskTree.GetString();
            m_ipv6AddressEditionControl.SetSelectionState(selectionStart, selectionLenght);
        }

        #endregion Event Handlers

        /// <summary>
        /// Called when a preset entry is selected.
        /// </summary>
        /// <param name="value"></param>
        protected override void EditionControlPresetEntrySelection(string value)
        {
            // A preset that the mask rejects leaves the displayed text unchanged and throws.
            if (MaskTree.SetString(value))
            {
                m_ipv6AddressEditionControl.Text = value;
                m_ipv6AddressEditionControl.SetSelectionState(0, 1);
            }
            else
            {
                throw new System.ApplicationException("Preset entry does not fit in specified mask.");
            }
        }

        /// <summary>
        /// Moves the selection state to the right one item if possible.
        /// </summary>
        /// <param name="selectionStart"></param>
        /// <param name="selectionLenght"></param>
        /// <returns>True if the move was done.</returns>
        protected override bool MoveRight(ref int selectionStart, ref int selectionLenght)
        {
            var moveDone = base.MoveRight(ref selectionStart, ref selectionLenght);

            if (!moveDone)
            {
                m_fieldEditionHelper.MoveRight(ref selectionStart, ref selectionLenght);
                // After a field move, the selection is forced to exactly one character.
                selectionLenght = 1;
            }

            return moveDone;
        }

        protected override bool MoveLeft(ref int selectionStart, ref int selectionLenght)
        {
            bool moveDone = base.MoveLeft(ref selectionStart, ref selectionLenght);

            if (!moveDone)
            {
                m_fieldEditionHelper.MoveLeft(ref selectionStart, ref selectionLenght);
                selectionLenght = 1;
            }

            return moveDone;
        }
        
        private void CharacterSelectionHelperAutoAdvanceCursor(int newCursorPosition)
        {
            // A zero length places the caret without highlighting anything.
            m_ipv6AddressEditionControl.SetSelectionState(newCursorPosition, 0);
        }

    }
}
