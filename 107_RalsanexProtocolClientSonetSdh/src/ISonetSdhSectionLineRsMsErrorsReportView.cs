/*
 * View contract for the section/line error report, with four appendage items for FAS, B1, B2 and
 * REI, one list view item and a set-only SonetSdhMode.
 */
namespace Ralsanex.Protocol.Client.SonetSdh
{
    using Ralsanex.Protocol.Application.FrameworkTypes;

    public interface ISonetSdhSectionLineRsMsErrorsReportView : IApplicationViewContent
    {
        IAlarmErrorAppendageViewItem FASError { get; }
        IAlarmErrorAppendageViewItem B1Error { get; }
        IAlarmErrorAppendageViewItem B2Error { get; }
        IAlarmErrorAppendageViewItem REIError { get; }
        IAlarmListViewViewItem SectionLineRsMsErrors { get; }

        SonetSdhMode SonetSdhMode { set; }
    }
}
