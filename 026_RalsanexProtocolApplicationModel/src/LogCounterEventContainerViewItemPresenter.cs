/*
 * Formats one counter log event into table columns and row colours. The event column shows the
 * identifier, with the threshold added when it was crossed. The duration column shows a pending
 * text while the event's state is set. The details column shows a translated port name and, for
 * ended events, the period and total counts. Those counts switch to exponential notation when the
 * plain text is wider than the column.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices.Properties;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Kernos.UI.Framework.TextInput;

namespace Ralsanex.Protocol.Application.ModelServices
{
    internal sealed class LogCounterEventContainerViewItemPresenter : LogEventContainerViewItemPresenter<ILogCounterEventContainer>, ILogCounterEventContainerViewItemPresenter
    {
        private const string ThresholdCrossedFormat = "{0} > {1}";
        private readonly IDbPositionGlobalizationProcessor m_positionGlobalizationService;
        /// <summary>
        /// Shared by all instances; renders large counts through the injection-rate exponential
        /// mask.
        /// </summary>
        private static readonly ValueTranslatorExponential ExponentialTranslator = 
            new ValueTranslatorExponential(MaskStrings.InjectionRateMask);
        /// <summary>
        /// A drawing surface shared by all instances, used only to measure text width for the
        /// details column.
        /// </summary>
        private static readonly System.Drawing.Graphics m_graphics = System.Drawing.Graphics.FromHwnd(new System.IntPtr(0));
        private readonly int m_columnWidth;

        public LogCounterEventContainerViewItemPresenter(
            ITableRowViewItem tableRowViewItem, 
            IDbPositionGlobalizationProcessor positionGlobalizationService, 
            TimeMode timeMode, 
            int columnWidth, 
            IUserInputBlocker userInputBlocker)
            : base(tableRowViewItem, timeMode, userInputBlocker)
        {
            m_positionGlobalizationService = positionGlobalizationService;
            // Ten units are kept as a margin, so a 120-wide column accepts text measuring up to
            // 110.
            m_columnWidth = columnWidth - 10;
        }

        protected override void FormatEventColumn(ITableRowColumnViewItem columnViewItem, ILogCounterEventContainer logEventContainer)
        {
            // For example, identifier "B1" with threshold 5 gives "B1 > 5".
            columnViewItem.Text = logEventContainer.ThresholdCrossed ? 
                string.Format(ThresholdCrossedFormat, logEventContainer.CSharpEventIdentifier, logEventContainer.ThresholdValue) : 
                logEventContainer.CSharpEventIdentifier;
        }

        protected override void FormatDurationColumn(ITableRowColumnViewItem columnViewItem, ILogCounterEventContainer logEventContainer)
        {
            columnViewItem.Text = logEventContainer.State ? LanguageResources.Pending : FormatDuration(logEventContainer.Duration);
        }

        protected override void FormatDetailsColumn(ITableRowColumnViewItem columnViewItem, ILogCounterEventContainer logEventContainer)
        {
            string portName;
            // When the position has no translation, available is false and the port name is left
            // out.
            bool available = m_positionGlobalizationService.TryTranslate(logEventContainer.Position, out portName);

            // While State is set the event is pending. Only the port name is shown, and if it
            // cannot be translated nothing is written, so the previous text stays.
            if (logEventContainer.State)
            {
                if (available)
                {
                    columnViewItem.Text = portName;
                }
            }
            else
            {
                string description = available ? logEventContainer.TotalPeriodCount + "/" + logEventContainer.TotalCount + " " + portName 
                    : logEventContainer.TotalPeriodCount + "/" + logEventContainer.TotalCount;
                
                // The width is measured with the column's own font, so the check matches what is
                // drawn.
                float descriptionWidth = m_graphics.MeasureString(description, columnViewItem.Font).Width;

                if (m_columnWidth >= descriptionWidth)
                {
                    columnViewItem.Text = description;
                    return;
                }

                // The text is too wide, so both counts go through the exponential translator while
                // the port name is kept.
                columnViewItem.Text = available ? ExponentialTranslator.ValueToString(logEventContainer.TotalPeriodCount) + "/" + ExponentialTranslator.ValueToString(logEventContainer.TotalCount) + " " + portName
                    : ExponentialTranslator.ValueToString(logEventContainer.TotalPeriodCount) + "/" + ExponentialTranslator.ValueToString(logEventContainer.TotalCount);
            }
        }

        protected override void FormatRow(ITableRowViewItem rowViewItem, ILogCounterEventContainer logEventContainer)
        {
            // Pending events get a yellow row and crossed thresholds get red text; the two checks
            // are independent.
            rowViewItem.BackColor = (logEventContainer.State ? System.Drawing.Color.Yellow : System.Drawing.Color.White);
            rowViewItem.ForeColor = (logEventContainer.ThresholdCrossed ? System.Drawing.Color.Red : System.Drawing.Color.Black);
        }
    }
}
