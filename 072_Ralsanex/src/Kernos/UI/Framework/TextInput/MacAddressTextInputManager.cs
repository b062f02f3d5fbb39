/*
 * Text input manager for a MAC-address mask whose value is bounded by minimum and maximum strings.
 * The constructors chain into one that checks the validation method, stores the range, label and
 * presets, and then calls Initialize. The factory overrides build a MaskRangeTextInputSettings
 * from MaskStrings.MacAddressMask and a MaskTree whose mask comes from those settings. They also
 * build a form with two presenters that share the same settings, and ReleaseViewsAndPresenter
 * tears the form down again. Settings exposes the settings object built by the factory.
 */
using System;

using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.Windows.Controls;
using Action = Ralsanex.Kernos.Framework.Core.Action;

namespace Ralsanex.Kernos.UI.Framework.TextInput
{
    internal sealed class MacAddressTextInputManager : TextInputManager, IConfigurableTextInputManager<IMaskRangeTextInputSettings>
    {
        #region Constructors

        /// <summary>
        /// The shorter overloads pass null for whichever of the presets and help action they omit.
        /// </summary>
        public MacAddressTextInputManager(string minValue, string maxValue, string textInputValueLabel, TextInputValidationMethod textInputValidationMethod)
            : this(minValue, maxValue, textInputValueLabel, null, textInputValidationMethod)
        {
        }

        public MacAddressTextInputManager(string minValue, string maxValue, string textInputValueLabel, TextInputValidationMethod textInputValidationMethod, Action helpAction)
            : this(minValue, maxValue, textInputValueLabel, null, textInputValidationMethod, helpAction)
        {
        }

        public MacAddressTextInputManager(string minValue, string maxValue, string textInputValueLabel, ITextInputPresets textInputPresets, TextInputValidationMethod textInputValidationMethod)
            : this(minValue, maxValue, textInputValueLabel, textInputPresets, textInputValidationMethod, null)
        {
        }

        public MacAddressTextInputManager(string minValue, string maxValue, string textInputValueLabel, ITextInputPresets textInputPresets, TextInputValidationMethod textInputValidationMethod, Action helpAction)
            : base(textInputValidationMethod, helpAction)
        {            
            // Runs after the base constructor, which has already received the same validation
            // method.
            Guard.ThrowIfParamNull(textInputValidationMethod, "textInputValidationMethod");

            // Stored before Initialize(). CreateTextInputSettings reads all four of these fields,
            // so they must hold the caller's values whenever it is called.
            m_minValue = minValue;
            m_maxValue = maxValue;
            m_textInputValueLabel = textInputValueLabel;
            m_textInputPresets = textInputPresets;
            Initialize();
        }

        #endregion Constructors

        #region Factory methods

        protected override MaskTree CreateMaskTree()
        {
            // Depends on CreateTextInputSettings having set m_MaskRangeTextInputSettings. If
            // called before that, it hands an ApplicationException to Guard.Throw instead of
            // building a tree.
            if (m_MaskRangeTextInputSettings == null)
            {
                Guard.Throw(new ApplicationException("Trying to create a mask tree with no access to valid text input settings."));
            }
            MaskTree maskTree = new MaskTree();
            maskTree.MaskString = m_MaskRangeTextInputSettings.MaskString;
            return maskTree;
        }

        protected override ITextInputSettings CreateTextInputSettings()
        {
            // The settings are kept in a field as well as returned, because CreateMaskTree,
            // CreateViewsAndPresenters and the Settings property all read that field.
            m_MaskRangeTextInputSettings = new MaskRangeTextInputSettings(MaskStrings.MacAddressMask, m_minValue, m_maxValue, m_textInputPresets, m_textInputValueLabel);
            return m_MaskRangeTextInputSettings;            
        }

        protected override ITextInputForm CreateViewsAndPresenters(out IEditionControlPresenter editionControlPresenter)
        {
            m_macAddressTextInputForm = new MacAddressTextInputForm();
            // Passes the base MaskTree property, so the edition presenter works on the manager's
            // mask tree. Both presenters receive the same settings instance.
            m_macAddressEditionControlPresenter = new MacAddressEditionControlPresenter(MaskTree, m_macAddressTextInputForm.MacAddressEditionControl, m_MaskRangeTextInputSettings, KeypadMap.MacAddress);
            m_rangeInputInformationControlPresenter = new RangeInputInformationControlPresenter(m_macAddressTextInputForm.RangeInputInformationControl, m_MaskRangeTextInputSettings);
            editionControlPresenter = m_macAddressEditionControlPresenter;
            return m_macAddressTextInputForm;
        }

        protected override void ReleaseViewsAndPresenter()
        {
            // The form is closed and disposed only when one exists, so a repeated call, or a call
            // before any form was built, skips that step. The presenter references are simply
            // dropped.
            if (m_macAddressTextInputForm != null)
            {
                m_macAddressTextInputForm.Close();
                m_macAddressTextInputForm.Dispose();
                m_macAddressTextInputForm = null;
            }
            m_macAddressEditionControlPresenter = null;
            m_rangeInputInformationControlPresenter = null;
        }

        #endregion Factory methods

        #region Interface implementation: IConfigurableTextInputManager<IMaskRangeTextInputSettings>

        public IMaskRangeTextInputSettings Settings
        {
            // Null until CreateTextInputSettings has run.
            get { return m_MaskRangeTextInputSettings; }
        }

        #endregion Interface implementation: IConfigurableTextInputManager<IMaskRangeTextInputSettings>

        #region Class data

        private MacAddressTextInputForm m_macAddressTextInputForm;
        private MacAddressEditionControlPresenter m_macAddressEditionControlPresenter;
        private RangeInputInformationControlPresenter m_rangeInputInformationControlPresenter;
        private IMaskRangeTextInputSettings m_MaskRangeTextInputSettings;
        private string m_minValue;
        private string m_maxValue;
        private string m_textInputValueLabel;
        private ITextInputPresets m_textInputPresets;

        #endregion Class data
    }
}
