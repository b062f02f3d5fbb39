/*
 * Sets up a VT number text entry: it creates the settings, a mask tree from the settings' mask
 * string, and a form with its presenter, and releases the form and presenter again. Text is
 * exchanged with callers as "first,second" while the mask holds "first.second". Closing the form
 * with OK runs the validation method, and a rejected value keeps the form open with the edition
 * control focused.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework.TextInput;
using Ralsanex.Protocol.Application.UI;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    internal sealed class VtNumberTextInputManager : TextInputManager, IConfigurableTextInputManager<IVtNumberTextInputSettings>
    {
        #region Construction

        public VtNumberTextInputManager(TextInputValidationMethod textInputValidationMethod)
            : base(textInputValidationMethod)
        {
            Guard.ThrowIfParamNull(textInputValidationMethod, "textInputValidationMethod");

            Initialize();
        }

        #endregion

        #region Abstract Methods Implementation

        /// <summary>
        /// CreateTextInputSettings must have run first, because the mask string comes from those
        /// settings.
        /// </summary>
        protected override Selnerix.Windows.Controls.MaskTree CreateMaskTree()
        {
            if (m_vtNumberTextInputSettings == null)
            {
                Guard.Throw(new ApplicationException("Trying to create a mask tree with no access to valid text input settings."));
            }

            return new Selnerix.Windows.Controls.MaskTree {MaskString = m_vtNumberTextInputSettings.MaskString};
        }

        protected override ITextInputSettings CreateTextInputSettings()
        {
            m_vtNumberTextInputSettings = new VtNumberTextInputSettings();

            return m_vtNumberTextInputSettings;
        }

        protected override ITextInputForm CreateViewsAndPresenters(out IEditionControlPresenter editionControlPresenter)
        {
            m_vtNumberTextInputForm = new VtNumberTextInputForm();
            m_vtNumberEditionControlPresenter = new VtNumberEditionControlPresenter(
                MaskTree,
                m_vtNumberTextInputForm.VtNumberEditionControl,
                m_vtNumberTextInputForm.RangeInputInformationControl,
                m_vtNumberTextInputSettings);
            editionControlPresenter = m_vtNumberEditionControlPresenter;

            return m_vtNumberTextInputForm;
        }

        /// <summary>
        /// Does nothing to the form when none exists; the presenter reference is cleared either
        /// way.
        /// </summary>
        protected override void ReleaseViewsAndPresenter()
        {
            if (m_vtNumberTextInputForm != null)
            {
                m_vtNumberTextInputForm.Close();
                m_vtNumberTextInputForm.Dispose();
                m_vtNumberTextInputForm = null;
            }
            m_vtNumberEditionControlPresenter = null;
        }

        /// <summary>
        /// Converts in both directions: setting "3,2" or "3 2" stores "3.2", and reading "3.2"
        /// returns "3,2".
        /// </summary>
        public override string Text
        {
            get { return UnconvertMask(MaskTree.GetString()); }
            set { MaskTree.SetString(ConvertMask(value)); }
        }

        protected override void OnTextInputFormClosing(CancelEventArgs e)
        {
            // The validation args get the caller-facing form of the text; only an OK result is
            // validated, so any other result closes the form without a check.
            var args = new TextInputValidationArgs(Text);
            if (TextInputForm.DialogResult == DialogResult.OK)
            {
                TextInputValidationMethod.Invoke(this, args);
                e.Cancel = !args.IsValid;

                if (e.Cancel)
                {
                    TextInputForm.SetFocusOnEditionControl();
                }
            }
        }

        #endregion

        #region Private Member Methods

        private string ConvertMask(string value)
        {
            if (value == string.Empty) return string.Empty;

            // Commas and spaces both act as separators and empty pieces are dropped, so "3, 2"
            // also gives two parts.
            var newValues = value.Split(new[] { ',', ' ' }, StringSplitOptions.RemoveEmptyEntries);

            // Only the first two parts are kept; any further parts are discarded, and input with
            // fewer than two parts leaves the mask blank.
            if (newValues.Length < 2) return string.Empty;
            return string.Format("{0}.{1}", newValues[0], newValues[1]);
        }

        /// <summary>
        /// Expects a dot in the mask text; the first two dot-separated parts become the
        /// comma-separated result.
        /// </summary>
        private string UnconvertMask(string value)
        {
            if (value == string.Empty) return string.Empty;

            var newValues = value.Split('.');

            return string.Format("{0},{1}", newValues[0], newValues[1]);
        }

        #endregion

        #region private field

        private VtNumberTextInputForm m_vtNumberTextInputForm;
        private VtNumberEditionControlPresenter m_vtNumberEditionControlPresenter;
        private IVtNumberTextInputSettings m_vtNumberTextInputSettings;

        #endregion

        /// <summary>
        /// Null until CreateTextInputSettings has created the settings.
        /// </summary>
        public IVtNumberTextInputSettings Settings { get{return m_vtNumberTextInputSettings;} }
    }
}
