/*
 * Presents a dotted low-order (TU) position such as "1.2.3" or "2.3" for editing, with one numeric
 * field per K, L or M value, and keeps it in step with the settings' position util. The text is
 * rebuilt from the util's K/L/M values, and the per-field min/max arrays and the spinner helper
 * are recomputed from the same util on every rebuild. Each key press edits the MaskTree text,
 * parses it back into the util through UpdateLoPositionUtilUsingMaskTree, and marks fields valid
 * or invalid. It then reselects the current field and shows that field's bounds. Field i of the
 * text always pairs with index i of m_minValues and m_maxValues.
 */
using System;
using System.Windows.Forms;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.UI.Framework.TextInput;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    /// <summary>
    /// TU text value manipulation class.<br></br>
    /// Presenter to <see cref="TuNumberEditionControl"/>.
    /// Handles the format rules for edition of <see cref="ITuNumberTextInputSettings.TextInputValue"/>.
    /// Proceeds with numeric masking validation.
    /// </summary>
    internal class TuNumberEditionControlPresenter : EditionControlPresenter
    {
        #region Atributes
        
        private readonly ITuNumberTextInputSettings m_tuNumberTextInputSettings;

        private readonly TuNumberEditionControl m_editionControl;

        private readonly IRangeAndStepInputInformationControl m_rangeAndStepInputInformationControl;

        /// <summary>
        /// Not readonly because UpdateMaskTreeUsingLoPositionUtil replaces it each time the text is
        /// rebuilt, so the spinner always has the latest bounds.
        /// </summary>
        private FieldValueSpinnerHelper m_fieldValueSpinnerHelper;

        private readonly FieldValueSelectionHelper m_fieldValueSelectionHelper;

        private readonly FieldEditionHelper m_fieldEditionHelper;

        /// <summary>
        /// One entry per text field, in display order, filled by GetMinMaxValues;
        /// SetRangeInputInformation indexes it by field number.
        /// </summary>
        private Int64[] m_minValues;

        private Int64[] m_maxValues;

        #endregion

        #region Constructor

        public TuNumberEditionControlPresenter(MaskTree maskTree, TuNumberEditionControl editionControl, IRangeAndStepInputInformationControl rangeAndStepInputInformationControl, ITuNumberTextInputSettings tuNumberInputSettings)
            : base(maskTree, editionControl, tuNumberInputSettings)
        {
            Guard.ThrowIfParamNull(editionControl, "editionControl");
            Guard.ThrowIfParamNull(rangeAndStepInputInformationControl, "rangeAndStepInputInformationControl");
            Guard.ThrowIfParamNull(tuNumberInputSettings, "s1ByteInputSettings");

            m_editionControl = editionControl;
            m_tuNumberTextInputSettings = tuNumberInputSettings;
            m_rangeAndStepInputInformationControl = rangeAndStepInputInformationControl;
            // Must run after m_tuNumberTextInputSettings is assigned, because it reads the util
            // from it, and before SetRangeInputInformation(0), which needs m_minValues and
            // m_maxValues filled.
            UpdateMaskTreeUsingLoPositionUtil();

            // The '.' separator here matches the one used by the spinner, the split calls and
            // AutoJumpToNextField, so all of them see the same field boundaries.
            m_fieldValueSelectionHelper = new FieldValueSelectionHelper(maskTree.GetString(), '.');
            m_fieldEditionHelper = new FieldEditionHelper(MaskTree, KeypadMap.Numeric, true);
            editionControl.TuNamingToUse = m_tuNumberTextInputSettings.TuNaming;
            editionControl.Text = MaskTree.GetString();
            editionControl.TitleLabelText = tuNumberInputSettings.TextInputValueCaption;

            int defaultIndex, defaultLength;
            // The first field starts selected, so typing or spinning acts on the leftmost value.
            m_fieldValueSelectionHelper.SelectField(0, out defaultIndex, out defaultLength);
            editionControl.SetSelectionState(defaultIndex, defaultLength);

            RegisterToControlEvents();
            SetRangeInputInformation(0);
        }
		#endregion

        #region Private Methods
        private void UpdateMaskTreeUsingLoPositionUtil()
        {
            ITFSonetSdhLoPositionUtil tfSonetSdhLoPositionUtil = m_tuNumberTextInputSettings.SonetSdhLoPositionUtil;
            var kValue = tfSonetSdhLoPositionUtil.PositionContainer.KValue;
            var lValue = tfSonetSdhLoPositionUtil.PositionContainer.LValue;
            var mValue = tfSonetSdhLoPositionUtil.PositionContainer.MValue;
            
            // A value is written only when its state is not Unavailable, and the dot before L or M
            // only when that value and the one before it are available. For example, K=1, L=2, M=3
            // gives "1.2.3", and with K unavailable it gives "2.3".
            MaskTree.SetString(String.Format("{0}{1}{2}{3}{4}",
                                             kValue.State != Instrument.DatabaseTypes.DataState.Unavailable ? kValue.Value.ToString() : "",
                                             lValue.State != Instrument.DatabaseTypes.DataState.Unavailable && kValue.State != Instrument.DatabaseTypes.DataState.Unavailable ? "." : "",
                                             lValue.State != Instrument.DatabaseTypes.DataState.Unavailable ? lValue.Value.ToString() : "",
                                             mValue.State != Instrument.DatabaseTypes.DataState.Unavailable && lValue.State != Instrument.DatabaseTypes.DataState.Unavailable ? "." : "",
                                             mValue.State != Instrument.DatabaseTypes.DataState.Unavailable ? mValue.Value.ToString() : ""));
            
            GetMinMaxValues(out m_minValues, out m_maxValues);
            // The spinner is rebuilt here rather than updated, so its bounds always match the
            // arrays just computed.
            m_fieldValueSpinnerHelper = new FieldValueSpinnerHelper(MaskTree, '.', m_minValues, m_maxValues);
        }

        private void GetMinMaxValues(out long[] minValues, out long[] maxValues)
        {
            ITFSonetSdhLoPositionUtil tfSonetSdhLoPositionUtil = m_tuNumberTextInputSettings.SonetSdhLoPositionUtil;
            var kValue = tfSonetSdhLoPositionUtil.PositionContainer.KValue;
            var lValue = tfSonetSdhLoPositionUtil.PositionContainer.LValue;
            var mValue = tfSonetSdhLoPositionUtil.PositionContainer.MValue;

            TuNaming naming = m_tuNumberTextInputSettings.TuNaming;

            // KLM yields three bounds and LM yields two, which matches the number of fields
            // UpdateLoPositionUtilUsingMaskTree parses for the same naming.
            switch (naming)
            {
                case TuNaming.KLM:
                    minValues = new[] { (Int64)kValue.Min, (Int64)lValue.Min, (Int64)mValue.Min };
                    maxValues = new[] { (Int64)kValue.Max, (Int64)lValue.Max, (Int64)mValue.Max };
                    break;
                case TuNaming.LM:
                    minValues = new[] { (Int64)lValue.Min, (Int64)mValue.Min };
                    maxValues = new[] { (Int64)lValue.Max, (Int64)mValue.Max };
                    break;
                default:
                    // The arrays are assigned before Guard.Throw because the language requires out
                    // parameters to be set on every path.
                    minValues = new[] { (Int64)lValue.Min, (Int64)mValue.Min };
                    maxValues = new[] { (Int64)lValue.Max, (Int64)mValue.Max };
                    Guard.Throw(new ApplicationException("Invalid au naming case"));
                    break;
            }
        }

        private void UpdateLoPositionUtilUsingMaskTree(int currentFieldIndex)
        {
            ITFSonetSdhLoPositionUtil tfSonetSdhLoPositionUtil = m_tuNumberTextInputSettings.SonetSdhLoPositionUtil;
            // An empty field becomes an empty string, and UInt32.Parse rejects it with
            // FormatException, so that field is marked invalid.
            string[] textValues = MaskTree.GetString().Split('.');
            try
            {
                switch (m_tuNumberTextInputSettings.TuNaming)
                {
                    case TuNaming.KLM:
                        // The assignments run in order, so when a later one throws, the earlier
                        // values have already been stored in the util.
                        tfSonetSdhLoPositionUtil.KValue = UInt32.Parse(textValues[0]);
                        tfSonetSdhLoPositionUtil.LValue = UInt32.Parse(textValues[1]);
                        tfSonetSdhLoPositionUtil.MValue = UInt32.Parse(textValues[2]);
                        break;
                    case TuNaming.LM:
                        tfSonetSdhLoPositionUtil.LValue = UInt32.Parse(textValues[0]);
                        tfSonetSdhLoPositionUtil.MValue = UInt32.Parse(textValues[1]);
                        break;
                    default:
                        throw new ArgumentOutOfRangeException();
                }

                // Validity is set for every field, not only the edited one, so a field flagged
                // earlier is cleared once the whole text parses.
                for (int i = 0; i < textValues.Length; i++)
                    m_editionControl.SetFieldValidState(i, true);

                // The text is rebuilt from the util, so whatever the util stored replaces the
                // typed digits.
                UpdateMaskTreeUsingLoPositionUtil();
            }
            catch (NonFatalArgumentOutOfRangeException exception)
            {
                // Only the field holding the caret is flagged, and the typed text stays as entered
                // so the user can correct it.
                m_editionControl.SetFieldValidState(currentFieldIndex, false);
            }
            catch (NonFatalArgumentException exception)
            {
                m_editionControl.SetFieldValidState(currentFieldIndex, false);
            }
            catch (FormatException)
            {
                m_editionControl.SetFieldValidState(currentFieldIndex, false);
            }
            catch (NonFatalInvalidOperationException exception)
            {
                // This exception is treated as acceptable: the field is marked valid and the text
                // is reset from the util, which discards what was typed.
                m_editionControl.SetFieldValidState(currentFieldIndex, true);
                UpdateMaskTreeUsingLoPositionUtil();
            }
        }

        private void RegisterToControlEvents()
        {
            m_editionControl.SpecialKeyPress += EditionControlSpecialKeyPressed;
            m_editionControl.NormalKeyPress += m_editionControl_NormalKeyPress;
            m_editionControl.FieldFocusChanged += m_editionControl_FieldFocusChanged;
        }

        void m_editionControl_NormalKeyPress(char character, int selectionStart, int selectionLenght)
        {
            // The helper writes the character into MaskTree and advances the ref selection, and
            // the updated positions are passed on below.
            m_fieldEditionHelper.AddNormalCharacter(character, ref selectionStart, ref selectionLenght);
            UpdateLoPositionUtilUsingMaskTree(GetCurrentFieldIndex(selectionStart));
            // The text is re-read after the parse step because UpdateLoPositionUtilUsingMaskTree
            // may have rebuilt it from the util.
            m_editionControl.Text = MaskTree.GetString();
            m_editionControl.SetSelectionState(selectionStart, selectionLenght);
        }

        private void EditionControlSpecialKeyPressed(Keys key, int selectionStart, int selectionLenght)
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
                    // Any key other than the navigation and delete keys is handed to the helper as
                    // a possible numeric keypad digit.
                    m_fieldEditionHelper.AddNumericKey(key, ref selectionStart, ref selectionLenght);
                    break;
            }
            // The field index is taken from the caret after the edit or move, so Left and Right
            // report the field they landed in.
            currentFieldIndex = GetCurrentFieldIndex(selectionStart);
            UpdateLoPositionUtilUsingMaskTree(GetCurrentFieldIndex(selectionStart));

            // The selection helper is given the possibly rebuilt text before it computes the span
            // of the current field.
            m_fieldValueSelectionHelper.TextValue = MaskTree.GetString();
            // Every special key ends with the whole current field selected, before any auto-jump.
            m_fieldValueSelectionHelper.SelectField(currentFieldIndex, out selectionStart, out selectionLenght);
            SetRangeInputInformation(GetCurrentFieldIndex(selectionStart));
            m_fieldValueSelectionHelper.TextValue = MaskTree.GetString();

            // Backspace and Left skip the auto-jump, so moving or erasing backwards never pushes
            // the selection forward.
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

        private void SetRangeInputInformation(int currentFieldIndex)
        {
            m_rangeAndStepInputInformationControl.StepIsVisible = false;
            // currentFieldIndex must be below the array length: 3 for KLM, 2 for LM.
            m_rangeAndStepInputInformationControl.MinValue = m_minValues[currentFieldIndex].ToString();
            m_rangeAndStepInputInformationControl.MaxValue = m_maxValues[currentFieldIndex].ToString();
        }
        
        private void SetNextValueUp(ref int selectionStart, ref int selectionLength)
        {
            m_fieldValueSpinnerHelper.Increment(ref selectionStart, ref selectionLength);
        }
        
        private void SetNextValueDown(ref int selectionStart, ref int selectionLength)
        {
            m_fieldValueSpinnerHelper.Decrement(ref selectionStart, ref selectionLength);
        }

        private void AutoJumpToNextField(ref int selectionStart, ref int selectionLength)
        {
            // Jumps only when nothing is selected, the current field holds one character and the
            // caret sits just before a dot. For "1.2.3" with the caret at 1, field "1" is one
            // character and text[1] is '.', so field "2" gets selected.
            if (selectionLength == 0)
            {
                string textValue = MaskTree.GetString();
                string currentField = GetCurrentField(selectionStart);

                if (currentField.Length == 1)
                {
                    int currentIndex = selectionStart;
                    
                    if (currentIndex < textValue.Length && textValue[currentIndex] == '.')
                    {
                        m_fieldValueSelectionHelper.SelectNextFieldOnRight(
                            selectionStart,
                            out selectionStart,
                            out selectionLength);
                    }
                }
            }
        }
        
        private string GetCurrentField(int selectionStart)
        {
            string textValue = MaskTree.GetString();
            string[] fields = textValue.Split('.');

            string currentField = String.Empty;
            int currentIndex = 0;

            // currentIndex tracks the end offset of each field, and a caret at a field's end, just
            // before its dot, counts as inside that field. For "12.3.45", caret 2 gives "12" and
            // caret 3 gives "3".
            foreach (var field in fields)
            {
                currentIndex += field.Length;
                if (selectionStart <= currentIndex)
                {
                    currentField = field;
                    break;
                }
                currentIndex++;
            }
            // Returns an empty string when the caret lies beyond the last field.
            return currentField;
        }

        private int GetCurrentFieldIndex(int selectionStart)
        {
            string textValue = MaskTree.GetString();
            string[] fields = textValue.Split('.');

            int currentIndex = 0;
            int index = 0;

            // Same walk as GetCurrentField but counts fields. For "12.3.45" with caret 5, the ends
            // are 2, then 4, then 7, so index 2 is returned. A caret past the text yields
            // fields.Length.
            foreach (var field in fields)
            {
                currentIndex += field.Length;
                if (selectionStart <= currentIndex)
                    break;
                
                currentIndex++;
                index++;
            }
            return index;
        }

        protected override bool MoveRight(ref int selectionStart, ref int selectionLenght)
        {
            // The base call decides whether the selection is already at the right edge. At the
            // edge, the next field to the right is selected instead of stepping a character.
            bool onLimit = base.MoveRight(ref selectionStart, ref selectionLenght);

            if (onLimit == false)
            {
                m_fieldValueSelectionHelper.TextValue = MaskTree.GetString();
                // A fully selected field moves as a whole to the next field. Otherwise the caret
                // steps one character and selects just that single digit.
                if (m_fieldValueSelectionHelper.IsFieldFullySelected(selectionStart, selectionLenght))
                {
                    m_fieldValueSelectionHelper.SelectNextFieldOnRight(selectionStart, out selectionStart, out selectionLenght);
                }
                else
                {
                    m_fieldEditionHelper.MoveRight(ref selectionStart, ref selectionLenght);
                    selectionLenght = 1;
                }
            }
            else
            {
                m_fieldValueSelectionHelper.SelectNextFieldOnRight(selectionStart, out selectionStart, out selectionLenght);
            }
            
            return onLimit;
        }
        
        protected override bool MoveLeft(ref int selectionStart, ref int selectionLenght)
        {
            // Mirror of MoveRight: at the left edge, or with a whole field selected, the previous
            // field is selected. Otherwise one digit to the left is highlighted.
            bool onLimit = base.MoveLeft(ref selectionStart, ref selectionLenght);

            if (onLimit == false)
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

            return onLimit;
        }

        void m_editionControl_FieldFocusChanged(int fieldIndex)
        {
            int selectionStart, selectionLenght;
            // The text is refreshed before selecting, so the field span matches what the control
            // currently shows.
            m_fieldValueSelectionHelper.TextValue = MaskTree.GetString();
            m_fieldValueSelectionHelper.SelectField(fieldIndex, out selectionStart, out selectionLenght);
            m_editionControl.SetSelectionState(selectionStart, selectionLenght);
            SetRangeInputInformation(fieldIndex);
        }
        #endregion
    }
}
