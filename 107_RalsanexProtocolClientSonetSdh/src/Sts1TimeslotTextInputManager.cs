/*
 * Drives numeric timeslot entry bounded by two uint limits. The constructor stores the label and
 * limits and calls Initialize. CreateTextInputSettings turns the limits into decimal strings
 * inside a MaskRangeTextInputSettings that uses the three-digit mask, and CreateMaskTree reads
 * that mask back, so it throws if the settings are missing. The form gets an edition presenter and
 * a range information presenter over the same settings. When the form closes with OK, the
 * validation method decides whether it may close.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.UI.Framework.TextInput;
using Ralsanex.Kernos.Windows.Controls;
using System.ComponentModel;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    internal sealed class Sts1TimeslotTextInputManager : TextInputManager, IConfigurableTextInputManager<IMaskRangeTextInputSettings>
    {
        private Sts1TimeslotTextInputForm m_stsNumberTextInputForm;
        private Sts1TimeslotEditionControlPresenter m_stsNumberEditionControlPresenter;
        private RangeInputInformationControlPresenter m_rangeInputInformationControlPresenter;
        private IMaskRangeTextInputSettings m_settings;
        private readonly string m_titleLabel;
        private readonly uint m_timeslotMinValue;
        private readonly uint m_timeslotMaxValue;

        public Sts1TimeslotTextInputManager(string titleLabel, uint timeslotMinValue, uint timeslotMaxValue, TextInputValidationMethod textInputValidationMethod)
            : base(textInputValidationMethod)
        {
            // The validation method is checked here after the base constructor has already
            // received it.
            Guard.ThrowIfParamNull(textInputValidationMethod, "textInputValidationMethod");
            m_titleLabel = titleLabel;
            m_timeslotMinValue = timeslotMinValue;
            m_timeslotMaxValue = timeslotMaxValue;
            Initialize();
        }
        
        protected override MaskTree CreateMaskTree()
        {
            if (m_settings == null)
            {
                Guard.Throw(new System.ApplicationException("Trying to create a mask tree with no access to valid text input settings."));
            }
            return new MaskTree { MaskString = m_settings.MaskString };
        }

        protected override ITextInputSettings CreateTextInputSettings()
        {   
            // The limits become strings via uint.ToString, so 1 and 48 give "1" and "48". The mask
            // string is MaskStrings.ThreeDigitsMask whatever the limits are.
            m_settings = new MaskRangeTextInputSettings(MaskStrings.ThreeDigitsMask, m_timeslotMinValue.ToString(), m_timeslotMaxValue.ToString(), m_titleLabel);
            return m_settings;
        }

        protected override ITextInputForm CreateViewsAndPresenters(out IEditionControlPresenter editionControlPresenter)
        {
            m_stsNumberTextInputForm = new Sts1TimeslotTextInputForm();
            // Both presenters below receive the same settings object, so the edition control and
            // the range information control agree on the limits.
            m_stsNumberEditionControlPresenter = new Sts1TimeslotEditionControlPresenter(MaskTree, m_stsNumberTextInputForm.Sts1TimeslotEditionControl, m_settings);
            m_rangeInputInformationControlPresenter = new RangeInputInformationControlPresenter(m_stsNumberTextInputForm.RangeInputInformationControl, m_settings);
            editionControlPresenter = m_stsNumberEditionControlPresenter;

            return m_stsNumberTextInputForm;
        }
        
        protected override void ReleaseViewsAndPresenter()
        {
            // The form is closed and disposed only if it exists, and both presenters are dropped;
            // a repeated call skips the form.
            if (m_stsNumberTextInputForm != null)
            {
                m_stsNumberTextInputForm.Close();
                m_stsNumberTextInputForm.Dispose();
                m_stsNumberTextInputForm = null;
            }
            m_stsNumberEditionControlPresenter = null;
            m_rangeInputInformationControlPresenter = null;
        }
        
        protected override void OnTextInputFormClosing(CancelEventArgs e)
        {
            // The arguments are built from Text before the dialog result is checked, which
            // captures the entry as it stands at closing.
            TextInputValidationArgs textInputValidationArgs = new TextInputValidationArgs(Text);
            // Only an OK result is validated; any other result leaves e.Cancel untouched.
            if ((TextInputForm as System.Windows.Forms.Form).DialogResult == System.Windows.Forms.DialogResult.OK)
            {
                TextInputValidationMethod(this, textInputValidationArgs);

                // A false IsValid cancels the close and returns focus to the edition control so
                // the entry can be corrected.
                e.Cancel = !textInputValidationArgs.IsValid;
                if (e.Cancel == true)
                {
                    TextInputForm.SetFocusOnEditionControl();
                }
            }
        }

        public IMaskRangeTextInputSettings Settings { get { return m_settings; } }
    }
}
