/*
 * Sets up a decimal number dialog: the settings object is built from the constructor values, the
 * MaskTree takes its mask from those settings, and the view step picks a signed or unsigned keypad
 * and form depending on whether the mask contains "[s]". The Text property converts exponent text
 * at the boundary, so callers read "E00" where the tree holds "E-00", and text they write with
 * "E00" is stored as "E-00".
 */
using System;
using System.Windows.Forms;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Kernos.Framework.Core;
using Action = Ralsanex.Kernos.Framework.Core.Action;

namespace Ralsanex.Kernos.UI.Framework.TextInput
{
	sealed class FloatTextInputManager : TextInputManager, IConfigurableTextInputManager<IMaskRangeTextInputSettings>
	{
		private DecimalTextInputForm m_decimalTextInputForm;
		private FloatEditionControlPresenter m_floatEditionControlPresenter;
        private RangeInputInformationControlPresenter m_rangeInputInformationControlPresenter;
		private MaskRangeTextInputSettings m_MaskRangeTextInputSettings;
        private string m_maskString;
        private string m_minValue;
        private string m_maxValue;
        private string m_textInputValueLabel;
        private ITextInputPresets m_textInputPresets;

        public FloatTextInputManager(string maskString, string minValue, string maxValue, string textInputValueLabel, TextInputValidationMethod textInputValidationMethod)
            : this(maskString, minValue, maxValue, textInputValueLabel, textInputValidationMethod, null)
		{
		}

        public FloatTextInputManager(string maskString, string minValue, string maxValue, string textInputValueLabel, ITextInputPresets textInputPresets, TextInputValidationMethod textInputValidationMethod)
            : this(maskString, minValue, maxValue, textInputValueLabel, textInputPresets, textInputValidationMethod, null)
        {
        }

        public FloatTextInputManager(string maskString, string minValue, string maxValue, string textInputValueLabel, TextInputValidationMethod textInputValidationMethod, Action helpAction)
            : this(maskString, minValue, maxValue, textInputValueLabel, null, textInputValidationMethod, helpAction)
        {
        }

        public FloatTextInputManager(string maskString, string minValue, string maxValue, string textInputValueLabel, ITextInputPresets textInputPresets, TextInputValidationMethod textInputValidationMethod, Action helpAction)
            : base(textInputValidationMethod, helpAction)
		{
            // The validation method is already passed to the base constructor before this null
            // check runs.
            Guard.ThrowIfParamNull(textInputValidationMethod, "textInputValidationMethod");
            m_maskString = maskString;
            m_minValue = minValue;
            m_maxValue = maxValue;
            m_textInputValueLabel = textInputValueLabel;
            m_textInputPresets = textInputPresets;

            // Fields are stored first so the Create overrides find them set.
            Initialize();
		}

		protected override MaskTree CreateMaskTree()
		{
			// CreateTextInputSettings must run first; without settings this throws.
			if (m_MaskRangeTextInputSettings == null)
			{
				Guard.Throw(new ApplicationException("Trying to create a mask tree with no access to valid text input settings."));
			}

			MaskTree maskTree = new MaskTree();
			// The mask comes straight from the settings, so it matches the mask string given to
			// the constructor.
			maskTree.MaskString = m_MaskRangeTextInputSettings.MaskString;
			return maskTree;
		}

		protected override ITextInputSettings CreateTextInputSettings()
		{
            m_MaskRangeTextInputSettings = new MaskRangeTextInputSettings(m_maskString, m_minValue, m_maxValue, m_textInputPresets, m_textInputValueLabel);
			return m_MaskRangeTextInputSettings;
		}

		protected override ITextInputForm CreateViewsAndPresenters(out IEditionControlPresenter editionControlPresenter)
		{
            // The "[s]" token in the mask decides both the keypad map and the first form argument.
            bool containsNegatives = m_MaskRangeTextInputSettings.MaskString.Contains("[s]");
            KeypadMap keyPadMap = containsNegatives ? KeypadMap.SignedFloating : KeypadMap.Floating;
			m_decimalTextInputForm = new DecimalTextInputForm(containsNegatives, true);
			// The presenter edits the base MaskTree directly, so no copy-back is needed when the
			// form closes.
			m_floatEditionControlPresenter = new FloatEditionControlPresenter(MaskTree, m_decimalTextInputForm.EditionControl, m_MaskRangeTextInputSettings, keyPadMap);
			m_rangeInputInformationControlPresenter = new RangeInputInformationControlPresenter(m_decimalTextInputForm.RangeInputInformationControl, m_MaskRangeTextInputSettings);
			editionControlPresenter = m_floatEditionControlPresenter;
			return m_decimalTextInputForm;
		}

		protected override void ReleaseViewsAndPresenter()
		{
			// Close then Dispose, guarded so repeated release calls do nothing.
			if (m_decimalTextInputForm != null)
			{
				m_decimalTextInputForm.Close();
				m_decimalTextInputForm.Dispose();
				m_decimalTextInputForm = null;
			}

			m_floatEditionControlPresenter = null;
			m_rangeInputInformationControlPresenter = null;
		}

		public override string Text
		{
			get
			{
				// Replace affects every occurrence: "1.5E-00" reads as "1.5E00".
				return base.MaskTree.GetString().Replace("E-00", "E00");
			}
			set
			{
				// Value must not be null, since Replace is called on it; "2E00" is stored as
				// "2E-00".
				string val = value.Replace("E00", "E-00");
				base.Text = val;
			}
		}

		public IMaskRangeTextInputSettings Settings
		{
			// Null until CreateTextInputSettings has run.
			get { return m_MaskRangeTextInputSettings; }
		}
	}
}
