/*
 * View for the Lop errors panel, with two error items, Bip2 and Rei, and the same SetMode
 * signature as ILopAlarmsView.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    public interface ILopErrorsView : IApplicationViewContent
    {
        IAlarmErrorAppendageViewItem LoBip2ErrorViewItem { get; }

        IAlarmErrorAppendageViewItem LoReiErrorViewItem { get; }

        void SetMode(SonetSdhMode mode, bool tu3Lop);
    }
}
