using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Kernos.UI.Framework.TextInput;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    /// <summary>
    /// Class to handle text input for the G1 byte value.
    /// </summary>
    internal sealed class G1ByteTextInputManager : TextInputManager, IConfigurableTextInputManager<IDefaultValueTextInputSettings>
    {
        private G1ByteEntryTextInputForm m_g1ByteEntryTextInputForm;
        private readonly string m_defaultValue;
        private G1ByteEditionControlPresenter m_g1ByteEditionControlPresenter;
        private DefaultValueTextInputSettings m_g1ByteTextInputSettings;

        /// <summary>
        /// G1 byte text input manager constructor.
        /// </summary>
        /// <param name="textInputValidationMethod">A method that is called to validate the text when the text input form closes.</param>
        public G1ByteTextInputManager(string defaultValue, TextInputValidationMethod textInputValidationMethod)
            : base(textInputValidationMethod)
        {
            // The default is stored in upper case, so "1a" becomes "1A". A null defaultValue
            // throws here, before Initialize runs.
            m_defaultValue = defaultValue.ToUpper();
            // Initialize must come after m_defaultValue is set, because CreateTextInputSettings
            // reads it.
            Initialize();
        }

        /// <summary>
        /// Method for generating a new mask tree.
        /// </summary>
        /// <returns>A new mask tree instance.</returns>
        protected override MaskTree CreateMaskTree()
        {
            return new MaskTree { MaskString = "" };
        }

        /// <summary>
        /// Method for generating a new text input settings instance.
        /// </summary>
        /// <returns>A new text input settings instance.</returns>
        protected override ITextInputSettings CreateTextInputSettings()
        {
            m_g1ByteTextInputSettings = new DefaultValueTextInputSettings(m_defaultValue);
            return m_g1ByteTextInputSettings;
        }

        /// <summary>
        /// Method for creating new views and presenters.
        /// </summary>
        /// <param name="editionControlPresenter"></param>
        /// <returns>The edition control presenter is assigned a new instance.</returns>
        protected override ITextInputForm CreateViewsAndPresenters(out IEditionControlPresenter editionControlPresenter)
        {
            m_g1ByteEntryTextInputForm = new G1ByteEntryTextInputForm();
            // Unlike the other presenters, this one also receives the form itself along with the
            // edition control and settings.
            m_g1ByteEditionControlPresenter = new G1ByteEditionControlPresenter(MaskTree, m_g1ByteEntryTextInputForm.G1ByteValueEditionControl,
                                                                          m_g1ByteTextInputSettings, m_g1ByteEntryTextInputForm);
            editionControlPresenter = m_g1ByteEditionControlPresenter;

            return m_g1ByteEntryTextInputForm;
        }

        /// <summary>
        /// Method for releasing any presenters and views.
        /// </summary>
        protected override void ReleaseViewsAndPresenter()
        {
            if (m_g1ByteEntryTextInputForm != null)
            {
                // The form is closed, disposed and cleared. The next CreateViewsAndPresenters
                // builds a new one, and a repeated release does nothing.
                m_g1ByteEntryTextInputForm.Close();
                m_g1ByteEntryTextInputForm.Dispose();
                m_g1ByteEntryTextInputForm = null;
            }

            m_g1ByteEditionControlPresenter = null;
        }

        /// <summary>
        /// Settings stays null until CreateTextInputSettings has run.
        /// </summary>
        public IDefaultValueTextInputSettings Settings
        {
            get
            {
                return m_g1ByteTextInputSettings;
            }
        }
    }
}
