/*
 * Drives integer entry through the TextInputManager hooks. The constructor stores the mask, range
 * bounds, presets and label, then calls Initialize. CreateTextInputSettings turns these values
 * into one MaskRangeTextInputSettings object, and the mask tree, both presenters and the Settings
 * property all share it. CreateMaskTree throws if that object does not yet exist, so settings must
 * be created before the mask tree. CreateViewsAndPresenters builds the form with its two
 * presenters, and ReleaseViewsAndPresenter tears them down as a pair.
 */
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Kernos.Framework.Core;
using System.Windows.Forms;

namespace Ralsanex.Kernos.UI.Framework.TextInput
{
    internal sealed class IntegerTextInputManager : TextInputManager, IConfigurableTextInputManager<IMaskRangeTextInputSettings>
    {
        #region Private attributes

        private DecimalTextInputForm m_decimalTextInputForm;
        private IntegerEditionControlPresenter m_integerEditionControlPresenter;
        private RangeInputInformationControlPresenter m_rangeInputInformationControlPresenter;
        /// <summary>
        /// Built by CreateTextInputSettings and null until then; CreateMaskTree,
        /// CreateViewsAndPresenters and Settings all read it.
        /// </summary>
        private IMaskRangeTextInputSettings m_maskRangeTextInputSettings;
        private ITextInputPresets m_textInputPresets;
        /// <summary>
        /// These raw constructor values are held only until CreateTextInputSettings passes them
        /// unchanged into the settings object.
        /// </summary>
        private string m_maskString;
        private string m_minValue;
        private string m_maxValue;
        private string m_textInputValueLabel;

        #endregion

        #region Constructors

        /// <summary>
        /// Chains to the full constructor with null presets and a null help action; the next two
        /// overloads each leave only one of those null.
        /// </summary>
        public IntegerTextInputManager(string maskString, string minValue, string maxValue, string textInputValueLabel, TextInputValidationMethod textInputValidationMethod)
            : this(maskString, minValue, maxValue, textInputValueLabel, textInputValidationMethod, null) {}

        public IntegerTextInputManager(string maskString, string minValue, string maxValue, string textInputValueLabel, ITextInputPresets textInputPresets, TextInputValidationMethod textInputValidationMethod)
            : this(maskString, minValue, maxValue, textInputValueLabel, textInputPresets, textInputValidationMethod, null) {}

        public IntegerTextInputManager(string maskString, string minValue, string maxValue, string textInputValueLabel, TextInputValidationMethod textInputValidationMethod, Action helpAction)
            : this(maskString, minValue, maxValue, textInputValueLabel, null, textInputValidationMethod, helpAction) {}

        public IntegerTextInputManager(string maskString, string minValue, string maxValue, string textInputValueLabel, ITextInputPresets textInputPresets, TextInputValidationMethod textInputValidationMethod, Action helpAction)
            : base(textInputValidationMethod, helpAction)
        {
            // Null is rejected by this guard, but the base constructor has already been handed the
            // same value.
            Guard.ThrowIfParamNull(textInputValidationMethod, "textInputValidationMethod");
            m_maskString = maskString;
            m_minValue = minValue;
            m_maxValue = maxValue;
            m_textInputPresets = textInputPresets;
            m_textInputValueLabel = textInputValueLabel;

            // Runs last, so every field that CreateTextInputSettings reads is already assigned.
            Initialize();
        }

        #endregion

        #region Methods

        #region TextInputManager overrides

        protected override MaskTree CreateMaskTree()
        {
            // Without settings there is no mask string to copy, so building the tree out of order
            // ends in an ApplicationException.
            if (m_maskRangeTextInputSettings == null)
            {
                Guard.Throw(new System.ApplicationException("Trying to create a mask tree with no access to valid text input settings."));
            }

            MaskTree maskTree = new MaskTree();
            // The mask is taken from the settings object rather than m_maskString, so the tree and
            // the presenters share one source.
            maskTree.MaskString = m_maskRangeTextInputSettings.MaskString;

            return maskTree;
        }

        protected override ITextInputSettings CreateTextInputSettings()
        {
            // Kept in a field as well as returned, because later hooks and the Settings property
            // read it.
            m_maskRangeTextInputSettings = new MaskRangeTextInputSettings(m_maskString, m_minValue, m_maxValue, m_textInputPresets, m_textInputValueLabel);
            return m_maskRangeTextInputSettings;
        }

        protected override ITextInputForm CreateViewsAndPresenters(out IEditionControlPresenter editionControlPresenter)
        {
            // A mask containing the token "[s]" marks a signed number: the keypad map becomes
            // SignedNumeric and the form is told the value is signed. Any other mask gets Numeric.
            bool   bIsSignedNumber = m_maskRangeTextInputSettings.MaskString.Contains("[s]");
            KeypadMap kpMap = bIsSignedNumber ? KeypadMap.SignedNumeric : KeypadMap.Numeric;

            m_decimalTextInputForm = new DecimalTextInputForm(bIsSignedNumber, false);

            // MaskTree is the base-class tree, so this presenter edits the form's edition control
            // under the same mask and range settings.
            m_integerEditionControlPresenter = new IntegerEditionControlPresenter(MaskTree, 
																				  m_decimalTextInputForm.EditionControl, 
																				  m_maskRangeTextInputSettings, 
																				  kpMap);
            // Shows range details from the same settings in the form's range information control.
            m_rangeInputInformationControlPresenter = new RangeInputInformationControlPresenter(m_decimalTextInputForm.RangeInputInformationControl, m_maskRangeTextInputSettings);
            
            // Handed back through the out parameter, while the form itself is the return value.
            editionControlPresenter = m_integerEditionControlPresenter;
            return m_decimalTextInputForm;
        }

        protected override void ReleaseViewsAndPresenter()
        {
            // With no form, closing and disposing are skipped and only the presenter references
            // are cleared.
            if (m_decimalTextInputForm != null)
            {
                m_decimalTextInputForm.Close();
                m_decimalTextInputForm.Dispose();
                m_decimalTextInputForm = null;
            }

            m_integerEditionControlPresenter = null;
            m_rangeInputInformationControlPresenter = null;
        }

        #endregion
        #endregion

        #region Properties

        /// <summary>
        /// Returns null until CreateTextInputSettings has run.
        /// </summary>
        public IMaskRangeTextInputSettings Settings
        {
            get { return m_maskRangeTextInputSettings; }
        }

        #endregion
    }
}
