/*
 * View for the Lop Tcm alarms panel, with six alarm items and a mode property.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    public interface ILopTcmAlarmsView : IApplicationViewContent
    {
        IAlarmErrorAppendageViewItem LoTcmUneqAlarmViewItem { get; }

        IAlarmErrorAppendageViewItem LoTcmLtcAlarmViewItem { get; }

        IAlarmErrorAppendageViewItem LoTcmIAisAlarmViewItem { get; }

        IAlarmErrorAppendageViewItem LoTcmOdiAlarmViewItem { get; }

        IAlarmErrorAppendageViewItem LoTcmTimAlarmViewItem { get; }

        IAlarmErrorAppendageViewItem LoTcmRdiAlarmViewItem { get; }

        /// <summary>
        /// Unlike ILopAlarmsView.SetMode, the mode here is a readable and writable property, and
        /// there is no tu3Lop flag.
        /// </summary>
        SonetSdhMode SonetSdhMode { get; set; }
    }
}
