/*
 * Builds the duration input dialog around two mask trees: the base MaskTree, whose mask follows
 * the duration format, and a second tree given to the presenter. For the day-hour-minute-second
 * format the presenter tree uses a day-less mask variant, so every "d" is stripped from the value
 * when the view opens and one is reinserted when it closes. CreateTextInputSettings must run
 * before CreateMaskTree, which throws otherwise. Edits reach the base tree only in
 * OnTextInputFormClosing.
 */
using System.ComponentModel;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.Windows.Controls;

namespace Ralsanex.Kernos.UI.Framework.TextInput
{
    sealed class DurationTextInputManager : TextInputManager, IConfigurableTextInputManager<IMaskRangeTextInputSettings>
    {
        private DurationTextInputForm m_timeTextInputForm;
        private DurationEditionControlPresenter m_durationEditionControlPresenter;
        private RangeInputInformationControlPresenter m_rangeInputInformationControlPresenter;
        private IMaskRangeTextInputSettings m_maskRangeTextInputSettings;
        private DurationFormatType m_durationFormatType;
        private string m_textInputValueLabel;
        private string m_minValue;
        private string m_maxValue;
        private ITextInputPresets m_textInputPresets;
        /// <summary>
        /// Holds the value being edited in the dialog; copied back into the base MaskTree when the
        /// form closes.
        /// </summary>
        private MaskTree m_maskTreeForPresenter;

        public DurationTextInputManager(DurationFormatType durationFormatType, string minValue, string maxValue, string textInputValueLabel, ITextInputPresets textInputPresets, TextInputValidationMethod textInputValidationMethod)
            : this(durationFormatType, minValue, maxValue, textInputValueLabel, textInputPresets, textInputValidationMethod, null)
        {
        }

        public DurationTextInputManager(DurationFormatType durationFormatType, string minValue, string maxValue, string textInputValueLabel, TextInputValidationMethod textInputValidationMethod)
            : this(durationFormatType, minValue, maxValue, textInputValueLabel, textInputValidationMethod, null)
        {
        }

        public DurationTextInputManager(DurationFormatType durationFormatType, string minValue, string maxValue, string textInputValueLabel, TextInputValidationMethod textInputValidationMethod, Action helpAction)
            : this(durationFormatType, minValue, maxValue, textInputValueLabel, null, textInputValidationMethod, helpAction)
        {
        }

        /// <summary>
        /// All values are stored before Initialize() so the Create overrides that read them find
        /// them set.
        /// </summary>
        public DurationTextInputManager(DurationFormatType durationFormatType, string minValue, string maxValue, string textInputValueLabel, ITextInputPresets textInputPresets, TextInputValidationMethod textInputValidationMethod, Action helpAction)
            : base(textInputValidationMethod, helpAction)
        {
            m_minValue = minValue;
            m_maxValue = maxValue;
            m_durationFormatType = durationFormatType;
            m_textInputValueLabel = textInputValueLabel;
            m_textInputPresets = textInputPresets;

            Initialize();
        }

        protected override MaskTree CreateMaskTree()
        {
            // Settings are created by CreateTextInputSettings; calling this first ends in
            // Guard.Throw.
            if (m_maskRangeTextInputSettings == null)
            {
                Guard.Throw(new System.ApplicationException("Trying to create a mask tree with no access to valid text input settings."));
            }

            MaskTree maskTree = new MaskTree();

            SelectSourceMaskBasedOnDurationFormat(maskTree);

            return maskTree;
        }

        private void SelectSourceMaskBasedOnDurationFormat(MaskTree maskTree)
        {
            // The current text is read before the mask changes and written back after, so
            // switching masks keeps the value; a format not listed leaves the mask as it was.
            string originalValue = maskTree.GetString();
            switch (m_durationFormatType)
            {
                case DurationFormatType.DurationDhms:
                    maskTree.MaskString = MaskStrings.TimeDayHourMinutesSecondsMask;
                    break;
                case DurationFormatType.DurationHms:
                    maskTree.MaskString = MaskStrings.TimeHoursMinutesSecondsMask;
                    break;
                case DurationFormatType.DurationHm:
                    maskTree.MaskString = MaskStrings.TimeHoursMinutesMask;
                    break;
                case DurationFormatType.DurationMs:
                    maskTree.MaskString = MaskStrings.TimeMinutesSecondsMask;
                    break;
            }
            maskTree.SetString(originalValue);
        }

        /// <summary>
        /// Same as the source selection except the day-hour-minute-second case, which uses the mask
        /// without the day marker.
        /// </summary>
        private void SelectPresenterAndEditionControlMaskBasedOnDurationFormat(MaskTree maskTree)
        {
            string originalValue = maskTree.GetString();
            switch (m_durationFormatType)
            {
                case DurationFormatType.DurationDhms:
                    maskTree.MaskString = MaskStrings.TimeDayHourMinutesSecondsMaskNoD;
                    break;
                case DurationFormatType.DurationHms:
                    maskTree.MaskString = MaskStrings.TimeHoursMinutesSecondsMask;
                    break;
                case DurationFormatType.DurationHm:
                    maskTree.MaskString = MaskStrings.TimeHoursMinutesMask;
                    break;
                case DurationFormatType.DurationMs:
                    maskTree.MaskString = MaskStrings.TimeMinutesSecondsMask;
                    break;
            }
            maskTree.SetString(originalValue);
        }

        protected override ITextInputSettings CreateTextInputSettings()
        {
            // The mask string is empty because the mask is chosen from the duration format in
            // CreateMaskTree instead.
            m_maskRangeTextInputSettings = new MaskRangeTextInputSettings("", m_minValue, m_maxValue, m_textInputPresets, m_textInputValueLabel);
            return m_maskRangeTextInputSettings;
        }

        protected override ITextInputForm CreateViewsAndPresenters(out IEditionControlPresenter editionControlPresenter)
        {
            m_timeTextInputForm = new DurationTextInputForm(m_durationFormatType);
            m_maskTreeForPresenter = new MaskTree();
            SelectPresenterAndEditionControlMaskBasedOnDurationFormat(m_maskTreeForPresenter);
            string currentValue = MaskTree.GetString();
            if (m_durationFormatType == DurationFormatType.DurationDhms)
            {
                // Replace removes every "d", not only the first, before the value goes into the
                // day-less presenter mask.
                currentValue = currentValue.Replace("d", "");
            }
            m_maskTreeForPresenter.SetString(currentValue);

            // The presenter gets the copied tree, not the base MaskTree, so edits stay there until
            // closing.
            m_durationEditionControlPresenter = new DurationEditionControlPresenter(m_maskTreeForPresenter, m_durationFormatType, m_timeTextInputForm.DurationEditionControl, m_maskRangeTextInputSettings, KeypadMap.Time);
            m_rangeInputInformationControlPresenter = new RangeInputInformationControlPresenter(m_timeTextInputForm.RangeInputInformationControl, m_maskRangeTextInputSettings);
            editionControlPresenter = m_durationEditionControlPresenter;
            return m_timeTextInputForm;
        }

        protected override void ReleaseViewsAndPresenter()
        {
            // The null check makes a second release call do nothing.
            if (m_timeTextInputForm != null)
            {
                m_timeTextInputForm.Close();
                m_timeTextInputForm.Dispose();
                m_timeTextInputForm = null;
            }
            m_durationEditionControlPresenter = null;
        }

        protected override void OnTextInputFormClosing(CancelEventArgs e)
        {
            string updateValue = m_maskTreeForPresenter.GetString();
            if (m_durationFormatType == DurationFormatType.DurationDhms)
            {
                // Inserts the marker after the first two characters: a presenter string
                // "0512:30:00" becomes "05d12:30:00".
                updateValue = updateValue.Insert(2, "d");
            }
            this.MaskTree.SetString(updateValue);
            // The base MaskTree is updated first so the base closing logic sees the edited value.
            base.OnTextInputFormClosing(e);
        }
        /// <summary>
        /// Null until CreateTextInputSettings has run.
        /// </summary>
        public IMaskRangeTextInputSettings Settings
        {
            get { return m_maskRangeTextInputSettings; }
        }
    }
}
