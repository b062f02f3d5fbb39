/*
 * Fills one table row for an alarm log event. The overrides set the event, duration and details
 * column texts and the row colour from the alarm container. The State flag drives both the
 * duration text and the row colour, so an alarm whose State is true shows the pending text on a
 * yellow row. The position text comes from a globalization processor passed in at construction;
 * the base presenter gets the row, time mode and input blocker.
 */
using System.Runtime.InteropServices;
using Ralsanex.Kernos.UI.Framework.TextInput;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Application.ModelServices.Properties;

namespace Ralsanex.Protocol.Application.ModelServices
{
    [ComVisible(false)]
    internal sealed class LogAlarmEventContainerViewItemPresenter : LogEventContainerViewItemPresenter<ILogAlarmEventContainer>, ILogAlarmEventContainerViewItemPresenter
    {
        public LogAlarmEventContainerViewItemPresenter(ITableRowViewItem tableRowViewItem, IDbPositionGlobalizationProcessor positionGlobalizationService, TimeMode timeMode, IUserInputBlocker userInputBlocker)
            : base(tableRowViewItem, timeMode, userInputBlocker)
        {
            m_positionGlobalizationService = positionGlobalizationService;
        }
        
        /// <summary>
        /// Translates the event's stored position into the text shown in the details column.
        /// </summary>
        private readonly IDbPositionGlobalizationProcessor m_positionGlobalizationService;

        protected override void FormatEventColumn(ITableRowColumnViewItem columnViewItem, ILogAlarmEventContainer logEventContainer)
        {
            columnViewItem.Text = logEventContainer.CSharpEventIdentifier;
        }

        protected override void FormatDurationColumn(ITableRowColumnViewItem columnViewItem, ILogAlarmEventContainer logEventContainer)
        {
            // When State is true, the Pending resource string replaces the formatted duration.
            columnViewItem.Text = logEventContainer.State ? LanguageResources.Pending : FormatDuration(logEventContainer.Duration);
        }

        protected override void FormatDetailsColumn(ITableRowColumnViewItem columnViewItem, ILogAlarmEventContainer logEventContainer)
        {
            string position;
            // If the translation fails, the column text is not assigned, so any text already there
            // stays.
            if (m_positionGlobalizationService.TryTranslate(logEventContainer.Position, out position)) 
            {
                columnViewItem.Text = position;
            }
        }

        protected override void FormatRow(ITableRowViewItem rowViewItem, ILogAlarmEventContainer logEventContainer)
        {
            // Both branches assign a colour, so the background always follows the current State
            // value.
            rowViewItem.BackColor = logEventContainer.State ? System.Drawing.Color.Yellow : System.Drawing.Color.White;
        }
    }
}
