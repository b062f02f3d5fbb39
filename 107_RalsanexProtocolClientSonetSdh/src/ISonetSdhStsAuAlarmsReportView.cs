/*
 * View contract for the StsAu alarm report, in two groups, each made of appendage items followed
 * by a list view item. The first group holds eleven path alarms from Ais to Tim, and the second
 * holds six Tc alarms.
 */
namespace Ralsanex.Protocol.Client.SonetSdh
{
    using Ralsanex.Protocol.Application.FrameworkTypes;

    public interface ISonetSdhStsAuAlarmsReportView : IApplicationViewContent
    {
        IAlarmErrorAppendageViewItem AisAlarm { get; }
        IAlarmErrorAppendageViewItem LopAlarm { get; }
        IAlarmErrorAppendageViewItem H4LomAlarm { get; }
        IAlarmErrorAppendageViewItem PdiPAlarm { get; }
        IAlarmErrorAppendageViewItem RdiAlarm { get; }
        IAlarmErrorAppendageViewItem ErdiCdAlarm { get; }
        IAlarmErrorAppendageViewItem ErdiPdAlarm { get; }
        IAlarmErrorAppendageViewItem ErdiSdAlarm { get; }
        IAlarmErrorAppendageViewItem PlmAlarm { get; }
        IAlarmErrorAppendageViewItem UneqAlarm { get; }
        IAlarmErrorAppendageViewItem TimAlarm { get; }
        IAlarmListViewViewItem StsAuAlarms { get; }

        /// <summary>
        /// The Tc group holds the same six alarms as the VtTu alarms view, followed by its own
        /// TcmAlarms list.
        /// </summary>
        IAlarmErrorAppendageViewItem TcUneqAlarm { get; }
        IAlarmErrorAppendageViewItem TcLtcAlarm { get; }
        IAlarmErrorAppendageViewItem TcIaisAlarm { get; }
        IAlarmErrorAppendageViewItem TcRdiAlarm { get; }
        IAlarmErrorAppendageViewItem TcOdiAlarm { get; }
        IAlarmErrorAppendageViewItem TcTimAlarm { get; }
        IAlarmListViewViewItem TcmAlarms { get; }

        SonetSdhMode SonetSdhMode { set; }
        /// <summary>
        /// Unlike the set-only SonetSdhMode, this flag has a getter too, so callers can read back
        /// the value they set.
        /// </summary>
        bool HoTcmEnabled { get; set; }
    }
}
