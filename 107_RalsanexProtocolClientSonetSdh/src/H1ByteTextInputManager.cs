/*
 * Builds the text input for H1 byte entry. The constructor keeps an upper-cased default value and
 * calls Initialize. The overrides then supply three things: a mask tree with an empty mask, an
 * H1ByteTextInputSettings built from that default, and a form. The form's edition control is wired
 * to a presenter that gets the mask tree, the settings and the form itself. The settings field is
 * assigned only in CreateTextInputSettings and is then read by CreateViewsAndPresenters and
 * Settings. ReleaseViewsAndPresenter closes and disposes the form and drops the presenter.
 */
using Ralsanex.Kernos.UI.Framework.TextInput;
using Ralsanex.Kernos.Windows.Controls;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    
    internal sealed class H1ByteTextInputManager : TextInputManager, IConfigurableTextInputManager<IH1ByteTextInputSettings>
    {
        private H1ByteEntryTextInputForm m_h1ByteEntryTextInputForm;
        private H1ByteEditionControlPresenter m_h1ByteEditionControlPresenter;
        private H1ByteTextInputSettings m_h1ByteTextInputSettings;
        private readonly string m_defaultValue;

        public H1ByteTextInputManager(string defaultValue, TextInputValidationMethod textInputValidationMethod)
            : base(textInputValidationMethod)
        {
            // Upper-casing stores a default such as "ab" as "AB"; a null default throws here,
            // before Initialize runs.
            m_defaultValue = defaultValue.ToUpper();
            Initialize();
        }
        
        protected override MaskTree CreateMaskTree()
        {   
            // The mask string is empty and is not taken from the settings, unlike the range-based
            // managers in this namespace.
            return new MaskTree { MaskString = string.Empty };
        }

        protected override ITextInputSettings CreateTextInputSettings()
        {
            m_h1ByteTextInputSettings = new H1ByteTextInputSettings(m_defaultValue);
            return m_h1ByteTextInputSettings;
        }

        protected override ITextInputForm CreateViewsAndPresenters(out IEditionControlPresenter editionControlPresenter)
        {
            m_h1ByteEntryTextInputForm = new H1ByteEntryTextInputForm();
            m_h1ByteEditionControlPresenter = new H1ByteEditionControlPresenter(MaskTree, m_h1ByteEntryTextInputForm.H1ByteValueEditionControl, m_h1ByteTextInputSettings, m_h1ByteEntryTextInputForm);
            editionControlPresenter = m_h1ByteEditionControlPresenter;

            return m_h1ByteEntryTextInputForm;
        }

        protected override void ReleaseViewsAndPresenter()
        {
            // The null check lets release run again, or before any views exist, without touching a
            // disposed form; nulling the field makes a second call skip it.
            if (m_h1ByteEntryTextInputForm != null)
            {
                m_h1ByteEntryTextInputForm.Close();
                m_h1ByteEntryTextInputForm.Dispose();
                m_h1ByteEntryTextInputForm = null;
            }
            m_h1ByteEditionControlPresenter = null;
        }

        public IH1ByteTextInputSettings Settings { get { return m_h1ByteTextInputSettings; } }
    }
}
