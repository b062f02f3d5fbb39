/*
 * View contract for the StsAu error report: B3 and REI appendage items with a StsAuErrors list,
 * then four Tc error items with a TcmErrors list. SonetSdhMode is set-only, and HoTcmEnabled can
 * be read and written, as in the StsAu alarms view.
 */
namespace Ralsanex.Protocol.Client.SonetSdh
{
    using Ralsanex.Protocol.Application.FrameworkTypes;

    public interface ISonetSdhStsAuErrorsReportView : IApplicationViewContent
    {
        IAlarmErrorAppendageViewItem B3Error { get; }
        IAlarmErrorAppendageViewItem REIError { get; }
        IAlarmListViewViewItem StsAuErrors { get; }

        IAlarmErrorAppendageViewItem TcReiError { get; }
        IAlarmErrorAppendageViewItem TcViolError { get; }
        IAlarmErrorAppendageViewItem TcOeiError { get; }
        IAlarmErrorAppendageViewItem TcIecError { get; }
        IAlarmListViewViewItem TcmErrors { get; }

        SonetSdhMode SonetSdhMode { set; }
        bool HoTcmEnabled { get; set; }
    }
}
