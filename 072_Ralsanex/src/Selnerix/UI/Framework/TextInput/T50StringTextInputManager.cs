using Ralsanex.Selnerix.Framework.Core;
using Ralsanex.Selnerix.Windows.Controls;

namespace Ralsanex.Selnerix.UI.Framework.TextInput
{
    /// <summary>
    /// This implements a Text Input subsystem that is based on a string mask
    /// managed by the T50 controls.
    /// </summary>
    internal sealed class T50StringTextInputManager : TextInputManager, IConfigurableTextInputManager<IMaskStringTextInputSettings>
    {
        T50StringTextInputForm m_t50StringTextInputForm;
        T50StringEditionControlPresenter m_stringEditionControlPresenter;
        StringInputInformationControlPresenter m_stringInputInformationControlPresenter;

        private IMaskStringTextInputSettings m_maskTextInputSettings;

        private string m_maskString;
        private int m_maxChar;
        private string m_textInputValueLabel;
        private ITextInputPresets m_textInputPresets;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="maxChar"></param>
        /// <param name="textInputValueLabel"></param>
        public T50StringTextInputManager(int maxChar, string textInputValueLabel, TextInputValidationMethod textInputValidationMethod)
            : this("", maxChar, textInputValueLabel, textInputValidationMethod)
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="maxChar"></param>
        /// <param name="textInputValueLabel">Title of the T50 text input window</param>
        /// <param name="textInputPresets"></param>
        public T50StringTextInputManager(int maxChar, string textInputValueLabel, ITextInputPresets textInputPresets, TextInputValidationMethod textInputValidationMethod)
            : this("", maxChar, textInputValueLabel, textInputPresets, textInputValidationMethod)
        {
        }

        /// <summary>
        /// Every overload ends in the six-argument constructor. Those without a mask string pass an
        /// empty one, and those without presets or help pass null.
        /// </summary>
        public T50StringTextInputManager(int maxChar, string textInputValueLabel, TextInputValidationMethod textInputValidationMethod, Action helpAction)
            : this("", maxChar, textInputValueLabel, textInputValidationMethod, helpAction)
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="maxChar"></param>
        /// <param name="textInputValueLabel">Title of the T50 text input window</param>
        /// <param name="textInputPresets"></param>
        public T50StringTextInputManager(int maxChar, string textInputValueLabel, ITextInputPresets textInputPresets, TextInputValidationMethod textInputValidationMethod, Action helpAction)
            : this("", maxChar, textInputValueLabel, textInputPresets, textInputValidationMethod, helpAction)
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="maskString"></param>
        /// <param name="maxChar"></param>
        /// <param name="textInputValueLabel">Title of the DIN rail text input window</param>
        public T50StringTextInputManager(string maskString, int maxChar, string textInputValueLabel, TextInputValidationMethod textInputValidationMethod)
            : this(maskString, maxChar, textInputValueLabel, null, textInputValidationMethod, null)
        {
        }

        public T50StringTextInputManager(string maskString, int maxChar, string textInputValueLabel, TextInputValidationMethod textInputValidationMethod, Action helpAction)
            : this(maskString, maxChar, textInputValueLabel, null, textInputValidationMethod, helpAction)
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="maskString"></param>
        /// <param name="maxChar"></param>
        /// <param name="textInputValueLabel">Title of the DIN rail text input window</param>
        /// <param name="textInputPresets"></param>
        public T50StringTextInputManager(string maskString, int maxChar, string textInputValueLabel, ITextInputPresets textInputPresets, TextInputValidationMethod textInputValidationMethod)
            : this(maskString, maxChar, textInputValueLabel, textInputPresets, textInputValidationMethod, null)
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="maskString"></param>
        /// <param name="maxChar"></param>
        /// <param name="textInputValueLabel">Title of the DIN rail text input window</param>
        /// <param name="textInputPresets"></param>
        /// <param name="textInputValidationMethod"></param>
        public T50StringTextInputManager(string maskString, int maxChar, string textInputValueLabel, ITextInputPresets textInputPresets, TextInputValidationMethod textInputValidationMethod, Action helpAction)
            : base(textInputValidationMethod, helpAction)
        {
            // The validation method is checked here after it has already been handed to the base
            // constructor.
            Guard.ThrowIfParamNull(textInputValidationMethod, "textInputValidationMethod");

            // The fields are stored before Initialize because CreateTextInputSettings reads them
            // to build the settings object.
            m_maskString = maskString;
            m_maxChar = maxChar;
            m_textInputValueLabel = textInputValueLabel;
            m_textInputPresets = textInputPresets;

            Initialize();
        }

        protected override MaskTree CreateMaskTree()
        {
            // CreateTextInputSettings must run before this method. Otherwise there is no settings
            // object and the call throws.
            if (m_maskTextInputSettings == null)
            {
                Guard.Throw(new System.ApplicationException("Trying to create a mask tree with no access to valid text input settings."));
            }

            MaskTree maskTree = new MaskTree();
            // The mask is taken from the settings object, so the tree and the settings always
            // describe the same mask.
            maskTree.MaskString = m_maskTextInputSettings.MaskString;
            return maskTree;
        }

        /// <summary>
        /// Creates the appropriate text input settings object.
        /// </summary>
        /// <returns></returns>
        protected override ITextInputSettings CreateTextInputSettings()
        {
            m_maskTextInputSettings = new MaskStringTextInputSettings(m_maskString, m_maxChar, m_textInputPresets, m_textInputValueLabel);

            return m_maskTextInputSettings;
        }

        protected override ITextInputForm CreateViewsAndPresenters(out IEditionControlPresenter editionControlPresenter)
        {
            m_t50StringTextInputForm = new T50StringTextInputForm();
            // The presenter shares this manager's MaskTree and settings, so edits made through the
            // form act on the same tree.
            m_stringEditionControlPresenter = new T50StringEditionControlPresenter(MaskTree, m_t50StringTextInputForm.T50StringValueEditionControl, m_maskTextInputSettings, KeypadMap.AlphaNumericCobraPlatform);
            m_stringInputInformationControlPresenter = new StringInputInformationControlPresenter(m_t50StringTextInputForm.MaxCharInputInformationControl, m_maskTextInputSettings);

            editionControlPresenter = m_stringEditionControlPresenter;
            return m_t50StringTextInputForm;
        }

        protected override void ReleaseViewsAndPresenter()
        {
            // The form is closed, then disposed, then dropped, so a second release does nothing.
            // The presenters are dropped so the next creation builds new ones.
            if (m_t50StringTextInputForm != null)
            {
                m_t50StringTextInputForm.Close();
                m_t50StringTextInputForm.Dispose();
                m_t50StringTextInputForm = null;
            }

            m_stringEditionControlPresenter = null;
            m_stringInputInformationControlPresenter = null;
        }

        /// <summary>
        /// This stays null until CreateTextInputSettings has run.
        /// </summary>
        public IMaskStringTextInputSettings Settings
        {
            get { return m_maskTextInputSettings; }
        }
    }
}
