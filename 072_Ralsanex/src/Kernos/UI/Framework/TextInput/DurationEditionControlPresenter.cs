/*
 * Shows a colon-separated duration such as "12:34:56" in an edition control and turns key presses
 * into edits of the shared MaskTree. The constructor builds three helpers over that same MaskTree:
 * a spinner with per-field bounds chosen by the duration format, a selection helper that finds
 * field boundaries, and an edition helper for character entry. It then shows the mask text with
 * the first field selected and subscribes to the control's key events. Each handler changes the
 * MaskTree through a helper, copies MaskTree.GetString() back to the control and reapplies the
 * selection. The selection helper keeps its own copy of the text, so its TextValue is refreshed
 * before it is queried.
 */
using System.Windows.Forms;
using Ralsanex.Kernos.Windows.Controls;
using System;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Kernos.UI.Framework.TextInput
{
    internal class DurationEditionControlPresenter : EditionControlPresenter
    {
            /// <summary>
            /// Constructor
            /// </summary>
            public DurationEditionControlPresenter(MaskTree maskTree, DurationFormatType durationFormatType, DurationEditionControl editionControl, IMaskRangeTextInputSettings MaskRangeTextInputSettings, KeypadMap keyPadMap)
                : base(maskTree, editionControl, MaskRangeTextInputSettings)
            {
                Guard.ThrowIfParamNull(editionControl, "editionControl");
                Guard.ThrowIfParamNull(MaskRangeTextInputSettings, "MaskRangeTextInputSettings");
                Guard.ThrowIfParamNull(keyPadMap, "keyPadMap");

                m_keypadMap = keyPadMap;
                m_durationFormatType = durationFormatType;
                m_durationEditionControl = editionControl;

                // This must run after m_durationFormatType is assigned, because the switch inside
                // reads that field to pick the field bounds.
                ConfigureValueSpinnerBasedOnDurationFormat();
                // The selection helper gets a snapshot of the current mask text. Later steps
                // refresh it through TextValue whenever the MaskTree changes.
                m_fieldValueSelectionHelper = new FieldValueSelectionHelper(maskTree.GetString(), FieldDelimiter);
                m_fieldEditionHelper = new FieldEditionHelper(this.MaskTree, keyPadMap, true);
                // When the edition helper advances the cursor by itself, the control's selection
                // collapses to a caret at the new position.
                m_fieldEditionHelper.AutoAdvanceCursor += new FieldEditionHelper.AutoAdvanceCursorEventHandler(CharacterSelectionHelperAutoAdvanceCursor);

                editionControl.Text = this.MaskTree.GetString();
				int newSelectionStart;
				int newSelectionLength;
                // Highlights the whole first field, so the control opens with that field selected.
                m_fieldValueSelectionHelper.SelectField(0, out newSelectionStart, out newSelectionLength);
                editionControl.SetSelectionState(newSelectionStart, newSelectionLength);

                // Events are subscribed last, after every helper the handlers use has been
                // assigned.
                RegisterToControlEvents();
            }

            private void ConfigureValueSpinnerBasedOnDurationFormat()
            {
                // Bounds are listed per field from left to right. For example, DurationDhms allows
                // days 0-99, hours 0-23, and minutes and seconds 0-59.
                switch (m_durationFormatType)
                {
                    case DurationFormatType.DurationDhms:
                        // FieldFormat pads each spun value to two digits, so 5 is written as "05".
                        m_fieldValueSpinnerHelper = new FieldValueSpinnerHelper(this.MaskTree, FieldDelimiter,
                            new long[] { 0, 0, 0, 0 },
                            new long[] { 99, 23, 59, 59 }, FieldFormat);
                        break;
                    case DurationFormatType.DurationHms:
                        m_fieldValueSpinnerHelper = new FieldValueSpinnerHelper(this.MaskTree, FieldDelimiter,
                            new long[] { 0, 0, 0 },
                            new long[] { 99, 59, 59 }, FieldFormat);
                        break;
                    case DurationFormatType.DurationHm:
                        m_fieldValueSpinnerHelper = new FieldValueSpinnerHelper(this.MaskTree, FieldDelimiter,
                            new long[] { 0, 0 },
                            new long[] { 99, 59 }, FieldFormat);
                        break;
                    // DurationMs has two fields like DurationHm, but its first field is capped at
                    // 59 instead of 99.
                    case DurationFormatType.DurationMs:
                        m_fieldValueSpinnerHelper = new FieldValueSpinnerHelper(this.MaskTree, FieldDelimiter,
                            new long[] { 0, 0 },
                            new long[] { 59, 59 }, FieldFormat);
                        break;
                }
            }

            private void RegisterToControlEvents()
            {
                m_durationEditionControl.SpecialKeyPress += new EditionControlSpecialKeyPress(IpAddressEditionControlSpecialKeyPressed);
                m_durationEditionControl.NormalKeyPress += new EditionControlNormalKeyPress(m_ipAddressEditionControl_NormalKeyPress);
            }

            /// <summary>
            /// A typed character is inserted through the edition helper, which updates the
            /// selection by reference. This path neither refreshes the selection helper nor runs
            /// the automatic jump to the next field.
            /// </summary>
            private void m_ipAddressEditionControl_NormalKeyPress(char character, int selectionStart, int selectionLenght)
            {
                m_fieldEditionHelper.AddNormalCharacter(character, ref selectionStart, ref selectionLenght);

                m_durationEditionControl.Text = this.MaskTree.GetString();

                m_durationEditionControl.SetSelectionState(selectionStart, selectionLenght);
            }

            private void IpAddressEditionControlSpecialKeyPressed(Keys key, int selectionStart, int selectionLenght)
            {
                switch (key)
                {
                    case Keys.Up:
                        m_fieldValueSpinnerHelper.Increment(ref selectionStart, ref selectionLenght);
                        break;
                    case Keys.Down:
                        m_fieldValueSpinnerHelper.Decrement(ref selectionStart, ref selectionLenght);
                        break;
                    case Keys.Right:
                        // If the base class reports that it handled the move, the handler returns
                        // at once and leaves the control's text and selection as they were.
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
                    // Any key not matched above is passed to AddNumericKey.
                    default:
                        m_fieldEditionHelper.AddNumericKey(key, ref selectionStart, ref selectionLenght);
                        break;
                }

                // The selection helper's text copy is brought up to date here, so
                // AutoJumpToNextField and later moves see the edited value.
                m_fieldValueSelectionHelper.TextValue = this.MaskTree.GetString();

                // If the new character inserted completed the input on this field, move to the next
                // field automatically
                switch (key)
                {
                    // Back and Left skip the automatic jump. Every other key that reaches this
                    // point, including Up, Down, Right and Delete, can move the cursor on to the
                    // next field.
                    case Keys.Back:
                        break;
                    case Keys.Left:
                        break;
                    default:
                        AutoJumpToNextField(ref selectionStart, ref selectionLenght);
                        break;
                }

                m_durationEditionControl.Text = this.MaskTree.GetString();

                m_durationEditionControl.SetSelectionState(selectionStart, selectionLenght);
            }

            /// <summary>
            /// A jump happens only for a caret (length 0) whose field has exactly two characters
            /// and whose position holds the delimiter. For example, in "12:34:56" a caret at 2 sees
            /// field "12" with ':' at index 2, so the next field is selected. A caret at 8 is past
            /// the end, so it stays.
            /// </summary>
            private void AutoJumpToNextField(ref int selectionStart, ref int selectionLength)
            {
                // When the cursor is set at the first character of a field and this field is fully input
                // the cursor must jump automatically to the next field, the first character of the right
                // field 
                if (selectionLength == 0)
                {
                    string text = this.MaskTree.GetString();
                    string currentField = GetCurrentField(selectionStart);
                    if (currentField.Length == 2)
                    {
                        int i = selectionStart;
                        if (i < text.Length)
                        {
                            if (text[i] == FieldDelimiter)
                            {
                                m_fieldValueSelectionHelper.SelectNextFieldOnRight(selectionStart, out selectionStart, out selectionLength);
                            }
                        }
                    }
                }
            }

            /// <summary>
            /// Adds up field lengths plus one per delimiter and returns the first field whose end
            /// index is at or beyond selectionStart. In "12:34:56", start 2 gives "12" and start 3
            /// gives "34". A start beyond the text gives an empty string.
            /// </summary>
            private string GetCurrentField(int selectionStart)
            {
                string text = this.MaskTree.GetString();
                string workString = text;
                string[] fields = workString.Split(FieldDelimiter);
                string fieldValue = string.Empty;
                int i = 0;
                foreach (string field in fields)
                {
                    i += field.Length;
                    // A caret sitting right before a ':' still counts as inside the field on its
                    // left.
                    if (selectionStart <= i)
                    {
                        fieldValue = field;
                        break;
                    }
                    
                    // Adds for the ':' position
                    i++;
                }
                return fieldValue;
            }
            

            protected override void EditionControlPresetEntrySelection(string value)
            {
                // Adjust format for DurationFormatType.DurationMs
                if (m_durationFormatType == DurationFormatType.DurationMs)
                {
                    // Every lowercase "d" is removed from the preset before it is applied, and
                    // only for this format.
                    value = value.Replace("d", "");
                }

                // If the MaskTree rejects the value, an exception is thrown and the control and
                // selection helper are left as they were.
                if (MaskTree.SetString(value))
                {
                    m_durationEditionControl.Text = value;

                    m_fieldValueSelectionHelper.TextValue = value;

                    int newSelectionStart;
                    int newSelectionLength;
                    m_fieldValueSelectionHelper.SelectField(0, out newSelectionStart, out newSelectionLength);
                    m_durationEditionControl.SetSelectionState(newSelectionStart, newSelectionLength);
                }
                else
                {
                    throw new ApplicationException("Preset entry does not fit in specified mask.");
                }
            }


            protected override bool MoveRight(ref int selectionStart, ref int selectionLenght)
            {
                bool returnFlag = base.MoveRight(ref selectionStart, ref selectionLenght);
                if (!returnFlag)
                {
                    m_fieldValueSelectionHelper.TextValue = this.MaskTree.GetString();
                    // A fully selected field jumps the selection to the neighbouring field.
                    // Otherwise the caret moves one character and that single character is
                    // highlighted.
                    if (m_fieldValueSelectionHelper.IsFieldFullySelected(selectionStart, selectionLenght))

                    {
                        m_fieldValueSelectionHelper.SelectNextFieldOnRight(selectionStart, out selectionStart, out selectionLenght);
                    }
                    else
                    {
                        m_fieldEditionHelper.MoveRight(ref selectionStart, ref selectionLenght);
                        // The length is forced to 1 whatever the helper returned, so exactly one
                        // character stays selected.
                        selectionLenght = 1;
                    }
                }
                // The base result is returned as is. When it is false, the caller goes on to
                // rewrite the text and selection.
                return returnFlag;
            }

            protected override bool MoveLeft(ref int selectionStart, ref int selectionLenght)
            {
                bool returnFlag = base.MoveLeft(ref selectionStart, ref selectionLenght);
                if (!returnFlag)
                {
                    m_fieldValueSelectionHelper.TextValue = this.MaskTree.GetString();
                    if (m_fieldValueSelectionHelper.IsFieldFullySelected(selectionStart, selectionLenght))

                    {
                        // Mirrors MoveRight: a fully selected field moves the selection to the
                        // field on the left.
                        m_fieldValueSelectionHelper.SelectNextFieldOnLeft(selectionStart, out selectionStart, out selectionLenght);
                    }
                    else
                    {
                        m_fieldEditionHelper.MoveLeft(ref selectionStart, ref selectionLenght);
                        selectionLenght = 1;
                    }
                }
                return returnFlag;
            }

            private void CharacterSelectionHelperAutoAdvanceCursor(int newCursorPosition)
            {
                m_durationEditionControl.SetSelectionState(newCursorPosition, 0);
            }

            // Data members
            private const char FieldDelimiter = ':';
            private const string FieldFormat = "{0:00}";

            private DurationEditionControl m_durationEditionControl;

            /// <summary>
            /// Unset if the duration format is none of the four handled in
            /// ConfigureValueSpinnerBasedOnDurationFormat.
            /// </summary>
            private FieldValueSpinnerHelper m_fieldValueSpinnerHelper;
            private FieldValueSelectionHelper m_fieldValueSelectionHelper;

            private FieldEditionHelper m_fieldEditionHelper;
            private KeypadMap m_keypadMap;

            /// <summary>
            /// Chooses the spinner bounds and whether "d" is removed from preset entries.
            /// </summary>
            private DurationFormatType m_durationFormatType;
    }
}
