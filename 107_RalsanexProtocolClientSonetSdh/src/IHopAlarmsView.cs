/*
 * View for Hop alarms, with one IAlarmErrorAppendageViewItem for each of eleven alarms: Ais, Lop,
 * H4Lom, Tim, Plm, Uneq, Pdi, Rdi, Psd, Pcd and Ppd.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    public interface IHopAlarmsView : IApplicationViewContent
    {
        IAlarmErrorAppendageViewItem HoAisAlarmViewItem { get; }

        IAlarmErrorAppendageViewItem HoLopAlarmViewItem { get; }

        IAlarmErrorAppendageViewItem HoH4LomAlarmViewItem { get; }

        IAlarmErrorAppendageViewItem HoTimAlarmViewItem { get; }

        IAlarmErrorAppendageViewItem HoPlmAlarmViewItem { get; }

        IAlarmErrorAppendageViewItem HoUneqAlarmViewItem { get; }

        IAlarmErrorAppendageViewItem HoPdiAlarmViewItem { get; }

        IAlarmErrorAppendageViewItem HoRdiAlarmViewItem { get; }

        IAlarmErrorAppendageViewItem HoPsdAlarmViewItem { get; }

        IAlarmErrorAppendageViewItem HoPcdAlarmViewItem { get; }

        IAlarmErrorAppendageViewItem HoPpdAlarmViewItem { get; }

        /// <summary>
        /// Unlike the write-only mode setters in several sibling interfaces, this mode has a getter
        /// as well, so a presenter can read back through the view the mode it last pushed.
        /// </summary>
        SonetSdhMode SonetSdhMode { get; set; }
    }
}
