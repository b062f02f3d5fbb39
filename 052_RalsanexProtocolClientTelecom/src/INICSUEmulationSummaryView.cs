/*
 * Summary page view built on IApplicationView with the application UI factory. It exposes items
 * for logger state, test status and start time, power recovery count, Rx frequency with offset
 * alarms, and loopback status.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Client.PerformanceMonitoring;
using Ralsanex.Protocol.Application.UI;
using System.Drawing;
using Ralsanex.Sdk.Common;

namespace Ralsanex.Protocol.Client.Telecom
{
    [SdkReference(ReferenceStage.Development)]
    public interface INICSUEmulationSummaryView : IApplicationView<IApplicationUIFactory>
    {
        //
        // view items
        //

        IAlarmListViewViewItem LoggerFull { get; }
        ITextViewItem Status { get; }
        ITextViewItem StartTime { get; }
        ITextViewItem PowerRecoveryCount { get; }

        ITextViewItem RxFreqValue { get; }
        IAlarmViewItem OffsetValue { get; }
        IAlarmViewItem MaxNegOffsetValue { get; }
        IAlarmViewItem MaxPosOffsetValue { get; }

        ITextViewItem LoopbackStatus { get; }

        /// <summary>
        /// Write-only. The icon and the mode prefix are pushed separately from the LoopbackStatus
        /// text item.
        /// </summary>
        Image LoopbackStatusIcon { set;}
        string LoopbackStatusModePrefix { set;}
    }
}
