/*
 * Control view for Hop and Lop interface configuration. UpdateLayout takes the SonetSdhMode and
 * LoType to lay out for, and boolean and text items expose the Tcm, Uneq, Lo number and Ho
 * timeslot state.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    public interface IHopLopInterfaceConfigurationControlView : IApplicationViewContent
    {
        void UpdateLayout(SonetSdhMode sonetSdhmode, Instrument.TFSonetSdhTypes.LoType loType);
        /// <summary>
        /// UneqEnabled and TransmissionDirection are write-only, so presenters push these values in
        /// but cannot query them back from the view.
        /// </summary>
        bool UneqEnabled { set; }
        IBooleanViewItem TcmHoStatus { get; }
        IBooleanViewItem TcmLoStatus { get; }
        IBooleanViewItem HoUneqStatus { get; }
        IBooleanViewItem LoUneqStatus { get; }
        ITextViewItem LoNumber { get; }
        ITextViewItem HoTimeSlot { get; }

        Instrument.FrameworkTypes.TestSetup.TransmissionDirection TransmissionDirection { set; }
    }
}
