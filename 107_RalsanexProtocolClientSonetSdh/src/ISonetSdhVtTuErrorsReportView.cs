/*
 * View contract for the VtTu error report: BIP and REI appendage items with a VtTuErrors list, and
 * four Tc error items with a TcmErrors list. SonetSdhMode is set-only and LoTcmEnabled can be read
 * and written, as in the VtTu alarms view.
 */
namespace Ralsanex.Protocol.Client.SonetSdh
{
    using Ralsanex.Protocol.Application.FrameworkTypes;

    public interface ISonetSdhVtTuErrorsReportView : IApplicationViewContent
    {
        IAlarmErrorAppendageViewItem BIPError { get; }
        IAlarmErrorAppendageViewItem REIError { get; }
        IAlarmListViewViewItem VtTuErrors { get; }

        IAlarmErrorAppendageViewItem TcReiError { get; }
        IAlarmErrorAppendageViewItem TcViolError { get; }
        IAlarmErrorAppendageViewItem TcOeiError { get; }
        IAlarmErrorAppendageViewItem TcIecError { get; }
        IAlarmListViewViewItem TcmErrors { get; }

        SonetSdhMode SonetSdhMode { set; }
        bool LoTcmEnabled { get; set; }
    }
}
