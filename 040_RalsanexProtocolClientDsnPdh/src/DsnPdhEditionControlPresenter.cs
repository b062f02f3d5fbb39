/*
 * Drives a dot-separated numeric edit control for entering a DSN/PDH position. It keeps three
 * things in step: the mask text, the position util held by the text input settings, and the
 * min/max hint for the focused field. At construction the mask text is built from the position
 * util, and that same step rebuilds the per-field bounds and the spinner helper. The control is
 * then filled, field 0 is selected and the control events are hooked. On each key the text is
 * parsed back into the util field by field for the current mapping, and the control's fields are
 * flagged valid or invalid. When parsing succeeds, the mask is rebuilt from the util, so the text
 * shows what the util accepted.
 */
using System;
using System.Windows.Forms;
using Ralsanex.Kernos.UI.Framework.TextInput;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    internal class DsnPdhEditionControlPresenter : EditionControlPresenter
    {
        private readonly IDsnPdhTextInputSettings m_DsnPdhTextInputSettings;
        private readonly DsnPdhEditionControl m_editionControl;
        private readonly IRangeAndStepInputInformationControl m_rangeAndStepInputInformationControl;
        /// <summary>
        /// Not readonly because every mask rebuild replaces it with a helper built from the new min
        /// and max arrays.
        /// </summary>
        private FieldValueSpinnerHelper m_fieldValueSpinnerHelper;
        private readonly FieldValueSelectionHelper m_fieldValueSelectionHelper;
        private readonly FieldEditionHelper m_fieldEditionHelper;
        /// <summary>
        /// Lower bound for each dot-separated field, in the order the fields appear in the mask
        /// text. GetMinMaxValues fills it, and SetRangeInputInformation reads it by field index.
        /// </summary>
        private long[] m_minValues;
        /// <summary>
        /// Upper bounds, indexed the same way as m_minValues.
        /// </summary>
        private long[] m_maxValues;

        public DsnPdhEditionControlPresenter(MaskTree maskTree, DsnPdhEditionControl editionControl, IRangeAndStepInputInformationControl rangeAndStepInputInformationControl, IDsnPdhTextInputSettings DsnPdhInputSettings)
            : base(maskTree, editionControl,  DsnPdhInputSettings)
        {
            Guard.ThrowIfParamNull(editionControl, "editionControl");
            Guard.ThrowIfParamNull(rangeAndStepInputInformationControl, "rangeAndStepInputInformationControl");
            Guard.ThrowIfParamNull(DsnPdhInputSettings, "s1ByteInputSettings");
            m_editionControl = editionControl;
            m_DsnPdhTextInputSettings = DsnPdhInputSettings;
            m_rangeAndStepInputInformationControl = rangeAndStepInputInformationControl;
            // Has to run before the selection helper is built and before
            // SetRangeInputInformation(0). It writes the mask text and fills m_minValues and
            // m_maxValues, which would still be null when field 0 is looked up.
            UpdateMaskTreeUsingHoPositionUtil();
            // The selection helper receives the text as a value here; later code refreshes it
            // through TextValue whenever it selects fields after an edit.
            m_fieldValueSelectionHelper = new FieldValueSelectionHelper(maskTree.GetString(), '.');
            m_fieldEditionHelper = new FieldEditionHelper(MaskTree, KeypadMap.Numeric, true);
            editionControl.DsnPdhMappingToUse = m_DsnPdhTextInputSettings.DsnPdhPositionUtil.PositionContainer.Mapping.Value;
            editionControl.Text = MaskTree.GetString();
            editionControl.TitleLabelText = DsnPdhInputSettings.TextInputValueCaption;
            int selectionStart;
            int selectionLenght;
            // The control starts with field 0 selected, and the range hint below is shown for that
            // same field.
            m_fieldValueSelectionHelper.SelectField(0, out selectionStart, out selectionLenght);
            editionControl.SetSelectionState(selectionStart, selectionLenght);
            // Handlers are attached last, once the text, the selection and the arrays they read
            // are in place.
            RegisterToControlEvents();
            SetRangeInputInformation(0);
        }

        /// <summary>
        /// Returns one min and one max per mask field, taken from the Min and Max of the container
        /// values that the mapping uses. For example, E3E2E1 has two fields, so minValues is {
        /// E2TimeSlotInE3.Min, E1TimeSlotInE2.Min }. That matches the two values
        /// UpdateHoPositionUtilUsingMaskTree parses for the same mapping.
        /// </summary>
        private void GetMinMaxValues(out long[] minValues, out long[] maxValues)
        {
            ITFDsnPdhPositionUtil l_u32SdhPosition = m_DsnPdhTextInputSettings.DsnPdhPositionUtil;
            var l_DsDs3       = l_u32SdhPosition.PositionContainer.Ds2NumberInDs3;
            var l_DsE1        = l_u32SdhPosition.PositionContainer.E1Ds1NumberInDs2;
            var l_E2InE3Ds2   = l_u32SdhPosition.PositionContainer.E3TimeSlotInE4;
            var l_E1InE3Ds2   = l_u32SdhPosition.PositionContainer.E2TimeSlotInE3;
            var l_Ds1InE1     = l_u32SdhPosition.PositionContainer.E1TimeSlotInE2;

            DsnPdhMapping l_enuMapping = m_DsnPdhTextInputSettings.DsnPdhPositionUtil.PositionContainer.Mapping.Value;

            switch (l_enuMapping)
            {
                case DsnPdhMapping.E2E1:
                    minValues = new long[] { l_Ds1InE1.Min };
                    maxValues = new long[] { l_Ds1InE1.Max };                    
                    break;
                case DsnPdhMapping.E3E2E1:
                    minValues = new long[] { l_E1InE3Ds2.Min, l_Ds1InE1.Min };
                    maxValues = new long[] { l_E1InE3Ds2.Max, l_Ds1InE1.Max };                    
                    break;
                case DsnPdhMapping.E4E3E2E1:
                    minValues = new long[] { l_E2InE3Ds2.Min, l_E1InE3Ds2.Min, l_Ds1InE1.Min };
                    maxValues = new long[] { l_E2InE3Ds2.Max, l_E1InE3Ds2.Max, l_Ds1InE1.Max };                    
                    break;

                case DsnPdhMapping.E4E3:
                    minValues = new long[] { l_E2InE3Ds2.Min };
                    maxValues = new long[] { l_E2InE3Ds2.Max };                    
                    break;
                    
                case DsnPdhMapping.E3E2:
                    minValues = new long[] { l_E1InE3Ds2.Min };
                    maxValues = new long[] { l_E1InE3Ds2.Max };                    
                    break;   
             
                // Ds3Ds1 and Ds3E1 share the same two fields and bounds: Ds2NumberInDs3 first,
                // then E1Ds1NumberInDs2.
                case DsnPdhMapping.Ds3Ds1:
                    minValues = new long[] { l_DsDs3.Min, l_DsE1.Min };
                    maxValues = new long[] { l_DsDs3.Max, l_DsE1.Max };                    
                    break;
                    
                case DsnPdhMapping.Ds3E1:
                    minValues = new long[] { l_DsDs3.Min, l_DsE1.Min };
                    maxValues = new long[] { l_DsDs3.Max, l_DsE1.Max };                    
                    break;
                    
                case DsnPdhMapping.E4E3E2:
                    minValues = new long[] { l_E2InE3Ds2.Min, l_E1InE3Ds2.Min };
                    maxValues = new long[] { l_E2InE3Ds2.Max, l_E1InE3Ds2.Max };                   
                    break;
                // Any other mapping fills three-field defaults and then goes through Guard.Throw
                // with an ApplicationException. The compiler cannot tell that Guard.Throw throws,
                // so both out parameters must be assigned before it.
                default:
                    minValues = new long[] { l_E2InE3Ds2.Min, l_E1InE3Ds2.Min, l_Ds1InE1.Min };
                    maxValues = new long[] { l_E2InE3Ds2.Max, l_E1InE3Ds2.Max, l_Ds1InE1.Max };
                    Guard.Throw(new ApplicationException("Mapping not supported by the virtual keyboard"));
                    break;
            }
            
        }

        /// <summary>
        /// Builds the mask text from five container values in a fixed order: E3TimeSlotInE4,
        /// E2TimeSlotInE3, E1TimeSlotInE2, Ds2NumberInDs3, E1Ds1NumberInDs2. Any value whose State
        /// is Unavailable is skipped, and a dot goes between two neighbours only when both are
        /// available. Example: if only E2TimeSlotInE3 = 3 and E1TimeSlotInE2 = 2 are available, the
        /// text is "3.2", with no leading or trailing dot.
        /// </summary>
        private void UpdateMaskTreeUsingHoPositionUtil()
        {
            var _SdhPositionUtil = m_DsnPdhTextInputSettings.DsnPdhPositionUtil;
            var l_DsDs3       = _SdhPositionUtil.PositionContainer.Ds2NumberInDs3;
            var l_DsE1        = _SdhPositionUtil.PositionContainer.E1Ds1NumberInDs2;
            var l_E2InE3Ds2   = _SdhPositionUtil.PositionContainer.E3TimeSlotInE4;
            var l_E1InE3Ds2   = _SdhPositionUtil.PositionContainer.E2TimeSlotInE3;
            var l_Ds1InE1     = _SdhPositionUtil.PositionContainer.E1TimeSlotInE2;

            MaskTree.SetString(string.Format(
                            "{0}{1}{2}{3}{4}{5}{6}{7}{8}",
                            l_E2InE3Ds2.State != Protocol.Instrument.DatabaseTypes.DataState.Unavailable   ? l_E2InE3Ds2.Value.ToString()        : ""       ,
                            l_E1InE3Ds2.State != Protocol.Instrument.DatabaseTypes.DataState.Unavailable && l_E2InE3Ds2.State != Protocol.Instrument.DatabaseTypes.DataState.Unavailable ? "." : ""       ,
                            l_E1InE3Ds2.State != Protocol.Instrument.DatabaseTypes.DataState.Unavailable    ? l_E1InE3Ds2.Value.ToString()        : ""       ,
                            l_Ds1InE1 .State  != Protocol.Instrument.DatabaseTypes.DataState.Unavailable && l_E1InE3Ds2.State != Protocol.Instrument.DatabaseTypes.DataState.Unavailable ? "." : ""       ,
                            l_Ds1InE1 .State  != Protocol.Instrument.DatabaseTypes.DataState.Unavailable    ? l_Ds1InE1 .Value.ToString()        : ""       ,
                            l_DsDs3   .State  != Protocol.Instrument.DatabaseTypes.DataState.Unavailable && l_Ds1InE1 .State  != Protocol.Instrument.DatabaseTypes.DataState.Unavailable ? "." : ""       ,
                            l_DsDs3   .State  != Protocol.Instrument.DatabaseTypes.DataState.Unavailable    ? l_DsDs3   .Value.ToString()        : ""       ,
                            l_DsE1    .State  != Protocol.Instrument.DatabaseTypes.DataState.Unavailable && l_DsDs3   .State  != Protocol.Instrument.DatabaseTypes.DataState.Unavailable ? "." : ""       ,
                            l_DsE1    .State  != Protocol.Instrument.DatabaseTypes.DataState.Unavailable    ? l_DsE1    .Value.ToString()        : ""       ));

            // The bounds and the spinner are rebuilt together with the text, so the spinner always
            // works on the current mask and its field count.
            GetMinMaxValues(out m_minValues, out m_maxValues);
            m_fieldValueSpinnerHelper = new FieldValueSpinnerHelper(MaskTree, '.', m_minValues, m_maxValues);
        }

        /// <summary>
        /// Writes the dot-separated fields into the position util according to the mapping,
        /// starting at field 0, so each field index matches its position in GetMinMaxValues. Any
        /// setter may reject its value. The exception type then decides whether only the field
        /// being edited is marked invalid or the text is rebuilt from the util.
        /// </summary>
        private void UpdateHoPositionUtilUsingMaskTree(int currentFieldIndex)
        {
            ITFDsnPdhPositionUtil l_u32SdhPosition = m_DsnPdhTextInputSettings.DsnPdhPositionUtil;
            // A field left empty gives an empty string, which uint.Parse rejects with a
            // FormatException. That exception marks the field being edited as invalid.
            string[] hoPositionValues = MaskTree.GetString().Split(new[] { '.' });
            try
            {
                switch (m_DsnPdhTextInputSettings.DsnPdhPositionUtil.PositionContainer.Mapping.Value)
                {
                    case DsnPdhMapping.E2E1:
                        l_u32SdhPosition.E1TimeSlotInE2 = uint.Parse(hoPositionValues[0]);                        
                    break;
                    case DsnPdhMapping.E3E2E1:
                        l_u32SdhPosition.E2TimeSlotInE3 = uint.Parse(hoPositionValues[0]);
                        l_u32SdhPosition.E1TimeSlotInE2 = uint.Parse(hoPositionValues[1]);
                        break;
                        
                    case DsnPdhMapping.E4E3E2E1:
                        l_u32SdhPosition.E3TimeSlotInE4 = uint.Parse(hoPositionValues[0]);
                        l_u32SdhPosition.E2TimeSlotInE3 = uint.Parse(hoPositionValues[1]);
                        l_u32SdhPosition.E1TimeSlotInE2 = uint.Parse(hoPositionValues[2]);
                        break;    

                    case DsnPdhMapping.E4E3:
                        l_u32SdhPosition.E3TimeSlotInE4 = uint.Parse(hoPositionValues[0]);
                        break;
                        
                    case DsnPdhMapping.E3E2:
                        l_u32SdhPosition.E2TimeSlotInE3 = uint.Parse(hoPositionValues[0]);
                        break;   
             
                    case DsnPdhMapping.Ds3Ds1:
                        l_u32SdhPosition.Ds2NumberInDs3 = uint.Parse(hoPositionValues[0]);
                        l_u32SdhPosition.E1Ds1NumberInDs2 = uint.Parse(hoPositionValues[1]);
                        break;
                    
                    case DsnPdhMapping.Ds3E1:
                        l_u32SdhPosition.Ds2NumberInDs3 = uint.Parse(hoPositionValues[0]);
                        l_u32SdhPosition.E1Ds1NumberInDs2 = uint.Parse(hoPositionValues[1]);
                        break;
                    
                    case DsnPdhMapping.E4E3E2:    
                        l_u32SdhPosition.E3TimeSlotInE4 = uint.Parse(hoPositionValues[0]);
                        l_u32SdhPosition.E2TimeSlotInE3 = uint.Parse(hoPositionValues[1]);
                        break;
                    default:
                        Guard.Throw(new ApplicationException("Mapping not supported by the virtual keyboard"));
                        break;
                }

                // Reached only when every setter accepted its value. All fields are then marked
                // valid, which clears an invalid mark left on another field by an earlier edit.
                for (int l_Index = 0; l_Index < hoPositionValues.Length; l_Index++)
                {
                    m_editionControl.SetFieldValidState(l_Index, true);
                }

                // Rebuilding from the util replaces the typed text with the util's own values and
                // refreshes the spinner bounds.
                UpdateMaskTreeUsingHoPositionUtil();
            }
            catch (NonFatalArgumentOutOfRangeException)//when a value is out of range
            {
                // The text is not rebuilt in this case, so the rejected value stays visible and
                // its field is flagged invalid.
                m_editionControl.SetFieldValidState(currentFieldIndex, false);
            }
            catch (NonFatalArgumentException)//When a value must be within a set of value, is set at something not in the set;
            {
                // Handled like an out-of-range value: the typed text stays and only the current
                // field is flagged.
                m_editionControl.SetFieldValidState(currentFieldIndex, false);
            }
            catch (NonFatalInvalidOperationException)
            {
                // Not treated as an input error: the field stays valid and the text is rebuilt
                // from whatever values the util now holds.
                m_editionControl.SetFieldValidState(currentFieldIndex, true);
                UpdateMaskTreeUsingHoPositionUtil();
            }
            catch (FormatException)//when a field is left empty
            {
                m_editionControl.SetFieldValidState(currentFieldIndex, false);
            }
        }

        /// <summary>
        /// SpecialKeyPress handles navigation and editing keys, NormalKeyPress handles typed
        /// characters, and FieldFocusChanged covers the control changing the field itself.
        /// </summary>
        private void RegisterToControlEvents()
        {
            m_editionControl.SpecialKeyPress      += IpAddressEditionControlSpecialKeyPressed;
            m_editionControl.NormalKeyPress       += m_editionControl_NormalKeyPress;
            m_editionControl.FieldFocusChanged    += m_editionControl_FieldFocusChanged;
        }

        /// <summary>
        /// The edition helper moves the selection by reference, so the field index is taken from
        /// the caret position after the character has been added.
        /// </summary>
        private void m_editionControl_NormalKeyPress(char character, int selectionStart, int selectionLenght)
        {
                m_fieldEditionHelper.AddNormalCharacter(character, ref selectionStart, ref selectionLenght);
                UpdateHoPositionUtilUsingMaskTree(GetCurrentFieldIndex(selectionStart));
                m_editionControl.Text = MaskTree.GetString();
                m_editionControl.SetSelectionState(selectionStart, selectionLenght);
        }

        /// <summary>
        /// After the key is applied, the handler parses the text into the util and reselects the
        /// field under the caret by index. It then refreshes the range hint and, except for Back
        /// and Left, may jump to the next field. Last, it pushes the text and the selection back to
        /// the control.
        /// </summary>
        void IpAddressEditionControlSpecialKeyPressed(Keys key, int selectionStart, int selectionLenght)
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

            // The field index is taken from the caret after the key but before parsing;
            // SelectField then reselects that field in text that parsing may have rebuilt.
            currentFieldIndex = GetCurrentFieldIndex(selectionStart);
            UpdateHoPositionUtilUsingMaskTree(GetCurrentFieldIndex(selectionStart));
            // The selection helper needs the current text before it selects, because parsing may
            // have changed that text.
            m_fieldValueSelectionHelper.TextValue = MaskTree.GetString();
            m_fieldValueSelectionHelper.SelectField(currentFieldIndex, out selectionStart, out selectionLenght);
            SetRangeInputInformation(GetCurrentFieldIndex(selectionStart));
            m_fieldValueSelectionHelper.TextValue = MaskTree.GetString();
            // Back and Left skip the auto jump, which would otherwise push the caret into the next
            // field right after the user moved or deleted backwards.
            switch (key)
            {
                case Keys.Back:
                    break;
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
        /// The step is hidden because only a range applies. The bounds shown are those of the given
        /// field, taken from the arrays that GetMinMaxValues built.
        /// </summary>
        private void SetRangeInputInformation(int currentFieldIndex)
        {
            m_rangeAndStepInputInformationControl.StepIsVisible = false;
            m_rangeAndStepInputInformationControl.MinValue = m_minValues[currentFieldIndex].ToString();
            m_rangeAndStepInputInformationControl.MaxValue = m_maxValues[currentFieldIndex].ToString();
        }

        /// <summary>
        /// Delegates to the spinner helper, which was built with the current mask and the per-field
        /// bounds.
        /// </summary>
        private void SetNextValueUp(ref int selectionStart, ref int selectionLength)
        {
            m_fieldValueSpinnerHelper.Increment(ref selectionStart, ref selectionLength);
        }

        private void SetNextValueDown(ref int selectionStart, ref int selectionLength)
        {
            m_fieldValueSpinnerHelper.Decrement(ref selectionStart, ref selectionLength);
        }


        /// <summary>
        /// Moves on only when nothing is selected, the caret's field holds exactly one character
        /// and the caret sits just before a dot. Example: with text "3.2" and the caret at 1, the
        /// field is "3" and entireString[1] is '.', so the next field gets selected.
        /// </summary>
        private void AutoJumpToNextField(ref int selectionStart, ref int selectionLength)
        {
            if (selectionLength == 0)
            {
                string entireString = MaskTree.GetString();
                string currentField = GetCurrentField(selectionStart);
                if (currentField.Length == 1)
                {
                    int i = selectionStart;
                    // The length check keeps the last field, which has no dot after it, from
                    // reading past the end of the string.
                    if (i < entireString.Length && entireString[i] == '.')
                    {
                        m_fieldValueSelectionHelper.SelectNextFieldOnRight(selectionStart, out selectionStart, out selectionLength);
                    }
                }
            }
        }

        /// <summary>
        /// Walks the fields left to right, adding each field's length and then one for its dot. The
        /// first field whose end is at or after the caret is returned, so a caret sitting on the
        /// dot after a field counts as that field. Returns an empty string when the caret is past
        /// the text.
        /// </summary>
        private string GetCurrentField(int selectionStart)
        {
            string entireString = MaskTree.GetString();
            string[] fields = entireString.Split(new[] { '.' });
            string currentField = string.Empty;
            int j = 0;
            foreach (string field in fields)
            {
                j += field.Length;
                if (selectionStart <= j)
                {
                    currentField = field;
                    break;
                }
                j++;
            }
            return currentField;
        }

        /// <summary>
        /// Same scan as GetCurrentField, but counts fields instead of returning one. Example with
        /// "3.2": caret 1 stops at j = 1 in field 0. Caret 2 passes field 0, where j becomes 2, and
        /// stops in field 1 at j = 3. A caret past the end yields the field count.
        /// </summary>
        private int GetCurrentFieldIndex(int selectionStart)
        {
            int currentFieldIndex;
            string entireString = MaskTree.GetString();
            string[] fields = entireString.Split(new[] { '.' });
            int j = 0;
            currentFieldIndex = 0;
            foreach (string field in fields)
            {
                j += field.Length;
                if (selectionStart <= j)
                {
                    break;
                }
                j++;
                currentFieldIndex++;
            }
            return currentFieldIndex;
        }

        /// <summary>
        /// When the base moves, the next field on the right is selected. When it does not, a fully
        /// selected field passes the selection to the next field. Otherwise the caret steps right
        /// inside the field and one character is selected.
        /// </summary>
        protected override bool MoveRight(ref int selectionStart, ref int selectionLenght)
        {
            bool bMoveRight = base.MoveRight(ref selectionStart, ref selectionLenght);

            if (!bMoveRight)
            {
                m_fieldValueSelectionHelper.TextValue = MaskTree.GetString();
                if (m_fieldValueSelectionHelper.IsFieldFullySelected(selectionStart, selectionLenght))
                {
                    m_fieldValueSelectionHelper.SelectNextFieldOnRight(selectionStart, out selectionStart,
                                                                       out selectionLenght);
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
                                                                       out selectionLenght);
            }


            return bMoveRight;
        }

        /// <summary>
        /// Mirror of MoveRight, going left and selecting the previous field.
        /// </summary>
        protected override bool MoveLeft(ref int selectionStart, ref int selectionLenght)
        {
            bool bMoveLeft = base.MoveLeft(ref selectionStart, ref selectionLenght);
            if (!bMoveLeft)
            {
                m_fieldValueSelectionHelper.TextValue = MaskTree.GetString();
                if (m_fieldValueSelectionHelper.IsFieldFullySelected(selectionStart, selectionLenght))
                {
                    m_fieldValueSelectionHelper.SelectNextFieldOnLeft(selectionStart, out selectionStart, out selectionLenght);
                }
                else
                {
                    m_fieldEditionHelper.MoveLeft(ref selectionStart, ref selectionLenght);
                    selectionLenght = 1;
                }
            }
            else
            {
                    m_fieldValueSelectionHelper.SelectNextFieldOnLeft(selectionStart, out selectionStart, out selectionLenght);
            }
            return bMoveLeft;
        }

        /// <summary>
        /// Raised when the control changes the focused field itself. Only the selection and the
        /// range hint change; the position util is left untouched.
        /// </summary>
        private void m_editionControl_FieldFocusChanged(int fieldIndex)
        {
            int selectionStart;
            int selectionLength;
            m_fieldValueSelectionHelper.SelectField(fieldIndex, out selectionStart, out selectionLength);
            m_editionControl.SetSelectionState(selectionStart, selectionLength);
            SetRangeInputInformation(fieldIndex);
        }
    }
}
