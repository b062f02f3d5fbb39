/*
 * Builds and runs an IPv4 address input dialog on top of TextInputManager. The mask is always
 * MaskStrings.IpAddressMask and the keypad always Ipv4Address; callers supply only the range
 * strings, the label, optional presets and an optional help action. Every constructor chains into
 * the full one, which stores the arguments and calls the base Initialize. CreateTextInputSettings
 * must run before CreateMaskTree, which reads the mask from the settings and throws without them.
 * CreateViewsAndPresenters then attaches the IP edition presenter and the range presenter to the
 * shared tree and settings, and ReleaseViewsAndPresenter closes, disposes and drops them all.
 */
namespace Ralsanex.Kernos.UI.Framework.TextInput
{
    using System;

    using Ralsanex.Kernos.Framework.Core;
    using Ralsanex.Kernos.Windows.Controls;

    using Action = Ralsanex.Kernos.Framework.Core.Action;

    // A class dedicated to the management of a specific use of an IP address keypad.
    internal sealed class IpAddressTextInputManager : TextInputManager, IConfigurableTextInputManager<IMaskRangeTextInputSettings>
    {
        #region private fields ...
        /// <summary>
        /// Set by CreateViewsAndPresenters and cleared by ReleaseViewsAndPresenter.
        /// </summary>
        private IpAddressTextInputForm m_ipAddressTextInputForm;
        private IpAddressEditionControlPresenter m_ipAddressEditionControlPresenter;
        private RangeInputInformationControlPresenter m_rangeInputInformationControlPresenter;

        /// <summary>
        /// Null until CreateTextInputSettings runs; the mask tree, both presenters and Settings
        /// depend on it.
        /// </summary>
        private MaskRangeTextInputSettings m_MaskRangeTextInputSettings;

        /// <summary>
        /// No mask field is kept, because the IP mask is fixed when the settings are built.
        /// </summary>
        private string m_minValue;
        private string m_maxValue;
        private string m_textInputValueLabel;
        private ITextInputPresets m_textInputPresets;
        #endregion

        #region Constructors ... Setups tht TextInout manager Settings
        /// <summary>
        /// No presets and no help action; chains through the presets overload, which passes a null
        /// help action.
        /// </summary>
        public IpAddressTextInputManager(
            string minValue,
            string maxValue,
            string textInputValueLabel,
            TextInputValidationMethod textInputValidationMethod)
            : this(minValue, maxValue, textInputValueLabel, null, textInputValidationMethod)
        {
        }

        /// <summary>
        /// With a help action and null presets.
        /// </summary>
        public IpAddressTextInputManager(
            string minValue,
            string maxValue,
            string textInputValueLabel,
            TextInputValidationMethod textInputValidationMethod,
            Action helpAction)
            : this(minValue, maxValue, textInputValueLabel, null, textInputValidationMethod, helpAction)
        {
        }

        /// <summary>
        /// With presets and a null help action.
        /// </summary>
        public IpAddressTextInputManager(
            string minValue,
            string maxValue,
            string textInputValueLabel,
            ITextInputPresets textInputPresets,
            TextInputValidationMethod textInputValidationMethod)
            : this(minValue, maxValue, textInputValueLabel, textInputPresets, textInputValidationMethod, null)
        {
        }
        


        /// <summary>
        /// Full constructor; every other overload ends here.
        /// </summary>
        public IpAddressTextInputManager(
            string minValue, 
            string maxValue, 
            string textInputValueLabel,          
            ITextInputPresets textInputPresets,
            TextInputValidationMethod textInputValidationMethod,
            Action helpAction)
            : base(textInputValidationMethod, helpAction)
        {
            // Throws on a null validation method even though the base has already received it.
            Guard.ThrowIfParamNull(textInputValidationMethod, "textInputValidationMethod");

            m_minValue = minValue;
            m_maxValue = maxValue;
            m_textInputValueLabel = textInputValueLabel;
            m_textInputPresets = textInputPresets;
            
            // Runs after the fields are stored, so overrides called during Initialize see the
            // constructor arguments.
            Initialize();
        }
        #endregion
        #region Implementation of abstract methods.
        protected override MaskTree CreateMaskTree()
        {
            // Guards the order: the settings must exist before the tree can be built.
            if (m_MaskRangeTextInputSettings == null)
            {
                Guard.Throw(new ApplicationException("Trying to create a mask tree with no access to valid text input settings."));
            }
            MaskTree maskTree = new MaskTree();
            // The mask is read from the settings, not from a constant, so it follows any change
            // made to Settings.MaskString.
            maskTree.MaskString = m_MaskRangeTextInputSettings.MaskString;
            return maskTree;
        }

        protected override ITextInputSettings CreateTextInputSettings()
        {
            // Builds a new settings object on each call, with the fixed IP mask and the stored
            // range, presets and label.
            m_MaskRangeTextInputSettings = new MaskRangeTextInputSettings(MaskStrings.IpAddressMask, m_minValue, m_maxValue, m_textInputPresets, m_textInputValueLabel);
            return m_MaskRangeTextInputSettings;
        }

        protected override ITextInputForm CreateViewsAndPresenters(out IEditionControlPresenter editionControlPresenter)
        {
            m_ipAddressTextInputForm = new IpAddressTextInputForm();
            // Shares the manager's MaskTree with the presenter and selects the IPv4 keypad map.
            m_ipAddressEditionControlPresenter =
                new IpAddressEditionControlPresenter(MaskTree, m_ipAddressTextInputForm.IpAddressEditionControl,
                                                        m_MaskRangeTextInputSettings, KeypadMap.Ipv4Address);

            m_rangeInputInformationControlPresenter = new RangeInputInformationControlPresenter(
                m_ipAddressTextInputForm.RangeInputInformationControl,
                m_MaskRangeTextInputSettings);

            // Only the edition presenter is handed to the base through the out parameter.
            editionControlPresenter = m_ipAddressEditionControlPresenter;
            return m_ipAddressTextInputForm;
        }

        protected override void ReleaseViewsAndPresenter()
        {
            // The null check lets release run before creation or more than once.
            if (m_ipAddressTextInputForm != null)
            {
                m_ipAddressTextInputForm.Close();
                m_ipAddressTextInputForm.Dispose();
                m_ipAddressTextInputForm = null;
            }
            m_ipAddressEditionControlPresenter = null;
            m_rangeInputInformationControlPresenter = null;
        }
        #endregion
        #region IConfigurableTextInputManager<IMaskRangeTextInputSettings> Members

        /// <summary>
        /// Returns null until the settings have been created.
        /// </summary>
        public IMaskRangeTextInputSettings Settings
        {
            get { return m_MaskRangeTextInputSettings; }
        }

        #endregion
    }
}
