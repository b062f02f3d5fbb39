/*
 * Fills one table row for a log event raised when a rate crossed a threshold. The event column
 * shows the identifier and the threshold as "identifier > threshold". The details column shows the
 * rate, followed by the translated position when there is one. Every such row gets red text. Both
 * numbers go through one shared exponential translator built from the injection rate mask.
 */
using System.Runtime.InteropServices;
using Ralsanex.Kernos.UI.Framework.TextInput;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;

namespace Ralsanex.Protocol.Application.ModelServices
{
    [ComVisible(false)]
    internal sealed class LogRateErrorThresholdCrossedEventContainerViewItemPresenter : LogEventContainerViewItemPresenter<ILogRateThresholdCrossedEventContainer>, ILogRateErrorThresholdCrossedEventContainerViewItemPresenter
    {
        public LogRateErrorThresholdCrossedEventContainerViewItemPresenter(ITableRowViewItem tableRowViewItem, IDbPositionGlobalizationProcessor positionGlobalizationService, TimeMode timeMode, IUserInputBlocker userInputBlocker)
            : base(tableRowViewItem, timeMode, userInputBlocker)
        {
            m_positionGlobalizationService = positionGlobalizationService;
        }


        /// <summary>
        /// The first argument is the event identifier and the second is the threshold, already
        /// formatted by the exponential translator.
        /// </summary>
        private const string ThresholdCrossedFormat = "{0} > {1}";

        /// <summary>
        /// This is static, so one translator built from the mask serves every instance of the
        /// presenter.
        /// </summary>
        private static readonly ValueTranslatorExponential ExponentialTranslator = new ValueTranslatorExponential(MaskStrings.InjectionRateMask);


        private readonly IDbPositionGlobalizationProcessor m_positionGlobalizationService;


        protected override void FormatEventColumn(ITableRowColumnViewItem columnViewItem, ILogRateThresholdCrossedEventContainer logEventContainer)
        {
            columnViewItem.Text = string.Format(ThresholdCrossedFormat, logEventContainer.CSharpEventIdentifier, ExponentialTranslator.ValueToString(logEventContainer.ThresholdValue));
        }

        protected override void FormatDetailsColumn(ITableRowColumnViewItem columnViewItem, ILogRateThresholdCrossedEventContainer logEventContainer)
        {
            string position;
            // When the translation succeeds, the text is the formatted rate, a space and the
            // position. Otherwise the text is the formatted rate alone.
            columnViewItem.Text = m_positionGlobalizationService.TryTranslate(logEventContainer.Position, out position) ? (ExponentialTranslator.ValueToString(logEventContainer.Rate) + " " + position) : ExponentialTranslator.ValueToString(logEventContainer.Rate);
        }

        protected override void FormatRow(ITableRowViewItem rowViewItem, ILogRateThresholdCrossedEventContainer logEventContainer)
        {
            // Only the text colour is set; the background colour is left as it is.
            rowViewItem.ForeColor = System.Drawing.Color.Red;
        }
    }
}
