/*
 * View for Hop Tcm alarms, with one appendage item for each of six alarms (Uneq, Ltc, IAis, Odi,
 * Tim and Rdi) and a SonetSdhMode that can be both set and read.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    public interface IHopTcmAlarmsView : IApplicationViewContent
    {
        IAlarmErrorAppendageViewItem HoTcmUneqAlarmViewItem { get; }

        IAlarmErrorAppendageViewItem HoTcmLtcAlarmViewItem { get; }

        IAlarmErrorAppendageViewItem HoTcmIAisAlarmViewItem { get; }

        IAlarmErrorAppendageViewItem HoTcmOdiAlarmViewItem { get; }

        IAlarmErrorAppendageViewItem HoTcmTimAlarmViewItem { get; }

        IAlarmErrorAppendageViewItem HoTcmRdiAlarmViewItem { get; }

        SonetSdhMode SonetSdhMode { get; set; }
    }
}
