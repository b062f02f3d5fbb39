using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.Windows.Controls;
using Action = Ralsanex.Kernos.Framework.Core.Action;

namespace Ralsanex.Kernos.UI.Framework.TextInput
{
    /// <summary>
    /// Text input subsystem of a time of day or a duration: the mask follows the time format type (US with
    /// AM/PM, ISO, day-hour-minute-second, hour-minute-second, hour-minute, minute-second); no range is kept.
    /// </summary>
    sealed class TimeTextInputManager : TextInputManager, IConfigurableTextInputManager<IMaskRangeTextInputSettings>
    {
        private TimeTextInputForm m_timeTextInputForm;
        private TimeEditionControlPresenter m_timeEditionControlPresenter;
        private IMaskRangeTextInputSettings m_maskRangeTextInputSettings;
        private readonly TimeFormatType m_timeFormatType;
        private readonly string m_textInputValueLabel;
        private readonly ITextInputPresets m_textInputPresets;

        public TimeTextInputManager(TimeFormatType timeFormatType, string textInputValueLabel, TextInputValidationMethod textInputValidationMethod)
            : this(timeFormatType, textInputValueLabel, null, textInputValidationMethod, null)
        {
        }

        public TimeTextInputManager(TimeFormatType timeFormatType, string textInputValueLabel, ITextInputPresets textInputPresets, TextInputValidationMethod textInputValidationMethod)
            : this(timeFormatType, textInputValueLabel, textInputPresets, textInputValidationMethod, null)
        {
        }

        public TimeTextInputManager(TimeFormatType timeFormatType, string textInputValueLabel, TextInputValidationMethod textInputValidationMethod, Action helpAction)
            : this(timeFormatType, textInputValueLabel, null, textInputValidationMethod, helpAction)
        {
        }

        public TimeTextInputManager(TimeFormatType timeFormatType, string textInputValueLabel, ITextInputPresets textInputPresets, TextInputValidationMethod textInputValidationMethod, Action helpAction)
            : base(textInputValidationMethod, helpAction)
        {
            m_timeFormatType = timeFormatType;
            m_textInputValueLabel = textInputValueLabel;
            m_textInputPresets = textInputPresets;
            Initialize();
        }

        /// <summary>
        /// The mask of a time format type.
        /// </summary>
        internal static string GetMaskString(TimeFormatType timeFormatType)
        {
            switch (timeFormatType)
            {
                case TimeFormatType.US:
                    return MaskStrings.TimeHourMinutesSecondsMaskUSAam;
                case TimeFormatType.Iso:
                    return MaskStrings.TimeHourMinutesSecondsMaskISO;
                case TimeFormatType.DurationDhms:
                    return MaskStrings.TimeDayHourMinutesSecondsMask;
                case TimeFormatType.DurationMs:
                    return MaskStrings.TimeMinutesSecondsMask;
                case TimeFormatType.HoursMinutes:
                    return MaskStrings.TimeHoursMinutesMask;
                default:
                    return MaskStrings.TimeHoursMinutesSecondsMask;
            }
        }

        protected override MaskTree CreateMaskTree()
        {
            MaskTree maskTree = new MaskTree();
            maskTree.MaskString = m_maskRangeTextInputSettings.MaskString;
            return maskTree;
        }

        protected override ITextInputSettings CreateTextInputSettings()
        {
            m_maskRangeTextInputSettings = new MaskRangeTextInputSettings(GetMaskString(m_timeFormatType), null, null, m_textInputPresets, m_textInputValueLabel);
            return m_maskRangeTextInputSettings;
        }

        protected override ITextInputForm CreateViewsAndPresenters(out IEditionControlPresenter editionControlPresenter)
        {
            m_timeTextInputForm = new TimeTextInputForm(m_timeFormatType);
            m_timeEditionControlPresenter = new TimeEditionControlPresenter(MaskTree, m_timeFormatType, m_timeTextInputForm.EditionControl, m_maskRangeTextInputSettings, KeypadMap.Time);
            editionControlPresenter = m_timeEditionControlPresenter;
            return m_timeTextInputForm;
        }

        protected override void ReleaseViewsAndPresenter()
        {
            if (m_timeTextInputForm != null)
            {
                m_timeTextInputForm.Close();
                m_timeTextInputForm.Dispose();
                m_timeTextInputForm = null;
            }
            m_timeEditionControlPresenter = null;
        }

        public IMaskRangeTextInputSettings Settings
        {
            get { return m_maskRangeTextInputSettings; }
        }
    }
}
