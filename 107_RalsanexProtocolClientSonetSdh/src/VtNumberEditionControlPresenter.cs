using System;
using System.Text;
using System.Windows.Forms;
using Ralsanex.Kernos.UI.Framework.TextInput;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Protocol.Client.SonetSdh.Properties;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Instrument.FrameworkTypes;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    /// <summary>
    /// Adds to the <see cref="EditionControlPresenter"/> the behaviour for managing the interaction with <see cref="VtNumberEditionControl"/>
    /// </summary>
    internal class VtNumberEditionControlPresenter : EditionControlPresenter
    {
        #region Class Fields

        /// <summary>
        /// VT number text input settings
        /// </summary>
        private readonly IVtNumberTextInputSettings m_vtNumberTextInputSettings;
        
        /// <summary>
        /// Concretely typed <see cref="IEditionControl"/>
        /// </summary>
        private readonly VtNumberEditionControl m_editionControl;

        /// <summary>
        /// Cached range and step input information control for UI refresh
        /// </summary>
        private readonly IRangeAndStepInputInformationControl m_rangeAndStepInputInformationControl;

        /// <summary>
        /// Field value spinner and helper
        /// </summary>
        private FieldValueSpinnerHelper m_fieldValueSpinnerHelper;

        /// <summary>
        /// Field selection helper
        /// </summary>
        private readonly FieldValueSelectionHelper m_fieldValueSelectionHelper;

        /// <summary>
        /// Field edition helper
        /// </summary>
        private readonly FieldEditionHelper m_fieldEditionHelper;

        #endregion

        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="maskTree">
        /// A <see cref="MaskTree"/> instance
        /// </param>
        /// <param name="editionControl">
        /// The edition control to format
        /// </param>
        /// <param name="rangeAndStepInputInformationControl">
        /// The Information control for range values display
        /// </param>
        public VtNumberEditionControlPresenter(MaskTree maskTree, VtNumberEditionControl editionControl, 
            IRangeAndStepInputInformationControl rangeAndStepInputInformationControl, IVtNumberTextInputSettings vtNumberInputSettings)
            : base(maskTree, editionControl, vtNumberInputSettings)
        {
            Guard.ThrowIfParamNull(editionControl, "editionControl");
            Guard.ThrowIfParamNull(rangeAndStepInputInformationControl, "rangeAndStepInputInformationControl");
            // The name passed here is reported as "s1ByteInputSettings", not the parameter's own
            // name.
            Guard.ThrowIfParamNull(vtNumberInputSettings, "s1ByteInputSettings");

            m_editionControl = editionControl;
            m_vtNumberTextInputSettings = vtNumberInputSettings;
            m_rangeAndStepInputInformationControl = rangeAndStepInputInformationControl;

            // The mask tree must be rebuilt from the current L and M values before the selection
            // helper is created, because that helper is built from the mask string as it stands
            // here.
            UpdateMaskTreeUsingLoPositionUtil();
            m_fieldValueSelectionHelper = 
                new FieldValueSelectionHelper(maskTree.GetString(), '.');

            // Fields accept numeric keypad input only.
            m_fieldEditionHelper = new FieldEditionHelper(MaskTree, KeypadMap.Numeric, true);
            
            editionControl.Text = MaskTree.GetString();
            editionControl.TitleLabelText = LanguageResources.VkbTitleVtNumber;

            // Select the first field
            int firstSelectionStart, firstSelectionLength;
            // Field 0 is the L value, so the first field is selected and the range hint set for
            // index 0 below.
            m_fieldValueSelectionHelper.SelectField(0, out firstSelectionStart, out firstSelectionLength);
            editionControl.SetSelectionState(firstSelectionStart, firstSelectionLength);

            RegisterToControlEvents();
            SetRangeInputInformation(0);
        }

        /// <summary>
        /// Updates the mask tree to represent the current VT value
        /// </summary>
        private void UpdateMaskTreeUsingLoPositionUtil()
        {
            // Get current values
            ITFSonetSdhLoPositionUtil loPositionUtil = m_vtNumberTextInputSettings.SonetSdhLoPositionUtil;
            DbDataValidRange<uint> lValue = loPositionUtil.PositionContainer.LValue;
            DbDataValidRange<uint> mValue = loPositionUtil.PositionContainer.MValue;

            // Build mask tree
            MaskTree maskTree = MaskTree;
            // A value in the Unavailable state contributes no text, and the '.' separator appears
            // only when both L and M are indicated. For example, L = 3 and M = 7 give "3.7", while
            // L indicated as 3 with M not indicated gives "3".
            maskTree.SetString(string.Format("{0}{1}{2}",
                                             (lValue.State == DataState.Unavailable) ? "" : lValue.Value.ToString(),
                                             ((mValue.State != DataState.Unavailable) 
                                                  && (lValue.State != DataState.Unavailable))
                                                      ? "."
                                                      : "",
                                             (mValue.State == DataState.Unavailable) ? "" : mValue.Value.ToString()));
            
            // The spinner is recreated on every rebuild so its per-field bounds follow the current
            // Min and Max of L and M; index 0 holds L's bounds and index 1 holds M's.
            m_fieldValueSpinnerHelper =
                new FieldValueSpinnerHelper(MaskTree,
                                            '.',
                                            new long[] { lValue.Min, mValue.Min }, 
                                            new long[] { lValue.Max, mValue.Max });
        }

        /// <summary>
        /// Update the VtNumber settings utilities using mask tree values
        /// </summary>
        private void UpdateLoPositionUtilUsingMaskTree(int currentFieldIndex)
        {
            // Get current values
            ITFSonetSdhLoPositionUtil loPositionUtil = m_vtNumberTextInputSettings.SonetSdhLoPositionUtil;
            // Field 0 is parsed as L and field 1 as M. A string without a '.' yields a single
            // part, and M is then left as it is.
            string[] vtNumberParts = MaskTree.GetString().Split(new char[] { '.' });

            try
            {
                loPositionUtil.LValue = UInt32.Parse(vtNumberParts[0]);
                if (vtNumberParts.Length > 1)
                {
                    loPositionUtil.MValue = UInt32.Parse(vtNumberParts[1]);
                }

                // After both values are accepted, every field is marked valid again so an earlier
                // invalid mark is cleared.
                for (int i = 0; i < vtNumberParts.Length; i++)
                {
                    m_editionControl.SetFieldValidState(i, true);    
                }

                UpdateMaskTreeUsingLoPositionUtil();
            }
            catch (NonFatalArgumentOutOfRangeException)
            {
                // A rejected value marks only the field being edited as invalid and leaves the
                // mask text as typed, so the user can correct it.
                m_editionControl.SetFieldValidState(currentFieldIndex, false);
            }
            catch (NonFatalArgumentException)
            {
                m_editionControl.SetFieldValidState(currentFieldIndex, false);
            }
            catch (FormatException)
            {
                m_editionControl.SetFieldValidState(currentFieldIndex, false);
            }
            catch (NonFatalInvalidOperationException)
            {
                // This case keeps the field valid but rebuilds the mask from the utility's values,
                // discarding the typed text.
                m_editionControl.SetFieldValidState(currentFieldIndex, true);
                UpdateMaskTreeUsingLoPositionUtil();
            }
        }

        #endregion Constructors

        #region Events handling

        /// <summary>
        /// Register to edition control events
        /// </summary>
        private void RegisterToControlEvents()
        {
            m_editionControl.SpecialKeyPress += EditionControlSpecialKeyPressed;
            m_editionControl.NormalKeyPress += m_editionControl_NormalKeyPress;
            m_editionControl.FieldFocusChanged += m_editionControl_FieldFocusChanged;
        }

        /// <summary>
        /// Handle normal key press
        /// </summary>
        /// <param name="character">The pressed character</param>
        /// <param name="selectionStart">Selection start position</param>
        /// <param name="selectionLenght">Selection length</param>
        private void m_editionControl_NormalKeyPress(char character, int selectionStart, int selectionLenght)
        {
            m_fieldEditionHelper.AddNormalCharacter(character, ref selectionStart, ref selectionLenght);

            // The position utility is updated from the text after each key so validity marks and
            // the range hint stay in step with what is shown.
            UpdateLoPositionUtilUsingMaskTree(GetCurrentFieldIndex(selectionStart));

            // Update UI
            m_editionControl.Text = MaskTree.GetString();
            m_editionControl.SetSelectionState(selectionStart, selectionLenght);
        }

        /// <summary>
        /// Handle special key press
        /// </summary>
        /// <param name="key">
        /// The pressed key
        /// </param>
        /// <param name="selectionStart">Selection start position</param>
        /// <param name="selectionLenght">Selection length</param>
        private void EditionControlSpecialKeyPressed(Keys key, int selectionStart, int selectionLenght)
        {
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

            // The field index is taken before the mask is rebuilt so the same field can be
            // reselected even if the text length changes.
            int currentFieldIndex = GetCurrentFieldIndex(selectionStart);
            UpdateLoPositionUtilUsingMaskTree(GetCurrentFieldIndex(selectionStart));

            // Perform selection helper synchronization
            m_fieldValueSelectionHelper.TextValue = MaskTree.GetString();
            // The whole current field is reselected after any special key, so the next typed digit
            // replaces that field.
            m_fieldValueSelectionHelper.SelectField(currentFieldIndex, out selectionStart, out selectionLenght);

            SetRangeInputInformation(GetCurrentFieldIndex(selectionStart));
            m_fieldValueSelectionHelper.TextValue = MaskTree.GetString();

            // Backspace and Left are excluded so that moving or deleting backwards does not
            // immediately push the cursor forward again.
            if ((key != Keys.Back) && (key != Keys.Left))
            {
                AutoJumpToNextField(ref selectionStart, ref selectionLenght);
            }

            // Update UI
            m_editionControl.Text = MaskTree.GetString();
            m_editionControl.SetSelectionState(selectionStart, selectionLenght);
        }

        /// <summary>
        /// Updates the range and valid step information based on the current field index
        /// </summary>
        /// <param name="currentFieldIndex">
        /// The current field index
        /// </param> 
        private void SetRangeInputInformation(int currentFieldIndex)
        {
            // Steps are not allowed
            m_rangeAndStepInputInformationControl.StepIsVisible = false;

            // Only indexes 0 (L) and 1 (M) exist; any other index leaves the previous Min and Max
            // shown.
            switch (currentFieldIndex)
            {
                case 0:
                    m_rangeAndStepInputInformationControl.MinValue = m_vtNumberTextInputSettings.SonetSdhLoPositionUtil.PositionContainer.LValue.Min.ToString();
                    m_rangeAndStepInputInformationControl.MaxValue = m_vtNumberTextInputSettings.SonetSdhLoPositionUtil.PositionContainer.LValue.Max.ToString();
                    break;

                case 1:
                    m_rangeAndStepInputInformationControl.MinValue = m_vtNumberTextInputSettings.SonetSdhLoPositionUtil.PositionContainer.MValue.Min.ToString();
                    m_rangeAndStepInputInformationControl.MaxValue = m_vtNumberTextInputSettings.SonetSdhLoPositionUtil.PositionContainer.MValue.Max.ToString();
                    break;
            }
        }

        /// <summary>
        /// Update the selected value up to the next available value
        /// </summary>
        /// <param name="selectionStart">Current selection position</param>
        /// <param name="selectionLength">Current selection length</param>
        private void SetNextValueUp(ref int selectionStart, ref int selectionLength)
        {
            m_fieldValueSpinnerHelper.Increment(ref selectionStart, ref selectionLength);
        }

        /// <summary>
        /// Update the selected value down to the next available value
        /// </summary>
        /// <param name="selectionStart">Current selection position</param>
        /// <param name="selectionLength">Current selection length</param>
        private void SetNextValueDown(ref int selectionStart, ref int selectionLength)
        {
            m_fieldValueSpinnerHelper.Decrement(ref selectionStart, ref selectionLength);
        }

        /// <summary>
        /// Automatically jump to next field (if the case allows)
        /// </summary>
        /// <param name="selectionStart">
        /// The current selection start
        /// </param>
        /// <param name="selectionLength">
        /// The current selection length
        /// </param>
        private void AutoJumpToNextField(ref int selectionStart, ref int selectionLength)
        {
            // The jump happens only with a caret and no selection, when the current field holds
            // one character and the caret sits just before a '.'.
            if (selectionLength == 0)
            {
                string maskString = MaskTree.GetString();
                string currentField = GetCurrentField(selectionStart);

                if (currentField.Length == 1)
                {
                    int selectionEnd = selectionStart;

                    if ((selectionEnd < maskString.Length) && (maskString[selectionEnd] == '.'))
                    {
                        m_fieldValueSelectionHelper.SelectNextFieldOnRight(selectionStart, out selectionStart, out selectionLength);
                    }
                }
            }
        }

        /// <summary>
        /// Get the current field string value in the given position
        /// </summary>
        /// <param name="selectionStart">Selection start position</param>
        /// <returns>Current field string value</returns>
        private string GetCurrentField(int selectionStart)
        {
            string valueString = MaskTree.GetString();
            string[] valueSplit = valueString.Split(new char[] { '.' });

            string field = string.Empty;
            int index = 0;
            // Each field covers its characters plus one separator, and a caret right after a
            // field's last character still belongs to that field. For "12.5", positions 0 to 2
            // give field 0 and positions 3 and 4 give field 1.
            foreach (string s in valueSplit)
            {
                index += s.Length;

                if (selectionStart <= index)
                {
                    field = s;
                    break;
                }

                index += 1;
            }

            return field;
        }

        /// <summary>
        /// Get the current field index in the given position
        /// </summary>
        /// <param name="selectionStart">Selection start position</param>
        /// <returns>Current field index</returns>
        private int GetCurrentFieldIndex(int selectionStart)
        {
            string valueString = MaskTree.GetString();
            string[] valueSplit = valueString.Split(new char[] { '.' });

            int index = 0;
            int i = 0;
            foreach (string s in valueSplit)
            {
                index += s.Length;

                if (selectionStart <= index)
                {
                    break;
                }

                index += 1;
                i++;
            }

            // A position past the end returns the field count, which is one above the last valid
            // index.
            return i;
        }

        #endregion Events handling

        #region Navigation operations

        /// <summary>
        /// Move the editionControl's field focus to the right
        /// </summary>
        /// <param name="selectionStart">Current selection position</param>
        /// <param name="selectionLenght">Current selection length</param>
        protected override bool MoveRight(ref int selectionStart, ref int selectionLenght)
        {
            // When the base move reports the end, the next field on the right is selected whole
            // instead of stepping by character.
            bool endReached = base.MoveRight(ref selectionStart, ref selectionLenght);
            if (!endReached)
            {
                m_fieldValueSelectionHelper.TextValue = MaskTree.GetString();
                // A fully selected field moves on to the next field; otherwise the cursor steps
                // one character and selects that single character.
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
            
            return endReached;
        }

        /// <summary>
        /// Move the editionControl's field focus to the left
        /// </summary>
        /// <param name="selectionStart">Current selection position</param>
        /// <param name="selectionLenght">Current selection length</param>
        protected override bool MoveLeft(ref int selectionStart, ref int selectionLenght)
        {
            // This mirrors MoveRight: a fully selected field jumps to the previous field, and
            // otherwise the selection steps one character to the left.
            bool endReached = base.MoveLeft(ref selectionStart, ref selectionLenght);
            if (!endReached)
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
            
            return endReached;
        }

        #endregion Navigation operations

        #region Touch screen operations

        /// <summary>
        /// Handle control's field focus change (touchscreen support)
        /// </summary>
        /// <param name="fieldIndex">
        /// Selected field index
        /// </param>
        private void m_editionControl_FieldFocusChanged(int fieldIndex)
        {
            int selectionStart, selectionLength;
            
            // A touch selects the whole field and updates the range hint, but does not rebuild the
            // mask or change the position utility.
            m_fieldValueSelectionHelper.TextValue = MaskTree.GetString();
            m_fieldValueSelectionHelper.SelectField(fieldIndex, out selectionStart, out selectionLength);

            m_editionControl.SetSelectionState(selectionStart, selectionLength);

            SetRangeInputInformation(fieldIndex);
        }

        #endregion Touch screen operations
    }
}
