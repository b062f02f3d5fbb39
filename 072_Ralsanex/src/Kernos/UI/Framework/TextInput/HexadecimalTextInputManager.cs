/*
 * Builds and runs a hexadecimal mask input dialog on top of TextInputManager. Every constructor
 * chains into the full one, which stores the arguments and then calls the base Initialize. The
 * overrides must run in this order: CreateTextInputSettings builds the settings object,
 * CreateMaskTree reads the mask from it (and throws if it is missing), and
 * CreateViewsAndPresenters wires the form, the edition presenter and the range presenter to that
 * tree and those settings. ReleaseViewsAndPresenter closes and disposes the form and drops both
 * presenters, and it can run repeatedly.
 */
namespace Ralsanex.Kernos.UI.Framework.TextInput
{
    using System;

    using Ralsanex.Kernos.Framework.Core;
    using Ralsanex.Kernos.Windows.Controls;

    using Action = Ralsanex.Kernos.Framework.Core.Action;

    // A class dedicated to the management of a specific use of a hexa keypad.
    internal sealed class HexadecimalTextInputManager : TextInputManager, IConfigurableTextInputManager<IMaskRangeTextInputSettings>
    {
        #region private fields ...
        /// <summary>
        /// Created in CreateViewsAndPresenters and closed, disposed and set to null in
        /// ReleaseViewsAndPresenter.
        /// </summary>
        private HexadecimalTextInputForm m_hexadecimalTextInputForm;
        private HexadecimalEditionControlPresenter m_hexadecimalEditionControlPresenter;
        private RangeInputInformationControlPresenter m_rangeInputInformationControlPresenter;

        /// <summary>
        /// Null until CreateTextInputSettings runs; CreateMaskTree, both presenters and Settings
        /// all read this one object.
        /// </summary>
        private MaskRangeTextInputSettings m_MaskRangeTextInputSettings;

        /// <summary>
        /// Raw constructor arguments, held until CreateTextInputSettings packs them into the
        /// settings object.
        /// </summary>
        private string m_maskString;
        private string m_minValue;
        private string m_maxValue;
        private string m_textInputValueLabel;
        private ITextInputPresets m_textInputPresets;
        #endregion

        #region Constructors ... Setups tht TextInout manager Settings
        /// <summary>
        /// No presets and no help action; chains through the help-action overload with null, which
        /// then passes null presets.
        /// </summary>
        public HexadecimalTextInputManager(
            string maskString,
            string minValue,
            string maxValue,
            string textInputValueLabel,
            TextInputValidationMethod textInputValidationMethod)
            : this(maskString, minValue, maxValue, textInputValueLabel, textInputValidationMethod, null)
        {
        }

        /// <summary>
        /// With presets but no help action, which goes to the full constructor as null.
        /// </summary>
        public HexadecimalTextInputManager(
            string maskString,
            string minValue,
            string maxValue,
            string textInputValueLabel,
            ITextInputPresets textInputPresets,
            TextInputValidationMethod textInputValidationMethod)
            : this(maskString, minValue, maxValue, textInputValueLabel, textInputPresets, textInputValidationMethod, null)
        {
        }

        /// <summary>
        /// With a help action but no presets, which go to the full constructor as null.
        /// </summary>
        public HexadecimalTextInputManager(
            string maskString,
            string minValue, 
            string maxValue, 
            string textInputValueLabel,          
            TextInputValidationMethod textInputValidationMethod,
            Action helpAction)
            : this(maskString, minValue, maxValue, textInputValueLabel, null, textInputValidationMethod, helpAction)
        {
        }

        /// <summary>
        /// Full constructor; every other overload ends here.
        /// </summary>
        public HexadecimalTextInputManager(
            string maskString,
            string minValue,
            string maxValue,
            string textInputValueLabel,
            ITextInputPresets textInputPresets,
            TextInputValidationMethod textInputValidationMethod,
            Action helpAction)
            : base(textInputValidationMethod, helpAction)
        {
            // Rejects a null validation method, even though the base has already received it.
            Guard.ThrowIfParamNull(textInputValidationMethod, "textInputValidationMethod");

            m_maskString = maskString;
            m_minValue = minValue;
            m_maxValue = maxValue;
            m_textInputValueLabel = textInputValueLabel;
            m_textInputPresets = textInputPresets;

            // The fields are stored first so that overrides reading them during Initialize see the
            // constructor arguments.
            Initialize();
        }
        #endregion
        #region Implementation of abstract methods.
        protected override MaskTree CreateMaskTree()
        {
            // Guards the required order: CreateTextInputSettings must have run before the mask
            // tree can be built.
            if (m_MaskRangeTextInputSettings == null)
            {
                Guard.Throw(new ApplicationException("Trying to create a mask tree with no access to valid text input settings."));
            }
            MaskTree maskTree = new MaskTree();
            // The mask comes from the settings object, so later changes made to
            // Settings.MaskString before this call take effect.
            maskTree.MaskString = m_MaskRangeTextInputSettings.MaskString;
            return maskTree;
        }

        protected override ITextInputSettings CreateTextInputSettings()
        {
            // Replaces any earlier settings object on each call, so presenters created before that
            // still hold the old one.
            m_MaskRangeTextInputSettings = new MaskRangeTextInputSettings(m_maskString, m_minValue, m_maxValue, m_textInputPresets, m_textInputValueLabel);
            return m_MaskRangeTextInputSettings;
        }

        protected override ITextInputForm CreateViewsAndPresenters(out IEditionControlPresenter editionControlPresenter)
        {
            m_hexadecimalTextInputForm = new HexadecimalTextInputForm();
            // The presenter gets the manager's MaskTree, so key edits land in the same tree the
            // base reads the text from.
            m_hexadecimalEditionControlPresenter =
                new HexadecimalEditionControlPresenter(MaskTree, m_hexadecimalTextInputForm.EditionControl,
                                                        m_MaskRangeTextInputSettings, KeypadMap.HexaDecimal);

            m_rangeInputInformationControlPresenter = new RangeInputInformationControlPresenter(
                m_hexadecimalTextInputForm.RangeInputInformationControl,
                m_MaskRangeTextInputSettings);


            // Only the edition presenter is handed back to the base; the range presenter is
            // reachable only through its field.
            editionControlPresenter = m_hexadecimalEditionControlPresenter;
            return m_hexadecimalTextInputForm;
        }

        protected override void ReleaseViewsAndPresenter()
        {
            // The null check lets release run before creation or twice without touching a disposed
            // form.
            if (m_hexadecimalTextInputForm != null)
            {
                m_hexadecimalTextInputForm.Close();
                m_hexadecimalTextInputForm.Dispose();
                m_hexadecimalTextInputForm = null;
            }
            m_hexadecimalEditionControlPresenter = null;
            m_rangeInputInformationControlPresenter = null;
        }
        #endregion
        #region IConfigurableTextInputManager<IMaskRangeTextInputSettings> Members

        /// <summary>
        /// Returns null until CreateTextInputSettings has run.
        /// </summary>
        public IMaskRangeTextInputSettings Settings
        {
            get { return m_MaskRangeTextInputSettings; }
        }

        #endregion
    }
}
