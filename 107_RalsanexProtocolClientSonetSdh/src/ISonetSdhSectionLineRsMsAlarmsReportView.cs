/*
 * View contract for the section/line alarm report, with five alarm appendage items (Lof, Sef, Tim,
 * Ais, Rdi), one alarm list view item and a set-only SonetSdhMode.
 */
namespace Ralsanex.Protocol.Client.SonetSdh
{
    using Ralsanex.Protocol.Application.FrameworkTypes;

    public interface ISonetSdhSectionLineRsMsAlarmsReportView : IApplicationViewContent
    {
        IAlarmErrorAppendageViewItem LofAlarm { get; }
        IAlarmErrorAppendageViewItem SefAlarm { get; }
        IAlarmErrorAppendageViewItem TimAlarm { get; }
        IAlarmErrorAppendageViewItem AisAlarm { get; }
        IAlarmErrorAppendageViewItem RdiAlarm { get; }
        IAlarmListViewViewItem SectionLineRsMsAlarms { get; }

        SonetSdhMode SonetSdhMode { set; }
    }
}
