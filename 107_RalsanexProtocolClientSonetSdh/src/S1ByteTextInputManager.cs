/*
 * Builds the text input for S1 byte entry, where the settings depend on a SONET/SDH network mode.
 * The constructor keeps an upper-cased default and the mode, then calls Initialize.
 * CreateTextInputSettings combines the default and the mode into an S1ByteTextInputSettings, while
 * the mask tree is created with an empty mask. CreateViewsAndPresenters wires the form's edition
 * control to a presenter that gets the mask tree, the settings and the form itself.
 * ReleaseViewsAndPresenter closes and disposes the form and drops the presenter.
 */
using Ralsanex.Kernos.UI.Framework.TextInput;
using Ralsanex.Kernos.Windows.Controls;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    
    internal sealed class S1ByteTextInputManager : TextInputManager, IConfigurableTextInputManager<IS1ByteTextInputSettings>
    {
        private S1ByteEntryTextInputForm m_s1ByteEntryTextInputForm;
        private S1ByteEditionControlPresenter m_s1ByteEditionControlPresenter;
        private S1ByteTextInputSettings m_s1ByteTextInputSettings;
        private readonly string m_defaultValue;
        private readonly SonetSdhMode m_networkType;

        public S1ByteTextInputManager(string defaultValue, SonetSdhMode networkType, TextInputValidationMethod textInputValidationMethod)
            : base(textInputValidationMethod)
        {
            // The default is upper-cased before storage, so "ab" becomes "AB"; a null default
            // throws before Initialize.
            m_defaultValue = defaultValue.ToUpper();
            m_networkType = networkType;
            Initialize();
        }
        
        protected override MaskTree CreateMaskTree()
        {   
            // The mask is empty and is not taken from the settings.
            return new MaskTree { MaskString = string.Empty };
        }

        protected override ITextInputSettings CreateTextInputSettings()
        {
            // The network type is passed into the settings, so the same default can yield
            // different settings in SONET and SDH mode.
            m_s1ByteTextInputSettings = new S1ByteTextInputSettings(m_defaultValue, m_networkType);
            return m_s1ByteTextInputSettings;
        }

        protected override ITextInputForm CreateViewsAndPresenters(out IEditionControlPresenter editionControlPresenter)
        {
            m_s1ByteEntryTextInputForm = new S1ByteEntryTextInputForm();
            m_s1ByteEditionControlPresenter = new S1ByteEditionControlPresenter(MaskTree, m_s1ByteEntryTextInputForm.S1ByteValueEditionControl, m_s1ByteTextInputSettings, m_s1ByteEntryTextInputForm);
            editionControlPresenter = m_s1ByteEditionControlPresenter;

            return m_s1ByteEntryTextInputForm;
        }

        protected override void ReleaseViewsAndPresenter()
        {
            // The null check lets release run again, or before views exist, without touching a
            // disposed form.
            if (m_s1ByteEntryTextInputForm != null)
            {
                m_s1ByteEntryTextInputForm.Close();
                m_s1ByteEntryTextInputForm.Dispose();
                m_s1ByteEntryTextInputForm = null;
            }
            m_s1ByteEditionControlPresenter = null;
        }

        public IS1ByteTextInputSettings Settings { get { return m_s1ByteTextInputSettings; } }
    }
}
