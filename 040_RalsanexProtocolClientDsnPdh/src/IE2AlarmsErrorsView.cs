/*
 * Single E2 view with a title and four appendage items for the LOF, AIS and RAI alarms and the FAS
 * error. E1 instead splits alarms and errors into separate subviews.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    public interface IE2AlarmsErrorsView : IApplicationViewContent
    {
        #region Properties - Public

        ITextViewItem E2Title { get; }

        IAlarmErrorAppendageViewItem LofAlarmViewItem { get; }

        IAlarmErrorAppendageViewItem AisAlarmViewItem { get; }

        IAlarmErrorAppendageViewItem RaiAlarmViewItem { get; }

        IAlarmErrorAppendageViewItem FasErrorViewItem { get; }

        #endregion
    }
}
