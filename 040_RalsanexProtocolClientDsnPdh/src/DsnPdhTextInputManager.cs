using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework.TextInput;
using Ralsanex.Selnerix.UI.Framework.TextInput;
using Ralsanex.Selnerix.Windows.Controls;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    /// <summary>
    /// Keypad dialog manager for a DSn/PDH channel number (dotted fields, one per layer of the
    /// mapping): the DSn/PDH edition control and its presenter in a text input form.
    /// </summary>
    internal sealed class DsnPdhTextInputManager : TextInputManager, IConfigurableTextInputManager<IDsnPdhTextInputSettings>
    {
        private DsnPdhTextInputForm m_dsnPdhTextInputForm;
        private IDsnPdhTextInputSettings m_dsnPdhTextInputSettings;

        public DsnPdhTextInputManager(TextInputValidationMethod textInputValidationMethod)
            : base(textInputValidationMethod)
        {
            Guard.ThrowIfParamNull(textInputValidationMethod, "textInputValidationMethod");

            Initialize();
        }

        protected override MaskTree CreateMaskTree()
        {
            return new MaskTree { MaskString = m_dsnPdhTextInputSettings.MaskString };
        }

        protected override ITextInputSettings CreateTextInputSettings()
        {
            m_dsnPdhTextInputSettings = new DsnPdhTextInputSettings();
            return m_dsnPdhTextInputSettings;
        }

        /// <summary>
        /// The edition control presenter rebuilds the mask from the settings' position utility.
        /// </summary>
        protected override ITextInputForm CreateViewsAndPresenters(out IEditionControlPresenter editionControlPresenter)
        {
            m_dsnPdhTextInputForm = new DsnPdhTextInputForm();
            editionControlPresenter = new DsnPdhEditionControlPresenter(MaskTree, m_dsnPdhTextInputForm.DsnPdhEditionControl, m_dsnPdhTextInputForm.RangeInputInformationControl, m_dsnPdhTextInputSettings);
            return m_dsnPdhTextInputForm;
        }

        protected override void ReleaseViewsAndPresenter()
        {
            if (m_dsnPdhTextInputForm != null)
            {
                m_dsnPdhTextInputForm.Close();
                m_dsnPdhTextInputForm.Dispose();
                m_dsnPdhTextInputForm = null;
            }
        }

        public IDsnPdhTextInputSettings Settings { get { return m_dsnPdhTextInputSettings; } }
    }
}
