/*
 * Connects an edition control to a MaskTree for time and duration entry. At construction the mask
 * is chosen from TimeFormatType and the current text, and the current value is re-applied under
 * the new mask. Special keys go to FieldEditionHelper for moves, deletes and digits. For US time,
 * the normal keys 'a' and 'p' swap the AM/PM suffix by switching masks. Each handler then copies
 * MaskTree.GetString() into the control and sets the selection.
 */
namespace Ralsanex.Kernos.UI.Framework.TextInput
{
    using System.Windows.Forms;
    using Ralsanex.Kernos.Framework.Core;
    using Windows.Controls;

    /// <summary>
    /// Control for key presses in relation to the time user control
    /// </summary>
    internal class TimeEditionControlPresenter : EditionControlPresenter
    {
        private IEditionControl m_editionControl;
        private FieldEditionHelper m_fieldEditionHelper;
        private KeypadMap m_keypadMap;
        /// <summary>
        /// Chooses the mask at construction and decides whether 'a' and 'p' have any effect.
        /// </summary>
        private TimeFormatType m_timeFormatType;

        public TimeEditionControlPresenter(MaskTree maskTree, TimeFormatType timeFormatType,
                                           IEditionControl editionControl, IMaskRangeTextInputSettings maskRangeTextInputSettings, KeypadMap keyPadMap)
            : base(maskTree, editionControl, maskRangeTextInputSettings)
        {
            Guard.ThrowIfParamNull(editionControl, "editionControl");
            Guard.ThrowIfParamNull(maskRangeTextInputSettings, "maskRangeTextInputSettings");
            Guard.ThrowIfParamNull(keyPadMap, "keyPadMap");

            m_timeFormatType = timeFormatType;
            m_editionControl = editionControl;
            m_keypadMap = keyPadMap;

            m_fieldEditionHelper = new FieldEditionHelper(MaskTree, keyPadMap, true);
            m_fieldEditionHelper.AutoAdvanceCursor += CharacterSelectionHelperAutoAdvanceCursor;

            // This must run before the text is written, so the control shows the value under the
            // chosen mask.
            SelectMaskBasedOnTimeFormatAndCurrentValue();
            editionControl.Text = MaskTree.GetString();

            editionControl.SetSelectionState(0, MaskTree.GetString().Length);

            RegisterToControlEvents();
        }

        /// <summary>
        /// The current string is read before MaskString changes and then set again, so the entered
        /// value carries over to the new mask. For US time, the PM mask is chosen only when the
        /// text contains "PM"; otherwise the AM mask is used. Format types with no case here keep
        /// the existing mask.
        /// </summary>
        private void SelectMaskBasedOnTimeFormatAndCurrentValue()
        {
            string value = MaskTree.GetString();

            switch (m_timeFormatType)
            {
                case TimeFormatType.US:
                    MaskTree.MaskString = value.Contains("PM")
                                              ? MaskStrings.TimeHourMinutesSecondsMaskUSApm
                                              : MaskStrings.TimeHourMinutesSecondsMaskUSAam;
                    break;
                case TimeFormatType.Iso:
                    MaskTree.MaskString = MaskStrings.TimeHourMinutesSecondsMaskISO;
                    break;
                case TimeFormatType.DurationDhms:
                    MaskTree.MaskString = MaskStrings.TimeDayHourMinutesSecondsMask;
                    break;
                case TimeFormatType.DurationMs:
                    MaskTree.MaskString = MaskStrings.TimeMinutesSecondsMask;
                    break;
            }

            MaskTree.SetString(value);
        }

        private void RegisterToControlEvents()
        {
            m_editionControl.SpecialKeyPress += EditionControlSpecialKeyPressed;
            m_editionControl.NormalKeyPress += EditionControlNormalKeyPressed;
        }

        private void EditionControlSpecialKeyPressed(Keys key, int selectionStart, int selectionLenght)
        {
            switch (key)
            {
                case Keys.Right:
                    m_fieldEditionHelper.MoveRight(ref selectionStart, ref selectionLenght);
                    break;

                case Keys.Left:
                    m_fieldEditionHelper.MoveLeft(ref selectionStart, ref selectionLenght);
                    break;

                case Keys.Delete:
                    m_fieldEditionHelper.Delete(ref selectionStart, ref selectionLenght);
                    break;

                case Keys.Back:
                    m_fieldEditionHelper.Backspace(ref selectionStart, ref selectionLenght);
                    break;

                // Up and Down do not change the value, but the refresh below still runs with the
                // unchanged selection.
                case Keys.Up:
                    break;

                case Keys.Down:
                    break;

                // Any other key, digits included, goes to AddNumericKey.
                default:
                    m_fieldEditionHelper.AddNumericKey(key, ref selectionStart, ref selectionLenght);
                    break;
            }

            m_editionControl.Text = MaskTree.GetString();
            m_editionControl.SetSelectionState(selectionStart, selectionLenght);
        }

        /// <summary>
        /// This handler never inserts the typed character; only 'a' and 'p' in US format have an
        /// effect.
        /// </summary>
        private void EditionControlNormalKeyPressed(char keyChar, int selectionStart, int selectionLenght)
        {
            string value = string.Empty; //holder for converted string results

            // For formats other than US, the switch tests '\0', so no case matches and only the
            // refresh runs. The cases are lower-case only, so 'A' and 'P' change nothing.
            switch (m_timeFormatType == TimeFormatType.US ? keyChar : '\0')
            {
                case 'a':
                    // For example, "10:15:00 PM" becomes "10:15:00 AM", and that string is then
                    // set under the AM mask.
                    value = MaskTree.GetString().Replace("PM", "AM"); //work with (replace) existing input string
                    MaskTree.MaskString = MaskStrings.TimeHourMinutesSecondsMaskUSAam;
                    MaskTree.SetString(value);
                    break;
                case 'p':
                    value = MaskTree.GetString().Replace("AM", "PM");
                    MaskTree.MaskString = MaskStrings.TimeHourMinutesSecondsMaskUSApm;
                    MaskTree.SetString(value);
                    break;
            }

            // This runs for every character, so the text and selection are always rewritten, even
            // when nothing changed.
            m_editionControl.Text = MaskTree.GetString();
            m_editionControl.SetSelectionState(selectionStart, selectionLenght);
        }

        /// <summary>
        /// Leaves a caret with no selection at the position the helper advanced to.
        /// </summary>
        private void CharacterSelectionHelperAutoAdvanceCursor(int newCursorPosition)
        {
            m_editionControl.SetSelectionState(newCursorPosition, 0);
        }
    }
}
