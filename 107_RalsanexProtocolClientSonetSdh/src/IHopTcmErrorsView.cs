/*
 * View for Hop Tcm errors: four appendage items for Iec, Oei, Viol and Rei errors, plus a
 * SonetSdhMode that can be both set and read.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    public interface IHopTcmErrorsView : IApplicationViewContent
    {
        IAlarmErrorAppendageViewItem HoTcmIecErrorViewItem { get; }

        IAlarmErrorAppendageViewItem HoTcmOeiErrorViewItem { get; }

        IAlarmErrorAppendageViewItem HoTcmViolErrorViewItem { get; }

        IAlarmErrorAppendageViewItem HoTcmReiErrorViewItem { get; }

        SonetSdhMode SonetSdhMode { get; set; }
    }
}
