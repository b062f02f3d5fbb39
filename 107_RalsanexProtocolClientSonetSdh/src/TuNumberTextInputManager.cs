/*
 * Handles a TU number that callers write as comma-separated numbers while the mask tree stores it
 * dot-separated. Text converts on each read and write, and the setter also reloads the mask string
 * from Settings before writing. CreateMaskTree throws unless CreateTextInputSettings has already
 * filled the settings field. The edition presenter receives the edition control, the range
 * information control and the settings. When the form closes with OK, the validation method runs
 * on the comma form of the text, and a failure keeps the form open with focus back on the edition
 * control.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.UI.Framework.TextInput;
using Ralsanex.Kernos.Windows.Controls;
using System.ComponentModel;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    
    internal sealed class TuNumberTextInputManager : TextInputManager, IConfigurableTextInputManager<ITuNumberTextInputSettings>
    {
        private TuNumberTextInputForm m_tuNumberTextInputForm;
        private TuNumberEditionControlPresenter m_tuNumberEditionControlPresenter;
        private ITuNumberTextInputSettings m_tuNumberTextInputSettings;

        public TuNumberTextInputManager(TextInputValidationMethod textInputValidationMethod)
            : base(textInputValidationMethod)
        {
            Guard.ThrowIfParamNull(textInputValidationMethod, "textInputValidationMethod");

            Initialize();
        }
        
        protected override MaskTree CreateMaskTree()
        {
            if (m_tuNumberTextInputSettings == null)
            {
                // The mask exists only in the settings, so a tree cannot be built before
                // CreateTextInputSettings has run.
                Guard.Throw(new System.ApplicationException("Trying to create a mask tree with no access to valid text input settings."));
            }
            
            return new MaskTree { MaskString = m_tuNumberTextInputSettings.MaskString };
        }

        protected override ITextInputSettings CreateTextInputSettings()
        {
            m_tuNumberTextInputSettings = new TuNumberTextInputSettings();
            return m_tuNumberTextInputSettings;
        }

        protected override ITextInputForm CreateViewsAndPresenters(out IEditionControlPresenter editionControlPresenter)
        {
            m_tuNumberTextInputForm = new TuNumberTextInputForm();
            m_tuNumberEditionControlPresenter = new TuNumberEditionControlPresenter(MaskTree, m_tuNumberTextInputForm.TuNumberEditionControl, m_tuNumberTextInputForm.RangeInputInformationControl, m_tuNumberTextInputSettings);
            editionControlPresenter = m_tuNumberEditionControlPresenter;

            return m_tuNumberTextInputForm;
        }
        
        protected override void ReleaseViewsAndPresenter()
        {
            if (m_tuNumberTextInputForm != null)
            {
                m_tuNumberTextInputForm.Close();
                m_tuNumberTextInputForm.Dispose();
                m_tuNumberTextInputForm = null;
            }
            m_tuNumberEditionControlPresenter = null;
        }

        public override string Text
        {
            // Reading converts the tree's dotted string back to commas, so "1.2.3" is returned as
            // "1,2,3".
            get { return UnconvertMask(MaskTree.GetString()); }
            set 
            {
                // The mask is re-applied from Settings before each write, so the tree takes the
                // settings' current mask and not only the one it had when it was created.
                MaskTree.MaskString = Settings.MaskString;
                MaskTree.SetString(ConvertMask(value)); 
            }
        }

        protected override void OnTextInputFormClosing(CancelEventArgs e)
        {
            // The comma form of the entry is captured before the dialog result is checked; only an
            // OK result is validated.
            TextInputValidationArgs textInputValidationArgs = new TextInputValidationArgs(Text);
            if ((TextInputForm as System.Windows.Forms.Form).DialogResult == System.Windows.Forms.DialogResult.OK)
            {
                TextInputValidationMethod(this, textInputValidationArgs);

                // A false IsValid cancels the close and refocuses the edition control; other
                // dialog results leave e.Cancel untouched.
                e.Cancel = !textInputValidationArgs.IsValid;
                if (e.Cancel == true)
                {
                    TextInputForm.SetFocusOnEditionControl();
                }
            }
        }

        private string ConvertMask(string value)
        {
            if (value == string.Empty)
            {
                return string.Empty;
            }
            // Any count of numbers is accepted. Commas and spaces both split, with empty pieces
            // dropped, so "1, 2,3" gives {"1","2","3"}.
            string[] numbers = value.Split(new char[] { ',', ' ' }, System.StringSplitOptions.RemoveEmptyEntries);
            string convertedValue = string.Empty;
            foreach (string number in numbers)
            {
                // Each number gets a trailing dot, which gives "1.2.3." before the final dot is
                // removed.
                convertedValue += number + ".";
            }
            // Input made only of separators, such as ", ,", yields no numbers and maps to an empty
            // string; the check is needed because Remove(-1) would throw on an empty string.
            if (convertedValue.Length == 0)
            {
                return string.Empty;
            }
            convertedValue = convertedValue.Remove(convertedValue.Length - 1);
            return convertedValue;
        }

        private string UnconvertMask(string value)
        {
            if (value == string.Empty)
            {
                return string.Empty;
            }
            // Every dot-separated field is kept, including empty ones, and rejoined with commas,
            // so "1.2.3" gives "1,2,3"; spaces from the original input are not restored.
            string[] numbers = value.Split(new char[] { '.' });
            string convertedValue = string.Empty;
            foreach (string number in numbers)
            {
                convertedValue += number + ",";
            }
            // No length check is needed here, because a non-empty value splits into at least one
            // field and so always leaves a trailing comma to strip.
            convertedValue = convertedValue.Remove(convertedValue.Length - 1);
            return convertedValue;
        }

        public ITuNumberTextInputSettings Settings { get { return m_tuNumberTextInputSettings; } }
    }
}
