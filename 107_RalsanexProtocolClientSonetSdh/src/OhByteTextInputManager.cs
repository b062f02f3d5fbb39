/*
 * Sets up an entry that uses the MaskStrings.Hexadecimal2 mask, with a minimum, a maximum, a
 * default and a title. The constructor upper-cases the three values and calls Initialize.
 * CreateTextInputSettings packs the values into an OhByteTextInputSettings, and CreateMaskTree
 * reads its mask back from those settings, so the settings must exist first or it throws.
 * CreateViewsAndPresenters attaches two presenters to the form, one for the byte edition control
 * and one for the range information control, and both read the same settings.
 */
using Ralsanex.Kernos.UI.Framework.TextInput;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.Windows.Controls;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    
    internal sealed class OhByteTextInputManager : TextInputManager, IConfigurableTextInputManager<IMaskRangeTextInputSettings>
    {
        private OhByteTextInputForm m_ohByteTextInputForm;
        private OhByteEditionControlPresenter m_ohByteEditionControlPresenter;
        private RangeInputInformationControlPresenter m_rangeInputInformationControlPresenter;
        private IOhByteTextInputSettings m_ohByteTextInputSettings;
        private string m_maskString;
        private string m_minValue;
        private string m_maxValue;
        private string m_defaultValue;
        private string m_title;

        public OhByteTextInputManager(string minValue, string maxValue, string defaultValue, string title, TextInputValidationMethod textInputValidationMethod)
            : base(textInputValidationMethod)
        {   
            // The validation method is checked here after it has already been passed to the base
            // constructor.
            Guard.ThrowIfParamNull(textInputValidationMethod, "textInputValidationMethod");

            m_maskString = MaskStrings.Hexadecimal2;
            // The three values are upper-cased so "1f" and "1F" are stored alike as "1F"; a null
            // value throws at this point.
            m_minValue = minValue.ToUpper();
            m_maxValue = maxValue.ToUpper();
            m_defaultValue = defaultValue.ToUpper();
            m_title = title;
            Initialize();
        }
        
        protected override MaskTree CreateMaskTree()
        {
            // The mask comes only from the settings, so a call made before CreateTextInputSettings
            // has nothing to build from and throws instead.
            if (m_ohByteTextInputSettings == null)
            {
                Guard.Throw(new System.ApplicationException("Trying to create a mask tree with no access to valid text input settings."));
            }
            return new MaskTree { MaskString = m_ohByteTextInputSettings.MaskString };
        }

        protected override ITextInputSettings CreateTextInputSettings()
        {   
            // The mask string, limits, default and title are all fixed when the settings are
            // created; the fields are not read again after this.
            m_ohByteTextInputSettings = new OhByteTextInputSettings(m_maskString, m_minValue, m_maxValue, m_defaultValue, m_title);
            return m_ohByteTextInputSettings;
        }

        protected override ITextInputForm CreateViewsAndPresenters(out IEditionControlPresenter editionControlPresenter)
        {
            m_ohByteTextInputForm = new OhByteTextInputForm();
            // The edition presenter and the range information presenter share one settings object,
            // so both controls see the same minimum and maximum.
            m_ohByteEditionControlPresenter = new OhByteEditionControlPresenter(MaskTree, m_ohByteTextInputForm.OhByteEditionControl, m_ohByteTextInputSettings);
            m_rangeInputInformationControlPresenter = new RangeInputInformationControlPresenter(m_ohByteTextInputForm.RangeInputInformationControl, m_ohByteTextInputSettings);
            editionControlPresenter = m_ohByteEditionControlPresenter;

            return m_ohByteTextInputForm;
        }
        
        protected override void ReleaseViewsAndPresenter()
        {
            // The form is closed and disposed only if it exists, and both presenters are dropped
            // with it; a repeated call finds a null form and skips it.
            if (m_ohByteTextInputForm != null)
            {
                m_ohByteTextInputForm.Close();
                m_ohByteTextInputForm.Dispose();
                m_ohByteTextInputForm = null;
            }
            m_ohByteEditionControlPresenter = null;
            m_rangeInputInformationControlPresenter = null;
        }

        public IMaskRangeTextInputSettings Settings { get { return m_ohByteTextInputSettings; } }
    }
}
