/*
 * Handles a three-part STS number that callers see as "a:[b,c]" while the mask tree holds it as
 * "a.b.c". Text converts in both directions, with ConvertMask on write and UnconvertMask on read.
 * The mask comes from StsNumberTextInputSettings, so CreateTextInputSettings must run before
 * CreateMaskTree or that method throws. The edition presenter gets both the edition control and
 * the range information control. When the form closes with OK, the validation method sees the text
 * in bracket form and can keep the form open.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.UI.Framework.TextInput;
using Ralsanex.Kernos.Windows.Controls;
using System.ComponentModel;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    
    internal sealed class StsNumberTextInputManager : TextInputManager, IConfigurableTextInputManager<IStsNumberTextInputSettings>
    {
        private StsNumberTextInputForm m_stsNumberTextInputForm;
        private StsNumberEditionControlPresenter m_stsNumberEditionControlPresenter;
        private IStsNumberTextInputSettings m_stsNumberTextInputSettings;

        public StsNumberTextInputManager(TextInputValidationMethod textInputValidationMethod)
            : base(textInputValidationMethod)
        {
            Guard.ThrowIfParamNull(textInputValidationMethod, "textInputValidationMethod");

            Initialize();
        }
        
        protected override MaskTree CreateMaskTree()
        {
            if (m_stsNumberTextInputSettings == null)
            {
                Guard.Throw(new System.ApplicationException("Trying to create a mask tree with no access to valid text input settings."));
            }
            return new MaskTree { MaskString = m_stsNumberTextInputSettings.MaskString };
        }

        protected override ITextInputSettings CreateTextInputSettings()
        {
            m_stsNumberTextInputSettings = new StsNumberTextInputSettings();
            return m_stsNumberTextInputSettings;
        }

        protected override ITextInputForm CreateViewsAndPresenters(out IEditionControlPresenter editionControlPresenter)
        {
            m_stsNumberTextInputForm = new StsNumberTextInputForm();
            m_stsNumberEditionControlPresenter = new StsNumberEditionControlPresenter(MaskTree, m_stsNumberTextInputForm.StsNumberEditionControl, m_stsNumberTextInputForm.RangeInputInformationControl, m_stsNumberTextInputSettings);
            editionControlPresenter = m_stsNumberEditionControlPresenter;

            return m_stsNumberTextInputForm;
        }
        
        protected override void ReleaseViewsAndPresenter()
        {
            if (m_stsNumberTextInputForm != null)
            {
                m_stsNumberTextInputForm.Close();
                m_stsNumberTextInputForm.Dispose();
                m_stsNumberTextInputForm = null;
            }
            m_stsNumberEditionControlPresenter = null;
        }

        /// <summary>
        /// Text hides the dotted mask format from callers. Reading "1.2.3" from the tree yields
        /// "1:[2,3]", and setting "1:[2,3]" writes "1.2.3".
        /// </summary>
        public override string Text
        {
            get { return UnconvertMask(MaskTree.GetString()); }
            set { MaskTree.SetString(ConvertMask(value)); }
        }

        protected override void OnTextInputFormClosing(CancelEventArgs e)
        {
            // The bracket form of the current entry is captured before the dialog result is
            // checked.
            TextInputValidationArgs textInputValidationArgs = new TextInputValidationArgs(Text);
            // Only an OK result runs validation; any other result leaves e.Cancel as it is.
            if ((TextInputForm as System.Windows.Forms.Form).DialogResult == System.Windows.Forms.DialogResult.OK)
            {
                TextInputValidationMethod(this, textInputValidationArgs);

                // A failed validation keeps the form open and moves focus back to the edition
                // control.
                e.Cancel = !textInputValidationArgs.IsValid;
                if (e.Cancel == true)
                {
                    TextInputForm.SetFocusOnEditionControl();
                }
            }
        }

        private string ConvertMask(string value)
        {
            // An empty value maps straight to an empty mask string, with no splitting.
            if (value == string.Empty)
            {
                return string.Empty;
            }
            // Colons, commas, brackets and spaces all act as separators, and empty pieces are
            // dropped, so "1:[2,3]" and "1 2 3" both give {"1","2","3"}.
            string[] numbers = value.Split(new char[] { ':', ',', '[', ']', ' ' }, System.StringSplitOptions.RemoveEmptyEntries);
            // A value with fewer than three numbers gives an empty mask string rather than a partial one.
            if (numbers.Length < 3)
            {
                return string.Empty;
            }
            // Numbers beyond the third are ignored, so "1:[2,3,4]" becomes "1.2.3".
            return string.Format("{0}.{1}.{2}", numbers[0], numbers[1], numbers[2]);
        }

        private string UnconvertMask(string value)
        {
            if (value == string.Empty)
            {
                return string.Empty;
            }
            // This relies on the tree string having at least three dot-separated fields; "1.2.3"
            // gives "1:[2,3]", and any fields after the third are dropped.
            string[] numbers = value.Split(new char[] { '.' });
            return string.Format("{0}:[{1},{2}]", numbers[0], numbers[1], numbers[2]);
        }

        public IStsNumberTextInputSettings Settings { get { return m_stsNumberTextInputSettings; } }
    }
}
