/*
 * Lets the user edit an AU number as dot-separated numeric fields, one per position level from E
 * down to A, and keeps that text in step with the settings' SonetSdhHoPositionUtil. The mask text
 * is rebuilt from the position container. The container also supplies per-field minimum and
 * maximum arrays, which the spinner and the range display use. Each key press goes through the
 * edition, spinner or selection helper, which changes MaskTree and the selection; the text is then
 * parsed back into the position util, field validity flags are set, and the control's text and
 * selection are redrawn. BinaryStringConverterHelper replaces a run of bits inside an integer by
 * working on its padded binary string.
 */
using System;
using System.Windows.Forms;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework.TextInput;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    /// <summary>
    /// Presenter whose field count follows the settings' AuNaming, from five fields for EDCBA down
    /// to one for A.
    /// </summary>
    internal class AuNumberEditionControlPresenter : EditionControlPresenter
    {
        #region Construction

        /// <summary>
        /// The order of steps matters: the settings field must be stored before
        /// UpdateMaskTreeUsingHoPositionUtil reads it, and the mask text must be built before the
        /// selection helper copies it and before field 0 is selected and its range shown.
        /// </summary>
        public AuNumberEditionControlPresenter(MaskTree maskTree, AuNumberEditionControl editionControl, IRangeAndStepInputInformationControl rangeAndStepInputInformationControl, IAuNumberTextInputSettings auNumberInputSettings)
            : base(maskTree, editionControl, auNumberInputSettings)
        {
            Guard.ThrowIfParamNull(editionControl, "editionControl");
            Guard.ThrowIfParamNull(rangeAndStepInputInformationControl, "rangeAndStepInputInformationControl");
            Guard.ThrowIfParamNull(auNumberInputSettings, "s1ByteInputSettings");

            m_editionControl = editionControl;
            m_auNumberTextInputSettings = auNumberInputSettings;
            m_rangeAndStepInputInformationControl = rangeAndStepInputInformationControl;
                        UpdateMaskTreeUsingHoPositionUtil();
            m_fieldValueSelectionHelper = new FieldValueSelectionHelper(maskTree.GetString(), '.');
            m_fieldEditionHelper = new FieldEditionHelper(MaskTree,
                                                          KeypadMap.Numeric,
                                                          true);
            editionControl.AuNamingToUse=m_auNumberTextInputSettings.AuNaming;
            editionControl.Text = MaskTree.GetString();
            editionControl.TitleLabelText = auNumberInputSettings.TextInputValueCaption;

            int selectionStart, selectionLenght;
            // Starts with field 0, the leftmost and highest level present, selected.
            m_fieldValueSelectionHelper.SelectField(0, out selectionStart, out selectionLenght);
            editionControl.SetSelectionState(selectionStart, selectionLenght);

            RegisterToControlEvents();
            SetRangeInputInformation(0);
        }

        /// <summary>
        /// Builds the per-field limit arrays in the same left-to-right order as the mask text, so
        /// index 0 is the highest level present; for DCBA, index 0 holds D's limits and index 3
        /// holds A's.
        /// </summary>
        private void GetMinMaxValues(out long[] minValues, out long[] maxValues)
        {
            var auNumber = m_auNumberTextInputSettings.SonetSdhHoPositionUtil;
            var EDValue = auNumber.PositionContainer.EValue;
            var DValue = auNumber.PositionContainer.DValue;
            var CValue = auNumber.PositionContainer.CValue;
            var BValue = auNumber.PositionContainer.BValue;
            var AValue = auNumber.PositionContainer.AValue;
            AuNaming auNaming = m_auNumberTextInputSettings.AuNaming;

            switch (auNaming)
            {
                case AuNaming.EDCBA:
                    minValues = new long[] { EDValue.Min, DValue.Min, CValue.Min, BValue.Min, AValue.Min };
                    maxValues = new long[] { EDValue.Max, DValue.Max, CValue.Max, BValue.Max, AValue.Max };
                    break;
                case AuNaming.DCBA:
                    minValues = new long[] { DValue.Min, CValue.Min, BValue.Min, AValue.Min };
                    maxValues = new long[] { DValue.Max, CValue.Max, BValue.Max, AValue.Max };
                    break;
                case AuNaming.CBA:
                    minValues = new long[] { CValue.Min, BValue.Min, AValue.Min };
                    maxValues = new long[] {CValue.Max, BValue.Max, AValue.Max };
                    break;
                case AuNaming.BA:
                    minValues = new long[] { BValue.Min, AValue.Min };
                    maxValues = new long[] {  BValue.Max, AValue.Max };
                    break;
                case AuNaming.A:
                    minValues = new long[] {AValue.Min};
                    maxValues = new long[] {AValue.Max};
                    break;
                default:
                    // Out parameters must be assigned on every path that can return, so the arrays
                    // are filled before Guard.Throw reports the unknown naming.
                    minValues = new long[] {AValue.Min};
                    maxValues = new long[] {AValue.Max};
                    Guard.Throw(new ApplicationException("Invalid au naming case"));
                    break;
            }
        }

        /// <summary>
        /// A level is printed only when its state is not Unavailable, and a dot is placed only between
        /// two printed neighbours. With D, C and A shown and B not, the result is "4.2" followed
        /// directly by the A digits with no dot between them.
        /// </summary>
        private void UpdateMaskTreeUsingHoPositionUtil()
        {
            var auNumber = m_auNumberTextInputSettings.SonetSdhHoPositionUtil;
           
            var EDValue = auNumber.PositionContainer.EValue;
            var DValue = auNumber.PositionContainer.DValue;
            var CValue = auNumber.PositionContainer.CValue;
            var BValue = auNumber.PositionContainer.BValue;
            var AValue = auNumber.PositionContainer.AValue;
          
            var number = string.Format("{0}{1}{2}{3}{4}{5}{6}{7}{8}",
                               (EDValue.State != DataState.Unavailable) ? EDValue.Value.ToString() : "",
                               (DValue.State != DataState.Unavailable &&
                                EDValue.State != DataState.Unavailable) ? "." : "",
                               (DValue.State != DataState.Unavailable) ? DValue.Value.ToString() : "",
                               (CValue.State != DataState.Unavailable &&
                                DValue.State != DataState.Unavailable) ? "." : "",
                               (CValue.State != DataState.Unavailable) ? CValue.Value.ToString() : "",
                               (BValue.State != DataState.Unavailable &&
                                CValue.State != DataState.Unavailable) ? "." : "",
                               (BValue.State != DataState.Unavailable) ? BValue.Value.ToString() : "",
                               (AValue.State != DataState.Unavailable &&
                                BValue.State != DataState.Unavailable) ? "." : "",
                               (AValue.State != DataState.Unavailable) ? AValue.Value.ToString() : ""
                             );
            // Field widths can change when this text replaces what was typed, which is why the
            // special-key handler reselects the current field by index afterwards.
            MaskTree.SetString(number);

            // The limits and the spinner are rebuilt on every call, so the spinner works on the
            // current MaskTree with the limits just read; field indexes into these arrays assume
            // the printed fields line up with the AuNaming order.
            GetMinMaxValues(out m_minValues,out m_maxValues);
            m_fieldValueSpinnerHelper = new FieldValueSpinnerHelper(MaskTree, '.', m_minValues,m_maxValues);
        }

        private void UpdateHoPositionUtilUsingMaskTree(int currentFieldIndex)
        {
            var auNumber = m_auNumberTextInputSettings.SonetSdhHoPositionUtil;
            var strings = MaskTree.GetString().Split('.');
            try
            {
                //we convert the maskstring chid containers be edited  
                switch (m_auNumberTextInputSettings.AuNaming)
                {
                    case AuNaming.EDCBA:
                        auNumber.EValue = uint.Parse(strings[0]);
                        auNumber.DValue = uint.Parse(strings[1]);
                        auNumber.CValue = uint.Parse(strings[2]);
                        auNumber.BValue = uint.Parse(strings[3]);
                        auNumber.AValue = uint.Parse(strings[4]);
                        break;
                    case AuNaming.DCBA:
                        auNumber.DValue = uint.Parse(strings[0]);
                        auNumber.CValue = uint.Parse(strings[1]);
                        auNumber.BValue = uint.Parse(strings[2]);
                        auNumber.AValue = uint.Parse(strings[3]);
                        break;
                    case AuNaming.CBA:
                        auNumber.CValue = uint.Parse(strings[0]);
                        auNumber.BValue = uint.Parse(strings[1]);
                        auNumber.AValue = uint.Parse(strings[2]);
                        break;
                    case AuNaming.BA:
                        auNumber.BValue = uint.Parse(strings[0]);
                        auNumber.AValue = uint.Parse(strings[1]);
                        break;
                    case AuNaming.A:
                        auNumber.AValue = uint.Parse(strings[0]);
                        break;
                    default:
                        throw new ArgumentOutOfRangeException();
                }
               
                //Since the uir1bit position can be resend if they fit in condition we set all position in valid state  
                for (var i = 0; i< strings.Length; i++)
                {
                    m_editionControl.SetFieldValidState(i, true);
                }
                
                // Regenerates the text, limits and spinner from the util so the display shows what
                // it accepted.
                UpdateMaskTreeUsingHoPositionUtil();
            }
            catch (NonFatalArgumentOutOfRangeException)
            {
                // The util rejected the value: the field under the caret is flagged invalid and
                // MaskTree keeps the typed text, so the spinner and limits stay as they were.
                m_editionControl.SetFieldValidState(currentFieldIndex, false);
            }
            catch (NonFatalArgumentException)
            {
                // Handled the same way as an out-of-range value.
                m_editionControl.SetFieldValidState(currentFieldIndex, false);
            }
            catch (NonFatalInvalidOperationException)
            {
                // If there is a problem with the J0 Positions, just reset the mask string and set
                // the position valid
                m_editionControl.SetFieldValidState(currentFieldIndex, true);
                UpdateMaskTreeUsingHoPositionUtil();
            }
            catch (FormatException)//when a field is left empty
            {
                m_editionControl.SetFieldValidState(currentFieldIndex, false);
            }
        }


        #endregion

        #region Private Methods Definition
        /// <summary>
        /// All three handlers end by writing MaskTree back to the control and restoring the
        /// selection.
        /// </summary>
        private void RegisterToControlEvents()
        {
            m_editionControl.SpecialKeyPress += IpAddressEditionControlSpecialKeyPressed;
            m_editionControl.NormalKeyPress += m_editionControl_NormalKeyPress;
            m_editionControl.FieldFocusChanged += m_editionControl_FieldFocusChanged;
        }

        /// <summary>
        /// Typed characters go through the edition helper, which edits MaskTree and moves the
        /// selection; unlike special keys, this path does not reselect the whole field, update the
        /// range display or auto-jump.
        /// </summary>
        private void m_editionControl_NormalKeyPress(char character, int selectionStart, int selectionLenght)
        {
            m_fieldEditionHelper.AddNormalCharacter(character, ref selectionStart, ref selectionLenght);
            UpdateHoPositionUtilUsingMaskTree(GetCurrentFieldIndex(selectionStart));
            // The selection helper holds its own copy of the text, so it has to be refreshed after
            // any change to MaskTree.
            m_fieldValueSelectionHelper.TextValue = MaskTree.GetString();
            m_editionControl.Text = MaskTree.GetString();
            m_editionControl.SetSelectionState(selectionStart, selectionLenght);
        }

        /// <summary>
        /// Handles navigation, spin, delete and backspace keys; any other key is handed to
        /// AddNumericKey.
        /// </summary>
        private void IpAddressEditionControlSpecialKeyPressed(Keys key, int selectionStart, int selectionLenght)
        {
            int currentFieldIndex;
            switch (key)
            {
                case Keys.Up:
                    SetNextValueUp(ref selectionStart, ref selectionLenght);
                    break;
                case Keys.Down:
                    SetNextValueDown(ref selectionStart, ref selectionLenght);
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
                default:
                    m_fieldEditionHelper.AddNumericKey(key, ref selectionStart, ref selectionLenght);
                    break;
            }

            // The field index is taken before the util update because that update can rewrite the
            // text; the field is then reselected by index so the selection covers the whole field
            // in the new text.
            currentFieldIndex = GetCurrentFieldIndex(selectionStart);
            UpdateHoPositionUtilUsingMaskTree(GetCurrentFieldIndex(selectionStart));
            m_fieldValueSelectionHelper.TextValue = MaskTree.GetString();
            m_fieldValueSelectionHelper.SelectField(currentFieldIndex, out selectionStart, out selectionLenght);
            // The range display follows the field that now holds the selection.
            SetRangeInputInformation(GetCurrentFieldIndex(selectionStart));
            m_fieldValueSelectionHelper.TextValue = MaskTree.GetString();

            // Back and Left never auto-jump, so deleting or moving leftwards does not push the
            // selection into the next field.
            switch (key)
            {
                case Keys.Back:
                case Keys.Left:
                    break;
                default:
                    AutoJumpToNextField(ref selectionStart, ref selectionLenght);
                    break;
            }

            m_editionControl.Text = MaskTree.GetString();

            m_editionControl.SetSelectionState(selectionStart, selectionLenght);
           
        }

        /// <summary>
        /// The index must be valid for m_minValues and m_maxValues, which hold one entry per field
        /// for the current AuNaming; no step is shown for these fields.
        /// </summary>
        private void SetRangeInputInformation(int currentFieldIndex)
        {
            m_rangeAndStepInputInformationControl.StepIsVisible = false;
            m_rangeAndStepInputInformationControl.MinValue = m_minValues[currentFieldIndex].ToString();
            m_rangeAndStepInputInformationControl.MaxValue = m_maxValues[currentFieldIndex].ToString();
        }

        /// <summary>
        /// The spinner was built over MaskTree with the current limits, so it edits MaskTree
        /// directly; the key handler then parses the result back into the util.
        /// </summary>
        private void SetNextValueUp(ref int selectionStart,ref int selectionLength)
        {
            m_fieldValueSpinnerHelper.Increment(ref selectionStart,ref selectionLength);
        }

        private void SetNextValueDown(ref int selectionStart, ref int selectionLength)
        {
            m_fieldValueSpinnerHelper.Decrement( ref selectionStart,  ref selectionLength);
        }

        /// <summary>
        /// Moves on only when there is a caret rather than a selection, the current field holds
        /// exactly one character, and the character at the caret is a dot. With text "4.2.1" and
        /// the caret at 1, field "4" has length 1 and text[1] is '.', so the next field is
        /// selected.
        /// </summary>
        private void AutoJumpToNextField(ref int selectionStart, ref int selectionLength)
        {
            if (selectionLength == 0)
            {
                var textValue = MaskTree.GetString();
                var currentFieldValue = GetCurrentField(selectionStart);
                if (currentFieldValue.Length == 1)
                {
                    var indexAfterCurrentField = selectionStart;
                    if (indexAfterCurrentField < textValue.Length)
                    {
                        var valueAfterField = textValue[indexAfterCurrentField];
                        if (valueAfterField == '.')
                            m_fieldValueSelectionHelper.SelectNextFieldOnRight(selectionStart, out selectionStart,
                                                                               out  selectionLength);
                    }
                }
            }
        }

        /// <summary>
        /// A caret on the end of a field, just before its dot, counts as that field. For "12.3.45"
        /// the first field ends at 2 and the second starts at 3, so caret 2 returns "12" and caret
        /// 3 returns "3"; a position past the end returns an empty string.
        /// </summary>
        private string GetCurrentField(int selectionStart)
        {
            var textValue = MaskTree.GetString();
            var fields = textValue.Split('.');
            var currentField = string.Empty;
            var currentFieldStart = 0;
            foreach (var field in fields)
            {
                currentFieldStart += field.Length;
                if (selectionStart <= currentFieldStart)
                {
                    currentField = field;
                    break;
                }
                currentFieldStart++;
            }
            return currentField;
        }

        /// <summary>
        /// Same walk as GetCurrentField but returns the field's index: for "12.3.45", caret 2 gives
        /// 0, caret 3 gives 1 and caret 7 gives 2; a position past the end yields the number of
        /// fields.
        /// </summary>
        private int GetCurrentFieldIndex(int selectionStart)
        {
            var textValue = MaskTree.GetString();
            var fields = textValue.Split('.');
            var currentFieldEnd = 0;
            var index = 0;
            foreach (var field in fields)
            {
                currentFieldEnd += field.Length;
                if (selectionStart <= currentFieldEnd)
                {
                    break;
                }
                currentFieldEnd++;
                index++;
            }
            return index;
        }

        /// <summary>
        /// When the base does not wrap, a fully selected field hands over to the next field on the
        /// right; otherwise the caret moves one character right and a one-character selection is
        /// kept. When the base reports a wrap, the next field on the right is selected directly.
        /// </summary>
        protected override bool MoveRight(ref int selectionStart, ref int selectionLenght)
        {
            var mustWrap = base.MoveRight(ref selectionStart, ref selectionLenght);
            if (!mustWrap)
            {
                // The helper's copy of the text must match MaskTree before it judges whether a
                // whole field is selected.
                m_fieldValueSelectionHelper.TextValue = MaskTree.GetString();
                if (m_fieldValueSelectionHelper.IsFieldFullySelected(selectionStart, selectionLenght))
                {
                    m_fieldValueSelectionHelper.SelectNextFieldOnRight(selectionStart, out selectionStart,
                                                                       out  selectionLenght);
                }
                else
                {
                    m_fieldEditionHelper.MoveRight(ref selectionStart, ref selectionLenght);
                    selectionLenght = 1;
                }
            }
            else
            {
                m_fieldValueSelectionHelper.SelectNextFieldOnRight(selectionStart, out selectionStart,
                                                                   out  selectionLenght);
            }
            return mustWrap;
        }

        /// <summary>
        /// Mirror of MoveRight, moving towards the field on the left.
        /// </summary>
        protected override bool MoveLeft(ref int selectionStart, ref int selectionLenght)
        {
            var mustWrap = base.MoveLeft(ref selectionStart, ref selectionLenght);
            if (!mustWrap)
            {
                m_fieldValueSelectionHelper.TextValue = MaskTree.GetString();
                if (m_fieldValueSelectionHelper.IsFieldFullySelected(selectionStart, selectionLenght))
                {
                    m_fieldValueSelectionHelper.SelectNextFieldOnLeft(selectionStart, out selectionStart,
                                                                      out  selectionLenght);
                }
                else
                {
                    m_fieldEditionHelper.MoveLeft(ref selectionStart, ref selectionLenght);
                    selectionLenght = 1;
                }
            }
            else
            {
                m_fieldValueSelectionHelper.SelectNextFieldOnLeft(selectionStart,out selectionStart, out selectionLenght);
            }
            return mustWrap;
        }

        #endregion

        #region private field


        private readonly FieldValueSelectionHelper m_fieldValueSelectionHelper;
        private readonly FieldEditionHelper m_fieldEditionHelper;
        /// <summary>
        /// Replaced by UpdateMaskTreeUsingHoPositionUtil each time the text and limits are
        /// regenerated, hence not readonly.
        /// </summary>
        private FieldValueSpinnerHelper m_fieldValueSpinnerHelper;
        private readonly IAuNumberTextInputSettings m_auNumberTextInputSettings;
        private readonly AuNumberEditionControl m_editionControl;
        private readonly IRangeAndStepInputInformationControl m_rangeAndStepInputInformationControl;
        /// <summary>
        /// One entry per mask field, left to right, filled by GetMinMaxValues and read by
        /// SetRangeInputInformation.
        /// </summary>
        private long[] m_minValues;
        private long[] m_maxValues;

        #endregion
        /// <summary>
        /// Choosing a field on the control selects all of it and shows its limits.
        /// </summary>
        private void m_editionControl_FieldFocusChanged(int fieldIndex)
        {
            int selectionStart, selectionLenght;
            m_fieldValueSelectionHelper.SelectField(fieldIndex, out selectionStart, out selectionLenght);
            m_editionControl.SetSelectionState(selectionStart, selectionLenght);
            SetRangeInputInformation(fieldIndex);
        }
    }
    /// <summary>
    /// Works on the binary text of a value, where position 0 is the most significant of
    /// totalBitsInOriginalValue bits.
    /// </summary>
    internal static class BinaryStringConverterHelper
    {
        /// <summary>
        /// Replaces bits startBitPosition..endBitPosition, inclusive and counted from the left,
        /// with valueToInsert padded to that width. With originalValue 0, 8 bits and valueToInsert
        /// 5 at 4..6, "00000000" loses three bits at 4 to give "00000", then "101" goes in at 4,
        /// giving "00001010", which is 10. The original must fit in the total width and
        /// valueToInsert in the slice width, since new string rejects a negative padding count.
        /// </summary>
        public static int ReplaceBitsInIntegerValue(int originalValue, int totalBitsInOriginalValue, int valueToInsert, int startBitPosition, int endBitPosition)
        {            
            var originalValueAsString = Convert.ToString(originalValue, 2);
            // Copy some variables for easy reference in the future.
            var totalLengthOfOriginalString = totalBitsInOriginalValue;
            // The range is inclusive, so 4..6 is three bits wide.
            var totalLengthOfValueToInsertString = endBitPosition - startBitPosition + 1;

            // Fill the original value with 0's to reach its size
            var differenceOfBits = totalLengthOfOriginalString - originalValueAsString.Length;
            originalValueAsString = originalValueAsString.Insert(0, new string('0', differenceOfBits));

            // Same thing for the value to insert, but filling it to the missing correct amount of zeros.
            var valueToInsertAsString = Convert.ToString(valueToInsert, 2);
            differenceOfBits = totalLengthOfValueToInsertString - valueToInsertAsString.Length;
            valueToInsertAsString = valueToInsertAsString.Insert(0, new string('0', differenceOfBits));

            // Erase the section between start and end.
            originalValueAsString = originalValueAsString.Remove(startBitPosition, totalLengthOfValueToInsertString);

            // We now have exactly the same thing as totalLengthOfValueToInsertString - 
            // (endBitPosition - startBitPosition +1) free bits where we can begin inserting
            originalValueAsString = originalValueAsString.Insert(startBitPosition, valueToInsertAsString);

            // We now do the cast the other way around
            return Convert.ToInt32(originalValueAsString, 2);
        }
    }
}
