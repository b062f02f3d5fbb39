/*
 * View for the Lop alarms panel, with ten IAlarmErrorAppendageViewItem getters, one per alarm, and
 * a single call to switch mode.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    public interface ILopAlarmsView : IApplicationViewContent
    {
        IAlarmErrorAppendageViewItem LoAisAlarmViewItem { get; }

        IAlarmErrorAppendageViewItem LoLopAlarmViewItem { get; }

        IAlarmErrorAppendageViewItem LoRfiAlarmViewItem { get; }

        IAlarmErrorAppendageViewItem LoTimAlarmViewItem { get; }

        IAlarmErrorAppendageViewItem LoPlmAlarmViewItem { get; }

        IAlarmErrorAppendageViewItem LoUneqAlarmViewItem { get; }

        IAlarmErrorAppendageViewItem LoRdiAlarmViewItem { get; }

        IAlarmErrorAppendageViewItem LoVsdAlarmViewItem { get; }

        IAlarmErrorAppendageViewItem LoVcdAlarmViewItem { get; }

        IAlarmErrorAppendageViewItem LoVpdAlarmViewItem { get; }

        /// <summary>
        /// Takes the mode and the tu3Lop flag together, with the same signature as
        /// ILopErrorsView.SetMode, so both panels can be switched with identical arguments.
        /// </summary>
        void SetMode(SonetSdhMode mode, bool tu3Lop);
    }
}
