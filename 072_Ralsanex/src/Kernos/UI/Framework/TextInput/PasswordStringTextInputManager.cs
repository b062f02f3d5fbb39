/*
 * Drives password entry through the TextInputManager hooks; it is bounded by minimum and maximum
 * character counts rather than by a mask. The constructor stores those counts and the label, then
 * calls Initialize. CreateTextInputSettings builds the PasswordStringTextInputSettings;
 * CreateMaskTree refuses to run without it, and CreateViewsAndPresenters hands it to both
 * presenters. When an active form exists, the dialog is placed relative to it. ShowDialog wraps
 * the base dialog between showing and hiding the virtual keyboard.
 */
using System;
using Ralsanex.Kernos.Windows.Controls;
using System.Windows.Forms;
using System.Drawing;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Kernos.UI.Framework.TextInput
{
    internal sealed class PasswordStringTextInputManager : TextInputManager, IConfigurableTextInputManager<IPasswordStringTextInputSettings>
    {
        #region Private attributes

        private PasswordStringTextInputForm m_passwordStringTextInputForm;
        private StringEditionControlPresenter m_stringEditionControlPresenter;
        private MinMaxCharInputInformationControlPresenter m_stringInputInformationControlPresenter;
        /// <summary>
        /// Null until CreateTextInputSettings runs; CreateMaskTree, both presenters and Settings
        /// depend on it.
        /// </summary>
        private IPasswordStringTextInputSettings m_passwordStringTextInputSettings;
        private int m_minChar;
        private int m_maxChar;
        private string m_textInputValueLabel;

        #endregion

        #region Constructors

        /// <summary>
        /// Only the validation method reaches the base constructor; this class has no help action
        /// or presets overload.
        /// </summary>
        public PasswordStringTextInputManager(int minChar, int maxChar, string textInputValueLabel, TextInputValidationMethod textInputValidationMethod)
            : base(textInputValidationMethod)
        {
            // Null is rejected here, after the base constructor has already been handed the value.
            Guard.ThrowIfParamNull(textInputValidationMethod, "textInputValidationMethod");
            m_minChar = minChar;
            m_maxChar = maxChar;
            m_textInputValueLabel = textInputValueLabel;
            // Called after the fields are set, because CreateTextInputSettings reads m_minChar,
            // m_maxChar and the label.
            Initialize();
        }

        #endregion

        #region Methods

        #region TextInputManager overrides

        protected override MaskTree CreateMaskTree()
        {
            if (m_passwordStringTextInputSettings == null)
            {
                // The check keeps the call order the same as the other managers, even though the
                // mask built below does not use the settings.
                Guard.Throw(new System.ApplicationException("Trying to create a mask tree with no access to valid text input settings."));
            }

            MaskTree maskTree = new MaskTree();
            // The mask is left empty; the only limits this class supplies are the character counts
            // in the settings.
            maskTree.MaskString = "";

            return maskTree;
        }

        protected override ITextInputSettings CreateTextInputSettings()
        {
            // Stored as well as returned, because later hooks and the Settings property read it.
            m_passwordStringTextInputSettings = new PasswordStringTextInputSettings(m_minChar, m_maxChar, m_textInputValueLabel);
            return m_passwordStringTextInputSettings;
        }

        protected override ITextInputForm CreateViewsAndPresenters(out IEditionControlPresenter editionControlPresenter)
        {
            m_passwordStringTextInputForm = new PasswordStringTextInputForm();
            // With no active form, the form keeps its own StartPosition. Otherwise it is centred
            // horizontally on the active form, with its middle on the upper quarter line. For an
            // 800x600 active form at (0, 0) and a 400x200 dialog, the dialog is placed at (200, 50).
            if (Form.ActiveForm != null)
            {
                // Manual is needed for the Location set next to take effect; with any other
                // StartPosition, WinForms ignores that Location.
                m_passwordStringTextInputForm.StartPosition = FormStartPosition.Manual;
                // Each offset is computed in doubles and then truncated. For example, a 401-wide
                // dialog on an 800-wide form lands at Left + 199, because 400 - 200.5 = 199.5
                // truncates to 199.
                m_passwordStringTextInputForm.Location = new Point(Form.ActiveForm.Left + (int)(Form.ActiveForm.Width / 2.0 - m_passwordStringTextInputForm.Width / 2.0),
                                                                   Form.ActiveForm.Top + (int)(Form.ActiveForm.Height / 4.0 - m_passwordStringTextInputForm.Height / 2.0));
            }

            // The string presenter gets the empty-mask tree, the shared settings and the
            // AlphaNumericCobraPlatform keypad map.
            m_stringEditionControlPresenter = new StringEditionControlPresenter(MaskTree,
                                                                                       m_passwordStringTextInputForm.EditionControl,
                                                                                       m_passwordStringTextInputSettings,
                                                                        KeypadMap.AlphaNumericCobraPlatform);
            // Shows the min and max character limits from the same settings in the form's
            // information control.
            m_stringInputInformationControlPresenter = new MinMaxCharInputInformationControlPresenter(m_passwordStringTextInputForm.MinMaxCharInputInformationControl, m_passwordStringTextInputSettings);
            
            editionControlPresenter = m_stringEditionControlPresenter;

            return m_passwordStringTextInputForm;
        }

        protected override void ReleaseViewsAndPresenter()
        {
            // With no form, only the presenter references are cleared.
            if (m_passwordStringTextInputForm != null)
            {
                m_passwordStringTextInputForm.Close();
                m_passwordStringTextInputForm.Dispose();
                m_passwordStringTextInputForm = null;
            }

            m_stringEditionControlPresenter = null;
            m_stringInputInformationControlPresenter = null;
        }

        #endregion

        public override DialogResult ShowDialog(IWin32Window owner)
        {
            // The keyboard is shown before the modal loop starts and hidden once it returns,
            // whatever the DialogResult.
            VirtualKeyboardHelper.Instance.ShowKeyboard();

            DialogResult result = base.ShowDialog(owner);

            VirtualKeyboardHelper.Instance.HideKeyboard();

            return result;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Returns null until CreateTextInputSettings has run.
        /// </summary>
        public IPasswordStringTextInputSettings Settings
        {
            get { return m_passwordStringTextInputSettings; }
        }
        #endregion
    }
}
