/*
 * Builds the text input for V5 byte entry, where the settings depend on a SONET/SDH network mode.
 * The constructor keeps an upper-cased default and the mode, then calls Initialize.
 * CreateTextInputSettings combines the default and the mode into a V5ByteTextInputSettings, while
 * the mask tree is created with an empty mask. CreateViewsAndPresenters wires the form's edition
 * control to a presenter that gets the mask tree, the settings and the form itself.
 * ReleaseViewsAndPresenter closes and disposes the form and drops the presenter.
 */
using Ralsanex.Kernos.UI.Framework.TextInput;
using Ralsanex.Kernos.Windows.Controls;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    
    internal sealed class V5ByteTextInputManager : TextInputManager, IConfigurableTextInputManager<IV5ByteTextInputSettings>
    {
        private V5ByteEntryTextInputForm m_v5ByteEntryTextInputForm;
        private V5ByteEditionControlPresenter m_v5ByteEditionControlPresenter;
        private IV5ByteTextInputSettings m_v5ByteTextInputSettings;
        private readonly string m_defaultValue;
        private readonly SonetSdhMode m_networkType;

        public V5ByteTextInputManager(string defaultValue, SonetSdhMode networkType, TextInputValidationMethod textInputValidationMethod)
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
            // The mask is empty and is not read from the settings.
            return new MaskTree { MaskString = string.Empty };
        }

        protected override ITextInputSettings CreateTextInputSettings()
        {
            // The network type goes into the settings, so one default can produce different
            // settings in SONET and SDH mode.
            m_v5ByteTextInputSettings = new V5ByteTextInputSettings(m_defaultValue, m_networkType);
            return m_v5ByteTextInputSettings;
        }

        protected override ITextInputForm CreateViewsAndPresenters(out IEditionControlPresenter editionControlPresenter)
        {
            m_v5ByteEntryTextInputForm = new V5ByteEntryTextInputForm();
            m_v5ByteEditionControlPresenter = new V5ByteEditionControlPresenter(MaskTree, m_v5ByteEntryTextInputForm.V5ByteValueEditionControl, m_v5ByteTextInputSettings, m_v5ByteEntryTextInputForm);
            editionControlPresenter = m_v5ByteEditionControlPresenter;

            return m_v5ByteEntryTextInputForm;
        }

        protected override void ReleaseViewsAndPresenter()
        {
            // The null check lets release run again, or before views exist, without touching a
            // disposed form.
            if (m_v5ByteEntryTextInputForm != null)
            {
                m_v5ByteEntryTextInputForm.Close();
                m_v5ByteEntryTextInputForm.Dispose();
                m_v5ByteEntryTextInputForm = null;
            }
            m_v5ByteEditionControlPresenter = null;
        }

        public IV5ByteTextInputSettings Settings { get { return m_v5ByteTextInputSettings; } }
    }
}
