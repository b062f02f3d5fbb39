/*
 * Builds and runs a free-text input dialog on top of TextInputManager, using a mask, a character
 * limit and a chosen keypad map. The many constructors fill in defaults (an empty mask, null
 * presets, a null help action and a default alphanumeric keypad map) and all chain into the full
 * one, which stores the arguments and calls the base Initialize. CreateTextInputSettings must run
 * before CreateMaskTree, which reads the mask from the settings. CreateViewsAndPresenters places
 * the form over the active window and wires the string presenter and the max-character presenter.
 * ShowDialog brings up the virtual keyboard around the base modal loop.
 */
using System;
using System.Windows.Forms;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.Windows.Controls;
using System.Drawing;

using Action = Ralsanex.Kernos.Framework.Core.Action;

namespace Ralsanex.Kernos.UI.Framework.TextInput 
{
    // A class dedicated to the management of a specific use of a text keypad.
    internal sealed class StringTextInputManager : TextInputManager, IConfigurableTextInputManager<IMaskStringTextInputSettings>
    {
        #region private fields ...
        /// <summary>
        /// Created in CreateViewsAndPresenters and closed, disposed and cleared in
        /// ReleaseViewsAndPresenter.
        /// </summary>
        private StringTextInputForm m_stringTextInputForm;
        private StringEditionControlPresenter m_stringEditionControlPresenter;
        private StringInputInformationControlPresenter m_stringInputInformationControlPresenter;

        /// <summary>
        /// Null until CreateTextInputSettings runs; the mask tree, both presenters and Settings
        /// read it.
        /// </summary>
        private IMaskStringTextInputSettings m_MaskStringTextInputSettings;
        
        private readonly string m_maskString;
        private readonly int m_maxChar;
        private readonly string m_textInputValueLabel;
        private readonly ITextInputPresets m_textInputPresets;
        /// <summary>
        /// Chosen by the constructor, with the default alphanumeric map used unless a caller passes
        /// one; it goes to the edition presenter.
        /// </summary>
        private readonly KeypadMap m_keypadMap;
        #endregion

        #region Constructors ... Setups tht TextInout manager Settings
        /// <summary>
        /// An empty mask; reaches the full constructor through the presets overload, with the
        /// default keypad map and a null help action.
        /// </summary>
        public StringTextInputManager(
            int maxChar,
            string textInputValueLabel,
            ITextInputPresets textInputPresets,            
            TextInputValidationMethod textInputValidationMethod)
            : this("", maxChar, textInputValueLabel, textInputPresets, textInputValidationMethod)
        {
        }

        /// <summary>
        /// An empty mask with an explicit keypad map and a null help action.
        /// </summary>
        public StringTextInputManager(
            int maxChar,
            string textInputValueLabel,
            ITextInputPresets textInputPresets,
            TextInputValidationMethod textInputValidationMethod,
            KeypadMap keypadMap)
            : this("", maxChar, textInputValueLabel, textInputPresets, textInputValidationMethod, keypadMap)
        {
        }

        /// <summary>
        /// An empty mask, null presets, a null help action and the default keypad map.
        /// </summary>
        public StringTextInputManager(
            int maxChar,
            string textInputValueLabel,
            TextInputValidationMethod textInputValidationMethod)
            : this("", maxChar, textInputValueLabel, textInputValidationMethod)
        {
        }

        /// <summary>
        /// An empty mask with an explicit keypad map, null presets and a null help action.
        /// </summary>
        public StringTextInputManager(
            int maxChar,
            string textInputValueLabel,
            TextInputValidationMethod textInputValidationMethod,
            KeypadMap keypadMap)
            : this("", maxChar, textInputValueLabel, textInputValidationMethod, keypadMap)
        {
        }
        /// <summary>
        /// An empty mask with a help action, null presets and the default keypad map.
        /// </summary>
        public StringTextInputManager(
            int maxChar,
            string textInputValueLabel,
            TextInputValidationMethod textInputValidationMethod,
            Action helpAction)
            : this("", maxChar, textInputValueLabel, textInputValidationMethod, helpAction)
        {
        }

        /// <summary>
        /// An empty mask with presets, a help action and the default keypad map.
        /// </summary>
        public StringTextInputManager(
            int maxChar,
            string textInputValueLabel,
            ITextInputPresets textInputPresets,            
            TextInputValidationMethod textInputValidationMethod,
            Action helpAction)
            : this("", maxChar, textInputValueLabel, textInputPresets, textInputValidationMethod, helpAction)
        {
        }

        /// <summary>
        /// A given mask, with null presets, a null help action and the default keypad map.
        /// </summary>
        public StringTextInputManager(
            string maskString,
            int maxChar,
            string textInputValueLabel,
            TextInputValidationMethod textInputValidationMethod)
            : this(maskString, maxChar, textInputValueLabel, null, textInputValidationMethod, null, KeypadMap.AlphaNumericCobraPlatform)
        {
        }

        /// <summary>
        /// A given mask and keypad map, with null presets and a null help action.
        /// </summary>
        public StringTextInputManager(
            string maskString,
            int maxChar,
            string textInputValueLabel,
            TextInputValidationMethod textInputValidationMethod,
            KeypadMap keypadMap)
            : this(maskString, maxChar, textInputValueLabel, null, textInputValidationMethod, keypadMap)
        {
        }

        /// <summary>
        /// A given mask and presets, with the default keypad map and a null help action.
        /// </summary>
        public StringTextInputManager(
            string maskString,
            int maxChar,
            string textInputValueLabel,
            ITextInputPresets textInputPresets,
            TextInputValidationMethod textInputValidationMethod)
            : this(maskString, maxChar, textInputValueLabel, textInputPresets, textInputValidationMethod, KeypadMap.AlphaNumericCobraPlatform)
        {
        }
        
        /// <summary>
        /// A given mask, presets and keypad map, with a null help action.
        /// </summary>
        public StringTextInputManager(
            string maskString,
            int maxChar,
            string textInputValueLabel,
            ITextInputPresets textInputPresets,
            TextInputValidationMethod textInputValidationMethod,
            KeypadMap keypadMap)
            : this(maskString, maxChar, textInputValueLabel, textInputPresets, textInputValidationMethod, null, keypadMap)
        {
        }

        /// <summary>
        /// A given mask and help action, with null presets and the default keypad map.
        /// </summary>
        public StringTextInputManager(
            string maskString,
            int maxChar,
            string textInputValueLabel,
            TextInputValidationMethod textInputValidationMethod,
            Action helpAction)
            : this(maskString, maxChar, textInputValueLabel, null, textInputValidationMethod, helpAction)
        {
        }

        /// <summary>
        /// A given mask, presets and help action, with the default keypad map.
        /// </summary>
        public StringTextInputManager(
            string maskString,
            int maxChar,
            string textInputValueLabel,
            ITextInputPresets textInputPresets,
            TextInputValidationMethod textInputValidationMethod,
            Action helpAction)
            : this(maskString, maxChar, textInputValueLabel, textInputPresets, textInputValidationMethod, helpAction, KeypadMap.AlphaNumericCobraPlatform)
        {
        }



            
        /// <summary>
        /// Full constructor; every other overload ends here.
        /// </summary>
        public StringTextInputManager(
            string maskString, 
            int maxChar, 
            string textInputValueLabel,          
            ITextInputPresets textInputPresets, 
            TextInputValidationMethod textInputValidationMethod,
            Action helpAction,
            KeypadMap keypadMap)
            : base(textInputValidationMethod, helpAction)
        {
            // Throws on a null validation method even though the base has already received it.
            Guard.ThrowIfParamNull(textInputValidationMethod, "textInputValidationMethod");

            m_maskString = maskString;
            m_maxChar = maxChar;
            m_textInputValueLabel = textInputValueLabel;
            m_textInputPresets = textInputPresets;
            m_keypadMap = keypadMap;

            // Runs after the readonly fields are set, so overrides called during Initialize can
            // read them.
            Initialize();
        }
        #endregion  

        #region Implementation of abstract methods.
        protected override MaskTree CreateMaskTree()
        {
            // Guards the order: the settings must exist before the tree is built.
            if (m_MaskStringTextInputSettings == null)
            {
                Guard.Throw(new ApplicationException("Trying to create a mask tree with no access to valid text input settings."));
            }
            MaskTree maskTree = new MaskTree();
            maskTree.MaskString = m_MaskStringTextInputSettings.MaskString;
            return maskTree;
        }

        protected override ITextInputSettings CreateTextInputSettings()
        {
            // Builds a new settings object on each call from the stored mask, limit, presets and
            // label.
            m_MaskStringTextInputSettings = new MaskStringTextInputSettings(m_maskString, m_maxChar, m_textInputPresets, m_textInputValueLabel);
            return m_MaskStringTextInputSettings;
        }

        protected override ITextInputForm CreateViewsAndPresenters(out IEditionControlPresenter editionControlPresenter)
        {
            m_stringTextInputForm = new StringTextInputForm();
            // Without an active form, the dialog keeps its own start position.
            if (Form.ActiveForm != null)
            {
                m_stringTextInputForm.StartPosition = FormStartPosition.Manual;

                // Centred horizontally over the active form, with its vertical centre a quarter of
                // the way down; for example Top 100, Height 600 and a dialog Height of 200 give
                // 100 + 150 - 100 = 150.
                m_stringTextInputForm.Location = new Point(Form.ActiveForm.Left + (int)((double)Form.ActiveForm.Width / 2.0 - (double)m_stringTextInputForm.Width / 2.0),
                    Form.ActiveForm.Top + (int)((double)Form.ActiveForm.Height / 4.0 - (double)m_stringTextInputForm.Height / 2.0));
            }

            // The presenter shares the manager's MaskTree and uses the keypad map chosen at
            // construction.
            m_stringEditionControlPresenter =
                new StringEditionControlPresenter(MaskTree, m_stringTextInputForm.EditionControl,
                                                        m_MaskStringTextInputSettings, m_keypadMap);

            // Only sets the limit text on the form's information control when it is created.
            m_stringInputInformationControlPresenter = new StringInputInformationControlPresenter(
                m_stringTextInputForm.MaxCharInputInformationControl,
                m_MaskStringTextInputSettings);


            // Only the edition presenter is handed back to the base.
            editionControlPresenter = m_stringEditionControlPresenter;
            return m_stringTextInputForm;
        }

        protected override void ReleaseViewsAndPresenter()
        {
            // The null check lets release run before creation or more than once.
            if (m_stringTextInputForm != null)
            {
                m_stringTextInputForm.Close();
                m_stringTextInputForm.Dispose();
                m_stringTextInputForm = null;
            }
            m_stringEditionControlPresenter = null;
            m_stringInputInformationControlPresenter = null;
        }
        #endregion

        public override DialogResult ShowDialog(IWin32Window owner)
        {
            DialogResult result;

            // The keyboard is shown before the modal call blocks and hidden after it returns, so
            // it stays up for the whole dialog.
            VirtualKeyboardHelper.Instance.ShowKeyboard();
            result = base.ShowDialog(owner);
            VirtualKeyboardHelper.Instance.HideKeyboard();

            return result;
        }

        #region IConfigurableTextInputManager<IMaskStringTextInputSettings> Members

        /// <summary>
        /// Returns null until the settings have been created.
        /// </summary>
        public IMaskStringTextInputSettings Settings
        {
            get { return m_MaskStringTextInputSettings; }
        }

        #endregion
    }
}
