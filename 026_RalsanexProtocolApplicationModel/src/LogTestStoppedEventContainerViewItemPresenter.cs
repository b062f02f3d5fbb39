/*
 * Formats the row for a test-stopped log event. The event column always shows the fixed
 * test-stopped text, and the details column shows the verdict in colour with an icon. Columns not
 * overridden here are left to the base presenter.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Application.ModelServices.Properties;

namespace Ralsanex.Protocol.Application.ModelServices
{
    internal sealed class LogTestStoppedEventContainerViewItemPresenter : LogEventContainerViewItemPresenter<ILogTestStoppedEventContainer>, ILogTestStoppedEventContainerViewItemPresenter
    {
        public LogTestStoppedEventContainerViewItemPresenter(ITableRowViewItem tableRowViewItem, TimeMode timeMode, IUserInputBlocker userInputBlocker)
            : base(tableRowViewItem, timeMode, userInputBlocker)
        {
        }

        protected override void FormatEventColumn(ITableRowColumnViewItem columnViewItem, ILogTestStoppedEventContainer logEventContainer)
        {
            columnViewItem.Text = LanguageResources.TestStopped;
        }

        protected override void FormatDetailsColumn(ITableRowColumnViewItem columnViewItem, ILogTestStoppedEventContainer logEventContainer)
        {
            // Only Pass (green) and Fail (red) set the text, colour and icon, each text prefixed
            // by four spaces. Any other verdict leaves the column as it was.
            switch (logEventContainer.TestStatus)
            {
                case Verdict.Pass:
                    columnViewItem.ForeColor = System.Drawing.Color.Green;
                    columnViewItem.Text = @"    " + LanguageResources.Pass;
                    columnViewItem.Icon = Resources.Pass;
                    break;

                case Verdict.Fail:
                    columnViewItem.ForeColor = System.Drawing.Color.Red;
                    columnViewItem.Text = @"    " + LanguageResources.Fail;
                    columnViewItem.Icon = Resources.Fail;
                    break;
            }
        }
    }
}
