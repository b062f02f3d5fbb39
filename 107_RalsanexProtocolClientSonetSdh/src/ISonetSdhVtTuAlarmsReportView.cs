/*
 * View contract for the VtTu alarm report, with ten alarm appendage items and a VtTuAlarms list,
 * followed by six Tc alarm items and a TcmAlarms list.
 */
namespace Ralsanex.Protocol.Client.SonetSdh
{
    using Ralsanex.Protocol.Application.FrameworkTypes;

    public interface ISonetSdhVtTuAlarmsReportView : IApplicationViewContent
    {
        IAlarmErrorAppendageViewItem AisAlarm { get; }
        IAlarmErrorAppendageViewItem LopAlarm { get; }
        IAlarmErrorAppendageViewItem RdiAlarm { get; }
        IAlarmErrorAppendageViewItem ErdiCdAlarm { get; }
        IAlarmErrorAppendageViewItem ErdiPdAlarm { get; }
        IAlarmErrorAppendageViewItem ErdiSdAlarm { get; }
        IAlarmErrorAppendageViewItem RfiAlarm { get; }
        IAlarmErrorAppendageViewItem UneqAlarm { get; }
        IAlarmErrorAppendageViewItem TimAlarm { get; }
        IAlarmErrorAppendageViewItem PlmAlarm { get; }
        IAlarmListViewViewItem VtTuAlarms { get; }

        /// <summary>
        /// These are the same six Tc alarms that the StsAu alarms view declares.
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
        /// LoTcmEnabled takes the place of the StsAu views' HoTcmEnabled and can likewise be read
        /// and written, while SonetSdhMode is set-only.
        /// </summary>
        bool LoTcmEnabled { get; set; }
    }
}
