using System;
using System.ComponentModel;
using System.Windows.Forms;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework.TextInput;
using Ralsanex.Kernos.Windows.Controls;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    internal sealed class AuNumberTextInputManager : TextInputManager, IConfigurableTextInputManager<IAuNumberTextInputSettings>
    {
        private AuNumberTextInputForm m_auNumberTextInputForm;
        private AuNumberEditionControlPresenter m_auNumberEditionControlPresenter;
        private IAuNumberTextInputSettings m_auNumberTextInputSettings;

        public AuNumberTextInputManager(TextInputValidationMethod textInputValidationMethod)
            : base(textInputValidationMethod)
        {
            Guard.ThrowIfParamNull(textInputValidationMethod, "textInputValidationMethod");
            // CreateMaskTree throws while settings are still null, so settings must be created
            // before the mask tree during initialization.
            Initialize();
        }

        /// <summary>
        /// Method for generating a new mask tree.
        /// </summary>
        /// <returns>A new mask tree instance.</returns>
        protected override MaskTree CreateMaskTree()
        {
            if (m_auNumberTextInputSettings == null)
                Guard.Throw(new ApplicationException("Trying to create a mask tree with no access to valid text input settings."));

            return new MaskTree { MaskString = m_auNumberTextInputSettings.MaskString };
        }

        /// <summary>
        /// Method for generating a new text input settings instance.
        /// </summary>
        /// <returns>A new text input settings instance.</returns>
        protected override ITextInputSettings CreateTextInputSettings()
        {
            m_auNumberTextInputSettings = new AuNumberTextInputSettings();
            return m_auNumberTextInputSettings;
        }

        /// <summary>
        /// Method for creating new views and presenters.
        /// </summary>
        /// <param name="editionControlPresenter"></param>
        /// <returns>The edition control presenter is assigned a new instance.</returns>
        protected override ITextInputForm CreateViewsAndPresenters(out IEditionControlPresenter editionControlPresenter)
        {
            m_auNumberTextInputForm = new AuNumberTextInputForm();
            // The presenter shares the MaskTree that the Text property reads and writes, so edits
            // in the dialog appear in Text.
            m_auNumberEditionControlPresenter = new AuNumberEditionControlPresenter(MaskTree, m_auNumberTextInputForm.AuNumberEditionControl,
                                                                               m_auNumberTextInputForm.RangeInputInformationControl,
                                                                                m_auNumberTextInputSettings);
            editionControlPresenter = m_auNumberEditionControlPresenter;

            return m_auNumberTextInputForm;
        }

        /// <summary>
        /// Method for releasing any presenters and views.
        /// </summary>
        protected override void ReleaseViewsAndPresenter()
        {
            if (m_auNumberTextInputForm != null)
            {
                // The form is closed, disposed and cleared. A later CreateViewsAndPresenters then
                // builds a new form, and a second release does nothing.
                m_auNumberTextInputForm.Close();
                m_auNumberTextInputForm.Dispose();
                m_auNumberTextInputForm = null;
            }

            m_auNumberEditionControlPresenter = null;
        }

        /// <summary>
        /// Property used to get or set the text.
        /// </summary>
        public override String Text
        {
            get
            {
                return UnconvertMask(MaskTree.GetString());
            }
            set
            {
                // The mask is reloaded from settings before every set, so a changed MaskString
                // applies to the next value.
                MaskTree.MaskString = Settings.MaskString;
                MaskTree.SetString(ConvertMask(value));
            }
        }

        /// <summary>
        /// Method called when the text input form is closing.
        /// </summary>
        /// <param name="e">Cancel event args - used to cancel the closing of the form if the text is invalid.</param>
        protected override void OnTextInputFormClosing(CancelEventArgs e)
        {
            var args = new TextInputValidationArgs(Text);

            // Only an OK result is validated, so Cancel always closes the form.
            if (TextInputForm.DialogResult == DialogResult.OK)
            {
                TextInputValidationMethod(this, args);
                e.Cancel = !args.IsValid;
                
                if (e.Cancel)
                {
                    // Closing was cancelled, so focus returns to the entry field for the user to
                    // correct the value.
                    TextInputForm.SetFocusOnEditionControl();
                }
            }
        }

        private String ConvertMask(String value)
        {
            // Without this early return, an empty value would reach Remove(-1) and throw
            // ArgumentOutOfRangeException.
            if (value == string.Empty)
                return string.Empty;

            // Commas and spaces both separate parts, and empty parts are dropped. For example, "1,
            // 2,3" becomes "1.2.3".
            String[] mux = value.Split(new[] { ',', ' ' }, StringSplitOptions.RemoveEmptyEntries);
            String str = string.Empty;

            foreach (String item in mux)
            {
                str = str + item + ".";
            }

            // Removes the dot appended after the last part.
            if (str.Length > 0)
                str = str.Remove(str.Length - 1);

            return str;
        }

        private String UnconvertMask(String value)
        {
            if (value == string.Empty)
                return string.Empty;

            // Empty parts are kept here. For example, "1.2.3" becomes "1,2,3" and "1..3" becomes
            // "1,,3".
            String[] mux = value.Split(new[] { '.' });
            String str = string.Empty;

            foreach (String item in mux)
            {
                str = str + item + ",";
            }

            // Removes the comma appended after the last part.
            str = str.Remove(str.Length - 1);

            return str;
        }

        public IAuNumberTextInputSettings Settings
        {
            get 
            {
                return m_auNumberTextInputSettings;
            }
        }
    }
}
