/*
 * Edits a three-part dotted number, shown as sequential.B.A, on a virtual keyboard and keeps it in
 * step with the SonetSdhHoPositionUtil held by the input settings. The constructor loads the mask
 * text from the util's position container and builds one list of allowed values per field for
 * Up/Down stepping, then subscribes to the control's key and focus events. Each key handler edits
 * the mask text through the helpers and writes the field under the cursor back into the util with
 * UpdateHoPositionUtilUsingMaskTree. It then recomputes the selection, refreshes the min/max/step
 * panel and pushes the mask text to the control. MaskTree holds the shown text, and
 * m_fieldValueSelectionHelper.TextValue must be refreshed from it before any selection call
 * whenever field lengths may have changed.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework.Controls;
using Ralsanex.Kernos.UI.Framework.TextInput;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Protocol.Client.SonetSdh.Properties;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    /// <summary>
    /// PRESENTER CLASS
    /// </summary>
    class StsNumberEditionControlPresenter:EditionControlPresenter
    {
        readonly IStsNumberTextInputSettings m_stsNumberTextInputSettings;
        readonly IStsNumberEditionControl m_editionControl;
        private readonly IRangeAndStepInputInformationControl m_rangeAndStepInputInformationControl;
        private readonly FieldValueSelectionHelper m_fieldValueSelectionHelper;
        readonly FieldEditionHelper m_fieldEditionHelper;

        List<uint> m_sts3ValueList;
        List<uint> m_sts1ValueList;
        List<uint> m_sequencialValueList;
        /// <summary>
        /// Maps a field index to its allowed values in ascending order, and the order matches the
        /// mask format: 0 is the sequential list, 1 is the B list (m_sts3ValueList) and 2 is the A
        /// list (m_sts1ValueList).
        /// </summary>
        readonly Dictionary<int, List<uint>> m_fieldIndexToValueListMap;

        /// <summary>
        /// Initializes a new instance of the StsNumberEditionControlPresenter class.
        /// </summary>
        public StsNumberEditionControlPresenter(MaskTree maskTree, IStsNumberEditionControl editionControl, IRangeAndStepInputInformationControl rangeAndStepInputInformationControl, IStsNumberTextInputSettings stsNumberInputSettings)
            : base(maskTree, editionControl, stsNumberInputSettings)
        {
            Guard.ThrowIfParamNull(editionControl, "editionControl");
            Guard.ThrowIfParamNull(rangeAndStepInputInformationControl, "rangeAndStepInputInformationControl");
            Guard.ThrowIfParamNull(stsNumberInputSettings, "s1ByteInputSettings");

            m_editionControl = editionControl;
            m_stsNumberTextInputSettings = stsNumberInputSettings;
            m_rangeAndStepInputInformationControl = rangeAndStepInputInformationControl;
            // Must come after m_stsNumberTextInputSettings is assigned, because it reads that
            // field, and before the selection helper is built, which takes a copy of the resulting
            // text.
            UpdateMaskTreeUsingHoPositionUtil();

            m_fieldValueSelectionHelper = new FieldValueSelectionHelper(maskTree.GetString(), '.');
            m_fieldEditionHelper = new FieldEditionHelper(MaskTree, KeypadMap.Numeric, true);

            editionControl.Text = MaskTree.GetString();
            editionControl.TitleLabelText = LanguageResources.VkbTitleStsNumber; //Titulo da VKB

            int selectionStart;
            int selectionLength;
            // Starts with the whole first (sequential) field selected, so the first keystroke
            // replaces it.
            m_fieldValueSelectionHelper.SelectField(0, out selectionStart, out selectionLength);
            editionControl.SetSelectionState(selectionStart, selectionLength);

            // The three lists must exist before the map below stores references to them.
            FillSts1ValueList();
            FillSts3ValueList();
            FillSequencialValueList();

            m_fieldIndexToValueListMap = new Dictionary<int, List<uint>>();
            m_fieldIndexToValueListMap.Add(0, m_sequencialValueList);
            m_fieldIndexToValueListMap.Add(1, m_sts3ValueList);
            m_fieldIndexToValueListMap.Add(2, m_sts1ValueList);

            RegisterToControlEvents();
            // Matches the initial selection on field 0.
            SetRangeInputInformation(0);
        }

        private void UpdateMaskTreeUsingHoPositionUtil()
        {
            MaskTree.SetString(string.Format("{0}.{1}.{2}", m_stsNumberTextInputSettings.SonetSdhHoPositionUtil.PositionContainer.SequentialValue.Value,
                                                            m_stsNumberTextInputSettings.SonetSdhHoPositionUtil.PositionContainer.BValue.Value,
                                                            m_stsNumberTextInputSettings.SonetSdhHoPositionUtil.PositionContainer.AValue.Value));
        }

        /// <summary>
        /// Parses only the field at currentFieldIndex and assigns it to the util, whose setters may
        /// reject the value by throwing. On success all three fields are marked valid and the mask
        /// is reloaded from the util, so the util's stored values replace the typed text. A
        /// rejected or empty field is flagged invalid and its typed text is left in the mask for
        /// further editing. An index above 2 assigns nothing but still marks all fields valid.
        /// </summary>
        private void UpdateHoPositionUtilUsingMaskTree(int currentFieldIndex)
        {
            var maskTreeValue = MaskTree.GetString().Split('.');

            try
            {
                if (currentFieldIndex == 0)
                    m_stsNumberTextInputSettings.SonetSdhHoPositionUtil.SequentialValue = uint.Parse(maskTreeValue[0]);
                else if (currentFieldIndex == 1)
                    m_stsNumberTextInputSettings.SonetSdhHoPositionUtil.BValue = uint.Parse(maskTreeValue[1]);
                else if (currentFieldIndex == 2)
                    m_stsNumberTextInputSettings.SonetSdhHoPositionUtil.AValue = uint.Parse(maskTreeValue[2]);

                m_editionControl.SetFieldValidState(0, true);
                m_editionControl.SetFieldValidState(1, true);
                m_editionControl.SetFieldValidState(2, true);

                UpdateMaskTreeUsingHoPositionUtil();
            }
            catch (NonFatalArgumentOutOfRangeException)
            {
                m_editionControl.SetFieldValidState(currentFieldIndex, false);
            }
            catch (NonFatalArgumentException)
            {
                m_editionControl.SetFieldValidState(currentFieldIndex, false);
            }
            catch (NonFatalInvalidOperationException)
            {
                m_editionControl.SetFieldValidState(currentFieldIndex, true);
                UpdateMaskTreeUsingHoPositionUtil();
            }
            catch (FormatException)//when a field is left empty
            {
                m_editionControl.SetFieldValidState(currentFieldIndex, false);
            }
        }

        private void FillSequencialValueList()
        {
            m_sequencialValueList = new List<uint>();
            // Steps from Min to Max by the container's step, so with Min 1, Max 12 and step 3 the
            // list is 1, 4, 7, 10. Max itself is listed only when it falls on a step.
            for (uint sequentialValue = m_stsNumberTextInputSettings.SonetSdhHoPositionUtil.PositionContainer.SequentialValue.Min; sequentialValue <= m_stsNumberTextInputSettings.SonetSdhHoPositionUtil.PositionContainer.SequentialValue.Max; sequentialValue += m_stsNumberTextInputSettings.SonetSdhHoPositionUtil.PositionContainer.SequentialValueStep.Value)
            {
                m_sequencialValueList.Add(sequentialValue);
            }
        }

        private void FillSts3ValueList()
        {
            m_sts3ValueList = new List<uint>();
            for (uint bValue = m_stsNumberTextInputSettings.SonetSdhHoPositionUtil.PositionContainer.BValue.Min; bValue <= m_stsNumberTextInputSettings.SonetSdhHoPositionUtil.PositionContainer.BValue.Max; bValue += m_stsNumberTextInputSettings.SonetSdhHoPositionUtil.PositionContainer.BValueStep.Value)
            {
                m_sts3ValueList.Add(bValue);
            }
        }

        private void FillSts1ValueList()
        {
            m_sts1ValueList = new List<uint>();
            // The A field always steps by 1, matching SetRangeInputInformation, which hides its
            // step.
            for (uint aValue = m_stsNumberTextInputSettings.SonetSdhHoPositionUtil.PositionContainer.AValue.Min; aValue <= m_stsNumberTextInputSettings.SonetSdhHoPositionUtil.PositionContainer.AValue.Max; aValue++)
            {
                m_sts1ValueList.Add(aValue);
            }
        }

        private void RegisterToControlEvents()
        {
            m_editionControl.SpecialKeyPress += EditionControlSpecialKeyPressed;
            m_editionControl.NormalKeyPress += m_editionControl_NormalKeyPress;
            m_editionControl.FieldFocusChanged += m_editionControl_FieldFocusChanged;
        }

        /// <summary>
        /// The helper inserts the character and moves the selection. The field index is taken from
        /// the new caret before the write-back, because reloading from the util can change field
        /// lengths. The caret is then placed at the end of that field in the reloaded text.
        /// </summary>
        private void m_editionControl_NormalKeyPress(char character, int selectionStart, int selectionLenght)
        {
            m_fieldEditionHelper.AddNormalCharacter(character, ref selectionStart, ref selectionLenght);

            int newFieldIndex = GetCurrentFieldIndex(selectionStart);

            UpdateHoPositionUtilUsingMaskTree(newFieldIndex);
            SetCursorAtEndOfField(newFieldIndex, out selectionStart);
            SetRangeInputInformation(GetCurrentFieldIndex(selectionStart));

            m_editionControl.Text = MaskTree.GetString();
            m_editionControl.SetSelectionState(selectionStart, selectionLenght);
        }

        /// <summary>
        /// The index is taken after the edit, since Delete, Back or a digit may move the caret
        /// across a dot. After the util write-back, a digit keeps the caret at the end of its field
        /// so typing continues. Every other key ends with the whole field selected, so Up/Down
        /// reselect their field after any reload by the util.
        /// </summary>
        private void EditionControlSpecialKeyPressed(Keys key, int selectionStart, int selectionLenght)
        {
            bool isNumericKeyPressed = false;
            int initialFieldIndex;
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
                    isNumericKeyPressed = true;
                    m_fieldEditionHelper.AddNumericKey(key, ref selectionStart, ref selectionLenght);
                    break;
            }

            initialFieldIndex = GetCurrentFieldIndex(selectionStart);
            UpdateHoPositionUtilUsingMaskTree(GetCurrentFieldIndex(selectionStart));

            m_fieldValueSelectionHelper.TextValue = MaskTree.GetString();
            if (isNumericKeyPressed)
            {
                SetCursorAtEndOfField(initialFieldIndex, out selectionStart);    
            }
            else
            {
                m_fieldValueSelectionHelper.SelectField(initialFieldIndex, out selectionStart, out selectionLenght);
            }
            SetRangeInputInformation(GetCurrentFieldIndex(selectionStart));
            // Backspace and Left move towards earlier fields, so they never auto-jump forward.
            if (key != Keys.Back && key != Keys.Left)
                AutoJumpToNextField(ref selectionStart, ref selectionLenght);

            m_editionControl.Text = MaskTree.GetString();
            m_editionControl.SetSelectionState(selectionStart, selectionLenght);
        }

        /// <summary>
        /// Fills the range panel for one field. The step is shown only when it is above 1. The A
        /// field sets no StepValue and hides the step, so the panel keeps whatever step text it
        /// last had. Any index other than 0 to 2 leaves the panel unchanged.
        /// </summary>
        void SetRangeInputInformation(int currentFieldIndex)
        {
            ITFSonetSdhHoPositionContainer hoPositionContainer = m_stsNumberTextInputSettings.SonetSdhHoPositionUtil.PositionContainer;
                
            switch (currentFieldIndex)
            {
                case 0: //Sequential value
                    m_rangeAndStepInputInformationControl.MinValue = hoPositionContainer.SequentialValue.Min.ToString();
                    m_rangeAndStepInputInformationControl.MaxValue = hoPositionContainer.SequentialValue.Max.ToString();
                    m_rangeAndStepInputInformationControl.StepValue = hoPositionContainer.SequentialValueStep.Value.ToString();
                    m_rangeAndStepInputInformationControl.StepIsVisible = hoPositionContainer.SequentialValueStep.Value > 1;
                    break;
                case 1: //B value
                    m_rangeAndStepInputInformationControl.MinValue = hoPositionContainer.BValue.Min.ToString();
                    m_rangeAndStepInputInformationControl.MaxValue = hoPositionContainer.BValue.Max.ToString();
                    m_rangeAndStepInputInformationControl.StepValue = hoPositionContainer.BValueStep.Value.ToString();
                    m_rangeAndStepInputInformationControl.StepIsVisible = hoPositionContainer.BValueStep.Value > 1;
                    break;
                case 2: //A value
                    m_rangeAndStepInputInformationControl.MinValue = hoPositionContainer.AValue.Min.ToString();
                    m_rangeAndStepInputInformationControl.MaxValue = hoPositionContainer.AValue.Max.ToString();
                    m_rangeAndStepInputInformationControl.StepIsVisible = false;
                    break;
            }           
        }

        /// <summary>
        /// Picks the first listed value greater than the current one, wrapping to the first entry.
        /// With list 1, 4, 7, 10, current 7 gives 10, current 5 gives 7 and current 10 wraps to 1.
        /// </summary>
        private void SetNextValueUp(ref int selectionStart, ref int selectionLength)
        {
            int fieldIndex = GetCurrentFieldIndex(selectionStart);
            int fieldValue = GetFieldValue(selectionStart);
            bool hasNextValue = false;

            foreach (uint value in m_fieldIndexToValueListMap[fieldIndex])
            {
                if (value > fieldValue)
                {
                    SetFieldValue(ref selectionStart, ref selectionLength, value);
                    hasNextValue = true;
                    break;
                }
            }

            if (!hasNextValue)
            {
                SetFieldValue(ref selectionStart, ref selectionLength, m_fieldIndexToValueListMap[fieldIndex][0]);
            }
        }

        /// <summary>
        /// Scans from the end for the first value smaller than the current one, wrapping to the
        /// last entry. With list 1, 4, 7, 10, current 7 gives 4 and current 1 wraps to 10.
        /// </summary>
        private void SetNextValueDown(ref int selectionStart, ref int selectionLength)
        {
            int fieldIndex = GetCurrentFieldIndex(selectionStart);
            int fieldValue = GetFieldValue(selectionStart);
            bool hasNextValue = false;

            for (int i = m_fieldIndexToValueListMap[fieldIndex].Count - 1; i >= 0; i--)
            {
                uint value = m_fieldIndexToValueListMap[fieldIndex][i];
                if (value < fieldValue)
                {
                    SetFieldValue(ref selectionStart, ref selectionLength, value);
                    hasNextValue = true;
                    break;
                }
            }

            if (!hasNextValue)
            {
                SetFieldValue(ref selectionStart, ref selectionLength, m_fieldIndexToValueListMap[fieldIndex][m_fieldIndexToValueListMap[fieldIndex].Count - 1]);
            }
        }

        /// <summary>
        /// Reads the number of the field containing the caret straight from the mask text.
        /// </summary>
        private int GetFieldValue(int cursorPosition)
        {
            int fieldIndext = GetCurrentFieldIndex(cursorPosition);
            string[] maskTreeParts = MaskTree.GetString().Split('.');

            return int.Parse(maskTreeParts[fieldIndext]);
        }

        /// <summary>
        /// Replaces one part and rebuilds the text with exactly three parts. The helper's TextValue
        /// is updated before SelectField so the new selection uses the new part lengths. The result
        /// is the edited field fully selected.
        /// </summary>
        private void SetFieldValue(ref int selectionStart, ref int selectionLength, uint value)
        {
            int fieldIndext = GetCurrentFieldIndex(selectionStart);
            string[] maskTreeParts = MaskTree.GetString().Split('.');

            maskTreeParts[fieldIndext] = value.ToString();
            MaskTree.SetString(string.Format("{0}.{1}.{2}", maskTreeParts[0], maskTreeParts[1], maskTreeParts[2]));

            m_fieldValueSelectionHelper.TextValue = MaskTree.GetString();
            m_fieldValueSelectionHelper.SelectField(fieldIndext, out selectionStart, out selectionLength);

        }

        /// <summary>
        /// Adds the lengths of the parts up to and including fieldIndex, plus one dot for each part
        /// before it. For "12.3.45" and field 1 this gives 2 + 1 + 1 = 4, the position just after
        /// "3".
        /// </summary>
        private void SetCursorAtEndOfField(int fieldIndex, out int cursorPosition)
        {
            string[] maskTreeParts = MaskTree.GetString().Split('.');
            int counter = 0;

            for (int index = 0; index < maskTreeParts.Length; index++)
            {
                string maskTreePart = maskTreeParts[index];
                counter += maskTreePart.Length;

                if (index == fieldIndex)
                    break;

                counter++; //account for the '.' between each field
            }

            cursorPosition = counter;
        }

        /// <summary>
        /// Moves on only when there is a bare caret, the field under it has three characters and a
        /// dot follows the caret. For "123.4.5" with the caret at 3, field 1 becomes selected. The
        /// last field has no following dot, so it never jumps.
        /// </summary>
        private void AutoJumpToNextField(ref int selectionStart, ref int selectionLength)
        {
            if (selectionLength == 0)
            {
                string maskTreeValue = MaskTree.GetString();

                string currentField = GetCurrentField(selectionStart);
                if (currentField.Length == 3)
                {
                    int nextPosition = selectionStart;
                    if (nextPosition < maskTreeValue.Length && maskTreeValue[nextPosition] == '.')
                    {
                        m_fieldValueSelectionHelper.SelectNextFieldOnRight(selectionStart, out selectionStart, out selectionLength);
                    }
                }
            }
        }

        /// <summary>
        /// A caret at or before the end of a part belongs to that part, so a caret just before a
        /// dot counts as the left field. For "12.3.45", positions 0 to 2 give "12", 3 to 4 give "3"
        /// and 5 to 7 give "45". A position past the end returns an empty string.
        /// </summary>
        private string GetCurrentField(int selectionStart)
        {
            string maskTreeValue = MaskTree.GetString();
            string[] maskTreeParts = maskTreeValue.Split('.');

            string currentField = string.Empty;

            int counter = 0;
            foreach (string maskTreePart in maskTreeParts)
            {
                counter += maskTreePart.Length;

                if (selectionStart <= counter)
                {
                    currentField = maskTreePart;
                    break;
                }

                counter++; //account for the '.' between each field
            }

            return currentField;
        }

        /// <summary>
        /// Uses the same boundaries as GetCurrentField. A position past the end yields the number
        /// of parts rather than a valid index.
        /// </summary>
        private int GetCurrentFieldIndex(int selectionStart)
        {
            string maskTreeValue = MaskTree.GetString();
            string[] maskTreeParts = maskTreeValue.Split('.');

            int counter = 0;
            int indx = 0;
            foreach (string maskTreePart in maskTreeParts)
            {
                counter += maskTreePart.Length;

                if (selectionStart <= counter)
                    break;

                counter++; //account for the '.' between each field
                indx++;
            }

            return indx;
        }

        /// <summary>
        /// When the base reports a complete selection, the selection moves to field 0. Otherwise a
        /// fully selected field hands over to the next field on the right. A caret or partial
        /// selection moves one step and is then shown as a one-character selection.
        /// </summary>
        protected override bool MoveRight(ref int selectionStart, ref int selectionLenght)
        {
            bool isCompletlySelected = base.MoveRight(ref selectionStart, ref selectionLenght);

            if (!isCompletlySelected)
            {
                m_fieldValueSelectionHelper.TextValue = MaskTree.GetString();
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
                m_fieldValueSelectionHelper.SelectField(0, out selectionStart, out selectionLenght);
            }

            return isCompletlySelected;
        }

        /// <summary>
        /// Mirror of MoveRight. A complete selection moves to the last field (index 2), and a fully
        /// selected field hands over to the field on its left.
        /// </summary>
        protected override bool MoveLeft(ref int selectionStart, ref int selectionLenght)
        {
            bool isCompletlySelected = base.MoveLeft(ref selectionStart, ref selectionLenght);

            if (!isCompletlySelected)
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
                m_fieldValueSelectionHelper.SelectField(2, out selectionStart, out selectionLenght);
            }

            return isCompletlySelected;
        }

        /// <summary>
        /// Called when the control reports that a field gained focus. Selects that whole field and
        /// shows its range, without touching the mask or the util.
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
