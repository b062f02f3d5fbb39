/*
 * Non-generic log row presenter for plain log event containers. The only formatting it changes is
 * the event column, whose text comes from the ValueTranslatorLogEventContainer given at
 * construction; the other columns use the base class formatting.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;

namespace Ralsanex.Protocol.Application.ModelServices
{
    internal class LogEventContainerViewItemPresenter : LogEventContainerViewItemPresenter<ILogEventContainer>, ILogEventContainerViewItemPresenter
    {
        private readonly ValueTranslatorLogEventContainer m_valueTranslatorLogEventContainer;

        public LogEventContainerViewItemPresenter(ITableRowViewItem tableRowViewItem, TimeMode timeMode, ValueTranslatorLogEventContainer valueTranslator, IUserInputBlocker userInputBlocker)
            : base(tableRowViewItem, timeMode, userInputBlocker)
        {
            m_valueTranslatorLogEventContainer = valueTranslator;
        }

        protected override void FormatEventColumn(ITableRowColumnViewItem columnViewItem, ILogEventContainer logEventContainer)
        {
            // The translator turns the whole container into one string.
            columnViewItem.Text = m_valueTranslatorLogEventContainer.ValueToString(logEventContainer);
        }
    }
}
