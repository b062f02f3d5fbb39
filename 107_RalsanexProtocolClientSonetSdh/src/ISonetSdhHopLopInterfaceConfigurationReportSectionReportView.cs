namespace Ralsanex.Protocol.Client.SonetSdh
{
    using Ralsanex.Protocol.Application.FrameworkTypes;
    using Ralsanex.Protocol.Client.Framework;
    using global::Ralsanex.Protocol.Instrument.TFSonetSdhTypes;

    /// <summary>Interface of SonetSdhHopLop interface configuration report section</summary>
    public interface ISonetSdhHopLopInterfaceConfigurationReportSectionReportView : IApplicationViewContent
    {
        /// <summary>
        /// Call this when the mode or LO type changes; the labels and visible items depend on both.
        /// </summary>
        void UpdateLayout(SonetSdhMode sonetSdhmode, LoType loType);

        /// <summary>Une eqp detection enable</summary>
        bool UneqEnabled { set; }

        /// <summary>TCM hop status (on/off) view item</summary>
        IBooleanViewItem TcmHoStatus { get; }

        /// <summary>TCM lop status (on/off) view item</summary>
        IBooleanViewItem TcmLoStatus { get; }

        /// <summary>Hop unequiped status (on/off) view item </summary>
        IBooleanViewItem HoUneqStatus { get; }

        /// <summary>Lop unequiped status (on/off) view item </summary>
        IBooleanViewItem LoUneqStatus { get; }

        /// <summary>Lop Number View Item</summary>
        ITextViewItem LoNumber { get; }

        /// <summary>Hop Timeslot View Item</summary>
        ITextViewItem HoTimeSlot { get; }

        /// <summary>TCM hop status (on/off) label view item</summary>
        ITextViewItem TcmHoStatusLabel { get; }

        /// <summary>TCM lop status (on/off) label view item</summary>
        ITextViewItem TcmLoStatusLabel { get; }

        /// <summary>Hop unequiped status (on/off) label view item </summary>
        ITextViewItem HoUneqStatusLabel { get; }

        /// <summary>Lop unequiped status (on/off) label view item </summary>
        ITextViewItem LoUneqStatusLabel { get; }

        /// <summary>Lop Number LAbel View Item</summary>
        ITextViewItem LoNumberLabel { get; }

        /// <summary>Hop Timeslot Label View Item</summary>
        ITextViewItem HoTimeSlotLabel { get; }
    }
 }
